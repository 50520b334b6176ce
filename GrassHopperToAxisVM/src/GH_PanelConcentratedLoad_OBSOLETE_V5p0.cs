/*
 * Builds a concentrated load on a load panel from the panel, a coordinate system, a global
 * position, force and moment vectors and an optional reference index. SolveInstance reads the
 * inputs and rejects a load whose six force and moment components are all zero. It then reads the
 * reference index and sets one load object on the output. The panel, coordinate system and
 * position inputs are required; the others fall back to the defaults created at the start of
 * SolveInstance.
 */
using Grasshopper.Kernel;
using GrassHopperToAxisVM.Properties;
using Rhino.Geometry;
using System;
using System.Drawing;
using System.Windows.Forms;


namespace GrassHopperToAxisVM
{
    public class GH_PanelConcentratedLoad_OBSOLETE_V5p0 : GH_Component
    {
        public GH_PanelConcentratedLoad_OBSOLETE_V5p0() : base(
            "AXISVM Panel Concentrated Load_V5p0",
            "AxPCL",
            "Component to define concentrated loads on load panels",
            "AXISVM", "Loads")
        { }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddParameter(new AxLoadPanelParameter_OBSOLETE_V5p0(), "AxLoadPanel", "AxLP",
            "AXISVM Load Panel to apply the load on (load position must lie inside this load panel).",
            GH_ParamAccess.item);
            pManager[0].Optional = false;


            pManager.AddParameter(new ENUM_SystemParameter(), "CSys", "CSys", "Load coordinate system (global, local or reference)", GH_ParamAccess.item);
            pManager[1].Optional = false;

            pManager.AddPointParameter("Position", "P", "Global load position, acting point of the concentrated load", GH_ParamAccess.item);
            pManager[2].Optional = false;

            pManager.AddParameter(new XYZParameter(), "Forces", "F", "Force components in the X, Y and Z directions [kN]. If load is applied in reference direction, the Fx value is considered as force magnitude.", GH_ParamAccess.item);
            pManager[3].Optional = true;

            pManager.AddParameter(new XYZParameter(), "Moments", "M", "Moment components about the X, Y and Z axes [kNm]. If load is applied in reference direction, the Mx value is considered as moment magnitude.", GH_ParamAccess.item);
            pManager[4].Optional = true;

            pManager.AddIntegerParameter("ReferenceID", "RefID", "If set to 0, global coord. system is applied, else the load direction is set by the selected reference. Indeces start from 1. Reference must be created in AXISVM.", GH_ParamAccess.item);
            pManager[5].Optional = true;
        }

        public override void AppendAdditionalMenuItems(ToolStripDropDown menu)
        {
            // The index 1 matches the position of the CSys input.
            Converter.AddItem((short)1, new GH_ENUM_System_ValueList(), menu, "Coordinate systems", "coordinate systems (global, local)");
            base.AppendAdditionalMenuItems(menu);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxPanelConncentratedLoadParameter_OBSOLETE_V5p0(), "AXISVM Panel Concentrated Load", "AxPCL", "Concentrated Load on AXISVM Load Panels", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            //set default input params
            AxLoadPanel_OBSOLETE_V5p0 axLoadPanel = new AxLoadPanel_OBSOLETE_V5p0();
            XYZ Forces = new XYZ();
            XYZ Moments = new XYZ();
            Point3d Position = new Point3d();
            // 0 is kept when RefID is not connected, which by the input description selects the
            // global system.
            int ReferenceID = 0;
            ENUM_System CoordSystem = new ENUM_System();


            //get input params
            if (!DA.GetData(0, ref axLoadPanel)) { };
            if (!DA.GetData(1, ref CoordSystem)) { };
            if (!DA.GetData(2, ref Position)) { };
            if (!DA.GetData(3, ref Forces)) { };
            if (!DA.GetData(4, ref Moments)) { };
            //abort if no valid force or if component inputdata is invalid
            if (Forces.Value.x == 0 && Forces.Value.y == 0 && Forces.Value.z == 0 &&
                Moments.Value.x == 0 && Moments.Value.y == 0 && Moments.Value.z == 0)
            {
                // The check needs every component to be exactly 0. For example, forces (0, 0, 0)
                // with moments (0, 0, 5) pass, and so does a tiny value such as 1e-12, because
                // only exact zeros count.
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Forces and/or moments need to be defined.");
                // AbortComponentSolution does not leave the method, and no return follows, so the
                // rest of this call still reads RefID and sets an output.
                DA.AbortComponentSolution();
            }
            // RefID is read after the zero check, so it plays no part in deciding whether a load
            // is accepted.
            if (!DA.GetData(5, ref ReferenceID)) { };
            
            //create panel concentrated load object and set values
            AxPanelConncentratedLoad_OBSOLETE_V5p0 output =
                new AxPanelConncentratedLoad_OBSOLETE_V5p0(axLoadPanel.Value, Forces.Value, Moments.Value, Position, CoordSystem.Value, ReferenceID);

            //assign output
            DA.SetData(0, output);
        }
        /// <summary>
        /// Hidden exposure keeps the component off the toolbar, while its Guid still lets saved
        /// definitions load it.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;
        protected override Bitmap Icon => Resource1.ic_AxLoadPanelConc;
        public override Guid ComponentGuid
        {
            get { return new Guid("55473c1a-67e7-430c-947e-a57ea8b45b6a"); }
        }
    }
}
