/*
 * Turns a name and a Z coordinate into an AxSeismicStorey and outputs it as one seismic storey for
 * the AXISVM model. Unlike the other FEA components it derives directly from GH_Component, so it
 * keeps the default attributes and does not call InitialFillNecessityList.
 */
using System;
using System.Drawing;
using Grasshopper.Kernel;
using GrassHopperToAxisVM.Properties;
using static GrassHopperToAxisVM.Structs;

namespace GrassHopperToAxisVM
{
    public class GH_AxSeismicStorey : GH_Component
    {
        public override GH_Exposure Exposure => GH_Exposure.quarternary | GH_Exposure.hidden;
        protected override Bitmap Icon => Resource1.ic_AxSeismicStorey;
        public override Guid ComponentGuid => new Guid("e6fb83dc-105c-4ba1-b09a-29c52ea1040f");
        public GH_AxSeismicStorey()
            : base("AXISVM Seismic Storey", "AxSeiSt",
                  "Component to create seismic storeys in AXISVM",
                  "AXISVM", "5. FEA")
        {
        }
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // Both inputs are required and have no registered default.
            pManager.AddTextParameter("Name", "N", "Name of the new seismic storey.", GH_ParamAccess.item);
            pManager[0].Optional = false;
            pManager.AddNumberParameter("Height", "z", "Z coordinate of the new seismic storey.", GH_ParamAccess.item);
            pManager[1].Optional = false;
        }
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxSeismicStoreyParameter(), "AXISVM Seismic Storey", "AxSeiSt", "Seismic storey to be created in the AXISVM model.", GH_ParamAccess.item);
        }
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            //Default values
            var name = "";
            // The empty name and zero height reach the constructor only if the matching GetData
            // call does not fill them.
            double z = 0;

            DA.GetData(0, ref name);
            DA.GetData(1, ref z);

            // Each solution produces one storey, and nothing here checks for duplicate names or
            // heights.
            DA.SetData(0, new AxSeismicStorey(name, z));
        }
    }
}
