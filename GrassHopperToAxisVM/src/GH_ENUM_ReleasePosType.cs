/*
 * Emits one release position value chosen from a right-click menu, with no inputs.
 * AppendAdditionalMenuItems lists each EReleasePosType member by its name. Clicking one runs
 * OnHandler, which parses that name back into the enum, stores it in chosen and expires the
 * solution, so SolveInstance reruns and sends the new value to the single output. Write stores
 * chosen as its integer value under the key "chosen", and Read rebuilds it from that key, so the
 * pick survives saving and reopening. Before any pick or load, chosen is built from the integer 0.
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
    public class GH_ENUM_ReleasePosType : GH_Component
    {
        /// <summary>
        /// One delegate reused by every menu item, created in the constructor so it exists before
        /// the menu is first built.
        /// </summary>
        private EventHandler handler;
        public Structs.ENUM_ReleasePosType chosen = new Structs.ENUM_ReleasePosType(0);

        public GH_ENUM_ReleasePosType()
          : base("ReleasePosType", "RPosT",
            "ReleasePosType",
            "AXISVM", " Inputs")
        {
            handler = new EventHandler(OnHandler);
        }

        public void OnHandler(object sender, EventArgs e)
        {
            // The menu item text is item.ToString(), so Enum.Parse maps it back to exactly the
            // member that was listed.
            chosen = new Structs.ENUM_ReleasePosType((EReleasePosType)Enum.Parse(typeof(EReleasePosType), ((ToolStripMenuItem)sender).Text));
            this.ExpireSolution(true);        
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager){}

        public override void AppendAdditionalMenuItems(ToolStripDropDown menu)
        {
            foreach (EReleasePosType item in Enum.GetValues(typeof(EReleasePosType)))
            {
                menu.Items.Add(item.ToString(), null, handler);
            }
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new ENUM_ReleasePosTypeParameter(), "ReleasePosType", "RPosType", 
                "ReleasePosType", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            DA.SetData(0, new ENUM_ReleasePosType(chosen.t));
        }

        public override GH_Exposure Exposure => GH_Exposure.hidden;
        protected override System.Drawing.Bitmap Icon => Resource1.ic_AxParam;
        public override Guid ComponentGuid => new Guid("fe50c223-7c69-78fe-61e1-d095a6ffc988");

        public override bool Read(GH_IReader reader)
        {
            base.Read(reader);
            chosen = new Structs.ENUM_ReleasePosType(reader.GetInt32("chosen"));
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
