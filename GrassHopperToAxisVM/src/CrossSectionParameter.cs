/*
 * Declares the Grasshopper parameter that stores CrossSection items under the AXISVM tab, in its
 * Params group, with no preview of its own. A set-value request gets one section from the
 * parameterless constructor, or an empty list, without asking the user.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using System.Drawing;
using System.Windows.Forms;
using GrassHopperToAxisVM.Properties;
using Grasshopper.Kernel.Types;

namespace GrassHopperToAxisVM
{
    public class CrossSectionParameter : GH_PersistentParam<CrossSection>
    {
        #region Constructors
        public CrossSectionParameter()
            : base("AXISVM Cross-Section", "AxCS", @"AXISVM Cross-Section Parameter", "AXISVM", " Params")
        {
        }

        #endregion

        #region Cross-Section Param Overrides
        /// <summary>
        /// Primary only, so the parameter is shown on the toolbar.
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
                return global::GrassHopperToAxisVM.Properties.Resource1.ip_AxCrossSection;
            }
        }

        /// <summary>
        /// Type id that saved definitions rely on to restore this parameter, so it must stay fixed.
        /// </summary>
        public override Guid ComponentGuid
        {
            get
            {
                return new Guid("60868c2a-d8b2-4d7d-bc9d-7b1cdc80482e");
            }
        }

        /// <summary>
        /// Gives a section from the parameterless CrossSection constructor, with no user input.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref CrossSection value)
        {
            value = new CrossSection();
            return GH_GetterResult.success;
        }

        /// <summary>
        /// Gives an empty list, so nothing is added.
        /// </summary>
        protected override GH_GetterResult Prompt_Plural(ref List<CrossSection> values)
        {
            values = new List<CrossSection>();
            return GH_GetterResult.success;
        }

        #endregion

    }
}
