/*
 * Defines an AXISVM edge hinge between a rib line and a domain edge, or between two domains that
 * share an edge. SolveInstance reads the line, the domain, the stiffness set and an optional
 * resistance set, then combines them into one AxEdgeConnection. Resistances are only used in
 * nonlinear analyses.
 */
using System;
using System.Drawing;
using AxisVM;
using System.Windows.Forms;

using Grasshopper.GUI;
using Grasshopper.GUI.Canvas;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Attributes;
using Grasshopper.Kernel.Special;
using Grasshopper.Kernel.Types;

using Rhino;
using Rhino.Geometry;
using Rhino.Collections;
using Rhino.DocObjects;
using Grasshopper;
using GrassHopperToAxisVM.Properties;

namespace GrassHopperToAxisVM
{
    public class GH_EC : GH_Component
    {
        public GH_EC() : base("AXISVM Edge Hinge", "AxEH", "Defining Edge Hinge (Edge Connection) between ribs and domains or between domain edges", "AXISVM", "1. Elements") { }
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddParameter(new AxisLineParameter(), "AxLine", "AxL", "AXISVM lines, only rib elements are accepted that lie at the edge of the domain referred by the second input.", GH_ParamAccess.item);
            pManager.AddParameter(new AxisDomainParameter(), "AxDomain", "AxD", "AXISVM domain(s) that should have an edge hinge. Edge hinge may be created between a domain and a rib at the domain edge, or between two domains that have a common edge.", GH_ParamAccess.item);
            // Stiffness uses per-metre units because the hinge acts along a whole edge: kN/m/m for
            // translation and kNm/rad/m for rotation.
            pManager.AddParameter(new XYZXXYYZZParameter(), "Stiffnesses", "S", "Stiffnesses of the edge connection. Translational in X, Y, Z [kN/m/m] and rotational about X, Y, Z [kNm/rad/m].", GH_ParamAccess.item);
            pManager.AddParameter(new XYZXXYYZZParameter(), "Resistances", "R", "Resistance in each direction (Fx,y,z [kN/m] and Mx,y,z [kNm/m]). Considered only in nonlinear analyses.", GH_ParamAccess.item);
            pManager[0].Optional = false;
            pManager[1].Optional = false;
            pManager[2].Optional = false;
            // Resistances are the only optional input; when nothing is connected, the constructor
            // receives the value of a freshly created XYZXXYYZZ.
            pManager[3].Optional = true;

        }
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxEdgeConnectionParameter(), "AXISVM Edge Hinge", "AxEH", "AXISVM Edge Hinge (Edge Connection)", GH_ParamAccess.item);
        }
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // Each holder starts as a new default object, so a read that finds no data still
            // leaves a value to pass on.
            AxisLine AxLine = new AxisLine();
            AxisDomain AxDomain = new AxisDomain();
            XYZXXYYZZ Stiffnesses = new XYZXXYYZZ();
            XYZXXYYZZ Resistances = new XYZXXYYZZ();

            if (!DA.GetData(0, ref AxLine)) { }
            if (!DA.GetData(1, ref AxDomain)) { }
            if (!DA.GetData(2, ref Stiffnesses)) { }

            if (!DA.GetData(3, ref Resistances)) { }

            // Passes the unwrapped values of all four inputs in the order the constructor expects:
            // line, domain, stiffnesses, resistances.
            AxEdgeConnection myEH = new AxEdgeConnection(AxLine.Value, AxDomain.Value, Stiffnesses.Value, Resistances.Value);


            DA.SetData(0, myEH);

        }
        /// <summary>
        /// Fifth toolbar section, with the obscure flag also set.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.quinary | GH_Exposure.obscure;
        protected override System.Drawing.Bitmap Icon => Resource1.ic_AxEdgeHinge;
        public override Guid ComponentGuid => new Guid("6bac0d97-d8f9-453e-bb86-ae61b8af88b7");
    }
}
