/*
 * Wraps a settings value as Grasshopper goo so it can pass between components and parameters.
 * Duplicates clone the inner value, and casting from a boolean or an integer builds settings where
 * only the isNew flag comes from the input.
 */
using System;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using static GrassHopperToAxisVM.Structs;

namespace GrassHopperToAxisVM
{
    public class AxisData_OBSOLETE_V7p0 : GH_Goo<Structs.AxisData_OBSOLETE_V7p0>
    {
        public AxisData_OBSOLETE_V7p0 (AxisData_OBSOLETE_V7p0 axisData)
        {
            // Duplicate goes through this constructor, so every duplicate holds the result of
            // Clone on the source value.
            this.Value = axisData.Value.Clone();
        }

        public AxisData_OBSOLETE_V7p0 ( bool isNew , string filePath , bool justPoints , bool sendOnlyChanges , bool checkDouble , bool intersectLines , Structs.ENUM_NationalDesignCode ndc )
        {
            this.Value = new Structs.AxisData_OBSOLETE_V7p0(isNew, filePath, justPoints, sendOnlyChanges, checkDouble, intersectLines, ndc);
        }

        public AxisData_OBSOLETE_V7p0 ()
        {
            this.Value = Structs.AxisData_OBSOLETE_V7p0.Default;
        }

        public override IGH_Goo Duplicate ()
        {
            return new AxisData_OBSOLETE_V7p0(this);
        }

        public override bool IsValid => true;

        public override string TypeName => "AxSettings_V7p0";

        public override string TypeDescription => "AXISVM Settings";

        public override string ToString ()
        {
            return this.Value.ToString();
        }


        public override bool CastFrom ( object source )
        {
            if ( source == null ) return false;


            // The boolean check comes before the integer conversion, so a boolean maps straight to
            // isNew; the path is empty, the four options are false and the design code is null.
            if ( source is GH_Boolean b )
            {
                this.Value = new Structs.AxisData_OBSOLETE_V7p0(b.Value, String.Empty, false, false, false, false, null);
                return true;
            }

            if ( GH_Convert.ToInt32(source, out int cm, GH_Conversion.Both) )
            {
                // Any integer above zero means a new model: 1 gives isNew true, while 0 or -5 give
                // false.
                this.Value = new Structs.AxisData_OBSOLETE_V7p0(cm > 0, String.Empty, false, false, false, false, null);
                return true;
            }

            return false;
        }
    }
}
