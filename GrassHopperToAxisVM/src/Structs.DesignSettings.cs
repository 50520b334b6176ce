// The design and optimization settings data that the goo types of
// the same names wrap (steel and timber design, cross-section optimization).
// Each holds the values its goo constructor passes in.
using System.Collections.Generic;
using System.Linq;

namespace GrassHopperToAxisVM
{
    public partial class Structs
    {
        /// <summary>
        /// Timber serviceability check settings of V6p2 (deflection limits, pre-camber, member length, creep).
        /// </summary>
        public class AxTD_SLSSettings_OBSOLETE_V6p2
        {
            /// <summary>
            /// The first fourteen fields match the first fourteen of AxSD_SLSSettings in name, type
            /// and order, including the two steel enum types. The remaining seven (creep, the final
            /// and instantaneous deformation checks, y_inst, z_inst and the enhanced mode flag)
            /// appear only in this class.
            /// </summary>
            public bool yDeflectionAllowed;
            public double yDeflection;
            public bool zDeflectionAllowed;
            public double zDeflection;
            /// <summary>
            /// Filled from the constructor parameter deflMethod. Every other field takes the
            /// parameter of its own name.
            /// </summary>
            public ENUM_SteelSLSEMethod deflectionMethod;
            public bool yPreCamberAllowed;
            public double yPreCamber;
            public bool zPreCamberAllowed;
            public double zPreCamber;
            public double xMax;
            public bool quadPreCamberCurve;
            public ENUM_SteelSLSLMethod lengthMethod;
            public double yLength;
            public double zLength;
            /// <summary>
            /// useCustomCreep and customCreep are stored, compared and printed independently.
            /// customCreep keeps its number while the flag is false, and Equals still compares it.
            /// </summary>
            public bool useCustomCreep;
            public double customCreep;
            public bool checkFinalDeformation;
            public bool checkInstantaneousDeformation;
            public double y_inst;
            public double z_inst;
            public bool slsEnhancedFinalCalcMode;

            /// <summary>
            /// Takes all twenty-one values in field order and stores them without checks. Clone and
            /// Default call it by position, so reordering two parameters of the same type still
            /// compiles but silently swaps their values in both calls.
            /// </summary>
            public AxTD_SLSSettings_OBSOLETE_V6p2(bool yDeflectionAllowed, double yDeflection, bool zDeflectionAllowed, double zDeflection, ENUM_SteelSLSEMethod deflMethod, bool yPreCamberAllowed, double yPreCamber, bool zPreCamberAllowed, double zPreCamber, double xMax, bool quadPreCamberCurve, ENUM_SteelSLSLMethod lengthMethod, double yLength, double zLength, bool useCustomCreep, double customCreep, bool checkFinalDeformation, bool checkInstantaneousDeformation, double y_inst, double z_inst, bool slsEnhancedFinalCalcMode)
            {
                this.yDeflectionAllowed = yDeflectionAllowed;
                this.yDeflection = yDeflection;
                this.zDeflectionAllowed = zDeflectionAllowed;
                this.zDeflection = zDeflection;
                this.deflectionMethod = deflMethod;
                this.yPreCamberAllowed = yPreCamberAllowed;
                this.yPreCamber = yPreCamber;
                this.zPreCamberAllowed = zPreCamberAllowed;
                this.zPreCamber = zPreCamber;
                this.xMax = xMax;
                this.quadPreCamberCurve = quadPreCamberCurve;
                this.lengthMethod = lengthMethod;
                this.yLength = yLength;
                this.zLength = zLength;
                this.useCustomCreep = useCustomCreep;
                this.customCreep = customCreep;
                this.checkFinalDeformation = checkFinalDeformation;
                this.checkInstantaneousDeformation = checkInstantaneousDeformation;
                this.y_inst = y_inst;
                this.z_inst = z_inst;
                this.slsEnhancedFinalCalcMode = slsEnhancedFinalCalcMode;
            }

            /// <summary>
            /// Shared default; clone before changing.
            /// </summary>
            public static AxTD_SLSSettings_OBSOLETE_V6p2 Default { get; } = new AxTD_SLSSettings_OBSOLETE_V6p2(false, 0, false, 0, ENUM_SteelSLSEMethod.Default, false, 0, false, 0, 0, false, ENUM_SteelSLSLMethod.Default, 0, 0, false, 0, false, false, 0, 0, false);

            /// <summary>
            /// Every field is a bool, double or enum, so passing them back through the constructor
            /// yields a fully independent copy. This is the way to get an editable instance from
            /// Default, which is one static object whose public fields every reader shares.
            /// </summary>
            public AxTD_SLSSettings_OBSOLETE_V6p2 Clone()
            {
                return new AxTD_SLSSettings_OBSOLETE_V6p2(yDeflectionAllowed, yDeflection, zDeflectionAllowed, zDeflection, deflectionMethod, yPreCamberAllowed, yPreCamber, zPreCamberAllowed, zPreCamber, xMax, quadPreCamberCurve, lengthMethod, yLength, zLength, useCustomCreep, customCreep, checkFinalDeformation, checkInstantaneousDeformation, y_inst, z_inst, slsEnhancedFinalCalcMode);
            }

            /// <summary>
            /// Equal when every setting is.
            /// </summary>
            public override bool Equals(object obj)
            {
                // Comparing GetType rather than using 'is' means a derived instance never equals a
                // base one in either direction, which keeps the comparison symmetric.
                if (obj == null || GetType() != obj.GetType()) return false;
                // The cast cannot fail here, because the line above has already proved that both
                // objects have the same runtime type.
                AxTD_SLSSettings_OBSOLETE_V6p2 o = (AxTD_SLSSettings_OBSOLETE_V6p2)obj;
                // Doubles are compared with ==, so they must match exactly: 0.1 + 0.2 stored on
                // one side and 0.3 on the other are unequal. A NaN in any double makes Equals
                // false even when obj is this very instance.
                return yDeflectionAllowed == o.yDeflectionAllowed
                    && yDeflection == o.yDeflection
                    && zDeflectionAllowed == o.zDeflectionAllowed
                    && zDeflection == o.zDeflection
                    && deflectionMethod == o.deflectionMethod
                    && yPreCamberAllowed == o.yPreCamberAllowed
                    && yPreCamber == o.yPreCamber
                    && zPreCamberAllowed == o.zPreCamberAllowed
                    && zPreCamber == o.zPreCamber
                    && xMax == o.xMax
                    && quadPreCamberCurve == o.quadPreCamberCurve
                    && lengthMethod == o.lengthMethod
                    && yLength == o.yLength
                    && zLength == o.zLength
                    && useCustomCreep == o.useCustomCreep
                    && customCreep == o.customCreep
                    && checkFinalDeformation == o.checkFinalDeformation
                    && checkInstantaneousDeformation == o.checkInstantaneousDeformation
                    && y_inst == o.y_inst
                    && z_inst == o.z_inst
                    && slsEnhancedFinalCalcMode == o.slsEnhancedFinalCalcMode;
            }

            /// <summary>
            /// Every instance returns the same constant, which stays consistent with Equals however
            /// the public fields change later. In a HashSet or as a Dictionary key, all instances
            /// land in one bucket, so each lookup falls back on Equals against the stored entries.
            /// </summary>
            public override int GetHashCode()
            {
                return 1;
            }

            public override string ToString()
            {
                // Builds one "name: value" line per field in declaration order, each ending in a
                // space and a newline. For example, yDeflection = 2.5 gives "yDeflection: 2.5 \n".
                // Doubles use the current culture, so that value may print as 2,5.
                var sb = new System.Text.StringBuilder();
                // Bools print as True or False. Enums go through Append(object) and print their
                // member name, or the number when the value matches no member.
                sb.Append("yDeflectionAllowed: ").Append(yDeflectionAllowed).Append(" \n");
                sb.Append("yDeflection: ").Append(yDeflection).Append(" \n");
                sb.Append("zDeflectionAllowed: ").Append(zDeflectionAllowed).Append(" \n");
                sb.Append("zDeflection: ").Append(zDeflection).Append(" \n");
                sb.Append("deflectionMethod: ").Append(deflectionMethod).Append(" \n");
                sb.Append("yPreCamberAllowed: ").Append(yPreCamberAllowed).Append(" \n");
                sb.Append("yPreCamber: ").Append(yPreCamber).Append(" \n");
                sb.Append("zPreCamberAllowed: ").Append(zPreCamberAllowed).Append(" \n");
                sb.Append("zPreCamber: ").Append(zPreCamber).Append(" \n");
                sb.Append("xMax: ").Append(xMax).Append(" \n");
                sb.Append("quadPreCamberCurve: ").Append(quadPreCamberCurve).Append(" \n");
                sb.Append("lengthMethod: ").Append(lengthMethod).Append(" \n");
                sb.Append("yLength: ").Append(yLength).Append(" \n");
                sb.Append("zLength: ").Append(zLength).Append(" \n");
                sb.Append("useCustomCreep: ").Append(useCustomCreep).Append(" \n");
                sb.Append("customCreep: ").Append(customCreep).Append(" \n");
                sb.Append("checkFinalDeformation: ").Append(checkFinalDeformation).Append(" \n");
                sb.Append("checkInstantaneousDeformation: ").Append(checkInstantaneousDeformation).Append(" \n");
                sb.Append("y_inst: ").Append(y_inst).Append(" \n");
                sb.Append("z_inst: ").Append(z_inst).Append(" \n");
                sb.Append("slsEnhancedFinalCalcMode: ").Append(slsEnhancedFinalCalcMode).Append(" \n");
                // The text ends in " \n", so when a steel ULS class embeds one of these strings,
                // the next label starts on a fresh line.
                return sb.ToString();
            }
        }

