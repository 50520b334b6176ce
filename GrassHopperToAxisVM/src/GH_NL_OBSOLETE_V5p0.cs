/*
 * Grasshopper component that reads an AxisVM point, an optional force triple, an optional moment
 * triple and an optional reference index, and outputs them as one nodal load object. A force or
 * moment input that is not connected is set to zero, so the non-zero check below sees both inputs.
 * The component is marked hidden, so it stays out of the toolbar but still loads in saved
 * definitions.
 */
using System;
using System.Linq;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;

using Rhino.Geometry;

using static GrassHopperToAxisVM.Structs;

namespace GrassHopperToAxisVM
{
    public class GH_NL_OBSOLETE_V5p0 : GH_Component
    {
        public GH_NL_OBSOLETE_V5p0()
          : base("AXISVM Nodal Load_V5p0", "AxNL",
              "Component to define AXISVM Nodal Loads",
              "AXISVM", "Loads")
        {
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddParameter(new AxisPointParameter(), "AxPoint", "AxP", "AXISVM points to apply the nodal load on.", GH_ParamAccess.item);
            // Forces and moments are each optional, so a load may carry only forces or only
            // moments; the all-zero check in SolveInstance covers the case where neither is given.
            pManager.AddParameter(new XYZParameter(), "Forces", "F", "Force components in x, y and z direction [kN]. If load is applied in reference direction, the Fx value is considered as force magnitude.", GH_ParamAccess.item); pManager[1].Optional = true;
            pManager.AddParameter(new XYZParameter(), "Moments", "M", "Moments about x, y and z axes [kNm]. If load is applied in reference direction, the Mx value is considered as moment magnitude.", GH_ParamAccess.item); pManager[2].Optional = true;
            pManager.AddIntegerParameter("ReferenceID", "RefID", "If set to 0, global coord. system is applied, else the load direction is set by the selected reference. Indeces start from 1. Reference must be created in AXISVM.", GH_ParamAccess.item);
            pManager[3].Optional = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxNodalLoadParameter_OBSOLETE_V5p0(), "AXISVM Nodal Loads", "AxNL", "AXISVM Nodal Load", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            AxisPoint_OBSOLETE_V5p0 axPoint = new AxisPoint_OBSOLETE_V5p0();
            XYZ force = new XYZ();
            XYZ moment = new XYZ();
            // Stays 0 when RefID is not connected, which the input description ties to the global
            // coordinate system.
            int reference = 0;

            if (!DA.GetData(0, ref axPoint))
            {
                DA.AbortComponentSolution();
            }

            // GetData returns false for an unconnected optional input, and the components are then
            // zeroed one by one so the check below sees zeros.
            if(!DA.GetData(1, ref force))
            {
                force.Value.x = 0.0;
                force.Value.y = 0.0;
                force.Value.z = 0.0;
            }
            if (!DA.GetData(2, ref moment))
            {
                moment.Value.x = 0.0;
                moment.Value.y = 0.0;
                moment.Value.z = 0.0;
            }
            // Compares exactly with 0.0, so only a fully zero input raises the message: F=(0,0,0)
            // with M unconnected does, while F=(0,0,1e-9) does not.
            if (force.Value.x == 0.0 && force.Value.y == 0.0 && force.Value.z == 0.0
                && moment.Value.x == 0.0 && moment.Value.y == 0.0 && moment.Value.z == 0.0)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "At least one force or moment component must be non-zero.");
            }

            if (!DA.GetData(3, ref reference))
            {
            }
            // The point, force and moment values and the reference index are passed on as read; no
            // unit conversion is done here.
            AxNodalLoad_OBSOLETE_V5p0 nodalLoad = new AxNodalLoad_OBSOLETE_V5p0(axPoint.Value, force.Value, moment.Value, reference);
            DA.SetData(0, nodalLoad);
        }

        /// <summary>
        /// Grasshopper identifies this component in saved files by this GUID, so changing it would
        /// break existing definitions.
        /// </summary>
        public override Guid ComponentGuid => new Guid("cc408d17-ff14-4172-af1d-84db3b0e3527");
        public override GH_Exposure Exposure => GH_Exposure.hidden;
        protected override System.Drawing.Bitmap Icon => Properties.Resource1.ic_AxLoadNodal;
    }
}
