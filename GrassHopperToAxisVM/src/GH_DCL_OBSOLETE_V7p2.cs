/*
 * Grasshopper component that builds an AxDomainConcentratedLoad, a point force and/or moment
 * acting at a global position on an AXISVM mesh or domain. SolveInstance requires at least one of
 * AxMesh or AxDomain to be wired. It reads the coordinate system, position, force and moment
 * vectors and an optional reference, and raises errors when every load component is zero or when a
 * Reference is given without the Reference coordinate system. The values, with default-constructed
 * ones for unwired inputs, go to the load constructor and the single output. The context menu
 * offers a coordinate-system value list for input 2.
 */
using Grasshopper.Kernel;
using System;
using System.Drawing;
using Rhino.Geometry;
using GrassHopperToAxisVM.Properties;


namespace GrassHopperToAxisVM
{
    public class GH_DCL_OBSOLETE_V7p2 : GH_Component
    {
        public GH_DCL_OBSOLETE_V7p2() : base("AXISVM Domain Concentrated Load-V7p2", "AxDCL", "Component to define Domain Concentrated Load", "AXISVM", "2. Loads") { }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddParameter(new AxisMeshParameter(), "AxMesh", "AxM_D", "AXISVM meshes as domains to apply the load on (load position must lie inside these domains)", GH_ParamAccess.item); //OPTIONAL
            // AxMesh and AxDomain are each optional on their own; SolveInstance demands that at
            // least one of them is wired.
            pManager[0].Optional = true; 

            pManager.AddParameter(new AxisDomainParameter(), "AxDomain", "AxD", "AXISVM Domain to apply the load on (load position must lie inside this domain)", GH_ParamAccess.item); //OPTIONAL
            pManager[1].Optional = true; 

            pManager.AddParameter(new ENUM_SystemParameter(), "CSys", "CSys", "Load coordinate system (global, local or reference)", GH_ParamAccess.item);
            pManager[2].Optional = false;
            
            pManager.AddPointParameter("Position", "P", "Global load position, acting point of the concentrated load", GH_ParamAccess.item);
            pManager[3].Optional = false;

            pManager.AddParameter(new XYZParameter(), "Forces", "F", "Force components in the X, Y and Z directions [kN]. If load is applied in reference direction, the Fx value is considered as force magnitude.", GH_ParamAccess.item);
            pManager[4].Optional = true;

            pManager.AddParameter(new XYZParameter(), "Moments", "M", "moment components about the X, Y and Z axes [kNm]. If load is applied in reference direction, the Mx value is considered as moment magnitude.", GH_ParamAccess.item);
            pManager[5].Optional = true;

            pManager.AddParameter(new AxReferenceParameter(), "Reference", "Ref", "Reference or Reference Index. In case of zero value or no input, global coord. system is applied, else the load direction is set by the selected reference. Connect an AXISVM Reference component or create a reference inside AXISVM and refer to its ID. Indeces start from 1.", GH_ParamAccess.item);
            pManager[6].Optional = true;
        }

        public override void AppendAdditionalMenuItems(System.Windows.Forms.ToolStripDropDown menu)
        {
            // The value 2 is the position of the CSys input, which this coordinate-system value
            // list is paired with.
            Converter.AddItem(2, new GH_ENUM_System_ValueList(), menu, "Coordinate systems", "coordinate systems (global, local)");
            base.AppendAdditionalMenuItems(menu);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxDomainConcentratedLoadParameter(), "AXISVM Domain Concentrated Load", "AxDCL", "AXISVM Domain Concentrated Load", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // Every wrapper is default-constructed first, so an unwired optional input still
            // supplies a .Value to the load constructor.
            AxisMesh axMesh = new AxisMesh();
            AxisDomain axDomain = new AxisDomain();

            XYZ F = new XYZ();
            XYZ M = new XYZ();
            Point3d position = new Point3d();

            AxReference reference = new AxReference();
            ENUM_System cSys = new ENUM_System();
            

            if (!DA.GetData(0, ref axMesh)) { /*It's okay to not define an AxisMesh */ }
            if (!DA.GetData(1, ref axDomain)) { /*It's okay to not define an AxisDomain */ }
            // SourceCount tests wiring, not whether data arrived, so a wired input carrying no
            // data passes this check.
            if (Params.Input[0].SourceCount == 0 && Params.Input[1].SourceCount == 0)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "AxMesh or AxDomain requires an input.");
                // The solution is aborted and no load is built after this error.
                DA.AbortComponentSolution();
                return;
            }

            if (!DA.GetData(2, ref cSys)) { /*It's okay to not define a CSys */ }
            if (!DA.GetData(3, ref position)) { /*It's okay to not define a load position */ }
            // Forces or Moments - one shall be defined
            if (!DA.GetData(4, ref F)) { /*It's okay to not define a force */ }
            if (!DA.GetData(5, ref M)) { /*It's okay to not define a moment */ }
            // Exact zero comparison on all six components: F=(0,0,0) and M=(0,0,0), whether typed
            // in or left at their defaults, raise the error, while a single nonzero value such as
            // Fz=-5 passes.
            if (F.Value.x == 0 && F.Value.y == 0 && F.Value.z == 0 &&
                M.Value.x == 0 && M.Value.y == 0 && M.Value.z == 0)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Forces and/or moments need to be defined.");
                DA.AbortComponentSolution();
            }

            if (!DA.GetData(6, ref reference)) { /*It's okay to not define a reference */ }
            // This error needs three things: a coordinate system other than S_REFERENCE, a wired
            // Reference input, and a non-null reference value. The reference is still passed to
            // the load either way.
            if ((cSys.Value.t != AxisVM.ESystem.S_REFERENCE) && (Params.Input[6].SourceCount > 0) && (reference.Value != null))
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Set the CSys to Reference in order to consider the Reference input.");
            

            // When one of AxMesh or AxDomain is unwired, the Value of its default-constructed
            // wrapper is passed in its place.
            AxDomainConcentratedLoad axDomainConcentratedLoad = new AxDomainConcentratedLoad(axMesh.Value, axDomain.Value, F.Value, M.Value, position, reference.Value, cSys.Value);

            DA.SetData(0, axDomainConcentratedLoad);
        }

        public override GH_Exposure Exposure
        {
            get
            {
                return GH_Exposure.hidden;
            }
        }

        protected override Bitmap Icon
        {
            get
            {
                return Resource1.ic_AxDomConcLoad;
            }
        }

        public override Guid ComponentGuid
        {
            // This fixed GUID identifies the component type in saved definitions, so it must not
            // change.
            get { return new Guid("{74fc3115-4e28-49e8-8903-b635e4fe3461}"); }
        }

    }
}
