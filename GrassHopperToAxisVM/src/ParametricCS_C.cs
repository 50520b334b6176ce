/*
 * Describes a C section (shape C) from height, width, leg height e, wall thickness, process and an
 * optional fillet radius, registered as inputs 1 to 6. Add and Replace both fetch these by name
 * for AxisVM, and the process is turned back into its enum.
 */
using AxisVM;
using GrassHopperToAxisVM.Properties;
using System.Collections.Generic;
using System.Drawing;

namespace GrassHopperToAxisVM
{
    public class ParametricCS_C : ParametricCS
    {
        public ParametricCS_C() : base(ECrossSectionShapeEx.C)
        {
            RegisterCSParameter(new CSParameter_h() { Description = "Total height [m]" });
            RegisterCSParameter(new CSParameter_b() { Description = "Total width [m]" });
            RegisterCSParameter(new CSParameter_e() { Description = "Leg height [m]" });
            RegisterCSParameter(new CSParameter_tw() { Description = "Wall thickness [m]" });
            // Defaults to cold-formed, which matches the fillet radius description.
            RegisterCSParameter(new CSParameter_process() { CSProcessValue = ECrossSectionProcess.ECSP_ColdFormed, Description = "Manufacturing process (can be cold-formed or welded)" });
            // Optional input, but its DoubleValue is still sent to AxisVM, even for a welded
            // section.
            RegisterCSParameter(new CSParameter_R() { IsOptional = true, Description = "Fillet radius [m] (for cold-formed process only)" });
        }

        public override ParametricCS CreateNewInstance()
        {
            return new ParametricCS_C();
        }

        public List<CSParameter> CSParameterList => base.CSParameterList;
        public ECrossSectionShapeEx Shape => base.Shape;
        public override string ToString() => base.ToString();
        /// <summary>
        /// Matches the display Name and returns null when no name matches.
        /// </summary>
        public CSParameter GetParam(string paramName)
        {
            return CSParameterList.Find(x => x.Name == paramName);
        }

        public override int DrawParametricsCS(IAxisVMCrossSections axCrossSections, string name)
        {
            
            // Returns the index AxisVM assigns to the added section.
            int csIndex = axCrossSections.AddC(name, GetValue(CSParam.h), GetValue(CSParam.b), GetValue(CSParam.e), GetValue(CSParam.tw), GetValue(CSParam.R), (ECrossSectionProcess)(int)GetValue(CSParam.process));
            return csIndex;
        }

        public override int ReplaceParametricCS(IAxisVMCrossSections axCrossSections, int index, string name)
        {
            // Replaces the cross-section at index with the same arguments.
            int csIndex = axCrossSections.ReplaceWithC(index, name, GetValue(CSParam.h), GetValue(CSParam.b), GetValue(CSParam.e), GetValue(CSParam.tw), GetValue(CSParam.R), (ECrossSectionProcess)(int)GetValue(CSParam.process));
            return csIndex;
        }

        public override Bitmap Sketch => Resource1.C;
    }
}
