/*
 * Gathers ready-made vibration, seismic and linear static settings, plus optional seismic storeys,
 * into one seismic assembly that leaves as a single analysis-settings item. SolveInstance reads
 * the four inputs in order and checks that each settings wrapper holds a value of the expected
 * analysis type. It records every failed check before stopping, so one solve reports all problems
 * together. Only when every check passes does it unwrap the storeys, cast the settings values to
 * their concrete types and wrap the resulting AxSeismicAssy.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Forms;
using Grasshopper.Kernel;
using Rhino.Geometry;
using Grasshopper.GUI;
using Grasshopper.GUI.Base;
using Grasshopper.Kernel.Parameters;
using GrassHopperToAxisVM.Properties;
using Structs = GrassHopperToAxisVM.Structs;

namespace GrassHopperToAxisVM
{
    public class GH_AxAssySeismic : AxGH_Component
    {
        public GH_AxAssySeismic()
          : base("AXISVM Seismic Analysis Process", "AxSAP",
            "Component to set up seismic analysis process in AXISVM", "AXISVM", "5. FEA")
        {

        }

        public override void CreateAttributes()
        {
            // Replaces Grasshopper's default attributes with the custom input-font attributes, the
            // same class the seismic load settings component uses.
            m_attributes = new CustomInputParamFontAttributes(this);
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddParameter(new AxAnalysisSettingsParameter(), "VibrationSettings", "Vibr", "Settings of vibration analysis.", GH_ParamAccess.item);
            pManager[0].Optional = false;
            // Storeys are the only optional input; when unwired the list stays empty and the
            // assembly receives an empty storey list.
            pManager.AddParameter(new AxSeismicStoreyParameter(), "SeismicStoreys", "Storey", "Seismic storeys.", GH_ParamAccess.list);
            pManager[1].Optional = true;
            pManager.AddParameter(new AxAnalysisSettingsParameter(), "SeismicSettings", "Seis", "Settings of seismic loads.", GH_ParamAccess.list);
            pManager[2].Optional = false;
            pManager.AddParameter(new AxAnalysisSettingsParameter(), "LinST_Settings", "LinST", "Settings of linear static analysis.", GH_ParamAccess.item);
            pManager[3].Optional = false;
            InitialFillNecessityList();
        }
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxAnalysisSettingsParameter(), "AXISVM Seismic Settings (assy)", "AxSAP", "AXISVM Analysis settings of the seismic analysis (including the settings of vibration and linear static FEA).", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            AxAnalysisSettings vibrSett = new AxAnalysisSettings();
            List<AxSeismicStorey> sStoreys = new List<AxSeismicStorey>();
            List<AxAnalysisSettings> sSettings = new List<AxAnalysisSettings>();
            AxAnalysisSettings linSTsettings = new AxAnalysisSettings();
            // Each failed check sets this flag instead of returning at once, so all warnings show
            // up in the same solve.
            bool raiseError = false;

            DA.GetData(0, ref vibrSett);
            if(vibrSett.Value == null)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Vibration setting input is null.");
                raiseError = true;
            }
            else if(vibrSett.Value.Type != GHAxAnalysisType.vibration)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Input is not vibration setting.");
                raiseError = true;
            }

            DA.GetDataList(1, sStoreys);

            DA.GetDataList(2, sSettings);
            // Fails when the list is empty or no entry carries a value; a partly filled list
            // passes here and goes to the type check, where a null entry counts as non-seismic and
            // blocks the whole assembly.
            if(sSettings.Count == 0 || sSettings.TrueForAll(x => x == null || x.Value == null))
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Seismic setting input is null.");
                raiseError = true;
            }
            else if(sSettings.Exists(x => x == null ? true : (x.Value.Type != GHAxAnalysisType.seismic)))
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "At least one input is not seismic analysis setting.");
                raiseError = true;
            }

            DA.GetData(3, ref linSTsettings);
            if (linSTsettings.Value == null)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Linear static FEA setting input is null.");
                raiseError = true;
            }
            else if(linSTsettings.Value.Type != GHAxAnalysisType.linearStatic)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Input is not linear static FE analysis setting.");
                raiseError = true;
            }

            // With any failed check no output is set, and the component shows only its warnings.
            if (raiseError) return;

            List<Structs.AxSeismicStorey> sStorey = new List<Structs.AxSeismicStorey>();
            foreach (var storey in sStoreys) sStorey.Add(storey.Value);
            List<AxSeismicSettings> sSetting = new List<AxSeismicSettings>();
            // The casts here and below rely on the Type checks above, which have already matched
            // each Value to seismic, vibration or linear static.
            foreach (var sett in sSettings) sSetting.Add((AxSeismicSettings)sett.Value);

            var seismAssy = new AxSeismicAssy() { vibrationSettings = (AxVibrationSettings)vibrSett.Value,
            seismicStoreys = sStorey, seismicSettings = sSetting, linST_Settings = (AxLinsST_Settings)linSTsettings.Value};

            // The assembly travels in the same wrapper type as single settings, so downstream
            // components can take it through an analysis-settings parameter.
            DA.SetData(0, new AxAnalysisSettings() { Value = seismAssy });
        }

        public override GH_Exposure Exposure => GH_Exposure.quarternary;
        protected override System.Drawing.Bitmap Icon => Resource1.ic_SeismicProcess;
        /// <summary>
        /// Saved definitions find the component by this GUID, so it must not change.
        /// </summary>
        public override Guid ComponentGuid => new Guid("fefd3d39-68e8-4807-9190-10128b6ef449");
    }
}
