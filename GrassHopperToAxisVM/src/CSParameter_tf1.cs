/*
 * Defines a flange thickness parameter whose position depends on the shape. It picks the source
 * property from the cross-section's extended shape, falling back to the generic tf property.
 */
using AxisVM;
using Grasshopper.Kernel;
using Rhino.Geometry;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Component 'CSParameter_tf1'
    /// </summary>
    public class CSParameter_tf1 : CSParameter
    {
        public override double GetValueFromDatabase(AxisVM.AxisVMCrossSection axCS)
        {
            // Three shapes keep tf1 in their own sub-objects: ICST_WD in DoubleWedgedI, ICST_RSH
            // in CrossSectionHSQ and ICST_CHSH in CrossSectionHSQA. All remaining shapes read tf,
            // so a new shape with its own sub-object needs its own case here.
            switch (axCS.CrossSectionShapeEx)
            {
                case ECrossSectionShapeEx.ICST_WD:
                    {
                        DoubleValue = axCS.DoubleWedgedI.tf1;
                        break;
                    }
                case ECrossSectionShapeEx.ICST_RSH:
                    {
                        DoubleValue = axCS.CrossSectionHSQ.tf1;
                        break;
                    }
                case ECrossSectionShapeEx.ICST_CHSH:
                    {
                        DoubleValue = axCS.CrossSectionHSQA.tf1;
                        break;
                    }
                default:
                    {
                        DoubleValue = axCS.tf;
                        break;
                    }
            }
            // Every branch assigns DoubleValue, so the returned number always comes from the
            // current cross-section.
            return DoubleValue;
        }
        public CSParameter_tf1()
        {
            _type = typeof(double);
            _defaultName = CSParam.tf1;
            Name = "tf1";
            Nickname = "tf1";
            Description = "Flange thickness [m] - location depends on CS shape";
        }
        protected override CSParameter CreateNewInstance() => new CSParameter_tf1();
    }
}
