/*
 * Sends Grasshopper meshes to AxisVM in one of two ways: as domains, with one surface domain per
 * mesh face, or as mesh edges, with one line per topology edge. In both cases the mesh's topology
 * vertices are bulk-added as nodes first. The topology edges then become straight lines between
 * those nodes, and each face is described by the line ids of its three or four edges. When
 * sendOnlyChanges is on, a mesh that GeometryEquals one already in meshDomains_sent or
 * meshEdges_sent is not re-created. Only its stored domain or line ids get new attributes. Node,
 * line and domain ids and UIDs are written back onto the mesh value, and clones of newly created
 * meshes are returned.
 */
using AxisVM;
using Grasshopper.Kernel;
using Rhino.Geometry;
using System;
using System.Collections.Generic;
using System.Linq;
using Enum = System.Enum;
using static GrassHopperToAxisVM.Structs;
using Mesh = Rhino.Geometry.Mesh;
using Point3d = Rhino.Geometry.Point3d;
using Rhino.Geometry.Collections;

namespace GrassHopperToAxisVM
{
    public partial class GrassHopperToAxisVMComponent_OBSOLETE_V8p0 : AxGH_Component
    {
        /// <summary>
        /// Creates AxisVM domains from each mesh, or only refreshes the attributes of domains
        /// created for an equal geometry before, and returns clones of the meshes it created.
        /// </summary>
        public List<AxisMember> DrawMeshDomains(List<AxisMesh> lista)
        {
            // Only the create branch adds to this list, so meshes that were only updated are left
            // out of the returned list.
            var result = new List<AxisMember>();

            foreach (AxisMesh member in lista)
            {
                // Null entries and meshes without geometry are skipped without any error being
                // reported.
                if (member is null) continue;
                if (member.Value.mesh is null) continue;
                // The update path needs both the flag and a geometry match among previously sent
                // domains; otherwise the mesh is sent again in full.
                if(sendOnlyChanges && meshDomains_sent.FindAll(xx => xx.GeometryEquals(member.Value)).Count > 0)
                {
                    // The first geometrically equal entry supplies the ids to update; any further
                    // matches are ignored.
                    Structs.AxisMesh toUpdate = (Structs.AxisMesh)meshDomains_sent.Find(xx => xx.GeometryEquals(member.Value));

                    RSurfaceAttr attribute = new RSurfaceAttr();
                    // A missing material falls back to the default material, which GenMat
                    // registers in the model and returns an index for.
                    if (member.Value.material != null) attribute.MaterialId = member.Value.material.GenMat(this);
                    else attribute.MaterialId = Structs.Material.Default.GenMat(this);
                    // A thickness of exactly zero counts as unset and takes the default mesh
                    // thickness.
                    if (member.Value.thickness != 0) attribute.Thickness = member.Value.thickness;
                    else attribute.Thickness = Structs.AxisMesh.Default.thickness;
                    attribute.SurfaceType = member.Value.surfaceType.t;

                    var refX = member.Value.refX;
                    // A reference is applied only when it exists, differs from the default
                    // reference and already has a non-zero AxisVM id; otherwise the attribute's
                    // own reference field is left as it is.
                    if (refX != null && !refX.Equals(Structs.AxReference.Default) && refX.axisid != 0)
                        attribute.RefXId = refX.axisid;
                    var refZ = member.Value.refZ;
                    if (refZ != null && !refZ.Equals(Structs.AxReference.Default) && refZ.axisid != 0)
                        attribute.RefZId = refZ.axisid;

                    // Every stored domain gets the same attribute, so the array has one slot per
                    // domain id.
                    AxisVM.RSurfaceAttr[] attributes = new RSurfaceAttr[toUpdate.axisid_domain.Count];
                    for (int cnt = 0; cnt < attributes.Length; cnt++)
                    {
                        attributes[cnt] = attribute;
                    }

                    // The stored line counts per domain and the flat list of edge line ids are
                    // passed back with the domain ids, keeping each domain's boundary as it was
                    // first sent.
                    int errCode = axDomains.BulkSetDomains(toUpdate.axisid_domain.ToArray(),
                                                        toUpdate.lineCount1.ToArray(),
                                                        toUpdate.axisid_SPECline.ToArray(),
                                                        attributes);
                    // Non-positive return codes are reported as errors and processing moves on to
                    // the next mesh.
                    if (errCode <= 0) AddError(Converter.GetErrorEnumMember<EDomainsError>(errCode), "Mesh/Domain", @"Mesh Domain attributes have not been set.", "");
                }
                else
                {
                    //Material & Surfacetype & Thickness:
                    RSurfaceAttr attribute = new RSurfaceAttr();
                    if (member.Value.material != null) attribute.MaterialId = member.Value.material.GenMat(this);
                    else attribute.MaterialId = Structs.Material.Default.GenMat(this);
                    if (member.Value.thickness != 0) attribute.Thickness = member.Value.thickness;
                    else attribute.Thickness = Structs.AxisMesh.Default.thickness;
                    attribute.SurfaceType = member.Value.surfaceType.t;

                    var refX = member.Value.refX;
                    if (refX != null && !refX.Equals(Structs.AxReference.Default) && refX.axisid != 0)
                        attribute.RefXId = refX.axisid;
                    var refZ = member.Value.refZ;
                    if (refZ != null && !refZ.Equals(Structs.AxReference.Default) && refZ.axisid != 0)
                        attribute.RefZId = refZ.axisid;

                    //Points - send
                    var vertices = member.Value.mesh.TopologyVertices;
                    // Topology vertices merge coincident face corners, so edges shared by two
                    // faces share their end nodes in AxisVM.
                    int count = vertices.Count;
                    Point3f[] pointList = new Point3f[count];
                    for (int cnt = 0; cnt < count; cnt++)
                    {
                        // Array slot cnt keeps topology vertex index cnt, which later lets the
                        // returned node id array be indexed by topology vertex index.
                        pointList[cnt] = vertices.ElementAt(cnt);
                    }

                    RPoint3d[] converted = new RPoint3d[count];
                    int cnt_ = 0;
                    foreach (Point3f pt in pointList)
                    {
                        // Casting to Point3d widens the single-precision coordinates to doubles
                        // before they are copied into the AxisVM point.
                        var d = (Point3d)pt;
                        RPoint3d rpoint = new RPoint3d();
                        rpoint.x = d.X;
                        rpoint.y = d.Y;
                        rpoint.z = d.Z;
                        converted[cnt_] = rpoint;
                        cnt_++;
                    }

                    // BulkAdd fills this with the new node ids, which the code treats as being in
                    // the same order as the points in converted.
                    Array pointArray_ = null;

                    int errCode = axNodes.BulkAdd(converted, ref pointArray_);
                    // A failure is reported but the ids are still stored and used below.
                    if (errCode <= 0) AddError((EGeneralError)errCode, "Mesh/Domain", @"Points of Mesh Domain(s) have not been sent.", "");
                    // Clearing first makes a resend replace the previously stored ids instead of
                    // adding to them.
                    member.Value.ClearPointIDs();
                    member.Value.AddPointIDs(pointArray_);
                    member.Value.ClearPointUIDs();
                    member.Value.AddPointUIDs(GetPointUIDs(pointArray_));

                    //Lines - send
                    int[] indeces_ = Converter.ToArray(pointArray_);

                    // lines[i] will collect the topology edge indices bordering face i.
                    var faces = member.Value.mesh.Faces;
                    List<List<int>> lines = new List<List<int>>();

                    for (int i = 0; i < faces.Count; i++)
                    {
                        lines.Add(new List<int>());
                    }

                    // Each topology edge becomes one straight line, so an edge shared by two faces
                    // is sent once and reused by both domains.
                    var edges = member.Value.mesh.TopologyEdges;
                    List<RLineData> data = new List<RLineData>();
                    for (int i = 0; i < edges.Count; i++)
                    {
                        RLineData line = new RLineData();
                        line.GeomType = ELineGeomType.lgtStraightLine;

                        // Edges are visited in ascending index order, so every face's list fills
                        // in ascending edge order. Example: two triangles sharing edge 2 of edges
                        // 0 to 4 could give lines[0] = {0,1,2} and lines[1] = {2,3,4}.
                        int[] faceIndeces = edges.GetConnectedFaces(i);
                        foreach (int j in faceIndeces)
                        {
                            lines[j].Add(i);
                        }

                        var edgeVertices = edges.GetTopologyVertices(i);
                        // indeces_ maps a topology vertex index to the AxisVM node id returned for
                        // it.
                        line.NodeId1 = indeces_[edgeVertices.I];
                        line.NodeId2 = indeces_[edgeVertices.J];

                        data.Add(line);
                    }
                    cnt_ = 0;
                    // The list is copied into an array because BulkAdd takes an array, one slot
                    // per topology edge.
                    RLineData[] lineArray = new RLineData[edges.Count];
                    foreach (RLineData line in data)
                    {
                        lineArray[cnt_] = line;
                        cnt_++;
                    }

                    Array lineArray_ = null;
                    // The returned line ids line up with topology edge indices, which the domain
                    // step below relies on.
                    errCode = axLines.BulkAdd(lineArray, ref lineArray_);
                    if (errCode <= 0) AddError(Converter.GetErrorEnumMember<ELineError>(errCode), "Mesh/Domain", @"Lines of Mesh Domain(s) have not been sent", "");
                    member.Value.ClearLineIDs();
                    member.Value.AddLineIDs(lineArray_);
                    member.Value.ClearLineUIDs();
                    member.Value.AddLineUIDs(GetLineUIDs(lineArray_));
                    // indeces[e] is the AxisVM line id of topology edge e.
                    int[] indeces = Converter.ToArray(lineArray_);

                    //Domains - add
                    List<int> onrodIDsByDoms = new List<int>();
                    // linesbyDoms holds each domain's line count, and onrodIDsByDoms holds all
                    // domains' line ids back to back in the same order.
                    List<int> linesbyDoms = new List<int>();
                    List<RSurfaceAttr> attr = new List<RSurfaceAttr>();

                    for (int i = 0; i < faces.Count; i++)
                    {
                        // Only the face's vertex pattern is read here; the edge ids come from the
                        // topology.
                        var face = faces.GetFace(i);
                        var faceLines = lines[i];

                        if (face.IsQuad)
                        {
                            // Quad lines are taken from the topology in boundary order, not in
                            // gathering order: an edge's place in its face's list follows the edge
                            // index, so this gives a closed loop for the domain.
                            onrodIDsByDoms.Add(indeces[edges.GetEdgesForFace(i)[0]]);
                            onrodIDsByDoms.Add(indeces[edges.GetEdgesForFace(i)[1]]);
                            onrodIDsByDoms.Add(indeces[edges.GetEdgesForFace(i)[2]]);
                            onrodIDsByDoms.Add(indeces[edges.GetEdgesForFace(i)[3]]);
                            linesbyDoms.Add(4);
                            attr.Add(attribute);
                        }
                        else
                        {
                            // A triangle takes its three gathered edges in ascending index order,
                            // and any order of a triangle's three edges still joins end to end.
                            onrodIDsByDoms.Add(indeces[faceLines.ElementAt(0)]);
                            onrodIDsByDoms.Add(indeces[faceLines.ElementAt(1)]);
                            onrodIDsByDoms.Add(indeces[faceLines.ElementAt(2)]);
                            linesbyDoms.Add(3);
                            attr.Add(attribute);
                        }
                    }
                    Array DomainArray_ = null;
                    // Worked example: the two triangles above give linesbyDoms = [3,3] and six
                    // line ids. The line of shared edge 2 appears once in each domain.
                    errCode = axDomains.BulkAdd(linesbyDoms.ToArray(), onrodIDsByDoms.ToArray(), attr.ToArray(), ref DomainArray_);
                    if (errCode <= 0) AddError(Converter.GetErrorEnumMember<EDomainsError>(errCode), "Mesh/Domain", @"Mesh Domain(s) have not been sent.", "");
                    // lineCount1 and axisid_SPECline are kept so that the update path can pass the
                    // same boundaries to BulkSetDomains later.
                    member.Value.lineCount1 = linesbyDoms.ToArray();
                    member.Value.ClearDomainIDs();
                    member.Value.AddDomainIDs(DomainArray_);
                    member.Value.ClearDomainUIDs();
                    member.Value.AddDomainUIDs(GetDomainUIDs(DomainArray_));
                    member.Value.axisid_SPECline = onrodIDsByDoms;

                    // A clone is returned, so later changes to member do not alter the returned
                    // entry.
                    result.Add(member.Value.Clone());
                }

            }
            // Result holds one clone per mesh created in this call, in input order.
            return result;
        }

