/*
 * Outputs one EXYDirection value chosen from the component's context menu, with nothing wired in.
 * OnHandler parses the clicked entry text into chosen and expires the solution. SolveInstance then
 * emits a new ENUM_XYDirection around chosen.t on output 0. Read and Write keep the choice in the
 * document as an integer under "chosen". A fresh component starts from the integer 1, whereas
 * GH_ENUM_XYDirection_ValueList selects index 0.
 */
using System;
using System.Windows.Forms;
using AxisVM;
using GrassHopperToAxisVM.Properties;
using Grasshopper.Kernel.Special;
using Grasshopper.Kernel;
using Rhino.Commands;
using GH_IO.Serialization;
using static GrassHopperToAxisVM.Structs;

namespace GrassHopperToAxisVM
{
    public class GH_ENUM_XYDirection : GH_Component
    {
        private EventHandler handler;
        /// <summary>
        /// The 1 is an underlying enum value, not a menu position, and Read and Write store and
        /// restore it in the same form.
        /// </summary>
        public Structs.ENUM_XYDirection chosen = new Structs.ENUM_XYDirection(1);

        public GH_ENUM_XYDirection()
          : base("XYDirection", "XYDir",
            "XYDirection",
            "AXISVM", " Inputs")
        {
            handler = new EventHandler(OnHandler);
        }

        public void OnHandler(object sender, EventArgs e)
        {
            chosen = new Structs.ENUM_XYDirection((EXYDirection)Enum.Parse(typeof(EXYDirection), ((ToolStripMenuItem)sender).Text));
            // Forces a recompute so the new choice reaches the output straight away.
            this.ExpireSolution(true);        
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager){}

        public override void AppendAdditionalMenuItems(ToolStripDropDown menu)
        {
            foreach (EXYDirection item in Enum.GetValues(typeof(EXYDirection)))
            {
                menu.Items.Add(item.ToString(), null, handler);
            }
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new ENUM_XYDirectionParameter(), "XYDirection", "XYDir", 
                "XYDirection", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            DA.SetData(0, new ENUM_XYDirection(chosen.t));
        }

        public override GH_Exposure Exposure => GH_Exposure.hidden;
        protected override System.Drawing.Bitmap Icon => Resource1.ic_AxParam;
        public override Guid ComponentGuid => new Guid("3023e0bb-9bd3-3f6f-84a1-eaae9fcd78ab");

        public override bool Read(GH_IReader reader)
        {
            base.Read(reader);
            chosen = new Structs.ENUM_XYDirection(reader.GetInt32("chosen"));
            return true;
        }

        public override bool Write(GH_IWriter writer)
        {
            base.Write(writer);
            writer.SetInt32("chosen", (int)chosen.t);
            return true;
        }
    }
}
