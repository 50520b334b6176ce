/*
 * Supplies the component's icon and fixed identifier, plus one-line helpers used as callbacks.
 * Most helpers delete one item from a matching "_sent" collection in appData, which tracks what
 * was previously sent to AxisVM. Two helpers instead look up indexes by UID in axNodes and
 * axCustomParts.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Grasshopper.Kernel;
using GrassHopperToAxisVM.Properties;

using Rhino.Geometry;

using AxisVM = AxisVM;
using System.Drawing.Text;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Rhino;
using static GrassHopperToAxisVM.Structs;
using Grasshopper;
using Grasshopper.Kernel.Geometry.Delaunay;
using Microsoft.Win32;
using Grasshopper.Kernel.Geometry;
using System.Runtime.Remoting.Contexts;

namespace GrassHopperToAxisVM
{
    public partial class GrassHopperToAxisVMComponent : AxGH_Component
    {
        /// <summary>
        /// Provides an Icon for the component.
        /// </summary>
        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                // The bitmap is read from the generated resource class on every get.
                return Resource1.grassAXISVM;
            }
        }

        /// <summary>
        /// Gets the unique ID for this component. Do not change this ID after release.
        /// </summary>
        public override Guid ComponentGuid
        {
            // A new Guid is built on each call, but always from the same literal, so the value
            // never varies. Grasshopper uses this value to match saved definitions to the
            // component, so changing it breaks loading of existing files.
            get { return new Guid("112f8bf1-bb81-48dd-ab45-0548c6609309"); }
        }

        //make functions to remove previous load groups
        private void RemoveLoadGroup(Structs.AxLoadGroup x) => this.appData.lg_sent.Remove(x);
        /// <summary>
        /// Each remover forwards to Remove on one appData collection, and the Boolean result of
        /// Remove is discarded.
        /// </summary>
        private void RemoveLoadCase(Structs.AxLoadCase x) => this.appData.lc_sent.Remove(x);
        private void RemoveLoadCombination(Structs.AxLoadCombination x) => this.appData.lco_sent.Remove(x);
        private void RemoveLoadPanel(Structs.AxLoadPanel x) => this.appData.lp_sent.Remove(x);
        private void Remove_CustomPartFolder(Structs.AxisPartFolder x) => this.appData.partFolders_sent.Remove(x);
        private void Remove_CustomPart_SpringChars(Structs.AxSpringCharacteristics x) => this.appData.springChars_sent.Remove(x);
        private void Remove_CustomPartRigidBody(Structs.AxRigidBody x) => this.appData.rigidbodies_sent.Remove(x);
        private void Remove_CustomPartEdgeConnection(Structs.AxEdgeConnection x) => this.appData.edgeconnections_sent.Remove(x);
        private void Remove_CustomPartDiaphragm(Structs.AxDiaphragm x) => this.appData.diaphragms_sent.Remove(x);
        private void Remove_CustomPartReferences(Structs.AxReference x) => this.appData.references_sent.Remove(x);
        private void Remove_CustomPartLinks(Structs.AxLink x) => this.appData.links_sent.Remove(x);
        private void Remove_CustomPartStorey(Structs.AxStorey x) => this.appData.storeys_sent.Remove(x);
        private void RemoveSupportedMembers(Structs.AxisSupports x) => this.appData.supports_sent.Remove(x);
        private void RemoveGridNodalSupportedMembers(Structs.AxisNodalSupport x) => this.appData.nodalSupports_sent.Remove(x);
        private void RemoveGridLineSupportedMembers(Structs.AxisLineSupport x) => this.appData.lineSupports_sent.Remove(x);
        private void RemoveGridSurfaceSupportedMembers(Structs.AxisSurfaceSupport x) => this.appData.surfaceSupports_sent.Remove(x);
        private void RemoveMeshSettings(Structs.AxMeshSettings x) => this.appData.meshSettings_sent.Remove(x);
        /// <summary>
        /// The as cast yields null when x is another AxisMember kind, so Remove is then called with
        /// null instead of throwing.
        /// </summary>
        private void RemovePoints(Structs.AxisMember x) => this.appData.points_sent.Remove(x as Structs.AxisPoint);
        private void RemoveLines(Structs.AxisMember x) => this.appData.lines_sent.Remove(x as Structs.AxisLine);
        private void RemoveMeshSurfaces(Structs.AxisMember x) => this.appData.meshSurfaces_sent.Remove(x as Structs.AxisMesh);
        /// <summary>
        /// Mesh surfaces, domains and edges share the AxisMesh cast but each clears its own
        /// collection.
        /// </summary>
        private void RemoveMeshDomains(Structs.AxisMember x) => this.appData.meshDomains_sent.Remove(x as Structs.AxisMesh);
        private void RemoveMeshEdges(Structs.AxisMember x) => this.appData.meshEdges_sent.Remove(x as Structs.AxisMesh);
        private void RemoveDomains(Structs.AxisMember x) => this.appData.domains_sent.Remove(x as Structs.AxisDomain);
        /// <summary>
        /// Maps a point UID to its index through axNodes.
        /// </summary>
        private int GetIndexOfAxisPointUID(int x) => this.axNodes.get_IndexOfUID(x);
        /// <summary>
        /// Writes the index found for the part's axisUID in axCustomParts into its axisID, so
        /// axisUID must already be set before this runs.
        /// </summary>
        private void Update_CustomPartAxisID(Structs.AxisPart x) => x.axisID = this.axCustomParts.get_IndexOfUID(x.axisUID);
    }
}
