using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using static GrassHopperToAxisVM.Structs;
using System;
using System.Collections.Generic;

namespace GrassHopperToAxisVM
{
    #region SteelOpt
    #region AxDesignMemberOptimization
    /// <summary>
    /// Goo wrapper for the whole design member optimization request: type-specific settings, the
    /// result case and the start flag.
    /// </summary>
    public class AxDesignMemberOptimization : GH_Goo<Structs.AxDesignMemberOptimization>
    {
        #region Constructors

        /// <summary>
        /// Creates a structure of design member optimization parameters from another one.
        /// </summary>
        /// <param name="source">Design member optimization parameters</param>
        public AxDesignMemberOptimization(AxDesignMemberOptimization source)
        {
            // Cloned so that editing a duplicate leaves the original request unchanged.
            Value = source.Value.Clone();
        }

        /// <summary>
        /// Creates a structure of design member optimization parameters from its parameters.
        /// </summary>
        /// <param name="optTypeSpecificSettings">Optimization type specific settings</param>
        /// <param name="axResultCase">AxisVM result case in which the section is optimized</param>
        /// <param name="startOptimization">Whether to start optimization or not</param>
        public AxDesignMemberOptimization(
            List<Structs.AxOptTypeSpecificSettings> optTypeSpecificSettings,
            Structs.AxResultCase axResultCase,
            bool startOptimization)
        {
            // The list and the result case are handed over as given, and the struct decides
            // whether to copy them.
            Value = new Structs.AxDesignMemberOptimization(optTypeSpecificSettings, axResultCase, startOptimization);
        }

        /// <summary>
        /// Creates a structure of AxisVM design member optimization parameters.
        /// </summary>
        public AxDesignMemberOptimization() => Value = Structs.AxDesignMemberOptimization.Default;

        /// <summary>
        /// Used by Grasshopper when data is copied between parameters.
        /// </summary>
        public override IGH_Goo Duplicate() => new AxDesignMemberOptimization(this);

        #endregion

        #region Properties

        public override bool IsValid => true;

        public override string TypeName => "AxDesignMemberOptimization";

        public override string TypeDescription => "AXISVM cross-section optimization of steel and timber design members.";

        #endregion

        #region Methods

        public override string ToString()
        {
            return Value.ToString();
        }

        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }

