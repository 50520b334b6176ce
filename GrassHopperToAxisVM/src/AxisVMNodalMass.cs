/*
 * Wraps a nodal mass from Structs, made from a point and a mass vector, so Grasshopper can carry,
 * duplicate and preview it. AxNodalMass clones the struct on copy and passes bounding-box and
 * wire-drawing calls to it, guarding against a null Value. AxNodalMassParameter holds these items,
 * builds its preview from them, and answers prompts with a default mass or an empty list.
 */
using Grasshopper.Kernel.Types;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Special;
using Grasshopper.Kernel.Data;
using Rhino.Geometry;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Grasshopper.Kernel.Parameters;
using Structs = GrassHopperToAxisVM.Structs;
using System;

namespace GrassHopperToAxisVM
{
    public class AxNodalMass : GH_Goo<Structs.AxNodalMass>, IGH_PreviewData
    {
        /// <summary>
        /// Duplicate uses this; the source's struct is cloned, not shared.
        /// </summary>
        public AxNodalMass(AxNodalMass axLineSource) { Value = (Structs.AxNodalMass)axLineSource.Value.Clone(); }
        /// <summary>
        /// The struct receives -1 as its id here, and that id is what GetHashCode returns.
        /// </summary>
        public AxNodalMass(Structs.AxisPoint point, Structs.XYZ masses) { Value = new Structs.AxNodalMass(point, masses, -1); }

        public AxNodalMass()
        { Value = Structs.AxNodalMass.Default; }

        public override IGH_Goo Duplicate() => new AxNodalMass(this);
        public override bool IsValid { get => true; }
        public override string TypeName => "AxNodalMass";
        public override string TypeDescription => "AXISVM Nodal Mass";
        public override string ToString() => Value.ToString();

        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType()) return false;
            AxNodalMass objAx = (AxNodalMass)obj;
            return Value.Equals(objAx.Value);
        }

        public override int GetHashCode()
        {
            // Items whose structs have equal ids share a bucket, and Equals on the struct decides
            // between them.
            return Value.id;
        }

        /// <summary>
        /// A null Value contributes BoundingBox.Empty rather than throwing.
        /// </summary>
        public BoundingBox ClippingBox => (Value == null ? BoundingBox.Empty : Value.ClippingBox);
        public void DrawViewportWires(GH_PreviewWireArgs args)
        {
            if (Value == null) return;
            Value.DrawViewportWires(args);
        }

        public void DrawViewportMeshes(GH_PreviewMeshArgs args)
        {
            // No drawing for Meshes
        }
    }

    public class AxNodalMassParameter : GH_PersistentParam<AxNodalMass>, IGH_PreviewObject
    {
        /// <summary>
        /// Backing field for Hidden; false means the masses are drawn while preview is on.
        /// </summary>
        private bool m_hidden = false;
        public AxNodalMassParameter() : base("AXISVM Nodal Mass", "AxNM", "AXISVM Nodal Mass Parameter", "AXISVM", " Params") { }
        public override GH_Exposure Exposure => GH_Exposure.secondary | GH_Exposure.obscure;
        protected override Bitmap Icon => Properties.Resource1.ip_AxNodalMass;
        /// <summary>
        /// Saved definitions refer to this parameter by this Guid, so it must not change.
        /// </summary>
        public override Guid ComponentGuid => new Guid("d4017133-8641-4234-81b1-7a00d48393b3");
        /// <summary>
        /// Returns a default nodal mass without user input.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref AxNodalMass value)
        {
            value = new AxNodalMass();
            return GH_GetterResult.success;
        }
        protected override GH_GetterResult Prompt_Plural(ref List<AxNodalMass> values)
        {
            values = new List<AxNodalMass>();
            return GH_GetterResult.success;
        }

        public BoundingBox ClippingBox => Preview_ComputeClippingBox();
        public void DrawViewportMeshes(IGH_PreviewArgs args)
        {
        }

        public void DrawViewportWires(IGH_PreviewArgs args)
        {
            // Draws each held mass through its own DrawViewportWires.
            Preview_DrawWires(args);
        }

        public bool Hidden { get => m_hidden; set => m_hidden = value; }
        public bool IsPreviewCapable { get => true; }
    }
}
