using System;
using System.Text;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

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
        /// <summary>
        /// Container result holding one AxResultStressCLTSurface child per record returned by the
        /// "all CLT surfaces" stress queries.
        /// </summary>
        public class AxResultStressAllCLTSurfaces : AxResultValue
        {
            public override string Key { get => "AllCLTStress"; }

            public IAxisVMLines axLines = null;
            /// <summary>
            /// These collections are handed on to every child so that children can resolve geometry
            /// without a model reference.
            /// </summary>
            public IAxisVMSurfaces axSurfaces = null;

            #region Constructors
            public AxResultStressAllCLTSurfaces()
            {
                this.resultInterface.t = GHAxResultInterface.rtStress;
                this.itemType.t = GHAxItemType.itCLT;
                axAPIResultEnumType = typeof(EXLAMSurfaceStress);
            }
            #endregion

            #region Required virtual functions
            /// <summary>
            /// Creates a new instance of the same class (derived from AxResultValue), stores the provided arguments in its member variables 
            /// and returns it. This function is critical, as a new instance can only be generated from the base class (e.g when only the base class 
            /// object is available). 
            /// </summary>
            /// <param name="itemID"></param>
            /// <param name="axResultCase"></param>
            /// <param name="resultComponentEnumID"></param>
            /// <returns></returns>
            public override AxResultValue CreateNewInstance(int itemID, AxResultCase axResultCase, int resultComponentEnumID)
            {
                Enum enumDesc;
                // A negative component ID means "no component", which basic and combination cases
                // use.
                if (resultComponentEnumID < 0) enumDesc = null;
                else enumDesc = (EXLAMSurfaceStress)resultComponentEnumID;
                return new AxResultStressAllCLTSurfaces
                {
                    itemID = itemID,
                    axResultCase = axResultCase,
                    axResultComponent = enumDesc
                };
            }

            public override void StoreResults(IAxisVMModel axModel)
            {
                axSurfaces = axModel.Surfaces;
                axLines = axModel.Lines;

                IAxisVMResults axResults = axModel.Results;
                IAxisVMStresses axStresses = axResults.Stresses;
                ENUM_ResultType resultType = axResultCase.GetResultCaseType();
                if (resultType == null)
                {
                    AddError(null, "CLT Surface Stress",
                        "Type of the result case could not be identified.", "");
                    return;
                }
                EAnalysisType anaType = axResultCase.GetAnalysisType().t;
                int lcOrEnvID = axResultCase.lcOrEnvID;
                // A level, shape or time of zero or below is sent to the API as 1.
                int levelShapeOrTime = (axResultCase.levelShapeOrTime > 0) 
                    ? axResultCase.levelShapeOrTime : 1;

                int axElementCount = axSurfaces.Count;
                // This is only a placeholder. The API replaces it through ref with the record
                // array, so the int element type and the surface-count length are not what
                // children receive.
                Array axArray = new int[axElementCount];

                switch (resultType.t)
                {
                    case EResultType.rtLoadCase:
                        int resultBasicAll = axStresses.GetAllXLAMSurfaceStressesByLoadCaseId(lcOrEnvID, levelShapeOrTime, anaType, ref axArray);
                        if (resultBasicAll <= 0) AddError(Converter.GetErrorEnumMember<EStressesError>(resultBasicAll), "CLT Surface Stress",
                            $"Get all CLT surface stresses by load case ID has failed.", "");
                        break;
                    case EResultType.rtLoadCombination:
                        int resultCombAll = axStresses.GetAllXLAMSurfaceStressesByLoadCombinationId(lcOrEnvID, levelShapeOrTime, anaType, ref axArray);
                        if (resultCombAll <= 0) AddError(Converter.GetErrorEnumMember<EStressesError>(resultCombAll), "CLT Surface Stress",
                            $"Get all CLT surface stresses by load combination ID has failed.", "");
                        break;
                    case EResultType.rtEnvelope:
                        // Envelope and critical queries need a stress component to select
                        // extremes. Without one the method returns with no children.
                        if (axResultComponent == null)
                            return;

                        EXLAMSurfaceStress xStressEmin = (EXLAMSurfaceStress)axResultComponent;
                        // The envelope UID is passed directly here rather than set on EnvelopeUID.
                        int resultEnvAll = axStresses.GetAllEnvelopeXLAMSurfaceStresses(
                            axResultCase.lcOrEnvUID, axResultCase.minMaxType.t, anaType, xStressEmin, ref axArray);
                        if (resultEnvAll <= 0) AddError(Converter.GetErrorEnumMember<EStressesError>(resultEnvAll), "CLT Surface Stress",
                            $"Get all CLT surface envelope stresses has failed.", "");
                        break;
                    case EResultType.rtCritical:
                        if (axResultComponent == null)
                            return;

                        EXLAMSurfaceStress xStress = (EXLAMSurfaceStress)axResultComponent;
                        int resultCritAll = axStresses.GetAllCriticalXLAMSurfaceStresses(
                            axResultCase.minMaxType.t, axResultCase.combType.t,
                            anaType, xStress, ref axArray);
                        if (resultCritAll <= 0) AddError(Converter.GetErrorEnumMember<EStressesError>(resultCritAll), "CLT Surface Stress",
                            $"Get all CLT surface stresses for critical combination has failed.", "");
                        break;
                }

                // The API may leave the array null or the placeholder on failure, in which case
                // no children are built.
                if (axArray == null || axArray is int[]) return;

                FillDictWithResults(axArray);
            }

            /// <summary>
            /// Fills axResultList with a child result for each CLT surface record.
            /// </summary>
            /// <param name="recordArray"></param>
            /// <returns></returns>
            public override bool FillDictWithResults(Object recordArray)
            {
                Array arr = recordArray as Array;
                if (arr == null) return false;
            
                // For extreme results we will need to add a parent AxResultValue, for each surface.
                // In that case the basic or critical combination ID should be known for each surface,
                // in either case, combinations are provided by the surface (inc. of both specific and parametric)
                ENUM_ResultType resultType = axResultCase.GetResultCaseType();
                // Children get a component only for envelope or critical cases. Otherwise -1 is
                // passed, which CreateNewInstance turns into a null component.
                int xStressCompID = ((resultType.t == EResultType.rtCritical || 
                    resultType.t == EResultType.rtEnvelope) && axResultComponent != null)
                    ? (int)(EXLAMSurfaceStress)axResultComponent : -1;
                int resIdCounter = 0;
                foreach (RXLAMSurfaceStresses result in arr)
                {
                    // Child IDs are taken from record position, starting at 1, so the third record
                    // becomes ID 3. They are not read from the record itself.
                    AxResultStressCLTSurface axResult = (AxResultStressCLTSurface)ResultHandler.GetByKey("CLTStress").CreateNewInstance(
                        resIdCounter + 1, this.axResultCase, xStressCompID);

                    axResult.axSurfaces = this.axSurfaces;
                    axResult.axLines = this.axLines;

                    // Each child parses its own RXLAMSurfaceStresses record.
                    axResult.FillDictWithResults(result);

                    axResultList.Add(axResult);
                    resIdCounter++;
                }

                return true;
            }

            public bool FillSectionPosXList()
            {
                return true;
            }

            /// <summary>
            /// Returns the header strings to be used in a DataTree conversion or table representation, for the corresponding result interface and item type.
            /// All headers for each child AxResultValue should be returned.
            /// </summary>
            /// <param name="itemType"></param>
            /// <returns></returns>
            public override List<string> GetColumnHeaders(ENUM_ItemType itemType)
            {
                if (axResultList.Count == 0) return new List<string>();
                // The first child's headers stand for all children. An empty list yields no
                // headers.
                return axResultList[0].GetColumnHeaders(itemType);
            }

            /// <summary>
            /// Returns the header descriptions to be used for the component output parameters. Due to looping of the output function in
            /// ClearSelectionComponentT, this is called many times, so here the provided list of column headers are used.
            /// </summary>
            /// <param name="colHeaders"></param>
            /// <returns></returns>
            public override List<string> GetParameterDescriptions(List<string> colHeaders)
            {
                // Precondition: at least one child must exist.
                return axResultList[0].GetParameterDescriptions(colHeaders);
            }

            /// <summary>
            /// Converts the AxResultValue to Grasshopper IGH_Goo-s and appends them in a GH_Path to a GH_Structure. 
            /// Returns the result structure.
            /// </summary>
            /// <param name="itemType"></param>
            /// <param name="ghs"></param>
            /// <param name="path"></param>
            /// <param name="param">This option was reserved throughout the AXH23 library, in order to enable 
            /// conversion of only the geometric parameters of the objects to GH structures.
            /// This option is not available now as of AXH23-7.</param>
            /// <returns></returns>
            public override GH_Structure<IGH_Goo> ConvertToGHStructure(ENUM_ItemType itemType, GH_Structure<IGH_Goo> ghs,
              GH_Path path, Boolean param = false)
            {
                if (axResultList.Count == 0) return new GH_Structure<IGH_Goo>();

                // Unlike the single-item results, no case label or ID is written here. Each child
                // sits at path + index, and the child writes its own header rows.
                for (int i = 0; i < axResultList.Count; i++)
                {
                    GH_Path axResultPath = path.AppendElement(i);
                    axResultList[i].ConvertToGHStructure(itemType, ghs, axResultPath);
                }
                return ghs;
            }

            /// <summary>
            /// Deep clones the AxResultValue and returns result.
            /// </summary>
            /// <returns></returns>
            public override AxResultValue Clone()
            {
                // A null component becomes ID -1 here, so the clone also carries a null
                // component.
                int AxCLTSurfresultComponent = (axResultComponent == null) ? -1 : (int)((EXLAMSurfaceStress)axResultComponent);
                AxResultStressAllCLTSurfaces axRes = CreateNewInstance(this.itemID, this.axResultCase.Clone(), AxCLTSurfresultComponent) as AxResultStressAllCLTSurfaces;

                axRes.isExtremeValue = this.isExtremeValue;
                axRes.axSurfaces = this.axSurfaces;
                axRes.axLines = this.axLines;
                // Children are deep-cloned, while the COM collections stay shared.
                axRes.axResultList.AddRange(this.axResultList.ConvertAll(x =>
                {
                    return x.Clone();
                }));

                return axRes;
            }

            /// <summary>
            /// Creates a string from the AxResultValue (e.g. for displaying data).
            /// </summary>
            /// <returns></returns>
            public override string ToString()
            {
                StringBuilder sB = new StringBuilder();
                sB.Append($"{itemType} {resultInterface} (all) \n\n");
                foreach(AxResultStressCLTSurface result in axResultList) sB.Append(result.ToString()).Append("\n");

                return sB.ToString();
            }
            #endregion
        }
    }
}