            var other = (AxDesignMemberOptimization)obj;
            return Value.Equals(other.Value);
        }

        /// <summary>
        /// Delegates to the struct's hash, so it stays in line with the struct equality used in
        /// Equals.
        /// </summary>
        public override int GetHashCode() => Value.GetHashCode();


        #endregion
    }

    /// <summary>
    /// Persistent parameter for optimization requests. It sets no icon, so the framework's fallback
    /// is used.
    /// </summary>
    public class AxDesignMemberOptimizationParameter :
       GH_PersistentParam<AxDesignMemberOptimization>
    {
        public AxDesignMemberOptimizationParameter()
          : base("AXISVM Cross-Section Optimization", "AxCSO",
                "AXISVM Cross-Section Optimization Parameter",
                "AXISVM", " Params")
        {
        }
        public override GH_Exposure Exposure => GH_Exposure.hidden;

        public override Guid ComponentGuid => new Guid("dce56850-9c41-4e72-a212-a678489df7c2");

        #region Methods

        /// <summary>
        /// The default request is returned without prompting.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref AxDesignMemberOptimization value)
        {
            value = new AxDesignMemberOptimization();
            return GH_GetterResult.success;
        }

        /// <summary>
        /// Always an empty list.
        /// </summary>
        protected override GH_GetterResult Prompt_Plural(ref List<AxDesignMemberOptimization> values)
        {
            values = new List<AxDesignMemberOptimization>();
            return GH_GetterResult.success;
        }

        #endregion
    }
    #endregion AxDesignMemberOptimization

    #region AxGeneralOptSettings
    /// <summary>
    /// Goo wrapper for general optimization settings: the objective, the utilization limit and
    /// which checks to optimize.
    /// </summary>
    public class AxGeneralOptSettings : GH_Goo<Structs.AxGeneralOptSettings>
    {
        #region Constructors

        /// <summary>
        /// Creates a structure of general optimization settings from another one.
        /// </summary>
        /// <param name="source">General optimization settings</param>
        public AxGeneralOptSettings(AxGeneralOptSettings source)
        {
            // The copy is cloned so that duplicates do not share state.
            Value = source.Value.Clone();
        }

        /// <summary>
        /// Creates a structure of general optimization settings from its properties.
        /// </summary>
        /// <param name="csOptimizationObjective">Cross-Section optimization objective</param>
        /// <param name="maxUtilization">Maximum utilization ratio</param>
        /// <param name="optimizeStrength">Optimize design member's strength</param>
        /// <param name="optimizeFlexuralBuckling">Optimize design member's flexural buckling</param>
        /// <param name="optimizeLateralBuckling">Optimize design member's lateral buckling</param>
        /// <param name="optimizeWebShearBuckling">Optimize design member's web shear buckling</param>
        /// <param name="optimizeSLS">Optimize design member's SLS</param>
        public AxGeneralOptSettings(
            Structs.ENUM_CSOptimizationObjective csOptimizationObjective,
            double maxUtilization,
            bool optimizeStrength,
            bool optimizeFlexuralBuckling,
            bool optimizeLateralBuckling,
            bool optimizeWebShearBuckling,
            bool optimizeSLS)
        {
            // The seven flags and values map one to one, in order, to the struct constructor.
            Value = new Structs.AxGeneralOptSettings(
                csOptimizationObjective,
                maxUtilization,
                optimizeStrength,
                optimizeFlexuralBuckling,
                optimizeLateralBuckling,
                optimizeWebShearBuckling,
                optimizeSLS);
        }

        /// <summary>
        /// Creates a structure of AxisVM general optimization settings.
        /// </summary>
        public AxGeneralOptSettings() => Value = Structs.AxGeneralOptSettings.Default;

        public override IGH_Goo Duplicate() => new AxGeneralOptSettings(this);

        #endregion

        #region Properties

        public override bool IsValid => true;

        public override string TypeName => "AxGeneralOptSettings";

        public override string TypeDescription => "AXISVM general settings of cross-section optimization " +
                "(for steel and timber design members).";

        #endregion

        #region Methods

        public override string ToString()
        {
            return Value.ToString();
        }

        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }

            var other = (AxGeneralOptSettings)obj;
            return Value.Equals(other.Value);
        }

        /// <summary>
        /// The hash truncates maxUtilization. For example, 0.8 and 0.95 both give 0, so typical
        /// ratios below 1 all share one bucket.
        /// </summary>
        public override int GetHashCode()
        {
            return (int)Value.maxUtilization;
        }

        #endregion
    }

    /// <summary>
    /// Persistent parameter for general optimization settings. Its Guid must stay fixed.
    /// </summary>
    public class AxGeneralOptSettingsParameter : GH_PersistentParam<AxGeneralOptSettings>
    {
        public AxGeneralOptSettingsParameter()
          : base("AXISVM General Optimization Settings", "AxGOS",
                "AXISVM General Optimization Settings Parameter",
                "AXISVM", " Params")
        {
        }
        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override System.Drawing.Bitmap Icon => Properties.Resource1.ip_SteelOptSettings;

        public override Guid ComponentGuid => new Guid("f07d86bf-8b8d-481b-a8bc-ed5c2e042da2");

        #region Methods

        /// <summary>
        /// Default settings without a prompt.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref AxGeneralOptSettings value)
        {
            value = new AxGeneralOptSettings();
            return GH_GetterResult.success;
        }

        /// <summary>
        /// Always yields an empty list.
        /// </summary>
        protected override GH_GetterResult Prompt_Plural(ref List<AxGeneralOptSettings> values)
        {
            values = new List<AxGeneralOptSettings>();
            return GH_GetterResult.success;
        }

        #endregion
    }
    #endregion AxGeneralOptSettings

    #region AxCSOptResults
    /// <summary>
    /// Goo wrapper for optimization results. It can be built field by field or straight from the
    /// AxisVM parametric or predefined-shapes result records.
    /// </summary>
    public class AxCSOptResults : GH_Goo<Structs.AxCSOptResults>
    {
        #region Constructors

        /// <summary>
        /// Creates a structure of cross-section optimization results from another one.
        /// </summary>
        /// <param name="source">Cross-section optimization results</param>
        public AxCSOptResults(AxCSOptResults source)
        {
            // Cloned so that the result data is not shared with the source goo.
            Value = source.Value.Clone();
        }

        /// <summary>
        /// Creates a structure of cross-section optimization results from its properties.
        /// </summary>
        /// <param name="optSettings">Optimization settings</param>
        /// <param name="axResultCase">AxisVM result case in which the section is optimized</param>
        /// <param name="optimizationEfficiency">Efficiency used in optimization</param>
        /// <param name="efficiency">Efficiency of the optimized cross-section</param>
        /// <param name="m">Mass per meter of the optimized cross-section</param>
        /// <param name="deltaM">Mass loss of the optimized cross-section relative to the original</param>
        /// <param name="ps_GroupCrossSection">Predefined shapes group cross-section</param>
        /// <param name="par_b">Parametric Width of the optimized cross-section</param>
        /// <param name="par_h">Parametric Height of the optimized cross-section</param>
        /// <param name="par_tw">Parametric Web thickness of the optimized cross-section</param>
        /// <param name="par_tf">Parametric Flange thickness of the optimized cross-section</param>
        /// <param name="par_b2">Parametric Width 2 of the optimized cross-section</param>
        /// <param name="par_tf2">Parametric Flange thickness 2 of the optimized cross-section</param>
        /// <param name="par_a">Parametric a of the optimized cross-section</param>
        /// <param name="crossSection">Optimized cross-section</param>
        public AxCSOptResults(
            Structs.AxOptTypeSpecificSettings optSettings,
            Structs.AxResultCase axResultCase,
            double optimizationEfficiency,
            double efficiency,
            double m,
            double deltaM,
            int ps_GroupCrossSection,
            double par_b,
            double par_h,
            double par_tw,
            double par_tf,
            double par_b2,
            double par_tf2,
            double par_a,
            Structs.CrossSection crossSection)
        {
            Value = new Structs.AxCSOptResults(
                optSettings,
                axResultCase,
                optimizationEfficiency,
                efficiency,
                m,
                deltaM,
                ps_GroupCrossSection,
                par_b,
                par_h,
                par_tw,
                par_tf,
                par_b2,
                par_tf2,
                par_a,
                crossSection);
        }

        /// <summary>
        /// Creates a structure of parametric cross-section optimization results.
        /// </summary>
        /// <param name="optSettings">Optimization settings</param>
        /// <param name="axResultCase">AxisVM result case in which the section is optimized</param>
        /// <param name="par">Parametric optimization result</param>
        public AxCSOptResults(
            Structs.AxOptTypeSpecificSettings optSettings,
            Structs.AxResultCase axResultCase,
            AxisVM.RCSOptimizationResultsParametric par)
        {
            // The parametric record fills the par_ dimensions. How the struct treats the
            // predefined-shape fields in this case is decided in the struct.
            Value = new Structs.AxCSOptResults(optSettings, axResultCase, par);
        }

        /// <summary>
        /// Creates a structure of predefined-shapes cross-section optimization results.
        /// </summary>
        /// <param name="optSettings">Optimization settings</param>
        /// <param name="axResultCase">AxisVM result case in which the section is optimized</param>
        /// <param name="ps">Predefined-shapes optimization result</param>
        public AxCSOptResults(
            Structs.AxOptTypeSpecificSettings optSettings,
            Structs.AxResultCase axResultCase,
            AxisVM.RCSOptimizationResultsPredefinedShapes ps)
        {
            // Built from a predefined-shapes result record. The struct constructor does the field
            // mapping.
            Value = new Structs.AxCSOptResults(optSettings, axResultCase, ps);
        }
        /// <summary>
        /// Creates a structure of AxisVM cross-section optimization results.
        /// </summary>
        public AxCSOptResults() => Value = Structs.AxCSOptResults.Default;

        public override IGH_Goo Duplicate() => new AxCSOptResults(this);

        #endregion

        #region Properties

        public override bool IsValid => true;

        public override string TypeName => "AxCSOptResults";

        public override string TypeDescription => "AXISVM cross-section optimization results " +
                "(for steel and timber design members).";

        #endregion

        #region Methods

        public override string ToString()
        {
            return Value.ToString();
        }

        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }

            var other = (AxCSOptResults)obj;
            return Value.Equals(other.Value);
        }

        /// <summary>
        /// Delegates to the struct hash, in line with Equals.
        /// </summary>
        public override int GetHashCode() => Value.GetHashCode();


        #endregion
    }

    /// <summary>
    /// Persistent parameter for optimization results. No icon is set.
    /// </summary>
    public class AxCSOptResultsParameter : GH_PersistentParam<AxCSOptResults>
    {
        public AxCSOptResultsParameter()
          : base("AXISVM Cross-Section Optimization Results", "AxCSOR",
                "AXISVM cross-section optimization results parameter " +
                "(for steel and timber design members).",
                "AXISVM", " Params")
        {
        }
        public override GH_Exposure Exposure => GH_Exposure.hidden;

        public override Guid ComponentGuid => new Guid("fba07558-f155-4993-aaac-46036d0d9278");

        #region Methods

        /// <summary>
        /// Default results without a prompt.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref AxCSOptResults value)
        {
            value = new AxCSOptResults();
            return GH_GetterResult.success;
        }

        /// <summary>
        /// Always an empty list.
        /// </summary>
        protected override GH_GetterResult Prompt_Plural(ref List<AxCSOptResults> values)
        {
            values = new List<AxCSOptResults>();
            return GH_GetterResult.success;
        }

        #endregion
    }
    #endregion AxCSOptResults

    #region AxOptParameterLimits
    /// <summary>
    /// Goo wrapper for the limits of one cross-section dimension. CastFrom lets users wire in a
    /// boolean or a positive number instead of a full limits object.
    /// </summary>
    public class AxOptParameterLimits : GH_Goo<Structs.AxOptParameterLimits>
    {
        #region Constructors

        /// <summary>
        /// Creates a structure of parameter limits from another one.
        /// </summary>
        /// <param name="source">Parameter limits</param>
        public AxOptParameterLimits(AxOptParameterLimits source)
        {
            // Cloned so that edits to the copy stay local.
            Value = source.Value.Clone();
        }

        /// <summary>
        /// Creates a structure of AxisVM parametric cross-section optimization parameter's limits.
        /// </summary>
        /// <param name="isFixed">Whether or not the parameter is fixed. 
        /// If not fixed, the given limits will be consider.</param>
        /// <param name="min">Lower value of interval</param>
        /// <param name="max">Upper value of interval</param>
        /// <param name="delta">Value of interval</param>
        public AxOptParameterLimits(bool isFixed, double min, double max, double delta)
        {
            Value = new Structs.AxOptParameterLimits(isFixed, min, max, delta);
        }
        /// <summary>
        /// Creates a structure of AxisVM parameter limits.
        /// </summary>
        public AxOptParameterLimits() => Value = Structs.AxOptParameterLimits.Default;

        public override IGH_Goo Duplicate() => new AxOptParameterLimits(this);

        #endregion

        #region Properties

        public override bool IsValid => true;

        public override string TypeName => "AxOptParameterLimits";

        public override string TypeDescription => "AXISVM limits for the cross-section dimensions in parametric cross-section optimization " +
                "(for steel and timber design members).";

        #endregion

        #region Methods

        public override string ToString()
        {
            return Value.ToString();
        }

        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }

            var other = (AxOptParameterLimits)obj;
            return Value.Equals(other.Value);
        }

        public override int GetHashCode()
        {
            // The hash is min truncated to int, so limits whose min is below 1 all collide.
            return (int)Value.min;
        }

        /// <summary>
        /// Casts run in this order: boolean first, then number. An input that converts to both is
        /// therefore read as a boolean, never as a size.
        /// </summary>
        public override bool CastFrom(object source)
        {
            if (source == null)
            {
                // A null source cannot be cast and is reported as failure.
                return false;
            }

            var goBoolean = new GH_Boolean();
            if (GH_Convert.ToGHBoolean(source, GH_Conversion.Primary, ref goBoolean))
            {
                // True marks the dimension as fixed, and min, max and delta are all set to zero.
                if (goBoolean.Value)
                {
                    Value = new Structs.AxOptParameterLimits(goBoolean.Value, 0, 0, 0);
                }
                else
                {
                    // False stores -1 for min, max and delta, with the fixed flag off.
                    Value = new Structs.AxOptParameterLimits(goBoolean.Value, -1, -1, -1);
                }

                return true;
            }

            var nativeBoolean = new bool();
            // A second attempt via the native bool conversion, with the same true and false
            // mapping.
            if (GH_Convert.ToBoolean(source, out nativeBoolean, GH_Conversion.Primary))
            {
                if (nativeBoolean)
                {
                    Value = new Structs.AxOptParameterLimits(nativeBoolean, 0, 0, 0);
                }
                else
                {
                    Value = new Structs.AxOptParameterLimits(nativeBoolean, -1, -1, -1);
                }

                return true;
            }

            var goDouble = new GH_Number();
            // Both primary and secondary conversions are allowed here, so for example numeric text
            // can also be turned into a size.
            if (GH_Convert.ToGHNumber(source, GH_Conversion.Both, ref goDouble))
            {
                // Only positive numbers give limits. Zero or negative values fall through to the
                // next conversion and finally fail.
                if (goDouble.Value > 0)
                {
                    var value = goDouble.Value;
                    // The range is half to double the value, and the step is the smaller of half
                    // the value and 0.05. For example, 0.3 gives min 0.15, max 0.6, delta 0.05,
                    // and 0.06 gives min 0.03, max 0.12, delta 0.03.
                    Value = new Structs.AxOptParameterLimits(false, (value / 2), (value * 2), (((value / 2) < .050) ? (value / 2) : 0.050));
                    return true;
                }
            }

            var nativeDouble = new double();
            // The native double path uses the same rule, for sources that GH_Number does not
            // accept.
            if (GH_Convert.ToDouble(source, out nativeDouble, GH_Conversion.Both))
            {
                if (nativeDouble > 0)
                {
                    var value = nativeDouble;
                    Value = new Structs.AxOptParameterLimits(false, (value / 2), (value * 2), (((value / 2) < .050) ? (value / 2) : 0.050));
                    return true;
                }
            }

            // Anything that is neither a boolean nor a positive number is rejected.
            return false;
        }

        #endregion
    }

    /// <summary>
    /// Persistent parameter for dimension limits. Its Guid must stay unchanged.
    /// </summary>
    public class AxOptParameterLimitsParameter : GH_PersistentParam<AxOptParameterLimits>
    {
        public AxOptParameterLimitsParameter()
          : base("AXISVM Optimization Parameter Limits", "AxOPL",
                "AXISVM Optimization Parameter Limits",
                "AXISVM", " Params")
        {
        }
        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override System.Drawing.Bitmap Icon => Properties.Resource1.ip_XSOptParamLimits;

        public override Guid ComponentGuid => new Guid("c026ecff-3045-41c2-87f8-b59faa321c20");

        #region Methods

        /// <summary>
        /// Default limits without a prompt.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref AxOptParameterLimits value)
        {
            value = new AxOptParameterLimits();
            return GH_GetterResult.success;
        }

        /// <summary>
        /// Always an empty list.
        /// </summary>
        protected override GH_GetterResult Prompt_Plural(ref List<AxOptParameterLimits> values)
        {
            values = new List<AxOptParameterLimits>();
            return GH_GetterResult.success;
        }

        #endregion
    }
    #endregion AxOptParameterLimits

    #region AxOptTypeSpecificSettings
    /// <summary>
    /// Goo wrapper for type-specific optimization settings. It has no field-wise constructor, so
    /// values come from defaults, casts elsewhere or clones.
    /// </summary>
    public class AxOptTypeSpecificSettings : GH_Goo<Structs.AxOptTypeSpecificSettings>
    {
        #region Constructors

        /// <summary>
        /// Creates a structure of optimization type-specific settings from another one.
        /// </summary>
        /// <param name="source">Optimization type-specific settings</param>
        public AxOptTypeSpecificSettings(AxOptTypeSpecificSettings source)
        {
            // Cloned so that the design member list is not shared with the source.
            Value = source.Value.Clone();
        }

        /// <summary>
        /// Creates a structure of AxisVM optimization type-specific settings.
        /// </summary>
        public AxOptTypeSpecificSettings() => Value = Structs.AxOptTypeSpecificSettings.Default;

        public override IGH_Goo Duplicate() => new AxOptTypeSpecificSettings(this);

        #endregion

        #region Properties

        public override bool IsValid => true;

        public override string TypeName => "AxOptTypeSpecificSettings";

        public override string TypeDescription => "AXISVM optimization type dependent, specific settings " +
                "for optimization of steel and timber design members.";

        #endregion

        #region Methods

        public override string ToString()
        {
            return Value.ToString();
        }

        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }

            var other = (AxOptTypeSpecificSettings)obj;
            return Value.Equals(other.Value);
        }

        public override int GetHashCode()
        {
            // The hash uses only the number of design members, so settings with equal counts share
            // a bucket.
            return Value.designMembers.Count.GetHashCode();
        }

        #endregion
    }

    /// <summary>
    /// Unlike the other parameters here, this one is listed in the sixth toolbar group, under
    /// obscure, rather than hidden.
    /// </summary>
    public class AxOptTypeSpecificSettingsParameter : GH_PersistentParam<AxOptTypeSpecificSettings>
    {
        public AxOptTypeSpecificSettingsParameter()
          : base("AXISVM Optimization Type Specific Settings", "AxOTSS",
                "AXISVM Optimization Type Specific Settings Parameter",
                "AXISVM", " Params")
        {
        }
        public override GH_Exposure Exposure => GH_Exposure.senary | GH_Exposure.obscure;

        protected override System.Drawing.Bitmap Icon => Properties.Resource1.ip_SteelOptTypeSettings;

        public override Guid ComponentGuid => new Guid("969646a6-3180-4fdb-a203-d94ee834b5c3");

        #region Methods

        /// <summary>
        /// Default settings without a prompt.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref AxOptTypeSpecificSettings value)
        {
            value = new AxOptTypeSpecificSettings();
            return GH_GetterResult.success;
        }

        /// <summary>
        /// Always an empty list.
        /// </summary>
        protected override GH_GetterResult Prompt_Plural(ref List<AxOptTypeSpecificSettings> values)
        {
            values = new List<AxOptTypeSpecificSettings>();
            return GH_GetterResult.success;
        }

        #endregion
    }
    #endregion AxOptTypeSpecificSettings
    #endregion
}
