/*
 * Builds the settings object for cross-section optimization that chooses among predefined
 * candidate shapes. It takes eight required inputs: group name, design members, general settings,
 * a candidate list, and minimum and maximum height and width. SolveInstance reads every input and
 * drops null wrappers. It warns when no members remain, when steel and timber members are mixed,
 * or when no candidate remains, and any of these ends the solve with no output. Otherwise it
 * builds a Structs.AxOptSettingsPredefinedShapes, fills its member ID list, and outputs it in the
 * same wrapper the parametric component uses.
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
    public class GH_AxisOptSettings_PredefinedShapes : AxGH_Component
    {
        // Constructor of the GH component class
        public GH_AxisOptSettings_PredefinedShapes() :
          base("AXISVM Optimization Settings - Predefined Shapes", // visible name
            "AxOS_PS", // abbreviated name
            "Component to define the optimization group and settings of cross-section optimization process based on predefined shapes in AXISVM", // description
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
            // Inputs sit at indices 0 to 7 in this order, matching the numeric indices read in
            // SolveInstance, so reordering here requires changing those reads.
            pManager.AddTextParameter("OptGroupName", "N", "Name of the optimization group for cross-section optimization from predefined shapes.", GH_ParamAccess.item);
            pManager[0].Optional = false;
            pManager.AddParameter(new AxDesignMemberParameter(), "AxDesignMembers", "AxDM", "List of steel or timber design members to be included in the optimization group.", GH_ParamAccess.list);
            pManager[1].Optional = false;
            pManager.AddParameter(new AxGeneralOptSettingsParameter(), "AxGeneralSettings", "AxGOS", "General settings of cross-section optimization.", GH_ParamAccess.item);
            pManager[2].Optional = false;
            pManager.AddParameter(new CrossSectionParameter(), "AxCS_Candidates", "AxCS", "Cross-section candidates for optimization from predefined shapes.", GH_ParamAccess.list);
            pManager[3].Optional = false;
            // The four bounds reach the settings struct unchanged; SolveInstance runs no check on
            // them.
            pManager.AddNumberParameter("h_min", "h_min", "Minimum height constraint for the optimization.", GH_ParamAccess.item);
            pManager[4].Optional = false;
            pManager.AddNumberParameter("h_max", "h_max", "Maximum height constraint for the optimization.", GH_ParamAccess.item);
            pManager[5].Optional = false;
            pManager.AddNumberParameter("b_min", "b_min", "Minimum width constraint for the optimization.", GH_ParamAccess.item);
            pManager[6].Optional = false;
            pManager.AddNumberParameter("b_max", "b_max", "Minimum width constraint for the optimization.", GH_ParamAccess.item);
            pManager[7].Optional = false;
            // Runs after the last input is added, so it sees all eight parameters.
            InitialFillNecessityList();
        }

        //Control the number and type of Output params
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxOptTypeSpecificSettingsParameter(), "AXISVM Opt. Settings - Pred. Shapes", "AxOS_PS", "AXISVM optimization settings for cross-section optmization of steel and timber design members from predefined shapes.", GH_ParamAccess.item);
        }

        // the actual component function where data input from Grasshopper are converted into AXISVM specific types and function called in main AXISVM plugin
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            #region PrivateStructs
            // These defaults remain only when the matching GetData call provides nothing.
            string optGroupName = "";
            List<AxDesignMember> axDesignMemberList = new List<AxDesignMember>();
            AxGeneralOptSettings axGeneralOptSettings = new AxGeneralOptSettings();

            List<CrossSection> axCrossSectionCandidates = new List<CrossSection>();

            double hMin = 0;
            double hMax = 0;
            double bMin = 0;
            double bMax = 0;
            #endregion

            // Uses public methods of GH_Component class
            DA.GetData(0, ref optGroupName);
            DA.GetDataList(1, axDesignMemberList);
            DA.GetData(2, ref axGeneralOptSettings);

            DA.GetDataList(3, axCrossSectionCandidates);

            DA.GetData(4, ref hMin);
            DA.GetData(5, ref hMax);
            DA.GetData(6, ref bMin);
            DA.GetData(7, ref bMax);

            #region Check if values are filled
            List<Structs.AxDesignMember> unwrappedDesignMemberList = new List<Structs.AxDesignMember>();
            foreach (AxDesignMember axDesignMember in axDesignMemberList)
            {
                // Only the wrapper itself is tested for null here, whereas the candidate loop
                // below also tests its Value.
                if (axDesignMember != null) unwrappedDesignMemberList.Add(axDesignMember.Value);
            }

            bool errorLogic = false;
            if (unwrappedDesignMemberList.Count == 0) 
            {
                this.AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "DesignMember input is empty at the moment.");
                errorLogic = true;
            }
            else
            {
                // Both TrueForAll calls fail for a mixed list, e.g. one steel and one timber
                // member, and that raises the warning.
                if (!unwrappedDesignMemberList.TrueForAll(y => y.MemberType == DesignMemberType.Steel) && !unwrappedDesignMemberList.TrueForAll(y => y.MemberType == DesignMemberType.Timber))
                {
                    this.AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Design member type must be consistent (either steel or timber, same type is required for all investigated design members.");
                    errorLogic = true;
                }
            }

            List<Structs.CrossSection> unwrappedCrossSectionList = new List<Structs.CrossSection>();
            foreach(CrossSection crossSection in axCrossSectionCandidates)
            {
                // Null wrappers and wrappers with a null Value are skipped, so only real
                // cross-sections reach the settings.
                if(crossSection != null && crossSection.Value != null) unwrappedCrossSectionList.Add(crossSection.Value);
            }

            // Counts after filtering, so a list made only of nulls is treated as empty.
            if (unwrappedCrossSectionList.Count == 0)
            {
                this.AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "List of cross-section candidates is empty.");
                errorLogic = true;
            }
            #endregion

            // All warnings above are posted before this point. Returning here leaves the output
            // empty.
            if (errorLogic) return;

            // Receives the filtered member and candidate lists, not the raw inputs.
            Structs.AxOptSettingsPredefinedShapes axOptSettingsParametric =
                new Structs.AxOptSettingsPredefinedShapes(
                    optGroupName,
                    unwrappedDesignMemberList,
                    axGeneralOptSettings.Value,
                    unwrappedCrossSectionList,
                    hMin,
                    hMax,
                    bMin,
                    bMax);

            // Runs on the built struct before it is wrapped, as in the parametric component.
            axOptSettingsParametric.FillDesignMemberIDList();

            DA.SetData(0, new AxOptTypeSpecificSettings() { Value = axOptSettingsParametric });
        }
        
        public override GH_Exposure Exposure => GH_Exposure.primary;
        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Resource1.ic_AxXSOptPredefined;
            }
        }

        /// <summary>
        /// Grasshopper identifies the component by this GUID in saved definitions, so it must stay
        /// unchanged and distinct from the parametric component's GUID.
        /// </summary>
        public override Guid ComponentGuid => new Guid("a545905c-62ea-48b5-b75f-258480650538");
    }
}
