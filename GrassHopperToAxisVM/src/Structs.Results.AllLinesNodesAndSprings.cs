using System;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using AxisVM;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Grasshopper.Kernel.Data;

namespace GrassHopperToAxisVM
{
    public partial class Structs{
        /// <summary>
        /// Set of results on springs of a finite element model. Prepared to get <see cref="AxResultForceSpring"/>.
        /// </summary>
        public partial class AxResultForceAllSprings : AxResultValue{
            /// <summary>
            /// Method calls the result interface's API methods to get internal force results of springs by result case.
            /// Gets results of finite elements of type spring. Adds result error observations to the AxResultBase fields. The method fetches spring force result data.
            /// </summary>
            /// <param name="axModel">The IAxisVMModel type input is the Axis input object.</param>
            public override void StoreResults(IAxisVMModel axModel){
                try{
                    this.axLines = axModel.Lines;
                    IAxisVMResults axResults = axModel.Results;
                    IAxisVMForces axForces = axResults.Forces;

                    ENUM_ResultType resType = axResultCase.GetResultCaseType();
                    if (resType is null){
                        this.AddError(null, "Spring Force", "Type of the result case could not be identified.", "");
                        return;
                    }
                    //Generic settings for all result type
                    EAnalysisType analysisType = this.axResultCase.GetAnalysisType().t;
                    int lcEnvIDNumeric = this.axResultCase.lcOrEnvID;
                    // A level, shape or time index of zero or less is sent to the API as 1.
                    int levelShapeOrTimeNumeric = this.axResultCase.levelShapeOrTime > 0 ? this.axResultCase.levelShapeOrTime : 1;
                    //Getting sizes of the whole dataset
                    this.springCount = axLines.GetFiniteElementCount(ELineType.LT_SPRING);
                    //Initialising wrapping arrays
                    Array spArr = new RSpringForceValues[this.springCount];
                    Array lineIDArr = new int[this.springCount];
                    switch (resType.t){
                        case EResultType.rtLoadCase:
                            int resCase = axForces.GetAllSpringForcesByLoadCaseId(lcEnvIDNumeric, levelShapeOrTimeNumeric, analysisType, ref spArr, ref lineIDArr);
                            if (resCase <= 0){
                                this.AddError(Converter.GetErrorEnumMember<EForcesError>(resCase), "Spring Force", "Get all spring forces by load case ID has failed.", "");
                            }
                            if (resCase <= 0) return;
                            break;
                        case EResultType.rtLoadCombination:
                            int lc = axForces.GetAllSpringForcesByLoadCombinationId(lcEnvIDNumeric, levelShapeOrTimeNumeric, analysisType, ref spArr, ref lineIDArr);
                            if (lc <= 0){
                                this.AddError(Converter.GetErrorEnumMember<EForcesError>(lc), "Spring Force", "Get all spring forces by load combination ID has failed.", "");
                            }
                            if (lc <= 0) return;
                            break;
                        case EResultType.rtEnvelope:
                            // Envelope and critical results need one force component. Without one,
                            // the method returns with no error recorded and leaves the result list
                            // empty.
                            if (this.axResultComponent is null)
                                return;
                            ESpringForce forceComp = (ESpringForce)this.axResultComponent;
                            // The envelope is chosen by UID through a property on the shared
                            // forces interface before the call. Setting it after the call would
                            // have no effect on that call.
                            axForces.EnvelopeUID = this.axResultCase.lcOrEnvUID;
                            int rc = axForces.GetAllEnvelopeSpringForces(this.axResultCase.minMaxType.t, analysisType, forceComp, ref spArr, ref lineIDArr);
                            if (rc <= 0){
                                this.AddError(Converter.GetErrorEnumMember<EForcesError>(rc), "Spring Force", "Get all envelope spring forces has failed.", "");
                            }
                            if (rc <= 0) return;
                            break;
                        case EResultType.rtCritical:
                            if (this.axResultComponent is null)
                                return;
                            forceComp = (ESpringForce)this.axResultComponent;
                            int cp = axForces.GetAllCriticalSpringForces(this.axResultCase.minMaxType.t, this.axResultCase.combType.t, analysisType, forceComp, ref spArr, ref lineIDArr);
                            if(cp <= 0){
                                this.AddError(Converter.GetErrorEnumMember<EForcesError>(cp), "Spring Force", "Get all spring forces for critical combination has failed.", "");
                            }
                            if (cp <= 0) return;
                            break;
                    }
                    // The API may replace the array passed by reference. When it is null nothing
                    // is stored. A failing return code is recorded as an error and returns above,
                    // so the pre-sized array is not processed.
                    if(spArr is null){
                        return;
                    }
                    //Stores the force results of spring objects in the axResultList
                    SpringIDLineIDConversion();
                    this.axResultList.Clear();
                    this.FillDictWithResults(spArr);
                }
                catch(Exception exc){
                    this.AddError(null, "Spring Force", "Could not get results.", exc.ToString());
                }
            }

            /// <summary>
            /// Builds the spring-ordinal to line-ID map: the n-th line of type LT_SpringLine,
            /// counted in line-ID order from 1, gets spring ID n. The result arrays are indexed by
            /// this ordinal, so the order of the loop has to match the order the API uses for the
            /// spring records.
            /// </summary>
            private void SpringIDLineIDConversion(){
                this.springIDToLineIDDict.Clear();
                int nLineCount = this.axLines.Count;
                int iSpringID = 1;
                for(int nLineID = 1; nLineID <= nLineCount; ++nLineID){
                    if(((IAxisVMLine)this.axLines[nLineID]).LineType == ELineType.LT_SPRING){
                        this.springIDToLineIDDict.Add(iSpringID, nLineID);
                        ++iSpringID;
                    }
                    // Stops once springCount springs are mapped, so the lines after the last
                    // spring are never read. If springCount is zero, the first line already ends
                    // the loop after it is checked.
                    if(iSpringID > this.springCount)
                        break;
                }
            }

