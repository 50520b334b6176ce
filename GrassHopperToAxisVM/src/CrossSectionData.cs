/*
 * Describes one cross-section by shape, table, name and index, with own marking a section built
 * from a polygon instead of taken from a table.
 */
using AxisVM;

namespace GrassHopperToAxisVM
{
    public class CrossSectionData
    {
        public ECrossSectionShapeEx shape;
        public string name;
        public string table;
        public int index;
        public bool own;

        public CrossSectionData(ECrossSectionShapeEx shape, string table, string name, int index)
        {
            this.shape = shape;
            this.index = index;
            this.table = table;
            this.name = name;
            this.own = false;
        }
        public CrossSectionData(ECrossSectionShapeEx shape, string table, string name, int index, bool own = false)
        {
            this.shape = shape;
            this.index = index;
            this.name = name;
            this.table = table;
            this.own = own;
        }

        /// <summary>
        /// Leaves index at 0 and own at false.
        /// </summary>
        public CrossSectionData(ECrossSectionShapeEx shape, string table, string name)
        {
            this.shape = shape;
            this.table = table;
            this.name = name;

        }

        /// <summary>
        /// Compares shape, name, own and table but not index, so two entries differing only by
        /// index count as equal.
        /// </summary>
        public static bool Equals(CrossSectionData a, CrossSectionData b)
        {
            return
                a.shape.Equals(b.shape) &&
                a.name.Equals(b.name) &&
                a.own.Equals(b.own) &&
                a.table.Equals(b.table);
        }

        public CrossSectionData Clone()
        {
            string cloneName = name != null ? string.Copy(name) : null;
            string cloneTable = table != null ? string.Copy(table) : null;
            return new CrossSectionData(shape, cloneTable, cloneName, this.index , own);
        }

        public override string ToString()
        {
            // For example, index 3 and name "HEA 200" with own set give "3: HEA 200 (from
            // polygon)".
            if (own) return $"{index}: {name} (from polygon)";

            else return $"{index}: {name}";

        }

    }
}
