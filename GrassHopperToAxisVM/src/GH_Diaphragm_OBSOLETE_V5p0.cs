using System;

using Grasshopper.Kernel;
using Rhino.Geometry;

using AxisVM;
using static GrassHopperToAxisVM.Structs;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Hidden component that defines a diaphragm on one AxLine in a chosen working plane.
    /// </summary>
    public class GH_Diaphragm_OBSOLETE_V5p0 : GH_Component
    {
       
        public GH_Diaphragm_OBSOLETE_V5p0()
            : base("AXISVM Diaphragm_V5p0",
            "AxDiaph",
            "Component to define AXISVM Diaphragm",
            "AXISVM",
            "Elements")
        {
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddParameter(new AxisLineParameter_OBSOLETE_V5p0(), "AxLine", "AxL", "AXISVM lines, closed loop of AxLines to create the diaphragm on.", GH_ParamAccess.item);

            pManager.AddParameter(new ENUM_DegreeOfFreedomParameter(), "Working plane", "DOF", "Working plane of the diaphragm.", GH_ParamAccess.item);

            // Both inputs are required, so Grasshopper skips solving until each one has data.
            pManager[0].Optional = false;
            pManager[1].Optional = false;
        }

        public override void AppendAdditionalMenuItems(System.Windows.Forms.ToolStripDropDown menu)
        {
            Converter.AddItem(1, new GH_ENUM_DegreeOfFreedom_ValueList(), menu, "Working planes (DOF)", "working planes (degree of freedom settings)");
            base.AppendAdditionalMenuItems(menu);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxDiaphragmParameter_OBSOLETE_V5p0(), "AXISVM Diaphragm", "AxDiaph", "AXISVM Diaphragm", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            ENUM_DegreeOfFreedom workPlane = new ENUM_DegreeOfFreedom();
            AxisLine_OBSOLETE_V5p0 axLine = new AxisLine_OBSOLETE_V5p0();

            // A failed read leaves an empty line wrapper, and it is still passed to the diaphragm
            // when the plane is valid.
            if (!DA.GetData(0, ref axLine)) { }

            if (!DA.GetData(1, ref workPlane)) { }

            // Only the PlateXY, PlateXZ and PlateYZ degree-of-freedom settings are accepted. Any
            // other value gives no output at all.
            if (workPlane.Value.t != AxisVM.EDegreeOfFreedom.DOF_PLATEXY &&
                workPlane.Value.t != AxisVM.EDegreeOfFreedom.DOF_PLATEXZ &&
                workPlane.Value.t != AxisVM.EDegreeOfFreedom.DOF_PLATEYZ)
            { AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Invalid working plane is selected. Choose PlateXY, PlateXZ or PlateYZ.");  }
            else
            {   
                AxDiaphragm_OBSOLETE_V5p0 axDiaphragm = new AxDiaphragm_OBSOLETE_V5p0(workPlane.Value, axLine.Value);
                DA.SetData(0, axDiaphragm);
            }
        }

        /// <summary>
        /// Gets the exposure settings for this component.
        /// </summary>
        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.hidden; }
        }

        /// <summary>
        /// Provides an Icon for every component that will be visible in the User Interface.
        /// Icons need to be 24x24 pixels.
        /// </summary>
        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Properties.Resource1.ic_AxDiaphragm;
            }
        }

        /// <summary>
        /// Gets the unique ID for this component. Do not change this ID after release.
        /// </summary>
        public override Guid ComponentGuid
        {
            get { return new Guid("1646627b-5923-448e-8389-4d9ea85cd852"); }
        }
    }
}
