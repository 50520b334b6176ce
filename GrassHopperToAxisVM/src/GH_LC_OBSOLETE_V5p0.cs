/*
 * A hidden Grasshopper component that builds one AXISVM load case from a required name, an
 * optional load group and up to thirteen optional lists of load items. RegisterInputParams fixes
 * the inputs at indices 0 to 14, and SolveInstance relies on that order. SolveInstance reads each
 * load input by name, copies every non-null item's Value into a matching struct list, and passes
 * all thirteen struct lists to the load case constructor. It chooses between the two constructor
 * overloads depending on whether a load group arrived. The single output at index 0 carries the
 * resulting load case.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Rhino.Geometry;
using System.Drawing;
using Grasshopper.Kernel.Parameters;   
using Grasshopper.Kernel.Types;     


using Grasshopper.Kernel.Types.Transforms;
using static GrassHopperToAxisVM.Structs;
namespace GrassHopperToAxisVM
{
    /// <summary>
    /// The component keeps no state between solutions, so each call to SolveInstance rebuilds every
    /// list from the current inputs.
    /// </summary>
    public class GH_LC_OBSOLETE_V5p0 : GH_Component
    {
        /// <summary>
        /// The base constructor arguments are, in order, the display name, nickname, description,
        /// ribbon category and subcategory.
        /// </summary>
        public GH_LC_OBSOLETE_V5p0() : base("AXISVM Load Case_V5p0", "AxLC", "Component to define AXISVM Load Cases", "AXISVM", "Loads") { }
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // The default "ST1" is used when nothing is wired to this input, so the name check in
            // SolveInstance only fails on an explicitly supplied empty or blank string.
            pManager.AddTextParameter("Name", "N", "Name of the load case. Default value: ST1", GH_ParamAccess.item, "ST1");
            pManager.AddParameter(new AxLoadGroupParameter(), "AxLoadGroup", "AxLG", "The loadcase is considered in this loadgroup in AXISVM", GH_ParamAccess.item);
            // Marking index 1 optional lets the component run without a load group, and
            // SolveInstance then calls the constructor overload that has no group argument.
            pManager[1].Optional = true;

            // Indices 2 through 14 are the load inputs that the SourceCount loop in SolveInstance
            // scans, so inserting or reordering inputs here shifts that range.
            pManager.AddParameter(new AxNodalLoadParameter_OBSOLETE_V5p0(), "AxNodalLoads", "AxNL", "AXISVM Nodal Load", GH_ParamAccess.list);
            pManager[2].Optional = true;

            pManager.AddParameter(new AxDistributedLineLoadParameter_OBSOLETE_V5p0(), "AxDistrLineLoads", "AxDLL", "AXISVM Distributed Line Load", GH_ParamAccess.list);
            pManager[3].Optional = true;

            pManager.AddParameter(new AxDomainConcentratedLoadParameter_OBSOLETE_V5p0(), "AxDomainConcLoads", "AxDCL", "AXISVM Domain Concentrated Load", GH_ParamAccess.list);
            pManager[4].Optional = true;

            // The domain polyline input uses the same parameter type as the panel polyline input
            // at index 11, but the two are read into separate lists and passed to the constructor
            // separately.
            pManager.AddParameter(new AxDomainPanelPolyLineLoadParameter_OBSOLETE_V5p0(), "AxDomainPolyLineLoads", "AxDPLL", "AXISVM PolyLine loads for domains", GH_ParamAccess.list);
            pManager[5].Optional = true;

            pManager.AddParameter(new AxDistributedDomainLoadParameter_OBSOLETE_V5p0(), "AxDistrDomainLoads", "AxDDL", "AXISVM Distributed Domain Load", GH_ParamAccess.list);
            pManager[6].Optional = true;

            // The domain area input uses the same parameter type as the panel area input at index
            // 12, and the two are likewise kept in separate lists.
            pManager.AddParameter(new AxDomainPanelAreaLoadParameter_OBSOLETE_V5p0(), "AxDomainAreaLoads", "AxDAL", "AXISVM Domain Area Loads", GH_ParamAccess.list);
            pManager[7].Optional = true;

            pManager.AddParameter(new AxDistributedSurfaceLoadParameter_OBSOLETE_V5p0(), "AxDistrSurfaceLoads", "AxDSL", "AXISVM Distributed Surface Load", GH_ParamAccess.list);
            pManager[8].Optional = true;

            pManager.AddParameter(new AxLoadPanelParameter_OBSOLETE_V5p0(), "AxLoadPanels", "AxLP", "AXISVM Load Panels", GH_ParamAccess.list);
            pManager[9].Optional = true;

            pManager.AddParameter(new AxPanelConncentratedLoadParameter_OBSOLETE_V5p0(), "AxPanelConcLoads", "AxPCL", "AXISVM Concentrated Loads for Load Panels", GH_ParamAccess.list);
            pManager[10].Optional = true;

            pManager.AddParameter(new AxDomainPanelPolyLineLoadParameter_OBSOLETE_V5p0(), "AxPanelPolyLineLoads", "AxPPLL", "AXISVM PolyLine loads for Load Panels", GH_ParamAccess.list);
            pManager[11].Optional = true;

            pManager.AddParameter(new AxDomainPanelAreaLoadParameter_OBSOLETE_V5p0(), "AxPanelAreaLoads", "AxPPAL", "AXISVM Polyarea Loads for Load Panels", GH_ParamAccess.list);
            pManager[12].Optional = true;

            pManager.AddParameter(new AxSelfWeightParameter_OBSOLETE_V5p0(), "AxSelfWeightLoads", "AxSW", "AXISVM Self-Weight load", GH_ParamAccess.list);
            pManager[13].Optional = true;

            pManager.AddParameter(new AxThermalLoadParameter_OBSOLETE_V5p0(), "AxThermalLoads", "AxTL", "AXISVM Thermal Load", GH_ParamAccess.list);
            pManager[14].Optional = true;
        }

        
        /// <summary>
        /// Hidden exposure keeps the component off the toolbar, but existing definitions that
        /// already contain it still load and run.
        /// </summary>
        public override GH_Exposure Exposure { get { return GH_Exposure.hidden; } }
        
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        { 
            // The load case is output as a single item, which SolveInstance writes by index 0.
            pManager.AddParameter(new AxLoadCaseParameter_OBSOLETE_V5p0(), "AXISVM Load Case", "AxLC", "AXISVM Load Case", GH_ParamAccess.item);
        }

       
        /// <summary>
        /// Items are read in two stages: the first set of lists receives the wrapped items from the
        /// inputs, and the second set, named with a trailing underscore or "_p", receives their
        /// unwrapped Value structs for the constructor.
        /// </summary>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            List<AxNodalLoad_OBSOLETE_V5p0> ndllist = new List<AxNodalLoad_OBSOLETE_V5p0>();
            List<AxDistributedLineLoad_OBSOLETE_V5p0> dlllist = new List<AxDistributedLineLoad_OBSOLETE_V5p0>();
            List<AxSelfWeight_OBSOLETE_V5p0> swlist = new List<AxSelfWeight_OBSOLETE_V5p0>();
            List<AxDistributedSurfaceLoad_OBSOLETE_V5p0> dsllist = new List<AxDistributedSurfaceLoad_OBSOLETE_V5p0>();
            List<AxDistributedDomainLoad_OBSOLETE_V5p0> ddllist = new List<AxDistributedDomainLoad_OBSOLETE_V5p0>();
            List<AxDomainPanelAreaLoad_OBSOLETE_V5p0> dpallist = new List<AxDomainPanelAreaLoad_OBSOLETE_V5p0>();
            List<AxDomainConcentratedLoad_OBSOLETE_V5p0> dcllist = new List<AxDomainConcentratedLoad_OBSOLETE_V5p0>();
            List<AxThermalLoad_OBSOLETE_V5p0> tllist = new List<AxThermalLoad_OBSOLETE_V5p0>();
            List<AxLoadPanel_OBSOLETE_V5p0> lplist = new List<AxLoadPanel_OBSOLETE_V5p0>();
            
            List<AxPanelConncentratedLoad_OBSOLETE_V5p0> pcllist = new List<AxPanelConncentratedLoad_OBSOLETE_V5p0>();
            List<AxDomainPanelAreaLoad_OBSOLETE_V5p0> dalist = new List<AxDomainPanelAreaLoad_OBSOLETE_V5p0>();
            List<AxDomainPanelPolyLineLoad_OBSOLETE_V5p0> dpllist = new List<AxDomainPanelPolyLineLoad_OBSOLETE_V5p0>();
            // dallist receives the AxPanelPolyLineLoads input, and its values go into dalist_p.
            List<AxDomainPanelPolyLineLoad_OBSOLETE_V5p0> dallist = new List<AxDomainPanelPolyLineLoad_OBSOLETE_V5p0>();

            List<Structs.AxNodalLoad_OBSOLETE_V5p0> ndllist_ = new List<Structs.AxNodalLoad_OBSOLETE_V5p0>();
            List<Structs.AxDistributedLineLoad_OBSOLETE_V5p0> dlllist_ = new List<Structs.AxDistributedLineLoad_OBSOLETE_V5p0>();
            List<Structs.AxSelfWeight_OBSOLETE_V5p0> swlist_ = new List<Structs.AxSelfWeight_OBSOLETE_V5p0>();
            List<Structs.AxDistributedSurfaceLoad_OBSOLETE_V5p0> dsllist_ = new List<Structs.AxDistributedSurfaceLoad_OBSOLETE_V5p0>();
            List<Structs.AxDistributedDomainLoad_OBSOLETE_V5p0> ddllist_ = new List<Structs.AxDistributedDomainLoad_OBSOLETE_V5p0>();
            List<Structs.AxDomainPanelAreaLoad_OBSOLETE_V5p0> dpallist_ = new List<Structs.AxDomainPanelAreaLoad_OBSOLETE_V5p0>();
            List<Structs.AxDomainPanelAreaLoad_OBSOLETE_V5p0> dalist_ = new List<Structs.AxDomainPanelAreaLoad_OBSOLETE_V5p0>();
            List<Structs.AxDomainConcentratedLoad_OBSOLETE_V5p0> dcllist_ = new List<Structs.AxDomainConcentratedLoad_OBSOLETE_V5p0>();
            List<Structs.AxThermalLoad_OBSOLETE_V5p0> tllist_ = new List<Structs.AxThermalLoad_OBSOLETE_V5p0>();
            List<Structs.AxLoadPanel_OBSOLETE_V5p0> lplist_ = new List<Structs.AxLoadPanel_OBSOLETE_V5p0>();
            List<Structs.AxPanelConncentratedLoad_OBSOLETE_V5p0> pcllist_ = new List<Structs.AxPanelConncentratedLoad_OBSOLETE_V5p0>();
            List<Structs.AxDomainPanelAreaLoad_OBSOLETE_V5p0> dpalist_ = new List<Structs.AxDomainPanelAreaLoad_OBSOLETE_V5p0>();
            List<Structs.AxDomainPanelPolyLineLoad_OBSOLETE_V5p0> dpllist_ = new List<Structs.AxDomainPanelPolyLineLoad_OBSOLETE_V5p0>();
            List<Structs.AxDomainPanelPolyLineLoad_OBSOLETE_V5p0> dalist_p = new List<Structs.AxDomainPanelPolyLineLoad_OBSOLETE_V5p0>();

            #region GET/SET
            // name starts as null so that the check below also covers the case where GetData
            // assigns nothing.
            string name = null;
            AxLoadGroup ax_lg = null;

            DA.GetData("Name", ref name);
            // Null, empty or whitespace-only names such as "   " abort this solution, so no load
            // case is output for it.
            if ((name == null) || name == "" || name.Trim() == "") { DA.AbortComponentSolution(); return; }
            #endregion

            #region GET GH DATA

            // GetData leaves ax_lg null when no group arrives, and that null later selects the
            // constructor without a group.
            if (DA.GetData("AxLoadGroup", ref ax_lg)) { }

                
            // Items are copied only when GetDataList succeeds, so an empty or unwired input leaves
            // its struct list empty rather than null.
            if (DA.GetDataList("AxNodalLoads", ndllist))
            {
                foreach (AxNodalLoad_OBSOLETE_V5p0 i in ndllist)
                {
                    // Null entries are skipped, so for example three wired items with one null
                    // give two structs.
                    if (i == null) continue;
                    ndllist_.Add(i.Value);
                }
            }
            if (DA.GetDataList("AxDistrLineLoads", dlllist))
            {
                foreach (AxDistributedLineLoad_OBSOLETE_V5p0 i in dlllist)
                {
                    if (i == null) continue;
                    dlllist_.Add(i.Value);
                }
            }
            
            if (DA.GetDataList("AxDomainConcLoads", dcllist))
            {
                foreach (AxDomainConcentratedLoad_OBSOLETE_V5p0 i in dcllist)
                {
                    if (i == null) continue;
                    dcllist_.Add(i.Value);
                }
            }
            
            // Domain polyline loads go to dpllist_, which is the last list passed to the
            // constructor.
            if (DA.GetDataList("AxDomainPolyLineLoads", dpllist))
            {
                foreach (AxDomainPanelPolyLineLoad_OBSOLETE_V5p0 i in dpllist)
                {
                    if (i == null) continue;
                    dpllist_.Add(i.Value);
                }
            }
            if (DA.GetDataList("AxDistrDomainLoads", ddllist))
            {
                foreach (AxDistributedDomainLoad_OBSOLETE_V5p0 i in ddllist)
                {
                    if (i == null) continue;
                    ddllist_.Add(i.Value);
                }
            }
            // Domain area loads go to dpallist_, which is passed sixth, while the panel area loads
            // at the AxPanelAreaLoads input go to dalist_.
            if (DA.GetDataList("AxDomainAreaLoads", dpallist))
            {
                foreach (AxDomainPanelAreaLoad_OBSOLETE_V5p0 i in dpallist)
                {
                    if (i == null) continue;
                    dpallist_.Add(i.Value);
                }
            }
            if (DA.GetDataList("AxDistrSurfaceLoads", dsllist))
            {
                foreach (AxDistributedSurfaceLoad_OBSOLETE_V5p0 i in dsllist)
                {
                    if (i == null) continue;
                    dsllist_.Add(i.Value);
                }
            }
            if (DA.GetDataList("AxLoadPanels", lplist))
            {
                foreach (AxLoadPanel_OBSOLETE_V5p0 i in lplist)
                {
                    if (i == null) continue;
                    lplist_.Add(i.Value);
                }
            }
            if (DA.GetDataList("AxPanelConcLoads", pcllist))
            {
                foreach (AxPanelConncentratedLoad_OBSOLETE_V5p0 i in pcllist)
                {
                    if (i == null) continue;
                    pcllist_.Add(i.Value);
                }
            }
            // Panel polyline loads are collected into dalist_p, which is passed to the constructor
            // after dalist_ and before dpllist_.
            if (DA.GetDataList("AxPanelPolyLineLoads", dallist))
            {
                foreach (AxDomainPanelPolyLineLoad_OBSOLETE_V5p0 i in dallist)
                {
                    if (i == null) continue;
                    dalist_p.Add(i.Value);
                }
            }
            if (DA.GetDataList("AxPanelAreaLoads", dalist))
            {
                foreach (AxDomainPanelAreaLoad_OBSOLETE_V5p0 i in dalist)
                {
                    if (i == null) continue;
                    dalist_.Add(i.Value);
                }
            }
            if (DA.GetDataList("AxSelfWeightLoads", swlist))
            {
                foreach (AxSelfWeight_OBSOLETE_V5p0 i in swlist)
                {
                    if (i == null) continue;
                    swlist_.Add(i.Value);
                }
            }
            if (DA.GetDataList("AxThermalLoads", tllist))
            {
                foreach (AxThermalLoad_OBSOLETE_V5p0 i in tllist)
                {
                    if (i == null) continue;
                    tllist_.Add(i.Value);
                }
            }
            #endregion


            // The warning depends on whether any load input has a wired source, not on how many
            // items survived the null filter. A wired input that delivers only nulls therefore
            // suppresses the warning even though every struct list stays empty.
            bool loadGiven = false;
            // The bounds 2 and 15 cover the thirteen load inputs registered at indices 2 through
            // 14 and skip the name and load group inputs.
            for(int i=2; i<15; i++)
            {
                if (Params.Input[i].SourceCount != 0) loadGiven = true;
            }

            // The warning does not stop the solution, so a load case with all lists empty is still
            // built and output.
            if (loadGiven == false) AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "No loads are defined in this loadcase.");

            AxLoadCase_OBSOLETE_V5p0 lc=null;
            // The list arguments are positional, and dalist_, dalist_p and dpllist_ all have the
            // same or similar element types. Their order must match the constructor's parameters,
            // or panel and domain loads would be swapped without a compile error. The group is
            // passed as the load group's Value.
            if (ax_lg!=null) lc = new AxLoadCase_OBSOLETE_V5p0(ndllist_, dlllist_, swlist_, dsllist_, ddllist_, dpallist_, dcllist_, tllist_, lplist_, pcllist_,
                                    dalist_, dalist_p, dpllist_, ax_lg.Value, name);
            else lc = new AxLoadCase_OBSOLETE_V5p0(ndllist_, dlllist_, swlist_, dsllist_, ddllist_, dpallist_, dcllist_, tllist_, lplist_, pcllist_,
                                    dalist_, dalist_p, dpllist_, name);

            #region SET GH DATA

            // Output index 0 is the only output registered in RegisterOutputParams.
            DA.SetData(0, lc);

            #endregion
        }

        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                // The icon comes from the project's embedded resources and is shared with the load
                // case components that use the same resource.
                return GrassHopperToAxisVM.Properties.Resource1.ic_AxLoadCase;
            }

        }

        /// <summary>
        /// Gets the unique ID for this component. Do not change this ID after release.
        /// </summary>
        public override Guid ComponentGuid
        {
            // Grasshopper identifies this component in saved definitions by this GUID, so those
            // files reopen as this class.
            get { return new Guid("072070d8-cf18-4719-ab2c-04d52a1b9ce2"); }
        }
        
    }
}
