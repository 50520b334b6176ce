using AxisVM;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using System;


namespace GrassHopperToAxisVM
{
    public class AXISVMError : GH_Goo<Structs.AXISVMError>
    {
        public AXISVMError(AXISVMError cop)
        {
            Value = new Structs.AXISVMError(cop.Value.error, cop.Value.paramName, cop.Value.messageMain, cop.Value.messageExt);
        }
        public AXISVMError(System.Enum error, string paramName, string messageMain, string messageExt = "")
        {
            Value = new Structs.AXISVMError(error, paramName, messageMain, messageExt);
        }

        public AXISVMError()
        {
            Value = Structs.AXISVMError.Default;
        }

        public override IGH_Goo Duplicate() => new AXISVMError(this);

        public override bool IsValid => true;

        public override string TypeName
        {
            get
            {
                return "AxError";
            }
        }

        public override string TypeDescription
        {
            get
            {
                return "AXISVM Error";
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

            AXISVMError otherUpdatingParameters = (AXISVMError)obj;

            return Value.Equals(otherUpdatingParameters.Value);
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
