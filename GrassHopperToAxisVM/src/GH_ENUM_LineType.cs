/*
 * Supplies one AxisVM.ELineType value on its only output, without any inputs. The value sits in
 * chosen, starts from an integer default, is replaced when a context-menu item is clicked, and is
 * saved and restored as an integer under "chosen".
 */
using Grasshopper.Kernel;
using System;

namespace GrassHopperToAxisVM
{
    public class GH_ENUM_LineType : GH_Component
    {
        private EventHandler handler;
        /// <summary>
        /// Initial member given by its integer value; replaced by menu picks and by Read.
        /// </summary>
        public Structs.ENUM_LineType chosen = new Structs.ENUM_LineType(7);
        public GH_ENUM_LineType()
          : base("LineType", "LT", "LineType", "AXISVM", " Inputs")
        {
            handler = new EventHandler(OnHandler);
        }

        public void OnHandler(Object sender, EventArgs e)
        {
            // The menu text is the member name, so parsing it recovers the enum value; replacing
            // chosen before expiring ensures the new solve reads the new pick.
            chosen = new Structs.ENUM_LineType((AxisVM.ELineType)Enum.Parse(typeof(AxisVM.ELineType), ((System.Windows.Forms.ToolStripMenuItem)sender).Text));
            this.ExpireSolution(true);
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
        }
        public override void AppendAdditionalMenuItems(System.Windows.Forms.ToolStripDropDown menu)
        {
            foreach (AxisVM.ELineType ELineType in Enum.GetValues(typeof(AxisVM.ELineType)))
            {
                menu.Items.Add(ELineType.ToString(), null, handler);
            }
        }
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new ENUM_LineTypeParameter(), "LineType", "LTyp", "LineType", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // The output object is built from chosen.t, the enum held in the struct.
            DA.SetData(0, new ENUM_LineType(chosen.t));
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
            get { return new Guid("7791f043-d575-d678-a91d-5abcb73fbac3"); }
        }



        public override bool Read(GH_IO.Serialization.GH_IReader reader)
        {
            base.Read(reader);
            // Restores the pick written by Write; both sides must use the "chosen" key.
            this.chosen = new Structs.ENUM_LineType(reader.GetInt32("chosen"));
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
