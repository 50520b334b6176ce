using AxisVM;
using System.Collections.Generic;
using System.Drawing;

namespace GrassHopperToAxisVM
{
    public class ParametricCS_I : ParametricCS
    {

        public ParametricCS_I() : base(ECrossSectionShapeEx.cssI)
        {
            RegisterCSParameter(new CSParameter_h() { Description = "Total height [m]" });
            RegisterCSParameter(new CSParameter_b() {Description = "Total width [m]"});
            RegisterCSParameter(new CSParameter_tw());
            RegisterCSParameter(new CSParameter_tf());
            // Defaults to rolled, not to welded as in the double shapes; the description also
            // allows "other" for thick sections.
            RegisterCSParameter(new CSParameter_process() {CSProcessValue = ECrossSectionProcess.ECSP_Rolled , Description = "Manufacturing process (select rolled or welded process for thin CS, select \"other\" for thick CS)"});
            // Optional, but R is passed to AxisVM on every call, even when the process is not
            // rolled.
            RegisterCSParameter(new CSParameter_R() { IsOptional = true , Description = "Fillet radius [m] (for rolled process only)"});
        }

        public override ParametricCS CreateNewInstance()
        {
            return new ParametricCS_I();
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

        /// <summary>
        /// List.Find gives null when no parameter has the given Name.
        /// </summary>
        public CSParameter GetParam(string paramName)
        {
            return CSParameterList.Find(x => x.Name == paramName);
        }

        public override int DrawParametricsCS(IAxisVMCrossSections axCrossSections, string name)
        {
            // Argument order follows AddI; the process number is cast through int into
            // ECrossSectionProcess.
            var success = axCrossSections.AddI(
                        name,
                        GetValue(CSParam.h), 
                        GetValue(CSParam.b),
                        GetValue(CSParam.tw), 
                        GetValue(CSParam.tf), 
                        GetValue(CSParam.R), 
                        (ECrossSectionProcess)((int)(GetValue(CSParam.process)))
                        );
            return success;
        }

        public override int ReplaceParametricCS(IAxisVMCrossSections axCrossSections, int index, string name)
        {
            // Same values as DrawParametricsCS, with the section index first.
            var success = axCrossSections.ReplaceWithI(
                        index,
                        name,
                        GetValue(CSParam.h),
                        GetValue(CSParam.b),
                        GetValue(CSParam.tw),
                        GetValue(CSParam.tf),
                        GetValue(CSParam.R),
                        (ECrossSectionProcess)((int)(GetValue(CSParam.process)))
                        );
            return success;
        }

        public override Bitmap Sketch => Properties.Resource1.I;
    }
}
