/*
 * Describes one result case to read from an analysis model: the analysis settings it came from,
 * its result case ID, and the load case, combination or envelope it maps to. FillLCID and
 * FillLevelOrModeShapeCount query the model's results. Between them they fill lcOrEnvID,
 * lcOrEnvUID, the case or combination name and levelShapeOrTimeCount. GetResultCaseType,
 * GetSimpleResultCaseName and ToString then classify and label the case from those fields, so for
 * model-derived cases the fill methods run first. GetAnalysisType derives the analysis type from
 * the settings, and its answer depends on whether a level/shape count is known yet.
 */
using Grasshopper.Kernel.Data;
using System;
using System.CodeDom.Compiler;
using System.Text;

namespace GrassHopperToAxisVM
{
    public partial class Structs
    {
        public class AxResultCase
        {
            public static AxResultCase Default { get; }
            public AxAnalysisSettings axAnalysisSettings = null;
            /// <summary>
            /// -1 until set; passed to the model's result queries in FillLCID and
            /// FillLevelOrModeShapeCount.
            /// </summary>
            public int resultCaseID = -1;
            public ENUM_ResultType resultCaseType = null;
            public string loadCaseName = "";
            public string loadCombName = "";
            public string envelopeName = "";
            /// <summary>
            /// Load case or combination ID filled by FillLCID; 0 is kept for the nodal-mass case,
            /// which GetResultCaseType still accepts as a load case.
            /// </summary>
            public int lcOrEnvID = -1;
            public int lcOrEnvUID = -1;
            /// <summary>
            /// -1 until FillLevelOrModeShapeCount runs; GetAnalysisType treats any value of 0 or
            /// less as no count known yet.
            /// </summary>
            public int levelShapeOrTimeCount = -1;
            /// <summary>
            /// Selected level, mode shape or time step; ToString prints it only when it is above 0
            /// and a count is set.
            /// </summary>
            public int levelShapeOrTime = -1;
            public bool isCritical = false;
            public bool isSteelDesign = false;
            public bool isTimberDesign = false;
            public ENUM_MinMaxType minMaxType = new ENUM_MinMaxType(AxisVM.EMinMaxType.MMT_Maximum);
            public ENUM_CombinationType combType = new ENUM_CombinationType(AxisVM.ECombinationType.CT_Extreme);
            /// <summary>
            /// Adds minMaxType and combType to the envelope and critical lines of ToString; it is
            /// not a constructor argument and not compared in Equals, so Clone copies it
            /// separately.
            /// </summary>
            public bool minMaxAndCombToString = false;
            /// <summary>
            /// Extra component label printed under envelope and critical lines in ToString; like
            /// minMaxAndCombToString, it is left out of the constructor and Equals.
            /// </summary>
            public string displayResultComponent = "";

            /// <summary>
            /// Every other field keeps its default: IDs and counts -1, empty names, maximum min/max
            /// type and extreme combination type.
            /// </summary>
            public AxResultCase(AxAnalysisSettings axAnalysisSettings)
            {
                this.axAnalysisSettings = axAnalysisSettings;
            }

            public AxResultCase(AxAnalysisSettings axAnalysisSettings, int resultCaseID, string loadCaseName, string loadCombName, string envelopeName,
                int lcOrEnvID, int lcOrEnvUID, int levelShapeOrTimeCount, int levelShapeOrTime, bool isCritical, bool isSteelDesign, bool isTimberDesign,
                ENUM_MinMaxType minMaxType, ENUM_CombinationType combType)
            {
                this.axAnalysisSettings = axAnalysisSettings;
                this.resultCaseID = resultCaseID;
                this.loadCaseName = loadCaseName;
                this.loadCombName = loadCombName;
                this.envelopeName = envelopeName;
                this.lcOrEnvID = lcOrEnvID;
                this.lcOrEnvUID = lcOrEnvUID;
                this.levelShapeOrTimeCount = levelShapeOrTimeCount;
                this.levelShapeOrTime = levelShapeOrTime;
                this.isCritical = isCritical;
                this.isSteelDesign = isSteelDesign;
                this.isTimberDesign = isTimberDesign;
                this.minMaxType = minMaxType;
                this.combType = combType;
            }

