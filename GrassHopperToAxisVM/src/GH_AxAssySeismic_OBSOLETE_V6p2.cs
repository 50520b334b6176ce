/*
 * Takes separately built vibration, seismic and linear static analysis settings, plus an optional
 * list of seismic storeys, and combines them into one seismic assembly settings object on its
 * single output. SolveInstance checks each of the three settings inputs in turn for a missing
 * value and for the expected GHAxAnalysisType. It records every failure before it stops, so one
 * run reports all wrong inputs together. Only when all three pass does it unwrap the storey
 * wrappers into their Structs values and cast each settings value to its concrete class. The
 * result goes out in the same settings wrapper type that the inputs use.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Grasshopper.Kernel;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Class representing Grasshopper component to perform Seismic FE analysis.
    /// </summary>
    public class GH_AxAssySeismic_OBSOLETE_V6p2 : AxGH_Component
    {
        /// <summary>
        /// Main constructor of the component, it inherits from its base.
        /// </summary>
        public GH_AxAssySeismic_OBSOLETE_V6p2()
          : base("AXISVM Seismic Analysis Process-V6p2", "AxSAP",
              "Component to set up seismic analysis process in AXISVM",
              "AXISVM", "5. FEA")
        {
        }

        #region Overridden methods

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
            // All three settings inputs share one parameter type, so the GHAxAnalysisType checks
            // in SolveInstance are the only thing that tells a vibration input from a seismic or
            // linear static one.
            pManager.AddParameter(new AxAnalysisSettingsParameter_OBSOLETE_V6p2(), "VibrationSettings", "Vibr", "Settings of vibration analysis.", GH_ParamAccess.item);
            pManager[0].Optional = false;

            // Storeys are optional; with nothing connected the assembly gets an empty storey list
            // rather than null.
            pManager.AddParameter(new AxSeismicStoreyParameter(), "SeismicStoreys", "Storey", "Seismic storeys.", GH_ParamAccess.list);
            pManager[1].Optional = true;

            pManager.AddParameter(new AxAnalysisSettingsParameter_OBSOLETE_V6p2(), "SeismicSettings", "Seis", "Settings of seismic loads.", GH_ParamAccess.item);
            pManager[2].Optional = false;

            pManager.AddParameter(new AxAnalysisSettingsParameter_OBSOLETE_V6p2(), "LinST_Settings", "LinST", "Settings of linear static analysis.", GH_ParamAccess.item);
            pManager[3].Optional = false;

            // Called only after all four inputs are registered.
            InitialFillNecessityList();
        }

        /// <summary>
        /// Registering all the output parameters for this component.
        /// </summary>
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxAnalysisSettingsParameter_OBSOLETE_V6p2(), "AXISVM Seismic Settings (assy)", "AxSAP", "AXISVM Analysis settings of the seismic analysis (including the settings of vibration and linear static FEA).", GH_ParamAccess.item);
        }

        /// <summary>
        /// This is the method that actually does the work.
        /// </summary>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // The wrappers start as fresh objects rather than null, so the .Value checks below can
            // run even when an input supplies nothing.
            AxAnalysisSettings_OBSOLETE_V6p2 vibrSettings = new AxAnalysisSettings_OBSOLETE_V6p2();
            List<AxSeismicStorey> seismicStoreys = new List<AxSeismicStorey>();
            AxAnalysisSettings_OBSOLETE_V6p2 seismSettings = new AxAnalysisSettings_OBSOLETE_V6p2();
            AxAnalysisSettings_OBSOLETE_V6p2 linSTSettings = new AxAnalysisSettings_OBSOLETE_V6p2();

            // Collects failures across all three settings inputs, so one run reports every bad
            // input before it returns.
            bool invalidInputs = false;

            DA.GetData(0, ref vibrSettings);
            if (vibrSettings.Value == null)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Vibration setting input is null.");
                invalidInputs = true;
            }
            else
            {
                // The type check runs only in the non-null branch, so a missing value gives
                // exactly one error for this input.
                if (vibrSettings.Value.Type != GHAxAnalysisType.vibration)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Input is not vibration setting.");
                    invalidInputs = true;
                }
            }
            // Storeys are taken as given; none of them is checked.
            DA.GetDataList(1, seismicStoreys);
            DA.GetData(2, ref seismSettings);
            if (seismSettings.Value == null)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Seismic setting input is null.");
                invalidInputs = true;
            }
            else
            {
                if (seismSettings.Value.Type != GHAxAnalysisType.seismic)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Input is not seismic analysis setting.");
                    invalidInputs = true;
                }
            }
            DA.GetData(3, ref linSTSettings);
            if (linSTSettings.Value == null)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Linear static FEA setting input is null.");
                invalidInputs = true;
            }
            else
            {
                if (linSTSettings.Value.Type != GHAxAnalysisType.linearStatic)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Input is not linear static FE analysis setting.");
                    invalidInputs = true;
                }
            }
            // Returning here stops the casts below from running on settings whose type did not
            // match.
            if (invalidInputs) return;

            // Unwraps each Grasshopper storey into its struct value, keeping the input order.
            List<Structs.AxSeismicStorey> seismicStoreys2 = new List<Structs.AxSeismicStorey>();
            foreach (AxSeismicStorey storey in seismicStoreys)
                seismicStoreys2.Add(storey.Value);

            // Each cast matches the type already checked above: vibration to the vibration class,
            // seismic to the seismic class, linear static to the linear static class.
            AxSeismicAssy_OBSOLETE_V6p2 seismicAssySettings = new AxSeismicAssy_OBSOLETE_V6p2
            {
                vibrationSettings = (AxVibrationSettings_OBSOLETE_V6p2)vibrSettings.Value,
                seismicStoreys = seismicStoreys2,
                seismicSettings = (AxSeismicSettings_OBSOLETE_V6p2)seismSettings.Value,
                linST_Settings = (AxLinsST_Settings_OBSOLETE_V6p2)linSTSettings.Value
            };

            // A new output wrapper is made each solution, holding only the assembled settings.
            DA.SetData(0, new AxAnalysisSettings_OBSOLETE_V6p2 { Value = seismicAssySettings });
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
        protected override Bitmap Icon => Properties.Resource1.ic_SeismicProcess;

        /// <summary>
        /// Unique component identifier.
        /// </summary>
        public override Guid ComponentGuid => new Guid("786c4dfb-2b58-41c6-b4c2-cb1a8199f438");

        #endregion
    }
}
