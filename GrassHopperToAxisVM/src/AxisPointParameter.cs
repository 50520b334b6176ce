/*
 * Wraps a Structs.AxisPoint, a list of points plus a degree-of-freedom setting, as Grasshopper
 * goo, and defines the persistent parameter that stores and previews such values. Besides the
 * usual goo members, the wrapper exposes its fields as goo lists chosen by index. It can hand out
 * its struct value as a Structs.IAXISVMItem but refuses every incoming cast. Preview, string form
 * and equality all defer to the wrapped struct. The parameter class uses Grasshopper's base
 * helpers to combine the items' boxes and draw their wires.
 */
using System;
using System.Collections.Generic;
using G = GrassHopperToAxisVM;
using GH = Grasshopper;
using Rhino;
using Rhino.Geometry;

namespace GrassHopperToAxisVM
{
    public class AxisPoint : GH.Kernel.Types.GH_Goo<Structs.AxisPoint>, GH.Kernel.IGH_PreviewData, IAXISVMImport
    {
        public AxisPoint()
        {
            Value = Structs.AxisPoint.Default;
        }
        /// <summary>
        /// The copy goes through the struct's Clone rather than field by field; the Clone result
        /// must be a Structs.AxisPoint or the cast throws.
        /// </summary>
        public AxisPoint(AxisPoint axMemberSource)
        {
            Value = (Structs.AxisPoint)(axMemberSource.Value).Clone();
        }
        /// <summary>
        /// Builds the value from raw geometry with an id of -1, which is also what GetHashCode
        /// returns for it.
        /// </summary>
        public AxisPoint(List<Point3d> p, Structs.ENUM_DegreeOfFreedom dof)
        {
            Value = new Structs.AxisPoint(p, dof, -1);
        }
        /// <summary>
        /// Returns the field chosen by index as goo items: 0 gives one GH_Point per stored point, 1
        /// gives a single wrapped degree-of-freedom value, and any other index gives an empty list.
        /// For example, a value holding three points yields three GH_Point items for index 0.
        /// </summary>
        public List<GH.Kernel.Types.IGH_Goo> GetIGHGooList(int index)
        {
            List<GH.Kernel.Types.IGH_Goo> axMembers = new List<GH.Kernel.Types.IGH_Goo>();
            if (index == 0)
            {
                axMembers.AddRange(Value.point.ConvertAll<GH.Kernel.Types.GH_Point>(x => new GH.Kernel.Types.GH_Point(x)));
            }
            else if (index == 1)
            {
                axMembers.Add(new ENUM_DegreeOfFreedom(Value.dof.t));
            }
            return axMembers;
        }
        /// <summary>
        /// Duplicate uses the Clone-based copy constructor.
        /// </summary>
        public override GH.Kernel.Types.IGH_Goo Duplicate() => new AxisPoint(this);
        public override bool IsValid
        {
            get { return true; }
        }
        public override string TypeName
        {
            get { return "AxPoint"; }
        }
        public override string TypeDescription
        {
            get { return "AXISVM Point"; }
        }
        public override bool Equals(object obj)
        {
            if (obj == null || this.GetType() != obj.GetType())
            {
                return false;
            }
            AxisPoint p = (AxisPoint)obj;
            return Value.Equals(p.Value);
        }
        /// <summary>
        /// The hash code is the struct's id, so points built by the list constructor all share the
        /// hash code -1.
        /// </summary>
        public override int GetHashCode()
        {
            return Value.id;
        }
        /// <summary>
        /// Nothing converts into an AxisPoint: every cast attempt from another object fails.
        /// </summary>
        public override bool CastFrom(object source)
        {
            return false;
        }
        /// <summary>
        /// Only a Structs.IAXISVMItem target is served. The value is routed through object because
        /// a concrete class cannot be cast straight to the generic Q. Every other target type
        /// returns false and leaves target unchanged.
        /// </summary>
        public override bool CastTo<Q>(ref Q target)
        {

            if (typeof(Q) == typeof(Structs.IAXISVMItem))
            {
                object A = Value;
                target = (Q)A;
                return true;
            }
            return false;
        }
        public override string ToString()
        {
            return Value?.ToString();
        }
        public Rhino.Geometry.BoundingBox ClippingBox
        {
            // An empty box when Value is null keeps an unset item from widening the parameter's
            // combined box.
            get
            {
                if (Value == null)
                {
                    return BoundingBox.Empty;
                }
                return Value.ClippingBox;
            }
        }
        public void DrawViewportWires(GH.Kernel.GH_PreviewWireArgs args)
        {
            if (Value == null)
            {
                return;
            }
            Value.DrawViewportWires(args);
        }
        public void DrawViewportMeshes(GH.Kernel.GH_PreviewMeshArgs args)
        {
        }
    }

    public class AxisPointParameter : GH.Kernel.GH_PersistentParam<AxisPoint>, GH.Kernel.IGH_PreviewObject
    {
        public AxisPointParameter() : base("AXISVM Point", "AxP", "AXISVM Point Parameter", "AXISVM", " Params")
        {
        }

        /// <summary>
        /// Shown in the primary section of the parameters panel.
        /// </summary>
        public override GH.Kernel.GH_Exposure Exposure => GH.Kernel.GH_Exposure.primary;
        protected override System.Drawing.Bitmap Icon => GrassHopperToAxisVM.Properties.Resource1.ip_AxPoint;
        /// <summary>
        /// Fixed identity that saved documents use to find this parameter; changing it stops
        /// existing files from loading it.
        /// </summary>
        public override Guid ComponentGuid => new Guid("4c9e6bba-ea15-4a0e-8956-cba68f245f45");
        /// <summary>
        /// No picking takes place; the prompt yields a default point and reports success.
        /// </summary>
        protected override GH.Kernel.GH_GetterResult Prompt_Singular(ref AxisPoint value)
        {
            value = new AxisPoint();
            return Grasshopper.Kernel.GH_GetterResult.success;
        }
        /// <summary>
        /// The plural prompt yields an empty list, still reported as success.
        /// </summary>
        protected override GH.Kernel.GH_GetterResult Prompt_Plural(ref List<AxisPoint> values)
        {
            values = new List<AxisPoint>();
            return Grasshopper.Kernel.GH_GetterResult.success;
        }
        /// <summary>
        /// Union of the held items' boxes, computed by the base class from each item's ClippingBox.
        /// </summary>
        public Rhino.Geometry.BoundingBox ClippingBox 
        { 
            get
            {
                return base.Preview_ComputeClippingBox();
            } 
        }
        public void DrawViewportMeshes(Grasshopper.Kernel.IGH_PreviewArgs args)
        {
        }

        public void DrawViewportWires(GH.Kernel.IGH_PreviewArgs args)
        {
            base.Preview_DrawWires(args);
        }
        /// <summary>
        /// Backs IGH_PreviewObject.Hidden; preview starts switched on.
        /// </summary>
        bool m_hidden = false;
        public bool Hidden
        {
            get { return m_hidden; }
            set { m_hidden = value; }
        }

        public bool IsPreviewCapable
        {
            get { return true; }
        }
    }
}
