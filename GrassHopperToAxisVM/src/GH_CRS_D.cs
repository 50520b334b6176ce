/*
 * Builds an AXISVM thick-polygon cross-section from a name, a list of closed curves and an
 * optional manufacturing process. SolveInstance reads the three inputs, turns each curve into a
 * polyline, and packs the name, the polylines and the process value into one AxCrossSectionDrawn
 * on the single output.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Grasshopper.Kernel;
using Rhino.Geometry;
using Grasshopper.GUI.Base;
using rg = Rhino.Geometry;

namespace GrassHopperToAxisVM
{
    public class GH_CRS_D : GH_Component
    {
        public GH_CRS_D()
          : base("AXISVM Cross-Section - Thick Polygon", "AxCS_ThP", "Creates thick polygon cross-sections from polylines", "AXISVM", "1. Elements")
        {
        }

        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddTextParameter("Name", "N", "Name of cross-section", GH_ParamAccess.item);
            pManager[0].Optional = false;

            pManager.AddCurveParameter("Polyline", "PL", "Closed polyline contour(s) of the cross-section in the X-Y plane. Counterclockwise order defines the outer shape. Polygon’s with points in clockwise order define an opening (hole). Dimensions are considered in meters.", GH_ParamAccess.list);
            pManager[1].Optional = false;

            pManager.AddParameter(new ENUM_CrossSectionProcessParameter(), "ProcessType", "PT", "Manufacturing process of the cross-section", GH_ParamAccess.item);
            pManager[2].Optional = true;
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxCrossSectionDrawedParameter(), "AXISVM Cross-Section - Thick Polygon", "AxCS_ThP", "Creates thick polygon cross-sections from polylines", GH_ParamAccess.item);
        }

        public override void AppendAdditionalMenuItems(ToolStripDropDown menu)
        {
            // The first argument, 2, is the index of the ProcessType input registered above, so
            // the value list offered in this menu belongs to that input.
            Converter.AddItem(2, new GH_ENUM_CrossSectionProcess_ValueList(), menu, "Cross-section processes", "cross-section manufacturing processes");

            base.AppendAdditionalMenuItems(menu);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            String Name = "";
            List<rg.Curve> Line = new List<rg.Curve>();

            // Keeps its default value when the optional ProcessType input is empty, because
            // GetData leaves the target unchanged when it fails.
            ENUM_CrossSectionProcess invcsProcess = new ENUM_CrossSectionProcess();

            DA.GetData(0, ref Name);

            // Without any curves the solve ends with no output.
            if (!DA.GetDataList(1, Line)) return;

            DA.GetData(2, ref invcsProcess);

            // One slot per input curve, so polyline i always belongs to curve i, even when a curve
            // cannot be converted.
            rg.Polyline[] Line_Polyline = new rg.Polyline[Line.Count];

            int n = 0;
            foreach (rg.Curve CV in Line)
            {
                // A single null item aborts the whole solve, so no cross-section is produced even
                // if the other curves are valid.
                if (CV is null)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Empty curve parameter received.");
                    return;
                }

                // An open curve only raises a warning; it is still converted and passed on.
                if (!CV.IsClosed)
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Polyline must be closed.");

                // A curve that is not a polyline, such as a circle, leaves a null entry in the
                // array rather than being dropped.
                if (!CV.TryGetPolyline(out Line_Polyline[n]))
                    Line_Polyline[n] = null;

                n++;
            }

            AxCrossSectionDrawn PUTvalue = new AxCrossSectionDrawn(Name, Line_Polyline.ToList(), invcsProcess.Value);

            DA.SetData(0, PUTvalue);

        }

        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.primary | GH_Exposure.obscure; }
        }

        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Properties.Resource1.ic_AxCustomXSThick;
            }
        }

        public override Guid ComponentGuid
        {
            get { return new Guid("7fc4d34d-d9eb-44fd-b9d6-37ebf3d8931a"); }
        }
    }
}
