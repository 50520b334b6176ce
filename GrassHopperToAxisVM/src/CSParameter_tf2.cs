/*
 * Defines the lower I-shape flange thickness parameter. It reads either a shape-specific
 * sub-object or the top-level tf2 property, depending on the shape.
 */
using AxisVM;
using Grasshopper.Kernel;
using Rhino.Geometry;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Component 'CSParameter_tf2'
    /// </summary>
    public class CSParameter_tf2 : CSParameter
    {
        public override double GetValueFromDatabase(AxisVM.AxisVMCrossSection axCS)
        {
            // ICST_WD shapes keep tf2 in DoubleWedgedI. Every other shape reads the top-level tf2
            // property, which the hbh parameter also reads.
            switch (axCS.CrossSectionShapeEx)
            {
                case ECrossSectionShapeEx.ICST_WD:
                    {
                        DoubleValue = axCS.DoubleWedgedI.tf2;
                        break;
                    }
                default:
                    {
                        DoubleValue = axCS.tf2;
                        break;
                    }
            }
            // Both branches assign DoubleValue, so the value returned always reflects this
            // cross-section.
            return DoubleValue;
        }
        public CSParameter_tf2()
        {
            _type = typeof(double);
            _defaultName = CSParam.tf2;
            Name = "tf2";
            Nickname = "tf2";
            Description = "Lower I-shape flange thickness [m]";
        }
        protected override CSParameter CreateNewInstance() => new CSParameter_tf2();
    }
}