            static AxResultCase()
            {
                Default = new AxResultCase(AxAnalysisSettings.Default, -1, "", "", "", -1, -1, -1, -1, false, false, false, ENUM_MinMaxType.Default, ENUM_CombinationType.Default);
            }

            public ENUM_ResultType GetResultCaseType()
            {
                // Checks run in this order and the first match wins. A load case accepts lcOrEnvID
                // 0, the nodal-mass case from FillLCID, while combinations and envelopes need an
                // ID above 0. Example: loadCaseName 'Nodal masses' with lcOrEnvID 0 gives
                // rtLoadCase, but a loadCombName with lcOrEnvID 0 falls through to the isCritical
                // check and otherwise to null.
                if (loadCaseName != null && !loadCaseName.Equals("") && lcOrEnvID >= 0) return new ENUM_ResultType(AxisVM.EResultType.rtLoadCase);
                if (loadCombName != null && !loadCombName.Equals("") && lcOrEnvID > 0) return new ENUM_ResultType(AxisVM.EResultType.rtLoadCombination);
                if (envelopeName != null && !envelopeName.Equals("") && lcOrEnvID > 0) return new ENUM_ResultType(AxisVM.EResultType.rtEnvelope);
                if (isCritical) return new ENUM_ResultType(AxisVM.EResultType.rtCritical);
                return null;
            }

            /// <summary>
            /// Returns the name of the load case, load combination or envelope. If load analysis, it returns min or max values only.
            /// </summary>
            /// <returns></returns>
            public string GetSimpleResultCaseName()
            {
                string resultInfo = "";
                // Envelope labels append the min/max word, and critical labels append both the
                // combination and min/max words, as produced by
                // CamelCaseStringTools.GetWordWithoutPrefix.
                switch (GetResultCaseType().t)
                {
                    case AxisVM.EResultType.rtLoadCase:
                        resultInfo = "LC: '" + loadCaseName + "'";
                        break;

                    case AxisVM.EResultType.rtLoadCombination:
                        resultInfo = "LComb: '" + loadCombName + "'";
                        break;

                    case AxisVM.EResultType.rtEnvelope:
                        resultInfo = "Envelope (" + envelopeName + "), " + CamelCaseStringTools.GetWordWithoutPrefix(minMaxType);
                        break;

                    case AxisVM.EResultType.rtCritical:
                        resultInfo = "Critical combination, " + CamelCaseStringTools.GetWordWithoutPrefix(combType) + ", " + CamelCaseStringTools.GetWordWithoutPrefix(minMaxType);
                        break;
                }

                return resultInfo;
            }

            public ENUM_AnalysisType GetAnalysisType()
            {
                // For a seismic assembly whose count is not yet known (levelShapeOrTimeCount <= 0,
                // including the default -1), the settings are asked with useDefaultAsLinear true;
                // every other case passes false.
                bool useDefaultAsLinear = axAnalysisSettings.Type == GHAxAnalysisType.seismicAssy && !(levelShapeOrTimeCount > 0);
                ENUM_AnalysisType axAnalysType = axAnalysisSettings.GetAnalysisType(useDefaultAsLinear);
                return axAnalysType;
            }

