/*
 * Declares the Grasshopper inputs and outputs of the sender component. There is one required
 * settings item, followed by seventeen optional list inputs for points, lines, meshes, domains,
 * loads, supports and other model data. The two outputs carry error messages and a handle to the
 * AXISVM application and model. Input registration also fills the list of needed member types and
 * attaches the background worker's work and completion handlers. It also runs the AXISVM API
 * version comparison unless CheckAPIVersion.Checked is already set. The component is hidden from
 * the toolbar and identified by a fixed GUID.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Collections.Concurrent;
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino;
using Rhino.DocObjects;
using Rhino.Geometry;
using static Grasshopper.Kernel.GH_Convert;

using static GrassHopperToAxisVM.Structs;

using AxisVM;
using System.Windows.Forms;

namespace GrassHopperToAxisVM
{
    public partial class GrassHopperToAxisVMComponent_OBSOLETE_V6p2 : AxGH_Component
    {
        /// <summary>
        /// The order of the AddParameter calls fixes each input's index, and the Optional settings
        /// below depend on it, so inserting an input shifts every later index.
        /// </summary>
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // Only the settings input uses item access; every other input takes a list.
            pManager.AddParameter(new AxisDataParameter_OBSOLETE_V7p0(), "AxSettings", "AxStt", "Settings of the AXISVM model", GH_ParamAccess.item);
            pManager.AddParameter(new AxisPointParameter(), "AxPoint", "AxP", "AxPoints to be transferred to AXISVM", GH_ParamAccess.list);
            pManager.AddParameter(new AxisLineParameter(), "AxLine", "AxL", "AxLines, line elements, springs, gaps to be transferred to AXISVM", GH_ParamAccess.list);
            pManager.AddParameter(new AxisMeshParameter(), "AxMesh_Edges", "AxM_E", "AxMesh to be transferred to AXISVM as edges (line elements)", GH_ParamAccess.list);
            // The same mesh parameter type is registered three times, and the input a mesh is
            // connected to selects whether it becomes edges, surface elements or domains.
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

            // Only the settings input is required; Grasshopper will not solve the component while
            // a required input has no data.
            pManager[0].Optional = false;
            pManager[1].Optional = true; //point
            pManager[2].Optional = true; //line
            pManager[3].Optional = true; //edge/edges
            pManager[4].Optional = true; //surface
            pManager[5].Optional = true; //mesh domain
            pManager[6].Optional = true; //domain
            pManager[7].Optional = true; //loadCases
            pManager[8].Optional = true; //loadGroups
            pManager[9].Optional = true; //combinations
            pManager[10].Optional = true; //supports
            pManager[11].Optional = true; //diaph
            pManager[12].Optional = true; //hinges
            pManager[13].Optional = true; //link
            pManager[14].Optional = true; //reference
            pManager[15].Optional = true; //AxSpringChar
            pManager[16].Optional = true; //AxMeshSettings
            pManager[17].Optional = true; //AxStorey

            // initialize that which member types are necessary for the proper functioning of the component
            InitialFillNecessityList();

            // The handlers are attached during parameter registration, so they are in place before
            // the worker is started.
            bw1.DoWork += Bw1_DoWork;
            bw1.RunWorkerCompleted += Bw1_RunWorkerCompleted;
            // Without this flag, calling CancelAsync on the BackgroundWorker throws an
            // InvalidOperationException.
            bw1.WorkerSupportsCancellation = true;

            // The check is skipped when the static Checked flag is already set, so components
            // added later do not repeat the comparison.
            if(!CheckAPIVersion.Checked)
                CheckAPIVersion.CompareRegistryAndReference();
        }


        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            // Error messages are returned as a list, one entry per reported problem.
            pManager.AddParameter(new AXISVMErrorParameter(), "Error", "Err", "Connect a Panel to this output to see whether there are any error messages regarding the data transfer via COM server connection between Grasshopper and AXISVM.", GH_ParamAccess.list);
            // Passes the AXISVM application and model used here on to downstream components.
            pManager.AddParameter(new AxisAppDataParameter(),"AxApp", "AxApp", "Access to the AXISVM application and model used by the sender component.", GH_ParamAccess.item);
        }


        /// <summary>
        /// Hidden components do not appear on the toolbar, but existing definitions that contain
        /// one still load it.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;
        protected override System.Drawing.Bitmap Icon => Properties.Resource1.grassAXISVM;
        /// <summary>
        /// Grasshopper identifies saved instances by this GUID, so changing it would stop existing
        /// definitions from finding this component.
        /// </summary>
        public override Guid ComponentGuid => new Guid("c5e11585-1280-4b91-84db-dabe7c6b8cb3");
    }
}
