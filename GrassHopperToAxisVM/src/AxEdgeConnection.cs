using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using System;
using System.Collections.Generic;
using System.Drawing;
using AxisVM;

namespace GrassHopperToAxisVM
{
    public class AxEdgeConnection : GH_Goo<Structs.AxEdgeConnection>, IGH_PreviewData,IAXISVMImport
    {
        public List<IGH_Goo> GetIGHGooList(int index)
        {
            var list = new List<IGH_Goo>();
            switch (index)
            {
                case 0:
                    list.Add(new AxisLine { Value = Value.line?.Clone() as Structs.AxisLine });
                    break;
                case 1:
                    list.Add(new AxisDomain { Value = Value.domain?.Clone() as Structs.AxisDomain });
                    break;
                case 2:
                    list.Add(new XYZXXYYZZ(Value.stiffnesses.x, Value.stiffnesses.y, Value.stiffnesses.z, Value.stiffnesses.xx, Value.stiffnesses.yy, Value.stiffnesses.zz));
                    break;
                case 3:
                    list.Add(new XYZXXYYZZ(Value.resistances.x, Value.resistances.y, Value.resistances.z, Value.resistances.xx, Value.resistances.yy, Value.resistances.zz));
                    break;
                default:
                    break;
            }

            return list;
        }
        public AxEdgeConnection(AxEdgeConnection cop)
        {
            Value = new Structs.AxEdgeConnection(cop.Value.line, cop.Value.domain, cop.Value.stiffnesses, cop.Value.resistances);
        }
        public AxEdgeConnection(Structs.AxisLine line, Structs.AxisDomain domain, Structs.XYZXXYYZZ stiffnesses, Structs.XYZXXYYZZ resistances)
        {
            Value = new Structs.AxEdgeConnection(line, domain, stiffnesses, resistances);
        }

        public AxEdgeConnection()
        {
            Value = Structs.AxEdgeConnection.Default;
        }
        public override IGH_Goo Duplicate() => new AxEdgeConnection(this);

        public override bool IsValid => true;

        public override string TypeName
        {
            get
            {
                return "AxEdgeHinge";
            }
        }

        public override string TypeDescription
        {
            get
            {
                return "AXISVM Edge Hinge";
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

            AxEdgeConnection otherAxSC = (AxEdgeConnection)obj;

            return Value.Equals(otherAxSC.Value);
        }

        public override int GetHashCode()
        {
#if _Rhino8
            return System.HashCode.Combine(Value);
#else
            return 1;
#endif
        }

        public BoundingBox ClippingBox
        {
            get
            {
                if (Value is null) { return BoundingBox.Empty; }
                BoundingBox b = new();


                if (Value.line is not null)
                    b.Union(Value.line.ClippingBox);
                if (Value.domain is not null)
                    b.Union(Value.domain.ClippingBox);


                return b;
            }
        }

        public void DrawViewportWires(GH_PreviewWireArgs args)
        {
            if (Value is null)
            {
                return;
            }

            if (Value.line is not null)
            {
                if (Value.line.line.Count == 0)
                {
                    return;
                }
                foreach (var curve in Value.line.line)
                    args.Pipeline.DrawCurve(curve, args.Color, 4);
            }
            if (Value.domain is not null)
                Value.domain.DrawViewportWires(args);

        }

        public void DrawViewportMeshes(GH_PreviewMeshArgs args)
        {

        }

        public override bool CastTo<Q>(ref Q target)
        {
            if (Value == null)
            {
                return false;
            }

            if (typeof(Q) == typeof(Structs.IAXISVMItem))
            {
                object val = Value;
                target = (Q)val;
                return true;
            }

            return false;
        }
    }
}
