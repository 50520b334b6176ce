/*
 * Builds an AxDomainThickness value that describes how a domain's thickness varies: not at all, in
 * one direction, or in two directions. The type input decides how many reference points are
 * required. One-way and two-way need Point1 and Point2, and two-way also needs Point3. Every
 * missing required point raises its own error before the solve stops, so the user sees all of them
 * at once. Points that the chosen type does not need default to the world origin and are still
 * passed to the result.
 */
using System;
using System.Drawing;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Grasshopper.Kernel.Parameters;
using Rhino.Geometry;

namespace GrassHopperToAxisVM
{
    public class GH_DomainThickness : GH_Component
    {
        /// <summary>
        /// Initializes a new instance of the GH_DomainThickness class.
        /// </summary>
        public GH_DomainThickness()
          : base("AXISVM Domain Variable Thickness", "AxDVT",
              "Component for defining variable thickness setting for domains",
              "AXISVM", "1. Elements")
        {
        }
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddParameter(new ENUM_DomainVariableThicknessTypeParameter(), "VarThickType", "VTT", "Type of variable thickness: none, one-directional, bi-directional", GH_ParamAccess.item);
            pManager.AddPointParameter("Point1", "P1", "First reference point for domain thickness. Required if thickness is changing in one or two directions.", GH_ParamAccess.item);
            pManager.AddPointParameter("Point2", "P2", "Second reference point for domain thickness. Required if thickness is changing in one or two directions.", GH_ParamAccess.item);
            pManager.AddPointParameter("Point3", "P3", "Third reference point for domain thickness. Required if thickness is changing in two directions.", GH_ParamAccess.item);
            pManager.AddParameter(new XYZParameter(), "Thicknesses", "T", "Thicknesses [m] as AxXYZ parameter for Domains", GH_ParamAccess.item);

            pManager[0].Optional = false;
            pManager[1].Optional = true;
            pManager[2].Optional = true;
            pManager[3].Optional = true;
            pManager[4].Optional = false;
        }

        public override void AppendAdditionalMenuItems(System.Windows.Forms.ToolStripDropDown menu)
        {
            // Index 0 is the position of the VarThickType input registered above, so reordering
            // the inputs means updating it.
            Converter.AddItem(0, new GH_ENUM_DomainVariableThicknessType_ValueList(), menu, "Variable thickness types", "variable thickness types");

            base.AppendAdditionalMenuItems(menu);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxDomainThicknessParameter(), "AXISVM Domain Variable Thickness", "AxDVT", "Variable thickness settings for AXISVM Domains", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            XYZ thicknesses = new XYZ();
            Point3d point1 = new Point3d();
            Point3d point2 = new Point3d();
            Point3d point3 = new Point3d();
            var thicknessType = new ENUM_DomainVariableThicknessType();

            bool isError = false;

            // If the type cannot be read, a default-constructed type is used, and the point
            // requirements below are judged against it.
            if (!DA.GetData(0, ref thicknessType)) { thicknessType = new ENUM_DomainVariableThicknessType(); }
            // GetData is evaluated first, so point1 is filled whenever it is wired. The error is
            // raised only when the point is missing and the type is one-way or two-way.
            if (!DA.GetData(1, ref point1) && (thicknessType.Value.t == AxisVM.EDomainVariableThicknessType.DVTT_OneWay || thicknessType.Value.t == AxisVM.EDomainVariableThicknessType.DVTT_TwoWay)) { AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Point 1 input is required for this thickness type."); isError = true; }
            if (!DA.GetData(2, ref point2) && (thicknessType.Value.t == AxisVM.EDomainVariableThicknessType.DVTT_OneWay || thicknessType.Value.t == AxisVM.EDomainVariableThicknessType.DVTT_TwoWay)) { AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Point 2 input is required for this thickness type."); isError = true; }
            // Point3 is required only for the two-way type. A one-way domain ignores a missing
            // Point3 and keeps (0,0,0).
            if (!DA.GetData(3, ref point3) && thicknessType.Value.t == AxisVM.EDomainVariableThicknessType.DVTT_TwoWay) { AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Point 3 input is required for this thickness type."); isError = true; }

            // The Thicknesses input is not checked here. If it is not read, the default XYZ's
            // value is passed on.
            if (!DA.GetData(4, ref thicknesses)) { }

            // The return is deferred until all three checks have run, so a two-way type with no
            // points reports three errors instead of one.
            if (isError) return;

            var result = new AxDomainThickness(thicknesses.Value, point1, point2, point3, thicknessType.Value);

            DA.SetData(0, result);
        }

        public override GH_Exposure Exposure
        {
            // Obscure hides the component from the ribbon, leaving it reachable by search, within
            // the secondary group.
            get { return GH_Exposure.secondary | GH_Exposure.obscure; }
        }

        protected override Bitmap Icon
        {
            get
            {
                return Properties.Resource1.ic_AxDomainVarTh;
            }
        }
        public override Guid ComponentGuid
        {
            // This GUID ties saved definitions to this component and must stay fixed.
            get { return new Guid("c21b5d54-6b62-493a-92dc-68beb8f25441"); }
        }
    }
}