    /// <summary>
    /// Sends each mesh's edges as AxisVM lines, or only resets the line attributes of lines created
    /// for an equal geometry before. It returns clones of the meshes it created.
    /// </summary>
    public List<AxisMember> DrawMeshEdges(List<AxisMesh> lista)
    {
        var result = new List<AxisMember>();

        foreach (AxisMesh member in lista)
        {
            if (member is null) continue;
            if (member.Value.mesh is null) continue;
            // Matching is done against meshEdges_sent, which is separate from the list used for
            // domains, so a mesh can be sent both as domains and as edges.
            if (sendOnlyChanges && meshEdges_sent.FindAll(xx => xx.GeometryEquals(member.Value)).Count > 0)
            {
                int successCode;

                Structs.AxisMesh toUpdate = (Structs.AxisMesh)meshEdges_sent.Find(xx => xx.GeometryEquals(member.Value));

                    // One attribute per stored line id; every line of the mesh gets identical
                    // values.
                    RLineAttr_V161[] attributes = new RLineAttr_V161[toUpdate.axisid_line.Count];
                    // Material and cross-section are only used when both are set. Otherwise every
                    // edge becomes a simple line.
                    if (member.Value.crs != null && member.Value.material != null)
                    {
                        // Material and cross-section indices are generated once and shared by all
                        // edges.
                        int mind = member.Value.material.GenMat(this);
                        int crind = member.Value.crs.GenCrs(this);
                        for (int cnt = 0; cnt < toUpdate.axisid_line.Count; cnt++)
                        {

                            // Only beam, rib and truss types take the material, the
                            // cross-section and the reference. Any other line type is stored as a
                            // simple line.
                            if (member.Value.lineType.t == ELineType.LT_BEAM || member.Value.lineType.t == ELineType.LT_RIB || member.Value.lineType.t == ELineType.LT_TRUSS)
                            {
                                // A structural line type has the same cross-section at both ends,
                                // so the section stays constant along every edge.
                                attributes[cnt].LineType = member.Value.lineType.t;
                                attributes[cnt].MaterialIndex = mind;
                                attributes[cnt].EndCrossSectionIndex = crind;
                                attributes[cnt].StartCrossSectionIndex = crind;

                                var refZ = member.Value.refZ;
                                if (refZ != null && !refZ.Equals(Structs.AxReference.Default) && refZ.axisid != 0)
                                    attributes[cnt].Reference = refZ.axisid;
                            }
                            else attributes[cnt].LineType = ELineType.LT_SIMPLELINE;
                        }
                    }
                    else
                        for (int cnt = 0; cnt < toUpdate.axisid_line.Count(); cnt++)
                            attributes[cnt].LineType = ELineType.LT_SIMPLELINE;

                    // The reported message treats any non-positive code as failure; the member's
                    // stored ids are left unchanged either way.
                    successCode = axLines.BulkSetAttr_V161(toUpdate.axisid_line.ToArray(), attributes);
                    if (successCode <= 0) AddError(Converter.GetErrorEnumMember<ELineError>(successCode), "Mesh/Edge", @"Line attributes of Mesh Edge(s) have not been set.", "");
                }
                else
                {
                    //Points - send
                    var vertices = member.Value.mesh.TopologyVertices;
                    // Node creation is the same as in DrawMeshDomains: one node per topology
                    // vertex, indexed by topology vertex index.
                    int count = vertices.Count;
                    Point3f[] pointList = new Point3f[count];
                    for (int cnt = 0; cnt < count; cnt++)
                    {
                        pointList[cnt] = vertices.ElementAt(cnt);
                    }

                    RPoint3d[] converted = new RPoint3d[count];
                    int cnt_ = 0;
                    foreach (Point3f pt in pointList)
                    {
                        var d = (Point3d)pt;
                        RPoint3d rpoint = new RPoint3d();
                        rpoint.x = d.X;
                        rpoint.y = d.Y;
                        rpoint.z = d.Z;
                        converted[cnt_] = rpoint;
                        cnt_++;
                    }

                    Array pointArray_ = null;

                    int errCode = axNodes.BulkAdd(converted, ref pointArray_);
                    if (errCode <= 0) AddError((EGeneralError)errCode, "Mesh/Edge", "Points of Mesh Edge(s) have not been sent.", "");

                    // Stored node ids and UIDs replace any from an earlier send of this member.
                    member.Value.ClearPointIDs();
                    member.Value.AddPointIDs(pointArray_);
                    member.Value.ClearPointUIDs();
                    member.Value.AddPointUIDs(GetPointUIDs(pointArray_));

                    //Lines - send
                    int[] indeces_ = Converter.ToArray(pointArray_);

                    // The per-face edge lists are built here only to fill lineCount1 and
                    // axisid_SPECline below; no domains are created in this method.
                    var faces = member.Value.mesh.Faces;
                    List<List<int>> lines = new List<List<int>>();
                    for (int i = 0; i < faces.Count; i++)
                    {
                        lines.Add(new List<int>());
                    }

                    var edges = member.Value.mesh.TopologyEdges;
                    List<RLineData> data = new List<RLineData>();
                    for (int i = 0; i < edges.Count; i++)
                    {
                        RLineData line = new RLineData();
                        line.GeomType = ELineGeomType.lgtStraightLine;

                        int[] faceIndeces = edges.GetConnectedFaces(i);
                        foreach (int j in faceIndeces)
                        {
                            lines[j].Add(i);
                        }

                        var edgeVertices = edges.GetTopologyVertices(i);
                        line.NodeId1 = indeces_[edgeVertices.I];
                        line.NodeId2 = indeces_[edgeVertices.J];

                        data.Add(line);
                    }
                    cnt_ = 0;
                    // One array slot per topology edge, in edge index order, which matches the
                    // attribute array built below.
                    RLineData[] lineArray = new RLineData[edges.Count];
                    foreach (RLineData line in data)
                    {
                        lineArray[cnt_] = line;
                        cnt_++;
                    }



                    Array lineArray_ = null;
                    // Lines are added first with geometry only; their type, material and
                    // cross-section are applied in a separate bulk call.
                    errCode = axLines.BulkAdd(lineArray, ref lineArray_);
                    if (errCode <= 0) AddError(Converter.GetErrorEnumMember<ELineError>(errCode), "Mesh/Edge", "Line(s) as Mesh Edge(s) have not been sent.", "");


                    //Line attributes
                    RLineAttr_V161[] attributes = new RLineAttr_V161[edges.Count];
                    // Without both a material and a cross-section, every edge stays a simple line
                    // whatever lineType says.
                    if (member.Value.crs != null && member.Value.material != null)
                    {
                        int mind = member.Value.material.GenMat(this);
                        int crind = member.Value.crs.GenCrs(this);
                        for (int cnt3 = 0; cnt3 < edges.Count; cnt3++)
                        {

                            if (member.Value.lineType.t == ELineType.LT_BEAM || member.Value.lineType.t == ELineType.LT_RIB || member.Value.lineType.t == ELineType.LT_TRUSS)
                            {
                                attributes[cnt3].LineType = member.Value.lineType.t;
                                attributes[cnt3].MaterialIndex = mind;
                                attributes[cnt3].EndCrossSectionIndex = crind;
                                attributes[cnt3].StartCrossSectionIndex = crind;


                                var refZ = member.Value.refZ;
                                if (refZ != null && !refZ.Equals(Structs.AxReference.Default) && refZ.axisid != 0)
                                    attributes[cnt3].Reference = refZ.axisid;
                            }
                            else attributes[cnt3].LineType = ELineType.LT_SIMPLELINE;
                        }
                    }
                    else
                        for (int cnt3 = 0; cnt3 < edges.Count; attributes[cnt3++].LineType = ELineType.LT_SIMPLELINE) ;

                    // Attributes are applied by the ids BulkAdd returned, so the two arrays must
                    // have the same length and order.
                    errCode = axLines.BulkSetAttr_V161(lineArray_, attributes);
                    if (errCode <= 0) AddError(Converter.GetErrorEnumMember<ELineError>(errCode), "Mesh/Edge", "Line attributes of Mesh Edge(s) have not been set.", "");

                    member.Value.ClearLineIDs();
                    member.Value.AddLineIDs(lineArray_);
                    member.Value.ClearLineUIDs();
                    member.Value.AddLineUIDs(GetLineUIDs(lineArray_));

                    // indeces[e] is the AxisVM line id of topology edge e, as in DrawMeshDomains.
                    int[] indeces = Converter.ToArray(lineArray_);

                    // These lists use the same layout as the domain method: line counts per face,
                    // then all faces' line ids back to back.
                    List<int> onrodIDsByEds = new List<int>();
                    List<int> linesbyEds = new List<int>();

                    for (int i = 0; i < faces.Count; i++)
                    {
                        var face = faces.GetFace(i);
                        var faceLines = lines[i];

                        if (face.IsQuad)
                        {
                            onrodIDsByEds.Add(indeces[edges.GetEdgesForFace(i)[0]]);
                            onrodIDsByEds.Add(indeces[edges.GetEdgesForFace(i)[1]]);
                            onrodIDsByEds.Add(indeces[edges.GetEdgesForFace(i)[2]]);
                            onrodIDsByEds.Add(indeces[edges.GetEdgesForFace(i)[3]]);
                            linesbyEds.Add(4);
                        }
                        else
                        {
                            onrodIDsByEds.Add(indeces[faceLines.ElementAt(0)]);
                            onrodIDsByEds.Add(indeces[faceLines.ElementAt(1)]);
                            onrodIDsByEds.Add(indeces[faceLines.ElementAt(2)]);
                            linesbyEds.Add(3);
                        }
                    }

                    // Example: a single quad gives lineCount1 = [4] and four line ids, taken in
                    // the order of the quad's topology edges.
                    member.Value.lineCount1 = linesbyEds.ToArray();
                    member.Value.axisid_SPECline = onrodIDsByEds;

                    // A clone is stored so that later changes to member do not alter the returned
                    // list.
                    result.Add(member.Value.Clone());
                }


            }
            // Meshes that took the update path are not part of the result.
            return result;

        }
    }
}