        /// <summary>
        /// Timber ultimate limit state settings of V6p2 (layer thickness, grain direction, buckling factors, load position).
        /// </summary>
        public class AxTD_ULSSettings_OBSOLETE_V6p2
        {
            /// <summary>
            /// Seven independent values, all stored exactly as passed. layerThickness, ky, kz and
            /// klt are plain doubles with no range check, and Default sets each to zero.
            /// </summary>
            public double layerThickness;
            /// <summary>
            /// grainDirection and loadPosition are enums whose Default instance uses each enum's
            /// own Default member.
            /// </summary>
            public ENUM_TimberGrain grainDirection;
            public double ky;
            public double kz;
            public double klt;
            public ENUM_TimberLoadPositionType loadPosition;
            public bool assembleMembers;

            /// <summary>
            /// The parameter order equals the field order, and Clone relies on that positional
            /// match.
            /// </summary>
            public AxTD_ULSSettings_OBSOLETE_V6p2(double layerThickness, ENUM_TimberGrain grainDirection, double ky, double kz, double klt, ENUM_TimberLoadPositionType loadPosition, bool assembleMembers)
            {
                this.layerThickness = layerThickness;
                this.grainDirection = grainDirection;
                this.ky = ky;
                this.kz = kz;
                this.klt = klt;
                this.loadPosition = loadPosition;
                this.assembleMembers = assembleMembers;
            }

            /// <summary>
            /// Shared default; clone before changing.
            /// </summary>
            public static AxTD_ULSSettings_OBSOLETE_V6p2 Default { get; } = new AxTD_ULSSettings_OBSOLETE_V6p2(0, ENUM_TimberGrain.Default, 0, 0, 0, ENUM_TimberLoadPositionType.Default, false);

            /// <summary>
            /// All seven fields are value types, so the clone shares nothing with the source and
            /// can be edited freely.
            /// </summary>
            public AxTD_ULSSettings_OBSOLETE_V6p2 Clone()
            {
                return new AxTD_ULSSettings_OBSOLETE_V6p2(layerThickness, grainDirection, ky, kz, klt, loadPosition, assembleMembers);
            }

            /// <summary>
            /// Equal when every setting is.
            /// </summary>
            public override bool Equals(object obj)
            {
                // Same type test as the other classes here: null or any other runtime type returns
                // false before the cast.
                if (obj == null || GetType() != obj.GetType()) return false;
                AxTD_ULSSettings_OBSOLETE_V6p2 o = (AxTD_ULSSettings_OBSOLETE_V6p2)obj;
                // Exact comparison again: a layerThickness of 0.02 against 0.020000001 makes the
                // two instances unequal.
                return layerThickness == o.layerThickness
                    && grainDirection == o.grainDirection
                    && ky == o.ky
                    && kz == o.kz
                    && klt == o.klt
                    && loadPosition == o.loadPosition
                    && assembleMembers == o.assembleMembers;
            }

            /// <summary>
            /// The constant hash stays valid under later field changes; hashed collections then
            /// rely on Equals alone to tell instances apart.
            /// </summary>
            public override int GetHashCode()
            {
                return 1;
            }

            public override string ToString()
            {
                // Seven lines, one per field in declaration order, in the same "name: value \n"
                // form as the other settings classes.
                var sb = new System.Text.StringBuilder();
                sb.Append("layerThickness: ").Append(layerThickness).Append(" \n");
                sb.Append("grainDirection: ").Append(grainDirection).Append(" \n");
                sb.Append("ky: ").Append(ky).Append(" \n");
                sb.Append("kz: ").Append(kz).Append(" \n");
                sb.Append("klt: ").Append(klt).Append(" \n");
                sb.Append("loadPosition: ").Append(loadPosition).Append(" \n");
                sb.Append("assembleMembers: ").Append(assembleMembers).Append(" \n");
                return sb.ToString();
            }
        }

        /// <summary>
        /// Steel flexural buckling settings of V6p2 (buckling length modes and values in y and z).
        /// </summary>
        public class AxSDFlexuralBuckling_OBSOLETE_V6p2
        {
            /// <summary>
            /// The mode/value pairs and considerN match AxSDFlexuralBuckling. This form adds the
            /// nonlinXZ and nonlinXY flags and has no geometric-nonlinearity flags or buckling
            /// curves per axis.
            /// </summary>
            public ENUM_SteelBucklingLengthMode yBucklingLengthMode;
            /// <summary>
            /// yBuckling is stored and compared whatever yBucklingLengthMode holds, and the same
            /// holds for zBuckling.
            /// </summary>
            public double yBuckling;
            public ENUM_SteelBucklingLengthMode zBucklingLengthMode;
            public double zBuckling;
            public bool considerN;
            public bool nonlinXZ;
            public bool nonlinXY;

            /// <summary>
            /// The y pair precedes the z pair with identical types, so swapping them in a call
            /// compiles and silently exchanges the two axes.
            /// </summary>
            public AxSDFlexuralBuckling_OBSOLETE_V6p2(ENUM_SteelBucklingLengthMode yBucklingLengthMode, double yBuckling, ENUM_SteelBucklingLengthMode zBucklingLengthMode, double zBuckling, bool considerN, bool nonlinXZ, bool nonlinXY)
            {
                this.yBucklingLengthMode = yBucklingLengthMode;
                this.yBuckling = yBuckling;
                this.zBucklingLengthMode = zBucklingLengthMode;
                this.zBuckling = zBuckling;
                this.considerN = considerN;
                this.nonlinXZ = nonlinXZ;
                this.nonlinXY = nonlinXY;
            }

            /// <summary>
            /// Shared default; clone before changing.
            /// </summary>
            public static AxSDFlexuralBuckling_OBSOLETE_V6p2 Default { get; } = new AxSDFlexuralBuckling_OBSOLETE_V6p2(ENUM_SteelBucklingLengthMode.Default, 0, ENUM_SteelBucklingLengthMode.Default, 0, false, false, false);

            /// <summary>
            /// All fields are value types, so this is a complete, independent copy.
            /// AxSD_ULSSettings_OBSOLETE_V6p2.Clone calls it for its nested object.
            /// </summary>
            public AxSDFlexuralBuckling_OBSOLETE_V6p2 Clone()
            {
                return new AxSDFlexuralBuckling_OBSOLETE_V6p2(yBucklingLengthMode, yBuckling, zBucklingLengthMode, zBuckling, considerN, nonlinXZ, nonlinXY);
            }

            /// <summary>
            /// Equal when every setting is.
            /// </summary>
            public override bool Equals(object obj)
            {
                // Returns false for null, so the static object.Equals used by the ULS class
                // reaches this override only when both sides are non-null.
                if (obj == null || GetType() != obj.GetType()) return false;
                AxSDFlexuralBuckling_OBSOLETE_V6p2 o = (AxSDFlexuralBuckling_OBSOLETE_V6p2)obj;
                // Enums compare by underlying value and doubles by exact equality, so two buckling
                // lengths that differ only by rounding count as different.
                return yBucklingLengthMode == o.yBucklingLengthMode
                    && yBuckling == o.yBuckling
                    && zBucklingLengthMode == o.zBucklingLengthMode
                    && zBuckling == o.zBuckling
                    && considerN == o.considerN
                    && nonlinXZ == o.nonlinXZ
                    && nonlinXY == o.nonlinXY;
            }

            /// <summary>
            /// Same constant as every class in this file, so equal nested objects also hash alike.
            /// </summary>
            public override int GetHashCode()
            {
                return 1;
            }

