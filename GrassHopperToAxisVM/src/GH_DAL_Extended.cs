using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using System.Drawing;
using System.Windows.Forms;
using AxisVM;
using GrassHopperToAxisVM.Properties;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Component to define Domain Area Loads with extended amount of parameters.
    /// </summary>
    public class GH_DAL_Extended : GH_Component
    {
        #region CONSTRUCTORS
        /// <summary>
        /// Initializes a new instance of the GH_DAL_Extended class.
        /// </summary>
        public GH_DAL_Extended()
            : base("AXISVM Domain Area Load", "AxDAL",
                  "Component to define Domain Area Load with extended amount of parameters",
                  "AXISVM", "2. Loads")
        { }
        #endregion //CONSTRUCTORS

        #region REGISTRATION
        /// <summary>
        /// Registers all the input parameters for this component.
        /// </summary>
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            // SolveInstance and AppendAdditionalMenuItems read inputs by index, so adding or
            // reordering inputs means updating those indices too.
            pManager.AddParameter(new AxisMeshParameter(), "AxMesh", "AxM_D", "AXISVM meshes as domains to apply the load on.", GH_ParamAccess.item);
            pManager[0].Optional = true;
            pManager.AddParameter(new AxisDomainParameter(), "AxDomain", "AxD", "AXISVM Domains to apply the load on.", GH_ParamAccess.item);
            pManager[1].Optional = true;
            // This is a list input, so several closed outlines can limit one load.
            pManager.AddCurveParameter("Polyline", "PL", "Planar, closed polyline (polygon) showing the area where the load will be applied. Polyline may contain arcs as well. If this input is empty, the load is applied over the whole domain.", GH_ParamAccess.list);
            pManager[2].Optional = true;
            // Inputs 3 to 5 take enum parameters that can be filled from the presets added to the
            // component menu.
            pManager.AddParameter(new ENUM_DistributionTypeParameter(), "DistrType", "DT", "Type (coord. system) of the distributed load (global / local / projected / edge local)", GH_ParamAccess.item);
            pManager[3].Optional = false;
            pManager.AddParameter(new ENUM_LoadDistributionTypeParameter(), "LoadDistrType", "LDT", "Type of the load distribution (constant / linear)", GH_ParamAccess.item);
            pManager[4].Optional = false;
            pManager.AddParameter(new ENUM_AxisParameter(), "Direction", "Dir", "Load direction in case of linear distribution type (only X,Y,Z are accepted)", GH_ParamAccess.item);
            pManager[5].Optional = false;
            pManager.AddPointParameter("Point1", "P1", "Global coordinates of the 1st load reference point (required only for linear distr. type)", GH_ParamAccess.item);
            pManager[6].Optional = true;
            pManager.AddPointParameter("Point2", "P2", "Global coordinates of the 2nd load reference point (required only for linear distr. type)", GH_ParamAccess.item);
            pManager[7].Optional = true;
            pManager.AddPointParameter("Point3", "P3", "Global coordinates of the 3rd load reference point (required only for linear distr. type)", GH_ParamAccess.item);
            pManager[8].Optional = true;
            pManager.AddNumberParameter("Intensity1", "Int1", "Const. intensity in X direction [kN/m^2] (const. distr.) / local intensity at Point 1 (linear distr.)", GH_ParamAccess.item);
            pManager[9].Optional = true;
            pManager.AddNumberParameter("Intensity2", "Int2", "Const. intensity in Y direction [kN/m^2] (const. distr.) / local intensity at Point 2 (linear distr.)", GH_ParamAccess.item);
            pManager[10].Optional = true;
            pManager.AddNumberParameter("Intensity3", "Int3", "Const. intensity in Z direction [kN/m^2] (const. distr.) / local intensity at Point 3 (linear distr.)", GH_ParamAccess.item);
            pManager[11].Optional = true;
            // Defaults to false, so window load stays off unless set.
            pManager.AddBooleanParameter("WindowLoad", "WL", "Load falling on an opening is distributed along the edges or not.", GH_ParamAccess.item, false);
            pManager[12].Optional = false;
        }

        /// <summary>
        /// This enables a dropdown menu to the parameters of the component that have their own presets.
        /// </summary>
        public override void AppendAdditionalMenuItems(ToolStripDropDown menu)
        {
            // The indices 3, 4 and 5 must match the enum inputs registered above.
            Converter.AddItem(3, new GH_ENUM_DistributionType_ValueList(), menu, "Distribution types", "Distribution types (global, local...)");
            Converter.AddItem(4, new GH_ENUM_LoadDistributionType_ValueList(), menu, "Load distribution types", "Load distribution types (constant / linear)");
            Converter.AddItem(5, new GH_ENUM_Axis_ValueList(), menu, "Directions", "directions (X,Y... axis)");
            base.AppendAdditionalMenuItems(menu);
        }
        /// <summary>
        /// Registers all the output parameters for this component.
        /// </summary>
        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxDomainPanelAreaLoadParameter(), "AXISVM Domain Area Load", "AxDAL", "AXISVM Domain Area Loads", GH_ParamAccess.item);
        }
        #endregion //REGISTRATION

        #region SOLVING
        /// <summary>
        /// This is the method that actually does the work.
        /// </summary>
        /// <param name="DA">
        /// The DA object can be used to retrieve data from input parameters and 
        /// to store data in output parameters.
        /// </param>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // Declaration of reference variables that will or can be filled with the inputs of the compoonent.
            AxisMesh Mesh = new AxisMesh();
            // The mesh and domain start as empty objects, so their values can be passed on even
            // when their inputs are not connected.
            AxisDomain Domain = new AxisDomain();
            List<Curve> Polyline = new List<Curve>();
            ENUM_DistributionType Type = new ENUM_DistributionType();
            ENUM_LoadDistributionType Distribution = new ENUM_LoadDistributionType();
            ENUM_Axis Direction = new ENUM_Axis();
            Point3d P1 = new Point3d();
            Point3d P2 = new Point3d();
            Point3d P3 = new Point3d();
            double Intensity1 = 0;
            double Intensity2 = 0;
            double Intensity3 = 0;
            bool WindowLoad = false;
            //The left side of each condition is the parameter number of the input data.
            //If the number of the input data changes, it will need to be changed within the if statements as well.
            if (!DA.GetData(0, ref Mesh)) { }
            if (!DA.GetData(1, ref Domain)) { }
            // Counts wires, not data, so a connected but empty input passes this check. It runs
            // before the Polyline list is read, and any one of the three sources is enough to go
            // on.
            if (Params.Input[0].SourceCount == 0 & Params.Input[1].SourceCount == 0 & Params.Input[2].SourceCount == 0)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "AxMesh, AxDomain or Polyline requires an input.");
                DA.AbortComponentSolution();
                return;
            }
            if (!DA.GetDataList(2, Polyline)) { }
            // These fallbacks give global, constant and Z when an input yields no data; global
            // and Z also when the input is unwired.
            if (!DA.GetData(3, ref Type) || Params.Input[3].SourceCount == 0) { Type = new ENUM_DistributionType(EDistributionType.DY_GLOBAL); } //Default value
            if (!DA.GetData(4, ref Distribution)) { Distribution = new ENUM_LoadDistributionType(ELoadDistributionType.LDT_CONSTANT); } //Default value
            if (!DA.GetData(5, ref Direction) || Params.Input[5].SourceCount == 0) { Direction = new ENUM_Axis(EAxis.A_Z); } //Default value
            // The direction is checked whatever the distribution type. An invalid axis only warns
            // and the load is still built with it.
            if (Direction.Value.t != EAxis.A_X && Direction.Value.t != EAxis.A_Y && Direction.Value.t != EAxis.A_Z)
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Invalid direction. Choose from amongst: X, Y and Z.");
            if (!DA.GetData(6, ref P1)) { }
            if (!DA.GetData(7, ref P2)) { }
            if (!DA.GetData(8, ref P3)) { }
            // Unset points keep their default of the origin, so the origin is read as missing. A
            // point really placed at the origin counts as missing too. The warning needs at least
            // two of the three points to be at the origin, and it never stops the solution.
            if (Distribution.Value.t == ELoadDistributionType.LDT_LINEAR &&
                ((P1 == Point3d.Origin && P2 == Point3d.Origin) || (P2 == Point3d.Origin && P3 == Point3d.Origin) || (P1 == Point3d.Origin && P3 == Point3d.Origin)))
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Linear load distribution requires three different reference points.");
            // An unset intensity is zero, so the check below can tell when no intensity was given
            // at all.
            if (!DA.GetData(9, ref Intensity1)) { Intensity1 = 0; }
            if (!DA.GetData(10, ref Intensity2)) { Intensity2 = 0; }
            if (!DA.GetData(11, ref Intensity3)) { Intensity3 = 0; }
            // Any single non-zero intensity is enough to go on. A negative value counts as
            // defined.
            if (Intensity1 == 0 & Intensity2 == 0 & Intensity3 == 0)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Load intensity need to be defined.");
                DA.AbortComponentSolution();
                return;
            }
            if (!DA.GetData(12, ref WindowLoad)) { WindowLoad = false; }

            //Collect edges of polylines, this will be used in the creation of the 
            //AxDomainPanelAreaLoad object in case of Polylines defined in the Polyline input.
            List<Curve> segments = Converter.ExplodePolylinesInCurveList(Polyline, true);
            //Create the AxDomainPanelAreaLoad.
            AxDomainPanelAreaLoad AxDAL = new AxDomainPanelAreaLoad(Mesh.Value, Domain.Value, null, P1, P2, P3, Intensity1, Intensity2, Intensity3, Type.Value, Distribution.Value, Direction.Value, segments, WindowLoad);
            // The single output is at index 0.
            DA.SetData(0, AxDAL);
        }

        #endregion //SOLVING

        #region ADDITIONAL PROPERTIES

        /// <summary>
        /// Provides an Icon for every component that will be visible in the User Interface.
        /// Icons need to be 24x24 pixels.
        /// </summary>
        protected override Bitmap Icon
        {
            get
            {
                return Resource1.ic_AxLoadArea;
            }
        }

        /// <summary>
        /// Gets the unique ID for this component. Do not change this ID after release.
        /// </summary>
        public override Guid ComponentGuid
        {
            // Saved definitions find this component by this ID, so changing it breaks existing
            // files.
            get { return new Guid("628aaf65-941e-4da2-9634-9050c76ddbb9"); }
        }

        /// <summary>
        /// Gets the Exposure enum, which indicates where the Component will be placed in the ribbon.
        /// </summary>
        public override GH_Exposure Exposure
        {
            // Places the component in the fourth group of its ribbon panel.
            get { return GH_Exposure.quarternary; }
        }
        #endregion //ADDITIONAL PROPERTIES
    }
}
