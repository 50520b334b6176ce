/*
 * Builds one seismic load setting per wired load case and load combination, each carrying a name
 * prefix along with the spectra, behaviour factors, torsion options and combination types read
 * from the inputs. SolveInstance reads all fourteen inputs and stops with a warning when there is
 * nothing to apply the settings to, or when a vertical spectrum is enabled but missing. It then
 * marks inputs that the current toggles make irrelevant. It fills one template settings object and
 * clones it for each target, setting only the prefix and the load case or combination on each
 * clone. The context menu adds value-list helpers for the three enum inputs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Grasshopper.Kernel;
using Rhino.Geometry;
using Grasshopper.GUI;
using Grasshopper.GUI.Base;
using Grasshopper.Kernel.Parameters;
using GrassHopperToAxisVM.Properties;

namespace GrassHopperToAxisVM
{
    public class GH_AxSeismic_Settings : AxGH_Component
    {
        public GH_AxSeismic_Settings()
          : base("AXISVM Seismic Load Settings", "AxSEIS",
            "Component to set seismic load parameters in AXISVM", "AXISVM", "5. FEA")
        {

        }

        public override void CreateAttributes()
        {
            m_attributes = new CustomInputParamFontAttributes(this);
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddTextParameter("Prefix", "Pr", "Prefix of the seismic loadcase and load names.", GH_ParamAccess.list);
            // Prefixes are matched to targets by position: load cases first, then load
            // combinations.
            pManager[0].Optional = false;
            pManager.AddParameter(new AxLoadCaseParameter(), "AxLoadCase", "AxLC", "Load case(s) to be considered in seismic analysis.", GH_ParamAccess.list);
            pManager[1].Optional = true;
            pManager.AddParameter(new AxLoadCombinationParameter(), "AxLoadCombination", "AxLComb", "Load combination(s) to be considered in seismic analysis.", GH_ParamAccess.list);
            pManager[2].Optional = true;
            pManager.AddParameter(new AxSeismicSpectrumParameter(), "HorizSpectrum", "HSp", "User-defined horizontal spectrum for seismic analysis.", GH_ParamAccess.item);
            pManager[3].Optional = true;
            // Defaults to false; only when true does a missing vertical spectrum stop the solve,
            // and when false the VertSpectrum input is marked irrelevant.
            pManager.AddBooleanParameter("EnableVertSpectrum", "VSpON", "Set to true to enable vertical spectrum for this seismic load group. Set to false (default) to disable the vertical spectrum of this seismic load group.", GH_ParamAccess.item, false);
            pManager[4].Optional = false;
            pManager.AddParameter(new AxSeismicSpectrumParameter(), "VertSpectrum", "VSp", "User-defined vertical spectrum for seismic analysis.", GH_ParamAccess.item);
            pManager[5].Optional = true;
            pManager.AddNumberParameter("Displ.Beh.Factor", "qd", "Behaviour factor for displacements.", GH_ParamAccess.item);
            pManager[6].Optional = false;
            pManager.AddNumberParameter("Vert.Displ.Beh.Factor", "qdy", "Behaviour factor for vertical displacements (if the national design code allows it).", GH_ParamAccess.item);
            pManager[7].Optional = true;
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
            InitialFillNecessityList();
        }

        public override void AppendAdditionalMenuItems(ToolStripDropDown menu)
        {
            // The first argument is the input index, so 10, 12 and 13 must follow the positions of
            // the enum inputs if inputs are added or reordered.
            Converter.AddItem(10, new GH_ENUM_ModalCombType_ValueList(), menu, "Modal combination types", "settings of modal combination types (auto / SRSS / CQC)");
            Converter.AddItem(12, new GH_ENUM_SeismicCombType_ValueList(), menu, "Seismic combination types", "settings of seismic combination types (quadratic / max / auto)");
            Converter.AddItem(13, new GH_ENUM_SeismicLimitState_ValueList(), menu, "Seismic limit states", "settings of seismic limit states (for nat. design code Italian)");
            base.AppendAdditionalMenuItems(menu);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            // List output: one settings item per load case, then one per load combination.
            pManager.AddParameter(new AxAnalysisSettingsParameter(), "AXISVM Seismic Settings", "AxSEIS", "AXISVM settings of the seismic loads.", GH_ParamAccess.list);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            List<String> prefices = new List<string>();
            List<AxLoadCase> axLoadCases = new List<AxLoadCase>();
            List<AxLoadCombination> axLoadCombinations = new List<AxLoadCombination>();
            // Numeric inputs left unwired keep these zero values, because GetData leaves the
            // variable unchanged when there is no data.
            double ksiV = 0; AxSeismicSpectrum horizSpectrum = null;
            bool enableVertSpectrum = false; AxSeismicSpectrum vertSpectrum = null;
            double qd = 0; double qdy = 0; bool considerTorsion = false; double eccCoeff = 0;
            ENUM_ModalCombType modalCombtype = new ENUM_ModalCombType();
            ENUM_SeismicCombType seismicCombType = new ENUM_SeismicCombType();
            ENUM_SeismicLimitState seismicLimitState = new ENUM_SeismicLimitState();
            DA.GetDataList(0, prefices);
            DA.GetDataList(1, axLoadCases);
            DA.GetDataList(2, axLoadCombinations);
            // Without any load case or combination there is no target for the settings, so no
            // output is produced.
            if (axLoadCases.Count == 0 && axLoadCombinations.Count == 0)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Define load case(s) or load combination(s) for seismic analysis.");
                return;
            }
            // Example: prefixes ["S"] with two load cases and one combination give 1 < 3, so the
            // targets are named S1, S2, S3. With prefixes ["A","B","C"] there is no renaming and
            // each target takes its own prefix, and any extra prefixes are ignored.
            bool rename = prefices.Count < axLoadCases.Count + axLoadCombinations.Count;
            if (rename)
            {
                // This is reported at Blank level rather than as a warning, because the solve goes
                // on with numbered prefixes.
                AddRuntimeMessage(GH_RuntimeMessageLevel.Blank, "There are less prefices than load cases and combinations.");
            }
            DA.GetData(3, ref horizSpectrum);
            DA.GetData(4, ref enableVertSpectrum);
            // A spectrum wired into the vertical input is marked as vertical here, on a copy, so
            // the upstream spectrum, which other inputs may share, keeps its flag.
            if (DA.GetData(5, ref vertSpectrum)) { vertSpectrum = (AxSeismicSpectrum)vertSpectrum.Duplicate(); vertSpectrum.Value.isVerticalSpectrum = true; }
            DA.GetData(6, ref qd);
            DA.GetData(7, ref qdy);
            DA.GetData(8, ref considerTorsion);
            DA.GetData(9, ref eccCoeff);
            DA.GetData(10, ref modalCombtype);
            DA.GetData(11, ref ksiV);
            DA.GetData(12, ref seismicCombType);
            DA.GetData(13, ref seismicLimitState);
            // Checked only after every input is read; the solve ends here without setting the
            // output.
            if(enableVertSpectrum && vertSpectrum == null)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Define the vertical spectrum settings or disable the vertical spectrum.");
                DA.AbortComponentSolution();
                return;
            }
            // These strings must equal the input names given in RegisterInputParams. Because the
            // early returns come first, the marks are updated only on solves that pass both
            // checks.
            SetToIrrelevantIf("Acc.ecc.coeff.", !considerTorsion);
            SetToIrrelevantIf("VertSpectrum", !enableVertSpectrum);
            List<AxAnalysisSettings> axSettings = new List<AxAnalysisSettings>();
            // This is the shared template: every field except prefix, loadCase and loadCombination
            // is set once here, and each target starts from a Clone of it. A null spectrum or enum
            // wrapper leaves the matching field null.
            AxSeismicSettings sSettings = new AxSeismicSettings()
            {
                ksiV = ksiV, qd = qd, qdy = qdy,
                horizontalSpectrum = horizSpectrum != null ? horizSpectrum.Value : null,
                enableVerticalSpectrum = enableVertSpectrum,
                verticalSpectrum = vertSpectrum != null ? vertSpectrum.Value : null,
                considerTorsion = considerTorsion, eccCoeff = eccCoeff,
                modalCombType = modalCombtype != null ? modalCombtype.Value : null,
                seismicCombType = seismicCombType != null ? seismicCombType.Value : null,
                seismicLimitState = seismicLimitState != null ? seismicLimitState.Value : null
            };
            // The counter runs on across both loops, so prefix indices and numbering continue
            // after the load cases.
            int i = 0;
            foreach (var axLoadCase in axLoadCases)
            {
                AxSeismicSettings setting = (AxSeismicSettings)sSettings.Clone();
                // With renaming, the first prefix is reused with a one-based counter; otherwise
                // the prefix at the same position is taken.
                setting.prefix = rename ? prefices[0] + (i + 1) : prefices[i];
                // Each clone carries either a load case or a load combination; this loop never
                // sets loadCombination.
                setting.loadCase = axLoadCase.Value;
                axSettings.Add(new AxAnalysisSettings() { Value = setting });
                i++;
            }
            foreach (var axLoadCombination in axLoadCombinations)
            {
                // Same steps for combinations. After two load cases i is 2, so the first
                // combination gets prefices[2] or the suffix 3.
                AxSeismicSettings setting = (AxSeismicSettings)sSettings.Clone();
                setting.prefix = rename ? prefices[0] + (i + 1) : prefices[i];
                setting.loadCombination = axLoadCombination.Value;
                axSettings.Add(new AxAnalysisSettings() { Value = setting });
                i++;
            }
            DA.SetDataList(0, axSettings);
        }
        public override GH_Exposure Exposure => GH_Exposure.quarternary;
        protected override System.Drawing.Bitmap Icon => Resource1.ic_SeismicSettings;
        /// <summary>
        /// Saved definitions find the component by this GUID, so it must not change.
        /// </summary>
        public override Guid ComponentGuid => new Guid("297bc7ce-f076-4883-9f4c-158e297cff30");
    }
}
