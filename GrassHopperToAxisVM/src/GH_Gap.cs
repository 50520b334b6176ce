/*
 * Grasshopper component that turns a list of lines and gap settings into one AXISVM line parameter
 * for gap elements. SolveInstance reads the six inputs at the same positions, 0 to 5, in which
 * RegisterInputParams registers them. It converts each Line into a LineCurve and passes everything
 * to the gap overload of the AxisLine constructor, which is sent out as a single output item.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Rhino.Geometry;

namespace GrassHopperToAxisVM
{
    public class GH_Gap : GH_Component
    {
        /// <summary>
        /// The last two strings put the component in the AXISVM tab, in the same "1. Elements"
        /// panel as the line and spring components.
        /// </summary>
        public GH_Gap() : base("AXISVM Gap (Line)", "AxL_Gap", "AXISVM Gap Component", "AXISVM", "1. Elements") { }
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddLineParameter("Line", "L", "List of Rhino Lines, geometry of the gap elements.", GH_ParamAccess.list);

            pManager[pManager.ParamCount - 1].Optional = false;

            //Local X orientation
            pManager.AddParameter(new ENUM_MemberLocXOrientationParameter(), "LocalXOrientation", "LXO", "Local x direction with respect to the node with the lower index",
                GH_ParamAccess.item);
            pManager[pManager.ParamCount - 1].Optional = false;

            //Gap type
            pManager.AddParameter(new ENUM_GapTypeParameter(), "GapType", "GT", "Gap type: active in tension (bolt tension) or in compression (contact of plates).",
                GH_ParamAccess.item);
            pManager[pManager.ParamCount - 1].Optional = false;

            //Active stiffness
            pManager.AddNumberParameter("ActiveStiffness", "AS", "Active stiffness [kN/m], stiffness is several orders of magnitude higher than in inactive state (simulates that a contact is achieved). It must be at least 1E+6 kN/m.",
                GH_ParamAccess.item, (double)1E+8);
            // The defaults keep the required stiffness and opening inputs filled when they are
            // left unconnected: 1E+8 kN/m active against 1 kN/m inactive, eight orders of
            // magnitude apart.
            pManager[pManager.ParamCount - 1].Optional = false;

            //Inactive stiffness
            pManager.AddNumberParameter("InactiveStiffness", "IS", "Inactive stiffness [kN/m], small stiffness value (simulates that no contact is achieved).",
                GH_ParamAccess.item, (double)1);
            pManager[pManager.ParamCount - 1].Optional = false;

            //Initial opening
            pManager.AddNumberParameter("InitialOpening", "IO", "Initial opening [m] for gap type active in compression, initial penetration [m] for gap type active in tension. Positive or zero value. While the initial opening does not close, the gap is considered inactive.",
                GH_ParamAccess.item, (double)0); // Default is 0 m
            pManager[pManager.ParamCount - 1].Optional = false;
        }

        public override void AppendAdditionalMenuItems(System.Windows.Forms.ToolStripDropDown menu)
        {
            // The first arguments, 1 and 2, equal the positions of the LocalXOrientation and
            // GapType inputs, so they must follow any reordering of inputs.
            Converter.AddItem(1, new GH_ENUM_MemberLocXOrientation_ValueList(), menu, "Local X directions", "member local X axis directons");
            Converter.AddItem(2, new GH_ENUM_GapType_ValueList(), menu, "Gap types", "gap types");
            base.AppendAdditionalMenuItems(menu);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxisLineParameter(), "AXISVM Gap (Line)", "AxL_Gap",
                "AXISVM Gap Component", GH_ParamAccess.item);
        }
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            var lines = new List<Line>();
            // These default-constructed enums are placeholders that GetData overwrites from the
            // required inputs.
            ENUM_MemberLocXOrientation localXOrientation = new ENUM_MemberLocXOrientation();
            ENUM_GapType gapType = new ENUM_GapType();
            double activeStiffness = 0;
            double inactiveStiffness = 0;
            double initialOpening = 0;

            // Positions 0 to 5 follow the registration order, so adding or moving an input means
            // updating these reads.
            DA.GetDataList<Line>(0, lines);
            DA.GetData(1, ref localXOrientation);
            DA.GetData(2, ref gapType);
            DA.GetData(3, ref activeStiffness);
            DA.GetData(4, ref inactiveStiffness);
            DA.GetData(5, ref initialOpening);

            // Each Line is wrapped in a LineCurve because the AxisLine constructor takes a list of
            // Curve.
            var curves = lines.ConvertAll<Curve>(x => new LineCurve(x));
            // The whole list of segments goes into one AxisLine, so every segment gets the same
            // gap settings.
            AxisLine AxisLineParam = new AxisLine(curves, localXOrientation.Value, gapType.Value, activeStiffness, inactiveStiffness, initialOpening);
            
            DA.SetData(0, AxisLineParam);
        }

        public override GH_Exposure Exposure => GH_Exposure.senary | GH_Exposure.obscure;

        protected override System.Drawing.Bitmap Icon => GrassHopperToAxisVM.Properties.Resource1.ic_AxGap;

        /// <summary>
        /// Grasshopper identifies the component in saved documents by this GUID, so it must not
        /// change.
        /// </summary>
        public override Guid ComponentGuid => new Guid("e17314b3-4ef9-4e7e-b8c2-053e539b8ec8");
    }
}
