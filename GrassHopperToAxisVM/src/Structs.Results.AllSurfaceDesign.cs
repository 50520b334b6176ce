/*
 * Collects AxisVM design and support results for all items of a model into one container per
 * result kind, with one child result object per item. For the surface kinds, StoreResults takes
 * the model's Surfaces and Lines and picks the AxisVM bulk call from the result case type: load
 * case, load combination, envelope or critical. It logs an error and stops when that call returns
 * zero or less; otherwise it passes the returned record array to FillDictWithResults. That method
 * builds one child per record through the prototype that ResultHandler.GetByKey returns, numbers
 * the children from 1 in record order, and gives them the shared Surfaces and Lines, the matching
 * combination name where there is one, and the record itself. For line supports,
 * FillSectionPosXList instead splits one flat array of section positions among the children that
 * already exist, and headers, tree output, clones and text are all served from axResultList.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;
using Grasshopper.Kernel;
using AxisVM;
using Rhino.Geometry;
using System.Runtime.CompilerServices;
using Rhino.Geometry.Intersect;
using System.Linq;
using System.Windows.Forms;

namespace GrassHopperToAxisVM
{
    public partial class Structs
    {
        /////////////////////////////////////////////////////////////////////////////////////////////////
        #region AxResultForceAllLineSupports
        /////////////////////////////////////////////////////////////////////////////////////////////////
        public partial class AxResultForceAllLineSupports : AxResultValue
        {
            /// <summary>
            /// Splits a flat array of section positions into consecutive runs and gives run k to
            /// child k, with validSupportSectionCountList[k] as the run length and the positions
            /// listed in skipIndeces left out. Example: counts [2, 3], skipIndeces [1], positions
            /// [a, b, c, d, e, f]: a is kept, b is skipped, and c completes child 0 with [a, c];
            /// then d, e and f go to child 1. Runs are matched to children by index, so
            /// axResultList must be in the same order as the counts. The method returns true
            /// whatever happens.
            /// </summary>
            public override bool FillSectionPosXList(Array posXArray)
            {
                // i starts at -1 so that the pre-increment makes it the index of the current x;
                // skipIndeces holds indices into posXArray, not into the kept positions.
                int i = -1;
                // k is the child whose run is being filled, and countPointsInSup is how many
                // positions that run has collected so far.
                int k = 0;
                int countPointsInSup = 0;
                List<double> sectionPosXList = new List<double>();
                foreach (double x in posXArray)
                {
                    ++i;
                    // Skipped positions still advance i, so later indices stay aligned with
                    // posXArray.
                    if (skipIndeces.Contains(i)) continue;
                    // Positions beyond those the counts cover are ignored.
                    if (k >= validSupportSectionCountList.Count) break;
                    // The add and the completion test run on the same element, so the position
                    // that reaches the count also closes the run. With a count of zero the add is
                    // skipped and the run closes at once with an empty array, without keeping the
                    // current position.
                    if (countPointsInSup < validSupportSectionCountList[k])
                    {
                        sectionPosXList.Add(x);
                        ++countPointsInSup;
                    }

                    if (countPointsInSup == validSupportSectionCountList[k])
                    {
                        AxResultForceLineSupport res = this.axResultList[k] as AxResultForceLineSupport;
                        // ToArray hands over a new array, so clearing sectionPosXList below does
                        // not empty what the child received.
                        res.FillSectionPosXList(sectionPosXList.ToArray());
                        ++k;
                        // Resets for the next child's run; a run still incomplete when the
                        // positions run out is never passed to its child.
                        countPointsInSup = 0;
                        sectionPosXList.Clear();
                    }
                }
                return true;
            }

            /// <summary>
            /// Headers are taken from the first child only; with no children an empty list is
            /// returned.
            /// </summary>
            public override List<string> GetColumnHeaders(ENUM_ItemType itemType)
            {
                if (axResultList.Count == 0)
                    return new List<string>();
                else
                    return axResultList[0].GetColumnHeaders(itemType);
            }

            /// <summary>
            /// Writes every child under its own branch: the child at index i goes to path plus i,
            /// so path {0;2} and child 3 give {0;2;3}. The children write into ghs, which is then
            /// returned. With no children, a new empty structure is returned in place of ghs.
            /// </summary>
            public override GH_Structure<IGH_Goo> ConvertToGHStructure(ENUM_ItemType itemType, GH_Structure<IGH_Goo> ghs, GH_Path path, bool param = false)
            {
                if (axResultList.Count == 0) return new GH_Structure<IGH_Goo>();
                for (int i = 0; i < axResultList.Count; ++i)
                {
                    GH_Path p = path.AppendElement(i);
                    axResultList[i].ConvertToGHStructure(itemType, ghs, p);
                }
                return ghs;
            }

            /// <summary>
            /// A null component is passed as -1, so the clone's component is null like the
            /// source's.
            /// </summary>
            public override AxResultValue Clone()
            {
                int resultComponentEnumID = axResultComponent == null ? -1 : Convert.ToInt32((ELineSupportForce)axResultComponent);
                AxResultForceAllLineSupports clone = CreateNewInstance(itemID, axResultCase.Clone(), resultComponentEnumID) as AxResultForceAllLineSupports;
                clone.isExtremeValue = isExtremeValue;
                clone.axMemberSupports = axMemberSupports;
                // ConvertAll(x => x) builds new lists with the same numbers, so changing the
                // clone's counts or skip indices leaves the source's lists as they are.
                clone.validSupportSectionCountList = validSupportSectionCountList.ConvertAll(x => x);
                clone.skipIndeces = skipIndeces.ConvertAll(x => x);
                // Children are copied through their own Clone and are not added by reference.
                clone.axResultList.AddRange(axResultList.ConvertAll(x => x.Clone()));
                return clone;
            }

            public override string ToString()
            {
                StringBuilder sb = new StringBuilder();
                // Writes one header line made of the item type and the result interface, then a
                // blank line, then the text of each child on its own line. The foreach cast
                // expects every child to be an AxResultForceLineSupport; any other type throws
                // InvalidCastException.
                sb.Append(string.Format("{0} {1} (all) \n\n", itemType, resultInterface));
                foreach (AxResultForceLineSupport f in axResultList) sb.Append(f.ToString()).Append("\n");
                return sb.ToString();
            }
        }
        #endregion

        /////////////////////////////////////////////////////////////////////////////////////////////////
        #region AxResultUtilizationAllCLTSurfaces
        /////////////////////////////////////////////////////////////////////////////////////////////////
        public class AxResultUtilizationAllCLTSurfaces : AxResultValue
        {
            /// <summary>
            /// Identifier string of this container; the containers here fetch their per-item
            /// prototypes from ResultHandler.GetByKey by such strings.
            /// </summary>
            public override string Key
            { get { return "AllCLTUtilization"; } }

            /// <summary>
            /// Taken from the model in StoreResults, handed to every child in FillDictWithResults
            /// and shared with clones; both stay null until StoreResults runs.
            /// </summary>
            public IAxisVMLines axLines = null;
            public IAxisVMSurfaces axSurfaces = null;

            /// <summary>
            /// Fixes the result interface, the item type and the enum type that this container's
            /// result components are drawn from.
            /// </summary>
            public AxResultUtilizationAllCLTSurfaces()
            {
                resultInterface.t = GHAxResultInterface.rtUtilization;
                itemType.t = GHAxItemType.itCLT;
                axAPIResultEnumType = typeof(EXLAMSurfaceEfficiency);
            }

            /// <summary>
            /// Maps the integer component back to the enum. A negative ID gives a null component,
            /// so -1 means none, while 2 becomes (EXLAMSurfaceEfficiency)2. The cast does not check
            /// that the value is a defined member.
            /// </summary>
            public override AxResultValue CreateNewInstance(int itemID, AxResultCase axResultCase, int resultComponentEnumID)
            {
                Enum converted;
                if (resultComponentEnumID < 0)
                    converted = null;
                else
                    converted = (EXLAMSurfaceEfficiency)resultComponentEnumID;
                return new AxResultUtilizationAllCLTSurfaces() { itemID = itemID, axResultCase = axResultCase, axResultComponent = converted };
            }

            /// <summary>
            /// Reads the CLT utilizations of all surfaces in one AxisVM call. Surfaces and Lines
            /// are stored first so that the children made later can be given them. A result case
            /// type that cannot be identified is logged and ends the call.
            /// </summary>
            public override void StoreResults(IAxisVMModel axModel)
            {
                axSurfaces = axModel.Surfaces;
                axLines = axModel.Lines;
                IAxisVMResults axResult = axModel.Results;
                IAxisVMStresses axStresses = axResult.Stresses;

                ENUM_ResultType resultType = axResultCase.GetResultCaseType();
                if (resultType == null)
                {
                    AddError(null, "CLT Surface Utilization", "Type of the result case could not be identified.");
                    return;
                }

                EAnalysisType analysisType = axResultCase.GetAnalysisType().t;
                // A level, mode shape or time step of zero or below is replaced with 1, so 0
                // becomes 1 and 3 stays 3. The item count is the model's surface count.
                int lcID = axResultCase.lcOrEnvID,
                    levelOrTimeStep = (axResultCase.levelShapeOrTime <= 0 ? 1 : axResultCase.levelShapeOrTime),
                    axItemCount = axSurfaces.Count;
                // The array is sized to the surface count and passed by ref. FillDictWithResults
                // reads its elements as RXLAMSurfaceEfficiencies records, so the call has to leave
                // records in it.
                Array array = new Int32[axItemCount];

                int error;
                EXLAMSurfaceEfficiency eff;
                switch (resultType.t)
                {
                    // Load cases and load combinations are addressed by case ID and level, and
                    // axResultComponent plays no part in the call.
                    case EResultType.rtLoadCase:
                        error = axStresses.GetAllXLAMSurfaceEfficienciesByLoadCaseId(
                            lcID, levelOrTimeStep, analysisType, ref array
                        );
                        // A result of zero or below means failure. The error is logged and
                        // the method returns, so the unfilled array is not processed.
                        if (error <= 0) AddError(Converter.GetErrorEnumMember<EStressesError>(error), "CLT Surface Utilization", "Get all CLT surface utilizations by load case ID has failed.");
                        if (error <= 0) return;
                        break;
                    case EResultType.rtLoadCombination:
                        error = axStresses.GetAllXLAMSurfaceEfficienciesByLoadCombinationId(
                            lcID, levelOrTimeStep, analysisType, ref array
                        );
                        if (error <= 0) AddError(Converter.GetErrorEnumMember<EStressesError>(error), "CLT Surface Utilization", "Get all CLT surface utilizations by load combination ID has failed.");
                        if (error <= 0) return;
                        break;
                    // Envelope results need a component, which selects the efficiency to return;
                    // without one the method returns with nothing stored and no error logged. The
                    // envelope is addressed by lcOrEnvUID, not lcOrEnvID.
                    case EResultType.rtEnvelope:
                        if (axResultComponent == null) return;
                        eff = (EXLAMSurfaceEfficiency)axResultComponent;
                        error = axStresses.GetAllEnvelopeXLAMSurfaceEfficiencies(
                            axResultCase.lcOrEnvUID,
                            axResultCase.minMaxType.t,
                            analysisType,
                            eff,
                            ref array
                        );
                        if (error <= 0) AddError(Converter.GetErrorEnumMember<EStressesError>(error), "CLT Surface Utilization", "Get all CLT surface envelope utilizations has failed.");
                        if (error <= 0) return;
                        break;
                    // Critical results use the min/max type and combination type of the case
                    // instead of an ID, and they likewise stop without an error when there is no
                    // component.
                    case EResultType.rtCritical:
                        if (axResultComponent == null) return;
                        eff = (EXLAMSurfaceEfficiency)axResultComponent;
                        error = axStresses.GetAllCriticalXLAMSurfaceEfficiencies(
                            axResultCase.minMaxType.t,
                            axResultCase.combType.t,
                            analysisType,
                            eff,
                            ref array
                        );
                        if (error <= 0) AddError(Converter.GetErrorEnumMember<EStressesError>(error), "CLT Surface Utilization", "Get all CLT surface utilizations for critical combination has failed.");
                        if (error <= 0) return;
                        break;
                }

                // Nothing is built when the call has left array null.
                if (array == null) return;
                FillDictWithResults(array);
            }

            /// <summary>
            /// Turns the record array into child results, one per record, and appends them to
            /// axResultList. Returns false when the argument is not an Array.
            /// </summary>
            public override bool FillDictWithResults(object recordArray)
            {
                // mapping
                Array recArray = recordArray as Array;
                if (recArray == null)
                    return false;

                EResultType type = axResultCase.GetResultCaseType().t;
                // Only envelope and critical cases pass their component on; for load cases and
                // combinations the children get -1 and so a null component.
                int resultComponentEnumID =
                    ((type == EResultType.rtCritical || type == EResultType.rtEnvelope) && axResultComponent != null)
                    ? Convert.ToInt32((EXLAMSurfaceEfficiency)axResultComponent) : -1;
                // i is the record's index and item IDs are i + 1, so the first record becomes item
                // 1 and the record order fixes the numbering.
                int i = 0;

                foreach (RXLAMSurfaceEfficiencies resultItem in recArray)
                {
                    // The child comes from the prototype registered under "CLTUtilization".
                    AxResultUtilizationCLTSurface sectIt = (ResultHandler.GetByKey("CLTUtilization").CreateNewInstance(
                        i + 1,
                        axResultCase,
                        resultComponentEnumID
                    )) as AxResultUtilizationCLTSurface;
                    // The children share this container's Surfaces and Lines, which are set before
                    // the child reads its record.
                    sectIt.axSurfaces = axSurfaces;
                    sectIt.axLines = axLines;
                    sectIt.FillDictWithResults(resultItem);
                    axResultList.Add(sectIt);
                    ++i;
                }
                return true;
            }

            public bool FillSectionPosXList() { return true; }

            public override List<string> GetColumnHeaders(ENUM_ItemType itemType)
            {
                if (axResultList.Count == 0)
                    return new List<string>();
                else
                    return axResultList[0].GetColumnHeaders(itemType);
            }

            /// <summary>
            /// Reads the first child without a count check, so this may be called only once results
            /// have been stored.
            /// </summary>
            public override List<string> GetParameterDescriptions(List<string> colHeaders) { return axResultList[0].GetParameterDescriptions(colHeaders); }

            /// <summary>
            /// Uses the same branch layout as the line support container: child i goes under path
            /// plus i, and an empty container returns a new empty structure.
            /// </summary>
            public override GH_Structure<IGH_Goo> ConvertToGHStructure(ENUM_ItemType itemType, GH_Structure<IGH_Goo> ghs, GH_Path path, bool param = false)
            {
                if (axResultList.Count == 0) return new GH_Structure<IGH_Goo>();
                for (int i = 0; i < axResultList.Count; ++i)
                {
                    GH_Path p = path.AppendElement(i);
                    axResultList[i].ConvertToGHStructure(itemType, ghs, p);
                }
                return ghs;
            }

            public override AxResultValue Clone()
            {
                // A missing component is passed as -1, so the clone has no component either.
                int resultComponentEnumID = axResultComponent == null ? -1 : Convert.ToInt32((EXLAMSurfaceEfficiency)axResultComponent);
                AxResultUtilizationAllCLTSurfaces clone = CreateNewInstance(itemID, axResultCase.Clone(), resultComponentEnumID) as AxResultUtilizationAllCLTSurfaces;
                clone.isExtremeValue = isExtremeValue;
                // The surface and line interfaces are shared by reference, while the children are
                // copied through their own Clone.
                clone.axSurfaces = axSurfaces;
                clone.axLines = axLines;
                clone.axResultList.AddRange(axResultList.ConvertAll(x => x.Clone()));
                return clone;
            }

            public override string ToString()
            {
                StringBuilder sb = new StringBuilder();
                // The foreach cast expects every child to be an AxResultUtilizationCLTSurface.
                sb.Append(string.Format("{0} {1} (all) \n\n", itemType, resultInterface));
                foreach (AxResultUtilizationCLTSurface f in axResultList) sb.Append(f.ToString()).Append("\n");
                return sb.ToString();
            }
        }
        #endregion

        /////////////////////////////////////////////////////////////////////////////////////////////////
        #region AxResultRCAllCrackWidth
        /////////////////////////////////////////////////////////////////////////////////////////////////
        public class AxResultRCAllCrackWidth : AxResultValue
        {
            /// <summary>
            /// Distinct from "AllCracking_CalcReinf", which the calculated-reinforcement container
            /// below uses.
            /// </summary>
            public override string Key
            { get { return "AllCracking_ActualReinf"; } }

            /// <summary>
            /// Holds combination names in record order. Entry i is given to child i, so the list
            /// must hold at least as many names as there are records.
            /// </summary>
            public List<string> combinationList = new List<string>();
            public IAxisVMSurfaces axSurfaces = null;
            public IAxisVMLines axLines = null;

            public AxResultRCAllCrackWidth()
            {
                resultInterface.t = GHAxResultInterface.rtCrackWidth;
                itemType.t = GHAxItemType.itSurface;
                axAPIResultEnumType = typeof(GHAxCrackWidth);
            }

            public override AxResultValue CreateNewInstance(int itemID, AxResultCase axResultCase, int resultComponentEnumID)
            {
                Enum converted;
                if (resultComponentEnumID < 0)
                    converted = null;
                else
                    converted = (GHAxCrackWidth)resultComponentEnumID;
                return new AxResultRCAllCrackWidth() { itemID = itemID, axResultCase = axResultCase, axResultComponent = converted };
            }

            /// <summary>
            /// Reads the crack widths for actual reinforcement on all surfaces. A null CrackWidth
            /// interface is reported as module RC1 being unavailable, and nothing further is read.
            /// </summary>
            public override void StoreResults(IAxisVMModel axModel)
            {
                axLines = axModel.Lines;
                axSurfaces = axModel.Surfaces;
                IAxisVMResults axResult = axModel.Results;
                IAxisVMCrackWidth axCrackWidth = axResult.CrackWidth;
                if (axCrackWidth == null)
                {
                    AddError(null, "Cracking (Act. Reinf.)", "AXISVM module RC1 seems to be unavailable. Double-check the AXISVM license settings.");
                    return;
                }

                ENUM_ResultType resultType = axResultCase.GetResultCaseType();
                if (resultType == null)
                {
                    AddError(null, "Cracking (Act. Reinf.)", "Type of the result case could not be identified.");
                    return;
                }

                EAnalysisType analysisType = axResultCase.GetAnalysisType().t;
                int lcID = axResultCase.lcOrEnvID,
                    levelOrTimeStep = (axResultCase.levelShapeOrTime <= 0 ? 1 : axResultCase.levelShapeOrTime),
                    axItemCount = axSurfaces.Count;
                // Both arrays are sized to the surface count and passed by ref; the second one
                // receives a combination name per surface.
                Array array = new Int32[axItemCount], resCombination = new String[axItemCount];
                // The envelope and critical calls use this fixed crack width type;
                // axResultComponent is not passed to AxisVM by this container.
                ECrackWidth actReinfType = ECrackWidth.geComputedProperty;

                int error;
                switch (resultType.t)
                {
                    case EResultType.rtLoadCase:
                        error = axCrackWidth.GetAllCrackWidthsByLoadCaseId(
                            lcID, levelOrTimeStep, analysisType, ref array, ref resCombination
                        );
                        if (error <= 0) AddError(Converter.GetErrorEnumMember<ECrackWidthsError>(error), "Cracking (Act. Reinf.)", "Get all crack widths by load case ID has failed.");
                        if (error <= 0) return;
                        break;
                    case EResultType.rtLoadCombination:
                        error = axCrackWidth.GetAllCrackWidthsByLoadCombinationId(
                            lcID, levelOrTimeStep, analysisType, ref array, ref resCombination
                        );
                        if (error <= 0) AddError(Converter.GetErrorEnumMember<ECrackWidthsError>(error), "Cracking (Act. Reinf.)", "Get all crack widths by load combination ID has failed.");
                        if (error <= 0) return;
                        break;
                    case EResultType.rtEnvelope:
                        // The envelope is chosen by setting EnvelopeUID on the crack width
                        // interface before the call, because GetAllEnvelopeCrackWidths takes no
                        // envelope argument. Unlike the CLT and shear containers, the envelope and
                        // critical cases here run even without a component.
                        axCrackWidth.EnvelopeUID = axResultCase.lcOrEnvUID;
                        error = axCrackWidth.GetAllEnvelopeCrackWidths(
                            analysisType,
                            actReinfType,
                            ref array,
                            ref resCombination
                        );
                        if (error <= 0) AddError(Converter.GetErrorEnumMember<ECrackWidthsError>(error), "Cracking (Act. Reinf.)", "Get all envelope crack widths has failed.");
                        if (error <= 0) return;
                        break;
                    case EResultType.rtCritical:
                        // Critical crack widths take only the combination type of the case, not
                        // its min/max type.
                        error = axCrackWidth.GetAllCriticalCrackWidths(
                            axResultCase.combType.t,
                            analysisType,
                            actReinfType,
                            ref array,
                            ref resCombination
                        );
                        if (error <= 0) AddError(Converter.GetErrorEnumMember<ECrackWidthsError>(error), "Cracking (Act. Reinf.)", "Get all crack widths for critical combination has failed.");
                        if (error <= 0) return;
                        break;
                }

                if (array == null) return;
                // Names are appended to combinationList, so child i gets name i only when the list
                // was empty beforehand.
                if (resCombination != null)
                {
                    foreach (String str in resCombination)
                        combinationList.Add(str);
                }
                FillDictWithResults(array);
            }

            public override bool FillDictWithResults(object recordArray)
            {
                // mapping
                Array recArray = recordArray as Array;
                if (recArray == null)
                    return false;

                EResultType type = axResultCase.GetResultCaseType().t;
                // The component reaches the children only for critical and envelope cases;
                // otherwise -1 leaves them without one.
                int resultComponentEnumID =
                    ((type == EResultType.rtCritical || type == EResultType.rtEnvelope) && axResultComponent != null)
                    ? Convert.ToInt32((GHAxCrackWidth)axResultComponent) : -1;
                int i = 0;

                foreach (RCrackWidths resultItem in recArray)
                {
                    AxResultRCCrackWidth sectIt = (ResultHandler.GetByKey("Cracking_ActualReinf").CreateNewInstance(
                        i + 1,
                        axResultCase,
                        resultComponentEnumID
                    )) as AxResultRCCrackWidth;
                    sectIt.axSurfaces = axSurfaces;
                    sectIt.axLines = axLines;
                    // The name at the record's own index goes with that record, so a name is
                    // needed for every record index.
                    sectIt.combination = combinationList[i];
                    sectIt.FillDictWithResults(resultItem);
                    axResultList.Add(sectIt);
                    ++i;
                }
                return true;
            }

            /// <summary>
            /// This container takes no section positions; it ignores the array and reports success.
            /// </summary>
            public override bool FillSectionPosXList(Array posXArray)
            { return true; }

            public override List<string> GetColumnHeaders(ENUM_ItemType itemType)
            {
                if (axResultList.Count == 0)
                    return new List<string>();
                else
                    return axResultList[0].GetColumnHeaders(itemType);
            }

            public override List<string> GetParameterDescriptions(List<string> colHeaders) { return axResultList[0].GetParameterDescriptions(colHeaders); }

            public override GH_Structure<IGH_Goo> ConvertToGHStructure(ENUM_ItemType itemType, GH_Structure<IGH_Goo> ghs, GH_Path path, bool param = false)
            {
                if (axResultList.Count == 0) return new GH_Structure<IGH_Goo>();
                for (int i = 0; i < axResultList.Count; ++i)
                {
                    GH_Path p = path.AppendElement(i);
                    axResultList[i].ConvertToGHStructure(itemType, ghs, p);
                }
                return ghs;
            }

            public override AxResultValue Clone()
            {
                // A null component is passed to CreateNewInstance as cwAsx, not as -1 as in the
                // other containers.
                int resultComponentEnumID = axResultComponent == null ? Convert.ToInt32(GHAxCrackWidth.cwAsx) : Convert.ToInt32((GHAxCrackWidth)axResultComponent);
                AxResultRCAllCrackWidth clone = CreateNewInstance(itemID, axResultCase.Clone(), resultComponentEnumID) as AxResultRCAllCrackWidth;
                clone.isExtremeValue = isExtremeValue;
                clone.axLines = axLines;
                clone.axSurfaces = axSurfaces;
                clone.axResultList.AddRange(axResultList.ConvertAll(x => x.Clone()));
                // The ?. keeps null names null. String Clone returns the same immutable instance,
                // so this builds a new list with the same names, in the same order as the cloned
                // children.
                clone.combinationList.AddRange(combinationList.ConvertAll(x => x?.Clone() as string));
                return clone;
            }

            public override string ToString()
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(string.Format("{0} {1} (all) \n\n", itemType, resultInterface));
                // Expects every child to be an AxResultRCCrackWidth.
                foreach (AxResultRCCrackWidth f in axResultList) sb.Append(f.ToString()).Append("\n");
                return sb.ToString();
            }
        }
        #endregion

        /////////////////////////////////////////////////////////////////////////////////////////////////
        #region AxResultRCAllShearCapacity
        /////////////////////////////////////////////////////////////////////////////////////////////////
        public class AxResultRCAllShearCapacity : AxResultValue
        {
            public override string Key
            { get { return "AllShearResistance"; } }

            public IAxisVMLines axLines = null;
            public IAxisVMSurfaces axSurfaces = null;
            /// <summary>
            /// Holds one combination name per record, index-aligned with the children, as in the
            /// crack width containers.
            /// </summary>
            public List<string> combinationList = new List<string>();

            public AxResultRCAllShearCapacity()
            {
                resultInterface.t = GHAxResultInterface.rtShearCapacity;
                itemType.t = GHAxItemType.itSurface;
                axAPIResultEnumType = typeof(EShearCapacity);
            }

            public override AxResultValue CreateNewInstance(int itemID, AxResultCase axResultCase, int resultComponentEnumID)
            {
                Enum converted;
                if (resultComponentEnumID < 0)
                    converted = null;
                else
                    converted = (EShearCapacity)resultComponentEnumID;
                return new AxResultRCAllShearCapacity() { itemID = itemID, axResultCase = axResultCase, axResultComponent = converted };
            }

            /// <summary>
            /// Reads the shear resistance of all surfaces. A null ShearCapacity interface is logged
            /// as module RC3 being unavailable and stops the read.
            /// </summary>
            public override void StoreResults(IAxisVMModel axModel)
            {
                axSurfaces = axModel.Surfaces;
                axLines = axModel.Lines;
                IAxisVMResults axResult = axModel.Results;
                IAxisVMShearCapacity axShCapacity = axResult.ShearCapacity;
                if (axShCapacity == null)
                {
                    AddError(null, "Shear Resistance", "AXISVM module RC3 seems to be unavailable. Double-check the AXISVM license settings.");
                    return;
                }

                ENUM_ResultType resultType = axResultCase.GetResultCaseType();
                if (resultType == null)
                {
                    AddError(null, "Shear Resistance", "Type of the result case could not be identified.");
                    return;
                }

                EAnalysisType analysisType = axResultCase.GetAnalysisType().t;
                int lcID = axResultCase.lcOrEnvID,
                    levelOrTimeStep = (axResultCase.levelShapeOrTime <= 0 ? 1 : axResultCase.levelShapeOrTime),
                    axItemCount = axSurfaces.Count;
                // The record array and the combination array are both sized to the surface count
                // and filled through ref.
                Array array = new Int32[axItemCount], resCombination = new String[axItemCount];
                EShearCapacity shearResType;

                int error;
                switch (resultType.t)
                {
                    case EResultType.rtLoadCase:
                        error = axShCapacity.GetAllShearCapacitiesByLoadCaseId(
                            lcID, levelOrTimeStep, analysisType, ref array, ref resCombination
                        );
                        if (error <= 0) AddError(Converter.GetErrorEnumMember<EShearCapacitiesError>(error), "Shear Resistance", "Get all shear resistance by load case ID has failed.");
                        if (error <= 0) return;
                        break;
                    case EResultType.rtLoadCombination:
                        error = axShCapacity.GetAllShearCapacitiesByLoadCombinationId(
                            lcID, levelOrTimeStep, analysisType, ref array, ref resCombination
                        );
                        if (error <= 0) AddError(Converter.GetErrorEnumMember<EShearCapacitiesError>(error), "Shear Resistance", "Get all shear resistance by load combination ID has failed.");
                        if (error <= 0) return;
                        break;
                    // Envelope and critical cases need a component, which picks the shear
                    // resistance value to return; without one the method returns silently. For
                    // envelopes, the envelope UID is set on the interface and the min/max type of
                    // the case is passed as well.
                    case EResultType.rtEnvelope:
                        if (axResultComponent == null) return;
                        shearResType = (EShearCapacity)axResultComponent;
                        axShCapacity.EnvelopeUID = axResultCase.lcOrEnvUID;
                        error = axShCapacity.GetAllEnvelopeShearCapacities(
                            axResultCase.minMaxType.t,
                            analysisType,
                            shearResType,
                            ref array,
                            ref resCombination
                        );
                        if (error <= 0) AddError(Converter.GetErrorEnumMember<EShearCapacitiesError>(error), "Shear Resistance", "Get all envelope shear resistance has failed.");
                        if (error <= 0) return;
                        break;
                    // Critical results use the min/max type and combination type of the case.
                    case EResultType.rtCritical:
                        if (axResultComponent == null) return;
                        shearResType = (EShearCapacity)axResultComponent;
                        error = axShCapacity.GetAllCriticalShearCapacities(
                            axResultCase.minMaxType.t,
                            axResultCase.combType.t,
                            analysisType,
                            shearResType,
                            ref array,
                            ref resCombination
                        );
                        if (error <= 0) AddError(Converter.GetErrorEnumMember<EShearCapacitiesError>(error), "Shear Resistance", "Get all shear resistance for critical combination has failed.");
                        if (error <= 0) return;
                        break;
                }

                if (array == null) return;
                // Names are appended in the order returned, which is the record order that
                // FillDictWithResults relies on.
                if (resCombination != null)
                {
                    foreach (String str in resCombination)
                        combinationList.Add(str);
                }
                FillDictWithResults(array);
            }

            public override bool FillDictWithResults(object recordArray)
            {
                // mapping
                Array recArray = recordArray as Array;
                if (recArray == null)
                    return false;

                EResultType type = axResultCase.GetResultCaseType().t;
                // As in the other surface containers, only envelope and critical cases hand their
                // component to the children.
                int resultComponentEnumID =
                    ((type == EResultType.rtCritical || type == EResultType.rtEnvelope) && axResultComponent != null)
                    ? Convert.ToInt32((EShearCapacity)axResultComponent) : -1;
                int i = 0;

                foreach (RShearCapacities resultItem in recArray)
                {
                    // The prototype registered under "ShearResistance" builds the child, with the
                    // 1-based item ID i + 1.
                    AxResultRCShearCapacity sectIt = (ResultHandler.GetByKey("ShearResistance").CreateNewInstance(
                        i + 1,
                        axResultCase,
                        resultComponentEnumID
                    )) as AxResultRCShearCapacity;
                    sectIt.axSurfaces = axSurfaces;
                    sectIt.axLines = axLines;
                    // Child i receives the name at index i, so a name must exist for every record.
                    sectIt.combination = combinationList[i];
                    sectIt.FillDictWithResults(resultItem);
                    axResultList.Add(sectIt);
                    ++i;
                }
                return true;
            }

            public bool FillSectionPosXList() { return true; }

            public override List<string> GetColumnHeaders(ENUM_ItemType itemType)
            {
                if (axResultList.Count == 0)
                    return new List<string>();
                else
                    return axResultList[0].GetColumnHeaders(itemType);
            }

            /// <summary>
            /// Reads the first child without a count check; call this only after results exist.
            /// </summary>
            public override List<string> GetParameterDescriptions(List<string> colHeaders) { return axResultList[0].GetParameterDescriptions(colHeaders); }

            public override GH_Structure<IGH_Goo> ConvertToGHStructure(ENUM_ItemType itemType, GH_Structure<IGH_Goo> ghs, GH_Path path, bool param = false)
            {
                if (axResultList.Count == 0) return new GH_Structure<IGH_Goo>();
                for (int i = 0; i < axResultList.Count; ++i)
                {
                    GH_Path p = path.AppendElement(i);
                    axResultList[i].ConvertToGHStructure(itemType, ghs, p);
                }
                return ghs;
            }

            public override AxResultValue Clone()
            {
                // A null component is passed as -1, so it stays null in the clone.
                int resultComponentEnumID = axResultComponent == null ? -1 : Convert.ToInt32((EShearCapacity)axResultComponent);
                AxResultRCAllShearCapacity clone = CreateNewInstance(itemID, axResultCase.Clone(), resultComponentEnumID) as AxResultRCAllShearCapacity;
                clone.isExtremeValue = isExtremeValue;
                clone.axSurfaces = axSurfaces;
                clone.axLines = axLines;
                clone.axResultList.AddRange(axResultList.ConvertAll(x => x.Clone()));
                // Names are copied into a new list in the same order as the cloned children.
                clone.combinationList.AddRange(combinationList.ConvertAll(x => x?.Clone() as string));
                return clone;
            }

            public override string ToString()
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(string.Format("{0} {1} (all) \n\n", itemType, resultInterface));
                // Expects every child to be an AxResultRCShearCapacity.
                foreach (AxResultRCShearCapacity f in axResultList) sb.Append(f.ToString()).Append("\n");
                return sb.ToString();
            }
        }
        #endregion

        /////////////////////////////////////////////////////////////////////////////////////////////////
        #region AxResultRCAllCalcCrackWidth
        /////////////////////////////////////////////////////////////////////////////////////////////////
        public partial class AxResultRCAllCalcCrackWidth : AxResultValue
        {
            public override string Key
            { get { return "AllCracking_CalcReinf"; } }

            /// <summary>
            /// Holds the combination names for calculated reinforcement in record order; child i
            /// takes entry i.
            /// </summary>
            public List<string> combinationList = new List<string>();
            public IAxisVMSurfaces axSurfaces = null;
            public IAxisVMLines axLines = null;

            public AxResultRCAllCalcCrackWidth()
            {
                resultInterface.t = GHAxResultInterface.rtCalcCrackWidth;
                itemType.t = GHAxItemType.itSurface;
                axAPIResultEnumType = typeof(GHAxCrackWidth);
            }

            public override AxResultValue CreateNewInstance(int itemID, AxResultCase axResultCase, int resultComponentEnumID)
            {
                Enum converted;
                if (resultComponentEnumID < 0)
                    converted = null;
                else
                    converted = (GHAxCrackWidth)resultComponentEnumID;
                return new AxResultRCAllCalcCrackWidth() { itemID = itemID, axResultCase = axResultCase, axResultComponent = converted };
            }

            /// <summary>
            /// Follows the same flow as the actual-reinforcement crack width container, but reads
            /// through the CalcCrackWidth interface. A null interface is likewise reported against
            /// module RC1.
            /// </summary>
            public override void StoreResults(IAxisVMModel axModel)
            {
                axLines = axModel.Lines;
                axSurfaces = axModel.Surfaces;
                IAxisVMResults axResult = axModel.Results;
                IAxisVMCalcCrackWidth axCrackWidth = axResult.CalcCrackWidth;
                if (axCrackWidth == null)
                {
                    AddError(null, "Cracking (Calc. Reinf.)", "AXISVM module RC1 seems to be unavailable. Double-check the AXISVM license settings.");
                    return;
                }

                ENUM_ResultType resultType = axResultCase.GetResultCaseType();
                if (resultType == null)
                {
                    AddError(null, "Cracking (Calc. Reinf.)", "Type of the result case could not be identified.");
                    return;
                }

                EAnalysisType analysisType = axResultCase.GetAnalysisType().t;
                int lcID = axResultCase.lcOrEnvID,
                    levelOrTimeStep = (axResultCase.levelShapeOrTime <= 0 ? 1 : axResultCase.levelShapeOrTime),
                    axItemCount = axSurfaces.Count;
                // Sized to the surface count and passed by ref, with one record and one
                // combination name per surface.
                Array array = new Int32[axItemCount], resCombination = new String[axItemCount];
                // The envelope and critical calls pass geComputedProperty, not axResultComponent.
                ECrackWidth actReinfType = ECrackWidth.geComputedProperty;

                int error;
                switch (resultType.t)
                {
                    case EResultType.rtLoadCase:
                        error = axCrackWidth.GetAllCrackWidthsByLoadCaseId(
                            lcID, levelOrTimeStep, analysisType, ref array, ref resCombination
                        );
                        if (error <= 0) AddError(Converter.GetErrorEnumMember<ECrackWidthsError>(error), "Cracking (Calc. Reinf.)", "Get all cracking values (for calculated reinforcement) by load case ID has failed.");
                        if (error <= 0) return;
                        break;
                    case EResultType.rtLoadCombination:
                        error = axCrackWidth.GetAllCrackWidthsByLoadCombinationId(
                            lcID, levelOrTimeStep, analysisType, ref array, ref resCombination
                        );
                        if (error <= 0) AddError(Converter.GetErrorEnumMember<ECrackWidthsError>(error), "Cracking (Calc. Reinf.)", "Get all cracking values (for calculated reinforcement) by load combination ID has failed.");
                        if (error <= 0) return;
                        break;
                    case EResultType.rtEnvelope:
                        // EnvelopeUID is set on the interface first, because the envelope call
                        // takes no envelope ID.
                        axCrackWidth.EnvelopeUID = axResultCase.lcOrEnvUID;
                        error = axCrackWidth.GetAllEnvelopeCrackWidths(
                            analysisType,
                            actReinfType,
                            ref array,
                            ref resCombination
                        );
                        if (error <= 0) AddError(Converter.GetErrorEnumMember<ECrackWidthsError>(error), "Cracking (Calc. Reinf.)", "Get all envelope cracking values (for calculated reinforcement) has failed.");
                        if (error <= 0) return;
                        break;
                    case EResultType.rtCritical:
                        error = axCrackWidth.GetAllCriticalCrackWidths(
                            axResultCase.combType.t,
                            analysisType,
                            actReinfType,
                            ref array,
                            ref resCombination
                        );
                        if (error <= 0) AddError(Converter.GetErrorEnumMember<ECrackWidthsError>(error), "Cracking (Calc. Reinf.)", "Get all cracking values (for calculated reinforcement) for critical combination has failed.");
                        if (error <= 0) return;
                        break;
                }

                if (array == null) return;
                // Names are appended, so child i matches name i only if the list was empty
                // beforehand.
                if (resCombination != null)
                {
                    foreach (String str in resCombination)
                        combinationList.Add(str);
                }
                FillDictWithResults(array);
            }

            public override bool FillDictWithResults(object recordArray)
            {
                // mapping
                Array recArray = recordArray as Array;
                if (recArray == null)
                    return false;

                EResultType type = axResultCase.GetResultCaseType().t;
                // The component is handed on only for critical and envelope cases; for the other
                // case types the children get -1.
                int resultComponentEnumID =
                    ((type == EResultType.rtCritical || type == EResultType.rtEnvelope) && axResultComponent != null)
                    ? Convert.ToInt32((GHAxCrackWidth)axResultComponent) : -1;
                int i = 0;

                foreach (RCrackWidths resultItem in recArray)
                {
                    // Children come from the prototype registered under "Cracking_CalcReinf" and
                    // are numbered from 1 in record order.
                    AxResultRCCalcCrackWidth sectIt = (ResultHandler.GetByKey("Cracking_CalcReinf").CreateNewInstance(
                        i + 1,
                        axResultCase,
                        resultComponentEnumID
                    )) as AxResultRCCalcCrackWidth;
                    sectIt.axSurfaces = axSurfaces;
                    sectIt.axLines = axLines;
                    // Pairs record i with combination name i, so the name list must be at least as
                    // long as the record array.
                    sectIt.combination = combinationList[i];
                    sectIt.FillDictWithResults(resultItem);
                    axResultList.Add(sectIt);
                    ++i;
                }
                return true;
            }

            /// <summary>
            /// Section positions do not apply here; the array is ignored and true is returned.
            /// </summary>
            public override bool FillSectionPosXList(Array posXArray)
            { return true; }

            public override List<string> GetColumnHeaders(ENUM_ItemType itemType)
            {
                // Headers come from the first child, and an empty container gives an empty list.
                if (axResultList.Count == 0)
                    return new List<string>();
                else
                    return axResultList[0].GetColumnHeaders(itemType);
            }

            /// <summary>
            /// Reads the first child directly, so at least one child must exist.
            /// </summary>
            public override List<string> GetParameterDescriptions(List<string> colHeaders) { return axResultList[0].GetParameterDescriptions(colHeaders); }
        }
        #endregion
    }
}
