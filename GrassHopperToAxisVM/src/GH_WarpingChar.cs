using System;
using System.Linq;
using System.Drawing;

using Grasshopper.Kernel;
using Rhino.Geometry;

using AxisVM;

using GrassHopperToAxisVM.Properties;


namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Builds a named spring characteristic whose parameter type is always warping, with the factor
    /// as its only value.
    /// </summary>
    public class GH_WarpingChar : GH_Component
    {


        #region Initialization

        /// <summary>
        /// Each implementation of GH_Component must provide a public 
        /// constructor without any arguments.
        /// Category represents the Tab in which the component will appear, 
        /// Subcategory the panel. If you use non-existing tab or panel names, 
        /// new tabs/panels will automatically be created.
        /// </summary>
        public GH_WarpingChar()
          : base("AXISVM Warping Characteristics", "AxWC",
              "Component to create warping characteristics in AXISVM",
              "AXISVM", "1. Elements")
        {
        }

        #endregion

        #region User interface
        /// <summary>
        /// Registers all the input parameters for this component.
        /// </summary>
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddTextParameter("Name", "N", "Name of the warping characteritics.", GH_ParamAccess.item);
            pManager.AddNumberParameter("WarpingFactor", "WF", "Warping factor.", GH_ParamAccess.item);
        }

        /// <summary>
        /// Registers all the output parameters for this component.
        /// </summary>
        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxSpringCharacteristicsParameter(), "AXISVM Warping Char.", "AxWC", "AXISVM Warping Characteristics", GH_ParamAccess.item);
        }
        #endregion  

        /// <summary>
        /// This is the method that actually does the work.
        /// </summary>
        /// <param name="DA">The DA object can be used to retrieve data from input parameters and 
        /// to store data in output parameters.</param>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            string name = "";
            double warping = 0;
            // The GetData results are ignored, so an unconnected input keeps its default: an empty
            // name or a factor of 0. A characteristic is still built and output from those
            // defaults.
            DA.GetData(0, ref name);
            DA.GetData(1, ref warping);

            // The type is fixed to SPRING_WARPING, so name and factor are the only parts that vary
            // per solve.
            AxSpringCharacteristics t = new AxSpringCharacteristics(name, new Structs.ENUM_SpringParType(ESpringParType.SPT_WARPING), warping);
            DA.SetData(0, t);
        }

        /// <summary>
        /// Exposure property must be overridden to return a non-default exposure level.
        /// </summary>
        public override GH_Exposure Exposure
        {
            // Secondary puts it in the second group of the panel. Obscure keeps it off the panel,
            // so it is reached through search.
            get { return GH_Exposure.secondary | GH_Exposure.obscure; }
        }

        protected override System.Drawing.Bitmap Icon
        {
            get
            {               
                return Resource1.ic_AxWarpingChr;
            }
        }

        /// <summary>
        /// Each component must have a unique Guid to identify it. 
        /// It is vital this Guid doesn't change otherwise old ghx files 
        /// that use the old ID will partially fail during loading.
        /// </summary>
        public override Guid ComponentGuid
        {
            // This fixed id is what saved definitions use to find the component, so it must stay
            // the same across builds.
            get { return new Guid("1eace2d4-876b-4be8-8cbf-113f281d60f6"); }
        }
    }
}
