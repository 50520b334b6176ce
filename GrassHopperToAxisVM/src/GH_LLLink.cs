/*
 * Builds an AXISVM line-to-line link from a master line, a slave line, and two simple lines that
 * link the start and the end of the master line. The position type and position place the link
 * interface. A stiffness set applies in each direction, and the nonlinear type and resistance sets
 * matter only when Nonlinearity is true. SolveInstance reads all ten inputs in order, adds remarks
 * when nonlinear data is given without Nonlinearity, and outputs one AxLink.
 */
using System;
using System.Drawing;
using System.Linq;
using AxisVM;
using System.Windows.Forms;

using Grasshopper.GUI;
using Grasshopper.GUI.Canvas;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Attributes;
using Grasshopper.Kernel.Special;
using Grasshopper.Kernel.Types;

using Rhino;
using Rhino.Geometry;
using Rhino.Collections;
using Rhino.DocObjects;
using Grasshopper;
using GrassHopperToAxisVM.Properties;


namespace GrassHopperToAxisVM
{
    public class GH_LLLink : GH_Component
    {
        public GH_LLLink() : base("AXISVM Line to Line Link", "AxLLLink", "AXISVM Line To Line Link Component", "AXISVM", "1. Elements") { }
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // Each Optional assignment uses the index just registered, so the order of the
            // AddParameter calls sets the indices that SolveInstance and AppendAdditionalMenuItems
            // rely on.
            pManager.AddParameter(new AxisLineParameter(), "AxLineMaster", "AxL_M", "AxLine, master line of the LL link.", GH_ParamAccess.item);
            pManager[0].Optional = false;
            pManager.AddParameter(new AxisLineParameter(), "AxLineSlave", "AxL_S", "AxLine, slave line of the LL link.", GH_ParamAccess.item);
            pManager[1].Optional = false;
            pManager.AddParameter(new AxisLineParameter(), "AxLineStartLink", "AxL_SL", "AxLine (line type: simple line), start link of the master line.", GH_ParamAccess.item);
            pManager[2].Optional = false;
            pManager.AddParameter(new AxisLineParameter(), "AxLineEndLink", "AxL_EL", "AxLine (line type: simple line), end link of the master line.", GH_ParamAccess.item);
            pManager[3].Optional = false;
            // With Projected, Position is a relative position; with Length, it is an absolute
            // distance in metres.
            pManager.AddParameter(new ENUM_BeamRibDistributionTypeParameter(), "PosType", "PT", "Select Projected for relative position or Length for absolute position [m] of the LL link interface.", GH_ParamAccess.item);
            pManager[4].Optional = false;
            // Defaults to 0.5, which with the Projected type reads as a relative position.
            pManager.AddNumberParameter("Position", "Pos", "Distance of the LL link interface from the master line.", GH_ParamAccess.item, 0.5);
            pManager[5].Optional = false;
            pManager.AddParameter(new XYZXXYYZZParameter(), "Stiffness", "SC", "Stiffness of the LL link in each direction, translational: [kN/m/m], rotational: [kN/rad/m].", GH_ParamAccess.item);
            pManager[6].Optional = false;
            pManager.AddBooleanParameter("Nonlinearity", "NL", "If true: nonlinear parameters are considered in each direction.", GH_ParamAccess.item, false);
            pManager[7].Optional = false;
            pManager.AddParameter(new XYZXXYYZZParameter(), "NonlinType", "NLT", "Nonlinear behaviour of the LL link in each direction - 0=TensionAndCompression, 1=TensionOnly, 2=CompressionOnly", GH_ParamAccess.item);
            pManager[8].Optional = true;
            pManager.AddParameter(new XYZXXYYZZParameter(), "Resistance", "R", "Resistance of the LL link in each direction, translational: [kN/m], rotational: [kNm/m]. Resistance is considered only if Nonlinearity is on (true).", GH_ParamAccess.item);
            pManager[9].Optional = true;

        }
        public override void AppendAdditionalMenuItems(ToolStripDropDown menu)
        {
            // The position-type value list is attached to input 4 (PosType), which must stay at
            // that index.
            Converter.AddItem(4, new GH_ENUM_BeamRibDistrType_ValueList(), menu, "Position types", "position types (projected / length)");
            base.AppendAdditionalMenuItems(menu);
        }
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxLinkParameter(), "AXISVM LL Link", "AxLink", "AXISVM Line to Line Link Element", GH_ParamAccess.item);
        }
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            AxisLine AxLineMaster = new AxisLine();
            AxisLine AxLineSlave = new AxisLine();
            AxisLine AxLineStartLink = new AxisLine();
            AxisLine AxLineEndLink = new AxisLine();
            ENUM_BeamRibDistributionType Enum_PosType = new ENUM_BeamRibDistributionType();
            // Position read from input 5; it keeps the registered 0.5 default when nothing is
            // wired.
            double d = 0;
            XYZXXYYZZ Stiffness = new XYZXXYYZZ();
            bool Nonlinearity = false;
            XYZXXYYZZ NonlinType = new XYZXXYYZZ();
            XYZXXYYZZ Resistance = new XYZXXYYZZ();


            if (!DA.GetData(0, ref AxLineMaster)) { }
            if (!DA.GetData(1, ref AxLineSlave)) { }
            if (!DA.GetData(2, ref AxLineStartLink)) { }
            if (!DA.GetData(3, ref AxLineEndLink)) { }
            if (!DA.GetData(4, ref Enum_PosType)) { }
            if (!DA.GetData(5, ref d)) { }
            if (!DA.GetData(6, ref Stiffness)) { }
            // Nonlinearity must be read before inputs 8 and 9 because their remarks depend on it.
            if (!DA.GetData(7, ref Nonlinearity)) { }
            // Nonlinear types given while Nonlinearity is false only produce a remark; the values
            // are still passed to AxLink.
            if (!DA.GetData(8, ref NonlinType)) { }
            else
            {
                if (!Nonlinearity)
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Remark, "Nonlin. types are considered only if Nonlinearity input is true.");
            }
            // Same rule for resistances: a remark is added, and the values are still passed on.
            if (!DA.GetData(9, ref Resistance)) { }
            else
            {
                if (!Nonlinearity)
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Remark, "Resistances are considered only if Nonlinearity input is true.");
            }

            // Line links use the AxLink overload that takes four lines, while the node-to-node
            // component uses the overload with one line and a master point.
            AxLink myLinkLL = new AxLink(AxLineMaster.Value, AxLineSlave.Value, AxLineStartLink.Value, AxLineEndLink.Value, Enum_PosType.Value, d, Stiffness.Value, Nonlinearity, NonlinType.Value, Resistance.Value);


            DA.SetData(0, myLinkLL);

        }
        /// <summary>
        /// Sixth toolbar section, with the obscure flag also set.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.senary | GH_Exposure.obscure;
        protected override System.Drawing.Bitmap Icon => Resource1.ic_AxLLLink;
        public override Guid ComponentGuid => new Guid("a8a193d6-2869-4bc5-a428-350e0fc87123");
    }
}