            /// <summary>
            /// Method fills the dictionary that contains the API ESpringForce enum parameters and the determined
            /// result values. Method stores the results in the axResultList and updates the dictionary.
            /// </summary>
            /// <param name="recordArray">Contains result objects of type "RSpringForceValues". 
            /// The parameter is an "object" to meet override criteria. Cast back "object" to "RSpringForceValues"</param>
            public override bool FillDictWithResults(object recordArray){
                if (!(recordArray is Array springsForces))
                    return false;

                EResultType resType = axResultCase.GetResultCaseType().t;
                // Only envelope and critical results carry a single force component. For load
                // cases and combinations -1 is passed, and CreateNewInstance turns a negative
                // value into "no component".
                int iResultComp = (resType == EResultType.rtEnvelope || resType == EResultType.rtCritical)
                                    && this.axResultComponent != null ? (int)(ESpringForce)this.axResultComponent : -1;
                int idxObject = 1;
                foreach (RSpringForceValues springForce in springsForces){
                    // The spring ordinal starts at 1 to match the keys made by
                    // SpringIDLineIDConversion. If the API returns more records than springs were
                    // mapped, this lookup throws, and StoreResults catches it as a general
                    // failure.
                    int lineID = this.springIDToLineIDDict[idxObject];
                    
                    //Initialising objects handing over same object metadata
                    AxResultForceSpring springRes = (AxResultForceSpring)ResultHandler.GetByKey("SpringForce").CreateNewInstance(lineID, axResultCase, iResultComp);
                    springRes.springID = idxObject;
                    
                    //STORING RESULTS IN DICTIONARY DATA FIELD
                    springRes.FillDictWithResults(springForce);

                    //STORING RESULTS IN THE RESULTS LIST FIELD
                    this.axResultList.Add(springRes);
                    ++idxObject;
                }
                return true;
            }

            /// <summary>
            /// Headers are taken from the first child. This assumes every child of the same type
            /// shares the same columns.
            /// </summary>
            public override List<string> GetColumnHeaders(ENUM_ItemType itemType){
                if (this.axResultList.Count == 0)
                    return new List<string>();
                else
                    return this.axResultList[0].GetColumnHeaders(itemType);
            }

            /// <summary>
            /// Each child result gets its own branch, made by appending its list index to the given
            /// path. An empty list returns a new empty structure instead of the passed-in ghs.
            /// </summary>
            public override GH_Structure<IGH_Goo> ConvertToGHStructure(ENUM_ItemType itemType, GH_Structure<IGH_Goo> ghs, GH_Path path, bool param = false){
                if(this.axResultList.Count == 0){
                    return new GH_Structure<IGH_Goo>();
                }
                for(int i = 0; i < this.axResultList.Count; ++i){
                    GH_Path pathi = path.AppendElement(i);
                    this.axResultList[i].ConvertToGHStructure(itemType, ghs, pathi, false);
                }
                return ghs;
            }
            public override AxResultValue Clone(){
                // A missing component is passed as -1, the "no component" marker, so the clone
                // has no component when the source had none.
                int resComp = (this.axResultComponent is null)? -1 : (int)((ESpringForce)this.axResultComponent);
                AxResultForceAllSprings resClone = this.CreateNewInstance(this.itemID, this.axResultCase.Clone(), resComp) as AxResultForceAllSprings;

                resClone.isExtremeValue = this.isExtremeValue;
                resClone.axLines = this.axLines;
                resClone.springCount = this.springCount;
                // The ID map is copied entry by entry so that the clone and the source do not
                // share one dictionary. Its values are ints, so the copy is independent.
                Dictionary<int, int> springIDToLineIDDictClone = new Dictionary<int, int>();
                foreach(KeyValuePair<int, int> pair in this.springIDToLineIDDict){
                    springIDToLineIDDictClone.Add(pair.Key, pair.Value);
                }
                resClone.springIDToLineIDDict = springIDToLineIDDictClone;
                resClone.axResultList.AddRange(this.axResultList.ConvertAll(x => x.Clone()));
                return resClone;
            }

            public override string ToString(){
                StringBuilder sb = new StringBuilder();
                sb.Append(string.Format("{0} {1} (all) \n\n", this.itemType, this.resultInterface));
                foreach (AxResultForceSpring line in this.axResultList)
                    sb.Append(line.ToString()).Append("\n");
                return sb.ToString();
            }
        }//end of AxResultForceAllSprings class

