/*
 * Builds an AxisVM edge hinge from line, domain, stiffness and resistance inputs and outputs it.
 * The hinge joins a rib and a domain, or two domains that share an edge. SolveInstance reads the
 * four inputs by index and passes their values to AxEdgeConnection_OBSOLETE_V5p0 with no further
 * checks.
 */
using System;
using Grasshopper.Kernel;
using GH_IO.Serialization;
using static GrassHopperToAxisVM.Structs;
using System.Drawing;

namespace GrassHopperToAxisVM
{
    public class GH_EC_OBSOLETE_V5p0 : GH_Component
    {
        public GH_EC_OBSOLETE_V5p0()
          : base("AXISVM Edge Hinge_V5p0", "AxEH",
              "Defining Edge Hinge (Edge Connection) between ribs and domains or between domain edges",
              "AXISVM", "Elements")
        {
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // All four inputs are registered first and have their Optional flags set afterwards in
            // one block, so indices 0 to 3 follow this order.
            pManager.AddParameter(new AxisLineParameter_OBSOLETE_V5p0(), "AxLine", "AxL", "AXISVM lines, only rib elements are accepted that lie at the edge of the domain referred by the second input.", GH_ParamAccess.item);
            pManager.AddParameter(new AxisDomainParameter_OBSOLETE_V5p0(), "AxDomain", "AxD", "AXISVM domain(s) that should have an edge hinge. Edge hinge may be created between a domain and a rib at the domain edge, or between two domains that have a common edge.", GH_ParamAccess.item);

            // Stiffness has six components, three translational and three rotational, all per
            // metre of edge; resistances use the same layout.
            pManager.AddParameter(new XYZXXYYZZParameter(), "Stiffnesses", "S", "Stiffnesses of the edge connection. Translational in X, Y, Z [kN/m/m] and rotational about X, Y, Z [kNm/rad/m].", GH_ParamAccess.item);
            pManager.AddParameter(new XYZXXYYZZParameter(), "Resistances", "R", "Resistance in each direction (Fx,y,z [kN/m] and Mx,y,z [kNm/m]). Considered only in nonlinear analyses.", GH_ParamAccess.item);

            pManager[0].Optional = false;
            pManager[1].Optional = false;
            pManager[2].Optional = false;
            // Only Resistances is optional; when it is unwired, resistance keeps its
            // default-constructed value.
            pManager[3].Optional = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxEdgeConnectionParameter_OBSOLETE_V5p0(), "AXISVM Edge Hinge", "AxEH", "AXISVM Edge Hinge (Edge Connection)", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            var axLine = new AxisLine_OBSOLETE_V5p0();
            var axDomain = new AxisDomain_OBSOLETE_V5p0();
            var stiffness = new XYZXXYYZZ();
            var resistance = new XYZXXYYZZ();

            // The results of these reads are ignored, so any input without data keeps the default
            // instance created above.
            if (!DA.GetData<AxisLine_OBSOLETE_V5p0>(0, ref axLine)) { }
            if (!DA.GetData<AxisDomain_OBSOLETE_V5p0>(1, ref axDomain)) { }

            if (!DA.GetData<XYZXXYYZZ>(2, ref stiffness)) { }
            if (!DA.GetData<XYZXXYYZZ>(3, ref resistance)) { }

            // The four values are passed in input order: line, domain, stiffness, resistance.
            var axhinge = new AxEdgeConnection_OBSOLETE_V5p0(axLine.Value, axDomain.Value, stiffness.Value, resistance.Value);

            DA.SetData(0, axhinge);
        }

        public override GH_Exposure Exposure => GH_Exposure.hidden;
        protected override System.Drawing.Bitmap Icon => Properties.Resource1.ic_AxEdgeHinge;
        /// <summary>
        /// Saved definitions find the component by this Guid, so it must stay unchanged.
        /// </summary>
        public override Guid ComponentGuid => new Guid("7da21d87-5f8e-490f-a673-ea758165da51");
    }
}
