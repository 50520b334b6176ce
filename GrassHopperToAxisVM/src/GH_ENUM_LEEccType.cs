/*
 * Applies the same menu-driven selector pattern to AxisVM.ELEEccType: no inputs, a context menu of
 * every member, the chosen field as the only state, and one output written at each solve.
 * Selecting an item replaces chosen and re-solves, and the value is saved and loaded as an integer
 * under "chosen".
 */
using Grasshopper.Kernel;
using System;

namespace GrassHopperToAxisVM
{
    public class GH_ENUM_LEEccType : GH_Component
    {
        private EventHandler handler;
        /// <summary>
        /// The literal is plain zero; a saved document or a menu click overrides it.
        /// </summary>
        public Structs.ENUM_LEEccType chosen = new Structs.ENUM_LEEccType(00000);
        public GH_ENUM_LEEccType()
          : base("LEEccType", "LEEccT", "LEEccType", "AXISVM", " Inputs")
        {
            handler = new EventHandler(OnHandler);
        }

        public void OnHandler(Object sender, EventArgs e)
        {
            chosen = new Structs.ENUM_LEEccType((AxisVM.ELEEccType)Enum.Parse(typeof(AxisVM.ELEEccType), ((System.Windows.Forms.ToolStripMenuItem)sender).Text));
            // Forces a new solution so downstream components see the new pick at once.
            this.ExpireSolution(true);
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
        }
        public override void AppendAdditionalMenuItems(System.Windows.Forms.ToolStripDropDown menu)
        {
            // Enum.GetValues returns the members in order of their underlying value, which sets
            // the menu order.
            foreach (AxisVM.ELEEccType ELEEccType in Enum.GetValues(typeof(AxisVM.ELEEccType)))
            {
                menu.Items.Add(ELEEccType.ToString(), null, handler);
            }
        }
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new ENUM_LEEccTypeParameter(), "LEEccType", "LEEccTyp", "LEEccType", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            DA.SetData(0, new ENUM_LEEccType(chosen.t));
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
            get { return new Guid("9f765b3b-d5a8-9c00-ba59-30b8142b45d9"); }
        }



        public override bool Read(GH_IO.Serialization.GH_IReader reader)
        {
            base.Read(reader);
            // base.Read runs first so the standard component state is restored before chosen is
            // rebuilt from its stored integer.
            this.chosen = new Structs.ENUM_LEEccType(reader.GetInt32("chosen"));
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
