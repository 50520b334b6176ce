/*
 * Collects an iteration limit and three switchable convergence criteria for displacement, force
 * and work, each with a tolerance, and outputs them as one AxConvergenceCriteria for nonlinear
 * static analysis. Each enable flag is required and has a registered default, while each tolerance
 * input is optional. When a flag is false, SolveInstance passes the matching tolerance input's
 * name to SetToIrrelevantIf with a true condition. The component is registered hidden in the
 * secondary group.
 */
using System;
using System.Drawing;
using Grasshopper.Kernel;
using GrassHopperToAxisVM.Properties;
using static GrassHopperToAxisVM.Structs;

namespace GrassHopperToAxisVM
{
    public class GH_AxConvergenceCriteria_NLST : AxGH_Component
    {
        public override GH_Exposure Exposure => GH_Exposure.secondary | GH_Exposure.hidden;
        protected override Bitmap Icon => Resource1.ic_AnalysisConvergence;
        public override Guid ComponentGuid => new Guid("2a75af54-22ab-4d6d-91cc-9efc334de90d");

        public GH_AxConvergenceCriteria_NLST()
            : base("AXISVM Nonlinear Static Convergence Criteria", "AxCC",
                  "Component to set the convergence criteria of nonlinear static analysis in AXISVM",
                  "AXISVM", "5. FEA")
        {
        }

        public override void CreateAttributes()
        {
            m_attributes = new CustomInputParamFontAttributes(this);
        }
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // Registered defaults: 20 iterations; displacement enabled at 0.001; force disabled at
            // 0.001; work disabled at 0.000001.
            pManager.AddIntegerParameter("Iterations", "I", "Maximum number of iterations.", GH_ParamAccess.item, 20);
            pManager[0].Optional = false;
            pManager.AddBooleanParameter("EnableDisplConv", "D_ON", "If true (default), the Displacement Convergence Criteria is enabled and its value is considered during the FEA.", GH_ParamAccess.item, true);
            pManager[1].Optional = false;
            pManager.AddNumberParameter("DisplConvCrit", "DC", "Convergence criterion for displacement. Considered only if the criterion is enabled.", GH_ParamAccess.item, 0.001);
            pManager[2].Optional = true;
            pManager.AddBooleanParameter("EnableForceConv", "F_ON", "If true, the Force Convergence Criteria is enabled and its value is considered during the FEA. Default: false.", GH_ParamAccess.item, false);
            pManager[3].Optional = false;
            pManager.AddNumberParameter("ForceConvCrit", "FC", "Convergence criterion for force. Considered only if the criterion is enabled.", GH_ParamAccess.item, 0.001);
            pManager[4].Optional = true;
            pManager.AddBooleanParameter("EnableWorkConv", "W_ON", "If true, the Work Convergence Criteria is enabled and its value is considered during the FEA. Default: false.", GH_ParamAccess.item, false);
            pManager[5].Optional = false;
            pManager.AddNumberParameter("WorkConvCrit", "WC", "Convergence criterion for work. Considered only if the criterion is enabled.", GH_ParamAccess.item, 0.000001);
            pManager[6].Optional = true;

            InitialFillNecessityList();
        }
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxConvergenceCriteriaParameter(), "AXISVM Convergence Criteria", "AxCC", "Convergence criteria of the nonlinear static analysis in AXISVM.", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // Every input has a registered default, so GetData normally overwrites these zero
            // values even when no wire is connected.
            int iteration = 0;
            bool displConv_Enable = false;
            double displConvCrit = 0;
            bool forceConv_Enable = false;
            double forceConvCrit = 0;
            bool workConv_Enable = false;
            double workConvCrit = 0;
            DA.GetData(0, ref iteration);
            DA.GetData(1, ref displConv_Enable);
            DA.GetData(2, ref displConvCrit);
            DA.GetData(3, ref forceConv_Enable);
            DA.GetData(4, ref forceConvCrit);
            DA.GetData(5, ref workConv_Enable);
            DA.GetData(6, ref workConvCrit);


            // These strings repeat the registered input names, so renaming an input means updating
            // the matching string here.
            SetToIrrelevantIf("DisplConvCrit", !displConv_Enable);
            SetToIrrelevantIf("ForceConvCrit", !forceConv_Enable);
            SetToIrrelevantIf("WorkConvCrit", !workConv_Enable);

            // Tolerances are passed whether or not their criterion is enabled, so a disabled
            // criterion still carries its value. The constructor takes the three flags before the
            // three tolerances, not interleaved as the inputs are. With all defaults it receives
            // (20, true, false, false, 0.001, 0.001, 0.000001).
            AxConvergenceCriteria axConvergenceCriteria = new AxConvergenceCriteria(iteration, displConv_Enable, forceConv_Enable, workConv_Enable, displConvCrit, forceConvCrit, workConvCrit);

            // The criteria object is set on the output directly, without an extra wrapper.
            DA.SetData(0, axConvergenceCriteria);
        }
    }
}
