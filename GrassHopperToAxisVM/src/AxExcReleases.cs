using AxisVM;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using System;


namespace GrassHopperToAxisVM
{
    public class AxExcReleases : GH_Goo<Structs.AxEccReleases>
    {
        public AxExcReleases(AxExcReleases cop)
        {
            Value = new Structs.AxEccReleases(cop.Value.x, cop.Value.y, cop.Value.z, cop.Value.xx, cop.Value.yy, cop.Value.zz, cop.Value.posType, cop.Value.pos);
        }
        public AxExcReleases(Structs.ENUM_ReleaseType x, Structs.ENUM_ReleaseType y, Structs.ENUM_ReleaseType z, Structs.ENUM_ReleaseType xx, Structs.ENUM_ReleaseType yy, Structs.ENUM_ReleaseType zz, Structs.ENUM_ReleasePosType posType, double pos)
        {
            Value = new Structs.AxEccReleases(x, y, z, xx, yy, zz, posType, pos);
        }

        public AxExcReleases()
        {
            Value = Structs.AxEccReleases.Default;
        }

        public override IGH_Goo Duplicate() => new AxExcReleases(this);

        public override bool IsValid => true;

        public override string TypeName
        {
            get
            {
                return "AxEccReleases";
            }
        }

        public override string TypeDescription
        {
            get
            {
                return "AXISVM Eccentricity Releases";
            }
        }

        public override string ToString()
        {
            return Value?.ToString();
        }

        public override bool Equals(object obj)
        {
            if (obj == null || !GetType().Equals(obj.GetType()))
            {
                return false;
            }

            AxExcReleases otherAxRelease = (AxExcReleases)obj;

            return Value.Equals(otherAxRelease.Value);
        }

        public override int GetHashCode()
        {
#if _Rhino8
            return System.HashCode.Combine(Value);
#else
            return 1;
#endif
        }
    }
}
