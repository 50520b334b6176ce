/*
 * Gathers color legend options for AXISVM result display into one AxColorLegend value. Custom
 * levels take priority: they force the Manual legend type and mark level count, legend type and
 * the positive/negative option as irrelevant. Without custom levels, a positive level count or
 * PosNeg = true is needed before any output is produced.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using static GrassHopperToAxisVM.Structs;
using GrassHopperToAxisVM.Properties;
using System.Windows.Forms;


namespace GrassHopperToAxisVM
{
    public class GH_AxSetColorLegend : AxGH_Component
    {
        public override GH_Exposure Exposure => GH_Exposure.secondary;
        protected override System.Drawing.Bitmap Icon => Resource1.ir_ColorLegendType;
        public override Guid ComponentGuid => new Guid("e78fac21-53e8-4777-bf4b-1f78c244e498");

        public GH_AxSetColorLegend()
          : base("AXISVM Color Legend Settings", "AxCLS",
              "Component to set the AXISVM color legend (at result display)",
              "AXISVM", "6. Results")
        {
        }

        public override void CreateAttributes()
        {
            m_attributes = new CustomInputParamFontAttributes(this);
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddIntegerParameter("LevelCount", "LevC",
                "Level count of the color legend.", GH_ParamAccess.item);

            pManager[0].Optional = true;

            pManager.AddParameter(new ENUM_ColorLegendTypeParameter(), "LegendType", "T",
                "Type of the color legend. Type 'manual' is automatically set if custom level list is provided.", GH_ParamAccess.item);

            pManager[1].Optional = true;

            pManager.AddBooleanParameter("PosNeg", "PN",
                "Separate positive/negative ranges. If true, the level count is automatically set to 3. Default: false.", GH_ParamAccess.item, false);

            pManager[2].Optional = false;

            pManager.AddNumberParameter("CustomLevels", "Lev",
                "List of the custom levels as double precision numbers in ascending order. If a list is provided, legend type is automatically set the Manual and the level count is set based on this list.",
                GH_ParamAccess.list);

            pManager[3].Optional = true;

            pManager.AddBooleanParameter("ReverseGradient", "RevG",
                "If true, the color gradient is reversed, otherwise normal.", GH_ParamAccess.item, false);

            pManager[4].Optional = false;

            InitialFillNecessityList();
        }

        public override void AppendAdditionalMenuItems(ToolStripDropDown menu)
        {
            // Adds a menu entry offering a value list of legend types for input 1.
            Converter.AddItem(1, new GH_ENUM_ColorLegendType_ValueList(), menu, "Color legend types", "color legend types");

            base.AppendAdditionalMenuItems(menu);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxColorLegendParameter(), "AxColorLegend", "AxCL",
                "AXISVM color legend settings.", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // -1 marks a missing level count; it is passed on unchanged when custom levels or
            // PosNeg make the legend valid.
            int levCount = -1;
            ENUM_ColorLegendType legType = new ENUM_ColorLegendType();
            bool posNeg = false;
            List<double> customLevels = new List<double>();
            bool revGrad = false;

            if (!DA.GetData(0, ref levCount)) { }
            if (!DA.GetData(1, ref legType)) { }
            if (!DA.GetData(2, ref posNeg)) { }
            if (!DA.GetDataList(3, customLevels)) { }
            if (!DA.GetData(4, ref revGrad)) { }

            bool cl = customLevels.Count > 0;
            bool ncl = customLevels.Count == 0;
            bool l = levCount > 0;

            // Marks inputs whose value is overridden by other inputs.
            SetToIrrelevantIf("LevelCount", cl | posNeg);
            SetToIrrelevantIf("LegendType", cl && !posNeg);
            SetToIrrelevantIf("PosNeg", cl);
            // & binds tighter than |, so this reads (no custom levels and a positive count) or
            // PosNeg.
            SetToIrrelevantIf("CustomLevels", ncl & l | posNeg);

            // The flag named ascending is set when any value is smaller than its predecessor, e.g.
            // [1, 3, 2] sets it at 2. Equal neighbours do not set it. This only warns; the legend
            // is still built.
            if (customLevels.Count > 1)
            {
                bool ascending = false;
                double last = customLevels[0];
                for (int c = 1; c < customLevels.Count; c++)
                {
                    double next = customLevels[c];
                    if (next < last) ascending = true;
                    last = next;
                }
                if (ascending)
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Custom levels must be in ascending order.");
            }

            // Replaces any other chosen type, including the default one, with Manual and reports
            // this as a blank-level message.
            if (customLevels.Count > 0 && legType.Value.t != AxisVM.EColorLegendType.ELT_MANUAL)
            { 
                AddRuntimeMessage(GH_RuntimeMessageLevel.Blank,
                    "Custom levels are defined, thus legend type 'Manual' is going to be considered automatically (regardless the selected legend type).");

                legType = new ENUM_ColorLegendType(AxisVM.EColorLegendType.ELT_MANUAL);
            }

            // Example: PosNeg false, no custom levels and LevelCount 0 or missing yields only the
            // warning and no output.
            if (!cl && !l && !posNeg)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Define LevelCount or CustomLevels or set PosNeg to true.");
            }
            else
            {
                AxColorLegend result = new AxColorLegend(revGrad, posNeg, legType.Value, levCount, customLevels);
                DA.SetData(0, result);
            }
        }
    }
}
