/*
 * Context-menu component with no inputs that outputs one AxisVM axis value. Menu items are built
 * from the enum names, and clicking one stores the parsed value in chosen and re-solves.
 * SolveInstance emits chosen, and Read and Write persist it as an integer under the key "chosen".
 */
using System;
using Grasshopper.Kernel;
using static GrassHopperToAxisVM.Structs;

namespace GrassHopperToAxisVM {

    public class GH_ENUM_Axis : GH_Component

    {
        /// <summary>
        /// One handler serves every menu item, since the clicked item arrives as the sender.
        /// </summary>
        EventHandler handler;
        public Structs.ENUM_Axis chosen = new Structs.ENUM_Axis(0);

        public GH_ENUM_Axis() :
            base("Axis", "Dir", "Axis", "AXISVM", " Inputs") {

            handler = new EventHandler(OnHandler);
        }

        public void OnHandler(object sender, EventArgs e)
        {

            // The parse relies on the item text being exactly the enum member name produced in
            // AppendAdditionalMenuItems.
            chosen = new Structs.ENUM_Axis((AxisVM.EAxis)Enum.Parse(typeof(AxisVM.EAxis),

                ((System.Windows.Forms.ToolStripMenuItem)sender).Text));

            // Triggers a new solution so the output reflects the selection at once.
            ExpireSolution(true);
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {

        }

        public override void AppendAdditionalMenuItems(System.Windows.Forms.ToolStripDropDown menu)
        {

            foreach (AxisVM.EAxis i in
                (AxisVM.EAxis[])(Enum.GetValues(typeof(AxisVM.EAxis))))
                menu.Items.Add(i.ToString(), null, handler);

        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new ENUM_AxisParameter(), "Axis", "dir", "Axis", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // A fresh struct is built from chosen.t on each solve rather than handing out the
            // stored field.
            DA.SetData(0, new ENUM_Axis(chosen.t));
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
            get { return new Guid("d123bd0e-7392-9183-a0ee-b7fdae33bd7c"); }
        }

        public override bool Read(GH_IO.Serialization.GH_IReader reader)
        {
            base.Read(reader);
            // Reads back the integer written under "chosen"; renaming the key on only one side
            // would lose the stored choice.
            chosen = new Structs.ENUM_Axis(reader.GetInt32("chosen"));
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
