using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;


using AxisVM;
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;

namespace GrassHopperToAxisVM
{
    public partial class Structs
    {
        #region Spring Shell Force

        /// <summary>
        /// Result of spring supports in Grasshopper structure.
        /// </summary>
        public partial class AxResultForceSpring : AxResultValue
        {
            // api: axResultCase - combination

            /// <summary>
            /// Stores structural force result of the single specified line restraint in the API object. All results of the
            /// same case will be stored in the same AxResultCase object.
            /// </summary>
            /// <param name="axModel">The AxisVM API model object</param>
            /// <example>
            /// <code>
            /// string key = goo_springs.Value.Key;
            /// goo_springs.Value.StoreResults(axModels);
            /// </code>
            /// </example>
            public override void StoreResults(IAxisVMModel axModel)
            {
                // The API line collection is kept on the object so that FillDictWithResults and
                // Clone can reuse it; itemID indexes the spring's line directly.
                axLines = axModel.Lines;
                axLine = axLines[itemID];

                //Results and force results
                IAxisVMResults axResults = axModel.Results;
                IAxisVMForces axForces = axResults.Forces;

                //Query the load case/load combination/envelope
                ENUM_ResultType axResultCaseType = axResultCase.GetResultCaseType();
                // Without a known result case type none of the query branches below applies, so
                // the method stops before any API call and nothing is added to the result list.
                if (axResultCaseType is null)
                {
                    AddError(null, "Spring Force", "Type of the result case could not be identified.", "");
                    return;
                }

                //Analysis type
                EAnalysisType analysisType = axResultCase.GetAnalysisType().t;

                //LoadCase/LoadCombination/Envelope ID
                int lcOrEnvID = axResultCase.lcOrEnvID;

                //ShapeOrStageOrTime
                int shapeOrStageOrTime = (axResultCase.levelShapeOrTime > 0) ? axResultCase.levelShapeOrTime : 1;

                //Results
                RSpringForceValues axRSFValues = new RSpringForceValues();

                // Only the envelope and critical branches need a single force component; load case
                // and combination queries return all six components at once.
                ESpringForce spForce;
                switch (axResultCaseType.t)
                {
                    //LoadCase
                    case EResultType.rtLoadCase:
                        // A return value of zero or less is treated as failure and mapped to an
                        // EForcesError member for the message; execution still continues and
                        // stores whatever the record holds.
                        int lcResult = axForces.GetSpringForceByLoadCaseId(itemID, lcOrEnvID, shapeOrStageOrTime, analysisType, ref axRSFValues, ref combination);
                        if (lcResult <= 0) AddError(Converter.GetErrorEnumMember<EForcesError>(lcResult), "Spring Force", $"Spring #{itemID}: get forces by load case ID has failed.");
                        break;

                    //LoadCombination
                    case EResultType.rtLoadCombination:
                        int lcombResult = axForces.GetSpringForceByLoadCombinationId(itemID, lcOrEnvID, shapeOrStageOrTime, analysisType, ref axRSFValues, ref combination);
                        if (lcombResult <= 0) AddError(Converter.GetErrorEnumMember<EForcesError>(lcombResult), "Spring Force", $"Spring #{itemID}: get forces by load combination ID has failed.");
                        break;

                    //Envelope
                    case EResultType.rtEnvelope:
                        // An envelope or critical query needs a component to rank by; with no
                        // component the method returns before storing anything, so axResultList
                        // stays empty.
                        if (axResultComponent is null) return;
                        spForce = (ESpringForce)axResultComponent; // type casting
                        // The envelope is chosen by setting EnvelopeUID on the shared forces
                        // object before the query, so this assignment must come first.
                        axForces.EnvelopeUID = axResultCase.lcOrEnvUID;

                        int envResult = axForces.GetEnvelopeSpringForce(itemID, axResultCase.minMaxType.t, analysisType, spForce, ref axRSFValues, ref combination);
                        if (envResult <= 0) AddError(Converter.GetErrorEnumMember<EForcesError>(envResult), "Spring Force", $"Spring #{itemID}: get envelope forces has failed.");
                        break;

                    //Critical combintion
                    case EResultType.rtCritical:
                        if (axResultComponent is null) return;
                        spForce = (ESpringForce)axResultComponent; // type casting

                        // Critical combinations are chosen by min/max type and combination type,
                        // so there is no EnvelopeUID to set here, unlike the envelope branch.
                        int criticalResult = axForces.GetCriticalSpringForce(itemID, axResultCase.minMaxType.t, axResultCase.combType.t, analysisType, spForce, ref axRSFValues, ref combination);
                        if (criticalResult <= 0) AddError(Converter.GetErrorEnumMember<EForcesError>(criticalResult), "Spring Force", $"Spring #{itemID}: get forces for critical combination has failed.");
                        break;
                }

                // storing the results in the dictionary
                FillDictWithResults(axRSFValues);
            }

