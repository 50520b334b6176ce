/*
 * Wraps a distributed surface load so Grasshopper can pass it along wires, duplicate it and
 * preview it. Duplicating stores a clone of the wrapped load, and equality and hashing both defer
 * to that load. The preview members forward viewport calls to the wrapped load when there is one.
 * New loads are built from a mesh, a system, an axis and an intensity, with -1 as the last
 * constructor argument; the default constructor takes the struct's Default.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using System;
using Rhino.Geometry;
using Structs = GrassHopperToAxisVM.Structs;



namespace GrassHopperToAxisVM
{
    /// <summary>
    /// A container to wrap a distributed surface load around a Grasshopper type
    /// </summary>
    public class AxDistributedSurfaceLoad : GH_Goo<Structs.AxDistributedSurfaceLoad>, IGH_PreviewData
    {
        /// <summary>
        /// Copy constructor used by Duplicate; it stores the source value's Clone result, cast back
        /// from object to the struct type.
        /// </summary>
        public AxDistributedSurfaceLoad(AxDistributedSurfaceLoad axLineSource)
        {
            Value = (Structs.AxDistributedSurfaceLoad)axLineSource.Value.Clone();
        }
        public AxDistributedSurfaceLoad(Structs.AxisMesh mesh, Structs.ENUM_System typ, Structs.ENUM_Axis dir, double intensity)
        {
            Value = new Structs.AxDistributedSurfaceLoad(mesh, typ, dir, intensity,  -1);
        }
        public AxDistributedSurfaceLoad() => Value = Structs.AxDistributedSurfaceLoad.Default;
        public override IGH_Goo Duplicate() => new AxDistributedSurfaceLoad(this);

        public override bool IsValid => true;

        public override string TypeName => "AxDistrSurfaceLoad";

        public override string TypeDescription => "AXISVM Distributed Surface Load";

        public override string ToString() => Value.ToString();

        public override bool Equals(object obj)
        {
            // The runtime types must match exactly, so a subclass instance never equals a base
            // instance and the cast below cannot fail.
            if (obj == null || !GetType().Equals(obj.GetType())) return false;
            AxDistributedSurfaceLoad objL = (AxDistributedSurfaceLoad)obj;
            return this.Value.Equals(objL.Value);
        }

        public override int GetHashCode()
        {
            // The hash is the wrapped load's hash, so surface loads that compare equal share it.
            return Value.GetHashCode();
        }

        #region " ICOPE "

        public BoundingBox ClippingBox
        {
            get
            {
                // With no value the box is empty, so it adds nothing when Grasshopper unions the
                // preview bounds.
                if (Value == null)
                    return BoundingBox.Empty;


                return Value.ClippingBox;
            }
        }

        public void DrawViewportWires(GH_PreviewWireArgs args)
        {
            // Nothing is drawn without a value; otherwise the wrapped load draws its own wires.
            if (Value == null)
            {                
            }
            else
                Value.DrawViewportWires(args);
        }

        /// <summary>
        /// Left empty, so this load shows only wires.
        /// </summary>
        public void DrawViewportMeshes(GH_PreviewMeshArgs args)
        {
        }

        #endregion

    }
}
