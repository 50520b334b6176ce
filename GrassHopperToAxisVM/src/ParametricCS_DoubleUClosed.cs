/*
 * Describes a double-U cross-section by named parameters and sends their values, plus the
 * doubleUType field, to AxisVM's AddDoubleU or ReplaceWithDoubleU. The constructor registers seven
 * parameters with the base ParametricCS under cssDoubleU. ParametricCS_DoubleUOpened calls the
 * same two AxisVM methods, so the d2uClosed value of this field is what sets this section apart
 * when it reaches AxisVM.
 */
using AxisVM;
using System.Collections.Generic;
using System.Drawing;

namespace GrassHopperToAxisVM
{
    public class ParametricCS_DoubleUClosed : ParametricCS
    {
        /// <summary>
        /// A public field, not a registered parameter. It is absent from CSParameterList and can be
        /// changed by any caller. Each new instance, including one from CreateNewInstance, starts
        /// at d2uClosed.
        /// </summary>
        public ECrossSectionDoubleUType doubleUType = ECrossSectionDoubleUType.d2uClosed;

        public ParametricCS_DoubleUClosed() : base(ECrossSectionShapeEx.cssDoubleU)
        {
            RegisterCSParameter(new CSParameter_h() { Description = "Total height [m]" });
            RegisterCSParameter(new CSParameter_b() { Description = "U-shape width [m]" });
            RegisterCSParameter(new CSParameter_tw());
            RegisterCSParameter(new CSParameter_tf());
            // Zero means the two U-shapes touch.
            RegisterCSParameter(new CSParameter_a() { Description = "Gap [m], distance of U-shapes (use 0 for touching shapes)" });
            RegisterCSParameter(new CSParameter_process() { CSProcessValue = ECrossSectionProcess.ECSP_Welded, Description = "Manufacturing process (can only be rolled or welded)" });
            RegisterCSParameter(new CSParameter_R() { IsOptional = true, Description = "Fillet radius [m] (for rolled process only)" });
        }

        public override ParametricCS CreateNewInstance()
        {
            return new ParametricCS_DoubleUClosed();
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

        public override int DrawParametricsCS(IAxisVMCrossSections axCrossSections, string name)
        {
            // Values go in AddDoubleU order: R comes before the gap a, and the doubleUType field
            // comes before the process, which is cast through int to ECrossSectionProcess.
            var success = axCrossSections.AddDoubleU(
                        name,
                        GetValue(CSParam.h),
                        GetValue(CSParam.b),
                        GetValue(CSParam.tw),
                        GetValue(CSParam.tf),
                        GetValue(CSParam.R),
                        GetValue(CSParam.a),
                        doubleUType,
                        (ECrossSectionProcess)((int)(GetValue(CSParam.process)))
                        );
            return success;
        }

        public override int ReplaceParametricCS(IAxisVMCrossSections axCrossSections, int index, string name)
        {
            // Same arguments as DrawParametricsCS, after the index of the section to overwrite.
            var success = axCrossSections.ReplaceWithDoubleU(
                        index,
                        name,
                        GetValue(CSParam.h),
                        GetValue(CSParam.b),
                        GetValue(CSParam.tw),
                        GetValue(CSParam.tf),
                        GetValue(CSParam.R),
                        GetValue(CSParam.a),
                        doubleUType,
                        (ECrossSectionProcess)((int)(GetValue(CSParam.process)))
                        );
            return success;
        }

        public override Bitmap Sketch => Properties.Resource1.DoubleUClosed;
    }
}
