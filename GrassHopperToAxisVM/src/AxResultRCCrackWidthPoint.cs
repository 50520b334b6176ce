/*
 * Holds reinforced-concrete crack width results for one item and converts them for Grasshopper.
 * FillDictWithResults turns a list of crack width records into two AxResultLocal entries keyed by
 * GHAxCrackWidth: index 0 is the top face and index 1 the bottom face. GetExtremumPath picks the
 * entry with the largest surface crack width. GetExtremeResultValue returns a clone holding only
 * that entry. GetResultComponentValue, ConvertToGHStructure, GetColumnHeaders and ToString all
 * read the entries through axResultList, and Clone rebuilds the object through CreateNewInstance
 * so the selected component survives copying.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using AxisVM;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;

namespace GrassHopperToAxisVM
{
    public partial class Structs
    {
        #region AxResultRCCracWidthPoints Class
        /// <summary>
        /// Each instance keeps at most one selected component in axResultComponent. When it is set,
        /// it overrides the component asked for in GetResultComponentValue.
        /// </summary>
        public class AxResultRCCrackWidthPoint : AxResultValue
        {
            public override string Key => "SurfPointCrackWidth";
            /// <summary>
            /// These three fields are not filled in this class. Clone carries them over: it shares
            /// the surfaces handle, copies the string and clones the vertex type.
            /// </summary>
            public IAxisVMSurfaces axSurfaces = null;
            public string combination = null;
            public ENUM_SurfaceVertexType vertexType = null;
            public AxResultRCCrackWidthPoint()
            {
                // Fixes the result interface, the node item type and the enum type used to read
                // components. It also gives a description for each of the fourteen GHAxCrackWidth
                // members that FillDictWithResults stores.
                resultInterface.t = GHAxResultInterface.rtCrackWidth;
                itemType.t = GHAxItemType.itNode;
                axAPIResultEnumType = typeof(GHAxCrackWidth);

                resCompDesciptions = new Dictionary<Enum, string>()
                {
                    { GHAxCrackWidth.cwAsx, "Reinforcement in x (or ξ) direction [m2/m]" },
                    { GHAxCrackWidth.cwAsy, "Reinforcement in y (or η) direction [m2/m]" },
                    { GHAxCrackWidth.cwwk, "Crack width at the axis of the rebar [m]" },
                    { GHAxCrackWidth.cwwk2, "Crack width at the surface level [m]" },
                    { GHAxCrackWidth.cwxs2, "Position of neutral axis of crack relative to the edge on the compression side [m]" },
                    { GHAxCrackWidth.cwSs2, "σs2 Stress in reinforcement [kN/m2]" },
                    { GHAxCrackWidth.cwSb1, "σb Stress in concrete [kN/m2]" },
                    { GHAxCrackWidth.cwwR, "Angle of cracks relative to the local x direction [rad]" },
                    { GHAxCrackWidth.cwNx, "Axial force in x direction [kN/m]" },
                    { GHAxCrackWidth.cwNy, "Axial force in y direction [kN/m]" },
                    { GHAxCrackWidth.cwNxy, "Axial force in xy direction [kN/m]" },
                    { GHAxCrackWidth.cwMx, "Bending moment in x direction [kNm/m]" },
                    { GHAxCrackWidth.cwMy, "Bending moment in y direction [kNm/m]" },
                    { GHAxCrackWidth.cwMxy, "Bending moment inx y direction [kNm/m]" },
                };

            }
            public override AxResultValue CreateNewInstance(int itemID, AxResultCase axResultCase, int resultComponentEnumID)
            {
                // A negative ID means no component, so the new instance then uses whatever
                // component its caller passes. Any other ID is cast to GHAxCrackWidth, and Clone
                // relies on this by passing -1 when none is set.
                Enum resultComp = resultComponentEnumID < 0 ? null : (GHAxCrackWidth)resultComponentEnumID;

                return new AxResultRCCrackWidthPoint
                {
                    itemID = itemID,
                    axResultCase = axResultCase,
                    axResultComponent = resultComp,
                };
            }

            public override void StoreResults(IAxisVMModel axModel) { }
            public override bool FillDictWithResults(object recordArray)
            {
                // Expects a List<RCrackWidthValues>; any other object, or null, returns false and
                // adds nothing. The list must hold at least two records, because indices 0 and 1
                // are read directly and a shorter list throws ArgumentOutOfRangeException.
                List<RCrackWidthValues> crackWidths = recordArray as List<RCrackWidthValues>;
                if (crackWidths == null) return false;

                // Record 0 becomes the top entry and record 1 the bottom entry, so each call
                // appends exactly two entries to axResultList, in that order.
                for (int i = 0; i <= 1; ++i)
                {
                    AxResultLocal partialResultValue = new AxResultLocal(this);
                    RCrackWidthValues r = crackWidths[i];

                    bool isTop = i == 0;
                    if (isTop) partialResultValue.surfStressPos = new ENUM_SurfaceStressPosition(ESurfaceStressPosition.ssTop);
                    else partialResultValue.surfStressPos = new ENUM_SurfaceStressPosition(ESurfaceStressPosition.ssBottom);

                    // Reinforcement areas come from the top fields (Astx, Asty) for the top entry
                    // and from the bottom fields (Asbx, Asby) for the bottom entry. Both are read
                    // from that entry's own record.
                    partialResultValue.resultValues.Add(GHAxCrackWidth.cwAsx, isTop ? r.Astx : r.Asbx);
                    partialResultValue.resultValues.Add(GHAxCrackWidth.cwAsy, isTop ? r.Asty : r.Asby);

                    // The direction with the larger surface crack width wins, and all six
                    // direction-dependent values are taken from it so they describe the same
                    // crack. For example, wk2_p 0.0002 and wk2_s 0.0003 selects the _s values; a
                    // tie selects _p.
                    bool isPrimary = r.wk2_p >= r.wk2_s;
                    partialResultValue.resultValues.Add(GHAxCrackWidth.cwwk, isPrimary ? r.wk_p : r.wk_s);
                    partialResultValue.resultValues.Add(GHAxCrackWidth.cwwk2, isPrimary ? r.wk2_p : r.wk2_s);
                    partialResultValue.resultValues.Add(GHAxCrackWidth.cwxs2, isPrimary ? r.xs2_p : r.xs2_s);
                    partialResultValue.resultValues.Add(GHAxCrackWidth.cwSs2, isPrimary ? r.Ss2_p : r.Ss2_s);
                    partialResultValue.resultValues.Add(GHAxCrackWidth.cwSb1, isPrimary ? r.Sb1_p : r.Sb1_s);
                    partialResultValue.resultValues.Add(GHAxCrackWidth.cwwR, isPrimary ? r.wR_p : r.wR_s);

                    // Forces and moments have no direction or face variant, so they are copied
                    // unchanged into both entries.
                    partialResultValue.resultValues.Add(GHAxCrackWidth.cwNx, r.Nx);
                    partialResultValue.resultValues.Add(GHAxCrackWidth.cwNy, r.Ny);
                    partialResultValue.resultValues.Add(GHAxCrackWidth.cwNxy, r.Nxy);
                    partialResultValue.resultValues.Add(GHAxCrackWidth.cwMx, r.Mx);
                    partialResultValue.resultValues.Add(GHAxCrackWidth.cwMy, r.My);
                    partialResultValue.resultValues.Add(GHAxCrackWidth.cwMxy, r.Mxy);

                    axResultList.Add(partialResultValue);
                }
                return true;
            }

            public override bool FillSectionPosXList(Array posXArray)
            {
                return true;
            }

            /// <summary>
            /// Unlike the stress results, this always looks for the maximum of cwwk2 and ignores
            /// the min/max setting of the result case. FindIndex returns the first match, so equal
            /// widths on both faces give the top entry (path 0). An empty axResultList makes Max
            /// throw InvalidOperationException.
            /// </summary>
            public override GH_Path GetExtremumPath()
            {
                List<double> values = new List<double>();

                for (int i = 0; i < axResultList.Count; ++i)
                {
                    double val = GetResultComponentValue(new GH_Path(i), GHAxCrackWidth.cwwk2);
                    values.Add(val);
                }

                double maxValue = values.Max();
                int extremeId = values.FindIndex(x => x == maxValue);

                return new GH_Path(extremeId);
            }

            public override double GetResultComponentValue(GH_Path path, Enum resultComponent = null)
            {
                // A component fixed on this instance takes priority over the argument. The cwwk2
                // passed by GetExtremumPath therefore only takes effect when no component is set.
                Enum resultComponent2 = axResultComponent == null ? resultComponent : axResultComponent;

                // The first path index selects the face entry (0 top, 1 bottom), and that entry is
                // queried with an empty path.
                int[] indices = path.Indices;
                double val = ((AxResultLocal)axResultList[indices[0]]).GetResultComponentValue(new GH_Path(), resultComponent2);

                return val;
            }

            public override AxResultValue GetExtremeResultValue(GH_Path path)
            {
                // The clone keeps case, component and item data. Its face entries are then
                // replaced by the single extreme one, and isExtremeValue is set so that ToString
                // prints the combination.
                AxResultValue temp = Clone();
                temp.isExtremeValue = true;
                temp.axResultList.Clear();

                int[] indices = path.Indices;
                AxResultValue extremAxResVal = axResultList[indices[0]].GetExtremeResultValue(new GH_Path());

                temp.axResultList.Add(extremAxResVal);

                return temp;
            }

            /// <summary>
            /// Empty body, so no combination text is fetched and the entries keep whatever
            /// extremeCombination they already have.
            /// </summary>
            public override void StoreCombinationString(IAxisVMModel axModel, GH_Path path)
            {
                
            }

            public override List<string> GetColumnHeaders(ENUM_ItemType itemType)
            {
                // Without entries no headers are returned, not even the three identity columns.
                if (axResultList.Count == 0) return new List<string>();

                List<string> headers = new List<string>() { "ResultCase", "SurfaceID", "NodeID" };

                AxResultLocal temp = axResultList[0] as AxResultLocal;
                headers.AddRange(temp.GetColumnHeaders(itemType));

                // The renaming assumes the entry's headers end with one column per GHAxCrackWidth
                // name, in declaration order, optionally followed by a Combination column.
                string[] keys = Enum.GetNames(typeof(GHAxCrackWidth));

                int offsetedNameCount = keys.Count();

                bool withCombinationID = headers.Last() == "Combination";
                int offsetedCount = withCombinationID ? offsetedNameCount + 1 : offsetedNameCount;
                // baseOffset is where the renamed block starts. Say there are 20 headers ending in
                // Combination and 14 names: offsetedCount is 15 and baseOffset is 5, so headers 5
                // to 18 take keys 0 to 13 and header 19 stays Combination.
                int baseOffset = headers.Count() - offsetedCount;

                for (int i = offsetedCount - 1; i >= 0; --i)
                {
                    // Last element is the combinationName, we don't want to change it
                    if (i == offsetedCount - 1 && withCombinationID) continue;

                    // Each header in the block is replaced by its enum name passed through
                    // GetWordWithoutPrefix.
                    headers[(i + baseOffset)] = keys[i].GetWordWithoutPrefix().ToString();

                }

                return headers;
            }

            public override GH_Structure<IGH_Goo> ConvertToGHStructure(ENUM_ItemType itemType, GH_Structure<IGH_Goo> ghs, GH_Path path, bool param = false)
            {
                // An empty result returns a new empty structure instead of ghs, so nothing is
                // added to the caller's tree.
                if (axResultList.Count == 0) return new GH_Structure<IGH_Goo>();

                // The result case name goes into the parent branch only once; later items sharing
                // that parent find it filled and skip it. The item ID is appended at path, and
                // each face entry writes into path extended by its index.
                GH_Path basePath = path.CullElement();
                if (!ghs.PathExists(basePath) || ghs.get_Branch(basePath).Count == 0) ghs.Append(new GH_String(this.axResultCase.ToString()), basePath);
                
                ghs.Append(new GH_Number(this.itemID), path);

                for (int i = 0; i < axResultList.Count; i++)
                {
                    GH_Path tempPath = path.AppendElement(i);
                    axResultList[i].ConvertToGHStructure(itemType, ghs, tempPath);
                }
                return ghs;
            }

            public override AxResultValue Clone()
            {
                // The component is cast as GHAxCrackWidth here, and CreateNewInstance casts the
                // integer back to GHAxCrackWidth; -1 keeps a missing component null.
                int enumID = axResultComponent == null ? -1 : (int)(GHAxCrackWidth)axResultComponent;

                AxResultRCCrackWidthPoint axResultClone = CreateNewInstance(itemID, axResultCase.Clone(), enumID) as AxResultRCCrackWidthPoint;
                // CreateNewInstance does not set isExtremeValue, so it is copied here.
                axResultClone.isExtremeValue = this.isExtremeValue;

                axResultClone.axSurfaces = this.axSurfaces;
                // string.Copy throws on null, so a null combination is carried over as null.
                axResultClone.combination = combination == null ? null : string.Copy(combination);
                axResultClone.vertexType = vertexType?.Clone();

                // Face entries are cloned one by one, so changing the clone's entries leaves the
                // original's untouched.
                axResultClone.axResultList.AddRange(axResultList.ConvertAll(x => x.Clone()));

                return axResultClone;
            }

            public override string ToString()
            {
                StringBuilder sb = new StringBuilder();

                // An item ID of 0 is printed as the center point; any other ID is printed as a
                // node number.
                string title = itemID == 0 ? "Center point" : string.Format("Node #{0}", itemID);
                sb.Append(title).AppendLine().AppendLine();

                foreach (AxResultLocal axHeadLocal in axResultList)
                {
                    StringBuilder valueString = new StringBuilder();
                    // Each entry prints its face position, then one line per stored component in
                    // the order its keys are enumerated.
                    valueString.Append(axHeadLocal.surfStressPos.ToString() + "\n");

                    List<Enum> keys = axHeadLocal.resultValues.Keys.ToList();

                    foreach (Enum key in keys)
                    {
                        valueString.Append(key.ToString().GetWordWithoutPrefix() + ": ");

                        string res = Converter.MyDoubleToString(axHeadLocal.resultValues[key]);
                        valueString.Append(res + " \n");
                    }
                    // Only extreme results, as made by GetExtremeResultValue, print the
                    // combination name stored on the entry.
                    if (isExtremeValue)
                    {
                        valueString.AppendLine();
                        valueString.Append("Case: ").Append(axHeadLocal.extremeCombination).AppendLine();
                        valueString.AppendLine();
                    }
                    sb.Append(valueString.ToString()).Append("\n");
                }
                return sb.ToString();
            }
        }
        #endregion
    }
}
