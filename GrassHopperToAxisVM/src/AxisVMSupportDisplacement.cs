/*
 * Wraps a support displacement from Structs, made from a nodal support plus displacement and
 * rotation vectors, so Grasshopper can pass, duplicate and preview it. AxSupportDisplacement
 * clones its struct on copy, compares through the struct's Equals, hashes by the struct's id, and
 * passes drawing calls to the struct unless Value is null. AxSupportDisplacementParameter holds
 * these items, builds its clipping box and wire preview from them, and answers prompts with a
 * default displacement or an empty list.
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
    public class AxSupportDisplacement : GH_Goo<Structs.AxSupportDisplacement>, IGH_PreviewData
    {
        /// <summary>
        /// Duplicate goes through this copy, which clones rather than shares the source struct.
        /// </summary>
        public AxSupportDisplacement(AxSupportDisplacement axLineSource) { Value = (Structs.AxSupportDisplacement)axLineSource.Value.Clone(); }
        /// <summary>
        /// Takes a nodal support rather than a plain point; the struct receives -1 as its id.
        /// </summary>
        public AxSupportDisplacement(Structs.AxisNodalSupport point, Structs.XYZ displacements, Structs.XYZ rotations) { Value = new Structs.AxSupportDisplacement(point, displacements, rotations, -1); }

        public AxSupportDisplacement()
        { Value = Structs.AxSupportDisplacement.Default; }

        public override IGH_Goo Duplicate() => new AxSupportDisplacement(this);
        public override bool IsValid { get => true; }
        public override string TypeName => "AxSupportDisplacement";
        public override string TypeDescription => "AXISVM Support Displacement";
        public override string ToString() => Value.ToString();

        public override bool Equals(object obj)
        {
            // A different runtime type or null compares unequal before the structs are consulted.
            if (obj == null || GetType() != obj.GetType()) return false;
            AxSupportDisplacement objAx = (AxSupportDisplacement)obj;
            return Value.Equals(objAx.Value);
        }

        public override int GetHashCode()
        {
            // Items whose structs have equal ids share a bucket; Equals decides between them.
            return Value.id;
        }

        /// <summary>
        /// A null Value adds BoundingBox.Empty to the preview extents instead of throwing.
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

    public class AxSupportDisplacementParameter : GH_PersistentParam<AxSupportDisplacement>, IGH_PreviewObject
    {
        /// <summary>
        /// Backing field for Hidden; false means the displacements are drawn while preview is on.
        /// </summary>
        private bool m_hidden = false;
        public AxSupportDisplacementParameter() : base("AXISVM Support Displacement", "AxSD", "AXISVM Support Displacement Parameter", "AXISVM", " Params") { }
        public override GH_Exposure Exposure => GH_Exposure.secondary | GH_Exposure.obscure;
        protected override Bitmap Icon => Properties.Resource1.ip_AxLoadSuppDisp;
        /// <summary>
        /// This Guid identifies the parameter in saved definitions and must stay fixed.
        /// </summary>
        public override Guid ComponentGuid => new Guid("b9723c02-7e6e-4b83-aa91-48ab188fd0b1");
        /// <summary>
        /// Gives one default support displacement with no user input.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref AxSupportDisplacement value)
        {
            value = new AxSupportDisplacement();
            return GH_GetterResult.success;
        }
        /// <summary>
        /// Reports success with an empty list, so nothing is collected.
        /// </summary>
        protected override GH_GetterResult Prompt_Plural(ref List<AxSupportDisplacement> values)
        {
            values = new List<AxSupportDisplacement>();
            return GH_GetterResult.success;
        }

        public BoundingBox ClippingBox => Preview_ComputeClippingBox();
        public void DrawViewportMeshes(IGH_PreviewArgs args)
        {
        }

        public void DrawViewportWires(IGH_PreviewArgs args)
        {
            // Draws each held displacement through its DrawViewportWires.
            Preview_DrawWires(args);
        }

        public bool Hidden { get => m_hidden; set => m_hidden = value; }
        public bool IsPreviewCapable { get => true; }
    }
}
