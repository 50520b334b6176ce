/*
 * Builds one influence line load on a single truss or beam from five inputs, after checking them.
 * SolveInstance reads the line and checks its type and count. It then reads the ratio flag,
 * position, direction and value and runs each check in turn. Failures are collected in fatalError
 * rather than returned at the first one, so several error messages can appear together. For
 * trusses it requires direction X and replaces the position with 0. Only when no check failed is
 * an AxInfluenceLine built and written to the single output.
 */
using System;
using Grasshopper.Kernel;
using Rhino.Geometry;
using System.Drawing;

namespace GrassHopperToAxisVM
{
    public class GH_IL : GH_Component
    {
        public GH_IL()
          : base("AXISVM Influence Line", "AxIL",
              "Component to define Influence Line Loads",
              "AXISVM", "2. Loads")
        {
        }

        /// <summary>
        /// SolveInstance reads the inputs by index 0 to 4, and the menu item below targets index 3,
        /// so reordering inputs means updating both places.
        /// </summary>
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddParameter(new AxisLineParameter(), "AxLine", "AxL", "One single AXISVM line (structural member) to apply the load on. This load can be applied on one single truss or beam per load case.", GH_ParamAccess.item);
            pManager[0].Optional = false;
            pManager.AddBooleanParameter("ByRatio", "R/L", "Position: by length (= False, default) or by ratio (= True)", GH_ParamAccess.item, false);
            pManager[1].Optional = false;
            pManager.AddNumberParameter("Position", "Pos", "Position of the influence line load. Values for By ratio to be in [0;1], for By length to be in [0;L], where L [m] is the length of the structural member. For trusses: position = 0 is considered regardless the user input.", GH_ParamAccess.item, 0);
            pManager[2].Optional = false;
            pManager.AddParameter(new ENUM_AxisParameter(), "Direction", "Dir", "Choose the direction to apply the load into. For relative displacement: X,Y or Z, for relative rotation: XX,YY or ZZ. For trusses: only direction X is valid input.", GH_ParamAccess.item);
            pManager[3].Optional = false;
            pManager.AddNumberParameter("Value", "Val", "The value of the relative displacement in the selected direction. Zero value is not allowed.", GH_ParamAccess.item);
            pManager[4].Optional = false;
        }

        public override void AppendAdditionalMenuItems(System.Windows.Forms.ToolStripDropDown menu)
        {
            // Index 3 is the Direction input; Converter.AddItem gets it together with an axis
            // value list and the menu labels.
            Converter.AddItem(3, new GH_ENUM_Axis_ValueList(), menu, "Directions", "directions (X,Y...)");

            base.AppendAdditionalMenuItems(menu);
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxInfluenceLineParameter(), "AXISVM Influence Line", "AxIL", "AXISVM Influence Line Loads", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            AxisLine axLine = new AxisLine();

            ENUM_Axis axDirection = new ENUM_Axis();

            double dPosition = 0;

            double dValue = 0;

            bool bPosRatio = true;

            bool fatalError = false;

            DA.GetData(0, ref axLine);

            // The type check is skipped when the line value is null or holds no curves; any line
            // type other than truss or beam is fatal.
            if (axLine?.Value != null && axLine.Value.line.Count > 0 && axLine.Value.lineType.t != AxisVM.ELineType.LT_TRUSS && axLine.Value.lineType.t != AxisVM.ELineType.LT_BEAM)
            {
                this.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "AxLine input: only trusses or beams are accepted.");

                fatalError = true;
            }
            // More than one curve is fatal even when the type is valid, and both this message and
            // the type message can appear for the same input.
            if (axLine?.Value != null && axLine.Value.line.Count > 1)
            {
                this.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Influence line load may be applied on one single line per load case. AxLine input contains more than one line.");

                fatalError = true;
            }

            DA.GetData(1, ref bPosRatio);

            DA.GetData(2, ref dPosition);

            DA.GetData(3, ref axDirection);

            DA.GetData(4, ref dValue);

            // Only exact zero is rejected; a tiny value such as 1e-9 passes.
            if (dValue == 0)
            {
                this.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Relative displacement must be non-zero.");
                fatalError = true;
            }

            // With ByRatio true, 0.5 passes and 1.2 fails; with ByRatio false this check is
            // skipped and the length check below applies instead.
            if (bPosRatio && (dPosition < 0 || dPosition > 1))
            {
                this.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Position must be in the interval [0;1] if ByRatio is True.");
                fatalError = true;
            }

            if (axLine?.Value != null && axLine.Value.line.Count == 1)
            {
                // The length comes from the first and only curve, so with ByRatio false the range
                // is [0; L]: on a 4 m beam, 4 passes and 4.1 fails.
                double dLineLength = axLine.Value.line[0].GetLength();
                if (!bPosRatio && (dPosition < 0 || dPosition > dLineLength))
                {
                    // This message is added at Error level and is fatal, so no load is built with
                    // the out-of-range position.
                    this.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, $"Position must be positive and less than the length of the line ({dLineLength} m) if ByRatio is False.");
                    fatalError = true;
                }
            }

            // This runs after the range checks, so a truss with an out-of-range position has
            // already failed even though its position would be replaced by 0.
            bool isTruss = (axLine?.Value != null && axLine.Value.line.Count > 0 && axLine.Value.lineType.t == AxisVM.ELineType.LT_TRUSS);
            double dPositionToUse = dPosition;

            if (isTruss)
            {
                // A non-X direction is fatal; the Remark is given only when the direction is X and
                // the position is non-zero, e.g. 2.5.
                if (axDirection.Value.t != AxisVM.EAxis.A_X)
                {
                    this.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "For trusses only direction X is valid input.");
                    fatalError = true;
                }
                else if (dPosition != 0)
                {
                    this.AddRuntimeMessage(GH_RuntimeMessageLevel.Remark, "Position = 0 is considered for trusses regardless the user input.");
                }
                // Set for every truss whichever branch ran, so the built load uses 0 and the
                // user's value is only reported.
                dPositionToUse = 0;
            }

            // Returning without SetData leaves the output empty for this solve.
            if (fatalError)
            {
                return;
            }
            else
            {
                // The mesh argument is a clone of AxisMesh.Default, cast back from Clone's return
                // type, not the Default object itself; the position is the truss-adjusted one.
                AxInfluenceLine axIL = new AxInfluenceLine(
                    axLine.Value,
                    (Structs.AxisMesh)Structs.AxisMesh.Default.Clone(),
                    axDirection.Value, 
                    dValue, 
                    bPosRatio,
                    dPositionToUse
                );
                DA.SetData(0, axIL);
            }
        }

        public override GH_Exposure Exposure { get { return GH_Exposure.tertiary | GH_Exposure.obscure; } }
        protected override System.Drawing.Bitmap Icon { get { return Properties.Resource1.ic_AxLoadInfluenceLine; } }

        /// <summary>
        /// This GUID identifies the component in saved definitions and must stay the same.
        /// </summary>
        public override Guid ComponentGuid { get { return new Guid("013d9fd4-39d0-4e91-987a-f9b72e982118"); } }
    }
}
