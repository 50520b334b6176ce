/*
 * Builds one beam end release for the AXISVM export from a release type and, for semi-rigid
 * releases, a spring characteristic. Grasshopper registers the two inputs and the single output.
 * The context menu offers a value list of release types for the first input. SolveInstance then
 * checks the type, checks whether the spring input fits that type, and wraps both into an
 * AxRelease for the output.
 */
using System;
using System.Drawing;

using Grasshopper.Kernel;
using Rhino.Geometry;
using System.Windows.Forms;

namespace GrassHopperToAxisVM
{
    public class GH_AxRelease : GH_Component
    {
        /// <summary>
        /// Initializes a new instance of the GH_AxRelease class.
        /// </summary>
        public GH_AxRelease()
            : base("AXISVM Beam End Release", "AxR",
            "AXISVM Beam End Release",
            "AXISVM", "1. Elements")
        {
        }


        // Register Inputs ------------------------------ 
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // Index 0 is the required type and index 1 the optional function. SolveInstance reads
            // both by position, so inserting inputs before either would shift those reads.
            pManager.AddParameter(new ENUM_ReleaseTypeParameter(), "ReleaseType", "RT", "Release type (rigid / hinged /semi-rigid)", GH_ParamAccess.item);
            pManager[0].Optional = false;
            pManager.AddParameter(new AxSpringCharacteristicsParameter(), "Function", "F", "Spring characteristic or its function index. Required only for 7DOF beams with semi-rigid release type (spring param.).", GH_ParamAccess.item);
            pManager[1].Optional = true;
        }

        public override void AppendAdditionalMenuItems(ToolStripDropDown menu)
        {
            // The leading 0 is the index of the ReleaseType input registered above, paired here
            // with a value list of release types.
            Converter.AddItem(0, new GH_ENUM_ReleaseType_ValueList(), menu, "Release types", "release types");
            base.AppendAdditionalMenuItems(menu);
        }

        // Register Outputs ------------------------------ 
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxReleaseParameter(), "AXISVM Beam End Release", "AxR", "AXISVM Beam End Release", GH_ParamAccess.item);
        }

        // Solve Instance -------------------
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            ENUM_ReleaseType rel = new ENUM_ReleaseType();
            AxSpringCharacteristics func = new AxSpringCharacteristics();

            if (!DA.GetData(0, ref rel))
            {
            }
            // Only rigid, hinged and semi-rigid pass. Any other type ends the solve with an error
            // and no output, before the Function input is read.
            if (rel.Value.t == AxisVM.EReleaseType.ERT_RIGID || rel.Value.t == AxisVM.EReleaseType.ERT_HINGED || rel.Value.t == AxisVM.EReleaseType.ERT_SEMIRIGID) { }
            else
            {
                this.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Invalid release type. Select Rigid, Hinged or Semi-Rigid.");
                return;
            }

            // A missing Function is an error only for semi-rigid. For rigid or hinged, the Value
            // of the default-constructed characteristic is passed on as it is.
            if (!DA.GetData(1, ref func))
            {
                if (rel.Value.t == AxisVM.EReleaseType.ERT_SEMIRIGID)
                {
                    this.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Define the spring characteristic or its function index for the selected release type.");
                    return;
                }
            }
            else
            {
                // A Function given for rigid or hinged adds an error message, but solving
                // continues and the supplied value still goes into the release.
                if (rel.Value.t != AxisVM.EReleaseType.ERT_SEMIRIGID)
                    this.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Function input is not required for the current release type (only for semi-rigid).");
            }
            AxRelease res = new AxRelease(rel.Value, func.Value);

            DA.SetData(0, res);
        }

        /// <summary>
        /// Provides an Icon for every component that will be visible in the User Interface.
        /// Icons need to be 24x24 pixels.
        /// </summary>
        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Properties.Resource1.ic_AxRelease;
            }
        }

        /// <summary>
        /// Gets the unique ID for this component. Do not change this ID after release.
        /// </summary>
        public override Guid ComponentGuid
        {
            get { return new Guid("7a8fbf77-6d18-4497-a652-22f85649dcc3"); }
        }

        public override GH_Exposure Exposure => GH_Exposure.secondary | GH_Exposure.obscure;
    }
}
