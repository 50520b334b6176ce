/*
 * Describes a double-I cross-section as named parameters and passes their values to the AxisVM
 * cross-section API. The constructor registers seven parameters with the base ParametricCS, whose
 * GetValue later returns each value by its CSParam key. DrawParametricsCS adds a new section under
 * a name, and ReplaceParametricCS overwrites the section at an index. Both read the same keys, so
 * the values must be set before either call.
 */
using AxisVM;
using System.Collections.Generic;
using System.Drawing;

namespace GrassHopperToAxisVM
{
    public class ParametricCS_DoubleI : ParametricCS
    {

        public ParametricCS_DoubleI() : base(ECrossSectionShapeEx.cssDoubleI)
        {
            RegisterCSParameter(new CSParameter_h() { Description = "Total height [m]" });
            RegisterCSParameter(new CSParameter_b() {Description = "I-shape width [m]"});
            RegisterCSParameter(new CSParameter_tw());
            RegisterCSParameter(new CSParameter_tf());
            RegisterCSParameter(new CSParameter_a() {Description = "Gap [m], distance of the I-shapes (use 0 for touching shapes)" });
            // Starts as welded; the description names rolled and welded as the only accepted
            // choices.
            RegisterCSParameter(new CSParameter_process() { CSProcessValue = ECrossSectionProcess.ECSP_Welded , Description = "Manufacturing process (can only be rolled or welded)"});
            // Optional, yet both methods below read R and pass it to AxisVM.
            RegisterCSParameter(new CSParameter_R() { IsOptional = true , Description = "Fillet radius [m] (for rolled process only)"});
        }

        /// <summary>
        /// Gives a fresh instance holding only the constructor defaults; values set on this one are
        /// not carried over.
        /// </summary>
        public override ParametricCS CreateNewInstance()
        {
            return new ParametricCS_DoubleI();
        }

        public List<CSParameter> CSParameterList
        {
            get
            {
                return base.CSParameterList;
            }
        }

        public ECrossSectionShapeEx Shape { get { return base.Shape; } }

        ///***** Overrides *****///

        public override string ToString() => base.ToString();

        public override int DrawParametricsCS(IAxisVMCrossSections axCrossSections, string name)
        {
            // Values are fetched by key, so the argument order follows the AddDoubleI signature (R
            // before the gap a), not the registration order. The process number is cast to int and
            // then to ECrossSectionProcess.
            var success = axCrossSections.AddDoubleI(
                        name,
                        GetValue(CSParam.h), 
                        GetValue(CSParam.b),
                        GetValue(CSParam.tw), 
                        GetValue(CSParam.tf), 
                        GetValue(CSParam.R), 
                        GetValue(CSParam.a), 
                        (ECrossSectionProcess)((int)(GetValue(CSParam.process)))
                        );
            return success;
        }

        public override int ReplaceParametricCS(IAxisVMCrossSections axCrossSections, int index, string name)
        {
            var success = axCrossSections.ReplaceWithDoubleI(
                        index,
                        name,
                        GetValue(CSParam.h),
                        GetValue(CSParam.b),
                        GetValue(CSParam.tw),
                        GetValue(CSParam.tf),
                        GetValue(CSParam.R),
                        GetValue(CSParam.a),
                        (ECrossSectionProcess)((int)(GetValue(CSParam.process)))
                        );
            return success;
        }

        public override Bitmap Sketch => Properties.Resource1.DoubleI;
    }
}
