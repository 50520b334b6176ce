/*
 * Defines the lower I-shape web thickness parameter. It reads DoubleWedgedI for ICST_WD shapes and
 * the top-level tw2 property otherwise.
 */
using AxisVM;
using Grasshopper.Kernel;
using Rhino.Geometry;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Component 'CSParameter_tw2'
    /// </summary>
    public class CSParameter_tw2 : CSParameter
    {
        public override double GetValueFromDatabase(AxisVM.AxisVMCrossSection axCS)
        {
            // Any shape other than ICST_WD reads the top-level tw2 property, the same property the
            // hb parameter returns.
            switch (axCS.CrossSectionShapeEx)
            {
                case ECrossSectionShapeEx.ICST_WD:
                    {
                        DoubleValue = axCS.DoubleWedgedI.tw2;
                        break;
                    }
                default:
                    {
                        DoubleValue = axCS.tw2;
                        break;
                    }
            }
            // DoubleValue is assigned on every path before it is returned, so the stored and
            // returned values match.
            return DoubleValue;
        }
        public CSParameter_tw2()
        {
            _type = typeof(double);
            _defaultName = CSParam.tw2;
            Name = "tw2";
            Nickname = "tw2";
            Description = "Lower I-shape web thickness [m]";
        }
        protected override CSParameter CreateNewInstance() => new CSParameter_tw2();
    }
}
