// Stand-in for the AxisVM application (a COM server that cannot run here): analyses and the result cases they leave.
namespace AxisVM.Standin
{
    /// <summary>
    /// An analysis succeeds at once: it marks the model as calculated for its analysis type and
    /// keeps the parameters it was given, which the results report back.
    /// </summary>
    public partial class StandinCalculation
    {
        ELongBoolean Done(EAnalysisType type, string parameterKey, object parameters)
        {
            StandinModel model = StdModel;
            if (model == null) return StdFalse;
            model.StdValues["Calculated"] = true;
            model.StdSet("Calculated", true, type);
            if (parameterKey != null) model.StdValues[parameterKey] = parameters;
            return StdTrue;
        }

        public override ELongBoolean LinearAnalysis(ECalculationUserInteraction UserInteraction) => Done(EAnalysisType.EAT_LinearStatic, null, null);

        /// <summary>
        /// UserInteraction and ShowErrors are ignored and Errors is always left empty, whereas the
        /// application runs the solver and can report errors through it.
        /// </summary>
        public override ELongBoolean Vibration2_V162(ref RVibration_V162 Vibration, ECalculationUserInteraction UserInteraction, ELongBoolean ShowErrors, ref string Errors)
        { Errors = ""; return Done(EAnalysisType.EAT_Vibration, "Vibration_V162", Vibration); }

        public override ELongBoolean NonLinearVibration2_V162(ref RVibration_V162 Vibration, ECalculationUserInteraction UserInteraction, ELongBoolean ShowErrors, ref string Errors)
        { Errors = ""; return Done(EAnalysisType.VIBRATION_2ND_ORDER, "NonLinearVibration_V162", Vibration); }

        public override ELongBoolean Buckling2_V162(ref RBuckling_V162 Buckling, ECalculationUserInteraction UserInteraction, ELongBoolean ShowErrors, ref string Errors)
        { Errors = ""; return Done(EAnalysisType.EAT_BUCKLING_ANALYSIS, "Buckling_V162", Buckling); }

        public override ELongBoolean NonLinearAnalysis2_V162(ref RNonLinearAnalysis_V162 NonLinearAnalysis, ECalculationUserInteraction UserInteraction, ELongBoolean ShowErrors, ref string Errors)
        { Errors = ""; return Done(EAnalysisType.EAT_NonLinear, "NonLinearAnalysis_V162", NonLinearAnalysis); }
    }

    /// <summary>
    /// Once the model is calculated there is one result case per load case and then one per load
    /// combination, for each analysis type that ran, each with one load level or mode shape.
    /// </summary>
    public partial class StandinResults
    {
        bool Calculated => StdModel?.StdValues.ContainsKey("Calculated") == true;

        int CountOf(string key) => StdModel != null && StdModel.StdValues.TryGetValue(key, out object c) && c is StandinObject o ? o.StdItems.Count : 0;

        public override int get_ResultCaseCount(EAnalysisType AnalysisType)
            => StdModel?.StdHas("Calculated", AnalysisType) == true ? CountOf("LoadCases") + CountOf("LoadCombinations") : 0;

        public override int get_LoadCaseId(EAnalysisType AnalysisType, int ResultCase, out int LoadCaseId)
        {
            bool isCase = Calculated && ResultCase >= 1 && ResultCase <= CountOf("LoadCases");
            LoadCaseId = isCase ? ResultCase : 0;
            return isCase ? ResultCase : -100003;
        }

        public override int get_LoadCombinationId(EAnalysisType AnalysisType, int ResultCase)
        {
            int cases = CountOf("LoadCases");
            return Calculated && ResultCase > cases && ResultCase <= cases + CountOf("LoadCombinations") ? ResultCase - cases : 0;
        }

        public override int GetResultsValid(EAnalysisType AnalysisType, int ResultCase, ref ELongBoolean IsValid)
        {
            IsValid = Calculated && ResultCase >= 1 && ResultCase <= get_ResultCaseCount(AnalysisType) ? StdTrue : StdFalse;
            return 1;
        }

        public override int get_LoadLevelCount(EAnalysisType AnalysisType, int ResultCase) => Calculated ? 1 : 0;

        public override int get_ModeShapeCount(EAnalysisType AnalysisType, int ResultCase) => Calculated ? 1 : 0;

        T Parameters<T>(string key, T fallback) => StdModel != null && StdModel.StdValues.TryGetValue(key, out object v) && v is T t ? t : fallback;

        public override int GetVibrationParameters_V162(int ResultCase, ref RVibration_V162 Vibration)
        { Vibration = Parameters("Vibration_V162", Vibration); return 1; }

        public override int GetNonLinearVibrationParameters_V162(int ResultCase, ref RVibration_V162 Vibration)
        { Vibration = Parameters("NonLinearVibration_V162", Vibration); return 1; }

        public override int GetBucklingParameters_V162(int ResultCase, ref RBuckling_V162 Buckling)
        { Buckling = Parameters("Buckling_V162", Buckling); return 1; }

        public override int GetNonLinearAnalysisParameters_V162(int ResultCase, ref RNonLinearAnalysis_V162 NonLinearAnalysis)
        { NonLinearAnalysis = Parameters("NonLinearAnalysis_V162", NonLinearAnalysis); return 1; }
    }
}