        /// <summary>
        /// Represents "RLineForceValues" type object. Creates the result structure that belongs to the
        /// Results - Forces - Line interface element. Children of the class give an option to access all
        /// or just a specified line result record. 
        /// </summary>
        public class AxResultForceAllLines : AxResultValue{
            /// <summary>
            /// The metadata key associated with the <see cref="AxResultForceAllLines"/> object, is "AllLineForce".
            /// </summary>
            public override string Key => "AllLineForce";
            private List<int> lineSectionCountList = new List<int>();
            private List<int> validLineIDs = new List<int>();
            private List<int> nonNullSectionCounts = new List<int>();
            public IAxisVMLines axLines = null;
            /// <summary>
            /// Constructor of AxResultForceAllLines. The constructor defines the result interface and API element type enumerator values.
            /// </summary>
            public AxResultForceAllLines(){
                this.resultInterface.t = GHAxResultInterface.rtForce;
                this.itemType.t = GHAxItemType.itLine;

                axAPIResultEnumType = typeof(ELineForce);
            }
            /// <summary>
            /// Abstract method is implemented by derived classes for generall use. The method creates a replicate
            /// of the own obj with an appropriate axResultType.
            /// </summary>
            /// <param name="itemID">The ID number of the element.</param>
            /// <param name="axResultCase">An initialised <see cref="AxResultCase"/> metadata object.</param>
            /// <param name="resultComponentEnumID">An enumerator value of API enums. Negative values mean no result component.</param>
            /// <returns></returns>
            public override AxResultValue CreateNewInstance(int itemID, AxResultCase axResultCase, int resultComponentEnumID){
                Enum iResultComp;
                if (resultComponentEnumID < 0)
                    iResultComp = null;
                else
                    iResultComp = (ELineForce)resultComponentEnumID;
                return new AxResultForceAllLines{
                    itemID = itemID,
                    axResultCase = axResultCase,
                    axResultComponent = iResultComp
                };
            }

            /// <summary>
            /// Method calls the result interface's API methods to get internal force results of lines by result case.
            /// Processing settings are represented with element enums that can be found in axapitypes.cs of axnet.
            /// The input parameters of the methods are converted to the natural number representation of the enum.
            /// Method returns the number of sections of each line together with the force and position results.
            /// Lines without sections are skipped, results are stored individually per line with consideration
            /// of the section counts.
            /// </summary>
            /// <param name="axModel">The IAxisVMModel type input is the Axis input object.</param>
            public override void StoreResults(IAxisVMModel axModel){
                try{
                    this.axLines = axModel.Lines;
                    IAxisVMResults axResults = axModel.Results;
                    IAxisVMForces axForces = axResults.Forces;

                    ENUM_ResultType resType = this.axResultCase.GetResultCaseType();
                    if (resType is null){
                        this.AddError(null, "Line Force", "Type of the result case could not be identified.", "");
                        return;
                    }
                    //Generic settings for all result type
                    EAnalysisType analysisType = this.axResultCase.GetAnalysisType().t;
                    int lcEnvIDNumeric = this.axResultCase.lcOrEnvID;
                    int levelShapeOrTimeNumeric = this.axResultCase.levelShapeOrTime > 0 ? this.axResultCase.levelShapeOrTime : 1;

                    // Getting sizes of the whole dataset
                    int lineCount = this.axLines.Count;
                    //Initialising wrapping arrays
                    Array sectionCound = new int[lineCount];
                    // The force and position arrays start as null and are allocated by the API
                    // call. They stay null when a call fails without filling them, which the later
                    // null check catches.
                    Array forceArr1Dim = null;
                    Array posXArr1Dim = null;
                    switch (resType.t){
                        case EResultType.rtLoadCase:
                            int resCase = axForces.GetAllLineForcesByLoadCaseId(lcEnvIDNumeric, levelShapeOrTimeNumeric, analysisType, ref sectionCound, ref forceArr1Dim, ref posXArr1Dim);
                            if (resCase <= 0){
                                this.AddError(Converter.GetErrorEnumMember<EForcesError>(resCase), "Line Force", "Get all line forces by load case ID has failed.", "");
                            }
                            break;
                        case EResultType.rtLoadCombination:
                            int lc = axForces.GetAllLineForcesByLoadCombinationId(lcEnvIDNumeric, levelShapeOrTimeNumeric, analysisType, ref sectionCound, ref forceArr1Dim, ref posXArr1Dim);
                            if (lc <= 0){
                                this.AddError(Converter.GetErrorEnumMember<EForcesError>(lc), "Line Force", "Get all line forces by load combination ID has failed.", "");
                            }
                            break;
                        case EResultType.rtEnvelope:
                            if (this.axResultComponent is null)
                                return;
                            ELineForce forceComp = (ELineForce)this.axResultComponent;
                            axForces.EnvelopeUID = this.axResultCase.lcOrEnvUID;
                            int rc = axForces.GetAllEnvelopeLineForces(this.axResultCase.minMaxType.t, analysisType, forceComp, ref sectionCound, ref forceArr1Dim, ref posXArr1Dim);
                            if (rc <= 0){
                                this.AddError(Converter.GetErrorEnumMember<EForcesError>(rc), "Line Force", "Get all line envelope forces has failed.", "");
                            }
                            break;
                        case EResultType.rtCritical:
                            if (this.axResultComponent is null)
                                return;
                            forceComp = (ELineForce)this.axResultComponent;
                            int cp = axForces.GetAllCriticalLineForces(this.axResultCase.minMaxType.t, this.axResultCase.combType.t, analysisType, forceComp, ref sectionCound, ref forceArr1Dim, ref posXArr1Dim);
                            if(cp <= 0){
                                this.AddError(Converter.GetErrorEnumMember<EForcesError>(cp), "Line Force", "Get all line forces for critical combination has failed.", "");
                            }
                            break;
                    }
                    // Any one of the three arrays missing leaves the results empty, since the flat
                    // arrays cannot be split without the counts.
                    if (sectionCound is null || forceArr1Dim is null || posXArr1Dim is null)
                        return;
                    // The API returns a section count for every line, including zeros. Only lines
                    // with at least one section get a result object. Their 1-based line ID is i+1,
                    // so the position in the array is taken as line ID minus one.
                    this.lineSectionCountList.Clear();
                    this.validLineIDs.Clear();
                    this.nonNullSectionCounts.Clear();
                    this.axResultList.Clear();
                    foreach(int section in sectionCound)
                        this.lineSectionCountList.Add(section);
                    for(int i = 0; i < this.lineSectionCountList.Count; ++i){
                        int sections = this.lineSectionCountList[i];
                        if (sections > 0){
                            this.validLineIDs.Add(i+1);
                            this.nonNullSectionCounts.Add(sections);
                        }
                    }

                    //Stores the force results of line objects in the axResultList
                    this.FillDictWithResults(forceArr1Dim);
                    //Stores the posX axes results of lines in the axResultList
                    this.FillSectionPosXList(posXArr1Dim);
                }
                catch(Exception exc){
                    this.AddError(null, "Line Force", "Could not get results.", exc.ToString());
                }
            }

