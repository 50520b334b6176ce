/*
 * Describes a load at a set of points: a force and a moment vector with an optional reference that
 * sets the axes they are given in. Equals compares points, forces, moments and reference, and
 * Clone copies each one. ToString prints all six components when there is no reference and fewer
 * values when there is one. ClippingBox and DrawViewportWires pass preview work on to the points
 * and the reference.
 */
using Grasshopper.Kernel.Types;
using System;
using System.Linq;

namespace GrassHopperToAxisVM
{
    public partial class Structs
    {
        /// <summary>
        /// Class AxNodalLoad
        /// </summary>
        public class AxNodalLoad : AxisLoad
        //=======================================================================================
        {
            public AxisPoint points;
            /// <summary>
            /// These new XYZ values are always replaced in the constructor, even by null.
            /// </summary>
            public XYZ forces = new XYZ();
            public XYZ moments = new XYZ();
            public AxReference reference;
            /// <summary>
            /// Constructor of AxNodalLoad
            /// </summary>
            /// <param name="points"> AxisPoint points </param>
            /// <param name="forces"> Force IN the nodes </param>
            /// <param name="moments"> Moment IN the nodes </param>
            /// <param name="reference"> If ReferenceID != 0 then forces and moments set according to the reference rotation system </param>
            public AxNodalLoad(AxisPoint points, XYZ forces, XYZ moments, AxReference reference, int id = -1) : base(id)
            //=======================================================================================
            {
                // The given objects are stored as they are, without copies.
                this.points = points;
                this.forces = forces;
                this.moments = moments;
                this.reference = reference;
            }

            /// <summary>
            /// AxNodalLoad default type
            /// </summary>
            public static AxNodalLoad Default { get; }

            static AxNodalLoad()
            //=======================================================================================
            {
                // Default is one shared static instance built from the other types' defaults with
                // id -1; clone it before changing it.
                Default = new AxNodalLoad(AxisPoint.Default, XYZ.Default, XYZ.Default, AxReference.Default, -1);
            }

            /// <summary>
            /// Overrides the Object.Equals
            /// </summary>
            /// <param name="obj"></param>
            /// <returns></returns>
            public override bool Equals(object obj)
            //=======================================================================================
            {
                // Rejects null and every type other than exactly AxNodalLoad.
                if (obj is not AxNodalLoad || !this.GetType().Equals(obj.GetType()))
                    return false;

                AxNodalLoad x = (AxNodalLoad)obj;
                bool isEqual = true;
                // Each field passes when both sides are equal and non-null or both are null; the
                // id is not compared.
                isEqual &= points != null && x.points != null && points.Equals(x.points) || points == null && x.points == null;
                isEqual &= forces != null && x.forces != null && forces.Equals(x.forces) || forces == null && x.forces == null;
                isEqual &= moments != null && x.moments != null && moments.Equals(x.moments) || moments == null && x.moments == null;
                isEqual &= reference != null && x.reference != null && reference.Equals(x.reference) || reference == null && x.reference == null;
                return isEqual;
            }

            public override int GetHashCode()
            {
                // The hash is the id given to the base constructor.
                return id;
            }


            public override AxisLoad Clone()
            {
                // Each part is cloned through its own Clone and a null part stays null; the id is
                // passed through unchanged.
                var ex = new AxNodalLoad((AxisPoint)points?.Clone(), forces?.Clone(), moments?.Clone(), reference?.Clone(), id);
                return ex;
            }

            public override string ToString()
            {
                // A null reference or a reference with axisid -100 prints all six values, e.g.
                // forces (1,2,3) and moments (4,5,6) give "Magnitudes: 1, 2, 3, 4, 5, 6"; any
                // other reference prints only forces.x, moments.x and the reference axisid. points
                // must be non-null on both paths.
                if (reference == null || reference.axisid == -100)
                    return string.Format("{0}Magnitudes: {1}, {2}, {3}, {4}, {5}, {6}",
                        points.ToString(), forces.x, forces.y, forces.z, moments.x, moments.y, moments.z);
                else
                    return string.Format("{0}Force: {1}, Moment {2}\nReferenceID: {3}\n",
                        points.ToString(), forces.x, moments.x, reference.axisid);
            }

            public Rhino.Geometry.BoundingBox ClippingBox
            {
                get
                {
                    // The box starts empty and is grown by the points and the reference when each
                    // is present.
                    Rhino.Geometry.BoundingBox bb = new();
                    if (points != null) bb.Union(points.ClippingBox);
                    if (reference != null) bb.Union(reference.ClippingBox);
                    return bb;
                }
            }

            public void DrawViewportWires(Grasshopper.Kernel.GH_PreviewWireArgs args)
            {
                // Only the parts that are not null are drawn.
                if (points != null) points.DrawViewportWires(args);
                if (reference != null) reference.DrawViewportWires(args);
            }
        }


    }

}
