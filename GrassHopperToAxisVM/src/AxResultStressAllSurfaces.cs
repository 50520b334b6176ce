/*
 * Reads the stresses of all surfaces of an AxisVM model in one query and turns each returned
 * surface record into its own surface-level result. StoreResults picks the query by result case
 * type and passes the returned record array to FillDictWithResults. FillDictWithResults creates
 * one child per record through the SurfaceStress handler and gives each child the shared surface
 * and line objects. Headers, descriptions, tree output, cloning and text all work over those
 * children.
 */
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;
using AxisVM;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace GrassHopperToAxisVM
{
    public partial class Structs
    {
        public class AxResultStressAllSurfaces : AxResultValue
        {
            public override string Key { get { return "AllSurfaceStress"; } }
            /// <summary>
            /// Taken from the model in StoreResults and handed to each child result and to clones.
            /// </summary>
            public IAxisVMLines axLines = null;
            public IAxisVMSurfaces axSurfaces = null;
            public AxResultStressAllSurfaces()
            {
                resultInterface.t = GHAxResultInterface.rtStress;
                itemType.t = GHAxItemType.itSurface;
                axAPIResultEnumType = typeof(ESurfaceStress);
            }

            /// <summary>
            /// A negative component ID gives a null component, which the envelope and critical
            /// branches of StoreResults treat as a reason to stop.
            /// </summary>
            public override AxResultValue CreateNewInstance(int itemID, AxResultCase axResultCase, int resultComponentEnumID)
            {
                Enum resComp;
                if (resultComponentEnumID < 0) resComp = null;
                else resComp = (ESurfaceStress)resultComponentEnumID;

                return new AxResultStressAllSurfaces()
                {
                    itemID = itemID,
                    axResultCase = axResultCase,
                    axResultComponent = resComp,
                };
            }

            public override void StoreResults(IAxisVMModel axModel)
            {
                axSurfaces = axModel.Surfaces;
                axLines = axModel.Lines;
                IAxisVMResults axResults = axModel.Results;
                IAxisVMStresses axStresses = axResults.Stresses;

                ENUM_ResultType axResultType = axResultCase.GetResultCaseType();
                if (axResultType == null)
                {
                    AddError(null, "Surface Stress", "Type of the result case could not be identified.");
                    return;
                }

                EAnalysisType analysisType = axResultCase.GetAnalysisType().t;
                int lcOrEnvID = axResultCase.lcOrEnvID;
                int LevelShapeOrTime = axResultCase.levelShapeOrTime;
                // Levels below 1 are raised to 1, e.g. 0 becomes 1.
                if (LevelShapeOrTime < 1) LevelShapeOrTime = 1;

                int count = axSurfaces.Count;
                // An int array with one slot per surface is passed by ref and serves as the
                // placeholder that the check after the switch tests for.
                Array recordArray = new int[count];

                // --------------------------------------------------------

                int resultError = 0;

                // Result types outside these four cases run no query and leave the placeholder in
                // place, so no results are stored.
                switch (axResultType.t)
                {
                    case EResultType.rtLoadCase:

                        resultError = axStresses.GetAllSurfaceStressesByLoadCaseId(
                            lcOrEnvID, LevelShapeOrTime, analysisType, ref recordArray);

                        // A failure is only reported; the check after the switch decides whether
                        // filling goes on.
                        if (resultError <= 0)
                            AddError(Converter.GetErrorEnumMember<EStressesError>(resultError),
                                "Surface Stress", "Get all surface stresses by load case ID has failed.");
                        break;

                    case EResultType.rtLoadCombination:

                        resultError = axStresses.GetAllSurfaceStressesByLoadCombinationId(
                            lcOrEnvID, LevelShapeOrTime, analysisType, ref recordArray);

                        if (resultError <= 0)
                            AddError(Converter.GetErrorEnumMember<EStressesError>(resultError),
                                "Surface Stress", "Get all surface stresses by load combination ID has failed.");

                        break;

                    case EResultType.rtEnvelope:

                        if (axResultComponent == null) return;
                        ESurfaceStress surfaceStressComp = (ESurfaceStress)axResultComponent;

                        // The envelope is chosen by setting EnvelopeUID before the call rather
                        // than through lcOrEnvID.
                        axStresses.EnvelopeUID = this.axResultCase.lcOrEnvUID;

                        resultError = axStresses.GetAllEnvelopeSurfaceStresses(
                            axResultCase.minMaxType.t,
                            analysisType,
                            surfaceStressComp, ref recordArray);


                        if (resultError <= 0)
                            AddError(Converter.GetErrorEnumMember<EStressesError>(resultError),
                                "Surface Stress", "Get all surface envelope stresses has failed.");
                        break;


                    case EResultType.rtCritical:

                        // Without a component the critical query is not run and no error is
                        // reported.
                        if (axResultComponent == null) return;
                        surfaceStressComp = (ESurfaceStress)axResultComponent;

                        // The combination type is cast to the API's variability type.
                        resultError = axStresses.GetAllCriticalSurfaceStresses(
                            axResultCase.minMaxType.t,
                            (EVariabilityType)axResultCase.combType.t,
                            analysisType,
                            surfaceStressComp, ref recordArray);


                        if (resultError <= 0)
                            AddError(Converter.GetErrorEnumMember<EStressesError>(resultError),
                                "Surface Stress", "Get all surface stresses for critical combination has failed.");
                        break;
                }

                // After a failed call the array may still hold the placeholder or be null; a null
                // array or the placeholder skips filling.
                if (recordArray == null || recordArray is int[]) return;
                FillDictWithResults(recordArray);
            }

            public override bool FillDictWithResults(object recordArray)
            {
                Array results = recordArray as Array;
                if (results == null) return false;

                EResultType axResultType = axResultCase.GetResultCaseType().t;
                // Only envelope and critical children get the component; other result types give
                // -1 and so no component.
                int resCompID =
                    (axResultType == EResultType.rtEnvelope || axResultType == EResultType.rtCritical) && axResultComponent != null ?
                    (int)(ESurfaceStress)this.axResultComponent : -1;

                int i = 0;
                // Record i becomes the child for surface ID i+1, so the array order is taken as
                // surface ID order; e.g. the third record becomes surface #3.
                foreach (RSurfaceStresses stress in results)
                {
                    AxResultStressSurface result = (AxResultStressSurface)ResultHandler.GetByKey("SurfaceStress").CreateNewInstance(i + 1, this.axResultCase, resCompID);
                    // The children share these API objects rather than getting their own.
                    result.axSurfaces = axSurfaces;
                    result.axLines = axLines;

                    result.FillDictWithResults(stress);
                    axResultList.Add(result);
                    i++;
                }
                return true;
            }

            public bool FillSectionPosXList()
            {
                return true;
            }

            public override List<string> GetColumnHeaders(ENUM_ItemType itemType)
            {
                // Headers come from the first child, taken to stand for all children; with no
                // children an empty list comes back.
                if (this.axResultList.Count == 0) return new List<string>();
                return this.axResultList[0].GetColumnHeaders(itemType);
            }

            public override List<string> GetParameterDescriptions(List<string> colHeaders)
            {
                return this.axResultList[0].GetParameterDescriptions(colHeaders);
            }

            public override GH_Structure<IGH_Goo> ConvertToGHStructure(ENUM_ItemType itemType, GH_Structure<IGH_Goo> ghs, GH_Path path, bool param = false)
            {

                if (this.axResultList.Count == 0) return new GH_Structure<IGH_Goo>();
                // Child i goes to path+{i}; since IDs start at i+1, surface #1 lands at path+{0}.
                for (int i = 0; i < this.axResultList.Count; i++)
                {
                    GH_Path p = path.AppendElement(i);
                    this.axResultList[i].ConvertToGHStructure(itemType, ghs, p);
                }

                return ghs;
            }

            public override AxResultValue Clone()
            {
                // A null component becomes -1, so the clone also holds no component.
                int resCompID = this.axResultComponent == null ? -1 : (int)(ESurfaceStress)this.axResultComponent;
                // Children are cloned one by one, while the surface and line objects are shared.
                AxResultStressAllSurfaces clonedResult = this.CreateNewInstance(this.itemID, this.axResultCase.Clone(), resCompID) as AxResultStressAllSurfaces;
                clonedResult.isExtremeValue = this.isExtremeValue;
                clonedResult.axSurfaces = axSurfaces;
                clonedResult.axLines = axLines;

                clonedResult.axResultList.AddRange(this.axResultList.ConvertAll(x => x.Clone()));
                return clonedResult;
            }

            public override string ToString()
            {
                StringBuilder s = new StringBuilder();
                s.Append(string.Format("{0} {1} (all) \n\n", itemType, resultInterface));
                foreach (AxResultStressSurface ax in this.axResultList)
                    s.Append(ax.ToString()).Append("\n");
                return s.ToString();
            }

        }
    }
}
