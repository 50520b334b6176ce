/*
 * Wraps three steel-design setting structs (flexural buckling, lateral-torsional buckling and ULS
 * settings) as Grasshopper goo. Each is paired with a hidden persistent parameter that yields
 * default goo or an empty list when prompted. A value comes from the struct's Default, a
 * constructor that forwards fields, or a copy of another goo used by Duplicate. The ULS
 * constructor takes both buckling structs together with a web shear buckling struct. Equals defers
 * to the wrapped value, while each GetHashCode uses a single field.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using System;
using System.Collections.Generic;

namespace GrassHopperToAxisVM
{
    // ########## Goo ##########
    #region Goo
    public class AxSDFlexuralBuckling_OBSOLETE_V6p2 : GH_Goo<Structs.AxSDFlexuralBuckling_OBSOLETE_V6p2>
    {
        /// <summary>
        /// Copies field by field instead of calling Clone. The two buckling-length modes are cloned
        /// when present and left null when absent, and the numbers and flags are copied directly.
        /// </summary>
        public AxSDFlexuralBuckling_OBSOLETE_V6p2(AxSDFlexuralBuckling_OBSOLETE_V6p2 source)
        {
            Value = new Structs.AxSDFlexuralBuckling_OBSOLETE_V6p2(
                source.Value.yBucklingLengthMode != null ? source.Value.yBucklingLengthMode.Clone() : null,
                source.Value.yBuckling,
                source.Value.zBucklingLengthMode != null ? source.Value.zBucklingLengthMode.Clone() : null,
                source.Value.zBuckling,
                source.Value.considerN,
                source.Value.nonlinXZ,
                source.Value.nonlinXY);
        }

        /// <summary>
        /// Arguments go to the struct by position, so swapping the two lengths or any of the three
        /// flags compiles without error.
        /// </summary>
        public AxSDFlexuralBuckling_OBSOLETE_V6p2(
            Structs.ENUM_SteelBucklingLengthMode yBucklingLengthMode,
            double yBuckling,
            Structs.ENUM_SteelBucklingLengthMode zBucklingLengthMode,
            double zBuckling,
            bool considerN,
            bool nonlinXZ,
            bool nonlinXY)
        {
            Value = new Structs.AxSDFlexuralBuckling_OBSOLETE_V6p2(
                yBucklingLengthMode,
                yBuckling,
                zBucklingLengthMode,
                zBuckling,
                considerN,
                nonlinXZ,
                nonlinXY);
        }

        public AxSDFlexuralBuckling_OBSOLETE_V6p2()
        {
            // Uses the struct's Default settings when nothing is supplied.
            Value = Structs.AxSDFlexuralBuckling_OBSOLETE_V6p2.Default;
        }

        public override IGH_Goo Duplicate() { return new AxSDFlexuralBuckling_OBSOLETE_V6p2(this); }

        public override bool IsValid { get { return true; } }
        /// <summary>
        /// TypeName and TypeDescription are the strings Grasshopper shows for this goo type.
        /// </summary>
        public override string TypeName { get { return "AxSDFlexuralBuckling_V6p2"; } }
        public override string TypeDescription { get { return "AXISVM Flexural Buckling Settings for Steel Design Members"; } }

        public override string ToString()
        {
            return Value.ToString();
        }

        public override bool Equals(object obj)
        {
            // An exact type match is required, so subclasses never compare equal.
            if (obj == null || !GetType().Equals(obj.GetType()))
            {
                return false;
            }
            AxSDFlexuralBuckling_OBSOLETE_V6p2 other = (AxSDFlexuralBuckling_OBSOLETE_V6p2)obj;
            return Value.Equals(other.Value);
        }

        public override int GetHashCode()
        {
            // Hashes only yBuckling, truncated toward zero: 2.7 gives 2 and -1.5 gives -1. Values
            // that differ only in other fields share a hash.
            return (int)Value.yBuckling;
        }
    }
    /// <summary>
    /// Lateral-torsional buckling goo. Its constructor passes the critical-moment method, the
    /// coefficients, the lateral supports and the cantilever settings to the struct in order.
    /// </summary>
    public class AxSDLateralTorsionalBuckling_OBSOLETE_V6p2 : GH_Goo<Structs.AxSDLateralTorsionalBuckling_OBSOLETE_V6p2>
    {
        public AxSDLateralTorsionalBuckling_OBSOLETE_V6p2(AxSDLateralTorsionalBuckling_OBSOLETE_V6p2 source)
        {
            // Unlike the flexural copy constructor, this one delegates the whole copy to the
            // struct's Clone.
            Value = source.Value.Clone();
        }

        /// <summary>
        /// The parameters map one-to-one, and in order, onto the struct constructor's arguments.
        /// </summary>
        public AxSDLateralTorsionalBuckling_OBSOLETE_V6p2(
            double loadPosition,
            Structs.ENUM_SteelMcrMethod mcrMethod,
            double c1,
            double c2,
            double c3,
            double k,
            double kw,
            double mcr,
            Structs.ENUM_SteelLateralSupports lateralSupportType,
            List<Structs.AxSD_LateralSupport> lateralSupports,
            bool cantilever,
            Structs.ENUM_SteelCantileverFixedEnd cantileverFixedEnd
            )
        {
            Value = new Structs.AxSDLateralTorsionalBuckling_OBSOLETE_V6p2(
                loadPosition,
                mcrMethod,
                c1,
                c2,
                c3,
                k,
                kw,
                mcr,
                lateralSupportType,
                lateralSupports,
                cantilever,
                cantileverFixedEnd);
        }

        public AxSDLateralTorsionalBuckling_OBSOLETE_V6p2()
        {
            Value = Structs.AxSDLateralTorsionalBuckling_OBSOLETE_V6p2.Default;
        }

        public override IGH_Goo Duplicate() { return new AxSDLateralTorsionalBuckling_OBSOLETE_V6p2(this); }

        /// <summary>
        /// Every value is reported valid without inspection.
        /// </summary>
        public override bool IsValid { get { return true; } }
        public override string TypeName { get { return "AxSDLateralTorsionalBuckling_V6p2"; } }
        public override string TypeDescription { get { return "AXISVM Lateral Torsional Buckling Settings for Steel Design Members"; } }

        public override string ToString()
        {
            return Value.ToString();
        }

        public override bool Equals(object obj)
        {
            if (obj == null || !GetType().Equals(obj.GetType()))
            {
                return false;
            }
            AxSDLateralTorsionalBuckling_OBSOLETE_V6p2 other = (AxSDLateralTorsionalBuckling_OBSOLETE_V6p2)obj;
            return Value.Equals(other.Value);
        }

        public override int GetHashCode()
        {
            // The hash is the integer value of the mcrMethod enum held in its t field, so a null
            // mcrMethod throws.
            return (int)Value.mcrMethod.t;
        }
    }
    /// <summary>
    /// ULS goo combining a design approach, cross-section class, bracing and assembly flags, a
    /// seismic coefficient and three buckling structs.
    /// </summary>
    public class AxSD_ULSSettings_OBSOLETE_V6p2 : GH_Goo<Structs.AxSD_ULSSettings_OBSOLETE_V6p2>
    {
        public AxSD_ULSSettings_OBSOLETE_V6p2(AxSD_ULSSettings_OBSOLETE_V6p2 source)
        {
            Value = source.Value.Clone();
        }

        /// <summary>
        /// The buckling settings are taken as structs, not goo, so callers must unwrap goo values
        /// before calling.
        /// </summary>
        public AxSD_ULSSettings_OBSOLETE_V6p2(
            Structs.ENUM_SteelDesignApproach designApproach,
            int crsClass,
            bool braceXY,
            bool braceXZ,
            bool assembleMembers,
            double seismicCoefficient,
            Structs.AxSDFlexuralBuckling_OBSOLETE_V6p2 flexuralBuckling,
            Structs.AxSDLateralTorsionalBuckling_OBSOLETE_V6p2 lateralBuckling,
            Structs.AxSDWebShearBuckling webShearBuckling)
        {
            Value = new Structs.AxSD_ULSSettings_OBSOLETE_V6p2(
                designApproach,
                crsClass,
                braceXY,
                braceXZ,
                assembleMembers,
                seismicCoefficient,
                flexuralBuckling,
                lateralBuckling,
                webShearBuckling);
        }

        public AxSD_ULSSettings_OBSOLETE_V6p2()
        {
            Value = Structs.AxSD_ULSSettings_OBSOLETE_V6p2.Default;
        }

        public override IGH_Goo Duplicate() { return new AxSD_ULSSettings_OBSOLETE_V6p2(this); }

        public override bool IsValid { get { return true; } }
        public override string TypeName { get { return "AxSDULS_V6p2"; } }
        public override string TypeDescription { get { return "AXISVM ULS Settings for Steel Design Members"; } }

        public override string ToString()
        {
            return Value.ToString();
        }

        public override bool Equals(object obj)
        {
            if (obj == null || !GetType().Equals(obj.GetType()))
            {
                return false;
            }
            AxSD_ULSSettings_OBSOLETE_V6p2 other = (AxSD_ULSSettings_OBSOLETE_V6p2)obj;
            return Value.Equals(other.Value);
        }

        public override int GetHashCode()
        {
            // The hash is crsClass itself, so all values with the same class share a hash.
            return Value.crsClass;
        }
    }
    #endregion

    #region Param
    /// <summary>
    /// Hidden parameter carrying flexural-buckling goo. Its prompts create a default item or an
    /// empty list.
    /// </summary>
    public class AxSDFlexuralBucklingParameter_OBSOLETE_V6p2 : GH_PersistentParam<AxSDFlexuralBuckling_OBSOLETE_V6p2>
    {
        public AxSDFlexuralBucklingParameter_OBSOLETE_V6p2() :
          base("AXISVM Flexural Buckling Settings - SD1_V6p2", "AxSDFB_V6p2", "AXISVM Flexural Buckling Settings for Steel Design Members", "AXISVM", " Params")
        {
        }

        public override GH_Exposure Exposure
        {
            get
            {
                // no exposure
                return GH_Exposure.hidden;
            }
        }

        public override Guid ComponentGuid
        {
            // Persistent id that Grasshopper uses to restore this parameter from saved
            // definitions. Keep it unchanged and distinct from the other ids.
            get { return new Guid("4B324566-35B7-4D19-AE0F-E171AAB94449"); }
        }

        protected override GH_GetterResult Prompt_Singular(ref AxSDFlexuralBuckling_OBSOLETE_V6p2 value)
        {
            // No user input is gathered: prompting yields default settings.
            value = new AxSDFlexuralBuckling_OBSOLETE_V6p2();
            return GH_GetterResult.success;
        }

        protected override GH_GetterResult Prompt_Plural(ref List<AxSDFlexuralBuckling_OBSOLETE_V6p2> values)
        {
            values = new List<AxSDFlexuralBuckling_OBSOLETE_V6p2>();
            // An empty list still reports success.
            return GH_GetterResult.success;
        }
    }
    /// <summary>
    /// The same pattern, applied to lateral-torsional buckling goo.
    /// </summary>
    public class AxSDLateralTorsionalParameter_OBSOLETE_V6p2 : GH_PersistentParam<AxSDLateralTorsionalBuckling_OBSOLETE_V6p2>
    {
        public AxSDLateralTorsionalParameter_OBSOLETE_V6p2() :
          base("AXISVM Lateral Torsional Buckling Settings - SD1_V6p2", "AxSDLTB_V6p2", "AXISVM Lateral Torsional Buckling Settings for Steel Design Members", "AXISVM", " Params")
        {
        }

        public override GH_Exposure Exposure
        {
            // Hidden keeps the parameter off the toolbar, while definitions that already contain
            // it can still use it.
            get
            {
                // no exposure
                return GH_Exposure.hidden;
            }
        }

        public override Guid ComponentGuid
        {
            // Each of the three parameters here needs its own distinct id.
            get { return new Guid("8E779094-B72D-47E5-976A-B60F77B5F74F"); }
        }

        protected override GH_GetterResult Prompt_Singular(ref AxSDLateralTorsionalBuckling_OBSOLETE_V6p2 value)
        {
            value = new AxSDLateralTorsionalBuckling_OBSOLETE_V6p2();
            return GH_GetterResult.success;
        }

        protected override GH_GetterResult Prompt_Plural(ref List<AxSDLateralTorsionalBuckling_OBSOLETE_V6p2> values)
        {
            values = new List<AxSDLateralTorsionalBuckling_OBSOLETE_V6p2>();
            return GH_GetterResult.success;
        }
    }
    /// <summary>
    /// The same pattern, applied to ULS settings goo.
    /// </summary>
    public class AxSD_ULSSettingsParameter_OBSOLETE_V6p2 : GH_PersistentParam<AxSD_ULSSettings_OBSOLETE_V6p2>
    {
        public AxSD_ULSSettingsParameter_OBSOLETE_V6p2() :
          base("AXISVM ULS Settings - SD1_V6p2", "AxSDULS_V6p2", "AXISVM ULS Settings for Steel Design Members", "AXISVM", " Params")
        {
        }

        public override GH_Exposure Exposure
        {
            get
            {
                // no exposure
                return GH_Exposure.hidden;
            }
        }

        public override Guid ComponentGuid
        {
            get { return new Guid("68ED7B44-DEF1-4085-A961-609ACFE0601D"); }
        }

        protected override GH_GetterResult Prompt_Singular(ref AxSD_ULSSettings_OBSOLETE_V6p2 value)
        {
            // Returns goo built from the struct's Default ULS settings.
            value = new AxSD_ULSSettings_OBSOLETE_V6p2();
            return GH_GetterResult.success;
        }

        protected override GH_GetterResult Prompt_Plural(ref List<AxSD_ULSSettings_OBSOLETE_V6p2> values)
        {
            // Returns an empty list with success, as the other parameters do.
            values = new List<AxSD_ULSSettings_OBSOLETE_V6p2>();
            return GH_GetterResult.success;
        }
    }
    #endregion
}
