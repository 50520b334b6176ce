/*
 * Declares the component's state and registration, and turns collected support definitions into
 * AxisVM supports through the COM model objects. DrawSupports takes each AxisSupports entry
 * through three passes (nodal, line and surface), sends each pass to AxisVM, and writes the
 * returned ids back into the support structures. It then returns clones of those structures,
 * grouped the same way as the input. Its calls go through axNodalSupports, axNodesSupports,
 * axMembersSupports, axSurfaceSupports and axDomainSupports, so those fields must be assigned
 * before it runs; failed calls are reported through AddError and do not stop the loops. The
 * constructor, parameter registration and Exposure define how Grasshopper shows the component, and
 * RegisterInputParams also wires up the background worker.
 */
using System;
using System.Collections.Generic;
using AxisVM;
using Rhino.Geometry;
using static GrassHopperToAxisVM.Structs;
using Grasshopper.Kernel;
using System.Windows.Forms;
using System.Linq;
using System.ComponentModel;
using System.Runtime.InteropServices;
using GH_IO.Serialization;
using static AxisVM.ELineNonLinearity;
using System.ComponentModel.Design;
using static AxisVM.EResultCoordinateSystem;

namespace GrassHopperToAxisVM
{
    public partial class GrassHopperToAxisVMComponent : AxGH_Component
    {
        private bool axAppStarted = false;
        private bool axAppChanged = false;
        private bool loadedFromFile = false;
        private bool setoutput = false;
        private bool isDAnull = true;
        private bool loaded = true;
        private bool ownedAxApp = true;
        private Structs.AxisData axisDataRef = null;
        /// <summary>
        /// Its DoWork and RunWorkerCompleted handlers are attached in RegisterInputParams, which
        /// also turns on cancellation support.
        /// </summary>
        private BackgroundWorker bw1 = new BackgroundWorker();
        private IGH_DataAccess arg = null;
        #region Internal Fields
        private bool sendOnlyChanges = false;
        private bool initializeOnRequest = true;

        /// <summary>
        /// All AxisVM COM handles start null. DrawSupports calls methods on the support handles
        /// directly, so a handle left unassigned there raises a NullReferenceException instead of
        /// producing an AddError entry.
        /// </summary>
        private AxisVMApplication axApp = null;
        private AxisVMModels axModels = null;
        private AxisVMModel axModel = null;
        private AxisVMNodes axNodes = null;
        private AxisVMLines axLines = null;
        private AxisVMCrossSections axCrossSections = null;
        private AxisVMMaterials axMaterials = null;
        private AxisVMMembers axMembers = null;
        private AxisVMLoads axLoads = null;
        private AxisVMLoadCases axLoadcases = null;
        private AxisVMNodalSupports axNodalSupports = null;
        private AxisVMNodesSupports axNodesSupports = null;
        private AxisVMSurfaces axSurfaces = null;
        private AxisVMDomains axDomains = null;
        private AxisVMCalculation axCalculation = null;
        private AxisVMWindows axWindows = null;
        private AxisVMLoadGroups axLoadGroups = null;
        private AxisVMLoadCombinations axLoadCombinations = null;
        private IAxisVMLineSupports axLineSupports = null;
        private IAxisVMSurfaceSupports axSurfaceSupports = null;
        private IAxisVMDomainSupports axDomainSupports = null;
        private IAxisVMLoadPanels axLoadPanels = null;
        private IAxisVMRigidBodies axRigidBodies = null;
        private IAxisVMReferences axReferences = null;
        private AxisVMEdgeConnections axEdgeConnections = null;
        private AxisVMDiaphragm axDiaphragms = null;
        private AxisVMLinkElements axLinkElements = null;
        private AxisVMXLAMpanels axXLAMPanels = null;
        private AxisVMSpringParams axSpringParams = null;
        private AxisVMWindLoad axWindLoad = null;
        private AxisVMSettings axSettings = null;
        private AxisVMObjectCreator axObjectCreator = null;
        private AxisVMStoreys axStoreys = null;
        private AxisVMMembersSupports axMembersSupports = null;
        private AxisVMMovingLoads axMovingLoads = null;
        private AxisVMCustomParts axCustomParts = null;

