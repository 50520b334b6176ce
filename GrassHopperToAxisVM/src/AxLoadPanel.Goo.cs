/*
 * Wraps a load panel for Grasshopper. A panel is built from lines, a mesh, a domain, polylines,
 * special edge settings, the members the load applies to and two references. Duplicating stores a
 * clone of the wrapped panel, and equality defers to it. Every wrapper reports the same hash, and
 * the preview members forward viewport calls to the panel when there is one.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using System;
using System.Collections.Generic;
using Rhino.Geometry;
using Structs = GrassHopperToAxisVM.Structs;



namespace GrassHopperToAxisVM
{
    /// <summary>
    /// A container to wrap a load panel around a Grasshopper type
    /// </summary>
    public class AxLoadPanel : GH_Goo<Structs.AxLoadPanel>, IGH_PreviewData
    {
        /// <summary>
        /// Stores the result of the panel's own Clone, which is already typed, so no cast is
        /// needed.
        /// </summary>
        public AxLoadPanel(AxLoadPanel cop)
        {
            Value = cop.Value.Clone();
        }
        /// <summary>
        /// All arguments are passed unchanged, in the same order, to the struct constructor.
        /// </summary>
        public AxLoadPanel(Structs.AxisLine lines, Structs.AxisMesh mesh, Structs.AxisDomain domain, List<Curve> polyline, List<int> specEdgeIDs, Structs.ENUM_LoadPanelEdgeType specEdgeType, double specEdgeHeight, double specEdgeAngle, double specEdgeWidth, List<Structs.AxisMember> applyLoadOn, Structs.AxReference refX, Structs.AxReference refZ)
        {
            Value = new Structs.AxLoadPanel(lines, mesh, domain, polyline, specEdgeIDs, specEdgeType, specEdgeHeight, specEdgeAngle, specEdgeWidth, applyLoadOn,  refX, refZ);
        }
        public AxLoadPanel() => Value = Structs.AxLoadPanel.Default;
        public override IGH_Goo Duplicate() => new AxLoadPanel(this);

        public override bool IsValid => true;

        public override string TypeName => "AxLoadPanel";

        public override string TypeDescription => "AXISVM Load Panel";

        public override string ToString() => Value.ToString();

        public override bool Equals(object obj)
        {
            // The runtime types must match exactly before the panels are compared by value.
            if (obj == null || !GetType().Equals(obj.GetType())) return false;
            AxLoadPanel objL = (AxLoadPanel)obj;
            return this.Value.Equals(objL.Value);
        }

        public override int GetHashCode()
        {
            // Every instance returns 1, so hash-based collections put all panels in one bucket and
            // must call Equals to tell them apart. Equal panels therefore always share a hash.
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
        /// Left empty, so panels show only wires.
        /// </summary>
        public void DrawViewportMeshes(GH_PreviewMeshArgs args)
        {
        }

        #endregion

    }
}
