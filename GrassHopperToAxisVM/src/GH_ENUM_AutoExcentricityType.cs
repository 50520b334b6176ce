/*
 * Menu-driven component with no inputs that outputs one auto eccentricity enum value.
 * AppendAdditionalMenuItems lists every enum member by name, OnHandler parses the clicked item's
 * text into chosen and expires the solution, and SolveInstance emits chosen. Read and Write keep
 * chosen in the saved document as an integer under the key "chosen".
 */
using System;
using Grasshopper.Kernel;
using static GrassHopperToAxisVM.Structs;

namespace GrassHopperToAxisVM {

    public class GH_ENUM_AutoExcentricityType : GH_Component

    {
        /// <summary>
        /// A single delegate, created in the constructor, is attached to every menu item each time
        /// the context menu is built.
        /// </summary>
        EventHandler handler;
        /// <summary>
        /// Holds the enum's 0 value until a menu item is picked or a saved value is read.
        /// </summary>
        public Structs.ENUM_AutoExcentricityType chosen = new Structs.ENUM_AutoExcentricityType(0);

        public GH_ENUM_AutoExcentricityType() :
            base("AutoEccentricityType", "AEccT", "AutoEccentricityType", "AXISVM", " Inputs") {

            handler = new EventHandler(OnHandler);
        }

        public void OnHandler(object sender, EventArgs e)
        {

            // Enum.Parse succeeds because each item's text is the member's ToString name; a
            // changed menu caption would make the parse throw.
            chosen = new Structs.ENUM_AutoExcentricityType((AxisVM.EAutoExcentricityType)Enum.Parse(typeof(AxisVM.EAutoExcentricityType),

                ((System.Windows.Forms.ToolStripMenuItem)sender).Text));

            // Passing true recomputes immediately, so downstream components see the new choice.
            ExpireSolution(true);
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {

        }

        public override void AppendAdditionalMenuItems(System.Windows.Forms.ToolStripDropDown menu)
        {

            foreach (AxisVM.EAutoExcentricityType i in
                (AxisVM.EAutoExcentricityType[])(Enum.GetValues(typeof(AxisVM.EAutoExcentricityType))))
                menu.Items.Add(i.ToString(), null, handler);

        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new ENUM_AutoExcentricityTypeParameter(), "AutoEccentricityType", "AutoEccType", "AutoEccentricityType", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            DA.SetData(0, new ENUM_AutoExcentricityType(chosen.t));
        }

        public override GH_Exposure Exposure
        {
            // Hidden exposure keeps this component off the ribbon; it is reachable only by search
            // or from existing definitions.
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
            get { return new Guid("3079194f-f004-fe04-715f-421f93f2d65e"); }
        }

        public override bool Read(GH_IO.Serialization.GH_IReader reader)
        {
            base.Read(reader);
            // The key must match the one used in Write, and the integer is turned back into the
            // struct through its int constructor.
            chosen = new Structs.ENUM_AutoExcentricityType(reader.GetInt32("chosen"));
            return true;
        }

        public override bool Write(GH_IO.Serialization.GH_IWriter writer)
        {
            base.Write(writer);
            writer.SetInt32("chosen", (int)chosen.t);
            return true;
        }
    }
}
