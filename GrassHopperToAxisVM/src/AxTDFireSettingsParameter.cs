/*
 * Wraps AxTDFireSettings in a persistent Grasshopper parameter that is hidden from the toolbar and
 * has its own icon and identifier. Its prompts ask the user nothing: the singular prompt returns a
 * new default settings object, the plural prompt an empty list, and both report success.
 */
using AxisVM;
using Grasshopper.Kernel;
using System;
using System.Collections.Generic;


namespace GrassHopperToAxisVM
{
    public class AxTDFireSettingsParameter : GH_PersistentParam<AxTDFireSettings>
    {
        public AxTDFireSettingsParameter()
            : base("AXISVM Fire Design Settings - TD1", "AxTDFDS", "AXISVM Fire Design Settings for Timber Design Members", "AXISVM", " Params")
        {
        }


        public override GH_Exposure Exposure => GH_Exposure.hidden;
        protected override System.Drawing.Bitmap Icon => Properties.Resource1.ip_AxTimberFire;
        /// <summary>
        /// Saved definitions locate this parameter by this GUID, so the value must stay fixed.
        /// </summary>
        public override Guid ComponentGuid => new Guid("3cc7d4d7-61ee-4223-aab8-938a74f6a56b");

        #region I/O
        protected override GH_GetterResult Prompt_Singular(ref AxTDFireSettings value)
        {
            value = new AxTDFireSettings();
            return GH_GetterResult.success;
        }

        protected override GH_GetterResult Prompt_Plural(ref List<AxTDFireSettings> values)
        {
            values = new List<AxTDFireSettings>();
            return GH_GetterResult.success;
        }

        #endregion

    }
}
