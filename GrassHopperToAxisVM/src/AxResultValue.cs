using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using GH = Grasshopper.Kernel.Types;

namespace GrassHopperToAxisVM
{


    public partial class Structs
    {


        /// <summary>
        /// Base for result values read from the analysis program; derived types fetch, store and
        /// convert values for one item and result component.
        /// </summary>
        public abstract class AxResultValue
        {
            public List<AXISVMError> ErrorList { get => _errorList; }
            /// <summary>
            /// Required for <see cref="AxResultStorage"/> class.
            /// </summary>
            public abstract string Key { get; }

            /// <summary>
            /// New instances should be made through this so axResultCase and related fields are
            /// filled, not left null.
            /// </summary>
            public abstract AxResultValue CreateNewInstance(int itemID, AxResultCase axResultCase, int resultComponentEnumID);

            public abstract void StoreResults(AxisVM.IAxisVMModel axModel);

            public abstract bool FillDictWithResults(object record);

            public abstract AxResultValue Clone();

            /// <summary>
            /// Required for error handling.
            /// </summary>
            protected List<AXISVMError> _errorList = new List<AXISVMError>();

            /// <summary>
            /// For storing basic case properties. It is copied in the 'CreateNewInstance' methods for each derived classes. New instances should always use those methods to avoid null references.
            /// </summary>
            public AxResultCase axResultCase = null;
            /// <summary>
            /// ENUM indicating if results will be fetched from nodes, lines or surfaces.
            /// </summary>
            public ENUM_ResultInterface resultInterface = new ENUM_ResultInterface(GHAxResultInterface.rtDisplacement);
            /// <summary>
            /// ENUM indicating the type of item the results are from.
            /// </summary>
            public ENUM_ItemType itemType = new ENUM_ItemType(GHAxItemType.itNode);
            /// <summary>
            /// Item ID of the item the result is from. -1 if wasn't set by the Add...ToResultCase method.
            /// </summary>
            public int itemID = -1;
            /// <summary>
            /// Enum from CsAxisVM.Native.dll. Request for ASingleResult. The enum type stored in 'axAPIResultEnumType'.
            /// </summary>
            public Enum axResultComponent = null;
            /// <summary>
            /// Type of the enum. Ex. AxisVM.EDisplacement
            /// </summary>
            public Type axAPIResultEnumType = null;
            /// <summary>
            /// Dictionary containing the result structure descriptions for each result component.
            /// </summary>
            public Dictionary<Enum,string> resCompDesciptions = new Dictionary<Enum, string>();
            /// <summary>
            /// List of the result components. Only needed for cases where the results depend on AddSingleResultComponent
            /// methods. In this case, there will be a sublist for each SingleResult (combination edge result, etc.)
            /// </summary>
            public List<AxResultValue> axResultList = new List<AxResultValue>();
            /// <summary>
            /// If true, the result values are nor organised by combinations but by minimal or maximal extremes. 
            /// False by default, to be set when envelope and critical combination results come in.
            /// </summary>
            public bool isExtremeValue = false;

            /// <summary>
            /// Constructor for deserialization.
            /// </summary>
            protected AxResultValue() { }

            public AxResultValue(AxResultCase axResultCase, ENUM_ResultInterface resultInterface, ENUM_ItemType itemType , int itemID, Enum axResultComponent)
            {
                this.axResultCase = axResultCase;
                this.resultInterface = resultInterface;
                this.itemType = itemType;
                this.itemID = itemID;
                this.axResultComponent = axResultComponent;
            }

            /// <summary>
            /// Only used in methods where different analysis types (static linear/2nd order, seismic, etc.) are wrapped into one call. Otherwise returns null.
            /// </summary>
            /// <returns>Specific settings structure/null.</returns>
            public virtual AxOptTypeSpecificSettings GetOptTypeSpecSettings()
            {
                return null;
            }
            /// <summary>
            /// Only for Displacement results. If true, local system, if false, global coordinate system.
            /// </summary>
            /// <param name="isLocal"></param>
            /// <returns></returns>
            public virtual bool SetDisplSystem(bool isLocal)
            {
                return true;
            }

