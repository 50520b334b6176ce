/*
 * Turns a fixed flag and optional minimum, maximum and increment values into one
 * AxOptParameterLimits value, a dimension constraint for parametric cross-section optimization.
 * The fixed flag is read first and passed to SetToIrrelevantIf for the three bound inputs, and
 * then their values are read and combined.
 */
using Grasshopper.Kernel;
using GrassHopperToAxisVM.Properties;
using System;
using System.Drawing;

namespace GrassHopperToAxisVM
{
    public class GH_AxisOptParameterLimits : AxGH_Component
    {
        public GH_AxisOptParameterLimits()
          : base("AXISVM Optimization Parameter Limits", "AxOPL", "Component to define the constraints for the dimensions of the cross-sections for parametric cross-section optimization process in AXISVM", "AXISVM", "9. Optimization")
        {
        }

        public override void CreateAttributes()
        {
            m_attributes = new CustomInputParamFontAttributes(this);
        }

        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            // Only IsFixed has a default; Min, Max and Delta are optional, so they can be left
            // empty, for example for a fixed dimension.
            pManager.AddBooleanParameter("IsFixed", "Fix", "If true, the given dimension of the cross-section is fixed for the optimization. Default value: false.", GH_ParamAccess.item, false); pManager[0].Optional = false;
            pManager.AddNumberParameter("Min", "Min", "Constraint for the minimum value of the given dimension for the optimization.", GH_ParamAccess.item); pManager[1].Optional = true;
            pManager.AddNumberParameter("Max", "Max", "Constraint for the maximum value of the given dimension for the optimization.", GH_ParamAccess.item); pManager[2].Optional = true;
            pManager.AddNumberParameter("Delta", "D", "Increments in the given dimension of the cross-section during the optimization.", GH_ParamAccess.item); pManager[3].Optional = true;

            InitialFillNecessityList(); // needed for CustomInputParamFontAttributes
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxOptParameterLimitsParameter(), "AXISVM Opt. Param. Limits", "AxOPL", "AXISVM dimension constraints for parametric cross-section optmization of steel and timber design members.", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // Defaults apply when an input is empty: a fixed dimension with nothing else connected
            // yields limits of true, 0, 0 and 0.
            bool isFixed = false;

            double min = 0;
            double max = 0;
            double delta = 0;

            DA.GetData(0, ref isFixed);
            // Runs on every solve with the current IsFixed value, so the three bound inputs follow
            // it whenever it changes.
            SetToIrrelevantIf("Min", isFixed);
            SetToIrrelevantIf("Max", isFixed);
            SetToIrrelevantIf("Delta", isFixed);
            // The bounds are read even when the dimension is fixed, so any connected values still
            // reach the output.
            DA.GetData(1, ref min);
            DA.GetData(2, ref max);
            DA.GetData(3, ref delta);
            
            DA.SetData(0, new AxOptParameterLimits(isFixed, min, max, delta));
        }

        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.primary; }
        }

        protected override System.Drawing.Bitmap Icon
        {
            get { return Resource1.ic_AxXSOptParamLimits; }
        }
        public override Guid ComponentGuid
        {
            get { return new Guid("969e6b67-4c81-4261-a3ec-4dc07f22e4ac"); }
        }
    }
}
