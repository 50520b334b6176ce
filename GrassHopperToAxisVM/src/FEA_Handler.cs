/*
 * Keeps one prototype of each analysis-settings type and hands out fresh instances by AxisVM
 * analysis type. GetByType searches the prototypes by the type each one reports for first order
 * and creates a new instance with New(). For a second-order vibration request, it then switches
 * that new instance over to second order.
 */
using AxisVM;
using static GrassHopperToAxisVM.Structs;
using Rhino.UI.Controls;
using System.Collections.Generic;

namespace GrassHopperToAxisVM
{
    public static class FEA_Handler
    {
        private static readonly List<Structs.AxAnalysisSettings> _analyses;
        public static List<Structs.AxAnalysisSettings> Analyses => _analyses;
        static FEA_Handler()
        {
            _analyses = new List<Structs.AxAnalysisSettings>
            {
                new AxLinsST_Settings(),
                new AxNonlinSTSettings(),
                new AxBucklingSettings(),
                new AxVibrationSettings(),
                new AxSeismicSettings(),
                new AxSeismicAssy()
            };
        }
        public static Structs.AxAnalysisSettings GetByType(EAnalysisType analysisType)
        {
            // The vibration prototype reports EAT_Vibration while secondOrder is false, so a
            // second-order request searches for that type; if nothing matches, null is returned.
            EAnalysisType feaTypeSearchFor = (analysisType == EAnalysisType.VIBRATION_2ND_ORDER) ? EAnalysisType.EAT_Vibration : analysisType;
            Structs.AxAnalysisSettings axAS = _analyses.Find(x => x.GetAnalysisType(false).t == feaTypeSearchFor)?.New();
            if (analysisType == EAnalysisType.VIBRATION_2ND_ORDER)
            {
                ((AxVibrationSettings)axAS).secondOrder = true;
                // This call is made only for its side effect: it sets the new instance's linear
                // flag to false to match second order.
                axAS.GetAnalysisType(false);
            }
            return axAS;
        }
        public static Structs.AxAnalysisSettings GetByType(Structs.ENUM_AnalysisType analysisType) => GetByType(analysisType.t);
    }
}
