/*
 * Declares the fields, inputs, output and identity of a hidden Grasshopper component that exports
 * elements to AXISVM, along with two small records for materials and cross sections. Its fields
 * hold AXISVM COM collection handles, all starting null, plus lists of IDs, UIDs, counts and
 * element records that persist between solves. Registering the inputs also wires a cancellable
 * BackgroundWorker to its work and completion handlers. MaterialData and CrossSectionData compare
 * by their descriptive fields and leave the index out of equality.
 */
using Grasshopper.Kernel;
using Rhino.Geometry;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using AxisVM;
using GrassHopperToAxisVM.Properties;
using static GrassHopperToAxisVM.Structs;

namespace GrassHopperToAxisVM
{
    public partial class GrassHopperToAxisVMComponent_OBSOLETE_V5p1 : GH_Component
    {
        #region Variables
        private bool setoutput = false; //prevent options to be set after solving is finished
        private bool isDAnull = true; //indicates if component is running
        BackgroundWorker bw1 = new BackgroundWorker(); //worker to cancel the solving when connecting to AXISVM
        /// <summary>
        /// Holds a data-access object for later use; it starts null.
        /// </summary>
        IGH_DataAccess arg = null;

        bool sendOnlyChanges = false;
        bool modellSet = false;

        /// <summary>
        /// Every AXISVM handle below starts null and must be obtained from the running application
        /// before any member is called on it.
        /// </summary>
        AxisVMApplication axApp = null; //application
        AxisVMModels axModels = null; //collection of modells
        AxisVMModel axModel = null; //single modell fo AXIS
        AxisVMNodes axNodes = null; //nodes
        AxisVMLines axLines = null; //lines
        AxisVMCrossSections axCrossSections = null; //cross sections-
        AxisVMMaterials axMaterials = null;
        AxisVMMembers axMembers = null;

        AxisVMLoads axLoads = null;
        AxisVMLoadCases axLoadcases = null;

        AxisVMNodalSupports axNodalSupports = null;
        AxisVMSurfaces axSurfaces = null; //meshes
        AxisVMDomains axDomains = null; //meshes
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

        //available materials and cs sections
        List<MaterialData> matlsInModel = new List<MaterialData>();
        List<CrossSectionData> crsInModel = new List<CrossSectionData>();
        #endregion

        /// <summary>
        /// Collects AXISVMError items, the same type the single Error output exposes.
        /// </summary>
        List <AXISVMError> errorList = new List<AXISVMError>();
        /// <summary>
        /// IDs and UIDs are kept in separate lists for each element kind: points, lines, mesh
        /// surfaces and domains; the lineIDsAll and lineUIDsAll lists are held apart from lineIDs
        /// and lineUIDs.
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

        /// <summary>
        /// Counts start at zero, and the InFile lists start empty, for each kind of element.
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

        /// <summary>
        /// Each _sent list stores records of one element kind, typed to match its input parameter;
        /// for example, lc_sent holds AxLoadCase_OBSOLETE_V5p0 items, matching the
        /// AxLoadCaseParameter_OBSOLETE_V5p0 input.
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

        /// <summary>
        /// The base arguments give, in order, the name, nickname, description, category "AXISVM"
        /// and subcategory "Send".
        /// </summary>
        public GrassHopperToAxisVMComponent_OBSOLETE_V5p1()
          : base("GrasshopperToAXISVM_V5p1", "AXISVM", "Component for exporting elements to AXISVM", "AXISVM", "Send")
        {
            
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // Inputs are numbered 0 to 12 in the order added, so the index-based Optional settings
            // below depend on this order; inserting a parameter shifts every later index.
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

            // Only the settings input at index 0 is required; every other input may stay
            // unconnected.
            pManager[0].Optional = false;
            pManager[1].Optional = true;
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

            // Registering inputs runs while the component is being constructed, so the handlers
            // are attached to this instance's worker.
            bw1.DoWork += new DoWorkEventHandler(Bw1_DoWork);
            bw1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(Bw1_RunWorkerCompleted);
            // Cancellation support must be enabled, or BackgroundWorker.CancelAsync throws
            // InvalidOperationException.
            bw1.WorkerSupportsCancellation = true;

        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            // The one output is a list, so every collected error can be returned from a single
            // solve.
            pManager.AddParameter(new AXISVMErrorParameter(), "Error", "Err", "Errors occured during data transfer via COM server connection between Grasshopper and AXSIVM.", GH_ParamAccess.list);
        }

