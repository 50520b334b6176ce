using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Rhino.Geometry;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Axis Point module (node).
    /// </summary>
    public class GH_AxPoint_OBSOLETE_V5p0 : GH_Component
    {
        /// <summary>
        /// Constructor for the class.
        /// </summary>
        public GH_AxPoint_OBSOLETE_V5p0() : base("AXISVM Point_V5p0", "AxP", "Component for transforming points to AXISVM points (nodes)", "AXISVM", "Elements") { }

        /// <summary>
        /// Input parameter registration method.
        /// </summary>
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // The whole list is read at once, so every point ends up in a single output item
            // rather than one item per point.
            pManager.AddPointParameter("Points", "P", "Points to convert to AXISVM Points", GH_ParamAccess.list);
        }

        /// <summary>
        /// Output parameter registration method.
        /// </summary>
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxisPointParameter_OBSOLETE_V5p0(), "AXISVM Point", "AxP",
                "Points (nodes) that can be transferred to AXISVM.",
                GH_ParamAccess.item);
        }

        /// <summary>
        /// This is the method that actually does the work.
        /// </summary>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            List<Point3d> points = new List<Point3d>();
            AxisPoint_OBSOLETE_V5p0 axisPoint = new AxisPoint_OBSOLETE_V5p0();

            // An unconnected input leaves the list empty, and an AXISVM point with no coordinates
            // is still emitted.
            DA.GetDataList(0, points);

            axisPoint.Value.point = points;

            // A fresh wrapper is built from the list rather than passing axisPoint itself.
            DA.SetData(0, new AxisPoint_OBSOLETE_V5p0(axisPoint.Value.point));
        }

        /// <summary>
        /// Hidden exposure keeps the component off the toolbar while existing definitions that use
        /// it still load.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override System.Drawing.Bitmap Icon => Properties.Resource1.ic_AxPoint;

        /// <summary>
        /// Unique component ID.
        /// </summary>
        public override Guid ComponentGuid
        {
            // Saved definitions find this component by this ID, so it must never change.
            get { return new Guid("2552884a-217c-4731-9c8c-7c058132d574"); }
        }
    }
}
