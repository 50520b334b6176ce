/*
 * Builds one AXISVM load case from a name, a load case type, an optional load group and eighteen
 * list inputs of load definitions, and sends it out as a single AxLoadCase. SolveInstance reads
 * every input by the index it was registered at, so the order of the Add calls and the indices
 * used in SolveInstance must stay in step. Each list input is unwrapped item by item: null
 * wrappers are skipped, and the inner Value goes into a matching Structs list that is handed to
 * the AxLoadCase constructor. A rejected load case type or load group type, or having no load
 * inputs wired at all, adds an error message. In each of these cases the method still builds the
 * load case and sets the output.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Grasshopper.Kernel;
using System.Linq;

using System.Windows.Forms;
using COMTypes = System.Runtime.InteropServices.ComTypes;

using static GrassHopperToAxisVM.Structs;

namespace GrassHopperToAxisVM
{
    public class GH_LC_OBSOLETE_V7p2 : AxGH_Component
    {
        public GH_LC_OBSOLETE_V7p2() : base("AXISVM Load Case-V7p2", "AxLC", "Component to define AXISVM Load Cases", "AXISVM", "2. Loads") { }

        public override void CreateAttributes()
        {
            m_attributes = new CustomInputParamFontAttributes(this);
        }
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            // The "ST1" default applies only when nothing is connected; a connected empty or blank
            // string still reaches the blank-name check in SolveInstance.
            pManager.AddTextParameter("Name", "N", "Name of the load case. Default value: ST1", GH_ParamAccess.item, "ST1");
            pManager.AddParameter(new ENUM_LoadCaseTypeParameter(), "LC Type", "T", "Load case type. Valid types: standard (default), influence line, vibration, moving, dynamic, manual seismic, manual prestress, fire, CFD, self weight. Other types are set automatically based on load definition, if required.",
                GH_ParamAccess.item);
            // The type input is required and has no default, unlike the name.
            pManager[1].Optional = false;

            // From here on, pManager[n] points at the n-th parameter added, and SolveInstance
            // reads the same n. Inserting or reordering a parameter shifts every later index in
            // both methods.
            pManager.AddParameter(new AxLoadGroupParameter(), "AxLoadGroup", "AxLG", "The loadcase is considered in this loadgroup in AXISVM", GH_ParamAccess.item);
            pManager[2].Optional = true;


            // Inputs 3 to 20 are all the load lists. The wiring check in SolveInstance loops over
            // exactly this range, so adding a load input outside it leaves that input out of the
            // check.
            pManager.AddParameter(new AxNodalLoadParameter(), "AxNodalLoads", "AxNL", "AXISVM Nodal Load", GH_ParamAccess.list);
            pManager[3].Optional = true;

            pManager.AddParameter(new AxLineConcentratedLoadParameter(), "AxConcLineLoads", "AxCLL", "AXISVM Concentrated Line Load", GH_ParamAccess.list);
            pManager[4].Optional = true;

            pManager.AddParameter(new AxDistributedLineLoadParameter(), "AxDistrLineLoads", "AxDLL", "AXISVM Distributed Line Load", GH_ParamAccess.list);
            pManager[5].Optional = true;


            pManager.AddParameter(new AxDomainConcentratedLoadParameter(), "AxDomainConcLoads", "AxDCL", "AXISVM Domain Concentrated Load", GH_ParamAccess.list);
            pManager[6].Optional = true;

            pManager.AddParameter(new AxDomainPanelPolyLineLoadParameter(), "AxDomainPolyLineLoads", "AxDPLL", "AXISVM PolyLine loads for domains", GH_ParamAccess.list);
            pManager[7].Optional = true;

            pManager.AddParameter(new AxDistributedDomainLoadParameter(), "AxDistrDomainLoads", "AxDDL", "AXISVM Distributed Domain Load", GH_ParamAccess.list);
            pManager[8].Optional = true;

            pManager.AddParameter(new AxDomainPanelAreaLoadParameter(), "AxDomainAreaLoads", "AxDAL", "AXISVM Domain Area Loads", GH_ParamAccess.list);
            pManager[9].Optional = true;

            pManager.AddParameter(new AxDomainPanelFluidLoadParameter(), "AxDomainFluidLoads", "AxDFL", "AXISVM Domain/Surface Fluid Loads", GH_ParamAccess.list);
            pManager[10].Optional = true;

            pManager.AddParameter(new AxDistributedSurfaceLoadParameter(), "AxDistrSurfaceLoads", "AxDSL", "AXISVM Distributed Surface Load", GH_ParamAccess.list);
            pManager[11].Optional = true;


            pManager.AddParameter(new AxLoadPanelParameter(), "AxLoadPanels", "AxLP", "AXISVM Load Panels", GH_ParamAccess.list);
            pManager[12].Optional = true;

            pManager.AddParameter(new AxPanelConncentratedLoadParameter(), "AxPanelConcLoads", "AxPCL", "AXISVM Concentrated Loads for Load Panels", GH_ParamAccess.list);
            pManager[13].Optional = true;
            // This reuses the parameter type of input 7, and input 70 reuses the type of input 9.
            // Domain loads and load-panel loads of the same kind differ only by the input index
            // they arrive on.
            pManager.AddParameter(new AxDomainPanelPolyLineLoadParameter(), "AxPanelPolyLineLoads", "AxPPLL", "AXISVM PolyLine loads for Load Panels", GH_ParamAccess.list);
            pManager[14].Optional = true;
            pManager.AddParameter(new AxDomainPanelAreaLoadParameter(), "AxPanelAreaLoads", "AxPPAL", "AXISVM Polyarea Loads for Load Panels", GH_ParamAccess.list);
            pManager[15].Optional = true;

            pManager.AddParameter(new AxSelfWeightParameter(), "AxSelfWeightLoads", "AxSW", "AXISVM Self-Weight load", GH_ParamAccess.list);
            pManager[16].Optional = true;
            pManager.AddParameter(new AxThermalLoadParameter(), "AxThermalLoads", "AxTL", "AXISVM Thermal Load", GH_ParamAccess.list);
            pManager[17].Optional = true;
            pManager.AddParameter(new AxSnowLoadParameter(), "AxSnowLoads", "AxSL", "AXISVM Snow Load", GH_ParamAccess.list);
            pManager[18].Optional = true;
            pManager.AddParameter(new AxWindLoadParameter(), "AxWindLoads", "AxWL", "AXISVM Wind Load", GH_ParamAccess.list);
            pManager[19].Optional = true;
            pManager.AddParameter(new AxSupportDisplacementParameter(), "AxSupportDisplLoads", "AxSD", "AXISVM Support Displacement Loads", GH_ParamAccess.list);
            pManager[20].Optional = true;



            InitialFillNecessityList();
        }

        public override void AppendAdditionalMenuItems(ToolStripDropDown menu)
        {
            // The 1 is the index of the LC Type input, so the value list is tied to that input. It
            // must change if that input moves.
            Converter.AddItem(1, new GH_ENUM_LoadCaseType_ValueList(), menu, "Load case types", "load case types");
            base.AppendAdditionalMenuItems(menu);
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            // This is the only output. SolveInstance fills it at index 0 as its last step.
            pManager.AddParameter(new AxLoadCaseParameter(), "AXISVM Load Case", "AxLC", "AXISVM Load Case", GH_ParamAccess.item);
        }


        /// <summary>
        /// Reads and checks the scalar inputs first, then gathers the load lists, then picks
        /// between two AxLoadCase constructors, depending on whether a load group was supplied.
        /// </summary>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // These wrapper lists receive the raw items from GetDataList. Each one pairs with a
            // contentIn list below, which holds the unwrapped Structs values.
            List<AxNodalLoad> inNodalLoads = new List<AxNodalLoad>();
            List<AxLineConcentratedLoad> inConcLineLoads = new List<AxLineConcentratedLoad>();
            List<AxDistributedLineLoad> inDistrLineLoads = new List<AxDistributedLineLoad>();
            List<AxSelfWeight> inSelfWeightLoads = new List<AxSelfWeight>();
            List<AxDistributedSurfaceLoad> inDistrSurfaceLoads = new List<AxDistributedSurfaceLoad>();
            List<AxDistributedDomainLoad> inDistrDomainLoad = new List<AxDistributedDomainLoad>();
            List<AxDomainPanelAreaLoad> inDomainPanelAreaLoad = new List<AxDomainPanelAreaLoad>();
            List<AxDomainPanelFluidLoad> inDomainFluidLoad = new List<AxDomainPanelFluidLoad>();
            List<AxDomainConcentratedLoad> inDomainConcLoads = new List<AxDomainConcentratedLoad>();
            List<AxThermalLoad> inThermalLoads = new List<AxThermalLoad>();
            List<AxLoadPanel> inLoadPanels = new List<AxLoadPanel>();
            List<AxSnowLoad> inSnowLoads = new List<AxSnowLoad>();
            List<AxWindLoad> inWindLoads = new List<AxWindLoad>();
            List<AxSupportDisplacement> inSupportDisplLoads = new List<AxSupportDisplacement>();
            List<AxPanelConncentratedLoad> inPanelConcLoads = new List<AxPanelConncentratedLoad>();
            List<AxDomainPanelAreaLoad> inPanelAreaLoads = new List<AxDomainPanelAreaLoad>();
            List<AxDomainPanelPolyLineLoad> inPanelPolyLineLoads = new List<AxDomainPanelPolyLineLoad>();
            List<AxDomainPanelPolyLineLoad> inDomainPolyLineLoads = new List<AxDomainPanelPolyLineLoad>();

            // The unwrapped values passed to AxLoadCase. A list stays empty when its input has no
            // data or holds only nulls.
            List<Structs.AxNodalLoad> contentInNodalLoads = new List<Structs.AxNodalLoad>();
            List<Structs.AxLineConcentratedLoad> contentInConcLineLoads = new List<Structs.AxLineConcentratedLoad>();
            List<Structs.AxDistributedLineLoad> contentInDistrLineLoads = new List<Structs.AxDistributedLineLoad>();
            List<Structs.AxSelfWeight> contentInSelfWeightLoads = new List<Structs.AxSelfWeight>();
            List<Structs.AxDistributedSurfaceLoad> contentInDistrSurfaceLoads = new List<Structs.AxDistributedSurfaceLoad>();
            List<Structs.AxDistributedDomainLoad> contentInDistrDomainLoad = new List<Structs.AxDistributedDomainLoad>();
            List<Structs.AxDomainPanelAreaLoad> contentInDomainPanelAreaLoad = new List<Structs.AxDomainPanelAreaLoad>();
            List<Structs.AxDomainPanelFluidLoad> contentInDomainFluidLoad = new List<Structs.AxDomainPanelFluidLoad>();
            List<Structs.AxDomainConcentratedLoad> contentInDomainConcLoads = new List<Structs.AxDomainConcentratedLoad>();
            List<Structs.AxThermalLoad> contentInThermalLoads = new List<Structs.AxThermalLoad>();
            List<Structs.AxLoadPanel> contentInLoadPanels = new List<Structs.AxLoadPanel>();
            List<Structs.AxSnowLoad> contentInSnowLoads = new List<Structs.AxSnowLoad>();
            List<Structs.AxWindLoad> contentInWindLoads = new List<Structs.AxWindLoad>();
            List<Structs.AxSupportDisplacement> contentInSupportDisplLoads = new List<Structs.AxSupportDisplacement>();
            List<Structs.AxPanelConncentratedLoad> contentInPanelConcLoads = new List<Structs.AxPanelConncentratedLoad>();
            List<Structs.AxDomainPanelAreaLoad> contentInPanelAreaLoads = new List<Structs.AxDomainPanelAreaLoad>();
            List<Structs.AxDomainPanelPolyLineLoad> contentInPolyLineLoads = new List<Structs.AxDomainPanelPolyLineLoad>();
            List<Structs.AxDomainPanelPolyLineLoad> contentInDomainPolyLineLoads = new List<Structs.AxDomainPanelPolyLineLoad>();
            // It stays null if input 0 yields no data, and then the check below aborts the
            // solution.
            string lName = null;

            AxLoadGroup inLG = null;
            ENUM_LoadCaseType inLCType = new ENUM_LoadCaseType();



            DA.GetData(0, ref lName);
            // IsNullOrWhiteSpace already covers null and empty. Aborting returns before any output
            // is set, so the component produces no load case for a blank name such as "  ".
            if (String.IsNullOrEmpty(lName) || String.IsNullOrWhiteSpace(lName))
            {
                DA.AbortComponentSolution();
                return;
            }

            // Types the user may not pick directly. A match only adds an error. The chosen type is
            // still passed to AxLoadCase at the end.
            var invalidLCTypesFromInput = new List<AxisVM.ELoadCaseType>()
            {
                AxisVM.ELoadCaseType.LC_TYPE_DYNAMIC,
                AxisVM.ELoadCaseType.LCV_SEISMIC_MANUAL,
                AxisVM.ELoadCaseType.LC_TYPE_MANUAL_PRESTRESS,
                AxisVM.ELoadCaseType.LC_TYPE_FIRE,
                AxisVM.ELoadCaseType.LC_TYPE_CFD,
                AxisVM.ELoadCaseType.LC_TYPE_SELF_WEIGHT,
                AxisVM.ELoadCaseType.LCV_IMPORTED
            };

            if (DA.GetData(1, ref inLCType))
            {
                // Both the wrapper and its Value are checked before reading .t, the underlying
                // AxisVM enum value, so an unset type does not throw here.
                if (inLCType != null && inLCType.Value != null && invalidLCTypesFromInput.Contains(inLCType.Value.t))
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, $"The selected load case type ({inLCType.Value.t}) can not be used as input. Check the hint of the LCType input parameter to see the valid load case types. " +
                        $"In case of snow and wind loads use the standard load case type.");
                }
            }

            // Load group types rejected for this input. As with the load case type, a match adds
            // an error message, but inLG is still used to build the load case.
            var invalidLGTypes = new List<AxisVM.ELoadGroupType>() {
                AxisVM.ELoadGroupType.LG_TYPE_MOVING,
                AxisVM.ELoadGroupType.LGT_COMB_ENVELOPE,
                AxisVM.ELoadGroupType.LGT_COMB_LCASE,
                AxisVM.ELoadGroupType.LGT_WIND,
                AxisVM.ELoadGroupType.LGT_SNOW };

            if (DA.GetData(2, ref inLG))
            {
                if (inLG != null && inLG.Value != null && invalidLGTypes.Contains(inLG.Value.lgt.t))
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, $"The selected load group type ({inLG.Value.lgt.t}) can not be used as input. Select another load group type or disconnect the load group from this load case. " +
                        $"Note: wind and snow loads do not require load group assignment, relevant load groups are going to be generated automatically.");
                }
            }

            // GetDataList returns false when an input has no data, which leaves both lists empty.
            // Nulls are skipped, so three incoming items with one null yield two entries.
            if (DA.GetDataList(3, inNodalLoads)) { foreach (var inNL in inNodalLoads) { if (inNL == null) continue; contentInNodalLoads.Add(inNL.Value); } }
            if (DA.GetDataList(4, inConcLineLoads)) { foreach (var inCLL in inConcLineLoads) { if (inCLL == null) continue; contentInConcLineLoads.Add(inCLL.Value); } }
            if (DA.GetDataList(5, inDistrLineLoads)) { foreach (var inDLL in inDistrLineLoads) { if (inDLL == null) continue; contentInDistrLineLoads.Add(inDLL.Value); } }

            if (DA.GetDataList(6, inDomainConcLoads)) { foreach (var inDL in inDomainConcLoads) { if (inDL == null) continue; contentInDomainConcLoads.Add(inDL.Value); } }
            // Domain polyline loads from input 7 go into contentInDomainPolyLineLoads. Panel
            // polyline loads from input 14 go into contentInPolyLineLoads. Both lists have the
            // same element type and are kept apart only by name.
            if (DA.GetDataList(7, inDomainPolyLineLoads)) { foreach (var inDL in inDomainPolyLineLoads) { if (inDL == null) continue; contentInDomainPolyLineLoads.Add(inDL.Value); } }
            if (DA.GetDataList(8, inDistrDomainLoad)) { foreach (var inDDL in inDistrDomainLoad) { if (inDDL == null) continue; contentInDistrDomainLoad.Add(inDDL.Value); } }
            if (DA.GetDataList(9, inDomainPanelAreaLoad)) { foreach (var inDAL in inDomainPanelAreaLoad) { if (inDAL == null) continue; contentInDomainPanelAreaLoad.Add(inDAL.Value); } }
            if (DA.GetDataList(10, inDomainFluidLoad))
            {
                foreach (var inDFL in inDomainFluidLoad)
                {
                    if (inDFL == null)
                    {
                        continue;
                    } 
                    contentInDomainFluidLoad.Add(inDFL.Value);
                }
            }
            if (DA.GetDataList(11, inDistrSurfaceLoads))
            {
                foreach (var inDSL in inDistrSurfaceLoads)
                {
                    if (inDSL == null)
                    {
                        continue;
                    }
                    contentInDistrSurfaceLoads.Add(inDSL.Value);
                }
            }



            if (DA.GetDataList(12, inLoadPanels)) { foreach (var inLP in inLoadPanels) { if (inLP == null) continue; contentInLoadPanels.Add(inLP.Value); } }
            if (DA.GetDataList(13, inPanelConcLoads)) { foreach (var inPCL in inPanelConcLoads) { if (inPCL == null) continue; contentInPanelConcLoads.Add(inPCL.Value); } }
            if (DA.GetDataList(14, inPanelPolyLineLoads)) { foreach (var inPD in inPanelPolyLineLoads) { if (inPD == null) continue; contentInPolyLineLoads.Add(inPD.Value); } }
            if (DA.GetDataList(15, inPanelAreaLoads)) { foreach (var inPAL in inPanelAreaLoads) { if (inPAL == null) continue; contentInPanelAreaLoads.Add(inPAL.Value); } }

            if (DA.GetDataList(16, inSelfWeightLoads)) { foreach (var inSW in inSelfWeightLoads) { if (inSW == null) continue; contentInSelfWeightLoads.Add(inSW.Value); } }
            if (DA.GetDataList(17, inThermalLoads)) { foreach (var inTL in inThermalLoads) { if (inTL == null) continue; contentInThermalLoads.Add(inTL.Value); } }
            if (DA.GetDataList(18, inSnowLoads)) { foreach (var inSL in inSnowLoads) { if (inSL == null) continue; contentInSnowLoads.Add(inSL.Value); } }
            if (DA.GetDataList(19, inWindLoads)) { foreach (var inWL in inWindLoads) { if (inWL == null) continue; contentInWindLoads.Add(inWL.Value); } }
            if (DA.GetDataList(20, inSupportDisplLoads)) { foreach (var inSD in inSupportDisplLoads) { if (inSD == null) continue; contentInSupportDisplLoads.Add(inSD.Value); } }

            // This counts wires, not gathered values. A wire that delivers only nulls still counts
            // as input, while a load input holding internalised data but no wire has a SourceCount
            // of zero and does not count.
            bool inputGiven = false;
            for (int i = 3; i <= 20; i++)
            {
                if (Params.Input[i].SourceCount != 0)
                    inputGiven = true;
            }
            // The error does not stop the method, so a load case with every list empty is still
            // built and output.
            if (!inputGiven)
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "No loads are defined in this loadcase.");


            // The constructor argument order differs from the input order; for example, self
            // weight comes fourth and snow comes after both polyline lists, with the panel
            // polyline list before the domain one. Nodal masses, line faults, influence lines,
            // moving loads and surface edge loads have no inputs here and are passed as empty
            // lists. The two calls differ only by inLG.Value, which is inserted before the name.
            AxLoadCase lc;
            if (inLG != null)
                lc = new AxLoadCase(contentInNodalLoads, contentInConcLineLoads, contentInDistrLineLoads, contentInSelfWeightLoads, contentInDistrSurfaceLoads, contentInDistrDomainLoad,
                    contentInDomainPanelAreaLoad, contentInDomainFluidLoad, contentInDomainConcLoads, contentInThermalLoads, contentInLoadPanels,
                    contentInPanelConcLoads, contentInPanelAreaLoads, contentInPolyLineLoads, contentInDomainPolyLineLoads, contentInSnowLoads, contentInWindLoads,
                    contentInSupportDisplLoads, new List<Structs.AxNodalMass> { }, new List<Structs.AxLineFaultOrTC> { }, new List<Structs.AxInfluenceLine> { }, new List<Structs.AxMovingLoad> { }, new List<Structs.AxSurfaceEdgeLoad> { }, inLG.Value, lName, inLCType.Value);
            else lc = new AxLoadCase(contentInNodalLoads, contentInConcLineLoads, contentInDistrLineLoads, contentInSelfWeightLoads, contentInDistrSurfaceLoads, contentInDistrDomainLoad,
                    contentInDomainPanelAreaLoad, contentInDomainFluidLoad, contentInDomainConcLoads, contentInThermalLoads, contentInLoadPanels,
                    contentInPanelConcLoads, contentInPanelAreaLoads, contentInPolyLineLoads, contentInDomainPolyLineLoads, contentInSnowLoads, contentInWindLoads,
                    contentInSupportDisplLoads, new List<Structs.AxNodalMass> { }, new List<Structs.AxLineFaultOrTC> { }, new List<Structs.AxInfluenceLine> { }, new List<Structs.AxMovingLoad> { }, new List<Structs.AxSurfaceEdgeLoad> { }, lName, inLCType.Value);

            DA.SetData(0, lc);
        }

        /// <summary>
        /// Hidden keeps the component off the toolbar. Definitions that already contain it still
        /// resolve it through ComponentGuid.
        /// </summary>
        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.hidden; }
        }

        protected override Bitmap Icon
        {
            get { return Properties.Resource1.ic_AxLoadCase; }
        }

        public override Guid ComponentGuid
        {
            // Saved definitions find the component by this GUID, so changing it would break
            // existing files that use this component.
            get { return new Guid("c1f6fcaf-2f63-404d-9eaf-c39ce3872fa5"); }
        }
    }
}