        /// <summary>
        /// The component is hidden from the toolbar
        /// </summary>
        public override GH_Exposure Exposure
        {
            // Hidden exposure affects only the toolbar, so definitions that already contain this
            // component still load it.
            get { return GH_Exposure.hidden; }
        }

        /// <summary>
        /// This region handles the display of AXIS icon.
        /// </summary>
        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return GrassHopperToAxisVM.Properties.Resource1.grassAXISVM;
            }
        }

        /// <summary>
        /// Unique ID of the component
        /// </summary>
        public override Guid ComponentGuid
        {
            // Grasshopper identifies saved components by this GUID, so changing it stops existing
            // definitions from finding this component.
            get { return new Guid("1ba52857-e988-4b2b-a1b2-a140cc18fb95"); }
        }

        /// <summary>
        /// Describes a material by design code and name, with an optional numeric index.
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
            /// <summary>
            /// The index is left at its default of 0.
            /// </summary>
            public MaterialData(ENationalDesignCode designCode, string name)
            {
                this.designCode = designCode;
                this.name = name;
            }
            /// <summary>
            /// Matches on design code and name only, so two records with different indexes count as
            /// equal; both arguments must be non-null, since their fields are read directly.
            /// </summary>
            public static bool Equals(MaterialData a, MaterialData b)
            {
                return (a.designCode == b.designCode && a.name == b.name);
            }

            public override string ToString()
            {
                // For example, index 3 and name "A" format as "3: <designCode> / A".
                return String.Format("{0}: {1} / {2}", index, designCode, name);
            }
        }
        /// <summary>
        /// Describes a cross section by shape, table and name, plus an index and an own flag.
        /// </summary>
        private class CrossSectionData
        {
            public ECrossSectionShapeEx shape;
            public string name;
            public string table;
            public int index;
            public bool own = false;

            /// <summary>
            /// A call with four arguments binds to this overload rather than the next one, because
            /// C# prefers a candidate that needs no default for an omitted optional parameter; own
            /// stays false in both cases.
            /// </summary>
            public CrossSectionData(ECrossSectionShapeEx designCode, string table, string name, int index)
            {
                this.shape = designCode;
                this.index = index;
                this.table = table;
                this.name = name;
            }
            public CrossSectionData(ECrossSectionShapeEx designCode, string table, string name, int index, bool own = false)
            {
                this.shape = designCode;
                this.index = index;
                this.name = name;
                this.table = table;
                this.own = own;
            }
            /// <summary>
            /// The index is left at 0 and own at false.
            /// </summary>
            public CrossSectionData(ECrossSectionShapeEx designCode, string table, string name)
            {
                this.shape = designCode;
                this.table = table;
                this.name = name;
            }
            /// <summary>
            /// Matches on shape, name, own and table, and leaves the index out; name and table of
            /// the first argument must be non-null, since Equals is called on them.
            /// </summary>
            public static bool Equals(CrossSectionData a, CrossSectionData b)
            {
                return (a.shape.Equals(b.shape) && a.name.Equals(b.name) && a.own.Equals(b.own) && (a.table.Equals(b.table)));
            }
            public override string ToString()
            {
                // For example, index 5 and name "A" give "5: A (from polygon)" when own is set,
                // and "5: A" otherwise.
                if (own)
                    return String.Format("{0}: {1} (from polygon)", index, name);
                else
                    return String.Format("{0}: {1}", index, name);
            }
        }
    }
}
