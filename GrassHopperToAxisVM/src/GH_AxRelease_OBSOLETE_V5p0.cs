/*
 * Builds one beam-end release for a single degree of freedom from a release type and an optional
 * function index; its output parameter type is the one the multi-release component takes as input.
 * The type is checked first: only rigid, hinged and semi-rigid pass, and only semi-rigid needs the
 * index. The component is hidden from the toolbar, and its fixed Guid lets saved definitions still
 * find it.
 */
using Grasshopper.Kernel;
using GrassHopperToAxisVM.Properties;
using System;
using System.Drawing;
using System.Windows.Forms;


namespace GrassHopperToAxisVM
{
    public class GH_AxRelease_OBSOLETE_V5p0 : GH_Component
    {
        public GH_AxRelease_OBSOLETE_V5p0() : base(
            "AXISVM Beam End Release_V5p0",
            "AxR",
            "AXISVM Beam End Release",
            "AXISVM", "Elements")
        { }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddParameter(new ENUM_ReleaseTypeParameter(), "ReleaseType", "RT", "Release type (rigid / hinged /semi-rigid)", GH_ParamAccess.item);
            pManager[0].Optional = false;
            pManager.AddIntegerParameter("FunctionID", "F", "Index of the function. Requried only for 7DOF beams with semi-rigid release type (spring param.).", GH_ParamAccess.item);
            pManager[1].Optional = true;
        }

        public override void AppendAdditionalMenuItems(ToolStripDropDown menu)
        {
            // The index 0 matches the position of the ReleaseType input.
            Converter.AddItem((short)0, new GH_ENUM_ReleaseType_ValueList(), menu, "Release types", "release types");
            base.AppendAdditionalMenuItems(menu);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxReleaseParameter_OBSOLETE_V5p0(), "AXISVM Beam End Release", "AxR", "AXISVM Beam End Release", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            //get input params
            ENUM_ReleaseType releaseType = new ENUM_ReleaseType();
            int functionNum = 0;

            // The result is ignored because input 0 is required, so Grasshopper does not solve the
            // component while it has no data.
            if (!DA.GetData(0, ref releaseType)) { };
            if (releaseType.Value.t != AxisVM.EReleaseType.ERT_RIGID && releaseType.Value.t != AxisVM.EReleaseType.ERT_HINGED && releaseType.Value.t != AxisVM.EReleaseType.ERT_SEMIRIGID)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Invalid release type. Select Rigid, Hinged or Semi-Rigid.");
            }
            else
            {
                // A missing index is an error only for semi-rigid, and then the method returns
                // with no output. For rigid or hinged the index stays 0. For example, Hinged with
                // no F gives a release with function 0, while Semi-Rigid with F = 3 gives function
                // 3.
                if (!DA.GetData(1, ref functionNum))
                { if (releaseType.Value.t == AxisVM.EReleaseType.ERT_SEMIRIGID) { AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Define the function index for the selected release type."); return; } };
                //create AxRelease object and set values
                AxRelease_OBSOLETE_V5p0 output =
                    new AxRelease_OBSOLETE_V5p0(releaseType.Value, functionNum);

                //assign output
                DA.SetData(0, output);
            }
        }
        public override GH_Exposure Exposure => GH_Exposure.hidden;
        protected override Bitmap Icon => Resource1.ic_AxRelease;
        public override Guid ComponentGuid
        {
            // This Guid identifies the component in saved definitions, so changing it makes them
            // lose the component.
            get { return new Guid("1f98d032-dc4a-a82b-d25f-d9676cb6b64a"); }
        }
    }
}
