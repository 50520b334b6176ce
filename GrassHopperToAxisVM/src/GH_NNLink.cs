/*
 * Builds an AXISVM node-to-node link on one simple line. An integer chooses which end is the
 * master node. A coordinate system and an optional reference set the link's axes, and the position
 * type and position place its interface. A stiffness set applies in each direction, with nonlinear
 * type and resistance sets used only when Nonlinearity is true. SolveInstance reads the inputs in
 * order, reports remarks and errors for the master point, coordinate system and reference, and
 * outputs one AxLink.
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
    public class GH_NNLink : GH_Component
    {
        public GH_NNLink() : base("AXISVM Node to Node Link", "AxNNLink", "AXISVM Node to Node Link Component", "AXISVM", "1. Elements") { }
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddParameter(new AxisLineParameter(), "AxLine", "AxL", "AXISVM Line (line type: simple line) where the NN link must be created.", GH_ParamAccess.item);
            pManager[0].Optional = false;
            // 1 picks the start point of the line and 2 picks its end point; 0 or no value is
            // handled separately in SolveInstance.
            pManager.AddIntegerParameter("MasterPoint", "MP", "Integer value (1 or 2), 1 means the starting point of the line, 2 means the end point of the line (given in the first input parameter).", GH_ParamAccess.item);
            pManager[1].Optional = true;
            pManager.AddParameter(new ENUM_SystemParameter(), "CSys", "CS", "Coordinate system (valid input: global or local)", GH_ParamAccess.item);
            pManager[2].Optional = false;
            // An AXISVM Reference component can be wired in here, or a reference ID from inside
            // AXISVM can be given, where 0 means automatic selection.
            pManager.AddParameter(new AxReferenceParameter(), "Ref", "Ref", "Reference or Reference ID, required in case of local coordinate system. 0 means automatic selection. Connect an AXISVM Reference component or create a reference inside AXISVM and refer to its ID.", GH_ParamAccess.item);
            pManager[3].Optional = true;
            pManager.AddParameter(new ENUM_BeamRibDistributionTypeParameter(), "PosType", "PT", "Select Projected for relative position or Length for absolute position [m] of the NN link interface.", GH_ParamAccess.item);
            pManager[4].Optional = false;
            pManager.AddNumberParameter("Position", "Pos", "Distance of the NN link interface from the master line.", GH_ParamAccess.item, 0.5);
            pManager[5].Optional = false;
            pManager.AddParameter(new XYZXXYYZZParameter(), "Stiffness", "SC", "Stiffness of the NN link in each direction, translational: [kN/m], rotational: [kN/rad].", GH_ParamAccess.item);
            pManager[6].Optional = false;
            pManager.AddBooleanParameter("Nonlinearity", "NL", "If true: nonlinear parameters are considered in each direction.", GH_ParamAccess.item, false);
            pManager[7].Optional = false;
            pManager.AddParameter(new XYZXXYYZZParameter(), "NonlinType", "NLT", "Nonlinear behaviour of the NN link in each direction - 0=TensionAndCompression, 1=TensionOnly, 2=CompressionOnly", GH_ParamAccess.item);
            pManager[8].Optional = true;
            pManager.AddParameter(new XYZXXYYZZParameter(), "Resistance", "R", "Resistance of the NN link in each direction, translational: [kN], rotational: [kNm]. Resistance is considered only if Nonlinearity is on (true).", GH_ParamAccess.item);
            pManager[9].Optional = true;
        }
        public override void AppendAdditionalMenuItems(ToolStripDropDown menu)
        {
            // Value lists are attached to input 2 (CSys) and input 4 (PosType), so these indices
            // must follow the registration order.
            Converter.AddItem(2, new GH_ENUM_System_ValueList(), menu, "Coordinate system types", "coordinate system types");
            Converter.AddItem(4, new GH_ENUM_BeamRibDistrType_ValueList(), menu, "Position types", "position types (projected / length)");
            base.AppendAdditionalMenuItems(menu);
        }
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxLinkParameter(), "AXISVM NN Link", "AxLink", "AXISVM Node to Node Link Element", GH_ParamAccess.item);
        }
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            AxisLine AxLine = new AxisLine();
            ENUM_System Enum_ReferenceSystem = new ENUM_System();
            // Stays 0 when nothing is wired, which the check below treats the same as no master
            // point.
            int MasterPoint = 0;
            // Read only when a reference is connected; otherwise the default AxReference is passed
            // on.
            AxReference AxRef = new AxReference();
            ENUM_BeamRibDistributionType Enum_PosType = new ENUM_BeamRibDistributionType();
            double d = 0;
            XYZXXYYZZ Stiffness = new XYZXXYYZZ();
            bool Nonlinearity = false;
            XYZXXYYZZ NonlinType = new XYZXXYYZZ();
            XYZXXYYZZ Resistance = new XYZXXYYZZ();


            if (!DA.GetData(0, ref AxLine)) { }
            // Example: no input or 0 gives a remark; 1 or 2 passes silently; 3 gives an error.
            if (!DA.GetData(1, ref MasterPoint) || MasterPoint == 0) { AddRuntimeMessage(GH_RuntimeMessageLevel.Remark, "Master point has not been defined, therefore Position is set to 0.5."); }
            else { if (MasterPoint != 1 && MasterPoint != 2) AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Invalid Master point input is given. Use 1 or 2 as input."); }
            // The coordinate-system type includes a reference option, which this input rejects;
            // only global or local are accepted.
            if (!DA.GetData(2, ref Enum_ReferenceSystem)) { }
            else { if (Enum_ReferenceSystem.Value.t == ESystem.S_REFERENCE) AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Invalid CSys input is selected. Choose Global or Local."); }
            // CSys is read first so that this check sees the chosen system. A missing reference is
            // an error only when the system is local.
            if (!DA.GetData(3, ref AxRef) && Enum_ReferenceSystem.Value.t == ESystem.S_LOCAL) { AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Reference input is required, since local coordinate system is chosen."); }
            if (!DA.GetData(4, ref Enum_PosType)) { }
            // Position from input 5, which keeps its registered 0.5 default when unwired.
            if (!DA.GetData(5, ref d)) { }
            if (!DA.GetData(6, ref Stiffness)) { }
            // Read before inputs 8 and 9 because their remarks depend on it.
            if (!DA.GetData(7, ref Nonlinearity)) { }
            // Nonlinear types given while Nonlinearity is false only produce a remark; the values
            // are still passed on.
            if (!DA.GetData(8, ref NonlinType)) { }
            else
            {
                if (!Nonlinearity)
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Remark, "Nonlin. types are considered only if Nonlinearity input is true.");
            }
            // Resistances follow the same rule: a remark is added, and the values are still passed
            // on.
            if (!DA.GetData(9, ref Resistance)) { }
            else
            {
                if (!Nonlinearity)
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Remark, "Resistances are considered only if Nonlinearity input is true.");
            }

            // Uses the AxLink overload for one line and a master point, passing the master point
            // integer as it was read.
            AxLink myLink = new AxLink(AxLine.Value, MasterPoint, Enum_ReferenceSystem.Value, AxRef.Value, Enum_PosType.Value, d, Stiffness.Value, Nonlinearity, NonlinType.Value, Resistance.Value);




            DA.SetData(0, myLink);

        }
        /// <summary>
        /// Sixth toolbar section, next to the line-to-line link, with the obscure flag also set.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.senary | GH_Exposure.obscure;
        protected override System.Drawing.Bitmap Icon => Resource1.ic_AxNNLink;
        public override Guid ComponentGuid => new Guid("54fad1a1-905b-4c3e-bde5-c77e305f5f6e");
    }
}
