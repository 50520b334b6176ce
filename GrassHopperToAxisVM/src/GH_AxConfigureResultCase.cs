/*
 * Takes an AXISVM result case and outputs a reconfigured copy with its level/shape/time index,
 * min/max type, critical combination type and steel/timber design flags set. SolveInstance first
 * checks the incoming case and classifies it as linear static, nonlinear static, envelope or
 * critical. It marks the inputs that do not apply as irrelevant, then reads the optional inputs
 * and writes only the relevant ones. All changes go to the object returned by Duplicate, not to
 * the incoming object.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Grasshopper.Kernel;

namespace GrassHopperToAxisVM
{
    public class GH_AxConfigureResultCase : AxGH_Component
    {
        /// <summary>
        /// Initializes a new instance of the GH_AxConfigureResultCase class.
        /// </summary>
        public GH_AxConfigureResultCase()
          : base("AXISVM Configure Result Case", "AxCRC", "Component to configure AXISVM result case(s) properties", "AXISVM", "6. Results")
        {
        }

        public override void CreateAttributes()
        {
            m_attributes = new CustomInputParamFontAttributes(this);
        }
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddParameter(new AxResultCaseParameter(), "AxResultCase", "AxResC", "Result case to configure.", GH_ParamAccess.item);
            pManager[0].Optional = false;
            pManager.AddIntegerParameter("LevelShapeTime_ID", "LST_ID", "Select the level/shape/time to be considered from the result case. Not relevant for linST, required only if user needs else than the highest level/shape/timeID.", GH_ParamAccess.item);
            pManager[1].Optional = true;
            pManager.AddParameter(new ENUM_MinMaxTypeParameter(), "MinMaxType", "MinMax", "Relevant for envelope and critical result cases. Values: Min, Max, MinMax.", GH_ParamAccess.item);
            pManager[2].Optional = true;
            pManager.AddParameter(new ENUM_CombinationTypeParameter(), "CritCombType", "CComb", "Type of the critical combination. Relevant for critical result cases.", GH_ParamAccess.item);
            pManager[3].Optional = true;
            pManager.AddParameter(new AxDesignMemberParameter(), "AxDesignMember", "AxSD|TD", "Connect any steel/timber design member to handle the selected LinearStatic or NonlinearStatic result case as SD or TD result case (e.g. for display purposes).", GH_ParamAccess.list);
            pManager[4].Optional = true;
            InitialFillNecessityList();
        }


        public override void AppendAdditionalMenuItems(ToolStripDropDown menu)
        {
            // The first argument is the input index as registered in RegisterInputParams (2 =
            // MinMaxType, 3 = CritCombType), so reordering the inputs requires updating these
            // indices.
            Converter.AddItem(2, new GH_ENUM_MinMaxType_ValueList(), menu, "MinMax types", "min max types");
            Converter.AddItem(3, new GH_ENUM_CombinationType_ValueList(), menu, "Critical combination types", "critical combination types");
            base.AppendAdditionalMenuItems(menu);
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxResultCaseParameter(), "AxResultCase", "AxResC", "Configured result case(s).", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            AxResultCase axResultCase = new AxResultCase();
            AxResultCase axResultCaseOut = null;
            // Default of 1 is what gets checked and written when the LevelShapeTime_ID input
            // supplies nothing, because GetData leaves the variable unchanged in that case.
            int lst_id = 1;
            ENUM_MinMaxType minMaxType = new ENUM_MinMaxType();
            ENUM_CombinationType combType = new ENUM_CombinationType();
            List<AxDesignMember> axDM_list = new List<AxDesignMember>();

            DA.GetData(0, ref axResultCase);
            // Any missing level of the case (wrapper, value or its analysis settings) ends the
            // solution with an error and no output.
            if (axResultCase == null || axResultCase.Value == null || axResultCase.Value.axAnalysisSettings == null)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "AxResultCase input is empty.");
                return;
            }

            axResultCaseOut = (AxResultCase)axResultCase.Duplicate();
            axResultCaseOut.Value.minMaxAndCombToString = true;
            Structs.ENUM_AnalysisType analysisType = axResultCaseOut.Value.GetAnalysisType();
            bool isAllLoadsLinST = analysisType.t == AxisVM.EAnalysisType.EAT_LinearStatic;
            bool isAllLoadsNonlST = analysisType.t == AxisVM.EAnalysisType.EAT_NonLinear;
            // A case counts as an envelope or critical case only if it has a non-empty envelope
            // name and a positive ID; a named envelope with ID 0 does not qualify.
            bool isEnvOrCritical = axResultCaseOut.Value.envelopeName != null &&
                axResultCaseOut.Value.envelopeName != "" &&
                axResultCaseOut.Value.lcOrEnvID > 0;
            bool isCritical = axResultCaseOut.Value.isCritical;

            //Set inputs' requirement status
            SetToIrrelevantIf("LevelShapeTime_ID", isAllLoadsLinST);
            // MinMaxType matters for envelope or critical cases, CritCombType only for critical
            // ones, and design members only for linear or nonlinear static cases.
            SetToIrrelevantIf("MinMaxType", !isEnvOrCritical && !isCritical);
            SetToIrrelevantIf("CritCombType", !isCritical);
            SetToIrrelevantIf("AxDesignMember", !(isAllLoadsLinST || isAllLoadsNonlST));

            DA.GetData(1, ref lst_id);
            DA.GetData(2, ref minMaxType);
            DA.GetData(3, ref combType);

            // When the case reports a positive count, the index must lie in [1, count]: for a
            // count of 3, an index of 4 gives a warning, and the value from the duplicate is kept.
            // With a count of 0 the check is skipped and lst_id is written as given.
            int lstCount = axResultCaseOut.Value.levelShapeOrTimeCount;
            if (lstCount > 0 && (lst_id <= 0 || lst_id > lstCount))
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, string.Format("Level/Shape/Time is outside the range of [1,{0}]", axResultCaseOut.Value.levelShapeOrTimeCount));
            else
                axResultCaseOut.Value.levelShapeOrTime = lst_id;

            // For a case that is neither an envelope nor critical, the min/max type carried over
            // from the duplicate is left unchanged.
            if (isEnvOrCritical || axResultCaseOut.Value.isCritical)
                axResultCaseOut.Value.minMaxType = minMaxType.Value;

            if (axResultCaseOut.Value.isCritical)
                axResultCaseOut.Value.combType = combType.Value;

            DA.GetDataList(4, axDM_list);
            if (axDM_list.Count > 0)
            {
                // The list passes only if every item is non-null and all items are steel, or all
                // are timber. A mixed or null-containing list gives a warning and leaves both
                // design flags as they were.
                if (!axDM_list.TrueForAll(x => x != null && x.Value.MemberType == DesignMemberType.Steel) && !axDM_list.TrueForAll(x => x != null && x.Value.MemberType == DesignMemberType.Timber))
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Design members must be of the same type, otherwise that input is not considered. List must not contain null items.");
                }
                else
                {
                    // All members share one type at this point, so the first item decides, and
                    // exactly one of the two flags ends up true.
                    axResultCaseOut.Value.isSteelDesign = axDM_list[0].Value.MemberType == DesignMemberType.Steel;
                    axResultCaseOut.Value.isTimberDesign = axDM_list[0].Value.MemberType == DesignMemberType.Timber;
                }
            }

            // The configured case is output even when a range or design-member warning was raised
            // above.
            DA.SetData(0, axResultCaseOut);
        }

        public override GH_Exposure Exposure => GH_Exposure.primary;
        protected override Bitmap Icon => Properties.Resource1.ir_ResultCase;
        public override Guid ComponentGuid => new Guid("{b6f6feb0-174f-434e-bab8-5bae85f557f3}");
    }
}
