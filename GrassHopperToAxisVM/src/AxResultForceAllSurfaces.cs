using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;


using AxisVM;
using Rhino.Geometry;
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;

namespace GrassHopperToAxisVM
{
    public partial class Structs
    {

        #region Surface forces for all surfaces

        /// <summary>
        /// This class creates the structure of all results of all surfaces. It will aggregate the outputs of the individual AxResultSurfaceForce GH output elements.
        /// </summary>
        public class AxResultForceAllSurfaces : AxResultValue
        {
            /// <summary>
            /// The dictionary key is a constant, pointing to the derived class of this true constructor instantiations.
            /// </summary>
            public override string Key { get { return "AllSurfaceForce"; } }

            #region Public fields

            /// <summary>AxisVM API lines object</summary>
            public IAxisVMLines axLines = null;

            /// <summary>AxisVM API surface object</summary>
            public IAxisVMSurfaces axSurfaces = null;
            #endregion


            /// <summary>
            /// Parameterless public constructor initializes the isntance with the necessary property definitions: axResultInterface, itemType, axAPIResultEnumType, axResultComponent
            /// </summary>
            public AxResultForceAllSurfaces()
            {
                // These settings tell the handler which item type and API enum this result family
                // uses.
                resultInterface.t = GHAxResultInterface.rtForce;
                itemType.t = GHAxItemType.itSurface;
                axAPIResultEnumType = typeof(ESurfaceForce);
            }

            /// <summary>
            /// Creates a new instance of this very same object within the ResultHandler hadling class. View the private method defaultInstances.
            /// Pointer member to the current object c-t-or method.
            /// </summary>
            /// <param name="axResultComponentEnum">The AxisVM API enum ESurfaceForce as int that we want to provide in the ENUM_Component object.</param>
            /// <returns>Same type of instantiated constructor object.</returns>
            /// <example>
            /// <code>
            /// AxResultValue goo.Value.CreateNewInstance(int itemID, AxResultCase axResultCase, int resultComponentEnumID);
            /// </code>
            /// </example>
            public override AxResultValue CreateNewInstance(int itemID, AxResultCase axResultCase, int resultComponentEnumID)
            {
                Enum axResultEnum;
                // A negative ID means no component; values zero and above are cast to
                // ESurfaceForce without a range check.
                if (resultComponentEnumID < 0) axResultEnum = null;
                else axResultEnum = (ESurfaceForce)resultComponentEnumID; // casting to enum if there is a real enum ID
                return new AxResultForceAllSurfaces { itemID = itemID, axResultCase = axResultCase, axResultComponent = axResultEnum };
            }

