using AxisVM;
using System.Collections.Generic;

namespace GrassHopperToAxisVM
{
    public class ParametricCS_WedgedI : ParametricCS
    {
        public ParametricCS_WedgedI() : base(ECrossSectionShapeEx.ECSS_WedgedI)
        {
            RegisterCSParameter(new CSParameter_h1()
            {
                Description = "Upper I-shape height [m]"
            });

            RegisterCSParameter(new CSParameter_b1()
            {
                Description = "Upper I-shape width [m]"
            });

            RegisterCSParameter(new CSParameter_tw1()
            {
                Description = "Upper I-shape web thickness [m]"
            });

            RegisterCSParameter(new CSParameter_tf1()
            {
                Description = "Upper I-shape flange thickness [m]"
            });

            // The lower-shape parameters reuse the suffix-2 parameter classes. b2 is the same
            // class the IFB and SFB shapes register with a different description.
            RegisterCSParameter(new CSParameter_h2()
            {
                Description = "Lower I-shape height [m]"
            });

            RegisterCSParameter(new CSParameter_b2()
            {
                Description = "Lower I-shape width [m]"
            });

            RegisterCSParameter(new CSParameter_tw2()
            {
                Description = "Lower I-shape web thickness [m]"
            });

            RegisterCSParameter(new CSParameter_tf2()
            {
                Description = "Lower I-shape flange thickness [m]"
            });

            // The process starts as welded and is cast to ECrossSectionProcess when sent.
            RegisterCSParameter(new CSParameter_process()
            {
                CSProcessValue = ECrossSectionProcess.ECSP_Welded,
                Description = "Manufacturing process (can be rolled or welded)"
            });

            // R is flagged optional but is read and passed on every add and replace.
            RegisterCSParameter(new CSParameter_R()
            {
                IsOptional = true,
                Description = "Fillet radius [m] (for rolled process only)"
            });
        }

        /// <summary>
        /// The new object registers its own ten parameters.
        /// </summary>
        public override ParametricCS CreateNewInstance()
        {
            return new ParametricCS_WedgedI();
        }

        /// <summary>
        /// Returns the base's list object itself, so changes made through it reach the base.
        /// </summary>
        public new List<CSParameter> CSParameterList { get { return base.CSParameterList; } }
        public new ECrossSectionShapeEx Shape { get => base.Shape; }

        public override string ToString() => base.ToString();

        /// <summary>
        /// This hides a base GetParam. The match on Name is exact and case-sensitive, and the
        /// result is null when no parameter matches.
        /// </summary>
        public new CSParameter GetParam(string paramName)
        {
            return CSParameterList.Find(x => x.Name == paramName);
        }

        public override int DrawParametricsCS(IAxisVMCrossSections axCrossSections, string name)
        {
            // The ten values are positional, so mixing up a suffix-1 key with a suffix-2 key still
            // compiles but swaps the upper and lower shapes.
            int itemIndex = axCrossSections.AddWedgedI(
                name,
                GetValue(CSParam.h1),
                GetValue(CSParam.b1),
                GetValue(CSParam.tw1),
                GetValue(CSParam.tf1),
                GetValue(CSParam.h2),
                GetValue(CSParam.b2),
                GetValue(CSParam.tw2),
                GetValue(CSParam.tf2),
                GetValue(CSParam.R),
                (ECrossSectionProcess)GetValue(CSParam.process));

            return itemIndex;
        }

        public override int ReplaceParametricCS(IAxisVMCrossSections axCrossSections, int index, string name)
        {
            // This uses the same order as AddWedgedI after the index and name, and both calls must
            // stay in step.
            int itemIndex = axCrossSections.ReplaceWithWedgedI(
                index,
                name,
                GetValue(CSParam.h1),
                GetValue(CSParam.b1),
                GetValue(CSParam.tw1),
                GetValue(CSParam.tf1),
                GetValue(CSParam.h2),
                GetValue(CSParam.b2),
                GetValue(CSParam.tw2),
                GetValue(CSParam.tf2),
                GetValue(CSParam.R),
                (ECrossSectionProcess)GetValue(CSParam.process));

            return itemIndex;
        }

        public override System.Drawing.Bitmap Sketch
        {
            // The resource bitmap pictures the wedged I.
            get { return Properties.Resource1.WedgedI; }
        }
    }
}
