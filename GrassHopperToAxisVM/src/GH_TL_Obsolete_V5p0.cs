using System;
using System.Drawing;
using GrassHopperToAxisVM.Properties;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Hidden component that builds a thermal load from one line, mesh or domain plus reference,
    /// truss and top/bottom temperatures.
    /// </summary>
    public class GH_TL_OBSOLETE_V5p0 : GH_Component
    {


        /// <summary>
        /// Initializes a new instance of the GH_TL_OBSOLETE_V5p0 class.
        /// </summary>
        public GH_TL_OBSOLETE_V5p0()
          : base("AXISVM Thermal Load_V5p0", "AxTL",
              "Component to define thermal load on beams, ribs, trusses, surfaces and domains.",
              "AXISVM", "Loads")
        {
        }

        /// <summary>
        /// Registers all the input parameters for this component.
        /// </summary>
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {


            pManager.AddParameter(new AxisLineParameter_OBSOLETE_V5p0(), "AxLine", "AxL", "AXISVM line elements to apply the thermal load on.", GH_ParamAccess.item);
            pManager[0].Optional = true;

            pManager.AddParameter(new AxisMeshParameter_OBSOLETE_V5p0(), "AxMesh", "AxM", "AXISVM meshes (as edges, surface elements or domains) to apply the thermal load on.", GH_ParamAccess.item);
            pManager[1].Optional = true;

            pManager.AddParameter(new AxisDomainParameter_OBSOLETE_V5p0(), "AxDomain", "AxD", "AXISVM domains to apply the thermal load on.", GH_ParamAccess.item);
            pManager[2].Optional = true;

            pManager.AddNumberParameter("T_Ref", "TRef", "Reference temperature", GH_ParamAccess.item);
            // TRef is the only required input; its 0.0 default is used only if GetData fails
            // despite the requirement.
            pManager[3].Optional = false;

            pManager.AddNumberParameter("T0", "T0", "Actual truss temperature. Only for truss elements", GH_ParamAccess.item);
            pManager[4].Optional = true;

            pManager.AddNumberParameter("T_Top", "TTop", "For beams / ribs: top cord temperature in the selected direction (local Y or Z); for surfaces / domains: temperature on the top side according to the local Z axis;", GH_ParamAccess.item);
            pManager[5].Optional = true;

            pManager.AddNumberParameter("T_Bot", "TBot", "For beams / ribs: bottom cord temperature in the selected direction (local Y or Z); for surfaces / domains: temperature on the bottom side according to the local Z axis", GH_ParamAccess.item);
            pManager[6].Optional = true;

            // Input index 7 is tied to the right-click value list added in
            // AppendAdditionalMenuItems; the indices must move together.
            pManager.AddParameter(new ENUM_AxisParameter(), "Direction", "Dir", "Only for beams and ribs. Direction of temperature variation (in local y or z direction only)", GH_ParamAccess.item);
            pManager[7].Optional = true;
        }




        /// <summary>
        /// Appends additional items to right-click menu,eg if we would like to disable input's right-click menu, but still desire to display a GH_ValueList drop-down list containing all the possible values to select, we could do something like this. Instead of GH_ValueList we can use: GH_Plane, Gh_Box, GH_Boolean, GH_Colour,GH_XmlType
        /// </summary>
        /// <param name="menu"></param>
        public override void AppendAdditionalMenuItems(System.Windows.Forms.ToolStripDropDown menu)
        {
            // The index 7 must match the position of the Direction input registered above.
            Converter.AddItem(7, new GH_ENUM_Axis_ValueList(), menu, "Directions", "directions (X,Y... axis)");
            base.AppendAdditionalMenuItems(menu);
        }
        /// <summary>
        /// Registers all the output parameters for this component.
        /// </summary>
        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxThermalLoadParameter_OBSOLETE_V5p0(), "AXISVM Thermal Load", "AxTL", "AXISVM Thermal Load", GH_ParamAccess.item);
        }

        /// <summary>
        /// This is the method that actually does the work.
        /// </summary>
        /// <param name="DA">The DA object is used to retrieve from inputs and store in outputs.</param>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            AxisLine_OBSOLETE_V5p0 AxLine = new AxisLine_OBSOLETE_V5p0();
            AxisMesh_OBSOLETE_V5p0 AxMesh = new AxisMesh_OBSOLETE_V5p0();
            AxisDomain_OBSOLETE_V5p0 AxDomain= new AxisDomain_OBSOLETE_V5p0();
            double TRef = 0.0;
            double T0 = 0.0;
            double TTop = 0.0;
            double TBottom = 0.0;
            // Temperatures start at 0.0 so an unsupplied optional value reaches the load as zero
            // rather than being left undefined.
            ENUM_Axis direction = new ENUM_Axis();

            if (!DA.GetData(0, ref AxLine)) { }
            if (!DA.GetData(1, ref AxMesh)) { }
            if (!DA.GetData(2, ref AxDomain)) { }
            // Add error if no parameters are defined
            if (Params.Input[0].SourceCount == 0 && Params.Input[1].SourceCount == 0 && Params.Input[2].SourceCount == 0)
            {
                // Execution is not stopped after this message; the line-type checks below still
                // read AxLine.Value.
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "AxLine, AxMesh or AxDom input need to be defined.");
                DA.AbortComponentSolution();
            }
            if (!DA.GetData(3, ref TRef)) { }
            // T0 is required only when the line is a truss; the else branch below runs whenever T0
            // was given or the line is not a truss.
            if (!DA.GetData(4, ref T0) && AxLine.Value.lineType.t == AxisVM.ELineType.LT_TRUSS)  AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "T0 input is required for truss elements.");
            else
            {
                // TTop and TBottom are required only for non-truss lines; for a truss they stay
                // 0.0 without an error.
                if (!DA.GetData(5, ref TTop) && AxLine.Value.lineType.t != AxisVM.ELineType.LT_TRUSS) AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "T_top input is required.");
                // Only a missing TBottom prevents the load from being built; a missing TTop is
                // reported but the load is still produced with TTop of 0.0.
                if (!DA.GetData(6, ref TBottom) && AxLine.Value.lineType.t != AxisVM.ELineType.LT_TRUSS) { AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "T_bottom input is required."); }
                else
                {
                    if (!DA.GetData(7, ref direction) || Params.Input[7].SourceCount == 0)
                    {
                        // When no direction is given, local Z is used, which also passes the Y/Z
                        // check below.
                        direction = new ENUM_Axis(AxisVM.EAxis.A_Z);
                    }
                    // AxLine is always a constructed wrapper here, so the direction check runs
                    // even when only a mesh or domain was supplied.
                    if (AxLine != null)
                    {
                        // The non-short-circuit & evaluates both comparisons; the result is the
                        // same as &&, rejecting any axis other than Y or Z.
                        if (direction.Value.t != AxisVM.EAxis.A_Y & direction.Value.t != AxisVM.EAxis.A_Z)
                        {
                            AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Only local Y or Z direction are valid inputs (and only for lines).");
                            return;
                        }
                    }

                    AxThermalLoad_OBSOLETE_V5p0 AxTL = new AxThermalLoad_OBSOLETE_V5p0(AxLine.Value, AxMesh.Value, AxDomain.Value, TRef, T0, TTop, TBottom, direction.Value);
                    DA.SetData(0, AxTL);
                }
            }
        }

        /// <summary>
        /// Gets the exposure.
        /// </summary>
        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.hidden; }
        }
        #region Icon and Guid
        /// <summary>
        /// Provides an Icon for the component.
        /// </summary>
        protected override Bitmap Icon
        {
            get
            {
                return Resource1.ic_AxThermal;
            }
        }

        /// <summary>
        /// Gets the unique ID for this component. Do not change this ID after release.
        /// </summary>
        public override Guid ComponentGuid
        {
            get { return new Guid("e0ccb100-d419-44a0-aeb2-1fe9bd1ea8b9"); }
        }
        #endregion
    }
}
