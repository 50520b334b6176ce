/*
 * Sends spring characteristics and supports built in Grasshopper into an open AxisVM model, and
 * holds the component's shared state: AxisVM collection handles, ID and UID lists, and lists of
 * items already sent. DrawSpringChars adds each characteristic the model does not already have,
 * then looks up its model index from its UID. DrawSupports turns nodal, line and surface supports
 * into AxisVM calls, using element ids already stored on the referenced points, lines, surfaces,
 * domains and references. The nodal path reads the axisid of each spring characteristic, the value
 * that DrawSpringChars sets. Each method returns clones that carry the new AxisVM ids.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;

using AxisVM;
using static GrassHopperToAxisVM.Structs;

using Rhino.Geometry;

using GH_IO.Serialization;

namespace GrassHopperToAxisVM
{
    public partial class GrassHopperToAxisVMComponent_OBSOLETE_V8p0 : AxGH_Component
    {
        #region global variables
        
        #region fields
        
        private bool axAppStarted = false;
        private bool axAppChanged = false;
        private bool loadedFromFile = false;
        private bool setoutput = false;
        private bool isDAnull = true;
        private bool loaded = true;
        private bool ownedAxApp = true;
        
        private Structs.AxisData axisDataRef = null;
        
        private BackgroundWorker bw1 = new BackgroundWorker();
        
        private IGH_DataAccess arg = null;
        private bool sendOnlyChanges = false;
        private bool initializeOnRequest = true;
        
        #region APP AXISVM
        /// <summary>
        /// These handles start as null. The sending methods below call them without null checks, so
        /// they must be assigned before DrawSpringChars or DrawSupports runs.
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
        
        /// <summary>
        /// DrawSpringChars uses this collection to look up names and UIDs, delete entries and add
        /// new ones.
        /// </summary>
        private AxisVMSpringParams axSpringParams = null;
        
        private AxisVMWindLoad axWindLoad = null;
        
        private AxisVMSettings axSettings = null;
        
        private AxisVMObjectCreator axObjectCreator = null;
        
        private AxisVMStoreys axStoreys = null;
        
        /// <summary>
        /// DrawSupports uses this for the bulk line-support call. Nodal supports go through
        /// axNodalSupports or axNodesSupports, and surface supports through axSurfaceSupports and
        /// axDomainSupports.
        /// </summary>
        private AxisVMMembersSupports axMembersSupports = null;
        
        private AxisVMMovingLoads axMovingLoads = null;
        
        private AxisVMCustomParts axCustomParts = null;
        #endregion
        
        private List<AXISVMError> errorList = new List<AXISVMError>();
        
        #region for import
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
        #endregion
        
        #region "send only when changed" lists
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
        
        #endregion
        
        #region methods
        /// <summary>
        /// Constructor without any arguments.
        /// Category represents the Tab in which the component will appear, Subcategory the panel.
        /// </summary>
        public GrassHopperToAxisVMComponent_OBSOLETE_V8p0() : base("GrasshopperToAXISVM-V8p0", "AXISVM", "Component for exporting elements to AXISVM", "AXISVM", "4. Import/Send") { }

        /// <summary>
        /// Grasshopper calls this to build the component's attributes. Replacing m_attributes here
        /// gives the inputs the custom font attributes instead of the default ones.
        /// </summary>
        public override void CreateAttributes()
        {
            m_attributes = new CustomInputParamFontAttributes(this);
        }
        #endregion
        #endregion

        #region Sending functions
        
        #region Spring Characteristics
        /// <summary>
        /// Returns clones of only the characteristics created in this call. Every non-null input
        /// that resolves gets its axisid set to its current model index.
        /// </summary>
        public List<Structs.AxSpringCharacteristics> DrawSpringChars(List<AxSpringCharacteristics> springChars)
        {
            List<Structs.AxSpringCharacteristics> createdSC = new List<Structs.AxSpringCharacteristics>();
            // Empty input returns an empty list without reading the model.
            if (springChars.Count == 0)
                return createdSC;
            
            Structs.AxSpringCharacteristics template = new Structs.AxSpringCharacteristics();
            List<Structs.AxSpringCharacteristics> scsInTheModel = template.GetAxItemList(appData);
            
            // A wrapper counts as already sent when its value equals an item currently in the
            // model. Such wrappers are not added again, but they still take part in the index
            // lookup below.
            List<AxSpringCharacteristics> c2 = springChars.Where(x => x != null && scsInTheModel.Any(y => y.Equals(x.Value))).ToList(); //already sent
            
            // Except yields distinct elements, so a wrapper listed twice is processed once. Null
            // entries end up in c1 and are skipped in the loop.
            List<AxSpringCharacteristics> c1 = springChars.Except(c2).ToList();
            
            foreach (AxSpringCharacteristics item in c1)
            {
                if (item == null) continue;
                Structs.AxSpringCharacteristics i = item.Value;
                // A positive index means an entry with this name already exists. It is deleted
                // before the new definition is added under the same name. The item's axisid stays
                // -100 until the second loop resolves it again.
                int tmpIdx = axSpringParams.IndexOfName(i.name);
                if (tmpIdx > 0)
                {
                    axSpringParams.Delete(tmpIdx);
                    i.axisid = -100;
                }
                // The spring type decides which group of parameters is filled: user-defined
                // springs, isolators or warping springs. Any other type is sent with only its type
                // set.
                RSpringParam_V161 sp = new RSpringParam_V161();
                sp.SpringType = i.springType.t;
                if (sp.SpringType == ESpringParType.eSpringUSER)
                {
                    sp.NNType = i.nnType.t;
                    sp.DOFType = i.springDOFType.t;
                    sp.KVib = i.kVib;
                    sp.DampingType = i.springDampingType.t;
                    // Linear user springs need only stiffness K and damping C.
                    if (sp.NNType == ESpringParNNType.eSpringLIN)
                    {
                        sp.K = i.k;
                        sp.C = i.c;
                    }
                    else if (sp.NNType == ESpringParNNType.eSpringNL)
                    {
                        sp.NLESimplified = i.nleSimplified ? ELongBoolean.lbTrue : ELongBoolean.lbFalse;
                        sp.NonLinearity = i.springNonlinearity.t;
                        sp.NLDefType = i.springNLDefType.t;
                        sp.MatrixType = i.springStiffnessType.t;
                        // Tension and compression properties are sent only when the curve is not
                        // function-defined. A function-defined curve gets its points after the Add
                        // call, because that needs the new index.
                        if (sp.NLDefType != ESpringParNLDefType.eSpringPNL_FUNC)
                        {
                            sp.K_T = i.k_T;
                            sp.K_C = i.k_C;
                            sp.ResistanceDef_T = i.resistanceDef_T ? ELongBoolean.lbTrue : ELongBoolean.lbFalse;
                            sp.ResistanceDef_C = i.resistanceDef_C ? ELongBoolean.lbTrue : ELongBoolean.lbFalse;
                            sp.TangentStiffness_T = i.tangentStiffness_T;
                            sp.TangentStiffness_C = i.tangentStiffness_C;
                            sp.Resistance_T = i.resistance_T;
                            sp.Resistance_C = i.resistance_C;
                            sp.C_t = i.c_T;
                            sp.C_C = i.c_C;
                        }
                    }
                    else if (sp.NNType == ESpringParNNType.eSpringNLP)
                    {
                        // For this nonlinearity type the simplified flag is always sent as false,
                        // and both resistance definitions are always switched on.
                        sp.NLESimplified = ELongBoolean.lbFalse;
                        sp.NonLinearity = i.springNonlinearity.t;
                        sp.NLDefType = i.springNLDefType.t;
                        sp.MatrixType = i.springStiffnessType.t;
                        sp.HardeningRule = i.springHardeningRule.t;
                        
                        if (sp.NLDefType != ESpringParNLDefType.eSpringPNL_FUNC) {
                            sp.K_T = i.k_T;
                            sp.K_C = i.k_T;
                            sp.ResistanceDef_T = ELongBoolean.lbTrue;
                            sp.ResistanceDef_C = ELongBoolean.lbTrue;
                            sp.TangentStiffness_T = i.tangentStiffness_T;
                            sp.TangentStiffness_C = i.tangentStiffness_C;
                            sp.Resistance_T = i.resistance_T;
                            sp.Resistance_C = i.resistance_C;
                            sp.C_t = i.c_T;
                            sp.C_C = i.c_C;
                        }
                    }
                }
                else if (sp.SpringType == ESpringParType.eSpringISOL)
                {
                    sp.IsolatorType = i.isolatorType.t;
                    sp.VerticalStiffness = i.verticalStiffness;
                    // Rubber isolators take K1, kt and F1, sliders take Mu and R, and custom
                    // isolators take horizontal stiffness and Ksi. An unlisted isolator type sends
                    // only the vertical stiffness.
                    switch (sp.IsolatorType)
                    {
                        case ESpringParIsolatorType.eSpringRUBBER:
                            sp.K1 = i.k1;
                            sp.kt = i.kT;
                            sp.F1 = i.f1;
                            break;
                        case ESpringParIsolatorType.eSpringSLIDER:
                            sp.Mu = i.mu;
                            sp.R = i.r;
                            break;
                        case ESpringParIsolatorType.eSpringCUSTOM:
                            sp.HorizontalStiffness = i.horizontalStiffness;
                            sp.Ksi = i.ksi;
                            break;
                        default:
                            break;
                    }
                }
                else if (sp.SpringType == ESpringParType.SPT_WARPING)
                {
                    sp.WF = i.wF;
                }
                
                // Add_V161 returns the new index, or a non-positive error code. The code is mapped
                // to an ESpringParError member for the message. On failure the item's uid is not
                // changed.
                int springcharid = axSpringParams.Add_V161(item.Value.name, ref sp);
                if (springcharid <= 0)
                {
                    AddError(Converter.GetErrorEnumMember<ESpringParError>(springcharid), "Spring Characteristics", string.Format("Spring characteristics (name: {0}, type: {1}) have not been sent.", i.name, i.springType.ToString()));
                }
                else
                {
                    // The points pair funcU[j] with funcF[j] for as many entries as funcU has, so
                    // funcF must be at least that long. Example: funcU [0, 0.01] and funcF [0, 50]
                    // give the points (0, 0) and (0.01, 50).
                    if (sp.NLDefType == ESpringParNLDefType.eSpringPNL_FUNC) 
                    {
                        List<RPoint2d> points = new List<RPoint2d>();
                        for (int j = 0; j < i.funcU.Count; j++)
                        {
                            points.Add(new RPoint2d() { Coord1 = i.funcU[j], Coord2 = i.funcF[j] });
                        }
                        ((IAxisVMSpringParam)(axSpringParams[springcharid])).FunctionPoints = points.ToArray();
                    }
                
                    // The UID is stored rather than the index, and the second loop turns it back
                    // into the index.
                    item.Value.uid = axSpringParams.get_UID(springcharid);
                }
            }
            // This loop runs over all inputs, both new and already-present ones, so every
            // characteristic gets its axisid from the model's current index for its UID. The
            // already-present ones rely on the uid they already carry.
            foreach (AxSpringCharacteristics sc in springChars)
            {
                if (sc == null || sc.Value.uid == -100) continue;
                int idx = axSpringParams.IndexOfUID(sc.Value.uid);
                // A non-positive index means the UID was not found. The error is logged with no
                // error code, and axisid keeps its previous value.
                if (idx <= 0)
                    AddError(null, "Spring Characteristics",
                        string.Format("Spring characteristics ID not found for UID #{0}", sc.Value.uid));
                else sc.Value.axisid = idx;
                // Only wrappers from c1 are returned, so characteristics that already matched the
                // model are resolved but not listed as created.
                if (c1.Contains(sc))
                    createdSC.Add(sc.Value.Clone());
            }
            
            return createdSC;
        }

        #endregion

        #region Supports
        /// <summary>
        /// Produces one output AxisSupports per input entry. Each holds clones of its nodal, line
        /// and surface supports with the AxisVM ids created in this call. Failures are logged
        /// through AddError, and the clone is still returned with whatever ids were obtained.
        /// </summary>
        public List<Structs.AxisSupports> DrawSupports(List<AxisSupports> sup)
        {
            List<Structs.AxisSupports> outsups = new List<Structs.AxisSupports>();
            for (int i = 0; i < sup.Count; i++)
            {
                List<Structs.AxisNodalSupport> nodalsups = new List<Structs.AxisNodalSupport>();
                for (int n = 0; n < sup[i].Value.nodalSupports.Count; n++)
                {
                    Structs.AxisNodalSupport ns = sup[i].Value.nodalSupports[n];
                    // The ids are cleared first, so sending the same support again does not keep
                    // ids from an earlier send.
                    ns.axisid.Clear();
                    // Any positive stiffness component selects the user-defined stiffness path,
                    // which makes one AddNodalGlobal call per node with zero resistances and
                    // default nonlinearity. Otherwise the support type and spring characteristics
                    // are sent in one bulk call.
                    if ((ns.stiffness.x > 0 || ns.stiffness.y > 0 || ns.stiffness.z > 0 || ns.stiffness.xx > 0 || ns.stiffness.yy > 0 || ns.stiffness.zz > 0))
                    {
                        RNonLinearity n0 = new RNonLinearity();
                        RResistances r0 = new RResistances()
                        { x = 0, y = 0, z = 0, xx = 0, yy = 0, zz = 0 };
                        RStiffnesses s0 = new RStiffnesses()
                        { x = ns.stiffness.x, y = ns.stiffness.y, z = ns.stiffness.z, xx = ns.stiffness.xx, yy = ns.stiffness.yy, zz = ns.stiffness.zz };
                        for (int j = 0; j < ns.point.axisid_point.Count; j++)
                        {
                            // A non-positive return is an error code. That node gets no id, and
                            // the loop goes on with the next node.
                            int ix = axNodalSupports.AddNodalGlobal(ref s0, ref n0, ref r0, ns.point.axisid_point[j]);
                            if (ix <= 0) { AddError(Converter.GetErrorEnumMember<ESupportError>(ix), "Support", "Node Support(s) with user-defined stiffnesses have not been sent."); }
                            else ns.axisid.Add(ix);
                        }
                    }
                    else
                    {
                        List<RBulkNodalSupportSpringParams> rbs = new List<RBulkNodalSupportSpringParams>();
                        for (int j = 0; j < ns.point.axisid_point.Count; j++)
                        {
                            RBulkNodalSupportSpringParams rb = new RBulkNodalSupportSpringParams();
                            rb.SupportType = ns.supportType.t;
                            // Spring characteristics without a positive axisid are sent as index 0
                            // for that direction.
                            rb.SpringParamIndexes = new RSpringParamIndexes()
                            { x = ns.springChars.scX.axisid > 0 ? ns.springChars.scX.axisid : 0, y = ns.springChars.scY.axisid > 0 ? ns.springChars.scY.axisid : 0, z = ns.springChars.scZ.axisid > 0 ? ns.springChars.scZ.axisid : 0, xx = ns.springChars.scXX.axisid > 0 ? ns.springChars.scXX.axisid : 0, yy = ns.springChars.scYY.axisid > 0 ? ns.springChars.scYY.axisid : 0, zz = ns.springChars.scZZ.axisid > 0 ? ns.springChars.scZZ.axisid : 0 };
                            rb.IsolatorParamIndex = ns.isolatorCharID;
                            rb.IsolatorD2 = ns.isolatorD2;
                            rb.NodeId = ns.point.axisid_point[j];
                            // Optional related surfaces and domains contribute only their first
                            // AxisVM id, or 0 when absent or empty.
                            rb.SurfaceId1 = (ns.surface1 != null && ns.surface1.axisid_meshSurface.Count > 0) ? ns.surface1.axisid_meshSurface[0] : 0;
                            rb.SurfaceId2 = (ns.surface2 != null && ns.surface2.axisid_meshSurface.Count > 0) ? ns.surface2.axisid_meshSurface[0] : 0;
                            rb.DomainId1 = (ns.domain1 != null && ns.domain1.axisid_domain.Count > 0) ? ns.domain1.axisid_domain[0] : 0;
                            rb.DomainId2 = (ns.domain2 != null && ns.domain2.axisid_domain.Count > 0) ? ns.domain2.axisid_domain[0] : 0;
                            // ReferenceId and ReferenceIdx both come from the same reference,
                            // while ReferenceIdz comes from referenceZ.
                            rb.ReferenceId = (ns.reference != null && ns.reference.axisid > 0) ? ns.reference.axisid : 0;
                            rb.ReferenceIdx = (ns.reference != null && ns.reference.axisid > 0) ? ns.reference.axisid : 0;
                            rb.ReferenceIdz = (ns.referenceZ != null && ns.referenceZ.axisid > 0) ? ns.referenceZ.axisid : 0;
                            // ns.member is read without a null check, so every nodal support must
                            // carry a member object, even one with no ids.
                            rb.MemberID = (ns.member.axisid_member.Count > 0) ? ns.member.axisid_member[0] : 0;
                            rbs.Add(rb);
                        }
                        System.Array outArr = null;
                        // One BulkAdd call covers all nodes of this support. On success the ids in
                        // outArr are appended in node order. On a non-positive result no ids are
                        // stored.
                        int okNodal = axNodesSupports.BulkAdd(rbs.ToArray(), ref outArr);
                        if (okNodal <= 0) { AddError(Converter.GetErrorEnumMember<ESupportError>(okNodal), "Support", "Node Support(s) have not been sent."); }
                        else
                        {
                            foreach (int element in outArr) ns.axisid.Add(element);
                        }
                    }
                    // The clone is added even after a failure, carrying an empty or partial id
                    // list.
                    nodalsups.Add(ns.Clone());
                }
                List<Structs.AxisLineSupport> linesups = new List<Structs.AxisLineSupport>();
                List<RBulkMemberWSSupport> rbs2 = new List<RBulkMemberWSSupport>();
                for (int n = 0; n < sup[i].Value.lineSupports.Count; n++)
                {
                    Structs.AxisLineSupport ls = sup[i].Value.lineSupports[n];
                    // The ids are reset, and new ids are collected per AxisVM member in axisIDs.
                    ls.axisid = -100;
                    ls.axisIDs = new List<int>();
                    // One bulk row is built for each AxisVM member of the line. All rows from
                    // every line support of this entry are collected in rbs2 for a single call.
                    int cnt = ls.line.axisid_member.Count;
                    for (int j = 0; j < cnt; j++)
                    {
                        RBulkMemberWSSupport rb = new RBulkMemberWSSupport();
                        rb.ShearStiffness = ls.shearStiffness;
                        rb.MemberID = ls.line.axisid_member[j];
                        int dco1 = ls.domain1.axisid_domain.Count;
                        int dco2 = ls.domain2.axisid_domain.Count;
                        // When the domain has as many ids as the line has members, they pair up by
                        // position. Otherwise every member uses the first domain id. Example: 3
                        // members with domain ids [7, 8, 9] give 7, 8, 9 in turn. 3 members with
                        // [7] give 7 for each. With no domain ids the field keeps its default.
                        if (dco1 > 0)
                        {
                            if (dco1 == cnt)
                                rb.DomainId1 = ls.domain1.axisid_domain[j];
                            else
                                rb.DomainId1 = ls.domain1.axisid_domain[0];
                        }
                        if (dco2 > 0)
                        {
                            if (dco2 == cnt)
                                rb.DomainId2 = ls.domain2.axisid_domain[j];
                            else
                                rb.DomainId2 = ls.domain2.axisid_domain[0];
                        }
                        // Nonlinearity and resistances are filled only for nonlinear supports. The
                        // nonlinearity values are cast through int into ELineNonLinearity.
                        // Stiffness is always sent.
                        if (ls.isNonlinear)
                        {
                            rb.NonLinearity = new RNonLinearity();
                            rb.NonLinearity.x = (ELineNonLinearity)(int)ls.nonlinearity.x;
                            rb.NonLinearity.y = (ELineNonLinearity)(int)ls.nonlinearity.y;
                            rb.NonLinearity.z = (ELineNonLinearity)(int)ls.nonlinearity.z;
                            rb.NonLinearity.xx = (ELineNonLinearity)(int)ls.nonlinearity.xx;
                            rb.NonLinearity.yy = (ELineNonLinearity)(int)ls.nonlinearity.yy;
                            rb.NonLinearity.zz = (ELineNonLinearity)(int)ls.nonlinearity.zz;
                            rb.Resistances.x = ls.resistances.x;
                            rb.Resistances.y = ls.resistances.y;
                            rb.Resistances.z = ls.resistances.z;
                            rb.Resistances.xx = ls.resistances.xx;
                            rb.Resistances.yy = ls.resistances.yy;
                            rb.Resistances.zz = ls.resistances.zz;
                        }
                        rb.Stiffnesses.x = ls.stiffness.x;
                        rb.Stiffnesses.y = ls.stiffness.y;
                        rb.Stiffnesses.z = ls.stiffness.z;
                        rb.Stiffnesses.xx = ls.stiffness.xx;
                        rb.Stiffnesses.yy = ls.stiffness.yy;
                        rb.Stiffnesses.zz = ls.stiffness.zz;
                        if (ls.reference != null && ls.reference.axisid > 0) rb.ReferenceId = ls.reference.axisid;
                        else rb.ReferenceId = 0;
                        rb.SupportType = ls.type.t;
                        rbs2.Add(rb);
                    }
                }
                // Line supports are cloned into the output only inside this block. If no line
                // support produced a row, for example because no line has AxisVM members, linesups
                // stays empty.
                if (rbs2.Count > 0)
                {
                    System.Array outArr = null;
                    int okLine = axMembersSupports.BulkAddPasternak(rbs2.ToArray(), ref outArr);
                    // Only a negative result is treated as a failure here, while the nodal path
                    // also rejects zero. After an error no ids are read from outArr.
                    if (okLine < 0) AddError(Converter.GetErrorEnumMember<EMembersSupportsError>(okLine), "Support", "Line Support(s) have not been sent. (Pasternak)");
                    
                    List<int> foutarr = new List<int>();
                    if (okLine >= 0) foreach (int element in outArr) { foutarr.Add(element); }
                    
                    // The returned ids are handed back in the order the rows were built, by
                    // walking the supports and their members again. Example: support A with 2
                    // members and B with 1, given outArr [a, b, c], leave A with a and b and B
                    // with c.
                    int cnt = sup[i].Value.lineSupports.Count;
                    int whichAx = 0;
                    for (int n = 0; n < cnt; n++)
                    {
                        Structs.AxisLineSupport ls = sup[i].Value.lineSupports[n];
                        Structs.AxisLine axl = ls.line;
                        int boh = axl.axisid_member.Count;
                        // The okLine check skips the id assignment after a failure. The supports
                        // are still cloned, with empty axisIDs.
                        for (int j = 0; j < boh && okLine >= 0; j++)
                        {
                            ls.axisIDs.Add(foutarr[whichAx]);
                            whichAx++;
                        }
                        linesups.Add(ls.Clone());
                        
                    }
                }
                List<Structs.AxisSurfaceSupport> surfsups = new List<Structs.AxisSurfaceSupport>();
                for (int n = 0; n < sup[i].Value.surfaceSupports.Count; n++)
                {
                    Structs.AxisSurfaceSupport ss = sup[i].Value.surfaceSupports[n];
                    // Both id lists are cleared. axisid_s collects surface-support ids and
                    // axisid_d collects domain-support ids.
                    ss.axisid_d.Clear();
                    ss.axisid_s.Clear();
            
                    RStiffnessesXYZ stiffness = new RStiffnessesXYZ()
                    {
                        x = ss.stiffness.x,
                        y = ss.stiffness.y,
                        z = ss.stiffness.z
                    };
                    // For linear supports the nonlinearity and resistance structs stay at their
                    // defaults. The same three structs are passed by ref to every call below for
                    // this support.
                    RNonLinearityXYZ nonlinearity = new RNonLinearityXYZ();
                    RResistancesXYZ resistance = new RResistancesXYZ();
                    if (ss.isNonlinear)
                    {
                        nonlinearity.x = (ELineNonLinearity)(int)ss.nonlinearity.x;
                        nonlinearity.y = (ELineNonLinearity)(int)ss.nonlinearity.y;
                        nonlinearity.z = (ELineNonLinearity)(int)ss.nonlinearity.z;
                        resistance.x = ss.resistance.x;
                        resistance.y = ss.resistance.y;
                        resistance.z = ss.resistance.z;
                    }

                    // Zero shear stiffness selects an elastic (non-Pasternak) foundation. Any
                    // other value is passed as k0 to the Pasternak calls.
                    if (ss.shearStiffness == 0)
                    {
                        int okSurf = 0;
                        int okDom = 0;
                        // Each AxisVM surface of the mesh gets its own support. A negative return
                        // is logged, and zero or above is stored as an id.
                        foreach(int element in ss.mesh.axisid_meshSurface)
                        {
                            okSurf = axSurfaceSupports.AddSurfaceElasticFoundation(element, ref stiffness, ref nonlinearity, ref resistance);
                            if (okSurf < 0) AddError((EGeneralError)okSurf, "Support", "Surface Support(s) have not been set on mesh surfaces. (Non-pasternak)");
                            else ss.axisid_s.Add(okSurf);
                        }
                        // Domains can come from the mesh and from the separate domain reference.
                        // Both lists are sent, and their ids go into the same axisid_d list.
                        foreach (int element in ss.mesh.axisid_domain)
                        {
                            okDom = axDomainSupports.AddDomainElasticFoundation(element, ref stiffness, ref nonlinearity, ref resistance);
                            if (okDom < 0) AddError((EGeneralError)okDom, "Support", "Surface Support(s) have not been set on mesh domains. (Non-pasternak)");
                            else ss.axisid_d.Add(okDom);
                        }
                        foreach (int element in ss.domain.axisid_domain)
                        {
                            okDom = axDomainSupports.AddDomainElasticFoundation(element, ref stiffness, ref nonlinearity, ref resistance);
                            if (okDom < 0) AddError((EGeneralError)okDom, "Support", "Surface Support(s) have not been set on domains. (Non-pasternak)");
                            else ss.axisid_d.Add(okDom);
                        }
                        surfsups.Add(ss.Clone());
                    }
                    else
                    {
                        // This branch makes the same three passes over mesh surfaces, mesh domains
                        // and domains as the elastic branch, but uses the Pasternak calls with
                        // shear stiffness k0.
                        int okSurf = 0;
                        int okDom = 0;
                        double k0 = ss.shearStiffness;
                        foreach(int element in ss.mesh.axisid_meshSurface)
                        {
                            okSurf = axSurfaceSupports.AddSurfacePasternakFoundation(element, ref stiffness, k0, ref nonlinearity, ref resistance);
                            if (okSurf < 0) AddError((EGeneralError)okSurf, "Support", "Surface Support(s) have not been set on mesh surfaces. (Pasternak)");
                            else ss.axisid_s.Add(okSurf);
                        }
                        foreach (int element in ss.mesh.axisid_domain)
                        {
                            okDom = axDomainSupports.AddDomainPasternakSupport(element, ref stiffness, k0, ref nonlinearity, ref resistance);
                            if (okDom < 0) AddError((EGeneralError)okDom, "Support", "Surface Support(s) have not been set on mesh domains. (Pasternak)");
                            else ss.axisid_d.Add(okDom);
                        }
                        foreach (int element in ss.domain.axisid_domain)
                        {
                            okDom = axDomainSupports.AddDomainPasternakSupport(element, ref stiffness, k0, ref nonlinearity, ref resistance);
                            if (okDom < 0) AddError((EGeneralError)okDom, "Support", "Surface Support(s) have not been set on domains. (Pasternak)");
                            else ss.axisid_d.Add(okDom);
                        }
                        surfsups.Add(ss.Clone());
                    }
                }
                // A new AxisSupports is built from the clones, so the result does not share these
                // lists with the input.
                outsups.Add(new Structs.AxisSupports(nodalsups, linesups, surfsups));
            }
            return outsups;
        }
        
        #endregion
        
        #endregion

      
    }
}