            /// <summary>
            /// Method fills the dictionary that contains the API ELineForce enum parameters and the determined
            /// result values. Method stores the results in the axResultList and updates the dictionary.
            /// </summary>
            /// <param name="recordArray">Contains result objects of type "RLineForceValues". 
            /// The parameter is an "object" to meet override criteria. Cast back "object" to "RLineForceValues"</param>
            public override bool FillDictWithResults(object recordArray){
                // Creates one child result per valid line, in the same order as
                // nonNullSectionCounts. The child list index (resIdx) must line up with the
                // section-count index for the split below to give each line its own records.
                this.FillLineResultList();
                int resIdx = 0;
                int sectionIdx = 0;
                List<RLineForceValues> LineForceValues = new List<RLineForceValues>();
                if (recordArray is Array lineForces){
                    foreach(RLineForceValues lineObj in lineForces){
                        // The flat force array holds every section of every line with sections,
                        // one line after another. nonNullSectionCounts says how many records
                        // belong to each line. Example: counts [3, 2] give records 0–2 to the
                        // first valid line and 3–4 to the second.
                        if (sectionIdx < this.nonNullSectionCounts[resIdx]){
                            LineForceValues.Add(lineObj);
                            ++sectionIdx;
                        }
                        // This check stays separate from the one above so that a line's batch is
                        // handed over as soon as its last section is read. Lines with zero
                        // sections were already dropped, so a count of 0 never stalls the split
                        // here.
                        if(sectionIdx == this.nonNullSectionCounts[resIdx]){
                            this.axResultList[resIdx].FillDictWithResults(LineForceValues.ToArray());
                            ++resIdx;
                            sectionIdx = 0;
                            LineForceValues.Clear();
                        }
                    }
                    return true;
                }
                else
                    return false;
            }
            private void FillLineResultList(){
                EResultType resType = this.axResultCase.GetResultCaseType().t;
                int iResultComp = (resType == EResultType.rtEnvelope || resType == EResultType.rtCritical)
                                    && this.axResultComponent != null ? (int)(ELineForce)this.axResultComponent : -1;
                for (int i = 0; i < this.validLineIDs.Count; ++i){
                    AxResultForceLine lineRes = (AxResultForceLine)ResultHandler.GetByKey("LineForce").CreateNewInstance(this.validLineIDs[i], axResultCase, iResultComp);
                    lineRes.axLines = this.axLines;
                    this.axResultList.Add(lineRes);
                }
            }
            /// <summary>
            /// Splits the flat position array exactly the way the force or displacement array was
            /// split. It relies on axResultList already holding one entry per valid line, in the
            /// same order.
            /// </summary>
            public override bool FillSectionPosXList(Array posXArray){
                int resIdx = 0;
                int sectionIdx = 0;
                List<double> PosXAxis = new List<double>();
                foreach(double posX in posXArray){
                    if(sectionIdx < this.nonNullSectionCounts[resIdx]){
                        PosXAxis.Add(posX);
                        ++sectionIdx;
                    }
                    if(sectionIdx == this.nonNullSectionCounts[resIdx]){
                        AxResultForceLine ax = this.axResultList[resIdx] as AxResultForceLine;
                        ax.FillSectionPosXList(PosXAxis.ToArray());
                        ++resIdx;
                        sectionIdx = 0;
                        PosXAxis.Clear();
                    }
                }
                return true;
            }

            public override List<string> GetColumnHeaders(ENUM_ItemType itemType){
                if (this.axResultList.Count == 0)
                    return new List<string>();
                else
                    return this.axResultList[0].GetColumnHeaders(itemType);
            }

            public override GH_Structure<IGH_Goo> ConvertToGHStructure(ENUM_ItemType itemType, GH_Structure<IGH_Goo> ghs, GH_Path path, bool param = false){
                if(this.axResultList.Count == 0){
                    return new GH_Structure<IGH_Goo>();
                }
                for(int i = 0; i < this.axResultList.Count; ++i){
                    GH_Path pathi = path.AppendElement(i);
                    this.axResultList[i].ConvertToGHStructure(itemType, ghs, pathi, false);
                }
                return ghs;
            }
            public override AxResultValue Clone(){
                // As with springs, a null component is passed as the negative "none" marker, so
                // the clone has no component either.
                int resComp = (this.axResultComponent is null)? -1 : (int)((ELineForce)this.axResultComponent);
                AxResultForceAllLines resClone = this.CreateNewInstance(this.itemID, this.axResultCase.Clone(), resComp) as AxResultForceAllLines;

                resClone.isExtremeValue = this.isExtremeValue;
                resClone.axLines = this.axLines;
                // The ConvertAll(x => x) calls make independent copies of the int lists, so later
                // StoreResults calls on either object do not change the other.
                resClone.lineSectionCountList = this.lineSectionCountList.ConvertAll(x => x);
                resClone.validLineIDs = this.validLineIDs.ConvertAll(x => x);
                resClone.nonNullSectionCounts = this.nonNullSectionCounts.ConvertAll(x => x);
                resClone.axResultList.AddRange(this.axResultList.ConvertAll(x => x.Clone()));
                return resClone;
            }

