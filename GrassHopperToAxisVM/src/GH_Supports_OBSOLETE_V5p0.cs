/*
 * Gathers nodal, line and surface support wrappers from three optional list inputs into one
 * combined supports object. SolveInstance unwraps each wrapper's Value into a struct list per
 * support kind, keeping input order, and passes the three lists to the combined constructor. When
 * none of the three inputs is wired, it adds a remark and requests that Grasshopper abort the
 * component's solution.
 */
using Grasshopper.Kernel;
using GrassHopperToAxisVM.Properties;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace GrassHopperToAxisVM
{
    public class GH_Supports_OBSOLETE_V5p0 : GH_Component
    {
        public GH_Supports_OBSOLETE_V5p0()
            : base("AXISVM Supports_V5p0", "AxS",
                "Component for collecting all supports in one dataflow. This must be connected to the GrasshopperToAcxisVM component to create supports in AXISVM.",
                "AXISVM", "Elements")
        {
        }

        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            // All three inputs are optional lists; SolveInstance requires at least one of them to
            // be wired.
            pManager.AddParameter(new AxisNodalSupportParameter_OBSOLETE_V5p0(), "AxNodalSupports", "AxNS", "AXISVM Node Supports as list", GH_ParamAccess.list);
            pManager[0].Optional = true;
            pManager.AddParameter(new AxisLineSupportParameter_OBSOLETE_V5p0(), "AxLineSupports", "AxLS", "Line Supports (of line elements or domain edges) as list", GH_ParamAccess.list);
            pManager[1].Optional = true;

            pManager.AddParameter(new AxisSurfaceSupportParameter_OBSOLETE_V5p0(), "AxSurfaceSupports", "AxSurfS", "Surface or Domain Supports as list", GH_ParamAccess.list);
            pManager[2].Optional = true;
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxisSupportsParameter_OBSOLETE_V5p0(), "AXISVM Supports", "AxS", "AXISVM Supports list compressed into one dataflow. This must be connected to the sender component to create any supports in AXISVM.", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            //Default inputlist section
            List<AxisNodalSupport_OBSOLETE_V5p0> axNodalSupports = new List<AxisNodalSupport_OBSOLETE_V5p0>();
            List<AxisLineSupport_OBSOLETE_V5p0> axLineSupports = new List<AxisLineSupport_OBSOLETE_V5p0>();
            List<AxisSurfaceSupport_OBSOLETE_V5p0> axSurfaceSupport = new List<AxisSurfaceSupport_OBSOLETE_V5p0>();

            //Real inputlist section
            List<Structs.AxisNodalSupport_OBSOLETE_V5p0> nl = new List<Structs.AxisNodalSupport_OBSOLETE_V5p0>();
            List<Structs.AxisLineSupport_OBSOLETE_V5p0> ll = new List<Structs.AxisLineSupport_OBSOLETE_V5p0>();
            List<Structs.AxisSurfaceSupport_OBSOLETE_V5p0> sl = new List<Structs.AxisSurfaceSupport_OBSOLETE_V5p0>();

            DA.GetDataList(0, axNodalSupports);
            DA.GetDataList(1, axLineSupports);
            DA.GetDataList(2, axSurfaceSupport);


            // SourceCount counts wires, not data items. A wired input that delivers nothing
            // therefore passes this check and simply yields an empty list.
            if (Params.Input[0].SourceCount == 0 && Params.Input[1].SourceCount == 0 && Params.Input[2].SourceCount == 0)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Remark, "At least one input need to be defined.");
                DA.AbortComponentSolution();
            }

            // Each wrapper contributes its Value, preserving the order in which Grasshopper
            // delivered the items.
            foreach (AxisNodalSupport_OBSOLETE_V5p0 axNS in axNodalSupports)
            {
                nl.Add(axNS.Value);
            }
            foreach (AxisLineSupport_OBSOLETE_V5p0 axLS in axLineSupports)
            {
                ll.Add(axLS.Value);
            }
            foreach (AxisSurfaceSupport_OBSOLETE_V5p0 axSS in axSurfaceSupport)
            {
                sl.Add(axSS.Value);
            }

            // Any of the three lists may be empty; the combined object still receives all three.
            AxisSupports_OBSOLETE_V5p0 axSu = new AxisSupports_OBSOLETE_V5p0(nl, ll, sl);
            DA.SetData(0, axSu);
        }

        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.hidden; }
        }

        protected override System.Drawing.Bitmap Icon
        {
            //You can add image files to your project resources and access them like this:
            get { return Resource1.ic_AxSupports; }
        }

        public override Guid ComponentGuid
        {
            // The GUID ties saved definitions to this class and must not change.
            get { return new Guid("8948fc25-c648-4b23-823e-c1cb865ae779"); }
        }
    }
}
