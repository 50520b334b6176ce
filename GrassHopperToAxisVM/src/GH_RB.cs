using System;
using System.Drawing;

using Grasshopper.Kernel;
using Rhino.Geometry;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Turns one AxLine into a rigid element.
    /// </summary>
    public class GH_RB : GH_Component
    {
        /// <summary>
        /// Initializes a new instance of the GH_RB class.
        /// </summary>
        public GH_RB()
            : base("AXISVM Rigid Element", "AxRE",
            "Component to define AXISVM Rigid Elements",
            "AXISVM", "1. Elements")
        {
        }
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddParameter(new AxisLineParameter(), "AxLine", "AxL", "AxLine(s) that need to be changed to rigid elements. It is sufficient to use AxLines of type Simple Line.", GH_ParamAccess.item);
            pManager[0].Optional = false;
        }
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxRigidBodyParameter(), "AXISVM Rigid Element", "AxRE", "AXISVM Rigid Elements", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            AxisLine axLine = new AxisLine();
            // A failed read keeps the default AxisLine, so its Value is still passed to
            // AxRigidBody.
            if (!DA.GetData(0, ref axLine))
            {
            }

            AxRigidBody r = new AxRigidBody(axLine.Value);
            DA.SetData(0, r);
        }

        /// <summary>
        /// Provides an Icon for every component that will be visible in the User Interface.
        /// Icons need to be 24x24 pixels.
        /// </summary>
        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Properties.Resource1.ic_AxRigid;
            }
        }

        /// <summary>
        /// Gets the unique ID for this component. Do not change this ID after release.
        /// </summary>
        public override Guid ComponentGuid
        {
            get { return new Guid("3df24f72-3e09-4ee0-937a-5d85ce47313c"); }
        }

        public override GH_Exposure Exposure => GH_Exposure.quinary | GH_Exposure.obscure;
    }
}
