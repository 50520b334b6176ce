/*
 * Outputs a single EXLAMServiceClass value selected from the context menu; users see it as
 * "CLTServiceClass". OnHandler parses the clicked entry's text into chosen and expires the
 * solution. SolveInstance then sends a wrapper of chosen.t on output 0. Write saves chosen as an
 * integer under "chosen", and Read restores it after calling the base reader. The initial choice
 * is built from the integer 1, not 0, so a fresh component starts on the member with underlying
 * value 1.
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
    public class GH_ENUM_XLAMServiceClass : GH_Component
    {
        private EventHandler handler;
        public Structs.ENUM_XLAMServiceClass chosen = new Structs.ENUM_XLAMServiceClass(1);

        public GH_ENUM_XLAMServiceClass()
          : base("CLTServiceClass", "CLTSC",
            "CLTServiceClass",
            "AXISVM", " Inputs")
        {
            handler = new EventHandler(OnHandler);
        }

        public void OnHandler(object sender, EventArgs e)
        {
            chosen = new Structs.ENUM_XLAMServiceClass((EXLAMServiceClass)Enum.Parse(typeof(EXLAMServiceClass), ((ToolStripMenuItem)sender).Text));
            this.ExpireSolution(true);        
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager){}

        public override void AppendAdditionalMenuItems(ToolStripDropDown menu)
        {
            foreach (EXLAMServiceClass item in Enum.GetValues(typeof(EXLAMServiceClass)))
            {
                menu.Items.Add(item.ToString(), null, handler);
            }
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new ENUM_XLAMServiceClassParameter(), "CLTServiceClass", "CLTSC", 
                "CLTServiceClass", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            DA.SetData(0, new ENUM_XLAMServiceClass(chosen.t));
        }

        public override GH_Exposure Exposure => GH_Exposure.hidden;
        protected override System.Drawing.Bitmap Icon => Resource1.ic_AxParam;
        /// <summary>
        /// Saved documents find this component by this GUID, so changing it would stop them from
        /// loading it.
        /// </summary>
        public override Guid ComponentGuid => new Guid("39def769-fd97-9c05-5bbc-b17795b5cb08");

        public override bool Read(GH_IReader reader)
        {
            // The base reader runs first so the component's standard saved data is restored before
            // the choice is read.
            base.Read(reader);
            chosen = new Structs.ENUM_XLAMServiceClass(reader.GetInt32("chosen"));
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
