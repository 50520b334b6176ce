/*
 * Defines a Grasshopper goo wrapper around the obsolete `Structs.AxDisplaySettings_OBSOLETE_V8p2`
 * value, together with a persistent parameter that carries it. The goo builds its value either
 * from twelve display settings, from a clone of the struct's `Default`, or from a clone of another
 * goo's value, and bases equality and hashing on that value. The parameter is hidden from the
 * toolbar. Its prompts return default settings or an empty list without asking the user anything.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using System;
using System.Collections.Generic;
using static GrassHopperToAxisVM.Structs;
using GrassHopperToAxisVM.Properties;

namespace GrassHopperToAxisVM
{
    #region "AxDisplaySettings"
    public class AxDisplaySettings_OBSOLETE_V8p2 : GH_Goo<Structs.AxDisplaySettings_OBSOLETE_V8p2>
    {
        public AxDisplaySettings_OBSOLETE_V8p2(AxDisplaySettings_OBSOLETE_V8p2 source)
        {
            // Stores `source.Value.Clone()` rather than the source's value itself; `Duplicate`
            // relies on this constructor.
            this.Value = source.Value.Clone();
        }

        public AxDisplaySettings_OBSOLETE_V8p2(
            Structs.AxResultCase axResultCase,
            Structs.ENUM_View view,
            Structs.ENUM_Display display,
            Structs.ENUM_DisplayResultComponent resultComponent,
            double scale,
            Structs.ENUM_DisplayMode displayMode,
            bool deformedShape,
            Structs.WriteValuesTo writeValuesTo,
            bool autoScale,
            bool sectPlaneContour,
            Structs.ENUM_DisplayedEnvelopes displayedEnvelopes,
            Structs.AxColorLegend colorLegend)
        {
            // Passes the twelve arguments in order to the struct's constructor.
            this.Value = new Structs.AxDisplaySettings_OBSOLETE_V8p2(
                axResultCase, view, display, resultComponent, scale, displayMode,
                deformedShape, writeValuesTo, autoScale, sectPlaneContour,
                displayedEnvelopes, colorLegend);

        }
        /// <summary>
        /// The parameterless form starts from a clone of the struct's `Default`.
        /// </summary>
        public AxDisplaySettings_OBSOLETE_V8p2() => this.Value = Structs.AxDisplaySettings_OBSOLETE_V8p2.Default.Clone();

        public override IGH_Goo Duplicate()
        {
            return new AxDisplaySettings_OBSOLETE_V8p2(this);
        }

        /// <summary>
        /// Every instance reports valid, whatever its value holds.
        /// </summary>
        public override bool IsValid
        {
            get { return true; }
        }

        public override string TypeName
        {
            get { return "AxResultDisplaySettings"; }
        }

        public override string TypeDescription
        {
            get { return "AXISVM Result Display Settings"; }
        }

        public override string ToString()
        {
            return this.Value.ToString();
        }

        public override bool Equals(object obj)
        {
            // The type must match exactly, so a subclass instance never compares equal, and null
            // returns false.
            if (!(obj == null) && this.GetType().Equals(obj.GetType()))
            {
                AxDisplaySettings_OBSOLETE_V8p2 asmm = (AxDisplaySettings_OBSOLETE_V8p2)obj;

                return this.Value.Equals(asmm.Value);
            }
            return false;
        }

        /// <summary>
        /// Hashing delegates to `Value`, matching `Equals`, which also compares only `Value`.
        /// </summary>
        public override int GetHashCode()
        {
            return this.Value.GetHashCode();
        }
    }

    public class AxDisplaySettingsParameter_OBSOLETE_V8p2 : GH_PersistentParam<AxDisplaySettings_OBSOLETE_V8p2>
    {
        /// <summary>
        /// The arguments are the name, the nickname, the description, the category and the
        /// subcategory shown in Grasshopper.
        /// </summary>
        public AxDisplaySettingsParameter_OBSOLETE_V8p2() : base("AXISVM Result Display Settings", "AxRDS", "AXISVM Display Settings Parameter", "AXISVM", " Params")
        {
        }
        /// <summary>
        /// Hidden exposure keeps this parameter off the toolbar, while existing instances still
        /// load.
        /// </summary>
        public override GH_Exposure Exposure
        {
            get
            {
                return GH_Exposure.hidden;
            }
        }

        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Resource1.ip_ResultDisplay;
            }
        }

        /// <summary>
        /// Gets the unique ID for this component. Do not change this ID after release.
        /// </summary>
        public override Guid ComponentGuid
        {
            get { return new System.Guid("b9954d95-a128-49fe-b16c-80ec38687709"); }
        }
        /// <summary>
        /// No user interaction takes place: the singular prompt always succeeds with a
        /// default-constructed settings object.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref AxDisplaySettings_OBSOLETE_V8p2 value)
        {
            value = new AxDisplaySettings_OBSOLETE_V8p2();
            return GH_GetterResult.success;
        }

        /// <summary>
        /// The plural prompt always succeeds with an empty list.
        /// </summary>
        protected override GH_GetterResult Prompt_Plural(ref List<AxDisplaySettings_OBSOLETE_V8p2> values)
        {
            values = new List<AxDisplaySettings_OBSOLETE_V8p2>();
            return GH_GetterResult.success;
        }
    }
}
#endregion
