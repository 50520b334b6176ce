/*
 * Exposes one AxisVM.ELineNonLinearity value as the output of a component with no inputs, chosen
 * from a context menu that lists every member by name. chosen is the only state: OnHandler sets it
 * from the clicked item and re-solves, SolveInstance passes chosen.t into a new
 * ENUM_LineNonLinearity for the output, and Write and Read keep it as an integer across saves.
 */
using Grasshopper.Kernel;
using System;

namespace GrassHopperToAxisVM
{
    public class GH_ENUM_LineNonLinearity : GH_Component
    {
        private EventHandler handler;
        /// <summary>
        /// Defaults to integer zero until the user picks another member.
        /// </summary>
        public Structs.ENUM_LineNonLinearity chosen = new Structs.ENUM_LineNonLinearity(0);
        public GH_ENUM_LineNonLinearity()
          : base("LineNonLinearity", "LNL", "LineNonLinearity", "AXISVM", " Inputs")
        {
            handler = new EventHandler(OnHandler);
        }

        public void OnHandler(Object sender, EventArgs e)
        {
            // Parsing the clicked item's Text works because the menu was built from the members'
            // ToString names.
            chosen = new Structs.ENUM_LineNonLinearity((AxisVM.ELineNonLinearity)Enum.Parse(typeof(AxisVM.ELineNonLinearity), ((System.Windows.Forms.ToolStripMenuItem)sender).Text));
            this.ExpireSolution(true);
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
        }
        public override void AppendAdditionalMenuItems(System.Windows.Forms.ToolStripDropDown menu)
        {
            foreach (AxisVM.ELineNonLinearity ELineNonLinearity in Enum.GetValues(typeof(AxisVM.ELineNonLinearity)))
            {
                menu.Items.Add(ELineNonLinearity.ToString(), null, handler);
            }
        }
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new ENUM_LineNonLinearityParameter(), "LineNonLinearity", "LNL", "LineNonLinearity", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // A fresh output object is built from chosen.t on each solve.
            DA.SetData(0, new ENUM_LineNonLinearity(chosen.t));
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
            get { return new Guid("abd221a0-0550-06d6-e282-5cb76b1692f5"); }
        }



        public override bool Read(GH_IO.Serialization.GH_IReader reader)
        {
            base.Read(reader);
            // The saved integer goes through the same integer constructor used by the field
            // initializer.
            this.chosen = new Structs.ENUM_LineNonLinearity(reader.GetInt32("chosen"));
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
