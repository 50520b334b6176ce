/*
 * Combines three numbers into one XYZ value for inputs that expect a triple, such as stiffness per
 * axis. Each input defaults to 0, so any unconnected input contributes zero.
 */
using System;
using System.Drawing;

using Grasshopper.Kernel;
using Rhino.Geometry;

namespace GrassHopperToAxisVM
{
    public class GH_XYZ : GH_Component
    {
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddNumberParameter("X", "X", "X (e.g. component in X direction)", GH_ParamAccess.item, 0);
            pManager[0].Optional = true;
            pManager.AddNumberParameter("Y", "Y", "Y (e.g. component in Y direction)", GH_ParamAccess.item, 0);
            pManager[1].Optional = true;
            pManager.AddNumberParameter("Z", "Z", "Z (e.g. component in Z direction)", GH_ParamAccess.item, 0);
            pManager[2].Optional = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new XYZParameter(), "AXISVM XYZ", "AxXYZ", "Three numbers are combined into a group. Such input is required e.g. as resistance or stiffness in X,Y,Z direction, or variable thickness and eccentricity values at the reference points)", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            double x = 0;
            double y = 0;
            double z = 0;
            // If GetData still yields nothing, the value falls back to 0. For example, X wired to
            // 2.5 with Y and Z unconnected outputs XYZ(2.5, 0, 0).
            if (!DA.GetData(0, ref x)) { x = 0; }
            if (!DA.GetData(1, ref y)) { y = 0; }
            if (!DA.GetData(2, ref z)) { z = 0; }

            // The argument order X, Y, Z matches input indexes 0, 1 and 2.
            XYZ xyz = new XYZ(x, y, z);
            DA.SetData(0, xyz);
        }

        /// <summary>
        /// Septenary places the component in the seventh group of its ribbon panel.
        /// </summary>
        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.septenary; }
        }
        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Properties.Resource1.ii_AxXYZ;
            }
        }
        public GH_XYZ()
            : base("AXISVM XYZ", "AxXYZ", "This component is used whereever three numbers need to be combined into one group (e.g. resistance or stiffness in X,Y,Z direction, or variable thickness and eccentricity values at the reference points).", "AXISVM", " Inputs")
        {
        }

        public override Guid ComponentGuid
        {
            get { return new Guid("70566d75-3c74-4da3-877b-de4a8fc28e2b"); }
        }
    }
}
