/*
 * Grasshopper component that turns a target mesh or domain, a coordinate system, a global
 * position, force and moment vectors and a reference index into a domain concentrated load object.
 * SolveInstance aborts when neither target input is wired, reads the remaining inputs into preset
 * locals, adds an error when every force and moment component is zero, and then builds and outputs
 * the load. The coordinate-system input gets a value-list entry in the context menu, and the
 * component is hidden from the ribbon.
 */
using System;

using Grasshopper.Kernel;
using Rhino.Geometry;

using AxisVM;
using static GrassHopperToAxisVM.Structs;

namespace GrassHopperToAxisVM
{
    public class GH_DCL_OBSOLETE_V5p0 : GH_Component
    {
        /// <summary>
        /// The category and subcategory arguments place the component under AXISVM, Loads.
        /// </summary>
        public GH_DCL_OBSOLETE_V5p0()
            : base("AXISVM Domain Concentrated Load_V5p0",
            "AxDCL",
            "Component to define Domain Concentrated Load",
            "AXISVM",
            "Loads")
        {
        }      

        /// <summary>
        /// Indices 0 to 6 are read by number in SolveInstance and the menu targets index 2, so the
        /// order here must stay in step with both.
        /// </summary>
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddParameter(new AxisMeshParameter_OBSOLETE_V5p0(), "AxMesh", "AxM_D", "AXISVM meshes as domains to apply the load on (load position must lie inside these domains)", GH_ParamAccess.item);
            pManager[0].Optional = true;

            pManager.AddParameter(new AxisDomainParameter(), "AxDomain", "AxD", "AXISVM Domain to apply the load on (load position must lie inside this domain)", GH_ParamAccess.item);
            pManager[1].Optional = true;

            pManager.AddParameter(new ENUM_SystemParameter(), "CSys", "CSys", "Load coordinate system (global, local or reference)", GH_ParamAccess.item);
            pManager[2].Optional = false;

            pManager.AddPointParameter("Position", "P", "Global load position, acting point of the concentrated load", GH_ParamAccess.item);
            pManager[3].Optional = false;

            pManager.AddParameter(new XYZParameter(), "Forces", "F", "Force components in the X, Y and Z directions [kN]. If load is applied in reference direction, the Fx value is considered as force magnitude.", GH_ParamAccess.item);
            pManager[4].Optional = true; 

            pManager.AddParameter(new XYZParameter(), "Moments", "M", "moment components about the X, Y and Z axes [kNm]. If load is applied in reference direction, the Mx value is considered as moment magnitude.", GH_ParamAccess.item);
            pManager[5].Optional = true;

            // With a default of 0 this input always has a value, so SolveInstance reads 0 when
            // nothing is wired.
            pManager.AddIntegerParameter("ReferenceID", "RefID", "If set to 0, load components are in global directions, otherwise the load direction is set by the selected reference. Indeces start from 1. Reference must be created in AXISVM.", GH_ParamAccess.item, 0);
            pManager[6].Optional = true;
        }

        
        

        public override void AppendAdditionalMenuItems(System.Windows.Forms.ToolStripDropDown menu)
        {
            // Index 2 is the CSys input, which the value list is meant to feed.
            Converter.AddItem(2, new GH_ENUM_System_ValueList(), menu, "Coordinate systems", "coordinate systems (global, local)");
            base.AppendAdditionalMenuItems(menu);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxDomainConcentratedLoadParameter_OBSOLETE_V5p0(), "AXISVM Domain Concentrated Load", "AxDCL", "AXISVM Domain Concentrated Load", GH_ParamAccess.item);   
        }

        
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            AxisMesh_OBSOLETE_V5p0 axMesh = new AxisMesh_OBSOLETE_V5p0();
            AxisDomain_OBSOLETE_V5p0 axDomain = new AxisDomain_OBSOLETE_V5p0();
            // When input 4 or 5 is empty, its vector keeps the preset of a new XYZ, which the zero
            // test below then inspects.
            XYZ forces = new XYZ();
            XYZ moments = new XYZ();
            Point3d position = new Point3d();
            int refID = 0;
            ENUM_System cSys = new ENUM_System();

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

            if (!DA.GetData(2, ref cSys)) { }

            if (!DA.GetData(3, ref position)) { }

            if (!DA.GetData(4, ref forces)) { }
            if (!DA.GetData(5, ref moments)) { }

            // All six components must be exactly zero to raise the message; e.g. Fz = -10 with no
            // moments passes.
            if (forces.Value.x == 0 && forces.Value.y == 0 && forces.Value.z == 0 &&
                moments.Value.x == 0 && moments.Value.y == 0 && moments.Value.z == 0)
            { AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Forces and/or moments need to be defined.");
              DA.AbortComponentSolution();
            }

            if (!DA.GetData(6, ref refID)) { }


            // Mesh, domain, both vectors, position, reference index and coordinate system are
            // handed to the load as read, without conversion.
            AxDomainConcentratedLoad_OBSOLETE_V5p0 axDomainConLoad = new AxDomainConcentratedLoad_OBSOLETE_V5p0(axMesh.Value, axDomain.Value, forces.Value, moments.Value, position, refID, cSys.Value);
            
            DA.SetData(0, axDomainConLoad);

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
                return Properties.Resource1.ic_AxDomConcLoad;
            }
        }
      
        /// <summary>
        /// Gets the unique ID for this component. Do not change this ID after release.
        /// </summary>
        public override Guid ComponentGuid
        {
            get { return new Guid("ad0fc4e4-9711-42a3-bb49-517e77280b96"); }
        }
    }
}
