/*
 * Builds a CLT panel definition from a user-defined name and a list of layer thicknesses. The
 * panel is output only when the list holds an odd number of at least three values; otherwise a
 * single error explains which rule failed.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Rhino.Geometry;
using AxisVM;


namespace GrassHopperToAxisVM
{
    public class GH_XLAMFromLayers : GH_Component
    {
        public GH_XLAMFromLayers()
          : base("AXISVM CLT Panel from Layers", "AxCLT_FL", // Component Name
              "Component to define AXISVM CLT panel layers.", // Component Description
              "AXISVM", "1. Elements")
        {
        }

        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {

            pManager.AddTextParameter("Name", "N", "User-defined name of the CLT Panel.", GH_ParamAccess.item);
            pManager.AddNumberParameter("Thicknesses", "T", "List of layer thicknesses [m]. At least 3 layers must be defined. Number of layers must be an odd number.", GH_ParamAccess.list);
            pManager[0].Optional = false;
            pManager[1].Optional = false;

        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxXLAMPanelParameter(), "AXISVM CLT Panel", "AxCLT", "AXISVM CLT Panel from layers", GH_ParamAccess.item);
        }


        protected override void SolveInstance(IGH_DataAccess DA)
        {
            string pName = "";
            List<double> layerlist = new List<double>();

            // The return values are ignored, so a missing name leaves pName as an empty string,
            // and a missing list leaves layerlist empty.
            if (!DA.GetData(0, ref pName))
            {  }

            if (!DA.GetDataList(1, layerlist))
            {}

            // The checks run in order, so each list gets at most one message. Examples: 1 value
            // gives only the too-few error, 4 values give the parity error, and 3 or 5 values
            // produce a panel. The thickness values themselves are not examined here.
            if (layerlist.Count < 3) AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "At least 3 layer thickness value is required.");
            else if (layerlist.Count % 2 == 0) AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Number of layers must be an odd number.");
            else  DA.SetData(0, new AxXLAMPanel(pName, layerlist));
        }

        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.primary; }
        }
        protected override System.Drawing.Bitmap Icon
        {
            get { return Properties.Resource1.ic_AxXLAMFromLayers; }
        }


        /// <summary>
        /// Grasshopper uses this GUID to find the component in saved definitions, so changing it
        /// breaks loading of existing files.
        /// </summary>
        public override Guid ComponentGuid
        {
            get { return new Guid("483786d4-7b56-44e3-9f86-a11e6005a49a"); }
        }

    }
}
