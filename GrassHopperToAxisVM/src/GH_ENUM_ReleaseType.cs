/*
 * Provides a fixed EReleaseType value on one output, picked through the component's context menu
 * rather than an input. Each menu entry is an enum member name wired to OnHandler. The handler
 * parses the clicked text into chosen and calls ExpireSolution(true), which makes Grasshopper run
 * SolveInstance again so the output reflects the new pick. chosen is shared by the handler,
 * SolveInstance, Read and Write, and is saved as an integer under "chosen". It starts from the
 * integer 0.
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
    public class GH_ENUM_ReleaseType : GH_Component
    {
        private EventHandler handler;
        public Structs.ENUM_ReleaseType chosen = new Structs.ENUM_ReleaseType(0);

        public GH_ENUM_ReleaseType()
          : base("ReleaseType", "RType",
            "ReleaseT",
            "AXISVM", " Inputs")
        {
            handler = new EventHandler(OnHandler);
        }

        public void OnHandler(object sender, EventArgs e)
        {
            chosen = new Structs.ENUM_ReleaseType((EReleaseType)Enum.Parse(typeof(EReleaseType), ((ToolStripMenuItem)sender).Text));
            // Without this the stored choice would change but the output would keep the old value
            // until something else triggered a new solution.
            this.ExpireSolution(true);        
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager){}

        public override void AppendAdditionalMenuItems(ToolStripDropDown menu)
        {
            foreach (EReleaseType item in Enum.GetValues(typeof(EReleaseType)))
            {
                menu.Items.Add(item.ToString(), null, handler);
            }
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new ENUM_ReleaseTypeParameter(), "ReleaseType", "RType", "ReleaseType", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            DA.SetData(0, new ENUM_ReleaseType(chosen.t));
        }

        public override GH_Exposure Exposure => GH_Exposure.hidden;
        protected override System.Drawing.Bitmap Icon => Resource1.ic_AxParam;
        /// <summary>
        /// Grasshopper matches saved documents to this component by this GUID, so it must stay
        /// fixed for them to load it.
        /// </summary>
        public override Guid ComponentGuid => new Guid("d6fb6b4d-d94d-55a8-883b-2f6d33bbb50d");

        public override bool Read(GH_IReader reader)
        {
            base.Read(reader);
            chosen = new Structs.ENUM_ReleaseType(reader.GetInt32("chosen"));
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
