/*
 * Grasshopper component that builds a panel area load from a load panel, a closed curve, two
 * distribution enumerations, a direction, up to three reference points with intensities, and a
 * window-load flag. The curve is turned into a polyline when that is possible. The context menu
 * offers value lists for the three enumeration inputs. Validation adds error messages in three
 * cases: a direction other than X, Y or Z; a linear distribution with too few reference points
 * set; and intensities that are all zero. The result is one AxDomainPanelAreaLoad_OBSOLETE_V5p0
 * object on the single output.
 */
using System;
using System.Linq;

using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;

using System.Windows.Forms;

using Rhino.Geometry;

using static GrassHopperToAxisVM.Structs;

namespace GrassHopperToAxisVM
{
    public class GH_PAL_OBSOLETE_V5p0 : GH_Component
    {
        public GH_PAL_OBSOLETE_V5p0()
          : base("AXISVM Panel Area Load_V5p0", "AxPAL",
              "Area load defined on load panels",
              "AXISVM", "Loads")
        {
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // The registration order fixes the indices used by GetData and by the menu items, so
            // inserting an input here shifts all of them.
            pManager.AddParameter(new AxLoadPanelParameter_OBSOLETE_V5p0(), "AxLoadPanel", "AxLP", "AXISVM Load Panel to apply the load on", GH_ParamAccess.item);
            pManager[0].Optional = false;
            pManager.AddCurveParameter("Polyline", "PL", "Closed polyline (polygon) showing the area where the load will be applied. To apply the load over the complete load panel, feed this input with the load panel contour polygon.", GH_ParamAccess.item);
            pManager[1].Optional = false;
            pManager.AddParameter(new ENUM_DistributionTypeParameter(), "DistrType", "DT", "Type (coord. system) of the distributed load (global / local / projected / edge local)", GH_ParamAccess.item);
            pManager[2].Optional = false;
            pManager.AddParameter(new ENUM_LoadDistributionTypeParameter(), "LoadDistrType", "LDT", "Type of the load distribution (constant / linear)", GH_ParamAccess.item);
            pManager[3].Optional = false;
            pManager.AddParameter(new ENUM_AxisParameter(), "Direction", "Dir", "Load direction (only X,Y,Z are accepted)", GH_ParamAccess.item);
            pManager[4].Optional = false;
            // An unconnected point stays at the origin, and the linear-distribution check relies
            // on that.
            pManager.AddPointParameter("Point1", "P1", "Global coordinates of the 1st load reference point (required only for linear distr. type)", GH_ParamAccess.item);
            pManager[5].Optional = true;
            pManager.AddPointParameter("Point2", "P2", "Global coordinates of the 2nd load reference point (required only for linear distr. type)", GH_ParamAccess.item);
            pManager[6].Optional = true;
            pManager.AddPointParameter("Point3", "P3", "Global coordinates of the 3rd load reference point (required only for linear distr. type)", GH_ParamAccess.item);
            pManager[7].Optional = true;
            pManager.AddNumberParameter("Intensity1", "Int1", "Const. intensity in the selected direction [kN/m^2] (constant distr.) / local intensity at Point 1 in the selected direction (linear distr.)", GH_ParamAccess.item);
            pManager[8].Optional = true;
            pManager.AddNumberParameter("Intensity2", "Int2", "Local intensity [kN/m^2] at Point 2 in the selected direction (only for linear distr.)", GH_ParamAccess.item);
            pManager[9].Optional = true;
            pManager.AddNumberParameter("Intensity3", "Int3", "Local intensity [kN/m^2] at Point 3 in the selected direction (only for linear distr.)", GH_ParamAccess.item);
            pManager[10].Optional = true;
            // The default value of false means this input always supplies data even though it is
            // marked required.
            pManager.AddBooleanParameter("WindowLoad", "WL", "Load falling on an opening is distributed along the edges or not.", GH_ParamAccess.item, false);
            pManager[11].Optional = false;
        }

        
        /// <summary>
        /// Adds a value-list menu entry for each enumeration input, passing input indices 2, 3 and
        /// 4; these numbers must match the registration order above. The base call then appends the
        /// standard menu items.
        /// </summary>
        public override void AppendAdditionalMenuItems(ToolStripDropDown menu)
        {
            Converter.AddItem(2, new GH_ENUM_DistributionType_ValueList(), menu, "Distribution types", "Distribution types (global, local...)");
            Converter.AddItem(3, new GH_ENUM_LoadDistributionType_ValueList(), menu, "Load distribution types", "Load distribution types (constant / linear)");
            Converter.AddItem(4, new GH_ENUM_Axis_ValueList(), menu, "Directions", "directions (X,Y... axis)");
            base.AppendAdditionalMenuItems(menu);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxDomainPanelAreaLoadParameter_OBSOLETE_V5p0(), "AXISVM Panel Area Load", "AxPAL", "Area load defined on load panels", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            AxLoadPanel_OBSOLETE_V5p0 loadPanel = new AxLoadPanel_OBSOLETE_V5p0();
            Point3d point1 = new Point3d();
            Point3d point2 = new Point3d();
            Point3d point3 = new Point3d();
            double intensity1 = 0;
            double intensity2 = 0;
            double intensity3 = 0;
            ENUM_DistributionType distributionType = new ENUM_DistributionType();
            ENUM_LoadDistributionType loadDistributionType = new ENUM_LoadDistributionType();
            ENUM_Axis axis = new ENUM_Axis();
            bool isWindowLoad = false;

            Curve gelement = null;
            Polyline polyline = null;


            // The error is raised only when neither the panel nor the curve can be read.
            if (!DA.GetData(0, ref loadPanel))
            {
                if (!DA.GetData(1, ref gelement))
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "AxLoadPanel or Polyline requires an input.");
                    DA.AbortComponentSolution();
                }
            }

