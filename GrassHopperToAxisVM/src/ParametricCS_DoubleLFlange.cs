/*
 * Describes a double-angle cross-section registered as cssDoubleLflange by named parameters and
 * sends their values to AxisVM through AddDoubleLFlange or ReplaceWithDoubleLFlange. The
 * constructor registers eight parameters with the base ParametricCS, including the two fillet
 * radii r1 and r2. The parameter list and argument layout match ParametricCS_DoubleL. The
 * differences are the shape passed to the base, the AxisVM methods called and what h and b
 * measure.
 */
using AxisVM;
using System.Collections.Generic;
using System.Drawing;

namespace GrassHopperToAxisVM
{
    public class ParametricCS_DoubleLFlange : ParametricCS
    {

        public ParametricCS_DoubleLFlange() : base(ECrossSectionShapeEx.cssDoubleLflange)
        {
            // Here h and b measure a single angle-shape, not the combined section.
            RegisterCSParameter(new CSParameter_h() { Description = "Height of an angle-shape [m]" });
            RegisterCSParameter(new CSParameter_b() {Description = "Width of an angle-shape [m]"});
            RegisterCSParameter(new CSParameter_tw());
            RegisterCSParameter(new CSParameter_tf());
            RegisterCSParameter(new CSParameter_a() {Description = "Gap [m], distance of the angle-shapes (use 0 for touching shapes)" });
            RegisterCSParameter(new CSParameter_process() { CSProcessValue = ECrossSectionProcess.ECSP_Welded , Description = "Manufacturing process (can only be rolled or welded)"});
            // Both radii are optional and, per their descriptions, only meaningful for the rolled
            // process; they are passed to AxisVM in every case.
            RegisterCSParameter(new CSParameter_r1() { IsOptional = true , Description = "Fillet radius at the web/flange connection [m] (for rolled process only)"});
            RegisterCSParameter(new CSParameter_r2() { IsOptional = true , Description = "Fillet radius at the ends [m] (for rolled process only)"});
        }

        public override ParametricCS CreateNewInstance()
        {
            return new ParametricCS_DoubleLFlange();
        }

        public List<CSParameter> CSParameterList
        {
            get
            {
                return base.CSParameterList;
            }
        }

        public ECrossSectionShapeEx Shape { get { return base.Shape; } }

        /***** Overrides *****/

        public override string ToString() => base.ToString();

        /// <summary>
        /// Null is returned when no parameter has the given Name.
        /// </summary>
        public CSParameter GetParam(string paramName)
        {
            return CSParameterList.Find(x => x.Name == paramName);
        }

        public override int DrawParametricsCS(IAxisVMCrossSections axCrossSections, string name)
        {
            // Order follows AddDoubleLFlange: r1 and r2 precede the gap a, and the process goes
            // last after being cast through int.
            var success = axCrossSections.AddDoubleLFlange(
                        name,
                        GetValue(CSParam.h), 
                        GetValue(CSParam.b),
                        GetValue(CSParam.tw), 
                        GetValue(CSParam.tf), 
                        GetValue(CSParam.r1), 
                        GetValue(CSParam.r2), 
                        GetValue(CSParam.a), 
                        (ECrossSectionProcess)((int)(GetValue(CSParam.process)))
                        );
            return success;
        }

        public override int ReplaceParametricCS(IAxisVMCrossSections axCrossSections, int index, string name)
        {
            // Same arguments as DrawParametricsCS, with the section index first.
            var success = axCrossSections.ReplaceWithDoubleLFlange(
                        index,
                        name,
                        GetValue(CSParam.h),
                        GetValue(CSParam.b),
                        GetValue(CSParam.tw),
                        GetValue(CSParam.tf),
                        GetValue(CSParam.r1),
                        GetValue(CSParam.r2),
                        GetValue(CSParam.a),
                        (ECrossSectionProcess)((int)(GetValue(CSParam.process)))
                        );
            return success;
        }

        public override Bitmap Sketch => Properties.Resource1.DoubleLFlange;
    }

}
