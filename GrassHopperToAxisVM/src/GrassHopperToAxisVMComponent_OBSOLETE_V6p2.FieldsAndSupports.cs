/*
 * Declares the component's per-instance state: lists of ids created in AxisVM, counts and ids read
 * from a model file, and copies of each kind of object already sent. It also builds AxisVM
 * supports from AxisSupports groups in DrawSupports. DrawSupports does not create geometry itself;
 * it reads the AxisVM ids already stored on the referenced points, lines, members, surfaces,
 * domains, references and spring characteristics. It records each new support id on a copy of the
 * input. Failed AxisVM calls are reported through AddError and do not stop the remaining supports
 * from being sent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Rhino.Geometry;
using Rhino.Collections;
using Grasshopper.Kernel.Parameters;

using GH = Grasshopper.Kernel;

using AxisVM;
using static GrassHopperToAxisVM.Structs;

using System.Runtime.CompilerServices;

namespace GrassHopperToAxisVM
{
    public partial class GrassHopperToAxisVMComponent_OBSOLETE_V6p2 : AxGH_Component
    {
        private bool setoutput = false;
        private bool isDAnull = true;
        /// <summary>
        /// Worker object created together with the component; it is not used in this file.
        /// </summary>
        private System.ComponentModel.BackgroundWorker bw1 = new System.ComponentModel.BackgroundWorker();
        /// <summary>
        /// Holds a Grasshopper data-access object; it starts as null and nothing in this file
        /// assigns it.
        /// </summary>
        private Grasshopper.Kernel.IGH_DataAccess arg = null;
        private bool sendOnlyChanges = false;
        private bool initializeOnRequest = true;

        #region AXISVM internal


        #endregion

        /// <summary>
        /// Collects AXISVMError entries for the component; nothing in this file adds to it
        /// directly.
        /// </summary>
        private List<AXISVMError> errorList = new List<AXISVMError>();

        #region Entities created in axisVM
        //List of added entities in AxisVM
        List<int> pointIDs = new List<int>();
        /// <summary>
        /// lineIDs and lineIDsAll are kept as separate lists, matching the separate lineUIDs and
        /// lineUIDsAll lists below.
        /// </summary>
        List<int> lineIDs = new List<int>();
        List<int> lineIDsAll = new List<int>();
        List<int> meshSurfaceIDs = new List<int>();
        List<int> domainIDs = new List<int>();

        /// <summary>
        /// The trailing comments name the AxisVM entity kind each UID list refers to; the ID lists
        /// above follow the same order.
        /// </summary>
        List<int> pointUIDs = new List<int>(); //node
        List<int> lineUIDs = new List<int>(); //member line
        List<int> lineUIDsAll = new List<int>(); //curve
        List<int> meshSurfaceUIDs = new List<int>(); //meshsurface
        List<int> domainUIDs = new List<int>(); //domain
        #endregion

        #region Entities found in file
        /// <summary>
        /// Counts of each entity kind found in an opened file; they start at zero before any file
        /// is read.
        /// </summary>
        int nodeCountInFile = 0;
        int lineCountInFile = 0;
        int surfaceCountInFile = 0;
        int domainCountInFile = 0;

        /// <summary>
        /// Per-kind ID and UID lists for entities found in the file, parallel to the created-entity
        /// lists above.
        /// </summary>
        List<int> pointIDsInFile = new List<int>();
        List<int> lineIDsInFile = new List<int>();
        List<int> surfaceIDsInFile = new List<int>();
        List<int> domainIDsInFile = new List<int>();

        List<int> pointUIDsInFile = new List<int>();
        List<int> lineUIDsInFile = new List<int>();
        List<int> surfaceUIDsInFile = new List<int>();
        List<int> domainUIDsInFile = new List<int>();


        #endregion

        #region Objects sent

        /// <summary>
        /// Copies of objects already sent, grouped by object kind; DrawSupports returns data of the
        /// shape kept in supports_sent.
        /// </summary>
        List<AxisMember> points_sent = new List<AxisMember>();
        List<AxisMember> lines_sent = new List<AxisMember>();
        List<AxisMember> meshSurfaces_sent = new List<AxisMember>();
        List<AxisMember> meshDomains_sent = new List<AxisMember>();
        List<AxisMember> meshEdges_sent = new List<AxisMember>();

        List<Structs.AxLoadCase> lc_sent = new List<Structs.AxLoadCase>();
        List<Structs.AxLoadGroup> lg_sent = new List<Structs.AxLoadGroup>();
        List<Structs.AxLoadCombination> lco_sent = new List<Structs.AxLoadCombination>();
        List<Structs.AxLoadPanel> lp_sent = new List<Structs.AxLoadPanel>();

        List<AxisMember> domains_sent = new List<AxisMember>();
        List<Structs.AxisSupports> supports_sent = new List<Structs.AxisSupports>();

        List<Structs.AxRigidBody> rigidbodies_sent = new List<Structs.AxRigidBody>();
        List<Structs.AxEdgeConnection> edgeconnections_sent = new List<Structs.AxEdgeConnection>();
        List<Structs.AxDiaphragm> diaphragms_sent = new List<Structs.AxDiaphragm>();
        List<Structs.AxReference> references_sent = new List<Structs.AxReference>();

        List<Structs.AxLink> links_sent = new List<Structs.AxLink>();

        List<Structs.AxSpringCharacteristics> springChars_sent = new List<Structs.AxSpringCharacteristics>();

        List<Structs.AxMeshSettings> meshSettings_sent = new List<Structs.AxMeshSettings>();

        List<Structs.AxStorey> storeys_sent = new List<Structs.AxStorey>();
        #endregion

        /// <summary>
        /// Passes fixed display strings and the "AXISVM" / "4. Send" grouping to the base
        /// component; the constructor has no other setup.
        /// </summary>
        public GrassHopperToAxisVMComponent_OBSOLETE_V6p2()
          : base("GrasshopperToAXISVM-V6p2", "AXISVM",
              "Component for exporting elements to AXISVM",
              "AXISVM", "4. Send")
        {
        }

        /// <summary>
        /// Replaces the default attributes so the component is drawn with
        /// CustomInputParamFontAttributes.
        /// </summary>
        public override void CreateAttributes()
        {
            m_attributes = new CustomInputParamFontAttributes(this);
        }

        /// <summary>
        /// Processes each group in sup in order and returns one new AxisSupports per group, so the
        /// result has the same count and order as the input. Nodal, line and surface supports are
        /// sent group by group.
        /// </summary>
        public List<Structs.AxisSupports> DrawSupports(List<AxisSupports> sup)
        {
            // Receive the id arrays from the bulk AxisVM calls through ref. They are declared
            // once, outside the loop, and reused by every group.
            Array axids = null;
            Array axids_2 = null;
            Array axids_3 = null;

            List<Structs.AxisSupports> toreturn = new List<Structs.AxisSupports>();

            for (int i = 0; i < sup.Count; i++)
            {
                // Per-group buffers. The *_index lists remember which lineSupports position
                // produced each bulk entry, because skipped line supports leave gaps.
                List<Structs.AxisNodalSupport> sent_node = new List<Structs.AxisNodalSupport>();
                List<Structs.AxisLineSupport> sent_line = new List<Structs.AxisLineSupport>();
                List<RBulkMemberSupport> sent_line_only = new List<RBulkMemberSupport>();
                List<RBulkMemberWSSupport> sent_line_ws = new List<RBulkMemberWSSupport>();
                List<int> sent_line_only_index = new List<int>();
                List<int> sent_line_ws_index = new List<int>();

                //NODAL SUPPORTS/NODE SUPPORTS
                for (int j = 0; j < sup[i].Value.nodalSupports.Count; j++)
                {
                    //convert structs to axis values
                    Structs.AxisNodalSupport clone = sup[i].Value.nodalSupports[j];
                    // axids add clear
                    clone.axisid.Clear();

                    //NODAL SUPPORT=single supports, creation by user
                    if (clone.stiffness.x > 0
                        || clone.stiffness.y > 0
                        || clone.stiffness.z > 0
                        || clone.stiffness.xx > 0
                        || clone.stiffness.yy > 0
                        || clone.stiffness.zz > 0)
                    {
                        // Reached when any of the six stiffness components is positive. Each point
                        // then gets a global nodal support with those stiffnesses, with
                        // tension-and-compression behaviour and zero resistances on all six
                        // directions.
                        RNonLinearity nonlinear = new RNonLinearity();
                        Structs.ENUM_LineNonLinearity none = new Structs.ENUM_LineNonLinearity(ELineNonLinearity.lnlTensionAndCompression);
                        nonlinear.x = none.t;
                        nonlinear.y = none.t;
                        nonlinear.xx = none.t;
                        nonlinear.yy = none.t;
                        nonlinear.z = none.t;
                        nonlinear.zz = none.t;

                        RResistances resistances = new RResistances();
                        resistances.x = 0;
                        resistances.y = 0;
                        resistances.xx = 0;
                        resistances.yy = 0;
                        resistances.z = 0;
                        resistances.zz = 0;

                        RStiffnesses stifness = new RStiffnesses();
                        stifness.x = clone.stiffness.x;
                        stifness.y = clone.stiffness.y;
                        stifness.xx = clone.stiffness.xx;
                        stifness.yy = clone.stiffness.yy;
                        stifness.z = clone.stiffness.z;
                        stifness.zz = clone.stiffness.zz;

                        // One AddNodalGlobal call per AxisVM point id. A result of zero or less is
                        // turned into an ESupportError and reported; only positive ids are kept on
                        // the clone.
                        for (int pointid = 0; pointid < clone.point.axisid_point.Count; pointid++)
                        {
                            int axid_28 = axNodalSupports.AddNodalGlobal(ref stifness, ref nonlinear, ref resistances, clone.point.axisid_point[pointid]);

                            if (axid_28 <= 0) this.AddError(Converter.GetErrorEnumMember<ESupportError>(axid_28), "Support", "Node Support(s) with user-defined stiffnesses have not been sent.");
                            else clone.axisid.Add(axid_28);
                        }
                    }
                    //NODE SUPPORT
                    else
                    {
                        // Reached when no stiffness is positive. The support is built from spring
                        // characteristics instead, with one bulk entry per point sent in a single
                        // call.
                        List<RBulkNodalSupportSpringParams> nodalSupportSpringParams = new List<RBulkNodalSupportSpringParams>();

                        for (int n = 0; n < clone.point.axisid_point.Count; n++)
                        {
                            // Spring characteristic ids that are not positive become 0. For
                            // example, scX.axisid = 7 gives x = 7, while scX.axisid = -1 gives x =
                            // 0.
                            RSpringParamIndexes param = new RSpringParamIndexes()
                            {
                                x = clone.springChars.scX.axisid > 0? clone.springChars.scX.axisid: 0,
                                y = clone.springChars.scY.axisid > 0 ? clone.springChars.scY.axisid : 0,
                                z = clone.springChars.scZ.axisid > 0 ? clone.springChars.scZ.axisid : 0,
                                xx = clone.springChars.scXX.axisid > 0 ? clone.springChars.scXX.axisid : 0,
                                yy = clone.springChars.scYY.axisid > 0 ? clone.springChars.scYY.axisid : 0,
                                zz = clone.springChars.scZZ.axisid > 0 ? clone.springChars.scZZ.axisid : 0
                            };

                            // Every point of the same support shares all settings; only NodeId
                            // differs between entries.
                            RBulkNodalSupportSpringParams current = new RBulkNodalSupportSpringParams()
                            {
                                SupportType = clone.supportType.t,
                                SpringParamIndexes = param,
                                IsolatorParamIndex = clone.isolatorCharID,
                                IsolatorD2 = clone.isolatorD2,
                                NodeId = clone.point.axisid_point[n],


                                SurfaceId1 = clone.surface1 == null || clone.surface1.axisid_meshSurface.Count <= 0 ? 0 : clone.surface1.axisid_meshSurface[0],
                                SurfaceId2 = clone.surface2 == null || clone.surface2.axisid_meshSurface.Count <= 0 ? 0 : clone.surface2.axisid_meshSurface[0],
                                DomainId1 = clone.domain1 == null || clone.domain1.axisid_domain.Count <= 0 ? 0 : clone.domain1.axisid_domain[0],
                                DomainId2 = clone.domain2 == null || clone.domain2.axisid_domain.Count <= 0 ? 0 : clone.domain2.axisid_domain[0],
                                ReferenceId = clone.reference == null || clone.reference.axisid <= 0
                                ? 0 : clone.reference.axisid,

                                ReferenceIdx = clone.reference == null || clone.reference.axisid <= 0
                                ? 0 : clone.reference.axisid,

                                ReferenceIdz = clone.referenceZ == null || clone.referenceZ.axisid <= 0
                                ? 0 : clone.referenceZ.axisid
                            };

                            // Uses the first member id, or 0 when the member has no AxisVM id.
                            current.MemberID = clone.member.axisid_member.Count > 0 ? clone.member.axisid_member[0] : 0;

                            nodalSupportSpringParams.Add(current);
                        }

                        // Sends all entries of this support at once. On success, axids_3 holds the
                        // new ids, which are appended to the clone in the order returned.
                        int axid_37 = axNodesSupports.BulkAdd(nodalSupportSpringParams.ToArray(), ref axids_3);

                        // A result of zero or less counts as failure, and no ids are recorded for
                        // any point of this support.
                        if (axid_37 <= 0) this.AddError(Converter.GetErrorEnumMember<ESupportError>(axid_37), "Support", "Node Support(s) have not been sent.");
                        else
                        {
                            foreach (int axid in axids_3)
                            {
                                clone.axisid.Add(axid);
                            }
                        }
                    }


                    //add to supports sent
                    sent_node.Add(clone.Clone());
                }

                //LINE SUPPORTS/ELASTICLY EMBEDDED
                for (int j = 0; j < sup[i].Value.lineSupports.Count; j++)
                {
                    //convert structs to axis values
                    Structs.AxisLineSupport clone = sup[i].Value.lineSupports[j];
                    // -100 stays as the id when this line support is skipped. Successful bulk
                    // results overwrite it further down.
                    clone.axisid = -100;

                    // A shear stiffness of exactly zero selects the plain elastic line support;
                    // any other value selects the Pasternak variant.
                    if (clone.shearStiffness == 0)
                    {
                        #region Non-Pasternak foundation

                        RBulkMemberSupport sup_current = new RBulkMemberSupport();

                        int counter = 0;
                        // Each domain id is set only when that domain has an AxisVM id; otherwise
                        // the field keeps its default.
                        if(clone.domain1.axisid_domain.Count > 0)
                        {
                            sup_current.DomainId1 = clone.domain1.axisid_domain[0];
                            counter += 1;
                        }
                        if (clone.domain2.axisid_domain.Count > 0)
                        {
                            sup_current.DomainId2 = clone.domain2.axisid_domain[0];
                            counter += 1;
                        }
                        // Whether the support is sent depends on axisid_line having entries; the
                        // member id is then taken from axisid_member.
                        if (clone.line.axisid_line.Count > 0)
                        {
                            sup_current.MemberID = clone.line.axisid_member[0];
                        }
                        else
                        {
                            // Skips this support. It gets no bulk entry and no index, so it never
                            // appears in the returned line supports.
                            continue;
                        }

                            // Nonlinearity and resistances are filled in only for nonlinear
                            // supports. The enum values are converted through int into AxisVM's
                            // ELineNonLinearity.
                            if (clone.isNonlinear)
                            {
                                sup_current.NonLinearity = new RNonLinearity();
                                sup_current.NonLinearity.x = (ELineNonLinearity)(int)clone.nonlinearity.x;
                                sup_current.NonLinearity.y = (ELineNonLinearity)(int)clone.nonlinearity.y;
                                sup_current.NonLinearity.z = (ELineNonLinearity)(int)clone.nonlinearity.z;
                                sup_current.NonLinearity.xx = (ELineNonLinearity)(int)clone.nonlinearity.xx;
                                sup_current.NonLinearity.yy = (ELineNonLinearity)(int)clone.nonlinearity.yy;
                                sup_current.NonLinearity.zz = (ELineNonLinearity)(int)clone.nonlinearity.zz;


                                sup_current.Resistances.x = clone.resistances.x;
                                sup_current.Resistances.y = clone.resistances.y;
                                sup_current.Resistances.z = clone.resistances.z;
                                sup_current.Resistances.xx = clone.resistances.xx;
                                sup_current.Resistances.yy = clone.resistances.yy;
                                sup_current.Resistances.zz = clone.resistances.zz;
                            }

                            // Stiffnesses are copied for every sent support, linear or not.
                            sup_current.Stiffnesses.x = clone.stiffness.x;
                            sup_current.Stiffnesses.y = clone.stiffness.y;
                            sup_current.Stiffnesses.z = clone.stiffness.z;
                            sup_current.Stiffnesses.xx = clone.stiffness.xx;
                            sup_current.Stiffnesses.yy = clone.stiffness.yy;
                            sup_current.Stiffnesses.zz = clone.stiffness.zz;

                            // A missing reference, or one without a positive AxisVM id, is sent as
                            // 0.
                            if (clone.reference != null && clone.reference.axisid > 0) 
                                sup_current.ReferenceId = clone.reference.axisid;
                            else sup_current.ReferenceId = 0;

                            sup_current.SupportType = clone.type.t;

                            // The entry and its source position j are added together, so both
                            // lists stay the same length and in step.
                            sent_line_only.Add(sup_current);
                            sent_line_only_index.Add(j);
                        #endregion
                    }
                    else
                    {
                        #region Pasternak-foundation

                        // Same construction as the plain branch above, plus the shear stiffness;
                        // entries go to the Pasternak lists.
                        RBulkMemberWSSupport sup_current = new RBulkMemberWSSupport();

                        sup_current.ShearStiffness = clone.shearStiffness;


                        // Domain handling matches the plain branch: each domain id is set only
                        // when present.
                        int counter = 0;
                        if (clone.domain1.axisid_domain.Count > 0)
                        {
                            sup_current.DomainId1 = clone.domain1.axisid_domain[0];
                            counter += 1;
                        }
                        if (clone.domain2.axisid_domain.Count > 0)
                        {
                            sup_current.DomainId2 = clone.domain2.axisid_domain[0];
                            counter += 1;
                        }
                        // As in the plain branch, a support is skipped without a line id and keeps
                        // -100.
                        if (clone.line.axisid_line.Count > 0)
                        {
                            sup_current.MemberID = clone.line.axisid_member[0];
                        }
                        else
                        {
                            continue;
                        }

                            if (clone.isNonlinear)
                            {
                                sup_current.NonLinearity = new RNonLinearity();
                                sup_current.NonLinearity.x = (ELineNonLinearity)(int)clone.nonlinearity.x;
                                sup_current.NonLinearity.y = (ELineNonLinearity)(int)clone.nonlinearity.y;
                                sup_current.NonLinearity.z = (ELineNonLinearity)(int)clone.nonlinearity.z;
                                sup_current.NonLinearity.xx = (ELineNonLinearity)(int)clone.nonlinearity.xx;
                                sup_current.NonLinearity.yy = (ELineNonLinearity)(int)clone.nonlinearity.yy;
                                sup_current.NonLinearity.zz = (ELineNonLinearity)(int)clone.nonlinearity.zz;


                                sup_current.Resistances.x = clone.resistances.x;
                                sup_current.Resistances.y = clone.resistances.y;
                                sup_current.Resistances.z = clone.resistances.z;
                                sup_current.Resistances.xx = clone.resistances.xx;
                                sup_current.Resistances.yy = clone.resistances.yy;
                                sup_current.Resistances.zz = clone.resistances.zz;
                            }

                            sup_current.Stiffnesses.x = clone.stiffness.x;
                            sup_current.Stiffnesses.y = clone.stiffness.y;
                            sup_current.Stiffnesses.z = clone.stiffness.z;
                            sup_current.Stiffnesses.xx = clone.stiffness.xx;
                            sup_current.Stiffnesses.yy = clone.stiffness.yy;
                            sup_current.Stiffnesses.zz = clone.stiffness.zz;

                            if (clone.reference != null && clone.reference.axisid > 0)
                                sup_current.ReferenceId = clone.reference.axisid;
                            else sup_current.ReferenceId = 0;

                            sup_current.SupportType = clone.type.t;

                            // Keeps the Pasternak entry and its source index in step, as for the
                            // plain list.
                            sent_line_ws.Add(sup_current);
                            sent_line_ws_index.Add(j);

                        #endregion
                    }
                }


                // Both bulk calls run even if the other fails. Only a negative result counts as
                // failure here, and the message comes from EMembersSupportsError.
                int axid_53 = axMembersSupports.BulkAdd(sent_line_only.ToArray(), ref axids);
                if (axid_53 < 0) this.AddError(Converter.GetErrorEnumMember<EMembersSupportsError>(axid_53), "Support", "Line Support(s) have not been sent. (Non-pasternak)");

                int axid_61 = axMembersSupports.BulkAddPasternak(sent_line_ws.ToArray(), ref axids_2);
                if (axid_61 < 0) this.AddError(Converter.GetErrorEnumMember<EMembersSupportsError>(axid_61), "Support", "Line Support(s) have not been sent. (Pasternak)");

                // Maps returned ids back to their source supports through the index list. For
                // example, if lineSupports has positions 0, 1 and 2 and position 1 was skipped,
                // the index list is [0, 2], and ids [a, b] go to positions 0 and 2.
                if (axid_53 >= 0 && axids != null)
                {
                    int z = 0;
                    foreach (int axid in axids)
                    {
                        // Stops if more ids come back than entries were sent, so the index lookup
                        // stays in range.
                        if (z >= sent_line_only_index.Count) break;
                        int index = sent_line_only_index[z];

                        // The id is written onto the input's own line support; a clone of it is
                        // then kept for the result.
                        sup[i].Value.lineSupports[index].axisid = axid;

                        sent_line.Add(sup[i].Value.lineSupports[index].Clone());

                        z += 1;
                    }
                }
                // Pasternak ids are mapped the same way. Because they are appended after the plain
                // ones, sent_line lists plain supports first and is not in the original order.
                if (axid_61 >= 0 && axids_2 != null)
                {
                    int z = 0;
                    foreach (int axid in axids_2)
                    {
                        if (z >= sent_line_ws_index.Count) break;
                        int index = sent_line_ws_index[z];

                        sup[i].Value.lineSupports[index].axisid = axid;

                        sent_line.Add(sup[i].Value.lineSupports[index].Clone());

                        z += 1;
                    }
                }

                // Collects each surface support of this group. Unlike line supports, none is
                // skipped, even when no foundation could be created.
                List<Structs.AxisSurfaceSupport> allsurfacesupports = new List<Structs.AxisSurfaceSupport>();
                for (int j = 0; j < sup[i].Value.surfaceSupports.Count; j++)
                {
                    Structs.AxisSurfaceSupport clone = sup[i].Value.surfaceSupports[j];

                    // Clears previous surface (axisid_s) and domain (axisid_d) ids so that only
                    // ids from this run are kept.
                    clone.axisid_d.Clear();
                    clone.axisid_s.Clear();

                    //convert structs to axis values
                    RStiffnessesXYZ stiff = new RStiffnessesXYZ();
                    stiff.x = clone.stiffness.x;
                    stiff.y = clone.stiffness.y;
                    stiff.z = clone.stiffness.z;

                    // For linear supports, nonlin and res are passed as freshly constructed,
                    // unfilled values.
                    RNonLinearityXYZ nonlin = new RNonLinearityXYZ();
                    RResistancesXYZ res = new RResistancesXYZ();
                    if (clone.isNonlinear)
                    {
                        nonlin.x = (ELineNonLinearity)(int)clone.nonlinearity.x;
                        nonlin.y = (ELineNonLinearity)(int)clone.nonlinearity.y;
                        nonlin.z = (ELineNonLinearity)(int)clone.nonlinearity.z;
                        res.x = clone.resistance.x;
                        res.y = clone.resistance.y;
                        res.z = clone.resistance.z;
                    }

                    // As with line supports, a shear stiffness of exactly zero selects the plain
                    // elastic foundation.
                    if (clone.shearStiffness == 0)
                    {
                        #region Non-Pasternak

                        // One foundation per mesh surface id. Negative results are reported as
                        // EGeneralError, and only non-negative ids are stored in axisid_s.
                        foreach (int msID in clone.mesh.axisid_meshSurface)
                        {
                            int axid = axSurfaceSupports.AddSurfaceElasticFoundation(msID, stiff, nonlin, res);

                            if (axid < 0) this.AddError((EGeneralError)axid, "Support", "Surface Support(s) have not been set on mesh surfaces. (Non-pasternak)");
                            else clone.axisid_s.Add(axid);
                        }

                        // A mesh can also carry domain ids; each receives a domain foundation,
                        // stored in axisid_d.
                        foreach (int dID in clone.mesh.axisid_domain)
                        {

                            int axid = axDomainSupports.AddDomainElasticFoundation(dID, stiff, nonlin, res);
                            if (axid < 0) this.AddError((EGeneralError)axid, "Support", "Surface Support(s) have not been set on mesh domains. (Non-pasternak)");
                            else clone.axisid_d.Add(axid);

                        }

                        // Domains given directly on the support are handled like mesh domains, and
                        // their ids are added to the same axisid_d list.
                        foreach (int dID in clone.domain.axisid_domain)
                        {

                            int axid = axDomainSupports.AddDomainElasticFoundation(dID, stiff, nonlin, res);
                            if (axid < 0) this.AddError((EGeneralError)axid, "Support", "Surface Support(s) have not been set on domains. (Non-pasternak)");
                            else clone.axisid_d.Add(axid);

                        }
                        // The clone is added after all three loops, so it carries every id that
                        // was created, including a partial set if some calls failed.
                        allsurfacesupports.Add(clone.Clone());
                        #endregion
                    }
                    else
                    {
                        #region Pasternak

                        // The same shear stiffness is passed to every surface and domain call in
                        // this branch.
                        double shearStiff = clone.shearStiffness;

                        // Pasternak counterpart of the mesh-surface loop above, with the same
                        // error and id handling.
                        foreach (int msID in clone.mesh.axisid_meshSurface)
                        {
                            int axid = axSurfaceSupports.AddSurfacePasternakFoundation(msID, stiff, shearStiff, nonlin, res);

                            if (axid < 0) this.AddError((EGeneralError)axid, "Support", "Surface Support(s) have not been set on mesh surfaces. (Pasternak)");
                            else clone.axisid_s.Add(axid);
                        }

                        // Mesh domain ids get a Pasternak domain support instead of an elastic
                        // foundation.
                        foreach (int dID in clone.mesh.axisid_domain)
                        {

                            int axid = axDomainSupports.AddDomainPasternakSupport(dID, stiff, shearStiff, nonlin, res);
                            if (axid < 0) this.AddError((EGeneralError)axid, "Support", "Surface Support(s) have not been set on mesh domains. (Pasternak)");
                            else clone.axisid_d.Add(axid);

                        }

                        // Directly assigned domains follow the same Pasternak path and share the
                        // axisid_d list.
                        foreach (int dID in clone.domain.axisid_domain)
                        {

                            int axid = axDomainSupports.AddDomainPasternakSupport(dID, stiff, shearStiff, nonlin, res);
                            if (axid < 0) this.AddError((EGeneralError)axid, "Support", "Surface Support(s) have not been set on domains. (Pasternak)");
                            else clone.axisid_d.Add(axid);
                        }

                        allsurfacesupports.Add(clone.Clone());
                        #endregion
                    }
                }

                // Packs this group's node, line and surface results into one AxisSupports. Any of
                // the three lists may be empty if nothing of that kind was sent.
                Structs.AxisSupports plane_sup = new Structs.AxisSupports(sent_node, sent_line, allsurfacesupports);
                toreturn.Add(plane_sup);
            }

            // The returned groups hold clones, so later changes to them do not affect the objects
            // stored in sup.
            return toreturn;
        }
    }
}