            /// <summary>
            /// Only for section results. If true, the results are taken out at independent stress point.
            /// If false, at stress points connected to elements.
            /// </summary>
            /// <param name="isIndependentStressPt"></param>
            /// <returns></returns>
            public virtual bool SetIndependentStressPt(bool isIndependentStressPt)
            {
                return false;
            }
            /// <summary>
            /// Only for Section (line) results. If the SingleResult has its own position x (shear results), this is only a dummy function.
            /// Otherwise, pseudo 0 value if failed (no result needed).
            /// </summary>
            /// <param name="posXArray"></param>
            /// <returns></returns>
            public virtual bool FillSectionPosXList(Array posXArray)
            {
                return false;
            }
            /// <summary>
            /// Should be called after all results were stored in AxResultStorage. Defines which result extreme should be stored in the 'path'.
            /// </summary>
            /// <returns></returns>
            public virtual GH_Path GetExtremumPath()
            {
                return new GH_Path();
            }
            /// <summary>
            /// Returns the calculated result value from a result storage.
            /// </summary>
            /// <param name="path"></param>
            /// <param name="resultComponent">The Enum of which the program should return the value of. Otherwise (null), returns the extreme of all result value.</param>
            /// <returns></returns>
            public virtual double GetResultComponentValue(GH_Path path, Enum resultComponent = null)
            {
                return double.NaN;
            }

            public virtual AxResultValue GetExtremeResultValue(GH_Path path)
            {
                return null;
            }

            public virtual void StoreCombinationString(AxisVM.IAxisVMModel axModel, GH_Path path)
            {

            }

            /// <summary>
            /// Returns column headers (output pin list strings) of this instance.
            /// </summary>
            /// <param name="itemType">Type of the item the results are from.</param>
            /// <returns>List containing column headers as strings.</returns>
            public virtual List<string> GetColumnHeaders(ENUM_ItemType itemType)
            {
                return new List<string>();
            }

            public virtual List<string> GetParameterDescriptions(List<string> colHeaders)
            {
                List<string> descriptions = new List<string>();
                // Throws when axAPIResultEnumType has not been set.
                Array resCompArray = Enum.GetValues(axAPIResultEnumType);

                bool isSurfaceResult = colHeaders.Contains("SurfaceID") || colHeaders.Contains("SurfaceSupportID");

                foreach (string desc in colHeaders)
                {
                    string colHeader = desc;

                    // In surface results a NodeID column is described as a surface node, with its
                    // own text for extreme values.
                    if (isSurfaceResult && desc.Equals("NodeID")) //Replace NodeID description if the result is a surface result
                        colHeader = isExtremeValue ? "SurfaceNodeID_Ext" : "SurfaceNodeID";

                    if (ResultHandler.GeneralColumsDescriptions.ContainsKey(colHeader)) descriptions.Add(ResultHandler.GeneralColumsDescriptions[colHeader]);
                }

                // A component's description is taken from this instance, else the first nested
                // result, else the first nested result's first nested result. A missing one adds
                // an empty placeholder only while descriptions are fewer than the headers.
                foreach (Enum resComp in resCompArray)
                {
                    if (resCompDesciptions.ContainsKey(resComp))
                        descriptions.Add(resCompDesciptions[resComp]);
                    else if (axResultList.Count > 0 && axResultList[0].resCompDesciptions.ContainsKey(resComp))
                        descriptions.Add(axResultList[0].resCompDesciptions[resComp]);
                    else if (axResultList.Count > 0 && axResultList[0].axResultList.Count > 0 && axResultList[0].axResultList[0].resCompDesciptions.ContainsKey(resComp))
                        descriptions.Add(axResultList[0].axResultList[0].resCompDesciptions[resComp]);
                    else if (descriptions.Count < colHeaders.Count) //if 'descriptions.Count' is already equal or greater than 'colHeaders.Count', then it contains all the headers, this should be breaked,
                    //but there's no need to check all the rest of the resCompArray
                    {
                        descriptions.Add("");
                    }
                }

                if (isExtremeValue)
                {
                    string extrHeader = "Load case, load combination or critical combination of the extreme (as string description)";

                    // For extreme values the first empty placeholder becomes the extreme-case
                    // description, and the same text is appended again as the final column.
                    if (descriptions.Contains(""))
                    {
                        int emptyIndex = descriptions.FindIndex(x => x == "");
                        descriptions[emptyIndex] = extrHeader;
                    }
                    descriptions.Add(extrHeader);
                }
                return descriptions;
            }

