/*
 * Wraps a self-weight load for Grasshopper, built from lines, a mesh and a domain. Duplicating
 * stores a clone of the wrapped value, and equality defers to it, while the hash is taken from its
 * id. The preview members forward viewport calls to the wrapped value when there is one.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using System;
using Rhino.Geometry;
using Structs = GrassHopperToAxisVM.Structs;



namespace GrassHopperToAxisVM
{
    /// <summary>
    /// A container to wrap a self-weight load around a Grasshopper type
    /// </summary>
    public class AxSelfWeight : GH_Goo<Structs.AxSelfWeight>, IGH_PreviewData
    {
        /// <summary>
        /// Copy constructor used by Duplicate; it stores the source value's Clone result, cast back
        /// to the struct type.
        /// </summary>
        public AxSelfWeight(AxSelfWeight axLineSource)
        {
            Value = (Structs.AxSelfWeight)axLineSource.Value.Clone();
        }
        public AxSelfWeight(Structs.AxisLine lines, Structs.AxisMesh mesh, Structs.AxisDomain dom2)
        {
            // The value -1 is passed as the last argument for self-weights created here.
            Value = new Structs.AxSelfWeight(lines, mesh, dom2, -1);
        }
        public AxSelfWeight() => Value = Structs.AxSelfWeight.Default;
        public override IGH_Goo Duplicate() => new AxSelfWeight(this);

        public override bool IsValid => true;

        public override string TypeName => "AxSelfWeight";

        public override string TypeDescription => "AXISVM Self-Weight for lines / suraces / domains";

        public override string ToString() => Value.ToString();

        public override bool Equals(object obj)
        {
            // The runtime types must match exactly before the wrapped values are compared.
            if (obj == null || !GetType().Equals(obj.GetType())) return false;
            AxSelfWeight objL = (AxSelfWeight)obj;
            return this.Value.Equals(objL.Value);
        }

        public override int GetHashCode()
        {
            // Uses the wrapped value's id as the hash.
            return Value.id;
        }

        #region " ICOPE "

        public BoundingBox ClippingBox
        {
            get
            {
                // With no value the box is empty, so it adds nothing to the preview bounds.
                if (Value == null)
                    return BoundingBox.Empty;


                return Value.ClippingBox;
            }
        }

        public void DrawViewportWires(GH_PreviewWireArgs args)
        {
            if (Value == null)
            {                
            }
            else
                Value.DrawViewportWires(args);
        }

        /// <summary>
        /// Left empty, so self-weights show only wires.
        /// </summary>
        public void DrawViewportMeshes(GH_PreviewMeshArgs args)
        {
        }

        #endregion

    }
}