            /// <summary>
            /// Fills the LoadCase ID (lcOrEnvID) according to the analysis type from which the results are taken.
            /// The returned int is the lcOrEnvID, or -1 if an error has occured.
            /// </summary>
            /// <param name="axModel"></param>
            /// <returns></returns>
            public int FillLCID(AxisVM.IAxisVMModel axModel)
            {
                // Returns 0 at once, without querying the model or changing any field.
                if (axAnalysisSettings.Type == GHAxAnalysisType.seismic)
                {
                    //Seismic results shouldn't be requested in LC format
                    return 0;
                }

                AxisVM.IAxisVMLoadCases axLCs = axModel.LoadCases;
                AxisVM.IAxisVMLoadCombinations axCombos = axModel.LoadCombinations;
                AxisVM.IAxisVMResults axResults = axModel.Results;
                AxisVM.EAnalysisType axAnalysType = GetAnalysisType().t;

                bool isCrossCheck = false;
                // Only vibration results can be the cross-check case, which holds when neither
                // second-order nor loads-to-masses is on. A seismic assembly supplies its nested
                // vibrationSettings; otherwise axAnalysisSettings must itself be an
                // AxVibrationSettings for the cast to succeed.
                if (axAnalysType.Equals(AxisVM.EAnalysisType.EAT_Vibration))
                {
                    bool vibrSetting_secondOrder = axAnalysisSettings.Type == GHAxAnalysisType.seismicAssy
                                ? ((AxSeismicAssy)axAnalysisSettings).vibrationSettings.secondOrder
                                : ((AxVibrationSettings)axAnalysisSettings).secondOrder;
                    bool vibrSettings_loadsToMasses = axAnalysisSettings.Type == GHAxAnalysisType.seismicAssy
                                ? ((AxSeismicAssy)axAnalysisSettings).vibrationSettings.loadsToMasses
                                : ((AxVibrationSettings)axAnalysisSettings).loadsToMasses;
                    isCrossCheck = !vibrSetting_secondOrder && !vibrSettings_loadsToMasses;
                }

                // The model returns the load case ID and an error code; the ID picks which branch
                // below fills the fields.
                int lcID = axResults.get_LoadCaseId(axAnalysType, resultCaseID, out int errorCode);

                if (lcID > 0)
                {
                    //It's a normal load case
                    this.lcOrEnvID = lcID;
                    this.lcOrEnvUID = axLCs.get_UID(lcID);
                    this.loadCaseName = axLCs.get_Name(lcID);
                }
                else if (lcID == 0 & isCrossCheck)
                {
                    //No load case, just nodal mass.
                    this.lcOrEnvID = lcID;
                    // With lcID 0 the UID is still read for ID 0, and the name is fixed to 'Nodal
                    // masses'.
                    this.lcOrEnvUID = axLCs.get_UID(lcID);
                    this.loadCaseName = "Nodal masses";
                }
                else if (lcID == -100003)
                {
                    //Not a basic load case, check if it is a load combination.
                    lcID = axResults.get_LoadCombinationId(axAnalysType, resultCaseID);
                    // The second lookup treats the result case as a load combination; a
                    // non-positive answer leaves the fields unchanged and is returned as it is.
                    if (lcID > 0)
                    {
                        this.lcOrEnvID = lcID;
                        this.lcOrEnvUID = axCombos.get_UID(lcID);
                        this.loadCombName = axCombos.get_Name(lcID);
                    }  //else, script writer should handle it as an error.
                }
                else
                {
                    //Something is wrong
                    return errorCode > 0 ? lcID : errorCode;
                }
                // Returns the load case or combination ID just stored. The fallback branch returns
                // errorCode when it is 0 or negative, and otherwise the raw lcID. Example: lcID -7
                // with errorCode -2 returns -2, and with errorCode 3 it returns -7.
                return lcID;
            }

            /// <summary>
            /// Sets the 'levelShapeOrTimeCount' of the result case. Depending on the analysis type, it calls for the level/mode shape/time step count needed.
            /// </summary>
            /// <param name="axModel"></param>
            /// <returns></returns>
            public int FillLevelOrModeShapeCount(AxisVM.IAxisVMModel axModel)
            {
                // A seismic assembly is always queried with GetAnalysisType(false), because
                // GetAnalysisType() would pass true while the count is still -1 or 0, which is the
                // value this method is about to fill.
                AxisVM.EAnalysisType axAnalysType = axAnalysisSettings.Type == GHAxAnalysisType.seismicAssy
                    ? axAnalysisSettings.GetAnalysisType(false).t : GetAnalysisType().t;

                AxisVM.IAxisVMResults axResults = axModel.Results;
                int lvlShapeTimeCount = 0;

                // Only nonlinear, vibration (first and second order), buckling, modal pushover and
                // pushover analyses have a count; every other type stores 0.
                switch (axAnalysType)
                {
                    case AxisVM.EAnalysisType.EAT_NonLinear:
                        // Non-linear results report load levels; the modal, buckling and pushover
                        // types below report mode shapes through one call that receives the actual
                        // analysis type.
                        lvlShapeTimeCount = axResults.get_LoadLevelCount(AxisVM.EAnalysisType.EAT_NonLinear, resultCaseID);
                        break;

                    case AxisVM.EAnalysisType.EAT_Vibration:
                    case AxisVM.EAnalysisType.VIBRATION_2ND_ORDER:
                    case AxisVM.EAnalysisType.EAT_BUCKLING_ANALYSIS:
                    case AxisVM.EAnalysisType.EAT_ModalPush:
                    case AxisVM.EAnalysisType.EAT_PushOver:
                        lvlShapeTimeCount = axResults.get_ModeShapeCount(axAnalysType, resultCaseID);
                        break;
                }
                // Stores the count and returns it; analysis types outside the switch store 0,
                // which ToString prints as no count.
                return this.levelShapeOrTimeCount = lvlShapeTimeCount;
            }

