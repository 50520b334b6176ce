/*
 * Defines the top flange thickness parameter, named ht. It reads one of two generic thickness
 * properties depending on the shape.
 */
using AxisVM;
using Grasshopper.Kernel;
using Rhino.Geometry;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Component 'CSParameter_ht'
    /// </summary>
    public class CSParameter_ht : CSParameter
    {
        public override double GetValueFromDatabase(AxisVM.AxisVMCrossSection axCS)
        {
            // ICST_2I shapes take the value from tw. Any other shape reads tf, so a new shape
            // needing a different source has to be added to this test.
            if( axCS.CrossSectionShapeEx == ECrossSectionShapeEx.ICST_2I)
                DoubleValue = axCS.tw;
            else
                DoubleValue = axCS.tf;
            return DoubleValue;
        }
        public CSParameter_ht()
        {
            _type = typeof(double);
            _defaultName = CSParam.ht;
            Name = "ht";
            Nickname = "ht";
            Description = "Top flange thickness [m]";
        }
        protected override CSParameter CreateNewInstance() => new CSParameter_ht();
    }
}