            public override string ToString()
            {
                // Seven lines in field order. When nested, the first line follows the
                // "flexuralBuckling: " label directly.
                var sb = new System.Text.StringBuilder();
                sb.Append("yBucklingLengthMode: ").Append(yBucklingLengthMode).Append(" \n");
                sb.Append("yBuckling: ").Append(yBuckling).Append(" \n");
                sb.Append("zBucklingLengthMode: ").Append(zBucklingLengthMode).Append(" \n");
                sb.Append("zBuckling: ").Append(zBuckling).Append(" \n");
                sb.Append("considerN: ").Append(considerN).Append(" \n");
                sb.Append("nonlinXZ: ").Append(nonlinXZ).Append(" \n");
                sb.Append("nonlinXY: ").Append(nonlinXY).Append(" \n");
                return sb.ToString();
            }
        }

        /// <summary>
        /// Steel lateral-torsional buckling settings of V6p2 (load position, Mcr method and factors, lateral supports, cantilever).
        /// </summary>
        public class AxSDLateralTorsionalBuckling_OBSOLETE_V6p2
        {
            /// <summary>
            /// loadPosition is a plain double here. AxSDLateralTorsionalBuckling instead has an
            /// enum loadPosition with customLoadPosition beside it, and adds curve and
            /// considerWarpingStiffness.
            /// </summary>
            public double loadPosition;
            public ENUM_SteelMcrMethod mcrMethod;
            public double c1;
            public double c2;
            public double c3;
            public double k;
            public double kw;
            public double mcr;
            public ENUM_SteelLateralSupports lateralSupportType;
            /// <summary>
            /// The only reference-type field. The constructor keeps the caller's list object, so
            /// adding or removing supports through the caller's reference also changes this
            /// instance.
            /// </summary>
            public List<AxSD_LateralSupport> lateralSupports;
            public bool cantilever;
            public ENUM_SteelCantileverFixedEnd cantileverFixedEnd;

            /// <summary>
            /// Stores everything as given. A null lateralSupports is accepted, and Clone, Equals
            /// and ToString each handle null separately.
            /// </summary>
            public AxSDLateralTorsionalBuckling_OBSOLETE_V6p2(double loadPosition, ENUM_SteelMcrMethod mcrMethod, double c1, double c2, double c3, double k, double kw, double mcr, ENUM_SteelLateralSupports lateralSupportType, List<AxSD_LateralSupport> lateralSupports, bool cantilever, ENUM_SteelCantileverFixedEnd cantileverFixedEnd)
            {
                this.loadPosition = loadPosition;
                this.mcrMethod = mcrMethod;
                this.c1 = c1;
                this.c2 = c2;
                this.c3 = c3;
                this.k = k;
                this.kw = kw;
                this.mcr = mcr;
                this.lateralSupportType = lateralSupportType;
                this.lateralSupports = lateralSupports;
                this.cantilever = cantilever;
                this.cantileverFixedEnd = cantileverFixedEnd;
            }

            /// <summary>
            /// Shared default; clone before changing.
            /// </summary>
            public static AxSDLateralTorsionalBuckling_OBSOLETE_V6p2 Default { get; } = new AxSDLateralTorsionalBuckling_OBSOLETE_V6p2(0, ENUM_SteelMcrMethod.Default, 0, 0, 0, 0, 0, 0, ENUM_SteelLateralSupports.Default, new List<AxSD_LateralSupport>(), false, ENUM_SteelCantileverFixedEnd.Default);

            /// <summary>
            /// lateralSupports?.ToList() builds a new list holding the same AxSD_LateralSupport
            /// objects. Adding or removing supports on the clone leaves the source list alone, but
            /// editing a support's fields shows through both. A null list stays null.
            /// </summary>
            public AxSDLateralTorsionalBuckling_OBSOLETE_V6p2 Clone()
            {
                return new AxSDLateralTorsionalBuckling_OBSOLETE_V6p2(loadPosition, mcrMethod, c1, c2, c3, k, kw, mcr, lateralSupportType, lateralSupports?.ToList(), cantilever, cantileverFixedEnd);
            }

            /// <summary>
            /// Equal when every setting is.
            /// </summary>
            public override bool Equals(object obj)
            {
                // Null and other runtime types are rejected before any field or list is read.
                if (obj == null || GetType() != obj.GetType()) return false;
                AxSDLateralTorsionalBuckling_OBSOLETE_V6p2 o = (AxSDLateralTorsionalBuckling_OBSOLETE_V6p2)obj;
                // The list test is order-sensitive: SequenceEqual pairs elements by index using
                // AxSD_LateralSupport.Equals. Supports at 1.0 then 2.0 differ from supports at 2.0
                // then 1.0. Two null lists are equal, but a null list and an empty list are not.
                return loadPosition == o.loadPosition
                    && mcrMethod == o.mcrMethod
                    && c1 == o.c1
                    && c2 == o.c2
                    && c3 == o.c3
                    && k == o.k
                    && kw == o.kw
                    && mcr == o.mcr
                    && lateralSupportType == o.lateralSupportType
                    && (lateralSupports == null ? o.lateralSupports == null : o.lateralSupports != null && lateralSupports.SequenceEqual(o.lateralSupports))
                    && cantilever == o.cantilever
                    && cantileverFixedEnd == o.cantileverFixedEnd;
            }

            /// <summary>
            /// The constant hash also means the list contents never feed into hashing, so changing
            /// supports after insertion into a set cannot strand an entry.
            /// </summary>
            public override int GetHashCode()
            {
                return 1;
            }

            public override string ToString()
            {
                var sb = new System.Text.StringBuilder();
                sb.Append("loadPosition: ").Append(loadPosition).Append(" \n");
                sb.Append("mcrMethod: ").Append(mcrMethod).Append(" \n");
                sb.Append("c1: ").Append(c1).Append(" \n");
                sb.Append("c2: ").Append(c2).Append(" \n");
                sb.Append("c3: ").Append(c3).Append(" \n");
                sb.Append("k: ").Append(k).Append(" \n");
                sb.Append("kw: ").Append(kw).Append(" \n");
                sb.Append("mcr: ").Append(mcr).Append(" \n");
                sb.Append("lateralSupportType: ").Append(lateralSupportType).Append(" \n");
                // A null list prints "-" and an empty list prints nothing after the label. Each
                // support's ToString spans several lines, so with two supports the second begins
                // with ", absPosition: ..." right after the first's final newline.
                sb.Append("lateralSupports: ").Append(lateralSupports == null ? "-" : string.Join(", ", lateralSupports)).Append(" \n");
                sb.Append("cantilever: ").Append(cantilever).Append(" \n");
                sb.Append("cantileverFixedEnd: ").Append(cantileverFixedEnd).Append(" \n");
                return sb.ToString();
            }
        }

        /// <summary>
        /// Steel ultimate limit state settings of V6p2 (design approach, section class, bracing, buckling settings).
        /// </summary>
        public class AxSD_ULSSettings_OBSOLETE_V6p2
        {
            /// <summary>
            /// Combines the scalar ULS values with three nested settings objects: the two V6p2
            /// buckling classes and the AxSDWebShearBuckling class that AxSD_ULSSettings also uses.
            /// </summary>
            public ENUM_SteelDesignApproach steelDesignApproach;
            /// <summary>
            /// crsClass is an int stored without a range check. Default sets it to zero.
            /// </summary>
            public int crsClass;
            public bool braceXY;
            public bool braceXZ;
            public bool assembleMembers;
            public double seismicCoefficient;
            /// <summary>
            /// The nested objects are held by reference and may be null. Clone, Equals and ToString
            /// below all accept a null nested object.
            /// </summary>
            public AxSDFlexuralBuckling_OBSOLETE_V6p2 flexuralBuckling;
            public AxSDLateralTorsionalBuckling_OBSOLETE_V6p2 lateralBuckling;
            public AxSDWebShearBuckling webShearBuckling;

            /// <summary>
            /// designApproach fills steelDesignApproach, and the nested objects are kept as passed.
            /// Default is built from the three nested Default instances themselves, so
            /// Default.flexuralBuckling is the very object
            /// AxSDFlexuralBuckling_OBSOLETE_V6p2.Default returns. Its webShearBuckling is the same
            /// object AxSD_ULSSettings.Default holds.
            /// </summary>
            public AxSD_ULSSettings_OBSOLETE_V6p2(ENUM_SteelDesignApproach designApproach, int crsClass, bool braceXY, bool braceXZ, bool assembleMembers, double seismicCoefficient, AxSDFlexuralBuckling_OBSOLETE_V6p2 flexuralBuckling, AxSDLateralTorsionalBuckling_OBSOLETE_V6p2 lateralBuckling, AxSDWebShearBuckling webShearBuckling)
            {
                this.steelDesignApproach = designApproach;
                this.crsClass = crsClass;
                this.braceXY = braceXY;
                this.braceXZ = braceXZ;
                this.assembleMembers = assembleMembers;
                this.seismicCoefficient = seismicCoefficient;
                this.flexuralBuckling = flexuralBuckling;
                this.lateralBuckling = lateralBuckling;
                this.webShearBuckling = webShearBuckling;
            }