        private List<AXISVMError> errorList = new List<AXISVMError>();

        /// <summary>
        /// Per-kind id lists for points, lines, all lines, mesh surfaces and domains; the UID lists
        /// below cover the same five kinds.
        /// </summary>
        private List<int> pointIDs = new List<int>();
        private List<int> lineIDs = new List<int>();
        private List<int> lineIDsAll = new List<int>();
        private List<int> meshSurfaceIDs = new List<int>();
        private List<int> domainIDs = new List<int>();

        private List<int> pointUIDs = new List<int>();
        private List<int> lineUIDs = new List<int>();
        private List<int> lineUIDsAll = new List<int>();
        private List<int> meshSurfaceUIDs = new List<int>();
        private List<int> domainUIDs = new List<int>();

        /// <summary>
        /// The same four element kinds (nodes, lines, surfaces, domains) are tracked here as
        /// counts, id lists and UID lists.
        /// </summary>
        private int nodeCountInFile = 0;
        private int lineCountInFile = 0;
        private int surfaceCountInFile = 0;
        private int domainCountInFile = 0;
        private List<int> pointIDsInFile = new List<int>();
        private List<int> lineIDsInFile = new List<int>();
        private List<int> surfaceIDsInFile = new List<int>();
        private List<int> domainIDsInFile = new List<int>();

        private List<int> pointUIDsInFile = new List<int>();
        private List<int> lineUIDsInFile = new List<int>();
        private List<int> surfaceUIDsInFile = new List<int>();
        private List<int> domainUIDsInFile = new List<int>();

        //Sent lists
        private List<AxisMember> points_sent = new List<AxisMember>();
        private List<AxisMember> lines_sent = new List<AxisMember>();
        private List<AxisMember> meshSurfaces_sent = new List<AxisMember>();
        private List<AxisMember> meshDomains_sent = new List<AxisMember>();
        private List<AxisMember> meshEdges_sent = new List<AxisMember>();
        private List<Structs.AxLoadCase> lc_sent = new List<Structs.AxLoadCase>();
        private List<Structs.AxLoadGroup> lg_sent = new List<Structs.AxLoadGroup>();
        private List<Structs.AxLoadCombination> lco_sent = new List<Structs.AxLoadCombination>();
        private List<Structs.AxLoadPanel> lp_sent = new List<Structs.AxLoadPanel>();
        private List<AxisMember> domains_sent = new List<AxisMember>();
        private List<Structs.AxisSupports> supports_sent = new List<Structs.AxisSupports>();
        private List<Structs.AxRigidBody> rigidbodies_sent = new List<Structs.AxRigidBody>();
        private List<Structs.AxEdgeConnection> edgeconnections_sent = new List<Structs.AxEdgeConnection>();
        private List<Structs.AxDiaphragm> diaphragms_sent = new List<Structs.AxDiaphragm>();
        private List<Structs.AxReference> references_sent = new List<Structs.AxReference>();
        private List<Structs.AxLink> links_sent = new List<Structs.AxLink>();
        private List<Structs.AxSpringCharacteristics> springChars_sent = new List<Structs.AxSpringCharacteristics>();
        private List<Structs.AxMeshSettings> meshSettings_sent = new List<Structs.AxMeshSettings>();
        private List<Structs.AxStorey> storeys_sent = new List<Structs.AxStorey>();
        private List<Structs.AxisPartFolder> partFolders_sent = new List<Structs.AxisPartFolder>();
        #endregion

