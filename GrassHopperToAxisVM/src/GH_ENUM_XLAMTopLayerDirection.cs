/*
 * Provides one EXLAMTopLayerDirection value, shown to users as "CLTTopLayerDirection", picked
 * through the right-click menu instead of an input. AppendAdditionalMenuItems adds one entry per
 * enum member, named by ToString. OnHandler parses the clicked name into chosen and calls
 * ExpireSolution(true), so SolveInstance runs again and outputs the new value. The pick is written
 * as an integer under "chosen" and read back on load. It starts from the integer 0.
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
    public class GH_ENUM_XLAMTopLayerDirection : GH_Component
    {
        private EventHandler handler;
        public Structs.ENUM_XLAMTopLayerDirection chosen = new Structs.ENUM_XLAMTopLayerDirection(0);

        public GH_ENUM_XLAMTopLayerDirection()
          : base("CLTTopLayerDirection", "CLTTLD",
            "CLTTopLayerDirection",
            "AXISVM", " Inputs")
        {
            handler = new EventHandler(OnHandler);
        }

        public void OnHandler(object sender, EventArgs e)
        {
            // Enum.Parse needs an exact member name; it gets one because every entry's text was
            // produced by ToString on a member.
            chosen = new Structs.ENUM_XLAMTopLayerDirection((EXLAMTopLayerDirection)Enum.Parse(typeof(EXLAMTopLayerDirection), ((ToolStripMenuItem)sender).Text));
            this.ExpireSolution(true);        
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager){}

        public override void AppendAdditionalMenuItems(ToolStripDropDown menu)
        {
            foreach (EXLAMTopLayerDirection item in Enum.GetValues(typeof(EXLAMTopLayerDirection)))
            {
                menu.Items.Add(item.ToString(), null, handler);
            }
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new ENUM_XLAMTopLayerDirectionParameter(), "CLTTopLayerDirection", "CLTTLD", 
                "CLTTopLayerDirection", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            DA.SetData(0, new ENUM_XLAMTopLayerDirection(chosen.t));
        }

        public override GH_Exposure Exposure => GH_Exposure.hidden;
        protected override System.Drawing.Bitmap Icon => Resource1.ic_AxParam;
        public override Guid ComponentGuid => new Guid("3e72899b-b1ac-e3af-f4d5-47f86d2cb4f2");

        public override bool Read(GH_IReader reader)
        {
            base.Read(reader);
            chosen = new Structs.ENUM_XLAMTopLayerDirection(reader.GetInt32("chosen"));
            return true;
        }

        public override bool Write(GH_IWriter writer)
        {
            base.Write(writer);
            // The cast stores the enum's underlying integer, and Read passes that same integer
            // back to the constructor, so both must keep the key "chosen".
            writer.SetInt32("chosen", (int)chosen.t);
            return true;
        }
    }
}