            /// <summary>
            /// Shared default; clone before changing.
            /// </summary>
            public static AxSD_ULSSettings_OBSOLETE_V6p2 Default { get; } = new AxSD_ULSSettings_OBSOLETE_V6p2(ENUM_SteelDesignApproach.Default, 0, false, false, false, 0, AxSDFlexuralBuckling_OBSOLETE_V6p2.Default, AxSDLateralTorsionalBuckling_OBSOLETE_V6p2.Default, AxSDWebShearBuckling.Default);

            /// <summary>
            /// Clones each nested object, leaving null as null. Writing a nested field on a clone
            /// of Default therefore leaves the shared nested Defaults untouched. The lateral
            /// supports are still the same objects, because the lateral-torsional clone copies only
            /// the list.
            /// </summary>
            public AxSD_ULSSettings_OBSOLETE_V6p2 Clone()
            {
                return new AxSD_ULSSettings_OBSOLETE_V6p2(steelDesignApproach, crsClass, braceXY, braceXZ, assembleMembers, seismicCoefficient, flexuralBuckling?.Clone(), lateralBuckling?.Clone(), webShearBuckling?.Clone());
            }

            /// <summary>
            /// Equal when every setting is.
            /// </summary>
            public override bool Equals(object obj)
            {
                // The type check comes first, so the nested comparisons below never see a foreign
                // object.
                if (obj == null || GetType() != obj.GetType()) return false;
                AxSD_ULSSettings_OBSOLETE_V6p2 o = (AxSD_ULSSettings_OBSOLETE_V6p2)obj;
                // Equals(a, b) with two arguments resolves to the static object.Equals. It returns
                // true for two nulls or the same reference, false when exactly one is null, and
                // otherwise calls the nested override, which compares field by field.
                return steelDesignApproach == o.steelDesignApproach
                    && crsClass == o.crsClass
                    && braceXY == o.braceXY
                    && braceXZ == o.braceXZ
                    && assembleMembers == o.assembleMembers
                    && seismicCoefficient == o.seismicCoefficient
                    && Equals(flexuralBuckling, o.flexuralBuckling)
                    && Equals(lateralBuckling, o.lateralBuckling)
                    && Equals(webShearBuckling, o.webShearBuckling);
            }

            /// <summary>
            /// Nested objects are not hashed either, so any change below stays consistent with the
            /// constant.
            /// </summary>
            public override int GetHashCode()
            {
                return 1;
            }

            public override string ToString()
            {
                // Scalars print one per line. Each nested object then prints its own multi-line
                // block after its label.
                var sb = new System.Text.StringBuilder();
                sb.Append("steelDesignApproach: ").Append(steelDesignApproach).Append(" \n");
                sb.Append("crsClass: ").Append(crsClass).Append(" \n");
                sb.Append("braceXY: ").Append(braceXY).Append(" \n");
                sb.Append("braceXZ: ").Append(braceXZ).Append(" \n");
                sb.Append("assembleMembers: ").Append(assembleMembers).Append(" \n");
                sb.Append("seismicCoefficient: ").Append(seismicCoefficient).Append(" \n");
                // A nested object's text starts on the label's line, as in "flexuralBuckling:
                // yBucklingLengthMode: ...". A null nested object leaves the label with nothing
                // after it, because StringBuilder.Append(object) appends nothing for null.
                sb.Append("flexuralBuckling: ").Append(flexuralBuckling).Append(" \n");
                sb.Append("lateralBuckling: ").Append(lateralBuckling).Append(" \n");
                sb.Append("webShearBuckling: ").Append(webShearBuckling).Append(" \n");
                return sb.ToString();
            }
        }

        /// <summary>
        /// Steel web shear buckling settings (transversal stiffeners, their distance a, eta).
        /// </summary>
        public class AxSDWebShearBuckling
        {
            /// <summary>
            /// This class sits in both ULS settings classes, and both their Default instances point
            /// to its single Default object. Editing Default's fields would therefore show up in
            /// both.
            /// </summary>
            public bool transversalStiffeners;
            public double a;
            public double eta;

            /// <summary>
            /// Three values stored as given. The two-letter and single-letter names are kept
            /// exactly as they appear in the fields.
            /// </summary>
            public AxSDWebShearBuckling(bool transversalStiffeners, double a, double eta)
            {
                this.transversalStiffeners = transversalStiffeners;
                this.a = a;
                this.eta = eta;
            }

            /// <summary>
            /// Shared default; clone before changing.
            /// </summary>
            public static AxSDWebShearBuckling Default { get; } = new AxSDWebShearBuckling(false, 0, 0);

            /// <summary>
            /// A flat copy of three value-type fields. Both ULS classes call it when they are
            /// cloned.
            /// </summary>
            public AxSDWebShearBuckling Clone()
            {
                return new AxSDWebShearBuckling(transversalStiffeners, a, eta);
            }

            /// <summary>
            /// Equal when every setting is.
            /// </summary>
            public override bool Equals(object obj)
            {
                // Rejects null and other types, matching the null handling the ULS classes expect
                // from static object.Equals.
                if (obj == null || GetType() != obj.GetType()) return false;
                AxSDWebShearBuckling o = (AxSDWebShearBuckling)obj;
                // Exact double comparison. If eta holds NaN, no instance, not even a clone,
                // compares equal.
                return transversalStiffeners == o.transversalStiffeners
                    && a == o.a
                    && eta == o.eta;
            }

            /// <summary>
            /// The constant hash matches the rest of the file.
            /// </summary>
            public override int GetHashCode()
            {
                return 1;
            }

            public override string ToString()
            {
                // Three lines in field order, which appear inside a ULS block after its
                // "webShearBuckling: " label.
                var sb = new System.Text.StringBuilder();
                sb.Append("transversalStiffeners: ").Append(transversalStiffeners).Append(" \n");
                sb.Append("a: ").Append(a).Append(" \n");
                sb.Append("eta: ").Append(eta).Append(" \n");
                return sb.ToString();
            }
        }

        /// <summary>
        /// A lateral support of a steel design member: position, eccentricity and restraints.
        /// </summary>
        public class AxSD_LateralSupport
        {
            /// <summary>
            /// The element type of lateralSupports in both lateral-torsional buckling classes. Its
            /// Equals drives their SequenceEqual test, and its ToString drives their printed lists.
            /// </summary>
            public double absPosition;
            public double eccentricity;
            public double ry;
            public double rxx;
            public double rzz;
            public double rw;

            /// <summary>
            /// Six doubles stored without checks. Nothing here keeps absPosition inside a member's
            /// length or sorts supports by it.
            /// </summary>
            public AxSD_LateralSupport(double absPosition, double eccentricity, double ry, double rxx, double rzz, double rw)
            {
                this.absPosition = absPosition;
                this.eccentricity = eccentricity;
                this.ry = ry;
                this.rxx = rxx;
                this.rzz = rzz;
                this.rw = rw;
            }

            /// <summary>
            /// Shared default; clone before changing.
            /// </summary>
            public static AxSD_LateralSupport Default { get; } = new AxSD_LateralSupport(0, 0, 0, 0, 0, 0);

            /// <summary>
            /// The buckling classes' Clone copies only the list, not the supports in it. Calling
            /// this on each element gives supports that can be edited independently.
            /// </summary>
            public AxSD_LateralSupport Clone()
            {
                return new AxSD_LateralSupport(absPosition, eccentricity, ry, rxx, rzz, rw);
            }

            /// <summary>
            /// Equal when every setting is.
            /// </summary>
            public override bool Equals(object obj)
            {
                // SequenceEqual calls this through the default equality comparer, so null elements
                // and foreign types inside a list are handled here.
                if (obj == null || GetType() != obj.GetType()) return false;
                AxSD_LateralSupport o = (AxSD_LateralSupport)obj;
                // All six doubles must match exactly. An absPosition of 1.5 against 1.5000001
                // makes two whole support lists unequal.
                return absPosition == o.absPosition
                    && eccentricity == o.eccentricity
                    && ry == o.ry
                    && rxx == o.rxx
                    && rzz == o.rzz
                    && rw == o.rw;
            }

            /// <summary>
            /// The constant hash keeps lists of supports consistent with Equals whatever their
            /// elements hold.
            /// </summary>
            public override int GetHashCode()
            {
                return 1;
            }

            public override string ToString()
            {
                // Six lines. Inside a list, each support's block is joined to the next by ", ",
                // which sits at the start of the next block's first line.
                var sb = new System.Text.StringBuilder();
                sb.Append("absPosition: ").Append(absPosition).Append(" \n");
                sb.Append("eccentricity: ").Append(eccentricity).Append(" \n");
                sb.Append("ry: ").Append(ry).Append(" \n");
                sb.Append("rxx: ").Append(rxx).Append(" \n");
                sb.Append("rzz: ").Append(rzz).Append(" \n");
                sb.Append("rw: ").Append(rw).Append(" \n");
                return sb.ToString();
            }
        }

