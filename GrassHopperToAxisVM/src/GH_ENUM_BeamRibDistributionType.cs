/*
 * Component with no inputs that outputs a beam/rib distribution enum value chosen from its context
 * menu. AppendAdditionalMenuItems adds one item per enum member, and OnHandler maps the clicked
 * text back to a value, stores it in chosen and expires the solution. SolveInstance emits chosen,
 * while Read and Write save and restore it as an integer.
 */
using System;
using Grasshopper.Kernel;
using static GrassHopperToAxisVM.Structs;

namespace GrassHopperToAxisVM {

    public class GH_ENUM_BeamRibDistributionType : GH_Component
    {
        /// <summary>
        /// Created once in the constructor and shared by all menu items, which are told apart
        /// through the sender's text.
        /// </summary>
        EventHandler handler;
        /// <summary>
        /// Defaults to the enum's 0 value until the user picks from the menu or a document is
        /// loaded.
        /// </summary>
        public Structs.ENUM_BeamRibDistributionType chosen = new Structs.ENUM_BeamRibDistributionType(0);

        public GH_ENUM_BeamRibDistributionType() :
            base("BeamRibDistributionType", "B/RDistT", "BeamRibDistributionType", "AXISVM", " Inputs") {

            handler = new EventHandler(OnHandler);
        }

        public void OnHandler(object sender, EventArgs e)
        {

            // The sender is cast to ToolStripMenuItem, and its caption must be an exact enum
            // member name for Enum.Parse to succeed.
            chosen = new Structs.ENUM_BeamRibDistributionType((AxisVM.EBeamRibDistributionType)Enum.Parse(typeof(AxisVM.EBeamRibDistributionType),

                ((System.Windows.Forms.ToolStripMenuItem)sender).Text));

            // Re-solving updates the output immediately after the choice changes.
            ExpireSolution(true);
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {

        }

        public override void AppendAdditionalMenuItems(System.Windows.Forms.ToolStripDropDown menu)
        {

            // The menu is rebuilt from Enum.GetValues each time it opens, so new enum members
            // appear without code changes.
            foreach (AxisVM.EBeamRibDistributionType i in
                (AxisVM.EBeamRibDistributionType[])(Enum.GetValues(typeof(AxisVM.EBeamRibDistributionType))))
                menu.Items.Add(i.ToString(), null, handler);

        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new ENUM_BeamRibDistributionTypeParameter(), "BeamRibDistributionType", "B/RDistType", "BeamRibDistributionType", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            DA.SetData(0, new ENUM_BeamRibDistributionType(chosen.t));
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
            get { return new Guid("97ab27d1-d358-00f7-45f8-5225c4bba763"); }
        }

        public override bool Read(GH_IO.Serialization.GH_IReader reader)
        {
            base.Read(reader);
            // Uses the same "chosen" key as Write.
            chosen = new Structs.ENUM_BeamRibDistributionType(reader.GetInt32("chosen"));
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
