/*
 * Gathers AxisVM force results for whole sets of items (edge hinges, LL and NN link elements,
 * nodal supports and springs) and splits them into one child result per item. The link and nodal
 * support types fetch every record of the chosen result case from the model's forces API in
 * StoreResults, choosing the API call by result type, and pass the record array to
 * FillDictWithResults. That method creates each child through ResultHandler by key, fills it from
 * one record and adds it to axResultList. For envelope and critical cases, edge hinge and LL link
 * records are read in triples and one governing record is kept from each. GetColumnHeaders,
 * ConvertToGHStructure and ToString all delegate to these children, and Clone rebuilds the list
 * child by child, so the list must be filled before output is produced.
 */
using AxisVM;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace GrassHopperToAxisVM
{
    public partial class Structs
    {
        
        public partial class AxResultForceAllEdgeHinges : AxResultValue
        {
            /// <summary>
            /// Turns the raw edge connection force records into AxResultForceEdgeHinge children
            /// appended to axResultList, and returns false only when the input is not an array. For
            /// load cases and combinations, each record becomes one child. For envelope and
            /// critical cases, the records are read as consecutive triples and each triple yields a
            /// single child, so the record count is expected to be a multiple of three there.
            /// </summary>
            public override bool FillDictWithResults(object recordArray)
            {
                // Attempt to cast the recordArray object into an array
                Array axArray = recordArray as Array;
                // If the cast fails, return false
                if (axArray == null) return false;

                // Getting the result case's type
                EResultType resultCaseType = axResultCase.GetResultCaseType().t;

                // A boolean to check if the result case's type is critical-type or envelope-type
                bool boolC_EOrE = (resultCaseType == EResultType.rtEnvelope
                    || resultCaseType == EResultType.rtCritical);

                // Getting one of the enum identifiers of the AxisVM.EEdgeConnectionForce enum
                // by converting it into an int
                int enumID_EdgeConnForce =
                    (boolC_EOrE && axResultComponent != null)
                    ? (int)(EEdgeConnectionForce)axResultComponent
                    : -1;

                // Structuring the REdgeConnectionForces arrays into a list for easier manipulation
                List<REdgeConnectionForces> forceEdgeConns = new List<REdgeConnectionForces>();
                // The foreach casts every element to REdgeConnectionForces, so the array must hold
                // only those records; the list gives the indexed access to i + 1 and i + 2 used
                // below.
                foreach (REdgeConnectionForces result in axArray) forceEdgeConns.Add(result);

                // The index moves by one per pass in the plain branch and by three in the
                // compressing branch, because that branch adds 2 and the loop header adds 1.
                for (int i = 0; i < forceEdgeConns.Count; i++)
                {
                    // Check if boolC_EOrE-type is false
                    // If false, a simple iteration will be conducted to store all three 
                    // sections of local forces as axResultForce
                    if (!boolC_EOrE)
                    {
                        // IDs are 1-based positions in the record array: the record at i = 0
                        // becomes item 1, and the record at i = 4 becomes item 5.
                        int useID = i + 1;
                        // Looks up the result type registered under the key and asks it for a new
                        // instance; the cast expects that key to map to AxResultForceEdgeHinge. In
                        // this branch enumID_EdgeConnForce is always -1, so no component ID is
                        // passed on.
                        AxResultForceEdgeHinge localForce = (AxResultForceEdgeHinge)ResultHandler.GetByKey("EdgeHingeForce")
                                            .CreateNewInstance(useID, axResultCase, enumID_EdgeConnForce);
                        // The child is given one whole record, not an array.
                        localForce.FillDictWithResults(forceEdgeConns[i]);
                        axResultList.Add(localForce);
                    }
                    else
                    // If true, "compressing" iteration is conducted: Only the governing 
                    // sections' local forces are stored
                    {
                        // Getting useIDs
                        int groupInt, groupModulo;
                        // Group number of the triple: DivRem(i, 3) gives the quotient and adding 1
                        // makes it 1-based, so i = 0 gives 1, i = 3 gives 2 and i = 6 gives 3.
                        // Because this branch starts at 0 and steps by three, i is always a
                        // multiple of three here and the remainder is 0.
                        groupInt = Math.DivRem(i, 3, out groupModulo) + 1;
                        // Each record of the triple supplies only its matching section: the first
                        // record its section 1, the second its section 2 and the third its section
                        // 3.
                        REdgeConnectionForces forceEdgeConn1 = forceEdgeConns[i];
                        REdgeConnectionForces forceEdgeConn2 = forceEdgeConns[i + 1];
                        REdgeConnectionForces forceEdgeConn3 = forceEdgeConns[i + 2];
                        // Holds the three candidate values of the selected force component, in
                        // section order, so a list index maps back to the record offset within the
                        // triple.
                        List<double> resultEnumList = new List<double>();
                        // Stays 0, so the first record of the triple is used, when the min/max
                        // type is neither MMT_MIN nor MMT_Maximum.
                        int minMaxIndex = 0;
                        // The component is read as a nullable EEdgeConnectionForce; only the six
                        // listed members add values to the list.
                        switch (axResultComponent as EEdgeConnectionForce?)
                        {
                            case EEdgeConnectionForce.ecfNx:
                                resultEnumList.Add(forceEdgeConn1.ecfSection1.ecfvNx);
                                resultEnumList.Add(forceEdgeConn2.ecfSection2.ecfvNx);
                                resultEnumList.Add(forceEdgeConn3.ecfSection3.ecfvNx);
                                break;
                            case EEdgeConnectionForce.ecfVy:
                                resultEnumList.Add(forceEdgeConn1.ecfSection1.ecfvVy);
                                resultEnumList.Add(forceEdgeConn2.ecfSection2.ecfvVy);
                                resultEnumList.Add(forceEdgeConn3.ecfSection3.ecfvVy);
                                break;
                            case EEdgeConnectionForce.ecfVz:
                                resultEnumList.Add(forceEdgeConn1.ecfSection1.ecfvVz);
                                resultEnumList.Add(forceEdgeConn2.ecfSection2.ecfvVz);
                                resultEnumList.Add(forceEdgeConn3.ecfSection3.ecfvVz);
                                break;
                            case EEdgeConnectionForce.ecfTx:
                                resultEnumList.Add(forceEdgeConn1.ecfSection1.ecfvTx);
                                resultEnumList.Add(forceEdgeConn2.ecfSection2.ecfvTx);
                                resultEnumList.Add(forceEdgeConn3.ecfSection3.ecfvTx);
                                break;
                            case EEdgeConnectionForce.ecfMy:
                                resultEnumList.Add(forceEdgeConn1.ecfSection1.ecfvMy);
                                resultEnumList.Add(forceEdgeConn2.ecfSection2.ecfvMy);
                                resultEnumList.Add(forceEdgeConn3.ecfSection3.ecfvMy);
                                break;
                            case EEdgeConnectionForce.ecfMz:
                                resultEnumList.Add(forceEdgeConn1.ecfSection1.ecfvMz);
                                resultEnumList.Add(forceEdgeConn2.ecfSection2.ecfvMz);
                                resultEnumList.Add(forceEdgeConn3.ecfSection3.ecfvMz);
                                break;
                        }
                        if (axResultCase.minMaxType.t == EMinMaxType.MMT_MIN)
                        {
                            double resultEnumExtreme = resultEnumList.Min();
                            // IndexOf returns the first match, so on a tie the earlier section
                            // wins. Example: values 5, -2, 8 give a minimum of -2 at index 1, so
                            // the second record of the triple is kept.
                            minMaxIndex = resultEnumList.IndexOf(resultEnumExtreme);
                        }
                        else if (axResultCase.minMaxType.t == EMinMaxType.MMT_Maximum)
                        {
                            double resultEnumExtreme = resultEnumList.Max();
                            // Example: values 5, -2, 8 give a maximum of 8 at index 2, so the
                            // third record of the triple is kept.
                            minMaxIndex = resultEnumList.IndexOf(resultEnumExtreme);
                        }
                        // The child gets the group number as its ID and the envelope or critical
                        // component ID, so one child stands for the whole triple.
                        AxResultForceEdgeHinge localForce = (AxResultForceEdgeHinge)ResultHandler.GetByKey("EdgeHingeForce")
                                            .CreateNewInstance(groupInt, axResultCase, enumID_EdgeConnForce);
                        // The whole governing record is passed in. With i = 3 and minMaxIndex 1,
                        // the child is filled from forceEdgeConns[4].
                        localForce.FillDictWithResults(forceEdgeConns[i + minMaxIndex]);
                        axResultList.Add(localForce);
                        // Together with the loop's own increment, this skips the other two records
                        // of the triple.
                        i += 2;
                    }
                }
                // Returns true even when the array was empty and no child was added.
                return true;
            }
            // Method to get Column Headers
            public override List<string> GetColumnHeaders(ENUM_ItemType itemType)
            {
                // Headers are taken from the first child, so all children are treated as sharing
                // one column layout; with no children an empty list is returned.
                if (axResultList.Count == 0) return (new List<string>());
                return axResultList[0].GetColumnHeaders(itemType);
            }
            // Method to convert all axResults into GH Structure
            public override GH_Structure<IGH_Goo> ConvertToGHStructure(ENUM_ItemType itemType,
                GH_Structure<IGH_Goo> ghs, GH_Path path, bool param = false)
            {
                // With no children, a new empty structure is returned instead of the ghs passed
                // in.
                if (axResultList.Count == 0) return (new GH_Structure<IGH_Goo>());
                for (int i = 0; i < axResultList.Count; i++)
                {
                    // Each child gets its own branch: the child's list index is appended to the
                    // given path, so path {0} gives {0;0}, {0;1} and so on.
                    GH_Path newPath = path.AppendElement(i);
                    // Children write into the shared ghs; their return value is not used, and the
                    // same ghs is returned below.
                    axResultList[i].ConvertToGHStructure(itemType, ghs, newPath);
                }
                return ghs;
            }

            /// <summary>
            /// Builds the copy through CreateNewInstance with a cloned result case, then copies the
            /// extreme-value flag and the edge connection field, and clones the children one by
            /// one.
            /// </summary>
            public override AxResultValue Clone()
            {
                // When no component is set, -1 is passed, so the clone's component is null too.
                int enumID_EdgeConnForce =
                        (axResultComponent == null)
                        ? -1 : (int)(EEdgeConnectionForce)axResultComponent;
                AxResultForceAllEdgeHinges newInstance = 
                    CreateNewInstance(this.itemID, this.axResultCase.Clone(), enumID_EdgeConnForce)
                    as AxResultForceAllEdgeHinges;
                newInstance.isExtremeValue = this.isExtremeValue;
                // axEdgeConns is assigned, not cloned.
                newInstance.axEdgeConns = this.axEdgeConns;
                // Each child is cloned through its own Clone before being added to the new
                // instance's list, keeping the order.
                newInstance.axResultList.AddRange(this.axResultList.ConvertAll(x => x.Clone()));
                return newInstance;
            }

            public override string ToString()
            {
                StringBuilder sb = new StringBuilder();
                // The header line names the item type and result interface, followed by a blank
                // line, then one line per child.
                sb.Append(string.Format("{0} {1} (all) \n\n",
                    this.itemType, this.resultInterface));
                // The loop casts every child to AxResultForceEdgeHinge.
                foreach (AxResultForceEdgeHinge edgeConn in axResultList)
                    sb.Append(edgeConn.ToString()).Append("\n");
                return sb.ToString();
            }
        }
        /// <summary>
        /// Collects the forces of all link elements in the model and keeps only LL-type records as
        /// AxResultForceLLLinkElement children. After filling, it renumbers each child's local
        /// results with node IDs taken from the link's master line.
        /// </summary>
        public class AxResultForceAllLLLinkElements : AxResultValue
        {
            // Stores the key of this result type
            public override string Key { get { return "AllLLLinkForce"; } }

            /// <summary>
            /// Link element collection of the model, set in StoreResults and copied over by Clone.
            /// </summary>
            IAxisVMLinkElements axLinks = null;
            // Stores the count of IAxisVMLinkElements' link elements
            int linkCount = 0;

            // Constructor
            public AxResultForceAllLLLinkElements() : base()
            {
                // Marks this result as a force result for LL links whose components are
                // ELinkElementForce values.
                this.resultInterface.t = GHAxResultInterface.rtForce;
                this.itemType.t = GHAxItemType.itLLLink;
                this.axAPIResultEnumType = typeof(ELinkElementForce);
            }

            // Creating a new instance of AxResultForceAllLLLinkElements
            public override AxResultValue CreateNewInstance(int itemID, AxResultCase axResultCase,
                int resultComponentEnumID)
            {
                // A negative ID means no component: -1 gives null, while 2 gives
                // (ELinkElementForce)2.
                Enum resultComponentEnum =
                    (resultComponentEnumID >= 0) ?
                    (ELinkElementForce)resultComponentEnumID : null;

                // Only the item ID, result case and component are set; axLinks stays null until
                // StoreResults or Clone assigns it.
                return new Structs.AxResultForceAllLLLinkElements()
                { itemID = itemID, axResultCase = axResultCase, axResultComponent = resultComponentEnum };
            }

            // Method to store the force results of all link elements extracted from the 
            // AxisVM model
            public override void StoreResults(IAxisVMModel axModel)
            {
                // Store the axis model's link elements
                // into axLinks

                axLinks = axModel.LinkElements;

                // Getting AxisVM's model's results
                IAxisVMResults axResults = axModel.Results;
                // Getting AxisVM's model-scope forces API
                IAxisVMForces axForces = axResults.Forces;
                // Getting the result case's type
                ENUM_ResultType analysisType = this.axResultCase.GetResultCaseType();
                // A result case whose type cannot be determined is reported as an error and
                // nothing is fetched.
                if (analysisType == null)
                {
                    this.AddError(null, "Link Element Force", "Type of the result case could not be identified.", "");
                    return;
                }
                // Recognizes static or dynamic analysis type
                EAnalysisType axAnalysisType = this.axResultCase.GetAnalysisType().t;
                // Results can be targeted by using the result case's ID from
                // AxisVMResultCase.cs
                int caseOrEnvID = this.axResultCase.lcOrEnvID;
                // Results can also be targeted using level shapes or 
                // time instances
                int shapeOrTime = this.axResultCase.levelShapeOrTime > 0
                    ? this.axResultCase.levelShapeOrTime : 1;

                // Getting AxisVMLinkElement's link count
                linkCount = axLinks.Count;
                // Filling the axResults array with all local forces of all link type 
                // depending on the result case's analysis type
                Array axResults2 = new RLinkElementForces[linkCount];
                // The array is sized to the link count and passed by ref, so the API call can fill
                // or replace it. Result types outside these four skip the switch, and the
                // pre-sized array goes on to FillDictWithResults unchanged.
                switch (analysisType.t)
                {
                    case EResultType.rtLoadCase:
                        int errorLoadCaseForce =
                            axForces.GetAllLinkElementForcesByLoadCaseId
                            (caseOrEnvID, shapeOrTime, axAnalysisType, ref axResults2);
                        // A return value of zero or below counts as failure and is mapped to an
                        // EForcesError member. Processing then stops, so the pre-sized array is
                        // not converted.
                        if (errorLoadCaseForce <= 0)
                            this.AddError(Converter.GetErrorEnumMember<EForcesError>(errorLoadCaseForce),
                                "Link Element Force",
                                "Get all link element forces by load case ID has failed.", "");
                        // The error report and the early return are separate; without this return,
                        // a failed call would still lead to children being built from the array.
                        if (errorLoadCaseForce <= 0) return;
                        break;
                    // Load combinations are fetched by ID in the same way as load cases.
                    case EResultType.rtLoadCombination:
                        int errorLoadCombiForce =
                            axForces.GetAllLinkElementForcesByLoadCombinationId
                            (caseOrEnvID, shapeOrTime, axAnalysisType, ref axResults2);
                        if (errorLoadCombiForce <= 0)
                            this.AddError(Converter.GetErrorEnumMember<EForcesError>(errorLoadCombiForce),
                                "Link Element Force",
                                "Get all link element forces by load combination ID has failed.", "");
                        if (errorLoadCombiForce <= 0) return;
                        break;
                    case EResultType.rtEnvelope:
                        // Envelope and critical queries need one force component to rank by;
                        // without one, nothing is fetched and no error is recorded.
                        if (this.axResultComponent == null) return;
                        ELinkElementForce resultTypeEnvLink = (ELinkElementForce)this.axResultComponent;

                        // The envelope is chosen by setting EnvelopeUID on the forces object, so
                        // this assignment must come before the call.
                        axForces.EnvelopeUID = this.axResultCase.lcOrEnvUID;
                        int errorEnvLinkForce =
                            axForces.GetAllEnvelopeLinkElementForces
                            (this.axResultCase.minMaxType.t, axAnalysisType,
                            resultTypeEnvLink, ref axResults2);
                        if (errorEnvLinkForce <= 0)
                            this.AddError(Converter.GetErrorEnumMember<EForcesError>(errorEnvLinkForce),
                                "Link Element Force",
                                "Get all envelope link element forces has failed.", "");
                        if (errorEnvLinkForce <= 0) return;
                        break;
                    case EResultType.rtCritical:
                        if (this.axResultComponent == null) return;
                        ELinkElementForce resultTypeCrtLink = (ELinkElementForce)this.axResultComponent;
                        // Critical combinations pass the combination type in addition to the
                        // min/max type and the component.
                        int errorCriLinkForce =
                            axForces.GetAllCriticalLinkElementForces(
                            this.axResultCase.minMaxType.t,
                            this.axResultCase.combType.t, axAnalysisType,
                            resultTypeCrtLink, ref axResults2);
                        if (errorCriLinkForce <= 0)
                            this.AddError(Converter.GetErrorEnumMember<EForcesError>(errorCriLinkForce),
                                "Link Element Force",
                                "Get all link element forces for critical combination has failed.", "");
                        if (errorCriLinkForce <= 0) return;
                        break;
                }
                // Stops if the API hands back a null array through the ref argument.
                if (axResults2 == null) return;
                this.FillDictWithResults(axResults2);
                // An empty list after filling means no record was of LL type, so the message
                // points to the NN result type.
                if (axResultList.Count == 0)
                {
                    this.AddError(null, "Link Element Force",
                        "No LL Link Element is found. Result type may need to be changed to NN Link Force.", "");
                }
                else
                {
                    // Each child's itemID is used as the link element index to read its record and
                    // the master line it belongs to.
                    for (int i = 0; i < axResultList.Count; i++)
                    {
                        AxResultForceLLLinkElement llLinkRepo = axResultList[i] as AxResultForceLLLinkElement;
                        RLinkElementRec llLinkRec = new RLinkElementRec();
                        // GetRec fills llLinkRec by ref; only MasterLine of its LL part is read,
                        // and it selects the line fetched from the model.
                        axModel.LinkElements.GetRec(llLinkRepo.itemID, ref llLinkRec);
                        IAxisVMLine llLinkLine = axModel.Lines.get_Item(llLinkRec.LLLinkElementRec.MasterLine);
                        for (int j = 0; j < llLinkRepo.axResultList.Count; j++)
                        {
                            AxResultLocal localResults = llLinkRepo.axResultList[j] as AxResultLocal;
                            // Local results are renumbered from positions to node IDs of the
                            // master line by section position: start node, midpoint or end node.
                            // Any other position keeps its itemID.
                            switch (localResults.linkSection.t)
                            {
                                case GHAxLinkForcePosition.lfpStart:
                                    localResults.itemID = llLinkLine.StartNode;
                                    break;
                                case GHAxLinkForcePosition.lfpMid:
                                    localResults.itemID = llLinkLine.MidPointId;
                                    break;
                                case GHAxLinkForcePosition.lfpEnd:
                                    localResults.itemID = llLinkLine.EndNode;
                                    break;
                            }
                        }
                    }
                }
            }

            // Method to get results coming from AXisVM into the dictionary
            public override bool FillDictWithResults(object recordArray)
            {
                // Attempt to cast the recordArray object into an array
                Array axArray = recordArray as Array;
                // If the cast fails, return false
                if (axArray == null) return false;

                // Getting the result case's type
                EResultType resultCaseType = axResultCase.GetResultCaseType().t;

                // A boolean to check if the result case's type is critical-type or envelope-type
                bool boolC_EOrE = (resultCaseType == EResultType.rtEnvelope
                    || resultCaseType == EResultType.rtCritical);

                // Getting one of the enum identifiers of the ELinkElementForce enum
                // by converting it into an int
                int enumID_linkForce =
                    (boolC_EOrE && axResultComponent != null)
                    ? (int)(ELinkElementForce)axResultComponent : -1;

                // Structuring the RLinkElementForces arrays into a list for easier manipulation
                List<RLinkElementForces> forceLinks = new List<RLinkElementForces>();
                // Every element is cast to RLinkElementForces; the list gives indexed access to
                // the following two records of a triple.
                foreach (RLinkElementForces result in axArray) forceLinks.Add(result);

                // Checks if link element is LL
                int i = 0;
                // A while loop is used because the step varies: 1 for a skipped or plain record,
                // and 3 for an envelope or critical triple.
                while (i < forceLinks.Count)
                {
                    // Records of any other link type are passed over without a child. In the
                    // compressing branch, only the link type of the first record of a triple is
                    // checked.
                    bool linkIsLL = forceLinks[i].lefLinkElementType == ELinkElementType.leLL;
                    if (!linkIsLL)
                    {

                    }
                    // If false, a simple iteration will be conducted to store all three 
                    // sections of local forces as axResultForce
                    else if (!boolC_EOrE)
                    {
                        // The ID is the 1-based position in the full array, so skipped records
                        // leave gaps: for records NN, LL, the LL child gets ID 2.
                        int useID = i + 1;
                        AxResultForceLLLinkElement node = (AxResultForceLLLinkElement)ResultHandler.GetByKey("LLLinkForce")
                                            .CreateNewInstance(useID, axResultCase, enumID_linkForce);
                        node.FillDictWithResults(forceLinks[i]);
                        axResultList.Add(node);
                    }
                    else
                    // If true, "compressing" iteration is conducted: Only the governing 
                    // sections' local forces are stored
                    {
                        // Getting useIDs
                        int groupInt, groupModulo;
                        // Group number counted from where the triple starts: i = 6 gives 3.
                        // Because non-LL records are skipped one at a time, i need not be a
                        // multiple of three here; i = 1 gives group 1.
                        groupInt = Math.DivRem(i, 3, out groupModulo) + 1;
                        // As for edge hinges, each record of the triple supplies only its own
                        // section: the first record section 1, the second section 2, the third
                        // section 3.
                        RLinkElementForces forceLink1 = forceLinks[i];
                        RLinkElementForces forceLink2 = forceLinks[i + 1];
                        RLinkElementForces forceLink3 = forceLinks[i + 2];
                        List<double> resultEnumList = new List<double>();
                        int minMaxIndex = 0;
                        // Only the six listed ELinkElementForce members add values; the list order
                        // matches the record offset within the triple.
                        switch (axResultComponent as ELinkElementForce?)
                        {
                            case ELinkElementForce.lefNx:
                                resultEnumList.Add(forceLink1.lefSection1.lefvNx);
                                resultEnumList.Add(forceLink2.lefSection2.lefvNx);
                                resultEnumList.Add(forceLink3.lefSection3.lefvNx);
                                break;
                            case ELinkElementForce.lefVy:
                                resultEnumList.Add(forceLink1.lefSection1.lefvVy);
                                resultEnumList.Add(forceLink2.lefSection2.lefvVy);
                                resultEnumList.Add(forceLink3.lefSection3.lefvVy);
                                break;
                            case ELinkElementForce.lefVz:
                                resultEnumList.Add(forceLink1.lefSection1.lefvVz);
                                resultEnumList.Add(forceLink2.lefSection2.lefvVz);
                                resultEnumList.Add(forceLink3.lefSection3.lefvVz);
                                break;
                            case ELinkElementForce.lefTx:
                                resultEnumList.Add(forceLink1.lefSection1.lefvTx);
                                resultEnumList.Add(forceLink2.lefSection2.lefvTx);
                                resultEnumList.Add(forceLink3.lefSection3.lefvTx);
                                break;
                            case ELinkElementForce.lefMy:
                                resultEnumList.Add(forceLink1.lefSection1.lefvMy);
                                resultEnumList.Add(forceLink2.lefSection2.lefvMy);
                                resultEnumList.Add(forceLink3.lefSection3.lefvMy);
                                break;
                            case ELinkElementForce.lefMz:
                                resultEnumList.Add(forceLink1.lefSection1.lefvMz);
                                resultEnumList.Add(forceLink2.lefSection2.lefvMz);
                                resultEnumList.Add(forceLink3.lefSection3.lefvMz);
                                break;
                        }
                        if (axResultCase.minMaxType.t == EMinMaxType.MMT_MIN)
                        {
                            double resultEnumExtreme = resultEnumList.Min();
                            // The first index of the smallest value is kept, so a tie goes to the
                            // earlier section.
                            minMaxIndex = resultEnumList.IndexOf(resultEnumExtreme);
                        }
                        else if (axResultCase.minMaxType.t == EMinMaxType.MMT_Maximum)
                        {
                            double resultEnumExtreme = resultEnumList.Max();
                            // The first index of the largest value is kept; values 1, 4, 4 give
                            // index 1.
                            minMaxIndex = resultEnumList.IndexOf(resultEnumExtreme);
                        }
                        // One child per triple, carrying the group number and the component ID.
                        AxResultForceLLLinkElement node = (AxResultForceLLLinkElement)ResultHandler.GetByKey("LLLinkForce")
                                            .CreateNewInstance(groupInt, axResultCase, enumID_linkForce);
                        // Fills the child from the governing record, which is i plus 0, 1 or 2.
                        node.FillDictWithResults(forceLinks[i + minMaxIndex]);
                        axResultList.Add(node);
                        // Together with the i += 1 below, the loop moves past the whole triple.
                        i += 2;
                    }
                    // Shared step for every branch, including skipped non-LL records.
                    i += 1;
                }
                // Returns true whether or not any LL record was found; StoreResults checks the
                // list count instead.
                return true;
            }

            // Method to get Column Headers
            public override List<string> GetColumnHeaders(ENUM_ItemType itemType)
            {
                // Headers come from the first child; an empty list gives no headers.
                if (axResultList.Count == 0) return (new List<string>());
                return axResultList[0].GetColumnHeaders(itemType);
            }

            // Method to convert all axResults into GH Structure
            public override GH_Structure<IGH_Goo> ConvertToGHStructure(ENUM_ItemType itemType,
                GH_Structure<IGH_Goo> ghs, GH_Path path, bool param = false)
            {
                // No children gives a new empty structure rather than the ghs passed in.
                if (axResultList.Count == 0) return (new GH_Structure<IGH_Goo>());
                for (int i = 0; i < axResultList.Count; i++)
                {
                    // Child i is written under the given path with i appended, e.g. {2} becomes
                    // {2;0}.
                    GH_Path newPath = path.AppendElement(i);
                    axResultList[i].ConvertToGHStructure(itemType, ghs, newPath);
                }
                return ghs;
            }

            /// <summary>
            /// Copies through CreateNewInstance with a cloned result case and -1 for a missing
            /// component, then shares axLinks and clones every child.
            /// </summary>
            public override AxResultValue Clone()
            {
                // When no component is set, -1 is passed, so the clone's component is null too.
                int enumID_LinkForce =
                        (axResultComponent == null)
                        ? -1 : (int)(ELinkElementForce)axResultComponent;
                AxResultForceAllLLLinkElements newInstance =
                    CreateNewInstance(this.itemID, this.axResultCase.Clone(), enumID_LinkForce)
                    as AxResultForceAllLLLinkElements;
                newInstance.isExtremeValue = this.isExtremeValue;
                // axLinks is an interface reference, so the copy points to the same link element
                // collection.
                newInstance.axLinks = this.axLinks;
                newInstance.axResultList.AddRange(this.axResultList.ConvertAll(x => x.Clone()));
                return newInstance;
            }

            /// <summary>
            /// Writes a header with item type and result interface, then each LL child's text on
            /// its own line.
            /// </summary>
            public override string ToString()
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(string.Format("{0} {1} (all) \n\n",
                    this.itemType, this.resultInterface));
                // Each child is cast to AxResultForceLLLinkElement in the loop.
                foreach (AxResultForceLLLinkElement LLLink in axResultList)
                    sb.Append(LLLink.ToString()).Append("\n");
                return sb.ToString();
            }
        }
        /// <summary>
        /// Collects the forces of all link elements and keeps NN-type records as
        /// AxResultForceNNLinkElement children. Unlike the LL type, it does not renumber local
        /// results afterwards, and in envelope and critical cases it keeps the first record of each
        /// triple without comparing sections.
        /// </summary>
        public class AxResultForceAllNNLinkElements : AxResultValue
        {
            // Stores the key of this result type
            public override string Key { get { return "AllNNLinkForce"; } }

            /// <summary>
            /// Link element collection of the model, set in StoreResults and copied over by Clone.
            /// </summary>
            IAxisVMLinkElements axLinks = null;
            // Stores the count of IAxisVMLinkElements' link elements
            int linkCount = 0;

            // Constructor
            public AxResultForceAllNNLinkElements() : base()
            {
                // Marks this result as a force result for NN links whose components are
                // ELinkElementForce values.
                this.resultInterface.t = GHAxResultInterface.rtForce;
                this.itemType.t = GHAxItemType.itNNLink;
                this.axAPIResultEnumType = typeof(ELinkElementForce);
            }

            // Creating a new instance of AxResultForceAllNNLinkElements
            public override AxResultValue CreateNewInstance(int itemID, AxResultCase axResultCase,
                int resultComponentEnumID)
            {
                // A negative ID gives a null component; zero and above are cast to
                // ELinkElementForce.
                Enum resultComponentEnum =
                    (resultComponentEnumID >= 0) ?
                    (ELinkElementForce)resultComponentEnumID : null;

                // Only the item ID, result case and component are set on the new instance.
                return new Structs.AxResultForceAllNNLinkElements()
                { itemID = itemID, axResultCase = axResultCase, axResultComponent = resultComponentEnum };
            }

            // Method to store the force results of all link elements extracted from the 
            // AxisVM model
            public override void StoreResults(IAxisVMModel axModel)
            {
                // Store the axis model's link elements
                // into axLinks

                axLinks = axModel.LinkElements;

                // Getting AxisVM's model's results
                IAxisVMResults axResults = axModel.Results;
                // Getting AxisVM's model-scope forces API
                IAxisVMForces axForces = axResults.Forces;
                // Getting the result case's type
                ENUM_ResultType analysisType = this.axResultCase.GetResultCaseType();
                // Without a known result case type, the error is recorded and the method returns
                // before any API call.
                if (analysisType == null)
                {
                    this.AddError(null, "Link Element Force", "Type of the result case could not be identified.", "");
                    return;
                }
                // Recognizes static or dynamic analysis type
                EAnalysisType axAnalysisType = this.axResultCase.GetAnalysisType().t;
                // Results can be targeted by using the result case's ID from
                // AxisVMResultCase.cs
                int caseOrEnvID = this.axResultCase.lcOrEnvID;
                // Results can also be targeted using level shapes or 
                // time instances
                int shapeOrTime = this.axResultCase.levelShapeOrTime > 0
                    ? this.axResultCase.levelShapeOrTime : 1;

                // Getting AxisVMLinkElement's link count
                int linkCount = axLinks.Count;
                // Filling the axResults array with all local forces of all link type 
                // depending on the result case's analysis type
                Array axResults2 = new RLinkElementForces[linkCount];
                // The array is pre-sized to the link count and passed by ref; the branch is chosen
                // by result type, and other types leave the array as it is.
                switch (analysisType.t)
                {
                    case EResultType.rtLoadCase:
                        int errorLoadCaseForce =
                            axForces.GetAllLinkElementForcesByLoadCaseId
                            (caseOrEnvID, shapeOrTime, axAnalysisType, ref axResults2);
                        // A return value of zero or below counts as failure and is mapped to an
                        // EForcesError member. Processing then stops.
                        if (errorLoadCaseForce <= 0)
                            this.AddError(Converter.GetErrorEnumMember<EForcesError>(errorLoadCaseForce),
                                "Link Element Force",
                                "Get all link element forces by load case ID has failed.", "");
                        // A return value of zero or below stops processing after the error is
                        // recorded.
                        if (errorLoadCaseForce <= 0) return;
                        break;
                    case EResultType.rtLoadCombination:
                        int errorLoadCombiForce =
                            axForces.GetAllLinkElementForcesByLoadCombinationId
                            (caseOrEnvID, shapeOrTime, axAnalysisType, ref axResults2);
                        if (errorLoadCombiForce <= 0)
                            this.AddError(Converter.GetErrorEnumMember<EForcesError>(errorLoadCombiForce),
                                "Link Element Force",
                                "Get all link element forces by load combination ID has failed.", "");
                        if (errorLoadCombiForce <= 0) return;
                        break;
                    case EResultType.rtEnvelope:
                        // Envelope and critical queries require a component; when it is missing
                        // the method returns silently.
                        if (this.axResultComponent == null) return;
                        ELinkElementForce resultTypeEnvLink = (ELinkElementForce)this.axResultComponent;

                        // EnvelopeUID has to be set on the forces object before the envelope
                        // query, because it selects the envelope.
                        axForces.EnvelopeUID = this.axResultCase.lcOrEnvUID;
                        int errorEnvLinkForce =
                            axForces.GetAllEnvelopeLinkElementForces
                            (this.axResultCase.minMaxType.t, axAnalysisType,
                            resultTypeEnvLink, ref axResults2);
                        if (errorEnvLinkForce <= 0)
                            this.AddError(Converter.GetErrorEnumMember<EForcesError>(errorEnvLinkForce),
                                "Link Element Force",
                                "Get all envelope link element forces has failed.", "");
                        if (errorEnvLinkForce <= 0) return;
                        break;
                    case EResultType.rtCritical:
                        // Critical queries also require a component and add the combination type
                        // to the call.
                        if (this.axResultComponent == null) return;
                        ELinkElementForce resultTypeCrtLink = (ELinkElementForce)this.axResultComponent;
                        int errorCriLinkForce =
                            axForces.GetAllCriticalLinkElementForces(
                            this.axResultCase.minMaxType.t,
                            this.axResultCase.combType.t, axAnalysisType,
                            resultTypeCrtLink, ref axResults2);
                        if (errorCriLinkForce <= 0)
                            this.AddError(Converter.GetErrorEnumMember<EForcesError>(errorCriLinkForce),
                                "Link Element Force",
                                "Get all link element forces for critical combination has failed.", "");
                        if (errorCriLinkForce <= 0) return;
                        break;
                }
                // Stops if the ref argument came back null.
                if (axResults2 == null) return;
                FillDictWithResults(axResults2);
                // No NN child means no record had NN type, so the message suggests the LL result
                // type.
                if (axResultList.Count == 0)
                {
                    this.AddError(null, "Link Element Force", 
                        "No NN Link Element is found. Result type may need to be changed to LL Link Force.", "");
                }
                
            }

            // Method to get results coming from AXisVM into the dictionary
            public override bool FillDictWithResults(object recordArray)
            {
                // Attempt to cast the recordArray object into an array
                Array axArray = recordArray as Array;
                // If the cast fails, return false
                if (axArray == null) return false;

                // Getting the result case's type
                EResultType resultCaseType = axResultCase.GetResultCaseType().t;

                // A boolean to check if the result case's type is critical-type or envelope-type
                bool boolC_EOrE = (resultCaseType == EResultType.rtEnvelope
                    || resultCaseType == EResultType.rtCritical);

                // Getting one of the enum identifiers of the ELinkElementForce enum
                // by converting it into an int
                int enumID_linkForce =
                    (boolC_EOrE && axResultComponent != null)
                    ? (int)(ELinkElementForce)axResultComponent : -1;

                // Iterating through the RLinkElementForces array and storing the NN link elements
                int count = 1;
                // count is the 1-based position of the record in the array, counting records of
                // every link type.
                foreach (RLinkElementForces result in axArray)
                {
                    int groupInt, groupModulo;
                    // Example: count 4 gives quotient 1 and remainder 1; count 5 gives quotient 1
                    // and remainder 2.
                    groupInt = Math.DivRem(count, 3, out groupModulo);
                    // Envelope and critical results are numbered per triple, so counts 1 to 3 give
                    // ID 1 and counts 4 to 6 give ID 2; other cases use the position itself.
                    int useID = boolC_EOrE ? groupInt + 1 : count;
                    // In envelope and critical cases, only records with remainder 1 (counts 1, 4,
                    // 7 and so on) are considered, which is the first record of each triple. In
                    // every case the record must be of NN type.
                    if ((!boolC_EOrE || groupModulo == 1) && result.lefLinkElementType == ELinkElementType.leNN)
                    {
                        // Looks up the type registered as NNLinkForce and asks for a new instance;
                        // the cast expects that key to map to AxResultForceNNLinkElement.
                        AxResultForceNNLinkElement node = (AxResultForceNNLinkElement)ResultHandler.GetByKey("NNLinkForce")
                                        .CreateNewInstance(useID, axResultCase, enumID_linkForce);
                        node.FillDictWithResults(result);
                        axResultList.Add(node);
                    }

                    // Incremented for every record, kept or not, so the count stays aligned with
                    // the array position.
                    count++;
                }
               
                // Returns true even when no NN record was found; StoreResults reports that case.
                return true;
            }

            // Method to get Column Headers
            public override List<string> GetColumnHeaders(ENUM_ItemType itemType)
            {   
                // Headers come from the first child; an empty list gives an empty header list.
                if (axResultList.Count == 0) return (new List<string>());
                return axResultList[0].GetColumnHeaders(itemType);
            }

            // Method to convert all axResults into GH Structure
            public override GH_Structure<IGH_Goo> ConvertToGHStructure(ENUM_ItemType itemType,
                GH_Structure<IGH_Goo> ghs, GH_Path path, bool param = false)
            {
                // No children gives a new empty structure, not the ghs passed in.
                if (axResultList.Count == 0) return (new GH_Structure<IGH_Goo>());
                for (int i = 0; i < axResultList.Count; i++)
                {
                    GH_Path newPath = path.AppendElement(i);
                    // Child i writes into the shared ghs under the given path with i appended.
                    axResultList[i].ConvertToGHStructure(itemType, ghs, newPath);
                }
                return ghs;
            }

            /// <summary>
            /// Clones through CreateNewInstance with a cloned result case, then shares axLinks and
            /// clones each child into the new list.
            /// </summary>
            public override AxResultValue Clone()
            {
                // When no component is set, -1 is passed, so the clone's component is null too.
                int enumID_LinkForce =
                        (axResultComponent == null)
                        ? -1 : (int)(ELinkElementForce)axResultComponent;
                AxResultForceAllNNLinkElements newInstance =
                    CreateNewInstance(this.itemID, this.axResultCase.Clone(), enumID_LinkForce)
                    as AxResultForceAllNNLinkElements;
                newInstance.isExtremeValue = this.isExtremeValue;
                // Both instances refer to the same link element collection.
                newInstance.axLinks = this.axLinks;
                newInstance.axResultList.AddRange(this.axResultList.ConvertAll(x => x.Clone()));
                return newInstance;
            }

            public override string ToString()
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(string.Format("{0} {1} (all) \n\n",
                    this.itemType, this.resultInterface));
                // Each child is cast to AxResultForceNNLinkElement and written on its own line
                // after the header.
                foreach (AxResultForceNNLinkElement NNLink in axResultList)
                    sb.Append(NNLink.ToString()).Append("\n");
                return sb.ToString();
            }
        }
        /// <summary>
        /// Collects the forces of all nodal supports as AxResultForceNodalSupport children, one per
        /// record, with no triple handling and no type filter.
        /// </summary>
        public class AxResultForceAllNodalSupports : AxResultValue
        {
            // Stores the key of this result type
            public override string Key { get { return "AllNodalSupportForce"; } }

            /// <summary>
            /// Nodal support collection of the model, set in StoreResults and copied over by Clone.
            /// </summary>
            IAxisVMNodalSupports axNodalSupports = null;
            // Stores the count of IAxisVMNodalSupports' nodal supports
            int nsCount = 0;

            // Constructor
            public AxResultForceAllNodalSupports() : base()
            {
                // Marks this result as a force result for nodal supports whose components are
                // ENodalSupportForce values.
                this.resultInterface.t = GHAxResultInterface.rtForce;
                this.itemType.t = GHAxItemType.itNodalSupport;
                this.axAPIResultEnumType = typeof(ENodalSupportForce);
            }

            // Creating a new instance of AxResultForceAllNodalSupports
            public override AxResultValue CreateNewInstance(int itemID, AxResultCase axResultCase,
                int resultComponentEnumID)
            {
                // A negative ID gives a null component; zero and above are cast to
                // ENodalSupportForce.
                Enum resultComponentEnum =
                    (resultComponentEnumID >= 0) ?
                    (ENodalSupportForce)resultComponentEnumID : null;

                // Only the item ID, result case and component are set; axNodalSupports stays null
                // until StoreResults or Clone assigns it.
                return new Structs.AxResultForceAllNodalSupports()
                { itemID = itemID, axResultCase = axResultCase, axResultComponent = resultComponentEnum };
            }

            // Method to store the force results of all nodal supports extracted from the 
            // AxisVM model
            public override void StoreResults(IAxisVMModel axModel)
            {
                // Store the axis model's nodal supports
                // into axNodalSupports

                axNodalSupports = axModel.NodalSupports;

                // Getting AxisVM's model's results
                IAxisVMResults axResults = axModel.Results;
                // Getting AxisVM's model-scope forces API
                IAxisVMForces axForces = axResults.Forces;
                // Getting the result case's type
                ENUM_ResultType analysisType = this.axResultCase.GetResultCaseType();
                // Without a known result case type, the error is recorded and nothing is fetched.
                if (analysisType == null)
                {
                    this.AddError(null, "Nodal Support Force", "Type of the result case could not be identified.", "");
                    return;
                }
                // Recognizes static or dynamic analysis type
                EAnalysisType axAnalysisType = this.axResultCase.GetAnalysisType().t;
                // Results can be targeted by using the result case's ID from
                // AxisVMResultCase.cs
                int caseOrEnvID = this.axResultCase.lcOrEnvID;
                // Results can also be targeted using level shapes or 
                // time instances
                int shapeOrTime = this.axResultCase.levelShapeOrTime > 0
                    ? this.axResultCase.levelShapeOrTime : 1;

                // Getting AxisVMNodalSupports's support count
                nsCount = axNodalSupports.Count;
                // Filling the axResults array with all local forces of all Nodal supports 
                // depending on the result case's analysis type
                Array axResults2 = new RNodalSupportForceValues[nsCount];
                // The array is sized to the support count and passed by ref; each result type uses
                // its own API call, and other types leave the array unchanged.
                switch (analysisType.t)
                {
                    case EResultType.rtLoadCase:
                        int errorLoadCaseForce =
                            axForces.GetAllNodalSupportForcesByLoadCaseId
                            (caseOrEnvID, shapeOrTime, axAnalysisType, ref axResults2);
                        // A return value of zero or below counts as failure and is mapped to an
                        // EForcesError member. Processing then stops.
                        if (errorLoadCaseForce <= 0)
                            this.AddError(Converter.GetErrorEnumMember<EForcesError>(errorLoadCaseForce),
                                "Nodal Support Force",
                                "Get all nodal support forces by load case ID has failed.", "");
                        // Zero or below counts as failure: the code is mapped to an EForcesError
                        // member, reported, and processing stops.
                        if (errorLoadCaseForce <= 0) return;
                        break;
                    case EResultType.rtLoadCombination:
                        int errorLoadCombiForce =
                            axForces.GetAllNodalSupportForcesByLoadCombinationId
                            (caseOrEnvID, shapeOrTime, axAnalysisType, ref axResults2);
                        if (errorLoadCombiForce <= 0)
                            this.AddError(Converter.GetErrorEnumMember<EForcesError>(errorLoadCombiForce),
                                "Nodal Support Force",
                                "Get all nodal support forces by load combination ID has failed.", "");
                        if (errorLoadCombiForce <= 0) return;
                        break;
                    case EResultType.rtEnvelope:
                        // Envelope and critical queries need a component to rank by; without one
                        // the method returns without an error.
                        if (this.axResultComponent == null) return;
                        ENodalSupportForce resultTypeEnvNS = (ENodalSupportForce)this.axResultComponent;

                        // The envelope is chosen through EnvelopeUID, which must be set before the
                        // envelope call.
                        axForces.EnvelopeUID = this.axResultCase.lcOrEnvUID;
                        int errorEnvNSForce =
                            axForces.GetAllEnvelopeNodalSupportForces
                            (this.axResultCase.minMaxType.t, axAnalysisType,
                            resultTypeEnvNS, ref axResults2);
                        if (errorEnvNSForce <= 0)
                            this.AddError(Converter.GetErrorEnumMember<EForcesError>(errorEnvNSForce),
                                "Nodal Support Force",
                                "Get all envelope nodal support forces has failed.", "");
                        if (errorEnvNSForce <= 0) return;
                        break;
                    case EResultType.rtCritical:
                        // Critical queries pass min/max type, combination type, analysis type and
                        // component.
                        if (this.axResultComponent == null) return;
                        ENodalSupportForce resultTypeCrtNS = (ENodalSupportForce)this.axResultComponent;
                        int errorCriNSForce =
                            axForces.GetAllCriticalNodalSupportForces(
                            this.axResultCase.minMaxType.t, 
                            this.axResultCase.combType.t, axAnalysisType,
                            resultTypeCrtNS, ref axResults2);
                        if (errorCriNSForce <= 0)
                            this.AddError(Converter.GetErrorEnumMember<EForcesError>(errorCriNSForce),
                                "Nodal Support Force",
                                "Get all nodal support forces for critical combination has failed.", "");
                        if (errorCriNSForce <= 0) return;
                        break;
                }
                // Stops if the ref argument came back null.
                if (axResults2 == null) return;
                // Unlike the link types, no message is recorded when this produces no child.
                this.FillDictWithResults(axResults2);
            }

            // Method to get results coming from AXisVM into the dictionary
            public override bool FillDictWithResults(object recordArray)
            {
                // Attempt to cast the recordArray object into an array
                Array axArray = recordArray as Array;
                // If the cast fails, return false
                if (axArray == null) return false;

                // Getting the result case's type
                EResultType resultCaseType = axResultCase.GetResultCaseType().t;

                // A boolean to check if the result case's type is critical-type or envelope-type
                bool boolC_EOrE = (resultCaseType == EResultType.rtEnvelope
                    || resultCaseType == EResultType.rtCritical);

                // Getting one of the enum identifiers of the ENodalSupportForce enum
                // by converting it into an int
                int enumID_nsForce =
                    (boolC_EOrE && axResultComponent != null)
                    ? (int)(ENodalSupportForce)axResultComponent : -1;

                // Iterating through the RNodalSupportForceValues array
                int count = 1;
                // Each record becomes one child, numbered 1, 2, 3 in array order for every result
                // type; in envelope and critical cases the component ID is passed on, otherwise
                // -1.
                foreach (RNodalSupportForceValues result in axArray)
                {
                    // Looks up the type registered as NodalSupportForce; the cast expects
                    // AxResultForceNodalSupport.
                    AxResultForceNodalSupport node = (AxResultForceNodalSupport)ResultHandler.GetByKey("NodalSupportForce")
                                        .CreateNewInstance(count, axResultCase, enumID_nsForce);
                    node.FillDictWithResults(result);
                    axResultList.Add(node);
                    // Advances once per record, so the IDs match the 1-based array position.
                    count++;
                }
                return true;
            }

            // Method to get Column Headers
            public override List<string> GetColumnHeaders(ENUM_ItemType itemType)
            {
                // Headers come from the first child; with no children an empty list is returned.
                if (axResultList.Count == 0) return (new List<string>());
                return axResultList[0].GetColumnHeaders(itemType);
            }

            // Method to convert all axResults into GH Structure
            public override GH_Structure<IGH_Goo> ConvertToGHStructure(ENUM_ItemType itemType,
                GH_Structure<IGH_Goo> ghs, GH_Path path, bool param = false)
            {
                // No children gives a new empty structure rather than the ghs passed in.
                if (axResultList.Count == 0) return (new GH_Structure<IGH_Goo>());
                for (int i = 0; i < axResultList.Count; i++)
                {
                    GH_Path newPath = path.AppendElement(i);
                    // Child i is written into the shared ghs under the given path with i appended.
                    axResultList[i].ConvertToGHStructure(itemType, ghs, newPath);
                }
                return ghs;
            }

            /// <summary>
            /// Clones through CreateNewInstance with a cloned result case and -1 for a missing
            /// component, then copies the flag, shares the support collection and clones each
            /// child.
            /// </summary>
            public override AxResultValue Clone()
            {
                // When no component is set, -1 is passed, so the clone's component is null too.
                int enumID_NSForce =
                        (axResultComponent == null)
                        ? -1 : (int)(ENodalSupportForce)axResultComponent;
                AxResultForceAllNodalSupports newInstance =
                    CreateNewInstance(this.itemID, this.axResultCase.Clone(), enumID_NSForce)
                    as AxResultForceAllNodalSupports;
                newInstance.isExtremeValue = this.isExtremeValue;
                // The support collection is an interface reference, so both instances share it.
                newInstance.axNodalSupports = this.axNodalSupports;
                newInstance.axResultList.AddRange(this.axResultList.ConvertAll(x => x.Clone()));
                return newInstance;
            }

            public override string ToString()
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(string.Format("{0} {1} (all) \n\n",
                    this.itemType, this.resultInterface));
                // Each child is cast to AxResultForceNodalSupport and written on its own line
                // after the header.
                foreach (AxResultForceNodalSupport node in axResultList) 
                    sb.Append(node.ToString()).Append("\n");
                return sb.ToString();
            }
        }
        public partial class AxResultForceAllSprings : AxResultValue
        {
            // Stores the key of this result type
            public override string Key { get { return "AllSpringForce"; } }

            /// <summary>
            /// Line collection of the model, null when an instance is created.
            /// </summary>
            IAxisVMLines axLines = null;
            // Stores the count of IAxisVMLines' Spring
            int springCount = 0;
            /// <summary>
            /// Public int-to-int map, created empty with each instance.
            /// </summary>
            public Dictionary<int, int> springIDToLineIDDict = new Dictionary<int, int>();

            // Constructor
            public AxResultForceAllSprings() : base()
            {
                // Marks this result as a force result for springs whose components are
                // ESpringForce values.
                this.resultInterface.t = GHAxResultInterface.rtForce;
                this.itemType.t = GHAxItemType.itSpring;
                this.axAPIResultEnumType = typeof(ESpringForce);
            }

            // Creating a new instance of AxResultForceAllSprings
            public override AxResultValue CreateNewInstance(int itemID, AxResultCase axResultCase,
                int resultComponentEnumID)
            {
                // A negative ID gives a null component; zero and above are cast to ESpringForce.
                Enum resultComponentEnum =
                    (resultComponentEnumID >= 0) ?
                    (ESpringForce)resultComponentEnumID : null;

                // Only the item ID, result case and component are set; the new instance starts
                // with its own empty map.
                return new Structs.AxResultForceAllSprings()
                { itemID = itemID, axResultCase = axResultCase, axResultComponent = resultComponentEnum };
            }
        }
    }
}
