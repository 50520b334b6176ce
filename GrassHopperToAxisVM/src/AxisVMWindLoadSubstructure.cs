/*
 * Wraps a wind-load substructure from Structs, a named group of load panels with its roof and
 * pressure settings, so Grasshopper can carry, duplicate and preview it. AxWindLoadSubstructure
 * clones its struct on copy, compares through the struct's Equals, and passes bounding-box and
 * wire drawing to the struct unless Value is null. AxWindLoadSubstructureParameter holds these
 * items, previews them as wires, and answers prompts with a default substructure or an empty list.
 */
using Grasshopper.Kernel.Types;
using Grasshopper.Kernel;
using Rhino.Geometry;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Grasshopper.Kernel.Parameters;
using Structs = GrassHopperToAxisVM.Structs;
using System;

namespace GrassHopperToAxisVM
{
    public class AxWindLoadSubstructure : GH_Goo<Structs.AxWindSubstructure>, IGH_PreviewData
    {
        /// <summary>
        /// Duplicate relies on this; the source struct is cloned so the copy and cop stay
        /// independent.
        /// </summary>
        public AxWindLoadSubstructure(AxWindLoadSubstructure cop) { Value = cop.Value.Clone(); }
        /// <summary>
        /// Takes the load panels that make up the substructure plus roof-type, flat-roof edge,
        /// internal-pressure, blockage, torsion, friction, elevation, multi-span, direction and
        /// solidity settings, and passes each to the struct in the same order.
        /// </summary>
        public AxWindLoadSubstructure(string name, List<Structs.AxLoadPanel> loadpanelList, Structs.ENUM_WindStructureRoofType roofType,
            Structs.ENUM_FlatRoofEdgeType flatRoofEdgeType, double flatRoofEdgeParam, Structs.ENUM_RoofInternalPressure internalPressure,
            double mu_cpi_blockage_xp, double mu_cpi_blockage_xm, double mu_cpi_blockage_yp, double mu_cpi_blockage_ym,
            bool torsionalEffect, Structs.ENUM_RoofFrictionEffect frictionEffect, double customFriction, bool isRelativeElevation,
            double relativeElevation, bool isMultiSpan, Structs.ENUM_RoofMultiSpanPos multiSpanPos, Structs.ENUM_XYDirection xyDirection, double solidity)
        { Value = new Structs.AxWindSubstructure(name, loadpanelList, roofType, flatRoofEdgeType, flatRoofEdgeParam, internalPressure,
            mu_cpi_blockage_xp, mu_cpi_blockage_xm, mu_cpi_blockage_yp, mu_cpi_blockage_ym, torsionalEffect, frictionEffect, customFriction,
            isRelativeElevation, relativeElevation, isMultiSpan, multiSpanPos, xyDirection, solidity); }

        public AxWindLoadSubstructure()
        { Value = Structs.AxWindSubstructure.Default; }

        public override IGH_Goo Duplicate() => new AxWindLoadSubstructure(this);
        /// <summary>
        /// No setting is checked here; every substructure reports valid.
        /// </summary>
        public override bool IsValid { get => true; }
        public override string TypeName => "AxWindLoadSubstructure";
        public override string TypeDescription => "AXISVM Wind Load Substructure";
        public override string ToString() => Value.ToString();

        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType()) return false;
            AxWindLoadSubstructure objAx = (AxWindLoadSubstructure)obj;
            return Value.Equals(objAx.Value);
        }

        public override int GetHashCode()
        {
            // All substructures hash to 1, so hashed collections compare every candidate with
            // Equals; equal values still hash alike.
            return 1;
        }
        /// <summary>
        /// A null Value gives BoundingBox.Empty, so the preview extents ignore it instead of
        /// throwing.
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

    public class AxWindLoadSubstructureParameter : GH_PersistentParam<AxWindLoadSubstructure>, IGH_PreviewObject
    {
        /// <summary>
        /// Backing field for Hidden; false means substructures are drawn while preview is on.
        /// </summary>
        private bool m_hidden = false;
        public AxWindLoadSubstructureParameter() : base("AXISVM Wind Load Substructure", "AxWLS", "AXISVM Wind Load Substructure Parameter", "AXISVM", " Params") { }
        public override GH_Exposure Exposure => GH_Exposure.secondary | GH_Exposure.obscure;
        protected override Bitmap Icon => Properties.Resource1.ip_AxLoadWindSub;
        /// <summary>
        /// Saved definitions find this parameter by this Guid, so it must not change.
        /// </summary>
        public override Guid ComponentGuid => new Guid("db5b7805-3c20-4808-ae24-024a60bba4bf");
        /// <summary>
        /// Returns a default substructure without asking the user.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref AxWindLoadSubstructure value)
        {
            value = new AxWindLoadSubstructure();
            return GH_GetterResult.success;
        }
        /// <summary>
        /// Success with an empty list, so no substructures are collected.
        /// </summary>
        protected override GH_GetterResult Prompt_Plural(ref List<AxWindLoadSubstructure> values)
        {
            values = new List<AxWindLoadSubstructure>();
            return GH_GetterResult.success;
        }

        /// <summary>
        /// The base class unions each held substructure's ClippingBox.
        /// </summary>
        public BoundingBox ClippingBox => Preview_ComputeClippingBox();
        public void DrawViewportMeshes(IGH_PreviewArgs args)
        {
        }

        public void DrawViewportWires(IGH_PreviewArgs args)
        {
            // Draws each held substructure through its own DrawViewportWires.
            Preview_DrawWires(args);
        }

        public bool Hidden { get => m_hidden; set => m_hidden = value; }
        public bool IsPreviewCapable { get => true; }
    }
}
