/*
 * Defines a hidden Grasshopper parameter that holds cross-section process values. Each constructor
 * stores one value as persistent data: either the default, or the AxisVM process passed in. That
 * value is what the parameter outputs when nothing is connected.
 */
using AxisVM;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using GrassHopperToAxisVM.Properties;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;


namespace GrassHopperToAxisVM
{
    public class ENUM_CrossSectionProcessParameter : GH_PersistentParam<ENUM_CrossSectionProcess>
    {
        public ENUM_CrossSectionProcessParameter()
            : base("AXISVM Cross-Section Process", "AxCSProc", "Cross-section manufacturing process (rolled / welded / cold-formed / other).", "AXISVM", "Params")
        {
            // The default value is used as the starting data.
            this.SetPersistentData(new ENUM_CrossSectionProcess());
        }

        /// <summary>
        /// Lets calling code create the parameter already set to a specific process instead of the
        /// default.
        /// </summary>
        public ENUM_CrossSectionProcessParameter(ECrossSectionProcess process)
            : base("AXISVM Cross-Section Process", "AxCSProc", "Cross-section manufacturing process (rolled / welded / cold-formed / other).", "AXISVM", "Params")
        {
            this.SetPersistentData(new ENUM_CrossSectionProcess(process));
        }

        /// <summary>
        /// Hidden exposure keeps the parameter off the toolbar ribbon, so it is normally created
        /// from code.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override Bitmap Icon
        {
            get { return Resource1.ii_CrossSectionProcess; }
        }

        public override Guid ComponentGuid
        {
            // Saved definitions locate this parameter by this GUID, so the GUID must stay fixed.
            get { return new Guid("aaa2a782-d87e-4cf0-9d51-71a59adc1870"); }
        }

        /// <summary>
        /// No interactive selection is offered: a default value is assigned and cancel is returned.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref ENUM_CrossSectionProcess value)
        {
            value = new ENUM_CrossSectionProcess();
            return GH_GetterResult.cancel;
        }

        /// <summary>
        /// Same as the single prompt, returning an empty list and cancel.
        /// </summary>
        protected override GH_GetterResult Prompt_Plural(ref List<ENUM_CrossSectionProcess> values)
        {
            values = new List<ENUM_CrossSectionProcess>();
            return GH_GetterResult.cancel;
        }
    }
}
