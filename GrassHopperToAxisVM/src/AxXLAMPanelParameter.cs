/*
 * Declares the Grasshopper parameter for AxXLAMPanel items, shown as an AXISVM CLT panel in the
 * Params group. A second constructor seeds the persistent data with one panel. The prompt methods
 * give a new default panel or an empty list without asking the user. It has no preview members of
 * its own.
 */
using GrassHopperToAxisVM.Properties;
using Grasshopper.GUI;
using Grasshopper.GUI.Gradient;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using Rhino.Display;
using Rhino.Geometry;
using Rhino.Render;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows;
using System.Windows.Forms;
using static GrassHopperToAxisVM.Structs;
using static GrassHopperToAxisVM.Properties.Resources;

namespace GrassHopperToAxisVM
{
    public class AxXLAMPanelParameter : GH_PersistentParam<AxXLAMPanel>
    {
        #region Constructors
        public AxXLAMPanelParameter()
            : base("AXISVM CLT Panel", "AxCLT", @"AXISVM CLT Panel Parameter", "AXISVM", " Params") {
        }

        /// <summary>
        /// Stores the given panel as persistent data, which the parameter outputs when nothing is
        /// wired into it.
        /// </summary>
        public AxXLAMPanelParameter(AxXLAMPanel panel)
            : base("AXISVM CLT Panel", "AxCLT", @"AXISVM CLT Panel Parameter", "AXISVM", " Params") {
            SetPersistentData(panel);
        }
        #endregion

        #region CLT Panel Param Overrides
        /// <summary>
        /// Primary only, without obscure, so the parameter appears on the toolbar.
        /// </summary>
        public override GH_Exposure Exposure
        {
            get
            {
                return GH_Exposure.primary;
            }
        }

        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Resource1.ip_AxXLAM;
            }
        }

        /// <summary>
        /// Type id stored in saved definitions to recreate this parameter, so it must stay fixed.
        /// </summary>
        public override Guid ComponentGuid
        {
            get
            {
                return new Guid("ddc6a480-0d15-4a77-8896-723a01d16854");
            }
        }

        /// <summary>
        /// Answers a set-one-value request with a new default panel and never asks the user.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref AxXLAMPanel value)
        {
            value = new AxXLAMPanel();
            return GH_GetterResult.success;
        }

        /// <summary>
        /// An empty list, so a plural set-value request adds nothing.
        /// </summary>
        protected override GH_GetterResult Prompt_Plural(ref List<AxXLAMPanel> values)
        {
            values = new List<AxXLAMPanel>();
            return GH_GetterResult.success;
        }
        #endregion
    }
}
