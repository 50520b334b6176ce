/*
 * Emits one ESystem value chosen from the component's right-click menu, with no inputs. Each menu
 * entry carries a member name. OnHandler parses it into chosen and expires the solution, so
 * SolveInstance re-sends the value on output 0. Write keeps chosen as its integer value under
 * "chosen" and Read restores it, so reopening a document brings back the last pick. The default is
 * built from 0.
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
    public class GH_ENUM_System : GH_Component
    {
        private EventHandler handler;
        public Structs.ENUM_System chosen = new Structs.ENUM_System(0);

        public GH_ENUM_System()
          : base("System", "L/G",
            "System",
            "AXISVM", " Inputs")
        {
            handler = new EventHandler(OnHandler);
        }

        public void OnHandler(object sender, EventArgs e)
        {
            chosen = new Structs.ENUM_System((ESystem)Enum.Parse(typeof(ESystem), ((ToolStripMenuItem)sender).Text));
            this.ExpireSolution(true);        
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager){}

        public override void AppendAdditionalMenuItems(ToolStripDropDown menu)
        {
            foreach (ESystem item in Enum.GetValues(typeof(ESystem)))
            {
                menu.Items.Add(item.ToString(), null, handler);
            }
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new ENUM_SystemParameter(), "System", "L/G", 
                "System", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // Output index 0 is the only parameter added in RegisterOutputParams, so the value
            // goes to that single item output.
            DA.SetData(0, new ENUM_System(chosen.t));
        }

        public override GH_Exposure Exposure => GH_Exposure.hidden;
        protected override System.Drawing.Bitmap Icon => Resource1.ic_AxParam;
        public override Guid ComponentGuid => new Guid("5053821c-6af1-0795-14a5-3ff3ca03723c");

        public override bool Read(GH_IReader reader)
        {
            base.Read(reader);
            chosen = new Structs.ENUM_System(reader.GetInt32("chosen"));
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
