/*
 * Registers AxMeshSettings values as a persistent Grasshopper parameter in the AXISVM tab's Params
 * panel. Manual setting returns one default settings object or an empty list without user input.
 * Bounds and wires come from the GH_Param preview helpers, which reach each stored value's
 * ClippingBox and DrawViewportWires.
 */
using AxisVM;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;

using Rhino.Geometry;

using System;
using System.Collections.Generic;

namespace GrassHopperToAxisVM
{
    public class AxMeshSettingsParameter : GH_PersistentParam<AxMeshSettings>, IGH_PreviewObject
    {
        // *****section for initializing ghcomponent*****
        public AxMeshSettingsParameter() : base("AXISVM Mesh Settings", "AxMS", "AXISVM Mesh Settings (for structural members and/or domains).", "AXISVM", " Params")
        {
        }

        /// <summary>
        /// Third toolbar section; obscure moves it into the panel's overflow dropdown.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.tertiary | GH_Exposure.obscure;

        protected override System.Drawing.Bitmap Icon => Properties.Resource1.ip_AxMeshSettings;
        /// <summary>
        /// This identifier is written into saved definitions, so it must not change or existing
        /// files lose this parameter.
        /// </summary>
        public override Guid ComponentGuid => new Guid("5cc89f46-8237-418c-a5eb-1f8c296abb41");

        /// <summary>
        /// Reports success with a default-constructed settings object instead of prompting.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref AxMeshSettings value)
        {
            value = new AxMeshSettings();
            return GH_GetterResult.success;
        }

        protected override GH_GetterResult Prompt_Plural(ref List<AxMeshSettings> values)
        {
            values = new List<AxMeshSettings>();
            return GH_GetterResult.success;
        }


        // ****** interface section ******

        public Rhino.Geometry.BoundingBox ClippingBox
        {
            get
            {
                return this.Preview_ComputeClippingBox();
            }
        }

        public void DrawViewportMeshes(IGH_PreviewArgs args)
        {
        }

        public void DrawViewportWires(IGH_PreviewArgs args)
        {
            this.Preview_DrawWires(args);
        }

        /// <summary>
        /// Backs Hidden; false shows the preview by default.
        /// </summary>
        bool m_hidden = false;
        // *******implementing IGH_PreviewObject *************
        public bool Hidden
        {
            get
            {
                return m_hidden;
            }
            set
            {
                m_hidden = value;
            }
        }

        public bool IsPreviewCapable
        {
            get
            {
                return true;
            }
        }
    }
}
