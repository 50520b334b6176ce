/*
 * Builds an AXISVM load group from a name, a load group type, an optional combination type and a
 * simultaneity flag, and outputs it as a single item. Inputs are registered in a fixed order.
 * Their indices 0 to 3 are reused by the context menu and by SolveInstance, so reordering the
 * inputs means updating both.
 */
using Grasshopper.Kernel;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GrassHopperToAxisVM
{
    public class GH_LG : GH_Component
    {
        public GH_LG() : base("AXISVM Load Group", "AxLG", "Component to define Load Groups", "AXISVM", "2. Loads") { }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddTextParameter("Name", "N", "Name of the load group", GH_ParamAccess.item);
            pManager[0].Optional = false;

            pManager.AddParameter(new ENUM_LoadGroupTypeParameter(), "LoadGroupType", "LGT", "Load Group Type", GH_ParamAccess.item);
            pManager[1].Optional = false;

            //enumerated value for group combination type:
            pManager.AddParameter(new ENUM_GroupCombinationTypeParameter(), "GroupCombType", "GCT", "Type of Load Group Combination (exclusive / additive)", GH_ParamAccess.item);
            pManager[2].Optional = true;

            pManager.AddBooleanParameter("Simultaneous", "S", "Considered only for Incidental load group type in case of Canadian national design code (NBCC); it tells whether the group can be simultaneous with load cases of exceptional groups.", GH_ParamAccess.item, true);
            pManager[3].Optional = true;
        }

        public override void AppendAdditionalMenuItems(ToolStripDropDown menu)
        {
            // The first argument is the input index of the matching enum parameter: 1 for
            // LoadGroupType, 2 for GroupCombType.
            Converter.AddItem(1, new GH_ENUM_LoadGroupType_ValueList(), menu, "Load group types", "load group types");
            Converter.AddItem(2, new GH_ENUM_GroupCombinationType_ValueList(), menu, "Group combination types", "group combination types");
            base.AppendAdditionalMenuItems(menu);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxLoadGroupParameter(), "AXISVM Load Group", "AxLG", "AXISVM Load Group", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            string name = "";
            // Optional inputs that are not connected leave these locals at their initial values,
            // so an unwired GroupCombType reaches AxLoadGroup as a default-constructed
            // ENUM_GroupCombinationType.
            ENUM_LoadGroupType enumLoadGroupType = new ENUM_LoadGroupType();
            ENUM_GroupCombinationType groupCombinationType = new ENUM_GroupCombinationType();
            bool simultaneous = false;

            DA.GetData(0, ref name);
            DA.GetData(1, ref enumLoadGroupType);
            DA.GetData(2, ref groupCombinationType);
            // Input 3 was registered with a default of true, so with nothing wired it yields true
            // rather than the local false.
            DA.GetData(3, ref simultaneous);

            AxLoadGroup axLG = new AxLoadGroup(name, enumLoadGroupType.Value, simultaneous, groupCombinationType.Value);

            DA.SetData(0, axLG);
        }

        public override GH_Exposure Exposure => GH_Exposure.primary;
        protected override System.Drawing.Bitmap Icon => GrassHopperToAxisVM.Properties.Resource1.ic_AxLoadGroup;
        /// <summary>
        /// Grasshopper identifies saved component instances by this GUID, so changing it would
        /// detach existing definitions from this component.
        /// </summary>
        public override Guid ComponentGuid => new Guid("93904e10-8159-43ec-91fb-0f36682ed012");
    }
}
