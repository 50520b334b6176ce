/*
 * Builds the settings object for parametric cross-section optimization from thirteen inputs: a
 * group name, design members, general settings, seven dimension-limit inputs, an iteration switch
 * with its count, and a beam percentage. SolveInstance first reads every input. It then marks some
 * inputs irrelevant, based on the iteration switch and on the objective code inside the general
 * settings, and fixes h or b when that code selects one of them. Each validation check only posts
 * a warning and raises a shared flag, so any failure ends the solve with no output. Otherwise the
 * unwrapped values go into a Structs.AxOptSettingsParametric, which fills its member ID list and
 * is output wrapped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Grasshopper.Kernel;
using GrassHopperToAxisVM;
using GrassHopperToAxisVM.Properties;

using Structs = GrassHopperToAxisVM.Structs;

using Rhino.Geometry;
using Rhino.UI.Controls;

using AxisVM;
using System.Drawing;

namespace GrassHopperToAxisVM
{
    public class GH_AxisOptSettings_Parametric : AxGH_Component
    {
        // Constructor of the GH component class
        public GH_AxisOptSettings_Parametric() :
          base("AXISVM Optimization Settings - Parametric", // visible name
            "AxOS_PS", // abbreviated name
            "Component to define the optimization group and settings of parametric cross-section optimization process in AXISVM", // description
            "AXISVM", // tab name
            "9. Optimization") // subtab name
        { }

        // Font attributes for input params
        public override void CreateAttributes()
        {
            m_attributes = new CustomInputParamFontAttributes(this);
        }

        // control the number and type of input params
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // Inputs are registered at indices 0 to 12 in this order, and SolveInstance reads them
            // by the same numeric indices, so inserting or reordering a parameter means updating
            // every DA.GetData index below.
            pManager.AddTextParameter("OptGroupName", "N", "Name of the optimization group for parametric cross-section optimization.", GH_ParamAccess.item);
            pManager[0].Optional = false;
            pManager.AddParameter(new AxDesignMemberParameter(), "AxDesignMembers", "AxDM", "List of steel or timber design members to be included in the optimization group.", GH_ParamAccess.list);
            pManager[1].Optional = false;
            pManager.AddParameter(new AxGeneralOptSettingsParameter(), "AxGeneralSettings", "AxGOS", "General settings of cross-section optimization.", GH_ParamAccess.item);
            pManager[2].Optional = false;
            // The seven limit inputs (indices 3 to 9) are optional; when one is unconnected,
            // SolveInstance keeps its default-constructed AxOptParameterLimits.
            pManager.AddParameter(new AxOptParameterLimitsParameter(), "h", "h", "Constraints for the height of the cross-section during the optimization.", GH_ParamAccess.item);
            pManager[3].Optional = true;
            pManager.AddParameter(new AxOptParameterLimitsParameter(), "b", "b", "Constraints for the width of the cross-section during the optimization. Stands also for b1 dimensions (for non-symmetric I, wedged I) and d dimensions (for circular CS).", GH_ParamAccess.item);
            pManager[4].Optional = true;
            pManager.AddParameter(new AxOptParameterLimitsParameter(), "tw", "tw", "Constraints for the wall thickness of the cross-section during the optimization. Stands also for tw1 dimensions (for wedged I) and t dimensions (wall thickness of pipe)", GH_ParamAccess.item);
            pManager[5].Optional = true;
            pManager.AddParameter(new AxOptParameterLimitsParameter(), "tf", "tf", "Constraints for the flange thickness of the cross-section during the optimization. Stands also for tf1 dimensions (in case of non-symmetric I and wedged I).", GH_ParamAccess.item);
            pManager[6].Optional = true;
            pManager.AddParameter(new AxOptParameterLimitsParameter(), "b2", "b2", "Constraints for the width b2 of the cross-section during the optimization, for non-symmetric I. Stands also for e dimension of the C-shapes (leg height).", GH_ParamAccess.item);
            pManager[7].Optional = true;
            pManager.AddParameter(new AxOptParameterLimitsParameter(), "tf2", "tf2", "Constraints for the flange thickness tf2 of the cross-section during the optimization. Only for non-symmetric I.", GH_ParamAccess.item);
            pManager[8].Optional = true;
            pManager.AddParameter(new AxOptParameterLimitsParameter(), "a", "a", "Constraints for the gap (distance of the two cross-sections) during the optimization. Only for double U.", GH_ParamAccess.item);
            pManager[9].Optional = true;
            // With a default of false, an unconnected CustomLimit leaves the iteration cap off,
            // and MaxIterations is then marked irrelevant.
            pManager.AddBooleanParameter("CustomLimit", "CL", "If true, then a user-defined, maximum number of iterations is considered. Default value: false. (Note: relevant only if AXISVM chooses PSO optimization.)", GH_ParamAccess.item, false);
            pManager[10].Optional = true;
            // This input has no default, so when it is unconnected maxIterations stays 0 in
            // SolveInstance, which is the case the custom-count warning looks for.
            pManager.AddIntegerParameter("MaxIterations", "MaxI", "Maximum number of iterations. Considered only if LimitIterations input is set to true. (Note: relevant only if AXISVM chooses PSO optimization.)", GH_ParamAccess.item);
            pManager[11].Optional = true;
            // Defaults to 100. SolveInstance only accepts multiples of ten from 10 to 100 and
            // passes on their position in a list, not the percentage itself.
            pManager.AddIntegerParameter("Beams%", "B%", "Connect a round integer value (10, 20, 30... 100) to define how many percent of the most efficient beams to be considered in the optimization. All beams (100%) are considered by default. Reducing the number of beams taken into account make the calculation faster but reduces the precision. (Note: relevant only if AXISVM chooses PSO optimization.)", GH_ParamAccess.item, 100);
            pManager[12].Optional = true;
            // Runs after the last parameter is added, so it sees all thirteen inputs, including
            // those later named in SetToIrrelevantIf.
            InitialFillNecessityList();
        }

        //Control the number and type of Output params
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxOptTypeSpecificSettingsParameter(), "AXISVM Opt. Settings - Par.", "AxOS_P", "AXISVM optimization settings for parametric cross-section optmization of steel and timber design members.", GH_ParamAccess.item);
        }

        // the actual component function where data input from Grasshopper are converted into AXISVM specific types and function called in main AXISVM plugin
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            #region PrivateStructs
            // Descending order matters because the index of the chosen value is what gets passed
            // on: 100 gives 0, 70 gives 3, 10 gives 9.
            List<int> ints100to10 = new List<int> { 100, 90, 80, 70, 60, 50, 40, 30, 20, 10 };

            string optGroupName = "";
            List<AxDesignMember> axDesignMemberList = new List<AxDesignMember>();
            AxGeneralOptSettings axGeneralOptSettings = new AxGeneralOptSettings();

            // Default instances stay in place for any limit input left unconnected, and their
            // Value is what reaches the settings struct.
            AxOptParameterLimits axH = new AxOptParameterLimits();
            AxOptParameterLimits axB = new AxOptParameterLimits();
            AxOptParameterLimits axTw = new AxOptParameterLimits();
            AxOptParameterLimits axTf = new AxOptParameterLimits();
            AxOptParameterLimits axB2 = new AxOptParameterLimits();
            AxOptParameterLimits axTf2 = new AxOptParameterLimits();
            AxOptParameterLimits axA = new AxOptParameterLimits();

            bool limitIterations = false;
            int maxIterations = 0;
            int percentageOfBeams = 0;
            #endregion

            // Uses public methods of GH_Component class
            DA.GetData(0, ref optGroupName);
            DA.GetDataList(1, axDesignMemberList);
            DA.GetData(2, ref axGeneralOptSettings);

            DA.GetData(3, ref axH);
            DA.GetData(4, ref axB);
            DA.GetData(5, ref axTw);
            DA.GetData(6, ref axTf);
            DA.GetData(7, ref axB2);
            DA.GetData(8, ref axTf2);
            DA.GetData(9, ref axA);

            DA.GetData(10, ref limitIterations);
            DA.GetData(11, ref maxIterations);
            DA.GetData(12, ref percentageOfBeams);

            // The enum is cast to its integer code. Code 1 sets only hFlag, code 2 sets only
            // bFlag, and any other code leaves both false.
            bool hFlag = 1 == (int)axGeneralOptSettings.Value.csOptimizationObjective.t;
            bool bFlag = 2 == (int)axGeneralOptSettings.Value.csOptimizationObjective.t;

            // These run on every solve, so the irrelevant markings follow the current switch and
            // objective: h is marked when the objective is code 1, b when it is code 2.
            SetToIrrelevantIf("MaxIterations", !limitIterations);
            SetToIrrelevantIf("h", hFlag);
            SetToIrrelevantIf("b", bFlag);

            // Zero is what maxIterations holds when its input is unconnected. This is only a
            // warning and does not set errorLogic, so output is still produced with a count of 0.
            if (limitIterations && maxIterations == 0) this.AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Define the custom iteration count.");

            // A new wrapper is built from the input, and isFixed is set on it below rather than on
            // axH. A missing input, or one with a null Value, gets a fresh default instead.
            AxOptParameterLimits tempAxH = axH?.Value == null ? new AxOptParameterLimits() : new AxOptParameterLimits(axH);
            AxOptParameterLimits tempAxB = axB?.Value == null ? new AxOptParameterLimits() : new AxOptParameterLimits(axB);
            // Both flags come from one objective code, so at most one of h and b is fixed. It is
            // the same dimension that was marked irrelevant above.
            if (hFlag) tempAxH.Value.isFixed = true;
            else if (bFlag) tempAxB.Value.isFixed = true;

            #region Check if values are filled
            // Null wrappers and wrappers with a null Value are dropped, so the emptiness and
            // steel/timber checks below see only usable members.
            List<Structs.AxDesignMember> unwrappedDesignMemberList = new List<Structs.AxDesignMember>();
            foreach(AxDesignMember axDesignMember in axDesignMemberList)
            {
                if (axDesignMember != null && axDesignMember.Value != null) unwrappedDesignMemberList.Add(axDesignMember.Value);
            }

            // Every check below posts its own warning and only sets this flag, so all problems
            // appear together before the single early return.
            bool errorLogic = false;
            // A limit is rejected when it is present, not fixed, and has a negative min, which the
            // message ties to a boolean False being connected. These checks read the original
            // inputs, not the temp copies, so fixing h or b through the objective does not exempt
            // them.
            if(axH != null && axH.Value != null && !axH.Value.isFixed && axH.Value.min < 0)
            {
                this.AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Boolean input 'False' is not valid for 'h'.");
                errorLogic = true;
            }
            if (axB != null && axB.Value != null && !axB.Value.isFixed && axB.Value.min < 0)
            {
                this.AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Boolean input 'False' is not valid for 'b'.");
                errorLogic = true;
            }
            if (axTw != null && axTw.Value != null && !axTw.Value.isFixed && axTw.Value.min < 0)
            {
                this.AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Boolean input 'False' is not valid for 'tw'.");
                errorLogic = true;
            }
            if (axTf != null && axTf.Value != null && !axTf.Value.isFixed && axTf.Value.min < 0)
            {
                this.AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Boolean input 'False' is not valid for 'tf'.");
                errorLogic = true;
            }
            if (axB2 != null && axB2.Value != null && !axB2.Value.isFixed && axB2.Value.min < 0)
            {
                this.AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Boolean input 'False' is not valid for 'b2'.");
                errorLogic = true;
            }
            if (axTf2 != null && axTf2.Value != null && !axTf2.Value.isFixed && axTf2.Value.min < 0)
            {
                this.AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Boolean input 'False' is not valid for 'tf2'.");
                errorLogic = true;
            }
            if (axA != null && axA.Value != null && !axA.Value.isFixed && axA.Value.min < 0)
            {
                this.AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Boolean input 'False' is not valid for 'a'.");
                errorLogic = true;
            }

            if (unwrappedDesignMemberList.Count == 0)
            {
                this.AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "DesignMember input is empty at the moment.");
                errorLogic = true;
            }
            else
            {
                // Passes only if all members are steel or all are timber. For example, two steel
                // members and one timber member fail both TrueForAll calls.
                if (!unwrappedDesignMemberList.TrueForAll(y => y.MemberType == DesignMemberType.Steel) && !unwrappedDesignMemberList.TrueForAll(y => y.MemberType == DesignMemberType.Timber))
                {
                    this.AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Design member type must be consistent (either steel or timber, same type is required for all investigated design members.");
                    errorLogic = true;
                }
            }

            var percentageOfBeamsIndex = 0;
            // Values such as 0, 15 or 110 are not in the list and fail here.
            if (!ints100to10.Contains(percentageOfBeams))
            {
                this.AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Cross-check the 'Beams% input. Valid input is a round integer value in the range of 10 to 100 (e.g. 10, 20, 30.. 100).");
                errorLogic = true;
            }
            else
            {
                // Because the list is descending, IndexOf maps 100 to 0 and 10 to 9.
                percentageOfBeamsIndex = ints100to10.IndexOf(percentageOfBeams);
            }
            #endregion

            // Returning before SetData leaves the output empty for this solve, while the warnings
            // stay visible on the component.
            if (errorLogic) return;


            // h and b come from the temp wrappers that may carry isFixed. The other five limits
            // are passed straight from the inputs, and the beam setting is passed as its list
            // index.
            Structs.AxOptSettingsParametric axOptSettingsParametric =
                new Structs.AxOptSettingsParametric(
                    optGroupName,
                    unwrappedDesignMemberList,
                    axGeneralOptSettings.Value,
                    tempAxH.Value,
                    tempAxB.Value,
                    axTw.Value,
                    axTf.Value,
                    axB2.Value,
                    axTf2.Value,
                    axA.Value,
                    limitIterations,
                    maxIterations,
                    percentageOfBeamsIndex);
            // Runs on the finished struct before it is wrapped, so the output already carries this
            // step's result.
            axOptSettingsParametric.FillDesignMemberIDList();

            // The output uses the same AxOptTypeSpecificSettings wrapper as the predefined-shapes
            // component, so a downstream input of that type can take either.
            DA.SetData(0, new AxOptTypeSpecificSettings() { Value = axOptSettingsParametric });
        }

        public override GH_Exposure Exposure => GH_Exposure.primary;
        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Resource1.ic_AxXSOptParametric;
            }
        }

        /// <summary>
        /// Grasshopper identifies the component by this GUID in saved definitions, so changing it
        /// breaks existing files that use it.
        /// </summary>
        public override Guid ComponentGuid => new Guid("a5124d7a-b254-440e-882f-4d7c51b70150");
    }
}
