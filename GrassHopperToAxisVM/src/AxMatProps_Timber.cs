/*
 * Describes a timber material as a list of typed parameters and creates that material in an AxisVM
 * materials collection. The constructor registers every parameter, and three of them (s, f_c90kz,
 * f_vky) are optional. ToString and AddAxMatWithProperties both read the timber type through
 * GetValue, and only for build-up timber do they include those three parameters. Values are looked
 * up with GetValue, keyed by MatParam.
 */
using AxisVM;
using GH_IO.Serialization;
using Grasshopper.Kernel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace GrassHopperToAxisVM
{
    public class AxMatProps_Timber : AxMatProps
    {
        /// <summary>
        /// The registration order is the order in which ToString prints the parameters.
        /// </summary>
        public AxMatProps_Timber() : base(EMaterialType.mtTimber)
        {
            RegisterMatParameter(new AxMatParameter_e_0mean());
            RegisterMatParameter(new AxMatParameter_e_90mean());
            RegisterMatParameter(new AxMatParameter_nu_x());
            RegisterMatParameter(new AxMatParameter_rho());
            RegisterMatParameter(new AxMatParameter_alpha_x());
            RegisterMatParameter(new AxMatParameter_g_mean());
            RegisterMatParameter(new AxMatParameter_timberType());

            RegisterMatParameter(new AxMatParameter_e_005());
            RegisterMatParameter(new AxMatParameter_g_Rmean_g_mean_ratio());
            RegisterMatParameter(new AxMatParameter_gamma_m());
            RegisterMatParameter(new AxMatParameter_s() { IsOptional = true });
            RegisterMatParameter(new AxMatParameter_f_mk());
            RegisterMatParameter(new AxMatParameter_f_t0k());
            RegisterMatParameter(new AxMatParameter_f_t90k());
            RegisterMatParameter(new AxMatParameter_f_c0k());
            RegisterMatParameter(new AxMatParameter_f_c90ky());
            RegisterMatParameter(new AxMatParameter_f_c90kz() { IsOptional = true });
            RegisterMatParameter(new AxMatParameter_f_vky() { IsOptional = true});
            RegisterMatParameter(new AxMatParameter_f_vkz());
            RegisterMatParameter(new AxMatParameter_f_rk());
            RegisterMatParameter(new AxMatParameter_k_cr());
        }

        public override AxMatProps CreateNewInstance(string matDesignName = "")
        {
            // A null design name becomes an empty string. The new instance gets fresh parameters
            // from the constructor rather than this instance's values.
            string mdN = (matDesignName == null ? "" : String.Copy(matDesignName));
            return new AxMatProps_Timber() { MatDesignName = mdN };
        }

        /// <summary>
        /// Both properties forward to the base members of the same name.
        /// </summary>
        public new List<AxMatParameter> MatParameterList { get { return base.MatParameterList; } }
        public new EMaterialType MatType { get { return base.MatType; } }

        public override string ToString()
        {
            StringBuilder outputSb = new StringBuilder();
            outputSb.Append("Type: ").Append(MatType.GetWordWithoutPrefix()).Append(" \n");
            if (MatParameterList.Count == 0) return outputSb.ToString();

            // Parameters that are printed only for build-up timber.
            List<MatParam> BuildupCS = new List<MatParam>() { MatParam.s, MatParam.f_c90kz, MatParam.f_vky };
            // GetValue returns a number, which is cast here to ETimberType.
            ETimberType t = (ETimberType)GetValue(MatParam.timberType);
            for (int i = 0; i < MatParameterList.Count; i++)
            {
                AxMatParameter p = MatParameterList[i];

                // Optional numeric parameters with a value of 0 are treated as unset and skipped;
                // Boolean and timber-type parameters are never skipped by this test.
                if(p.Type != typeof(Boolean) && p.Type != typeof(ETimberType) && p.IsOptional && p.DoubleValue == 0) continue;

                if(t == ETimberType.ttBuildup)
                {
                    outputSb.Append(p.ToString());
                }
                else
                {
                    // For other timber types the build-up-only parameters are left out, and
                    // f_c90ky and f_vkz are printed under the plain names f_c90k and f_vk. For
                    // example, f_c90ky = 2500 prints "f_c90k: 2500 kN/m^2".
                    if (BuildupCS.Contains(p.DefaultName)) continue; // Not a timber buildup - these params are not needed

                    if (p.DefaultName == MatParam.f_c90ky) outputSb.Append(string.Format("f_c90k: {0} kN/m^2 \n", p.DoubleValue));
                    else if (p.DefaultName == MatParam.f_vkz) outputSb.Append(string.Format("f_vk: {0} kN/m^2 \n", p.DoubleValue));
                    else outputSb.Append(p.ToString());
                }
            }
            return outputSb.ToString();
        }

        /// <summary>
        /// Gets a parameter by its NAME string
        /// </summary>
        /// <param name="paramName"></param>
        /// <returns></returns>
        public AxMatParameter GetParam(string paramName)
        {
            // Matches on Name rather than DefaultName and returns the first match, or null when
            // nothing matches.
            return MatParameterList.Find(x => x.Name == paramName);
        }

        public override int AddAxMatWithProperties(IAxisVMMaterials axMats, string designCode, string name)
        {
            // designCode must be the exact name of an ENationalDesignCode member, or Enum.Parse
            // throws. Only the stiffness, Poisson, thermal and density values go into AddTimber;
            // the rest are set afterwards on the new material.
            int ret = axMats.AddTimber(
                    (ENationalDesignCode)Enum.Parse(typeof(ENationalDesignCode), designCode), "", MatDesignName, name,
                    33582518, 33563720, GetValue(MatParam.e_0mean), GetValue(MatParam.e_90mean), 0, GetValue(MatParam.nu_x),
                    0, 0, GetValue(MatParam.alpha_Tx), 0, 0, GetValue(MatParam.rho));
            // A zero or negative result is AxisVM's error code and is passed back unchanged.
            if (ret <= 0) return ret;

            var mat = axMats[ret];
            // If the material can't be fetched, the index is still returned, and the remaining
            // properties stay unset.
            if (mat == null) return ret;

            mat.Gmean = GetValue(MatParam.g_mean);
            mat.TimberType = (ETimberType)GetValue(MatParam.timberType);

            mat.E005 = GetValue(MatParam.e_005);
            mat.GrmeanGmeanRatio = GetValue(MatParam.grmean_gmeanRatio);
            mat.GammaM = GetValue(MatParam.gamma_M);
            mat.fmk = GetValue(MatParam.f_mk);
            mat.ft0k = GetValue(MatParam.f_t0k);
            mat.ft90k = GetValue(MatParam.f_t90k);
            mat.fc0k = GetValue(MatParam.f_c0k);
            mat.fc90ky = GetValue(MatParam.f_c90ky);
            mat.fvkz = GetValue(MatParam.f_vkz);
            mat.frk = GetValue(MatParam.f_rk);
            mat.kcr = GetValue(MatParam.k_cr);

            // The three build-up-only values are written only when the type just set is ttBuildup,
            // which matches ToString.
            if (mat.TimberType == ETimberType.ttBuildup)
            {
                mat.S = GetValue(MatParam.s);
                mat.fc90kz = GetValue(MatParam.f_c90kz);
                mat.fvky = GetValue(MatParam.f_vky);
            }
            return ret;
        }
    }
}
