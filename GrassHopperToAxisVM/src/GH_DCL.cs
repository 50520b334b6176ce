/*
 * Builds a concentrated load acting at a global point on AXISVM meshes or domains and emits it as
 * one output item. Inputs are read by slot index in the order they are registered: mesh and domain
 * targets, coordinate system, position point, force and moment vectors, then an optional
 * reference. SolveInstance reports problems as warnings and keeps no stop flag. It does not check
 * the point against the target or range-check any value before passing everything to the load
 * constructor.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Grasshopper.Kernel;
using Rhino.Geometry;
using Grasshopper.Kernel.Types;
using static GrassHopperToAxisVM.Structs;
using Utils = GrassHopperToAxisVM;

namespace GrassHopperToAxisVM
{
    public class GH_DCL : GH_Component
    {
        public GH_DCL()
          : base("AXISVM Concentrated Domain/Surf. Load", "AxDSCL",
              "Component to define Domain/Surface Concentrated Load",
              "AXISVM", "2. Loads")
        {
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddParameter(new AxisMeshParameter(), "AxMesh", "AxM", "AXISVM meshes as domains or as surfaces to apply the load on (load position must lie inside these domains/surfaces)", GH_ParamAccess.item);
            pManager[0].Optional = true;
            pManager.AddParameter(new AxisDomainParameter(), "AxDomain", "AxD", "AXISVM Domain to apply the load on (load position must lie inside this domain)", GH_ParamAccess.item);
            pManager[1].Optional = true;

            // Unlike the line-load components, Reference is accepted here; the Reference input at
            // slot 6 is meant to be used with it.
            pManager.AddParameter(new ENUM_SystemParameter(), "CSys", "CSys", "Load coordinate system (global, local or reference)", GH_ParamAccess.item);
            pManager[2].Optional = false;
            pManager.AddPointParameter("Position", "P", "Global load position, acting point of the concentrated load",
                GH_ParamAccess.item);
            pManager[3].Optional = false;
            pManager.AddParameter(new XYZParameter(), "Forces", "F", "Force components in the X, Y and Z directions [kN]. If load is applied in reference direction, the Fx value is considered as force magnitude.", GH_ParamAccess.item);
            pManager[4].Optional = true;
            pManager.AddParameter(new XYZParameter(), "Moments", "M", "moment components about the X, Y and Z axes [kNm]. If load is applied in reference direction, the Mx value is considered as moment magnitude.", GH_ParamAccess.item);
            pManager[5].Optional = true;
            pManager.AddParameter(new AxReferenceParameter(), "Reference", "Ref", "Reference or Reference Index. In case of zero value or no input, global coord. system is applied, else the load direction is set by the selected reference. Connect an AXISVM Reference component or create a reference inside AXISVM and refer to its ID. Indeces start from 1.", GH_ParamAccess.item);
            pManager[6].Optional = true;
        }

        public override void AppendAdditionalMenuItems(ToolStripDropDown menu)
        {
            // Index 2 is the CSys slot registered above.
            Utils.Converter.AddItem(2, new GH_ENUM_System_ValueList(), menu, "Coordinate systems", "coordinate systems (global, local)");
            base.AppendAdditionalMenuItems(menu);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxDomainConcentratedLoadParameter(),
              "AXISVM Conc. Domain/Surf. Load",
              "AxDSCL",
              "AXISVM Domain/Surface Concentrated Load",
              GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            AxisMesh mesh = new AxisMesh();
            AxisDomain domain = new AxisDomain();
            XYZ f = new XYZ();
            XYZ m = new XYZ();
            Point3d pos = new Point3d();
            AxReference reference = new AxReference();
            ENUM_System csys = new ENUM_System();

            if (!DA.GetData(0, ref mesh)) { }
            if (!DA.GetData(1, ref domain)) { }
            // The check looks at wiring, not data, so a connected input that yields nothing is not
            // caught.
            if (Params.Input[0].SourceCount == 0 && Params.Input[1].SourceCount == 0)
                { AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "AxMesh or AxDomain requires an input."); DA.AbortComponentSolution(); }
            if (!DA.GetData(2, ref csys)) { }
            if (!DA.GetData(3, ref pos)) { }
            // No zero defaults are assigned when Forces or Moments are missing, so the test below
            // sees the freshly constructed XYZ values.
            if (!DA.GetData(4, ref f)) { }
            if (!DA.GetData(5, ref m)) { }
            // The warning is raised only when every force and moment component is zero at once.
            if ((f.Value.x == 0 && f.Value.y == 0 && f.Value.z == 0) && (m.Value.x == 0 && m.Value.y == 0 && m.Value.z == 0))
                { AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Forces and/or moments need to be defined."); DA.AbortComponentSolution(); }
            if (!DA.GetData(6, ref reference)) { }
            // Warns only when a reference is both wired and non-null while CSys is not Reference;
            // the reference is still passed on to the load unchanged.
            if (csys.Value.t != AxisVM.ESystem.S_REFERENCE && Params.Input[6].SourceCount > 0 && reference.Value != null)
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, $"Set the CSys to Reference in order to consider the Reference input.");

            AxDomainConcentratedLoad outt = new AxDomainConcentratedLoad(mesh.Value, domain.Value, f.Value, m.Value, pos, reference.Value, csys.Value);
            DA.SetData(0, outt);
        }

        /// <summary>
        /// Places the component in the fourth exposure group of its tab, after the tertiary
        /// line-load components.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.quarternary;
        protected override System.Drawing.Bitmap Icon => Properties.Resource1.ic_AxDomConcLoad;
        /// <summary>
        /// Must stay fixed, because saved Grasshopper definitions locate this component by its
        /// GUID.
        /// </summary>
        public override Guid ComponentGuid => new Guid("4a3b7f4f-1644-41f8-bc0d-1b058eec61dc");
    }
}
