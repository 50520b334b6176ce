/*
 * Presents the roof friction effect goo as a hidden, persistent Grasshopper parameter whose stored
 * data begins as a single default value. Its prompt overrides supply defaults or an empty list and
 * always report success.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Rhino.UI.Controls;
using System.Drawing;
using GrassHopperToAxisVM.Properties;

namespace GrassHopperToAxisVM
{
    public class ENUM_RoofFrictionEffectParameter : GH_PersistentParam<ENUM_RoofFrictionEffect>
    {
        //Construcotr
        public ENUM_RoofFrictionEffectParameter() : base("AXISVM Roof Friction Effect",
            "AxRFE", "Friction effect type (on roofs under wind load).", "AXISVM", "Params")
        {
            // Stores one default instance, so the parameter yields a value even before any user
            // input or connection.
            this.SetPersistentData(new ENUM_RoofFrictionEffect());
        }
        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override Bitmap Icon => Resource1.ii_RoofFrictionEffect;

        /// <summary>
        /// Existing definitions locate this parameter by this GUID, so changing it breaks them.
        /// </summary>
        public override Guid ComponentGuid => new Guid("ee5663e5-7360-4b56-a171-e4b8da482efa");
        protected override GH_GetterResult Prompt_Singular(ref ENUM_RoofFrictionEffect value)
        {
            value = new ENUM_RoofFrictionEffect();
            return GH_GetterResult.success;
        }
        protected override GH_GetterResult Prompt_Plural(ref List<ENUM_RoofFrictionEffect> values)
        {
            // An empty list with success means the plural prompt adds no items.
            values = new List<ENUM_RoofFrictionEffect>();
            return GH_GetterResult.success;
        }
    }
}
