/*
 * Hidden persistent parameter for displayed-envelope goo whose stored data begins as one default
 * value. Both prompts succeed without user input: the singular prompt gives a new default value
 * and the plural prompt an empty list.
 */
using Grasshopper.Kernel;
using static GrassHopperToAxisVM.Structs;
using System;
using System.Collections.Generic;

namespace GrassHopperToAxisVM
{
    public class ENUM_DisplayedEnvelopesParameter : GH_PersistentParam<ENUM_DisplayedEnvelopes>
    {
        public ENUM_DisplayedEnvelopesParameter()
            : base("AXISVM Displayed Envelopes", "AxDE", "Displayed envelopes.", "AXISVM", "Params")
        {
            // The initial stored item means the parameter holds a value even when nothing is
            // connected.
            SetPersistentData(new ENUM_DisplayedEnvelopes());
        }

        public override GH_Exposure Exposure => GH_Exposure.hidden;
        protected override System.Drawing.Bitmap Icon => Properties.Resource1.ii_DisplayedEnvelope;
        public override Guid ComponentGuid => new Guid("3bb6d763-bb94-4841-9c69-9362f7d8e54c");

        #region I/O
        protected override GH_GetterResult Prompt_Singular(ref ENUM_DisplayedEnvelopes value)
        {
            value = new ENUM_DisplayedEnvelopes();
            return GH_GetterResult.success;
        }

        protected override GH_GetterResult Prompt_Plural(ref List<ENUM_DisplayedEnvelopes> values)
        {
            values = new List<ENUM_DisplayedEnvelopes>();
            return GH_GetterResult.success;
        }

        #endregion
    }
}