        /// <summary>
        /// Steel flexural buckling settings (buckling length modes, values, geometric nonlinearity and curves in y and z).
        /// </summary>
        public class AxSDFlexuralBuckling
        {
            /// <summary>
            /// Nine fields: per axis a length mode, a value, a geometric-nonlinearity flag and a
            /// curve enum, y first then z, followed by considerN. AxSD_ULSSettings holds one of
            /// these.
            /// </summary>
            public ENUM_SteelBucklingLengthMode yBucklingLengthMode;
            public double yBuckling;
            public bool yGeomNL;
            public ENUM_SteelBucklingCurves yCurve;
            public ENUM_SteelBucklingLengthMode zBucklingLengthMode;
            public double zBuckling;
            public bool zGeomNL;
            public ENUM_SteelBucklingCurves zCurve;
            public bool considerN;

            /// <summary>
            /// The y group and the z group have the same four types in the same order, so passing
            /// them in swapped order compiles and silently exchanges the axes.
            /// </summary>
            public AxSDFlexuralBuckling(ENUM_SteelBucklingLengthMode yBucklingLengthMode, double yBuckling, bool yGeomNL, ENUM_SteelBucklingCurves yCurve, ENUM_SteelBucklingLengthMode zBucklingLengthMode, double zBuckling, bool zGeomNL, ENUM_SteelBucklingCurves zCurve, bool considerN)
            {
                this.yBucklingLengthMode = yBucklingLengthMode;
                this.yBuckling = yBuckling;
                this.yGeomNL = yGeomNL;
                this.yCurve = yCurve;
                this.zBucklingLengthMode = zBucklingLengthMode;
                this.zBuckling = zBuckling;
                this.zGeomNL = zGeomNL;
                this.zCurve = zCurve;
                this.considerN = considerN;
            }

            /// <summary>
            /// Shared default; clone before changing.
            /// </summary>
            public static AxSDFlexuralBuckling Default { get; } = new AxSDFlexuralBuckling(ENUM_SteelBucklingLengthMode.Default, 0, false, ENUM_SteelBucklingCurves.Default, ENUM_SteelBucklingLengthMode.Default, 0, false, ENUM_SteelBucklingCurves.Default, false);

            /// <summary>
            /// Every field is a value type, so the copy shares nothing with the source. Use it
            /// before editing anything reached through a Default.
            /// </summary>
            public AxSDFlexuralBuckling Clone()
            {
                return new AxSDFlexuralBuckling(yBucklingLengthMode, yBuckling, yGeomNL, yCurve, zBucklingLengthMode, zBuckling, zGeomNL, zCurve, considerN);
            }

            /// <summary>
            /// Equal when every setting is.
            /// </summary>
            public override bool Equals(object obj)
            {
                // Null and other runtime types are rejected before the cast, as in every class
                // here.
                if (obj == null || GetType() != obj.GetType()) return false;
                AxSDFlexuralBuckling o = (AxSDFlexuralBuckling)obj;
                // Both curve enums and both geometric-nonlinearity flags take part alongside the
                // lengths, so differing curves alone make two settings unequal.
                return yBucklingLengthMode == o.yBucklingLengthMode
                    && yBuckling == o.yBuckling
                    && yGeomNL == o.yGeomNL
                    && yCurve == o.yCurve
                    && zBucklingLengthMode == o.zBucklingLengthMode
                    && zBuckling == o.zBuckling
                    && zGeomNL == o.zGeomNL
                    && zCurve == o.zCurve
                    && considerN == o.considerN;
            }

            /// <summary>
            /// Constant hash, consistent with Equals after any field change.
            /// </summary>
            public override int GetHashCode()
            {
                return 1;
            }

            public override string ToString()
            {
                // Nine lines in field order, y group before z group, then considerN.
                var sb = new System.Text.StringBuilder();
                sb.Append("yBucklingLengthMode: ").Append(yBucklingLengthMode).Append(" \n");
                sb.Append("yBuckling: ").Append(yBuckling).Append(" \n");
                sb.Append("yGeomNL: ").Append(yGeomNL).Append(" \n");
                sb.Append("yCurve: ").Append(yCurve).Append(" \n");
                sb.Append("zBucklingLengthMode: ").Append(zBucklingLengthMode).Append(" \n");
                sb.Append("zBuckling: ").Append(zBuckling).Append(" \n");
                sb.Append("zGeomNL: ").Append(zGeomNL).Append(" \n");
                sb.Append("zCurve: ").Append(zCurve).Append(" \n");
                sb.Append("considerN: ").Append(considerN).Append(" \n");
                return sb.ToString();
            }
        }

        /// <summary>
        /// Steel lateral-torsional buckling settings (curve, load position, Mcr method and factors, lateral supports, cantilever).
        /// </summary>
        public class AxSDLateralTorsionalBuckling
        {
            /// <summary>
            /// Fifteen fields. Compared with the V6p2 form, loadPosition is an enum here, with
            /// customLoadPosition beside it, and curve and considerWarpingStiffness are added.
            /// </summary>
            public ENUM_SteelLTBucklingCurves curve;
            public ENUM_SteelLoadPosition loadPosition;
            /// <summary>
            /// customLoadPosition is stored, compared and printed whatever loadPosition holds. The
            /// class never selects between the two.
            /// </summary>
            public double customLoadPosition;
            public ENUM_SteelMcrMethod mcrMethod;
            public double c1;
            public double c2;
            public double c3;
            public double k;
            public double kw;
            public double mcr;
            public ENUM_SteelLateralSupports lateralSupportType;
            /// <summary>
            /// A reference-type field shared with the caller from construction until Clone gives a
            /// copy its own list.
            /// </summary>
            public List<AxSD_LateralSupport> lateralSupports;
            public bool cantilever;
            public ENUM_SteelCantileverFixedEnd cantileverFixedEnd;
            public bool considerWarpingStiffness;

            /// <summary>
            /// The list parameter is stored as the same object, not copied. Default supplies a new
            /// empty list created once with that static instance.
            /// </summary>
            public AxSDLateralTorsionalBuckling(ENUM_SteelLTBucklingCurves curve, ENUM_SteelLoadPosition loadPosition, double customLoadPosition, ENUM_SteelMcrMethod mcrMethod, double c1, double c2, double c3, double k, double kw, double mcr, ENUM_SteelLateralSupports lateralSupportType, List<AxSD_LateralSupport> lateralSupports, bool cantilever, ENUM_SteelCantileverFixedEnd cantileverFixedEnd, bool considerWarpingStiffness)
            {
                this.curve = curve;
                this.loadPosition = loadPosition;
                this.customLoadPosition = customLoadPosition;
                this.mcrMethod = mcrMethod;
                this.c1 = c1;
                this.c2 = c2;
                this.c3 = c3;
                this.k = k;
                this.kw = kw;
                this.mcr = mcr;
                this.lateralSupportType = lateralSupportType;
                this.lateralSupports = lateralSupports;
                this.cantilever = cantilever;
                this.cantileverFixedEnd = cantileverFixedEnd;
                this.considerWarpingStiffness = considerWarpingStiffness;
            }

            /// <summary>
            /// Shared default; clone before changing.
            /// </summary>
            public static AxSDLateralTorsionalBuckling Default { get; } = new AxSDLateralTorsionalBuckling(ENUM_SteelLTBucklingCurves.Default, ENUM_SteelLoadPosition.Default, 0, ENUM_SteelMcrMethod.Default, 0, 0, 0, 0, 0, 0, ENUM_SteelLateralSupports.Default, new List<AxSD_LateralSupport>(), false, ENUM_SteelCantileverFixedEnd.Default, false);

            /// <summary>
            /// Copies the list with ToList while keeping the same support objects, so
            /// Default.Clone() returns an empty list of its own. A null list stays null.
            /// </summary>
            public AxSDLateralTorsionalBuckling Clone()
            {
                return new AxSDLateralTorsionalBuckling(curve, loadPosition, customLoadPosition, mcrMethod, c1, c2, c3, k, kw, mcr, lateralSupportType, lateralSupports?.ToList(), cantilever, cantileverFixedEnd, considerWarpingStiffness);
            }

