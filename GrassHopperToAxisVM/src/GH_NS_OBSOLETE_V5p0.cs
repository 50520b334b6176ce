/*
 * Grasshopper component that pairs an AxisVM point with a XYZXXYYZZ stiffness value and outputs
 * them as one nodal support object. Both inputs use item access, so when lists are connected,
 * Grasshopper runs SolveInstance once for each matched pair.
 */
using System;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;

using static GrassHopperToAxisVM.Structs;

namespace GrassHopperToAxisVM
{
    public class GH_NS_OBSOLETE_V5p0 : GH_Component
    {
        public GH_NS_OBSOLETE_V5p0()
          : base("AXISVM Nodal Support_V5p0", "AxNS",
              "Component for Nodal Supports",
              "AXISVM", "Elements")
        {
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddParameter(new AxisPointParameter_OBSOLETE_V5p0(), "AxPoint", "AxP", "The AxisPoint which will be supported", GH_ParamAccess.item);
            pManager.AddParameter(new XYZXXYYZZParameter(), "Stiffnesses", "S", "Stiffnesses of the nodal support", GH_ParamAccess.item);
            // A required input makes Grasshopper skip the solve while it has no data, so the reads
            // below normally succeed.
            pManager[1].Optional = false;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxisNodalSupportParameter_OBSOLETE_V5p0(), "AXISVM Nodal Support", "AxNS", "Nodal Supports for AXISVM", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            AxisPoint_OBSOLETE_V5p0 axPoint = new AxisPoint_OBSOLETE_V5p0();
            XYZXXYYZZ stiffness = new XYZXXYYZZ();

            // The reads ignore their result; if a read fails, the default object built above is
            // kept.
            if (!DA.GetData(0, ref axPoint))
            {
            }
            if (!DA.GetData(1, ref stiffness))
            {
            }
            // The point and stiffness are taken from each wrapper's Value and passed to the
            // support as read.
            AxisNodalSupport_OBSOLETE_V5p0 nodalSupport_OBSOLETE_V5p0 = new AxisNodalSupport_OBSOLETE_V5p0(axPoint.Value,
                                                                        stiffness.Value
                                                                       );
            DA.SetData(0, nodalSupport_OBSOLETE_V5p0);
        }

        /// <summary>
        /// This GUID identifies the component in saved definitions and must stay fixed.
        /// </summary>
        public override Guid ComponentGuid => new Guid("3578d871-9ec7-4042-9c13-6fef603bb888");
        public override GH_Exposure Exposure => GH_Exposure.hidden;
        protected override System.Drawing.Bitmap Icon => Properties.Resource1.ic_FixedSupport;
    }
}
