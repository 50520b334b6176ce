/*
 * Builds a concentrated load that sits on an AXISVM load panel, from a global position, a
 * coordinate system, force and moment vectors and an optional reference. Inputs are read by index.
 * A warning is raised if every force and moment component is zero. The result is wrapped as one
 * AxPanelConncentratedLoad item.
 */
using Grasshopper.Kernel;
using Rhino.Geometry;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GrassHopperToAxisVM
{
    public class GH_PanelConcentratedLoad : GH_Component
    {
        public GH_PanelConcentratedLoad() : base("AXISVM Panel Concentrated Load", "AxPCL", "Component to define Concentrated Loads on Load Panels", "AXISVM", "2. Loads") { }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddParameter(new AxLoadPanelParameter(), "AxLoadPanel", "AxLP", "AXISVM Load Panel to apply the load on (load position must lie inside this load panel).", GH_ParamAccess.item);
            pManager[0].Optional = false;

            pManager.AddParameter(new ENUM_SystemParameter(), "CSys", "CSys", "Load coordinate system (global, local or reference)", GH_ParamAccess.item);
            pManager[1].Optional = false;

            pManager.AddPointParameter("Position", "P", "Global load position, acting point of the concentrated load", GH_ParamAccess.item);
            pManager[2].Optional = false;

            pManager.AddParameter(new XYZParameter(), "Forces", "F", "Force components in the X, Y and Z directions [kN]. If load is applied in reference direction, the Fx value is considered as force magnitude.", GH_ParamAccess.item);
            pManager[3].Optional = true;

            pManager.AddParameter(new XYZParameter(), "Moments", "M", "Moment components about the X, Y and Z axes [kNm]. If load is applied in reference direction, the Mx value is considered as moment magnitude.", GH_ParamAccess.item);
            pManager[4].Optional = true;

            pManager.AddParameter(new AxReferenceParameter(), "Reference", "Ref", "Reference or Reference Index. In case of zero value or no input, global coord. system is applied, else the load direction is set by the selected reference. Connect an AXISVM Reference component or create a reference inside AXISVM and refer to its ID. Indeces start from 1.", GH_ParamAccess.item);
            pManager[5].Optional = true;
        }

        public override void AppendAdditionalMenuItems(ToolStripDropDown menu)
        {
            // Index 1 matches the CSys input.
            Converter.AddItem(1, new GH_ENUM_System_ValueList(), menu, "Coordinate systems", "coordinate systems (global, local)");
            base.AppendAdditionalMenuItems(menu);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxPanelConncentratedLoadParameter(), "AXISVM Panel Concentrated Load", "AxPCL", "Concentrated Load on AXISVM Load Panels", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            AxLoadPanel axLoadPanel = new AxLoadPanel();
            XYZ force = new XYZ();
            XYZ moment = new XYZ();
            Point3d loadPoint = new Point3d();

            AxReference axRef = new AxReference();
            ENUM_System enumSystem = new ENUM_System();

            // Return values are ignored, so unwired Forces or Moments keep the freshly constructed
            // XYZ.
            if (DA.GetData(0, ref axLoadPanel)) { };
            if (DA.GetData(1, ref enumSystem)) { };
            if (DA.GetData(2, ref loadPoint)) { };
            if (DA.GetData(3, ref force)) { };
            if (DA.GetData(4, ref moment)) { };

            #region checks
            // All six components must be exactly zero to trigger the warning. For example, zero
            // forces with a moment z of 0.5 pass, and a force alone is enough without any moments.
            if (force.Value.x == 0 && force.Value.y == 0 && force.Value.z == 0
                        && moment.Value.x == 0 && moment.Value.y == 0 && moment.Value.z == 0)
            {
                base.AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Forces and/or moments need to be defined.");
                DA.AbortComponentSolution();
            }
            #endregion

            // The reference is read only after the load check. The warning below fires when CSys
            // is anything other than S_REFERENCE while input 5 is wired and holds a non-null
            // value.
            if (DA.GetData(5, ref axRef)) { };
            // For example, CSys set to global with a reference connected gives the warning, yet
            // axRef.Value is still passed to the load below.
            if (enumSystem.Value.t != AxisVM.ESystem.S_REFERENCE && base.Params.Input[5].SourceCount > 0 && axRef.Value != null)
                base.AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Set the CSys to Reference in order to consider the Reference input.");

            
            // loadPoint is forwarded in global coordinates exactly as read from input 2.
            AxPanelConncentratedLoad axPanelConncentratedLoad = new AxPanelConncentratedLoad(axLoadPanel.Value, force.Value, moment.Value, loadPoint, enumSystem.Value, axRef.Value);
            DA.SetData(0, axPanelConncentratedLoad);
        }

        /// <summary>
        /// This uses the same quinary group as the load panel component in the same panel.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.quinary;
        protected override System.Drawing.Bitmap Icon => GrassHopperToAxisVM.Properties.Resource1.ic_AxLoadPanelConc;
        /// <summary>
        /// Grasshopper identifies saved instances by this GUID, so it must stay unchanged.
        /// </summary>
        public override Guid ComponentGuid => new Guid("ed2afe63-5d78-4fe1-9276-e15b48e8a840");
    }
}
