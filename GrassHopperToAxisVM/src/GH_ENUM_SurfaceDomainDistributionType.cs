/*
 * Produces one ESurfaceDomainDistributionType value on its only output, set from a context-menu
 * pick instead of a wired input. The menu lists the enum's members, every entry routed to the
 * shared handler. OnHandler parses the entry's text into chosen and forces a new solution, after
 * which SolveInstance outputs a fresh wrapper around chosen.t. The choice is stored as an integer
 * under the key "chosen" when the document is written, and read back on load. Its starting value
 * is built from 0.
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
    public class GH_ENUM_SurfaceDomainDistributionType : GH_Component
    {
        private EventHandler handler;
        public Structs.ENUM_SurfaceDomainDistributionType chosen = new Structs.ENUM_SurfaceDomainDistributionType(0);

        public GH_ENUM_SurfaceDomainDistributionType()
          : base("SurfaceDomainDistributionType", "SDDistT",
            "SurfaceDomainDistributionType",
            "AXISVM", " Inputs")
        {
            handler = new EventHandler(OnHandler);
        }

        public void OnHandler(object sender, EventArgs e)
        {
            chosen = new Structs.ENUM_SurfaceDomainDistributionType((ESurfaceDomainDistributionType)Enum.Parse(typeof(ESurfaceDomainDistributionType), ((ToolStripMenuItem)sender).Text));
            this.ExpireSolution(true);        
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager){}

        public override void AppendAdditionalMenuItems(ToolStripDropDown menu)
        {
            foreach (ESurfaceDomainDistributionType item in Enum.GetValues(typeof(ESurfaceDomainDistributionType)))
            {
                // Item text is the member name, which OnHandler relies on when it parses the
                // clicked entry back into the enum.
                menu.Items.Add(item.ToString(), null, handler);
            }
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new ENUM_SurfaceDomainDistributionTypeParameter(), "SurfaceDomainDistributionType", "SDDistType", 
                "SurfaceDomainDistributionType", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            DA.SetData(0, new ENUM_SurfaceDomainDistributionType(chosen.t));
        }

        public override GH_Exposure Exposure => GH_Exposure.hidden;
        protected override System.Drawing.Bitmap Icon => Resource1.ic_AxParam;
        public override Guid ComponentGuid => new Guid("5482ef8f-3927-a81c-b103-a592b019654d");

        public override bool Read(GH_IReader reader)
        {
            base.Read(reader);
            // The stored integer is handed straight to the constructor, so the same underlying
            // value that Write saved comes back.
            chosen = new Structs.ENUM_SurfaceDomainDistributionType(reader.GetInt32("chosen"));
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
