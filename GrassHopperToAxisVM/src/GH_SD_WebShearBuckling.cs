using System;
using System.Windows.Forms;
using Grasshopper.Kernel;
using static GrassHopperToAxisVM.Structs;


namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Builds web shear buckling settings: whether transversal stiffeners are considered, their
    /// spacing a, and the eta factor.
    /// </summary>
    public class GH_SD_WebShearBuckling : AxGH_Component
    {
        // ============================================================
        //                    INITIALIZATION
        // ============================================================

        /// <summary>
        /// Initializes a new instance of the GH_SD_WebShearBuckling class.
        /// </summary>
        public GH_SD_WebShearBuckling() : base("AXISVM SD Web Shear Buckling", "AxWSB", "Component to define the web shear buckling settings for the steel design members in AXISVM", "AXISVM", "7. Steel Design") { }


        // ============================================================
        //                  IMPLEMENTATION OF ABSTRACT METHODS
        // ============================================================

        public override void CreateAttributes()
        {
            // Custom attributes let the necessity state of inputs show in the label font.
            m_attributes = new CustomInputParamFontAttributes(this);
        }

        /// <summary>
        /// Registers all the input parameters for this component.
        /// </summary>
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // Inputs are read by index in SolveInstance. Keep this order in step with the GetData
            // calls.
            pManager.AddBooleanParameter("TransversalStiffeners", "TrS", "If true, transversal stiffeners are considered. If false, no stiffeners are considered.", GH_ParamAccess.item, false);
            pManager[0].Optional = false;
            pManager.AddNumberParameter("a", "a", "Distance of transversal stiffeners (considered only if the first input is set to true).", GH_ParamAccess.item);
            // Neither a nor eta has a default. An unconnected input stays 0 in SolveInstance.
            pManager[1].Optional = true;
            pManager.AddNumberParameter("eta (EC_D)", "eta", "Eta factor for web shear buckling checks (considered for EuroCode_D only, if transversal stiffeners are considered).", GH_ParamAccess.item);
            pManager[2].Optional = true;
            InitialFillNecessityList();
        }

        /// <summary>
        /// Registers all the output parameters for this component.
        /// </summary>
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxSDWebShearBucklingParameter(), "AXISVM Web Shear Buckling", "AxWSB", "Web shear buckling settings of the steel design module.", GH_ParamAccess.item);
        }

        /// <summary>
        /// This is the method that actually does the work.
        /// </summary>
        /// <param name="DA">The DA object is used to retrieve from inputs and store in outputs.</param>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // declaration
            bool considerStiffeners = false;
            double a = 0;
            double eta = 0;


            // recall data
            DA.GetData(0, ref considerStiffeners);
            DA.GetData(1, ref a);
            DA.GetData(2, ref eta);

            // dependency
            SetToIrrelevantIf("a", !considerStiffeners);
            // Both a and eta depend only on the stiffener switch. Without stiffeners they are
            // greyed out, but their values are still passed to the output.
            SetToIrrelevantIf("eta (EC_D)", !considerStiffeners);


            // after solving
            // Assign data to output parameter.
            DA.SetData(0, new AxSDWebShearBuckling(considerStiffeners, a, eta));
        }



        // ============================================================
        //                   INHERITED FIELD REALIZATION
        // ============================================================

        /// <summary>
        /// Provides an Exposure enumeration which tells Grasshopper where the component should show up in the UI. 
        /// This is usually a combination of PrimaryRibbon, SecondaryRibbon, Toolbar or VolatileEditor
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.primary | GH_Exposure.obscure;

        /// <summary>
        /// The icon which should be visible in the Grasshopper component toolbar. 
        /// Icons need to be 24x24 pixels.
        /// </summary>
        protected override System.Drawing.Bitmap Icon => Properties.Resource1.ic_AxSteelWSB;

        /// <summary>
        /// Each component must have a unique Guid to identify it. 
        /// It is vital this Guid doesn't change otherwise old ghx files 
        /// that use the old Guid will not be able to find this component.
        /// </summary>
        public override Guid ComponentGuid => new Guid("8e40e62d-17b9-4ea1-b27b-56ceb41ab028");
    }
}