            public override string ToString(){
                StringBuilder sb = new StringBuilder();
                sb.Append(string.Format("{0} {1} (all) \n\n", this.itemType, this.resultInterface));
                foreach (AxResultForceLine line in this.axResultList)
                    sb.Append(line.ToString()).Append("\n");
                return sb.ToString();
            }
        }//end of AxResultForceAllLines class

        
        /// <summary>
        /// Set of displacement results on nodes of a finite element model. Prepared to get all <see cref="AxResultDisplacementNode"/> objects.
        /// </summary>
        /// <seealso cref="AxResultDisplacementNode"/>
        public class AxResultDisplacementAllNodes : AxResultValue{
            public override string Key => "AllNodeDisplacement";

            //Results can be provided in local and global system
            public EDisplacementSystem displSystem = EDisplacementSystem.DS_Global;
            /// <summary>
            /// <see cref="AxResultDisplacementAllNodes"/> constructor, sets metadata.
            /// </summary>
            public AxResultDisplacementAllNodes(){
                this.resultInterface.t = GHAxResultInterface.rtDisplacement;
                this.itemType.t = GHAxItemType.itNode;

                axAPIResultEnumType = typeof(EDisplacement);
            }

            public override AxResultValue CreateNewInstance(int itemID, AxResultCase axResultCase, int resultComponentEnumID){
                Enum iResultComp;
                // For displacements the threshold is below 1, not below 0, so a value of 0 also
                // means no component. A clone of an instance without a component therefore stays
                // without one.
                if (resultComponentEnumID < 1)
                    iResultComp = null;
                else
                    iResultComp = (EDisplacement)resultComponentEnumID;
                return new AxResultDisplacementAllNodes{
                    itemID = itemID,
                    axResultCase = axResultCase,
                    axResultComponent = iResultComp
                };
            }
            /// <summary>
            /// Method calls the result interface's API methods to get displacement results of nodes by result case.
            /// Processing settings are represented with element enums that can be found in axapitypes.cs of axnet.
            /// The input parameters of the methods are converted to the natural number representation of the enum.
            /// </summary>
            /// <param name="axModel">The IAxisVMModel type input is the Axis input object.</param>
            public override void StoreResults(IAxisVMModel axModel){
                try{
                    //axis internal model objects
                    IAxisVMNodes axNodes = axModel.Nodes;
                    IAxisVMLines axLines = axModel.Lines;
                    IAxisVMResults axResults = axModel.Results;
                    IAxisVMDisplacements axDispl = axResults.Displacements;

                    ENUM_ResultType resType = axResultCase.GetResultCaseType();
                    //Generic settings for all result types
                    if (resType is null){
                        this.AddError(null, "Node Displacement", "Type of the result case could not be identified.", "");
                        return;
                    }
                    EAnalysisType analysisType = this.axResultCase.GetAnalysisType().t;
                    int lcEnvIDNumeric = this.axResultCase.lcOrEnvID;
                    int levelShapeOrTimeNumeric = this.axResultCase.levelShapeOrTime > 0 ? this.axResultCase.levelShapeOrTime : 1;
                    //Initialising wrapping arrays
                    Array dslc = new RDisplacementValues[axNodes.Count + axLines.MidPointCount];
                    switch (resType.t){
                        case EResultType.rtLoadCase:
                            // B_FALSE is passed the same way for every node call, so all node
                            // result types are requested with the same flag.
                            int resLoadCase = axDispl.GetAllNodalDisplacementsByLoadCaseId(lcEnvIDNumeric, levelShapeOrTimeNumeric, analysisType, ELongBoolean.lbFalse, ref dslc);
                            if (resLoadCase <= 0){
                                this.AddError(Converter.GetErrorEnumMember<EDisplacementsError>(resLoadCase), "Nodal Displacement", "Get all nodal displacements by load case ID has failed.", "");
                            }
                            if (resLoadCase <= 0) return;
                            break;
                        case EResultType.rtLoadCombination:
                            int resLoadComb = axDispl.GetAllNodalDisplacementsByLoadCombinationId(lcEnvIDNumeric, levelShapeOrTimeNumeric, analysisType, ELongBoolean.lbFalse, ref dslc);
                            if (resLoadComb <= 0){
                                this.AddError(Converter.GetErrorEnumMember<EDisplacementsError>(resLoadComb), "Nodal Displacement", "Get all nodal displacements by load combination ID has failed.", "");
                            }
                            if (resLoadComb <= 0) return;
                            break;
                        case EResultType.rtEnvelope:
                            if (this.axResultComponent is null)
                                return;
                            EDisplacement displComp = (EDisplacement)this.axResultComponent;
                            axDispl.EnvelopeUID = this.axResultCase.lcOrEnvUID;
                            int resEnvCase = axDispl.GetAllEnvelopeNodalDisplacements(axResultCase.minMaxType.t, analysisType, ELongBoolean.lbFalse, displComp, ref dslc);
                            if (resEnvCase <= 0){
                                this.AddError(Converter.GetErrorEnumMember<EDisplacementsError>(resEnvCase), "Nodal Displacement", "Get all nodal envelope displacements has failed.", "");
                            }
                            if (resEnvCase <= 0) return;
                            break;
                        case EResultType.rtCritical:
                            if (this.axResultComponent is null)
                                return;
                            displComp = (EDisplacement)this.axResultComponent;
                            int resCritComb = axDispl.GetAllCriticalNodalDisplacements(axResultCase.minMaxType.t, axResultCase.combType.t, analysisType, ELongBoolean.lbFalse, displComp, ref dslc);
                            if (resCritComb <= 0){
                                this.AddError(Converter.GetErrorEnumMember<EDisplacementsError>(resCritComb), "Nodal Displacement", "Get all nodal displacements for critical combination has failed.", "");
                            }
                            if (resCritComb <= 0) return;
                            break;
                    }
                    if (dslc is null)
                        return;
                    //Stores the displacement results of node objects in the axResultList
                    this.axResultList.Clear();
                    FillDictWithResults(dslc);
                }
                catch(Exception exc){
                    this.AddError(null, "Node Displacement", "Could not get results.", exc.ToString());
                }
            }

