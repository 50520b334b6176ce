/*
 * Wraps AxisVM link-element and spring force results so they can be passed to Grasshopper. For LL
 * links, StoreResults queries the model's force interface according to the result case type. For
 * envelopes and critical combinations it fetches each of the three sections separately and keeps
 * the whole record of the section whose chosen component is extreme. FillDictWithResults then
 * builds start, mid and end AxResultLocal children, and StoreResults relabels their item IDs with
 * the master line's node IDs. The later members (extremum search, value lookup, combination
 * storing, tree output) all index into that child list and share the combination field that
 * StoreResults sets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using AxisVM;
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;
using Rhino.Display;
using Rhino.Geometry;
using DialogResult = System.Windows.Forms.DialogResult;
using MessageBox = System.Windows.Forms.MessageBox;
using MessageBoxButtons = System.Windows.Forms.MessageBoxButtons;
using MessageBoxIcon = System.Windows.Forms.MessageBoxIcon;

namespace GrassHopperToAxisVM
{
    public partial class Structs
    {
        public partial class AxResultForceNNLinkElement : AxResultValue
        {
            /// <summary>
            /// Resolves the combination name for the first child and then lets that child store it.
            /// The API is queried only while the combination field is still null, so a value
            /// already found by StoreResults is reused without another call.
            /// </summary>
            public override void StoreCombinationString(
                AxisVM.IAxisVMModel axModel,
                Grasshopper.Kernel.Data.GH_Path path)
            {               
                // Only the first child is used. After GetExtremeResultValue has run, that is the
                // single extreme child kept in the clone's list.
                Structs.AxResultLocal axResult = axResultList[0] as Structs.AxResultLocal;
                // combination variable is initialized during "StoreResults"
                // if it's null, we have to call the required function
                if (combination == null)
                {
                    AxisVM.IAxisVMResults axisResults 
                        = axModel.Results;
                    AxisVM.IAxisVMForces axForces 
                        = axisResults.Forces;

                    // Without a recognised result case type there is nothing to query, so an error
                    // is recorded and the child's own storing step is skipped as well.
                    Structs.ENUM_ResultType resultCaseType 
                        = axResultCase.GetResultCaseType();
                    if (resultCaseType == null)
                    {
                        AddError(null,
                            "Link Element Force",
                            "Type of the result case could not be identified.",
                            "");
                        return;
                    }
                    // The analysis type is passed to both the envelope query and the
                    // critical-combination query below.
                    AxisVM.EAnalysisType analysisType
                        = axResultCase.GetAnalysisType().t;
                    int lcEnvId = axResultCase.lcOrEnvID;
                    // A non-positive level, shape or time value falls back to 1. For example, 0
                    // becomes 1 and 3 stays 3.
                    int shapeTimeId = axResultCase.levelShapeOrTime > 0 ? axResultCase.levelShapeOrTime : 1;
                    AxisVM.RLinkElementForces lef 
                        = new AxisVM.RLinkElementForces();
                    
                    // The axLis returns a null combination if
                    // the result case is not a combination or envelope
                    switch (resultCaseType.t)
                    {              
                        // For a plain load case or load combination no API call is made; the
                        // case's own name is copied into the child's extreme combination.
                        case EResultType.rtLoadCase:
                            // string.Copy gives the child its own string instance rather than the
                            // one held by the result case.
                            axResult.extremeCombination = 
                                string.Copy(axResultCase.loadCaseName);
                            break;
                    
                        case EResultType.rtLoadCombination:
                            axResult.extremeCombination = 
                                string.Copy(axResultCase.loadCombName);
                            break;
                    
                        // Envelope and critical queries need a specific force component to rank
                        // by, so without one the method returns without storing anything.
                        case EResultType.rtEnvelope:
                            if (axResultComponent == null)
                                return;
                    
                            // The stored component Enum is cast to the API's link force enum; it
                            // is only ever set from ELinkElementForce values in CreateNewInstance.
                            AxisVM.ELinkElementForce envelopeElementForceType = 
                                (AxisVM.ELinkElementForce)axResultComponent;
            
                            // The envelope to read is chosen through this property on the forces
                            // interface, so it has to be set before the envelope query.
                            axForces.EnvelopeUID = axResultCase.lcOrEnvUID;
                            // This query always asks for section 1, and its combination name comes
                            // back through the ref argument straight into the combination field.
                            int envErrCode = axForces.GetEnvelopeLinkElementForces(itemID,
                                1,
                                axResultCase.minMaxType.t,
                                analysisType,
                                envelopeElementForceType,
                                ref lef,
                                ref combination);
                            // The API reports failure with a code of zero or less, which Converter
                            // maps to an EForcesError member for the error message. Processing
                            // continues, and combination stays as returned.
                            if (envErrCode <= 0)
                                AddError(Converter.GetErrorEnumMember<EForcesError>(envErrCode),
                                    "Link Element Force",
                                    string.Format("Link #{0}: get envelope forces has failed.", itemID),
                                    "");
                            break;
                
                        // The critical query also takes the combination type from the result case
                        // and does not set EnvelopeUID.
                        case EResultType.rtCritical:
                            if (axResultComponent == null)
                                return;
                            
                            AxisVM.ELinkElementForce iterationCombElementForceType =
                                (AxisVM.ELinkElementForce)axResultComponent;
                            int iterCombErrCode = axForces.GetCriticalLinkElementForces(itemID,
                                1,
                                axResultCase.minMaxType.t,
                                axResultCase.combType.t,
                                analysisType,
                                iterationCombElementForceType,
                                ref lef,
                                ref combination);
                            if (iterCombErrCode <= 0)
                                AddError(Converter.GetErrorEnumMember<EForcesError>(iterCombErrCode),
                                    "Link Element Force",
                                    string.Format("Link #{0}: get forces for critical combination has failed.", itemID),
                                    "");                            
                            break;
                    }

                    // if the result case is a simple load case or load combination
                    // or check didn't invoke a valid combination (for instance
                    // if the load case is not included in the iteration envelope)
                    // The func used has cout all possible combination names
                    // and return one from it.
                    if ((combination != null) && (combination != ""))
                    {
                        // Only a non-empty name overwrites the child's combination. A null or
                        // empty result leaves whatever the child already held.
                        axResult.combination = combination;
                    }
                }
                // Storing...
                axResult.StoreCombinationString(axModel, path);
            }

            /// <summary>
            /// Returns no headers when there are no children. Otherwise it prefixes the result case
            /// and link ID columns to the first child's headers, on the basis that all children
            /// share one layout.
            /// </summary>
            public override List<string> GetColumnHeaders(
                Structs.ENUM_ItemType itemType)
            {
                if (axResultList.Count == 0)
                    return new List<string>();

                // These two columns match the two values ConvertToGHStructure writes before the
                // children: the result case text and the item ID.
                var retList = new List<string>() {
                    "ResultCase",
                    "NNLinkID" };
                retList.AddRange(axResultList[0].GetColumnHeaders(itemType));
                return retList;
            }

            /// <summary>
            /// Writes this link into the tree. The result case text goes once on the parent branch,
            /// the item ID goes on the given path, and every child is written under the path
            /// extended by 0.
            /// </summary>
            public override GH_Structure<IGH_Goo> ConvertToGHStructure(
                ENUM_ItemType itemType,
                GH_Structure<IGH_Goo> ghs,
                GH_Path path,
                bool param = false)
            {
                // With no children, a new empty structure is returned instead of the passed-in
                // ghs, so callers get nothing added for this item.
                if (axResultList.Count == 0)
                    return new GH_Structure<IGH_Goo>();

                GH_Path localPath = path.Copy();
                // The result case string is added only when the parent branch is missing or empty.
                // Several links sharing a parent branch therefore produce a single header entry.
                if (!ghs.PathExists(path.CullElement())
                    || ghs.get_Branch(path.CullElement()).Count == 0)
                    ghs.Append(
                        new GH_String(axResultCase.ToString()),
                        path.CullElement());
                // The item ID is stored as a GH_Number on this link's own path.
                ghs.Append(
                    new GH_Number(itemID),
                    path);

                // Children all share one sub-path and append into it in list order.
                localPath = path.AppendElement(0);
                for (int i = 0; i < axResultList.Count; i++)
                {                    
                    axResultList[i].ConvertToGHStructure(itemType, ghs, localPath);
                }
                return ghs;
            }

            /// <summary>
            /// Builds a copy through CreateNewInstance and then copies the fields that the factory
            /// does not set.
            /// </summary>
            public override AxResultValue Clone()
            {
                // Cloning what we can, casting needed as overridden clone functions do not return this class
                int elementID 
                    = axResultComponent == null ? 
                        -1 : 
                        (int)((AxisVM.ELinkElementForce)axResultComponent);
                // The result case is cloned, so the copy does not share it with this instance. The
                // -1 component ID tells CreateNewInstance to leave the component null.
                Structs.AxResultForceNNLinkElement cloneObj = 
                    CreateNewInstance(
                        itemID,
                        axResultCase.Clone(),
                        elementID)
                    as Structs.AxResultForceNNLinkElement;
                // The extreme flag and combination name are copied by hand because
                // CreateNewInstance leaves them at their defaults.
                cloneObj.isExtremeValue = this.isExtremeValue;
                cloneObj.combination = this.combination == null ? null : string.Copy(this.combination);
            
                // Children are cloned one by one, so changing the copy's list or its entries
                // leaves this instance's children untouched.
                cloneObj.axResultList.AddRange(
                    this.axResultList.ConvertAll<AxResultValue>(x => x.Clone()));
                return cloneObj;
            }

            /// <summary>
            /// Produces a header line with item type, ID and result interface, followed by each
            /// child's text. Every child is cast to AxResultLocal in the loop.
            /// </summary>
            public override string ToString()
            {
                StringBuilder result = new StringBuilder();
                result.Append(string.Format("{0} #{1}, {2} \n\n",
                    itemType,
                    itemID,
                    resultInterface));

                foreach (Structs.AxResultLocal axResult in axResultList)
                    result.Append(axResult.ToString()).Append("\n");

                return result.ToString();
            }
        }

        /// <summary>
        /// Force results of an LL link element, held as three AxResultLocal children for the start,
        /// mid and end sections. These children are relabelled with the master line's node IDs.
        /// </summary>
        public class AxResultForceLLLinkElement : AxResultValue
        {
            /// <summary>
            /// Fixed identifier string for this result kind.
            /// </summary>
            public override string Key { get => "LLLinkForce"; }

            /// <summary>
            /// Combination name shared across the class. StoreResults fills it from the API,
            /// FillDictWithResults copies it into each child, and StoreCombinationString reuses it
            /// when it is not null.
            /// </summary>
            private string combination = null;

            /// <summary>
            /// Marks the result as a force on an LL link and names ELinkElementForce as the API
            /// enum. The component descriptions are keyed by that enum, with line-distributed
            /// units.
            /// </summary>
            public AxResultForceLLLinkElement()
            {
                resultInterface.t = GHAxResultInterface.rtForce;
                itemType.t = GHAxItemType.itLLLink;
                axAPIResultEnumType = typeof(AxisVM.ELinkElementForce);
                // The six entries cover the three force components and three moments that
                // FillDictWithResults stores for every section.
                resCompDesciptions = new Dictionary<Enum, string>
                {
                    {AxisVM.ELinkElementForce.lefNx, "Force x component ([kN/m] for LL links)"},
                    {AxisVM.ELinkElementForce.lefVy, "Force y component ([kN/m] for LL links)"},
                    {AxisVM.ELinkElementForce.lefVz, "Force z component ([kN/m] for LL links)"},
                    {AxisVM.ELinkElementForce.lefTx, "Tx twisting moment ([kNm/m] for LL links)"},
                    {AxisVM.ELinkElementForce.lefMy, "My bending moment ([kNm/m] for LL links)"},
                    {AxisVM.ELinkElementForce.lefMz, "Mz bending moment ([kNm/m] for LL links)"}
                };
            }

            /// <inheritdoc />
            public override AxResultValue CreateNewInstance(
                int itemID,
                AxResultCase axResultCase,
                int resultComponentEnumID)
            {
                // Any negative ID means no specific component, which is the convention Clone uses
                // with -1. Zero and above are cast straight to ELinkElementForce.
                Enum axResComp = null;
                
                if (resultComponentEnumID < 0)
                    axResComp = null;
                else
                    axResComp = (AxisVM.ELinkElementForce)resultComponentEnumID;
                
                // Only ID, result case and component are set. Children, the extreme flag and the
                // combination start empty.
                return new AxResultForceLLLinkElement()
                {
                    itemID = itemID,
                    axResultCase = axResultCase,
                    axResultComponent = axResComp
                };
            }

            /// <summary>
            /// Reads forces for one LL link from the model and fills the three section children,
            /// then relabels them with node IDs. The combination field ends up with the API's name,
            /// or the name of the chosen section for envelope and critical cases.
            /// </summary>
            public override void StoreResults(AxisVM.IAxisVMModel axModel)
            {
                AxisVM.IAxisVMLinkElements axLinkElements
                    = axModel.LinkElements;
                AxisVM.IAxisVMResults axisResults
                    = axModel.Results;
                AxisVM.IAxisVMForces axForces
                    = axisResults.Forces;

                Structs.ENUM_ResultType resultCaseType
                    = axResultCase.GetResultCaseType();
                // An unidentifiable result case records an error and leaves the child list empty.
                if (resultCaseType == null)
                {
                    AddError(null,
                        "Link Element Force",
                        "Type of the result case could not be identified.",
                        "");
                    return;
                }
                AxisVM.EAnalysisType analysisType
                    = axResultCase.GetAnalysisType().t;
                int lcEnvId = axResultCase.lcOrEnvID;
                // Non-positive level, shape or time values are sent to the API as 1. For example,
                // -1 becomes 1.
                int shapeTimeId = axResultCase.levelShapeOrTime > 0 ? axResultCase.levelShapeOrTime : 1;
                AxisVM.RLinkElementForces lef
                    = new AxisVM.RLinkElementForces();

                switch (resultCaseType.t)
                {
                    // The simple result cases
                    case EResultType.rtLoadCase:
                        // One call returns all three sections for a load case and writes the
                        // combination name into the field through the ref argument.
                        int lcErrCode
                            = axForces.GetLinkElementForcesByLoadCaseId(itemID,
                                lcEnvId,
                                shapeTimeId,
                                analysisType,
                                ref lef,
                                ref combination);
                        // Failure codes are reported, but the break still reaches the null check
                        // below, which decides whether anything gets filled.
                        if (lcErrCode <= 0)
                            AddError(Converter.GetErrorEnumMember<EForcesError>(lcErrCode),
                                "Link Element Force",
                                string.Format("Link #{0}: get forces by load case ID has failed.", itemID),
                                "");
                        break;

                    case EResultType.rtLoadCombination:
                        // Same as the load case path, but the ID is read as a load combination ID.
                        int lcombErrCode
                            = axForces.GetLinkElementForcesByLoadCombinationId(itemID,
                                lcEnvId,
                                shapeTimeId,
                                analysisType,
                                ref lef,
                                ref combination);
                        if (lcombErrCode <= 0)
                            AddError(Converter.GetErrorEnumMember<EForcesError>(lcombErrCode),
                                "Link Element Force",
                                string.Format("Link #{0}: get forces by load combination ID has failed.", itemID),
                                "");                        
                        break;

                    // Advanced function
                    case EResultType.rtEnvelope:
                        // An envelope has to be ranked by one component, so a null component ends
                        // the method with no children created.
                        if (axResultComponent == null)
                            return;

                        AxisVM.ELinkElementForce envelopeElementForceType =
                            (AxisVM.ELinkElementForce)axResultComponent;

                        // Need a long implementation as Envelope does not tell you
                        // the associated Load Comb/Case
                        axForces.EnvelopeUID = axResultCase.lcOrEnvUID;
                        // Each of the three calls returns the envelope record for one section
                        // along with its own combination name, so each section may come from a
                        // different combination.
                        AxisVM.RLinkElementForces lefEnvSec1 = new AxisVM.RLinkElementForces();
                        string combEnvSec1 = null;
                        int envSec1ErrCode
                            = axForces.GetEnvelopeLinkElementForces(
                                itemID,
                                1,
                                axResultCase.minMaxType.t,
                                analysisType,
                                envelopeElementForceType,
                                ref lefEnvSec1,
                                ref combEnvSec1);
                        // The section 2 query is the same call with section index 2 and its own
                        // record and name variables.
                        AxisVM.RLinkElementForces lefEnvSec2 = new AxisVM.RLinkElementForces();
                        string combEnvSec2 = null;
                        int envSec2ErrCode
                            = axForces.GetEnvelopeLinkElementForces(
                                itemID,
                                2,
                                axResultCase.minMaxType.t,
                                analysisType,
                                envelopeElementForceType,
                                ref lefEnvSec2,
                                ref combEnvSec2);
                        // The section 3 query follows the same pattern with index 3.
                        AxisVM.RLinkElementForces lefEnvSec3 = new AxisVM.RLinkElementForces();
                        string combEnvSec3 = null;
                        int envSec3ErrCode
                            = axForces.GetEnvelopeLinkElementForces(
                                itemID,
                                3,
                                axResultCase.minMaxType.t,
                                analysisType,
                                envelopeElementForceType,
                                ref lefEnvSec3,
                                ref combEnvSec3);
                        // Each failed section is reported separately, so a link can produce up to
                        // three errors here.
                        if (envSec1ErrCode <= 0)
                            AddError(Converter.GetErrorEnumMember<EForcesError>(envSec1ErrCode),
                                "Link Element Force",
                                string.Format("Link #{0}: get envelope forces has failed.", itemID),
                                "");
                        if (envSec2ErrCode <= 0)
                            AddError(Converter.GetErrorEnumMember<EForcesError>(envSec2ErrCode),
                                "Link Element Force",
                                string.Format("Link #{0}: get envelope forces has failed.", itemID),
                                "");
                        if (envSec3ErrCode <= 0)
                            AddError(Converter.GetErrorEnumMember<EForcesError>(envSec3ErrCode),
                                "Link Element Force",
                                string.Format("Link #{0}: get envelope forces has failed.", itemID),
                                "");
                        // if everything went right, get the corresponding combination
                        if ((envSec1ErrCode > 0) && (envSec2ErrCode > 0) && (envSec3ErrCode > 0))
                        {
                            // Records and names are kept in matching order, so one index picks
                            // both the force record and the combination that caused it.
                            var combs = new List<AxisVM.RLinkElementForces>()
                                { lefEnvSec1, lefEnvSec2, lefEnvSec3 };
                            var combNames = new List<string>()
                            { combEnvSec1, combEnvSec2, combEnvSec3 };
                            
                            List<double> combResultValue
                                = new List<double>();
                            int combIndex = -1;
                            // From each record only the section it was queried for is read, for
                            // example section 2 of the second call, for the chosen component.
                            switch (envelopeElementForceType)
                            {
                                case AxisVM.ELinkElementForce.lefNx:
                                    combResultValue.Add(lefEnvSec1.lefSection1.lefvNx);
                                    combResultValue.Add(lefEnvSec2.lefSection2.lefvNx);
                                    combResultValue.Add(lefEnvSec3.lefSection3.lefvNx);
                                    break;
                                case AxisVM.ELinkElementForce.lefVy:
                                    combResultValue.Add(lefEnvSec1.lefSection1.lefvVy);
                                    combResultValue.Add(lefEnvSec2.lefSection2.lefvVy);
                                    combResultValue.Add(lefEnvSec3.lefSection3.lefvVy);
                                    break;
                                case AxisVM.ELinkElementForce.lefVz:
                                    combResultValue.Add(lefEnvSec1.lefSection1.lefvVz);
                                    combResultValue.Add(lefEnvSec2.lefSection2.lefvVz);
                                    combResultValue.Add(lefEnvSec3.lefSection3.lefvVz);
                                    break;
                                case AxisVM.ELinkElementForce.lefTx:
                                    combResultValue.Add(lefEnvSec1.lefSection1.lefvTx);
                                    combResultValue.Add(lefEnvSec2.lefSection2.lefvTx);
                                    combResultValue.Add(lefEnvSec3.lefSection3.lefvTx);
                                    break;
                                case AxisVM.ELinkElementForce.lefMy:
                                    combResultValue.Add(lefEnvSec1.lefSection1.lefvMy);
                                    combResultValue.Add(lefEnvSec2.lefSection2.lefvMy);
                                    combResultValue.Add(lefEnvSec3.lefSection3.lefvMy);
                                    break;
                                case AxisVM.ELinkElementForce.lefMz:
                                    combResultValue.Add(lefEnvSec1.lefSection1.lefvMz);
                                    combResultValue.Add(lefEnvSec2.lefSection2.lefvMz);
                                    combResultValue.Add(lefEnvSec3.lefSection3.lefvMz);
                                    break;
                            }

                            // Picks the section holding the extreme. For example, with Nx values
                            // 5.0, 7.5 and 6.0 under MMT_Maximum, index 1 wins and the section 2
                            // record and name are kept. On ties IndexOf returns the first match.
                            if (axResultCase.minMaxType.t == AxisVM.EMinMaxType.MMT_MIN)
                            {
                                double minValue = combResultValue.Min();
                                combIndex = combResultValue.IndexOf(minValue);
                            }
                            else if (axResultCase.minMaxType.t == AxisVM.EMinMaxType.MMT_Maximum)
                            {
                                double maxValue = combResultValue.Max();
                                combIndex = combResultValue.IndexOf(maxValue);
                            }

                            // Store the right force array
                            lef = combs[combIndex];
                            // Store the right combination
                            combination = combNames[combIndex];
                        }                        
                        break;
                    // Advanced function
                    case EResultType.rtCritical:
                        // Critical combinations likewise need a component to rank by, so a null
                        // component ends the method with no children.
                        if (axResultComponent == null)
                            return;

                        AxisVM.ELinkElementForce iterationCombElementForceType =
                            (AxisVM.ELinkElementForce)axResultComponent;

                        // Need a long implementation as we can't know
                        // which combination is responsible without checking
                        // all sections
                        AxisVM.RLinkElementForces lefDIterSec1 = new AxisVM.RLinkElementForces();
                        string combNameSec1 = null;
                        // Each section is queried separately with the result case's min/max and
                        // combination type, and each call yields its own combination name.
                        int iterSec1ErrCode
                            = axForces.GetCriticalLinkElementForces(
                                itemID,
                                1,
                                axResultCase.minMaxType.t,
                                axResultCase.combType.t,
                                analysisType,
                                iterationCombElementForceType,
                                ref lefDIterSec1,
                                ref combNameSec1);
                        AxisVM.RLinkElementForces lefDIterSec2 = new AxisVM.RLinkElementForces();
                        string combNameSec2 = null;
                        // Section 2 is queried with the same arguments as section 1.
                        int iterSec2ErrCode
                            = axForces.GetCriticalLinkElementForces(
                                itemID,
                                2,
                                axResultCase.minMaxType.t,
                                axResultCase.combType.t,
                                analysisType,
                                iterationCombElementForceType,
                                ref lefDIterSec2,
                                ref combNameSec2);
                        AxisVM.RLinkElementForces lefDIterSec3 = new AxisVM.RLinkElementForces();
                        string combNameSec3 = null;
                        // Section 3 is queried with the same arguments.
                        int iterSec3ErrCode
                            = axForces.GetCriticalLinkElementForces(
                                itemID,
                                3,
                                axResultCase.minMaxType.t,
                                axResultCase.combType.t,
                                analysisType,
                                iterationCombElementForceType,
                                ref lefDIterSec3,
                                ref combNameSec3);
                        // Every failed section query is reported on its own, and selection below
                        // only runs when all three succeeded.
                        if (iterSec1ErrCode <= 0)
                            AddError(Converter.GetErrorEnumMember<EForcesError>(iterSec1ErrCode),
                                "Link Element Force",
                                string.Format("Link #{0}: get forces for critical combination has failed.", itemID),
                                "");
                        if (iterSec2ErrCode <= 0)
                            AddError(Converter.GetErrorEnumMember<EForcesError>(iterSec2ErrCode),
                                "Link Element Force",
                                string.Format("Link #{0}: get forces for critical combination has failed.", itemID),
                                "");
                        if (iterSec3ErrCode <= 0)
                            AddError(Converter.GetErrorEnumMember<EForcesError>(iterSec3ErrCode),
                                "Link Element Force",
                                string.Format("Link #{0}: get forces for critical combination has failed.", itemID),
                                "");
                        // if everything went right, get the corresponding
                        // combination that caused it
                        if ((iterSec1ErrCode > 0) && (iterSec2ErrCode > 0) && (iterSec3ErrCode > 0))
                        {
                            // Parallel lists of records and names, so the winning index selects
                            // both together.
                            var combs = new List<AxisVM.RLinkElementForces>()
                                { lefDIterSec1, lefDIterSec2, lefDIterSec3 };
                            var combNames = new List<string>()
                                { combNameSec1, combNameSec2, combNameSec3 };
                            
                            List<double> combResultValue
                                = new List<double>();
                            int combIndex = -1;
                            // Builds the three candidate values by reading each record's own
                            // section for the ranked component.
                            switch (iterationCombElementForceType)
                            {
                                case AxisVM.ELinkElementForce.lefNx:
                                    combResultValue.Add(lefDIterSec1.lefSection1.lefvNx);
                                    combResultValue.Add(lefDIterSec2.lefSection2.lefvNx);
                                    combResultValue.Add(lefDIterSec3.lefSection3.lefvNx);
                                    break;
                                case AxisVM.ELinkElementForce.lefVy:
                                    combResultValue.Add(lefDIterSec1.lefSection1.lefvVy);
                                    combResultValue.Add(lefDIterSec2.lefSection2.lefvVy);
                                    combResultValue.Add(lefDIterSec3.lefSection3.lefvVy);
                                    break;
                                case AxisVM.ELinkElementForce.lefVz:
                                    combResultValue.Add(lefDIterSec1.lefSection1.lefvVz);
                                    combResultValue.Add(lefDIterSec2.lefSection2.lefvVz);
                                    combResultValue.Add(lefDIterSec3.lefSection3.lefvVz);
                                    break;
                                case AxisVM.ELinkElementForce.lefTx:
                                    combResultValue.Add(lefDIterSec1.lefSection1.lefvTx);
                                    combResultValue.Add(lefDIterSec2.lefSection2.lefvTx);
                                    combResultValue.Add(lefDIterSec3.lefSection3.lefvTx);
                                    break;
                                case AxisVM.ELinkElementForce.lefMy:
                                    combResultValue.Add(lefDIterSec1.lefSection1.lefvMy);
                                    combResultValue.Add(lefDIterSec2.lefSection2.lefvMy);
                                    combResultValue.Add(lefDIterSec3.lefSection3.lefvMy);
                                    break;
                                case AxisVM.ELinkElementForce.lefMz:
                                    combResultValue.Add(lefDIterSec1.lefSection1.lefvMz);
                                    combResultValue.Add(lefDIterSec2.lefSection2.lefvMz);
                                    combResultValue.Add(lefDIterSec3.lefSection3.lefvMz);
                                    break;
                            }

                            // Minimum or maximum per the result case. For example, My values -2.0,
                            // -4.5 and 1.0 under MMT_MIN give index 1, so the section 2 record and
                            // its combination are kept.
                            if (axResultCase.minMaxType.t == AxisVM.EMinMaxType.MMT_MIN)
                            {
                                double minValue = combResultValue.Min();
                                combIndex = combResultValue.IndexOf(minValue);
                            }
                            else if (axResultCase.minMaxType.t == AxisVM.EMinMaxType.MMT_Maximum)
                            {
                                double maxValue = combResultValue.Max();
                                combIndex = combResultValue.IndexOf(maxValue);
                            }

                            // Store the right force array
                            lef = combs[combIndex];
                            // Store the right combination
                            combination = combNames[combIndex];
                        }                        
                        break;
                }
                // This check covers all the cases where there is
                // no possible combination that causes the result
                if (combination == null)
                    return;

                // fill results up
                // Link elements can be Local Line, Surface-Surface or Line-Surface elements
                if (lef.lefLinkElementType != AxisVM.ELinkElementType.leLL)
                {
                    // Only LL links are handled here. Any other link type records an error and
                    // creates no children.
                    AddError(null,
                        "Link Element Force",
                        string.Format("Link #{0} is not a LL link element.", itemID),
                        "");
                    return;
                }
                // Builds the start, mid and end children from lef, in that order at indices 0, 1
                // and 2, which the relabelling below depends on.
                FillDictWithResults(lef);
                // We have to override the stored itemID as it is only the
                // link ID that is not really helpful for us
                
                AxisVM.RLinkElementRec lerec
                    = new AxisVM.RLinkElementRec();
                // The link record gives the master line, whose node IDs replace the link ID on
                // each child.
                axModel.LinkElements.GetRec(itemID, ref lerec);
                // The master line is looked up by the index stored in the LL part of the link
                // record.
                AxisVM.IAxisVMLine masterLine
                    = axModel.Lines.get_Item(lerec.LLLinkElementRec.MasterLine);
                // The start, mid and end children receive the start node, midpoint and end node
                // IDs in that order. ToString later prints these as node numbers.
                axResultList[0].itemID = masterLine.StartNode;
                axResultList[1].itemID = masterLine.MidPointId;
                axResultList[2].itemID = masterLine.EndNode;                
            }

            /// <summary>
            /// Appends three AxResultLocal children built from a link force record. It returns
            /// false and adds nothing when the argument is not an RLinkElementForces.
            /// </summary>
            public override bool FillDictWithResults(Object linkForceRec)
            {
                AxisVM.RLinkElementForces lef;
                // The parameter is typed as Object to match the base signature, so the record type
                // is checked before unboxing.
                if (linkForceRec is AxisVM.RLinkElementForces)
                    lef = (AxisVM.RLinkElementForces)linkForceRec;
                else
                    return false;
                
                // Each child refers back to this object, records its section position, and stores
                // all six components keyed by the API enum.
                AxResultLocal start = new AxResultLocal(this);
                start.linkSection 
                    = new ENUM_LinkForcePosition(GHAxLinkForcePosition.lfpStart);
                AxisVM.RLinkElementForceValues lefSec1
                    = lef.lefSection1;
                start.resultValues.Add(AxisVM.ELinkElementForce.lefNx, lefSec1.lefvNx);
                start.resultValues.Add(AxisVM.ELinkElementForce.lefVy, lefSec1.lefvVy);
                start.resultValues.Add(AxisVM.ELinkElementForce.lefVz, lefSec1.lefvVz);
                start.resultValues.Add(AxisVM.ELinkElementForce.lefTx, lefSec1.lefvTx);
                start.resultValues.Add(AxisVM.ELinkElementForce.lefMy, lefSec1.lefvMy);
                start.resultValues.Add(AxisVM.ELinkElementForce.lefMz, lefSec1.lefvMz);
                // Every child gets the same combination name, taken from the field as it stood
                // when this method ran.
                start.combination = this.combination;
                // The list is not cleared first, so each call adds three more children after any
                // that already exist.
                axResultList.Add(start);

                // The mid child takes its values from the record's section 2.
                AxResultLocal mid = new AxResultLocal(this);
                mid.linkSection 
                    = new ENUM_LinkForcePosition(GHAxLinkForcePosition.lfpMid);
                AxisVM.RLinkElementForceValues lefSec2
                    = lef.lefSection2;
                mid.resultValues.Add(AxisVM.ELinkElementForce.lefNx, lefSec2.lefvNx);
                mid.resultValues.Add(AxisVM.ELinkElementForce.lefVy, lefSec2.lefvVy);
                mid.resultValues.Add(AxisVM.ELinkElementForce.lefVz, lefSec2.lefvVz);
                mid.resultValues.Add(AxisVM.ELinkElementForce.lefTx, lefSec2.lefvTx);
                mid.resultValues.Add(AxisVM.ELinkElementForce.lefMy, lefSec2.lefvMy);
                mid.resultValues.Add(AxisVM.ELinkElementForce.lefMz, lefSec2.lefvMz);
                mid.combination = this.combination;
                axResultList.Add(mid);

                // The end child takes its values from the record's section 3.
                AxResultLocal end = new AxResultLocal(this);
                end.linkSection 
                    = new ENUM_LinkForcePosition(GHAxLinkForcePosition.lfpEnd);
                AxisVM.RLinkElementForceValues lefSec3
                    = lef.lefSection3;
                end.resultValues.Add(AxisVM.ELinkElementForce.lefNx, lefSec3.lefvNx);
                end.resultValues.Add(AxisVM.ELinkElementForce.lefVy, lefSec3.lefvVy);
                end.resultValues.Add(AxisVM.ELinkElementForce.lefVz, lefSec3.lefvVz);
                end.resultValues.Add(AxisVM.ELinkElementForce.lefTx, lefSec3.lefvTx);
                end.resultValues.Add(AxisVM.ELinkElementForce.lefMy, lefSec3.lefvMy);
                end.resultValues.Add(AxisVM.ELinkElementForce.lefMz, lefSec3.lefvMz);
                end.combination = this.combination;
                axResultList.Add(end);

                return true;
            }

            /// <summary>
            /// Link results have no list of positions along the element, so this always reports
            /// that nothing was filled.
            /// </summary>
            public override bool FillSectionPosXList(Array posXArray)
            {
                return false;
            }

            /// <summary>
            /// Returns a one-index path pointing to the child with the extreme value of the active
            /// component. Minimum is used for MMT_MIN, and maximum for every other min/max type.
            /// </summary>
            public override GH_Path GetExtremumPath()
            {
                List<double> resultParamList = new List<double>();
                // Go through the result list and write down the extreme value
                for (int i = 0; i < axResultList.Count; i++)
                {
                    // Each child's value is read through GetResultComponentValue using its list
                    // index as the path.
                    double resultValue = GetResultComponentValue(new GH_Path(i));
                    resultParamList.Add(resultValue);
                }

                // Any min/max type other than MMT_MIN is treated as maximum here.
                bool isMin = axResultCase.minMaxType.t == EMinMaxType.MMT_MIN;
                int index = -1;

                if (isMin)
                {
                    double minValue = resultParamList.Min();
                    // FindIndex returns the first equal value. For example, values 3.2, -1.5 and
                    // -1.5 under MMT_MIN give path {1}.
                    index = resultParamList.FindIndex(x => x == minValue);
                }
                else
                {
                    double maxVal = resultParamList.Max();
                    index = resultParamList.FindIndex(x => x == maxVal);
                }

                // Finally create the GH_Path
                return new GH_Path(index);
            }

            /// <summary>
            /// Returns one component value for the child selected by the first path index. The
            /// instance's own component takes priority over the argument.
            /// </summary>
            public override double GetResultComponentValue(
                GH_Path path,
                Enum resultComponent = null)
            {
                // The argument is used only when no component was fixed at creation, so a fixed
                // component cannot be overridden by the caller.
                Enum axResComp = axResultComponent == null ? resultComponent : axResultComponent;

                // Return the required result value
                int[] indices = path.Indices;
                // The child is asked with an empty path, as each child holds a single set of
                // values.
                double value = axResultList[indices[0]].GetResultComponentValue(
                    new GH_Path(),
                    axResComp);
                return value;
            }

            /// <summary>
            /// Returns a clone marked as extreme that keeps only the selected child's extreme
            /// value. Its first child is then the one that StoreCombinationString works on.
            /// </summary>
            public override AxResultValue GetExtremeResultValue(GH_Path path)
            {
                // Cloning keeps the result case, component and combination, while clearing the
                // child list drops the other sections.
                AxResultValue returnValue = this.Clone();
                returnValue.isExtremeValue = true;
                returnValue.axResultList.Clear();

                int[] indices = path.Indices;
                // The first path index picks the child, usually from GetExtremumPath.
                var resultVal = axResultList[indices[0]].GetExtremeResultValue(
                    new GH_Path());
                returnValue.axResultList.Add(resultVal);

                return returnValue;
            }

            /// <summary>
            /// Same flow as for NN links, except the section index sent to the API comes from the
            /// first child's section position instead of a fixed 1.
            /// </summary>
            public override void StoreCombinationString(
                AxisVM.IAxisVMModel axModel,
                Grasshopper.Kernel.Data.GH_Path path)
            {               
                // The first child decides which section is queried and receives the combination
                // name.
                Structs.AxResultLocal axResult = axResultList[0] as Structs.AxResultLocal;
                // combination variable is initialized during "StoreResults"
                // if it's null, we have to call the required function
                if (combination == null)
                {
                    AxisVM.IAxisVMResults axisResults 
                        = axModel.Results;
                    AxisVM.IAxisVMForces axForces 
                        = axisResults.Forces;

                    Structs.ENUM_ResultType resultCaseType 
                        = axResultCase.GetResultCaseType();
                    if (resultCaseType == null)
                    {
                        AddError(null,
                            "Link Element Force",
                            "Type of the result case could not be identified.",
                            "");
                        return;
                    }
                    AxisVM.EAnalysisType analysisType
                        = axResultCase.GetAnalysisType().t;
                    int lcEnvId = axResultCase.lcOrEnvID;
                    int shapeTimeId = axResultCase.levelShapeOrTime > 0 ? axResultCase.levelShapeOrTime : 1;
                    AxisVM.RLinkElementForces lef 
                        = new AxisVM.RLinkElementForces();

                    // The child's section position enum is cast to int and passed as the API
                    // section index for the envelope and critical queries.
                    int linkSection = (int)axResult.linkSection.t;
                    
                    // The axLis returns a null combination if
                    // the result case is not a combination or envelope
                    switch (resultCaseType.t)
                    {              
                        // Plain load cases and combinations need no query; the case name is copied
                        // into the child's extreme combination.
                        case EResultType.rtLoadCase:
                            axResult.extremeCombination = 
                                string.Copy(axResultCase.loadCaseName);
                            break;
                    
                        case EResultType.rtLoadCombination:
                            axResult.extremeCombination = 
                                string.Copy(axResultCase.loadCombName);
                            break;
                    
                        case EResultType.rtEnvelope:
                            if (axResultComponent == null)
                                return;
                    
                            AxisVM.ELinkElementForce envelopeElementForceType = 
                                (AxisVM.ELinkElementForce)axResultComponent;
            
                            // The envelope is selected on the forces interface before querying the
                            // child's section.
                            axForces.EnvelopeUID = axResultCase.lcOrEnvUID;
                            // Only the child's own section is queried, and its combination name
                            // goes straight into the combination field.
                            int envErrCode = axForces.GetEnvelopeLinkElementForces(
                                itemID,
                                linkSection,
                                axResultCase.minMaxType.t,
                                analysisType,
                                envelopeElementForceType,
                                ref lef,
                                ref combination);
                            if (envErrCode <= 0)
                                AddError(Converter.GetErrorEnumMember<EForcesError>(envErrCode),
                                    "Link Element Force",
                                    string.Format("Link #{0}: get envelope forces has failed.", itemID),
                                    "");
                            break;
                
                        case EResultType.rtCritical:
                            if (axResultComponent == null)
                                return;
                            
                            AxisVM.ELinkElementForce iterationCombElementForceType =
                                (AxisVM.ELinkElementForce)axResultComponent;
                            // The critical query for the child's section also needs the result
                            // case's combination type.
                            int iterCombErrCode = axForces.GetCriticalLinkElementForces(
                                itemID,
                                linkSection,
                                axResultCase.minMaxType.t,
                                axResultCase.combType.t,
                                analysisType,
                                iterationCombElementForceType,
                                ref lef,
                                ref combination);
                            if (iterCombErrCode <= 0)
                                AddError(Converter.GetErrorEnumMember<EForcesError>(iterCombErrCode),
                                    "Link Element Force",
                                    string.Format("Link #{0}: get forces for critical combination has failed.", itemID),
                                    "");                            
                            break;
                    }

                    // if the result case is a simple load case or load combination
                    // or check didn't invoke a valid combination (for instance
                    // if the load case is not included in the iteration envelope)
                    // The func used has cout all possible combination names
                    // and return one from it.
                    if ((combination != null) && (combination != ""))
                    {
                        // Null or empty names leave the child's existing combination unchanged.
                        axResult.combination = combination;
                    }
                }
                // Storing...
                axResult.StoreCombinationString(axModel, path);
            }

            /// <summary>
            /// Returns no headers for an empty result. Otherwise it returns the two leading columns
            /// plus the first child's headers.
            /// </summary>
            public override List<string> GetColumnHeaders(
                Structs.ENUM_ItemType itemType)
            {
                if (axResultList.Count == 0)
                    return new List<string>();

                var retList = new List<string>() {
                    "ResultCase",
                    "LLLinkID" };
                retList.AddRange(axResultList[0].GetColumnHeaders(itemType));
                return retList;
            }

            /// <summary>
            /// Writes the result case once on the parent branch, the link ID on the path, and the
            /// three section children under the path extended by 0.
            /// </summary>
            public override GH_Structure<IGH_Goo> ConvertToGHStructure(
                ENUM_ItemType itemType,
                GH_Structure<IGH_Goo> ghs,
                GH_Path path,
                bool param = false)
            {
                if (axResultList.Count == 0)
                    return new GH_Structure<IGH_Goo>();

                GH_Path localPath = path.Copy();
                // The header string is added only when the parent branch is missing or still
                // empty, so it is not repeated for each link.
                if (!ghs.PathExists(path.CullElement())
                    || ghs.get_Branch(path.CullElement()).Count == 0)
                    ghs.Append(
                        new GH_String(axResultCase.ToString()),
                        path.CullElement());
                
                ghs.Append(
                    new GH_Number(itemID),
                    path);

                // All children append into the same sub-path in start, mid, end order.
                localPath = path.AppendElement(0);
                for (int i = 0; i < axResultList.Count; i++)
                {                    
                    axResultList[i].ConvertToGHStructure(itemType, ghs, localPath);
                }
                return ghs;
            }

            /// <summary>
            /// Copies through CreateNewInstance, passing -1 when no component is set so the copy's
            /// component also stays null.
            /// </summary>
            public override AxResultValue Clone()
            {
                // Cloning what we can, casting needed as overridden clone functions do not return this class
                int elementID 
                    = axResultComponent == null ? 
                        -1 : 
                        (int)((AxisVM.ELinkElementForce)axResultComponent);
                Structs.AxResultForceLLLinkElement cloneObj = 
                    CreateNewInstance(
                        itemID,
                        axResultCase.Clone(),
                        elementID)
                    as Structs.AxResultForceLLLinkElement;
                // Fields that the factory leaves unset are copied explicitly. The combination is
                // copied into a separate string when present.
                cloneObj.isExtremeValue = this.isExtremeValue;
                cloneObj.combination = this.combination == null ? null : string.Copy(this.combination);
            
                // Each child is cloned, so the copy's sections are independent of this instance.
                cloneObj.axResultList.AddRange(
                    this.axResultList.ConvertAll<AxResultValue>(x => x.Clone()));
                return cloneObj;
            }

            /// <summary>
            /// Lists each child under the node ID that StoreResults assigned to it, after a header
            /// with item type, link ID and result interface.
            /// </summary>
            public override string ToString()
            {
                StringBuilder result = new StringBuilder();
                result.Append(
                    string.Format("{0} #{1}, {2} \n",
                        itemType,
                        itemID,
                        resultInterface));
                foreach (Structs.AxResultLocal axResult in axResultList)
                {
                    // The ID printed here is the node ID written into the child during
                    // StoreResults, not the link ID.
                    result.Append(
                        string.Format(
                            "Node #{0}",
                            axResult.itemID))
                        .AppendLine()
                        .AppendLine();
                    result.Append(
                        axResult.ToString())
                        .Append("\n");
                }

                return result.ToString();
            }
        }
        
        public partial class AxResultForceSpring : AxResultValue
        {
            /// <summary>
            /// Fixed identifier string for spring force results.
            /// </summary>
            public override string Key { get => "SpringForce"; }

            /// <summary>
            /// Combination name for this spring result, starting as null.
            /// </summary>
            private string combination = null;
            /// <summary>
            /// Public fields defaulting to zero and null. Nothing in this class assigns them.
            /// </summary>
            public int springID = 0;
            public AxisVM.IAxisVMLines axLines = null;
            public AxisVM.IAxisVMLine axLine = null;

            /// <summary>
            /// Marks the result as a force on a spring and names ESpringForce as the API enum. It
            /// describes three local forces in kN and three local moments in kNm.
            /// </summary>
            public AxResultForceSpring()
            {
                resultInterface.t = GHAxResultInterface.rtForce;
                itemType.t = GHAxItemType.itSpring;
                axAPIResultEnumType = typeof(AxisVM.ESpringForce);
                resCompDesciptions = new Dictionary<Enum, string>
                {
                    {AxisVM.ESpringForce.SF_LOCAL_X, "Spring force in local x direction [kN]"},
                    {AxisVM.ESpringForce.SF_LOCAL_Y, "Spring force in local y direction [kN]"},
                    {AxisVM.ESpringForce.SF_LOCAL_Z, "Spring force in local z direction [kN]"},
                    {AxisVM.ESpringForce.SF_LOCAL_X_ROT, "Spring moment about local x axis [kNm]"},
                    {AxisVM.ESpringForce.SF_LOCAL_Y_ROT, "Spring moment about local y axis [kNm]"},
                    {AxisVM.ESpringForce.SF_LOCAL_Z_ROT, "Spring moment about local z axis [kNm]"}
                };
            }

            /// <inheritdoc />
            public override AxResultValue CreateNewInstance(
                int itemID,
                AxResultCase axResultCase,
                int resultComponentEnumID)
            {
                // Negative IDs leave the component null. Zero and above are cast to ESpringForce.
                Enum axResComp = null;

                if (resultComponentEnumID < 0)
                    axResComp = null;
                else
                    axResComp = (AxisVM.ESpringForce)resultComponentEnumID;

                // Only ID, result case and component are set on the new spring result. The
                // spring-specific public fields keep their defaults.
                return new AxResultForceSpring()
                {
                    itemID = itemID,
                    axResultCase = axResultCase,
                    axResultComponent = axResComp
                };
            }
        }
    }
}
