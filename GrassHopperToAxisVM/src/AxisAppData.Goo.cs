using AxisVM;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using System;
using System.Collections.Generic;

namespace GrassHopperToAxisVM
{
    public class AxisAppData : GH_Goo<Structs.AxisAppData>
    {

        public AxisAppData(AxisAppData source)
        {
            if (source is object)
            {
                Value = new Structs.AxisAppData(source.Value.axApp);
            }
            else
            {
                Value = Structs.AxisAppData.Default;
            }
        }

        public AxisAppData()
        {
            Value = new Structs.AxisAppData();
        }

        public override IGH_Goo Duplicate() => new AxisAppData(this);

        public override bool IsValid => true;

        public override string TypeName
        {
            get
            {
                return "AxAppData";
            }
        }

        public override string TypeDescription
        {
            get
            {
                return "AXISVM Application Data";
            }
        }

        public override string ToString()
        {
            return Value?.ToString();
        }
        public static readonly List<System.Type> axTypeList = new List<System.Type>() 
        { typeof(AxisPoint), typeof(AxisLine), typeof(AxisDomain),
          typeof(AxisNodalSupport),typeof(AxisLineSupport),
          typeof(AxLink),typeof(AxEdgeConnection),typeof(AxisSurfaceSupport),typeof(AxisMesh)
        };

        public override bool Equals(object obj)
        {
            if (obj == null || !GetType().Equals(obj.GetType()))
            {
                return false;
            }

            AxisAppData otherAxisAppData = (AxisAppData)obj;

            return otherAxisAppData.Value.Equals(Value);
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
