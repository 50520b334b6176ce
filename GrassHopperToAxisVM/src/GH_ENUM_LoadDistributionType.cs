/*
 * Outputs one AxisVM.ELoadDistributionType value chosen by the user from the component's
 * right-click menu; there are no inputs. Every enum member becomes a menu item whose click sets
 * chosen and expires the solution, SolveInstance then passes chosen.t on, and Write and Read carry
 * the pick through saving as an integer.
 */
using Grasshopper.Kernel;
using System;

namespace GrassHopperToAxisVM
{
    public class GH_ENUM_LoadDistributionType : GH_Component
    {
        /// <summary>
        /// Shared delegate assigned in the constructor, before any menu can be built.
        /// </summary>
        private EventHandler handler;
        /// <summary>
        /// Integer zero is the default until a menu pick or Read replaces it.
        /// </summary>
        public Structs.ENUM_LoadDistributionType chosen = new Structs.ENUM_LoadDistributionType(0);
        public GH_ENUM_LoadDistributionType()
          : base("LoadDistributionType", "LDistT", "LoadDistributionType", "AXISVM", " Inputs")
        {
            handler = new EventHandler(OnHandler);
        }

        public void OnHandler(Object sender, EventArgs e)
        {
            chosen = new Structs.ENUM_LoadDistributionType((AxisVM.ELoadDistributionType)Enum.Parse(typeof(AxisVM.ELoadDistributionType), ((System.Windows.Forms.ToolStripMenuItem)sender).Text));
            // Expiring with recompute set to true triggers a new solution, so the output changes
            // at once.
            this.ExpireSolution(true);
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
        }
        public override void AppendAdditionalMenuItems(System.Windows.Forms.ToolStripDropDown menu)
        {
            foreach (AxisVM.ELoadDistributionType ELoadDistributionType in Enum.GetValues(typeof(AxisVM.ELoadDistributionType)))
            {
                // No image is given, and each item sends its own text to OnHandler through the
                // shared handler.
                menu.Items.Add(ELoadDistributionType.ToString(), null, handler);
            }
        }
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new ENUM_LoadDistributionTypeParameter(), "LoadDistributionType", "LDistType", "LoadDistributionType", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            DA.SetData(0, new ENUM_LoadDistributionType(chosen.t));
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
            get { return new Guid("5e971d61-05be-5325-8fa5-4236939e5dbb"); }
        }



        public override bool Read(GH_IO.Serialization.GH_IReader reader)
        {
            base.Read(reader);
            this.chosen = new Structs.ENUM_LoadDistributionType(reader.GetInt32("chosen"));
            return true;
        }

        public override bool Write(GH_IO.Serialization.GH_IWriter writer)
        {
            base.Write(writer);
            // Cast to int so the value can be stored with SetInt32.
            writer.SetInt32("chosen", (int)chosen.t);
            return true;
        }
    }
}
