/*
 * Holds one AxisVM.ELoadGroupType value in chosen and emits it on a single output, with no inputs.
 * The right-click menu lists every member; a click stores the parsed member and re-solves, and the
 * selection is persisted as an integer under the "chosen" key.
 */
using Grasshopper.Kernel;
using System;

namespace GrassHopperToAxisVM
{
    public class GH_ENUM_LoadGroupType : GH_Component
    {
        private EventHandler handler;
        /// <summary>
        /// Starts at integer zero until a menu pick or a loaded document replaces it.
        /// </summary>
        public Structs.ENUM_LoadGroupType chosen = new Structs.ENUM_LoadGroupType(0);
        public GH_ENUM_LoadGroupType()
          : base("LoadGroupType", "LGT", "LoadGroupT", "AXISVM", " Inputs")
        {
            handler = new EventHandler(OnHandler);
        }

        public void OnHandler(Object sender, EventArgs e)
        {
            // Enum.Parse reverses the ToString used to label the menu items, so the stored value
            // matches the clicked name.
            chosen = new Structs.ENUM_LoadGroupType((AxisVM.ELoadGroupType)Enum.Parse(typeof(AxisVM.ELoadGroupType), ((System.Windows.Forms.ToolStripMenuItem)sender).Text));
            this.ExpireSolution(true);
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
        }
        public override void AppendAdditionalMenuItems(System.Windows.Forms.ToolStripDropDown menu)
        {
            foreach (AxisVM.ELoadGroupType ELoadGroupType in Enum.GetValues(typeof(AxisVM.ELoadGroupType)))
            {
                menu.Items.Add(ELoadGroupType.ToString(), null, handler);
            }
        }
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new ENUM_LoadGroupTypeParameter(), "LoadGroupType", "LGT", "LoadGroupType", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // Each solve wraps the current chosen.t in a new output object.
            DA.SetData(0, new ENUM_LoadGroupType(chosen.t));
        }

        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.hidden; }
        }

        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Properties.Resource1.ic_AxParam;
            }
        }
        public override Guid ComponentGuid
        {
            get { return new Guid("125a4e0c-6711-b07c-96c9-9d705a6c415c"); }
        }



        public override bool Read(GH_IO.Serialization.GH_IReader reader)
        {
            // base.Read restores the component's standard data before the custom field.
            base.Read(reader);
            this.chosen = new Structs.ENUM_LoadGroupType(reader.GetInt32("chosen"));
            return true;
        }

        public override bool Write(GH_IO.Serialization.GH_IWriter writer)
        {
            base.Write(writer);
            writer.SetInt32("chosen", (int)chosen.t);
            return true;
        }
    }
}