            /// <summary>
            /// Method fills the dictionary that contains the API EDisplacement enum parameters and the determined
            /// result values. Method stores the results in the resultList and updates the dictionary.
            /// </summary>
            /// <param name="recordArray">Contains result objects of type "RDisplacementValues". 
            /// The parameter is an "object" to meet override criteria. Cast back "object" to "RDisplacementValues"</param>
            public override bool FillDictWithResults(object recordArray){
                if (!(recordArray is Array displacements))
                    return false;
                EResultType resType = this.axResultCase.GetResultCaseType().t;
                int iResultComp = (resType == EResultType.rtEnvelope || resType == EResultType.rtCritical)
                                    && this.axResultComponent != null ? (int)(EDisplacement)this.axResultComponent : -1;
                // Node IDs are taken from the record position, starting at 1, not from the API.
                // This assumes the records come in node-ID order.
                int idxObject = 1;
                foreach(RDisplacementValues displacement in displacements){
                    //Initialising objects handing over same object metadata
                    AxResultDisplacementNode nodeRes = (AxResultDisplacementNode)ResultHandler.GetByKey("NodeDisplacement").CreateNewInstance(idxObject, axResultCase, iResultComp);
                    
                    //STORING RESULTS IN DICTIONARY DATA FIELD
                    nodeRes.FillDictWithResults(displacement);

                    //STORING RESULTS IN THE RESULTS LIST FIELD
                    this.axResultList.Add(nodeRes);
                    ++idxObject;
                }
                return true;
            }

            public override List<string> GetColumnHeaders(ENUM_ItemType itemType){
                if (this.axResultList.Count == 0)
                    return new List<string>();
                else
                    return this.axResultList[0].GetColumnHeaders(itemType);
            }

            public override GH_Structure<IGH_Goo> ConvertToGHStructure(ENUM_ItemType itemType, GH_Structure<IGH_Goo> ghs, GH_Path path, bool param = false){
                if(this.axResultList.Count == 0){
                    return new GH_Structure<IGH_Goo>();
                }
                for(int i = 0; i < this.axResultList.Count; ++i){
                    GH_Path pathi = path.AppendElement(i);
                    this.axResultList[i].ConvertToGHStructure(itemType, ghs, pathi, false);
                }
                return ghs;
            }
            public override AxResultValue Clone(){
                int resComp = (this.axResultComponent is null)? 0 : (int)((EDisplacement)this.axResultComponent);
                AxResultDisplacementAllNodes resClone = this.CreateNewInstance(this.itemID, this.axResultCase.Clone(), resComp) as AxResultDisplacementAllNodes;

                resClone.isExtremeValue = this.isExtremeValue;
                resClone.displSystem = this.displSystem;
                resClone.axResultList.AddRange(this.axResultList.ConvertAll(x => x.Clone()));
                return resClone;
            }

            public override string ToString(){
                StringBuilder sb = new StringBuilder();
                sb.Append(string.Format("{0} {1} (all) \n\n", this.itemType, this.resultInterface));
                foreach (AxResultDisplacementNode node in this.axResultList)
                    sb.Append(node.ToString()).Append("\n");
                return sb.ToString();
            }
        }//end of AxResultDisplacementAllNodes class
        
        /// <summary>
        /// Set of displacement results on lines of a finite element model. Prepared to get all
        /// <see cref="AxResultDisplacementLine"/> objects.
        /// </summary>
        /// <seealso cref="AxResultDisplacementLine"/>
        public class AxResultDisplacementAllLines : AxResultValue{
            public override string Key => "AllLineDisplacement";

            //Results can be provided in local and global system
            public EDisplacementSystem displSystem = EDisplacementSystem.DS_LOCAL;
            private List<int> lineSectionCountList = new List<int>();
            private List<int> validLineIDs = new List<int>();
            private List<int> nonNullSectionCounts = new List<int>();
            public IAxisVMLines axLines = null;
            /// <summary>
            /// Constructor "AxResultDisplacementAllLines".
            /// </summary>
            public AxResultDisplacementAllLines(){
                this.resultInterface.t = GHAxResultInterface.rtDisplacement;
                this.itemType.t = GHAxItemType.itLine;

                axAPIResultEnumType = typeof(EDisplacement);
            }

