/*
 * Wraps a Structs.AxReference value as Grasshopper data so it can pass between components, convert
 * to and from integers, split into its parts and draw in the viewport. The constructors fill Value
 * from another wrapper, from a reference type with three points and an angle, or from
 * Structs.AxReference.Default. The members below all read that Value. CastFrom and CastTo work
 * through the integer axisid, and GetIGHGooList gives out one field per output index. The preview
 * members pass through to Value when it is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using Rhino.UI.Gumball;
using GrassHopperToAxisVM;
using GrassHopperToAxisVM.Properties;
using static GrassHopperToAxisVM.Structs;
using static GrassHopperToAxisVM.Properties.Resources;
using Grasshopper.Kernel;
using Rhino.Display;
using Rhino.Render;

namespace GrassHopperToAxisVM
{
    public class AxReference : GH_Goo<Structs.AxReference>, IGH_PreviewData, IAXISVMImport
    {
        /// <summary>
        /// Takes Clone() of the source's value rather than the same object, so source and
        /// source.Value must be non-null.
        /// </summary>
        public AxReference(AxReference source) : base() {
            Value = source.Value.Clone();
        }

        public AxReference(Structs.ENUM_ReferenceType refType, Point3d P1, Point3d P2, Point3d P3, double beta) : base() {
            Value = new Structs.AxReference(refType, P1, P2, P3, beta);
        }

        public AxReference() : base() {
            // Takes Default through Clone, as the copy constructor does, instead of holding the
            // shared Default object itself.
            Value = Structs.AxReference.Default.Clone();
        }

        /// <summary>
        /// Returns a list holding the one field chosen by index: 0 is the reference type, 1 to 3
        /// are the points P1, P2 and P3, and 4 is beta. For example, index 2 gives a single
        /// GH_Point of P2, and any other index, such as 7, gives an empty list.
        /// </summary>
        public List<IGH_Goo> GetIGHGooList(int index)
        {
            List<IGH_Goo> outputs = new List<IGH_Goo>() ;
            if (index == 0)
                outputs.Add(new ENUM_ReferenceType(Value.refType.t));
            else if (index == 1)
                outputs.Add(new GH_Point(Value.P1));
            else if (index == 2)
                outputs.Add(new GH_Point(Value.P2));
            else if (index == 3)
                outputs.Add(new GH_Point(Value.P3));
            else if (index == 4)
                outputs.Add(new GH_Number(Value.beta));

            return outputs;
        }
        public override IGH_Goo Duplicate()=> new AxReference(this);
        public override bool IsValid => true;
        public override string TypeName => "AxReference";
        public override string TypeDescription => "AXISVM Reference";
        public override string ToString() => Value?.ToString();
        public override bool CastFrom(object source)
        {
            // An integer, or anything Grasshopper can turn into one in either conversion mode,
            // becomes a reference built by the Structs.AxReference(int) constructor.
            if (GH_Convert.ToInt32(source, out int number, GH_Conversion.Both))
            {
                Value = new Structs.AxReference(number);
                return true;
            }

            // Second try through a GH_Integer, reached only when the plain Int32 conversion
            // failed.
            var obj = new GH_Integer();

            if (GH_Convert.ToGHInteger(source, GH_Conversion.Both, ref obj))
            {
                Value = new Structs.AxReference(obj.Value);
                return true;
            }
            // Any other source leaves Value unchanged and reports failure.
            return false;
        }
        public override bool CastTo<Q>(ref Q target)
        {
            if (Value == null)
            {
                return false;
            }

            // Any target that an Int32 can be assigned to gets axisid clamped to zero or more, so
            // an axisid of -1 comes out as 0.
            if (typeof(Q).IsAssignableFrom(typeof(Int32)))
            {
                object number = Math.Max(0, Value.axisid);
                target = (Q)number;

                return true;
            }

            if (typeof(Q).IsAssignableFrom(typeof(GH_Integer)))
            {
                object number = new GH_Integer(Math.Max(0, Value.axisid));
                target = (Q)number;

                return true;
            }

            // Exact type match only: the inner Structs value is handed out as IAXISVMItem, not
            // this wrapper.
            if (typeof(Q) == typeof(IAXISVMItem))
            {
                object item = Value;
                target = (Q)item;
                return true;
            }

            return false;
        }
        /// <summary>
        /// Two wrappers are equal when they have the same runtime type and their Values compare
        /// equal, so this Value must be non-null here.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }
            else
            {
                var other = (AxReference)obj;
                return Value.Equals(other.Value);
            }
        }
        public override int GetHashCode()
        {
            // Hash is the value's hash, so items equal by Value share it.
            return Value.GetHashCode();
        }

        #region preview_overrides

        /// <summary>
        /// Returns an empty box when there is no value, so an unset reference adds nothing to the
        /// preview bounds.
        /// </summary>
        public BoundingBox ClippingBox
        {
            get
            {
                if (Value == null)
                {
                    return BoundingBox.Empty;
                }
                return Value.ClippingBox;
            }
        }

        /// <summary>
        /// Wires are drawn only by Value itself; with no value, nothing is drawn.
        /// </summary>
        public void DrawViewportWires(GH_PreviewWireArgs args)
        {
            if (Value == null)
            {
            }
            else
            {
                Value.DrawViewportWires(args);
            }
        }

        /// <summary>
        /// Nothing is drawn as meshes, so a reference shows only as wires.
        /// </summary>
        public void DrawViewportMeshes(GH_PreviewMeshArgs args)
        {
        }
        #endregion
    }
}
