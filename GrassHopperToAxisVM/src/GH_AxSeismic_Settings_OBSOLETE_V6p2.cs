/*
 * Builds one seismic load settings object for each input load case and load combination, and
 * outputs them as a list. SolveInstance reads the spectra, behaviour factors, torsion and
 * combination options into a single template, then clones it per load case and per load
 * combination, attaching that item and a prefix. Prefixes come from the prefix list in order when
 * it has at least one entry per item; otherwise the first prefix is reused with a running number.
 * A running index shared by both loops keeps prefix positions continuous from load cases into load
 * combinations.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using AxisVM;

using Grasshopper.Kernel;
using Rhino.Geometry;

namespace GrassHopperToAxisVM
{
    public class GH_AxSeismic_Settings_OBSOLETE_V6p2 : AxGH_Component
    {
        /// <summary>
        /// Initializes a new instance of the GH_AxSeismicc_Settings class.
        /// </summary>
        public GH_AxSeismic_Settings_OBSOLETE_V6p2()
          : base("AXISVM Seismic Load Settings-V6p2", "AxSEIS",
              "Component to set seismic load parameters in AXISVM",
              "AXISVM", "5. FEA")
        {
        }

        public override void CreateAttributes()
        {
            m_attributes = new CustomInputParamFontAttributes(this);
        }

        /// <summary>
        /// Registers all the input parameters for this component.
        /// </summary>
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {

            // Inputs get indices 0 to 13 in the order they are added here; SolveInstance and
            // AppendAdditionalMenuItems read them by those indices.
            pManager.AddTextParameter("Prefix", "Pr", "Prefix of the seismic loadcase and load names.", GH_ParamAccess.list);
            pManager[0].Optional = false;

            pManager.AddParameter(new AxLoadCaseParameter(), "AxLoadCase", "AxLC", "Load case(s) to be considered in seismic analysis.", GH_ParamAccess.list);
            pManager[1].Optional = true;
            pManager.AddParameter(new AxLoadCombinationParameter(), "AxLoadCombination", "AxLComb", "Load combination(s) to be considered in seismic analysis.", GH_ParamAccess.list);
            pManager[2].Optional = true;
            // The horizontal and vertical spectra use the same parameter type; SolveInstance marks
            // the vertical one with a flag to tell them apart.
            pManager.AddParameter(new AxSeismicSpectrumParameter(), "HorizSpectrum", "HSp", "User-defined horizontal spectrum for seismic analysis.", GH_ParamAccess.item);
            pManager[3].Optional = true;
            // Defaults to false; when true, SolveInstance requires input 5 to hold a spectrum.
            pManager.AddBooleanParameter("EnableVertSpectrum", "VSpON", "Set to true to enable vertical spectrum for this seismic load group. Set to false (default) to disable the vertical spectrum of this seismic load group.", GH_ParamAccess.item, false);
            pManager[4].Optional = false;
            pManager.AddParameter(new AxSeismicSpectrumParameter(), "VertSpectrum", "VSp", "User-defined vertical spectrum for seismic analysis.", GH_ParamAccess.item);
            pManager[5].Optional = true;
            // Required and without a default, so the component does not solve until qd is
            // supplied.
            pManager.AddNumberParameter("Displ.Beh.Factor", "qd", "Behaviour factor for displacements.", GH_ParamAccess.item);
            pManager[6].Optional = false;
            pManager.AddNumberParameter("Vert.Displ.Beh.Factor", "qdy", "Behaviour factor for vertical displacements (if the national design code allows it).", GH_ParamAccess.item);
            pManager[7].Optional = true;
            // Defaults to false, and while false SolveInstance marks the eccentricity coefficient
            // as irrelevant.
            pManager.AddBooleanParameter("ConsiderTorsion", "Torsion", "Torsion effects are taken into account if the structure has at least 2 seismic storeys and this input is set to True.", GH_ParamAccess.item, false);
            pManager[8].Optional = false;
            pManager.AddNumberParameter("Acc.ecc.coeff.", "Ecc", "Accidental eccentricity coefficient. Relevant only if Consider Torsion is True.", GH_ParamAccess.item);
            pManager[9].Optional = true;
            pManager.AddParameter(new ENUM_ModalCombTypeParameter(), "ModalCombType", "MCT", "Combination type for modal responses in one direction (auto / SRSS / CQC).", GH_ParamAccess.item);
            pManager[10].Optional = false;
            pManager.AddNumberParameter("DampingFactor", "ksiV", "Viscous damping factor.", GH_ParamAccess.item);
            pManager[11].Optional = true;
            pManager.AddParameter(new ENUM_SeismicCombTypeParameter(), "SeismicCombType", "SCT", "Combination type for spatial components (quadratic / max / auto).", GH_ParamAccess.item);
            pManager[12].Optional = false;
            pManager.AddParameter(new ENUM_SeismicLimitStateParameter(), "SeismicLimitState", "SLS", "Seismic limit state for national design code Italian.", GH_ParamAccess.item);
            pManager[13].Optional = true;

            // Called after the last input is added, so the full input list exists at that point.
            InitialFillNecessityList();
        }

        public override void AppendAdditionalMenuItems(ToolStripDropDown menu)
        {
            // The value-list menu entries target inputs 10, 12 and 13, matching the enum
            // parameters registered above.
            Converter.AddItem(10, new GH_ENUM_ModalCombType_ValueList(), menu, "Modal combination types", "settings of modal combination types (auto / SRSS / CQC)");
            Converter.AddItem(12, new GH_ENUM_SeismicCombType_ValueList(), menu, "Seismic combination types", "settings of seismic combination types (quadratic / max / auto)");
            Converter.AddItem(13, new GH_ENUM_SeismicLimitState_ValueList(), menu, "Seismic limit states", "settings of seismic limit states (for nat. design code Italian)");
            base.AppendAdditionalMenuItems(menu);
        }

        /// <summary>
        /// Registers all the output parameters for this component.
        /// </summary>
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            // List access, since one settings item is produced per load case and per load
            // combination.
            pManager.AddParameter(new AxAnalysisSettingsParameter_OBSOLETE_V6p2(), "AXISVM Seismic Settings", "AxSEIS", "AXISVM settings of the seismic loads.", GH_ParamAccess.list);
        }

        /// <summary>
        /// This is the method that actually does the work.
        /// </summary>
        /// <param name="DA">The DA object is used to retrieve from inputs and store in outputs.</param>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            /* Input: text prefix list, load cases and load combinations.
             * If user provided fewer prefixes than load cases and load
             * combinations, the first prefix is used with a running number.
             * If user provided equal or more prefixes than load cases and load
             * combinations, they are applied to the items in the order of
             * input list.
             * */

            List<string> prefixList = new List<string>();
            DA.GetDataList(0, prefixList);
            List<AxLoadCase> axLoadCaseList = new List<AxLoadCase>();
            DA.GetDataList(1, axLoadCaseList);
            List<AxLoadCombination> axLoadCombList = new List<AxLoadCombination>();
            DA.GetDataList(2, axLoadCombList);
            // Both lists must be empty for the error; the early return leaves the output empty.
            if (axLoadCaseList.Count == 0 & axLoadCombList.Count == 0)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Define load case(s) or load combination(s) for seismic analysis.");
                return;
            }

            // Counts prefixes against load cases plus combinations. With prefixes A and B and
            // three items in total, the list is too short and all three items use A with a running
            // number: A1, A2, A3.
            bool prefixListTooShort = prefixList.Count < (axLoadCaseList.Count + axLoadCombList.Count);
            // Only a remark, since the first-prefix numbering fallback still yields a name for
            // every item.
            if (prefixListTooShort) AddRuntimeMessage(GH_RuntimeMessageLevel.Remark, "There are less prefices than load cases and combinations.");

            // Horizontal and vertical directions have their own displacement factors and spectra.
            AxSeismicSpectrum seismicSpectrumIn = null;
            // Left null when input 3 is unwired; the template below passes null on rather than a
            // Value.
            DA.GetData(3, ref seismicSpectrumIn);
            bool enableVerticalSpectrum = false;
            DA.GetData(4, ref enableVerticalSpectrum);
            AxSeismicSpectrum verticalSpectrumIn = null;
            // A vertical spectrum is flagged on its own copy as soon as it is read, so that it
            // can be told apart from the horizontal spectrum, which uses the same parameter type,
            // while the upstream spectrum, which other inputs may share, keeps its flag.
            if (DA.GetData(5, ref verticalSpectrumIn)) { verticalSpectrumIn = (AxSeismicSpectrum)verticalSpectrumIn.Duplicate(); verticalSpectrumIn.Value.isVerticalSpectrum = true; }

            // The horizontal and vertical behaviour factors stay 0.0 if their inputs give no
            // value.
            double displFactorQd = 0.0;  // q-x
            DA.GetData(6, ref displFactorQd);
            double displFactorQdY = 0.0; // q-y
            DA.GetData(7, ref displFactorQdY);
            bool considerTorsion = false;
            DA.GetData(8, ref considerTorsion);
            double eccCoeff = 0.0;
            DA.GetData(9, ref eccCoeff);
            ENUM_ModalCombType modalCombType = new ENUM_ModalCombType();
            DA.GetData(10, ref modalCombType);
            double ksiV = 0.0;
            DA.GetData(11, ref ksiV);
            ENUM_SeismicCombType seismicCombType = new ENUM_SeismicCombType();
            DA.GetData(12, ref seismicCombType);
            ENUM_SeismicLimitState seismicLimitState = new ENUM_SeismicLimitState();
            DA.GetData(13, ref seismicLimitState);

            // Vertical spectrum enabled but not defined
            if (enableVerticalSpectrum && verticalSpectrumIn == null)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Define the vertical spectrum settings or disable the vertical spectrum.");
                DA.AbortComponentSolution();
                return;
            }

            // Eccentricity only matters with torsion on, and the vertical spectrum only when it is
            // enabled.
            SetToIrrelevantIf("Acc.ecc.coeff.", !considerTorsion);
            SetToIrrelevantIf("VertSpectrum", !enableVerticalSpectrum);

            // Outputs -----------------------------------
            List<AxAnalysisSettings_OBSOLETE_V6p2> axAnalysisList = new List<AxAnalysisSettings_OBSOLETE_V6p2>();

            // Default settings -----------------
            AxSeismicSettings_OBSOLETE_V6p2 locSeismicSettings = new AxSeismicSettings_OBSOLETE_V6p2()
            {
                ksiV = ksiV,
                qd = displFactorQd,
                qdy = displFactorQdY,
                horizontalSpectrum = seismicSpectrumIn == null ? null : seismicSpectrumIn.Value,
                enableVerticalSpectrum = enableVerticalSpectrum,
                verticalSpectrum = verticalSpectrumIn == null ? null : verticalSpectrumIn.Value,
                considerTorsion = considerTorsion,
                eccCoeff = eccCoeff,
                modalCombType = modalCombType == null ? null : modalCombType.Value,
                seismicCombType = seismicCombType == null ? null : seismicCombType.Value,
                seismicLimitState = seismicLimitState == null ? null : seismicLimitState.Value,
            };

            // Output for load cases. Using location in list or first prefix with a running number.
            int i = 0;
            // i indexes the prefix list and is not reset between the two loops, so combinations
            // continue from where load cases stopped. With two load cases and one combination, the
            // combination uses prefixList[2], or the first prefix followed by 3 when the list is
            // too short.
            foreach (var lc in axLoadCaseList)
            {
                // Each item gets its own clone, so setting prefix and loadCase here does not
                // overwrite the template for the next item.
                AxSeismicSettings_OBSOLETE_V6p2 loc_seismicSettings = (AxSeismicSettings_OBSOLETE_V6p2)locSeismicSettings.Clone();
                // Number suffixes start at 1, so i = 0 gives the first prefix followed by 1.
                loc_seismicSettings.prefix = prefixListTooShort ? prefixList[0] + (i + 1) : prefixList[i];
                // Only loadCase is set here; loadCombination is left as the template has it.
                loc_seismicSettings.loadCase = lc.Value;
                axAnalysisList.Add(new AxAnalysisSettings_OBSOLETE_V6p2() { Value = loc_seismicSettings });
                i++;
            }

            // Output for load combinations, same as for load cases
            foreach (var comb in axLoadCombList)
            {
                AxSeismicSettings_OBSOLETE_V6p2 loc_seismicSettings = (AxSeismicSettings_OBSOLETE_V6p2)locSeismicSettings.Clone();
                loc_seismicSettings.prefix = prefixListTooShort ? prefixList[0] + (i + 1) : prefixList[i];
                // Only loadCombination is set here; loadCase is left as the template has it.
                loc_seismicSettings.loadCombination = comb.Value;
                axAnalysisList.Add(new AxAnalysisSettings_OBSOLETE_V6p2() { Value = loc_seismicSettings });
                i++;
            }

            // Output
            DA.SetDataList(0, axAnalysisList);
        }

        public override GH_Exposure Exposure
        {
            // Hidden exposure keeps the component off the toolbar while existing definitions that
            // contain it still load.
            get { return GH_Exposure.hidden; }
        }

        protected override System.Drawing.Bitmap Icon
        {
            get { return Properties.Resource1.ic_SeismicSettings; }
        }

        public override Guid ComponentGuid
        {
            // Grasshopper identifies this component type by this fixed GUID in saved files, so it
            // must not change.
            get { return new Guid("e3715e44-20b8-4c09-9933-4835a6e9bbd2"); }
        }
    }

}