            /// <summary>
            /// Equal when every setting is.
            /// </summary>
            public override bool Equals(object obj)
            {
                // The type check precedes the list access, so o.lateralSupports is read only from
                // an instance of this exact class.
                if (obj == null || GetType() != obj.GetType()) return false;
                AxSDLateralTorsionalBuckling o = (AxSDLateralTorsionalBuckling)obj;
                // The list rule matches the V6p2 form: order-sensitive, element by element via
                // AxSD_LateralSupport.Equals, with null equal only to null.
                return curve == o.curve
                    && loadPosition == o.loadPosition
                    && customLoadPosition == o.customLoadPosition
                    && mcrMethod == o.mcrMethod
                    && c1 == o.c1
                    && c2 == o.c2
                    && c3 == o.c3
                    && k == o.k
                    && kw == o.kw
                    && mcr == o.mcr
                    && lateralSupportType == o.lateralSupportType
                    && (lateralSupports == null ? o.lateralSupports == null : o.lateralSupports != null && lateralSupports.SequenceEqual(o.lateralSupports))
                    && cantilever == o.cantilever
                    && cantileverFixedEnd == o.cantileverFixedEnd
                    && considerWarpingStiffness == o.considerWarpingStiffness;
            }

            /// <summary>
            /// The list is left out of hashing along with every other field.
            /// </summary>
            public override int GetHashCode()
            {
                return 1;
            }

            public override string ToString()
            {
                var sb = new System.Text.StringBuilder();
                sb.Append("curve: ").Append(curve).Append(" \n");
                sb.Append("loadPosition: ").Append(loadPosition).Append(" \n");
                sb.Append("customLoadPosition: ").Append(customLoadPosition).Append(" \n");
                sb.Append("mcrMethod: ").Append(mcrMethod).Append(" \n");
                sb.Append("c1: ").Append(c1).Append(" \n");
                sb.Append("c2: ").Append(c2).Append(" \n");
                sb.Append("c3: ").Append(c3).Append(" \n");
                sb.Append("k: ").Append(k).Append(" \n");
                sb.Append("kw: ").Append(kw).Append(" \n");
                sb.Append("mcr: ").Append(mcr).Append(" \n");
                sb.Append("lateralSupportType: ").Append(lateralSupportType).Append(" \n");
                // "-" stands for a null list, and an empty list leaves the label bare. Several
                // supports run together, separated by ", " between their multi-line blocks.
                sb.Append("lateralSupports: ").Append(lateralSupports == null ? "-" : string.Join(", ", lateralSupports)).Append(" \n");
                sb.Append("cantilever: ").Append(cantilever).Append(" \n");
                sb.Append("cantileverFixedEnd: ").Append(cantileverFixedEnd).Append(" \n");
                sb.Append("considerWarpingStiffness: ").Append(considerWarpingStiffness).Append(" \n");
                return sb.ToString();
            }
        }

        /// <summary>
        /// Steel ultimate limit state settings (design approach, section class, bracing, buckling settings).
        /// </summary>
        public class AxSD_ULSSettings
        {
            /// <summary>
            /// Same scalar fields in the same order as the V6p2 form. The nested flexural and
            /// lateral-torsional objects are the non-V6p2 classes, while web shear uses the same
            /// class as there.
            /// </summary>
            public ENUM_SteelDesignApproach steelDesignApproach;
            public int crsClass;
            public bool braceXY;
            public bool braceXZ;
            public bool assembleMembers;
            public double seismicCoefficient;
            /// <summary>
            /// The three nested objects are held by reference and may be null. Default points them
            /// at the nested classes' Default instances.
            /// </summary>
            public AxSDFlexuralBuckling flexuralBuckling;
            public AxSDLateralTorsionalBuckling lateralBuckling;
            public AxSDWebShearBuckling webShearBuckling;

            /// <summary>
            /// designApproach fills steelDesignApproach. Because Default is assembled from the
            /// nested Defaults, writing Default.lateralBuckling.c1 would change
            /// AxSDLateralTorsionalBuckling.Default too.
            /// </summary>
            public AxSD_ULSSettings(ENUM_SteelDesignApproach designApproach, int crsClass, bool braceXY, bool braceXZ, bool assembleMembers, double seismicCoefficient, AxSDFlexuralBuckling flexuralBuckling, AxSDLateralTorsionalBuckling lateralBuckling, AxSDWebShearBuckling webShearBuckling)
            {
                this.steelDesignApproach = designApproach;
                this.crsClass = crsClass;
                this.braceXY = braceXY;
                this.braceXZ = braceXZ;
                this.assembleMembers = assembleMembers;
                this.seismicCoefficient = seismicCoefficient;
                this.flexuralBuckling = flexuralBuckling;
                this.lateralBuckling = lateralBuckling;
                this.webShearBuckling = webShearBuckling;
            }

            /// <summary>
            /// Shared default; clone before changing.
            /// </summary>
            public static AxSD_ULSSettings Default { get; } = new AxSD_ULSSettings(ENUM_SteelDesignApproach.Default, 0, false, false, false, 0, AxSDFlexuralBuckling.Default, AxSDLateralTorsionalBuckling.Default, AxSDWebShearBuckling.Default);

            /// <summary>
            /// Clones the nested objects and keeps null as null, so the result can be edited at
            /// every level except the individual lateral supports, which remain shared.
            /// </summary>
            public AxSD_ULSSettings Clone()
            {
                return new AxSD_ULSSettings(steelDesignApproach, crsClass, braceXY, braceXZ, assembleMembers, seismicCoefficient, flexuralBuckling?.Clone(), lateralBuckling?.Clone(), webShearBuckling?.Clone());
            }

            /// <summary>
            /// Equal when every setting is.
            /// </summary>
            public override bool Equals(object obj)
            {
                // Null or another type returns false before any nested comparison runs.
                if (obj == null || GetType() != obj.GetType()) return false;
                AxSD_ULSSettings o = (AxSD_ULSSettings)obj;
                // The scalars compare first. The static object.Equals calls then cover null and
                // same-reference cases before the nested field-by-field overrides run.
                return steelDesignApproach == o.steelDesignApproach
                    && crsClass == o.crsClass
                    && braceXY == o.braceXY
                    && braceXZ == o.braceXZ
                    && assembleMembers == o.assembleMembers
                    && seismicCoefficient == o.seismicCoefficient
                    && Equals(flexuralBuckling, o.flexuralBuckling)
                    && Equals(lateralBuckling, o.lateralBuckling)
                    && Equals(webShearBuckling, o.webShearBuckling);
            }

            /// <summary>
            /// The constant hash covers the nested objects as well.
            /// </summary>
            public override int GetHashCode()
            {
                return 1;
            }

            public override string ToString()
            {
                // Scalars print one per line, followed by the nested blocks, each printed through
                // its own ToString.
                var sb = new System.Text.StringBuilder();
                sb.Append("steelDesignApproach: ").Append(steelDesignApproach).Append(" \n");
                sb.Append("crsClass: ").Append(crsClass).Append(" \n");
                sb.Append("braceXY: ").Append(braceXY).Append(" \n");
                sb.Append("braceXZ: ").Append(braceXZ).Append(" \n");
                sb.Append("assembleMembers: ").Append(assembleMembers).Append(" \n");
                sb.Append("seismicCoefficient: ").Append(seismicCoefficient).Append(" \n");
                // The lateral-torsional block includes its support list, so this single label can
                // span many lines.
                sb.Append("flexuralBuckling: ").Append(flexuralBuckling).Append(" \n");
                sb.Append("lateralBuckling: ").Append(lateralBuckling).Append(" \n");
                sb.Append("webShearBuckling: ").Append(webShearBuckling).Append(" \n");
                return sb.ToString();
            }
        }

        /// <summary>
        /// Steel serviceability check settings (deflection limits, pre-camber, member length, horizontal displacements).
        /// </summary>
        public class AxSD_SLSSettings
        {
            /// <summary>
            /// Twenty-two fields. The first fourteen match the V6p2 timber serviceability class
            /// exactly, and the horizontal-displacement and height group from xHorizDisplActive
            /// onward appears only here.
            /// </summary>
            public bool yDeflectionAllowed;
            public double yDeflection;
            public bool zDeflectionAllowed;
            public double zDeflection;
            public ENUM_SteelSLSEMethod deflectionMethod;
            public bool yPreCamberAllowed;
            public double yPreCamber;
            public bool zPreCamberAllowed;
            public double zPreCamber;
            public double xMax;
            public bool quadPreCamberCurve;
            public ENUM_SteelSLSLMethod lengthMethod;
            public double yLength;
            public double zLength;
            /// <summary>
            /// Each horizontal-displacement flag sits next to its number. Both are stored and
            /// compared independently of each other.
            /// </summary>
            public bool xHorizDisplActive;
            public double xHorizDispl;
            public bool yHorizDisplActive;
            public double yHorizDispl;
            public bool horizDisplGlobal;
            /// <summary>
            /// heightMethod, h and inclinedMemberAngle are stored as given. No unit or angle
            /// conversion happens in this class.
            /// </summary>
            public ENUM_SteelSLSHMethod heightMethod;
            public double h;
            public double inclinedMemberAngle;

