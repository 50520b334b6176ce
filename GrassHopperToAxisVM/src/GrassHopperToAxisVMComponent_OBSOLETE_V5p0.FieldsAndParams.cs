/*
 * Declares the state and parameter layout of a Grasshopper component that sends structural
 * elements to AXISVM over its COM interface. It holds the COM collection handles, caches of
 * materials and cross sections already in the model, lists of element IDs and UIDs, and lists of
 * the items sent so far. It registers thirteen inputs, where only the settings item is required,
 * and one list output of errors. It also wires a background worker with cancellation enabled while
 * the inputs are registered.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Grasshopper.Kernel;
using Rhino.Geometry;
using Rhino.Display;
using AxisVM;
using static GrassHopperToAxisVM.Structs;

namespace GrassHopperToAxisVM
{
    public partial class GrassHopperToAxisVMComponent_OBSOLETE_V5p0 : GH_Component
    {
       
        bool setoutput = false;
        bool isDAnull = true;

        #region backgroundworker

        /// <summary>
        /// A single worker per component instance; its DoWork and RunWorkerCompleted handlers and
        /// its cancellation support are set up in RegisterInputParams.
        /// </summary>
        private System.ComponentModel.BackgroundWorker bw1 = new System.ComponentModel.BackgroundWorker();

        IGH_DataAccess arg = null;
        bool sendOnlyChanges = false;

        #endregion backgroundworker

        /// <summary>
        /// Identifies a material by design code and name; the index is set only by the
        /// three-argument constructor and stays 0 otherwise.
        /// </summary>
        private class MaterialData
        {
            public ENationalDesignCode designCode;
            public string name;
            public int index;

            public MaterialData(ENationalDesignCode designCode, string name, int index)
            {
                this.designCode = designCode;
                this.name = name;
                this.index = index;
            }

            public MaterialData(ENationalDesignCode designCode, string name)
            {
                this.designCode = designCode;
                this.name = name;
            }
            /// <summary>
            /// Matches on design code and name only, so two entries that differ only in index count
            /// as equal. String == compares by value, and a null argument throws rather than
            /// returning false.
            /// </summary>
            public static bool Equals(MaterialData a, MaterialData b)
            {
                return (a.designCode == b.designCode && a.name == b.name);
            }
        }

        /// <summary>
        /// The field called designCode holds a cross-section shape, not a design code; the table
        /// name and the own flag also take part in matching.
        /// </summary>
        private class CrossSectionData
        {
            public ECrossSectionShapeEx designCode;
            public string name;
            public string table;
            public int index;
            public bool own = false;

            /// <summary>
            /// A call with exactly four arguments binds to this overload rather than the next one,
            /// because C# prefers the candidate that needs no omitted optional parameter; own then
            /// keeps its default of false.
            /// </summary>
            public CrossSectionData(ECrossSectionShapeEx designCode, string table, string name, int index)
            {
                this.designCode = designCode;
                this.index = index;
                this.table = table;
                this.name = name;
            }

            /// <summary>
            /// Only a fifth argument sets own; both four-argument forms leave own false.
            /// </summary>
            public CrossSectionData(ECrossSectionShapeEx designCode, string table, string name, int index, bool own = false)
            {
                this.designCode = designCode;
                this.index = index;
                this.name = name;
                this.table = table;
                this.own = own;
            }

            /// <summary>
            /// Index is left at 0 here, as Equals below never reads it.
            /// </summary>
            public CrossSectionData(ECrossSectionShapeEx designCode, string table, string name)
            {
                this.designCode = designCode;
                this.table = table;
                this.name = name;
            }
            /// <summary>
            /// Matching requires equal shape, name, own flag and table, and ignores index. Because
            /// Equals is called on a's name and table, a null name or table in a throws
            /// NullReferenceException, while nulls in b just make the result false.
            /// </summary>
            public static bool Equals(CrossSectionData a, CrossSectionData b)
            {
                return (a.designCode.Equals(b.designCode) && a.name.Equals(b.name) && a.own.Equals(b.own) && a.table.Equals(b.table));
            }
        }

        bool modellSet = false;

        /// <summary>
        /// All COM handles start as null and must be assigned before any call goes through them.
        /// </summary>
        AxisVMApplication axApp = null;
        AxisVMModels axModels = null;
        AxisVMModel axModel = null;
        AxisVMNodes axNodes = null;
        AxisVMLines axLines = null;
        AxisVMCrossSections axCrossSections = null;
        AxisVMMaterials axMaterials = null;
        AxisVMMembers axMembers = null;
        AxisVMLoads axLoads = null;
        AxisVMLoadCases axLoadcases = null;
        AxisVMNodalSupports axNodalSupports = null;
        AxisVMSurfaces axSurfaces = null;
        AxisVMDomains axDomains = null;
        AxisVMCalculation axCalculation = null;
        AxisVMWindows axWindows = null;
        AxisVMLoadGroups axLoadGroups = null;
        AxisVMLoadCombinations axLoadCombinations = null;
        IAxisVMLineSupports axLineSupports = null;
        IAxisVMSurfaceSupports axSurfaceSupports = null;
        IAxisVMDomainSupports axDomainSupports = null;
        IAxisVMLoadPanels axLoadPanels = null;
        IAxisVMRigidBodies axRigidBodies = null;
        IAxisVMReferences axReferences = null;
        AxisVMEdgeConnections axEdgeConnections = null;
        AxisVMDiaphragm axDiaphragms = null;

        /// <summary>
        /// Lookups in these caches go through the static Equals methods above, so the stored index
        /// plays no part in whether an entry is found.
        /// </summary>
        List<MaterialData> matlsInModel = new List<MaterialData>();
        List<CrossSectionData> crsInModel = new List<CrossSectionData>();
        /// <summary>
        /// Gathers AXISVMError items, the same type the single Error output carries.
        /// </summary>
        List<AXISVMError> errorList = new List<AXISVMError>();

        #region id lists

        /// <summary>
        /// IDs and UIDs are kept in separate parallel lists per element kind; the lists ending in
        /// All are separate from lineIDs and lineUIDs.
        /// </summary>
        List<int> pointIDs = new List<int>();
        List<int> lineIDs = new List<int>();
        List<int> lineIDsAll = new List<int>();
        List<int> meshSurfaceIDs = new List<int>();
        List<int> domainIDs = new List<int>();

        List<int> pointUIDs = new List<int>();
        List<int> lineUIDs = new List<int>();
        List<int> lineUIDsAll = new List<int>();
        List<int> meshSurfaceUIDs = new List<int>();
        List<int> domainUIDs = new List<int>();
        #endregion id lists

        #region id/uid counters

        /// <summary>
        /// Counts and ID/UID lists for nodes, lines, surfaces and domains, kept apart from the
        /// lists above.
        /// </summary>
        int nodeCountInFile = 0;
        int lineCountInFile = 0;
        int surfaceCountInFile = 0;
        int domainCountInFile = 0;

        List<int> pointIDsInFile = new List<int>();
        List<int> lineIDsInFile = new List<int>();
        List<int> surfaceIDsInFile = new List<int>();
        List<int> domainIDsInFile = new List<int>();

        List<int> pointUIDsInFile = new List<int>();
        List<int> lineUIDsInFile = new List<int>();
        List<int> surfaceUIDsInFile = new List<int>();
        List<int> domainUIDsInFile = new List<int>();

        #endregion id/uid counters

        #region listsOfSentGeometryItems
        /// <summary>
        /// One list per input kind holding what was sent. Mesh input goes to three separate lists,
        /// for surfaces, domains and edges.
        /// </summary>
        List<AxisMember> points_sent = new List<AxisMember>();
        List<AxisMember> lines_sent = new List<AxisMember>();
        List<AxisMember> meshSurfaces_sent = new List<AxisMember>();
        List<AxisMember> meshDomains_sent = new List<AxisMember>();
        List<AxisMember> meshEdges_sent = new List<AxisMember>();

        List<Structs.AxLoadCase_OBSOLETE_V5p0> lc_sent = new List<Structs.AxLoadCase_OBSOLETE_V5p0>();
        List<Structs.AxLoadGroup> lg_sent = new List<Structs.AxLoadGroup>();
        List<Structs.AxLoadCombination_OBSOLETE_V5p0> lco_sent = new List<Structs.AxLoadCombination_OBSOLETE_V5p0>();
        List<Structs.AxLoadPanel_OBSOLETE_V5p0> lp_sent = new List<Structs.AxLoadPanel_OBSOLETE_V5p0>();

        List<AxisMember> domains_sent = new List<AxisMember>();

        List<Structs.AxisSupports_OBSOLETE_V5p0> supports_sent = new List<Structs.AxisSupports_OBSOLETE_V5p0>();

        List<Structs.AxRigidBody_OBSOLETE_V5p0> rigidbodies_sent = new List<Structs.AxRigidBody_OBSOLETE_V5p0>();
        List<Structs.AxEdgeConnection_OBSOLETE_V5p0> edgeconnections_sent = new List<Structs.AxEdgeConnection_OBSOLETE_V5p0>();
        List<Structs.AxDiaphragm_OBSOLETE_V5p0> diaphragms_sent = new List<Structs.AxDiaphragm_OBSOLETE_V5p0>();


        #endregion listsOfSentGeometryItems


        /// <summary>
        /// Registers the display name, the nickname AXISVM, the description, the category AXISVM
        /// and the subcategory Send.
        /// </summary>
        public GrassHopperToAxisVMComponent_OBSOLETE_V5p0()
          : base("GrasshopperToAXISVM_V5p0", "AXISVM",
              "Component for exporting elements to AXISVM",
              "AXISVM", "Send")
        {
        }

        /// <summary>
        /// Input order sets the indices used in the Optional block below. Index 0 is settings; 3, 4
        /// and 5 share the same mesh parameter type and differ only by role (edges, surfaces,
        /// domains). Adding or moving an input shifts every later index, so the Optional lines and
        /// any access by index must follow.
        /// </summary>
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {

            pManager.AddParameter(new AxisDataParameter_OBSOLETE_V5p0(), "AxSettings", "AxStt", "Settings of the AXISVM model", GH_ParamAccess.item);
            pManager.AddParameter(new AxisPointParameter_OBSOLETE_V5p0(), "AxPoint", "AxP", "AxPoints to be transferred to AXISVM", GH_ParamAccess.list);
            pManager.AddParameter(new AxisLineParameter_OBSOLETE_V5p0(), "AxLine", "AxL", "AxLines, line elements, springs, gaps to be transferred to AXISVM", GH_ParamAccess.list);
            pManager.AddParameter(new AxisMeshParameter_OBSOLETE_V5p0(), "AxMesh_Edges", "AxM_E", "AxMesh to be transferred to AXISVM as edges (line elements)", GH_ParamAccess.list);
            pManager.AddParameter(new AxisMeshParameter_OBSOLETE_V5p0(), "AxMesh_Surface", "AxM_S", "AxMesh to be transferred to AXISVM as surface elements", GH_ParamAccess.list);
            pManager.AddParameter(new AxisMeshParameter_OBSOLETE_V5p0(), "AxMesh_Domain", "AxM_D", "AxMesh to be transferred to AXISVM as domains", GH_ParamAccess.list);
            pManager.AddParameter(new AxisDomainParameter_OBSOLETE_V5p0(), "AxDomain", "AxD", "AxDomains to be transferred to AXISVM", GH_ParamAccess.list);
            pManager.AddParameter(new AxLoadCaseParameter_OBSOLETE_V5p0(), "AxLoadCases", "AxLC", "Load Cases to be created in the AXISVM model", GH_ParamAccess.list);
            pManager.AddParameter(new AxLoadGroupParameter(), "AxLoadGroups", "AxLG", "Load Groups to be created in the AXISVM model", GH_ParamAccess.list);
            pManager.AddParameter(new AxLoadCombinationParameter_OBSOLETE_V5p0(), "AxLoadCombinations", "AxLCO", "Load Combinations to be created in the AXISVM model", GH_ParamAccess.list);
            pManager.AddParameter(new AxisSupportsParameter_OBSOLETE_V5p0(), "AxSupports", "AxS", "Supports (collected) to be created in the AXISVM model", GH_ParamAccess.list);
            pManager.AddParameter(new AxDiaphragmParameter_OBSOLETE_V5p0(), "AxRigidEl/Diaphragm", "AxRE/Diaph", "Rigid elements and/or Diaphragms to be transferred to AXISVM", GH_ParamAccess.list);
            pManager.AddParameter(new AxEdgeConnectionParameter_OBSOLETE_V5p0(), "AxEdgeHinge", "AxEH", "Edge hinges (edge connections) to be transferred to AXISVM", GH_ParamAccess.list);


            // Settings input is required
            pManager[0].Optional = false;
            // Set all other inputs to optional.
            pManager[1].Optional = true;
            // Every input after settings is optional, so the component can run with only the
            // settings item connected.
            pManager[2].Optional = true;
            pManager[3].Optional = true;
            pManager[4].Optional = true;
            pManager[5].Optional = true;
            pManager[6].Optional = true;
            pManager[7].Optional = true;
            pManager[8].Optional = true;
            pManager[9].Optional = true;
            pManager[10].Optional = true;
            pManager[11].Optional = true;
            pManager[12].Optional = true;


            // Adding the handlers here ties them to registration. Registering again on the same
            // instance would add each handler a second time, and the work would then run twice per
            // RunWorkerAsync.
            bw1.DoWork += this.Bw1_DoWork;
            bw1.RunWorkerCompleted += this.Bw1_RunWorkerCompleted;
            // Lets CancelAsync set the worker's pending-cancellation flag; without it CancelAsync
            // throws InvalidOperationException.
            bw1.WorkerSupportsCancellation = true;
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            // Single list output; its description limits it to errors raised during the COM
            // transfer.
            pManager.AddParameter(new AXISVMErrorParameter(), "Error", "Err", "Errors occured during data transfer via COM server connection between Grasshopper and AXISVM.", GH_ParamAccess.list);
        }

        public override GH_Exposure Exposure
        {
            // Hidden keeps the component off the toolbar, but documents that already contain it
            // still load it.
            get { return GH_Exposure.hidden; }
        }

        protected override Bitmap Icon
        {
            get
            {
                return GrassHopperToAxisVM.Properties.Resource1.grassAXISVM;
            }
        }

        public override Guid ComponentGuid
        {
            // Grasshopper uses this fixed GUID to match saved instances to this class, so changing
            // it stops existing definitions from finding the component.
            get { return new Guid("1ba84995-75cc-4f9d-9871-b5aaaf9aa898"); }
        }
    }
}