            public override AxResultValue CreateNewInstance(int itemID, AxResultCase axResultCase, int resultComponentEnumID){
                Enum iResultComp;
                if (resultComponentEnumID < 1)
                    iResultComp = null;
                else
                    iResultComp = (EDisplacement)resultComponentEnumID;
                return new AxResultDisplacementAllLines{
                    itemID = itemID,
                    axResultCase = axResultCase,
                    axResultComponent = iResultComp
                };
            }

            /// <summary>
            /// Method calls the result interface's API methods to get displacement results of lines by result case.
            /// Processing settings are represented with element enums that can be found in axapitypes.cs of axnet.
            /// The input parameters of the methods are converted to the natural number representation of the enum.
            /// </summary>
            /// <param name="axModel">The IAxisVMModel type input is the Axis input object.</param>
            public override void StoreResults(IAxisVMModel axModel){
                try{
                    this.axLines = axModel.Lines;
                    IAxisVMResults axResults = axModel.Results;
                    IAxisVMDisplacements axDispl = axResults.Displacements;

                    // The coordinate system is set on the shared displacements interface before
                    // any query, so that every call below returns values in this instance's
                    // displSystem.
                    axDispl.DisplacementSystem = displSystem;
                    ENUM_ResultType resType = this.axResultCase.GetResultCaseType();
                    //Generic settings for all result type
                    if (resType is null){
                        this.AddError(null, "Line Displacement", "Type of the result case could not be identified.", "");
                        return;
                    }
                    EAnalysisType analysisType = this.axResultCase.GetAnalysisType().t;
                    int lcEnvIDNumeric = this.axResultCase.lcOrEnvID;
                    int levelShapeOrTimeNumeric = this.axResultCase.levelShapeOrTime > 0 ? this.axResultCase.levelShapeOrTime : 1;

                    //Sections of each line.
                    int lineCount = this.axLines.Count;
                    Array sectionCound = new int[lineCount];
                    //Initialising wrapping arrays
                    Array displacementArr1Dim = null;
                    Array posXArr1Dim = null;
                    switch (resType.t){
                        case EResultType.rtLoadCase:
                            int resLoadCase = axDispl.GetAllLineDisplacementsByLoadCaseId(lcEnvIDNumeric, levelShapeOrTimeNumeric, analysisType, ELongBoolean.lbFalse, ref sectionCound, ref displacementArr1Dim, ref posXArr1Dim);
                            if (resLoadCase <= 0){
                                this.AddError(Converter.GetErrorEnumMember<EDisplacementsError>(resLoadCase), "Line Displacement", "Get all line displacements by load case ID has failed.", "");
                            }
                            break;
                        case EResultType.rtLoadCombination:
                            int resLoadComb = axDispl.GetAllLineDisplacementsByLoadCombinationId(lcEnvIDNumeric, levelShapeOrTimeNumeric, analysisType, ELongBoolean.lbFalse, ref sectionCound, ref displacementArr1Dim, ref posXArr1Dim);
                            if (resLoadComb <= 0){
                                this.AddError(Converter.GetErrorEnumMember<EDisplacementsError>(resLoadComb), "Line Displacement", "Get all line displacements by load combination ID has failed.", "");
                            }
                            break;
                        case EResultType.rtEnvelope:
                            if (this.axResultComponent is null)
                                return;
                            EDisplacement displComp = (EDisplacement)this.axResultComponent;
                            axDispl.EnvelopeUID = this.axResultCase.lcOrEnvUID;
                            int resEnvCase = axDispl.GetAllEnvelopeLineDisplacements(this.axResultCase.minMaxType.t, analysisType, ELongBoolean.lbFalse, displComp, ref sectionCound, ref displacementArr1Dim, ref posXArr1Dim);
                            if (resEnvCase <= 0){
                                this.AddError(Converter.GetErrorEnumMember<EDisplacementsError>(resEnvCase), "Line Displacement", "Get all line envelope displacements has failed.", "");
                            }
                            break;
                        case EResultType.rtCritical:
                            if (this.axResultComponent is null)
                                return;
                            displComp = (EDisplacement)this.axResultComponent;
                            int resCritComb = axDispl.GetAllCriticalLineDisplacements(this.axResultCase.minMaxType.t, this.axResultCase.combType.t, analysisType, ELongBoolean.lbFalse, displComp, ref sectionCound, ref displacementArr1Dim, ref posXArr1Dim);
                            if(resCritComb<= 0){
                                this.AddError(Converter.GetErrorEnumMember<EDisplacementsError>(resCritComb), "Line Displacement", "Get all line displacements for critical combination has failed.", "");
                            }
                            break;
                    }
                    if (sectionCound is null || displacementArr1Dim is null || posXArr1Dim is null)
                        return;
                    this.lineSectionCountList.Clear();
                    this.validLineIDs.Clear();
                    this.nonNullSectionCounts.Clear();
                    this.axResultList.Clear();
                    foreach(int section in sectionCound)
                        this.lineSectionCountList.Add(section);
                    for(int i = 0; i < this.lineSectionCountList.Count; ++i){
                        int sections = this.lineSectionCountList[i];
                        if (sections > 0){
                            this.validLineIDs.Add(i+1);
                            this.nonNullSectionCounts.Add(sections);
                        }
                    }
                    //Stores the displacement results of line objects in the axResultList
                    this.FillDictWithResults(displacementArr1Dim);
                    //Stores the posX axes results of lines in the axResultList
                    this.FillSectionPosXList(posXArr1Dim);
                }
                catch(Exception exc){
                    this.AddError(null, "Line Displacement", "Could not get results.", exc.ToString());
                }
            }

