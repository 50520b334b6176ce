/*
 * Splits one cross-section optimization result into separate outputs: the group name, whether the
 * optimization was parametric, the utilization values, the mass and its change, and the resulting
 * cross-section. Nothing is output when the input or its settings are missing.
 */
using Grasshopper.Kernel;
using GrassHopperToAxisVM.Properties;
using System;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Derives directly from GH_Component and keeps the default attributes, unlike the other
    /// optimization components shown.
    /// </summary>
    public class GH_AxisOptResults : GH_Component
    {
        public GH_AxisOptResults()
          : base("AXISVM CS Optimization Results", "AxCSOR", "Component to get the results of the cross-section optimization process in AXISVM", "AXISVM", "9. Optimization")
        {
        }

        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddParameter(new AxCSOptResultsParameter(), "Results", "R", "Outcome of AXISVM cross-section optimization process. If predefined shapes have been considered, the result is a list for each optimization group.", GH_ParamAccess.item);
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddTextParameter("OtpGroupName", "GrN", "Name of the optimization group the results belong to.", GH_ParamAccess.item);
            pManager.AddBooleanParameter("ParametricOpt?", "Par?", "If true, parametric CS optimization has been performed, if false, predefined shapes have been considered.", GH_ParamAccess.item);
            pManager.AddNumberParameter("OptUtilization", "OptUt", "Optimization utalization.", GH_ParamAccess.item);
            pManager.AddNumberParameter("AllowedUtilization", "AllUt", "Allowed utalization.", GH_ParamAccess.item);
            pManager.AddNumberParameter("Utilization", "Ut", "Utilization.", GH_ParamAccess.item);
            pManager.AddNumberParameter("Mass", "M", "Mass of the elements in the optimization group.", GH_ParamAccess.item);
            pManager.AddNumberParameter("deltaM", "deltaM", "Change of mass due to optimized cross-section for the elements of the optimization group.", GH_ParamAccess.item);
            pManager.AddParameter(new CrossSectionParameter(), "AxCrossSection", "AxCS", "AXISVM Cross-Section. In case of predefined shapes this CS is part of the predefined CS group, in case of parametric CS optimization this is a completely new parametric CS.", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // If the read fails this default wrapper stays, and the null checks below end the
            // solve when it or its settings hold no value.
            AxCSOptResults axResults = new AxCSOptResults();
            DA.GetData(0, ref axResults);

            Structs.AxCSOptResults axRes = axResults?.Value;
            if (axRes == null || axRes.optSettings == null)
                return;
            
            DA.SetData(0, axRes.optSettings.optGroupName);
            // True only for the parametric type; any other type, such as predefined
            // cross-sections, gives false.
            DA.SetData(1, axRes.optSettings.optimizationType == AxisVM.ECrossSectionOptimizationType.POLC_CO_PARAMETER_ANALYSIS);
            DA.SetData(2, axRes.optimizationEfficiency);
            // The allowed utilization comes from the group's general settings, not from the result
            // itself.
            DA.SetData(3, axRes.optSettings.generalOptSettings.maxUtilization);
            DA.SetData(4, axRes.efficiency);
            DA.SetData(5, axRes.m);
            DA.SetData(6, axRes.deltaM);
            // The result's cross-section is wrapped in a new CrossSection for the output.
            DA.SetData(7, new CrossSection() { Value = axRes.crossSection});
        }

        public override GH_Exposure Exposure
        {
            // Hidden exposure keeps the component off the toolbar, though it can still be found by
            // search.
            get { return GH_Exposure.hidden; }
        }
        public override Guid ComponentGuid
        {
            get { return new Guid("c771a1dc-25f5-425a-8892-30183c803136"); }
        }
    }
}
