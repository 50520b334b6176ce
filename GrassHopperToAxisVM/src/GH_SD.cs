/*
 * Builds an AXISVM support-displacement load for a nodal support from a translation vector and a
 * rotation vector. SolveInstance takes the nodal support as a required input. It treats a missing
 * displacement or rotation as all zeros and reports an error when all six components are zero. It
 * then wraps the three values in an AxSupportDisplacement as the single output.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using AxisVM;
using Grasshopper.Kernel;
using Grasshopper.GUI;
using Grasshopper.GUI.Canvas;
using Grasshopper.Kernel.Special;
using GH_IO.Serialization;
using Rhino.Geometry;
using Rhino.Geometry.Intersect;
using Grasshopper.Kernel.Types;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Grasshopper component that produces one support-displacement load per solution.
    /// </summary>
    public class GH_SD : GH_Component
    {
        public GH_SD() : base("AXISVM Support Displacement", "AxSD",
            "Component to define Support Displacements on nodal supports", "AXISVM", "2. Loads")
        {
        }

        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddParameter(new AxisNodalSupportParameter(), "AxNodalSupport", "AxNS",
                "AXISVM nodal supports to apply the support displacement load on.",
                GH_ParamAccess.item);
            pManager[0].Optional = false;
            // Displacements are given in metres and rotations in radians, each as an x, y, z
            // triple.
            pManager.AddParameter(new XYZParameter(), "SupportDisplacements", "SD",
                "Support displacements [m] in x, y and z direction.", GH_ParamAccess.item);
            pManager[1].Optional = true;
            pManager.AddParameter(new XYZParameter(), "SupportRotations", "SR",
                "Support rotations [rad] about x, y and z axes.", GH_ParamAccess.item);
            pManager[2].Optional = true;
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxSupportDisplacementParameter(), "AXISVM Support Displacement", "AxSD",
                "AXISVM Support Displacement", GH_ParamAccess.item);
        }


        protected override void SolveInstance(IGH_DataAccess DA)
        {
            AxisNodalSupport nodalSupport = new AxisNodalSupport();
            XYZ suppDisp = new XYZ();
            XYZ suppRot = new XYZ();

            // Without a nodal support the solution is aborted.
            if (!DA.GetData(0, ref nodalSupport))
            {
                DA.AbortComponentSolution();
            }

            // An unwired or empty input counts as no displacement, with all three components set
            // to 0.0. The same applies to the rotations below.
            if (!DA.GetData(1, ref suppDisp))
            {
                suppDisp.Value.x = 0.0;
                suppDisp.Value.y = 0.0;
                suppDisp.Value.z = 0.0;
            }

            if (!DA.GetData(2, ref suppRot))
            {
                suppRot.Value.x = 0.0;
                suppRot.Value.y = 0.0;
                suppRot.Value.z = 0.0;
            }

            // All six values must not be zero at once. For example, SD = (0, 0, -0.01) with SR
            // unwired passes.
            if (suppDisp.Value.x == 0.0 && suppDisp.Value.y == 0.0 && suppDisp.Value.z == 0.0 &&
                suppRot.Value.x == 0.0 && suppRot.Value.y == 0.0 && suppRot.Value.z == 0.0)
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error,
                    "At least one support displacement or rotation must be non-zero.");


            // The constructor takes the support and the two triples as read above.
            AxSupportDisplacement axdfl = new AxSupportDisplacement(nodalSupport.Value, suppDisp.Value, suppRot.Value);
            DA.SetData(0, axdfl);
        }


        /// <summary>
        /// Places the component in the second group of its ribbon panel.
        /// </summary>
        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.secondary; }
        }

        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Properties.Resource1.ic_AxLoadSuppDisp;
            }
        }

        public override Guid ComponentGuid
        {
            get { return new Guid("15df2f9d-f104-4cd9-8d4e-f186fc73b8f7"); }
        }
    }
}
