/*
 * Wraps a Structs.AxRigidBody as Grasshopper data. The rigid body carries an AxisLine in lines,
 * and the bounds, wire drawing and deconstruct output all go through that line. The copy
 * constructor builds a new value from the source's lines, while the parameterless one takes
 * Structs.AxRigidBody.Default. Equality compares the values, the hash uses axis_id, and CastTo
 * offers only the inner value as IAXISVMItem.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using GrassHopperToAxisVM.Properties;
using static GrassHopperToAxisVM.Structs;
using Rhino.Display;
using Rhino.FileIO;
using Rhino.Geometry;

using System;
using System.Collections.Generic;

namespace GrassHopperToAxisVM
{
    public class AxRigidBody : GH_Goo<Structs.AxRigidBody>,IGH_PreviewData, IAXISVMImport
    {
        /// <summary>
        /// Builds a new value around the source's lines object, which is passed as it is rather
        /// than through Clone.
        /// </summary>
        public AxRigidBody(AxRigidBody cop) : base()
        {
            Value = new Structs.AxRigidBody(cop.Value.lines);
        }

        public AxRigidBody(Structs.AxisLine lines) : base()
        {
            Value = new Structs.AxRigidBody(lines);
        }

        public AxRigidBody() : base()
        {
            // Assigns Default directly, without Clone.
            Value = Structs.AxRigidBody.Default;
        }

        /// <summary>
        /// Index 0 gives one AxisLine wrapper holding a Clone of lines, and any other index gives
        /// an empty list. The as-cast leaves that wrapper's Value null if Clone returns something
        /// other than a Structs.AxisLine.
        /// </summary>
        public List<IGH_Goo> GetIGHGooList(int index)
        {
            List<IGH_Goo> outputs = new List<IGH_Goo>();
            if (index == 0)
                outputs.Add(new AxisLine() { Value = Value.lines.Clone() as Structs.AxisLine});

            return outputs;
        }
        public override IGH_Goo Duplicate() => new AxRigidBody(this);
        public override bool IsValid => true;
        public override string TypeName => "AxRigidElement";
        public override string TypeDescription => "AXISVM Rigid Element";

        /// <summary>
        /// Bounds come from the line alone and are empty when there is no value.
        /// </summary>
        public BoundingBox ClippingBox
        {
            get
            {
                if (Value == null)
                {
                    return BoundingBox.Empty;
                }
                return Value.lines.ClippingBox;
            }
        }

        /// <summary>
        /// Drawing is handed to the line; with no value, nothing is drawn.
        /// </summary>
        public void DrawViewportWires(GH_PreviewWireArgs args)
        {
            if (Value == null)
            {
            }
            else
            {
                Value.lines.DrawViewportWires(args);
            }
        }

        public void DrawViewportMeshes(GH_PreviewMeshArgs args)
        {

        }
        public override string ToString() => Value?.ToString();
        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }
            else
            {
                AxRigidBody other = (AxRigidBody)obj;
                return Value.Equals(other.Value);
            }
        }
        /// <summary>
        /// Uses axis_id as the hash, so values that Equals treats as equal must share an axis_id
        /// for hashed collections to match them.
        /// </summary>
        public override int GetHashCode()
        {
            return Value.axis_id;
        }
        /// <summary>
        /// Only IAXISVMItem is offered; conversions to numbers or geometry report failure.
        /// </summary>
        public override bool CastTo<Q>(ref Q target)
        {
            if (Value == null)
            {
                return false;
            }

            if (typeof(Q) == typeof(IAXISVMItem))
            {
                object item = Value;
                target = (Q)item;
                return true;
            }

            return false;
        }
    }
}
