/*
 * Holds the settings for a buckling analysis and drives it in AxisVM through its COM interface:
 * the load cases and combinations to analyse, the number of mode shapes, the convergence criteria
 * and whether only positive eigenvalues are kept. RunAnalysis first saves the model, then runs one
 * buckling calculation per load case, then one per load combination, all from a single shared
 * parameter record. RCSettingsMatch and SetUpFromRecord read the buckling record of an existing
 * result case, to compare with or to reload these settings. GetLCs maps the selection to AxisVM
 * result-case indices, with combinations numbered after every load case.
 */
using AxisVM;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace GrassHopperToAxisVM
{
    using static GrassHopperToAxisVM.Structs;
    public class AxBucklingSettings : Structs.AxAnalysisSettings
    {
        public List<Structs.AxLoadCase> loadCaseList = new List<Structs.AxLoadCase>();
        public List<Structs.AxLoadCombination> loadCombList = new List<Structs.AxLoadCombination>();
        public int modeShapes;
        /// <summary>
        /// Starts from the Default criteria through Clone; RunAnalysis and RCSettingsMatch read its
        /// members directly, so they expect it to be set.
        /// </summary>
        public Structs.AxConvergenceCriteria convCriteria = Structs.AxConvergenceCriteria.Default.Clone();
        public bool onlyPositive = false;

        // CONSTRUCTOR
        public AxBucklingSettings() : base()
        {
            _type = GHAxAnalysisType.buckling;
            _mainFormTab = EMainFormTab.EMFTBUKLING;
        }

        // METHODS
        public override Structs.AxAnalysisSettings New()
        {
            return new AxBucklingSettings();
        }
        public override Structs.AxAnalysisSettings Clone()
        {
            // Each element is cloned so the copy gets its own lists and entries rather than the
            // original list objects.
            List<Structs.AxLoadCase> newLoadCaseList = loadCaseList.Select(t => t.Clone()).ToList();
            List<Structs.AxLoadCombination> newLoadCombList = loadCombList.Select(t => t.Clone()).ToList();
            
            return new AxBucklingSettings()
            {
                loadCaseList = newLoadCaseList,
                loadCombList = newLoadCombList,
                modeShapes = modeShapes,
                convCriteria = convCriteria==null ? null : convCriteria.Clone(),
                onlyPositive = onlyPositive,
            };
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            //Analysis type
            sb.Append(this.Type.ToString() + "\n");

            //Load cases and combs
            if (loadCaseList.Count > 0)
            {
                sb.Append("Load cases: ");
                foreach (var item in loadCaseList)
                {
                    sb.Append(item.lcName + " ,");
                }
                // Each name is followed by " ,", so the last two characters are cut before the
                // line break: "Load cases: LC1 ,LC2 ," becomes "Load cases: LC1 ,LC2".
                int indexOfLastChar = sb.Length;
                sb.Remove(indexOfLastChar - 2, 2).AppendLine();
            }
            if (loadCombList.Count > 0)
            {
                sb.Append("Load combinations: ");
                foreach (var item in loadCombList)
                {
                    sb.Append(item.nameID + " ,");
                }
                int indexOfLastChar = sb.Length;
                sb.Remove(indexOfLastChar - 2, 2).AppendLine();
            }
            sb.Append(String.Format("Mode shapes: {0} \n", modeShapes));
            if (onlyPositive) sb.Append("Store only positive eigenvalues. \n"); else sb.Append("All eigenvalues are stored. \n");
            if (convCriteria != null) sb.Append("Conv.crit.: \n").Append(String.Format("{0}", convCriteria));
            return sb.ToString() ;
        }

        public override bool Equals(object obj)
        {
            if (obj == null || !this.GetType().Equals(obj.GetType()))
            {
                return false;
            }
            bool isEqual = base.Equals(obj);

            AxBucklingSettings tmp = (AxBucklingSettings)obj;
            // Two lists count as equal when both are null, or when both are non-null and hold
            // equal elements in the same order, because SequenceEqual compares position by
            // position.
            isEqual = isEqual && ((loadCaseList != null && tmp.loadCaseList != null && loadCaseList.SequenceEqual(tmp.loadCaseList)) || (loadCaseList == null && tmp.loadCaseList == null));
            isEqual = isEqual && ((loadCombList != null && tmp.loadCombList != null && loadCombList.SequenceEqual(tmp.loadCombList)) || (loadCombList == null && tmp.loadCombList == null));
            isEqual = isEqual && ((convCriteria != null && tmp.convCriteria != null && convCriteria.Equals(tmp.convCriteria)) || (convCriteria == null && tmp.convCriteria == null));
            isEqual = isEqual && modeShapes == tmp.modeShapes && onlyPositive == tmp.onlyPositive;
            return isEqual;
        }
        public override int GetHashCode()
        {
            // Equal instances have equal modeShapes, so hashing only that field stays consistent
            // with Equals.
            return modeShapes;
        }

        public override Structs.ENUM_AnalysisType GetAnalysisType(bool seismicLinST = false)
        {
            // Sets the linearity flag as a side effect; buckling is treated as linear and the
            // seismicLinST argument is ignored.
            _isLinearAnalysis = true;
            return new Structs.ENUM_AnalysisType(EAnalysisType.EAT_BUCKLING_ANALYSIS);
        }

        // DEPRECATED
        public override void SetUpLoads(IAxisVMModel axModel)
        {
        }
        public override void SetUpLoadCases(IAxisVMModel axModel)
        {
        }

        // SETUP FROM RECORD
        public override bool RCSettingsMatch(IAxisVMModel axModel, int rcID, int lcID = 0)
        {
            IAxisVMResults axResults = axModel.Results;
            bool match = true;

            //tab: buckling
            RBuckling_V162 record = new RBuckling_V162();
            // Fills the record with the buckling parameters stored for result case rcID; its
            // return code is not checked here.
            axResults.GetBucklingParameters_V162(rcID, ref record);
            match = match && record.ModeShapes.Equals(modeShapes);
            match = match && record.Iterations.Equals(convCriteria.iterations);
            match = match && record.EigenValueConvergence.Equals(convCriteria.eigenvalueConvergenceValue);
            match = match && record.EigenVectorConvergence.Equals(convCriteria.eigenvectorConvergenceValue);
            // Evaluated left to right as (record flag == lbTrue) == onlyPositive, so it matches
            // when the stored flag and the bool agree.
            match = match && record.OnlyPositiveEigenvalues == ELongBoolean.lbTrue == onlyPositive;

            return match;
        }
        public override bool SetUpFromRecord(IAxisVMModel axModel, int rcID, int lcID = 0)
        {
            IAxisVMResults axResults = axModel.Results;
            RBuckling_V162 record = new RBuckling_V162();
            int ret = axResults.GetBucklingParameters_V162(rcID, ref record);


            // A positive return code means the record was read; otherwise every field keeps its
            // current value and false is returned.
            bool success = ret > 0;
            if (success)
            {
                //tab: buckling
                this.modeShapes = record.ModeShapes;
                this.convCriteria = new Structs.AxConvergenceCriteria(record.Iterations, record.EigenValueConvergence, record.EigenVectorConvergence);
                this.onlyPositive = record.OnlyPositiveEigenvalues == ELongBoolean.lbTrue;
            }

            return success;
                       
        }
        public override List<int> GetLCs(IAxisVMModel axModel, int axLCCount)
        {
            List<int> resulCaseIDs = new List<int>();
            // Load case indices come first, then each combination's index is shifted by axLCCount
            // so that combinations continue the numbering; with 5 load cases, combination index 2
            // becomes 7.
            resulCaseIDs.AddRange(loadCaseList.ConvertAll(x => axModel.LoadCases.get_IndexOfUID(x.axisUID)));
            resulCaseIDs.AddRange(loadCombList.ConvertAll(x => axModel.LoadCombinations.get_IndexOfUID(x.axisUID) + axLCCount));
            return resulCaseIDs;
        }

        // RUN ANALYSIS
        public override void RunAnalysis(IAxisVMApplication axApp, string filePath)
        {
            // clear local error bin
            _errorList.Clear();

            //Access model
            AxisVMModel axModel = axApp.Models[1];
            AxisVMCalculation axCalc = axModel.Calculation;
            ELongBoolean retb;

            // Define buckling data to pass on
            RBuckling_V162 ebuckling = new RBuckling_V162()
            {
                ModeShapes = this.modeShapes,
                Iterations = this.convCriteria.iterations,
                EigenValueConvergence = this.convCriteria.eigenvalueConvergenceValue,
                EigenVectorConvergence = this.convCriteria.eigenvectorConvergenceValue,
                OnlyPositiveEigenvalues = onlyPositive ? ELongBoolean.lbTrue : ELongBoolean.lbFalse,
            };

            //Define loadcases
            AxisVMLoadCases axLCs = axModel.LoadCases;

            //Analysis over load cases
            string errorList = null;

            // An empty path is only recorded as an error; the loops below still run and still try
            // to save.
            if (filePath == null || filePath == "") 
            {
                AddError(null, "Save model", "File path is null or empty therefore the model can not be saved. Define a filepath on the AXISVM Settings component or save the model by hand.", "");
            }
            //Load Cases
            foreach (Structs.AxLoadCase lc in loadCaseList)
            {
                //Save Model
                retb = axModel.SaveToFile(filePath, ELongBoolean.lbTrue);
                if (retb != ELongBoolean.lbTrue) AddError(null, "Save model", String.Format("Saving model before buckling analysis of load case '{0}' has not been successful to the given path: {1}.", lc.lcName,filePath), "");

                //Buckling analysis
                ebuckling.LoadCase = axLCs.get_IndexOfUID(lc.axisUID);
                // A non-positive index is logged through its error-enum name, but the calculation
                // below is still called with it.
                if (ebuckling.LoadCase <= 0) AddError(Converter.GetErrorEnumMember<ELoadCasesError>(ebuckling.LoadCase), "Buckling Analysis", String.Format("Invalid load case ID for buckling analysis. LC name: {0}\n", lc.lcName), "");
                // The record is passed by ref and reused, so only LoadCase changes between runs
                // while the other parameters stay as set above.
                retb = axCalc.Buckling2_V162(ref ebuckling, UserInteraction, ShowErrors, ref errorList);
                if (retb != ELongBoolean.lbTrue) AddError(null, "", String.Format("Buckling analysis has not been completed for load case called '{0}'.\n", lc.lcName), "");
                if (errorList != null && errorList != "") AddError(null, "", String.Format("Buckling analysis: error(s) occurred regarding load case called '{0}'. \nError list from AXISVM: \n", lc.lcName), errorList);
            }

            //Combinations
            foreach (Structs.AxLoadCombination comb in loadCombList)
            {
                //Save Model
                retb = axModel.SaveToFile(filePath, ELongBoolean.lbTrue);
                if (retb != ELongBoolean.lbTrue) AddError(null, "Save model", String.Format("Saving model before buckling analysis of load combination '{0}' has not been successful to the given path: {1}.", comb.nameID, filePath), "");

                //Buckling analysis
                int combIndex = axModel.LoadCombinations.get_IndexOfUID(comb.axisUID);
                // Combinations are addressed after all load cases, so a positive index is offset
                // by the load case count (4 load cases, combination 3 gives 7); a non-positive
                // error code is kept unchanged so the check below still catches it.
                ebuckling.LoadCase = combIndex > 0 ? combIndex + axLCs.Count : combIndex;
                if (ebuckling.LoadCase <= 0) AddError(Converter.GetErrorEnumMember<ELoadCasesError>(ebuckling.LoadCase), "Buckling Analysis", String.Format("Invalid load combination ID for buckling analysis. LC name: {0}\n", comb.nameID), "");
                retb = axCalc.Buckling2_V162(ref ebuckling, UserInteraction, ShowErrors, ref errorList);
                if (retb != ELongBoolean.lbTrue) AddError(null, "", String.Format("Buckling analysis has not been completed for load combination called '{0}'.\n", comb.nameID), "");
                if (errorList != null && errorList != "") AddError(null, "", String.Format("Buckling analysis: error(s) occurred regarding load combination called {0}. \nError list from AXISVM: \n", comb.nameID), errorList);
            }
        }
    }
}
