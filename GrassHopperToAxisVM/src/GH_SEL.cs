/*
 * Checks the inputs for a surface edge load and wraps them into an AxSurfaceEdgeLoad: the target
 * AxisVM mesh, the coordinate system, the distribution type and the X, Y, Z intensities.
 * SolveInstance reads all four inputs and records each invalid setting as an error. It builds the
 * load and sets the single output only when no error is found. The context menu offers value-list
 * helpers for the two enumerated inputs.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using static GrassHopperToAxisVM.Structs;



using Grasshopper.Kernel;
using Grasshopper.Kernel.Special;
using AxisVM;


namespace GrassHopperToAxisVM
{
    // ================================================================================================================================================
    //      SURFACE EDGE LOAD
    // ================================================================================================================================================
    public class GH_SEL : GH_Component
    {
        public GH_SEL() : base("AXISVM Surface Edge Load", "AxSEL", "Component to define Surface Edge Loads (distributed load with constant intensity in a selected direction along the selected surface edges)", "AXISVM", "2. Loads") { }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // This is the mesh whose surface edges receive the load; the input is required.
            pManager.AddParameter(new AxisMeshParameter(), "AxMesh", "AxM_S", "AXISVM meshes as surface elements to apply the load on. (Note: mesh surfaces are created if the AxMesh is transferred via the AxMesh_Surface input of the sender component to AXISVM.)", GH_ParamAccess.item);
            pManager[pManager.ParamCount - 1].Optional = false;

            pManager.AddParameter(new ENUM_SystemParameter(), "CSys", "CSys", "Select the coordinate system in which the load will be defined and applied (global / local)", GH_ParamAccess.item);
            pManager[pManager.ParamCount -1].Optional = false;

            pManager.AddParameter(new ENUM_SurfaceDomainDistributionTypeParameter(), "DistrType", "DT", "Type of distributed load (surface / projected).", GH_ParamAccess.item);
            pManager[pManager.ParamCount - 1].Optional = false;

            // Intensities are in kN/m. SolveInstance rejects the input when all three components
            // are zero.
            pManager.AddParameter(new XYZParameter(), "Intensities", "Int", "Load intensities in X,Y and Z-direction [kN/m]. If user connects one numerical input, the same intensity is considered in each direction.", GH_ParamAccess.item);
            pManager[pManager.ParamCount - 1].Optional = false;
        }

        // ********************************************************************************************************
        //      SYSTEM SOURCE
        // ********************************************************************************************************


        public override void AppendAdditionalMenuItems(ToolStripDropDown menu)
        {
            // The numbers passed match the input positions of CSys (1) and DistrType (2).
            Converter.AddItem(1, new GH_ENUM_System_ValueList(), menu, "Coordinate systems", "coordinate systems (global, local...)");
            Converter.AddItem(2, new GH_ENUM_SurfaceDomainDistributionType_ValueList(), menu, "Distribution types", "types of distributed load (surface / projected).");
            base.AppendAdditionalMenuItems(menu);
        }
      

        // ********************************************************************************************************
        //      OUTPUTS
        // ********************************************************************************************************

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxSurfaceEdgeLoadParameter(), "AXISVM Surface Edge Load", "AxSEL", "AXISVM Surface Edge Load", GH_ParamAccess.item);
        }

        // ********************************************************************************************************
        //      SOLVE INSTANCE
        // ********************************************************************************************************

        protected override void SolveInstance(IGH_DataAccess DA) 
        {
            // Inputs start as fresh instances and are overwritten by DA.GetData when data arrives.
            AxisMesh iAxMesh = new AxisMesh();
            ENUM_System iCSys = new ENUM_System();
            ENUM_SurfaceDomainDistributionType iDist = new ENUM_SurfaceDomainDistributionType();
            XYZ iXYZ = new XYZ();
            // Set to true when any input error is found; SolveInstance then returns without
            // setting an output.
            bool completed = false;

            if (!DA.GetData(0, ref iAxMesh)) { }
            // The Reference system is rejected, and this check runs only when CSys was actually
            // read.
            if (!DA.GetData(1, ref iCSys)) { }
            else if (iCSys.Value.t == ESystem.S_REFERENCE)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, $"'Reference' is not valid for this load type. Select Global or Local.");
                completed = true;
            }

            if (!DA.GetData(2, ref iDist)) { }

            // Of the four Global/Local and Surface/Projected combinations, only Local with
            // Projected is rejected.
            if (iCSys.Value.t == ESystem.S_LOCAL && iDist.Value.t == ESurfaceDomainDistributionType.SDDT_PROJECTED)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, $"'Local' and 'Projected' is an invalid combination. Accepted settings: 'Global Surface', 'Global Projected', 'Local Surface'.");
                completed = true;
            }

            if (!DA.GetData(3, ref iXYZ)) { }

            // True when the intensity input or its value is missing, or when all three components
            // are zero. For example, (0, 0, -5) passes and (0, 0, 0) is rejected.
            if (iXYZ == null || iXYZ != null && iXYZ.Value == null || iXYZ != null && iXYZ.Value != null && iXYZ.Value.x == 0 && iXYZ != null && iXYZ.Value.y == 0 && iXYZ != null && iXYZ.Value.z == 0)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, $"At least one load intensity value must be non-zero. Review the intensities.");
                completed = true;
            }

            // Errors are collected first so all their messages appear together; no load is built
            // in that case.
            if (completed) return;            

            // Reached only when every check passed, so each input value here has been validated.
            AxSurfaceEdgeLoad oAxSurfaceEdgeLoad = new AxSurfaceEdgeLoad(iAxMesh.Value, iCSys.Value, iDist.Value, iXYZ.Value);

            DA.SetData(0, oAxSurfaceEdgeLoad);          

        }       

        // ********************************************************************************************************
        //      EXPOSURE
        // ********************************************************************************************************

        public override GH_Exposure Exposure
        {
            // Hidden exposure keeps the component off the toolbar.
            get { return GH_Exposure.hidden; }
        }

        // ********************************************************************************************************
        //      ICON
        // ********************************************************************************************************

        protected override System.Drawing.Bitmap Icon
        {
            get { return GrassHopperToAxisVM.Properties.Resource1.ic_AxLoadSurfaceEdge; }
        }

        // ********************************************************************************************************
        //      GUID
        // ********************************************************************************************************

        public override Guid ComponentGuid
        {
            // Saved Grasshopper files identify the component by this fixed value; changing it
            // breaks the link to existing definitions.
            get { return new Guid("2e16f77b-4c28-4e4e-9f3d-471229f829a7"); }
        }
    }
}