            /// <summary>
            /// Stores structural force results of all surfaces in the API object in one go. All results of the same case are stored in the same AxResultCase object.
            /// </summary>
            /// <param name="axModel">The AxisVM API model object</param>
            /// <example>
            /// <code>
            /// string key = goo_surfs.Value.Key;
            /// goo_surfs.Value.StoreResults(axModels);
            /// </code>
            /// </example>
            public override void StoreResults(IAxisVMModel axModel)
            {
                axSurfaces = axModel.Surfaces;
                axLines = axModel.Lines;

                //Results and force results
                IAxisVMResults axResults = axModel.Results;
                IAxisVMForces axForces = axResults.Forces;

                //Query the load case/load combination/envelope
                ENUM_ResultType axResultCaseType = axResultCase.GetResultCaseType();
                if (axResultCaseType is null)
                {
                    AddError(null, "Surface Force", "Type of the result case could not be identified.", "");
                    return;
                }

                //Analysis type
                EAnalysisType analysisType = axResultCase.GetAnalysisType().t;

                //LoadCase/LoadCombination/Envelope ID
                int lcOrEnvID = axResultCase.lcOrEnvID;

                //ShapeOrStageOrTime
                int shapeOrStageOrTime = (axResultCase.levelShapeOrTime > 0) ? axResultCase.levelShapeOrTime : 1;

                //Results array
                int itemCount = axSurfaces.Count;
                // The array is declared as int because the API call fails with pinned struct
                // arrays; the API fills it with RSurfaceForces records by ref.
                Array axSFArray = new int[itemCount]; //GetAllSurfaceForcesByLoadCase() doesn't work with pinned types

                ESurfaceForce srfForce;
                switch (axResultCaseType.t)
                {
                    //LoadCase
                    case EResultType.rtLoadCase:

                        int lcResult = axForces.GetAllSurfaceForcesByLoadCaseId(lcOrEnvID, shapeOrStageOrTime, analysisType, ref axSFArray);
                        if (lcResult <= 0) AddError(Converter.GetErrorEnumMember<EForcesError>(lcResult), "Surface Force", $"Get all surface forces by load case ID has failed.");
                        break;

                    //LoadCombination
                    case EResultType.rtLoadCombination:

                        int lcombResult = axForces.GetAllSurfaceForcesByLoadCombinationId(lcOrEnvID, shapeOrStageOrTime, analysisType, ref axSFArray);
                        if (lcombResult <= 0) AddError(Converter.GetErrorEnumMember<EForcesError>(lcombResult), "Surface Force", $"Get all surface forces by load combination ID has failed.");
                        break;

                    //Envelope
                    case EResultType.rtEnvelope:
                        // Envelope and critical queries need a component; without one the method
                        // returns and no surfaces are stored.
                        if (axResultComponent is null) return;
                        srfForce = (ESurfaceForce)axResultComponent;
                        // EnvelopeUID must be set before GetAllEnvelopeSurfaceForces, which reads
                        // the envelope from it.
                        axForces.EnvelopeUID = axResultCase.lcOrEnvUID;

                        int envResult = axForces.GetAllEnvelopeSurfaceForces(axResultCase.minMaxType.t, analysisType, srfForce, ref axSFArray);
                        if (envResult <= 0) AddError(Converter.GetErrorEnumMember<EForcesError>(envResult), "Surface Force", $"Get all surface envelope forces has failed.");
                        break;

                    //Critical combintion
                    case EResultType.rtCritical:
                        if (axResultComponent is null) return;
                        srfForce = (ESurfaceForce)axResultComponent;

                        int criticalResult = axForces.GetAllCriticalSurfaceForces(axResultCase.minMaxType.t, axResultCase.combType.t, analysisType, srfForce, ref axSFArray);
                        if (criticalResult <= 0) AddError(Converter.GetErrorEnumMember<EForcesError>(criticalResult), "Surface Force", $"Get all surface forces for critical combination has failed.");
                        break;
                }

                // The API may replace the ref array with null or leave the placeholder after a
                // failed call; in that case nothing is stored.
                if (axSFArray is null || axSFArray is int[]) return;
                // storing the results in the dictionary
                FillDictWithResults(axSFArray);
            }

            /// <summary>
            /// Creates one surface force result object for each record of the array and adds it to the result list.
            /// </summary>
            /// <param name="recordArray">Array of RSurfaceForces records from the AxisVM API.</param>
            /// <returns>False if the argument is not an array, otherwise true.</returns>
            public override bool FillDictWithResults(object recordArray)
            {
                if (!(recordArray is Array axSFArray)) return false;

                // The component is passed down only for envelope and critical cases; otherwise -1
                // tells CreateNewInstance to leave it unset.
                EResultType resultCaseType = axResultCase.GetResultCaseType().t;
                int forceType = ((resultCaseType == EResultType.rtEnvelope || resultCaseType == EResultType.rtCritical) && axResultComponent != null) ?
                    (int)((ESurfaceForce)axResultComponent) : -1;

                //enumerate the RSurfaceForces packets and fill then the AxResultForceSurfaces objects for each surface and feed in to the axResultList 
                int ir = 0;
                // Each element is unboxed to RSurfaceForces; an element of another type throws
                // InvalidCastException.
                foreach (RSurfaceForces rsf in axSFArray)
                {
                    // Surface IDs are assumed one-based and consecutive: the record at array index
                    // 0 becomes surface 1, index 1 surface 2, and so on.
                    AxResultForceSurface axSurfaceForce = (AxResultForceSurface)ResultHandler.GetByKey("SurfaceForce").CreateNewInstance(ir + 1, axResultCase, forceType);

                    // The child shares the parent's API collections so that it can look up surface
                    // and line data without re-reading the model.
                    axSurfaceForce.axSurfaces = this.axSurfaces;
                    axSurfaceForce.axLines = this.axLines;

                    axSurfaceForce.FillDictWithResults(rsf);

                    axResultList.Add(axSurfaceForce);
                    ir++;
                }
                return true;
            }

            /// <summary>
            /// Not used implementation.
            /// </summary>
            /// <returns>Always true.</returns>
            public bool FillSectionPosXList()
            {
                return true;
            }

