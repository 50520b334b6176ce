/*
 * Builds a thermal load for a line, a mesh and/or a domain. It reads the targets, a reference
 * temperature, a truss temperature, top and bottom temperatures and a variation direction, and
 * outputs one AxThermalLoad. Which temperatures are required depends on whether
 * line.Value.lineType is a truss. The checks are nested: a missing T0 for a truss, a missing T_Bot
 * for a non-truss, or a direction other than Y or Z stops before the load is built, while a
 * missing T_Top only adds a message.
 */
using Grasshopper.Kernel;
using GrassHopperToAxisVM.Properties;
using Rhino.Geometry;
using RVector3d = Rhino.Geometry.Vector3d;
using System;

namespace GrassHopperToAxisVM
{
    public class GH_TL : GH_Component
    {
        /// <summary>
        /// Initializes a new instance of the GH_TL class.
        /// </summary>
        public GH_TL()
          : base("AXISVM Thermal Load", "AxTL", "Component to define Thermal Loads (on beams, ribs, trusses, surfaces and domains)", "AXISVM", "2. Loads")
        {
        }

        /// <summary>
        /// Registers all the input parameters for this component.
        /// </summary>
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // The three targets are single items and all optional; SolveInstance requires at least
            // one of them to be wired.
            pManager.AddParameter(new AxisLineParameter(), "AxLine", "AxL", "AXISVM line elements to apply the thermal load on.", GH_ParamAccess.item);
            pManager[0].Optional = true;
            pManager.AddParameter(new AxisMeshParameter(), "AxMesh", "AxM", "AXISVM meshes (as edges, surface elements or domains) to apply the thermal load on.", GH_ParamAccess.item);
            pManager[1].Optional = true;
            pManager.AddParameter(new AxisDomainParameter(), "AxDomain", "AxD", "AXISVM domains to apply the thermal load on.", GH_ParamAccess.item);
            pManager[2].Optional = true;
            // TRef is the only required temperature; the others are required depending on the line
            // type.
            pManager.AddNumberParameter("T_Ref", "TRef", "Reference temperature", GH_ParamAccess.item);
            pManager[3].Optional = false;
            // T0 is demanded only when the line is a truss; otherwise an unset value stays 0.
            pManager.AddNumberParameter("T0", "T0", "Actual truss temperature. Only for truss elements", GH_ParamAccess.item);
            pManager[4].Optional = true;
            pManager.AddNumberParameter("T_Top", "TTop", "For beams / ribs: top cord temperature in the selected direction (local Y or Z); for surfaces / domains: temperature on the top side according to the local Z axis;", GH_ParamAccess.item);
            pManager[5].Optional = true;
            pManager.AddNumberParameter("T_Bot", "TBot", "For beams / ribs: bottom cord temperature in the selected direction (local Y or Z); for surfaces / domains: temperature on the bottom side according to the local Z axis", GH_ParamAccess.item);
            pManager[6].Optional = true;
            // Direction is optional and becomes local Z when nothing is wired.
            pManager.AddParameter(new ENUM_AxisParameter(), "Direction", "Dir", "Only for beams and ribs. Direction of temperature variation (in local y or z direction only)", GH_ParamAccess.item);
            pManager[7].Optional = true;
        }

        public override void AppendAdditionalMenuItems(System.Windows.Forms.ToolStripDropDown menu)
        {
            // Index 7 is the Direction input registered above.
            Converter.AddItem(7, new GH_ENUM_Axis_ValueList(), menu, "Directions", "directions (X,Y... axis)");
            base.AppendAdditionalMenuItems(menu);
        }

        /// <summary>
        /// Registers all the output parameters for this component.
        /// </summary>
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxThermalLoadParameter(), "AXISVM Thermal Load", "AxTL", "AXISVM Thermal Load", GH_ParamAccess.item);
        }

        /// <summary>
        /// This is the method that actually does the work.
        /// </summary>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            //Get the ghost data from the inputs
            AxisLine line = new AxisLine();
            // Each target keeps its freshly constructed default when no value arrives, and that
            // default is passed to the load.
            if (!DA.GetData(0, ref line)) { }

            AxisMesh mesh = new AxisMesh();
            if (!DA.GetData(1, ref mesh)) { }

            AxisDomain domain = new AxisDomain();
            if (!DA.GetData(2, ref domain)) { }

            // SourceCount counts wires, so a wired target that delivers nothing still satisfies
            // this check.
            if (Params.Input[0].SourceCount == 0 && Params.Input[1].SourceCount == 0 && Params.Input[2].SourceCount == 0) {
                this.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "AxLine, AxMesh or AxDom input need to be defined.");
                DA.AbortComponentSolution();
            }

            double tRef = 0;
            if (!DA.GetData(3, ref tRef)) { }

            double tTruss = 0;
            // For a truss, a missing T0 posts the error and skips all remaining steps, including
            // the output.
            if (!DA.GetData(4, ref tTruss) && line.Value.lineType.t == AxisVM.ELineType.LT_TRUSS) this.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "T0 input is required for truss elements.");
            else {
                double tTop = 0;
                // For a non-truss element, a missing T_Top only adds a message, and tTop stays 0
                // in the load.
                if (!DA.GetData(5, ref tTop) && !(line.Value.lineType.t == AxisVM.ELineType.LT_TRUSS)) this.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "T_top input is required.");
                double tBot = 0;
                // For a non-truss element, a missing T_Bot stops here; for a truss, both top and
                // bottom may be absent and stay 0.
                if (!DA.GetData(6, ref tBot) && !(line.Value.lineType.t == AxisVM.ELineType.LT_TRUSS)) this.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "T_bottom input is required.");
                else {
                    ENUM_Axis tDir = new ENUM_Axis();
                    // With Dir unconnected, or when no value arrives, tDir is replaced by A_Z.
                    if (!DA.GetData(7, ref tDir) || Params.Input[7].SourceCount == 0) tDir = new ENUM_Axis(AxisVM.EAxis.A_Z);
                    // Only Y and Z are accepted, so choosing X posts the error and no load is
                    // output.
                    if (!(line == null) && !(tDir.Value.t == AxisVM.EAxis.A_Y || tDir.Value.t == AxisVM.EAxis.A_Z)) this.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Only local Y or Z direction are valid inputs (and only for lines).");
                    else {
                        // All three target values are passed together, including defaults for any
                        // target that was not wired.
                        AxThermalLoad thLoadObject = new AxThermalLoad(line.Value, mesh.Value, domain.Value, tRef, tTruss, tTop, tBot, tDir.Value);

                        DA.SetData(0, thLoadObject);
                    }
                }
            }
        }

        protected override System.Drawing.Bitmap Icon {
            get {
                return GrassHopperToAxisVM.Properties.Resource1.ic_AxThermal;
            }
        }

        /// <summary>
        /// Gets the unique ID for this component. Do not change this ID after release.
        /// </summary>
        public override Guid ComponentGuid {
            get { return new Guid("f51d7a7a-c724-4928-8232-ef9c302eb6f2"); }
        }

        public override GH_Exposure Exposure
        {
            // Senary puts this component in a separate toolbar group from the quinary panel load
            // components.
            get { return GH_Exposure.senary; }
        }
    }
}