        #region Region Name
        /// <summary>
        /// Builds one new AxisSupports per input entry from clones taken after each support's id
        /// lists have been refilled with the ids AxisVM returned. An empty input list gives an
        /// empty result, and a failed send leaves the affected ids missing rather than throwing.
        /// </summary>
        public List<Structs.AxisSupports> DrawSupports(List<AxisSupports> sup)
        {
            List<Structs.AxisSupports> removeSupports = new List<Structs.AxisSupports>();
            for (int i = 0; i < sup.Count; i++)
            {
                List<Structs.AxisNodalSupport> nodalSupports = new List<Structs.AxisNodalSupport>();
                for (int j = 0; j < sup[i].Value.nodalSupports.Count; j++)
                {
                    var currNS = sup[i].Value.nodalSupports[j];
                    #region Single Node Supports
                    // Cleared first so that ids from an earlier send do not mix with the ones
                    // added below.
                    currNS.axisid.Clear();
                    // Any positive stiffness component selects the direct path with user
                    // stiffnesses; the spring characteristic indices are used only when all six
                    // components are zero or negative. Example: stiffness (0, 0, 1e5, 0, 0, 0)
                    // takes this branch.
                    if (currNS.stiffness.x > 0 ||
                        currNS.stiffness.y > 0 ||
                        currNS.stiffness.z > 0 ||
                        currNS.stiffness.xx > 0 ||
                        currNS.stiffness.yy > 0 ||
                        currNS.stiffness.zz > 0)
                    {
                        // stiffness is set
                        var m = new RNonLinearity
                        {
                            x = ELineNonLinearity.lnlTensionAndCompression,
                            y = ELineNonLinearity.lnlTensionAndCompression,
                            z = ELineNonLinearity.lnlTensionAndCompression,
                            xx = ELineNonLinearity.lnlTensionAndCompression,
                            yy = ELineNonLinearity.lnlTensionAndCompression,
                            zz = ELineNonLinearity.lnlTensionAndCompression
                        };
                        // All resistances are zero and every direction acts in tension and
                        // compression, so only the six stiffnesses differ between supports sent on
                        // this path.
                        var n = new RResistances
                        {
                            x = 0,
                            y = 0,
                            z = 0,
                            xx = 0,
                            yy = 0,
                            zz = 0
                        };
                        var s = new RStiffnesses
                        {
                            x = currNS.stiffness.x,
                            y = currNS.stiffness.y,
                            z = currNS.stiffness.z,
                            xx = currNS.stiffness.xx,
                            yy = currNS.stiffness.yy,
                            zz = currNS.stiffness.zz,
                        };

                        // One AddNodalGlobal call per node id. A non-positive return is treated as
                        // an error code and that node gets no id, so currNS.axisid can end up
                        // shorter than the node list.
                        for (int k = 0; k < currNS.point.axisid_point.Count; k++)
                        {
                            int axisid = axNodalSupports.AddNodalGlobal(ref s, ref m, ref n, currNS.point.axisid_point[k]);
                            if (axisid <= 0)
                            {
                                AddError(Converter.GetErrorEnumMember<ESupportError>(axisid), "Support", "Node Support(s) with user-defined stiffnesses have not been sent.", "");
                            }
                            else 
                            {
                                currNS.axisid.Add(axisid);
                            }

                        }
                    }
                    else 
                    {
                        // Spring path: one bulk record is built per node, and all of them go to
                        // AxisVM in a single BulkAdd call.
                        List<RBulkNodalSupportSpringParams> springs = new List<RBulkNodalSupportSpringParams>();

                        for (int k = 0; k < currNS.point.axisid_point.Count; k++)
                        {
                            //creating spring params
                            var springIndicies = new RSpringParamIndexes
                            {
                                x = currNS.springChars.scX.axisid > 0 ? currNS.springChars.scX.axisid : 0,
                                y = currNS.springChars.scY.axisid > 0 ? currNS.springChars.scY.axisid : 0,
                                z = currNS.springChars.scZ.axisid > 0 ? currNS.springChars.scZ.axisid : 0,
                                xx = currNS.springChars.scXX.axisid > 0 ? currNS.springChars.scXX.axisid : 0,
                                yy = currNS.springChars.scYY.axisid > 0 ? currNS.springChars.scYY.axisid : 0,
                                zz = currNS.springChars.scZZ.axisid > 0 ? currNS.springChars.scZZ.axisid : 0
                            };
                            // Each spring index takes the characteristic's axisid only when it is
                            // positive and 0 otherwise; for example, scX.axisid 4 and scY.axisid
                            // -1 give x = 4 and y = 0. Surface, domain and reference fields take
                            // the first AxisVM id of each optional link, or 0 when the link is
                            // null or has no id.
                            var bulk = new RBulkNodalSupportSpringParams
                            {
                                SupportType = currNS.supportType.t,
                                SpringParamIndexes = springIndicies,
                                IsolatorParamIndex = currNS.isolatorCharID,
                                IsolatorD2 = currNS.isolatorD2,
                                NodeId = currNS.point.axisid_point[k],
                                SurfaceId1 = (currNS.surface1 != null && currNS.surface1.axisid_meshSurface.Count > 0) ? currNS.surface1.axisid_meshSurface[0] : 0,
                                SurfaceId2 = (currNS.surface2 != null && currNS.surface2.axisid_meshSurface.Count > 0) ? currNS.surface2.axisid_meshSurface[0] : 0,
                                DomainId1 = (currNS.domain1 != null && currNS.domain1.axisid_domain.Count > 0) ? currNS.domain1.axisid_domain[0] : 0,
                                DomainId2 = (currNS.domain2 != null && currNS.domain2.axisid_domain.Count > 0) ? currNS.domain2.axisid_domain[0] : 0,

                                ReferenceId = (currNS.reference != null && currNS.reference.axisid > 0) ? currNS.reference.axisid : 0,
                                ReferenceIdx = (currNS.reference != null && currNS.reference.axisid > 0) ? currNS.reference.axisid : 0,
                                ReferenceIdz = (currNS.referenceZ != null && currNS.referenceZ.axisid > 0) ? currNS.referenceZ.axisid : 0
                            };

                            // Unlike the links above, currNS.member is read without a null check,
                            // so it has to be non-null here; only its first member id is used.
                            bulk.MemberID = currNS.member.axisid_member.Count > 0 ? currNS.member.axisid_member[0] : 0;

                            springs.Add(bulk);
                        }
                        // On success, ids holds the ids AxisVM assigned, and they are appended to
                        // currNS.axisid in the order returned.
                        Array ids = null;
                        int err = axNodesSupports.BulkAdd(springs.ToArray(), ref ids);
                        // On a non-positive result nothing is appended, so the node support keeps
                        // an empty axisid list.
                        if (err <= 0)
                        {
                            AddError(Converter.GetErrorEnumMember<ESupportError>(err), "Support", "Node Support(s) have not been sent.", "");
                        }
                        else 
                        {
                            // Each element of the untyped Array is cast to int as it is read.
                            foreach (int id in ids)
                                currNS.axisid.Add(id);
                        }
                    }
                    // The clone is added whether or not the send succeeded, so failed supports
                    // still appear in the result with empty or partial id lists.
                    nodalSupports.Add(currNS.Clone());
                    #endregion
                }

                //line supports
                List<Structs.AxisLineSupport> lineSupports = new List<Structs.AxisLineSupport>();
                // A flat list across all line supports of this entry, with one record per member
                // id; mapping the ids after BulkAddPasternak depends on this order.
                List<RBulkMemberWSSupport> lineSupports2 = new List<RBulkMemberWSSupport>();
                for (int j = 0; j < sup[i].Value.lineSupports.Count; j++)
                {
                    var currnL = sup[i].Value.lineSupports[j];
                    // The id fields are reset before sending; axisIDs is refilled only when the
                    // bulk call succeeds.
                    currnL.axisid = -100;
                    currnL.axisIDs = new List<int>();
                    int lineCount = currnL.line.axisid_member.Count;
                    for (int k = 0; k < lineCount; k++)
                    {

                        var curr = new RBulkMemberWSSupport();

                        curr.ShearStiffness = currnL.shearStiffness;

                        curr.MemberID = currnL.line.axisid_member[k];
                        // Domain pairing: when a domain list has exactly as many ids as the line
                        // has members, member k pairs with domain k; otherwise every member uses
                        // domain 0. For example, 3 members with 3 domains pair index by index, 3
                        // members with 2 domains all use domain[0], and an empty list leaves the
                        // DomainId at its default.
                        int dom1count = currnL.domain1.axisid_domain.Count;
                        int dom2count = currnL.domain2.axisid_domain.Count;
                        if (dom1count > 0)
                        {
                            if (dom1count == lineCount)
                                curr.DomainId1 = currnL.domain1.axisid_domain[k];
                            else
                                curr.DomainId1 = currnL.domain1.axisid_domain[0];
                        }
                        if (dom2count > 0)
                        {
                            if (dom2count == lineCount)
                                curr.DomainId2 = currnL.domain2.axisid_domain[k];
                            else
                                curr.DomainId2 = currnL.domain2.axisid_domain[0];
                        }
                        // Nonlinearity and resistances are filled only for nonlinear supports. The
                        // enum values are converted through int, so the source values and the
                        // ELineNonLinearity members must share the same numbers.
                        if (currnL.isNonlinear)
                        {
                            curr.NonLinearity = new RNonLinearity();

                            curr.NonLinearity.x = (ELineNonLinearity)(int)currnL.nonlinearity.x;
                            curr.NonLinearity.y = (ELineNonLinearity)(int)currnL.nonlinearity.y;
                            curr.NonLinearity.z = (ELineNonLinearity)(int)currnL.nonlinearity.z;
                            curr.NonLinearity.xx = (ELineNonLinearity)(int)currnL.nonlinearity.xx;
                            curr.NonLinearity.yy = (ELineNonLinearity)(int)currnL.nonlinearity.yy;
                            curr.NonLinearity.zz = (ELineNonLinearity)(int)currnL.nonlinearity.zz;

                            curr.Resistances.x = currnL.resistances.x;
                            curr.Resistances.y = currnL.resistances.y;
                            curr.Resistances.z = currnL.resistances.z;
                            curr.Resistances.xx = currnL.resistances.xx;
                            curr.Resistances.yy = currnL.resistances.yy;
                            curr.Resistances.zz = currnL.resistances.zz;
                        }
                        // Stiffnesses are copied for both linear and nonlinear supports.
                        curr.Stiffnesses.x = currnL.stiffness.x;
                        curr.Stiffnesses.y = currnL.stiffness.y;
                        curr.Stiffnesses.z = currnL.stiffness.z;
                        curr.Stiffnesses.xx = currnL.stiffness.xx;
                        curr.Stiffnesses.yy = currnL.stiffness.yy;
                        curr.Stiffnesses.zz = currnL.stiffness.zz;

                        if (currnL.reference != null && currnL.reference.axisid > 0)
                            curr.ReferenceId = currnL.reference.axisid;
                        else
                            curr.ReferenceId = 0;

                        curr.SupportType = currnL.type.t;

                        lineSupports2.Add(curr);
                    }
                }
                // If none of the line supports has any member, nothing is sent and this entry ends
                // up with no line supports in the result.
                if (lineSupports2.Count > 0) //bulk pasternak supports are only supported, no other types, at the moment
                {
                    Array ids = null;
                    int err = axMembersSupports.BulkAddPasternak(lineSupports2.ToArray(), ref ids);
                    // When err is negative, the failure is reported and no line support is copied
                    // into lineSupports, so the returned entry drops all of them.
                    if (err < 0)
                    {
                        AddError(Converter.GetErrorEnumMember<EMembersSupportsError>(err), "Support", "Line Support(s) have not been sent. (Pasternak)", "");
                    }
                    else
                    {

                    //FILL LINE SUPPORT VALUES 
                    List<int> idlist = new List<int>();
                    // The untyped Array is copied into a List<int> so it can be indexed by
                    // position below.
                    foreach (var id in ids)
                    {
                        idlist.Add((int)id);
                    }
                    // keepTrackSS walks the flat id list in the order the records were added, and
                    // each support takes as many consecutive ids as its line has members. Example:
                    // support A with 2 members and support B with 3 get ids[0..1] and ids[2..4].
                    int keepTrackSS = 0;
                    for (int j = 0; j < sup[i].Value.lineSupports.Count; j++)
                    {
                        Structs.AxisLineSupport ls = sup[i].Value.lineSupports[j];
                        Structs.AxisLine l = ls.line;
                        for (int k = 0, end = l.axisid_member.Count; k < end; k++)
                        {
                            ls.axisIDs.Add(idlist[keepTrackSS]);
                            ++keepTrackSS;
                        }

                        lineSupports.Add(ls.Clone());
                    }
                    }
                }

                //surface th supports
                List<Structs.AxisSurfaceSupport> surfaceSupports = new List<Structs.AxisSurfaceSupport>();
                for (int j = 0; j < sup[i].Value.surfaceSupports.Count; j++)
                {
                    var currSS = sup[i].Value.surfaceSupports[j];
                    // Both id lists are cleared: surface ids go to axisid_s, and ids from both
                    // mesh domains and plain domains go to axisid_d.
                    currSS.axisid_d.Clear();
                    currSS.axisid_s.Clear();

                    var stiff = new RStiffnessesXYZ();
                    stiff.x = currSS.stiffness.x;
                    stiff.y = currSS.stiffness.y;
                    stiff.z = currSS.stiffness.z;

                    // For a linear support, nonlin and resis keep their default values and are
                    // passed as they are.
                    var nonlin = new RNonLinearityXYZ();
                    var resis = new RResistancesXYZ();
                    if (currSS.isNonlinear)
                    {
                        nonlin.x = (ELineNonLinearity)(int)currSS.nonlinearity.x;
                        nonlin.y = (ELineNonLinearity)(int)currSS.nonlinearity.y;
                        nonlin.z = (ELineNonLinearity)(int)currSS.nonlinearity.z;

                        resis.x = currSS.resistance.x;
                        resis.y = currSS.resistance.y;
                        resis.z = currSS.resistance.z;
                    }

                    int axisid = -100;
                    // A shear stiffness of exactly zero selects plain elastic foundations; any
                    // other value, including a negative one, selects the Pasternak calls with that
                    // value.
                    if (currSS.shearStiffness == 0)
                    {
                        //no pasternak simple
                        foreach (int sid in currSS.mesh.axisid_meshSurface)
                        {
                            // Each target id gets its own call. A negative result is cast to
                            // EGeneralError for reporting, that id is skipped, and the loop
                            // continues with the next one.
                            axisid = axSurfaceSupports.AddSurfaceElasticFoundation(sid, stiff, nonlin, resis);
                            if (axisid < 0)
                                AddError((EGeneralError)axisid, "Support", "Surface Support(s) have not been set on mesh surfaces. (Non-pasternak)", "");
                            else
                            {
                                currSS.axisid_s.Add(axisid);
                            }
                        }
                        foreach (int did in currSS.mesh.axisid_domain)
                        {
                            axisid = axDomainSupports.AddDomainElasticFoundation(did, stiff, nonlin, resis);
                            if (axisid < 0)
                                AddError((EGeneralError)axisid, "Support", "Surface Support(s) have not been set on mesh domains. (Non-pasternak)", "");
                            else
                            {
                                currSS.axisid_d.Add(axisid);
                            }
                        }
                        // Plain domains get the same call as mesh domains, and their ids share
                        // axisid_d.
                        foreach (int did in currSS.domain.axisid_domain)
                        {
                            axisid = axDomainSupports.AddDomainElasticFoundation(did, stiff, nonlin, resis);
                            if (axisid < 0)
                                AddError((EGeneralError)axisid, "Support", "Surface Support(s) have not been set on domains. (Non-pasternak)", "");
                            else
                            {
                                currSS.axisid_d.Add(axisid);
                            }
                        }

                        // Cloned after all three target lists have been processed, regardless of
                        // individual failures.
                        surfaceSupports.Add(currSS.Clone());
                    }
                    else
                    {
                        //surface th with pasternak
                        double shearStif = currSS.shearStiffness;

                        // Uses the same three target lists as the elastic branch, with the shear
                        // stiffness passed on to each call.
                        foreach (int sid in currSS.mesh.axisid_meshSurface)
                        {
                            axisid = axSurfaceSupports.AddSurfacePasternakFoundation(sid, stiff, shearStif, nonlin, resis);
                            if (axisid < 0)
                                AddError((EGeneralError)axisid, "Support", "Surface Support(s) have not been set on mesh surfaces. (Pasternak)", "");
                            else
                            {
                                currSS.axisid_s.Add(axisid);
                            }
                        }
                        foreach (int did in currSS.mesh.axisid_domain)
                        {
                            axisid = axDomainSupports.AddDomainPasternakSupport(did, stiff, shearStif, nonlin, resis);
                            if (axisid < 0)
                                AddError((EGeneralError)axisid, "Support", "Surface Support(s) have not been set on mesh domains. (Pasternak)", "");
                            else
                            {
                                currSS.axisid_d.Add(axisid);
                            }
                        }
                        foreach (int did in currSS.domain.axisid_domain)
                        {
                            axisid = axDomainSupports.AddDomainPasternakSupport(did, stiff, shearStif, nonlin, resis);
                            if (axisid < 0)
                                AddError((EGeneralError)axisid, "Support", "Surface Support(s) have not been set on domains. (Pasternak)", "");
                            else
                            {
                                currSS.axisid_d.Add(axisid);
                            }
                        }

                        surfaceSupports.Add(currSS.Clone());
                    }
                }

                // The new entry holds the clones gathered above, not the objects taken from the
                // input.
                removeSupports.Add(new Structs.AxisSupports(nodalSupports, lineSupports, surfaceSupports));
            }

            return removeSupports;
        }

