/*
 * Reads AxisVM CLT surface stresses for one surface and hands the returned record to
 * FillDictWithResults. StoreResults caches the line and surface collections and this surface's
 * object, then picks the stress query from the result case type: load case, load combination,
 * envelope or critical. The private lists hold per-point stress values, vertex types and point IDs
 * for later steps. Envelope and critical queries need a selected component, and they pass the
 * min/max type directly to the API.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Rhino.Geometry;
using AxisVM;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;

namespace GrassHopperToAxisVM
{
    public partial class Structs
    {
        /// <summary>
        /// The result value class to handle AxisVM results regarding CLT surface stresses. 
        /// Inherits from <c>AxResultValue</c>, which derives from <c>IAxResultValue</c>.
        /// </summary>
        public partial class AxResultStressCLTSurface : AxResultValue
        {
            /// <summary>
            /// Identifies this result kind.
            /// </summary>
            public override string Key => "CLTStress";

            /// <summary>
            /// Parallel per-point lists, meant to be indexed together.
            /// </summary>
            private List<RXLAMSurfaceStressValues> surfPtResults = new List<RXLAMSurfaceStressValues>();
            private List<ENUM_SurfaceVertexType> vertexTypeList = new List<ENUM_SurfaceVertexType>();
            private List<int> idList = new List<int>();

            /// <summary>
            /// Cached by StoreResults for the later per-point steps.
            /// </summary>
            public IAxisVMSurfaces axSurfaces = null;
            public IAxisVMSurface axSurface = null;
            public IAxisVMLines axLines = null;

            /// <summary>
            /// The parameterless constructor sets the dictionary.
            /// </summary>
            public AxResultStressCLTSurface() : base()
            {
                // Tags the results as stresses on CLT items.
                this.resultInterface.t = GHAxResultInterface.rtStress;
                this.itemType.t = GHAxItemType.itCLT;

                // Components are EXLAMSurfaceStress members, which are used both as the selected
                // component and as the description keys.
                this.axAPIResultEnumType = typeof(EXLAMSurfaceStress);
                this.resCompDesciptions = new Dictionary<Enum, string>()
                {
                    { EXLAMSurfaceStress.rxstS_XX_Plus, "Sxx normal stress from bending in local x direction at the top [kN/m2]" },
                    { EXLAMSurfaceStress.rxstS_YY_Plus, "Syy normal stress from bending in local y direction at the top [kN/m2]" },
                    { EXLAMSurfaceStress.rxstS_XY_Plus, "Sxy_m at the top [kN/m2]" },
                    { EXLAMSurfaceStress.rxstS_XX_Minus, "Sxx normal stress from bending in local x direction at the bottom [kN/m2]" },
                    { EXLAMSurfaceStress.rxstS_YY_Minus, "Syy normal stress from bending in local y direction at the bottom [kN/m2]" },
                    { EXLAMSurfaceStress.rxstS_XY_Minus, "Sxy_m at the bottom [kN/m2]" },
                    { EXLAMSurfaceStress.rxstS_XX, "Sxx normal stress from membrane forces in local x direction [kN/m2]" },
                    { EXLAMSurfaceStress.rxstS_YY, "Syy normal stress from membrane forces in local y direction [kN/m2]" },
                    { EXLAMSurfaceStress.rxstS_XY, "Sxy_n [kN/m2]" },
                    { EXLAMSurfaceStress.rxstS_XZ, "Sxz maximum shear stress perpendicular to local x direction [kN/m2]" },
                    { EXLAMSurfaceStress.rxstS_YZ, "Syz maximum shear stress perpendicular to local y direction [kN/m2]" },
                    { EXLAMSurfaceStress.rxstSRX, "Srx relevant rolling shear stress in a direction with x normal [kN/m2]" },
                    { EXLAMSurfaceStress.rxstSRY, "Sry relevant rolling shear stress in a direction with y normal [kN/m2]" }
                };
            }

            /// <summary>
            /// Creates a new instance with the given parameters.
            /// </summary>
            /// <param name="itemID">The ID of the item.</param>
            /// <param name="axResultCase">The result case of the result value instance.</param>
            /// <param name="resultComponentEnumID">The enum ID of the result component. -1 is for not specified.</param>
            /// <returns>A new instance of the <c>IAxResultValue</c> type.</returns>
            public override AxResultValue CreateNewInstance(int itemID, AxResultCase axResultCase, int resultComponentEnumID)
            {
                // A negative ID leaves the component null (e.g. -1 → null), any other ID is cast
                // to EXLAMSurfaceStress.
                Enum resultComponent = resultComponentEnumID < 0 ? null : (EXLAMSurfaceStress)resultComponentEnumID;
                return new AxResultStressCLTSurface
                {
                    itemID = itemID,
                    axResultCase = axResultCase,
                    axResultComponent = resultComponent
                };
            }

            /// <summary>
            /// Stores the surface stress results from AxisVM for the specified surface, case, and result component.
            /// </summary>
            /// <param name="axModel">The AxisVM model object.</param>
            public override void StoreResults(IAxisVMModel axModel)
            {
                axLines = axModel.Lines;
                axSurfaces = axModel.Surfaces;
                // The surface is fetched by itemID before any query, so itemID must already be
                // valid.
                axSurface = axSurfaces[itemID];
                IAxisVMResults axResults = axModel.Results;
                IAxisVMStresses axStresses = axResults.Stresses;

                // A null result means the case type is unknown; an error is recorded and nothing
                // is stored.
                ENUM_ResultType enumResultType = axResultCase.GetResultCaseType();

                // Unknown result case type
                if (enumResultType == null)
                {
                    AddError(null, "CLT Surface Stress",
                        "Type of the result case could not be identified.", "");
                    return;
                }

                EAnalysisType eAnalysisType = axResultCase.GetAnalysisType().t;
                int lcOrEnvID = axResultCase.lcOrEnvID;
                // A level of zero or below falls back to level 1 (e.g. 0 → 1, 4 → 4).
                int loadLevel = axResultCase.levelShapeOrTime > 0 ? axResultCase.levelShapeOrTime : 1;
                // Starts as the default struct, so the check after the switch can detect that no
                // query filled it.
                RXLAMSurfaceStresses stresses = new RXLAMSurfaceStresses();
                EXLAMSurfaceStress axEnumStress;

                switch (enumResultType.t)
                {
                    case EResultType.rtLoadCase:
                        int errorCode0 = axStresses.GetXLAMSurfaceStressesByLoadCaseId(itemID,
                                                    lcOrEnvID, loadLevel, eAnalysisType, out stresses);
                        // A code of zero or below counts as failure; the error is recorded and the
                        // method continues to the default-record check.
                        if (errorCode0 <= 0) AddError(Converter.GetErrorEnumMember<EStressesError>(errorCode0),
                            "CLT Surface Stress",
                            $"Surface #{itemID}: get stresses by load case ID has failed.", "");
                        break;
                    case EResultType.rtLoadCombination: // 'LcOrEnvID' is LoadCombinationID
                        int errorCode1 = axStresses.GetXLAMSurfaceStressesByLoadCombinationId(itemID,
                                                    lcOrEnvID, loadLevel, eAnalysisType, out stresses);
                        if (errorCode1 <= 0) AddError(Converter.GetErrorEnumMember<EStressesError>(errorCode1),
                            "CLT Surface Stress",
                            $"Surface #{itemID}: get stresses by load combination ID has failed.", "");
                        break;
                    case EResultType.rtEnvelope:
                        // Envelope results need a component; with none, the method returns without
                        // storing anything.
                        if (axResultComponent == null) return;
                        axEnumStress = (EXLAMSurfaceStress)axResultComponent;
                        // Unlike the calculated reinforcement queries, the envelope ID and min/max
                        // type are passed as arguments rather than set as properties.
                        int errorCode2 = axStresses.GetEnvelopeXLAMSurfaceStresses(itemID,
                                                    lcOrEnvID, axResultCase.minMaxType.t, eAnalysisType,
                                                    axEnumStress, out stresses);
                        if (errorCode2 <= 0) AddError(Converter.GetErrorEnumMember<EStressesError>(errorCode2),
                            "CLT Surface Stress",
                            $"Surface #{itemID}: get envelope stresses has failed.", "");
                        break;
                    case EResultType.rtCritical:
                        if (axResultComponent == null) return;
                        axEnumStress = (EXLAMSurfaceStress)axResultComponent;
                        // Passes both the min/max type and the combination type to select the
                        // critical result.
                        int errorCode3 = axStresses.GetCriticalXLAMSurfaceStresses(itemID, axResultCase.minMaxType.t,
                                                    axResultCase.combType.t, eAnalysisType,
                                                    axEnumStress, out stresses);
                        if (errorCode3 <= 0) AddError(Converter.GetErrorEnumMember<EStressesError>(errorCode3),
                            "CLT Surface Stress",
                            $"Surface #{itemID}: get stresses for critical combination has failed.", "");
                        break;
                }

                // A record still equal to the default means nothing was returned, so no point
                // results are built.
                if (stresses.Equals(default(RXLAMSurfaceStresses))) return;
                FillDictWithResults(stresses);
            }
        }
    }
}
