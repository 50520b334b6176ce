/*
 * Outputs one AxisVM.ELEEccAlignementPoint value, wrapped in Structs.ENUM_LEEccAlignementPoint,
 * from a component with no inputs. Each enum member is a right-click menu item. OnHandler parses
 * the clicked text into the enum, stores it in chosen and expires the solution, so SolveInstance
 * emits a new wrapper of chosen.t on output 0. Write and Read carry chosen through saves as an
 * integer under the key "chosen".
 */
using System;

using Grasshopper.Kernel;
using Rhino.Geometry;
using GH_IO.Serialization;
using Grasshopper.Kernel.Attributes;
using Grasshopper.Kernel.Special;
using static GrassHopperToAxisVM.Structs;

namespace GrassHopperToAxisVM
{
    public class GH_ENUM_LEEccAlignementPoint : GH_Component
    {
        #region fields
        /// <summary>
        /// Starts at underlying value 1, not 0, until a menu pick or Read changes it.
        /// </summary>
        public Structs.ENUM_LEEccAlignementPoint chosen = new Structs.ENUM_LEEccAlignementPoint(1);
        /// <summary>
        /// One delegate shared by all menu items, so picks are told apart only by the sender's
        /// text.
        /// </summary>
        System.EventHandler handler;
        #endregion
        public GH_ENUM_LEEccAlignementPoint() : base("LEEccAlignementPoint", "LEEccAP",
            "LEEccAlignementPoint",
            "AXISVM", " Inputs")
        {
            handler = new System.EventHandler(OnHandler);
        }
        public void OnHandler(object sender, System.EventArgs e)
        {
            // The text was produced by the member's ToString, so Enum.Parse maps it back.
            // ExpireSolution(true) makes SolveInstance run again with the new value.
            chosen = new Structs.ENUM_LEEccAlignementPoint((AxisVM.ELEEccAlignementPoint)Enum.Parse(typeof(AxisVM.ELEEccAlignementPoint), ((System.Windows.Forms.ToolStripMenuItem)sender).Text));
            ExpireSolution(true);
        }
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
        }
        public override void AppendAdditionalMenuItems(System.Windows.Forms.ToolStripDropDown menu)
        {
            foreach (var opt in Enum.GetValues(typeof(AxisVM.ELEEccAlignementPoint)))
            {
                // Builds one menu item per enum member each time the menu opens.
                menu.Items.Add(opt.ToString(), null, handler);
            }
        }
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new ENUM_LEEccAlignementPointParameter(), "LEEccAlignementPoint", "LEEccAP", "LEEccAlignementPoint", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // Writes a new wrapper of chosen.t to output 0, the only registered parameter.
            DA.SetData(0, new ENUM_LEEccAlignementPoint(chosen.t));
        }
        public override GH_Exposure Exposure => GH_Exposure.hidden;
        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Properties.Resource1.ic_AxParam;
            }
        }
        /// <summary>
        /// Identity Grasshopper uses for saved instances; keep it fixed.
        /// </summary>
        public override Guid ComponentGuid { get { return new Guid("8c8b7d5e-8989-70b8-ad08-83d875be25fc"); } }
        #region Save and Load stuff
        public override bool Read(GH_IReader reader)
        {
            base.Read(reader);
            // base.Read restores the common state first, then the stored integer becomes the
            // selection.
            chosen = new Structs.ENUM_LEEccAlignementPoint(reader.GetInt32("chosen"));
            return true;
        }
        public override bool Write(GH_IWriter writer)
        {
            base.Write(writer);
            // Stored numerically, so renumbering the enum would change what existing files load.
            writer.SetInt32("chosen", (int)chosen.t);
            return true;
        }
        #endregion
    }

}
