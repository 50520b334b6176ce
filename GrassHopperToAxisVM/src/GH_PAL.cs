/*
 * Builds an area load on a load panel as a Grasshopper component. It reads a load panel and/or
 * boundary curves, two distribution enums, a direction, three reference points, three intensities
 * and a window-load flag, and wraps them in one AxDomainPanelAreaLoad on its single output.
 * SolveInstance reads each input by the index it was given in RegisterInputParams, and the menu
 * code uses the same indices, so all three must change together. The checks on direction, points
 * and intensities post runtime error messages but do not leave the method; after them the curves
 * are exploded and the load object is built and set.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Rhino.Geometry;
using GrassHopperToAxisVM.Properties;

namespace GrassHopperToAxisVM
{
    public class GH_PAL : GH_Component
    {
        /// <summary>
        /// The base arguments are name, nickname, description, tab ("AXISVM") and panel ("2.
        /// Loads"), which decide where the component appears in the toolbar.
        /// </summary>
        public GH_PAL()
          : base("AXISVM Panel Area Load", "AxPAL", "Component to define Area Loads on Load Panels", "AXISVM", "2. Loads")
        {
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // The panel is optional because a boundary polyline alone can describe the loaded
            // area; SolveInstance requires at least one of inputs 0 and 1 to be wired.
            pManager.AddParameter(new AxLoadPanelParameter(), "AxLoadPanel", "AxLP", "AXISVM Load Panel to apply the load on", GH_ParamAccess.item);
            pManager[0].Optional = true;

            // List access lets several curves arrive at once; they are exploded before being
            // stored in the load.
            pManager.AddCurveParameter("Polyline", "PL", "Closed polyline (polygon) showing the area where the load will be applied. Polyline may contain arcs as well. If this input is empty, the load is applied over the whole load panel.", GH_ParamAccess.list);
            pManager[1].Optional = true;

            // DistrType, LoadDistrType and Direction are required, and each has a matching
            // value-list entry in the context menu.
            pManager.AddParameter(new ENUM_DistributionTypeParameter(), "DistrType", "DT", "Type (coord. system) of the distributed load (global / local / projected / edge local)", GH_ParamAccess.item);
            pManager[2].Optional = false;

            pManager.AddParameter(new ENUM_LoadDistributionTypeParameter(), "LoadDistrType", "LDT", "Type of the load distribution (constant / linear)", GH_ParamAccess.item);
            pManager[3].Optional = false;

            pManager.AddParameter(new ENUM_AxisParameter(), "Direction", "Dir", "Load direction in case of linear distribution type (only X,Y,Z are accepted)", GH_ParamAccess.item);
            pManager[4].Optional = false;

            // When a point is unset it stays at Point3d.Origin, and the linear-distribution check
            // treats that as missing.
            pManager.AddPointParameter("Point1", "P1", "Global coordinates of the 1st load reference point (required only for linear distr. type)", GH_ParamAccess.item);
            pManager[5].Optional = true;
            pManager.AddPointParameter("Point2", "P2", "Global coordinates of the 2nd load reference point (required only for linear distr. type)", GH_ParamAccess.item);
            pManager[6].Optional = true;
            pManager.AddPointParameter("Point3", "P3", "Global coordinates of the 3rd load reference point (required only for linear distr. type)", GH_ParamAccess.item);
            pManager[7].Optional = true;

            // The meaning of the three intensities depends on LoadDistrType: X, Y and Z components
            // for constant, and values at P1, P2 and P3 for linear. An unset intensity stays 0.
            pManager.AddNumberParameter("Intensity1", "Int1", "Const. intensity in X direction [kN/m^2] (constant distr.) / local intensity at Point 1 in the selected direction (linear distr.)", GH_ParamAccess.item);
            pManager[8].Optional = true;
            pManager.AddNumberParameter("Intensity2", "Int2", "Const. intensity in Y direction [kN/m^2] (constant distr.) / local intensity at Point 2 in the selected direction (linear distr.)", GH_ParamAccess.item);
            pManager[9].Optional = true;
            pManager.AddNumberParameter("Intensity3", "Int3", "Const. intensity in Z direction [kN/m^2] (constant distr.) / local intensity at Point 3 in the selected direction (linear distr.)", GH_ParamAccess.item);
            pManager[10].Optional = true;
            pManager.AddBooleanParameter("WindowLoad", "WL", "Load falling on an opening is distributed along the edges or not.", GH_ParamAccess.item, false);
            pManager[11].Optional = false;
        }

        /// <summary>
        /// The first AddItem argument is the input index registered above (2 DistrType, 3
        /// LoadDistrType, 4 Direction), so reordering inputs requires updating these numbers.
        /// </summary>
        public override void AppendAdditionalMenuItems(System.Windows.Forms.ToolStripDropDown menu)
        {
            Converter.AddItem(2, new GH_ENUM_DistributionType_ValueList(), menu, "Distribution types", "Distribution types (global, local...)");
            Converter.AddItem(3, new GH_ENUM_LoadDistributionType_ValueList(), menu, "Load distribution types", "Load distribution types (constant / linear)");
            Converter.AddItem(4, new GH_ENUM_Axis_ValueList(), menu, "Directions", "directions (X,Y... axis)");
            base.AppendAdditionalMenuItems(menu);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxDomainPanelAreaLoadParameter(), "AXISVM Panel Area Load", "AxPAL", "Area load defined on load panels", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {

            //Get the ghost data from the inputs
            AxLoadPanel loadPanel = new AxLoadPanel();
            // GetData returns false when no value arrives; the empty branches ignore that, so the
            // preset default is kept.
            if (!DA.GetData(0, ref loadPanel)) { }

            // SourceCount counts wires, not values, so a wired input that delivers nothing passes
            // this check.
            if (Params.Input[0].SourceCount == 0 && Params.Input[1].SourceCount == 0) {
                this.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "AxLoadPanel or Polyline requires an input.");
                DA.AbortComponentSolution();
            }

            List<Curve> polyline = new List<Curve>();
            if (DA.GetDataList(1, polyline)) { }

            ENUM_DistributionType distrType = new ENUM_DistributionType();
            if (!DA.GetData(2, ref distrType)) { }

            ENUM_LoadDistributionType loadDistrType = new ENUM_LoadDistributionType();
            if (!DA.GetData(3, ref loadDistrType)) { }

            ENUM_Axis direction = new ENUM_Axis();
            if (!DA.GetData(4, ref direction)) { }
            // This check runs for both constant and linear distribution, so any axis other than X,
            // Y or Z raises the error even for a constant load.
            if (!(direction.Value.t == AxisVM.EAxis.A_X || direction.Value.t == AxisVM.EAxis.A_Y || direction.Value.t == AxisVM.EAxis.A_Z)) this.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Invalid direction. Choose from amongst: X, Y and Z.");

            Point3d p1 = new Point3d();
            if (!DA.GetData(5, ref p1)) { }
            Point3d p2 = new Point3d();
            if (!DA.GetData(6, ref p2)) { }
            Point3d p3 = new Point3d();
            if (!DA.GetData(7, ref p3)) { }
            // The error fires when at least two of the three points sit at the origin. For
            // example, P1 = (1,0,0) with P2 and P3 unconnected fails, and a point actually placed
            // at the origin counts as unset.
            if (loadDistrType.Value.t == AxisVM.ELoadDistributionType.LDT_LINEAR &&
                ((p1 == Point3d.Origin && p2 == Point3d.Origin) || (p2 == Point3d.Origin && p3 == Point3d.Origin) || (p1 == Point3d.Origin && p3 == Point3d.Origin))) this.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Linear load distribution requires three different reference points.");

            double intens1 = 0;
            if (!DA.GetData(8, ref intens1)) { }
            double intens2 = 0;
            if (!DA.GetData(9, ref intens2)) { }
            double intens3 = 0;
            if (!DA.GetData(10, ref intens3)) { }

            // Intensities 0, 0 and -5 pass; the error fires only when all three are zero, which
            // includes all three left unconnected.
            if (intens1 == 0 && intens2 == 0 && intens3 == 0) this.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "At least one load intensity must be non-zero.");

            bool windowLoad = false;
            if (!DA.GetData(11, ref windowLoad)) { }

            // The load stores this exploded list, not the raw input curves.
            List<Curve> polyline_ = Converter.ExplodePolylinesInCurveList(polyline, true);

            AxDomainPanelAreaLoad loadObject = new AxDomainPanelAreaLoad(null, null, loadPanel.Value, p1, p2, p3, intens1, intens2, intens3, distrType.Value, loadDistrType.Value, direction.Value, polyline_, windowLoad);

            DA.SetData(0, loadObject);
        }

        /// <summary>
        /// Quinary is the same toolbar group used by the panel polyline load component.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.quinary;
        protected override System.Drawing.Bitmap Icon => Resource1.ic_AxLoadPanelArea;
        /// <summary>
        /// Grasshopper identifies the component in saved definitions by this fixed GUID.
        /// </summary>
        public override Guid ComponentGuid => new Guid("72f76cdd-555e-437f-93d6-075aa0095da3");
    }
}
