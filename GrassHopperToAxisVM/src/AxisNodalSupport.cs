/*
 * Wraps a Structs.AxisNodalSupport for Grasshopper. A support ties a point, a line member, two
 * meshes and two domains to a support type, spring characteristics, two references, isolatorCharID
 * and isolatorD2, and some forms also carry stiffness values. Each constructor forwards its
 * arguments to the matching Structs constructor, and the copy constructor tolerates a null source
 * or a null value. Equality and hashing go through the value, and the preview members pass to it
 * when it is set.
 */
using System;
using System.Runtime.CompilerServices;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using static GrassHopperToAxisVM.Structs;
using Rhino.Display;
using Rhino.Geometry;
using Rhino.Render;

namespace GrassHopperToAxisVM
{
    public class AxisNodalSupport : GH_Goo<Structs.AxisNodalSupport>, IGH_PreviewData
    {
        /// <summary>
        /// A null source returns early and leaves Value as the base constructor left it. A source
        /// with a null Value gives null here too. Otherwise Value is the Clone of the source's
        /// value.
        /// </summary>
        public AxisNodalSupport(AxisNodalSupport source) : base() {
            if (source == null) {
                return;
            }
            else if (source.Value == null)
                Value = null;
            else {
                Value = source.Value.Clone();
            }
        }

        /// <summary>
        /// Short form that takes only a point and stiffness.
        /// </summary>
        public AxisNodalSupport(Structs.AxisPoint point, Structs.XYZXXYYZZ stiffness) : base() {
            Value = new Structs.AxisNodalSupport(point, stiffness);
        }
        public AxisNodalSupport(Structs.AxisPoint point, Structs.AxisLine member, Structs.AxisMesh surf1, Structs.AxisMesh surf2, 
            Structs.AxisDomain dom1, Structs.AxisDomain dom2, Structs.ENUM_NodalSupportType supportType, Structs.XYZXXYYZZ_SC springChars, 
            Structs.AxReference refX, Structs.AxReference refZ, int isolatorCharID, double isolatorD2) : base() {
            Value = new Structs.AxisNodalSupport(point, member, surf1, surf2, dom1, dom2, supportType, springChars,
            refX, refZ, isolatorCharID, isolatorD2);
        }
        /// <summary>
        /// Same arguments as the previous constructor, plus stiffness.
        /// </summary>
        public AxisNodalSupport(Structs.AxisPoint point, Structs.AxisLine member, Structs.AxisMesh surf1, Structs.AxisMesh surf2,
            Structs.AxisDomain dom1, Structs.AxisDomain dom2, Structs.ENUM_NodalSupportType supportType, Structs.XYZXXYYZZ_SC springChars,
            Structs.AxReference refX, Structs.AxReference refZ, int isolatorCharID, double isolatorD2, Structs.XYZXXYYZZ stiffness) : base() {
            Value = new Structs.AxisNodalSupport(point, member, surf1, surf2, dom1, dom2, supportType, 
                springChars, refX, refZ, isolatorCharID, isolatorD2, stiffness);
        }

        public AxisNodalSupport() : base() {
            // Assigns Default directly, without Clone.
            Value = Structs.AxisNodalSupport.Default;
        }

        #region basic_overrides
        public override IGH_Goo Duplicate() => new AxisNodalSupport(this);
        public override bool IsValid => true;
        public override string TypeName => "AxNodalSupport";
        public override string TypeDescription => "AXISVM NodalSupport";
        public override string ToString() => Value?.ToString();
        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }
            else
            {
                var other = (AxisNodalSupport)obj;
                return Value.Equals(other.Value);
            }
        }
        /// <summary>
        /// Delegates to the value's hash, which keeps it consistent with Equals comparing values;
        /// Value must be non-null here.
        /// </summary>
        public override int GetHashCode()
        {
            return Value.GetHashCode();
        }
        #endregion

        #region preview_overrides
        /// <summary>
        /// Returns an empty box when there is no value, so a null support adds nothing to the
        /// bounds.
        /// </summary>
        public BoundingBox ClippingBox
        {
            get
            {
                if (Value == null)
                {
                    return BoundingBox.Empty;
                }
                return Value.ClippingBox;
            }
        }

        /// <summary>
        /// Drawing is handed to the value; with no value, nothing is drawn.
        /// </summary>
        public void DrawViewportWires(GH_PreviewWireArgs args)
        {
            if (Value == null)
            {
            }
            else
            {
                Value.DrawViewportWires(args);
            }
        }

        public void DrawViewportMeshes(GH_PreviewMeshArgs args)
        {
        }
        #endregion

    }
}
