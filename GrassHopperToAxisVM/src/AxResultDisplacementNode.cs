/*
 * Gives the nodal displacement result value its deep copy and its text form. Clone rebuilds the
 * instance through CreateNewInstance with a cloned result case, then copies the extreme-value
 * fields. It also clones each nested result value and rebuilds the result dictionary with keys
 * recast to the displacement enum. ToString prints an item or section header, then each stored
 * component in enum declaration order, then the extreme case when isExtremeValue is set.
 */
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

        /// <summary>
        /// Nodal displacements. Read-only. Created depending on created Ax analysis types.
        /// </summary>
        public partial class AxResultDisplacementNode : AxResultValue
        {

            public override AxResultValue Clone()
            {
                // A null component is passed on as 0; otherwise the component's displacement enum
                // value is passed as its int ID.
                int resID = axResultComponent == null ? 0 : (int)(AxisVM.EDisplacement)axResultComponent;
                // axResultCase must be non-null here, since Clone is called on it.
                AxResultDisplacementNode clone = CreateNewInstance(itemID, axResultCase.Clone(), resID) as AxResultDisplacementNode;

                clone.isExtremeValue = isExtremeValue;
                clone.sectionPosX = sectionPosX;
                clone.extremeCombination = extremeCombination == null ? null : string.Copy(extremeCombination);
                clone.combination = combination == null ? null : string.Copy(combination);
                // Each nested value is cloned, so the copy's sublists are independent of this
                // instance's.
                clone.axResultList.AddRange(axResultList.ConvertAll(x => x.Clone()));

                Dictionary<Enum, double> resultValuesClone = new Dictionary<Enum, double>();
                foreach (var item in resultValues)
                {
                    // Each key goes through its int value to AxisVM.EDisplacement, so every key in
                    // the copy has that enum type whatever Enum type the source key had.
                    int resCompID = Convert.ToInt32(item.Key);
                    resultValuesClone.Add((AxisVM.EDisplacement)resCompID, item.Value);
                }
                clone.resultValues = resultValuesClone;

                return clone;
            }

            public override string ToString()
            {
                StringBuilder str = new StringBuilder();
                // The header prefers a positive item ID, then a non-negative section position;
                // with neither, no header line is written.
                if (itemID > 0)
                {
                    str.Append(string.Format("{0} #{1}, {2} \n", itemType, itemID, resultInterface));
                }
                else if (sectionPosX >= 0)
                {
                    string sectionPosXstr = Converter.MyDoubleToString(sectionPosX);
                    str.Append(string.Format("Section at {0}, {1} \n", sectionPosXstr, resultInterface));
                }
                
                // Walking every value of axAPIResultEnumType in declaration order gives a fixed
                // component order; components absent from resultValues are skipped.
                Array resCompArray = Enum.GetValues(axAPIResultEnumType);
                foreach (Enum resComp in resCompArray)
                {
                    if (resultValues.ContainsKey(resComp))
                    {
                        str.Append(CamelCaseStringTools.GetWordWithoutPrefix(resComp.ToString(), 2) + ": ");
                        string resValue = Converter.MyDoubleToString(resultValues[resComp]);
                        str.Append(resValue + " \n");

                    }
                }

                if (isExtremeValue)
                {
                    str.AppendLine();
                    str.Append("Case: ").Append(extremeCombination).AppendLine();
                }

                str.AppendLine();
                return str.ToString();
            }
            /// <summary>
            /// The dictionary indexer throws KeyNotFoundException when x has no stored value.
            /// </summary>
            GH_Number GetGHNumber(Enum x) { return new GH_Number(resultValues[x]); }
        }
    }
}
