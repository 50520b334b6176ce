/*
 * Defines the Grasshopper interface of a partial component: nineteen inputs (a required settings
 * item plus optional lists of model items), two outputs, a hidden toolbar exposure, an icon and a
 * fixed GUID. Registering the inputs also wires a background worker's work and completion handlers
 * and enables its cancellation. It also runs an API version comparison when
 * CheckAPIVersion.Checked is false. The Remove helpers each drop one item from the matching sent
 * collection held in appData. The last two helpers resolve UIDs to indices through axNodes and
 * axCustomParts.
 */
using AxisVM;
using Grasshopper.GUI;
using Grasshopper.GUI.Canvas;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using GrassHopperToAxisVM.Properties;
using Rhino.Geometry;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace GrassHopperToAxisVM
{
    public partial class GrassHopperToAxisVMComponent_OBSOLETE_V8p0 : AxGH_Component
    {
        /// <summary>
        /// The order of AddParameter calls fixes the indices 0 to 18 used by the Optional settings
        /// below, so inserting or reordering a parameter means updating those indices to match.
        /// </summary>
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddParameter(new AxisDataParameter(), "AxSettings", "AxStt", "Settings of the AXISVM model", GH_ParamAccess.item);
            pManager.AddParameter(new AxisPointParameter(), "AxPoint", "AxP", "AxPoints to be transferred to AXISVM", GH_ParamAccess.list);
            pManager.AddParameter(new AxisLineParameter(), "AxLine", "AxL", "AxLines, line elements, springs, gaps to be transferred to AXISVM", GH_ParamAccess.list);
            pManager.AddParameter(new AxisMeshParameter(), "AxMesh_Edges", "AxM_E", "AxMesh to be transferred to AXISVM as edges (line elements)", GH_ParamAccess.list);
            pManager.AddParameter(new AxisMeshParameter(), "AxMesh_Surface", "AxM_S", "AxMesh to be transferred to AXISVM as surface elements", GH_ParamAccess.list);
            pManager.AddParameter(new AxisMeshParameter(), "AxMesh_Domain", "AxM_D", "AxMesh to be transferred to AXISVM as domains", GH_ParamAccess.list);
            pManager.AddParameter(new AxisDomainParameter(), "AxDomain", "AxD", "AxDomains to be transferred to AXISVM", GH_ParamAccess.list);
            pManager.AddParameter(new AxLoadCaseParameter(), "AxLoadCase", "AxLC", "Load Cases to be created in the AXISVM model", GH_ParamAccess.list);
            pManager.AddParameter(new AxLoadGroupParameter(), "AxLoadGroup", "AxLG", "Load Groups to be created in the AXISVM model", GH_ParamAccess.list);
            pManager.AddParameter(new AxLoadCombinationParameter(), "AxLoadCombination", "AxLCO", "Load Combinations to be created in the AXISVM model", GH_ParamAccess.list);
            pManager.AddParameter(new AxisSupportsParameter(), "AxSupports", "AxS", "Supports (collected) to be created in the AXISVM model", GH_ParamAccess.list);
            pManager.AddParameter(new AxDiaphragmParameter(), "AxRigidEl|Diaphragm", "AxRE|Diaph", "Rigid elements and/or Diaphragms to be created in AXISVM", GH_ParamAccess.list);
            pManager.AddParameter(new AxEdgeConnectionParameter(), "AxEdgeHinge", "AxEH", "Edge hinges (edge connections) to be created in AXISVM", GH_ParamAccess.list);
            pManager.AddParameter(new AxLinkParameter(), "AxLink", "AxLink", "Node to Node Link and Line to Line Link Elements to be created in AXISVM", GH_ParamAccess.list);
            pManager.AddParameter(new AxReferenceParameter(), "AxReference", "AxR", "References to be created in AXISVM", GH_ParamAccess.list);
            pManager.AddParameter(new AxSpringCharacteristicsParameter(), "AxSpringChar", "AxSC", "Nodal spring characteristics and seismic isolator characteristics to be created in AXISVM", GH_ParamAccess.list);
            pManager.AddParameter(new AxMeshSettingsParameter(), "AxMeshSettings", "AxMS", "Mesh settings of members and/or domains in AXISVM.", GH_ParamAccess.list);
            pManager.AddParameter(new AxStoreyParameter(), "AxStorey", "AxSto", "Storeys in AXISVM model.", GH_ParamAccess.list);
            pManager.AddParameter(new AxisPartFolderParameter(), "AxCustomPartFolder", "AxCPF", "Custom part folder structure to be created in the AXISVM model.", GH_ParamAccess.list);
            // Only index 0, the settings item, is mandatory, so the component needs settings to
            // solve while every list input from index 1 to 18 may be left unconnected.
            pManager[0].Optional = false;
            pManager[1].Optional = true;
            pManager[2].Optional = true; ;
            pManager[3].Optional = true; ;
            pManager[4].Optional = true; ;
            pManager[5].Optional = true;
            pManager[6].Optional = true;
            pManager[7].Optional = true;
            pManager[8].Optional = true;
            pManager[9].Optional = true;
            pManager[10].Optional = true;
            pManager[11].Optional = true;
            pManager[12].Optional = true;
            pManager[13].Optional = true;
            pManager[14].Optional = true;
            pManager[15].Optional = true;
            pManager[16].Optional = true;
            pManager[17].Optional = true;
            pManager[18].Optional = true;
            
            InitialFillNecessityList();

            //Background worker
            bw1.DoWork += new DoWorkEventHandler(Bw1_DoWork);
            bw1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(Bw1_RunWorkerCompleted);
            // Without this flag, calling CancelAsync on the BackgroundWorker throws
            // InvalidOperationException, so it must stay true for a running transfer to be
            // cancellable.
            bw1.WorkerSupportsCancellation = true;

            // The comparison is skipped once the static Checked flag is true, so the check runs
            // whenever this flag is still false at input registration.
            if (!CheckAPIVersion.Checked)
                CheckAPIVersion.CompareRegistryAndReference();
        }

        /// <summary>
        /// Output index 0 collects error messages as a list, and index 1 passes a single item
        /// giving access to the application and model this sender used.
        /// </summary>
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AXISVMErrorParameter(), "Error", "Err", "Connect a Panel to this output to see whether there are any error messages regarding the data transfer via COM server connection between Grasshopper and AXISVM.", GH_ParamAccess.list);
            pManager.AddParameter(new AxisAppDataParameter(), "AxApp", "AxApp", "Access to the AXISVM application and model used by the sender component.", GH_ParamAccess.item);

        }

        //Component Exposure
        public override GH_Exposure Exposure
        {
            get
            {
                // A hidden exposure keeps the component off the toolbar panels, while definitions
                // that already contain it can still load and use it.
                return GH_Exposure.hidden;
            }
        }

        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Resource1.grassAXISVM;
            }
        }

        /// <summary>
        /// Grasshopper identifies the component in saved definitions by this GUID, so changing it
        /// would stop existing files from finding this component.
        /// </summary>
        public override Guid ComponentGuid
        {
            get { return new Guid("4eb2bbd8-952f-4315-9e10-e684b8b49586"); }
        }

        /// <summary>
        /// Each helper takes one item and removes it from the corresponding sent collection on
        /// appData. Their single-argument void signature lets them be passed where an Action of
        /// that item type is expected.
        /// </summary>
        void RemoveLoadGroup(Structs.AxLoadGroup x) => appData.lg_sent.Remove(x);
        void RemoveLoadCase(Structs.AxLoadCase x) => appData.lc_sent.Remove(x);
        void RemoveLoadComb(Structs.AxLoadCombination x) => appData.lco_sent.Remove(x);
        void RemoveLoadPanel(Structs.AxLoadPanel x) => appData.lp_sent.Remove(x);
        void RemovePartFolder(Structs.AxisPartFolder x) => appData.partFolders_sent.Remove(x);
        void RemoveSpringChar(Structs.AxSpringCharacteristics x) => appData.springChars_sent.Remove(x);
        void RemoveRigidBody(Structs.AxRigidBody x) => appData.rigidbodies_sent.Remove(x);
        void RemoveEdgeConnection(Structs.AxEdgeConnection x) => appData.edgeconnections_sent.Remove(x);
        void RemoveDiaphragm(Structs.AxDiaphragm x) => appData.diaphragms_sent.Remove(x);
        void RemoveReferences(Structs.AxReference x) => appData.references_sent.Remove(x);
        void RemoveLinks(Structs.AxLink x) => appData.links_sent.Remove(x);
        void RemoveStoreys(Structs.AxStorey x) => appData.storeys_sent.Remove(x);
        void RemoveMeshSettings(Structs.AxMeshSettings x) => appData.meshSettings_sent.Remove(x);
        /// <summary>
        /// These helpers accept the base AxisMember type and cast with as. An item of another
        /// concrete type becomes null, so Remove is then called with null instead of the item.
        /// </summary>
        void RemovePoint(Structs.AxisMember x) => appData.points_sent.Remove(x as Structs.AxisPoint);

        void RemoveLine(Structs.AxisMember x) => appData.lines_sent.Remove(x as Structs.AxisLine);

        void RemoveMeshSurface(Structs.AxisMember x) => appData.meshSurfaces_sent.Remove(x as Structs.AxisMesh);

        void RemoveMeshDomain(Structs.AxisMember x) => appData.meshDomains_sent.Remove(x as Structs.AxisMesh);

        void RemoveMeshEdge(Structs.AxisMember x) => appData.meshEdges_sent.Remove(x as Structs.AxisMesh);

        void RemoveDomain(Structs.AxisMember x) => appData.domains_sent.Remove(x as Structs.AxisDomain);

        /// <summary>
        /// Looks up the index of a node by its UID through the indexed property accessor
        /// get_IndexOfUID on axNodes.
        /// </summary>
        int IndexOfUID(int x) => axNodes.get_IndexOfUID(x);

        /// <summary>
        /// Writes into the given part's axisID the index that axCustomParts reports for the part's
        /// axisUID, so the part carries its model index after the call.
        /// </summary>
        void GetAxisIDPart(Structs.AxisPart x) => x.axisID = axCustomParts.get_IndexOfUID(x.axisUID);
    }
}
