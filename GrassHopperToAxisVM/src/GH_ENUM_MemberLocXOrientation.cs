/*
 * Lets the user fix one AxisVM.EMemberLocXOrientation value through the component's context menu
 * and sends it out on the single output; the component takes no inputs. chosen is the only state:
 * the menu handler overwrites it and expires the solution, SolveInstance reads it, and Write and
 * Read keep it as an integer across save and load.
 */
using Grasshopper.Kernel;
using System;

namespace GrassHopperToAxisVM
{
    public class GH_ENUM_MemberLocXOrientation : GH_Component
    {
        private EventHandler handler;
        /// <summary>
        /// Starts at integer one; a menu pick or Read replaces it.
        /// </summary>
        public Structs.ENUM_MemberLocXOrientation chosen = new Structs.ENUM_MemberLocXOrientation(1);
        public GH_ENUM_MemberLocXOrientation()
          : base("MemberLocXOrientation", "MLXOrient", "MemberLocXOrientation", "AXISVM", " Inputs")
        {
            handler = new EventHandler(OnHandler);
        }

        public void OnHandler(Object sender, EventArgs e)
        {
            // The clicked item's Text is its member name, so Enum.Parse yields exactly that
            // member.
            chosen = new Structs.ENUM_MemberLocXOrientation((AxisVM.EMemberLocXOrientation)Enum.Parse(typeof(AxisVM.EMemberLocXOrientation), ((System.Windows.Forms.ToolStripMenuItem)sender).Text));
            this.ExpireSolution(true);
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
        }
        public override void AppendAdditionalMenuItems(System.Windows.Forms.ToolStripDropDown menu)
        {
            // Adds one item per value returned by Enum.GetValues, labelled with its ToString name.
            foreach (AxisVM.EMemberLocXOrientation EMemberLocX in Enum.GetValues(typeof(AxisVM.EMemberLocXOrientation)))
            {
                menu.Items.Add(EMemberLocX.ToString(), null, handler);
            }
        }
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new ENUM_MemberLocXOrientationParameter(), "MemberLocXOrientation", "MLXOrient", "MemberLocXOrientation", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            DA.SetData(0, new ENUM_MemberLocXOrientation(chosen.t));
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
            // Grasshopper matches saved instances to this class by this id, so it must not change.
            get { return new Guid("bbcf2d8b-626d-0a7a-43fa-400a80e6ae9c"); }
        }



        public override bool Read(GH_IO.Serialization.GH_IReader reader)
        {
            base.Read(reader);
            this.chosen = new Structs.ENUM_MemberLocXOrientation(reader.GetInt32("chosen"));
            return true;
        }

        public override bool Write(GH_IO.Serialization.GH_IWriter writer)
        {
            base.Write(writer);
            // Stored as an int; Read rebuilds the struct through its integer constructor.
            writer.SetInt32("chosen", (int)chosen.t);
            return true;
        }
    }
}
