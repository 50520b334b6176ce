/*
 * Wraps a concentrated load on a load panel for Grasshopper: the panel, force and moment vectors,
 * a position, a system and a reference. Duplicating stores a clone of the wrapped load, and
 * equality defers to it, while every wrapper reports the same hash. The preview members forward
 * viewport calls to the load when there is one.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using System;
using Rhino.Geometry;
using Structs = GrassHopperToAxisVM.Structs;



namespace GrassHopperToAxisVM
{
    /// <summary>
    /// A container to wrap a panel concentrated load around a Grasshopper type
    /// </summary>
    public class AxPanelConncentratedLoad : GH_Goo<Structs.AxPanelConncentratedLoad>, IGH_PreviewData
    {
        /// <summary>
        /// Copy constructor used by Duplicate; it stores the source value's Clone result, cast back
        /// to the struct type.
        /// </summary>
        public AxPanelConncentratedLoad(AxPanelConncentratedLoad cop)
        {
            Value = (Structs.AxPanelConncentratedLoad)cop.Value.Clone();
        }
        /// <summary>
        /// The single point is forwarded as positions, and -1 is passed as the last argument.
        /// </summary>
        public AxPanelConncentratedLoad(Structs.AxLoadPanel loadpanel, Structs.XYZ forces, Structs.XYZ moments, Point3d positions, Structs.ENUM_System dir, Structs.AxReference reference)
        {
            Value = new Structs.AxPanelConncentratedLoad(loadpanel, forces, moments, positions, dir, reference, -1);
        }
        public AxPanelConncentratedLoad() => Value = Structs.AxPanelConncentratedLoad.Default;
        public override IGH_Goo Duplicate() => new AxPanelConncentratedLoad(this);

        public override bool IsValid => true;

        public override string TypeName => "AxPanelConcLoad";

        public override string TypeDescription => "AXISVM Panel Concentrated Load";

        public override string ToString() => Value.ToString();

        public override bool Equals(object obj)
        {
            // The runtime types must match exactly before the wrapped loads are compared.
            if (obj == null || !GetType().Equals(obj.GetType())) return false;
            AxPanelConncentratedLoad objL = (AxPanelConncentratedLoad)obj;
            return this.Value.Equals(objL.Value);
        }

        public override int GetHashCode()
        {
            // Every instance returns 1, so hash-based collections must fall back on Equals to tell
            // loads apart. Equal loads therefore always share a hash.
            return 1;
        }

        #region " ICOPE "

        public BoundingBox ClippingBox
        {
            get
            {
                // With no value the box is empty, so it does not widen the preview bounds.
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
        /// Left empty, so these loads show only wires.
        /// </summary>
        public void DrawViewportMeshes(GH_PreviewMeshArgs args)
        {
        }

        #endregion

    }
}
