/*
 * Holds the settings of an AxisVM vibration analysis, first or second order, and moves them in
 * both directions between these fields and the RVibration_V162 record. RunAnalysis builds the
 * record from the fields and runs the analysis either once on masses alone or once for each
 * selected load case and combination. RCSettingsMatch checks an existing result record against the
 * fields, and SetUpFromRecord copies a record back into them. secondOrder chooses the first- or
 * second-order API calls in all three methods, so it must be set before a record is read. Errors
 * are collected through AddError rather than thrown.
 */
using AxisVM;
using static GrassHopperToAxisVM.Structs;
using Rhino.Geometry;

using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System;
using System.Dynamic;
using System.Runtime.CompilerServices;
using System.IO;
using System.Data;
using Grasshopper.Kernel.Types.Transforms;
using System.Text;

namespace GrassHopperToAxisVM
{
    public class AxVibrationSettings : Structs.AxAnalysisSettings
    {
        /// <summary>
        /// Load cases and combinations to analyse; RunAnalysis uses them only when loads are
        /// converted to masses, with one run per entry.
        /// </summary>
        public List<Structs.AxLoadCase> loadCaseList = new List<Structs.AxLoadCase>();
        public List<Structs.AxLoadCombination> loadCombList = new List<Structs.AxLoadCombination>();
        public bool secondOrder = false;
        /// <summary>
        /// Number of mode shapes requested from AxisVM; it also serves as the hash code.
        /// </summary>
        public int modeShapes = 0;
        /// <summary>
        /// Chooses the mass source. When true, masses come from loads and concentratedMasses and
        /// concMassesToLoads apply; when false, elementMasses and massesToLoads apply instead.
        /// RunAnalysis and RCSettingsMatch ignore the flags of the mode that is not selected.
        /// </summary>
        public bool loadsToMasses = true;
        public bool concentratedMasses = false;
        public bool concMassesToLoads = false;
        public bool elementMasses = false;
        public bool massesToLoads = false;
        /// <summary>
        /// Supplies the iteration count and the eigenvalue and eigenvector convergence limits that
        /// are written into the record.
        /// </summary>
        public Structs.AxConvergenceCriteria convCriteria = Structs.AxConvergenceCriteria.Default.Clone();
        public bool increaseSupportStiffness = false;
        public bool convertSlabsToDiaphragm = false;
        /// <summary>
        /// Each direction flag maps to one MassComponent field of the record; ToString lists only
        /// the flags that are set.
        /// </summary>
        public bool mX = true;
        public bool mY = true;
        public bool mZ = true;
        public bool consistentMassMatrix = false;
        /// <summary>
        /// Selects which masses count; heightZ is read only for the height-above choice and storey
        /// only for the storey-levels-above choice.
        /// </summary>
        public Structs.ENUM_MassesTakenIntoAccount massesTakenIntoAccount = new Structs.ENUM_MassesTakenIntoAccount(0);

        public double heightZ = 0;
        public Structs.AxStorey storey = null;

        public AxVibrationSettings() : base()
        {
            _type = GHAxAnalysisType.vibration;
            _mainFormTab = EMainFormTab.MFT_DETERMINATIONVIBRATION;
        }
        public override Structs.AxAnalysisSettings New() => new AxVibrationSettings();

