/*
 * Sends a T section to AxisVM, in either standard or reversed form. The constructor registers
 * seven parameters, the last being the IsReversed flag. DrawParametricsCS and ReplaceParametricCS
 * read that flag to choose between the T and ReverseT AxisVM calls. Both calls get the same six
 * values in the order h, b, tw, tf, R, process. Sketch reads the same flag, so the picture always
 * matches the form that would be sent.
 */
using AxisVM;
using System.Collections.Generic;

namespace GrassHopperToAxisVM
{
    public class ParametricCS_T : ParametricCS
    {
        public ParametricCS_T() : base(ECrossSectionShapeEx.ECSS_T)
        {
            RegisterCSParameter(new CSParameter_h()
            {
                Description = "Total height [m]"
            });

            RegisterCSParameter(new CSParameter_b()
            {
                Description = "Total width [m]"
            });

            // tw and tf have no description set here, so they keep the text from their parameter
            // classes.
            RegisterCSParameter(new CSParameter_tw());
            RegisterCSParameter(new CSParameter_tf());

            // The process starts as welded and is cast to ECrossSectionProcess when sent.
            RegisterCSParameter(new CSParameter_process()
            {
                CSProcessValue = ECrossSectionProcess.ECSP_Welded,
                Description = "Manufacturing process (select rolled or welded process for thin CS, select \"other\" for thick CS)"
            });

            // R is flagged optional but is read and passed in all four AxisVM calls.
            RegisterCSParameter(new CSParameter_R()
            {
                IsOptional = true,
                Description = "Fillet radius (for rolled process only)"
            });

            // The flag starts as false, so a new T section is sent in standard form until the flag
            // is set.
            RegisterCSParameter(new CSParameter_IsReversed()
            {
                BoolValue = false
            });
        }

        /// <summary>
        /// Returns the base's list object itself, not a copy.
        /// </summary>
        public new List<CSParameter> CSParameterList { get { return base.CSParameterList; } }
        public new ECrossSectionShapeEx Shape { get => base.Shape; }

        /// <summary>
        /// The new instance gets its own parameters, with IsReversed reset to false.
        /// </summary>
        public override ParametricCS CreateNewInstance() => new ParametricCS_T();

        public override string ToString() => base.ToString();

        public override int DrawParametricsCS(IAxisVMCrossSections axCrossSections, string name)
        {
            // The flag is read back as a number, and only an exact 1 counts as reversed. A 0, or
            // any other value, takes the standard branch.
            bool isReversed = GetValue(CSParam.IsReversed) == 1 ? true : false;
            int csIndex = -1;

            if (!isReversed)    // Standard case
            {
                // Both branches send the same arguments in the same order. Only the AxisVM method
                // differs.
                csIndex = axCrossSections.AddT(
                    name,
                    GetValue(CSParam.h),
                    GetValue(CSParam.b),
                    GetValue(CSParam.tw),
                    GetValue(CSParam.tf),
                    GetValue(CSParam.R),
                    (ECrossSectionProcess)GetValue(CSParam.process));
            }
            else                // Reverse case
            {
                csIndex = axCrossSections.AddReverseT(
                    name,
                    GetValue(CSParam.h),
                    GetValue(CSParam.b),
                    GetValue(CSParam.tw),
                    GetValue(CSParam.tf),
                    GetValue(CSParam.R),
                    (ECrossSectionProcess)GetValue(CSParam.process));
            }

            return csIndex;
        }

        public override int ReplaceParametricCS(IAxisVMCrossSections axCrossSections, int index, string name)
        {
            // This uses the same test as DrawParametricsCS, so adding and replacing always pick
            // the same form for a given flag value.
            bool isReversed = GetValue(CSParam.IsReversed) == 1 ? true : false;
            int csIndex = -1;

            if (!isReversed)    // Standard case
            {
                // The replace calls take the index first, followed by the same arguments as the
                // add calls.
                csIndex = axCrossSections.ReplaceWithT(
                    index,
                    name,
                    GetValue(CSParam.h),
                    GetValue(CSParam.b),
                    GetValue(CSParam.tw),
                    GetValue(CSParam.tf),
                    GetValue(CSParam.R),
                    (ECrossSectionProcess)GetValue(CSParam.process));
            }
            else                // Reverse case
            {
                csIndex = axCrossSections.ReplaceWithReverseT(
                    index,
                    name,
                    GetValue(CSParam.h),
                    GetValue(CSParam.b),
                    GetValue(CSParam.tw),
                    GetValue(CSParam.tf),
                    GetValue(CSParam.R),
                    (ECrossSectionProcess)GetValue(CSParam.process));
            }

            return csIndex;
        }

        public override System.Drawing.Bitmap Sketch
        {
            get 
            {
                // The bitmap is chosen with the same == 1 test as the draw and replace methods, so
                // the picture follows the current flag.
                return GetValue(CSParam.IsReversed) == 1 ? Properties.Resource1.ReverseT : Properties.Resource1.T;
            }
        }
    }
}
