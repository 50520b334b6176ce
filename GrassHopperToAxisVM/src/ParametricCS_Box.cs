/*
 * Describes a box section (shape BOX) with separate web and flange wall thicknesses, a
 * manufacturing process and an optional fillet radius. The six parameters become inputs 1 to 6 and
 * are sent to AxisVM as plain arguments to add or replace the section.
 */
using AxisVM;
using GrassHopperToAxisVM.Properties;
using System.Collections.Generic;
using System.Drawing;

namespace GrassHopperToAxisVM
{
    public class ParametricCS_Box : ParametricCS
    {
        public ParametricCS_Box() : base(ECrossSectionShapeEx.BOX)
        {
            RegisterCSParameter(new CSParameter_h() { Description = "Total height [m]" });
            RegisterCSParameter(new CSParameter_b() { Description = "Total width [m]" });
            RegisterCSParameter(new CSParameter_tw() { Description = "Wall thickness at the web [m]" });
            RegisterCSParameter(new CSParameter_tf() { Description = "Wall thickness at the flange [m]" });
            // Defaults to ROLLED_OR_COLD_FORMED, one of the three processes the description
            // allows.
            RegisterCSParameter(new CSParameter_process() { CSProcessValue = ECrossSectionProcess.ROLLED_OR_COLD_FORMED, Description = "Manufacturing process (can be rolled, cold-formed or welded)" });
            // Marked optional, but its value is passed to AxisVM either way.
            RegisterCSParameter(new CSParameter_R() { IsOptional = true, Description = "Fillet radius [m] (valid for rolled and cold-formed process)" }); // fillet
        }

        public override ParametricCS CreateNewInstance()
        {
            return new ParametricCS_Box();
        }

        public List<CSParameter> CSParameterList => base.CSParameterList;
        public ECrossSectionShapeEx Shape => base.Shape;
        public override string ToString() => base.ToString();

        public override int DrawParametricsCS(IAxisVMCrossSections axCrossSections, string name)
        {
            
            // Process travels through GetValue as a double, then an int, then back to the enum.
            int csIndex = axCrossSections.AddBox(name, GetValue(CSParam.h), GetValue(CSParam.b), GetValue(CSParam.tw), GetValue(CSParam.tf), GetValue(CSParam.R), (ECrossSectionProcess)(int)GetValue(CSParam.process));
            return csIndex;
        }

        public override int ReplaceParametricCS(IAxisVMCrossSections axCrossSections, int index, string name)
        {
            // Overwrites the cross-section at index with the same argument list and returns
            // AxisVM's index.
            int csIndex = axCrossSections.ReplaceWithBox(index, name, GetValue(CSParam.h), GetValue(CSParam.b), GetValue(CSParam.tw), GetValue(CSParam.tf), GetValue(CSParam.R), (ECrossSectionProcess)(int)GetValue(CSParam.process));
            return csIndex;
        }

        public override Bitmap Sketch => Resource1.Box;
    }
}
