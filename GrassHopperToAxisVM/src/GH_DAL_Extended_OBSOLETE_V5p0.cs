/*
 * Grasshopper component that gathers a mesh or domain target, an optional polygon, distribution
 * settings, up to three reference points and three intensities, and packs them into one domain
 * area load object on its single output. SolveInstance reads the inputs in index order and
 * substitutes defaults for unwired settings. It stops with an error when neither target input is
 * wired or when all three intensities are zero. Other checks, such as an invalid direction or
 * missing linear reference points, only add an error message before the load is built. The context
 * menu offers value lists for the three enum inputs.
 */
using System;

using Grasshopper.Kernel;
using Rhino.Geometry;

using AxisVM;
using static GrassHopperToAxisVM.Structs;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Grasshopper calls RegisterInputParams and RegisterOutputParams once, then SolveInstance for
    /// each matched set of input items.
    /// </summary>
    public class GH_DAL_Extended_OBSOLETE_V5p0 : GH_Component
    {
        public GH_DAL_Extended_OBSOLETE_V5p0()
            : base("AXISVM Domain Area Load_V5p0",
            "AxDAL",
            "Component for creating Domain Area Load with extended amount of parameters",
            "AXISVM",
            "Loads")
        {
        }       

        /// <summary>
        /// Input indices 0 to 12 come from registration order, and both SolveInstance and the menu
        /// items read them by number, so inserting a parameter shifts every later index.
        /// </summary>
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddParameter(new AxisMeshParameter_OBSOLETE_V5p0(), "AxMesh", "AxM_D", "AXISVM meshes as domains to apply the load on.", GH_ParamAccess.item);
            // Both targets are optional here, but SolveInstance requires at least one of inputs 0
            // and 1 to be wired.
            pManager[0].Optional = true;

            pManager.AddParameter(new AxisDomainParameter_OBSOLETE_V5p0(), "AxDom", "AxD", "AXISVM Domains to apply the load on.", GH_ParamAccess.item);
            pManager[1].Optional = true;

            pManager.AddCurveParameter("Polyline", "PL", "Planar, closed polyline (polygon) showing the area where the load will be applied. If this input is empty, the load is applied over the whole domain.", GH_ParamAccess.item);
            pManager[2].Optional = true;

            pManager.AddParameter(new ENUM_DistributionTypeParameter(), "DistrType", "DT", "Type (coord. system) of the distributed load (global / local / projected / edge local)", GH_ParamAccess.item);
            pManager[3].Optional = false;

            pManager.AddParameter(new ENUM_LoadDistributionTypeParameter(), "LoadDistrType", "LDT", "Type of the load distribution (constant / linear)", GH_ParamAccess.item);
            pManager[4].Optional = false;

            pManager.AddParameter(new ENUM_AxisParameter(), "Direction", "Dir", "Load direction in case of linear distribution type (only X,Y,Z are accepted)", GH_ParamAccess.item);
            pManager[5].Optional = false;

            //required input for linear distr type; OPTIONAL FOR DATA MATCHING
            pManager.AddPointParameter("Point1", "P1", "Global coordinates of the 1st load reference point (required only for linear distr. type)", GH_ParamAccess.item);
            pManager[6].Optional = true;
            pManager.AddPointParameter("Point2", "P2", "Global coordinates of the 2nd load reference point (required only for linear distr. type)", GH_ParamAccess.item);
            pManager[7].Optional = true;
            pManager.AddPointParameter("Point3", "P3", "Global coordinates of the 3rd load reference point (required only for linear distr. type)", GH_ParamAccess.item);
            pManager[8].Optional = true;

            //required input for constant distr type; OPTIONAL FOR DATA MATCHING
            pManager.AddNumberParameter("Intensity1", "Int1", "Const. intensity in X direction [kN/m^2] (const. distr.) / local intensity at Point 1 (linear distr.)", GH_ParamAccess.item);
            pManager[9].Optional = true;
            pManager.AddNumberParameter("Intensity2", "Int2", "Const. intensity in Y direction [kN/m^2] (const. distr.) / local intensity at Point 2 (linear distr.)", GH_ParamAccess.item);
            pManager[10].Optional = true;
            pManager.AddNumberParameter("Intensity3", "Int3", "Const. intensity in Z direction [kN/m^2] (const. distr.) / local intensity at Point 3 (linear distr.)", GH_ParamAccess.item);
            pManager[11].Optional = true;

            // With a default of false the input always carries a value, so marking it non-optional
            // does not hold back solving when it is unwired.
            pManager.AddBooleanParameter("WindowLoad", "WL", "Load falling on an opening is distributed along the edges or not.", GH_ParamAccess.item, false);
            pManager[12].Optional = false;

        }

        public override void AppendAdditionalMenuItems(System.Windows.Forms.ToolStripDropDown menu)
        {
            // The first argument is the input index the value list is meant for: 3 DistrType, 4
            // LoadDistrType, 5 Direction.
            Converter.AddItem(3, new GH_ENUM_DistributionType_ValueList(), menu, "Distribution types", "Distribution types (global, local...)");
            Converter.AddItem(4, new GH_ENUM_LoadDistributionType_ValueList(), menu, "Load distribution types", "Load distribution types (constant / linear)");
            Converter.AddItem(5, new GH_ENUM_Axis_ValueList(), menu, "Directions", "directions (X,Y... axis)");
            base.AppendAdditionalMenuItems(menu);
        }


        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxDomainPanelAreaLoadParameter_OBSOLETE_V5p0(), "AXISVM Domain Area Load", "AxDAL", "AXISVM Domain Area Loads", GH_ParamAccess.item);   
        }

        
        /// <summary>
        /// Each input is read by index into a local preset to a default, and the empty if-bodies
        /// keep that preset when an input has no data.
        /// </summary>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // Fresh wrappers are passed on when a target input is unwired, so the load receives
            // whatever Value a new wrapper holds.
            AxisMesh_OBSOLETE_V5p0 axMesh = new AxisMesh_OBSOLETE_V5p0();
            AxisDomain_OBSOLETE_V5p0 axDomain = new AxisDomain_OBSOLETE_V5p0();
            Curve curve = null;
            Polyline polyline = null;
            ENUM_DistributionType distributionType = new ENUM_DistributionType();
            ENUM_LoadDistributionType loadDistrType = new ENUM_LoadDistributionType();
            ENUM_Axis axis = new ENUM_Axis();
            Point3d point1 = new Point3d();
            Point3d point2 = new Point3d();
            Point3d point3 = new Point3d();
            double intensity1 = 0;
            double intensity2 = 0;
            double intensity3 = 0;
            bool windowLoad = false;

            if (!DA.GetData(0, ref axMesh)) { }

            if (!DA.GetData(1, ref axDomain)) { }

            // The test is on wiring, not content: a wired input that delivers no item still
            // passes.
            if (Params.Input[0].SourceCount == 0 && Params.Input[1].SourceCount == 0)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "AxMesh, AxDomain or Polyline requires an input.");
                DA.AbortComponentSolution();
                return;
            }

            // With no curve, polyline stays null and reaches the load as null; a curve is used
            // only through its polyline form from TryGetPolyline.
            if (!DA.GetData(2, ref curve)) { }
            else if (curve != null) { curve.TryGetPolyline(out polyline); }


            // DistrType, LoadDistrType and Direction hold stored defaults, so the global and Z
            // fallbacks are also taken when their inputs are unwired.
            if (!DA.GetData(3, ref distributionType) || Params.Input[3].SourceCount == 0)
            { distributionType = new ENUM_DistributionType(AxisVM.EDistributionType.DY_GLOBAL); }

            // Unlike inputs 3 and 5, this falls back to constant only when GetData fails, so a
            // value stored on the unwired input is kept.
            if (!DA.GetData(4, ref loadDistrType))
            { loadDistrType = new ENUM_LoadDistributionType(AxisVM.ELoadDistributionType.LDT_CONSTANT); }

            if (!DA.GetData(5, ref axis) || Params.Input[5].SourceCount == 0)
            { axis = new ENUM_Axis(AxisVM.EAxis.A_Z); }

            // Direction must be X, Y or Z; this test only adds a message and does not stop the
            // solution.
            if (axis.Value.t != AxisVM.EAxis.A_X && axis.Value.t != AxisVM.EAxis.A_Y && axis.Value.t != AxisVM.EAxis.A_Z)
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Invalid direction. Choose from amongst: X, Y and Z.");

            if (!DA.GetData(6, ref point1)) { }
            if (!DA.GetData(7, ref point2)) { }
            if (!DA.GetData(8, ref point3)) { }

            // Unwired points stay at (0,0,0), so two origin points are read as missing; e.g. P1 =
            // (1,0,0) with P2 and P3 unwired gives P2 == P3 == Origin and raises the message.
            if (loadDistrType.Value.t == AxisVM.ELoadDistributionType.LDT_LINEAR &&
               ((point1 == Point3d.Origin && point2 == Point3d.Origin) || (point2 == Point3d.Origin && point3 == Point3d.Origin) || (point1 == Point3d.Origin && point3 == Point3d.Origin))) 
                { AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Linear load distribution requires three different reference points."); } 

            // Unwired intensities count as zero, and negative values are accepted; e.g. Int3 = -5
            // with Int1 and Int2 unwired passes the check below.
            if (!DA.GetData(9, ref intensity1)) { intensity1 = 0; }
            if (!DA.GetData(10, ref intensity2)) { intensity2 = 0; }
            if (!DA.GetData(11, ref intensity3)) { intensity3 = 0; }

            // The comparison is exact, so any single non-zero intensity, however small, lets the
            // solution go on.
            if (intensity1 == 0 && intensity2 == 0 && intensity3 == 0)
            { AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Load intensity need to be defined.");
              DA.AbortComponentSolution();
              return;
            }

            if (!DA.GetData(12, ref windowLoad)) { windowLoad = false; }

            // The third constructor argument is always null here, and polyline may be null when no
            // curve was given.
            AxDomainPanelAreaLoad_OBSOLETE_V5p0 axDomainAreaLoad = new AxDomainPanelAreaLoad_OBSOLETE_V5p0(axMesh.Value, axDomain.Value, null,
                                                                        point1, point2, point3,
                                                                        intensity1, intensity2, intensity3, 
                                                                        distributionType.Value, loadDistrType.Value, axis.Value, polyline, windowLoad);

            DA.SetData(0, axDomainAreaLoad);

        }

        /// <summary>
        /// Gets the exposure settings for this component.
        /// </summary>
        public override GH_Exposure Exposure
        {
            // Hidden keeps the component out of the ribbon panels.
            get { return GH_Exposure.hidden; }
        }

        /// <summary>
        /// Provides an Icon for every component that will be visible in the User Interface.
        /// Icons need to be 24x24 pixels.
        /// </summary>
        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Properties.Resource1.ic_AxLoadArea;
            }
        }
      
        /// <summary>
        /// Gets the unique ID for this component. Do not change this ID after release.
        /// </summary>
        public override Guid ComponentGuid
        {
            get { return new Guid("26c65157-2caf-432a-b15c-a0864f988ebc"); }
        }
    }
}