            /// <summary>
            /// Fills the 'ghs' structure with the values of this object. 
            /// Tree encoding:
            /// fixed results: 0 - ItemID (optional) - Interface - Result components * ResultCases
            /// critical/envelope: 0 - ItemID (optional) - Interface - Result components - 0 - result cases * extreme values
            /// All critical/envelope methods should include temp result value nodes.
            /// </summary>
            /// <param name="ghs">The GH_Structure to be filled.</param>
            /// <returns>GH_Structure filled with the results.</returns>
            /// <param name="param">true for parameter value output, false for raw data output.</param>
            public virtual GH_Structure<IGH_Goo> ConvertToGHStructure(ENUM_ItemType itemType, GH_Structure<IGH_Goo> ghs, GH_Path path, bool param = false)
            {
                return new GH_Structure<IGH_Goo>();
            }


            public override int GetHashCode()
            {
                // Product of interface, item type and item ID, so every value with item ID 0
                // hashes to 0; Equals compares all three, so equal values hash alike.
                return (int)resultInterface.t * (int)itemType.t * itemID; ; //Second solution for FindIndex Param2 delegate method (in AxResultDisplacementStorage :: FilterResultStorageByResultCase)
            }

            public override bool Equals(object obj)
            {
                if (obj == null || !GetType().Equals(obj.GetType()))
                {
                    return false;
                }
                else
                {
                    AxResultValue axResultValue = (AxResultValue)obj;
                    bool eq = true;

                    eq = eq && ((axResultCase != null && axResultValue.axResultCase != null && axResultCase.Equals(axResultValue.axResultCase)) || (axResultCase == null && axResultValue.axResultCase == null));
                    eq = eq && ((resultInterface != null && axResultValue.resultInterface != null && resultInterface.Equals(axResultValue.resultInterface)) || (resultInterface == null && axResultValue.resultInterface == null));
                    eq = eq && ((itemType != null && axResultValue.itemType != null && itemType.Equals(axResultValue.itemType)) || (itemType == null && axResultValue.itemType == null));
                    eq = eq && ((axResultComponent != null && axResultValue.axResultComponent != null && axResultComponent.Equals(axResultValue.axResultComponent)) || (axResultComponent == null && axResultValue.axResultComponent == null));
                    // axResultList, values and isExtremeValue are not compared; equality means
                    // same case, interface, item type, component and item.
                    eq = eq && itemID.Equals(axResultValue.itemID); //int, default objects don't have to be checked

                    return eq;
                }
            }

            /// <summary>
            /// Converts a Enum 'axResultComponent' to string. Needed for lib updates, because some Enums were
            /// moved to the CsAxisVM.Interface.dLL! AddSingleResultComponent(), AddMulti... etc methods should
            /// be adapted to the new Enum structure, in order to treat both type of Enums received from AxisVM
            /// as unsafe objects.
            /// </summary>
            /// <returns></returns>
            public virtual string ResCompEnumToString()
            {

                if (axResultComponent == null) return "";
                // For these three enum types the first two camel-case words are dropped, as in
                // ToString of the displacement node.
                if (axAPIResultEnumType == typeof(AxisVM.EDisplacement) || axAPIResultEnumType == typeof(GHAxCrackWidth)
                    || axAPIResultEnumType == typeof(AxisVM.EShearCapacity))
                {
                    return CamelCaseStringTools.GetWordWithoutPrefix(axResultComponent.ToString(), 2);
                }

                return CamelCaseStringTools.GetWordWithoutPrefix(axResultComponent);
            }

