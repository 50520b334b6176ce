// The V6p2 base of the analysis settings (linear static, nonlinear static, vibration, buckling,
// seismic and the seismic process), the older counterpart of Structs.AxAnalysisSettings.
using System.Collections.Generic;

namespace GrassHopperToAxisVM
{
    public partial class Structs
    {
        /// <summary>
        /// Base class for each analysis kind of V6p2. Subclasses give the analysis type and main
        /// form tab, the load and load-case setup, the run itself and the analysis type their
        /// result cases are counted for.
        /// </summary>
        public abstract class AxAnalysisSettings_OBSOLETE_V6p2
        {
            //inputs
            protected GHAxAnalysisType _type;
            protected bool _isLinearAnalysis;
            protected AxisVM.EMainFormTab _mainFormTab;
            protected AxisVM.ECalculationUserInteraction _userInteraction = AxisVM.ECalculationUserInteraction.CU_NO_USER_INTERACTION;
            protected AxisVM.ELongBoolean _showErrors = AxisVM.ELongBoolean.lbTrue;

            //output
            protected List<AXISVMError> _errorList = new List<AXISVMError>();
            /// <summary>
            /// Holds the value from the last result case count and stays 0 until it is read.
            /// </summary>
            protected int _resultCaseCount = 0;

            //getters
            public GHAxAnalysisType Type { get { return this._type; } }
            public bool isLinearAnalysis { get { return this._isLinearAnalysis; } }
            public AxisVM.EMainFormTab MainFormTab { get { return this._mainFormTab; } }
            public AxisVM.ECalculationUserInteraction UserInteraction { get { return this._userInteraction; } }
            public AxisVM.ELongBoolean ShowErrors { get { return this._showErrors; } }
            public List<AXISVMError> ErrorList { get { return this._errorList; } }
            public int ResultCaseCount { get { return this._resultCaseCount; } }

            public abstract void SetUpLoads(AxisVM.IAxisVMModel axModel);
            public abstract void SetUpLoadCases(AxisVM.IAxisVMModel axModel);
            public abstract void RunAnalysis(AxisVM.IAxisVMApplication axApp, string filePath);
            public abstract AxAnalysisSettings_OBSOLETE_V6p2 Clone();
            public abstract AxAnalysisSettings_OBSOLETE_V6p2 New();
            /// <summary>
            /// Number of result cases of the analysis in the model; each kind counts the results
            /// of its own analysis type.
            /// </summary>
            public abstract int GetResultCaseCount(AxisVM.IAxisVMModel axModel);

            /// <summary>
            /// No default analysis exists, because the class is abstract. Callers must check for
            /// null.
            /// </summary>
            public static AxAnalysisSettings_OBSOLETE_V6p2 Default { get; } = null;

            /// <summary>
            /// Reads the number of result cases of the given analysis type and caches it, so that
            /// ResultCaseCount can report it later without the model.
            /// </summary>
            protected int GetResultCaseCount(AxisVM.IAxisVMModel axModel, AxisVM.EAnalysisType analysisType)
            {
                AxisVM.IAxisVMResults axResults = axModel.Results;
                this._resultCaseCount = axResults.get_ResultCaseCount(analysisType);
                return this._resultCaseCount;
            }

            /// <summary>
            /// Errors build up until a run clears them.
            /// </summary>
            protected void AddError(System.Enum error, string parameter, string mainMessage, string extMessage = "") { this._errorList.Add(new AXISVMError(error, parameter, mainMessage, extMessage)); }

            /// <summary>
            /// A constant hash, as the Equals below compares by value.
            /// </summary>
            public override int GetHashCode()
            {
                return 0;
            }

            /// <summary>
            /// Only type, main form tab and linearity are compared.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj == null || !GetType().Equals(obj.GetType()))
                    return false;
                AxAnalysisSettings_OBSOLETE_V6p2 other = (AxAnalysisSettings_OBSOLETE_V6p2)obj;
                return _type == other.Type && _mainFormTab == other.MainFormTab && isLinearAnalysis == other.isLinearAnalysis;
            }

            public override string ToString()
            {
                var app = new System.Text.StringBuilder();
                app.Append(this.Type.ToString()).Append("\n");
                return app.ToString();
            }
        }
    }
}
