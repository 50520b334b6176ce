/*
 * Filter predicate that keeps a mesh edge only when an equal value already exists in the
 * meshEdges_sent list.
 */
using System;
using Grasshopper.Kernel;
using static GrassHopperToAxisVM.Structs;

namespace GrassHopperToAxisVM
{
    public partial class GrassHopperToAxisVMComponent_OBSOLETE_V5p1 : GH_Component
    {
        // Excluding meshEdge that are not perimeter edges.
        bool ExcludeNotPerimEdge(AxisMesh_OBSOLETE_V5p0 meshEdge)
        {
            return meshEdges_sent.Exists(x => x.Equals(meshEdge.Value));
        }
    }
}
