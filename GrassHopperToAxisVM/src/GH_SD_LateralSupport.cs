using System;
using Grasshopper.Kernel;

// In order to load the result of this wizard, you will also need to
// add the output bin/ folder of this project to the list of loaded
// folder in Grasshopper.
// You can use the _GrasshopperDeveloperSettings Rhino command for that.

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Component that builds one AxSD_LateralSupport from a position along the member, an
    /// eccentricity and four stiffnesses.
    /// </summary>
    public class GH_SD_LateralSupport : AxGH_Component
    {
        /// <summary>
        /// Each implementation of GH_Component must provide a public 
        /// constructor without any arguments.
        /// Category represents the Tab in which the component will appear, 
        /// Subcategory the panel. If you use non-existing tab or panel names, 
        /// new tabs/panels will automatically be created.
        /// </summary>
        public GH_SD_LateralSupport()
          : base("AXISVM SD Lateral Support", "AxLS",
              "Component to define the lateral supports for the steel design members in AXISVM",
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
            // Units in the descriptions (m, kN/m, kNm/rad) are the units the values are passed on
            // in; no conversion happens in this component.
            pManager.AddNumberParameter("AbsPosition", "Pos", "Absolute position of the support [m].", GH_ParamAccess.item);
            pManager[0].Optional = true;
            pManager.AddNumberParameter("Eccentricity", "Ecc", "Support eccentricity [m].", GH_ParamAccess.item);
            pManager[1].Optional = true;
            pManager.AddNumberParameter("Ry", "Ry", "Lateral support stiffness in local y-direction [kN/m].", GH_ParamAccess.item);
            pManager[2].Optional = true;
            pManager.AddNumberParameter("Rxx", "Rxx", "Torsional stiffness about the member's axis [kNm/rad].", GH_ParamAccess.item);
            pManager[3].Optional = true;
            pManager.AddNumberParameter("Rzz", "Rzz", "Torsional stiffness about the local z-axis [kNm/rad].", GH_ParamAccess.item);
            pManager[4].Optional = true;
            pManager.AddNumberParameter("Rw", "Rw", "Warping stiffness [kNm^2/(1/m)].", GH_ParamAccess.item);
            pManager[5].Optional = true;

            // Must follow the last input registration so each of the six inputs gets an entry in
            // the necessity list.
            InitialFillNecessityList();
        }

        /// <summary>
        /// Registers all the output parameters for this component.
        /// </summary>
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxSD_LateralSupportParameter(), "AXISVM Lateral Support", "AxLS", "Lateral support for steel design members.", GH_ParamAccess.item);
        }

        /// <summary>
        /// This is the method that actually does the work.
        /// </summary>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // Every input is optional, so an unwired one is passed on as 0.0; a support with no
            // stiffness inputs therefore has all stiffnesses zero.
            double AbsPos = 0.0;
            double Ecc = 0.0;
            double Ry = 0.0;
            double Rxx = 0.0;
            double Rzz = 0.0;
            double Rw = 0.0;

            // Return values are ignored on purpose; missing data falls back to the zero defaults
            // above.
            if (!DA.GetData(0, ref AbsPos)) { }
            if (!DA.GetData(1, ref Ecc)) { }
            if (!DA.GetData(2, ref Ry)) { }
            if (!DA.GetData(3, ref Rxx)) { }
            if (!DA.GetData(4, ref Rzz)) { }
            if (!DA.GetData(5, ref Rw)) { }

            DA.SetData(0, new AxSD_LateralSupport(AbsPos, Ecc, Ry, Rxx, Rzz, Rw));
        }

        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.primary | GH_Exposure.obscure; }
        }

        /// <summary>
        /// Provides an Icon for every component that will be visible in the User Interface.
        /// Icons need to be 24x24 pixels.
        /// </summary>
        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Properties.Resource1.ic_AxSteelLatSup;
            }
        }

        /// <summary>
        /// Gets the unique ID for this component. Do not change this ID after release.
        /// </summary>
        public override Guid ComponentGuid
        {
            get { return new Guid("b6152dfe-a631-4e28-81c8-0e8464008f76"); }
        }
    }
}
