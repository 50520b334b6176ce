/*
 * Wraps an AxisVM ESurfaceDomainDistributionType value so surface domain data can compare, hash,
 * clone and print it; SDDT_UNIFORM is both the parameterless default and Default.
 */
using AxisVM;

namespace GrassHopperToAxisVM
{
    public partial class Structs
    {
        public partial class ENUM_SurfaceDomainDistributionType
        {
            public ESurfaceDomainDistributionType t;

            /// <summary>
            /// Casting the int skips any range check, so an unnamed value is stored as is.
            /// </summary>
            public ENUM_SurfaceDomainDistributionType(int t = (int)ESurfaceDomainDistributionType.SDDT_UNIFORM) 
            { this.t = (ESurfaceDomainDistributionType)t; }
            public ENUM_SurfaceDomainDistributionType(ESurfaceDomainDistributionType t) { this.t = t; }

            public static ENUM_SurfaceDomainDistributionType Default { get; } = new ENUM_SurfaceDomainDistributionType(ESurfaceDomainDistributionType.SDDT_UNIFORM);

            public override bool Equals(System.Object obj)
            {
                if (obj == null || !GetType().Equals(obj.GetType()))
                {
                    return false;
                }

                ENUM_SurfaceDomainDistributionType o = (ENUM_SurfaceDomainDistributionType)obj;
                var is_Equal = t == o.t;
                return is_Equal;
            }

            public override int GetHashCode()
            {
                // Using the enum's int as the hash keeps equal wrappers together, since Equals
                // also looks only at t.
                int hash = (int)t;
                return hash;
            }

            public ENUM_SurfaceDomainDistributionType Clone()
            {
                return new ENUM_SurfaceDomainDistributionType(this.t);
            }

            public override string ToString() => CamelCaseStringTools.GetWordWithoutPrefix(t);
        }
    }
}
