using AxisVM;
using GrassHopperToAxisVM.Properties;
using System.Collections.Generic;
using System.Drawing;

namespace GrassHopperToAxisVM
{
    public class ParametricCS_AsymmetricI : ParametricCS
    {
        public ParametricCS_AsymmetricI() : base(ECrossSectionShapeEx.ASYM_I)
        {
            // Input order is h, b1, tf1, tw, b2, tf2, which differs from the argument order of the
            // AxisVM calls below.
            RegisterCSParameter(new CSParameter_h() { Description = "Total height [m]" });
            RegisterCSParameter(new CSParameter_b1() { Description = "Top flange width [m]" });
            RegisterCSParameter(new CSParameter_tf1() { Description = "Top flange thickness [m]" });
            RegisterCSParameter(new CSParameter_tw() { Description = "Web thickness [m]" });
            RegisterCSParameter(new CSParameter_b2() { Description = "Bottom flange width [m]" });
            RegisterCSParameter(new CSParameter_tf2() { Description = "Bottom flange thickness [m]" });
        }

        public override ParametricCS CreateNewInstance()
        {
            return new ParametricCS_AsymmetricI();
        }

        public List<CSParameter> CSParameterList => base.CSParameterList;
        public ECrossSectionShapeEx Shape => base.Shape;
        public override string ToString() => base.ToString();
        public CSParameter GetParam(string paramName)
        {
            return CSParameterList.Find(x => x.Name == paramName);
        }

        public override int DrawParametricsCS(IAxisVMCrossSections axCrossSections, string name)
        {
            // Arguments go as h, b1, tw, tf1, b2, tf2. Each is fetched by name, so the different
            // input order does not affect them.
            int csIndex = axCrossSections.AddAsymmetricI(name, GetValue(CSParam.h), GetValue(CSParam.b1), GetValue(CSParam.tw), GetValue(CSParam.tf1), GetValue(CSParam.b2), GetValue(CSParam.tf2));
            return csIndex;
        }

        public override int ReplaceParametricCS(IAxisVMCrossSections axCrossSections, int index, string name)
        {
            // Same values, written over the cross-section at index; returns the index AxisVM
            // reports.
            int csIndex = axCrossSections.ReplaceWithAsymmetricI(index, name, GetValue(CSParam.h), GetValue(CSParam.b1), GetValue(CSParam.tw), GetValue(CSParam.tf1), GetValue(CSParam.b2), GetValue(CSParam.tf2));
            return csIndex;
        }

        public override Bitmap Sketch => Resource1.AsymmetricI;
    }
}
