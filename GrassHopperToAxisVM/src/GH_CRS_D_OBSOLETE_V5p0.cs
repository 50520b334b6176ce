/*
 * Builds one drawn thick-polygon cross-section from a name, a list of contour curves and an
 * optional manufacturing process. SolveInstance turns each curve into a polyline in input order
 * and hands the list to the cross-section constructor on the single output.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Grasshopper.Kernel;
using GrassHopperToAxisVM;
using Grasshopper.Kernel.Types;
using System.Drawing;
using System.Windows.Forms;
using AxisVM;
using GrassHopperToAxisVM.Properties;
using Rhino.Geometry;

namespace GrassHopperToAxisVM
{
    public class GH_CRS_D_OBSOLETE_V5p0 : GH_Component
    {
        public GH_CRS_D_OBSOLETE_V5p0() : base("AXISVM Cross-Section - Thick Polygon_V5p0", "AxCS_ThP",
            "Creates thick polygon cross-sections from polylines", "AXISVM", "Elements")
        {
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddTextParameter("Name", "N", "Name of cross-section", GH_ParamAccess.item);
            pManager[0].Optional = false;
            pManager.AddCurveParameter("Polyline", "PL", "Closed polyline contour(s) of the cross-section. Counterclockwise order defines the outer shape. Polygon’s with points in clockwise order define an opening (hole).",
                GH_ParamAccess.list);
            pManager[1].Optional = false;
            pManager.AddParameter(new ENUM_CrossSectionProcessParameter(), "ProcessType", "PT",
                "Manufacturing process of the cross-section", GH_ParamAccess.item);
            pManager[2].Optional = true;
        }


        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new
                    AxCrossSectionDrawedParameter_OBSOLETE_V5p0(), "AXISVM Cross-Section - Thick Polygon", "AxCS_ThP",
                "Creates thick polygon cross-sections from polylines",
                GH_ParamAccess.item);
        }

        public override void AppendAdditionalMenuItems(ToolStripDropDown menu)
        {
            // Index 2 is the ProcessType input and must follow it if inputs are reordered.
            Converter.AddItem(2, new GH_ENUM_CrossSectionProcess_ValueList(), menu,
                "Cross-section processes", "cross-section manufacturing processes");
            base.AppendAdditionalMenuItems(menu);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            string name = "";
            List<Curve> curves = new List<Curve>();
            ENUM_CrossSectionProcess processType = new ENUM_CrossSectionProcess();

            // An unconnected name leaves the empty string, which is passed on as the name.
            if (!DA.GetData(0, ref name))
            {
                
            }
            // Without curves the solve ends with no message and no output.
            if (!DA.GetDataList(1, curves))
            {
                return;
            }

            // An unconnected process type stays default-constructed.
            if (!DA.GetData(2, ref processType))
            {
                
            }
            
            // Slots are indexed by n alongside the foreach, so polylines[k] belongs to curves[k].
            var polylines = new Polyline[curves.Count];
            int n = 0;
            foreach (var curve in curves)
            {
                // A single null entry aborts the whole solve with no output.
                if(curve == null)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Warning,"Empty curve parameter received.");
                    return;
                }

                // An open curve only warns; it is still converted and passed on.
                if (!curve.IsClosed)
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Warning,"Polyline must be closed.");
                // A curve that is not a polyline leaves a null slot rather than being dropped.
                // Three inputs whose second is an arc give [polyline, null, polyline].
                if (!curve.TryGetPolyline(out polylines[n]))
                    polylines[n] = null;

                n++;
            }

            var outppt = new
                AxCrossSectionDrawn_OBSOLETE_V5p0(name, polylines.ToList(),
                    processType.Value);
            DA.SetData(0, outppt);
        }

        public override GH_Exposure Exposure => 
            GH_Exposure.hidden;

        protected override Bitmap Icon => Resource1.ic_AxCustomXSThick;
        public override Guid ComponentGuid => new Guid("bb0c15f7-96d8-b71d-9840-5a815dd06722");
    }
}