            public override int GetHashCode()
            {
                // lcOrEnvUID is compared in Equals as well, so equal result cases hash alike.
                return lcOrEnvUID; //Second solution for FindIndex Param2 delegate method (in AxResultDisplacementStorage :: FilterResultStorageByResultCase)
            }


            public override bool Equals(object obj)
            {
                if (obj == null || !GetType().Equals(obj.GetType()))
                {
                    return false;
                }
                else
                {
                    AxResultCase axResultCase = (AxResultCase)obj;
                    bool eq = true;

                    // Reference fields are equal when both are null, or both are non-null and
                    // equal. resultCaseType, minMaxAndCombToString and displayResultComponent are
                    // not compared.
                    eq = eq && ((axAnalysisSettings != null && axResultCase.axAnalysisSettings != null && axAnalysisSettings.Equals(axResultCase.axAnalysisSettings)) || (axAnalysisSettings == null && axResultCase.axAnalysisSettings == null));
                    eq = eq && ((loadCaseName != null && axResultCase.loadCaseName != null && loadCaseName.Equals(axResultCase.loadCaseName)) || (loadCaseName == null && axResultCase.loadCaseName == null));
                    eq = eq && ((loadCombName != null && axResultCase.loadCombName != null && loadCombName.Equals(axResultCase.loadCombName)) || (loadCombName == null && axResultCase.loadCombName == null));
                    eq = eq && ((envelopeName != null && axResultCase.envelopeName != null && envelopeName.Equals(axResultCase.envelopeName)) || (envelopeName == null && axResultCase.envelopeName == null));
                    eq = eq && ((minMaxType != null && axResultCase.minMaxType != null && minMaxType.Equals(axResultCase.minMaxType)) || (minMaxType == null && axResultCase.minMaxType == null));
                    eq = eq && ((combType != null && axResultCase.combType != null && combType.Equals(axResultCase.combType)) || (combType == null && axResultCase.combType == null));

                    eq = eq && resultCaseID.Equals(axResultCase.resultCaseID) && lcOrEnvID.Equals(axResultCase.lcOrEnvID) && levelShapeOrTimeCount.Equals(axResultCase.levelShapeOrTimeCount);
                    eq = eq && lcOrEnvUID.Equals(axResultCase.lcOrEnvUID) && levelShapeOrTime.Equals(axResultCase.levelShapeOrTime) && isCritical.Equals(axResultCase.isCritical);
                    eq = eq && isSteelDesign.Equals(axResultCase.isSteelDesign) && isTimberDesign.Equals(axResultCase.isTimberDesign);

                    return eq;
                }
            }

            public AxResultCase Clone()
            {
                // The settings and the two enum wrappers are cloned with null propagation. The
                // three names go through string.Copy, which throws on null, so they must be
                // non-null here.
                AxResultCase clone = new AxResultCase(axAnalysisSettings?.Clone(), resultCaseID, string.Copy(loadCaseName), string.Copy(loadCombName),
                    string.Copy(envelopeName), lcOrEnvID, lcOrEnvUID, levelShapeOrTimeCount, levelShapeOrTime, isCritical,
                    isSteelDesign, isTimberDesign, minMaxType?.Clone(), combType?.Clone());

                // These two display fields are not constructor arguments and must be copied
                // explicitly.
                clone.minMaxAndCombToString = minMaxAndCombToString;
                clone.displayResultComponent = displayResultComponent;

                return clone;
            }

