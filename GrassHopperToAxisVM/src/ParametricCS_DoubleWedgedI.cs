/*
 * Describes a cross-section built from three I-shapes, each with its own height, width, web
 * thickness and flange thickness, and sends it to AxisVM. The constructor registers fourteen
 * parameters with the base ParametricCS under ICST_WD. These are the sets suffixed 1, 2 and 3 for
 * the middle, lower and upper I-shapes, then a shared process and an optional fillet radius.
 * DrawParametricsCS and ReplaceParametricCS copy every value into an RDoubleWedgedI record and
 * pass it to AxisVM. The first adds a section; the second overwrites one at an index.
 */
using AxisVM;
using System.Collections.Generic;
using System.Drawing;

namespace GrassHopperToAxisVM
{
    public class ParametricCS_DoubleWedgedI : ParametricCS
    {
        public ParametricCS_DoubleWedgedI() : base(ECrossSectionShapeEx.ICST_WD)
        {
            // Suffix 1 marks the middle I-shape; its four dimensions travel as h1, b1, tw1 and
            // tf1.
            RegisterCSParameter(new CSParameter_h1() { Description = "Middle I-shape height [m]" });
            RegisterCSParameter(new CSParameter_b1() { Description = "Middle I-shape width [m]" });
            RegisterCSParameter(new CSParameter_tw1() { Description = "Middle I-shape web thickness [m]" });
            RegisterCSParameter(new CSParameter_tf1() { Description = "Middle I-shape flange thickness [m]" });
            // Suffix 2 is the lower I-shape.
            RegisterCSParameter(new CSParameter_h2() { Description = "Lower I-shape height [m]" });
            RegisterCSParameter(new CSParameter_b2() { Description = "Lower I-shape width [m]" });
            RegisterCSParameter(new CSParameter_tw2() { Description = "Lower I-shape web thickness [m]" });
            RegisterCSParameter(new CSParameter_tf2() { Description = "Lower I-shape flange thickness [m]" });
            // Suffix 3 is the upper I-shape.
            RegisterCSParameter(new CSParameter_h3() { Description = "Upper I-shape height [m]" });
            RegisterCSParameter(new CSParameter_b3() { Description = "Upper I-shape width [m]" });
            RegisterCSParameter(new CSParameter_tw3() { Description = "Upper I-shape web thickness [m]" });
            RegisterCSParameter(new CSParameter_tf3() { Description = "Upper I-shape flange thickness [m]" });
            // One process value covers all three I-shapes.
            RegisterCSParameter(new CSParameter_process() { CSProcessValue = ECrossSectionProcess.ECSP_Welded, Description = "Manufacturing process (can only be rolled and welded)" });
            // A single fillet radius, also shared by the three I-shapes.
            RegisterCSParameter(new CSParameter_R() { IsOptional = true, Description = "Fillet radius [m] (for rolled process only)" });
        }

        public override ParametricCS CreateNewInstance()
        {
            return new ParametricCS_DoubleWedgedI();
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
        /// Yields null when no parameter has the given Name.
        /// </summary>
        public CSParameter GetParam(string paramName)
        {
            return CSParameterList.Find(x => x.Name == paramName);
        }

        public override int DrawParametricsCS(IAxisVMCrossSections axCrossSections, string name)
        {
            // Fields are set by name, so the order here (process first) does not matter; every one
            // of the fourteen registered values is read.
            RDoubleWedgedI parameters = new RDoubleWedgedI();
            // The process number is cast to int and then to ECrossSectionProcess.
            parameters.Process = (ECrossSectionProcess)((int)(GetValue(CSParam.process)));
            parameters.h1 = GetValue(CSParam.h1);
            parameters.h2 = GetValue(CSParam.h2);
            parameters.h3 = GetValue(CSParam.h3);
            parameters.b1 = GetValue(CSParam.b1);
            parameters.b2 = GetValue(CSParam.b2);
            parameters.b3 = GetValue(CSParam.b3);
            parameters.tw1 = GetValue(CSParam.tw1);
            parameters.tw2 = GetValue(CSParam.tw2);
            parameters.tw3 = GetValue(CSParam.tw3);
            parameters.tf1 = GetValue(CSParam.tf1);
            parameters.tf2 = GetValue(CSParam.tf2);
            parameters.tf3 = GetValue(CSParam.tf3);
            parameters.R = GetValue(CSParam.R);

            // The int from AddDoubleWedgedI is returned unchanged.
            var success = axCrossSections.AddDoubleWedgedI(name, parameters);

            return success;
        }

        public override int ReplaceParametricCS(IAxisVMCrossSections axCrossSections, int index, string name)
        {
            // Fills the record exactly as DrawParametricsCS does; keep the two in step when a
            // field changes.
            RDoubleWedgedI parameters = new RDoubleWedgedI();
            parameters.Process = (ECrossSectionProcess)((int)(GetValue(CSParam.process)));
            parameters.h1 = GetValue(CSParam.h1);
            parameters.h2 = GetValue(CSParam.h2);
            parameters.h3 = GetValue(CSParam.h3);
            parameters.b1 = GetValue(CSParam.b1);
            parameters.b2 = GetValue(CSParam.b2);
            parameters.b3 = GetValue(CSParam.b3);
            parameters.tw1 = GetValue(CSParam.tw1);
            parameters.tw2 = GetValue(CSParam.tw2);
            parameters.tw3 = GetValue(CSParam.tw3);
            parameters.tf1 = GetValue(CSParam.tf1);
            parameters.tf2 = GetValue(CSParam.tf2);
            parameters.tf3 = GetValue(CSParam.tf3);
            parameters.R = GetValue(CSParam.R);

            var success = axCrossSections.ReplaceWithDoubleWedgedI(index, name, parameters);

            return success;
        }

        public override Bitmap Sketch => Properties.Resource1.DoubleWedgedI;
    }
}
