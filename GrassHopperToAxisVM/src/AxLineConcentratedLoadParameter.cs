/*
 * Makes AxLineConcentratedLoad values available as a persistent Grasshopper parameter in the
 * AXISVM tab's Params panel. Setting values by hand yields one default load or an empty list.
 * Preview bounds and wires are computed by GH_Param helpers from each stored load.
 */
using AxisVM;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;

using Rhino.Geometry;

using System;
using System.Collections.Generic;

namespace GrassHopperToAxisVM
{
    public class AxLineConcentratedLoadParameter : GH_PersistentParam<AxLineConcentratedLoad>, IGH_PreviewObject
    {
        // *****section for initializing ghcomponent*****
        public AxLineConcentratedLoadParameter()
          : base("AXISVM Concentrated Line Load", "AxCLL", "AXISVM Concentrated Line Load Parameter", "AXISVM", " Params")
        {
        }

        /// <summary>
        /// Second toolbar section; obscure keeps it out of the main panel and in the overflow
        /// dropdown.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.secondary | GH_Exposure.obscure;

        protected override System.Drawing.Bitmap Icon => Properties.Resource1.ip_AxLoadLineConc;
        /// <summary>
        /// Saved Grasshopper files refer to the parameter by this value, so changing it stops
        /// existing files from finding it.
        /// </summary>
        public override Guid ComponentGuid => new Guid("f6ba061e-7c05-4d9a-af61-f7e00b15f85f");

        protected override GH_GetterResult Prompt_Singular(ref AxLineConcentratedLoad value)
        {
            value = new AxLineConcentratedLoad();
            return GH_GetterResult.success;
        }

        /// <summary>
        /// Answers "Set multiple" with an empty list and success instead of collecting items from
        /// the user.
        /// </summary>
        protected override GH_GetterResult Prompt_Plural(ref List<AxLineConcentratedLoad> values)
        {
            values = new List<AxLineConcentratedLoad>();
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

        /// <summary>
        /// No shaded preview; only wires are drawn for this parameter.
        /// </summary>
        public void DrawViewportMeshes(IGH_PreviewArgs args)
        {
        }

        public void DrawViewportWires(IGH_PreviewArgs args)
        {
            this.Preview_DrawWires(args);
        }
        /// <summary>
        /// Backs Hidden; it starts false, so preview is on until the user turns it off.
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