            public override string ToString()
            {

                StringBuilder str = new StringBuilder();
                ENUM_AnalysisType analysType = GetAnalysisType();
                string levelOrMode = "";
                // levelOrMode is the unit word printed after levelShapeOrTimeCount; linear static,
                // post-buckling and any type not listed leave it empty.
                switch (analysType.t)
                {
                    case AxisVM.EAnalysisType.EAT_LinearStatic:
                        break;

                    case AxisVM.EAnalysisType.EAT_NonLinear:
                        levelOrMode = "level";
                        break;

                    case AxisVM.EAnalysisType.EAT_Vibration:
                    case AxisVM.EAnalysisType.EAT_ModalPush:
                    case AxisVM.EAnalysisType.EAT_PushOver:
                        levelOrMode = "shape";
                        break;

                    case AxisVM.EAnalysisType.EAT_TimeHistory_Linear:
                        levelOrMode = "time";
                        break;

                    case AxisVM.EAnalysisType.EAT_TimeHistory_PostBuckling:
                        break;
                }


                string analysedWith = "";
                // The steel design flag wins over timber, and either one replaces the
                // analysis-type name as the line's prefix.
                if (isSteelDesign) analysedWith = "SteelDesign";
                else if (isTimberDesign) analysedWith = "TimberDesign";
                else analysedWith = analysType.ToString();

                str.Append(analysedWith).Append(" ");
                if (loadCaseName != null && !loadCaseName.Equals(""))
                {
                    // Example: resultCaseID 2, lcOrEnvID 5, name 'Dead', non-linear with count 3
                    // and selection 2 appends '[RC2] LC5: Dead (3 levels) \n  Selected level:
                    // 2\n'. A count of 1 drops the plural 's'.
                    str.Append("[RC").Append(resultCaseID).Append("] ").Append("LC").Append(lcOrEnvID).Append(": ").Append(loadCaseName);
                    if (levelShapeOrTimeCount > 0)
                    {
                        str.Append(string.Format(" ({0} {1}", levelShapeOrTimeCount, levelOrMode));
                        if (levelShapeOrTimeCount > 1) str.Append("s");
                        str.Append(") \n");
                        if (levelShapeOrTime > 0) str.Append(string.Format("  Selected {0}: {1}\n", levelOrMode, levelShapeOrTime));
                    }
                    else str.Append("\n");
                }

                if (loadCombName != null && !loadCombName.Equals(""))
                {
                    // Same layout as the load case line with an LComb prefix; if both names are
                    // set, both lines print.
                    str.Append("[RC").Append(resultCaseID).Append("] ").Append("LComb").Append(lcOrEnvID).Append(": ").Append(loadCombName);
                    if (levelShapeOrTimeCount > 0)
                    {
                        str.Append(string.Format(" ({0} {1}", levelShapeOrTimeCount, levelOrMode));
                        if (levelShapeOrTimeCount > 1) str.Append("s");
                        str.Append(") \n");
                        if (levelShapeOrTime > 0) str.Append(string.Format("  Selected {0}: {1}\n", levelOrMode, levelShapeOrTime));
                    }
                    else str.Append("\n");
                }

                // Envelope and critical lines are mutually exclusive, and the envelope is checked
                // first; the min/max and combination types appear only when minMaxAndCombToString
                // is set.
                if (envelopeName != null && !envelopeName.Equals(""))
                {
                    if (minMaxAndCombToString) str.Append(string.Format("{0} ", minMaxType));
                    str.Append("Envelope (").Append(envelopeName).Append(") \n");
                    if (displayResultComponent != null && !displayResultComponent.Equals("")) str.Append(" Component: " + displayResultComponent + " \n");
                }
                else if (isCritical)
                {
                    str.Append("Critical combination \n");
                    if (minMaxAndCombToString) str.Append(string.Format("{0}, Comb.: {1} \n", minMaxType, combType));
                    if (displayResultComponent != null && !displayResultComponent.Equals("")) str.Append(" Component: " + displayResultComponent + " \n");
                }
                return str.ToString();
            }
        }
    }
}
