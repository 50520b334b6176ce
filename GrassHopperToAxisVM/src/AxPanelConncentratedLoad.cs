using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using System;
using System.Linq;
using System.Text;

namespace GrassHopperToAxisVM
{
    public partial class Structs
    {
        /// <summary>
        /// Class AxPanelConncentratedLoad 
        /// </summary>
        public partial class AxPanelConncentratedLoad : AxisLoad
        //=======================================================================================
        {
            /// <summary>
            /// LoadPanel
            /// </summary>
            public AxLoadPanel loadpanel;

            /// <summary>
            /// Forces
            /// </summary>
            public XYZ forces;

            /// <summary>
            /// Moments
            /// </summary>
            public XYZ moments;

            /// <summary>
            /// Load position
            /// </summary>
            public Point3d positions;

            /// <summary>
            /// Coord. system
            /// </summary>
            public ENUM_System system;

            /// <summary>
            /// Reference system ID
            /// </summary>
            public AxReference reference;

            /// <summary>
            /// Constructor of AxPanelConncentratedLoad
            /// </summary>
            /// <param name="loadpanel"> LoadPanel </param>
            /// <param name="forces"> Forces </param>
            /// <param name="moments"> Moments </param>
            /// <param name="positions"> Load position </param>
            /// <param name="dir"> Coord. system </param>
            /// <param name="reference"> Reference system ID </param>
            /// <param name="id"> Internal ID </param>
            public AxPanelConncentratedLoad(AxLoadPanel loadpanel, XYZ forces, XYZ moments, Point3d positions, ENUM_System dir, AxReference reference, int id = -1) : base(id)
            //=======================================================================================
            {
                this.loadpanel = loadpanel;
                this.forces = forces;
                this.moments = moments;
                this.positions = positions;
                this.system = dir;
                this.reference = reference;
            }

            /// <summary>
            /// AxPanelConncentratedLoad default type
            /// </summary>
            public static AxPanelConncentratedLoad Default { get; }

            static AxPanelConncentratedLoad()
            //=======================================================================================
            {
                // Point3d.Unset serves as the position of the default load.
                Default = new AxPanelConncentratedLoad(AxLoadPanel.Default, XYZ.Default, XYZ.Default,
                    Rhino.Geometry.Point3d.Unset, ENUM_System.Default, AxReference.Default, -1);
            }

            /// <summary>
            /// Overrides the Object.Equals
            /// </summary>
            /// <param name="obj"></param>
            /// <returns></returns>
            public override bool Equals(object obj)
            //=======================================================================================
            {
                if (obj is not AxPanelConncentratedLoad || !this.GetType().Equals(obj.GetType()))
                    return false;

                AxPanelConncentratedLoad x = (AxPanelConncentratedLoad)obj;
                bool isEqual = true;
                isEqual &= loadpanel != null && x.loadpanel != null && loadpanel.Equals(x.loadpanel) || loadpanel == null && x.loadpanel == null;
                isEqual &= forces != null && x.forces != null && forces.Equals(x.forces) || forces == null && x.forces == null;
                isEqual &= moments != null && x.moments != null && moments.Equals(x.moments) || moments == null && x.moments == null;
                // Point3d is a value type compared componentwise, so two Unset positions are
                // equal.
                isEqual &= positions.Equals(x.positions);
                isEqual &= system != null && x.system != null && system.Equals(x.system) || system == null && x.system == null;
                isEqual &= reference != null && x.reference != null && reference.Equals(x.reference) || reference == null && x.reference == null;

                return isEqual;
            }

            public override int GetHashCode()
            {
                // A constant hash keeps it consistent with Equals, at the cost of hashed lookups
                // scanning every item.
                int hashCode = 1;
                return hashCode;
            }


            public override AxisLoad Clone()
            {
                // positions is a struct and is copied by value. The other members are cloned or
                // passed on as null.
                return new AxPanelConncentratedLoad(loadpanel?.Clone(), forces?.Clone(), moments?.Clone(),
                    positions, system?.Clone(), reference?.Clone(), id);
            }

            public override string ToString()
            {
                StringBuilder b = new StringBuilder();
                b.Append("Load position: ").Append($"{positions}").Append("\n")
                 .Append("Forces: ").Append($"{forces}").Append("\n")
                 .Append("Moments: ").Append($"{moments}").Append('\n')
                 .Append("Coord. system: ").Append($"{system}")
                 .Append("\n");

                // reference is dereferenced only for S_REFERENCE, so it must be non-null whenever
                // system is S_REFERENCE. system must always be non-null here.
                if (system.t == AxisVM.ESystem.S_REFERENCE)
                    b.Append("Ref. ID: ").Append(reference.axisid);

                return b.ToString();
            }
        }

    }
}
