/*
 * Wraps five AXISVM value types as Grasshopper goo so they can travel along wires and be stored on
 * the canvas: result display settings, colour legend, result case, result value and
 * write-values-to flags. Each goo is paired with a persistent parameter. Each goo holds its struct
 * in Value and copies it through Clone when duplicated, so a copy does not hold its source's
 * struct. Four of the goo leave equality to the struct's own Equals. The parameters build a
 * default goo when asked for one value and an empty list when asked for many, while AxResultValue
 * draws its value from ResultHandler's shared list of result prototypes.
 */
using System;
using static GrassHopperToAxisVM.Structs;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using System.Collections.Generic;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Goo wrapper class, makes sure AxDisplaySettings plays nice with Grasshopper.
    /// </summary>
    public class AxDisplaySettings : GH_Goo<Structs.AxDisplaySettings>
    {
        #region constructors

        /// <summary>
        /// Copy constructor behind Duplicate. Cloning the source Value keeps the new goo from
        /// holding the same struct object, since Grasshopper may call Duplicate before it alters
        /// data.
        /// </summary>
        public AxDisplaySettings(AxDisplaySettings source)
        {
            Value = source.Value.Clone();
        }

        /// <summary>
        /// Builds a fresh settings struct from all twelve parts. The result case, write-values-to
        /// flags and colour legend arrive as structs rather than goo, so callers unwrap them first.
        /// </summary>
        public AxDisplaySettings(Structs.AxResultCase axResultCase, Structs.ENUM_View view, Structs.ENUM_Display display, Structs.ENUM_DisplayResultComponent resultComponent, double scale, Structs.ENUM_DisplayMode displayMode, bool deformedShape, Structs.WriteValuesTo writeValuesTo, bool autoScale, bool sectPlaneContour, Structs.ENUM_DisplayedEnvelopes displayedEnvelopes, Structs.AxColorLegend colorLegend)
        {
            Value = new Structs.AxDisplaySettings(axResultCase, view, display, resultComponent, scale, displayMode, deformedShape, writeValuesTo, autoScale, sectPlaneContour, displayedEnvelopes, colorLegend);
        }

        /// <summary>
        /// Starts from a clone of the shared Default, so this instance does not hold the Default
        /// object itself.
        /// </summary>
        public AxDisplaySettings()
            => Value = Structs.AxDisplaySettings.Default.Clone();

        public override IGH_Goo Duplicate()
            => new AxDisplaySettings(this);
        #endregion

        #region properties

        /// <summary>
        /// No check is made on the wrapped settings, so any instance reports valid, including one
        /// built by the default constructor.
        /// </summary>
        public override bool IsValid
            => true;

        public override string TypeName
            => "AxResultDisplaySettings";

        public override string TypeDescription
            => "AXISVM Result Display Settings";
        #endregion

        #region methods

        public override string ToString()
            => Value.ToString();

        /// <summary>
        /// Equal only to another object of exactly this runtime type, so a null or a subclass
        /// instance returns false before the cast. Matching objects are then compared by the
        /// wrapped structs' Equals.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is null || GetType() != obj.GetType())
                return false;


            AxDisplaySettings value = (AxDisplaySettings)obj;
            return Value.Equals(value.Value);
        }

        /// <summary>
        /// The hash comes straight from the wrapped struct, the same object Equals defers to.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                return Value.GetHashCode();
            }

        }
        #endregion

    }

    /// <summary>
    /// Parameter class, used for making parameters appears in the toolbar.
    /// </summary>
    public class AxDisplaySettingsParameter : GH_PersistentParam<AxDisplaySettings>
    {
        /// <summary>
        /// Registers the parameter under the AXISVM tab with the nickname AxRDS. The subcategory
        /// string starts with a space, and the other parameters here use the same string, so they
        /// land in one panel.
        /// </summary>
        public AxDisplaySettingsParameter()
            : base("AXISVM Result Display Settings", "AxRDS", "AXISVM Display Settings Parameter", "AXISVM", " Params") { }

        /// <summary>
        /// Combines the fifth toolbar section with the obscure flag.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.quinary | GH_Exposure.obscure;

        protected override System.Drawing.Bitmap Icon => Properties.Resource1.ip_ResultDisplay;

        /// <summary>
        /// Fixed identifier that Grasshopper stores in saved files to recognise this parameter;
        /// changing it leaves existing definitions unable to load it.
        /// </summary>
        public override Guid ComponentGuid => new Guid("cc52f3d0-9c19-4760-849c-9051d4f5e4ff");

        /// <summary>
        /// Used in place of an interactive prompt: setting one value yields a default-built
        /// settings object and reports success.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref AxDisplaySettings value)
        {
            value = new AxDisplaySettings();
            return GH_GetterResult.success;
        }

        /// <summary>
        /// Setting several values yields an empty list with success, so no items are added.
        /// </summary>
        protected override GH_GetterResult Prompt_Plural(ref List<AxDisplaySettings> values)
        {
            values = new List<AxDisplaySettings>();
            return GH_GetterResult.success;
        }

    }

    /// <summary>
    /// Goo wrapper class, makes sure AxColorLegend plays nice with Grasshopper.
    /// </summary>
    public class AxColorLegend : GH_Goo<Structs.AxColorLegend>
    {
        #region constructors

        /// <summary>
        /// Clones the source legend so the duplicate does not hold the same Value object as its
        /// source.
        /// </summary>
        public AxColorLegend(AxColorLegend source)
        {
            Value = source.Value.Clone();
        }

        /// <summary>
        /// levelCount and levels are handed to the struct as given, and any agreement between them
        /// is left to the struct.
        /// </summary>
        public AxColorLegend(bool reverseColorGrad, bool posNegOnly, Structs.ENUM_ColorLegendType legendType, int levelCount, List<double> levels)
        {
            Value = new Structs.AxColorLegend(reverseColorGrad, posNegOnly, legendType, levelCount, levels);
        }

        public AxColorLegend()
            => Value = Structs.AxColorLegend.Default.Clone();

        public override IGH_Goo Duplicate()
            => new AxColorLegend(this);
        #endregion

        #region properties

        public override bool IsValid
            => true;

        public override string TypeName
            => "AxColorLegend";

        public override string TypeDescription
            => "AXISVM Color Legend";
        #endregion

        #region methods

        public override string ToString()
            => Value.ToString();

        public override bool Equals(object obj)
        {
            if (obj is null || GetType() != obj.GetType())
                return false;


            AxColorLegend value = (AxColorLegend)obj;
            return Value.Equals(value.Value);
        }

        /// <summary>
        /// Only levelCount feeds the hash, so legends with equal level counts share a hash and are
        /// told apart by Equals. For example, two legends with 10 levels but different legend types
        /// both hash to 10.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                return Value.levelCount;
            }

        }
        #endregion

    }

    /// <summary>
    /// Parameter class, used for making parameters appears in the toolbar.
    /// </summary>
    public class AxColorLegendParameter : GH_PersistentParam<AxColorLegend>
    {
        public AxColorLegendParameter()
            : base("AXISVM Color Legend", "AxCL", "AXISVM Color Legend Parameter", "AXISVM", " Params") { }

        /// <summary>
        /// Hidden exposure keeps this parameter off the toolbar.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override System.Drawing.Bitmap Icon => Properties.Resource1.ip_ColorLegendType;

        public override Guid ComponentGuid => new Guid("28634a43-ddf5-4ad2-b112-08b673db8104");

        protected override GH_GetterResult Prompt_Singular(ref AxColorLegend value)
        {
            value = new AxColorLegend();
            return GH_GetterResult.success;
        }

        protected override GH_GetterResult Prompt_Plural(ref List<AxColorLegend> values)
        {
            values = new List<AxColorLegend>();
            return GH_GetterResult.success;
        }

    }

    /// <summary>
    /// Goo wrapper class, makes sure AxResultCase plays nice with Grasshopper.
    /// </summary>
    public class AxResultCase : GH_Goo<Structs.AxResultCase>
    {
        #region constructors

        public AxResultCase(AxResultCase source)
        {
            Value = source.Value.Clone();
        }

        /// <summary>
        /// Builds a result case from analysis settings alone and leaves every other field to the
        /// struct's own constructor.
        /// </summary>
        public AxResultCase(Structs.AxAnalysisSettings axAnalysisSettings)
        {
            Value = new Structs.AxResultCase(axAnalysisSettings);
        }

        /// <summary>
        /// Passes all fourteen values to the struct in declaration order; the name strings are not
        /// checked for null here.
        /// </summary>
        public AxResultCase(Structs.AxAnalysisSettings axAnalysisSettings, int resultCaseID, string loadCaseName, string loadCombName, string envelopeName, int lcOrEnvID, int lcOrEnvUID, int levelShapeOrTimeCount, int levelShapeOrTime, bool isCritical, bool isSteelDesign, bool isTimberDesign, Structs.ENUM_MinMaxType minMaxType, Structs.ENUM_CombinationType combType)
        {
            Value = new Structs.AxResultCase(axAnalysisSettings, resultCaseID, loadCaseName, loadCombName, envelopeName, lcOrEnvID, lcOrEnvUID, levelShapeOrTimeCount, levelShapeOrTime, isCritical, isSteelDesign, isTimberDesign, minMaxType, combType);
        }

        public AxResultCase()
            => Value = Structs.AxResultCase.Default.Clone();

        public override IGH_Goo Duplicate()
            => new AxResultCase(this);
        #endregion

        #region properties

        public override bool IsValid
            => true;

        public override string TypeName
            => "AxResultCase";

        public override string TypeDescription
            => "AXISVM Result Case";
        #endregion

        #region methods

        public override string ToString()
            => Value.ToString();

        public override bool Equals(object obj)
        {
            if (obj is null || GetType() != obj.GetType())
                return false;


            AxResultCase value = (AxResultCase)obj;
            return Value.Equals(value.Value);
        }

        /// <summary>
        /// Hashes on lcOrEnvUID alone, so result cases that share it collide and are separated by
        /// Equals.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                return Value.lcOrEnvUID;
            }

        }
        #endregion

    }

    /// <summary>
    /// Parameter class, used for making parameters appears in the toolbar.
    /// </summary>
    public class AxResultCaseParameter : GH_PersistentParam<AxResultCase>
    {
        public AxResultCaseParameter()
            : base("AXISVM Result Case", "AxResC", "AXISVM Result Case Parameter", "AXISVM", " Params") { }

        public override GH_Exposure Exposure => GH_Exposure.quinary | GH_Exposure.obscure;

        protected override System.Drawing.Bitmap Icon => Properties.Resource1.ip_ResultCase;

        public override Guid ComponentGuid => new Guid("bd23b365-185b-423c-a6b2-63786af23383");

        protected override GH_GetterResult Prompt_Singular(ref AxResultCase value)
        {
            value = new AxResultCase();
            return GH_GetterResult.success;
        }

        protected override GH_GetterResult Prompt_Plural(ref List<AxResultCase> values)
        {
            values = new List<AxResultCase>();
            return GH_GetterResult.success;
        }

    }

    /// <summary>
    /// Goo wrapper class, makes sure AxResultValue plays nice with Grasshopper.
    /// </summary>
    public class AxResultValue : GH_Goo<Structs.AxResultValue>
    {
        #region constructors

        public AxResultValue(AxResultValue source)
        {
            Value = source.Value.Clone();
        }

        /// <summary>
        /// Precondition: key must match an entry in ResultHandler.ResultList. GetByKey returns null
        /// for an unknown key, and the next line would then throw a NullReferenceException.
        /// </summary>
        public AxResultValue(string key)
        {
            Structs.AxResultValue result = ResultHandler.GetByKey(key);
            // Value comes from CreateNewInstance on the matched entry rather than being the entry
            // itself, which stays in the static list shared by every caller. The arguments 0, null
            // and -1 are passed as they stand.
            Value = result.CreateNewInstance(0, null, -1);
        }

        /// <summary>
        /// The default is whatever entry is registered under the key "NodeDisplacement", built
        /// through the keyed constructor and unwrapped from the temporary goo.
        /// </summary>
        public AxResultValue()
        {
            Value = new AxResultValue("NodeDisplacement").Value;
        }

        public override IGH_Goo Duplicate()
            => new AxResultValue(this);
        #endregion

        #region properties

        public override bool IsValid
            => true;

        public override string TypeName
            => "AxResultValue";

        public override string TypeDescription
            => "AXISVM Result Value";
        #endregion

        #region methods

        public override string ToString()
            => Value.ToString();

        public override bool Equals(object obj)
        {
            if (obj is null || GetType() != obj.GetType())
                return false;


            AxResultValue value = (AxResultValue)obj;
            return Value.Equals(value.Value);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Multiplies the int values of resultInterface.t, itemType.t and itemID, so any
                // zero factor gives 0. Unchecked lets a large product wrap around instead of
                // throwing, even if the project compiles with overflow checks. For example,
                // factors 2, 3 and 5 give 30, and factors 2, 3 and -1 give -6.
                return (int)Value.resultInterface.t * (int)Value.itemType.t * Value.itemID;
            }

        }
        #endregion

    }

    /// <summary>
    /// Parameter class, used for making parameters appears in the toolbar.
    /// </summary>
    public class AxResultsParameter : GH_PersistentParam<AxResultValue>
    {
        /// <summary>
        /// The class name differs from its goo's name; the GUID, not the class name, identifies the
        /// parameter in saved files.
        /// </summary>
        public AxResultsParameter()
            : base("AXISVM Result Value", "AxResV", "AXISVM Result Value Parameter", "AXISVM", " Params") { }

        public override GH_Exposure Exposure => GH_Exposure.quinary | GH_Exposure.obscure;

        protected override System.Drawing.Bitmap Icon => Properties.Resource1.ip_Result;

        public override Guid ComponentGuid => new Guid("e0897d2f-9186-4475-b735-d5b8cac39a17");

        protected override GH_GetterResult Prompt_Singular(ref AxResultValue value)
        {
            value = new AxResultValue();
            return GH_GetterResult.success;
        }

        protected override GH_GetterResult Prompt_Plural(ref List<AxResultValue> values)
        {
            values = new List<AxResultValue>();
            return GH_GetterResult.success;
        }

    }

    /// <summary>
    /// Goo wrapper class, makes sure WriteValuesTo plays nice with Grasshopper.
    /// </summary>
    public class WriteValuesTo : GH_Goo<Structs.WriteValuesTo>
    {
        #region constructors

        public WriteValuesTo(WriteValuesTo writeValuesToSource)
        {
            Value = writeValuesToSource.Value.Clone();
        }

        public WriteValuesTo(bool nodes, bool lines, bool surfaces, bool minMaxOnly)
        {
            Value = new Structs.WriteValuesTo(nodes, lines, surfaces, minMaxOnly);
        }

        public WriteValuesTo()
            => Value = Structs.WriteValuesTo.Default;

        public override IGH_Goo Duplicate()
            => new WriteValuesTo(this);
        #endregion

        #region properties

        public override bool IsValid
            => true;

        public override string TypeName
            => "AxWriteValuesTo";

        public override string TypeDescription
            => "Boolean values stored as a struct. Used for display settings.";
        #endregion

        #region methods

        public override string ToString()
            => Value.ToString();

        /// <summary>
        /// Lets a plain boolean feed this parameter by copying the single value into all four
        /// flags, so true sets nodes, lines, surfaces and minMaxOnly all to true. Null is refused
        /// at once. Anything neither converter accepts returns false and leaves Value unchanged.
        /// </summary>
        public override bool CastFrom(object source)
        {
            if (source is null)
                return false;

            GH_Boolean ghBoolToCast = new GH_Boolean();
            // GH_Conversion.Both admits secondary conversions as well as direct ones, so more than
            // literal booleans can pass this first route.
            if(GH_Convert.ToGHBoolean(source, GH_Conversion.Both, ref ghBoolToCast))
            {
                this.Value = new Structs.WriteValuesTo(ghBoolToCast.Value, ghBoolToCast.Value, ghBoolToCast.Value, ghBoolToCast.Value);
                return true;
            }

            bool boolToCast = false;
            // Fallback to a plain bool conversion for sources the GH_Boolean route turned down.
            if (GH_Convert.ToBoolean(source, out boolToCast, GH_Conversion.Both))
            {
                this.Value = new Structs.WriteValuesTo(boolToCast, boolToCast, boolToCast, boolToCast);
                return true;
            }

            return false;
        }
        #endregion

    }

    /// <summary>
    /// Parameter class, used for making parameters appears in the toolbar.
    /// </summary>
    public class WriteValuesToParameter : GH_PersistentParam<WriteValuesTo>
    {
        public WriteValuesToParameter()
            : base("AXISVM WriteValuesTo", "AxWrVTo", "AXISVM WriteValuesTo Parameter", "AXISVM", " Params") { }

        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override System.Drawing.Bitmap Icon => Properties.Resource1.ip_WriteValuesTo;

        public override Guid ComponentGuid => new Guid("e3bd34a6-e78d-461f-936a-a3be5b93c4a9");

        protected override GH_GetterResult Prompt_Singular(ref WriteValuesTo value)
        {
            value = new WriteValuesTo();
            return GH_GetterResult.success;
        }

        protected override GH_GetterResult Prompt_Plural(ref List<WriteValuesTo> values)
        {
            values = new List<WriteValuesTo>();
            return GH_GetterResult.success;
        }

    }
}
