/*
 * Wraps the AxisVM settings record so Grasshopper can pass it along, and lets a plain boolean or
 * integer stand in for full settings. Duplicate clones the record. CastFrom builds a settings
 * record from simple input in which only the isNew flag varies.
 */
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using Grasshopper.Kernel;

namespace GrassHopperToAxisVM
{
    #region 'AxisData' class: type derives from 'GH_Goo<T>'

    public class AxisData : GH_Goo<Structs.AxisData>
    {
        #region 'AxisData' constructor

        public AxisData(AxisData axisData)
        {
            // Duplicate relies on this constructor, which stores the record's Clone result.
            Value = axisData.Value.Clone();
        }
        public AxisData(bool isNew, string filePath, Structs.AxisAppData appData, bool justPoints, bool sendOnlyChanges, bool checkDouble, bool intersectLines, Structs.ENUM_NationalDesignCode ndc, bool removeAllNodes)
        {
            Value = new Structs.AxisData(isNew, filePath, appData, justPoints, sendOnlyChanges, checkDouble, intersectLines, ndc, removeAllNodes);
        }

        public AxisData()
        {
            Value = Structs.AxisData.Default;
        }

        #endregion

        #region properties + methods (including 'Value', 'IsValid', 'Duplicate()', 'ToString()')

        public override IGH_Goo Duplicate() => new AxisData(this);
        public override bool IsValid => true;
        public override string TypeName => "AxSettings";
        public override string TypeDescription => "AXISVM Settings";

        public override string ToString() => Value?.ToString();

        public override bool CastFrom(object source)
        {
            if (source == null)
            {
                return false;
            }
            else if (source is GH_Boolean)
            {
                GH_Boolean ghBool = source as GH_Boolean;
                // The boolean becomes the isNew argument; the path is empty, app data and design
                // code are null, and every other flag is false.
                Value = new Structs.AxisData(ghBool.Value, "", null, false, false, false, false, null, false);
                return true;
            }
            else if (GH_Convert.ToInt32(source, out int ghInt, GH_Conversion.Both))
            {
                Value = new Structs.AxisData(ghInt > 0, "", null, false, false, false, false, null, false);
                return true;
            }
            else
            {
                // Any other input is rejected, and Value is left unchanged.
                return false;
            }
        }
        #endregion
    }
    #endregion
}
