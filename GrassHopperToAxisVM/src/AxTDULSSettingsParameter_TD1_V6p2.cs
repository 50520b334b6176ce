/*
 * Wraps the ULS timber design settings struct in a Grasshopper data type and registers a matching
 * persistent parameter. The goo class builds its value from the struct's default, from individual
 * settings or by cloning another instance, and compares and hashes by that value. The parameter
 * class carries the goo type through canvases but offers no interactive way to set it, since both
 * prompts return cancel.
 */
using System;
using Grasshopper.GUI.Gradient;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Special;
using Grasshopper.Kernel.Types;
using GrassHopperToAxisVM;
using System.Collections.Generic;
using System.Windows.Forms;
using static GrassHopperToAxisVM.Structs;

namespace GrassHopperToAxisVM
{
    //############ TAXParameter ############
    public class AxTD_ULSSettings_OBSOLETE_V6p2 : GH_Goo<Structs.AxTD_ULSSettings_OBSOLETE_V6p2>
    {
        /// <summary>
        /// Copy constructor used by Duplicate; it calls Clone on the source value, so the two
        /// instances do not share it through this constructor.
        /// </summary>
        public AxTD_ULSSettings_OBSOLETE_V6p2(AxTD_ULSSettings_OBSOLETE_V6p2 source)
        {
            this.Value = source.Value.Clone();
        }

        public AxTD_ULSSettings_OBSOLETE_V6p2(
            double layerThickness,
            Structs.ENUM_TimberGrain grainDirection,
            double ky,
            double kz,
            double klt,
            Structs.ENUM_TimberLoadPositionType loadPosition,
            bool assembleMembers)
        {
            this.Value = new Structs.AxTD_ULSSettings_OBSOLETE_V6p2(
            layerThickness,
            grainDirection,
            ky,
            kz,
            klt,
            loadPosition,
            assembleMembers);
        }

        public AxTD_ULSSettings_OBSOLETE_V6p2()
        {
            // The parameterless constructor starts from the struct's Default settings, which is
            // also what the prompts in the parameter class create.
            this.Value = Structs.AxTD_ULSSettings_OBSOLETE_V6p2.Default;
        }

        public override IGH_Goo Duplicate() => new AxTD_ULSSettings_OBSOLETE_V6p2(this);
        /// <summary>
        /// Every value is reported valid, so Grasshopper never flags these items as invalid data.
        /// </summary>
        public override bool IsValid => true;
        public override string TypeName => "AxTDULS_V6p2";
        public override string TypeDescription => "AXISVM ULS Settings for Timber Design Members";

        public override string ToString()
        {
            return this.Value.ToString();
        }
        public override bool Equals(object obj)
        {
            // Equality requires the exact same runtime type, so a subclass instance never equals a
            // base instance even when their values match.
            if (obj == null || !GetType().Equals(obj.GetType()))
            {
                return false;
            }
            else
            {
                AxTD_ULSSettings_OBSOLETE_V6p2 temp = (AxTD_ULSSettings_OBSOLETE_V6p2)obj;
                // Comparison is delegated to the struct's Equals, matching GetHashCode below so
                // both agree for equal values.
                return this.Value.Equals(temp.Value);
            }
        }

        public override int GetHashCode()
        {
            return this.Value.GetHashCode();
        }
    }


    public class AxTD_ULSSettingsParameter_OBSOLETE_V6p2 : GH_PersistentParam<AxTD_ULSSettings_OBSOLETE_V6p2>
    {
        public AxTD_ULSSettingsParameter_OBSOLETE_V6p2()
          : base("AXISVM ULS Settings - TD1_V6p2", "AxTDULS_V6p2", "AXISVM ULS Settings for Timber Design Members", "AXISVM", " Params")
        {
        }

        public override GH_Exposure Exposure
        {
            // The flag set includes hidden, so the parameter is not shown as a toolbar button.
            get { return GH_Exposure.secondary | GH_Exposure.invisible | GH_Exposure.obscure | GH_Exposure.hidden | GH_Exposure.primary | GH_Exposure.tertiary | GH_Exposure.quarternary; }
        }

        public override Guid ComponentGuid
        {
            get { return new Guid("8bb2077a-a7aa-4e97-982e-7a349a2c48e2"); }
        }
        protected override GH_GetterResult Prompt_Singular(ref AxTD_ULSSettings_OBSOLETE_V6p2 value)
        {
            // A fresh default value is assigned, but returning cancel means Grasshopper does not
            // take it as persistent data.
            value = new AxTD_ULSSettings_OBSOLETE_V6p2();
            return GH_GetterResult.cancel;
        }
        protected override GH_GetterResult Prompt_Plural(ref List<AxTD_ULSSettings_OBSOLETE_V6p2> values)
        {
            // As in the singular prompt, the empty list is discarded because the result is cancel.
            values = new List<AxTD_ULSSettings_OBSOLETE_V6p2>();
            return GH_GetterResult.cancel;
        }
    }
}