            /// <summary>
            /// Method fills the dictionary that contains the API EDisplacement enum parameters and the determined
            /// result values. Method stores the results in the resultList and updates the dictionary.
            /// </summary>
            /// <param name="recordArray">Contains result objects of type "RDisplacementValues". 
            /// The parameter is an "object" to meet override criteria. Cast back "object" to "RDisplacementValues"</param>
            public override bool FillDictWithResults(object recordArray){
                this.FillLineResultList();
                int resIdx = 0;
                int sectionIdx = 0;
                List<RDisplacementValues> displacementValues = new List<RDisplacementValues>();
                // Unlike line forces, the child results are created before the type check, so a
                // non-array input still leaves empty child entries in axResultList.
                if (!(recordArray is Array displacement))
                    return false;
                foreach(RDisplacementValues lineObj in displacement){
                    if (sectionIdx < this.nonNullSectionCounts[resIdx]){
                        displacementValues.Add(lineObj);
                        ++sectionIdx;
                    }
                    if(sectionIdx == this.nonNullSectionCounts[resIdx]){
                        this.axResultList[resIdx].FillDictWithResults(displacementValues.ToArray());
                        ++resIdx;
                        sectionIdx = 0;
                        displacementValues.Clear();
                    }
                }
                return true;
            }

            private void FillLineResultList(){
                EResultType resType = this.axResultCase.GetResultCaseType().t;
                int iResultComp = (resType == EResultType.rtEnvelope || resType == EResultType.rtCritical)
                                    && this.axResultComponent != null ? (int)(EDisplacement)this.axResultComponent : -1;
                for (int i = 0; i < this.validLineIDs.Count; ++i){
                    AxResultDisplacementLine lineRes = (AxResultDisplacementLine)ResultHandler.GetByKey("LineDisplacement").CreateNewInstance(this.validLineIDs[i], axResultCase, iResultComp);
                    // Each child line result gets the parent's system, so that the children's
                    // column headers and values match the system the API was queried in.
                    lineRes.SetDisplSystem(displSystem == EDisplacementSystem.DS_LOCAL);
                    lineRes.axLines = this.axLines;
                    this.axResultList.Add(lineRes);
                }
            }
            public override bool FillSectionPosXList(Array posXArray){
                int resIdx = 0;
                int sectionIdx = 0;
                List<double> PosXAxis = new List<double>();
                foreach(double posX in posXArray){
                    if(sectionIdx < this.nonNullSectionCounts[resIdx]){
                        PosXAxis.Add(posX);
                        ++sectionIdx;
                    }
                    if(sectionIdx == this.nonNullSectionCounts[resIdx]){
                        AxResultDisplacementLine ax = this.axResultList[resIdx] as AxResultDisplacementLine;
                        ax.FillSectionPosXList(PosXAxis.ToArray());
                        ++resIdx;
                        sectionIdx = 0;
                        PosXAxis.Clear();
                    }
                }
                return true;
            }
            /// <summary>
            /// Only changes the stored setting. It takes effect at the next StoreResults, where it
            /// is applied to the API before the queries.
            /// </summary>
            public override bool SetDisplSystem(bool isLocal){
                this.displSystem = (isLocal)? EDisplacementSystem.DS_LOCAL : EDisplacementSystem.DS_Global;
                return isLocal;
            }

            public override List<string> GetColumnHeaders(ENUM_ItemType itemType){
                if (this.axResultList.Count == 0)
                    return new List<string>();
                else
                    return this.axResultList[0].GetColumnHeaders(itemType);
            }

            public override GH_Structure<IGH_Goo> ConvertToGHStructure(ENUM_ItemType itemType, GH_Structure<IGH_Goo> ghs, GH_Path path, bool param = false){
                if(this.axResultList.Count == 0){
                    return new GH_Structure<IGH_Goo>();
                }
                for(int i = 0; i < this.axResultList.Count; ++i){
                    GH_Path pathi = path.AppendElement(i);
                    this.axResultList[i].ConvertToGHStructure(itemType, ghs, pathi, false);
                }
                return ghs;
            }
            public override AxResultValue Clone(){
                int resComp = (this.axResultComponent is null)? 0 : (int)((EDisplacement)this.axResultComponent);
                AxResultDisplacementAllLines resClone = this.CreateNewInstance(this.itemID, this.axResultCase.Clone(), resComp) as AxResultDisplacementAllLines;

                resClone.isExtremeValue = this.isExtremeValue;
                resClone.displSystem = this.displSystem;
                resClone.axLines = this.axLines;
                resClone.lineSectionCountList = this.lineSectionCountList.ConvertAll(x => x);
                resClone.validLineIDs = this.validLineIDs.ConvertAll(x => x);
                resClone.nonNullSectionCounts = this.nonNullSectionCounts.ConvertAll(x => x);
                // Child results are cloned one by one so that the copy does not share mutable
                // result objects with the source.
                resClone.axResultList.AddRange(this.axResultList.ConvertAll(x => x.Clone()));
                return resClone;
            }

            public override string ToString(){
                StringBuilder sb = new StringBuilder();
                sb.Append(string.Format("{0} {1} (all) \n\n", this.itemType, this.resultInterface));
                foreach (AxResultDisplacementLine line in this.axResultList)
                    sb.Append(line.ToString()).Append("\n");
                return sb.ToString();
            }
        }//end of AxResultDisplacementAllLines class

        /// <summary>
        /// Set of internal force results on members of a finite element model.
        /// </summary>
        public partial class AxResultForceAllMembers : AxResultValue{
            public override string Key => "AllMemberForce";
        }//end of AxResultForceAllMembers class
    }//end of Structs class
}
