/*
 * Describes a double-angle cross-section by named parameters and sends their values to AxisVM
 * through AddDoubleL or ReplaceWithDoubleL. The constructor registers eight parameters with the
 * base ParametricCS. Two separate fillet radii, r1 and r2, take the place of the single R used by
 * the I- and U-shapes. GetParam lets callers reach a parameter object by its name string, while
 * the two AxisVM methods read values by CSParam key.
 */
using AxisVM;
using System.Collections.Generic;
using System.Drawing;

namespace GrassHopperToAxisVM
{
    public class ParametricCS_DoubleL : ParametricCS
    {

        public ParametricCS_DoubleL() : base(ECrossSectionShapeEx.cssDoubleL)
        {
            RegisterCSParameter(new CSParameter_h() { Description = "Total height [m]" });
            RegisterCSParameter(new CSParameter_b() {Description = "Angle-shape width [m]"});
            RegisterCSParameter(new CSParameter_tw());
            RegisterCSParameter(new CSParameter_tf());
            RegisterCSParameter(new CSParameter_a() {Description = "Gap [m], distance of the angle-shapes (use 0 for touching shapes)" });
            // Defaults to welded; per their descriptions, the fillet radii below apply only to the
            // rolled process.
            RegisterCSParameter(new CSParameter_process() { CSProcessValue = ECrossSectionProcess.ECSP_Welded , Description = "Manufacturing process (can only be rolled or welded)"});
            RegisterCSParameter(new CSParameter_r1() { IsOptional = true , Description = "Fillet radius at the web/flange connection [m] (for rolled process only)"});
            RegisterCSParameter(new CSParameter_r2() { IsOptional = true , Description = "Fillet radius at the ends [m] (for rolled process only)"});
        }

        public override ParametricCS CreateNewInstance()
        {
            return new ParametricCS_DoubleL();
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
        /// List.Find returns null when no parameter has the given Name, so callers must check the
        /// result before using it.
        /// </summary>
        public CSParameter GetParam(string paramName)
        {
            return CSParameterList.Find(x => x.Name == paramName);
        }

        public override int DrawParametricsCS(IAxisVMCrossSections axCrossSections, string name)
        {
            // Argument order follows AddDoubleL, with r1 and r2 ahead of the gap a; the process
            // number is cast through int into ECrossSectionProcess.
            var success = axCrossSections.AddDoubleL(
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
            // Mirrors DrawParametricsCS with the target index first, so a change to one argument
            // list belongs in both.
            var success = axCrossSections.ReplaceWithDoubleL(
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

        public override Bitmap Sketch => Properties.Resource1.DoubleL;
    }
}
