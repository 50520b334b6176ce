/*
 * Combines six numbers into one XYZXXYYZZ value for inputs that need a figure per degree of
 * freedom. Three are along the X, Y and Z axes and three are about them. Unconnected inputs count
 * as 0.
 */
using System;
using System.Drawing;

using Grasshopper.Kernel;
using Rhino.Geometry;

namespace GrassHopperToAxisVM
{
    public class GH_XYZXXYYZZ : GH_Component
    {
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // Indexes 0 to 5 run X, Y, Z, XX, YY, ZZ, and SolveInstance reads them by the same
            // indexes.
            pManager.AddNumberParameter("X", "X", "X (e.g. component in X direction)", GH_ParamAccess.item, 0);
            pManager[0].Optional = true;
            pManager.AddNumberParameter("Y", "Y", "Y (e.g. component in Y direction)", GH_ParamAccess.item, 0);
            pManager[1].Optional = true;
            pManager.AddNumberParameter("Z", "Z", "Z (e.g. component in Z direction)", GH_ParamAccess.item, 0);
            pManager[2].Optional = true;
            pManager.AddNumberParameter("XX", "XX", "XX (e.g. component about X axis)", GH_ParamAccess.item, 0);
            pManager[3].Optional = true;
            pManager.AddNumberParameter("YY", "YY", "YY (e.g. component about Y axis)", GH_ParamAccess.item, 0);
            pManager[4].Optional = true;
            pManager.AddNumberParameter("ZZ", "ZZ", "ZZ (e.g. component about Z axis)", GH_ParamAccess.item, 0);
            pManager[5].Optional = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new XYZXXYYZZParameter(), "AXISVM XYZ.XXYYZZ", "AxXYZ.XXYYZZ", "Six numbers are combined into a group. Such input is required e.g. as resistance or stiffness in each DOF, or forces and moments related to each axis.", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            double x = 0;
            double y = 0;
            double z = 0;
            double xx = 0;
            double yy = 0;
            double zz = 0;
            // Each read falls back to 0 when no value arrives. For example, only ZZ wired to 12
            // gives XYZXXYYZZ(0, 0, 0, 0, 0, 12).
            if (!DA.GetData(0, ref x)) { x = 0; }
            if (!DA.GetData(1, ref y)) { y = 0; }
            if (!DA.GetData(2, ref z)) { z = 0; }
            if (!DA.GetData(3, ref xx)) { xx = 0; }
            if (!DA.GetData(4, ref yy)) { yy = 0; }
            if (!DA.GetData(5, ref zz)) { zz = 0; }

            // The argument order must stay translations first, then rotations, to match the input
            // indexes.
            XYZXXYYZZ le = new XYZXXYYZZ(x, y, z, xx, yy, zz);
            DA.SetData(0, le);
        }


        /// <summary>
        /// This is the same seventh ribbon group as the three-number XYZ component.
        /// </summary>
        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.septenary; }
        }
        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Properties.Resource1.ii_AxXYZXXYYZZ;
            }
        }
        public GH_XYZXXYYZZ()
            : base("AXISVM XYZ.XXYYZZ", "AxXYZ.XXYYZZ", "This component is used whereever six numbers need to be combined into one group (e.g. resistance or stiffness in each DOF, or forces and moments related to each axis).", "AXISVM", " Inputs")
        {
        }

        public override Guid ComponentGuid
        {
            get { return new Guid("31a01012-7ff8-44d0-ad7d-0ec4a3b70193"); }
        }
    }
}
