/*
 * Gives the member stress result its Grasshopper tree output, cloning, independent-stress-point
 * switch and text form. Trusses are labelled with their truss number and other lines with their
 * API ID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;
using Grasshopper;
using AxisVM;
namespace GrassHopperToAxisVM
{ 
    public partial class Structs
    {
        public partial class AxResultStressMember : AxResultValue
        {
            //overriden for member: data length of extremum-value
            public override GH_Structure<IGH_Goo> ConvertToGHStructure(ENUM_ItemType itemType, GH_Structure<IGH_Goo> ghs, GH_Path path, bool param = false)
            {
                // With no results, a new empty structure is returned and the passed-in ghs is left
                // untouched.
                if (axResultList.Count == 0) return new GH_Structure<IGH_Goo>();
                // The result case label goes once into the parent branch, e.g. for path {0;2} the
                // label is in {0}, the item number in {0;2}, and the sections in {0;2;0}, {0;2;1}
                // and so on.
                GH_Path pathPar = path.CullElement();

                if (!ghs.PathExists(pathPar) || ghs.get_Branch(pathPar).Count == 0)
                {
                    ghs.Append(new GH_String(axResultCase.ToString()), pathPar);
                }
                if (lineType.t == ELineType.LT_TRUSS)
                {
                    ghs.Append(new GH_Number(trussID), path);
                }
                else
                {
                    ghs.Append(new GH_Number(itemID), path);
                }
                for (int ii = 0; ii < axResultList.Count; ii++)
                {
                    GH_Path pth = path.AppendElement(ii);
                    axResultList[ii].ConvertToGHStructure(itemType, ghs, pth);
                }
                return ghs;

            }

            public override bool SetIndependentStressPt(bool isIndependentStressPt)
            {
                // The flag is stored in the API's boolean enum form and is sent with the envelope
                // and critical calls; the input is returned unchanged.
                independentStressPt = (isIndependentStressPt ? ELongBoolean.lbTrue : ELongBoolean.lbFalse);
                return isIndependentStressPt;
            }

            public override AxResultValue Clone()
            {
                // With no component set, -1 is passed. That is negative, so the clone gets null
                // as its component.
                int axResultComponentEnumID = (axResultComponent == null) ? -1 : (int)((ELineStress)axResultComponent);
                AxResultStressMember axClone = (AxResultStressMember)this.CreateNewInstance(itemID, axResultCase.Clone(), axResultComponentEnumID);
                axClone.isExtremeValue = isExtremeValue;
                axClone.independentStressPt = independentStressPt;
                // lineIDs is copied into a new array only when it is non-empty; otherwise the
                // clone keeps its default.
                if ((lineIDs != null) && (lineIDs.Length > 0))
                {
                    axClone.lineIDs = Array.CreateInstance(typeof(int), lineIDs.Length);
                    lineIDs.CopyTo(axClone.lineIDs, 0);
                }

                axClone.sectionCount = sectionCount;
                // The ID and count lists are copied as new lists, while the API member references
                // are shared with the original.
                axClone.lineIDList = lineIDList.ConvertAll(x => x);
                axClone.lineSectionCountList = lineSectionCountList.ConvertAll(x => x);
                axClone.axMembers = axMembers;
                axClone.axMember = axMember;
                axClone.lineType = lineType?.Clone();
                axClone.trussID = trussID;

                axClone.axResultList.AddRange(axResultList.ConvertAll(x => x.Clone()));
                return axClone;
            }

            public override string ToString()
            {
                StringBuilder sb = new StringBuilder();
                // Trusses show the truss number followed by the API ID; other lines show only the
                // API ID.
                if (axMembers != null && this.lineType != null && this.lineType.t == ELineType.LT_TRUSS)
                    sb.Append(string.Format("{0} #{1} (API: #{2}), {3}, {4} \n\n", itemType, trussID, itemID, lineType, resultInterface));
                else
                    sb.Append(string.Format("{0} #{1}, {2}, {3} \n\n", itemType, itemID, lineType, resultInterface));

                foreach (AxResultStressLine ashp in axResultList) sb.Append(ashp.ToString()).Append("\n");
                return sb.ToString();
            }


        }
    }
}
