/*
 * Sends a pipe section to AxisVM. The constructor registers three parameters: d, t and a process
 * that starts as rolled. DrawParametricsCS adds the section, and ReplaceParametricCS overwrites
 * the section at a given index. Both pass the values read by CSParam key in the same order.
 */
using AxisVM;
using System.Collections.Generic;

namespace GrassHopperToAxisVM
{
    public class ParametricCS_Pipe : ParametricCS
    {
        public ParametricCS_Pipe() : base(ECrossSectionShapeEx.ECSS_Pipe)
        {
            RegisterCSParameter(new CSParameter_d()
            {
                Description = "Outer diameter [m]"
            });

            RegisterCSParameter(new CSParameter_t()
            {
                Description = "Pipe wall thickness [m]"
            });

            // The process starts as rolled. Its stored number is cast to ECrossSectionProcess when
            // sent, so it must match a member of that enum.
            RegisterCSParameter(new CSParameter_process()
            {
                CSProcessValue = ECrossSectionProcess.ECSP_Rolled,
                Description = "Manufacturing process (can be rolled or cold-formed)"
            });
        }

        /// <summary>
        /// The new instance rebuilds its three parameters in its constructor instead of sharing
        /// this one's.
        /// </summary>
        public override ParametricCS CreateNewInstance()
        {
            return new ParametricCS_Pipe();
        }

        /// <summary>
        /// Forwards to the base list, so the caller gets the same list object and not a copy.
        /// </summary>
        public new List<CSParameter> CSParameterList { get { return base.CSParameterList; } }
        public new ECrossSectionShapeEx Shape { get => base.Shape; }

        public override string ToString() => base.ToString(); 

        public override int DrawParametricsCS(IAxisVMCrossSections axCrossSections, string name)
        {
            // The values are read by key at call time, so the section reflects whatever the
            // parameters hold at that moment.
            int itemIndex = axCrossSections.AddPipe(
                name,
                GetValue(CSParam.d),
                GetValue(CSParam.t),
                (ECrossSectionProcess)GetValue(CSParam.process));

            return itemIndex;
        }

        public override int ReplaceParametricCS(IAxisVMCrossSections axCrossSections, int index, string name)
        {
            // This mirrors AddPipe's argument order with the index in front, and returns AxisVM's
            // result as is.
            int itemIndex = axCrossSections.ReplaceWithPipe(
                index,
                name,
                GetValue(CSParam.d),
                GetValue(CSParam.t),
                (ECrossSectionProcess)GetValue(CSParam.process));

            return itemIndex;
        }

        public override System.Drawing.Bitmap Sketch
        {
            // The resource bitmap pictures the pipe shape.
            get { return Properties.Resource1.Pipe; }
        }
    }
}
