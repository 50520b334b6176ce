/*
 * Describes aluminium: its five parameters (E_x, E_y, Poisson's ratio, density and thermal
 * expansion) become component inputs, and AddAxMatWithProperties creates the matching AxisVM
 * material from their values.
 */
using System.Collections.Generic;
using AxisVM;
using System;

namespace GrassHopperToAxisVM
{
    public class AxMatProps_Aluminium : AxMatProps
    {
        public AxMatProps_Aluminium() : base(AxisVM.EMaterialType.mtAluminium)
        {
            //mat parameters
            RegisterMatParameter(new AxMatParameter_e_x()); // Elasticity module 1 
            RegisterMatParameter(new AxMatParameter_e_y()); // Elasticity module 2 
            RegisterMatParameter(new AxMatParameter_nu_x()); // Poission's ratio
            RegisterMatParameter(new AxMatParameter_rho()); // Density
            RegisterMatParameter(new AxMatParameter_alpha_x()); // Thermal expansion coefficient
        }

        public override AxMatProps CreateNewInstance(string matDesignName = "")
        {
            // A null design name becomes empty text, so the new instance starts with an empty name
            // instead of null.
            string matDesignNameCopy = matDesignName == null ? "" : string.Copy(matDesignName);
            AxMatProps clone = new AxMatProps_Aluminium() { MatDesignName = matDesignNameCopy };
            return clone;
        }

        /// <summary>
        /// These hide the base members with plain forwarding getters that return the same objects
        /// as the base.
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
            // Enum.Parse throws on text it cannot read as an ENationalDesignCode, before
            // AddAluminium runs. Zeros fill the z modulus, the two extra Poisson's ratios and the
            // y and z expansion coefficients, in the order that the steel and concrete calls name
            // e_z, nu_xy, nu_xz, alpha_ty and alpha_tz.
            int matId = axMats.AddAluminium(
                (AxisVM.ENationalDesignCode)Enum.Parse(typeof(AxisVM.ENationalDesignCode), designCode),
                "",
                this.MatDesignName,
                name,
                0x02FFBA6D, //foreground
                0x02554848, // fill
                GetValue(MatParam.e_x),
                GetValue(MatParam.e_y),
                0,
                GetValue(MatParam.nu_x),
                0,
                0,
                GetValue(MatParam.alpha_Tx),
                0,
                0,
                GetValue(MatParam.rho)
                );

            return matId;



        }
    }
}
