/*
 * Defines a Grasshopper component that collects a name, a load case type, an optional load group
 * and twenty-two optional load inputs, and packs them into one AxLoadCase output.
 * RegisterInputParams fixes the input indices, and SolveInstance reads the inputs back by those
 * numbers, so the two methods must be kept in step. SolveInstance unwraps each Grasshopper wrapper
 * into its struct value, counts the incoming items, and then checks the case type, load group and
 * loads against each other. Some checks only add a warning and still let the load case through.
 * Four of them set a flag that stops the component before any load case is built, and a blank name
 * aborts the solution outright.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using static GrassHopperToAxisVM.Structs;
using System.Windows.Forms;
using GrassHopperToAxisVM.Properties;
using GrassHopperToAxisVM;
using AxisVM;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Derives from AxGH_Component, whereas GH_LCO in this document derives from GH_Component
    /// directly.
    /// </summary>
    public class GH_LC : AxGH_Component
    {
        /// <summary>
        /// Registers the component as 'AXISVM Load Case' with nickname AxLC, under the AXISVM tab
        /// in the '2. Loads' panel, which is the same panel GH_LCO uses.
        /// </summary>
        public GH_LC()
          : base("AXISVM Load Case", "AxLC",
              "Component to define Load Cases",
              "AXISVM", "2. Loads")
        {
        }



        /// <summary>
        /// Grasshopper calls this to build the component's canvas attributes; here the default
        /// attributes are replaced by a CustomInputParamFontAttributes instance bound to this
        /// component.
        /// </summary>
        public override void CreateAttributes()
        {
            m_attributes = new CustomInputParamFontAttributes(this);
        }

      
        #region fill templates with data

        /// <summary>
        /// Declares 25 inputs in a fixed order, and the //N markers give the index SolveInstance
        /// passes to GetData and GetDataList. Inserting or moving an input shifts every later
        /// index, so SolveInstance would then read the wrong input into each list.
        /// </summary>
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            //0
            pManager.AddTextParameter("Name", "N", "Name of the load case. Default value: ST1", GH_ParamAccess.item, "ST1");
            //1
            pManager.AddParameter(new ENUM_LoadCaseTypeParameter(), "LC Type", "T",
                "Load case type. Valid types: standard (default), influence line, vibration, moving, dynamic, manual seismic, manual prestress, fire, CFD, self weight. " +
                "Other types are set automatically based on load definition, if required.", GH_ParamAccess.item);
            // The type input has no default value and is marked required, unlike the Name input,
            // which falls back to ST1 when nothing is connected.
            pManager[1].Optional = false;

            //2
            pManager.AddParameter(new AxLoadGroupParameter(), "AxLoadGroup", "AxLG", "The loadcase is considered in this loadgroup in AXISVM", GH_ParamAccess.item);
            // Left optional: when no group is connected, ALG stays null and SolveInstance uses the
            // AxLoadCase constructor overload that takes no load group.
            pManager[2].Optional = true;

            //3
            pManager.AddParameter(new AxNodalLoadParameter(), "AxNodalLoads", "AxNL", "AXISVM Nodal Load", GH_ParamAccess.list);
            // Every load input from here on is optional, so a load case can hold any subset of
            // them. If all of them are empty, SolveInstance gives a warning and produces no
            // output.
            pManager[3].Optional = true;

            //4
            pManager.AddParameter(new AxNodalMassParameter(), "AxNodalMasses", "AxNM", "AXISVM Nodal Mass", GH_ParamAccess.list);
            pManager[4].Optional = true;

            //5
            pManager.AddParameter(new AxSupportDisplacementParameter(), "AxSupportDisplLoads", "AxSD", "AXISVM Support Displacement Load", GH_ParamAccess.list);
            pManager[5].Optional = true;

            //6
            pManager.AddParameter(new AxLineConcentratedLoadParameter(), "AxConcLineLoads", "AxCLL", "AXISVM Concentrated Line Load", GH_ParamAccess.list);
            pManager[6].Optional = true;

            //7
            pManager.AddParameter(new AxDistributedLineLoadParameter(), "AxDistrLineLoads", "AxDLL", "AXISVM Distributed Line Load", GH_ParamAccess.list);
            pManager[7].Optional = true;

            //8
            pManager.AddParameter(new AxInfluenceLineParameter(), "AxInfluenceLine", "AxIL", "AXISVM Influence Line Load", GH_ParamAccess.item);
            // Item access rather than list access, so a load case carries at most one influence
            // line, and SolveInstance counts it as a single load.
            pManager[8].Optional = true;

            //9
            pManager.AddParameter(new AxLineFaultOrTCParameter(), "AxFaultOrTCLoads", "AxFTC", "AXISVM Line Fault In Length and/or Line Tension/Compression Load", GH_ParamAccess.list);
            pManager[9].Optional = true;

            //10
            pManager.AddParameter(new AxMovingLoadParameter(), "AxMovingLoads", "AxML", "AXISVM Moving Load (on beams and/or domains)", GH_ParamAccess.list);
            pManager[10].Optional = true;

            //11
            pManager.AddParameter(new AxDomainConcentratedLoadParameter(), "AxDom|SurfConcLoads", "AxDSCL", "AXISVM Domain/Surface Concentrated Load", GH_ParamAccess.list);
            pManager[11].Optional = true;

            //12
            pManager.AddParameter(new AxDistributedDomainLoadParameter(), "AxDistrDomainLoads", "AxDDL", "AXISVM Distributed Domain Load", GH_ParamAccess.list);
            pManager[12].Optional = true;

            //13
            pManager.AddParameter(new AxDistributedSurfaceLoadParameter(), "AxDistrSurfaceLoads", "AxDSL", "AXISVM Distributed Surface Load", GH_ParamAccess.list);
            pManager[13].Optional = true;

            //14
            pManager.AddParameter(new AxDomainPanelAreaLoadParameter(), "AxDomainAreaLoads", "AxDAL", "AXISVM Domain Area Load", GH_ParamAccess.list);
            pManager[14].Optional = true;

            //15
            pManager.AddParameter(new AxDomainPanelFluidLoadParameter(), "AxDomainFluidLoads", "AxDFL", "AXISVM Domain/Surface Fluid Load", GH_ParamAccess.list);
            pManager[15].Optional = true;

            //16
            pManager.AddParameter(new AxDomainPanelPolyLineLoadParameter(), "AxDomainPolyLineLoads", "AxDPLL", "AXISVM PolyLine Load for Domains", GH_ParamAccess.list);
            pManager[16].Optional = true;

            //17
            pManager.AddParameter(new AxLoadPanelParameter(), "AxLoadPanels", "AxLP", "AXISVM Load Panel", GH_ParamAccess.list);
            pManager[17].Optional = true;

            //18
            pManager.AddParameter(new AxDomainPanelAreaLoadParameter(), "AxPanelAreaLoads", "AxPPAL", "AXISVM Polyarea Loads for Load Panels", GH_ParamAccess.list);
            // Inputs 14 and 18 use the same AxDomainPanelAreaLoadParameter type; only the index
            // separates domain area loads from load-panel area loads, and SolveInstance keeps them
            // in separate lists.
            pManager[18].Optional = true;

            //19
            pManager.AddParameter(new AxPanelConncentratedLoadParameter(), "AxPanelConcLoads", "AxPCL", "AXISVM Concentrated Loads for Load Panels", GH_ParamAccess.list);
            pManager[19].Optional = true;

            //20
            pManager.AddParameter(new AxDomainPanelPolyLineLoadParameter(), "AxPanelPolyLineLoads", "AxPPLL", "AXISVM PolyLine loads for Load Panels", GH_ParamAccess.list);
            // Inputs 16 and 20 are paired the same way, both using
            // AxDomainPanelPolyLineLoadParameter: index 16 feeds the domain list and index 20
            // feeds the load-panel list.
            pManager[20].Optional = true;

            //21
            pManager.AddParameter(new AxSnowLoadParameter(), "AxSnowLoads", "AxSL", "AXISVM Snow Load", GH_ParamAccess.list);
            // The warning text in SolveInstance tells users to put snow and wind loads under the
            // standard case type; no check in this component compares these loads against the
            // chosen type.
            pManager[21].Optional = true;

            //22
            pManager.AddParameter(new AxWindLoadParameter(), "AxWindLoads", "AxWL", "AXISVM Wind Load", GH_ParamAccess.list);
            pManager[22].Optional = true;

            //23
            pManager.AddParameter(new AxSelfWeightParameter(), "AxSelfWeightLoads", "AxSW", "AXISVM Self-Weight Load", GH_ParamAccess.list);
            // Self-weight loads are accepted here as loads, even though LC_TYPE_SELF_WEIGHT is one
            // of the case types that SolveInstance warns about.
            pManager[23].Optional = true;

            //24
            pManager.AddParameter(new AxThermalLoadParameter(), "AxThermalLoads", "AxTL", "AXISVM Thermal Load", GH_ParamAccess.list);
            pManager[24].Optional = true;
            
            InitialFillNecessityList();
        }

        /// <summary>
        /// Method to append own menu options to the components context menu.
        /// </summary>

        public override void AppendAdditionalMenuItems(ToolStripDropDown menu)
        {
            // Passes 1, the index of the LC Type input, together with a load case type value list,
            // and only then adds the base class menu items.
            Converter.AddItem(1, new GH_ENUM_LoadCaseType_ValueList(), menu, "Load case types", "load case types");
            base.AppendAdditionalMenuItems(menu);
        }
        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            // The single item output receives the assembled AxLoadCase; it is left unset whenever
            // SolveInstance returns early or aborts.
            pManager.AddParameter(new AxLoadCaseParameter(), "AXISVM Load Case", "AxLC", "AXISVM Load Case", GH_ParamAccess.item);
        }

        #endregion

        /// <summary>
        /// Works in three stages: it checks the name, the case type and the load group; it unwraps
        /// and counts each load input; then it runs cross-checks and outputs a load case only if
        /// none of the flagged checks fired.
        /// </summary>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // These wrapper lists are filled by GetDataList from the inputs. Each has a matching
            // struct list below, which receives the unwrapped Value of every non-null item.
            List<AxNodalLoad> AxNodalLoads = new List<AxNodalLoad>();
            List<AxLineConcentratedLoad> AxLineConcentratedLoads = new List<AxLineConcentratedLoad>();
            List<AxDistributedLineLoad> AxDistributedLineLoads = new List<AxDistributedLineLoad>();
            List<AxSelfWeight> AxSelfWeightLoads = new List<AxSelfWeight>();
            List<AxDistributedSurfaceLoad> AxDistributedSurfaceLoads = new List<AxDistributedSurfaceLoad>();
            List<AxDistributedDomainLoad> AxDistributedDomainLoads = new List<AxDistributedDomainLoad>();
            List<AxDomainPanelAreaLoad> AxDomainAreaLoads = new List<AxDomainPanelAreaLoad>();
            List<AxDomainPanelFluidLoad> AxDomainFluidLoads = new List<AxDomainPanelFluidLoad>();
            List<AxDomainConcentratedLoad> AxDomainConcentratedLoads = new List<AxDomainConcentratedLoad>();
            List<AxThermalLoad> AxThermalLoads = new List<AxThermalLoad>();
            List<AxLoadPanel> AxLoadPanels = new List<AxLoadPanel>();
            List<AxSnowLoad> AxSnowLoads = new List<AxSnowLoad>();
            List<AxWindLoad> AxWindLoads = new List<AxWindLoad>();
            List<AxSupportDisplacement> AxSupportDisplacementLoads = new List<AxSupportDisplacement>();
            List<AxNodalMass> AxNodalMasses = new List<AxNodalMass>();
            List<AxLineFaultOrTC> AxLineFaultOrTCLoads = new List<AxLineFaultOrTC>();
            // Stays null unless input 8 delivers an item, and the later checks test it for null to
            // decide whether an influence line was supplied.
            AxInfluenceLine AxInfluenceLine = null;
            List<AxMovingLoad> AxMovingLoads = new List<AxMovingLoad>();
            List<AxSurfaceEdgeLoad> AxSurfaceEdgeLoads = new List<AxSurfaceEdgeLoad>();
            List<AxPanelConncentratedLoad> AxPanelConcentratedLoad = new List<AxPanelConncentratedLoad>();
            List<AxDomainPanelAreaLoad> AxLoadPanelAreaLoads = new List<AxDomainPanelAreaLoad>();
            List<AxDomainPanelPolyLineLoad> AxAreaPolyLineLoadsOnLoadPanels = new List<AxDomainPanelPolyLineLoad>();
            List<AxDomainPanelPolyLineLoad> AxPolyLineLoadsOnDomains = new List<AxDomainPanelPolyLineLoad>();

            // These struct lists are passed to the AxLoadCase constructor. A list whose input is
            // unconnected or empty is passed as an empty list, never as null.
            List<Structs.AxNodalLoad> AxStructNodalLoads = new List<Structs.AxNodalLoad>();
            List<Structs.AxLineConcentratedLoad> AxStructLineConcentratedLoads = new List<Structs.AxLineConcentratedLoad>();
            List<Structs.AxDistributedLineLoad> AxStructDistributedLineLoads = new List<Structs.AxDistributedLineLoad>();
            List<Structs.AxSelfWeight> AxStructSelfWeightLoads = new List<Structs.AxSelfWeight>();
            List<Structs.AxDistributedSurfaceLoad> AxStructDistributedSurfaceLoads = new List<Structs.AxDistributedSurfaceLoad>();
            List<Structs.AxDistributedDomainLoad> AxStructDistributedDomainLoads = new List<Structs.AxDistributedDomainLoad>();
            List<Structs.AxDomainPanelAreaLoad> AxStructDomainAreaLoads = new List<Structs.AxDomainPanelAreaLoad>();
            List<Structs.AxDomainPanelFluidLoad> AxStructDomainFluidLoads = new List<Structs.AxDomainPanelFluidLoad>();
            List<Structs.AxDomainConcentratedLoad> AxStructDomainConcentratedLoads = new List<Structs.AxDomainConcentratedLoad>();
            List<Structs.AxThermalLoad> AxStructThermalLoads = new List<Structs.AxThermalLoad>();
            List<Structs.AxLoadPanel> AxStructLoadPanels = new List<Structs.AxLoadPanel>();
            List<Structs.AxSnowLoad> AxStructSnowLoads = new List<Structs.AxSnowLoad>();
            List<Structs.AxWindLoad> AxStructWindLoads = new List<Structs.AxWindLoad>();
            List<Structs.AxSupportDisplacement> AxStructSupportDisplacementLoads = new List<Structs.AxSupportDisplacement>();
            List<Structs.AxNodalMass> AxStructNodalMasses = new List<Structs.AxNodalMass>();
            List<Structs.AxLineFaultOrTC> AxStructLineFaultOrTCLoads = new List<Structs.AxLineFaultOrTC>();
            // Kept as a list even though input 8 is an item input, so it holds either zero or one
            // influence line struct.
            List<Structs.AxInfluenceLine> AxStructInfluenceLines = new List<Structs.AxInfluenceLine>();
            List<Structs.AxMovingLoad> AxStructMovingLoads = new List<Structs.AxMovingLoad>();
            List<Structs.AxSurfaceEdgeLoad> AxStructSurfaceEdgeLoads = new List<Structs.AxSurfaceEdgeLoad>();
            List<Structs.AxPanelConncentratedLoad> AxStructPanelConcentratedLoad = new List<Structs.AxPanelConncentratedLoad>();
            List<Structs.AxDomainPanelAreaLoad> AxStructLoadPanelAreaLoads = new List<Structs.AxDomainPanelAreaLoad>();
            List<Structs.AxDomainPanelPolyLineLoad> AxStructAreaPolyLineLoadsOnLoadPanels = new List<Structs.AxDomainPanelPolyLineLoad>();
            List<Structs.AxDomainPanelPolyLineLoad> AxStructPolyLineLoadsOnDomains = new List<Structs.AxDomainPanelPolyLineLoad>();


            string name = null;
            AxLoadGroup ALG = null;
            // Starts as a new instance, so CaseType is non-null before GetData runs; if input 1
            // delivers nothing, this default stays in place.
            ENUM_LoadCaseType CaseType = new ENUM_LoadCaseType();
            DA.GetData(0, ref name);
            // A null, empty or whitespace-only name such as "   " aborts the solution, so nothing
            // below runs and no load case is output. Because Name defaults to ST1, this happens
            // only when a blank value is supplied.
            if (String.IsNullOrEmpty(name) || String.IsNullOrWhiteSpace(name))
                DA.AbortComponentSolution();
            else
            {
                // These seven case types are refused as input. Picking one adds a warning but does
                // not set WarningFlag, so a load case of that type is still built and output.
                List<AxisVM.ELoadCaseType> NotAcceptedLCTypes = new List<AxisVM.ELoadCaseType>()   {   ELoadCaseType.lctSeismic,
                                                                                                        ELoadCaseType.LC_TYPE_VIBRATION,
                                                                                                        ELoadCaseType.LC_TYPE_DYNAMIC,
                                                                                                        ELoadCaseType.LC_TYPE_MANUAL_PRESTRESS,
                                                                                                        ELoadCaseType.LC_TYPE_FIRE,
                                                                                                        ELoadCaseType.LC_TYPE_CFD,
                                                                                                        ELoadCaseType.LC_TYPE_SELF_WEIGHT};
                // GetData returns false when input 1 yields no item. The nested null checks
                // protect both the wrapper and its Value before the enum is read through .t.
                if (DA.GetData(1, ref CaseType))
                {
                    if (CaseType != null)
                    {
                        if (CaseType.Value != null)
                        {
                            // For example, choosing LC_TYPE_FIRE matches an entry in the list and
                            // raises the warning, but the solution carries on.
                            if (NotAcceptedLCTypes.Contains(CaseType.Value.t))
                            {
                                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, $"The selected load case type ({CaseType.Value.t}) can not be used as input. Check the hint of the LCType input parameter to see the valid load case types. " +
                                    "In case of snow and wind loads use the standard load case type.");
                            }
                        }
                    }
                    
                }

                // These load group types may not hold this load case. As with the case types, a
                // match only warns, and the group is still passed to the constructor further down.
                List<AxisVM.ELoadGroupType> prohibitedLCTypes = new List<AxisVM.ELoadGroupType>(){AxisVM.ELoadGroupType.LG_TYPE_POST_PROCESSING,
                                                                                                 AxisVM.ELoadGroupType.LG_TYPE_FIRE,
                                                                                                 AxisVM.ELoadGroupType.LG_TYPE_CFD,
                                                                                                 AxisVM.ELoadGroupType.LG_TYPE_BUCKLING_MODE,
                                                                                                 AxisVM.ELoadGroupType.LG_TYPE_CASE_COMBINATION };
                if (DA.GetData(2, ref ALG))
                {
                    if (ALG != null)
                    {
                        if (ALG.Value != null)
                        {
                            // The group type sits one level deeper, in lgt.t; a post-processing
                            // group, for example, matches the list and warns.
                            if (prohibitedLCTypes.Contains(ALG.Value.lgt.t))
                            {
                                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, $"The selected load group type ({ALG.Value.lgt.t}) can not be used as input. Select another load group type or disconnect the load group from this load case. " +                                    
                                    "Note: wind and snow loads do not require load group assignment, relevant load groups are going to be generated automatically.");
                            }
                        }
                    }                       
                }

                // Running total of the items received on all load inputs, which the empty-case
                // check and the influence-line check rely on later.
                int loadcount = 0;

                if (DA.GetDataList(3, AxNodalLoads))
                {
                    // The whole list count is added before null entries are skipped. A list of
                    // three with one null adds 3 to loadcount but only 2 structs, and every list
                    // input below follows the same count-then-unwrap pattern.
                    loadcount += AxNodalLoads.Count;
                    foreach (AxNodalLoad a in AxNodalLoads)
                    {
                        // A null entry is skipped, so it never reaches the struct list or the
                        // constructor.
                        if (a == null) continue;
                        AxStructNodalLoads.Add(a.Value);
                    }
                }


                if (DA.GetDataList(6, AxLineConcentratedLoads))
                {
                    loadcount += AxLineConcentratedLoads.Count;
                    foreach (AxLineConcentratedLoad a in AxLineConcentratedLoads)
                    {
                        if (a == null) continue;
                        AxStructLineConcentratedLoads.Add(a.Value);
                       
                    }
                }

                if (DA.GetDataList(7, AxDistributedLineLoads))
                {
                    loadcount += AxDistributedLineLoads.Count;
                    foreach (AxDistributedLineLoad a in AxDistributedLineLoads)
                    {
                        if (a == null) continue;
                        AxStructDistributedLineLoads.Add(a.Value);

                    }
                }

                if (DA.GetDataList(11, AxDomainConcentratedLoads))
                {
                    loadcount += AxDomainConcentratedLoads.Count;
                    foreach (AxDomainConcentratedLoad a in AxDomainConcentratedLoads)
                    {
                        if (a == null) continue;
                        AxStructDomainConcentratedLoads.Add(a.Value);
                       
                    }
                }

                // Input 16 is read into the domain polyline list here, while input 20 further down
                // fills the load-panel list with the same wrapper type.
                if (DA.GetDataList(16, AxPolyLineLoadsOnDomains))
                {
                    loadcount += AxPolyLineLoadsOnDomains.Count;
                    foreach (AxDomainPanelPolyLineLoad a in AxPolyLineLoadsOnDomains)
                    {
                        if (a == null) continue;
                        AxStructPolyLineLoadsOnDomains.Add(a.Value);
                       
                    }
                }

                if (DA.GetDataList(12, AxDistributedDomainLoads))
                {
                    loadcount += AxDistributedDomainLoads.Count;
                    foreach (AxDistributedDomainLoad a in AxDistributedDomainLoads)
                    {
                        if (a == null) continue;
                        AxStructDistributedDomainLoads.Add(a.Value);
                        
                    }
                }

                if (DA.GetDataList(14, AxDomainAreaLoads))
                {
                    loadcount += AxDomainAreaLoads.Count;
                    foreach (AxDomainPanelAreaLoad a in AxDomainAreaLoads)
                    {
                        if (a == null) continue;
                        AxStructDomainAreaLoads.Add(a.Value);
                        
                    }
                }

                if (DA.GetDataList(15, AxDomainFluidLoads))
                {
                    loadcount += AxDomainFluidLoads.Count;
                    foreach (AxDomainPanelFluidLoad a in AxDomainFluidLoads)
                    {
                        if (a == null) continue;
                        AxStructDomainFluidLoads.Add(a.Value);
                       
                    }
                }

                if (DA.GetDataList(13, AxDistributedSurfaceLoads))
                {
                    loadcount += AxDistributedSurfaceLoads.Count;
                    foreach (AxDistributedSurfaceLoad a in AxDistributedSurfaceLoads)
                    {
                        if (a == null) continue;
                        AxStructDistributedSurfaceLoads.Add(a.Value);
                        
                    }
                }

                if (DA.GetDataList(17, AxLoadPanels))
                {
                    loadcount += AxLoadPanels.Count;
                    foreach (AxLoadPanel a in AxLoadPanels)
                    {
                        if (a == null) continue;
                        AxStructLoadPanels.Add(a.Value);
                      
                    }
                }

                if (DA.GetDataList(19, AxPanelConcentratedLoad))
                {
                    loadcount += AxPanelConcentratedLoad.Count;
                    foreach (AxPanelConncentratedLoad a in AxPanelConcentratedLoad)
                    {
                        if (a == null) continue;
                        AxStructPanelConcentratedLoad.Add(a.Value);
                       
                    }
                }

                if (DA.GetDataList(20, AxAreaPolyLineLoadsOnLoadPanels))
                {
                    loadcount += AxAreaPolyLineLoadsOnLoadPanels.Count;
                    foreach (AxDomainPanelPolyLineLoad a in AxAreaPolyLineLoadsOnLoadPanels)
                    {
                        if (a == null) continue;
                        AxStructAreaPolyLineLoadsOnLoadPanels.Add(a.Value);
                        
                    }
                }

                if (DA.GetDataList(18, AxLoadPanelAreaLoads))
                {
                    loadcount += AxLoadPanelAreaLoads.Count;
                    foreach (AxDomainPanelAreaLoad a in AxLoadPanelAreaLoads)
                    {
                        if (a == null) continue;
                        AxStructLoadPanelAreaLoads.Add(a.Value);
                     
                    }
                }

                if (DA.GetDataList(23, AxSelfWeightLoads))
                {
                    loadcount += AxSelfWeightLoads.Count;
                    foreach (AxSelfWeight a in AxSelfWeightLoads)
                    {
                        if (a == null) continue;
                        AxStructSelfWeightLoads.Add(a.Value);
                        
                    }
                }

                if (DA.GetDataList(24, AxThermalLoads))
                {
                    loadcount += AxThermalLoads.Count;
                    foreach (AxThermalLoad a in AxThermalLoads)
                    {
                        if (a == null) continue;
                        AxStructThermalLoads.Add(a.Value);
                        
                    }
                }

                if (DA.GetDataList(21, AxSnowLoads))
                {
                    loadcount += AxSnowLoads.Count;
                    foreach (AxSnowLoad a in AxSnowLoads)
                    {
                        if (a == null) continue;
                        AxStructSnowLoads.Add(a.Value);
                       
                    }
                }

                if (DA.GetDataList(22, AxWindLoads))
                {
                    loadcount += AxWindLoads.Count;
                    foreach (AxWindLoad a in AxWindLoads)
                    {
                        if (a == null) continue;
                        AxStructWindLoads.Add(a.Value);
                        
                    }
                }

                if (DA.GetDataList(5, AxSupportDisplacementLoads))
                {
                    loadcount += AxSupportDisplacementLoads.Count;
                    foreach (AxSupportDisplacement a in AxSupportDisplacementLoads)
                    {
                        if (a == null) continue;
                        AxStructSupportDisplacementLoads.Add(a.Value);
                       
                    }
                }

                if (DA.GetDataList(4, AxNodalMasses))
                {
                    loadcount += AxNodalMasses.Count;
                    foreach (AxNodalMass a in AxNodalMasses)
                    {
                        if (a == null) continue;
                        AxStructNodalMasses.Add(a.Value);
                        
                    }
                }

                if (DA.GetDataList(9, AxLineFaultOrTCLoads))
                {
                    loadcount += AxLineFaultOrTCLoads.Count;
                    foreach (AxLineFaultOrTC a in AxLineFaultOrTCLoads)
                    {
                        if (a == null) continue;
                        AxStructLineFaultOrTCLoads.Add(a.Value);
                      
                    }
                }

                // The single influence line counts as one load, but only when an item actually
                // arrives and is non-null.
                if (DA.GetData(8, ref AxInfluenceLine))
                {
                    if (AxInfluenceLine != null)
                    {
                        loadcount++;
                        // Only the wrapped Value is stored, so this struct list ends up with no
                        // more than one entry.
                        AxStructInfluenceLines.Add(AxInfluenceLine.Value);
                    }                       
                }

                // This list is tested later by its Count, which includes any null entries that
                // GetDataList placed in it.
                if (DA.GetDataList(10, AxMovingLoads))
                {
                    loadcount += AxMovingLoads.Count;
                    foreach (AxMovingLoad a in AxMovingLoads)
                    {
                        if (a == null) continue;
                        AxStructMovingLoads.Add(a.Value);
                        
                    }
                }


                // Set by the four checks below; any one of them makes the method return before a
                // load case is built.
                bool WarningFlag = false;

                AxisVM.ELoadCaseType loadCaseType = CaseType.Value.t; 

                // loadcount is zero only when every list input is unconnected or empty and no
                // influence line arrived.
                if (loadcount == 0)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, $"No loads are defined in this loadcase.");
                    WarningFlag = true;
                }

                // An influence line given under any other case type is refused; for example, an
                // influence line with the standard type warns and blocks the output.
                if (AxInfluenceLine != null && loadCaseType != ELoadCaseType.lctInfluenceLine)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, $"Influence line loads can be applied if load case type is set to InfluenceLine.");
                    WarningFlag = true;
                }
                // Under the influence line type, the influence line itself adds 1 to loadcount, so
                // a value above 1 means other loads were connected too. For example, one influence
                // line plus two nodal loads gives 3, which warns and blocks the output.
                if (loadCaseType == ELoadCaseType.lctInfluenceLine
                         && AxInfluenceLine != null
                         && AxInfluenceLine.Value != null
                         && loadcount > 1)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, $"Influence line load case may contain only influence line loads.");
                    WarningFlag = true;
                }

                // This checks only that moving loads are not given under a non-Moving type. A
                // Moving case with no moving loads still passes this test, provided other inputs
                // make loadcount above zero.
                if (AxMovingLoads.Count > 0 && loadCaseType != ELoadCaseType.LC_TYPE_MOVING)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, $"Moving loads can be applied if load case type is set to Moving.");
                    WarningFlag = true;
                }

                // A Moving case needs a connected load group whose type is LG_TYPE_MOVING. No
                // group, a group whose Value is null, or a group of any other type all block the
                // output.
                if (CaseType.Value.t == ELoadCaseType.LC_TYPE_MOVING
                   && (ALG == null || ALG.Value == null || ALG.Value.lgt.t != AxisVM.ELoadGroupType.LG_TYPE_MOVING))
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, $"Moving load cases must be assigned to a Moving Load Group.");
                    WarningFlag = true;
                }



                // Returning here leaves output 0 unset, so downstream components get no load case;
                // the warnings already added explain the reason.
                if (WarningFlag)
                    return;


                AxLoadCase loadcase = null;
                // Only ALG itself is tested here. When a group is connected, its Value goes to the
                // overload that takes a load group; otherwise the overload without one is used.
                // Both overloads receive the same 23 struct lists in the same order, followed by
                // the name and the case type.
                if (ALG != null)
                {
                    // The argument order must follow the constructor's parameter order. The two
                    // area-load lists share a struct type, and so do the two polyline lists, so
                    // swapping them would still compile but would mix domain loads with load-panel
                    // loads.
                    loadcase = new AxLoadCase(AxStructNodalLoads,
                       AxStructLineConcentratedLoads,
                       AxStructDistributedLineLoads,
                       AxStructSelfWeightLoads,
                       AxStructDistributedSurfaceLoads,
                       AxStructDistributedDomainLoads,
                       AxStructDomainAreaLoads,
                       AxStructDomainFluidLoads,
                       AxStructDomainConcentratedLoads,
                       AxStructThermalLoads,
                       AxStructLoadPanels,
                       AxStructPanelConcentratedLoad,
                       AxStructLoadPanelAreaLoads,
                       AxStructAreaPolyLineLoadsOnLoadPanels,
                       AxStructPolyLineLoadsOnDomains,
                       AxStructSnowLoads,
                       AxStructWindLoads,
                       AxStructSupportDisplacementLoads,
                       AxStructNodalMasses,
                       AxStructLineFaultOrTCLoads,
                       AxStructInfluenceLines,
                       AxStructMovingLoads,
                       AxStructSurfaceEdgeLoads,
                       ALG.Value,
                       name, CaseType.Value);
                }
                else    
                    loadcase = new AxLoadCase(AxStructNodalLoads,
                                            AxStructLineConcentratedLoads,
                                            AxStructDistributedLineLoads,
                                            AxStructSelfWeightLoads,
                                            AxStructDistributedSurfaceLoads,
                                            AxStructDistributedDomainLoads,
                                            AxStructDomainAreaLoads,
                                            AxStructDomainFluidLoads,
                                            AxStructDomainConcentratedLoads,
                                            AxStructThermalLoads,
                                            AxStructLoadPanels,
                                            AxStructPanelConcentratedLoad,
                                            AxStructLoadPanelAreaLoads,
                                            AxStructAreaPolyLineLoadsOnLoadPanels,
                                            AxStructPolyLineLoadsOnDomains,
                                            AxStructSnowLoads,
                                            AxStructWindLoads,
                                            AxStructSupportDisplacementLoads,
                                            AxStructNodalMasses,
                                            AxStructLineFaultOrTCLoads,
                                            AxStructInfluenceLines,
                                            AxStructMovingLoads,
                                            AxStructSurfaceEdgeLoads,
                                            name,CaseType.Value);


                // Reached only when the name is not blank and none of the four flagged checks
                // fired.
                DA.SetData(0, loadcase);
            }
          
        }


        public override GH_Exposure Exposure
        {
            // Places the component in the secondary exposure group of its panel.
            get { return GH_Exposure.secondary; }
        }

        protected override System.Drawing.Bitmap Icon
        {
            // Uses the load case icon from the project resources.
            get { return Resource1.ic_AxLoadCase; }
        }

        public override Guid ComponentGuid
        {
            // Grasshopper uses this fixed GUID to identify the component in saved definitions, so
            // changing it stops existing files from finding this component.
            get { return new Guid("84652e7d-d300-47c9-8b02-fa47e4127214"); }
        }
    }
}
