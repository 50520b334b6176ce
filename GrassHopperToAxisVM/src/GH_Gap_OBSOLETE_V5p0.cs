/*
 * Turns a list of lines and a set of gap settings into one AXISVM gap line object. All lines
 * arrive in a single solve and share the same local x orientation, gap type, active and inactive
 * stiffness and initial opening. Inputs are read by registration index and passed to the line
 * constructor, and this component makes no range checks.
 */
using Grasshopper.Kernel;
using Rhino.Geometry;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace GrassHopperToAxisVM
{
    public class GH_Gap_OBSOLETE_V5p0: GH_Component
    {
        public GH_Gap_OBSOLETE_V5p0()
            : base("AXISVM Gap (Line)_V5p0", "AxL_Gap", "AXISVM Gap Component", "AXISVM", "Elements")
        { }

        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            // List access means one solve gets every line, and the single output item carries them
            // together.
            pManager.AddLineParameter("Line", "L", "List of Rhino Lines, geometry of the gap elements", GH_ParamAccess.list);
            pManager[0].Optional = false;

            pManager.AddParameter(new ENUM_MemberLocXOrientationParameter(), "LocalXOrientation", "LXO", "Local x direction with respect to the node with the lower index", GH_ParamAccess.item);
            pManager[1].Optional = false;

            pManager.AddParameter(new ENUM_GapTypeParameter(), "GapType", "GT", "Gap type: active in tension " +
                "(bolt tension) or in compression (contact of plates).", GH_ParamAccess.item);
            pManager[2].Optional = false;

            // The default of 1E+8 kN/m lies above the stated 1E+6 minimum.
            pManager.AddNumberParameter("ActiveStiffness", "AS", "Active stiffness [kN/m], stiffness is several orders " +
                "of magnitude higher than in inactive state (simulates that a contact is achieved). It must be at least 1E+6 kN/m.", GH_ParamAccess.item, 100000000);
            pManager[3].Optional = false;

            // The float literals 1.0f and 0.0f widen exactly to the double defaults 1 and 0.
            pManager.AddNumberParameter("InactiveStiffness", "IS", "Inactive stiffness [kN/m], small stiffness value " +
                "(simulates that no contact is achieved).", GH_ParamAccess.item, 1.0f);
            pManager[4].Optional = false;

            pManager.AddNumberParameter("InitialOpening", "IO", "Initial opening [m] for gap type active in compression, initial penetration [m] for gap type active in tension. " +
                "Positive or zero value. While the initial opening does not close, the gap is considered inactive.", GH_ParamAccess.item, 0.0f);
            pManager[5].Optional = false;
        }

        public override void AppendAdditionalMenuItems(ToolStripDropDown menu)
        {
            // Indices 1 and 2 match the LocalXOrientation and GapType inputs registered above.
            Converter.AddItem(1, new GH_ENUM_MemberLocXOrientation_ValueList(), menu, "Local X directions", "member local X axis directons");
            Converter.AddItem(2, new GH_ENUM_GapType_ValueList(), menu, "Gap types", "gap types");
            base.AppendAdditionalMenuItems(menu);
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxisLineParameter_OBSOLETE_V5p0(), "AXISVM Gap (Line)", "AxL_Gap", "AXISVM Gap Component", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            List<Line> l = new List<Line>();
            ENUM_MemberLocXOrientation xor = new ENUM_MemberLocXOrientation();
            ENUM_GapType gt = new ENUM_GapType();
            double activeStiff = 0;
            double inactiveStiff = 0;
            double initOpen = 0;

            // Return values are ignored, so an input that fails to read keeps its initial value,
            // such as an empty line list or a default enum wrapper.
            DA.GetDataList<Line>(0, l);
            DA.GetData<ENUM_MemberLocXOrientation>(1, ref xor);
            DA.GetData<ENUM_GapType>(2, ref gt);
            DA.GetData(3, ref activeStiff);
            DA.GetData(4, ref inactiveStiff);
            DA.GetData(5, ref initOpen);

            // The enum wrappers are unwrapped to their Value before construction.
            AxisLine_OBSOLETE_V5p0 axline = new AxisLine_OBSOLETE_V5p0(l, xor.Value, gt.Value, activeStiff, inactiveStiff, initOpen);

            DA.SetData(0, axline);
        }

        /// <summary>
        /// Hidden exposure keeps the component off the toolbar while saved definitions still load
        /// it by this fixed GUID.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;
        protected override System.Drawing.Bitmap Icon => Properties.Resource1.ic_AxGap;
        public override Guid ComponentGuid => new Guid("dc87d8e9-371c-0e52-0774-2593cebc5690");
    }
}
