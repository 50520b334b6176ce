/*
 * Sends an L section to AxisVM. The constructor registers seven parameters, including a welded
 * default process and two optional radii r1 and r2. DrawParametricsCS appends the section and
 * ReplaceParametricCS overwrites an existing index. Neither builds a record: each passes the
 * values as positional arguments, read one by one through GetValue with a CSParam key.
 */
using AxisVM;
using System.Collections.Generic;

namespace GrassHopperToAxisVM
{
    public class ParametricCS_L : ParametricCS
    {
        public ParametricCS_L() : base(ECrossSectionShapeEx.ECSS_L)
        {
            RegisterCSParameter(new CSParameter_h()
            {
                Description = "Total height [m]"
            });

            RegisterCSParameter(new CSParameter_b()
            {
                Description = "Total width [m]"
            });

            // tw and tf are registered without a description, so they keep whatever text their
            // parameter classes supply.
            RegisterCSParameter(new CSParameter_tw());
            RegisterCSParameter(new CSParameter_tf());

            // The process starts as welded. Its number is cast to ECrossSectionProcess when the
            // section is sent.
            RegisterCSParameter(new CSParameter_process()
            {
                CSProcessValue = ECrossSectionProcess.ECSP_Welded,
                Description = "Manufacturing process (select rolled, cold-formed or welded process for thin CS, select \"other\" for thick CS)"
            });

            // r1 and r2 are both flagged optional but are read and passed on every add and
            // replace.
            RegisterCSParameter(new CSParameter_r1()
            {
                IsOptional = true,
                Description = "Fillet radius at the web/flange connection [m] (for rolled and cold-formed processes only)"
            });

            RegisterCSParameter(new CSParameter_r2()
            {
                IsOptional = true,
                Description = "Fillet radius at the ends [m] (for rolled and cold-formed processes only)"
            });
        }

        /// <summary>
        /// The new object gets a fresh parameter list from its own constructor.
        /// </summary>
        public override ParametricCS CreateNewInstance()
        {
            return new ParametricCS_L();
        }

        /// <summary>
        /// Returns the base's list object itself, so changes made through it affect this instance.
        /// </summary>
        public new List<CSParameter> CSParameterList { get { return base.CSParameterList; } }

        public new ECrossSectionShapeEx Shape { get => base.Shape; }

        public override string ToString() => base.ToString();

        public override int DrawParametricsCS(IAxisVMCrossSections axCrossSections, string name)
        {
            // The arguments are positional and all come from GetValue, so swapping two of them
            // still compiles but sends the wrong dimension. The order here is h, b, tw, tf, r1,
            // r2, process.
            int itemIndex = axCrossSections.AddL(
                name,
                GetValue(CSParam.h),
                GetValue(CSParam.b),
                GetValue(CSParam.tw),
                GetValue(CSParam.tf),
                GetValue(CSParam.r1),
                GetValue(CSParam.r2),
                (ECrossSectionProcess)GetValue(CSParam.process));

            return itemIndex;
        }

        public override int ReplaceParametricCS(IAxisVMCrossSections axCrossSections, int index, string name)
        {
            // This uses the same argument order as AddL, with the target index in front. Both
            // calls must stay in step.
            int itemIndex = axCrossSections.ReplaceWithL(
                index,
                name,
                GetValue(CSParam.h),
                GetValue(CSParam.b),
                GetValue(CSParam.tw),
                GetValue(CSParam.tf),
                GetValue(CSParam.r1),
                GetValue(CSParam.r2),
                (ECrossSectionProcess)GetValue(CSParam.process));

            return itemIndex;
        }

        public override System.Drawing.Bitmap Sketch
        {
            // The resource bitmap pictures the L shape.
            get { return Properties.Resource1.L; }
        }
    }
}