            /// <summary>
            /// deflMethod fills deflectionMethod. The rest map by name, and Clone and Default pass
            /// all twenty-two values by position.
            /// </summary>
            public AxSD_SLSSettings(bool yDeflectionAllowed, double yDeflection, bool zDeflectionAllowed, double zDeflection, ENUM_SteelSLSEMethod deflMethod, bool yPreCamberAllowed, double yPreCamber, bool zPreCamberAllowed, double zPreCamber, double xMax, bool quadPreCamberCurve, ENUM_SteelSLSLMethod lengthMethod, double yLength, double zLength, bool xHorizDisplActive, double xHorizDispl, bool yHorizDisplActive, double yHorizDispl, bool horizDisplGlobal, ENUM_SteelSLSHMethod heightMethod, double h, double inclinedMemberAngle)
            {
                this.yDeflectionAllowed = yDeflectionAllowed;
                this.yDeflection = yDeflection;
                this.zDeflectionAllowed = zDeflectionAllowed;
                this.zDeflection = zDeflection;
                this.deflectionMethod = deflMethod;
                this.yPreCamberAllowed = yPreCamberAllowed;
                this.yPreCamber = yPreCamber;
                this.zPreCamberAllowed = zPreCamberAllowed;
                this.zPreCamber = zPreCamber;
                this.xMax = xMax;
                this.quadPreCamberCurve = quadPreCamberCurve;
                this.lengthMethod = lengthMethod;
                this.yLength = yLength;
                this.zLength = zLength;
                this.xHorizDisplActive = xHorizDisplActive;
                this.xHorizDispl = xHorizDispl;
                this.yHorizDisplActive = yHorizDisplActive;
                this.yHorizDispl = yHorizDispl;
                this.horizDisplGlobal = horizDisplGlobal;
                this.heightMethod = heightMethod;
                this.h = h;
                this.inclinedMemberAngle = inclinedMemberAngle;
            }

            /// <summary>
            /// Shared default; clone before changing.
            /// </summary>
            public static AxSD_SLSSettings Default { get; } = new AxSD_SLSSettings(false, 0, false, 0, ENUM_SteelSLSEMethod.Default, false, 0, false, 0, 0, false, ENUM_SteelSLSLMethod.Default, 0, 0, false, 0, false, 0, false, ENUM_SteelSLSHMethod.Default, 0, 0);

            /// <summary>
            /// All twenty-two fields are value types, so the copy is fully independent of the
            /// source.
            /// </summary>
            public AxSD_SLSSettings Clone()
            {
                return new AxSD_SLSSettings(yDeflectionAllowed, yDeflection, zDeflectionAllowed, zDeflection, deflectionMethod, yPreCamberAllowed, yPreCamber, zPreCamberAllowed, zPreCamber, xMax, quadPreCamberCurve, lengthMethod, yLength, zLength, xHorizDisplActive, xHorizDispl, yHorizDisplActive, yHorizDispl, horizDisplGlobal, heightMethod, h, inclinedMemberAngle);
            }

            /// <summary>
            /// Equal when every setting is.
            /// </summary>
            public override bool Equals(object obj)
            {
                // Same exact-type rule as the other classes.
                if (obj == null || GetType() != obj.GetType()) return false;
                AxSD_SLSSettings o = (AxSD_SLSSettings)obj;
                // Every double needs exact equality. An inclinedMemberAngle of 30 against
                // 30.0000001 makes the settings unequal.
                return yDeflectionAllowed == o.yDeflectionAllowed
                    && yDeflection == o.yDeflection
                    && zDeflectionAllowed == o.zDeflectionAllowed
                    && zDeflection == o.zDeflection
                    && deflectionMethod == o.deflectionMethod
                    && yPreCamberAllowed == o.yPreCamberAllowed
                    && yPreCamber == o.yPreCamber
                    && zPreCamberAllowed == o.zPreCamberAllowed
                    && zPreCamber == o.zPreCamber
                    && xMax == o.xMax
                    && quadPreCamberCurve == o.quadPreCamberCurve
                    && lengthMethod == o.lengthMethod
                    && yLength == o.yLength
                    && zLength == o.zLength
                    && xHorizDisplActive == o.xHorizDisplActive
                    && xHorizDispl == o.xHorizDispl
                    && yHorizDisplActive == o.yHorizDisplActive
                    && yHorizDispl == o.yHorizDispl
                    && horizDisplGlobal == o.horizDisplGlobal
                    && heightMethod == o.heightMethod
                    && h == o.h
                    && inclinedMemberAngle == o.inclinedMemberAngle;
            }

            /// <summary>
            /// Constant hash, consistent with Equals.
            /// </summary>
            public override int GetHashCode()
            {
                return 1;
            }

            public override string ToString()
            {
                // Twenty-two lines in declaration order. Doubles are formatted in the current
                // culture.
                var sb = new System.Text.StringBuilder();
                sb.Append("yDeflectionAllowed: ").Append(yDeflectionAllowed).Append(" \n");
                sb.Append("yDeflection: ").Append(yDeflection).Append(" \n");
                sb.Append("zDeflectionAllowed: ").Append(zDeflectionAllowed).Append(" \n");
                sb.Append("zDeflection: ").Append(zDeflection).Append(" \n");
                sb.Append("deflectionMethod: ").Append(deflectionMethod).Append(" \n");
                sb.Append("yPreCamberAllowed: ").Append(yPreCamberAllowed).Append(" \n");
                sb.Append("yPreCamber: ").Append(yPreCamber).Append(" \n");
                sb.Append("zPreCamberAllowed: ").Append(zPreCamberAllowed).Append(" \n");
                sb.Append("zPreCamber: ").Append(zPreCamber).Append(" \n");
                sb.Append("xMax: ").Append(xMax).Append(" \n");
                sb.Append("quadPreCamberCurve: ").Append(quadPreCamberCurve).Append(" \n");
                sb.Append("lengthMethod: ").Append(lengthMethod).Append(" \n");
                sb.Append("yLength: ").Append(yLength).Append(" \n");
                sb.Append("zLength: ").Append(zLength).Append(" \n");
                sb.Append("xHorizDisplActive: ").Append(xHorizDisplActive).Append(" \n");
                sb.Append("xHorizDispl: ").Append(xHorizDispl).Append(" \n");
                sb.Append("yHorizDisplActive: ").Append(yHorizDisplActive).Append(" \n");
                sb.Append("yHorizDispl: ").Append(yHorizDispl).Append(" \n");
                sb.Append("horizDisplGlobal: ").Append(horizDisplGlobal).Append(" \n");
                sb.Append("heightMethod: ").Append(heightMethod).Append(" \n");
                sb.Append("h: ").Append(h).Append(" \n");
                sb.Append("inclinedMemberAngle: ").Append(inclinedMemberAngle).Append(" \n");
                return sb.ToString();
            }
        }

        /// <summary>
        /// Steel fire design settings (buckling length factors, Mcr factors, beta values).
        /// </summary>
        public class AxSDFireSettings
        {
            /// <summary>
            /// Thirteen fields. c1, c2, c3, k, kw and mcr share names with fields of the
            /// lateral-torsional buckling classes but are separate storage, and nothing here copies
            /// values between them.
            /// </summary>
            public double ky_ly;
            public double kz_lz;
            public double c1;
            public double c2;
            public double c3;
            public double k;
            public double kw;
            public double mcr;
            /// <summary>
            /// userDefinedBeta is stored next to betaMy, betaMz and betaLT. The three beta values
            /// are kept and compared whatever the flag holds.
            /// </summary>
            public bool userDefinedBeta;
            public double betaMy;
            public double betaMz;
            public double betaLT;
            public bool onlyPrescribed;

            /// <summary>
            /// Thirteen values, stored in field order without checks.
            /// </summary>
            public AxSDFireSettings(double ky_ly, double kz_lz, double c1, double c2, double c3, double k, double kw, double mcr, bool userDefinedBeta, double betaMy, double betaMz, double betaLT, bool onlyPrescribed)
            {
                this.ky_ly = ky_ly;
                this.kz_lz = kz_lz;
                this.c1 = c1;
                this.c2 = c2;
                this.c3 = c3;
                this.k = k;
                this.kw = kw;
                this.mcr = mcr;
                this.userDefinedBeta = userDefinedBeta;
                this.betaMy = betaMy;
                this.betaMz = betaMz;
                this.betaLT = betaLT;
                this.onlyPrescribed = onlyPrescribed;
            }

            /// <summary>
            /// Shared default; clone before changing.
            /// </summary>
            public static AxSDFireSettings Default { get; } = new AxSDFireSettings(0, 0, 0, 0, 0, 0, 0, 0, false, 0, 0, 0, false);

