/*
 * Describes structural steel: its nine parameters (moduli, Poisson's ratio, density, thermal
 * expansion and four strength values) become component inputs in that order.
 * AddAxMatWithProperties creates the AxisVM steel material through the Eurocode, Italian or Swiss
 * factory, chosen from the design code text.
 */
using System.Collections.Generic;
using AxisVM;
using System.Linq;
using System;

namespace GrassHopperToAxisVM
{
    public class AxMatProps_Steel : AxMatProps
    {
        public AxMatProps_Steel() : base(AxisVM.EMaterialType.mtSteel)
        {
            //mat parameters
            RegisterMatParameter(new AxMatParameter_e_x()); // Elasticity module 1 
            RegisterMatParameter(new AxMatParameter_e_y()); // Elasticity module 2 
            RegisterMatParameter(new AxMatParameter_nu_x()); // Poission's ratio
            RegisterMatParameter(new AxMatParameter_rho()); // Density
            RegisterMatParameter(new AxMatParameter_alpha_x()); // Thermal expansion coefficient
            RegisterMatParameter(new AxMatParameter_f_y()); // f_yk Euro|f_ySt
            RegisterMatParameter(new AxMatParameter_f_u()); // f_ut Euro |f_uSt
            RegisterMatParameter(new AxMatParameter_f_y40()); // f_yk40 Euro|f_ySt40
            RegisterMatParameter(new AxMatParameter_f_u40()); // f_ut40 Euro |f_uSt40
        }

        public override AxMatProps CreateNewInstance(string matDesignName = "")
        {
            // A null design name becomes empty text on the new instance.
            string matDesignNameCopy = matDesignName == null ? "" : string.Copy(matDesignName);


            AxMatProps clone = new AxMatProps_Steel() { MatDesignName = matDesignNameCopy };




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

        public AxMatParameter GetParam(string paramName)
        {
            // Matches the display Name rather than the MatParam key, and returns null when nothing
            // matches.
            return MatParameterList.Find(x => x.Name == paramName);
        }

        public override int AddAxMatWithProperties(AxisVM.IAxisVMMaterials axMats, string designCode, string name)
        {
            int matId = 0;
            // Parsing comes first, so a designCode that is not an ENationalDesignCode throws
            // before any factory runs.
            AxisVM.ENationalDesignCode ndc = (AxisVM.ENationalDesignCode)Enum.Parse(typeof(AxisVM.ENationalDesignCode), designCode);
            string baseText = "";
            string designTableCode = this.MatDesignName;

            uint color = 0x025524B6;
            uint filler = 0x02550000;
            // Only e_x, e_y, nu_x, alpha_Tx and rho come from parameters, and the remaining
            // elastic and thermal values stay 0; all four strengths go to every factory.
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
            double f_y = GetValue(MatParam.f_y);
            double f_u = GetValue(MatParam.f_u);
            double f_y40 = GetValue(MatParam.f_y40);
            double f_u40 = GetValue(MatParam.f_u40);



            // Any code whose name contains the ndcEuroCode text takes this branch, while the
            // Italian and Swiss branches need exact names; any other code adds nothing.
            if (designCode.Contains(AxisVM.ENationalDesignCode.ndcEuroCode.ToString()))
            {
                matId = axMats.AddSteel_EuroCode(baseText, designTableCode, name, color, filler, e_x, e_y, e_z, nu_x, nu_xy, nu_xz, alpha_t, alpha_ty, alpha_tz, rho, f_y, f_u, f_y40, f_u40);
                // Only a positive id counts as created, and the parsed national code is then set
                // on it because AddSteel_EuroCode takes no code argument.
                if (matId > 0)
                {
                    axMats[matId].NationalDesignCode = ndc;
                }
            }
            else if (designCode == AxisVM.ENationalDesignCode.ENDC_NTC08.ToString())
            {
                matId = axMats.AddSteel_Italian(baseText, designTableCode, name, color, filler, e_x, e_y, e_z, nu_x, nu_xy, nu_xz, alpha_t, alpha_ty, alpha_tz, rho, f_y, f_u, f_y40, f_u40);
            }
            else if (designCode == AxisVM.ENationalDesignCode.NDC_SIA_261_2003.ToString())
            {
                matId = axMats.AddSteel_Swiss_SIA26x(baseText, designTableCode, name, color, filler, e_x, e_y, e_z, nu_x, nu_xy, nu_xz, alpha_t, alpha_ty, alpha_tz, rho, f_y, f_u, f_y40, f_u40);
            }

            // Returns the factory's id, or 0 when no branch matched.
            return matId;
        }
    }
}
