/*
 * Sends spring characteristics and supports from Grasshopper data into an open AxisVM model
 * through the COM objects held in the fields further down, and writes the IDs that AxisVM returns
 * back onto the input objects. DrawSpringChars creates only the characteristics that do not
 * already equal one in the model, removing any same-named entry first, and then resolves every
 * input's model index from its UID. DrawSupports walks each AxisSupports item: it adds nodal
 * supports node by node or in bulk, line supports in one Pasternak bulk call, and surface supports
 * per mesh surface or domain. Both methods report failures through AddError and carry on rather
 * than stopping. Nodal supports read the spring characteristics' axisid values, and an axisid not
 * above zero is passed as 0, so characteristics are expected to be sent first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using AxisVM;
using Grasshopper.Kernel;
using Rhino.Geometry;
using GH_IO.Serialization;
using Grasshopper;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Parameters.Hints;
using System.Linq.Expressions;
using Rhino.Geometry.Collections;
using System.Data;
using GrassHopperToAxisVM.Properties;

/// <summary>
/// This namespace contains the implementation of 
/// AXISVM_GUI_onGrasshopper
/// </summary>
namespace GrassHopperToAxisVM
{
    public partial class GrassHopperToAxisVMComponent_OBSOLETE_V8p2 : AxGH_Component
    {
        /// <summary>
        /// Returns clones of only the characteristics it actually added, but sets axisid on every
        /// input whose UID is found. An empty input returns an empty list without calling AxisVM.
        /// Example: inputs A and B, where B equals an item already in the model, so only A is added
        /// and cloned, while both get axisid looked up from the uid they carry.
        /// </summary>
        public List<Structs.AxSpringCharacteristics> DrawSpringChars(List<AxSpringCharacteristics> springChars)
        {
			// Only the output list is created here; the model list is read only when there is
			// input.
			List<Structs.AxSpringCharacteristics> spCharsInTheModelAR1, spCharsOut1 = new List<Structs.AxSpringCharacteristics>();
            if (springChars.Count != 0)
			{
                Structs.AxSpringCharacteristics spCharObj1 = new Structs.AxSpringCharacteristics();
                spCharsInTheModelAR1 = spCharObj1.GetAxItemList(this.appData);
                // A match is decided by Equals against the wrapped Value, so a characteristic
                // whose settings equal one already in AxisVM is not sent again.
                List<AxSpringCharacteristics> springCharsCorrespondingERs = springChars.Where(x => spCharsInTheModelAR1.Any(y => y.Equals(x.Value))).ToList();
                // Except has set semantics, so an input object listed twice is sent only once.
                List<AxSpringCharacteristics> springCharsNotCorrespondingWithERs = springChars.Except(springCharsCorrespondingERs).ToList();
                foreach (AxSpringCharacteristics spChar_i in springCharsNotCorrespondingWithERs)
				{
					if (spChar_i == null) { continue; }
                    Structs.AxSpringCharacteristics spCharVal1 = spChar_i.Value;
                    // IndexOfName treats the name as the key; an index of 0 or below is taken as
                    // not found.
                    int idx_sp = this.axSpringParams.IndexOfName(spCharVal1.name);
					//update
					if (idx_sp > 0)
                    {
                        // The existing same-named entry is deleted so that Add_V161 below creates
                        // it afresh from the current settings.
                        this.axSpringParams.Delete(idx_sp);
                        spCharVal1.axisid = -100;
					}
					
                    // The record starts from the spring type alone. Which other fields are filled
                    // depends on that type and, for user springs, on the nonlinearity type. Fields
                    // that are not set keep the record's defaults.
                    var rsp = new RSpringParam_V161() { SpringType = spCharVal1.springType.t };
					if (rsp.SpringType == ESpringParType.eSpringUSER)
                    {
                        // These four fields apply to every user spring, whatever its nonlinearity
                        // type.
                        rsp.NNType = spCharVal1.nnType.t;
                        rsp.DOFType = spCharVal1.springDOFType.t;
                        rsp.KVib = spCharVal1.kVib;
						rsp.DampingType = spCharVal1.springDampingType.t;
						if (rsp.NNType == ESpringParNNType.eSpringLIN)
                        {
                            // A linear spring needs only its stiffness and damping.
                            rsp.K = spCharVal1.k;
                            rsp.C = spCharVal1.c;
						}
						
						else if (rsp.NNType == ESpringParNNType.eSpringNL)
                        {
                            // Boolean flags in the struct are converted to ELongBoolean because
                            // the record uses that type.
                            rsp.NLESimplified = spCharVal1.nleSimplified ? ELongBoolean.lbTrue : ELongBoolean.lbFalse;
                            rsp.NonLinearity = spCharVal1.springNonlinearity.t;
                            rsp.NLDefType = spCharVal1.springNLDefType.t;
                            rsp.MatrixType =spCharVal1.springStiffnessType.t;
                            // Tension and compression values are copied only when the curve is not
                            // function-defined. A function-defined spring gets its points after
                            // the record has been added, from funcU and funcF.
                            if (rsp.NLDefType != ESpringParNLDefType.eSpringPNL_FUNC)
							{
                                rsp.K_T = spCharVal1.k_T;
                                rsp.K_C = spCharVal1.k_C;
                                rsp.ResistanceDef_T = spCharVal1.resistanceDef_T ? ELongBoolean.lbTrue : ELongBoolean.lbFalse;
                                rsp.ResistanceDef_C = spCharVal1.resistanceDef_C ? ELongBoolean.lbTrue : ELongBoolean.lbFalse;
                                rsp.TangentStiffness_T = spCharVal1.tangentStiffness_T;
                                rsp.TangentStiffness_C = spCharVal1.tangentStiffness_C;
                                rsp.Resistance_T = spCharVal1.resistance_T;
                                rsp.Resistance_C = spCharVal1.resistance_C;
                                rsp.C_t = spCharVal1.c_T;
                                rsp.C_C = spCharVal1.c_C;
                            }
                        }
						else if (rsp.NNType == ESpringParNNType.eSpringNLP)
                        {
                            // This nonlinearity type always has the simplified flag off and both
                            // resistance definitions on, whatever the input says. It is also the
                            // only branch that copies the hardening rule.
                            rsp.NLESimplified = ELongBoolean.lbFalse;
                            rsp.NonLinearity = spCharVal1.springNonlinearity.t;
                            rsp.NLDefType = spCharVal1.springNLDefType.t;
                            rsp.MatrixType = spCharVal1.springStiffnessType.t;
                            rsp.HardeningRule = spCharVal1.springHardeningRule.t;

                            if (rsp.NLDefType != ESpringParNLDefType.eSpringPNL_FUNC)
                            {
                                rsp.K_T = spCharVal1.k_T;
                                rsp.K_C = spCharVal1.k_T;
                                rsp.ResistanceDef_T = ELongBoolean.lbTrue;
                                rsp.ResistanceDef_C = ELongBoolean.lbTrue;
                                rsp.TangentStiffness_T = spCharVal1.tangentStiffness_T;
                                rsp.TangentStiffness_C = spCharVal1.tangentStiffness_C;
                                rsp.Resistance_T = spCharVal1.resistance_T;
                                rsp.Resistance_C = spCharVal1.resistance_C;
                                rsp.C_t = spCharVal1.c_T;
                                rsp.C_C = spCharVal1.c_C;
                            }
                        }
                    }
                    else if (rsp.SpringType == ESpringParType.eSpringISOL)
                    {
                        // Vertical stiffness is set for every isolator type. The switch has no
                        // default, so any other isolator type gets only the vertical stiffness.
                        rsp.IsolatorType = spCharVal1.isolatorType.t;
                        rsp.VerticalStiffness = spCharVal1.verticalStiffness;
                        switch (rsp.IsolatorType)
                        {
                            case ESpringParIsolatorType.eSpringRUBBER:
                                {
                                    rsp.K1 = spCharVal1.k1;
                                    rsp.kt = spCharVal1.kT;
                                    rsp.F1 = spCharVal1.f1;
                                }
                                break;
                            case ESpringParIsolatorType.eSpringSLIDER:
                                {
                                    rsp.Mu = spCharVal1.mu;
                                    rsp.R = spCharVal1.r;
                                }
                                break;
                            case ESpringParIsolatorType.eSpringCUSTOM:
                                {
                                    rsp.HorizontalStiffness = spCharVal1.horizontalStiffness;
                                    rsp.Ksi = spCharVal1.ksi;
                                }
                                break;
                        }
                    }
                    else if (rsp.SpringType == ESpringParType.SPT_WARPING) {
                        // A warping spring takes only its WF value.
                        rsp.WF = spCharVal1.wF;
                    }

                    // Add_V161 returns the new index. A value of 0 or below is an error code,
                    // which is mapped to an ESpringParError member for the message.
                    int id1 = this.axSpringParams.Add_V161(spChar_i.Value.name, ref rsp);
                    if (id1 <= 0)
                    {
                        AddError(Converter.GetErrorEnumMember<ESpringParError>(id1), "Spring Characteristics", "Spring characteristics " + "(name: " + spCharVal1.name + ", type: " + spCharVal1.springType.ToString() + ") have not been sent.");
                    }
                    else
                    {
                        // Function points can only be attached once a valid index exists, so they
                        // are written through the indexer onto the stored entry.
                        if (rsp.NLDefType == ESpringParNLDefType.eSpringPNL_FUNC)
                        {
                            List<RPoint2d> funcPoints = new List<RPoint2d>();
                            // funcU[i] is paired with funcF[i], so funcF needs at least as many
                            // entries as funcU, and any extra funcF values are ignored. Example:
                            // funcU {0, 0.01} and funcF {0, 50} give points (0,0) and (0.01,50).
                            for (int funcCount = 0; funcCount < spCharVal1.funcU.Count; funcCount++)
                            {
                                funcPoints.Add(new RPoint2d() { Coord1 = spCharVal1.funcU[funcCount], Coord2 = spCharVal1.funcF[funcCount] });
                            }
                            this.axSpringParams[id1].FunctionPoints = funcPoints.ToArray();
                        }
                        // The UID, not the index, is kept on the input; the loop below turns it
                        // back into an index.
                        spChar_i.Value.uid = this.axSpringParams.get_UID(id1);
                    }
				}
                // This loop covers all inputs, including those matched in the model, so those also
                // get their axisid refreshed.
                foreach (AxSpringCharacteristics spChar_i in springChars)
                {
                    // Inputs whose uid is -100 are left with their current axisid.
                    if (spChar_i == null || spChar_i.Value.uid == -100) { continue; }
                    int id1 = this.axSpringParams.IndexOfUID(spChar_i.Value.uid);
                    // An index of 0 or below from IndexOfUID means the UID is not in the model,
                    // and the error carries no enum code.
                    if (id1 <= 0)
                        AddError(null, "Spring Characteristics", "Spring characteristics ID not found for UID #" + spChar_i.Value.uid.ToString());
                    else
                        spChar_i.Value.axisid = id1;

                    // Only characteristics that were sent in this call are cloned into the result.
                    if (springCharsNotCorrespondingWithERs.Contains(spChar_i))
                        spCharsOut1.Add(spChar_i.Value.Clone());
                }
				return spCharsOut1;
            }
            else
                return spCharsOut1;
        }

		/// <summary>
		/// Sends every support of each AxisSupports item and returns one new AxisSupports per item,
		/// built from clones that carry the returned AxisVM IDs. Node, member, surface and domain
		/// IDs are taken from the axisid lists on the referenced geometry, and an empty list there
		/// means nothing is created for that support.
		/// </summary>
		public List<Structs.AxisSupports> DrawSupports(List<AxisSupports> sup)
		{

			List<Structs.AxisSupports> supportsOut1 = new List<Structs.AxisSupports>();
			int caseCount = 0;

			// caseCount is only the index of the current item in sup.
			while (caseCount < sup.Count())
			{
				
				List<Structs.AxisNodalSupport> nodalSup = new List<Structs.AxisNodalSupport>();
				for (int nodesCount = 0; nodesCount < sup[caseCount].Value.nodalSupports.Count(); nodesCount++)
				{
					var nodalSup_i = sup[caseCount].Value.nodalSupports[nodesCount];
					// Clearing first means the clone holds only IDs from this call.
					nodalSup_i.axisid.Clear();
					// Any positive stiffness component selects a user-stiffness support added per
					// node. If all components are zero or negative, the bulk path with spring
					// characteristics is used. Example: stiffness (0, 0, 1000, 0, 0, 0) takes this
					// branch, while all zeros takes the else branch.
					if (nodalSup_i.stiffness.x > 0 || nodalSup_i.stiffness.y > 0 || nodalSup_i.stiffness.z > 0 || nodalSup_i.stiffness.xx > 0 || nodalSup_i.stiffness.yy > 0 || nodalSup_i.stiffness.zz > 0)
					{
						RNonLinearity rnL1 = new RNonLinearity();
						// Every direction acts in tension and compression with zero resistances.
						// The same three records are reused for each node.
						rnL1.x = rnL1.y = rnL1.z = rnL1.xx = rnL1.yy = rnL1.zz = ELineNonLinearity.lnlTensionAndCompression;
						RResistances rResistances1 = new RResistances();
						rResistances1.x = rResistances1.y = rResistances1.z = rResistances1.xx = rResistances1.yy = rResistances1.zz = 0;
						RStiffnesses rStiffnesses1 = new RStiffnesses();
						rStiffnesses1.x = nodalSup_i.stiffness.x;
						rStiffnesses1.y = nodalSup_i.stiffness.y;
						rStiffnesses1.z = nodalSup_i.stiffness.z;
						rStiffnesses1.xx = nodalSup_i.stiffness.xx;
						rStiffnesses1.yy = nodalSup_i.stiffness.yy;
						rStiffnesses1.zz = nodalSup_i.stiffness.zz;

						for (int nodeCount = 0; nodeCount < nodalSup_i.point.axisid_point.Count; nodeCount++)
						{
							// One call is made per node, so one failing node adds an error but the
							// remaining nodes are still sent.
							int ax_id = this.axNodalSupports.AddNodalGlobal(ref rStiffnesses1, ref rnL1, ref rResistances1, nodalSup_i.point.axisid_point[nodeCount]);
							if (ax_id <= 0)
								AddError(Converter.GetErrorEnumMember<ESupportError>(ax_id), "Support", "Node Support(s) with user-defined stiffnesses have not been sent.");
							else
								nodalSup_i.axisid.Add(ax_id);
						}
					}
					else
					{
						// All nodes of this support are collected and sent in one BulkAdd call.
						var filledElements = new List<RBulkNodalSupportSpringParams>();
						for (int nodeC = 0; nodeC < nodalSup_i.point.axisid_point.Count; nodeC++)
                        {
							// A spring characteristic whose axisid is not above zero is sent as
							// index 0.
							var rspX1 = new RSpringParamIndexes()
							{
								x = nodalSup_i.springChars.scX.axisid > 0 ? nodalSup_i.springChars.scX.axisid : 0,
								y = nodalSup_i.springChars.scY.axisid > 0 ? nodalSup_i.springChars.scY.axisid : 0,
								z = nodalSup_i.springChars.scZ.axisid > 0 ? nodalSup_i.springChars.scZ.axisid : 0,
								xx = nodalSup_i.springChars.scXX.axisid > 0 ? nodalSup_i.springChars.scXX.axisid : 0,
								yy = nodalSup_i.springChars.scYY.axisid > 0 ? nodalSup_i.springChars.scYY.axisid : 0,
								zz = nodalSup_i.springChars.scZZ.axisid > 0 ? nodalSup_i.springChars.scZZ.axisid : 0
							};
							// Only the first surface, domain or member ID is used. Missing or
							// empty references become 0, and ReferenceIdx receives the same value
							// as ReferenceId.
							var fillWithVals = new RBulkNodalSupportSpringParams()
							{
								SupportType = nodalSup_i.supportType.t,
								SpringParamIndexes = rspX1,
								IsolatorParamIndex = nodalSup_i.isolatorCharID,
								IsolatorD2 = nodalSup_i.isolatorD2,
								NodeId = nodalSup_i.point.axisid_point[nodeC],

								SurfaceId1 = nodalSup_i.surface1 != null && nodalSup_i.surface1.axisid_meshSurface.Count > 0 ? nodalSup_i.surface1.axisid_meshSurface[0] : 0,
								SurfaceId2 = nodalSup_i.surface2 != null && nodalSup_i.surface2.axisid_meshSurface.Count > 0 ? nodalSup_i.surface2.axisid_meshSurface[0] : 0,
								DomainId1 = nodalSup_i.domain1 != null && nodalSup_i.domain1.axisid_domain.Count > 0 ? nodalSup_i.domain1.axisid_domain[0] : 0,
								DomainId2 = nodalSup_i.domain2 != null && nodalSup_i.domain2.axisid_domain.Count > 0 ? nodalSup_i.domain2.axisid_domain[0] : 0,
								ReferenceId = nodalSup_i.reference != null && nodalSup_i.reference.axisid > 0 ? nodalSup_i.reference.axisid : 0,
								ReferenceIdx = nodalSup_i.reference != null && nodalSup_i.reference.axisid > 0 ? nodalSup_i.reference.axisid : 0,
								ReferenceIdz = nodalSup_i.referenceZ != null && nodalSup_i.referenceZ.axisid > 0 ? nodalSup_i.referenceZ.axisid : 0

							};
							fillWithVals.MemberID = (nodalSup_i.member.axisid_member.Count > 0) ? nodalSup_i.member.axisid_member[0] : 0;
							filledElements.Add(fillWithVals);

						}
						// BulkAdd fills pIDs with the new support IDs. A return of 0 or below is
						// an error code, and then no IDs are recorded for this support.
						Array pIDs = null;
						int retVal = this.axNodesSupports.BulkAdd(filledElements.ToArray(), ref pIDs);
						if (retVal <= 0)
						{
							AddError(Converter.GetErrorEnumMember<ESupportError>(retVal), "Support", "Node Support(s) have not been sent.");
						}
						else
						{
							foreach (int i in pIDs)
								nodalSup_i.axisid.Add(i);
						}
					}
					// The clone is taken after the IDs are recorded, so the output carries them.
					nodalSup.Add(nodalSup_i.Clone());
				}

				// lineSup is filled only inside the Collected.Count > 0 block below.
				List<Structs.AxisLineSupport> lineSup = new List<Structs.AxisLineSupport>();
				// Records from all line supports of this item are gathered here for a single bulk
				// call. Their order decides how the returned IDs are mapped back.
				List<RBulkMemberWSSupport> Collected = new List<RBulkMemberWSSupport>();
                for (int lineSCount = 0; lineSCount < sup[caseCount].Value.lineSupports.Count(); lineSCount++)
                {
					Structs.AxisLineSupport lineSup_i = sup[caseCount].Value.lineSupports[lineSCount];
					// -100 and a fresh list reset any values from an earlier send; the returned
					// IDs go into axisIDs.
					lineSup_i.axisid = -100;
					lineSup_i.axisIDs = new List<int>();
					int lineCount = lineSup_i.line.axisid_member.Count;
					// One record is built per member ID of the support's line.
					for (int count1 = 0; count1 < lineCount; count1++)
					{
						RBulkMemberWSSupport filledElem = new RBulkMemberWSSupport();

						filledElem.ShearStiffness = lineSup_i.shearStiffness;
						filledElem.MemberID = lineSup_i.line.axisid_member[count1];
						// Domains are paired with members by position when their counts are equal;
						// otherwise the first domain is used for every member. Example: 3 members
						// with 3 domains pair up, while 3 members with 1 or 2 domains all get
						// domain[0].
						int domainCId = lineSup_i.domain1.axisid_domain.Count;
						int domainCId1 = lineSup_i.domain2.axisid_domain.Count;
						if (domainCId > 0)
						{
							if (domainCId == lineCount)
								filledElem.DomainId1 = lineSup_i.domain1.axisid_domain[count1];
							else
								filledElem.DomainId1 = lineSup_i.domain1.axisid_domain[0];
						}
						if (domainCId1 > 0)
						{
							if (domainCId1 == lineCount)
								filledElem.DomainId2 = lineSup_i.domain2.axisid_domain[count1];
							else
								filledElem.DomainId2 = lineSup_i.domain2.axisid_domain[0];
						}
						// Casting through int maps values by their numbers, so the source
						// nonlinearity enum has to share ELineNonLinearity's numbering. Linear
						// supports leave NonLinearity and Resistances at the record's defaults.
						if (lineSup_i.isNonlinear == true)
						{
							filledElem.NonLinearity = new RNonLinearity();
							filledElem.NonLinearity.x = (ELineNonLinearity)(int)lineSup_i.nonlinearity.x;
							filledElem.NonLinearity.y = (ELineNonLinearity)(int)lineSup_i.nonlinearity.y;
							filledElem.NonLinearity.z = (ELineNonLinearity)(int)lineSup_i.nonlinearity.z;
							filledElem.NonLinearity.xx = (ELineNonLinearity)(int)lineSup_i.nonlinearity.xx;
							filledElem.NonLinearity.yy = (ELineNonLinearity)(int)lineSup_i.nonlinearity.yy;
							filledElem.NonLinearity.zz = (ELineNonLinearity)(int)lineSup_i.nonlinearity.zz;
							filledElem.Resistances.x = lineSup_i.resistances.x;
							filledElem.Resistances.y = lineSup_i.resistances.y;
							filledElem.Resistances.z = lineSup_i.resistances.z;
							filledElem.Resistances.xx = lineSup_i.resistances.xx;
							filledElem.Resistances.yy = lineSup_i.resistances.yy;
							filledElem.Resistances.zz = lineSup_i.resistances.zz;
						}
						filledElem.Stiffnesses.x = lineSup_i.stiffness.x;
						filledElem.Stiffnesses.y = lineSup_i.stiffness.y;
						filledElem.Stiffnesses.z = lineSup_i.stiffness.z;
						filledElem.Stiffnesses.xx = lineSup_i.stiffness.xx;
						filledElem.Stiffnesses.yy = lineSup_i.stiffness.yy;
						filledElem.Stiffnesses.zz = lineSup_i.stiffness.zz;

						if (lineSup_i.reference != null && lineSup_i.reference.axisid > 0)
							filledElem.ReferenceId = lineSup_i.reference.axisid;
						else
							filledElem.ReferenceId = 0;

						filledElem.SupportType = lineSup_i.type.t;
						Collected.Add(filledElem);
					}
				}
                // If no line support has any member, nothing is sent and lineSup stays empty, so
                // the item's output has no line supports even when inputs existed.
                if (Collected.Count > 0)
                {
					Array returnValue = null;
					int ret1 = this.axMembersSupports.BulkAddPasternak(Collected.ToArray(), ref returnValue);
					// Only negative returns count as failure here, so a return of 0 is treated as
					// success and its IDs are read.
					if (ret1 < 0)
						AddError(Converter.GetErrorEnumMember<EMembersSupportsError>(ret1), "Support", "Line Support(s) have not been sent. (Pasternak)");
					List<int> ids = new List<int>();
					if (ret1 >= 0)
						foreach (int id in returnValue)
						{
							ids.Add(id);
						}
					// The supports are walked in the same order used to fill Collected, and count2
					// runs across all of them. Example: support A with 2 members and B with 1
					// receive ids[0], ids[1] and ids[2] respectively.
					int supportsCount = sup[caseCount].Value.lineSupports.Count();
					int count2 = 0;
					for (int count1 = 0; count1 < supportsCount; count1++) 
					{ 
						Structs.AxisLineSupport lineSupCasePart = sup[caseCount].Value.lineSupports[count1];
						Structs.AxisLine ln = lineSupCasePart.line;
						for (int countMem = ln.axisid_member.Count(), nm=0; nm < countMem; nm++)
						{
							// After a failed call count2 still advances, and the supports are
							// cloned without IDs.
							if (ret1 >= 0)
								lineSupCasePart.axisIDs.Add(ids[count2]);
							count2++;
						}
						lineSup.Add(lineSupCasePart.Clone());
					}
				}


				List<Structs.AxisSurfaceSupport> surfaceSup = new List<Structs.AxisSurfaceSupport>();
				for (int surfCount = 0; surfCount < sup[caseCount].Value.surfaceSupports.Count(); surfCount++)
				{
					Structs.AxisSurfaceSupport surfSupp = sup[caseCount].Value.surfaceSupports[surfCount];
					// The surface and domain ID lists are cleared, for the same reason as the
					// nodal axisid lists.
					surfSupp.axisid_d.Clear();
					surfSupp.axisid_s.Clear();

					RStiffnessesXYZ rs2 = new RStiffnessesXYZ
					{
						x = surfSupp.stiffness.x,
						y = surfSupp.stiffness.y,
						z = surfSupp.stiffness.z
					};

					// For a linear support these stay default-constructed and are still passed by
					// ref.
					RNonLinearityXYZ nlins2 = new RNonLinearityXYZ();
					RResistancesXYZ rres2 = new RResistancesXYZ();
					if (surfSupp.isNonlinear)
					{
						nlins2 = new RNonLinearityXYZ
						{
							x = (ELineNonLinearity)(int)surfSupp.nonlinearity.x,
							y = (ELineNonLinearity)(int)surfSupp.nonlinearity.y,
							z = (ELineNonLinearity)(int)surfSupp.nonlinearity.z
						};
						rres2 = new RResistancesXYZ
						{
							x = surfSupp.resistance.x,
							y = surfSupp.resistance.y,
							z = surfSupp.resistance.z
						};
					}
					int k;
					// A shear stiffness of exactly zero selects an elastic foundation; any other
					// value, including a negative one, selects a Pasternak foundation.
					if (surfSupp.shearStiffness == 0)
					{
						// Mesh surface IDs are recorded in axisid_s, while both mesh domain and
						// plain domain IDs go into axisid_d. Only negative results are errors, so
						// 0 is recorded as an ID.
						foreach (int meshSurfId in surfSupp.mesh.axisid_meshSurface)
						{
							k = axSurfaceSupports.AddSurfaceElasticFoundation(meshSurfId, ref rs2, ref nlins2, ref rres2);
							if (k < 0)
								AddError((EGeneralError)k, "Support", "Surface Support(s) have not been set on mesh surfaces. (Non-pasternak)");
							else
								surfSupp.axisid_s.Add(k);
						}
						foreach (int meshDomId in surfSupp.mesh.axisid_domain)
						{
							k = axDomainSupports.AddDomainElasticFoundation(meshDomId, ref rs2, ref nlins2, ref rres2);
							if (k < 0)
								AddError((EGeneralError)k, "Support", "Surface Support(s) have not been set on mesh domains. (Non-pasternak)");
							else
								surfSupp.axisid_d.Add(k);
						}
						foreach (int domid in surfSupp.domain.axisid_domain)
						{
							k = axDomainSupports.AddDomainElasticFoundation(domid, ref rs2, ref nlins2, ref rres2);
							if (k < 0)
								AddError((EGeneralError)k, "Support", "Surface Support(s) have not been set on domains. (Non-pasternak)");
							else
								surfSupp.axisid_d.Add(k);
						}
						surfaceSup.Add(surfSupp.Clone());
					}
					else
					{
						// The same shear stiffness applies to every mesh surface, mesh domain and
						// domain of this support.
						double shearStiffness = surfSupp.shearStiffness;
						foreach (int meshSurfId in surfSupp.mesh.axisid_meshSurface)
						{
							k = axSurfaceSupports.AddSurfacePasternakFoundation(meshSurfId, ref rs2, shearStiffness, ref nlins2, ref rres2);
							if (k < 0)
								AddError((EGeneralError)k, "Support", "Surface Support(s) have not been set on mesh surfaces. (Pasternak)");
							else
								surfSupp.axisid_s.Add(k);
						}
						foreach (int meshDomId in surfSupp.mesh.axisid_domain)
						{
							k = axDomainSupports.AddDomainPasternakSupport(meshDomId, ref rs2, shearStiffness, ref nlins2, ref rres2);
							if (k < 0)
								AddError((EGeneralError)k, "Support", "Surface Support(s) have not been set on mesh domains. (Pasternak)");
							else
								surfSupp.axisid_d.Add(k);
						}
						foreach (int domid in surfSupp.domain.axisid_domain)
						{
							k = axDomainSupports.AddDomainPasternakSupport(domid, ref rs2, shearStiffness, ref nlins2, ref rres2);
							if (k < 0)
								AddError((EGeneralError)k, "Support", "Surface Support(s) have not been set on domains. (Pasternak)");
							else
								surfSupp.axisid_d.Add(k);
						}
						surfaceSup.Add(surfSupp.Clone());
					}
				}
				// Outputs follow input order, one per item, each holding the clones made above.
				supportsOut1.Add(new Structs.AxisSupports(nodalSup, lineSup, surfaceSup));
				caseCount++;
			}
			return supportsOut1;
		}




        #region Solution members
        /// <summary>
        /// AxisVM support members
        /// </summary>
        private bool axAppStarted = false;
        private bool axAppChanged = false;
		private bool loadedFromFile = false, setoutput = false, isDAnull = true, loaded = true;
        private bool ownedAxApp = true; // Did this component start AxisVM, and if yes, we shall close it at the end
        Structs.AxisData axisDataRef = null;

        private BackgroundWorker bw1 = new BackgroundWorker();
        /// <summary>
        /// IGH_DataAccess is what Grasshopper passes during a solve; this field starts null.
        /// </summary>
        IGH_DataAccess arg = null;
        private bool sendOnlyChanges = false;
        private bool initializeOnRequest = true;
        #endregion

        #region AXISVM objects members

        /// <summary>
        /// AxisVM objects
        /// </summary>
        AxisVMApplication axApp = null;
        /// <summary>
        /// The AxisVM COM objects all start null. DrawSpringChars and DrawSupports use
        /// axSpringParams, axNodalSupports, axNodesSupports, axMembersSupports, axSurfaceSupports
        /// and axDomainSupports, so those must be set before either method runs.
        /// </summary>
        AxisVMModels axModels = null;
        AxisVMModel axModel = null;
        AxisVMNodes axNodes = null;
        AxisVMLines axLines = null;
        AxisVMCrossSections axCrossSections = null;
        AxisVMMaterials axMaterials = null;
        AxisVMMembers axMembers = null;
        AxisVMLoads axLoads = null;
        AxisVMLoadCases axLoadcases = null;
        /// <summary>
        /// DrawSupports uses axNodalSupports for user-stiffness supports added per node, and
        /// axNodesSupports for the bulk spring-characteristic supports.
        /// </summary>
        AxisVMNodalSupports axNodalSupports = null;
        AxisVMNodesSupports axNodesSupports = null;
        AxisVMSurfaces axSurfaces = null;
        AxisVMDomains axDomains = null;
        AxisVMCalculation axCalculation = null;
        AxisVMWindows axWindows = null;

        AxisVMLoadGroups axLoadGroups = null;
        AxisVMLoadCombinations axLoadCombinations = null;
        IAxisVMLineSupports axLineSupports = null;
        IAxisVMSurfaceSupports axSurfaceSupports = null;
        IAxisVMDomainSupports axDomainSupports = null;
        IAxisVMLoadPanels axLoadPanels = null;
        IAxisVMRigidBodies axRigidBodies = null;
        IAxisVMReferences axReferences = null;
        AxisVMEdgeConnections axEdgeConnections = null;
        AxisVMDiaphragm axDiaphragms = null;
        AxisVMLinkElements axLinkElements = null;
        AxisVMXLAMpanels axXLAMPanels = null;
        /// <summary>
        /// DrawSpringChars looks up, deletes and adds entries here by name, index and UID.
        /// </summary>
        AxisVMSpringParams axSpringParams = null;
        AxisVMWindLoad axWindLoad = null;
        AxisVMSettings axSettings = null;
        AxisVMObjectCreator axObjectCreator = null;
        AxisVMStoreys axStoreys = null;
        /// <summary>
        /// DrawSupports sends every line support through this object's Pasternak bulk call.
        /// </summary>
        AxisVMMembersSupports axMembersSupports = null;
        AxisVMMovingLoads axMovingLoads = null;
        AxisVMCustomParts axCustomParts = null;
        #endregion

        #region Control Variables

        List<AXISVMError> errorList = new List<AXISVMError>();

        List<int> pointIDs = new List<int>();
        List<int> lineIDs = new List<int>();
        List<int> lineIDsAll = new List<int>();
        List<int> meshSurfaceIDs = new List<int>();
        List<int> domainIDs = new List<int>();

        List<int> pointUIDs = new List<int>();
        List<int> lineUIDs = new List<int>();
        List<int> lineUIDsAll = new List<int>();
        List<int> meshSurfaceUIDs = new List<int>();
        List<int> domainUIDs = new List<int>();
        #endregion


        #region Readfromfile variables
        int nodeCountInFile = 0;
        int lineCountInFile = 0;
        int surfaceCountInFile = 0;
        int domainCountInFile = 0;

        List<int> pointIDsInFile = new List<int>();
        List<int> lineIDsInFile = new List<int>();
        List<int> surfaceIDsInFile = new List<int>();
        List<int> domainIDsInFile = new List<int>();
        #endregion


        #region Sent objects
        List<int> pointUIDsInFile = new List<int>();
        List<int> lineUIDsInFile = new List<int>();
        List<int> surfaceUIDsInFile = new List<int>();
        List<int> domainUIDsInFile = new List<int>();

        /// <summary>
        /// supports_sent and springChars_sent hold the same element types that DrawSupports and
        /// DrawSpringChars return.
        /// </summary>
        List<Structs.AxisMember> points_sent = new List<Structs.AxisMember>();
        List<Structs.AxisMember> lines_sent = new List<Structs.AxisMember>();
        List<Structs.AxisMember> meshSurfaces_sent = new List<Structs.AxisMember>();
        List<Structs.AxisMember> meshDomains_sent = new List<Structs.AxisMember>();
        List<Structs.AxisMember> meshEdges_sent = new List<Structs.AxisMember>();
        List<Structs.AxLoadCase> lc_sent = new List<Structs.AxLoadCase>();
        List<Structs.AxLoadGroup> lg_sent = new List<Structs.AxLoadGroup>();
        List<Structs.AxLoadCombination> lco_sent = new List<Structs.AxLoadCombination>();
        List<Structs.AxLoadPanel> lp_sent = new List<Structs.AxLoadPanel>();

        List<Structs.AxisMember> domains_sent = new List<Structs.AxisMember>();
        List<Structs.AxisSupports> supports_sent = new List<Structs.AxisSupports>();
        List<Structs.AxRigidBody> rigidbodies_sent = new List<Structs.AxRigidBody>();
        List<Structs.AxEdgeConnection> edgeconnections_sent = new List<Structs.AxEdgeConnection>();
        List<Structs.AxDiaphragm> diaphragms_sent = new List<Structs.AxDiaphragm>();
        List<Structs.AxReference> references_sent = new List<Structs.AxReference>();
        List<Structs.AxLink> links_sent = new List<Structs.AxLink>();
        List<Structs.AxSpringCharacteristics> springChars_sent = new List<Structs.AxSpringCharacteristics>();
        List<Structs.AxMeshSettings> meshSettings_sent = new List<Structs.AxMeshSettings>();
        List<Structs.AxStorey> storeys_sent = new List<Structs.AxStorey>();
        List<Structs.AxisPartFolder> partFolders_sent = new List<Structs.AxisPartFolder>();
        #endregion

        /// <summary>
        /// Each implementation of GH_Component must provide a public 
        /// constructor without any arguments.
        /// Category represents the Tab in which the component will appear, 
        /// Subcategory the panel. If you use non-existing tab or panel names, 
        /// new tabs/panels will automatically be created.
        /// </summary>
        public GrassHopperToAxisVMComponent_OBSOLETE_V8p2()
            : base("GrasshopperToAXISVM-V8p2", "AXISVM",
                "Component for exporting elements to AXISVM",
                "AXISVM", "4. Import/Send")
        {
        }
        /// <summary>
        /// Grasshopper calls this to create the component's attributes; here the default attributes
        /// are replaced with CustomInputParamFontAttributes.
        /// </summary>
        public override void CreateAttributes()
        {
            m_attributes = new CustomInputParamFontAttributes(this);
        }
    }
}
