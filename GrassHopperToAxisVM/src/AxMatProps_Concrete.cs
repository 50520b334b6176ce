/*
 * Describes concrete: its nine parameters (moduli, Poisson's ratio, density, thermal expansion,
 * f_ck, gamma_C, an optional alpha_cc, and fit) become component inputs. ToString(ndc) adapts the
 * text to the design code, and AddAxMatWithProperties picks one of three AxisVM concrete factories
 * from the design code text and fills it through GetValue.
 */
using System.Collections.Generic;
using AxisVM;
using System.Linq;
using System.Text;
using System;

namespace GrassHopperToAxisVM
{
    public class AxMatProps_Concrete : AxMatProps
    {
        public AxMatProps_Concrete() : base(AxisVM.EMaterialType.mtConcrete)
        {
            //mat parameters
            RegisterMatParameter(new AxMatParameter_e_x()); // Elasticity module 1 
            RegisterMatParameter(new AxMatParameter_e_y()); // Elasticity module 2 
            RegisterMatParameter(new AxMatParameter_nu_x()); // Poission's ratio
            RegisterMatParameter(new AxMatParameter_rho()); // Density
            RegisterMatParameter(new AxMatParameter_alpha_x()); // Thermal expansion coefficient
            RegisterMatParameter(new AxMatParameter_f_ck()); // Compr. Strength
            RegisterMatParameter(new AxMatParameter_gamma_C()); // Gamma_c
            // Marked optional, so its input can stay unconnected, and while its DoubleValue is 0
            // it is left out of the text output.
            RegisterMatParameter(new AxMatParameter_alpha_cc() { IsOptional = true });
            RegisterMatParameter(new AxMatParameter_fit());
        }


        public override AxMatProps CreateNewInstance(string matDesignName = "")
        {
            // A null design name turns into empty text, as in the other material types.
            string matDesignNameCopy = matDesignName == null ? "" : string.Copy(matDesignName);
            AxMatProps clone = new AxMatProps_Concrete() { MatDesignName = matDesignNameCopy };
            return clone;
        }

        /// <summary>
        /// These forward to the base members and return the same list and type.
        /// </summary>
        public List<AxMatParameter> MatParameterList
        {
            get { return base.MatParameterList; }
        }

        public EMaterialType MatType
        {
            get { return base.MatType; }
        }

        public override string ToString()
        {
            return base.ToString();

        }

        /// <summary>
        /// Works like the base text with two differences: an optional parameter at 0 is hidden
        /// whatever its type, and alpha_cc is never listed under NDC_SIA_261_2003, matching the
        /// Swiss factory call, which takes no alpha_cc.
        /// </summary>
        public override string ToString(AxisVM.ENationalDesignCode ndc)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("Material code: ").Append(MatDesignName).Append("\n");
            sb.Append("Type: ").Append(CamelCaseStringTools.GetWordWithoutPrefix(MatType)).Append(" \n");
            if (MatParameterList.Count == 0) return sb.ToString();
            for (int i = 0; i < MatParameterList.Count; i++)
            {
                AxMatParameter param = MatParameterList[i];
                if (!(param.IsOptional && param.DoubleValue == 0) &&
                    !(ndc == AxisVM.ENationalDesignCode.NDC_SIA_261_2003 && param.DefaultName == MatParam.alpha_cc))
                {
                    sb.Append(param.ToString());
                }
            }
            return sb.ToString();
        }


        public AxMatParameter GetParam(string paramName)
        {
            return MatParameterList.Find(x => x.Name == paramName);
        }

        public override int AddAxMatWithProperties(AxisVM.IAxisVMMaterials axMats, string designCode, string name)
        {
            int matId = 0;
            // Parsing happens first, so a designCode that is not an ENationalDesignCode throws
            // before any factory runs; the parsed value is used only in the Eurocode branch.
            AxisVM.ENationalDesignCode ndc = (AxisVM.ENationalDesignCode)Enum.Parse(typeof(AxisVM.ENationalDesignCode), designCode);
            string baseText = "";
            string designTableCode = this.MatDesignName;

            uint color = 0x02AAB6B6;
            uint filler = 0x02000000;
            // Only e_x, e_y, nu_x, alpha_Tx and rho come from parameters; the z modulus, the extra
            // Poisson's ratios and the y and z expansion stay 0.
            double e_x = GetValue(MatParam.e_x);
            double e_y = GetValue(MatParam.e_y);
            double e_z = 0;
            double nu_x = GetValue(MatParam.nu_x);
            double nu_xy = 0;
            double nu_xz = 0;
            double alpha_t = GetValue(MatParam.alpha_Tx);
            double alpha_ty = 0;
            double alpha_tz = 0;
            double rho = GetValue(MatParam.rho);
            double f_ck = GetValue(MatParam.f_ck);
            double gamma_c = GetValue(MatParam.gamma_c);
            double alpha_cc = GetValue(MatParam.alpha_cc);
            double fit = GetValue(MatParam.fit);




            // Matching here is by substring, so any code whose name contains the ndcEuroCode text
            // takes this branch, while the Italian and Swiss branches need exact names. Any other
            // code adds nothing and returns 0.
            if (designCode.Contains(AxisVM.ENationalDesignCode.ndcEuroCode.ToString()))
            {
                matId = axMats.AddConcrete_EuroCode(baseText, designTableCode, name, color, filler, e_x, e_y, e_z, nu_x,
                nu_xy, nu_xz, alpha_t, alpha_ty, alpha_tz, rho, f_ck, gamma_c, alpha_cc, fit);
                // Only a positive id counts as a created material. Its national code is then set
                // to the parsed value, since AddConcrete_EuroCode takes no design code argument.
                if (matId > 0)
                {
                    axMats[matId].NationalDesignCode = ndc;
                }


            }
            else if (designCode == AxisVM.ENationalDesignCode.ENDC_NTC08.ToString())
            {
                matId = axMats.AddConcrete_Italian(baseText, designTableCode, name, color, filler, e_x, e_y, e_z, nu_x,
                nu_xy, nu_xz, alpha_t, alpha_ty, alpha_tz, rho, f_ck, gamma_c, alpha_cc, fit);
            }
            else if (designCode == AxisVM.ENationalDesignCode.NDC_SIA_261_2003.ToString())
            {
                // The Swiss call has no alpha_cc argument, so fit follows gamma_c directly.
                matId = axMats.AddConcrete_Swiss_SIA26x(baseText, designTableCode, name, color, filler, e_x, e_y, e_z, nu_x,
                nu_xy, nu_xz, alpha_t, alpha_ty, alpha_tz, rho, f_ck, gamma_c, fit);

            }

            // Holds the id from whichever factory ran, or 0 when designCode matched none of the
            // three branches.
            return matId;



        }


    }
}
