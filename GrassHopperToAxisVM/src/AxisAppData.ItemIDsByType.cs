/*
 * Translates Grasshopper-side structural objects into the AxisVM item IDs recorded for them, so a
 * caller can ask, for example, which node or line IDs belong to a given set of supports or meshes.
 * GetAxItemIDs picks one branch from the runtime type of the first list element; each element may
 * be the raw object or wrapped in GH_Goo. Most branches search the matching *_sent list of this
 * AxisAppData by geometric equality, and then read the ID family that itemType.t requests from the
 * entries found. Those *_sent lists must already hold the objects with their IDs filled in.
 */
using AxisVM;
using Grasshopper.Kernel.Types;
using System.Collections.Generic;
using System.Linq;
using static GrassHopperToAxisVM.Structs;

namespace GrassHopperToAxisVM
{
    public partial class Structs
    {
        public partial class AxisAppData
        {
            /// <summary>
            /// Every element is read as the same type as the first one, so the list must hold a
            /// single kind of object. The IDs of all matches are concatenated in input order and
            /// then in *_sent list order, with duplicates kept. For example, two equal input points
            /// that both match one sent point with axisid_point {5} give {5, 5}. The where T :
            /// class constraint lets the code use is and as on the elements.
            /// </summary>
            public List<int> GetAxItemIDs<T>(ENUM_ItemType itemType, List<T> axObjects) where T : class
            {
                List<int> result = new List<int>();
                // A null or empty input, a first element of a type no branch handles, or an
                // itemType.t that the chosen branch does not list all give an empty list.
                if (axObjects != null && axObjects.Count > 0)
                {
                    // A GH_Goo-wrapped point always enters this branch. A raw AxisPoint enters
                    // only when points_sent has entries; otherwise it fails every later test and
                    // the result stays empty.
                    if (axObjects[0] is GH_Goo<AxisPoint> || (axObjects[0] is AxisPoint && points_sent.Count > 0))
                    {
                        List<AxisPoint> points = new List<AxisPoint>();
                        foreach (T value in axObjects)
                        {
                            // Unwraps the element so that both raw and GH_Goo-wrapped inputs are
                            // compared the same way.
                            AxisPoint apt = value is AxisPoint ? value as AxisPoint : (value as GH_Goo<AxisPoint>).Value;
                            // FindAll keeps every sent point that is geometrically equal, so one
                            // input can add several matches.
                            points.AddRange(points_sent.FindAll(x => apt.GeometryEquals(x)));
                        }
                        // A point only carries node IDs, so every other requested type gives
                        // nothing here.
                        if (itemType.t == GHAxItemType.itNode)
                            result.AddRange(points.SelectMany(x => x.axisid_point));
                    }
                    else if (axObjects[0] is GH_Goo<AxisLine> || (axObjects[0] is AxisLine && lines_sent.Count > 0))
                    {
                        List<AxisLine> lines = new List<AxisLine>();
                        foreach (T value in axObjects)
                        {
                            AxisLine al = value is AxisLine ? value as AxisLine : (value as GH_Goo<AxisLine>).Value;
                            lines.AddRange(lines_sent.FindAll(x => al.GeometryEquals(x)));
                        }
                        switch (itemType.t)
                        {
                            case GHAxItemType.itNode: result.AddRange(lines.SelectMany(x=>x.axisid_point)); break;
                            case GHAxItemType.itLine: result.AddRange(lines.SelectMany(x => x.axisid_line)); break;
                            // Spring and gap IDs are the line IDs of matched lines whose lineType
                            // is the requested kind; lines of other kinds are filtered out.
                            case GHAxItemType.itSpring: result.AddRange(lines.Where(l=>l.lineType.t == ELineType.LT_SPRING).SelectMany(x => x.axisid_line)); break;
                            case GHAxItemType.itGap: result.AddRange(lines.Where(l => l.lineType.t == ELineType.LT_GAP).SelectMany(x => x.axisid_line)); break;
                            case GHAxItemType.itMember: result.AddRange(lines.SelectMany(x => x.axisid_member)); break;
                        }
                    }
                    else if (axObjects[0] is GH_Goo<AxisMesh> || axObjects[0] is AxisMesh)
                    {
                        List<AxisMesh> meshs = new List<AxisMesh>();
                        foreach (T value in axObjects)
                        {
                            AxisMesh ams = value is AxisMesh ? value as AxisMesh : (value as GH_Goo<AxisMesh>).Value;
                            // Only surface, node, line and member requests collect matches. For
                            // any other type meshs stays empty and the switch below adds nothing.
                            if (itemType.t == GHAxItemType.itSurface || itemType.t == GHAxItemType.itNode || itemType.t == GHAxItemType.itLine || itemType.t == GHAxItemType.itMember || itemType.t == GHAxItemType.itSurface)
                            {
                                // Mesh edges are searched only for node, line and member requests.
                                // A surface request skips them and reads axisid_meshSurface from
                                // surface and domain meshes only.
                                if (itemType.t != GHAxItemType.itSurface)
                                    meshs.AddRange(meshEdges_sent.FindAll(x => ams.GeometryEquals(x)));
                                // Matches from the surface and domain lists are merged into the
                                // same meshs list, so one input mesh can add IDs from entries in
                                // several lists.
                                meshs.AddRange(meshSurfaces_sent.FindAll(x => ams.GeometryEquals(x)));
                                meshs.AddRange(meshDomains_sent.FindAll(x => ams.GeometryEquals(x)));
                            }
                        }
                        switch(itemType.t)
                        {
                            case GHAxItemType.itNode: result.AddRange(meshs.SelectMany(x => x.axisid_point)); break;
                            case GHAxItemType.itLine: result.AddRange(meshs.SelectMany(x => x.axisid_line)); break;
                            case GHAxItemType.itMember: result.AddRange(meshs.SelectMany(x => x.axisid_member)); break;
                            case GHAxItemType.itSurface: result.AddRange(meshs.SelectMany(x => x.axisid_meshSurface)); break;
                        }
                    }
                    else if (axObjects[0] is GH_Goo<AxisDomain> || (axObjects[0] is AxisDomain && domains_sent.Count > 0))
                    {
                        List<AxisDomain> doms = new List<AxisDomain>();
                        foreach (T value in axObjects)
                        {
                            AxisDomain ads = value is AxisDomain ? value as AxisDomain : (value as GH_Goo<AxisDomain>).Value;
                            doms.AddRange(domains_sent.FindAll(x => ads.GeometryEquals(x)));
                        }
                        switch (itemType.t)
                        {
                            case GHAxItemType.itNode: result.AddRange(doms.SelectMany(x => x.axisid_point)); break;
                            case GHAxItemType.itLine: result.AddRange(doms.SelectMany(x => x.axisid_line)); break;
                            // itSurface and itMeshSurface fall through to the same case, and both
                            // return the domain's mesh-surface IDs.
                            case GHAxItemType.itSurface:
                            case GHAxItemType.itMeshSurface: result.AddRange(doms.SelectMany(x => x.axisid_meshSurface)); break;
                        }
                    }
                    else if ((axObjects[0] is AxisNodalSupport || axObjects[0] is GH_Goo<AxisNodalSupport>) && nodalSupports_sent.Count > 0)
                    {
                        List<AxisNodalSupport> nsups = new List<AxisNodalSupport>();
                        foreach (T value in axObjects)
                        {
                            AxisNodalSupport ansup = value is AxisNodalSupport ? value as AxisNodalSupport : (value as GH_Goo<AxisNodalSupport>).Value;
                            // Supports are matched by their point's geometry alone, so two sent
                            // supports on the same point are both returned.
                            nsups.AddRange(nodalSupports_sent.FindAll(x => ansup.point.GeometryEquals(x.point)));
                        }
                        switch (itemType.t)
                        {
                            case GHAxItemType.itNode: result.AddRange(nsups.SelectMany(x => x.point.axisid_point)); break;
                            case GHAxItemType.itNodalSupport: result.AddRange(nsups.SelectMany(x => x.axisid)); break;
                            // Because member?.line.Count gives null when member is null, and null
                            // > 0 is false, supports without a member or with an empty line are
                            // skipped.
                            case GHAxItemType.itLine: result.AddRange(nsups.Where(y=> y.member?.line.Count > 0).SelectMany(x => x.member.axisid_line).ToList()); break;
                            case GHAxItemType.itMember: result.AddRange(nsups.Where(y => y.member?.line.Count > 0).SelectMany(x => x.member.axisid_member).ToList()); break;
                            // Surface IDs come from surface1 for every matched support first, then
                            // from surface2; a side whose mesh is null is left out.
                            case GHAxItemType.itSurface: result.AddRange(nsups.Where(y => y.surface1?.mesh != null).SelectMany(x => x.surface1.axisid_meshSurface).ToList());
                                result.AddRange(nsups.Where(y => y.surface2?.mesh != null).SelectMany(x => x.surface2.axisid_meshSurface).ToList()); break;
                        }
                    }
                    else if ((axObjects[0] is AxisLineSupport || axObjects[0] is GH_Goo<AxisLineSupport>) && lineSupports_sent.Count > 0)
                    {
                        List<AxisLineSupport> lsups = new List<AxisLineSupport>();
                        foreach (T value in axObjects)
                        {
                            AxisLineSupport alsup = value is AxisLineSupport ? value as AxisLineSupport : (value as GH_Goo<AxisLineSupport>).Value;
                            // Matching compares only the support's line geometry, not its support
                            // settings.
                            lsups.AddRange(lineSupports_sent.FindAll(x => alsup.line.GeometryEquals(x.line)));
                        }
                        switch (itemType.t)
                        {
                            case GHAxItemType.itNode: result.AddRange(lsups.SelectMany(x => x.line.axisid_point)); break;
                            case GHAxItemType.itLine: result.AddRange(lsups.SelectMany(x => x.line.axisid_line)); break;
                            case GHAxItemType.itMember: result.AddRange(lsups.SelectMany(x => x.line.axisid_member)); break;
                            case GHAxItemType.itLineSupport:
                            case GHAxItemType.itMemberSupport:
                                // Line and member supports share this list of IDs. Entries that
                                // are zero or negative are removed, so only positive IDs are
                                // returned; for example {0, 7, -1} becomes {7}.
                                List<int> axids = lsups.SelectMany(x => x.axisIDs).ToList();
                                axids.RemoveAll(x => x <= 0);
                                result.AddRange(axids);
                                break;
                        }
                    }
                    else if ((axObjects[0] is AxisSurfaceSupport || axObjects[0] is GH_Goo<AxisSurfaceSupport>) && surfaceSupports_sent.Count > 0)
                    {
                        List<AxisSurfaceSupport> ssups = new List<AxisSurfaceSupport>();
                        foreach (T value in axObjects)
                        {
                            AxisSurfaceSupport assup = value is AxisSurfaceSupport ? value as AxisSurfaceSupport : (value as GH_Goo<AxisSurfaceSupport>).Value;
                            // The domain and the mesh are each matched the same way: both sides
                            // null, or both non-null and geometrically equal. An input with a
                            // domain and no mesh therefore matches only sent supports that have an
                            // equal domain and a null mesh.
                            ssups.AddRange(surfaceSupports_sent.FindAll(x => (assup.domain == null ? x.domain == null : x.domain != null && assup.domain.GeometryEquals(x.domain)) && (assup.mesh == null ? x.mesh == null : x.mesh != null && assup.mesh.GeometryEquals(x.mesh))));
                        }
                        switch (itemType.t)
                        {
                            // A node request collects the point IDs of the mesh and of the domain,
                            // mesh IDs first.
                            case GHAxItemType.itNode: 
                                result.AddRange(ssups.SelectMany(x => x.mesh?.axisid_point));
                                result.AddRange(ssups.SelectMany(x => x.domain?.axisid_point));
                                break;
                            case GHAxItemType.itLine:
                                result.AddRange(ssups.SelectMany(x => x.mesh?.axisid_line));
                                result.AddRange(ssups.SelectMany(x => x.domain?.axisid_line));
                                break;
                            case GHAxItemType.itMember: result.AddRange(ssups.SelectMany(x => x.mesh?.axisid_member)); break;
                            // axisid_s and axisid_d hold separate ID sets, so surface-support and
                            // domain-support requests read different lists.
                            case GHAxItemType.itSurfaceSupport: result.AddRange(ssups.SelectMany(x => x.axisid_s)); break;
                            case GHAxItemType.itDomainSupport: result.AddRange(ssups.SelectMany(x => x.axisid_d)); break;
                        }
                    }
                    else if (axObjects[0] is GH_Goo<AxRigidBody> || (axObjects[0] is AxRigidBody && rigidbodies_sent.Count > 0))
                    {
                        List<AxRigidBody> axrbs = new List<AxRigidBody>();
                        foreach (T value in axObjects)
                        {
                            AxRigidBody axrb = value is AxRigidBody ? value as AxRigidBody : (value as GH_Goo<AxRigidBody>).Value;
                            // Rigid bodies are matched on their lines object as a whole.
                            axrbs.AddRange(rigidbodies_sent.FindAll(x => axrb.lines.GeometryEquals(x.lines)));
                        }
                        switch (itemType.t)
                        {
                            case GHAxItemType.itNode: result.AddRange(axrbs.SelectMany(x => x.lines.axisid_point)); break;
                            // A line request and a rigid-body request both return the line IDs of
                            // the matched rigid bodies.
                            case GHAxItemType.itLine:
                            case GHAxItemType.itRigidBody: result.AddRange(axrbs.SelectMany(x => x.lines.axisid_line)); break;
                            case GHAxItemType.itMember: result.AddRange(axrbs.SelectMany(x => x.lines.axisid_member)); break;
                        }
                    }
                    else if (axObjects[0] is GH_Goo<AxDiaphragm> || (axObjects[0] is AxDiaphragm && (diaphragms_sent.Count > 0 || rigidbodies_sent.Count > 0)))
                    {
                        List<AxDiaphragm> diaphragms = new List<AxDiaphragm>();
                        List<AxRigidBody> rigidbodies = new List<AxRigidBody>();
                        List<AxDiaphragm> diaphragms_s = new List<AxDiaphragm>();
                        List<AxRigidBody> rigidbodies_s = new List<AxRigidBody>();

                        foreach (T value in axObjects)
                        {
                            AxDiaphragm axd = value is AxDiaphragm ? value as AxDiaphragm : (value as GH_Goo<AxDiaphragm>).Value;
                            diaphragms.Add(axd);
                            diaphragms_s.AddRange(diaphragms_sent.FindAll(x => axd.lines.GeometryEquals(x.lines)));
                        }
                        // Each diaphragm with isRigidBody set is turned into an AxRigidBody with
                        // the same lines and axis_id. Its sent counterpart can then be found in
                        // rigidbodies_sent.
                        rigidbodies = diaphragms.Where(x => x.isRigidBody).ToList().ConvertAll(x => new AxRigidBody(x.lines) { axis_id = x.axis_id });

                        foreach (AxRigidBody rb in rigidbodies)
                            rigidbodies_s.AddRange(rigidbodies_sent.FindAll(x => rb.lines.GeometryEquals(x.lines)));

                        switch (itemType.t)
                        {
                            // Node IDs come only from diaphragm matches; rigid-body matches add
                            // nothing to a node request.
                            case GHAxItemType.itNode: result.AddRange(diaphragms_s.SelectMany(x => x.lines.axisid_point)); break;
                            // Line and diaphragm requests return diaphragm line IDs followed by
                            // rigid-body line IDs.
                            case GHAxItemType.itLine:
                            case GHAxItemType.itDiaphragm:
                                result.AddRange(diaphragms_s.SelectMany(x => x.lines.axisid_line));
                                result.AddRange(rigidbodies_s.SelectMany(x => x.lines.axisid_line));
                                break;
                            // A rigid-body request returns only the line IDs found through the
                            // rigid-body conversion.
                            case GHAxItemType.itRigidBody: result.AddRange(rigidbodies_s.SelectMany(x => x.lines.axisid_line)); break;
                            // Member requests combine member IDs from both the diaphragm matches
                            // and the rigid-body matches.
                            case GHAxItemType.itMember: result.AddRange(diaphragms_s.SelectMany(x => x.lines.axisid_member));
                                result.AddRange(rigidbodies_s.SelectMany(x => x.lines.axisid_member)); break;
                        }

                    }
                    else if (axObjects[0] is GH_Goo<AxEdgeConnection> || (axObjects[0] is AxEdgeConnection && edgeconnections_sent.Count > 0))
                    {
                        List<AxEdgeConnection> edgeconns = new List<AxEdgeConnection>();
                        foreach (T value in axObjects)
                        {
                            AxEdgeConnection econn = value is AxEdgeConnection ? value as AxEdgeConnection : (value as GH_Goo<AxEdgeConnection>).Value;
                            // Edge connections are matched on their line geometry alone.
                            edgeconns.AddRange(edgeconnections_sent.FindAll(x => econn.line.GeometryEquals(x.line)));
                        }
                        switch (itemType.t)
                        {
                            case GHAxItemType.itNode: result.AddRange(edgeconns.SelectMany(x => x.line.axisid_point)); break;
                            case GHAxItemType.itLine: 
                            case GHAxItemType.itLLConnection: result.AddRange(edgeconns.SelectMany(x => x.line.axisid_line)); break;
                            // An edge-hinge request uses each matched connection's own axis_id, so
                            // it adds one ID per match rather than a list per line.
                            case GHAxItemType.itEdgeHinge: result.AddRange(edgeconns.Select(x=>x.axis_id)); break;
                        }
                    }
                    else if (axObjects[0] is GH_Goo<AxLink> || (axObjects[0] is AxLink && links_sent.Count > 0))
                    {
                        // Unlike the other branches, results are added inside the loop, because
                        // each link's type decides how it is matched and which IDs it supplies.
                        List<AxLink> clinks = new List<AxLink>();
                        List<AxLink> glinks = new List<AxLink>();
                        foreach (T value in axObjects)
                        {
                            AxLink link = value is AxLink ? value as AxLink : (value as GH_Goo<AxLink>).Value;
                            // Links whose type is neither LT_NN_LINK nor LT_LL_LINK add nothing.
                            if (link.linkType.t == ELineType.LT_NN_LINK)
                            {
                                // Results are added for every input, so clinks holds this
                                // input's matches only.
                                clinks = links_sent.FindAll(x => link.line.GeometryEquals(x.line));
                                switch (itemType.t)
                                {
                                    case GHAxItemType.itNode: result.AddRange(clinks.SelectMany(x => x.line.axisid_point)); break;
                                    case GHAxItemType.itLine: result.AddRange(clinks.SelectMany(x => x.line.axisid_line)); break;
                                    case GHAxItemType.itMember: result.AddRange(clinks.SelectMany(x => x.line.axisid_member)); break;
                                    // Each matched link adds its single axisid.
                                    case GHAxItemType.itNNLink: result.AddRange(clinks.Select(x => x.axisid)); break;
                                }
                            }
                            else if (link.linkType.t == ELineType.LT_LL_LINK)
                            {
                                // A flexible link must match both the line and the slave line.
                                // glinks likewise holds this input's matches only.
                                glinks = links_sent.FindAll(x => link.line.GeometryEquals(x.line) && link.slaveLine.GeometryEquals(x.slaveLine));
                                switch(itemType.t)
                                {
                                    case GHAxItemType.itNode: 
                                        result.AddRange(glinks.SelectMany(x => x.line.axisid_point));
                                        result.AddRange(glinks.SelectMany(x => x.slaveLine.axisid_point));
                                        // Node requests also include the points of the master
                                        // start and end link lines, in addition to the line and
                                        // the slave line.
                                        result.AddRange(glinks.SelectMany(x => x.masterStartLink.axisid_point));
                                        result.AddRange(glinks.SelectMany(x => x.masterEndLink.axisid_point));
                                        break;
                                    case GHAxItemType.itLine: 
                                        result.AddRange(glinks.SelectMany(x => x.line.axisid_line)); 
                                        result.AddRange(glinks.SelectMany(x => x.slaveLine.axisid_line)); 
                                        result.AddRange(glinks.SelectMany(x => x.masterStartLink.axisid_line)); 
                                        result.AddRange(glinks.SelectMany(x => x.masterEndLink.axisid_line)); 
                                        break;
                                    // Member IDs are taken only from the line and the slave line;
                                    // the master link lines add none.
                                    case GHAxItemType.itMember: 
                                        result.AddRange(glinks.SelectMany(x => x.line.axisid_member));
                                        result.AddRange(glinks.SelectMany(x => x.slaveLine.axisid_member));
                                        break;
                                    // A flexible link answers both an NN-link request and an
                                    // LL-link request with its own axisid.
                                    case GHAxItemType.itNNLink:
                                    case GHAxItemType.itLLLink:
                                        result.AddRange(glinks.Select(x => x.axisid));
                                        break;
                                }
                            }
                        }
                    }
                    else if (axObjects[0] is GH_Goo<AxDesignMember> || axObjects[0] is AxDesignMember)
                    {
                        // The unwrapping method is chosen once from the first element's type and
                        // then applied to every element.
                        List<AxDesignMember> axdmembers = axObjects[0] is AxDesignMember ? axObjects.ConvertAll(x => x as AxDesignMember) : axObjects.ConvertAll(x => (x as GH_Goo<AxDesignMember>).Value);
                        switch(itemType.t)
                        {
                            case GHAxItemType.itNode: result.AddRange(axdmembers.SelectMany(x => x.axLines.SelectMany(l => l.axisid_point))); break;
                            case GHAxItemType.itLine: result.AddRange(axdmembers.SelectMany(x => x.axLines.SelectMany(l => l.axisid_line))); break;
                            case GHAxItemType.itMember: result.AddRange(axdmembers.SelectMany(x => x.axLines.SelectMany(l => l.axisid_member))); break;
                            // Steel and timber requests keep only members of the matching
                            // MemberType and return their axisIDList entries.
                            case GHAxItemType.itSDMember: result.AddRange(axdmembers.Where(y=>y.MemberType == DesignMemberType.Steel).SelectMany(x => x.axisIDList)); break;
                            case GHAxItemType.itTDMember: result.AddRange(axdmembers.Where(y => y.MemberType == DesignMemberType.Timber).SelectMany(x => x.axisIDList)); break;
                        }
                    }
                }
                // The list is returned as collected, without sorting or removing duplicates.
                return result;
            }
        }
    }

}
