/*
 * Emits a single AxisVM.ELineSupportType value from a component with no inputs; the value is
 * chosen in the context menu, held in chosen, and written to the output at each solve. A menu
 * click parses the item's name back into the enum, stores it and expires the solution, and Write
 * and Read round-trip it through the integer key "chosen".
 */
using AxisVM;
using Grasshopper.Kernel;
using System;

namespace GrassHopperToAxisVM
{
    public class GH_ENUM_LineSupportType : GH_Component
    {
        /// <summary>
        /// Reused for every generated menu item so all clicks share one handler.
        /// </summary>
        private EventHandler handler;
        public Structs.ENUM_LineSupportType chosen = new Structs.ENUM_LineSupportType(0);
        public GH_ENUM_LineSupportType()
          : base("LineSupportType", "LST", "LineSupportType", "AXISVM", " Inputs")
        {
            handler = new EventHandler(OnHandler);
        }

        public void OnHandler(Object sender, EventArgs e)
        {
            // Casting sender assumes the event only comes from the items added in
            // AppendAdditionalMenuItems.
            chosen = new Structs.ENUM_LineSupportType((AxisVM.ELineSupportType)Enum.Parse(typeof(AxisVM.ELineSupportType), ((System.Windows.Forms.ToolStripMenuItem)sender).Text));
            this.ExpireSolution(true);
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
        }
        public override void AppendAdditionalMenuItems(System.Windows.Forms.ToolStripDropDown menu)
        {
            foreach (AxisVM.ELineSupportType ELineSupportType in Enum.GetValues(typeof(AxisVM.ELineSupportType)))
            {
                menu.Items.Add(ELineSupportType.ToString(), null, handler);
            }
        }
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new ENUM_LineSupportTypeParameter(), "LineSupportType", "LST", "LineSupportType", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            DA.SetData(0, new ENUM_LineSupportType(chosen.t));
        }

        public override GH_Exposure Exposure
        {
            // Hidden keeps this component off the toolbar panels.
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
            // Grasshopper identifies the component in saved files by this id, so changing it means
            // existing documents no longer match it.
            get { return new Guid("ad8c4163-b3b6-8877-c152-f3e821e2ca7f"); }
        }



        public override bool Read(GH_IO.Serialization.GH_IReader reader)
        {
            base.Read(reader);
            this.chosen = new Structs.ENUM_LineSupportType(reader.GetInt32("chosen"));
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
