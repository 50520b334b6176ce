/*
 * Defines a height parameter whose position depends on the shape. It chooses between a
 * shape-specific sub-object and the top-level h2 property.
 */
using AxisVM;
using Grasshopper.Kernel;
using Rhino.Geometry;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Component 'CSParameter_h2'
    /// </summary>
    public class CSParameter_h2 : CSParameter
    {
        public override double GetValueFromDatabase(AxisVM.AxisVMCrossSection axCS)
        {
            // ICST_WD shapes keep h2 inside the DoubleWedgedI sub-object. Every other shape,
            // including any added later, reads the top-level h2 property.
            switch (axCS.CrossSectionShapeEx)
            {
                case ECrossSectionShapeEx.ICST_WD:
                    {
                        DoubleValue = axCS.DoubleWedgedI.h2;
                        break;
                    }
                default:
                    {
                        DoubleValue = axCS.h2;
                        break;
                    }
            }
            // DoubleValue is updated on both paths, so the returned value and the stored value
            // always agree.
            return DoubleValue;
        }

        public CSParameter_h2()
        {
            _type = typeof(double);
            _defaultName = CSParam.h2;
            Name = "h2";
            Nickname = "h2";
            Description = "Height [m] - location depends on CS shape";
        }
        protected override CSParameter CreateNewInstance() => new CSParameter_h2();
    }
}
