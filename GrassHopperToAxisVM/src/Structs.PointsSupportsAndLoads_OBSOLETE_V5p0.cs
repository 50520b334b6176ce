/*
 * Holds descriptive records for nodal and surface supports, releases, rigid bodies, point lists,
 * and panel, self-weight and thermal loads, each exposing its data as public fields. Most of them
 * pair that data with Equals, Clone and ToString. Equality first requires the exact same runtime
 * type, then compares fields in a short-circuiting && chain; many reference members count as equal
 * when both sides are null. Clones rebuild nested members through their own Clone methods, while
 * the support lists and the surface support id lists are shared rather than copied element by
 * element. The Default properties build one instance per type at type load and return it on every
 * get, so changing a Default's public fields changes it for every caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using System.Drawing; // Bitmap
using System.IO; // MemoryStream, Base64

using Rhino;
using Rhino.Geometry;

using Grasshopper;
using Grasshopper.Kernel;

// AxisVM
using AxisVM;

namespace GrassHopperToAxisVM
{
    public partial class Structs
    {
        public partial class AxisNodalSupport_OBSOLETE_V5p0
        {
            /// <summary>
            /// Two supports are equal when both have the exact same runtime type and equal point
            /// and stiffness. A subclass instance never equals a base instance because GetType
            /// results are compared, not assignability. axisid takes no part in the comparison.
            /// </summary>
            public override bool Equals(Object obj)
            {
                // In order to be equal, obj must not be NULL, AND of the same TYPE
                if (obj == null || !this.GetType().Equals(obj.GetType()))
                {
                    return false;
                }
                else
                {
                    AxisNodalSupport_OBSOLETE_V5p0 that = (AxisNodalSupport_OBSOLETE_V5p0)obj;

                    bool equals = true;
                    // Point equality delegates to AxisPoint_OBSOLETE_V5p0.Equals, which needs the
                    // same points in the same order and base.Equals to hold.
                    equals = equals && ((point == null && that.point == null) || point.Equals(that.point));
                    equals = equals && stiffness.Equals(that.stiffness);

                    return equals;
                }
            }

            public AxisNodalSupport_OBSOLETE_V5p0 Clone()
            {
                // The point clone is cast back because AxisPoint_OBSOLETE_V5p0.Clone returns
                // AxisMember, and that clone carries id -1. Stiffness is copied through its own
                // Clone, and point and stiffness must both be non-null.
                AxisNodalSupport_OBSOLETE_V5p0 clone = new AxisNodalSupport_OBSOLETE_V5p0((AxisPoint_OBSOLETE_V5p0) this.point.Clone(), this.stiffness.Clone());
                // axisid is copied by hand because the constructor does not take it.
                clone.axisid = this.axisid;

                return clone;
            }

            /// <summary>
            /// The point text comes first, and AxisPoint ends it with a newline, so "Resistances:"
            /// starts on its own line. Example: a stiffness x of 1500 prints as 1.5E+003 and 0
            /// prints as 0.0E+000, with a dot separator in every culture.
            /// </summary>
            public override string ToString()
            {
                // IMPORTANT:
                // Float formatting must be CultureInvariant.
                return string.Format("{0}Resistances: {1}, {2}, {3}, {4}, {5}, {6}\n", point.ToString(),
                    stiffness.x.ToString("E1", System.Globalization.CultureInfo.InvariantCulture), stiffness.y.ToString("E1", System.Globalization.CultureInfo.InvariantCulture), stiffness.z.ToString("E1", System.Globalization.CultureInfo.InvariantCulture), // physical
                    stiffness.xx.ToString("E1", System.Globalization.CultureInfo.InvariantCulture), stiffness.yy.ToString("E1", System.Globalization.CultureInfo.InvariantCulture), stiffness.zz.ToString("E1", System.Globalization.CultureInfo.InvariantCulture)); // spacial
            }
        }


        /// <summary>
        /// A concentrated force and moment on a load panel, together with the coordinate system its
        /// components are given in.
        /// </summary>
        public class AxPanelConncentratedLoad_OBSOLETE_V5p0
        {
            // COMPLETE STRUCTURE
            public AxLoadPanel_OBSOLETE_V5p0 loadpanel;
            public XYZ forces;
            public XYZ moments;
            public Point3d positions;

            public ENUM_System system;
            public int refID; // only when system == AxisVM.ESystem.S_REFERENCE


            // IDs represent EXPECTED ID in AxisVM:
            // - ID of 
            // -- load panel - boundary of axisid_domain
            // -- load groups

            public AxPanelConncentratedLoad_OBSOLETE_V5p0(AxLoadPanel_OBSOLETE_V5p0 loadpanel, XYZ forces, XYZ moments, Point3d positions, ENUM_System dir, int refID)
            {
                this.loadpanel = loadpanel;
                this.forces = forces;
                this.moments = moments;
                this.positions = positions;
                this.system = dir;
                this.refID = refID;
            }

            /// <summary>
            /// Point3d.Unset marks the position as not set, and refID is 0.
            /// </summary>
            public static AxPanelConncentratedLoad_OBSOLETE_V5p0 Default { get; } = new AxPanelConncentratedLoad_OBSOLETE_V5p0(AxLoadPanel_OBSOLETE_V5p0.Default, XYZ.Default, XYZ.Default, Point3d.Unset, ENUM_System.Default, 0);

            public override bool Equals(Object obj)
            {
                // In order to be equal, obj must not be NULL, AND of the same TYPE
                if (obj == null || !this.GetType().Equals(obj.GetType()))
                {
                    return false;
                }
                else
                {
                    AxPanelConncentratedLoad_OBSOLETE_V5p0 that = (AxPanelConncentratedLoad_OBSOLETE_V5p0)obj;

                    bool equals = true;
                    // Each reference member matches when both sides are null, or both are non-null
                    // and Equals holds. A null on only one side makes the pair unequal.
                    equals = equals && ((this.loadpanel != null && that.loadpanel != null && this.loadpanel.Equals(that.loadpanel)) || (this.loadpanel == null && that.loadpanel == null));
                    equals = equals && ((this.forces != null && that.forces != null && this.forces.Equals(that.forces)) || (this.forces == null && that.forces == null));
                    equals = equals && ((this.moments != null && that.moments != null && this.moments.Equals(that.moments)) || (this.moments == null && that.moments == null));
                    // positions is a Point3d value and is compared by coordinates. system and
                    // refID are compared in every case, so two loads in a non-reference system
                    // still differ when their refID values differ.
                    equals = equals && this.positions.Equals(that.positions);
                    equals = equals && this.system.Equals(that.system);
                    equals = equals && this.refID.Equals(that.refID);
                    
                    return equals;
                }
            }

            /// <summary>
            /// Every instance returns 1, which keeps equal objects on equal hashes. It also puts
            /// all instances in one bucket of a hash set or dictionary.
            /// </summary>
            public override int GetHashCode()
            {
                return 1;
            }

            public AxPanelConncentratedLoad_OBSOLETE_V5p0 Clone() 
            { 
                // loadpanel, forces, moments and system are cloned directly, so each must be
                // non-null. positions is a struct and is copied by assignment.
                return new AxPanelConncentratedLoad_OBSOLETE_V5p0( this.loadpanel.Clone(), this.forces.Clone(), this.moments.Clone(), this.positions, this.system.Clone(), this.refID);
            }

            public override string ToString()
            {
                StringBuilder sb = new StringBuilder();
                // Each field goes on its own line. The reference ID is added last, without a
                // trailing newline, and only when the system is S_REFERENCE.
                sb.Append("Load position: ").Append(this.positions).Append("\n");
                sb.Append("Forces: ").Append(this.forces).Append("\n");
                sb.Append("Moments: ").Append(this.moments).Append('\n');
                sb.Append("Coord. system: ").Append(this.system).Append("\n");
                if (this.system.t == AxisVM.ESystem.S_REFERENCE) sb.Append("Ref. ID: ").Append(this.refID);

                return sb.ToString();
            }
        }


        /// <summary>
        /// Wraps a list of points as one model member. An empty list is a valid state, as Default
        /// shows.
        /// </summary>
        public class AxisPoint_OBSOLETE_V5p0 : AxisMember
        {
            public List<Point3d> point;

            /// <summary>
            /// The list is stored as given, not copied, so later changes the caller makes to it
            /// show up in this member.
            /// </summary>
            public AxisPoint_OBSOLETE_V5p0(List<Point3d> point, int id = -1) :base(id)
            {
                this.point = point;
            }

            // Statically defined default
            public static AxisPoint_OBSOLETE_V5p0 Default { get; } = new AxisPoint_OBSOLETE_V5p0(new List<Point3d>(), -1);

            public override bool Equals(Object obj)
            {
                // In order to be equal, obj must not be NULL, AND of the same TYPE
                if (obj == null || !this.GetType().Equals(obj.GetType()))
                {
                    return false;
                }
                else
                {
                    AxisPoint_OBSOLETE_V5p0 that = (AxisPoint_OBSOLETE_V5p0)obj;

                    // SequenceEqual compares the Point3d values position by position, so [A, B]
                    // and [B, A] are unequal, as are lists of different lengths. The result also
                    // requires base.Equals(that).
                    return this.point.SequenceEqual(that.point) && base.Equals(that);
                }
            }

            /// <summary>
            /// Applies the same test as Equals, including the base.Equals part.
            /// </summary>
            public override bool GeometryEquals(Object obj)
            {
                // In order to be equal, obj must not be NULL, AND of the same TYPE
                if (obj == null || !this.GetType().Equals(obj.GetType()))
                {
                    return false;
                }
                else
                {
                    AxisPoint_OBSOLETE_V5p0 that = (AxisPoint_OBSOLETE_V5p0)obj;

                    return this.point.SequenceEqual(that.point) && base.Equals(that);
                }
            }

            /// <summary>
            /// The hash is the id alone.
            /// </summary>
            public override int GetHashCode()
            {
                return this.id;
            }

            public override AxisMember Clone()
            {
                // ToList makes a new list of the same Point3d values, so editing the clone's list
                // leaves the original untouched. -1 is passed in place of this id, and the eight
                // axisid_ and axisUID_ fields below are carried over unchanged.
                AxisMember clone = new AxisPoint_OBSOLETE_V5p0(this.point.ToList(), -1); // new id
                    clone.axisid_point = this.axisid_point;
                    clone.axisid_line = this.axisid_line;
                    clone.axisid_meshSurface = this.axisid_meshSurface;
                    clone.axisid_domain = this.axisid_domain;

                    clone.axisUID_point = this.axisUID_point;
                    clone.axisUID_line = this.axisUID_line;
                    clone.axisUID_meshSurface = this.axisUID_meshSurface;
                    clone.axisUID_domain = this.axisUID_domain;

                return clone;
            }

            //  Rhino 3D bounding box in world coordinates that contain the geometry that will be drawn into the viewport.
            public override BoundingBox ClippingBox => BoundingBox.Empty;

            //  Preview drawing method.
            //  This method will get called when baking is disabled and the previewmode is set to wireframe.
            public override void DrawViewportWires(Grasshopper.Kernel.GH_PreviewWireArgs args)
            {

            }

            public override string ToString()
            {
                StringBuilder sb = new StringBuilder();
                // Example: one point gives "Node:" and then one braced line. Three points give
                // "Nodes:" and then three braced lines. An empty list gives "Nodes:" alone,
                // because the count is 0, not 1.
                sb.Append(( this.point.Count == 1) ? "Node:\n" : "Nodes:\n");
                for (int i = 0; i < point.Count; i++)
                {
                    // The tripled braces in the format produce a literal brace on each side of the
                    // point text.
                    sb.Append(string.Format("{{{0}}}\n", point[i].ToString()));
                }

                return sb.ToString();
            }
        }

        /// <summary>
        /// Holds one release setting for each of x, y, z, xx, yy, zz and ew.
        /// </summary>
        public class AxReleases_OBSOLETE_V5p0
        {
            public AxRelease_OBSOLETE_V5p0 x, y, z, xx, yy, zz, ew;

            public AxReleases_OBSOLETE_V5p0(AxRelease_OBSOLETE_V5p0 x, AxRelease_OBSOLETE_V5p0 y, AxRelease_OBSOLETE_V5p0 z,
                AxRelease_OBSOLETE_V5p0 xx, AxRelease_OBSOLETE_V5p0 yy, AxRelease_OBSOLETE_V5p0 zz, AxRelease_OBSOLETE_V5p0 ew)
            {
                this.x = x;
                this.y = y;
                this.z = z;
                this.xx = xx;
                this.yy = yy;
                this.zz = zz;
                this.ew = ew;
            }

            /// <summary>
            /// All seven slots refer to the one shared AxRelease_OBSOLETE_V5p0.Default object.
            /// Changing one slot's fields inside Default therefore changes all seven.
            /// </summary>
            public static AxReleases_OBSOLETE_V5p0 Default { get; } = new AxReleases_OBSOLETE_V5p0(AxRelease_OBSOLETE_V5p0.Default, AxRelease_OBSOLETE_V5p0.Default, AxRelease_OBSOLETE_V5p0.Default, AxRelease_OBSOLETE_V5p0.Default, AxRelease_OBSOLETE_V5p0.Default, AxRelease_OBSOLETE_V5p0.Default, AxRelease_OBSOLETE_V5p0.Default);

            public override bool Equals(Object obj)
            {
                // In order to be equal, obj must not be NULL, AND of the same TYPE
                if (obj == null || !this.GetType().Equals(obj.GetType()))
                {
                    return false;
                }
                else
                {
                    AxReleases_OBSOLETE_V5p0 that = (AxReleases_OBSOLETE_V5p0)obj;

                    bool equals = true;
                    // Components are checked in a fixed order. Once one differs, && skips the
                    // rest.
                    equals = equals && ((this.x != null && that.x != null && this.x.Equals(that.x)) || (this.x == null && that.x == null));
                    equals = equals && ((this.y != null && that.y != null && this.y.Equals(that.y)) || (this.y == null && that.y == null));
                    equals = equals && ((this.z != null && that.z != null && this.z.Equals(that.z)) || (this.z == null && that.z == null));
                    equals = equals && ((this.xx != null && that.xx != null && this.xx.Equals(that.xx)) || (this.xx == null && that.xx == null));
                    equals = equals && ((this.yy != null && that.yy != null && this.yy.Equals(that.yy)) || (this.yy == null && that.yy == null));
                    equals = equals && ((this.zz != null && that.zz != null && this.zz.Equals(that.zz)) || (this.zz == null && that.zz == null));
                    equals = equals && ((this.ew != null && that.ew != null && this.ew.Equals(that.ew)) || (this.ew == null && that.ew == null));
                        
                    return equals;
                }
            }

            public override int GetHashCode()
            {
                return 1;
            }

            public AxReleases_OBSOLETE_V5p0 Clone() 
            { 
                // Every component is cloned directly, so each must be non-null. The result holds
                // seven separate AxRelease copies, even when the source shares one instance, as
                // Default does.
                return new AxReleases_OBSOLETE_V5p0(this.x.Clone(), this.y.Clone(), this.z.Clone(), this.xx.Clone(), this.yy.Clone(), this.zz.Clone(), this.ew.Clone());
            }

            public override string ToString()
            {
                // Prints x through zz in that order, each through AxRelease's ToString.
                return string.Format("x: {0}, y: {1}, z: {2}, xx: {3}, yy: {4}, zz: {5}", this.x, this.y, this.z, this.xx, this.yy, this.zz);
            }
        }
        /// <summary>
        /// Pairs a release type with func, an integer that the text output labels as an ID for
        /// semi-rigid releases.
        /// </summary>
        public class AxRelease_OBSOLETE_V5p0
        {
            public ENUM_ReleaseType release;
            public int func;
            
            public AxRelease_OBSOLETE_V5p0(ENUM_ReleaseType release, int func)
            {
                this.release = release;
                this.func = func;
            }

            /// <summary>
            /// Uses the release type wrapper's Default and a func of 0.
            /// </summary>
            public static AxRelease_OBSOLETE_V5p0 Default { get; } = new AxRelease_OBSOLETE_V5p0(ENUM_ReleaseType.Default, 0);

            public override bool Equals(Object obj)
            {
                // In order to be equal, obj must not be NULL, AND of the same TYPE
                if (obj == null || !this.GetType().Equals(obj.GetType()))
                {
                    return false;
                }
                else
                {
                    AxRelease_OBSOLETE_V5p0 that = (AxRelease_OBSOLETE_V5p0)obj;

                    bool equals = true;
                    // release is a reference-type wrapper, so it gets the null-aware check. func
                    // is a plain int compared by value.
                    equals = equals && ((this.release != null && that.release != null && this.release.Equals(that.release)) || (this.release == null && that.release == null));
                    equals = equals && this.func == that.func;

                    return equals;
                }
            }
            
            public override int GetHashCode()
            {
                return 1;
            }

            public AxRelease_OBSOLETE_V5p0 Clone() 
            { 
                // release must be non-null. func is copied as a value.
                return new AxRelease_OBSOLETE_V5p0(this.release.Clone(), this.func);
            }

            public override string ToString()
            {
                // Example: a semi-rigid release with func 4 prints the release text followed by ",
                // ID: 4". Every other release type prints the release text alone.
                if (this.release.t == AxisVM.EReleaseType.ERT_SEMIRIGID) return string.Format("{0}, ID: {1}", this.release, this.func);
                else return this.release.ToString();
            }
        }





        /// <summary>
        /// A rigid body defined by the lines held in one AxisLine member.
        /// </summary>
        public class AxRigidBody_OBSOLETE_V5p0
        {
            // COMPLETE STRUCTURE

            public AxisLine_OBSOLETE_V5p0 lines;

            /// <summary>
            /// axis_id starts at 0, is not set by the constructor and takes no part in Equals.
            /// </summary>
            public int axis_id = 0; // integer version of the ID

            public AxRigidBody_OBSOLETE_V5p0(AxisLine_OBSOLETE_V5p0 lines)
            {
                this.lines = lines;
            }

            public static AxRigidBody_OBSOLETE_V5p0 Default { get; } = new AxRigidBody_OBSOLETE_V5p0(AxisLine_OBSOLETE_V5p0.Default);

            public override bool Equals(Object obj)
            {
                // In order to be equal, obj must not be NULL, AND of the same TYPE
                if (obj == null || !this.GetType().Equals(obj.GetType()))
                {
                    return false;
                }
                else
                {
                    AxRigidBody_OBSOLETE_V5p0 that = (AxRigidBody_OBSOLETE_V5p0)obj;

                    bool equals = true;
                    equals = equals && ((this.lines != null && that.lines != null && this.lines.Equals(that.lines)) || (this.lines == null && that.lines == null));
                    
                    return equals;
                }
            }

            public override int GetHashCode()
            {
                return 1;
            }

            public AxRigidBody_OBSOLETE_V5p0 Clone() 
            { 
                // The cast narrows the Clone result back to AxisLine_OBSOLETE_V5p0. lines must be
                // non-null.
                return new AxRigidBody_OBSOLETE_V5p0((AxisLine_OBSOLETE_V5p0)this.lines.Clone());
            }

            public override string ToString()
            {
                StringBuilder sb = new StringBuilder();
                // Example: a single line gives "Line:" and then a row with its two end points in
                // braces and its length. lines and lines.line must be non-null.
                sb.Append((this.lines.line.Count == 1) ? "Line:\n" : "Lines:\n");
                for (int i = 0; i < this.lines.line.Count; i++)
                {
                    sb.Append(string.Format(" Nodes: {{{0}}}, {{{1}}}, Length: {2}\n", lines.line[i].From, lines.line[i].To, lines.line[i].Length));
                }

                return sb.ToString();
            }
        }


        /// <summary>
        /// Groups nodal, line and surface supports in three separate lists.
        /// </summary>
        public class AxisSupports_OBSOLETE_V5p0
        {
            // COMPLETE STRUCTURE
            public List<AxisNodalSupport_OBSOLETE_V5p0> nodalSupports = new List<AxisNodalSupport_OBSOLETE_V5p0>();
            public List<AxisLineSupport_OBSOLETE_V5p0> lineSupports = new List<AxisLineSupport_OBSOLETE_V5p0>();
            public List<AxisSurfaceSupport_OBSOLETE_V5p0> surfaceSupports = new List<AxisSurfaceSupport_OBSOLETE_V5p0>();

            public AxisSupports_OBSOLETE_V5p0(List<AxisNodalSupport_OBSOLETE_V5p0> nodalSupports,
            List<AxisLineSupport_OBSOLETE_V5p0> lineSupports,
            List<AxisSurfaceSupport_OBSOLETE_V5p0> surfaceSupports)
            {
                // The lists are stored as given, so the field initializers above are replaced, and
                // a null argument leaves that field null.
                this.nodalSupports = nodalSupports;
                this.lineSupports = lineSupports;
                this.surfaceSupports = surfaceSupports;
            }

            public static AxisSupports_OBSOLETE_V5p0 Default { get; } = new AxisSupports_OBSOLETE_V5p0( new List<AxisNodalSupport_OBSOLETE_V5p0>(), new List<AxisLineSupport_OBSOLETE_V5p0>(), new List<AxisSurfaceSupport_OBSOLETE_V5p0>());

            public override bool Equals(Object obj)
            {
                // In order to be equal, obj must not be NULL, AND of the same TYPE
                if (obj == null || !this.GetType().Equals(obj.GetType()))
                {
                    return false;
                }
                else
                {
                    AxisSupports_OBSOLETE_V5p0 that = (AxisSupports_OBSOLETE_V5p0)obj;

                    bool equals = true;
                    // Each list must match element by element and in order, using each support's
                    // Equals. A different order or count makes the groups unequal.
                    equals = equals && this.nodalSupports.SequenceEqual(that.nodalSupports);
                    equals = equals && this.lineSupports.SequenceEqual(that.lineSupports);
                    equals = equals && this.surfaceSupports.SequenceEqual(that.surfaceSupports);

                    return equals;
                }
            }

            public override int GetHashCode()
            {
                return 1;
            }

            public AxisSupports_OBSOLETE_V5p0 Clone()
            {
                // ToList gives new lists, but their elements are the same support instances as
                // here. Editing a support reached through the clone therefore changes the original
                // too.
                AxisSupports_OBSOLETE_V5p0 that = new AxisSupports_OBSOLETE_V5p0(
                    this.nodalSupports.ToList(), this.lineSupports.ToList(), this.surfaceSupports.ToList());

                return that;
            }

            public override string ToString()
            {
                StringBuilder sb = new StringBuilder("");

                // Empty categories are left out, and if all three lists are empty the result is an
                // empty string. Example: 2 nodal and 1 surface support give "Nodal supports: 2
                // pcs." and then "Surface supports: 1 pcs." with no trailing newline.
                if (nodalSupports.Count > 0) sb.Append(string.Format("Nodal supports: {0} pcs.\n", nodalSupports.Count));
                if (lineSupports.Count > 0) sb.Append(string.Format("Line supports: {0} pcs.\n", lineSupports.Count));
                if (surfaceSupports.Count > 0) sb.Append(string.Format("Surface supports: {0} pcs.", surfaceSupports.Count));

                return sb.ToString();
            }
        }
        /// <summary>
        /// A surface support given by mesh or domain geometry, with stiffness per axis, optional
        /// nonlinearity with resistance, and a shear stiffness.
        /// </summary>
        public class AxisSurfaceSupport_OBSOLETE_V5p0 // description valid only for DBASE initalization before the actual creation in AxisVM
        {
            // COMPLETE STRUCTURE
            public AxisMesh_OBSOLETE_V5p0 mesh = null;
            public AxisDomain_OBSOLETE_V5p0 domain = null;

            public XYZ stiffness = null;
            public bool isNonlinear = false;
            public XYZ nonlinearity = null;
            public XYZ resistance = null;

            /// <summary>
            /// shearStiffness also supplies the hash code, see GetHashCode.
            /// </summary>
            public double shearStiffness = 0;

            // IDs represent EXPECTED ID in AxisVM:
            // - ID of 
            // -- line supports
            public List<int> axisid_s = new List<int>();
            // - ID of 
            // -- internal line membered to surface support G
            public List<int> axisid_d = new List<int>();

            /// <summary>
            /// axisid_s and axisid_d keep their empty initial lists. Only the other fields come
            /// from the arguments.
            /// </summary>
            public AxisSurfaceSupport_OBSOLETE_V5p0(AxisMesh_OBSOLETE_V5p0 mesh, AxisDomain_OBSOLETE_V5p0 domain, XYZ stiffness, bool isNonlinear, XYZ nonlinearity, XYZ resistance, double shearStiffness)
            {
                this.mesh = mesh;
                this.domain = domain;
                this.stiffness = stiffness;
                this.isNonlinear = isNonlinear;
                this.nonlinearity = nonlinearity;
                this.resistance = resistance;

                this.shearStiffness = shearStiffness;
            }

            public static AxisSurfaceSupport_OBSOLETE_V5p0 Default { get; } = new AxisSurfaceSupport_OBSOLETE_V5p0(AxisMesh_OBSOLETE_V5p0.Default, AxisDomain_OBSOLETE_V5p0.Default, XYZ.Default, false, XYZ.Default, XYZ.Default, 0);

            public override bool Equals(Object obj)
            {
                // In order to be equal, obj must not be NULL, AND of the same TYPE
                if (obj == null || !this.GetType().Equals(obj.GetType()))
                {
                    return false;
                }
                else
                {
                    AxisSurfaceSupport_OBSOLETE_V5p0 that = (AxisSurfaceSupport_OBSOLETE_V5p0)obj;

                    bool equals = true;
                    // Each of these checks treats null on both sides as equal. A null on only one
                    // side gives false.
                    equals = equals && ((this.mesh == null && that.mesh == null) || (this.mesh != null && this.mesh.Equals(that.mesh)));
                    equals = equals && ((this.domain == null && that.domain == null) || (this.domain != null && this.domain.Equals(that.domain)));
                    equals = equals && ((this.stiffness == null && that.stiffness == null) || (this.stiffness != null && this.stiffness.Equals(that.stiffness)));
                    equals = equals && ((this.nonlinearity == null && that.nonlinearity == null) || (this.nonlinearity != null && this.nonlinearity.Equals(that.nonlinearity)));
                    equals = equals && ((this.resistance == null && that.resistance == null) || (this.resistance != null && this.resistance.Equals(that.resistance)));
                    // shearStiffness is compared with exact double equality, so 1.0 and 0.9999999
                    // count as different.
                    equals = equals && this.shearStiffness == that.shearStiffness;
                    equals = equals && this.isNonlinear == that.isNonlinear;

                    return equals;
                }
            }

            public override int GetHashCode()
            {
                // The cast truncates toward zero: 2.7 and 2.2 both give 2, and -1.5 gives -1.
                // Equal supports have equal shearStiffness and so equal hashes.
                return (int)this.shearStiffness;
            }

            public AxisSurfaceSupport_OBSOLETE_V5p0 Clone() 
            { 
                // ?. keeps null members null instead of throwing. The mesh and domain clones are
                // cast back to their concrete types.
                AxisSurfaceSupport_OBSOLETE_V5p0 clone = new AxisSurfaceSupport_OBSOLETE_V5p0( 
                    (AxisMesh_OBSOLETE_V5p0)this.mesh?.Clone(), (AxisDomain_OBSOLETE_V5p0)this.domain?.Clone(), this.stiffness?.Clone(), this.isNonlinear, 
                    this.nonlinearity?.Clone(), this.resistance?.Clone(), this.shearStiffness); 
                // The id lists are assigned, not copied. The clone and the original hold the same
                // List instances, so an Add through one is seen through the other.
                clone.axisid_s = this.axisid_s;
                clone.axisid_d = this.axisid_d;

                return clone;
            }

            public override string ToString()
            {
                StringBuilder sb = new StringBuilder();

                // stiffness must be non-null on both branches. When isNonlinear is true,
                // nonlinearity and resistance must be non-null as well, because their x, y and z
                // are read directly.
                if (this.isNonlinear)
                {
                    sb.Append(string.Format("Kx: {0}; NL: {1}; Fx={2}\nKy: {3}; NL: {4}; Fy={5}\nKz: {6}; NL: {7}; Fz={8}\nShearStiffness: {9}\n",
                            this.stiffness.x, this.nonlinearity.x, this.resistance.x,
                            this.stiffness.y, this.nonlinearity.y, this.resistance.y,
                            this.stiffness.z, this.nonlinearity.z, this.resistance.z, this.shearStiffness));
                }
                else
                {
                    // Example: a stiffness of (1000, 1000, 5000) with shear 0 prints Kx: 1000, Ky:
                    // 1000, Kz: 5000 and ShearStiffness: 0, each on its own line. Numbers use the
                    // current culture's format, since no culture is passed.
                    sb.Append(string.Format("Kx: {0}\nKy: {1}\nKz: {2}\nShearStiffness: {3}\n",
                            this.stiffness.x,
                            this.stiffness.y,
                            this.stiffness.z, this.shearStiffness));
                }

                // A null mesh or domain is skipped. The mesh section is printed only when
                // geometry is attached, and the domain section only when the domain has polylines.
                if (this.mesh != null && this.mesh.mesh != null) sb.Append("Mesh:\n Material: ").Append(this.mesh.material).Append(", Thickness: ").Append(this.mesh.thickness).Append(" m\n");

                if (this.domain != null && this.domain.polyline.Count > 0) sb.Append("Domain:\n Material: ").Append(this.domain.material).Append(", ").Append(this.domain.thickness).Append("\n");

                return sb.ToString();
            }
        }


        /// <summary>
        /// A self-weight load applied to lines, mesh and domains in one record.
        /// </summary>
        public class AxSelfWeight_OBSOLETE_V5p0 : AxisLoad
        {
            // COMPLETE STRUCTURE
            public AxisLine_OBSOLETE_V5p0 lines;
            public AxisMesh_OBSOLETE_V5p0 mesh;
            public AxisDomain_OBSOLETE_V5p0 dom2;

            /// <summary>
            /// id is passed to the AxisLoad base, and -1 is the default.
            /// </summary>
            public AxSelfWeight_OBSOLETE_V5p0(AxisLine_OBSOLETE_V5p0 lines, AxisMesh_OBSOLETE_V5p0 mesh, AxisDomain_OBSOLETE_V5p0 dom2, int id = -1):base(id)
            {
                this.lines = lines;
                this.mesh = mesh;
                this.dom2 = dom2;
            }

            public static AxSelfWeight_OBSOLETE_V5p0 Default { get; } = new AxSelfWeight_OBSOLETE_V5p0(AxisLine_OBSOLETE_V5p0.Default, AxisMesh_OBSOLETE_V5p0.Default, AxisDomain_OBSOLETE_V5p0.Default, -1);

            public override bool Equals(Object obj)
            {
                // In order to be equal, obj must not be NULL, AND of the same TYPE
                if (obj == null || !this.GetType().Equals(obj.GetType()))
                {
                    return false;
                }
                else
                {
                    AxSelfWeight_OBSOLETE_V5p0 that = (AxSelfWeight_OBSOLETE_V5p0)obj;

                    bool equals = true;
                    equals = equals && ((this.lines != null && that.lines != null && this.lines.Equals(that.lines)) || (this.lines == null && that.lines == null));
                    equals = equals && ((this.mesh != null && that.mesh != null && this.mesh.Equals(that.mesh)) || (this.mesh == null && that.mesh == null));
                    equals = equals && ((this.dom2 != null && that.dom2 != null && this.dom2.Equals(that.dom2)) || (this.dom2 == null && that.dom2 == null));
                    
                    return equals;
                }
            }

            public override int GetHashCode()
            {
                // The hash is the id kept by the base.
                return this.id;
            }

            public override AxisLoad Clone() 
            { 
                // All three members are cloned directly, so each must be non-null. The new load
                // gets -1 as its id.
                return new AxSelfWeight_OBSOLETE_V5p0( (AxisLine_OBSOLETE_V5p0) this.lines.Clone(), (AxisMesh_OBSOLETE_V5p0) this.mesh.Clone(), (AxisDomain_OBSOLETE_V5p0) this.dom2.Clone(), -1); // new id
            }

            public override string ToString()
            {
                // Construct return string
                StringBuilder sb = new StringBuilder();

                sb.Append("AXISVM Self-weight\n");
                // lines, mesh and dom2 must all be non-null here, though mesh.mesh may be null. A
                // mesh object with no faces or edges still brings in the header but adds no count
                // line. Example: 3 lines and a mesh with 8 topology edges and 4 faces give the
                // header, "3 line(s)", "8 mesh edge(s)" and "4 mesh surface(s)/ mesh domain(s)".
                if (lines.line.Count != 0 || mesh.mesh != null || dom2.polyline.Count != 0) sb.Append("Applied on: \n");
                if (lines.line.Count != 0 ) sb.Append(lines.line.Count).Append(" line(s)\n");
                if (mesh.mesh != null && mesh.mesh.TopologyEdges.Count > 0) sb.Append(mesh.mesh.TopologyEdges.Count).Append(" mesh edge(s)\n");
                if (mesh.mesh != null && mesh.mesh.Faces.Count > 0) sb.Append(mesh.mesh.Faces.Count).Append(" mesh surface(s)/ mesh domain(s)\n");
                if (dom2.polyline.Count != 0) sb.Append(dom2.polyline.Count).Append(" domain(s)\n");
                return sb.ToString();
            }
        }

        // LOAD
        public partial class AxThermalLoad_OBSOLETE_V5p0 : AxisLoad
        {
            // COMPLETE STRUCTURE
            public AxisLine_OBSOLETE_V5p0 line;
            public AxisMesh_OBSOLETE_V5p0 mesh;
            public AxisDomain_OBSOLETE_V5p0 doma;

            /// <summary>
            /// Four temperatures define the thermal load, and Equals compares all of them.
            /// </summary>
            public double Tref;
            public double T0;
            public double Ttop;
            public double Tbot;

            public ENUM_Axis dir;

            /// <summary>
            /// id is passed to the AxisLoad base, and -1 is the default.
            /// </summary>
            public AxThermalLoad_OBSOLETE_V5p0(AxisLine_OBSOLETE_V5p0 line, AxisMesh_OBSOLETE_V5p0 mesh, AxisDomain_OBSOLETE_V5p0 doma, double Tref, double T0, double Ttop, double Tbot, ENUM_Axis dir, int id = -1):base(id)
            {
                this.line = line;
                this.mesh = mesh;
                this.doma = doma;

                this.Tref = Tref;
                this.T0 = T0;
                this.Ttop = Ttop;
                this.Tbot = Tbot;

                this.dir = dir;
            }

            public static AxThermalLoad_OBSOLETE_V5p0 Default { get; } = new AxThermalLoad_OBSOLETE_V5p0(AxisLine_OBSOLETE_V5p0.Default, AxisMesh_OBSOLETE_V5p0.Default, AxisDomain_OBSOLETE_V5p0.Default, 0.0, 0.0, 0.0, 0.0, ENUM_Axis.Default, -1);

            public override bool Equals(Object obj)
            {
                // In order to be equal, obj must not be NULL, AND of the same TYPE
                if (obj == null || !this.GetType().Equals(obj.GetType()))
                {
                    return false;
                }
                else
                {
                    AxThermalLoad_OBSOLETE_V5p0 that = (AxThermalLoad_OBSOLETE_V5p0)obj;

                    bool equals = true;
                    equals = equals && ((this.line != null && that.line != null && this.line.Equals(that.line)) || (this.line == null && that.line == null));
                    equals = equals && ((this.doma != null && that.doma != null && this.doma.Equals(that.doma)) || (this.doma == null && that.doma == null));
                    equals = equals && ((this.mesh != null && that.mesh != null && this.mesh.Equals(that.mesh)) || (this.mesh == null && that.mesh == null));
                    equals = equals && (this.dir == null && that.dir == null || this.dir.Equals(that.dir));
                    // All four temperatures must match with exact double equality. Grouping Tref,
                    // Ttop and Tbot in brackets does not change the && result, so any single
                    // mismatch gives false.
                    equals = equals && (this.Tbot == that.Tbot && this.Tref == that.Tref && this.Ttop == that.Ttop) && this.T0 == that.T0;

                    return equals;
                }
            }

            public override int GetHashCode()
            {
                return this.id;
            }

            public override AxisLoad Clone() 
            { 
                // Each reference member is cloned through ?., so a null line, mesh, domain or dir
                // stays null in the copy. The temperatures are copied as values, and the copy gets
                // -1 as its id.
                return new AxThermalLoad_OBSOLETE_V5p0( (AxisLine_OBSOLETE_V5p0) this.line?.Clone(), (AxisMesh_OBSOLETE_V5p0) this.mesh?.Clone(), (AxisDomain_OBSOLETE_V5p0) this.doma?.Clone(), this.Tref, this.T0, this.Ttop, this.Tbot, this.dir?.Clone(), -1); // new id;
            }
        }
    }
}
