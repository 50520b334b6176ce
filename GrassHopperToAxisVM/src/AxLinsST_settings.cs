/*
 * Configures and runs a linear static analysis through the AxisVM API. The type carries no
 * settings of its own, so the load, load case and result-record setup methods do nothing.
 * RunAnalysis saves the model to the given path, then calls LinearAnalysis, and collects any
 * failure in the error list.
 */
using AxisVM;
using Grasshopper.Kernel;
using static GrassHopperToAxisVM.Structs;
using Rhino.Geometry;
using System;

namespace GrassHopperToAxisVM
{
    public class AxLinsST_Settings : Structs.AxAnalysisSettings
    {
        public AxLinsST_Settings() : base()
        {
            _type = GHAxAnalysisType.linearStatic;
            _isLinearAnalysis = true;
            _mainFormTab = EMainFormTab.SA_MST_FORM_TAB;
        }
        public override Structs.AxAnalysisSettings New() => new AxLinsST_Settings();
        /// <summary>
        /// With no fields of its own to copy, a clone is simply a new instance.
        /// </summary>
        public override Structs.AxAnalysisSettings Clone() => new AxLinsST_Settings();
        public override bool Equals(object obj)
        {
            if (obj == null || !GetType().Equals(obj.GetType()))
            {
                return false;
            }
            bool areEqual = base.Equals(obj);
            return areEqual;
        }
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// The argument is not read; each call also sets the linear flag back to true as a side
        /// effect.
        /// </summary>
        public override Structs.ENUM_AnalysisType GetAnalysisType(bool seismicLinST = false)
        {
            _isLinearAnalysis = true;
            return new Structs.ENUM_AnalysisType(EAnalysisType.EAT_LinearStatic); ;
        }

        public override void SetUpLoads(IAxisVMModel axModel)
        {
        }

        public override void SetUpLoadCases(IAxisVMModel axModel)
        {
        }

        public override bool SetUpFromRecord(IAxisVMModel axModel, int rcID, int lcID = 0)
        {
            return true;
        }

        public override void RunAnalysis(IAxisVMApplication axApp, string filePath)
        {
            // Errors from an earlier run are cleared first, so afterwards the list holds only this
            // run's problems.
            _errorList.Clear();

            IAxisVMModels axModels = axApp.Models;
            AxisVMModel axModel = axModels[1];
            AxisVMCalculation axCalcul = axModel.Calculation;

            // A null or empty path only adds an error; the save below is still attempted, and its
            // failure is reported separately.
            if (filePath == null || filePath == "")
            {
                AddError(null, "Save model", "File path is null or empty therefore the model can not be saved. Define a filepath on the AXISVM Settings component or save the model by hand.", "");
            }
            ELongBoolean success = axModel.SaveToFile(filePath, ELongBoolean.lbTrue);
            if (success != ELongBoolean.lbTrue) AddError(null, "Save model", String.Format("Saving model before linear static analysis has not been successful to the given path: {0}.", filePath), "");

            success = axCalcul.LinearAnalysis(UserInteraction);
            if (success != ELongBoolean.lbTrue) AddError(null, "", "Linear static FEA has not been completed.\n", "");
        }
    }
}