            // The curve is read again whichever branch ran above. TryGetPolyline succeeds only for
            // curves made of straight segments.
            if (DA.GetData(1, ref gelement))
            {
                gelement.TryGetPolyline(out polyline);
            }

            if (!DA.GetData(2, ref distributionType))
            {
            }
            if (!DA.GetData(3, ref loadDistributionType))
            {
            }
            if (!DA.GetData(4, ref axis))
            {
            }
            // Only the t field of the enum value is checked; any EAxis member other than A_X, A_Y
            // or A_Z gets the error message.
            if (axis.Value.t != AxisVM.EAxis.A_X && axis.Value.t != AxisVM.EAxis.A_Y && axis.Value.t != AxisVM.EAxis.A_Z)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Invalid direction. Choose from amongst: X, Y and Z.");
            }
            if (!DA.GetData(5, ref point1))
            {
            }
            if (!DA.GetData(6, ref point2))
            {
            }
            if (!DA.GetData(7, ref point3))
            {
            }
            // Because && binds tighter than ||, the condition is true when any two of the three
            // points are still at the origin. P1=(0,0,0), P2=(0,0,0), P3=(1,0,0) triggers it;
            // P1=(0,0,0), P2=(1,0,0), P3=(0,1,0) does not. A point placed at the origin on purpose
            // counts as unset.
            if (loadDistributionType.Value.t == AxisVM.ELoadDistributionType.LDT_LINEAR &&
                (point1 == Point3d.Origin && point2 == Point3d.Origin || point2 == Point3d.Origin && point3 == Point3d.Origin || point1 == Point3d.Origin && point3 == Point3d.Origin))
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Linear load distribution requires three different reference points.");
            }
            if (!DA.GetData(8, ref intensity1))
            {
            }
            if (!DA.GetData(9, ref intensity2))
            {
            }
            if (!DA.GetData(10, ref intensity3))
            {
            }
            // Exact zero test on all three values; one non-zero value is enough to pass, for
            // example 0, 0, 2.5.
            if (intensity1 == 0 && intensity2 == 0 && intensity3 == 0)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "At least one load intensity must be non-zero.");
            }
            if (!DA.GetData(11, ref isWindowLoad))
            {
            }
            // The arguments follow the constructor's order, not the input order: two leading
            // nulls, then panel, points and intensities, then the three enumeration values, and
            // the polyline and flag last.
            AxDomainPanelAreaLoad_OBSOLETE_V5p0 panelAreaLoad = new AxDomainPanelAreaLoad_OBSOLETE_V5p0(null, null, loadPanel.Value, point1, point2, point3, intensity1, intensity2, intensity3, distributionType.Value, loadDistributionType.Value, axis.Value, polyline, isWindowLoad);

            DA.SetData(0, panelAreaLoad);
        }

        public override GH_Exposure Exposure => GH_Exposure.hidden;
        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Properties.Resource1.ic_AxLoadPanelArea;
            }
        }
        /// <summary>
        /// This GUID identifies the component in saved definitions and must stay fixed.
        /// </summary>
        public override Guid ComponentGuid => new Guid("051d22d9-147b-ab6d-8018-42724e608bab");
    }
}