            /// <summary>
            /// Value-type fields only, so the clone is independent of the source.
            /// </summary>
            public AxSDFireSettings Clone()
            {
                return new AxSDFireSettings(ky_ly, kz_lz, c1, c2, c3, k, kw, mcr, userDefinedBeta, betaMy, betaMz, betaLT, onlyPrescribed);
            }

            /// <summary>
            /// Equal when every setting is.
            /// </summary>
            public override bool Equals(object obj)
            {
                // Null and other types return false.
                if (obj == null || GetType() != obj.GetType()) return false;
                AxSDFireSettings o = (AxSDFireSettings)obj;
                // Exact comparison across all thirteen fields, including the three beta values
                // when userDefinedBeta is false.
                return ky_ly == o.ky_ly
                    && kz_lz == o.kz_lz
                    && c1 == o.c1
                    && c2 == o.c2
                    && c3 == o.c3
                    && k == o.k
                    && kw == o.kw
                    && mcr == o.mcr
                    && userDefinedBeta == o.userDefinedBeta
                    && betaMy == o.betaMy
                    && betaMz == o.betaMz
                    && betaLT == o.betaLT
                    && onlyPrescribed == o.onlyPrescribed;
            }

            /// <summary>
            /// Same constant hash as elsewhere in the file.
            /// </summary>
            public override int GetHashCode()
            {
                return 1;
            }

            public override string ToString()
            {
                // Thirteen lines, ky_ly first and onlyPrescribed last.
                var sb = new System.Text.StringBuilder();
                sb.Append("ky_ly: ").Append(ky_ly).Append(" \n");
                sb.Append("kz_lz: ").Append(kz_lz).Append(" \n");
                sb.Append("c1: ").Append(c1).Append(" \n");
                sb.Append("c2: ").Append(c2).Append(" \n");
                sb.Append("c3: ").Append(c3).Append(" \n");
                sb.Append("k: ").Append(k).Append(" \n");
                sb.Append("kw: ").Append(kw).Append(" \n");
                sb.Append("mcr: ").Append(mcr).Append(" \n");
                sb.Append("userDefinedBeta: ").Append(userDefinedBeta).Append(" \n");
                sb.Append("betaMy: ").Append(betaMy).Append(" \n");
                sb.Append("betaMz: ").Append(betaMz).Append(" \n");
                sb.Append("betaLT: ").Append(betaLT).Append(" \n");
                sb.Append("onlyPrescribed: ").Append(onlyPrescribed).Append(" \n");
                return sb.ToString();
            }
        }

        /// <summary>
        /// Limits of one cross-section parameter in an optimization: fixed, or a range with a step.
        /// </summary>
        public class AxOptParameterLimits
        {
            /// <summary>
            /// All four values are stored together whatever their order or sign. The class does not
            /// enforce min at or below max, nor a positive delta.
            /// </summary>
            public bool isFixed;
            public double min;
            public double max;
            public double delta;

            /// <summary>
            /// The parameters map one to one onto the fields.
            /// </summary>
            public AxOptParameterLimits(bool isFixed, double min, double max, double delta)
            {
                this.isFixed = isFixed;
                this.min = min;
                this.max = max;
                this.delta = delta;
            }

            /// <summary>
            /// Shared default; clone before changing.
            /// </summary>
            public static AxOptParameterLimits Default { get; } = new AxOptParameterLimits(false, 0, 0, 0);

            /// <summary>
            /// A flat copy of four value-type fields.
            /// </summary>
            public AxOptParameterLimits Clone()
            {
                return new AxOptParameterLimits(isFixed, min, max, delta);
            }

            /// <summary>
            /// Equal when every setting is.
            /// </summary>
            public override bool Equals(object obj)
            {
                // Rejects null and other types.
                if (obj == null || GetType() != obj.GetType()) return false;
                AxOptParameterLimits o = (AxOptParameterLimits)obj;
                // min, max and delta must match exactly: a delta of 0.05 against 0.05000001 makes
                // two limits unequal.
                return isFixed == o.isFixed
                    && min == o.min
                    && max == o.max
                    && delta == o.delta;
            }

            /// <summary>
            /// Constant hash, consistent with Equals.
            /// </summary>
            public override int GetHashCode()
            {
                return 1;
            }

            public override string ToString()
            {
                // Four lines: isFixed, min, max, delta.
                var sb = new System.Text.StringBuilder();
                sb.Append("isFixed: ").Append(isFixed).Append(" \n");
                sb.Append("min: ").Append(min).Append(" \n");
                sb.Append("max: ").Append(max).Append(" \n");
                sb.Append("delta: ").Append(delta).Append(" \n");
                return sb.ToString();
            }
        }

        /// <summary>
        /// General cross-section optimization settings: objective, maximum utilization and the checks to consider.
        /// </summary>
        public class AxGeneralOptSettings
        {
            /// <summary>
            /// An objective enum, a utilization limit and five on/off switches for the checks that
            /// take part.
            /// </summary>
            public ENUM_CSOptimizationObjective csOptimizationObjective;
            /// <summary>
            /// maxUtilization is a plain double with no range check. Default sets it to zero.
            /// </summary>
            public double maxUtilization;
            public bool optimizeStrength;
            public bool optimizeFlexuralBuckling;
            public bool optimizeLateralBuckling;
            public bool optimizeWebShearBuckling;
            public bool optimizeSLS;

            /// <summary>
            /// The five bool parameters come in a row, so swapping two of them compiles and
            /// silently exchanges which checks are switched on.
            /// </summary>
            public AxGeneralOptSettings(ENUM_CSOptimizationObjective csOptimizationObjective, double maxUtilization, bool optimizeStrength, bool optimizeFlexuralBuckling, bool optimizeLateralBuckling, bool optimizeWebShearBuckling, bool optimizeSLS)
            {
                this.csOptimizationObjective = csOptimizationObjective;
                this.maxUtilization = maxUtilization;
                this.optimizeStrength = optimizeStrength;
                this.optimizeFlexuralBuckling = optimizeFlexuralBuckling;
                this.optimizeLateralBuckling = optimizeLateralBuckling;
                this.optimizeWebShearBuckling = optimizeWebShearBuckling;
                this.optimizeSLS = optimizeSLS;
            }

            /// <summary>
            /// Shared default; clone before changing.
            /// </summary>
            public static AxGeneralOptSettings Default { get; } = new AxGeneralOptSettings(ENUM_CSOptimizationObjective.Default, 0, false, false, false, false, false);

            /// <summary>
            /// All seven fields are value types, so the copy is independent of the source.
            /// </summary>
            public AxGeneralOptSettings Clone()
            {
                return new AxGeneralOptSettings(csOptimizationObjective, maxUtilization, optimizeStrength, optimizeFlexuralBuckling, optimizeLateralBuckling, optimizeWebShearBuckling, optimizeSLS);
            }

            /// <summary>
            /// Equal when every setting is.
            /// </summary>
            public override bool Equals(object obj)
            {
                // Null and other runtime types are rejected before the cast.
                if (obj == null || GetType() != obj.GetType()) return false;
                AxGeneralOptSettings o = (AxGeneralOptSettings)obj;
                // The objective, the utilization limit and all five switches must match for two
                // settings to be equal.
                return csOptimizationObjective == o.csOptimizationObjective
                    && maxUtilization == o.maxUtilization
                    && optimizeStrength == o.optimizeStrength
                    && optimizeFlexuralBuckling == o.optimizeFlexuralBuckling
                    && optimizeLateralBuckling == o.optimizeLateralBuckling
                    && optimizeWebShearBuckling == o.optimizeWebShearBuckling
                    && optimizeSLS == o.optimizeSLS;
            }

            /// <summary>
            /// Constant hash, consistent with Equals.
            /// </summary>
            public override int GetHashCode()
            {
                return 1;
            }

            public override string ToString()
            {
                // Seven lines, in the same "name: value \n" form as the other settings classes.
                var sb = new System.Text.StringBuilder();
                sb.Append("csOptimizationObjective: ").Append(csOptimizationObjective).Append(" \n");
                sb.Append("maxUtilization: ").Append(maxUtilization).Append(" \n");
                sb.Append("optimizeStrength: ").Append(optimizeStrength).Append(" \n");
                sb.Append("optimizeFlexuralBuckling: ").Append(optimizeFlexuralBuckling).Append(" \n");
                sb.Append("optimizeLateralBuckling: ").Append(optimizeLateralBuckling).Append(" \n");
                sb.Append("optimizeWebShearBuckling: ").Append(optimizeWebShearBuckling).Append(" \n");
                sb.Append("optimizeSLS: ").Append(optimizeSLS).Append(" \n");
                return sb.ToString();
            }
        }
    }
}