        /// <summary>
        /// The lists are rebuilt from cloned elements, and each reference field is cloned behind a
        /// null check, so a null criteria, mass selection or storey stays null in the copy.
        /// </summary>
        public override Structs.AxAnalysisSettings Clone()
        {
            List<Structs.AxLoadCase> axLoadCases = loadCaseList.Select(t => t.Clone()).ToList();
            List<Structs.AxLoadCombination> axCombinations = loadCombList.Select(t => t.Clone()).ToList();
            return new AxVibrationSettings
            {
                loadCaseList = axLoadCases,
                loadCombList = axCombinations,
                secondOrder = secondOrder,
                modeShapes = modeShapes,
                loadsToMasses = loadsToMasses,
                concentratedMasses = concentratedMasses,
                concMassesToLoads = concMassesToLoads,
                elementMasses = elementMasses,
                massesToLoads = massesToLoads,
                convCriteria = convCriteria?.Clone(),
                increaseSupportStiffness = increaseSupportStiffness,
                convertSlabsToDiaphragm = convertSlabsToDiaphragm,
                mX = mX,
                mY = mY,
                mZ = mZ,
                consistentMassMatrix = consistentMassMatrix,
                massesTakenIntoAccount = massesTakenIntoAccount?.Clone(),
                heightZ = heightZ,
                storey = storey?.Clone()
            };
        }

        public override bool Equals(object obj)
        {
            if (obj == null || !GetType().Equals(obj.GetType()))
            {
                return false;
            }
            // Each reference member must be non-null and equal in both objects, or null in both.
            // The lists are compared element by element in order, so the same cases in a different
            // order are unequal.
            bool areEqual = base.Equals(obj);
            AxVibrationSettings x = (AxVibrationSettings)obj;
            areEqual = areEqual && ((loadCaseList != null && x.loadCaseList != null && loadCaseList.SequenceEqual(x.loadCaseList)) || loadCaseList == null && x.loadCaseList == null);
            areEqual = areEqual && ((loadCombList != null && x.loadCombList != null && loadCombList.SequenceEqual(x.loadCombList)) || loadCombList == null && x.loadCombList == null);
            areEqual = areEqual && ((convCriteria != null && x.convCriteria != null && convCriteria.Equals(x.convCriteria)) || convCriteria == null && x.convCriteria == null);
            areEqual = areEqual && ((massesTakenIntoAccount != null && x.massesTakenIntoAccount != null && massesTakenIntoAccount.Equals(x.massesTakenIntoAccount)) || massesTakenIntoAccount == null && x.massesTakenIntoAccount == null);
            areEqual = areEqual && ((storey != null && x.storey != null && storey.Equals(x.storey)) || storey == null && x.storey == null);
            areEqual = areEqual && secondOrder == x.secondOrder && modeShapes == x.modeShapes && loadsToMasses == x.loadsToMasses;
            areEqual = areEqual && concentratedMasses == x.concentratedMasses && concMassesToLoads == x.concMassesToLoads && elementMasses == x.elementMasses;
            areEqual = areEqual && massesToLoads == x.massesToLoads && increaseSupportStiffness == x.increaseSupportStiffness && convertSlabsToDiaphragm == x.convertSlabsToDiaphragm;
            areEqual = areEqual && mX == x.mX && mY == x.mY && mZ == x.mZ && consistentMassMatrix == x.consistentMassMatrix && heightZ == x.heightZ;
            return areEqual;
        }
        /// <summary>
        /// Equals compares modeShapes, so equal settings always share this hash.
        /// </summary>
        public override int GetHashCode() => modeShapes;

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(Type.ToString());
            if (!secondOrder)
                sb.Append(" (1st order) \n");
            else
                sb.Append(" (2nd order) \n");
            // Names are joined with " ," and the last two characters are then cut off; for example
            // "Load cases: LC1 ,LC2 ," becomes "Load cases: LC1 ,LC2" before the line break.
            if (loadCaseList.Count > 0)
            {
                sb.Append("Load cases: ");
                foreach (Structs.AxLoadCase t in loadCaseList)
                    sb.Append(t.lcName + " ,");
                int remLen = sb.Length;
                sb.Remove(remLen - 2, 2).AppendLine();
            }
            if (loadCombList.Count > 0)
            {
                sb.Append("Load combinations: ");
                foreach (Structs.AxLoadCombination t in loadCombList)
                    sb.Append(t.nameID + " ,");
                int remLen = sb.Length;
                sb.Remove(remLen - 2, 2).AppendLine();
            }
            sb.Append(String.Format("Mode shapes: {0} \n", modeShapes));
            // The sub-options printed follow the mass source, matching the flags RunAnalysis
            // actually sends.
            if (loadsToMasses)
            {
                sb.Append("Convert loads to masses \n");
                if (concentratedMasses) sb.Append("  Concentrated masses \n");
                if (concMassesToLoads) sb.Append("  Convert conc. masses to loads \n");
            }
            else
            {
                sb.Append("Masses only \n");
                if (elementMasses) sb.Append("  Element masses \n");
                if (massesToLoads) sb.Append("  Convert masses to loads \n");
            }
            // The criteria are printed through their own ToString.
            if (convCriteria != null) sb.Append("Conv.criteria: \n").Append(String.Format("{0} ", convCriteria));
            if (increaseSupportStiffness) sb.Append("Use increased support stiffness \n");
            else sb.Append("Do not use increased support stiffness \n");
            if (convertSlabsToDiaphragm) sb.Append("Convert slabls to diaphragms \n");
            else sb.Append("Slabs are not converted into diaphragms \n");
            // This guard matters: with no component set, cutting two characters would remove part
            // of the heading instead of a trailing ", ".
            if (mX || mY || mZ)
            {
                sb.Append("Include mass components: ");
                if (mX) sb.Append("m_x, ");
                if (mY) sb.Append("m_y, ");
                if (mZ) sb.Append("m_z, ");
                int remLen = sb.Length;
                sb.Remove(remLen - 2, 2).AppendLine();
            }
            if (consistentMassMatrix) sb.Append("Consistent mass matrix \n");
            else sb.Append("Diagonal mass matrix \n");
            // Only the height and storey modes print extra detail. Any other value adds no line,
            // and the storey line is skipped when no storey is set.
            switch (massesTakenIntoAccount.t)
            {
                case EMassesTakenIntoAccount.GMTIA_All:
                    sb.Append("All masses considered \n");
                    break;
                case EMassesTakenIntoAccount.GMTIA_ZHeightAbove:
                    sb.Append(String.Format("Masses above height {0} m considered \n", heightZ));
                    break;
                case EMassesTakenIntoAccount.GMTIA_StoreyLevelsAbove:
                    if (storey != null) sb.Append("Masses above storey " + storey.name + " considered \n");
                    break;
            }
            return sb.ToString();
        }

