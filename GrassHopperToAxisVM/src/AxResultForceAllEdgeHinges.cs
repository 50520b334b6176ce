/*
 * Reads the forces of every edge hinge (edge connection) in an AxisVM model with one bulk API call
 * and turns them into child results whose local entries are keyed by node IDs. StoreResults
 * chooses the API call from the result case type (load case, load combination, envelope or
 * critical), passes an array sized to the connection count and reports a non-positive return code
 * through AddError. It then hands the array to FillDictWithResults. Finally it replaces each
 * child's local itemIDs with the start, mid or end node of the hinge's line, chosen by the link
 * section. Envelope and critical cases need a result component; without one nothing is stored.
 */
using System;

// Grasshopper
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Grasshopper.Kernel.Data;

// AxisVM
using AxisVM;

namespace GrassHopperToAxisVM
{
    public partial class Structs
    {
        public partial class AxResultForceAllEdgeHinges : AxResultValue
        {
            public override string Key { get => "AllEdgeHingeForce"; }

            /// <summary>
            /// Filled in StoreResults from the model.
            /// </summary>
            private IAxisVMEdgeConnections axEdgeConns = null;
            /// <summary>
            /// Number of edge connections read in StoreResults; it sets the length of the result
            /// array passed to the API.
            /// </summary>
            private int ecCount = 0;

            #region Constructors
            public AxResultForceAllEdgeHinges()
            {
                this.resultInterface.t = GHAxResultInterface.rtForce;
                this.itemType.t = GHAxItemType.itEdgeHinge;
                axAPIResultEnumType = typeof(EEdgeConnectionForce);
            }
            #endregion

            #region Required virtual functions
            /// <summary>
            /// A negative resultComponentEnumID yields a null component, which makes StoreResults
            /// return early for envelope and critical cases.
            /// </summary>
            public override AxResultValue CreateNewInstance(int itemID, AxResultCase axResultCase, int resultComponentEnumID)
            {
                Enum enumDesc;
                if (resultComponentEnumID < 0) enumDesc = null;
                else enumDesc = (EEdgeConnectionForce)resultComponentEnumID;

                return new AxResultForceAllEdgeHinges
                {
                    itemID = itemID,
                    axResultCase = axResultCase,
                    axResultComponent = enumDesc
                };
            }

            public override void StoreResults(IAxisVMModel axModel)
            {
                axEdgeConns = axModel.EdgeConnections;

                IAxisVMResults axResults = axModel.Results;
                IAxisVMForces axForces = axResults.Forces;
                ENUM_ResultType resultType = axResultCase.GetResultCaseType();

                if (resultType == null)
                {
                    AddError(null, "Edge Hinge Force",
                        "Type of the result case could not be identified.", "");
                    return;
                }

                EAnalysisType anaType = axResultCase.GetAnalysisType().t;
                int lcOrEnvID = axResultCase.lcOrEnvID;
                // Zero or negative values fall back to 1, e.g. levelShapeOrTime 0 is sent to the
                // API as 1.
                int levelShapeOrTime = (axResultCase.levelShapeOrTime > 0) ? axResultCase.levelShapeOrTime : 1;
                ecCount = axEdgeConns.Count;

                // Sized to the connection count and passed by ref, so the API call fills or
                // replaces it.
                Array axArray = new REdgeConnectionForces[ecCount];
                switch (resultType.t)
                {
                    case EResultType.rtLoadCase:
                        int resultBasicAll = axForces.GetAllEdgeConnectionForcesByLoadCaseId(lcOrEnvID, levelShapeOrTime, anaType, ref axArray);
                        // A return code of zero or below counts as failure and is mapped to an
                        // EForcesError member for the message; the next line stops before any
                        // results are filled.
                        if (resultBasicAll <= 0) AddError(Converter.GetErrorEnumMember<EForcesError>(resultBasicAll), "Edge Hinge Force",
                            $"Get all edge hinge forces by load case ID has failed.", "");
                        if (resultBasicAll <= 0) return;
                        break;
                    case EResultType.rtLoadCombination:
                        int resultCombAll = axForces.GetAllEdgeConnectionForcesByLoadCombinationId(lcOrEnvID, levelShapeOrTime, anaType, ref axArray);
                        if (resultCombAll <= 0) AddError(Converter.GetErrorEnumMember<EForcesError>(resultCombAll), "Edge Hinge Force",
                            $"Get all edge hinge forces by load combination ID has failed.", "");
                        if (resultCombAll <= 0) return;
                        break;
                    case EResultType.rtEnvelope:
                        if (axResultComponent == null)
                            return;

                        EEdgeConnectionForce xForceEmin = (EEdgeConnectionForce)axResultComponent;
                        // The envelope is chosen by setting EnvelopeUID on the forces object
                        // before the call, not by passing it as an argument.
                        axForces.EnvelopeUID = axResultCase.lcOrEnvUID;
                        int resultEnvAll = axForces.GetAllEnvelopeEdgeConnectionForces(axResultCase.minMaxType.t, anaType, xForceEmin, ref axArray);
                        if (resultEnvAll <= 0) AddError(Converter.GetErrorEnumMember<EForcesError>(resultEnvAll), "Edge Hinge Force",
                            $"Get all envelope edge hinge forces has failed.", "");
                        if (resultEnvAll <= 0) return;
                        break;
                    case EResultType.rtCritical:
                        if (axResultComponent == null)
                            return;

                        EEdgeConnectionForce xForce = (EEdgeConnectionForce)axResultComponent;
                        int resultCritAll = axForces.GetAllCriticalEdgeConnectionForces(
                            axResultCase.minMaxType.t, axResultCase.combType.t,
                            anaType, xForce, ref axArray);
                        if (resultCritAll <= 0) AddError(Converter.GetErrorEnumMember<EForcesError>(resultCritAll), "Edge Hinge Force",
                            $"Get all edge hinge forces for critical combination has failed.", "");
                        if (resultCritAll <= 0) return;
                        break;
                }

                // Other result types leave the placeholder array untouched and go on to
                // FillDictWithResults.
                if (axArray == null) return;

                this.FillDictWithResults(axArray);

                // Replace the IDs of the local results with the node IDs of the edge hinge line
                for(int i = 0; i < axResultList.Count; i++)
                {
                    // Expects FillDictWithResults to have added AxResultForceEdgeHinge children,
                    // each carrying the edge connection's itemID.
                    AxResultForceEdgeHinge axResult = axResultList[i] as AxResultForceEdgeHinge;
                    REdgeConnectionRec_V172 axEdgeConnection_V172 = new REdgeConnectionRec_V172();
                    // The edge connection record supplies the LineId whose nodes replace the local
                    // result IDs.
                    axModel.EdgeConnections.GetRec_V172(axResult.itemID, ref axEdgeConnection_V172);

                    IAxisVMLine axLine = axModel.Lines[axEdgeConnection_V172.LineId];
                    for (int j = 0; j < axResult.axResultList.Count; j++)
                    {

                        AxResultLocal axResultLocal = axResult.axResultList[j] as AxResultLocal;
                        // Local results at any other link section keep their existing itemID.
                        switch (axResultLocal.linkSection.t)
                        {
                            case GHAxLinkForcePosition.lfpStart:
                                axResultLocal.itemID = axLine.StartNode;
                                break;
                            case GHAxLinkForcePosition.lfpMid:
                                axResultLocal.itemID = axLine.MidPointId;
                                break;
                            case GHAxLinkForcePosition.lfpEnd:
                                axResultLocal.itemID = axLine.EndNode;
                                break;
                        }
                    }
                }
            }
            #endregion
        }
    }
}
