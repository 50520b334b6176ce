/*
 * Reads the CLT surface utilization (efficiency) results of one AxisVM surface, the one whose ID
 * is itemID, for the chosen result case. The constructor sets the result kind and gives each
 * efficiency component a label. StoreResults selects one of four API queries by result case type
 * and passes a filled record to FillDictWithResults. The per-point results, vertex type and ID
 * lists and the API objects are kept as fields of the result.
 */
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;
using AxisVM;
using System;
using System.Collections.Generic;

namespace GrassHopperToAxisVM
{
    public partial class Structs
    {
        public partial class AxResultUtilizationCLTSurface : AxResultValue
        {
            public override string Key => "CLTUtilization";

            List<RXLAMSurfaceEfficiencyValues> surfPtResults = new List<RXLAMSurfaceEfficiencyValues>();                 // results of each surface point
            List<ENUM_SurfaceVertexType> vertexTypeList = new List<ENUM_SurfaceVertexType>();            // list that stores the type of the surface's vertex types in order
            List<int> idList = new List<int>();

            public IAxisVMSurfaces axSurfaces = null;
            /// <summary>
            /// Set in StoreResults to the one surface whose ID is itemID.
            /// </summary>
            public IAxisVMSurface axSurface = null;
            public IAxisVMLines axLines = null;

            public AxResultUtilizationCLTSurface()
            {
                this.resultInterface.t = GHAxResultInterface.rtUtilization;
                this.itemType.t = GHAxItemType.itCLT;

                this.axAPIResultEnumType = typeof(EXLAMSurfaceEfficiency);

                // Each efficiency component is mapped to a readable label with its unit, [-]
                // marking a dimensionless ratio.
                this.resCompDesciptions = new Dictionary<Enum, string>
                {
                    {AxisVM.EXLAMSurfaceEfficiency.xsev_M_N_0, "M-N efficiency in grain direction[-]"},
				    {AxisVM.EXLAMSurfaceEfficiency.xsev_M_N_90, "M-N efficiency perpendicular to grain direction[-]"},
				    {AxisVM.EXLAMSurfaceEfficiency.xsev_V_T, "Shear and torsion efficiency[-]"},
				    {AxisVM.EXLAMSurfaceEfficiency.xsev_Vr_N, "Rolling shear and normal force efficiency[-]"},
				    {AxisVM.EXLAMSurfaceEfficiency.xsev_Max, "Maximum efficiency [-]"},
                };
            }


            public override AxResultValue CreateNewInstance(int itemID, AxResultCase axResultCase, int resultComponentEnumID)
            {
                Enum resComp;
                // A negative component ID gives a null component, which stops the envelope and
                // critical branches of StoreResults.
                if (resultComponentEnumID < 0) resComp = null;
                else resComp = (EXLAMSurfaceEfficiency)resultComponentEnumID;

                return new AxResultUtilizationCLTSurface()
                {
                    itemID = itemID,
                    axResultCase = axResultCase,
                    axResultComponent = resComp,
                };
            }

            public override void StoreResults(IAxisVMModel axModel)
            {
                this.axLines = axModel.Lines;
                this.axSurfaces = axModel.Surfaces;
                // itemID serves as the surface ID for this lookup and for every query below.
                this.axSurface = this.axSurfaces.get_Item(this.itemID);
                IAxisVMResults axResults = axModel.Results;
                IAxisVMStresses axStresses = axResults.Stresses;

                ENUM_ResultType axResultType = axResultCase.GetResultCaseType();
                if (axResultType == null)
                {
                    AddError(null, "CLT Surface Utilization", "Type of the result case could not be identified.");
                    return;
                }

                EAnalysisType analysisType = axResultCase.GetAnalysisType().t;
                int lcOrEnvID = axResultCase.lcOrEnvID;
                int LevelShapeOrTime = axResultCase.levelShapeOrTime;
                // Levels below 1 are raised to 1, e.g. 0 becomes 1.
                if (LevelShapeOrTime < 1) LevelShapeOrTime = 1;

                // The record is passed by ref to the query, which fills it.
                RXLAMSurfaceEfficiencies cltUtilization = new RXLAMSurfaceEfficiencies();

                int resultError = 0;

                switch (axResultType.t)
                {
                    case EResultType.rtLoadCase:

                        // Load case and combination queries take the ID and level; envelope and
                        // critical queries take the min/max type and a component instead of the
                        // level.
                        resultError = axStresses.GetXLAMSurfaceEfficienciesByLoadCaseId(
                            this.itemID, lcOrEnvID, LevelShapeOrTime, 
                            analysisType, ref cltUtilization);

                        // Each error message carries the surface ID, so failures on several
                        // surfaces can be told apart.
                        if (resultError <= 0)
                            AddError(Converter.GetErrorEnumMember<EStressesError>(resultError),
                                "CLT Surface Utilization", 
                                string.Format("Surface #{0}: get utilizations by load case ID has failed.", this.itemID));
                        break;

                    case EResultType.rtLoadCombination:

                        resultError = axStresses.GetXLAMSurfaceEfficienciesByLoadCombinationId(
                            this.itemID, lcOrEnvID, LevelShapeOrTime, 
                            analysisType, ref cltUtilization);

                        if (resultError <= 0)
                            AddError(Converter.GetErrorEnumMember<EStressesError>(resultError),
                                "CLT Surface Utilization",
                                string.Format("Surface #{0}: get utilizations by load combination ID has failed.", this.itemID));
                        
                        break;

                    case EResultType.rtEnvelope:

                        // Without a component the envelope or critical query is skipped and
                        // nothing is reported.
                        if (axResultComponent == null) return;
                        EXLAMSurfaceEfficiency xlamSurfEfficiencyComp = (EXLAMSurfaceEfficiency)axResultComponent;

                        // Unlike the all-member and all-surface stress envelope queries, this one
                        // takes lcOrEnvID as an argument instead of an envelope UID set
                        // beforehand.
                        resultError = axStresses.GetEnvelopeXLAMSurfaceEfficiencies(
                            this.itemID, lcOrEnvID,
                            axResultCase.minMaxType.t,
                            analysisType,
                            xlamSurfEfficiencyComp, ref cltUtilization);

                        if (resultError <= 0)
                            AddError(Converter.GetErrorEnumMember<EStressesError>(resultError),
                                "CLT Surface Utilization",
                                string.Format("Surface #{0}: get envelope utilizations has failed.", this.itemID));
                        
                        break;


                    case EResultType.rtCritical:

                        if (axResultComponent == null) return;
                        xlamSurfEfficiencyComp = (EXLAMSurfaceEfficiency)axResultComponent;

                        resultError = axStresses.GetCriticalXLAMSurfaceEfficiencies(
                            this.itemID,
                            axResultCase.minMaxType.t,
                            (EVariabilityType)axResultCase.combType.t,
                            analysisType,
                            xlamSurfEfficiencyComp, ref cltUtilization);

                        if (resultError <= 0)
                            AddError(Converter.GetErrorEnumMember<EStressesError>(resultError),
                                "CLT Surface Utilization",
                                string.Format("Surface #{0}: get utilizations for critical combination has failed.", this.itemID));
                        
                        break;
                }

                // A record still equal to its default value is taken as holding no results and is
                // not passed on for storing.
                if (cltUtilization.Equals(default(RXLAMSurfaceEfficiencies))) return;
                FillDictWithResults(cltUtilization);
            }
        }
    }
}
