/*
 * Describes an opened double-U cross-section by named parameters and hands their values to AxisVM.
 * Seven parameters are registered with the base ParametricCS under cssDoubleUopened. The AxisVM
 * methods are the same AddDoubleU and ReplaceWithDoubleU used by ParametricCS_DoubleUClosed. The
 * doubleUType field, set to d2uOpened here, is the argument that differs.
 */
using AxisVM;
using System.Collections.Generic;
using System.Drawing;

namespace GrassHopperToAxisVM
{
    public class ParametricCS_DoubleUOpened : ParametricCS
    {
        /// <summary>
        /// Public and outside CSParameterList, so it is never set through the parameter list. Each
        /// new instance, including one from CreateNewInstance, starts at d2uOpened.
        /// </summary>
        public ECrossSectionDoubleUType doubleUType = ECrossSectionDoubleUType.d2uOpened;

        public ParametricCS_DoubleUOpened() : base(ECrossSectionShapeEx.cssDoubleUopened)
        {
            RegisterCSParameter(new CSParameter_h() { Description = "Total height [m]" });
            RegisterCSParameter(new CSParameter_b() { Description = "U-shape width [m]" });
            RegisterCSParameter(new CSParameter_tw());
            RegisterCSParameter(new CSParameter_tf());
            RegisterCSParameter(new CSParameter_a() { Description = "Gap [m], distance of U-shapes (use 0 for touching shapes)" });
            RegisterCSParameter(new CSParameter_process() { CSProcessValue = ECrossSectionProcess.ECSP_Welded, Description = "Manufacturing process (can only be rolled or welded)" });
            // Optional, but both methods still pass its value to AxisVM.
            RegisterCSParameter(new CSParameter_R() { IsOptional = true, Description = "Fillet radius [m] (for rolled process only)" });
        }

        /// <summary>
        /// Returns a new instance with constructor defaults only; neither parameter values nor a
        /// changed doubleUType are copied.
        /// </summary>
        public override ParametricCS CreateNewInstance()
        {
            return new ParametricCS_DoubleUOpened();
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
            // R precedes the gap a in the AddDoubleU argument list; doubleUType sits just before
            // the process, which is cast through int.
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
            // The index of the section to replace comes first; the rest matches DrawParametricsCS.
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

        public override Bitmap Sketch => Properties.Resource1.DoubleUOpened;
    }
}
