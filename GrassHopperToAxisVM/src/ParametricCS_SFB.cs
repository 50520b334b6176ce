/*
 * Sends an SFB section (shape ECSS_SFB) to AxisVM. The constructor registers the same eight
 * parameters as the IFB type, with the same descriptions and defaults. DrawParametricsCS or
 * ReplaceParametricCS reads each value by CSParam key and fills an RCrossSectionSFB with it. That
 * record then goes to AddSFB to append a section or to ReplaceWithSFB to overwrite one at an
 * index. The two record builders are identical and must stay that way.
 */
using AxisVM;
using System.Collections.Generic;

namespace GrassHopperToAxisVM
{
    public class ParametricCS_SFB : ParametricCS
    {
        public ParametricCS_SFB() : base(ECrossSectionShapeEx.ECSS_SFB)
        {
            RegisterCSParameter(new CSParameter_h()
            {
                Description = "Total height [m]"
            });

            RegisterCSParameter(new CSParameter_b()
            {
                Description = "Top flange width [m]"
            });

            RegisterCSParameter(new CSParameter_tw()
            {
                Description = "Web thickness [m]"
            });

            RegisterCSParameter(new CSParameter_tf()
            {
                Description = "Base flange thickness [m]"
            });

            RegisterCSParameter(new CSParameter_b2()
            {
                Description = "Bottom flange width [m]"
            });

            RegisterCSParameter(new CSParameter_v2()
            {
                Description = "Bottom flange thickness [m]"
            });

            // The process starts as rolled. Its stored number must match an ECrossSectionProcess
            // member, because it is cast to that enum.
            RegisterCSParameter(new CSParameter_process()
            {
                CSProcessValue = ECrossSectionProcess.ECSP_Rolled,
                Description = "Manufacturing process (can be only rolled or welded)"
            });

            // R is flagged optional, yet both record builders below read it and copy it every
            // time.
            RegisterCSParameter(new CSParameter_R()
            {
                IsOptional = true,
                Description = "Fillet radius [m] (for rolled process only)"
            });
        }

        /// <summary>
        /// The new object's constructor registers a fresh set of eight parameters.
        /// </summary>
        public override ParametricCS CreateNewInstance()
        {
            return new ParametricCS_SFB();
        }

        /// <summary>
        /// Returns the base's list object itself, so edits through it change this section's
        /// parameters.
        /// </summary>
        public new List<CSParameter> CSParameterList { get { return base.CSParameterList; } }
        public new ECrossSectionShapeEx Shape { get => base.Shape; }

        public override string ToString() => base.ToString();

        /// <summary>
        /// The new keyword hides a base GetParam. The lookup matches Name exactly and
        /// case-sensitively, and returns the first hit or null.
        /// </summary>
        public new CSParameter GetParam(string paramName)
        {
            return CSParameterList.Find(x => x.Name == paramName);
        }

        public override int DrawParametricsCS(IAxisVMCrossSections axCrossSections, string name)
        {
            // Each record field takes the value stored under the CSParam key of the same name. The
            // process number is cast to the enum.
            RCrossSectionSFB SFBRoll = new RCrossSectionSFB()
            {
                h = GetValue(CSParam.h),
                b = GetValue(CSParam.b),
                tw = GetValue(CSParam.tw),
                tf = GetValue(CSParam.tf),
                R = GetValue(CSParam.R),
                b2 = GetValue(CSParam.b2),
                v2 = GetValue(CSParam.v2),
                Process = (ECrossSectionProcess)GetValue(CSParam.process)
            };

            // AxisVM's index for the added section is returned unchanged.
            int itemIndex = axCrossSections.AddSFB(name, SFBRoll);
            return itemIndex;
        }

        public override int ReplaceParametricCS(IAxisVMCrossSections axCrossSections, int index, string name)
        {
            // This is the same mapping as in DrawParametricsCS, and a change to either must be
            // copied to the other.
            RCrossSectionSFB SFBRoll = new RCrossSectionSFB()
            {
                h = GetValue(CSParam.h),
                b = GetValue(CSParam.b),
                tw = GetValue(CSParam.tw),
                tf = GetValue(CSParam.tf),
                R = GetValue(CSParam.R),
                b2 = GetValue(CSParam.b2),
                v2 = GetValue(CSParam.v2),
                Process = (ECrossSectionProcess)GetValue(CSParam.process)
            };

            // The section at index is overwritten, and AxisVM's return value is passed through.
            int itemIndex = axCrossSections.ReplaceWithSFB(index, name, SFBRoll);
            return itemIndex;
        }

        public override System.Drawing.Bitmap Sketch
        {
            // The resource bitmap pictures the SFB shape.
            get { return Properties.Resource1.SFB; }
        }
    }
}