            public override string ToString()
            {
                StringBuilder str = new StringBuilder();
                str.Append(string.Format("{0} #{1}, {2} \n", itemType, itemID, resultInterface));
                str.Append("(Basic info only.)");
                return str.ToString();
            }

            protected void AddError(Enum itemID, string message, string extraOrErrorText, string extraErrorText = "")
            {
                _errorList.Add(new AXISVMError(itemID, message, extraOrErrorText, extraErrorText));
            }

            /// <summary>
            /// A multi-line string is split on CRLF and reordered: first the centre entry (index 6
            /// for triangles, 8 otherwise), then the even entries for corner nodes, then the odd
            /// ones for mid nodes. Example for a quad: 8, 0, 2, 4, 6, 1, 3, 5, 7. A multi-line
            /// string with fewer lines throws.
            /// </summary>
            public virtual List<string> SplitRCCombinationString(string combination, bool isTriangle)
            {
                List<string> colInfo = new List<string>();
                string[] info = new string[0];
                if (combination != null) info = combination.Split(new string[] { "\r\n" }, StringSplitOptions.None);

                if (info.Length > 1)
                {
                    List<string> infoStr = new List<string>();
                    foreach (string x in info) infoStr.Add(x);

                    colInfo.Add(isTriangle ? infoStr[6] : infoStr[8]);
                    colInfo.Add(infoStr[0]);
                    colInfo.Add(infoStr[2]);
                    colInfo.Add(infoStr[4]);
                    if (!isTriangle) colInfo.Add(infoStr[6]);

                    colInfo.Add(infoStr[1]);
                    colInfo.Add(infoStr[3]);
                    colInfo.Add(infoStr[5]);
                    if (!isTriangle) colInfo.Add(infoStr[7]);

                }
                else
                {
                    // A single-line or null string is repeated for every slot: 7 for a triangle
                    // (centre plus 3 corners plus 3 mids), 9 for a quad.
                    int cycle = isTriangle ? 3 + 4 : 4 + 5;
                    for (int n = 0; n < cycle; n++) colInfo.Add(combination);

                }
                return colInfo;
            }
            public virtual string GetRCExtremeCombinationString(string combination, AxisVM.IAxisVMSurface axSurface, int nodeID)
            {


                if (combination == null || combination.Equals("")) return null;

                string resultStr = null;
                int nodeCount = axSurface.PointCount;
                // Only a 3-point surface is treated as a triangle; every other count uses the
                // 9-slot layout.
                bool isTriangle = nodeCount == 3;
                List<string> colInfo = SplitRCCombinationString(combination, isTriangle);

                // Node ID 0 stands for the surface centre and takes the first slot.
                if (nodeID == 0)
                {
                    resultStr = colInfo[0];
                    return resultStr;
                }

                Array nodes = null;
                axSurface.GetContourPoints(ref nodes);
                if (nodes != null)
                {
                    List<int> nodeIDs = new List<int>();
                    foreach (int ID in nodes) nodeIDs.Add(ID);
                    if (nodeIDs.Contains(nodeID))
                    {
                        int colIndex = nodeIDs.IndexOf(nodeID);
                        // Corner nodes take slots 1 to nodeCount in contour order.
                        resultStr = colInfo[1 + colIndex];
                    }
                    else
                    {
                        Array midNodes = null;
                        axSurface.GetMidPoints(ref midNodes);
                        if (midNodes != null)
                        {
                            List<int> midNodeIDs = new List<int>();
                            foreach (int ID in midNodes) midNodeIDs.Add(ID);
                            if (midNodeIDs.Contains(nodeID))
                            {
                                int colIndex = midNodeIDs.IndexOf(nodeID);
                                // Mid nodes come after the corners, offset by nodeCount. Returns
                                // null when the node is neither a corner nor a mid point.
                                resultStr = colInfo[1 + colIndex + nodeCount];
                            }
                        }
                    }
                }
                return resultStr;
            }
        }
    }
}
