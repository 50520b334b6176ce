using System;
using Grasshopper.Kernel;
using GrassHopperToAxisVM;

// In order to load the result of this wizard, you will also need to
// add the output bin/ folder of this project to the list of loaded
// folder in Grasshopper.
// You can use the _GrasshopperDeveloperSettings Rhino command for that.

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Grasshopper component that packs the fire-case buckling and lateral-torsional factors of a
    /// steel design member into one AxSDFireSettings output.
    /// </summary>
    public class GH_SD_FireSettings : AxGH_Component
    {
        /// <summary>
        /// Each implementation of GH_Component must provide a public 
        /// constructor without any arguments.
        /// Category represents the Tab in which the component will appear, 
        /// Subcategory the panel. If you use non-existing tab or panel names, 
        /// new tabs/panels will automatically be created.
        /// </summary>
        public GH_SD_FireSettings()
          : base("AXISVM SD Fire Settings", "AxSDF",
              "Component to define the fire settings for the steel design members in AXISVM",
              "AXISVM", "7. Steel Design")
        { }

        public override void CreateAttributes()
        {
            m_attributes = new CustomInputParamFontAttributes(this);
        }

        /// <summary>
        /// Registers all the input parameters for this component.
        /// </summary>
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // Input indices are positional: SolveInstance reads them by number, so inserting or
            // reordering an input shifts every later GetData index.
            pManager.AddNumberParameter("FP_Ky|Ly", "FP_Ky|Ly", "This value is considered as buckling length factor or buckling length in case of fire about local y axis, depending on the selected flexural buckling length mode.", GH_ParamAccess.item);
            pManager[0].Optional = true;
            pManager.AddNumberParameter("FP_Kz|Lz", "FP_Kz|Lz", "This value is considered as buckling length factor or buckling length in case of fire about local z axis, depending on the selected flexural buckling length mode.", GH_ParamAccess.item);
            pManager[1].Optional = true;
            pManager.AddNumberParameter("FP_C1", "FP_C1", "Steel design factor C1 in case of fire (depends on McrMethod and cross-section).", GH_ParamAccess.item);
            pManager[2].Optional = true;
            pManager.AddNumberParameter("FP_C2", "FP_C2", "Steel design factor C2 in case of fire (depends on McrMethod and cross-section).", GH_ParamAccess.item);
            pManager[3].Optional = true;
            pManager.AddNumberParameter("FP_C3", "FP_C3", "Steel design factor C3 in case of fire (depends on McrMethod and cross-section).", GH_ParamAccess.item);
            pManager[4].Optional = true;
            pManager.AddNumberParameter("FP_Kw", "FP_Kw", "Warping constraint factor in case of fire.", GH_ParamAccess.item);
            pManager[5].Optional = true;
            pManager.AddNumberParameter("FP_Mcr", "FP_Mcr", "User-defined Mcr in case of fire.", GH_ParamAccess.item);
            pManager[6].Optional = true;
            // The default of false keeps this input satisfied even when unwired, which is why it
            // can be marked non-optional without blocking the solve.
            pManager.AddBooleanParameter("FP_CustomBeta", "FP_CustomB", "Set to true if custom factors will be defined to handle factors depending on the moment diagram. Set to false to determine the factors automatically.", GH_ParamAccess.item, false);
            pManager[7].Optional = false;
            pManager.AddNumberParameter("FP_BetaMy", "FP_BMy", "Custom Beta My factor.", GH_ParamAccess.item);
            pManager[8].Optional = true;
            pManager.AddNumberParameter("FP_BetaMz", "FP_BMz", "Custom Beta Mz factor.", GH_ParamAccess.item);
            pManager[9].Optional = true;
            pManager.AddNumberParameter("FP_BetaLT", "FP_BLT", "Custom Beta LT factor.", GH_ParamAccess.item);
            pManager[10].Optional = true;
            pManager.AddBooleanParameter("FP_OnlyPrescribed", "FP_Prescr", "Set to true to check only the prescribed failure modes. Set to false to consider all modes.", GH_ParamAccess.item, false);
            pManager[11].Optional = false;

            // Called after all inputs are registered so the necessity list covers every index;
            // adding an input after this call leaves it out.
            InitialFillNecessityList();
        }

        /// <summary>
        /// Registers all the output parameters for this component.
        /// </summary>
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxSDFireSettingsParameter(), "AXISVM Steel Design Fire Settings", "AxSDF", "Fire settings of the steel design module.", GH_ParamAccess.item);
        }

        /// <summary>
        /// This is the method that actually does the work.
        /// </summary>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // Locals start at zero so an unwired optional input reaches AxSDFireSettings as 0.0
            // rather than leaving the value unset.
            double ky_ly = 0.0;
            double kz_lz = 0.0;
            double C1 = 0.0;
            double C2 = 0.0;
            double C3 = 0.0;
            double Kw = 0.0;
            double Mcr = 0.0;
            bool CustomBeta = false;
            double BetaMy = 0.0;
            double BetaMz = 0.0;
            double BetaLT = 0.0;
            bool OnlyPrescribedFailureModes = false;

            // A failed GetData is deliberately ignored: the variable keeps its zero default and
            // the component still produces output.
            if (!DA.GetData(0, ref ky_ly)) { }
            if (!DA.GetData(1, ref kz_lz)) { }
            if (!DA.GetData(2, ref C1)) { }
            if (!DA.GetData(3, ref C2)) { }
            if (!DA.GetData(4, ref C3)) { }
            if (!DA.GetData(5, ref Kw)) { }
            if (!DA.GetData(6, ref Mcr)) { }
            if (!DA.GetData(7, ref CustomBeta)) { }
            if (!DA.GetData(8, ref BetaMy)) { }
            if (!DA.GetData(9, ref BetaMz)) { }
            if (!DA.GetData(10, ref BetaLT)) { }
            if (!DA.GetData(11, ref OnlyPrescribedFailureModes)) { }

            // Blank-level message is shown on every solve as a hint and does not mark the
            // component as warning or error.
            AddRuntimeMessage(GH_RuntimeMessageLevel.Blank, $"It is sufficient to fill only those fire parameters that are relevant for the applied ULS buckling settings.");

            // The sixth argument is passed as a literal 0; it has no matching input, so changing
            // it here is the only way to set it.
            DA.SetData(0, new AxSDFireSettings(ky_ly, kz_lz, C1, C2, C3, 0, Kw, Mcr, CustomBeta, BetaMy, BetaMz, BetaLT, OnlyPrescribedFailureModes));
        }

        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.secondary | GH_Exposure.obscure; }
        }

        /// <summary>
        /// Provides an Icon for every component that will be visible in the User Interface.
        /// Icons need to be 24x24 pixels.
        /// </summary>
        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Properties.Resource1.ic_AxSteelFire;
            }
        }

        /// <summary>
        /// Gets the unique ID for this component. Do not change this ID after release.
        /// </summary>
        public override Guid ComponentGuid
        {
            get { return new Guid("25a57b9e-94bf-44f1-96e6-afaaa72faa5f"); }
        }
    }
}
