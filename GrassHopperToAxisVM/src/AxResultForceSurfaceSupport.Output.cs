/*
 * Turns a surface support's force results into Grasshopper tree data, copies them for a clone, and
 * formats them as text. ConvertToGHStructure writes the result case label once to the parent
 * branch. It then writes the item ID at the given path, the surface ID one level deeper, and each
 * point result one level below that. Clone and ToString read the same per-point list,
 * axResultList.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using AxisVM;
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using Grasshopper.Kernel.Data;

namespace GrassHopperToAxisVM
{
    public partial class Structs
    {
        public partial class AxResultForceSurfaceSupport : AxResultValue
        {
            public override GH_Structure<IGH_Goo> ConvertToGHStructure(ENUM_ItemType itemType, GH_Structure<IGH_Goo> ghs, GH_Path path, bool param = false)
            {
                // With no point results a new empty structure is returned instead of ghs, so
                // nothing is added to the caller's tree.
                if (axResultList.Count == 0) return new GH_Structure<IGH_Goo>();

                // The result case label goes onto the parent branch. For path {0;3} it is written
                // to {0} only while that branch is missing or empty, so sibling items sharing the
                // parent do not repeat it.
                GH_Path p = path.CullElement();
                if (!ghs.PathExists(p) || ghs.get_Branch(p).Count == 0)
                    ghs.Append(new GH_String(axResultCase.ToString()), p);
                ghs.Append(new GH_Number(itemID), path);
                // Point results sit below the surface ID branch. For path {0;3}, the surface ID
                // goes to {0;3;0} and the third point to {0;3;0;2}.
                GH_Path surfaceIDPath = path.AppendElement(0);
                ghs.Append(new GH_Integer(surfaceID), surfaceIDPath);
                for (int i = 0; i < axResultList.Count; i++)
                {
                    GH_Path nodePath = surfaceIDPath.AppendElement(i);
                    axResultList[i].ConvertToGHStructure(itemType, ghs, nodePath);
                }
                return ghs;
            }

            public override AxResultValue Clone()
            {
                // A null component becomes -1, so the clone also receives a null component.
                int resCompID = this.axResultComponent == null ? -1 : (int)(ESurfaceSupportForce)this.axResultComponent;
                AxResultForceSurfaceSupport clonedResult = this.CreateNewInstance(this.itemID, this.axResultCase.Clone(), resCompID) as AxResultForceSurfaceSupport;
                clonedResult.isExtremeValue = this.isExtremeValue;

                // New lists are made so the clone's lists can change without touching these.
                // Vertex type entries are cloned one by one and null entries stay null. The API
                // objects below are shared by reference.
                clonedResult.surfPtResults = this.surfPtResults.ConvertAll(x => x);
                clonedResult.vertexTypeList = this.vertexTypeList.ConvertAll(x => x?.Clone());
                clonedResult.idList = this.idList.ConvertAll(x => x);
                clonedResult.axLines = axLines;
                clonedResult.axSurfaceSupports = axSurfaceSupports;
                clonedResult.axSurfaceSupport = axSurfaceSupport;
                clonedResult.surfaceID = this.surfaceID;

                clonedResult.axResultList.AddRange(this.axResultList.ConvertAll(x => x.Clone()));
                return clonedResult;
            }

            public override string ToString()
            {
                StringBuilder s = new StringBuilder();
                s.Append(string.Format("{0} #{1}, {2} \n", itemType, itemID, resultInterface));
                s.Append(string.Format("Surface #{0}", surfaceID)).AppendLine().AppendLine();
                foreach (AxResultLocal ax in this.axResultList)
                {
                    // A point result with itemID 0 is labelled as the center point; any other ID
                    // is shown as a node number.
                    string nodeName = ax.itemID == 0 ? "Center point" : string.Format("Node #{0}", ax.itemID);
                    s.Append(nodeName).AppendLine().AppendLine();
                    s.Append(ax.ToString()).Append("\n");
                }
                return s.ToString();
            }

        }
    }
}
