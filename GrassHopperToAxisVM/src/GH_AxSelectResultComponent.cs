/*
 * Builds a display result component value from a result location, a result kind and a chosen
 * component. It also keeps any value list wired into the third input in step with the first two.
 * The context menu offers value lists for all three inputs, the third one filtered by whatever
 * location and kind the inputs currently hold. When SolveInstance retargets one or more such
 * lists, it schedules a follow-up solution and outputs nothing in the current one.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Special;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;
using GrassHopperToAxisVM.Properties;
using static GrassHopperToAxisVM.Structs;
using AxisVM;


namespace GrassHopperToAxisVM
{
    public class GH_AxSelectResultComponent : AxGH_Component
    {
        public override GH_Exposure Exposure => GH_Exposure.hidden;
        protected override Bitmap Icon => Resource1.ir_ResultComponent;
        public override Guid ComponentGuid => new Guid("59e2e409-e913-4edc-a0d6-dddca1e75b4c");

        public GH_AxSelectResultComponent()
          : base("AXISVM Select Result Component", "AxSRC",
              "Select the result component to be displayed (serves input for AXISVM Display Settings component)",
              "AXISVM", "6. Results")
        {
        }

        public override void CreateAttributes()
        {
            m_attributes = new CustomInputParamFontAttributes(this);
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddParameter(new ENUM_ResultLocationParameter(), "Result location", "Loc",
                "Type of the location (model item) to get results for (node, line, member, surface etc.).", GH_ParamAccess.item);
                pManager[0].Optional = false;

            pManager.AddParameter(new ENUM_ResultKindParameter(), "Result type", "ResT",
                "What kind of results need to be displayed later on (displacement, force, stress etc.).", GH_ParamAccess.item);
            pManager[1].Optional = false;

            pManager.AddParameter(new ENUM_DisplayResultComponentParameter(), "Result component", "ResComp",
                "Result component (value list filled based on the selected item type and result type). In case of invalid or not available combinations of result location and result kind, this value list is not updated and warning message appears.",
                GH_ParamAccess.item);

            pManager[2].Optional = false;

            InitialFillNecessityList();
        }

        public override void AppendAdditionalMenuItems(ToolStripDropDown menu)
        {
            //get possible values as inputted by the user
            ENUM_ResultLocation resLoc = new ENUM_ResultLocation();
            ENUM_ResultKind resKind = new ENUM_ResultKind();

            //item type
            var itemTypeData = Params.Input[0].VolatileData;
            // Every item of the input is tried in turn; items that fail the cast are ignored, so
            // the last castable item wins. The default value stays when none casts.
            if (itemTypeData.DataCount > 0)
            {
                var it = itemTypeData.AllData(false);

                foreach (var item in it)
                {
                    try
                    {
                        resLoc = (ENUM_ResultLocation)item;
                    }
                    catch (Exception) { }
                }
            }

            //result kind
            var resKindData = Params.Input[1].VolatileData;
            if (resKindData.DataCount > 0)
            {
                var it2 = resKindData.AllData(false);
                foreach (var item in it2)
                {
                    try
                    {
                        resKind = (ENUM_ResultKind)item;
                    }
                    catch (Exception) { }
                }
            }

            Converter.AddItem(0, new GH_ENUM_ResultLocation_ValueList(), menu, "Result locations", "result locations (node, line etc.");
            Converter.AddItem(1, new GH_ENUM_ResultKind_ValueList(), menu, "Result types", "result types (displ., force etc.)");
            // This list is built from the location and kind read above, so it offers only the
            // components of that combination.
            Converter.AddItem(2, new GH_ENUM_DisplayResultComp_ValueList(resLoc, resKind), menu, "Result components", "result components");

            base.AppendAdditionalMenuItems(menu);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new ENUM_DisplayResultComponentParameter(), "AxResultComponent", "AxResC",
                "AXISVM result component. Serves input for the AXISVM Result Display Settings component.", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            bool shouldSetData = false;

            ENUM_ResultLocation resLoc = new ENUM_ResultLocation();
            ENUM_ResultKind resKind = new ENUM_ResultKind();
            ENUM_DisplayResultComponent resCompType = new ENUM_DisplayResultComponent();

            // Failed reads are ignored, leaving the default-constructed values in place.
            if (!DA.GetData(0, ref resLoc)) { }
            if (!DA.GetData(1, ref resKind)) { }
            if (!DA.GetData(2, ref resCompType)) { }

            string server = CamelCaseStringTools.GetWordWithoutPrefix(resLoc);
            // A "None" location adds no word, so the lookup key is the kind word alone.
            string fileName = server == "None" ? "" : server;
            string ext = CamelCaseStringTools.GetWordWithoutPrefix(resKind);

            string filePath = fileName + ext;

            if (filePath != null && filePath != "")
            {
                // Only warns on a null lookup; the solve goes on and the output is still set.
                GHAxAbsResultComponent resultComponent = GHAxAbsResultComponent.GetResultComponentInfo(resLoc, resKind);

                if (resultComponent == null) AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, filePath + " result component list is not available or not valid.");
            }

            //update input
            if (Params.Input[2].SourceCount > 0)
            {
                var sources = Params.Input[2].Sources;

                foreach (var item in sources)
                {
                    // A source whose Name contains both words is treated as matching and left
                    // alone, except when the location is None and the name is not exactly "AXISVM
                    // " + kind. With no location word, fileName is "", which every name contains,
                    // so only the kind word matters.
                    if (item.Name.Contains(fileName) && item.Name.Contains(ext))
                    {
                        if (server != "None" || item.Name.Equals("AXISVM " + ext)) continue;
                    }

                    GH_ENUM_DisplayResultComp_ValueList nextItem = item as GH_ENUM_DisplayResultComp_ValueList;
                    // Sources that are not display result component value lists are never touched.
                    if (nextItem == null) continue;

                    nextItem.resultLocation = resLoc;
                    nextItem.resultKind = resKind;
                    // Changing the list's data during this solution is deferred to a solution
                    // scheduled 1 ms later. Its callback reloads the list for the new location and
                    // kind and expires the list.
                    OnPingDocument()?.ScheduleSolution(1, d =>
                    {
                        nextItem.LoadResultCompData();
                        nextItem.ExpireSolution(false);
                    });

                    shouldSetData = true;
                }
            }

            //set component output
            if (shouldSetData) return;

            // Reached only when no value list was retargeted; otherwise the scheduled solution
            // recomputes the output from the refreshed list.
            DA.SetData(0, resCompType);
        }
    }
}