            /// <summary>
            /// Returns the column headers of the full surface result only, gathered from the fist element of the axResultList of this object. The rest of the elements are provided by the base result class.
            /// </summary>
            /// <param name="itemType">The item type of the output from the Structs.ENUM_ItemType list.</param>
            /// <returns>List of strings. The length of the list is 28 by this one.</returns>
            /// <example>
            /// <code>
            /// List"string" copyColumnHeaders = goo.Value.GetColumnHeaders(itemType);
            /// </code>
            /// </example>
            public override List<string> GetColumnHeaders(ENUM_ItemType itemType)
            {
                if (axResultList.Count == 0) return new List<string>();
                // All child surfaces share one header layout, so the first child's headers stand
                // for the whole set.
                return axResultList[0].GetColumnHeaders(itemType);
            }

            /// <summary>
            /// Gets the prepared list of parameter descriptions for the result values after GetColumnHeaders - proper to ghpython objects.
            /// </summary>
            /// <param name="colHeaders">Formatted list of colum headers compiled from GetColumnHeaders()</param>
            /// <returns>The list with Nickname, description and data type (optional)</returns>
            public override List<string> GetParameterDescriptions(List<string> colHeaders)
            {
                // Unlike GetColumnHeaders there is no empty check here, so this throws when
                // axResultList is empty.
                return axResultList[0].GetParameterDescriptions(colHeaders);
            }

            /// <summary>
            /// Provides conversion of this element into Grasshopper datatree structure.
            /// </summary>
            /// <param name="itemType">Grasshopper item type string (optional).</param>
            /// <param name="ghs">Grasshopper generic data structure of the output to append to.</param>
            /// <param name="path">Grasshopper item path of existing data to append. This AxResultValue is added in one level under it.</param>
            /// <param name="param">If True the value is handled as a parameter, passed in the GH component, and not as a result record.</param>
            /// <example>
            /// <code>
            /// GH_Structure<IGH_Goo> surfForceDataTree = goo.Value.ConvertToGHStructure();
            /// GH_Structure<IGH_Goo> updatedStructure = goo.Value.ConvertToGHStructure(itemType, surfForceDataTree, path);
            /// </code>
            /// </example>
            public override GH_Structure<IGH_Goo> ConvertToGHStructure(ENUM_ItemType itemType, GH_Structure<IGH_Goo> ghs, GH_Path path, bool param = false)
            {
                if (axResultList.Count == 0) return new GH_Structure<IGH_Goo>();

                for (int i = 0; i < axResultList.Count; i++)
                {
                    // Each surface gets its own branch, indexed by its list position, which is its
                    // surface ID minus one.
                    GH_Path myPath = path.AppendElement(i);
                    axResultList[i].ConvertToGHStructure(itemType, ghs, myPath);
                }
                return ghs;
            }

            /// <summary>
            /// Clones the entire AxResultValue object variants deep copy.
            /// </summary>
            /// <returns>Deep copy of the Grasshopper temporary glue object</returns>
            /// <example>
            /// <code>
            /// AxResultLocal copyResultVal = goo.Value.Clone();
            /// </code>
            /// </example>
            public override AxResultValue Clone()
            {
                int axEnum;
                // A null component becomes -1, so the clone also has no component when the
                // source had none.
                if (axResultComponent is null) axEnum = -1;
                else axEnum = (int)((ESurfaceForce)axResultComponent);
                AxResultForceAllSurfaces newForce = CreateNewInstance(itemID, axResultCase.Clone(), axEnum) as AxResultForceAllSurfaces;
                newForce.isExtremeValue = isExtremeValue;
                newForce.axSurfaces = axSurfaces;
                newForce.axLines = axLines;
                newForce.axResultList.AddRange(axResultList.ConvertAll(x => x.Clone()));
                return newForce;
            }

            /// <summary>
            /// Overridden base method. Provides easy string representation of the objects up to the result values but not the individual results.
            /// </summary>
            /// <returns>Returns the custom written string.</returns>
            public override string ToString()
            {
                StringBuilder sb = new StringBuilder();
                sb.Append($"{itemType} {resultInterface} (all) \n\n");
                // The loop casts each entry to AxResultForceSurface and would throw for any other
                // entry type.
                foreach (AxResultForceSurface axRGB in axResultList)
                    sb.Append(axRGB.ToString()).Append("\n");
                return sb.ToString();
            }
        }
        #endregion
    }
}
