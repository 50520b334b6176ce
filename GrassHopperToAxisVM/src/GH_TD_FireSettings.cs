/*
 * Produces the timber design fire settings from three buckling factors about local y, local z and
 * lateral torsion. Each factor is optional and defaults to 1. SolveInstance reads the three
 * numbers by index and wraps them in one AxTDFireSettings output.
 */
using Grasshopper.Kernel;
using System;
using System.Windows.Forms;
using Parameters = Grasshopper.Kernel.Parameters;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Component to define fire settings
    /// </summary>
    public class GH_TD_FireSettings : AxGH_Component
    {
        public GH_TD_FireSettings() : base("AXISVM TD Fire Settings", "AxTDF", "Component to define the fire settings for the timber design members in AXISVM",
            "AXISVM", "8. Timber Design") { }

        public override void CreateAttributes() { m_attributes = new CustomInputParamFontAttributes(this); }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // Inputs 0 to 2 are read by index in SolveInstance, so their order fixes which value
            // becomes ky, kz and klt.
            pManager.AddNumberParameter("FP_Ky", "FP_Ky", "Flexural buckling factor [] about local y axis, in case of fire.", GH_ParamAccess.item, 1);
            pManager[0].Optional = true;

            pManager.AddNumberParameter("FP_Kz", "FP_Kz", "Flexural buckling factor [] about local z axis, in case of fire.", GH_ParamAccess.item, 1);
            pManager[1].Optional = true;

            pManager.AddNumberParameter("FP_Klt", "FP_Klt", "Lateral torsional buckling factor [], in case of fire.", GH_ParamAccess.item, 1);
            pManager[2].Optional = true;

            // Called after all three inputs are registered.
            InitialFillNecessityList();
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxTDFireSettingsParameter(), "AXISVM Timber Design Fire Settings", "AxTDF",
                "Fire settings of the timber design member.", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // The initial 0 values are replaced when the inputs are read: an unconnected input
            // returns its registered default of 1. So with no inputs connected, the settings are
            // built from 1, 1 and 1.
            double kFP_ky = 0, kFP_kz = 0, kFP_klt = 0;

            DA.GetData(0, ref kFP_ky); //not necessary
            DA.GetData(1, ref kFP_kz); //not necessary
            DA.GetData(2, ref kFP_klt); //not necessary

            // The constructor arguments follow the order ky, kz, klt.
            DA.SetData(0, new AxTDFireSettings(kFP_ky, kFP_kz, kFP_klt));
        }

        public override GH_Exposure Exposure => GH_Exposure.primary;

        protected override System.Drawing.Bitmap Icon { get { return Properties.Resource1.ic_AxTimberFire; } }
        public override Guid ComponentGuid => new Guid("606ccc95-99af-4fa6-a0a6-5569c8be15e4");
    }
}