        #endregion

        /// <summary>
        /// Passes name, nickname, description, category and subcategory to the base component; all
        /// other state comes from the field initialisers.
        /// </summary>
        public GrassHopperToAxisVMComponent()
            : base("GrasshopperToAXISVM", "AXISVM", "Component for exporting elements to AXISVM", "AXISVM", "4. Import/Send")
        {
        }

        public override void CreateAttributes()
        {
            // Puts CustomInputParamFontAttributes in place of the default attributes object.
            m_attributes = new CustomInputParamFontAttributes(this);
        }

        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            // The order of these calls fixes the parameter indices used below: index 0 is the
            // settings item and indices 1 to 18 are the list inputs.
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

            // Only the settings input is required; the loop marks indices 1 to 18, which covers
            // every other registered input.
            pManager[0].Optional = false;
            for (int i = 1; i <= 18; i++)
                pManager[i].Optional = true;

            InitialFillNecessityList();
            // The worker handlers are attached here, during component construction, so each
            // instance wires its own worker.
            bw1.DoWork += Bw1_DoWork;
            bw1.RunWorkerCompleted += Bw1_RunWorkerCompleted;
            bw1.WorkerSupportsCancellation = true;
            // The registry and reference version comparison runs only while
            // CheckAPIVersion.Checked is false.
            if (!CheckAPIVersion.Checked)
                CheckAPIVersion.CompareRegistryAndReference();
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            // Output 0 is a list of error entries; output 1 carries the AxisVM application and
            // model access on to downstream components.
            pManager.AddParameter(new AXISVMErrorParameter(), "Error", "Err", "Connect a Panel to this output to see whether there are any error messages regarding the data transfer via COM server connection between Grasshopper and AXISVM.", GH_ParamAccess.list);
            pManager.AddParameter(new AxisAppDataParameter(), "AxApp", "AxApp", "Access to the AXISVM application and model used by the sender component.", GH_ParamAccess.item);
        }

        public override GH_Exposure Exposure
        {
            // Primary exposure puts the component in the first group of its subcategory on the
            // toolbar.
            get { return GH_Exposure.primary; }
        }
    }
}
