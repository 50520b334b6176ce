using AxisVM;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using System;
using System.Collections.Generic;


namespace GrassHopperToAxisVM
{
    public class AxDiaphragm : GH_Goo<Structs.AxDiaphragm>, IGH_PreviewData,IAXISVMImport
    {
        public List<IGH_Goo> GetIGHGooList(int index)
        {
            var list = new List<IGH_Goo>();
            if (Value.isRigidBody)
            {
                switch (index)
                {
                    case 0:
                        list.Add(new AxisLine()
                        {
                            Value = Value.lines.Clone() as Structs.AxisLine
                        });
                        break;
                    default:
                        break;
                }
            }
            else
            {
                switch (index)
                {
                    case 0:
                        list.Add(new AxisLine()
                        {
                            Value = Value.lines.Clone() as Structs.AxisLine
                        });
                        break;
                    case 1:
                        list.Add(new ENUM_DegreeOfFreedom(Value.degreeOfFreedom.t));
                        break;
                    default:
                        break;
                }
            }

            return list;
        }
        public AxDiaphragm(AxDiaphragm cop)
        {
            Value = new Structs.AxDiaphragm(cop.Value.degreeOfFreedom, cop.Value.lines);
        }
        public AxDiaphragm(Structs.ENUM_DegreeOfFreedom dof, Structs.AxisLine lines)
        {
            Value = new Structs.AxDiaphragm(dof, lines);
        }
        public AxDiaphragm(Structs.AxisLine lines)
        {
            Value = new Structs.AxDiaphragm(lines);
        }
        public AxDiaphragm()
        {
            Value = Structs.AxDiaphragm.Default;
        }
        public override IGH_Goo Duplicate() => new AxDiaphragm(this);

        public override bool IsValid => true;

        public override string TypeName
        {
            get
            {
                return "AxDiaphragm";
            }
        }

        public override string TypeDescription
        {
            get
            {
                return "AXISVM Diaphragm";
            }
        }

        public BoundingBox ClippingBox
        {
            get
            {
                if (Value is null)
                {
                    return BoundingBox.Empty;
                }
                return Value.ClippingBox;
            }
        }

        public void DrawViewportWires(GH_PreviewWireArgs args)
        {
            if (Value is null)
            {
                return;
            }
            Value.DrawViewportWires(args);
        }

        public void DrawViewportMeshes(GH_PreviewMeshArgs args)
        {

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

            AxDiaphragm otherAxDiaph = obj as AxDiaphragm;
            return Value.Equals(otherAxDiaph.Value);
        }

        public override int GetHashCode()
        {
#if _Rhino8
            return System.HashCode.Combine(Value);
#else
            return 1;
#endif
        }

        public override bool CastFrom(object source)
        {
            if (source == null) { return false; }

            if (source is AxRigidBody)
            {
                var rgBody = (source as AxRigidBody).Value;
                Value = new Structs.AxDiaphragm(rgBody.lines);
                return true;
            }

            return false;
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