            /// <summary>
            /// Stores the results in the result dictionary using the enum type as key. First result value of the AxResultValue list content.
            /// </summary>
            /// <param name="record">The raw record from AxisVM API: a struct</param>
            /// <example>
            /// <code>
            /// string key = goo_springs.Value.Key;
            /// goo_springs.Value.StoreResults(axModels);
            /// 
            /// //Storing the spring ID
            /// springID = System.Convert.ToInt32(axLine.Name);
            /// 
            /// //fill the result list of values
            /// goo_springs.Value.FillDictWithResults(axSF);
            /// </code>
            /// </example>
            public override bool FillDictWithResults(object record)
            {
                // Pattern match guards against a wrong record type; on mismatch nothing is added
                // and the caller gets false.
                if (!(record is RSpringForceValues rspForces)) return false;

                //Storing the spring ID
                if (!(axLine is null)) springID = Convert.ToInt32(axLine.Name);

                // Each call adds one AxResultLocal, so calling this twice gives two entries; the
                // single-record readers below only use index 0.
                AxResultLocal springForcesLocal = new AxResultLocal(this);

                //fill the result list of values
                springForcesLocal.resultValues.Add(ESpringForce.SF_LOCAL_X, rspForces.Rx);
                springForcesLocal.resultValues.Add(ESpringForce.SF_LOCAL_Y, rspForces.Ry);
                springForcesLocal.resultValues.Add(ESpringForce.SF_LOCAL_Z, rspForces.Rz);
                springForcesLocal.resultValues.Add(ESpringForce.SF_LOCAL_X_ROT, rspForces.Rxx);
                springForcesLocal.resultValues.Add(ESpringForce.SF_LOCAL_Y_ROT, rspForces.Ryy);
                springForcesLocal.resultValues.Add(ESpringForce.SF_LOCAL_Z_ROT, rspForces.Rzz);

                // The combination name returned by the API query is copied onto the local result
                // so that it travels with the values.
                springForcesLocal.combination = combination;
                axResultList.Add(springForcesLocal);
                return true;
            }

            /// <summary>
            /// Gets the result value of the query parameters as returned by the parametrized constructor: itemID, axResultCase, axResultEnumID.
            /// If the outer object does not define the result component (axResultComponent) within all results for the Grasshopper path, then
            /// the resultComponent argument will be used.
            /// </summary>
            /// <param name="path">The Grasshopper path for the percific result component value. It is more specific than the current object definition in this meaning.</param>
            /// <param name="resultComponent">Optional ESpringForce enum type, is the component is not explitely defined in the outer object definition.</param>
            /// <returns>Double precission result component value for the specific spring line ID and result case.</returns>
            /// <example>
            /// <code>
            /// double doubleVal = goo_springs.Value.GetResultComponentValue(path, ESpringForce.SF_LOCAL_X);
            /// </code>
            /// </example>
            public override double GetResultComponentValue(GH_Path path, Enum resultComponent = null)
            {
                //Resolve result component
                Enum rc = (axResultComponent is null) ? resultComponent : axResultComponent;
                // Spring results always hold one record, so the path is ignored and index 0 is
                // read; this throws if StoreResults stored nothing.
                double val = axResultList[0].GetResultComponentValue(new GH_Path(), rc);
                return val;
            }

