/*
 * Applies result display options to an AxisVM model window and reads cross-section optimization
 * results for one optimization group into Grasshopper-ready values. AxDisplaySettings holds view,
 * display, result component, scale and legend choices; ApplyDisplaySettings turns them into the
 * AxisVM API's display records and calls the window setter that matches the result case's design
 * or analysis type. AxResultCSOpt_Par and AxResultCSOpt_PS each resolve the target group by name,
 * check the group's optimization type, and request results for load case, combination, envelope or
 * critical case. StoreResults then calls FillDictWithResults and FillCrossSectionData in that
 * order, so the dictionary of values exists before the cross-section is built from it. Each class
 * collects failures as AXISVMError entries rather than throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Grasshopper.Kernel.Types;
using AxisVM;
using System.Threading;
using Grasshopper.Kernel.Data;
using System.Globalization;

namespace GrassHopperToAxisVM
{
    public partial class Structs
    {
        #region -Result display

        //Displays loaded results according to list displaySettings
        public partial class AxDisplaySettings
        {
            /// <summary>
            /// Builds the shared Default once, from each component's own Default, with scale 1 and
            /// deformedShape, autoScale and sectPlaneContour all true.
            /// </summary>
            static AxDisplaySettings() 
            {
                Default = new AxDisplaySettings(AxResultCase.Default, ENUM_View.Default, ENUM_Display.Default, ENUM_DisplayResultComponent.Default,
                                                1d, ENUM_DisplayMode.Default, true, WriteValuesTo.Default, true, true, ENUM_DisplayedEnvelopes.Default, AxColorLegend.Default);
            }

            /// <summary>
            /// One shared instance whose fields are public and mutable, so a change made through
            /// Default is seen by every caller that reads it; Clone gives an independent copy.
            /// </summary>
            public static AxDisplaySettings Default { get; }

            //List of display settings
            public AxResultCase axResultCase = null;
            public ENUM_View view = new ENUM_View(0);
            public ENUM_Display display = new ENUM_Display(0);
            public ENUM_DisplayResultComponent resultComponent = new ENUM_DisplayResultComponent(1101);
            /// <summary>
            /// Passed unchanged as the API scale; Equals compares it exactly, and GetHashCode uses
            /// its truncated integer part.
            /// </summary>
            public double scale = 1;
            public ENUM_DisplayMode displayMode = new ENUM_DisplayMode(0);
            public bool deformedShape = false;
            /// <summary>
            /// Null is allowed: ApplyDisplaySettings then sends a default-constructed
            /// RWriteValuesTo instead of mapping the four flags.
            /// </summary>
            public WriteValuesTo writeValuesTo = null;
            public bool autoScale = true;
            public bool sectPlaneContour = false;
            public ENUM_DisplayedEnvelopes displayedEnvelopes = new ENUM_DisplayedEnvelopes(2);
            /// <summary>
            /// Null skips the color legend step in ApplyDisplaySettings.
            /// </summary>
            public AxColorLegend colorLegend = null;
            /// <summary>
            /// Collects the errors of this instance; ApplyDisplaySettings appends to it and returns
            /// this same list, so entries from earlier calls are still in it.
            /// </summary>
            protected List<AXISVMError> _errorList = new List<AXISVMError>();

            //Constructor
            public AxDisplaySettings(AxResultCase axResultCase,
                                    ENUM_View view,
                                    ENUM_Display display,
                                    ENUM_DisplayResultComponent resultComponent,
                                    double scale,
                                    ENUM_DisplayMode displayMode,
                                    bool deformedShape,
                                    WriteValuesTo writeValuesTo,
                                    bool autoScale,
                                    bool sectPlaneContour,
                                    ENUM_DisplayedEnvelopes displayedEnvelopes,
                                    AxColorLegend colorLegend)
            {
                // Stores every argument as given, without copying or null checks, so the instance
                // shares the component objects with the caller.
                this.axResultCase = axResultCase;
                this.view = view;
                this.display = display;
                this.resultComponent = resultComponent;
                this.scale = scale;
                this.displayMode = displayMode;
                this.deformedShape = deformedShape;
                this.writeValuesTo = writeValuesTo;
                this.autoScale = autoScale;
                this.sectPlaneContour = sectPlaneContour;
                this.displayedEnvelopes = displayedEnvelopes;
                this.colorLegend = colorLegend;
            }

            /// <summary>
            /// Equal objects have equal scale, because Equals requires it, so they also get the
            /// same hash; scales 1.7 and 1.2 both hash to 1 and are told apart only by Equals.
            /// </summary>
            public override int GetHashCode()
            {
                return (int)this.scale;
            }

            public override bool Equals(object obj)
            {
                // The exact runtime types must match, so a derived class instance is never equal
                // to a base instance with the same values.
                if (obj == null || GetType() != obj.GetType()) return false;

                AxDisplaySettings ads = (AxDisplaySettings)obj;
                bool isEqual = true;
                // Each reference field counts as equal when both sides are null, or when both are
                // non-null and the field's Equals agrees; one null and one non-null makes the
                // objects unequal.
                isEqual = isEqual && ((axResultCase != null && ads.axResultCase != null && axResultCase.Equals(ads.axResultCase)) || axResultCase == null && ads.axResultCase == null);
                isEqual = isEqual && ((view != null && ads.view != null && view.Equals(ads.view)) || view == null && ads.view == null);
                isEqual = isEqual && ((display != null && ads.display != null && display.Equals(ads.display)) || display == null && ads.display == null);
                isEqual = isEqual && ((resultComponent != null && ads.resultComponent != null && resultComponent.Equals(ads.resultComponent)) || resultComponent == null && ads.resultComponent == null);
                isEqual = isEqual && ((displayMode != null && ads.displayMode != null && displayMode.Equals(ads.displayMode)) || displayMode == null && ads.displayMode == null);
                isEqual = isEqual && ((writeValuesTo != null && ads.writeValuesTo != null && writeValuesTo.Equals(ads.writeValuesTo)) || writeValuesTo == null && ads.writeValuesTo == null);
                isEqual = isEqual && ((displayedEnvelopes != null && ads.displayedEnvelopes != null && displayedEnvelopes.Equals(ads.displayedEnvelopes)) || displayedEnvelopes == null && ads.displayedEnvelopes == null);
                isEqual = isEqual && ((colorLegend != null && ads.colorLegend != null && colorLegend.Equals(ads.colorLegend)) || colorLegend == null && ads.colorLegend == null);
                // Value fields are compared with ==, so a scale of 1.0 and 1.0000001 makes the two
                // settings unequal.
                isEqual = isEqual && scale == ads.scale && deformedShape == ads.deformedShape && autoScale == ads.autoScale && sectPlaneContour == ads.sectPlaneContour;

                return isEqual;
            }

            /// <summary>
            /// Deep copy: each component is copied through its own Clone, a null component stays
            /// null through ?., and the value fields are copied directly.
            /// </summary>
            public AxDisplaySettings Clone()
            {
                AxDisplaySettings clone = new AxDisplaySettings(
                    axResultCase?.Clone(),
                    view?.Clone(),
                    display?.Clone(),
                    resultComponent?.Clone(),
                    scale,
                    displayMode?.Clone(),
                    deformedShape,
                    writeValuesTo?.Clone(),
                    autoScale,
                    sectPlaneContour,
                    displayedEnvelopes?.Clone(),
                    colorLegend?.Clone()
                );

                return clone;
            }

            public override string ToString()
            {
                StringBuilder sb = new StringBuilder();
                return sb.ToString();
            }

            /// <summary>
            /// Wraps all changes in BeginUpdate and EndUpdate, first sets the view, then, when
            /// results exist, the result display and color legend, and last the display mode.
            /// Returns the collected errors instead of throwing on an API failure code.
            /// </summary>
            public List<AXISVMError> ApplyDisplaySettings(IAxisVMModel axModel)
            {
                //Prepare the API
                axModel.BeginUpdate();

                // Works on the window at index 1 of the model's window collection; every later
                // setting is applied to that window.
                IAxisVMWindows axWindows = axModel.Windows;
                IAxisVMWindow axViewWindow = axWindows[1];

                //Sleep for a bit to give time to initialize new result window
                Thread.Sleep(50);

                //SETUP - Apply View & Display - can work without having results as windows get created automatically
                if (axViewWindow.View != view.t)
                {

                    axViewWindow.View = view.t;
                    axModel.FitInView();
                    axModel.Refresh();
                }

                //Result display settings only if there are results
                if (axResultCase != null && axResultCase.axAnalysisSettings != null)
                {
                    // Each bool becomes lbTrue or lbFalse, the API's long-boolean form; e.g.
                    // minMaxOnly true gives MinMaxOnly = lbTrue.
                    RWriteValuesTo apiWriteValuesTo = writeValuesTo == null ? new RWriteValuesTo() :
                        new RWriteValuesTo()
                        {
                            Nodes = writeValuesTo.nodes ? ELongBoolean.lbTrue : ELongBoolean.lbFalse,
                            Lines = writeValuesTo.lines ? ELongBoolean.lbTrue : ELongBoolean.lbFalse,
                            Surfaces = writeValuesTo.surfaces ? ELongBoolean.lbTrue : ELongBoolean.lbFalse,
                            MinMaxOnly = writeValuesTo.minMaxOnly ? ELongBoolean.lbTrue : ELongBoolean.lbFalse
                        };

                    // Basic parameters shared by every display call below, wrapped into both the
                    // V153 and the V181 extended records.
                    RBasicDisplayParameters_V153 dispSettings = new RBasicDisplayParameters_V153()
                    {
                        ResultComponent = resultComponent.t,
                        Scale = scale,
                        DisplayMode = displayMode.t,
                        DisplayShape = deformedShape ? EDisplayShape.dsDeformed : EDisplayShape.dsUndeformed,
                        WriteValuesTo = apiWriteValuesTo,
                        AutoScale = autoScale ? ELongBoolean.lbTrue : ELongBoolean.lbFalse
                    };

                    //Prepare input args for the method
                    ENUM_ResultType type = axResultCase.GetResultCaseType();
                    // A linear analysis gives datStatic and any other gives datNonLinear; the
                    // result type, min/max type and combination type come from the result case.
                    RExtendedDisplayParameters_V153 extDispParams = new RExtendedDisplayParameters_V153()
                    {
                        BasicDispParams = dispSettings,
                        DisplayAnalysisType = axResultCase.axAnalysisSettings.isLinearAnalysis ? EDisplayAnalysisType.datStatic : EDisplayAnalysisType.datNonLinear,
                        ResultsType = type.t,
                        MinMaxType = axResultCase.minMaxType.t,
                        CriticalResCombinationType = axResultCase.combType.t,
                        SectPlaneContour = sectPlaneContour ? ELongBoolean.lbTrue : ELongBoolean.lbFalse,
                        DisplayedEnvelopes = displayedEnvelopes.t
                    };

                    // Same values copied field by field into the V181 record, because the steel,
                    // timber and static setters take V181 while the vibration and buckling setters
                    // take V153.
                    RExtendedDisplayParameters_V181 extDispParams_V181 = new RExtendedDisplayParameters_V181()
                    {
                        BasicDispParams = extDispParams.BasicDispParams,
                        DisplayAnalysisType = extDispParams.DisplayAnalysisType,
                        ResultsType = extDispParams.ResultsType,
                        MinMaxType = extDispParams.MinMaxType,
                        CriticalResCombinationType = extDispParams.CriticalResCombinationType,
                        SectPlaneContour = extDispParams.SectPlaneContour,
                        DisplayedEnvelopes = extDispParams.DisplayedEnvelopes
                    };

                    //Sleep for a bit to give time to initialize new result window
                    Thread.Sleep(50);

                    //Apply result display settings depending on the result case
                    Array maxValueLoc = new List<int>().ToArray();
                    // Stays 0 when no setter runs, as for seismic or load-model cases, so no error
                    // is reported for them.
                    int setResult = 0;

                    // A named envelope is addressed by its unique ID and anything else by its case
                    // ID; e.g. envelopeName "E1" uses lcOrEnvUID, while an empty name uses
                    // lcOrEnvID. Critical cases then always use 1.
                    int resCaseIDForDisplay = axResultCase.envelopeName != "" ? axResultCase.lcOrEnvUID : axResultCase.lcOrEnvID;
                    if (axResultCase.isCritical) resCaseIDForDisplay = 1;
                    // Passed unchanged here, unlike StoreResults, which turns values of 0 or below
                    // into 1.
                    int extraDisplayParam = axResultCase.levelShapeOrTime;

                    // Design results take precedence over the analysis-type switch; when both
                    // flags are set, the steel setter is used.
                    if (axResultCase.isSteelDesign || axResultCase.isTimberDesign)
                    {
                        if (axResultCase.isSteelDesign)
                        {
                            setResult = axViewWindow.SetSteelDesignDisplayParameters_2_V181(ref extDispParams_V181, resCaseIDForDisplay, extraDisplayParam, ref maxValueLoc);
                        }
                        else if (axResultCase.isTimberDesign)
                        {
                            setResult = axViewWindow.SetTimberDesignDisplayParameters_2_V181(ref extDispParams_V181, resCaseIDForDisplay, extraDisplayParam, ref maxValueLoc);
                        }
                    }
                    else
                    {
                        //Enum EAnalysisType
                        EAnalysisType analysisType = axResultCase.GetAnalysisType().t;
                        // The cast to AxVibrationSettings runs only when the type is
                        // EAT_Vibration, because && stops early; for VIBRATION_2ND_ORDER the flag
                        // is always false.
                        bool isFourierAnalysis = analysisType == EAnalysisType.EAT_Vibration && !((AxVibrationSettings)axResultCase.axAnalysisSettings).loadsToMasses;

                        switch (analysisType)
                        {
                            //STATICS
                            case EAnalysisType.EAT_LinearStatic:
                            case EAnalysisType.EAT_NonLinear:
                                setResult = axViewWindow.SetStaticDisplayParameters_V181(ref extDispParams_V181, resCaseIDForDisplay, extraDisplayParam, ref maxValueLoc);
                                break;

                            //VIBRATION
                            case EAnalysisType.EAT_Vibration:
                            case EAnalysisType.VIBRATION_2ND_ORDER:
                                // For a Fourier-type vibration case the displayed case ID is
                                // forced to 1, whatever was chosen above.
                                if (isFourierAnalysis) resCaseIDForDisplay = 1;
                                setResult = axViewWindow.SetVibrationDisplayParameters_V153(ref extDispParams, resCaseIDForDisplay, extraDisplayParam, ref maxValueLoc);
                                break;

                            //BUCKLING
                            case EAnalysisType.EAT_BUCKLING_ANALYSIS:
                                setResult = axViewWindow.SetBucklingDisplayParameters_V153(ref extDispParams, resCaseIDForDisplay, extraDisplayParam, ref maxValueLoc);
                                break;

                            //SRSS
                            //LM-
                            case EAnalysisType.eATSeismic:
                            case EAnalysisType.atLoadModel:
                                break;
                        }
                    }

                    // Only negative return codes count as failures and are mapped to an
                    // EWindowsError member; 0 and positive values pass silently.
                    if (setResult < 0)
                    {
                        AddError(Converter.GetErrorEnumMember<EWindowsError>(setResult), "Result Display", "Result display settings are incorrect.");
                    }

                    //Sleep for a bit to give time to create the display
                    Thread.Sleep(50);

                    //Color legend
                    if (colorLegend != null && colorLegend != null)
                    {
                        // Errors from setting the legend are merged into this object's list, so
                        // the caller gets one combined list.
                        _errorList.AddRange(colorLegend.SetColorLegend(axModel));
                    }
                }
                    
                // Set after the result display, and also when there are no results, so the chosen
                // display mode holds in both cases.
                if (axViewWindow.Display != display.t) axViewWindow.Display = display.t;

                //End the API
                axModel.EndUpdate();

                // The list belongs to this instance, so a caller that changes it also changes what
                // later calls return.
                return _errorList;
            }

            private void FillDisplaySettingRecords()
            {

            }

            /// <summary>
            /// Appends one error built from an enum code, the parameter label and the messages;
            /// extMessage is empty unless given.
            /// </summary>
            protected void AddError(Enum error, string parameter, string mainMessage, string extMessage = "")
            {
                _errorList.Add(new AXISVMError(error, parameter, mainMessage, extMessage));
            }
        }
        #endregion

        /// <summary>
        /// Results of a parametric cross-section optimization for one optimization group and one
        /// result case: scalar utilization and mass values plus the optimized dimensions, turned
        /// into a CrossSection.
        /// </summary>
        public class AxResultCSOpt_Par : AxResultValue
        {
            /// <summary>
            /// Fixed key that sets this result kind apart from the predefined-shapes kind, which
            /// uses "CSOptimization_PS".
            /// </summary>
            public override string Key { get => "CSOptimization_Par"; }
            public AxOptTypeSpecificSettings optTypeSpecSettings = null;

            public AxResultCSOpt_Par()
            {
                // No result interface or item type is set, because these results belong to an
                // optimization group rather than to model elements; values are keyed by
                // GHAxCSOptResults members.
                resultInterface.t = GHAxResultInterface.rtNone;
                itemType.t = GHAxItemType.itNone;
                axAPIResultEnumType = typeof(GHAxCSOptResults);

                //Descriptions for all possible results
                resCompDesciptions = new Dictionary<Enum, string>
                {
                    { GHAxCSOptResults.opt_OptUtilization, "Optimization utilization [-]" },
                    { GHAxCSOptResults.opt_AllUtilization, "Allowed utilization [-]" },
                    { GHAxCSOptResults.opt_Utilization, "Utilization [-]" },
                    { GHAxCSOptResults.opt_Mass, "Weight per length [kg/m]" },
                    { GHAxCSOptResults.opt_DeltaM, "Weight difference [%]" }
                };
            }

            /// <summary>
            /// The group number becomes itemID and resultComponentEnumID is not used;
            /// optTypeSpecSettings stays null and must be set before StoreResults, which
            /// dereferences it.
            /// </summary>
            public override AxResultValue CreateNewInstance(int optGroupID, AxResultCase axResultCase, int resultComponentEnumID)
            {
                return new AxResultCSOpt_Par() { itemID = optGroupID, axResultCase = axResultCase, axResultComponent = null };
            }

            /// <summary>
            /// Resolves the group, checks that it is parametric, fetches the result for the case's
            /// result type and stores it; every failure adds an error and returns without throwing.
            /// </summary>
            public override void StoreResults(IAxisVMModel axModel)
            {
                //Check whether opt. is for steel or timber design!!!
                IAxisVMCrossSectionOptimization axOpt = axResultCase.isSteelDesign ? axModel.SteelCrossSectionOptimization : axModel.TimberCrossSectionOptimization;

                //Result type
                ENUM_ResultType type = axResultCase.GetResultCaseType();
                // Without a result type, no API method can be chosen, so the method stops here.
                if (type == null) //shouldn't be the case
                {
                    AddError(null, "CS Opt.", "Type of the result case could not be identified.");
                    return;
                }

                //Specific data
                EAnalysisType aType = axResultCase.GetAnalysisType().t;
                int resCaseIDForParameters = axResultCase.lcOrEnvID;
                // Values of 0 or below become 1; e.g. levelShapeOrTime 0 gives 1 and 3 stays 3.
                int lvlShapeTimeExtraParam = axResultCase.levelShapeOrTime <= 0 ? 1 : axResultCase.levelShapeOrTime; //Fourier analysis -> harmonic (vibration), shape (buckling), time (steps)
                string simpleResCaseName = axResultCase.GetSimpleResultCaseName();
                string groupName = optTypeSpecSettings.optGroupName;

                //itemID = index of group => only to use as index for actual results
                try
                {
                    // itemID is tried first as the group index; only when the name there differs
                    // are groups 1 to GroupCount searched by name, and itemID is replaced by the
                    // matching index.
                    if (!groupName.Equals(axOpt.GroupName[itemID])) //result case
                    {
                        bool groupFound = false;
                        for (int i = 1; i <= axOpt.GroupCount; i++)
                        {
                            if (axOpt.GroupName[i].Equals(groupName))
                            {
                                itemID = i;
                                groupFound = true;
                                break;
                            }
                        }
                        if (!groupFound)
                        {
                            AddError(null, "CS Opt.", $"{simpleResCaseName}, Group '{groupName}' [Par] - Optimization group is not available.");
                            return;
                        }
                    }
                }
                catch (Exception) //wrong type => results cannot be determined...
                {
                    // An exception while reading group names, such as from an index the API
                    // rejects, is reported as a missing group and stops the method.
                    AddError(null, "CS Opt.", $"{simpleResCaseName}, Group '{groupName}' [Par] - Optimization group does not exist.");
                    return;
                }

                RCSOptimizationResultsParametric axOptRes = new RCSOptimizationResultsParametric();
                // A group whose optimization type differs from the configured one gets an error,
                // and no values or cross-section are stored.
                if (axOpt.OptimizationType[itemID] != optTypeSpecSettings.optimizationType) //wrong optimization type
                {
                    AddError(null, "CS Opt.", $"{simpleResCaseName}, Group '{groupName}' [Par] - Optimization type is not 'parametric' or the group does not exist.");
                }
                else
                {
                    // Load cases and combinations are addressed by lcOrEnvID plus the level, shape
                    // or time value, envelopes by lcOrEnvUID, and critical cases by combination
                    // type. A return of 0 or below is an error, and -100026 adds a hint about the
                    // parameter limits.
                    switch (type.t)
                    {
                        case EResultType.rtLoadCase:
                            int prbcase = axOpt.GetParametricShapeOptimizationResultsByLoadCaseId(itemID, resCaseIDForParameters,
                                                                                                                 lvlShapeTimeExtraParam, aType, ref axOptRes);
                            if (prbcase <= 0) AddError(Converter.GetErrorEnumMember<ECrossSectionOptimizationError>(prbcase), "CS Opt.", $"{simpleResCaseName}, Group '{groupName}' [Par] - Optimization process has failed.", prbcase == -100026 ? "Utilization criterion is not fulfilled. Check the dimensions and values of the CS parameter limits.": "");
                            break;

                        case EResultType.rtLoadCombination:
                            int prbcomb = axOpt.GetParametricShapeOptimizationResultsByLoadCombinationId(itemID, resCaseIDForParameters,
                                                                                                                 lvlShapeTimeExtraParam, aType, ref axOptRes);
                            if (prbcomb <= 0) AddError(Converter.GetErrorEnumMember<ECrossSectionOptimizationError>(prbcomb), "CS Opt.", $"{simpleResCaseName}, Group '{groupName}' [Par] - Optimization process has failed.", prbcomb == -100026 ? "Utilization criterion is not fulfilled. Check the dimensions and values of the CS parameter limits." : "");
                            break;

                        case EResultType.rtEnvelope:
                            int pres = axOpt.GetEnvelopeParametricShapeOptimizationResults(itemID, axResultCase.lcOrEnvUID, aType, ref axOptRes);
                            if (pres <= 0) AddError(Converter.GetErrorEnumMember<ECrossSectionOptimizationError>(pres), "CS Opt.", $"{simpleResCaseName}, Group '{groupName}' [Par] - Optimization process has failed.", pres == -100026 ? "Utilization criterion is not fulfilled. Check the dimensions and values of the CS parameter limits." : "");
                            break;

                        case EResultType.rtCritical:
                            ENUM_CombinationType cType = axResultCase.combType;
                            int prcrit = axOpt.GetCriticalParametricShapeOptimizationResults(itemID, cType.t, aType, ref axOptRes);
                            if (prcrit <= 0) AddError(Converter.GetErrorEnumMember<ECrossSectionOptimizationError>(prcrit), "CS Opt.", $"{simpleResCaseName}, Group '{groupName}' [Par] - Optimization process has failed.", prcrit == -100026 ? "Utilization criterion is not fulfilled. Check the dimensions and values of the CS parameter limits." : "");
                            break;
                    }

                    // Runs whenever the optimization type matched, whatever the API return code,
                    // so values are taken from axOptRes as it stands after the call.
                    FillDictWithResults(axOptRes);
                    FillCrossSectionData();
                }
            }

            /// <summary>
            /// Returns false and stores nothing for any object that is not an
            /// RCSOptimizationResultsParametric; otherwise it adds one AxResultLocal and returns
            /// true.
            /// </summary>
            public override bool FillDictWithResults(object results)
            {
                if (!(results is RCSOptimizationResultsParametric)) return false;

                RCSOptimizationResultsParametric optRes = (RCSOptimizationResultsParametric)results;
                AxResultLocal axResLoc = new AxResultLocal(this);

                //Composite results - through known results => different approach
                axResLoc.resultValues.Add(GHAxCSOptResults.opt_OptUtilization, optRes.OptimizationEfficiency);
                // The allowed utilization comes from the group's general settings, not from the
                // API result.
                axResLoc.resultValues.Add(GHAxCSOptResults.opt_AllUtilization, optTypeSpecSettings.generalOptSettings.maxUtilization);
                axResLoc.resultValues.Add(GHAxCSOptResults.opt_Utilization, optRes.Efficiency);
                axResLoc.resultValues.Add(GHAxCSOptResults.opt_Mass, optRes.M);
                // The API value is a fraction, so 0.125 is stored as 12.5.
                axResLoc.resultValues.Add(GHAxCSOptResults.opt_DeltaM, optRes.DeltaM * 100); //in percent

                //Cross-section data
                axResLoc.resultValues.Add(GHAxCSOptResults.opt_b, optRes.b);
                axResLoc.resultValues.Add(GHAxCSOptResults.opt_h, optRes.h);
                axResLoc.resultValues.Add(GHAxCSOptResults.opt_tw, optRes.tw);
                axResLoc.resultValues.Add(GHAxCSOptResults.opt_tf, optRes.tf);
                axResLoc.resultValues.Add(GHAxCSOptResults.opt_b2, optRes.b2);
                axResLoc.resultValues.Add(GHAxCSOptResults.opt_tf2, optRes.tf2);
                axResLoc.resultValues.Add(GHAxCSOptResults.opt_a, optRes.a);

                // Appended to the list; ConvertToGHStructure, ToString and FillCrossSectionData
                // read only the first entry.
                axResultList.Add(axResLoc);
                return true;
            }

            /// <summary>
            /// Four fixed headers come first, then one per description key, so their order matches
            /// the branch order that ConvertToGHStructure writes.
            /// </summary>
            public override List<string> GetColumnHeaders(ENUM_ItemType itemType)
            {
                List<string> colHeaders = new List<string>() { "ResultCase", "OptGroup", "OptType", "AxCS" };
                List<string> cols = resCompDesciptions.Keys.Select(x => CamelCaseStringTools.GetWordWithoutPrefix(x.ToString(), 4)).ToList(); //'opt_' is the prefix of the enums (4 chars)
                string deltaM = CamelCaseStringTools.GetWordWithoutPrefix(GHAxCSOptResults.opt_DeltaM.ToString(), 4);
                // FindIndex gives -1 when the DeltaM name is absent, which the range check below
                // skips.
                int deltaMIndex = cols.FindIndex(x => x == deltaM);

                //Add % to deltaM header
                if(deltaMIndex >= 0 && deltaMIndex < cols.Count)
                {
                    // e.g. "DeltaM" becomes "DeltaM%", matching the percent value stored for it.
                    cols[deltaMIndex] = deltaM + "%"; 
                }
                
                colHeaders.AddRange(cols);

                return colHeaders;
            }

            /// <summary>
            /// Writes the result case on the culled path, the group name on the path, the type
            /// label on sub-branch 0, an empty item on sub-branch 1, and then one number per
            /// description key from sub-branch 2 onward.
            /// </summary>
            public override GH_Structure<IGH_Goo> ConvertToGHStructure(Structs.ENUM_ItemType itemType, GH_Structure<IGH_Goo> ghs, GH_Path path, bool param = false)
            {
                // With no results, a new empty structure is returned instead of the passed-in one.
                if (axResultList.Count == 0) return new GH_Structure<IGH_Goo>();

                //Result case, opt group
                ghs.Append(new GH_String(axResultCase.ToString()), path.CullElement());
                ghs.Append(new GH_String(optTypeSpecSettings.optGroupName), path);

                //Chosen opt. group - not implemented
                GH_Path path1 = path.AppendElement(0);
                ghs.Append(new GH_String("Parametric Opt."), path1);

                //Relevant -> not implemented
                GH_Path path2 = path.AppendElement(1);
                ghs.Append(default(IGH_Goo), path2);

                AxResultLocal result = (AxResultLocal)axResultList[0];
                // Keys are read in the same order as the column headers, so value i goes to branch
                // i + 2 and lines up with header i + 4.
                List<GH_Number> nums = resCompDesciptions.Keys.Select(x => new GH_Number(result.resultValues[x])).ToList();

                for (int i = 0; i < nums.Count; i++)
                {
                    GH_Path pathI = path.AppendElement(i + 2);
                    ghs.Append(nums[i], pathI);
                }

                return ghs;
            }

            /// <summary>
            /// Only the result case and the result entries are cloned; optTypeSpecSettings and
            /// axResultComponent are shared with the source by reference.
            /// </summary>
            public override AxResultValue Clone()
            {
                // The clone is a fresh instance that carries the source's settings, result case,
                // item ID and results.
                AxResultCSOpt_Par res = new AxResultCSOpt_Par() { itemID = itemID, axResultCase = axResultCase?.Clone(), axResultComponent = axResultComponent, optTypeSpecSettings = optTypeSpecSettings };
                res.axResultList.AddRange(axResultList.ConvertAll(x => x.Clone()));
                
                return res;
            }

            /// <summary>
            /// Lists the group and type, the result case when it has text, and then the chosen
            /// values in GHAxCSOptResults declaration order, followed by the cross-section when it
            /// has been built.
            /// </summary>
            public override string ToString()
            {
                StringBuilder sb = new StringBuilder();

                sb.Append("Opt.group '" + optTypeSpecSettings.optGroupName + "' \n");
                sb.Append("Parametric CS opt. \n");

                string resCaseStr = axResultCase.ToString();
                // An empty result-case string leaves out the whole line.
                if (resCaseStr != "") sb.Append("Result case: " + resCaseStr + " \n");

                //APIDesignResult from results, here we just want to print all relevant items
                if (axResultList.Count > 0)
                {
                    AxResultLocal result = axResultList[0] as AxResultLocal;
                    Array axArray = Enum.GetValues(axAPIResultEnumType);

                    foreach (Enum value in axArray)
                    {
                        // Only enum members that have a description are printed, so the dimension
                        // values are left out.
                        if (resCompDesciptions.ContainsKey(value)) //Only chosen results to show
                        {
                            sb.Append(CamelCaseStringTools.GetWordWithoutPrefix(value.ToString(), 4) + ": ");
                            string resultString = Converter.MyDoubleToString(result.resultValues[value]);
                            sb.Append(resultString + " \n");
                        }
                    }

                    // Printed only when FillCrossSectionData has assigned a cross-section to the
                    // first result.
                    if (result.crossSection != null)
                    {
                        sb.Append($"CS: {result.crossSection}");
                    }
                }
                return sb.ToString();
            }

            public override AxOptTypeSpecificSettings GetOptTypeSpecSettings() => optTypeSpecSettings;

            /// <summary>
            /// Runs only for AxOptSettingsParametric settings and builds a parametric cross-section
            /// from the first stored result.
            /// </summary>
            public void FillCrossSectionData()
            {
                if (!(optTypeSpecSettings is AxOptSettingsParametric)) return;
                string shapeStr = optTypeSpecSettings.designMembers[0].axLines[0].crs_start.csShape; //single cs for all members/lines for now
                // The shape string must exactly match an ECrossSectionShapeEx member name, because
                // Enum.Parse throws on any other text.
                ECrossSectionShapeEx shape = (ECrossSectionShapeEx)Enum.Parse(typeof(ECrossSectionShapeEx), shapeStr);

                AxResultLocal result = axResultList[0] as AxResultLocal;

                #region CS calculation
                double h, b, tw, tf, b2, tf2, a;
                // Each dimension is rounded to 3 decimals; e.g. 0.0107 becomes 0.011 and 0.12345
                // becomes 0.123.
                h = Math.Round((double)result.resultValues[GHAxCSOptResults.opt_h], 3);
                b = Math.Round((double)result.resultValues[GHAxCSOptResults.opt_b], 3);
                tw = Math.Round((double)result.resultValues[GHAxCSOptResults.opt_tw], 3);
                tf = Math.Round((double)result.resultValues[GHAxCSOptResults.opt_tf], 3);
                b2 = Math.Round((double)result.resultValues[GHAxCSOptResults.opt_b2], 3);
                tf2 = Math.Round((double)result.resultValues[GHAxCSOptResults.opt_tf2], 3);
                a = Math.Round((double)result.resultValues[GHAxCSOptResults.opt_a], 3);

                // A fresh parameter set for the parsed shape is filled below, so a shape's shared
                // definition is not changed.
                ParametricCS pcs = ParametricCSHandler.GetByShape(shape).CreateNewInstance();
                var csp = pcs.CSParameterList;
                for(int i = 0; i < csp.Count; i++)
                {
                    CSParameter param = csp[i];

                    // Several parameter names take the same optimized value: b also fills b1 and
                    // d, tw fills tw1 and t, tf fills tf1, and b2 fills e; parameters with no
                    // match keep their defaults.
                    if(param.DefaultName == CSParam.h) param.DoubleValue = h;
                    else if(param.DefaultName == CSParam.b || param.DefaultName == CSParam.b1 || param.DefaultName == CSParam.d) param.DoubleValue = b;
                    else if(param.DefaultName == CSParam.tw || param.DefaultName == CSParam.tw1 || param.DefaultName == CSParam.t) param.DoubleValue = tw;
                    else if(param.DefaultName == CSParam.tf || param.DefaultName == CSParam.tf1) param.DoubleValue = tf;
                    else if(param.DefaultName == CSParam.b2 || param.DefaultName == CSParam.e) param.DoubleValue = b2;
                    else if(param.DefaultName == CSParam.tf2) param.DoubleValue = tf2;
                    else if(param.DefaultName == CSParam.a) param.DoubleValue = a;
                }

                // The name joins every positive dimension with invariant-culture decimals; e.g. h
                // 0.3, b 0.15, tw 0.007, tf 0.011 gives "h0.3_b0.15_tw0.007_tf0.011", and with h
                // at 0 the name starts with "_b".
                StringBuilder sb = new StringBuilder();
                if (h > 0) sb.Append("h" + h.ToString(CultureInfo.InvariantCulture));
                if (b > 0) sb.Append("_b" + b.ToString(CultureInfo.InvariantCulture));
                if (tw > 0) sb.Append("_tw" + tw.ToString(CultureInfo.InvariantCulture));
                if (tf > 0) sb.Append("_tf" + tf.ToString(CultureInfo.InvariantCulture));
                if (b2 > 0) sb.Append("_b2" + b2.ToString(CultureInfo.InvariantCulture));
                if (tf2 > 0) sb.Append("_tf2" + tf2.ToString(CultureInfo.InvariantCulture));
                if (a > 0) sb.Append("_a" + a.ToString(CultureInfo.InvariantCulture));

                // The cross-section is stored on the result so ToString can print it.
                result.crossSection = new CrossSection(sb.ToString(), pcs);
                #endregion
            }
        }

        public partial class AxResultCSOpt_PS : AxResultValue
        {
            /// <summary>
            /// Fixed key that sets this predefined-shapes result apart from the parametric one.
            /// </summary>
            public override string Key { get => "CSOptimization_PS"; }
            /// <summary>
            /// Holds the return code of the last optimizer call; values of 0 or below have been
            /// reported as errors.
            /// </summary>
            public int bestPSResult = 0;
            public AxOptTypeSpecificSettings optTypeSpecSettings = null;

            public CrossSection bestCrossSection = null;

            /// <summary>
            /// Uses the same five displayed values and descriptions as the parametric result, so
            /// both kinds give matching columns.
            /// </summary>
            public AxResultCSOpt_PS()
            {
                resultInterface.t = GHAxResultInterface.rtNone;
                itemType.t = GHAxItemType.itNone;
                axAPIResultEnumType = typeof(GHAxCSOptResults);

                //Descriptions for all possible results
                resCompDesciptions = new Dictionary<Enum, string>
                {
                    { GHAxCSOptResults.opt_OptUtilization, "Optimization utilization [-]" },
                    { GHAxCSOptResults.opt_AllUtilization, "Allowed utilization [-]" },
                    { GHAxCSOptResults.opt_Utilization, "Utilization [-]" },
                    { GHAxCSOptResults.opt_Mass, "Weight per length [kg/m]" },
                    { GHAxCSOptResults.opt_DeltaM, "Weight difference [%]" }
                };
            }

            /// <summary>
            /// As in the parametric class, only itemID and the result case are set;
            /// optTypeSpecSettings must be assigned before StoreResults.
            /// </summary>
            public override AxResultValue CreateNewInstance(int optGroupID, AxResultCase axResultCase, int resultComponentEnumID)
            {
                return new AxResultCSOpt_PS() { itemID = optGroupID, axResultCase = axResultCase, axResultComponent = null };
            }

            /// <summary>
            /// Follows the same group resolution and type check as the parametric class, but asks
            /// for predefined-shape results, which arrive as an array instead of a record.
            /// </summary>
            public override void StoreResults(IAxisVMModel axModel)
            {
                //Find result cases that has been chosen
                //Check whether opt. is for steel or timber design!!!
                IAxisVMCrossSectionOptimization axOpt = axResultCase.isSteelDesign ? axModel.SteelCrossSectionOptimization : axModel.TimberCrossSectionOptimization;

                //Result type
                ENUM_ResultType type = axResultCase.GetResultCaseType();
                if (type == null) //shouldn't be the case
                {
                    AddError(null, "CS Opt.", "Type of the result case could not be identified.");
                    return;
                }

                //Specific data
                EAnalysisType aType = axResultCase.GetAnalysisType().t;
                int resCaseIDForParameters = axResultCase.lcOrEnvID;
                // Values of 0 or below become 1, so the first level, shape or time step is used by
                // default.
                int lvlShapeTimeExtraParam = axResultCase.levelShapeOrTime <= 0 ? 1 : axResultCase.levelShapeOrTime; //Fourier analysis -> harmonic (vibration), shape (buckling), time (steps)
                string simpleResCaseName = axResultCase.GetSimpleResultCaseName();
                string groupName = optTypeSpecSettings.optGroupName;

                //Opt. group
                //itemID = index of group => only to use as index for actual results
                try
                {
                    // The current itemID is tried first; on a name mismatch, groups 1 to
                    // GroupCount are searched by name and itemID is updated.
                    if (!groupName.Equals(axOpt.GroupName[itemID])) //result case
                    {
                        bool groupFound = false;
                        for (int i = 1; i <= axOpt.GroupCount; i++)
                        {
                            if (axOpt.GroupName[i].Equals(groupName))
                            {
                                itemID = i;
                                groupFound = true;
                                break;
                            }
                        }
                        if (!groupFound)
                        {
                            AddError(null, "CS Opt.", $"{simpleResCaseName}, Group '{groupName}' [PS] - Optimization group is not available.");
                            return;
                        }
                    }
                }
                catch (Exception) //wrong type => results cannot be determined...
                {
                    AddError(null, "CS Opt.", $"{simpleResCaseName}, Group '{groupName}' [PS] - Optimization group does not exist.");
                    return;
                }


                // Stays null until an optimizer call fills it by reference; a null value after the
                // switch ends the method with no stored results.
                Array axOptResult = null;

                // A group of another optimization type is reported, and nothing is stored.
                if (axOpt.OptimizationType[itemID] != optTypeSpecSettings.optimizationType ) //wrong optimization type
                {
                    AddError(null, "CS Opt.", $"{simpleResCaseName}, Group '{groupName}' [PS] - Optimization type is not 'predefined shapes' or the group does not exist.");
                }
                else
                {
                    //Results
                    switch (type.t)
                    {
                        case EResultType.rtLoadCase:
                            bestPSResult = axOpt.GetPredefinedShapesOptimizationResultsByLoadCaseId(itemID, resCaseIDForParameters, lvlShapeTimeExtraParam, aType, ref axOptResult);
                            // The -100026 hint points to the candidate list and loads, because
                            // this mode picks from predefined shapes rather than tuning
                            // parameters.
                            if(bestPSResult <= 0) AddError(Converter.GetErrorEnumMember<ECrossSectionOptimizationError>(bestPSResult), "CS Opt.", $"{simpleResCaseName}, Group '{groupName}' [PS] - Optimization process has failed.", bestPSResult == -100026 ? "Utilization criterion is not fulfilled. Modify the cross-section candidate list or review the structure and the load magnitudes." : "");
                            break;

                        case EResultType.rtLoadCombination:
                            bestPSResult = axOpt.GetPredefinedShapesOptimizationResultsByLoadCombinationId(itemID, resCaseIDForParameters, lvlShapeTimeExtraParam, aType, ref axOptResult);
                            if (bestPSResult <= 0) AddError(Converter.GetErrorEnumMember<ECrossSectionOptimizationError>(bestPSResult), "CS Opt.", $"{simpleResCaseName}, Group '{groupName}' [PS] - Optimization process has failed.", bestPSResult == -100026 ? "Utilization criterion is not fulfilled. Modify the cross-section candidate list or review the structure and the load magnitudes." : "");
                            break;

                        case EResultType.rtEnvelope:
                            // Envelopes are addressed by their unique ID and take no level, shape
                            // or time value.
                            bestPSResult = axOpt.GetEnvelopePredefinedShapesOptimizationResults(itemID, axResultCase.lcOrEnvUID, aType, ref axOptResult);
                            if (bestPSResult <= 0) AddError(Converter.GetErrorEnumMember<ECrossSectionOptimizationError>(bestPSResult), "CS Opt.", $"{simpleResCaseName}, Group '{groupName}' [PS] - Optimization process has failed.", bestPSResult == -100026 ? "Utilization criterion is not fulfilled. Modify the cross-section candidate list or review the structure and the load magnitudes." : "");
                            break;

                        case EResultType.rtCritical:
                            ENUM_CombinationType cType = axResultCase.combType;
                            // Critical results are chosen by combination type alone, with no case
                            // ID.
                            bestPSResult = axOpt.GetCriticalPredefinedShapesOptimizationResults(itemID, cType.t, aType, ref axOptResult);
                            if (bestPSResult <= 0) AddError(Converter.GetErrorEnumMember<ECrossSectionOptimizationError>(bestPSResult), "CS Opt.", $"{simpleResCaseName}, Group '{groupName}' [PS] - Optimization process has failed.", bestPSResult == -100026 ? "Utilization criterion is not fulfilled. Modify the cross-section candidate list or review the structure and the load magnitudes." : "");
                            break;
                    }

                    //AxOptResult is sorted from lowest utilization to higher
                    if (axOptResult == null) return;

                    //Currently selects the first => optGroup could (in theory) contain more...
                    FillDictWithResults(axOptResult);
                    // Runs after FillDictWithResults so the cross-section is built from the values
                    // just stored.
                    FillCrossSectionData();
                }
            }
        }
    }
}