        /// <summary>
        /// The argument is not read. The returned type and the linear flag both follow secondOrder:
        /// first order gives EAT_Vibration and marks the analysis linear, and second order gives
        /// VIBRATION_2ND_ORDER and marks it nonlinear.
        /// </summary>
        public override Structs.ENUM_AnalysisType GetAnalysisType(bool seismicLinST = true)
        {
            if (!secondOrder)
            {
                _isLinearAnalysis = true;
                return new Structs.ENUM_AnalysisType(EAnalysisType.EAT_Vibration);
            }
            else
            {
                _isLinearAnalysis = false;
                return new Structs.ENUM_AnalysisType(EAnalysisType.VIBRATION_2ND_ORDER);
            }
        }

        public override void SetUpLoads(IAxisVMModel axModel)
        {
            // Currently there are no loads to apply
        }

        public override void SetUpLoadCases(IAxisVMModel axModel)
        {
            // Currently there are no load cases to set up
        }

        /// <summary>
        /// Reads the stored vibration parameters of result record rcID, using the nonlinear getter
        /// when secondOrder is set. It then checks them field by field against what RunAnalysis
        /// would send for the current settings. Each comparison is ANDed in, so a single mismatch
        /// makes the result false.
        /// </summary>
        public override bool RCSettingsMatch(IAxisVMModel axModel, int rcID, int lcID = 0)
        {
            RVibration_V162 R_Vibration = new RVibration_V162();

            IAxisVMResults axResults = axModel.Results;
            IAxisVMLoadCases axLoadCases = axModel.LoadCases;

            bool rcMatches = true;

            //Vibration parameters
            R_Vibration = default(RVibration_V162);
            if (secondOrder) axResults.GetNonLinearVibrationParameters_V162(rcID, ref R_Vibration);
            else axResults.GetVibrationParameters_V162(rcID, ref R_Vibration);
            rcMatches = rcMatches && (loadsToMasses ? EMassControl.MC_FROM_LOADS : EMassControl.EMassControl_Masses).Equals(R_Vibration.MassControl);
            // Concentrated masses are compared only when the record itself takes masses from
            // loads; in the other mode their stored value does not matter.
            if (R_Vibration.MassControl == EMassControl.MC_FROM_LOADS) rcMatches = rcMatches && (R_Vibration.ConcentratedMasses == ELongBoolean.lbTrue).Equals(concentratedMasses);
            // RunAnalysis sends element masses only in masses-only mode, so the expected value is
            // elementMasses combined with that mode.
            rcMatches = rcMatches && (R_Vibration.ElementMasses == ELongBoolean.lbTrue).Equals(elementMasses && !loadsToMasses);
            rcMatches = rcMatches && (R_Vibration.MassComponentX == ELongBoolean.lbTrue).Equals(mX);
            rcMatches = rcMatches && (R_Vibration.MassComponentY == ELongBoolean.lbTrue).Equals(mY);
            rcMatches = rcMatches && (R_Vibration.MassComponentZ == ELongBoolean.lbTrue).Equals(mZ);
            rcMatches = rcMatches && (R_Vibration.ConvertSlabsToDiaphragms == ELongBoolean.lbTrue).Equals(convertSlabsToDiaphragm);
            rcMatches = rcMatches && (R_Vibration.IncreasedSupportStiffness == ELongBoolean.lbTrue).Equals(increaseSupportStiffness);
            rcMatches = rcMatches && R_Vibration.MassesTakenIntoAccount.Equals(massesTakenIntoAccount.t);
            if (massesTakenIntoAccount.t == EMassesTakenIntoAccount.GMTIA_ZHeightAbove)
                rcMatches = rcMatches && R_Vibration.HeightZ.Equals(heightZ);
            else if (massesTakenIntoAccount.t == EMassesTakenIntoAccount.GMTIA_StoreyLevelsAbove)
            {
                IAxisVMStoreys axStoreys = axModel.Storeys;
                // The storey is located by its elevation. A missing storey and a non-positive
                // index both compare as 0, which is the value RunAnalysis writes in those cases.
                int storeyID = storey != null ? axStoreys.IndexOfZ(storey.z) : 0;
                rcMatches = rcMatches && R_Vibration.StoryID.Equals(storeyID > 0 ? storeyID : 0);
            }
            // RunAnalysis always sends reduced seismic stiffness as off, so a record with it
            // switched on never matches.
            rcMatches = rcMatches && R_Vibration.SeismReducedStiffness == ELongBoolean.lbFalse;
            // A consistent matrix maps to CMT_CONSISTENT and any other setting to CMT_LUMPED, the
            // same mapping RunAnalysis uses.
            rcMatches = rcMatches && (consistentMassMatrix ? EMassMatrixType.CMT_CONSISTENT : EMassMatrixType.CMT_LUMPED).Equals(R_Vibration.MassMatrixType);
            rcMatches = rcMatches && R_Vibration.ModeShapes.Equals(modeShapes);
            // The convergence values are compared with exact equality, so values that differ only
            // by rounding count as a mismatch.
            rcMatches = rcMatches && R_Vibration.Iterations.Equals(convCriteria.iterations);
            rcMatches = rcMatches && R_Vibration.EigenValueConvergence.Equals(convCriteria.eigenvalueConvergenceValue);
            rcMatches = rcMatches && R_Vibration.EigenVectorConvergence.Equals(convCriteria.eigenvectorConvergenceValue);
            if (secondOrder)
            {
                // Both mass modes share one record field: it must equal concMassesToLoads when
                // loads are converted and massesToLoads otherwise. For example, loadsToMasses
                // false with massesToLoads true expects true.
                bool convertNLDOFMassesToLoads = (loadsToMasses && concMassesToLoads) || (!loadsToMasses && massesToLoads);
                rcMatches = rcMatches && (R_Vibration.ConvertConcentratedMassesToLoads == ELongBoolean.lbTrue).Equals(convertNLDOFMassesToLoads);
            }
            return rcMatches;
        }