            /// <summary>
            /// Gets the extreme result AxResultValue object for the specified query parameters as returned by the parametrized constructor: itemID, axResultCase, axResultComponent.
            /// </summary>
            /// <param name="path">The Grasshopper path for the percific result component value. It is more specific than the current object definition in this meaning.</param>
            /// <returns>Cloned AxResultValue object with one single AxResultLocal item in the list with the extreme result value for the specific specified restraint ID and result case.
            /// The flag "isExtremeValue" is set to <c>true</c>.
            /// </returns>
            /// <example>
            /// <code>
            /// double extremeDouble = goo_springs.Value.GetExtremeResultValue(path).GetResultComponentValue(path, axResultComponent);
            /// </code>
            /// </example>
            public override AxResultValue GetExtremeResultValue(GH_Path path)
            {
                // The clone keeps the case and component but its list is emptied so that it holds
                // only the extreme local value added below.
                AxResultValue axValue = Clone();
                axValue.isExtremeValue = true;
                axValue.axResultList.Clear();

                AxResultValue axLocalClone = axResultList[0].GetExtremeResultValue(new GH_Path());

                axValue.axResultList.Add(axLocalClone);
                return axValue;
            }

            /// <summary>
            /// Fills the local extemeCombination variable of the AxResultLocal object with the name of the respective combination comming from the API.
            /// If the API do not give back the combination name, then the name of the result case is that goes to this variable.
            /// </summary>
            /// <param name="axModel">The axis vm model object.</param>
            /// <param name="path">The Grasshopper data path object to select the specific item or element (AxResultValue objects) of the entire structure.</param>
            public override void StoreCombinationString(IAxisVMModel axModel, GH_Path path)
            {
                // The cast gives null if the first entry is not an AxResultLocal, and the final
                // call would then fail.
                AxResultLocal axValue = axResultList[0] as AxResultLocal;

                // The API is queried again only when StoreResults left no combination name, for
                // example after an envelope or critical query that returned none.
                if (combination is null)
                {
                    //Results and force results
                    IAxisVMResults axResults = axModel.Results;
                    IAxisVMForces axForces = axResults.Forces;

                    //Query the load case/load combination/envelope
                    ENUM_ResultType axResultCaseType = axResultCase.GetResultCaseType();
                    if (axResultCaseType is null)
                    {
                        AddError(null, "Spring Force", "Type of the result case could not be identified.", "");
                        return;
                    }

                    //Analysis type
                    EAnalysisType analysisType = axResultCase.GetAnalysisType().t;

                    //LoadCase/LoadCombination/Envelope ID
                    int lcOrEnvID = axResultCase.lcOrEnvID;

                    //ShapeOrStageOrTime
                    int shapeOrStageOrTime = (axResultCase.levelShapeOrTime > 0) ? axResultCase.levelShapeOrTime : 1;

                    //Results
                    RSpringForceValues axRSFValues = new RSpringForceValues();

                    ESpringForce spForce;

                    switch (axResultCaseType.t)
                    {
                        //LoadCase
                        case EResultType.rtLoadCase:
                            // For a plain load case or combination the case's own name stands in
                            // for the extreme combination, since there is nothing to choose
                            // between.
                            axValue.extremeCombination = String.Copy(axResultCase.loadCaseName);
                            break;
                        //LoadCombination
                        case EResultType.rtLoadCombination:
                            axValue.extremeCombination = String.Copy(axResultCase.loadCombName);
                            break;

                        //Envelope
                        case EResultType.rtEnvelope:
                            if (axResultComponent is null) return;
                            spForce = (ESpringForce)axResultComponent; // type casting
                            axForces.EnvelopeUID = axResultCase.lcOrEnvUID;

                            int envResult = axForces.GetEnvelopeSpringForce(itemID, axResultCase.minMaxType.t, analysisType, spForce, ref axRSFValues, ref combination);
                            if (envResult <= 0) AddError(Converter.GetErrorEnumMember<EForcesError>(envResult), "Spring Force", $"Spring #{itemID}: get envelope forces has failed.");
                            break;

                        //Critical combintion
                        case EResultType.rtCritical:
                            if (axResultComponent is null) return;
                            spForce = (ESpringForce)axResultComponent; // type casting

                            int criticalResult = axForces.GetCriticalSpringForce(itemID, axResultCase.minMaxType.t, axResultCase.combType.t, analysisType, spForce, ref axRSFValues, ref combination);
                            if (criticalResult <= 0) AddError(Converter.GetErrorEnumMember<EForcesError>(criticalResult), "Spring Force", $"Spring #{itemID}: get forces for critical combination has failed.");
                            break;
                    }

                    //Storing the extreme combination string in the appropriate variable
                    if (!(combination is null) && combination != "") axValue.combination = combination;
                }
                // Delegates to the local result so it can finish its own combination handling with
                // the same model and path.
                axValue.StoreCombinationString(axModel, path);
            }

