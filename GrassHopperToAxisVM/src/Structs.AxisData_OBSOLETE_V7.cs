// The settings data that the AxisData_OBSOLETE_V7p0 and AxisData_OBSOLETE_V7p2 goo types wrap,
// laid out like Structs.AxisData.
namespace GrassHopperToAxisVM
{
    public partial class Structs
    {
        /// <summary>
        /// Settings of the V7p0 main component: whether to start a new model, the file path, the
        /// national design code and the sending options. The twin of the current AxisData without
        /// the application data.
        /// </summary>
        public class AxisData_OBSOLETE_V7p0
        {
            public bool isNew = false;
            public string filePath = "";
            public bool justPoints = false;
            public bool sendOnlyChanges = false;
            public bool checkDouble = false;
            public bool intersectLines = false;
            public ENUM_NationalDesignCode ndc = null;
            public static AxisData_OBSOLETE_V7p0 Default { get; } = new AxisData_OBSOLETE_V7p0();

            public AxisData_OBSOLETE_V7p0(bool isNew, string filePath, bool justPoints, bool sendOnlyChanges, bool checkDouble, bool intersectLines, ENUM_NationalDesignCode ndc)
            {
                this.isNew = isNew;
                this.filePath = filePath;
                this.justPoints = justPoints;
                this.sendOnlyChanges = sendOnlyChanges;
                this.checkDouble = checkDouble;
                this.intersectLines = intersectLines;
                this.ndc = ndc;
            }

            public AxisData_OBSOLETE_V7p0() { }

            public override string ToString()
            {
                // A null design code is shown as a pointer to the model window; a null or empty
                // path as "-".
                string ndc_s = ndc == null ? "See model window." : ndc.ToString();
                string path = filePath == null || filePath == "" ? "-" : filePath;
                return $"Start: {isNew}\n" +
                        $"File path: {path}\n" +
                        $"Nat. Design Code: {ndc_s}\n" +
                        $"Just point coords: {justPoints}\n" +
                        $"Send only changes: {sendOnlyChanges}\n" +
                        $"Check double: {checkDouble}\n" +
                        $"Intersect lines: {intersectLines}";
            }

            public AxisData_OBSOLETE_V7p0 Clone()
            {
                return new AxisData_OBSOLETE_V7p0(isNew, filePath == null ? null : string.Copy(filePath), justPoints, sendOnlyChanges, checkDouble, intersectLines, ndc?.Clone());
            }
        }

        /// <summary>
        /// Settings of the V7p2 main component: whether to start a new model, the file path, the
        /// national design code and the sending options. The twin of the current AxisData without
        /// the application data.
        /// </summary>
        public class AxisData_OBSOLETE_V7p2
        {
            public bool isNew = false;
            public string filePath = "";
            public bool justPoints = false;
            public bool sendOnlyChanges = false;
            public bool checkDouble = false;
            public bool intersectLines = false;
            public ENUM_NationalDesignCode ndc = null;
            public bool removeAllNodes = false;
            public static AxisData_OBSOLETE_V7p2 Default { get; } = new AxisData_OBSOLETE_V7p2();

            public AxisData_OBSOLETE_V7p2(bool isNew, string filePath, bool justPoints, bool sendOnlyChanges, bool checkDouble, bool intersectLines, ENUM_NationalDesignCode ndc, bool removeAllNodes)
            {
                this.isNew = isNew;
                this.filePath = filePath;
                this.justPoints = justPoints;
                this.sendOnlyChanges = sendOnlyChanges;
                this.checkDouble = checkDouble;
                this.intersectLines = intersectLines;
                this.ndc = ndc;
                this.removeAllNodes = removeAllNodes;
            }

            public AxisData_OBSOLETE_V7p2() { }

            public override string ToString()
            {
                // A null design code is shown as a pointer to the model window; a null or empty
                // path as "-".
                string ndc_s = ndc == null ? "See model window." : ndc.ToString();
                string path = filePath == null || filePath == "" ? "-" : filePath;
                return $"Start: {isNew}\n" +
                        $"File path: {path}\n" +
                        $"Nat. Design Code: {ndc_s}\n" +
                        $"Just point coords: {justPoints}\n" +
                        $"Send only changes: {sendOnlyChanges}\n" +
                        $"Check double: {checkDouble}\n" +
                        $"Intersect lines: {intersectLines}" +
                        $"\nRemove all nodes: {removeAllNodes}";
            }

            public AxisData_OBSOLETE_V7p2 Clone()
            {
                return new AxisData_OBSOLETE_V7p2(isNew, filePath == null ? null : string.Copy(filePath), justPoints, sendOnlyChanges, checkDouble, intersectLines, ndc?.Clone(), removeAllNodes);
            }
        }
    }
}
