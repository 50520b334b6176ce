using AxisVM;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using System;


namespace GrassHopperToAxisVM
{
    public class AxRelease : GH_Goo<Structs.AxRelease>
    {
        public AxRelease(AxRelease cop)
        {
            Value = new Structs.AxRelease(cop.Value.release?.Clone(), cop.Value.func?.Clone());
        }
        public AxRelease(Structs.ENUM_ReleaseType release, Structs.AxSpringCharacteristics func)
        {
            Value = new Structs.AxRelease(release, func);
        }

        public AxRelease()
        {
            Value = Structs.AxRelease.Default;
        }

        public override IGH_Goo Duplicate() => new AxRelease(this);

        public override bool IsValid => true;

        public override string TypeName
        {
            get
            {
                return "AxRelease";
            }
        }

        public override string TypeDescription
        {
            get
            {
                return "AXISVM Release";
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

            AxRelease otherAxRelease = (AxRelease)obj;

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