        /// <summary>
        /// Works as the inverse of RCSettingsMatch: it copies the stored parameters of record rcID
        /// into the fields and returns whether the getter gave a positive code. secondOrder is not
        /// read from the record; it selects which getter is used, so it must already be set. On
        /// failure no field changes.
        /// </summary>
        public override bool SetUpFromRecord(IAxisVMModel axModel, int rcID, int lcID = 0)
        {
            RVibration_V162 R_Vibration = new RVibration_V162();

            IAxisVMResults axResults = axModel.Results;
            IAxisVMLoadCases axLoadCases = axModel.LoadCases;

            bool success = true;

            //Vibration parameters
            R_Vibration = default(RVibration_V162);
            if (secondOrder)
                success = axResults.GetNonLinearVibrationParameters_V162(rcID, ref R_Vibration) > 0;
            else
                success = axResults.GetVibrationParameters_V162(rcID, ref R_Vibration) > 0;
            if (success)
            {
                loadsToMasses = R_Vibration.MassControl == EMassControl.MC_FROM_LOADS;
                // Concentrated masses are read only in loads-to-masses mode; otherwise the field
                // keeps its previous value.
                if (loadsToMasses)
                {
                    concentratedMasses = R_Vibration.ConcentratedMasses == ELongBoolean.lbTrue;
                }
                elementMasses = R_Vibration.ElementMasses == ELongBoolean.lbTrue;
                mX = R_Vibration.MassComponentX == ELongBoolean.lbTrue;
                mY = R_Vibration.MassComponentY == ELongBoolean.lbTrue;
                mZ = R_Vibration.MassComponentZ == ELongBoolean.lbTrue;
                convertSlabsToDiaphragm = R_Vibration.ConvertSlabsToDiaphragms == ELongBoolean.lbTrue;
                increaseSupportStiffness = R_Vibration.IncreasedSupportStiffness == ELongBoolean.lbTrue;
                massesTakenIntoAccount = new Structs.ENUM_MassesTakenIntoAccount(R_Vibration.MassesTakenIntoAccount);
                // Only the field that the mode uses, heightZ or storey, is updated; the other
                // keeps its value. A storey is rebuilt from the stored id alone, and a
                // non-positive id clears it.
                if (massesTakenIntoAccount.t == EMassesTakenIntoAccount.GMTIA_ZHeightAbove)
                    heightZ = R_Vibration.HeightZ;
                else if (massesTakenIntoAccount.t == EMassesTakenIntoAccount.GMTIA_StoreyLevelsAbove)
                {
                    if (R_Vibration.StoryID > 0) storey = new Structs.AxStorey(R_Vibration.StoryID);
                    else storey = null;
                }
                consistentMassMatrix = R_Vibration.MassMatrixType == EMassMatrixType.CMT_CONSISTENT;
                // convCriteria is replaced with a new object built from the three stored values.
                modeShapes = R_Vibration.ModeShapes;
                convCriteria = new Structs.AxConvergenceCriteria(R_Vibration.Iterations, R_Vibration.EigenValueConvergence, R_Vibration.EigenVectorConvergence);
                // The single conversion flag goes to concMassesToLoads or massesToLoads, depending
                // on the mass source just read, which undoes the combination RunAnalysis makes. A
                // first-order record leaves both fields unchanged.
                if (secondOrder)
                {
                    if (loadsToMasses)
                    {
                        concMassesToLoads = R_Vibration.ConvertConcentratedMassesToLoads == ELongBoolean.lbTrue;
                    }
                    else
                    {
                        massesToLoads = R_Vibration.ConvertConcentratedMassesToLoads == ELongBoolean.lbTrue;
                    }
                }
            }
            return success;
        }

