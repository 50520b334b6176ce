/*
 * Sends an IFB section (shape ECSS_IFB_Asym) to AxisVM. The constructor registers eight parameters
 * with their descriptions and starting values. DrawParametricsCS or ReplaceParametricCS then reads
 * each current value by its CSParam key and packs the values into an RCrossSectionIFB. That record
 * goes to the AxisVM cross-section collection, which either appends a new section or overwrites
 * the one at a given index. Both methods build the same record, so the parameter list and the two
 * mappings must be changed together.
 */
using AxisVM;
using System.Collections.Generic;

namespace GrassHopperToAxisVM
{
    public class ParametricCS_IFB : ParametricCS
    {
        public ParametricCS_IFB() : base(ECrossSectionShapeEx.ECSS_IFB_Asym)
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

            // The process starts as rolled. Its value is later cast to ECrossSectionProcess, so
            // the number GetValue returns for it must match a member of that enum.
            RegisterCSParameter(new CSParameter_process()
            {
                CSProcessValue = ECrossSectionProcess.ECSP_Rolled,
                Description = "Manufacturing process (can be only rolled or welded)"
            });

            // R is flagged optional, yet DrawParametricsCS and ReplaceParametricCS both read it
            // and copy it into the record every time.
            RegisterCSParameter(new CSParameter_R()
            {
                IsOptional = true,
                Description = "Fillet radius [m] (for rolled process only)"
            });
        }

        /// <summary>
        /// The new object's constructor registers its own parameter set, so the copy shares no
        /// parameter objects with this instance.
        /// </summary>
        public override ParametricCS CreateNewInstance()
        {
            return new ParametricCS_IFB();
        }

        /// <summary>
        /// The getter hands back the base's List object itself, not a copy, so adding to it or
        /// editing its items changes this section's parameters.
        /// </summary>
        public new List<CSParameter> CSParameterList { get { return base.CSParameterList; } }
        public new ECrossSectionShapeEx Shape { get => base.Shape; }

        public override string ToString() => base.ToString();

        /// <summary>
        /// Matches Name with string ==, which is exact and case-sensitive. List.Find returns the
        /// first match, or null when no parameter has that name.
        /// </summary>
        public CSParameter GetParam(string paramName)
        {
            return CSParameterList.Find(x => x.Name == paramName);
        }

        public override int DrawParametricsCS(IAxisVMCrossSections axCrossSections, string name)
        {
            // Each field takes the value stored under the CSParam key of the same name. The
            // process number is cast to the AxisVM enum.
            RCrossSectionIFB IFBRoll = new RCrossSectionIFB()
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

            // The integer AxisVM returns for the added section goes back to the caller unchanged.
            int itemIndex = axCrossSections.AddIFB(name, IFBRoll);
            return itemIndex;
        }

        public override int ReplaceParametricCS(IAxisVMCrossSections axCrossSections, int index, string name)
        {
            // This builds the same record as DrawParametricsCS, so a field added or remapped there
            // has to be mirrored here.
            RCrossSectionIFB IFBRoll = new RCrossSectionIFB()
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

            // The section at index is overwritten under the given name, and AxisVM's return value
            // is passed straight through.
            int itemIndex = axCrossSections.ReplaceWithIFB(index, name, IFBRoll);
            return itemIndex;
        }

        public override System.Drawing.Bitmap Sketch
        {
            // An embedded bitmap from the project resources that pictures this shape.
            get { return Properties.Resource1.IFB; }
        }
    }
}
