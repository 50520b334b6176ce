/*
 * Sets up the Grasshopper side of the component: one required settings input followed by eighteen
 * optional tree inputs for geometry, loads, supports and model organisation, plus an error tree
 * output and an AXISVM application handle output. Registering the inputs also fills the necessity
 * list, attaches the background worker's work and completion handlers, and runs the API version
 * comparison if it has not been checked yet. The one-line helpers at the end each remove an item
 * from the matching "sent" collection held in appData, and two of them turn UIDs into AXISVM
 * indices through the node and custom-part lookup tables.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Grasshopper.Kernel;
using Rhino.Geometry;
using GH_IO.Serialization;
using Microsoft.Win32;
using AxisVM;
using Structs = GrassHopperToAxisVM.Structs;
using Input = GrassHopperToAxisVM;
using Output = GrassHopperToAxisVM;
namespace GrassHopperToAxisVM
{
    public partial class GrassHopperToAxisVMComponent_OBSOLETE_V8p2 : AxGH_Component
    {
        /// <summary>
        /// The order of the AddParameter calls fixes each input's index, so inserting or moving a
        /// call changes the index of every input after it.
        /// </summary>
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // Only this input is registered with item access. Every other input takes a data tree,
            // so branch structure reaches the component unchanged.
            pManager.AddParameter(new Input.AxisDataParameter(), "AxSettings", "AxStt", "Settings of the AXISVM model", GH_ParamAccess.item);

            pManager.AddParameter(new Input.AxisPointParameter(), "AxPoint", "AxP", "AxPoints to be transferred to AXISVM", GH_ParamAccess.tree);

            pManager.AddParameter(new Input.AxisLineParameter(), "AxLine", "AxL", "AxLines, line elements, springs, gaps to be transferred to AXISVM", GH_ParamAccess.tree);

            // The same mesh parameter type is registered three times. Which of these three inputs
            // a mesh arrives on is all that tells edges, surface elements and domains apart.
            pManager.AddParameter(new Input.AxisMeshParameter(), "AxMesh_Edges", "AxM_E", "AxMesh to be transferred to AXISVM as edges (line elements)", GH_ParamAccess.tree);

            pManager.AddParameter(new Input.AxisMeshParameter(), "AxMesh_Surface", "AxM_S", "AxMesh to be transferred to AXISVM as surface elements", GH_ParamAccess.tree);

            pManager.AddParameter(new Input.AxisMeshParameter(), "AxMesh_Domain", "AxM_D", "AxMesh to be transferred to AXISVM as domains", GH_ParamAccess.tree);

            pManager.AddParameter(new Input.AxisDomainParameter(), "AxDomain", "AxD", "AxDomains to be transferred to AXISVM", GH_ParamAccess.tree);

            pManager.AddParameter(new Input.AxLoadCaseParameter(), "AxLoadCase", "AxLC", "Load Cases to be created in the AXISVM model", GH_ParamAccess.tree);

            pManager.AddParameter(new Input.AxLoadGroupParameter(), "AxLoadGroup", "AxLG", "Load Groups to be created in the AXISVM model", GH_ParamAccess.tree);

            pManager.AddParameter(new Input.AxLoadCombinationParameter(), "AxLoadCombination", "AxLCO", "Load Combinations to be created in the AXISVM model", GH_ParamAccess.tree);

            pManager.AddParameter(new Input.AxisSupportsParameter(), "AxSupports", "AxS", "Supports (collected) to be created in the AXISVM model", GH_ParamAccess.tree);

            // The pipe character is part of the name and nickname, so one input carries both rigid
            // elements and diaphragms.
            pManager.AddParameter(new Input.AxDiaphragmParameter(), "AxRigidEl|Diaphragm", "AxRE|Diaph", "Rigid elements and/or Diaphragms to be created in AXISVM", GH_ParamAccess.tree);

            pManager.AddParameter(new Input.AxEdgeConnectionParameter(), "AxEdgeHinge", "AxEH", "Edge hinges (edge connections) to be created in AXISVM", GH_ParamAccess.tree);

            pManager.AddParameter(new Input.AxLinkParameter(), "AxLink", "AxLink", "Node to Node Link and Line to Line Link Elements to be created in AXISVM", GH_ParamAccess.tree);

            pManager.AddParameter(new Input.AxReferenceParameter(), "AxReference", "AxR", "References to be created in AXISVM", GH_ParamAccess.tree);

            pManager.AddParameter(new Input.AxSpringCharacteristicsParameter(), "AxSpringChar", "AxSC", "Nodal spring characteristics and seismic isolator characteristics to be created in AXISVM", GH_ParamAccess.tree);

            pManager.AddParameter(new Input.AxMeshSettingsParameter(), "AxMeshSettings", "AxMS", "Mesh settings of members and/or domains in AXISVM.", GH_ParamAccess.tree);

            pManager.AddParameter(new Input.AxStoreyParameter(), "AxStorey", "AxSto", "Storeys in AXISVM model.", GH_ParamAccess.tree);

            pManager.AddParameter(new Input.AxisPartFolderParameter(), "AxCustomPartFolder", "AxCPF", "Custom part folder structure to be created in the AXISVM model.", GH_ParamAccess.tree);


            // Index 0, the settings, is the only input left required. Grasshopper does not solve
            // the component while a required input is empty.
            pManager[0].Optional = false;
            // The loop starts at 1 and runs to ParamCount, so every input registered after the
            // settings becomes optional without being named one by one.
            for (int i = 1; i < pManager.ParamCount; i++)
            {
                pManager[i].Optional = true;
            }


            InitialFillNecessityList();

            //---Connecting sub routine to background worker
            bw1.DoWork += new DoWorkEventHandler(Bw1_DoWork);
            // These handlers are attached each time this method runs, so the work and completion
            // routines are bound to bw1 before any run is started.
            bw1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(Bw1_RunWorkerCompleted);
            // Without this flag, calling CancelAsync on a BackgroundWorker throws
            // InvalidOperationException, so a running transfer could not be asked to stop.
            bw1.WorkerSupportsCancellation = true;

            // The Checked flag guards the comparison, so it is skipped once Checked is already
            // set.
            if (!CheckAPIVersion.Checked) CheckAPIVersion.CompareRegistryAndReference();
        }



        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            // Errors are returned as a tree, so messages can keep a branch layout instead of being
            // flattened into one list.
            pManager.AddParameter(new Output.AXISVMErrorParameter(), "Error", "Err", "Connect a Panel to this output to see whether there are any error messages regarding the data transfer via COM server connection between Grasshopper and AXISVM.", GH_ParamAccess.tree);

            // This output hands the application and model used here to other components, as a
            // single item.
            pManager.AddParameter(new Output.AxisAppDataParameter(), "AxApp", "AxApp", "Access to the AXISVM application and model used by the sender component.", GH_ParamAccess.item);

        }


        /// <summary>
        /// Hidden exposure keeps the component off the Grasshopper toolbar, while definitions that
        /// already contain it still load.
        /// </summary>
        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.hidden; }
        }

        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return GrassHopperToAxisVM.Properties.Resource1.grassAXISVM;
            }
        }

        /// <summary>
        /// Saved definitions find this component by this GUID, so changing it would break every
        /// file that uses the component.
        /// </summary>
        public override Guid ComponentGuid
        {
            get { return new Guid("1eeab9de-5722-4e12-bcc0-58e79f1c672a"); }
        }
        /// <summary>
        /// Each remover takes one item and drops it from its own appData collection, so any of them
        /// can be passed where a single-argument callback is expected.
        /// </summary>
        void RemoveSentLoadGroup(Structs.AxLoadGroup x) => appData.lg_sent.Remove(x);
        void RemoveSentLoadCase(Structs.AxLoadCase x) => appData.lc_sent.Remove(x);
        void RemoveSentLoadCombination(Structs.AxLoadCombination x) => appData.lco_sent.Remove(x);
        void RemoveSentLoadPanel(Structs.AxLoadPanel x) => appData.lp_sent.Remove(x);
        void RemoveSentPartFolder(Structs.AxisPartFolder x) => appData.partFolders_sent.Remove(x);
        void RemoveSentSpringCharacteristics(Structs.AxSpringCharacteristics x) => appData.springChars_sent.Remove(x);
        void RemoveSentRigidBody(Structs.AxRigidBody x) => appData.rigidbodies_sent.Remove(x);
        void RemoveSentEdgeConnection(Structs.AxEdgeConnection x) => appData.edgeconnections_sent.Remove(x);
        void RemoveSentDiaphragm(Structs.AxDiaphragm x) => appData.diaphragms_sent.Remove(x);
        void RemoveSentReference(Structs.AxReference x) => appData.references_sent.Remove(x);
        void RemoveSentLink(Structs.AxLink x) => appData.links_sent.Remove(x);
        void RemoveSentStorey(Structs.AxStorey x) => appData.storeys_sent.Remove(x);
        void RemoveSentSupports(Structs.AxisSupports x) => appData.supports_sent.Remove(x);
        void RemoveSentNodalSupport(Structs.AxisNodalSupport x) => appData.nodalSupports_sent.Remove(x);
        void RemoveSentLineSupport(Structs.AxisLineSupport x) => appData.lineSupports_sent.Remove(x);
        void RemoveSentSurfaceSupport(Structs.AxisSurfaceSupport x) => appData.surfaceSupports_sent.Remove(x);
        void RemoveSentMeshSettings(Structs.AxMeshSettings x) => appData.meshSettings_sent.Remove(x);
        /// <summary>
        /// These take the base AxisMember type and cast with as. A member of another type becomes
        /// null before Remove is called.
        /// </summary>
        void RemoveSentPoint(Structs.AxisMember x) => appData.points_sent.Remove(x as Structs.AxisPoint);
        void RemoveSentLine(Structs.AxisMember x) => appData.lines_sent.Remove(x as Structs.AxisLine);
        /// <summary>
        /// Surface, domain and edge meshes are kept in three separate sent collections, matching
        /// the three mesh inputs.
        /// </summary>
        void RemoveSentMeshSurface(Structs.AxisMember x) => appData.meshSurfaces_sent.Remove(x as Structs.AxisMesh);
        void RemoveSentMeshDomain(Structs.AxisMember x) => appData.meshDomains_sent.Remove(x as Structs.AxisMesh);
        void RemoveSentMeshEdge(Structs.AxisMember x) => appData.meshEdges_sent.Remove(x as Structs.AxisMesh);
        void RemoveSentDomain(Structs.AxisMember x) => appData.domains_sent.Remove(x as Structs.AxisDomain);
        /// <summary>
        /// Returns whatever index the node table's IndexOfUID holds for the UID. For example, if
        /// UID 42 maps to index 7, the result is 7.
        /// </summary>
        int NodeIndexOfUID(int x) => axNodes.IndexOfUID[x];
        /// <summary>
        /// Overwrites the part's axisID with the index stored for its axisUID, so the part carries
        /// the custom-part table's current index.
        /// </summary>
        void UpdateCustomPartID(Structs.AxisPart x) => x.axisID = axCustomParts.IndexOfUID[x.axisUID];
    }
}
