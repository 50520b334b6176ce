/*
 * Configures, stores and runs an AxisVM nonlinear static analysis for a chosen set of load cases
 * and load combinations. The public fields hold the settings, which map one-to-one onto an
 * RNonLinearAnalysis_V162 record. RunAnalysis fills that record from the fields and runs it once
 * per load case and then once per combination. SetUpFromRecord reads such a record back into the
 * fields, and RCSettingsMatch compares the fields with a stored record. Clone, Equals and ToString
 * work over the same field set, so a new setting has to be added to each of them and to both
 * record conversions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using AxisVM;
using Grasshopper.Kernel;
using static GrassHopperToAxisVM.Structs;

#pragma warning disable CS0612 // Type or member is obsolete

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Settings object for the nonlinear static analysis type; the constructor fixes its analysis
    /// type and main form tab.
    /// </summary>
    public class AxNonlinSTSettings : Structs.AxAnalysisSettings
    {
        /// <summary>
        /// Load cases to analyse; each one gets its own analysis run, and each is resolved to an
        /// AxisVM index through its axisUID.
        /// </summary>
        public List<Structs.AxLoadCase> loadCaseList = new List<Structs.AxLoadCase>();
        /// <summary>
        /// Load combinations to analyse, run after all load cases; their AxisVM index is shifted
        /// past the load cases.
        /// </summary>
        public List<Structs.AxLoadCombination> loadCombList = new List<Structs.AxLoadCombination>();

        /// <summary>
        /// Decides which extra fields apply: force control reports the tracked node, while the two
        /// node displacement controls also use maxDisplacement.
        /// </summary>
        public Structs.ENUM_SolutionControl solutionControl = Structs.ENUM_SolutionControl.Default.Clone();
        /// <summary>
        /// Node used by the solution control; 0 means no node, and then direction and
        /// maxDisplacement are neither compared nor printed.
        /// </summary>
        public int followNode;
        public Structs.ENUM_Axis direction = Structs.ENUM_Axis.Default.Clone();
        /// <summary>
        /// Limit on the control node's displacement; ToString labels it in metres or radians.
        /// </summary>
        public double maxDisplacement;
        public int increments;
        /// <summary>
        /// When positive, ToString shows this function in place of the plain increment count.
        /// </summary>
        public int incrementFunctionID;
        public bool useSecantStiffness;
        public Structs.AxConvergenceCriteria convCriteria = Structs.AxConvergenceCriteria.Default.Clone();
        public Structs.AxIterationControl iterationControl = Structs.AxIterationControl.Default.Clone();
        public bool considerReinforcement = false;
        /// <summary>
        /// Picks actual over calculated (required) reinforcement; it only counts when
        /// considerReinforcement is true.
        /// </summary>
        public bool actualReinforcement = true;
        public bool considerCreep = false;
        public bool considerShrinkage = false;
        public bool materialNonlinearity = false;
        public bool geometricNonlinearity = false;
        public bool storeLastIncrementOnly = false;

        /// <summary>
        /// Forces the base type and form tab to the nonlinear static values, whatever the base
        /// class set them to.
        /// </summary>
        public AxNonlinSTSettings()
        {
            if (base._type != GHAxAnalysisType.nonlinearStatic)
                base._type = GHAxAnalysisType.nonlinearStatic;
            if (_mainFormTab != EMainFormTab.SA_MST_FORM_TAB)
                _mainFormTab = EMainFormTab.SA_MST_FORM_TAB;
        }

        #region temporal constructor for GUI inherit
        /// <summary>
        /// Gives GUI code a fresh default instance of this settings type through the base type.
        /// </summary>
        public override Structs.AxAnalysisSettings New()
        {
            return new AxNonlinSTSettings();
        }
        #endregion

        #region Clone
        /// <summary>
        /// Deep-copies the settings: both lists get cloned elements, and nested setting objects are
        /// cloned, with null kept as null. Only the fields declared in this class are copied here;
        /// the analysis type and form tab come from the constructor.
        /// </summary>
        public override Structs.AxAnalysisSettings Clone()
        {
            var loadCaseList = this.loadCaseList.Select(t => t.Clone()).ToList();
            var loadCombList = this.loadCombList.Select(t => t.Clone()).ToList();

            return new AxNonlinSTSettings()
            {
                loadCaseList = loadCaseList,
                loadCombList = loadCombList,
                solutionControl = solutionControl?.Clone(),
                followNode = followNode,
                direction = direction?.Clone(),
                maxDisplacement = maxDisplacement,
                increments = increments,
                incrementFunctionID = incrementFunctionID,
                convCriteria = convCriteria?.Clone(),
                considerReinforcement = considerReinforcement,
                actualReinforcement = actualReinforcement,
                considerCreep = considerCreep,
                considerShrinkage = considerShrinkage,
                materialNonlinearity = materialNonlinearity,
                geometricNonlinearity = geometricNonlinearity,
                storeLastIncrementOnly = storeLastIncrementOnly,
                useSecantStiffness = useSecantStiffness,
                iterationControl = iterationControl?.Clone()
            };
        } 
        #endregion

        #region Utility
        /// <summary>
        /// Two settings are equal only if they are of exactly the same runtime type, the base part
        /// is equal, and every field here matches.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || !GetType().Equals(obj.GetType())) return false;

            var b = base.Equals(obj);

            AxNonlinSTSettings other = obj as AxNonlinSTSettings;
            // Load cases must match item by item in the same order, so the same cases listed in
            // another order count as different; two null lists count as equal.
            b = b && ((loadCaseList != null && other.loadCaseList != null && loadCaseList.SequenceEqual(other.loadCaseList))
                || (loadCaseList == null && other.loadCaseList == null));
            b = b && ((loadCombList != null && other.loadCombList != null && loadCombList.SequenceEqual(other.loadCombList))
                || (loadCombList == null && other.loadCombList == null));
            // Each nested object is equal when both sides are null, or both are non-null and their
            // Equals agrees.
            b = b && ((convCriteria != null && other.convCriteria != null && convCriteria.Equals(other.convCriteria))
                || (convCriteria == null && other.convCriteria == null));
            b = b && ((direction != null && other.direction != null && direction.Equals(other.direction))
                || (direction == null && other.direction == null));
            b = b && ((iterationControl != null && other.iterationControl != null && iterationControl.Equals(other.iterationControl))
                || (iterationControl == null && other.iterationControl == null));
            b = b && ((solutionControl != null && other.solutionControl != null && solutionControl.Equals(other.solutionControl))
                || (solutionControl == null && other.solutionControl == null));
            // maxDisplacement is compared with exact double equality, so values that differ only
            // by rounding are unequal.
            b = b && this.followNode == other.followNode && this.maxDisplacement == other.maxDisplacement
                && this.increments == other.increments && this.incrementFunctionID == other.incrementFunctionID
                && this.useSecantStiffness == other.useSecantStiffness
                && this.considerReinforcement == other.considerReinforcement && this.considerShrinkage == other.considerShrinkage
                && this.considerCreep == other.considerCreep && this.actualReinforcement == other.actualReinforcement
                && this.materialNonlinearity == other.materialNonlinearity
                && this.geometricNonlinearity == other.geometricNonlinearity && this.storeLastIncrementOnly == other.storeLastIncrementOnly;

            return b;
        }

        /// <summary>
        /// Equal objects always have equal increments, so this hash is consistent with Equals, but
        /// settings that share an increment count collide.
        /// </summary>
        public override int GetHashCode()
        {
            return increments;
        }

        /// <summary>
        /// Builds a multi-line summary with one line per setting group; lines that do not apply to
        /// the current choices are left out.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(Type.ToString()).Append("\n");
            if (loadCaseList.Count > 0)
            {
                sb.Append("Load cases: ");
                // Each name is followed by " ," and the last two characters are then removed; for
                // cases LC1 and LC2 this yields "Load cases: LC1 ,LC2".
                loadCaseList.ForEach(t => sb.Append(t.lcName + " ,"));
                int len = sb.Length;
                sb.Remove(len - 2, 2).AppendLine();
            }
            if (loadCombList.Count > 0)
            {
                sb.Append("Load combinations: ");
                loadCombList.ForEach(t => sb.Append(t.nameID + " ,"));
                int len = sb.Length;
                sb.Remove(len - 2, 2).AppendLine();
            }

            sb.Append(string.Format("Solution control: {0} \n", solutionControl));
            // Reads solutionControl.t, so solutionControl must not be null when this is called.
            switch (solutionControl.t)
            {
                case ESolutionControl.eSCForce:
                    // A tracked node is only shown when followNode is positive.
                    if (followNode > 0) sb.Append(string.Format("Tracked node: {0}, direction: {1} \n", followNode, direction));
                    break;
                case ESolutionControl.SCFixedNodeDisplacement:
                    // Fixed and incremental node displacement print the same line, including the
                    // displacement limit.
                    if (followNode > 0) sb.Append(string.Format("Control node: {0}, direction: {1}, max. displ: {2} [m or rad] \n", followNode, direction, maxDisplacement));
                    break;
                case ESolutionControl.SCIncrementalNodeDisplacement:
                    if (followNode > 0) sb.Append(string.Format("Control node: {0}, direction: {1}, max. displ: {2} [m or rad] \n", followNode, direction, maxDisplacement));
                    break;
                default:
                    break;
            }
            // A positive increment function ID replaces the increment count in the text; 0 or
            // below shows the plain count.
            if (incrementFunctionID > 0) sb.Append(string.Format("Incr. function ID: {0} \n", incrementFunctionID));
            else sb.Append(string.Format("Increments: {0} \n", increments));

            if (convCriteria != null) sb.Append("Conv. criteria: \n").Append(string.Format("{0}", convCriteria));
            if (useSecantStiffness) sb.Append("Use secant stiffness \n");
            else sb.Append("Do not use secant stiffness \n");
            if (iterationControl != null) sb.Append("Iteration control: \n").Append(string.Format("{0}", iterationControl));

            if (materialNonlinearity) sb.Append("Follow nonlinear behaviour of materials and finite elements \n");
            if (geometricNonlinearity) sb.Append("Follow geometric nonlinearity \n");

            // Reinforcement type, creep and shrinkage are only listed when reinforcement is
            // considered, which is the same condition RunAnalysis uses to write them.
            if (considerReinforcement)
            {
                sb.Append("Consider reinforcement \n");
                string str = actualReinforcement ? "Actual" : "Calculated";
                sb.Append(str + " reinforcement \n");
                if (considerCreep) sb.Append("Consider creep \n");
                if (considerShrinkage) sb.Append("Consider shrinkage \n");
            }

            if (storeLastIncrementOnly) sb.Append("Store last increment only \n");

            return sb.ToString();
        }
        #endregion

        #region Setup and set AxisVM
        /// <summary>
        /// Get the Analysis type as ENUM_AnalysisType struct object.
        /// </summary>
        /// <returns></returns>
        public override Structs.ENUM_AnalysisType GetAnalysisType(bool seismicLinST = false)
        {
            // Marks the settings as non-linear as a side effect; seismicLinST has no effect for
            // this type.
            _isLinearAnalysis = false;
            return new Structs.ENUM_AnalysisType(EAnalysisType.EAT_NonLinear);
        }

        public override void SetUpLoads(IAxisVMModel axModel)
        {

        }

        public override void SetUpLoadCases(IAxisVMModel axModel)
        {
        }
        #endregion

        #region Read & write AxisVM records and process results
        /// <summary>
        /// Compare the settings with the AXISVM parameters of the given analysis ID.
        /// </summary>
        /// <param name="axModel"></param>
        /// <param name="rcID"></param>
        /// <param name="lcID"></param>
        /// <returns></returns>
        public override bool RCSettingsMatch(IAxisVMModel axModel, int rcID, int lcID = 0)
        {
            IAxisVMResults axResults = axModel.Results;
            #region Step 1
            //nonlinear static analysis

            var b = true;

            RNonLinearAnalysis_V162 param = default;
            // Fills param from AxisVM for the given result ID; lcID is not used by this type.
            axResults.GetNonLinearAnalysisParameters_V162(rcID, ref param);

            b = b && param.SolutionControl.Equals(solutionControl.t);
            b = b && param.NodeId.Equals(followNode);
            // Direction only counts when a node is set, and the displacement limit only counts for
            // fixed node displacement control.
            if (followNode != 0) b = b && param.Direction.Equals(direction.t);
            if (followNode != 0 && solutionControl.t == ESolutionControl.SCFixedNodeDisplacement) b = b && param.MaxDisplacement.Equals(maxDisplacement);
            // AxisVM booleans are compared by testing for lbTrue, so any other value reads as
            // false.
            b = b && (param.MaterialNonLinearity == ELongBoolean.lbTrue).Equals(materialNonlinearity);
            b = b && (param.GeometricNonLinearity == ELongBoolean.lbTrue).Equals(geometricNonlinearity);
            b = b && param.Increments.Equals(increments);
            b = b && param.IncrementFunctionId.Equals(incrementFunctionID);
            b = b && (param.ReinforcementCalculation == ELongBoolean.lbTrue).Equals(considerReinforcement);
            b = b && (param.StoreLastIncrementOnly == ELongBoolean.lbTrue).Equals(storeLastIncrementOnly);
            b = b && (param.SecantStiffness == ELongBoolean.lbTrue).Equals(useSecantStiffness);
            if(considerReinforcement)
            {
                // Maps actualReinforcement to rcActual or rcRequired, the same mapping RunAnalysis
                // uses; these three fields are skipped when reinforcement is off.
                b = b && (actualReinforcement ? EReinforcementCalculation.rcActual : EReinforcementCalculation.rcRequired).Equals(param.ReinforcementCalculationType);
                b = b && (param.ConsiderCreep == ELongBoolean.lbTrue).Equals(considerCreep);
                b = b && (param.ConsiderShrinkage == ELongBoolean.lbTrue).Equals(considerShrinkage);
            }
            // A null convergence or iteration object skips its whole group, so any stored values
            // in it are accepted.
            if (convCriteria != null)
            {
                b = b && param.Iterations.Equals(convCriteria.iterations);
                b = b && param.DisplacementConvergenceValue.Equals(convCriteria.displacementConvergenceValue);
                b = b && param.ForceConvergenceValue.Equals(convCriteria.forceConvergenceValue);
                b = b && param.WorkConvergenceValue.Equals(convCriteria.workConvergenceValue);
                b = b && (param.EnableDisplacementConvergence == ELongBoolean.lbTrue).Equals(convCriteria.enableDisplacementConvergence);
                b = b && (param.EnableForceConvergence == ELongBoolean.lbTrue).Equals(convCriteria.enableForceConvergence);
                b = b && (param.EnableWorkConvergence == ELongBoolean.lbTrue).Equals(convCriteria.enableWorkConvergence);
            }
            if (iterationControl != null)
            {
                b = b && (param.StrainIncAutoConstraint == ELongBoolean.lbTrue).Equals(iterationControl.strainIncAutoConstraint);
                b = b && (param.DisplacemetIncConstraint == ELongBoolean.lbTrue).Equals(iterationControl.displIncConstraint);
                // Displacement and rotation limits are only compared when the displacement
                // increment constraint is on, the same rule RunAnalysis uses when writing them.
                if (iterationControl.displIncConstraint)
                {
                    b = b && param.DIC_Displacement.Equals(iterationControl.dic_displacement);
                    b = b && param.DIC_Rotation.Equals(iterationControl.dic_rotation);
                }
            }

            return b;
            #endregion
        }

        /// <summary>
        /// Loads every setting from the stored parameters of analysis rcID; a call result of 0 or
        /// less counts as failure, and then the fields are left unchanged and false is returned.
        /// </summary>
        public override bool SetUpFromRecord(IAxisVMModel axModel, int rcID, int lcID = 0)
        {
            IAxisVMResults axResults = axModel.Results;
            #region Step 1
            //nonlinear static analysis
            RNonLinearAnalysis_V162 param = default;
            int tempint = axResults.GetNonLinearAnalysisParameters_V162(rcID, ref param);
            bool ret = tempint > 0;
            if (ret)
            {
                // Unlike RCSettingsMatch and RunAnalysis, this reads every field without
                // condition, so the reinforcement subfields and limits are copied even when their
                // switches are off.
                solutionControl = new Structs.ENUM_SolutionControl(param.SolutionControl);
                followNode = param.NodeId;
                direction = new Structs.ENUM_Axis(param.Direction);
                maxDisplacement = param.MaxDisplacement;
                materialNonlinearity = param.MaterialNonLinearity == ELongBoolean.lbTrue;
                geometricNonlinearity = param.GeometricNonLinearity == ELongBoolean.lbTrue;
                increments = param.Increments;
                incrementFunctionID = param.IncrementFunctionId;
                considerReinforcement = param.ReinforcementCalculation == ELongBoolean.lbTrue;
                storeLastIncrementOnly = param.StoreLastIncrementOnly == ELongBoolean.lbTrue;
                useSecantStiffness = param.SecantStiffness == ELongBoolean.lbTrue;
                actualReinforcement = param.ReinforcementCalculationType == EReinforcementCalculation.rcActual;
                considerCreep = param.ConsiderCreep == ELongBoolean.lbTrue;
                considerShrinkage = param.ConsiderShrinkage == ELongBoolean.lbTrue;
                // The object initializer then sets all three enable flags from the record, so they
                // follow the record whatever the constructor arguments are.
                convCriteria = new Structs.AxConvergenceCriteria(param.Iterations, true, true, true,
                    param.DisplacementConvergenceValue, param.ForceConvergenceValue, param.WorkConvergenceValue)
                {
                    enableDisplacementConvergence = param.EnableDisplacementConvergence == ELongBoolean.lbTrue,
                    enableForceConvergence = param.EnableForceConvergence == ELongBoolean.lbTrue,
                    enableWorkConvergence = param.EnableWorkConvergence == ELongBoolean.lbTrue
                };
                // The constraint switches are likewise overwritten from the record after
                // construction.
                iterationControl = new Structs.AxIterationControl(true, true, param.DIC_Displacement, param.DIC_Rotation)
                {
                    strainIncAutoConstraint = param.StrainIncAutoConstraint == ELongBoolean.lbTrue,
                    displIncConstraint = param.DisplacemetIncConstraint == ELongBoolean.lbTrue
                };
            }
            return ret;
            #endregion
        }

        /// <summary>
        /// Returns AxisVM indices for all load cases, followed by all combinations; each
        /// combination index is shifted by axLCCount, so with 5 load cases combination 2 becomes 7.
        /// </summary>
        public override List<int> GetLCs(IAxisVMModel axModel, int axLCCount)
        {
            var temp = new List<int>();
            // Indices are looked up by UID at call time, so they follow the model's current order.
            temp.AddRange(loadCaseList.ConvertAll(x => axModel.LoadCases.get_IndexOfUID(x.axisUID)));
            temp.AddRange(loadCombList.ConvertAll(x => axModel.LoadCombinations.get_IndexOfUID(x.axisUID) + axLCCount));
            return temp;
        }

        /// <summary>
        /// Run nonlinear static analysis.
        /// </summary>
        /// <param name="axApp">AXISVM Application</param>
        /// <param name="filePath">BIM model file path</param>
        public override void RunAnalysis(IAxisVMApplication axApp, string filePath)
        {
            // Clears earlier errors so the error list only reflects this run.
            _errorList.Clear();
            var axModels = axApp.Models;
            // Runs on the model at index 1 of the application's model collection.
            var axModel = axModels[1] as AxisVMModel;
            var axCalc = axModel.Calculation;

            #region Step 1
            //Setup the nonlinear analysis

            ELongBoolean b;
            // One parameter record is built once and reused for every run; only LoadCase changes
            // from one run to the next.
            RNonLinearAnalysis_V162 param = new RNonLinearAnalysis_V162
            {
                SolutionControl = solutionControl.t,
                NodeId = followNode,
                MaxDisplacement = maxDisplacement,
                Direction = direction.t,
                MaterialNonLinearity = materialNonlinearity ? ELongBoolean.lbTrue : ELongBoolean.lbFalse,
                GeometricNonLinearity = geometricNonlinearity ? ELongBoolean.lbTrue : ELongBoolean.lbFalse,
                Increments = increments,
                IncrementFunctionId = incrementFunctionID,
                ReinforcementCalculation = considerReinforcement ? ELongBoolean.lbTrue : ELongBoolean.lbFalse,
                StoreLastIncrementOnly = storeLastIncrementOnly ? ELongBoolean.lbTrue : ELongBoolean.lbFalse,
                SecantStiffness = useSecantStiffness ? ELongBoolean.lbTrue : ELongBoolean.lbFalse
            };
            // The reinforcement type, creep and shrinkage are written only when reinforcement is
            // considered; otherwise they keep the struct defaults.
            if (considerReinforcement)
            {
                param.ReinforcementCalculationType = actualReinforcement
                    ? EReinforcementCalculation.rcActual : EReinforcementCalculation.rcRequired;
                param.ConsiderCreep = considerCreep ? ELongBoolean.lbTrue : ELongBoolean.lbFalse;
                param.ConsiderShrinkage = considerShrinkage ? ELongBoolean.lbTrue : ELongBoolean.lbFalse;
            }
            // When convCriteria or iterationControl is null, its fields keep the struct defaults
            // rather than being set.
            if (convCriteria != null)
            {
                param.Iterations = convCriteria.iterations;
                param.DisplacementConvergenceValue = convCriteria.displacementConvergenceValue;
                param.ForceConvergenceValue = convCriteria.forceConvergenceValue;
                param.WorkConvergenceValue = convCriteria.workConvergenceValue;
                param.EnableDisplacementConvergence = convCriteria.enableDisplacementConvergence ? ELongBoolean.lbTrue : ELongBoolean.lbFalse;
                param.EnableForceConvergence = convCriteria.enableForceConvergence ? ELongBoolean.lbTrue : ELongBoolean.lbFalse;
                param.EnableWorkConvergence = convCriteria.enableWorkConvergence ? ELongBoolean.lbTrue : ELongBoolean.lbFalse;
            }
            if (iterationControl != null)
            {
                param.StrainIncAutoConstraint = iterationControl.strainIncAutoConstraint ? ELongBoolean.lbTrue : ELongBoolean.lbFalse;
                param.DisplacemetIncConstraint = iterationControl.displIncConstraint ? ELongBoolean.lbTrue : ELongBoolean.lbFalse;
                // Displacement and rotation limits are sent only when the displacement increment
                // constraint is enabled.
                if (iterationControl.displIncConstraint)
                {
                    param.DIC_Displacement = iterationControl.dic_displacement;
                    param.DIC_Rotation = iterationControl.dic_rotation;
                }
            }

            #endregion

            #region Step 2
            //check if we have saved the model before
            IAxisVMLoadCases axLCs = axModel.LoadCases;
            // An empty path is reported, but the loop below still goes on and tries each save and
            // analysis.
            if (filePath == null || filePath == "")
            {
                AddError(null, "Save model",
                    "File path is null or empty therefore the model can not be saved. Define a filepath on the AXISVM Settings component or save the model by hand.");
            }

            ELongBoolean ret;
            string errorList = null;
            // Each load case is saved, resolved to its index and analysed in turn; failures are
            // recorded with AddError and the loop goes on with the next case.
            foreach (var item in loadCaseList)
            {
                // Saves the model to filePath before each analysis run.
                ret = axModel.SaveToFile(filePath, ELongBoolean.lbTrue);
                if (!(ret == ELongBoolean.lbTrue))
                    AddError(null, "Save model",
                    string.Format(
                    "Saving model before nonlinear static analysis of load case '{0}' has not been successful to the given path: {1}.",
                    item.lcName, filePath));

                // Looks up the case's current AxisVM index from its UID; a result of 0 or below is
                // an error code.
                param.LoadCase = axLCs.get_IndexOfUID(item.axisUID);
                // The non-positive value is passed to Converter.GetErrorEnumMember so the recorded
                // error carries the matching ELoadCasesError member.
                if(param.LoadCase <= 0)
                    AddError(Converter.GetErrorEnumMember<ELoadCasesError>(param.LoadCase), "NonlinST Analysis",
                        string.Format("Invalid load case ID for nonlinear static analysis. LC name: {0}\n",
                        item.lcName));

                // The flags come from the base settings, and errorList is passed by ref to receive
                // AxisVM's error text.
                b = axCalc.NonLinearAnalysis2_V162(ref param, UserInteraction, ShowErrors, ref errorList);

                if (!(b == ELongBoolean.lbTrue))
                    AddError(null, "", string.Format(
                        "Nonlinear static analysis has not been completed for load case called: '{0}'. \n", item.lcName));

                // Any text returned by AxisVM is attached to the error entry for this load case.
                if (errorList != null && errorList != "")
                    AddError(null, "", string.Format(
                        "Nonlinear static analysis: error(s) occurred regarding load case called '{0}'. \nError list from AXISVM: \n",
                        item.lcName), errorList);
            }
            // Combinations use a separate error string from the load cases.
            string combErrorList = null;
            foreach (var item in loadCombList)
            {
                ret = axModel.SaveToFile(filePath, ELongBoolean.lbTrue);
                if (!(ret == ELongBoolean.lbTrue))
                    AddError(null, "Save model",
                    string.Format(
                    "Saving model before nonlinear static analysis of load combination '{0}' has not been successful to the given path: {1}.",
                    item.nameID, filePath));

                // Combination indices follow the load cases, so the combination's own index is
                // offset by the current load case count. The index is looked up by UID, as in
                // GetLCs; a UID missing from the model keeps its error code.
                int combIndex = axModel.LoadCombinations.get_IndexOfUID(item.axisUID);
                // For example, with 4 load cases, combination index 2 becomes LoadCase 6, while a
                // lookup result of -1 stays -1 and is reported below.
                param.LoadCase = combIndex > 0 ? combIndex + axLCs.Count : combIndex;
                if(param.LoadCase <= 0)
                    AddError(Converter.GetErrorEnumMember<ELoadCasesError>(param.LoadCase), "NonlinST Analysis",
                        string.Format("Invalid load combination ID for nonlinear static analysis. LC name: {0}\n",
                        item.nameID));

                // Runs with the same shared parameters as the load cases; only LoadCase differs.
                b = axCalc.NonLinearAnalysis2_V162(ref param, UserInteraction, ShowErrors, ref combErrorList);

                if (!(b == ELongBoolean.lbTrue))
                    AddError(null, "", string.Format(
                        "Nonlinear static analysis has not been completed for load combination called: '{0}'.\n", item.nameID));

                // AxisVM's error text for the combination is attached in the same way as for load
                // cases.
                if (combErrorList != null && combErrorList != "")
                    AddError(null, "", string.Format(
                        "Nonlinear static analysis: error(s) occurred regarding load combination called '{0}'. \nError list from AXISVM: \n",
                        item.nameID), combErrorList);

            }
            #endregion
        }
        #endregion
    }
}
