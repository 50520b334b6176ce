/*
 * Wraps extra snow-load settings from Structs so Grasshopper can pass them between components as
 * one value. AxSnowLoadExtraParams hands iw, the county and municipality names, the numbers with
 * the _NO suffix and the _SIA roof settings to the struct, and clones that struct on copy.
 * AxSnowLoadExtraParamsParameter is hidden from the toolbar, has neither a preview nor an icon of
 * its own, and answers prompts with the default settings or an empty list.
 */
using Grasshopper.Kernel.Types;
using Grasshopper.Kernel;
using Rhino.Geometry;
using System.Collections.Generic;
using System.Windows.Forms;
using Grasshopper.Kernel.Parameters;
using Structs = GrassHopperToAxisVM.Structs;
using System;

namespace GrassHopperToAxisVM
{
    public class AxSnowLoadExtraParams : GH_Goo<Structs.AxSnowLoadExtraParams>
    {
        /// <summary>
        /// Clones the source struct, so a duplicate can be edited without changing cop.
        /// </summary>
        public AxSnowLoadExtraParams(AxSnowLoadExtraParams cop) { Value = cop.Value.Clone(); }
        public AxSnowLoadExtraParams(double iw, string countyName_NO, string municipalityName_NO, double sk0_NO, double hg_NO, double deltask_NO, double sk_maks_NO, bool largeRoof_SIA, bool customMaxSize_SIA, double maxSize_SIA)
        { Value = new Structs.AxSnowLoadExtraParams(iw, countyName_NO, municipalityName_NO, sk0_NO, hg_NO, deltask_NO, sk_maks_NO, largeRoof_SIA, customMaxSize_SIA, maxSize_SIA); }

        public AxSnowLoadExtraParams()
        { Value = Structs.AxSnowLoadExtraParams.Default; }

        public override IGH_Goo Duplicate() => new AxSnowLoadExtraParams(this);
        /// <summary>
        /// No setting is checked here; every instance reports valid.
        /// </summary>
        public override bool IsValid { get => true; }
        public override string TypeName => "AxSnowLoadExtraParams";
        public override string TypeDescription => "AXISVM Snow Load Extension";
        public override string ToString() => Value.ToString();

        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType()) return false;
            AxSnowLoadExtraParams objAx = (AxSnowLoadExtraParams)obj;
            return Value.Equals(objAx.Value);
        }

        public override int GetHashCode()
        {
            // Every instance hashes to 1, so hashed collections put them all in one bucket and
            // each lookup falls back to Equals on the struct; equal values still hash alike.
            return 1;
        }
    }

    public class AxSnowLoadExtraParamsParameter : GH_PersistentParam<AxSnowLoadExtraParams>
    {
        public AxSnowLoadExtraParamsParameter() : base("AXISVM Snow Load Extension", "AxSL_Ex", "AXISVM Snow Load Extension Parameter", "AXISVM", " Params") { }
        /// <summary>
        /// Hidden exposure keeps this parameter off the toolbar.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;
        /// <summary>
        /// Saved definitions locate this parameter by this Guid.
        /// </summary>
        public override Guid ComponentGuid => new Guid("45862a3c-1aa2-4564-aef4-ff987da28802");
        /// <summary>
        /// Returns the default extension settings without prompting.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref AxSnowLoadExtraParams value)
        {
            value = new AxSnowLoadExtraParams();
            return GH_GetterResult.success;
        }
        protected override GH_GetterResult Prompt_Plural(ref List<AxSnowLoadExtraParams> values)
        {
            values = new List<AxSnowLoadExtraParams>();
            return GH_GetterResult.success;
        }
    }
}
