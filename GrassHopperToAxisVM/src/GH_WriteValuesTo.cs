/*
 * Grasshopper component that packs four display flags into one WriteValuesTo object. The flags
 * choose results at nodes, lines and surfaces, and whether only minimum and maximum values are
 * shown. The packed value is meant to feed result display settings. Every input is optional and
 * defaults to true, so an unconnected input still counts as switched on.
 */
using System;
using System.Drawing;
using Grasshopper.Kernel;
using GrassHopperToAxisVM.Properties;

namespace GrassHopperToAxisVM
{
    public class GH_WriteValuesTo : GH_Component
    {
        public GH_WriteValuesTo()
            : base("AXISVM WriteValuesTo", "AxWriteValuesTo", "This component tells where to display result values and it is used as input of display settings.",
                  "AXISVM", "6. Results")
        {
        }
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddBooleanParameter("Nodes", "N", "Set to true to display nodal results (where available).", GH_ParamAccess.item, true);
            pManager[0].Optional = true;
            pManager.AddBooleanParameter("Lines", "L", "Set to true to display results at lines (where available).", GH_ParamAccess.item, true);
            pManager[1].Optional = true;
            pManager.AddBooleanParameter("Surfaces", "S", "Set to true to display results at surfaces (where available).", GH_ParamAccess.item, true);
            pManager[2].Optional = true;
            pManager.AddBooleanParameter("MinMaxOnly", "MM", "Set to true to display only min/max result values.", GH_ParamAccess.item, true);
            pManager[3].Optional = true;
        }
        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new WriteValuesToParameter(), "AXISVM WriteValuesTo", "AxWrVTo", "Four bool values are combined into a group to tell whether the result values at nodes/lines/surrfaces should be displayed and all or only min-max values are of interest.", GH_ParamAccess.item);
        }
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // These locals start false and keep that value only when GetData fails. With an
            // unconnected input, the registered default of true is used instead.
            bool bNodes = false;
            bool bLines = false;
            bool bSurfs = false;
            bool bMinMax = false;
            // A failed read is ignored on purpose, so the component always outputs a value, built
            // from defaults where needed.
            if (!DA.GetData(0, ref bNodes)) { }
            if (!DA.GetData(1, ref bLines)) { }
            if (!DA.GetData(2, ref bSurfs)) { }
            if (!DA.GetData(3, ref bMinMax)) { }
            WriteValuesTo valuesTo_obj = new WriteValuesTo(bNodes, bLines, bSurfs, bMinMax);
            DA.SetData(0, valuesTo_obj);
        }
        public override GH_Exposure Exposure => GH_Exposure.secondary;
        protected override System.Drawing.Bitmap Icon => Resource1.ir_WriteValuesTo;
        public override Guid ComponentGuid => new Guid("12ddfda6-532e-480c-adf1-9040c1f6a67e");
    }
}
