/*
 * Lets a Grasshopper definition pick one AxisVM.EDegreeOfFreedom value from the component's
 * context menu and emits it on its only output, with no inputs. The pick lives in chosen: a menu
 * click replaces it and expires the solution, SolveInstance wraps it for the output, and Write and
 * Read persist it as an integer so it survives saving.
 */
using Grasshopper.Kernel;
using System;

namespace GrassHopperToAxisVM
{
    public class GH_ENUM_DegreeOfFreedom : GH_Component
    {
        /// <summary>
        /// Created once in the constructor and shared by every menu item, so any click ends in
        /// OnHandler.
        /// </summary>
        private EventHandler handler;
        /// <summary>
        /// Starting value, given in integer form, kept until a menu pick or a saved document
        /// replaces it.
        /// </summary>
        public Structs.ENUM_DegreeOfFreedom chosen = new Structs.ENUM_DegreeOfFreedom(35);
        public GH_ENUM_DegreeOfFreedom()
          : base("DegreeOfFreedom", "DOF", "Contains predefined settings to fix one or more degrees of freedom of the structure.", "AXISVM", " Inputs")
        {
            handler = new EventHandler(OnHandler);
        }

        public void OnHandler(Object sender, EventArgs e)
        {
            // The item text came from the member's ToString, so Enum.Parse turns it straight back
            // into the same member.
            chosen = new Structs.ENUM_DegreeOfFreedom((AxisVM.EDegreeOfFreedom)Enum.Parse(typeof(AxisVM.EDegreeOfFreedom), ((System.Windows.Forms.ToolStripMenuItem)sender).Text));
            this.ExpireSolution(true);
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
        }
        public override void AppendAdditionalMenuItems(System.Windows.Forms.ToolStripDropDown menu)
        {
            foreach (AxisVM.EDegreeOfFreedom EDegreeOfFreedom in Enum.GetValues(typeof(AxisVM.EDegreeOfFreedom)))
            {
                menu.Items.Add(EDegreeOfFreedom.ToString(), null, handler);
            }
        }
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new ENUM_DegreeOfFreedomParameter(), "DegreeOfFreedom", "DOF", "Defines the constrained degrees of freedom of the structure.", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            DA.SetData(0, new ENUM_DegreeOfFreedom(chosen.t));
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
            get { return new Guid("c30c1eed-ef55-4861-aac8-8a21afecc3e6"); }
        }





        public override bool Read(GH_IO.Serialization.GH_IReader reader)
        {
            base.Read(reader);
            this.chosen = new Structs.ENUM_DegreeOfFreedom(reader.GetInt32("chosen"));
            return true;
        }

        public override bool Write(GH_IO.Serialization.GH_IWriter writer)
        {
            base.Write(writer);
            // Stored as the enum's integer value; Read must use the same "chosen" key to restore
            // it.
            writer.SetInt32("chosen", (int)chosen.t);
            return true;
        }
    }
}
