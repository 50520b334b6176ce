/*
 * Builds buckling analysis settings from load cases and/or load combinations, a mode shape count,
 * a positive-eigenvalue flag and convergence criteria. SolveInstance first requires at least one
 * load case or combination. It then reads the scalar inputs and refuses convergence criteria
 * marked as belonging to another analysis type. Finally it unwraps both Grasshopper lists into
 * Structs lists and sends the assembled settings out in the analysis settings wrapper.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Grasshopper.Kernel;
using AxisVM;
using static GrassHopperToAxisVM.Structs;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Class representing Grasshopper component to perform Buckling FE analysis.
    /// </summary>
    public class GH_AxBuckling_Settings_OBSOLETE_V6p2 : AxGH_Component
    {
        /// <summary>
        /// Main constructor of the component, it inherits from its base.
        /// </summary>
        public GH_AxBuckling_Settings_OBSOLETE_V6p2()
          : base("AXISVM Buckling Analysis Settings-V6p2", "AxBS",
              "Component to set buckling analysis parameters in AXISVM",
              "AXISVM", "5. FEA")
        {
        }

        #region Overriden methods

        /// <summary>
        /// Sets custom attribute object that allows resizing of parameter names to display the details.
        /// </summary>
        public override void CreateAttributes()
        {
            m_attributes = new CustomInputParamFontAttributes(this);
        }

        /// <summary>
        /// Registering all the input parameters for this component.
        /// </summary>
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // The load case and load combination inputs are each optional, but SolveInstance
            // errors out when both are empty.
            pManager.AddParameter(new AxLoadCaseParameter(), "AxLoadCase", "AxLC", "Load case(s) to be considered in buckling analysis.", GH_ParamAccess.list);
            pManager[0].Optional = true;

            pManager.AddParameter(new AxLoadCombinationParameter(), "AxLoadCombination", "AxLComb", "Load combination(s) to be considered in buckling analysis.", GH_ParamAccess.list);
            pManager[1].Optional = true;

            // Defaults to 12 shapes when nothing is connected.
            pManager.AddIntegerParameter("ModeShapes", "MS", "Number of buckling shapes to determine.", GH_ParamAccess.item, 12);
            pManager[2].Optional = false;

            pManager.AddBooleanParameter("OnlyPositive", "Pos", "If true, only the positive eigenvalues are stored. If false, every eigenvalue is stored.", GH_ParamAccess.item, false);
            pManager[3].Optional = false;

            pManager.AddParameter(new AxConvergenceCriteriaParameter(), "ConvergenceCrit", "AxCC", "Convergence criteria of the buckling analysis. If user connects an integer input, it is considered as maximum number of iterations and the default eigenvalue and eigenvector convergence criteria is applied.", GH_ParamAccess.item);
            pManager[4].Optional = false;

            InitialFillNecessityList();
        }

        /// <summary>
        /// Registering all the output parameters for this component.
        /// </summary>
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxAnalysisSettingsParameter_OBSOLETE_V6p2(), "AXISVM Buckling FEA Settings", "AxBS", "Analysis settings of the buckling analysis in AXISVM.", GH_ParamAccess.item);
        }

        /// <summary>
        /// This is the method that actually does the work.
        /// </summary>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            List<AxLoadCase> loadCaseList = new List<AxLoadCase>();
            List<AxLoadCombination> loadCombList = new List<AxLoadCombination>();
            // Holds the ModeShapes input despite its name.
            int vibrationShapes = 0;
            bool onlyPositive = false;
            AxConvergenceCriteria convergenceCriteria = new AxConvergenceCriteria();

            DA.GetDataList(0, loadCaseList);
            DA.GetDataList(1, loadCombList);

            // Example: no load cases and no combinations gives the error; one load case and no
            // combinations is enough to go on.
            if (loadCaseList.Count == 0 && loadCombList.Count == 0)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Define loadcases or load combinations to be analysed.");
                return;
            }

            // Mode shape count and flag are passed on as read; a zero or negative count is not
            // checked here.
            DA.GetData(2, ref vibrationShapes);
            DA.GetData(3, ref onlyPositive);
            DA.GetData(4, ref convergenceCriteria);

            // The type check only runs when criteria and their value are both present; a criteria
            // object with a null value passes it.
            if (convergenceCriteria != null && convergenceCriteria.Value != null && !convergenceCriteria.Value.isBucklingOrVibration)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Invalid convergence criteria; criteria belong to another analysis type.");
                DA.AbortComponentSolution();
            }

            // Unwraps load cases and combinations into their struct values, keeping the input
            // order.
            List<Structs.AxLoadCase> loadCaseList2 = new List<Structs.AxLoadCase>();
            foreach (AxLoadCase loadCase in loadCaseList)
                loadCaseList2.Add(loadCase.Value);
            List<Structs.AxLoadCombination> loadCombList2 = new List<Structs.AxLoadCombination>();
            foreach (AxLoadCombination loadComb in loadCombList)
                loadCombList2.Add(loadComb.Value);

            // The assembled settings take the unwrapped lists, the mode shape count, the
            // positive-only flag and the criteria value.
            AxBucklingSettings_OBSOLETE_V6p2 bucklingSettings = new AxBucklingSettings_OBSOLETE_V6p2
            {
                loadCaseList = loadCaseList2,
                loadCombList = loadCombList2,
                modeShapes = vibrationShapes,
                onlyPositive = onlyPositive,
                convCriteria = convergenceCriteria.Value
            };

            // The result goes out as a generic analysis settings wrapper, so it can be connected
            // wherever that parameter type is accepted.
            DA.SetData(0, new AxAnalysisSettings_OBSOLETE_V6p2 { Value = bucklingSettings });
        }

        #endregion

        #region Properties

        /// <summary>
        /// Allows the grasshopper component to be exposed in the grasshopper tab
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;

        /// <summary>
        /// Icon of the component. 
        /// </summary>
        protected override Bitmap Icon => Properties.Resource1.ic_Buckling;

        /// <summary>
        /// Unique component identifier.
        /// </summary>
        public override Guid ComponentGuid => new Guid("ccd5afe8-44c4-46b5-abf1-d1d146921a8f");
        #endregion
    }
}
