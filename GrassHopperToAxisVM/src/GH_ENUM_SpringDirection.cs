/*
 * Outputs a single ESpringDirection value that the user picks from the right-click menu; there are
 * no inputs. OnHandler turns the clicked item's text back into the enum, replaces chosen and
 * expires the solution. SolveInstance then wraps chosen.t as the item on output 0. Read and Write
 * round-trip chosen through the integer key "chosen", calling the base methods first so the
 * standard component data is kept too. The initial choice is built from 0.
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
    public class GH_ENUM_SpringDirection : GH_Component
    {
        private EventHandler handler;
        /// <summary>
        /// Public, and read or replaced by SolveInstance, OnHandler, Read and Write; it is the only
        /// state the component keeps between solutions.
        /// </summary>
        public Structs.ENUM_SpringDirection chosen = new Structs.ENUM_SpringDirection(0);

        public GH_ENUM_SpringDirection()
          : base("SpringDirection", "SpringDir",
            "SpringDirection",
            "AXISVM", " Inputs")
        {
            handler = new EventHandler(OnHandler);
        }

        public void OnHandler(object sender, EventArgs e)
        {
            chosen = new Structs.ENUM_SpringDirection((ESpringDirection)Enum.Parse(typeof(ESpringDirection), ((ToolStripMenuItem)sender).Text));
            this.ExpireSolution(true);        
        }

        /// <summary>
        /// No inputs are registered, so the context menu and a loaded document are the only ways to
        /// change the output.
        /// </summary>
        protected override void RegisterInputParams(GH_InputParamManager pManager){}

        public override void AppendAdditionalMenuItems(ToolStripDropDown menu)
        {
            foreach (ESpringDirection item in Enum.GetValues(typeof(ESpringDirection)))
            {
                menu.Items.Add(item.ToString(), null, handler);
            }
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new ENUM_SpringDirectionParameter(), "SpringDirection", "SpringDir", 
                "SpringDirection", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            DA.SetData(0, new ENUM_SpringDirection(chosen.t));
        }

        public override GH_Exposure Exposure => GH_Exposure.hidden;
        protected override System.Drawing.Bitmap Icon => Resource1.ic_AxParam;
        public override Guid ComponentGuid => new Guid("9f848a68-383e-5c8f-e731-f580fe8caba3");

        public override bool Read(GH_IReader reader)
        {
            base.Read(reader);
            chosen = new Structs.ENUM_SpringDirection(reader.GetInt32("chosen"));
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
