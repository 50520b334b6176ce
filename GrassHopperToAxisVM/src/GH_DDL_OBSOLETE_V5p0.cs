/*
 * Grasshopper component that builds a distributed domain load with one intensity in one chosen
 * axis direction over a mesh or domain target. SolveInstance aborts when neither target input is
 * wired and adds an error when the reference coordinate system is chosen. It then passes the
 * coordinate system, surface or projected distribution type, axis, intensity and window-load flag
 * into the load object on its one output. Three enum inputs receive value-list entries in the
 * context menu, and the component is hidden from the ribbon.
 */
using System;

using Grasshopper.Kernel;
using Rhino.Geometry;

using AxisVM;
using static GrassHopperToAxisVM.Structs;

namespace GrassHopperToAxisVM
{
    public class GH_DDL_OBSOLETE_V5p0 : GH_Component
    {
        public GH_DDL_OBSOLETE_V5p0()
            : base("AXISVM Distributed Domain Load_V5p0",
            "AxDDL",
            "Component to define Distributed Domain Loads (constant intensity in a selected direction over the whole domain)",
            "AXISVM",
            "Loads")
        {
        }

        /// <summary>
        /// Indices 0 to 6 are read by number in SolveInstance and the menu targets 2, 3 and 4, so
        /// the registration order must not change independently.
        /// </summary>
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddParameter(new AxisMeshParameter_OBSOLETE_V5p0(), "AxMesh", "AxM_D", "AXISVM meshes as domains to apply the load on.", GH_ParamAccess.item);
            pManager[0].Optional = true;

            pManager.AddParameter(new AxisDomainParameter_OBSOLETE_V5p0(), "AxDomain", "AxD", "AXISVM Domains to apply the load on.", GH_ParamAccess.item);
            pManager[1].Optional = true;

            pManager.AddParameter(new ENUM_SystemParameter(), "CSys", "CSys", "Select the coordinate system in which the load will be defined and applied (global / local)", GH_ParamAccess.item);
            pManager[2].Optional = false;

            pManager.AddParameter(new ENUM_SurfaceDomainDistributionTypeParameter(), "DistrType", "DT", "Type of distributed load (surface / projected).", GH_ParamAccess.item);
            pManager[3].Optional = false;

            pManager.AddParameter(new ENUM_AxisParameter(), "Direction", "Dir", "Load direction (X,Y or Z).", GH_ParamAccess.item);
            pManager[4].Optional = false;

            // This input is required and has no default, so Grasshopper does not run SolveInstance
            // until it has a value.
            pManager.AddNumberParameter("Intensity", "Int", "Load intensity in the selected direction [kN/m^2].", GH_ParamAccess.item);
            pManager[5].Optional = false;

            // The default of false gives the input a value even when unwired.
            pManager.AddBooleanParameter("WindowLoad", "WL", "Window load. (If true: load falling on an opening is distributed along the edges.)", GH_ParamAccess.item, false);
            pManager[6].Optional = false;
        }
        
        public override void AppendAdditionalMenuItems(System.Windows.Forms.ToolStripDropDown menu)
        {
            // The first arguments 2, 3 and 4 are the CSys, DistrType and Direction input indices.
            Converter.AddItem(2, new GH_ENUM_System_ValueList(), menu, "Coordinate systems", "coordinate systems (global, local...)");
            Converter.AddItem(3, new GH_ENUM_SurfaceDomainDistributionType_ValueList(), menu, "Distribution types", "types of distributed load (surface / projected).");
            Converter.AddItem(4, new GH_ENUM_Axis_ValueList(), menu, "Directions", "directions (X,Y...)");
            base.AppendAdditionalMenuItems(menu);
        }


        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxDistributedDomainLoadParameter_OBSOLETE_V5p0(), "AXISVM Distributed Domain Load", "AxDDL", "AXISVM Distributed Domain Load", GH_ParamAccess.item);   
        }

        
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // Preset wrappers stand in for unwired inputs, so the load receives whatever Value a
            // new wrapper holds.
            AxisMesh_OBSOLETE_V5p0 axMesh = new AxisMesh_OBSOLETE_V5p0();
            AxisDomain_OBSOLETE_V5p0 axDomain = new AxisDomain_OBSOLETE_V5p0();
            ENUM_System cSys = new ENUM_System();
            ENUM_SurfaceDomainDistributionType distributionType = new ENUM_SurfaceDomainDistributionType();
            ENUM_Axis axis = new ENUM_Axis();
            double intensity = 0;
            bool windowLoad = false;

            if (!DA.GetData(0, ref axMesh)) { }

            if (!DA.GetData(1, ref axDomain)) { }

            // Only wiring is tested: at least one of the mesh and domain inputs must have a
            // source.
            if (Params.Input[0].SourceCount == 0 && Params.Input[1].SourceCount == 0)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "AxMesh or AxDomain requires an input.");
                DA.AbortComponentSolution();
                return;
            }

            
       
            // Global and local pass; reference only adds the error message, and the value is still
            // handed on below.
            if (!DA.GetData(2, ref cSys)) { 
            }
            else if (cSys.Value.t == AxisVM.ESystem.S_REFERENCE)
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "This CSys is not valid for this component. Select Global or Local.");

            if (!DA.GetData(3, ref distributionType)) { }

            if (!DA.GetData(4, ref axis)) { }

            // Intensity is passed on without range checks, so 0 or a negative value reaches the
            // load unchanged.
            if (!DA.GetData(5, ref intensity)) {} 

            if (!DA.GetData(6, ref windowLoad)) { } 

            
            // All inputs go to the load as read, with no conversion or defaults beyond the presets
            // above.
            AxDistributedDomainLoad_OBSOLETE_V5p0 axDomainLoad = new AxDistributedDomainLoad_OBSOLETE_V5p0(axMesh.Value, axDomain.Value, cSys.Value, distributionType.Value, axis.Value, intensity, windowLoad);

            DA.SetData(0, axDomainLoad);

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
                return Properties.Resource1.ic_AxLoadDistDomain;
            }
        }
      
        /// <summary>
        /// Gets the unique ID for this component. Do not change this ID after release.
        /// </summary>
        public override Guid ComponentGuid
        {
            get { return new Guid("e4428667-c392-47ca-961e-9e84787d95de"); }
        }
    }
}