        /// <summary>
        /// Returns AxisVM indices for the selected entries: load cases looked up by UID, then
        /// combinations shifted past the load cases. For example, with axLCCount 10 a combination
        /// at index 2 becomes 12.
        /// </summary>
        public override List<int> GetLCs(IAxisVMModel axModel, int axLCCount)
        {
            List<int> selectedLCNumbers = new List<int>();
            selectedLCNumbers.AddRange(loadCaseList.ConvertAll(x => axModel.LoadCases.IndexOfUID[x.axisUID]));
            selectedLCNumbers.AddRange(loadCombList.ConvertAll(x => axModel.LoadCombinations.IndexOfUID[x.axisUID] + axLCCount));
            return selectedLCNumbers;
        }

        public override void RunAnalysis(IAxisVMApplication axApp, string filePath)
        {
            // Clearing first leaves only this run's messages in the error list.
            _errorList.Clear();

            IAxisVMModels axModels = axApp.Models;
            AxisVMModel axModel = axModels[1];
            AxisVMCalculation axCalcul = axModel.Calculation;

            // Without vibration-type convergence criteria nothing runs and an error is recorded.
            if (convCriteria == null || !convCriteria.isBucklingOrVibration)
            {
                AddError(null, "Vibration Analysis", "Convergence criteria are missing or are not of the buckling or vibration kind, therefore the vibration analysis has not been run.");
                return;
            }

            ELongBoolean success;
            // The mass-source sub-flags are masked by the mode, so a concentratedMasses left true
            // while loadsToMasses is false is sent as false; element masses are handled the same
            // way.
            AxisVM.RVibration_V162 R_Vibration = new AxisVM.RVibration_V162
            {
                Iterations = convCriteria.iterations,
                ModeShapes = modeShapes,
                EigenValueConvergence = convCriteria.eigenvalueConvergenceValue,
                EigenVectorConvergence = convCriteria.eigenvectorConvergenceValue,
                MassControl = loadsToMasses ? EMassControl.MC_FROM_LOADS : EMassControl.EMassControl_Masses,
                ConcentratedMasses = (concentratedMasses && loadsToMasses) ? ELongBoolean.lbTrue : ELongBoolean.lbFalse,
                ElementMasses = (elementMasses && !loadsToMasses) ? ELongBoolean.lbTrue : ELongBoolean.lbFalse,
                MassComponentX = mX ? ELongBoolean.lbTrue : ELongBoolean.lbFalse,
                MassComponentY = mY ? ELongBoolean.lbTrue : ELongBoolean.lbFalse,
                MassComponentZ = mZ ? ELongBoolean.lbTrue : ELongBoolean.lbFalse,
                ConvertSlabsToDiaphragms = convertSlabsToDiaphragm ? ELongBoolean.lbTrue : ELongBoolean.lbFalse,
                MassMatrixType = consistentMassMatrix ? EMassMatrixType.CMT_CONSISTENT : EMassMatrixType.CMT_LUMPED,
                IncreasedSupportStiffness = increaseSupportStiffness ? ELongBoolean.lbTrue : ELongBoolean.lbFalse,
                MassesTakenIntoAccount = massesTakenIntoAccount.t,
                SeismReducedStiffness = ELongBoolean.lbFalse,
            };
            // HeightZ is written only in height mode; otherwise the record keeps its default.
            if (massesTakenIntoAccount.t == EMassesTakenIntoAccount.GMTIA_ZHeightAbove)
                R_Vibration.HeightZ = heightZ;

            AxisVMLoadCases axLCs = axModel.LoadCases;

            if (massesTakenIntoAccount.t == EMassesTakenIntoAccount.GMTIA_StoreyLevelsAbove)
            {
                // A storey id is looked up only for a storey with a positive axisid, using its
                // elevation. A failed lookup is reported and sent as 0, and every other path also
                // sends 0.
                if (storey != null && storey.axisid > 0)
                {
                    IAxisVMStoreys axStoreys = axModel.Storeys;
                    int storeyID = axStoreys.IndexOfZ(storey.z);
                    if (storeyID > 0)
                        R_Vibration.StoryID = storeyID;
                    else
                    {
                        AddError(null, "Storey", "Storey ID has not been found for storey name: " + storey.name + ". Please, review the model.", "");
                        R_Vibration.StoryID = 0;
                    }
                }
                else
                {
                    R_Vibration.StoryID = 0;
                }
            }
            else
            {
                R_Vibration.StoryID = 0;
            }

            // Only the second-order call receives the conversion flag; it carries
            // concMassesToLoads when loads become masses and massesToLoads otherwise.
            if (secondOrder)
            {
                bool convertNLDOFMassesToLoads = (loadsToMasses && concMassesToLoads) || (!loadsToMasses && massesToLoads);
                R_Vibration.ConvertConcentratedMassesToLoads = convertNLDOFMassesToLoads ? ELongBoolean.lbTrue : ELongBoolean.lbFalse;
            }

            // A missing path only records an error; execution goes on to the save and the
            // analysis.
            if (filePath == null || filePath == "")
            {
                AddError(null, "Save model", "File path is null or empty therefore the model can not be saved. Define a filepath on the AXISVM Settings component or save the model by hand.", "");
            }

            // In masses-only mode the model is saved and analysed once, with no load case set on
            // the record. A failed save is recorded, but the analysis still runs.
            if (!loadsToMasses)
            {
                success = axModel.SaveToFile(filePath, ELongBoolean.lbTrue);
                if (success != ELongBoolean.lbTrue) AddError(null, "Save model", String.Format("Saving model before vibration analysis (considering only masses) has not been successful to the given path: {0}.", filePath), "");
                if (secondOrder)
                {
                    string list = null;
                    success = axCalcul.NonLinearVibration2_V162(ref R_Vibration, UserInteraction, ShowErrors, ref list);
                    if (success != ELongBoolean.lbTrue) AddError(null, "", "Nonlinear vibration analysis has not been completed (considering only masses).\n", "");
                    if (list != null && list != "") AddError(null, "", "Nonlinear vibration analysis: error(s) occurred. \nError list from AXISVM: \n", list);
                }
                else
                {
                    string list = null;
                    success = axCalcul.Vibration2_V162(ref R_Vibration, UserInteraction, ShowErrors, ref list);
                    if (success != ELongBoolean.lbTrue) AddError(null, "", "Vibration analysis has not been completed (considering only masses). \n", "");
                    if (list != null && list != "") AddError(null, "", "Vibration analysis: error(s) occurred. \nError list from AXISVM: \n", list);
                }
            }
            else
            {
                // In loads-to-masses mode, each load case and then each combination gets its own
                // save and run, reusing the same record with only LoadCase replaced. If both lists
                // are empty, nothing is analysed and no error is added.
                foreach (Structs.AxLoadCase axLoadCase in loadCaseList)
                {
                    success = axModel.SaveToFile(filePath, ELongBoolean.lbTrue);
                    if (success != ELongBoolean.lbTrue) AddError(null, "Save model", String.Format("Saving model before vibration analysis of load case '{0}' has not been successful to the given path: {1}.", axLoadCase.lcName, filePath), "");
                    // A UID unknown to the model gives a non-positive index. That index is
                    // reported as the matching load-case error member, and the run below still
                    // goes ahead.
                    R_Vibration.LoadCase = axLCs.IndexOfUID[axLoadCase.axisUID];
                    if (R_Vibration.LoadCase <= 0) AddError(Converter.GetErrorEnumMember<ELoadCasesError>(R_Vibration.LoadCase), "Vibration Analysis", String.Format("Invalid load case ID for vibration analysis. LC name: {0}\n", axLoadCase.lcName), "");
                    if (secondOrder)
                    {
                        // AxisVM returns its own error text through list; a non-empty text is
                        // added as a separate error alongside the failure flag.
                        string list = null;
                        success = axCalcul.NonLinearVibration2_V162(ref R_Vibration, UserInteraction, ShowErrors, ref list);
                        if (success != ELongBoolean.lbTrue) AddError(null, "", String.Format("Nonlinear vibration analysis has not been completed for load case called '{0}'.\n", axLoadCase.lcName), "");
                        if (list != null && list != "") AddError(null, "", String.Format("Nonlinear vibration analysis: error(s) occurred regarding load case called '{0}'. \nError list from AXISVM: \n", axLoadCase.lcName), list);
                    }
                    else
                    {
                        string list = null;
                        success = axCalcul.Vibration2_V162(ref R_Vibration, UserInteraction, ShowErrors, ref list);
                        if (success != ELongBoolean.lbTrue) AddError(null, "", String.Format("Vibration analysis has not been completed for load case called '{0}'. \n", axLoadCase.lcName), "");
                        if (list != null && list != "") AddError(null, "", String.Format("Vibration analysis: error(s) occurred regarding load case called '{0}'. \nError list from AXISVM: \n", axLoadCase.lcName), list);
                    }
                }
                // Combinations run after all load cases, in list order.
                foreach (Structs.AxLoadCombination axComb in loadCombList)
                {
                    success = axModel.SaveToFile(filePath, ELongBoolean.lbTrue);
                    if (success != ELongBoolean.lbTrue) AddError(null, "Save model", String.Format("Saving model before vibration analysis of load combination '{0}' has not been successful to the given path: {1}.", axComb.nameID, filePath), "");
                    // Combinations are numbered after all load cases, e.g. index 3 with 10 load
                    // cases gives 13. The index is looked up by UID; a UID missing from the model
                    // keeps its error code.
                    int combIndex = axModel.LoadCombinations.IndexOfUID[axComb.axisUID];
                    R_Vibration.LoadCase = combIndex > 0 ? combIndex + axLCs.Count : combIndex;
                    // This is handled the same way as for load cases: a non-positive value, here a
                    // lookup error code left unshifted, is reported, and the run is still
                    // attempted.
                    if (R_Vibration.LoadCase <= 0) AddError(Converter.GetErrorEnumMember<ELoadCasesError>(R_Vibration.LoadCase), "Vibration Analysis", String.Format("Invalid load combination ID for vibration analysis. LC name: {0}\n", axComb.nameID), "");
                    if (secondOrder)
                    {
                        string list = null;
                        success = axCalcul.NonLinearVibration2_V162(ref R_Vibration, UserInteraction, ShowErrors, ref list);
                        if (success != ELongBoolean.lbTrue) AddError(null, "", String.Format("Nonlinear vibration analysis has not been completed for load combination called '{0}'.", axComb.nameID), "");
                        if (list != null && list != "") AddError(null, "", String.Format("Nonlinear vibration analysis: error(s) occurred regarding load combination called '{0}'. \nError list from AXISVM: \n", axComb.nameID), list);
                    }
                    else
                    {
                        string list = null;
                        success = axCalcul.Vibration2_V162(ref R_Vibration, UserInteraction, ShowErrors, ref list);
                        if (success != ELongBoolean.lbTrue) AddError(null, "", String.Format("Vibration analysis has not been completed for load combination called '{0}'.\n", axComb.nameID), "");
                        if (list != null && list != "") AddError(null, "", String.Format("Vibration analysis: error(s) occurred regarding load combination called '{0}'. \nError list from AXISVM: \n", axComb.nameID), list);
                    }
                }
            }
        }
    }
}
