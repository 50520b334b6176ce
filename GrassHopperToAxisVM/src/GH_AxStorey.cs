/*
 * Turns a storey name and a Z coordinate into an AxStorey value for downstream components; it does
 * not contact AXISVM itself. Both inputs are required, so Grasshopper does not solve the component
 * unless both supply data.
 */
using System;
using Grasshopper.Kernel;
using AxisVM;
using System.Drawing;
using GrassHopperToAxisVM.Properties;

namespace GrassHopperToAxisVM
{
    public class GH_AxStorey : GH_Component
    {
        /// <summary>
        /// Initializes a new instance of the GH_AxStorey class.
        /// </summary>
        public GH_AxStorey() : base("AXISVM Storey", "AxSto", "Component to create storeys in AXISVM", "AXISVM", "4. Import/Send")
        { }

        #region RegisterFunctions

        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddTextParameter("Name", "N", "Name of the new storey.", GH_ParamAccess.item);
            pManager[0].Optional = false;

            pManager.AddNumberParameter("Height", "z", "Z coordinate of the new storey.", GH_ParamAccess.item);
            pManager[1].Optional = false;
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxStoreyParameter(), "AXISVM Storey", "AxSto", "Storey to be created in the AXISVM model.", GH_ParamAccess.item);
        }
        #endregion

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            //=============================================
            //Get Data
            string name = "";
            // No validation follows: empty names and negative or zero heights are passed to the
            // AxStorey constructor unchanged.
            double height = 0;
            DA.GetData(0, ref name);
            DA.GetData(1, ref height);

            //=============================================
            //Create an AxStorey
            AxStorey axStorey = new AxStorey(name, height);

            //=============================================
            //Set Data
            DA.SetData(0, axStorey);
        }
        /// <summary>
        /// Places the component in the secondary group of the "4. Import/Send" subcategory.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.secondary;
        protected override System.Drawing.Bitmap Icon => Resource1.ic_AxStorey;

        /// <summary>
        /// Gets the unique ID for this component. Do not change this ID after release.
        /// </summary>
        public override Guid ComponentGuid => new Guid("{e07b3b01-0dd6-4317-894e-c0d87a3176cc}");
    }
}