            /// <summary>
            /// Returns the column headers of the full spring result only. (This size cannot be changed in the calculation.) The rest of the elements are provided by the base result class.
            /// The description of the first axis (sectionPosX) is overwritten by the number of sections. In this case of the shell line force this equals to 2.
            /// </summary>
            /// <param name="itemType">The item type of the output from the Structs.ENUM_ItemType list.</param>
            /// <returns>List of strings. The length of the list is 10 by thsi one.</returns>
            /// <example>
            /// <code>
            /// List"string" copyColumnHeaders = goo.Value.GetColumnHeaders(itemType);
            /// </code>
            /// </example>
            public override List<string> GetColumnHeaders(ENUM_ItemType itemType)
            {
                // With no stored results an empty header list is returned rather than a partial
                // one.
                if (axResultList.Count == 0) return new List<string>();

                // These three spring-specific headers come before the local result headers,
                // matching the order ConvertToGHStructure writes the case string, spring ID and
                // item ID.
                List<string> springForceHeaders = new List<string> { "ResultCase", "SpringID", "LineID" };
                springForceHeaders.AddRange(axResultList[0].GetColumnHeaders(itemType));

                return springForceHeaders;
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
            /// GH_Structure<IGH_Goo> springForceDataTree = goo.Value.ConvertToGHStructure();
            /// GH_Structure<IGH_Goo> updatedStructure = goo.Value.ConvertToGHStructure(itemType, springForceDataTree, path);
            /// </code>
            /// </example>
            public override GH_Structure<IGH_Goo> ConvertToGHStructure(ENUM_ItemType itemType, GH_Structure<IGH_Goo> ghs, GH_Path path, bool param = false)
            {
                // An empty result returns a new, empty structure instead of the ghs passed in, so
                // callers must not rely on getting their own tree back.
                if (axResultList.Count == 0) return new GH_Structure<IGH_Goo>();

                // The result case string sits one level above the item path, so sibling items
                // share it and it is written only once.
                GH_Path axResultCaseGhsPath = path.CullElement();

                // Add only one data item of the result case string for the entire result structure
                if (!ghs.PathExists(axResultCaseGhsPath) || ghs.get_Branch(axResultCaseGhsPath).Count == 0)
                    ghs.Append(new GH_String(axResultCase.ToString()), axResultCaseGhsPath);

                //Adding the spring ID to this new structure. First result value is the one resulting from the parametrized constructor. 
                GH_Path springIdPath = new GH_Path(path);
                // springID is the number parsed from the line name, while itemID below is the API
                // index; both are output.
                ghs.Append(new GH_Number(springID), springIdPath);

                //Adding this spring restraint itself and all its results step by step -> 
                GH_Path idPath = springIdPath.AppendElement(0);
                // The local results are appended under springID/itemID nesting, two levels below
                // the parent path.
                ghs.Append(new GH_Number(itemID), idPath);

                for (int i = 0; i < axResultList.Count; i++)
                {
                    axResultList[i].ConvertToGHStructure(itemType, ghs, idPath);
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
                // A null component is passed as -1, so a clone of a component-less result also
                // stays without a component.
                int axEnum;
                if (axResultComponent is null) axEnum = -1;
                else axEnum = (int)((ESpringForce)axResultComponent);
                AxResultForceSpring newForce = CreateNewInstance(itemID, axResultCase.Clone(), axEnum) as AxResultForceSpring;
                newForce.isExtremeValue = isExtremeValue;
                newForce.axLines = axLines;
                newForce.axLine = axLine;
                newForce.springID = springID;
                // API collections are shared by reference, while the combination string and result
                // list are copied.
                newForce.combination = (combination is null) ? null : String.Copy(combination);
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
                // Prints the parsed spring number followed by the API index in brackets.
                sb.Append($"{itemType} #{springID} (API: {itemID}), {resultInterface} \n");
                foreach (AxResultLocal axRGB in axResultList)
                    sb.Append(axRGB.ToString()).Append("\n");
                return sb.ToString();
            }
        }

        #endregion
    }
}
