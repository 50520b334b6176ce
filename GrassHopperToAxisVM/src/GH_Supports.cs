/*
 * Gathers the nodal, line and surface supports from three optional list inputs into a single
 * AxisSupports value, the single supports input the sender component takes. The wrappers in each
 * list are unpacked into their underlying struct values. Null wrappers and wrappers with a null
 * Value are dropped. An error is raised only when none of the three inputs has a connected source.
 */
using Grasshopper.Kernel;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Color = System.Drawing.Color;
using ToolStripMenuItem = System.Windows.Forms.ToolStripMenuItem;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// FEM support component to create nodal, line and surface supports.
    /// </summary>
    public class GH_Supports : GH_Component
    {
        public GH_Supports() : base("AXISVM Supports", "AxS", "Component for collecting all supports in one dataflow. This must be connected to the GrasshopperToAXISVM component to create supports in AXISVM.", "AXISVM", "1. Elements")
        {
        }
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // The three inputs are read by index 0, 1 and 2 in SolveInstance, so the order here
            // must stay in step with it.
            pManager.AddParameter(new AxisNodalSupportParameter(), "AxNodalSupports", "AxNS", "AXISVM Node Supports as list", GH_ParamAccess.list);
            pManager[0].Optional = true;
            pManager.AddParameter(new AxisLineSupportParameter(), "AxLineSupports", "AxLS", "Line Supports (of line elements or domain edges) as list", GH_ParamAccess.list);
            pManager[1].Optional = true;
            pManager.AddParameter(new AxisSurfaceSupportParameter(), "AxSurfaceSupports", "AxSurfS", "Surface or Domain Supports as list", GH_ParamAccess.list);
            pManager[2].Optional = true;
        }
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxisSupportsParameter(), "AXISVM Supports", "AxS", "AXISVM Supports list compressed into one dataflow. This must be connected to the sender component to create any supports in AXISVM.", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            var nodalsupportset = new List<AxisNodalSupport>();
            var linesupportset = new List<AxisLineSupport>();
            var surfacesupportset = new List<AxisSurfaceSupport>();

            // These lists hold the unwrapped Structs values that AxisSupports is built from, while
            // the lists above hold the Grasshopper wrapper objects that GetDataList fills.
            var nodalsupports = new List<Structs.AxisNodalSupport>();
            var linesupports = new List<Structs.AxisLineSupport>();
            var surfacesupports = new List<Structs.AxisSurfaceSupport>();

            DA.GetDataList(0, nodalsupportset);
            
            DA.GetDataList(1, linesupportset);
            
            DA.GetDataList(2, surfacesupportset);

            // The check uses connected sources, not list contents, so an input that is connected
            // but yields an empty list still counts. The error is raised only when all three
            // inputs have no source.
            if (Params.Input[0].SourceCount == 0 && Params.Input[1].SourceCount == 0 && Params.Input[2].SourceCount == 0)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "At least one input need to be defined.");
                DA.AbortComponentSolution();
            }

            // A wrapper can be null or carry a null Value, and both cases are skipped, so the
            // output holds only real supports. For example, three nodal items of which one is null
            // give two entries.
            foreach(AxisNodalSupport nodalsupport in nodalsupportset)
            {
                if(nodalsupport == null)
                {
                    continue;
                }
                if (nodalsupport.Value != null)
                    nodalsupports.Add(nodalsupport.Value);
            }

            foreach (AxisLineSupport linesupport in linesupportset)
            {
                if (linesupport == null)
                {
                    continue;
                }
                if (linesupport.Value != null)
                    linesupports.Add(linesupport.Value);
            }

            foreach (AxisSurfaceSupport surfacesupport in surfacesupportset)
            {
                if (surfacesupport == null)
                {
                    continue;
                }
                if (surfacesupport.Value != null)
                    surfacesupports.Add(surfacesupport.Value);
            }

            // Each list keeps the input order of the items that survived the filtering, and any
            // list may be empty.
            AxisSupports axissupp = new AxisSupports(nodalsupports, linesupports, surfacesupports);
            DA.SetData(0, axissupp);

        }

        public override GH_Exposure Exposure => GH_Exposure.quarternary;

        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Properties.Resource1.ic_AxSupports;
            }
        }
        /// <summary>
        /// Saved definitions refer to the component by this GUID.
        /// </summary>
        public override Guid ComponentGuid => new Guid("f4919d6c-3256-431c-87f4-fddbc5a168ad");
    }
}
