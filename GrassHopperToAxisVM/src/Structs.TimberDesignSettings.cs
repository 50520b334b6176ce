/*
 * Defines the data carriers that pass design settings and display choices from the Grasshopper
 * side to the AxisVM COM model. AxSDMember rebuilds its list of steel design member IDs against
 * the model when its stored lines no longer match. Three timber settings classes (serviceability,
 * ultimate and fire) each bundle plain values with nested enum wrappers and provide value
 * equality, deep cloning through those wrappers' Clone, and a readable summary. Each ENUM_ wrapper
 * holds a single enum field t and gives it value equality, a hash equal to its numeric value,
 * copying, a shared Default instance and a display name built by CamelCaseStringTools.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Rhino.Geometry;
using AxisVM;


namespace GrassHopperToAxisVM
{
    public partial class Structs
    {
        // AXisVM Structs //
        #region "AXisVM Structs"


        // see AxXX
        #region Ax


        #region SteelDesignMember

        public partial class AxSDMember : AxDesignMember
        {
            /// <summary>
            /// Builds a two-line summary: the steel design member IDs prefixed with "#", then the
            /// structural member IDs taken only from the first entry of axLines. An empty
            /// axisIDList yields an empty string.
            /// </summary>
            public override string ToString()
            {
                StringBuilder desc = new StringBuilder();
                // axLines[0] is read whenever axisIDList has entries, so callers must keep axLines
                // non-empty in that case.
                if (axisIDList.Count > 0)
                {
                    desc.Append("SD member(s): ");
                    foreach (int i in axisIDList) desc.Append(string.Format("#{0} ", i));
                    desc.AppendLine();
                    desc.Append("Covering struct. member(s): ");
                    foreach (int i in axLines[0].axisid_member) desc.Append(string.Format("{0} ", i));
                    desc.AppendLine();
                }
                return desc.ToString();
            }
            /// <summary>
            /// Checks that every steel design member in axisIDList still consists only of lines
            /// held in axLines. If any does not, the list is rebuilt from the model by matching
            /// design members against the lines of the structural members attached to each entry of
            /// axLines.
            /// </summary>
            public override void ReviewMemberIDs(IAxisVMModel axModel)
            {
                IAxisVMMembers members = axModel.Members;
                IAxisVMSteelDesignMembers sds = axModel.SteelDesignMembers;
                bool sdIsAtypical = false;
                int ret;
                // array is passed by ref to every GetLineIds call, so each call refills this one
                // reference and earlier contents are not kept.
                Array array = null;
                // CHECK IF SD IS "STANDARD" 

                foreach (int sdaxisID in axisIDList) // sd members
                {
                    // A negative return from GetLineIds is taken to mean the stored ID no longer
                    // resolves, which already makes the set atypical.
                    ret = sds.GetLineIds(sdaxisID, ref array); if (ret < 0) { sdIsAtypical = true; break; }

                    // A design member is atypical as soon as one of its lines appears in no
                    // entry's axisid_line. The break inside this loop leaves only the line loop,
                    // which is why the flag is checked again below.
                    foreach (int lineID in array) // individual lines of sd member
                        if (!axLines.Any(axLine => axLine.axisid_line.Contains(lineID)))
                        { sdIsAtypical = true; break; }

                    // Leaves the outer loop too, so checking stops at the first mismatch.
                    if (sdIsAtypical) { break; }
                }

                // IF NOT
                if (sdIsAtypical)
                {
                    // The old IDs are discarded and the list is rebuilt from scratch; if nothing
                    // matches below, axisIDList stays empty.
                    axisIDList.Clear();

                    Array arraySDMLineIDs = null;
                    // arrList receives every line array read below but is not read later in this
                    // method.
                    List<object> arrList = new List<object>();
                    // Holds one list per axLines entry, in the same order, so index l in the
                    // matching loop refers to the same entry.
                    List<List<int>> lineIDListList = new List<List<int>>();
                    foreach (AxisLine lines in axLines)
                    {
                        List<int> lineIDList = new List<int>();
                        // The loop runs over axisid_member.Count but reads axisUID_member[i], so
                        // axisUID_member must have at least as many entries as axisid_member.
                        for (int i = 0; i < lines.axisid_member.Count; i++)
                        {
                            // Resolves the member through its UID: IndexOfUID turns the UID into
                            // the index used to fetch the member from the collection.
                            IAxisVMMember attachedMember = members[members.IndexOfUID[lines.axisUID_member[i]]];
                            attachedMember.GetLines(ref arraySDMLineIDs);
                            arrList.Add(arraySDMLineIDs);
                            // All line IDs of all attached members of one entry go into a single
                            // flat list, so matching below is per entry, not per member.
                            foreach (int item in arraySDMLineIDs) lineIDList.Add(item);

                        }
                        lineIDListList.Add(lineIDList);
                    }
                    // look for matching member and sd ID:s
                    int SDmaxAllID = sds.Count;
                    // sdLineIDListList and sdMemberIDs are parallel lists: position k in one
                    // belongs to position k in the other.
                    List<List<int>> sdLineIDListList = new List<List<int>>();
                    List<int> sdMemberIDs = new List<int>();
                    // Design member IDs are probed from 1 up to and including the Count, treating
                    // IDs as one-based.
                    for (int sdaxisID = 1; sdaxisID <= SDmaxAllID; sdaxisID++)
                    {
                        int res = sds.GetLineIds(sdaxisID, ref array);
                        // Unlike the check above, a zero return is skipped here as well as a
                        // negative one.
                        if (res <= 0) { continue; }
                        sdMemberIDs.Add(sdaxisID);
                        List<int> lineIDList = new List<int>();
                        foreach (int item in array) lineIDList.Add(item);
                        sdLineIDListList.Add(lineIDList);
                    }

                    // A design member whose lines fall inside the line sets of several entries is
                    // added once for each such entry.
                    for (int l = 0; l < axLines.Count; l++)
                    {
                        // Keeps each design member whose lines all lie in this entry's flat line
                        // list; IndexOf maps the ID back to its line list. Example: entry lines
                        // {10,11,12}, design member 3 with lines {10,11} is kept, design member 5
                        // with lines {11,13} is not.
                        List<int> sdIDs = sdMemberIDs.Where(x => sdLineIDListList[sdMemberIDs.IndexOf(x)].All(sdID => lineIDListList[l].Contains(sdID))).ToList();
                        axisIDList.AddRange(sdIDs);
                    }
                }
            }
        }

        /// <summary>
        /// Serviceability (deflection) settings for timber design: per-axis limits for final and
        /// instantaneous deflection, pre-camber, the reference length, the creep mode and further
        /// check options, with value equality and deep cloning.
        /// </summary>
        public class AxTD_SLSSettings
        {
            public bool yDeflectionAllowed;
            public double yDeflection; // [-] for L/400 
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
            public ENUM_TimberSLSCreepMode creepMode;
            public double customCreep;
            public bool checkFinalDeformation;
            public bool checkInstantaneousDeformation;
            public double y_inst;
            public double z_inst;
            public bool slsEnhancedFinalCalcMode;
            public ENUM_TDSIAFuncCheckMode funcCheck;
            public double rho;
            /// <summary>
            /// Copies every argument into the field of the same name; deflMethod goes into
            /// deflectionMethod.
            /// </summary>
            public AxTD_SLSSettings(bool yDeflectionAllowed, double yDeflection, bool zDeflectionAllowed, double zDeflection, ENUM_SteelSLSEMethod deflMethod, bool yPreCamberAllowed, double yPreCamber, bool zPreCamberAllowed, double zPreCamber, double xMax, bool quadPreCamberCurve, ENUM_SteelSLSLMethod lengthMethod, double yLength, double zLength, ENUM_TimberSLSCreepMode creepMode, double customCreep, bool checkFinalDeformation, bool checkInstantaneousDeformation, double y_inst, double z_inst, bool slsEnhancedFinalCalcMode, ENUM_TDSIAFuncCheckMode funcCheck, double rho)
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
                this.creepMode = creepMode;
                this.customCreep = customCreep;
                this.checkFinalDeformation = checkFinalDeformation;
                this.checkInstantaneousDeformation = checkInstantaneousDeformation;
                this.y_inst = y_inst;
                this.z_inst = z_inst;
                this.slsEnhancedFinalCalcMode = slsEnhancedFinalCalcMode;
                this.funcCheck = funcCheck;
                this.rho = rho;
            }
            /// <summary>
            /// Every flag false, every number zero and every enum wrapper its own Default instance;
            /// this single instance is shared by all readers, so changing its fields changes it for
            /// all of them.
            /// </summary>
            public static AxTD_SLSSettings Default { get; } = new AxTD_SLSSettings(
                false, 0, false, 0, ENUM_SteelSLSEMethod.Default, false, 0, false, 0, 0, false, ENUM_SteelSLSLMethod.Default, 0, 0, ENUM_TimberSLSCreepMode.Default, 0, false, false,
                0, 0, false, ENUM_TDSIAFuncCheckMode.Default, 0);
            // GetHashCode
            public override int GetHashCode() { return (int)xMax; }
            // Equals
            public override bool Equals(object obj)
            {
                // Equality needs the exact same runtime type, so an instance of a derived class
                // never equals a base instance.
                if (obj == null || this.GetType() != obj.GetType()) return false;
                AxTD_SLSSettings o = (AxTD_SLSSettings)obj;
                bool eq = true;
                // Wrapper fields are equal when both are null or both are non-null and equal by
                // value; one null against one non-null is unequal.
                eq = eq && ((deflectionMethod != null && o.deflectionMethod != null && deflectionMethod.Equals(o.deflectionMethod)) || (deflectionMethod == null && o.deflectionMethod == null));
                eq = eq && ((lengthMethod != null && o.lengthMethod != null && lengthMethod.Equals(o.lengthMethod)) || (lengthMethod == null && o.lengthMethod == null));
                // Doubles are compared with ==, so values that differ only by rounding compare
                // unequal.
                eq = eq && yDeflectionAllowed == o.yDeflectionAllowed && yDeflection == o.yDeflection;
                eq = eq && zDeflectionAllowed == o.zDeflectionAllowed && zDeflection == o.zDeflection;
                eq = eq && yPreCamberAllowed == o.yPreCamberAllowed && yPreCamber == o.yPreCamber;
                eq = eq && zPreCamberAllowed == o.zPreCamberAllowed && zPreCamber == o.zPreCamber;
                eq = eq && xMax == o.xMax && quadPreCamberCurve == o.quadPreCamberCurve && yLength == o.yLength && zLength == o.zLength;
                eq = eq && ((creepMode != null && o.creepMode != null && creepMode.Equals(o.creepMode)) || (creepMode == null && o.creepMode == null));
                eq = eq && customCreep == o.customCreep && checkFinalDeformation == o.checkFinalDeformation;
                eq = eq && checkInstantaneousDeformation == o.checkInstantaneousDeformation && y_inst == o.y_inst && z_inst == o.z_inst;
                eq = eq && slsEnhancedFinalCalcMode == o.slsEnhancedFinalCalcMode && rho == o.rho;

                eq = eq && ((funcCheck != null && o.funcCheck != null && funcCheck.Equals(o.funcCheck)) || (funcCheck == null && o.funcCheck == null));
                return eq;

            }
            /// <summary>
            /// The four enum wrappers get new instances through Clone, so editing the clone's
            /// wrappers does not touch this object; null wrappers stay null through ?.
            /// </summary>
            public AxTD_SLSSettings Clone()
            {
                var clone = new AxTD_SLSSettings(yDeflectionAllowed, yDeflection, zDeflectionAllowed, zDeflection,
                    deflectionMethod?.Clone(), yPreCamberAllowed, yPreCamber, zPreCamberAllowed, zPreCamber, xMax, quadPreCamberCurve, lengthMethod?.Clone(), yLength, zLength,
                    creepMode?.Clone(), customCreep, checkFinalDeformation, checkInstantaneousDeformation, y_inst, z_inst, slsEnhancedFinalCalcMode, funcCheck?.Clone(), rho);
                return clone;
            }
            /// <summary>
            /// Builds a multi-line summary that lists only what is active; with both deformation
            /// checks off and both axes off, only x_max-related lines can still appear, which also
            /// need pre-camber on an axis.
            /// </summary>
            public override string ToString()
            {
                StringBuilder desc = new StringBuilder();
                if (checkFinalDeformation)
                {
                    desc.Append("Check final deformation. \n");
                    if (slsEnhancedFinalCalcMode) desc.Append("Creep: enhanced method \n");
                    else desc.Append("Creep: conservative method \n");
                }
                if (checkInstantaneousDeformation) desc.Append("Check instantaneous deformation. \n");
                if (checkFinalDeformation || checkInstantaneousDeformation)
                {
                    // lengthMethod is dereferenced whenever either check is on, so it must not be
                    // null in that case. No case matches an unlisted value, which then adds
                    // nothing.
                    switch (this.lengthMethod.t)
                    {
                        case ESteelSLSLMethod.slsLDesignMember:
                            desc.Append("L = Design member length \n");
                            break;
                        case ESteelSLSLMethod.slsLCustom:
                            desc.Append("Custom length: \n");
                            // Custom lengths are printed only for axes whose deflection limit is
                            // enabled.
                            if (yDeflectionAllowed) desc.Append(string.Format("Ly = {0} m \n", yLength));
                            if (zDeflectionAllowed) desc.Append(string.Format("Lz = {0} m \n", zLength));
                            break;
                        case ESteelSLSLMethod.slsLDynamic:
                            desc.Append("L = Based on conn. members and supports \n");
                            break;

                    }
                }
                if (yDeflectionAllowed)
                {
                    if (checkFinalDeformation)
                    {
                        // Example: yDeflectionAllowed and checkFinalDeformation on with
                        // yDeflection 400 and pre-camber 0.01 allowed gives "Final: Ly / 400 ,
                        // w_cy = 0.01 m".
                        desc.Append(string.Format("Final: Ly / {0} ", yDeflection));
                        if (yPreCamberAllowed) desc.Append(string.Format(", w_cy = {0} m ", yPreCamber));
                        desc.AppendLine();
                    }
                    // The instantaneous limit is shown under the same axis flag as the final one,
                    // but only needs checkInstantaneousDeformation.
                    if (checkInstantaneousDeformation) desc.Append(string.Format("Insta: Ly / {0} \n", y_inst));
                }
                if (zDeflectionAllowed)
                {
                    if (checkFinalDeformation)
                    {
                        desc.Append(string.Format("Final: Lz / {0} ", zDeflection));
                        if (zPreCamberAllowed) desc.Append(string.Format(", w_cz = {0} m ", zPreCamber));
                        desc.AppendLine();
                    }
                    if (checkInstantaneousDeformation) desc.Append(string.Format("Insta: Lz / {0} \n", z_inst));
                }
                // x_max is shown only when some axis has both its deflection limit and its
                // pre-camber enabled.
                if ((yDeflectionAllowed && yPreCamberAllowed) || (zDeflectionAllowed && zPreCamberAllowed)) desc.Append(string.Format("x_max: {0} \n", xMax));
                // Formats deflectionMethod through its own ToString.
                if (yDeflectionAllowed || zDeflectionAllowed) desc.Append(string.Format("Defl.method: {0} \n", deflectionMethod));
                // The curve shape is printed only when pre-camber is active on some axis and the
                // deflection method is not the zero value of ESteelSLSEMethod; deflectionMethod
                // must then be non-null.
                if (((yDeflectionAllowed && yPreCamberAllowed) || (zDeflectionAllowed && zPreCamberAllowed)) && deflectionMethod.t != default(ESteelSLSEMethod))
                {
                    if (quadPreCamberCurve) desc.Append("Curve: Quadratic \n");
                    else desc.Append("Curve: Linear \n");
                }
                return desc.ToString();
            }
        }

        /// <summary>
        /// Ultimate limit state settings for timber design: glulam layer thickness, grain
        /// direction, buckling factors, the load position for lateral-torsional buckling, and
        /// whether members are assembled across connections.
        /// </summary>
        public class AxTD_ULSSettings
        {
            public double layerThickness;
            public ENUM_TimberGrain grainDirection;
            /// <summary>
            /// These initializers are always overwritten by the only constructor, so the values
            /// passed in decide them.
            /// </summary>
            public bool considerFlBuckling = true;
            public bool considerLTBuckling = true;
            public double ky;
            public double kz;
            public double klt;
            public ENUM_TimberLoadPositionType loadPosition;
            public bool assembleMembers;
            public AxTD_ULSSettings(double layerThickness, ENUM_TimberGrain grainDirection, bool considerFlBuckling, double ky, double kz, bool considerLTBuckling, double klt, ENUM_TimberLoadPositionType loadPosition, bool assembleMembers)
            {
                this.layerThickness = layerThickness;
                this.grainDirection = grainDirection;
                this.considerFlBuckling = considerFlBuckling;
                this.ky = ky;
                this.kz = kz;
                this.considerLTBuckling = considerLTBuckling;
                this.klt = klt;
                this.loadPosition = loadPosition;
                this.assembleMembers = assembleMembers;
            }
            /// <summary>
            /// Both buckling checks on and members assembled, with zero factors and thickness; the
            /// instance is shared, so its fields should not be modified.
            /// </summary>
            public static AxTD_ULSSettings Default { get; } = new AxTD_ULSSettings(0, ENUM_TimberGrain.Default, true, 0, 0, true, 0, ENUM_TimberLoadPositionType.Default, true);

            // GetHashCode
            public override int GetHashCode() { return (int)this.ky; }
            // Equals    
            public override bool Equals(object obj)
            {
                if (obj == null || this.GetType() != obj.GetType()) return false;
                AxTD_ULSSettings o = (AxTD_ULSSettings)obj;
                bool eq = true;
                // Null-aware comparison as in the serviceability settings: both null counts as
                // equal.
                eq = eq && ((grainDirection != null && o.grainDirection != null && grainDirection.Equals(o.grainDirection)) || (grainDirection == null && o.grainDirection == null));
                eq = eq && ((loadPosition != null && o.loadPosition != null && loadPosition.Equals(o.loadPosition)) || (loadPosition == null && o.loadPosition == null));
                eq = eq && assembleMembers == o.assembleMembers && layerThickness == o.layerThickness && ky == o.ky && kz == o.kz && klt == o.klt;
                eq = eq && considerFlBuckling == o.considerFlBuckling && considerLTBuckling == o.considerLTBuckling;
                return eq;
            }
            public AxTD_ULSSettings Clone()
            {
                // The two enum wrappers are cloned, and nulls stay null.
                var clone = new AxTD_ULSSettings(layerThickness, grainDirection?.Clone(), considerFlBuckling, ky, kz, considerLTBuckling, klt, loadPosition?.Clone(), assembleMembers);
                return clone;
            }
            /// <summary>
            /// Thickness and grain direction are always printed; buckling lines appear only for
            /// enabled checks.
            /// </summary>
            public override string ToString()
            {
                StringBuilder desc = new StringBuilder();
                desc.Append(string.Format("Layer thickness (Glulam only): {0} \n", layerThickness));
                desc.Append(string.Format("Grain direction (tapered members only): {0} \n", grainDirection));
                // Example: ky 0.7 and kz 1.0 with flexural buckling on gives "Kyy: 0.7, Kzz: 1 ".
                if (considerFlBuckling) desc.Append(string.Format("Kyy: {0}, Kzz: {1} \n", ky, kz));
                if (considerLTBuckling)
                {
                    desc.Append(string.Format("K_LT: {0} \n", klt));
                    desc.Append(string.Format("Load position: {0} \n", loadPosition));
                }
                // assembleMembers true prints "Do not break members", false prints "Break
                // members".
                if (assembleMembers) desc.Append("Do not break members at connections and supports. \n");
                else desc.Append("Break members at connections and supports. \n");

                return desc.ToString();

            }
        }

        /// <summary>
        /// Buckling factors for the fire design check: ky and kz for flexural buckling about the
        /// two axes and klt for lateral-torsional buckling.
        /// </summary>
        public class AxTDFireSettings
        {

            public double ky;
            public double kz;
            public double klt;
            public AxTDFireSettings(double ky, double kz, double klt)
            {
                this.ky = ky;
                this.kz = kz;
                this.klt = klt;
            }
            /// <summary>
            /// All three factors zero; one shared instance.
            /// </summary>
            static public AxTDFireSettings Default { get; } = new AxTDFireSettings(0, 0, 0);

            // GetHashCode
            public override int GetHashCode() { return (int)this.ky; }
            // Equals    
            public override bool Equals(object obj)
            {
                if (obj == null || this.GetType() != obj.GetType()) return false;
                AxTDFireSettings o = (AxTDFireSettings)obj;
                bool eq = true;
                // Exact double comparison of all three factors.
                eq = eq && ky == o.ky && kz == o.kz && klt == o.klt;
                return eq;
            }
            public AxTDFireSettings Clone()
            {
                var clone = new AxTDFireSettings(ky, kz, klt);
                return clone;
            }
            public override string ToString()
            {
                // Both buckling blocks are always printed, whatever the factor values.
                StringBuilder desc = new StringBuilder();
                desc.Append(string.Format("Flex. buckling (fire) \n  Kyy: {0}, Kzz: {1} \n", ky, kz));
                desc.Append(string.Format("Lat-tors. buckling (fire) \n  K_LT: {0} \n", klt));

                return desc.ToString();
            }
        }


        #endregion

        #endregion

        #endregion


        // see GHAxXXType
        #region GHAx

        // GHAxAnalysisType 
        public class ENUM_AnalysisType
        {
            /// <summary>
            /// Each wrapper below follows the same pattern: one enum field t, value equality on t,
            /// a hash of t's numeric value and a Clone that returns a new wrapper around the same
            /// value.
            /// </summary>
            public EAnalysisType t;
            /// <summary>
            /// The int constructor casts without a range check, so a number with no named member is
            /// stored as is.
            /// </summary>
            public ENUM_AnalysisType(int t = 0) { this.t = (EAnalysisType)t; }
            public ENUM_AnalysisType(EAnalysisType t) { this.t = t; }
            public static ENUM_AnalysisType Default { get; } = new ENUM_AnalysisType(EAnalysisType.EAT_LinearStatic);

            // GetHashCode
            public override int GetHashCode() { return (int)this.t; }
            // Equals    
            public override bool Equals(object obj)
            {
                if (obj == null || this.GetType() != obj.GetType()) return false;
                ENUM_AnalysisType o = (ENUM_AnalysisType)obj;
                return t == o.t;
            }
            public ENUM_AnalysisType Clone() { return new ENUM_AnalysisType(this.t); }
            /// <summary>
            /// GetWordWithoutPrefix gives the member name without its prefix; a result of "None" is
            /// shown as "All".
            /// </summary>
            public override string ToString() { string word = CamelCaseStringTools.GetWordWithoutPrefix(t); return word == "None" ? "All" : word; }
        }

        // GHAxDisplay 
        public class ENUM_Display
        {
            public EDisplay t;
            /// <summary>
            /// Called with no argument, this stores the member with value 0.
            /// </summary>
            public ENUM_Display(int t = 0) { this.t = (EDisplay)t; }
            public ENUM_Display(EDisplay t) { this.t = t; }
            public static ENUM_Display Default { get; } = new ENUM_Display(EDisplay.displayNodal);

            // GetHashCode
            public override int GetHashCode() { return (int)this.t; }
            // Equals    
            public override bool Equals(object obj)
            {
                if (obj == null || this.GetType() != obj.GetType()) return false;
                ENUM_Display o = (ENUM_Display)obj;
                return t == o.t;
            }
            public ENUM_Display Clone() { return new ENUM_Display(this.t); }
            public override string ToString() { return CamelCaseStringTools.GetWordWithoutPrefix(t); }
        }

        // GHAxDisplayMode
        public class ENUM_DisplayMode
        {
            public EDisplayMode t;
            public ENUM_DisplayMode(int t = 0) { this.t = (EDisplayMode)t; }
            /// <summary>
            /// Called with no argument, it stores value 0, which need not match Default.
            /// </summary>
            public ENUM_DisplayMode(EDisplayMode t) { this.t = t; }
            public static ENUM_DisplayMode Default { get; } = new ENUM_DisplayMode(EDisplayMode.displayModeLocalIso);
            // GetHashCode
            public override int GetHashCode() { return (int)this.t; }
            // Equals    
            public override bool Equals(object obj)
            {
                if (obj == null || this.GetType() != obj.GetType()) return false;
                ENUM_DisplayMode o = (ENUM_DisplayMode)obj;
                return t == o.t;
            }
            public ENUM_DisplayMode Clone() { return new ENUM_DisplayMode(this.t); }
            public override string ToString() { return CamelCaseStringTools.GetWordWithoutPrefix(t); }
        }

        // GHAxDisplayedEnvelops
        public class ENUM_DisplayedEnvelopes
        {
            public EDisplayedEnvelopes t;
            /// <summary>
            /// The parameterless form stores value 2, unlike most wrappers here that start from 0.
            /// </summary>
            public ENUM_DisplayedEnvelopes(int t = 2) { this.t = (EDisplayedEnvelopes)t; }
            public ENUM_DisplayedEnvelopes(EDisplayedEnvelopes t) { this.t = t; }
            public static ENUM_DisplayedEnvelopes Default { get; } = new ENUM_DisplayedEnvelopes(EDisplayedEnvelopes.displayedEnvMax);

            // GetHashCode
            public override int GetHashCode() { return (int)this.t; }
            // Equals    
            public override bool Equals(object obj)
            {
                if (obj == null || this.GetType() != obj.GetType()) return false;
                ENUM_DisplayedEnvelopes o = (ENUM_DisplayedEnvelopes)obj;
                return t == o.t;
            }
            public ENUM_DisplayedEnvelopes Clone() { return new ENUM_DisplayedEnvelopes(this.t); }
            public override string ToString() { return CamelCaseStringTools.GetWordWithoutPrefix(t); }
        }

        // GHAxColorLegendType
        public class ENUM_ColorLegendType 
        {
            public EColorLegendType t;
            /// <summary>
            /// The parameterless form stores value 1.
            /// </summary>
            public ENUM_ColorLegendType(int t = 1) { this.t = (EColorLegendType)t; }
            public ENUM_ColorLegendType(EColorLegendType t) { this.t = t; }
            public static ENUM_ColorLegendType Default { get; } = new ENUM_ColorLegendType(EColorLegendType.ELSmoothLegend);

            // GetHashCode
            public override int GetHashCode() { return (int)this.t; }
            // Equals    
            public override bool Equals(object obj)
            {
                if (obj == null || this.GetType() != obj.GetType()) return false;
                ENUM_ColorLegendType o = (ENUM_ColorLegendType)obj;
                return t == o.t;
            }
            public ENUM_ColorLegendType Clone() { return new ENUM_ColorLegendType(this.t); }
            /// <summary>
            /// Unlike its siblings, this passes the enum name as text together with the number 4 to
            /// the string overload of GetWordWithoutPrefix.
            /// </summary>
            public override string ToString() { return CamelCaseStringTools.GetWordWithoutPrefix(t.ToString(), 4); }
        }


        // GHAxLinkForcePosition
        public class ENUM_LinkForcePosition
        {
            public GHAxLinkForcePosition t;
            /// <summary>
            /// Wraps a local enum of this project, GHAxLinkForcePosition, rather than an AxisVM
            /// type.
            /// </summary>
            public ENUM_LinkForcePosition(int t = 0) { this.t = (GHAxLinkForcePosition)t; }
            public ENUM_LinkForcePosition(GHAxLinkForcePosition t) { this.t = t; }
            public static ENUM_LinkForcePosition Default { get; } = new ENUM_LinkForcePosition(GHAxLinkForcePosition.lfpStart);

            // GetHashCode
            public override int GetHashCode() { return (int)this.t; }
            // Equals    
            public override bool Equals(object obj)
            {
                if (obj == null || this.GetType() != obj.GetType()) return false;
                ENUM_LinkForcePosition o = (ENUM_LinkForcePosition)obj;
                return t == o.t;
            }
            public ENUM_LinkForcePosition Clone() { return new ENUM_LinkForcePosition(this.t); }
            public override string ToString() { return CamelCaseStringTools.GetWordWithoutPrefix(t); }

        }

        // GHAxTimberType
        public class ENUM_TimberType
        {
            public ETimberType t;
            /// <summary>
            /// The parameterless form stores value 1 while Default holds value 0, so the two do not
            /// compare equal.
            /// </summary>
            public ENUM_TimberType(int t = 1) { this.t = (ETimberType)t; }
            public ENUM_TimberType(ETimberType t) { this.t = t; }
            /// <summary>
            /// default(ETimberType) is whichever member has value 0.
            /// </summary>
            public static ENUM_TimberType Default { get; } = new ENUM_TimberType(default(ETimberType));

            // GetHashCode
            public override int GetHashCode() { return (int)this.t; }
            // Equals    
            public override bool Equals(object obj)
            {
                if (obj == null || this.GetType() != obj.GetType()) return false;
                ENUM_TimberType o = (ENUM_TimberType)obj;
                return t == o.t;
            }
            public ENUM_TimberType Clone() { return new ENUM_TimberType(this.t); }
            public override string ToString() { return CamelCaseStringTools.GetWordWithoutPrefix(t); }
        }

        // GHAxSurfaceVertexType
        public class ENUM_SurfaceVertexType
        {
            public ESurfaceVertexType t;
            /// <summary>
            /// Called with no argument, it stores value 0.
            /// </summary>
            public ENUM_SurfaceVertexType(int t = 0) { this.t = (ESurfaceVertexType)t; }
            public ENUM_SurfaceVertexType(ESurfaceVertexType t) { this.t = t; }
            public static ENUM_SurfaceVertexType Default { get; } = new ENUM_SurfaceVertexType(ESurfaceVertexType.svContourPoint);

            // GetHashCode
            public override int GetHashCode() { return (int)this.t; }
            // Equals    
            public override bool Equals(object obj)
            {
                if (obj == null || this.GetType() != obj.GetType()) return false;
                ENUM_SurfaceVertexType o = (ENUM_SurfaceVertexType)obj;
                return t == o.t;
            }
            public ENUM_SurfaceVertexType Clone() { return new ENUM_SurfaceVertexType(this.t); }
            public override string ToString() { return CamelCaseStringTools.GetWordWithoutPrefix(this.t); }
        }

        // GHAxSurfaceStressPosition
        public class ENUM_SurfaceStressPosition
        {
            public ESurfaceStressPosition t;
            public ENUM_SurfaceStressPosition(int t = 0) { this.t = (ESurfaceStressPosition)t; }
            public ENUM_SurfaceStressPosition(ESurfaceStressPosition t) { this.t = t; }
            /// <summary>
            /// Default is ssBottom, set explicitly instead of through the parameterless
            /// constructor.
            /// </summary>
            public static ENUM_SurfaceStressPosition Default { get; } = new ENUM_SurfaceStressPosition(ESurfaceStressPosition.ssBottom);

            // GetHashCode
            public override int GetHashCode() { return (int)this.t; }
            // Equals    
            public override bool Equals(object obj)
            {
                if (obj == null || this.GetType() != obj.GetType()) return false;
                ENUM_SurfaceStressPosition o = (ENUM_SurfaceStressPosition)obj;
                return t == o.t;
            }
            public ENUM_SurfaceStressPosition Clone() { return new ENUM_SurfaceStressPosition(this.t); }
            public override string ToString() { return CamelCaseStringTools.GetWordWithoutPrefix(t); }
        }

        // GHAxSelectItemType
        public class ENUM_SelectItemType
        {
            public GHAxSelectItemType t;
            /// <summary>
            /// Called with no argument, it stores value 0, while Default names sitNone explicitly.
            /// </summary>
            public ENUM_SelectItemType(int t = 0) { this.t = (GHAxSelectItemType)t; }
            public ENUM_SelectItemType(GHAxSelectItemType t) { this.t = t; }
            public static ENUM_SelectItemType Default { get; } = new ENUM_SelectItemType(GHAxSelectItemType.sitNone);

            // GetHashCode
            public override int GetHashCode() { return (int)this.t; }
            // Equals    
            public override bool Equals(object obj)
            {
                if (obj == null || this.GetType() != obj.GetType()) return false;
                ENUM_SelectItemType o = (ENUM_SelectItemType)obj;
                return t == o.t;
            }
            public ENUM_SelectItemType Clone() { return new ENUM_SelectItemType(this.t); }
            public override string ToString() { return CamelCaseStringTools.GetWordWithoutPrefix(t); }
        }

        // GHAxResultTypeGet
        public class ENUM_ResultTypeGet
        {
            public GHAxResultTypesGet t;
            /// <summary>
            /// Called with no argument, it stores value 0.
            /// </summary>
            public ENUM_ResultTypeGet(int t = 0) { this.t = (GHAxResultTypesGet)t; }
            public ENUM_ResultTypeGet(GHAxResultTypesGet t) { this.t = t; }
            public static ENUM_ResultTypeGet Default { get; } = new ENUM_ResultTypeGet(GHAxResultTypesGet.rieNodeDisplacement);

            /// <summary>
            /// Maps a result type to the kind of item it is read from; it holds one pairing, so
            /// indexing it with any other result type throws KeyNotFoundException. The dictionary
            /// is public and shared by all instances.
            /// </summary>
            public static Dictionary<Enum,Enum> ItemTypeOfResultType = new Dictionary<Enum,Enum>{
                {GHAxResultTypesGet.rieNodeDisplacement, GHAxItemType.itNode},
            };
            // GetHashCode
            public override int GetHashCode() { return (int)this.t; }
            // Equals    
            public override bool Equals(object obj)
            {
                if (obj == null || this.GetType() != obj.GetType()) return false;
                ENUM_ResultTypeGet o = (ENUM_ResultTypeGet)obj;
                return t == o.t;
            }
            public ENUM_ResultTypeGet Clone() { return new ENUM_ResultTypeGet(this.t); }
            /// <summary>
            /// Name without prefix, as in the other wrappers.
            /// </summary>
            public override string ToString() { return CamelCaseStringTools.GetWordWithoutPrefix(t); }
        }
        // GHAxResultTypeDisplay
        public partial class ENUM_ResultTypeDisplay
        {
            /// <summary>
            /// The class is partial; only the field, constructors and Default are declared here.
            /// </summary>
            public GHAxResultTypesDisplay t;
            /// <summary>
            /// Called with no argument, it stores value 0.
            /// </summary>
            public ENUM_ResultTypeDisplay(int t = 0) { this.t = (GHAxResultTypesDisplay)t; }
            public ENUM_ResultTypeDisplay(GHAxResultTypesDisplay t) { this.t = t; }
            public static ENUM_ResultTypeDisplay Default { get; } = new ENUM_ResultTypeDisplay(GHAxResultTypesDisplay.rtNodeDisplacement);
        }


        #endregion

    }
}
