/*
 * Wraps a nodal load for Grasshopper: a point, force and moment vectors, and a reference.
 * Duplicating stores a clone of the wrapped load, and equality defers to it, while the hash is
 * taken from the load's id. The preview members forward viewport calls to the load when there is
 * one.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using System;
using Rhino.Geometry;
using Structs = GrassHopperToAxisVM.Structs;



namespace GrassHopperToAxisVM
{
    /// <summary>
    /// A container to wrap a nodal load around a Grasshopper type
    /// </summary>
    public class AxNodalLoad : GH_Goo<Structs.AxNodalLoad>, IGH_PreviewData
    {
        /// <summary>
        /// Copy constructor used by Duplicate; it stores the source value's Clone result, cast back
        /// to the struct type.
        /// </summary>
        public AxNodalLoad(AxNodalLoad axLineSource)
        {
            Value = (Structs.AxNodalLoad)axLineSource.Value.Clone();
        }
        public AxNodalLoad(Structs.AxisPoint point, Structs.XYZ forces, Structs.XYZ moments, Structs.AxReference reference)
        {
            // The value -1 is passed as the last argument for loads created here.
            Value = new Structs.AxNodalLoad(point, forces, moments, reference , -1);
        }
        public AxNodalLoad() => Value = Structs.AxNodalLoad.Default;
        public override IGH_Goo Duplicate() => new AxNodalLoad(this);

        public override bool IsValid => true;

        public override string TypeName => "AxNodalLoad";

        public override string TypeDescription => "AXISVM Nodal Load";

        public override string ToString() => Value.ToString();

        public override bool Equals(object obj)
        {
            // The runtime types must match exactly before the wrapped loads are compared.
            if (obj == null || !GetType().Equals(obj.GetType())) return false;
            AxNodalLoad objL = (AxNodalLoad)obj;
            return this.Value.Equals(objL.Value);
        }

        public override int GetHashCode()
        {
            // Uses the wrapped load's id as the hash.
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
        /// Left empty, so nodal loads show only wires.
        /// </summary>
        public void DrawViewportMeshes(GH_PreviewMeshArgs args)
        {
        }

        #endregion

    }
}
