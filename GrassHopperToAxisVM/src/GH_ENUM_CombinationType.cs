/*
 * Grasshopper component with no inputs that outputs one ECombinationType value chosen from its
 * context menu. The menu lists every enum member and passes each one's name to OnHandler.
 * OnHandler parses the name back into the enum, stores it in chosen and re-solves. The choice is
 * saved in the document as an integer under "chosen" and restored by Read, and it is 0 until the
 * user picks an item.
 */
namespace GrassHopperToAxisVM
{
    using AxisVM;
    using Grasshopper.GUI;
    using Grasshopper.GUI.Canvas;
    using Grasshopper.Kernel;
    using GrassHopperToAxisVM.Properties;
    using GH_IO.Serialization;
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Windows.Forms.Layout;
    
    using System.Drawing.Drawing2D;
    
    
    
    public class GH_ENUM_CombinationType: GH_Component {
        EventHandler handler;

        public GH_ENUM_CombinationType()
          : base("CombinationType", "CT", "CombinationType", "AXISVM", " Inputs") {
            handler = new EventHandler(OnHandler);
        }
        
        public Structs.ENUM_CombinationType chosen = new Structs.ENUM_CombinationType(0);

        public void OnHandler(object sender, EventArgs e) {
            // Depends on each menu item's text being the exact enum name written by
            // AppendAdditionalMenuItems.
            chosen = new Structs.ENUM_CombinationType((ECombinationType)Enum.Parse(typeof(ECombinationType), ((ToolStripMenuItem)sender).Text));
            ExpireSolution(true);
        }

        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager) {
        }


public override void AppendAdditionalMenuItems(ToolStripDropDown menu) {

// Items are appended on every menu opening and all share the single handler created in the
// constructor.
foreach (ECombinationType t in Enum.GetValues(typeof(ECombinationType))) {
          menu.Items.Add(t.ToString(), null, handler);
        }
}

    protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager) {
        pManager.AddParameter(new ENUM_CombinationTypeParameter(), "CombinationType", "CT", "CombinationType", GH_ParamAccess.item);
    }

    protected override void SolveInstance(IGH_DataAccess DA) {
       DA.SetData(0, new ENUM_CombinationType(chosen.t));
    }

    public override GH_Exposure Exposure => GH_Exposure.hidden;

    protected override System.Drawing.Bitmap Icon => Resource1.ic_AxParam;

    public override Guid ComponentGuid => new Guid("a523950f-8c27-68bd-fd1c-eb83a2a349cd");

   public override bool Read(GH_IReader reader) {
           base.Read(reader);
           // Restores by numeric value, so stored documents follow the enum's integer values
           // rather than its names.
           chosen = new Structs.ENUM_CombinationType(reader.GetInt32("chosen"));
           return true;
       }
       
       public override bool Write(GH_IWriter writer) {
           base.Write(writer);
           writer.SetInt32("chosen", (int)chosen.t);
           return true;
       }
   }
}
