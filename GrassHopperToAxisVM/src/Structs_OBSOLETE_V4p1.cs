/*
 * Holds a model of structural members, supports, materials, cross-sections and loads, built from
 * Rhino geometry, with field-by-field equality and copying for every type. Point, line, mesh and
 * domain members derive from AxisMember_OBSOLETE_V4p1, which hands out ids from a static counter
 * and keeps integer id lists that callers fill from Arrays with the add and clear methods. Loads
 * derive from AxisLoad_OBSOLETE_V4p1, which has a counter of its own, and hold references to
 * members. AxLoadCase_OBSOLETE_V4p1 groups six lists of loads, and its Clone and Equals walk those
 * lists by calling each load's Clone and Equals. The only state shared across instances is the two
 * static counters.
 */
using AxisVM;
using Grasshopper.Kernel;
using Rhino.Geometry;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Serves only as a container for the nested types below; an instance of it holds no state.
    /// </summary>
    public class Structs_OBSOLETE_V4p1
    {

        public Structs_OBSOLETE_V4p1()
        {

        }

        /// <summary>
        /// A load applied at the points of one point member, given as six components; Default,
        /// Equals, GetHashCode and Clone follow the same pattern as the other load types.
        /// </summary>
        public class AxNodalLoad_OBSOLETE_V4p1 : AxisLoad_OBSOLETE_V4p1
        {

            /// <summary>
            /// Points at the member object rather than a copy, so changes made to that member later
            /// are visible through this load.
            /// </summary>
            public AxisPoint_OBSOLETE_V4p1 points;
            /// <summary>
            /// These six components are compared one by one in Equals and passed on unchanged by
            /// Clone.
            /// </summary>
            public double Rx = 0, Ry = 0, Rz = 0, Rxx = 0, Ryy = 0, Rzz = 0;
            /// <summary>
            /// Leaving id at -1 makes the base constructor draw the next value from the load
            /// counter; any other value, including 0, is kept as given.
            /// </summary>
            public AxNodalLoad_OBSOLETE_V4p1(AxisPoint_OBSOLETE_V4p1 points, double Rx, double Ry, double Rz, double Rxx, double Ryy, double Rzz, int id = -1) : base(id)
            {

                this.points = points;
                this.Rx = Rx;
                this.Ry = Ry;
                this.Rz = Rz;
                this.Rxx = Rxx;
                this.Ryy = Ryy;
                this.Rzz = Rzz;


            }
            /// <summary>
            /// Built once, with -1 as the id, so it too takes a number from the load counter when
            /// the class is initialized.
            /// </summary>
            public static AxNodalLoad_OBSOLETE_V4p1 Default { get; } = new AxNodalLoad_OBSOLETE_V4p1(AxisPoint_OBSOLETE_V4p1.Default, 0, 0, 0, 0, 0, 0, -1);
            /// <summary>
            /// Two nodal loads are equal when their point members are equal and all six components
            /// match; id is not part of the comparison.
            /// </summary>
            public override bool Equals(object obj)
            {
                // Compares exact runtime types, so an instance of a derived type is never equal to
                // an instance of this type.
                if (obj == null || !this.GetType().Equals(obj.GetType()))
                {
                    return false;
                }
                else
                {
                    AxNodalLoad_OBSOLETE_V4p1 p = (AxNodalLoad_OBSOLETE_V4p1)obj;
                   bool a= true;
                    // Two null point members count as equal; one null and one non-null makes the
                    // result false without calling Equals.
                    a=a &&
                    ((points != null && p.points != null) && points.Equals(p.points)
                    || (points == null && p.points == null));
                    
                    // The & binds tighter than &&, so this evaluates (a & Rx test) first and then
                    // short-circuits through the remaining components.
                    return
                        a&
                        (Rx == p.Rx)
                            && (Rxx == p.Rxx)
                            && (Ry == p.Ry)
                            && (Ryy == p.Ryy)
                            && (Rz == p.Rz)
                            && (Rzz == p.Rzz);

                }


            }
            /// <summary>
            /// Returns the id issued at construction or passed in.
            /// </summary>
            public override int GetHashCode()
            {
                return id;
            }

            /// <summary>
            /// points must be non-null, because Clone is called on it; the copy keeps this load's
            /// id, so no counter value is used.
            /// </summary>
            public override AxisLoad_OBSOLETE_V4p1 Clone()
            {
                return new AxNodalLoad_OBSOLETE_V4p1((AxisPoint_OBSOLETE_V4p1)points.Clone(), Rx, Ry, Rz, Rxx, Ryy, Rzz, id);
            }
        }

        /// <summary>
        /// A load tied to a line member, three mesh members and a domain member, compared reference
        /// by reference in Equals and copied member by member in Clone.
        /// </summary>
        public class AxSelfWei_OBSOLETE_V4p1ght : AxisLoad_OBSOLETE_V4p1
        {
            public AxisLine_OBSOLETE_V4p1 lines;
            public AxisMesh_OBSOLETE_V4p1 edges;
            public AxisMesh_OBSOLETE_V4p1 surfs;
            public AxisMesh_OBSOLETE_V4p1 doms;
            public AxisDomain_OBSOLETE_V4p1 dom2;
            public AxSelfWei_OBSOLETE_V4p1ght(AxisLine_OBSOLETE_V4p1 lines, AxisMesh_OBSOLETE_V4p1 edges, AxisMesh_OBSOLETE_V4p1 surfs, AxisMesh_OBSOLETE_V4p1 doms, AxisDomain_OBSOLETE_V4p1 dom2, int id = -1) : base(id)
            {
                this.lines = lines;
                this.edges = edges;
                this.surfs = surfs;
                this.doms = doms;
                this.dom2 = dom2;
            }
            /// <summary>
            /// Passes no id, so the default id of -1 makes this instance take the next load counter
            /// value.
            /// </summary>
            public static AxSelfWei_OBSOLETE_V4p1ght Default { get; } = new AxSelfWei_OBSOLETE_V4p1ght(AxisLine_OBSOLETE_V4p1.Default, AxisMesh_OBSOLETE_V4p1.Default, AxisMesh_OBSOLETE_V4p1.Default, AxisMesh_OBSOLETE_V4p1.Default, AxisDomain_OBSOLETE_V4p1.Default);

            /// <summary>
            /// Equal only when all five member references are pairwise equal, or null on both
            /// sides; there are no numeric fields to compare.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj == null || !this.GetType().Equals(obj.GetType()))
                {
                    return false;
                }
                else
                {
                    AxSelfWei_OBSOLETE_V4p1ght p = (AxSelfWei_OBSOLETE_V4p1ght)obj;
                    bool a = true;

                    // Each step keeps a false once found, so later members are still evaluated but
                    // cannot make the result true again.
                    a = a && ((lines != null && p.lines != null) && lines.Equals(p.lines)
                              || (lines == null && p.lines == null));
                    a = a && ((surfs != null && p.surfs != null) && surfs.Equals(p.surfs)
                              || (surfs == null && p.surfs == null));
                    a = a && ((doms != null && p.doms != null) && doms.Equals(p.doms)
                              || (doms == null && p.doms == null));
                    a = a && ((edges != null && p.edges != null) && edges.Equals(p.edges)
                             || (edges == null && p.edges == null));
                    a = a && ((dom2 != null && p.dom2 != null) && dom2.Equals(p.dom2)
                             || (dom2 == null && p.dom2 == null));

                    return
                        a;

                }


            }
            public override int GetHashCode()
            {
                return id;
            }
            /// <summary>
            /// All five members must be non-null, because Clone is called on each of them without a
            /// check.
            /// </summary>
            public override AxisLoad_OBSOLETE_V4p1 Clone()
            {
                return new AxSelfWei_OBSOLETE_V4p1ght((AxisLine_OBSOLETE_V4p1)lines.Clone(), (AxisMesh_OBSOLETE_V4p1)edges.Clone(), (AxisMesh_OBSOLETE_V4p1)surfs.Clone(), (AxisMesh_OBSOLETE_V4p1)doms.Clone(), (AxisDomain_OBSOLETE_V4p1)dom2.Clone());
            }
        }


        /// <summary>
        /// A load along a line member or a mesh edge member, with a coordinate system choice, a
        /// direction and four numbers; the numbers are copied and compared as they are.
        /// </summary>
        public class AxDistributedLineLoad_OBSOLETE_V4p1 : AxisLoad_OBSOLETE_V4p1
        {

            public AxisLine_OBSOLETE_V4p1 lines;
            public AxisMesh_OBSOLETE_V4p1 edges;
            public AxDistributedLineLoad_OBSOLETE_V4p1.type typ;
            public AxDistributedLineLoad_OBSOLETE_V4p1.direction dir;
            public double start, end, int1, int2;
            /// <summary>
            /// These enums are nested in this class, so they are distinct types from the enums with
            /// the same names in the other load classes, and converting between them needs a cast.
            /// </summary>
            public enum type { local, global }
            public enum direction
            {
                /// <summary>
                /// The explicit values make each direction's integer value fixed, so casting X, Y
                /// or Z to int gives 0, 1 or 2.
                /// </summary>
                X = 0, Y = 1, Z = 2
            }
            /// <summary>
            /// Stores both member references without copying them; the id follows the same -1 rule
            /// as the other loads.
            /// </summary>
            public AxDistributedLineLoad_OBSOLETE_V4p1(AxisLine_OBSOLETE_V4p1 lines, AxisMesh_OBSOLETE_V4p1 edges, AxDistributedLineLoad_OBSOLETE_V4p1.type typ, AxDistributedLineLoad_OBSOLETE_V4p1.direction dir, double start, double end, double int1, double int2, int id = -1) : base(id)
            {
                this.lines = lines;
                this.edges = edges;
                this.typ = typ;
                this.dir = dir;
                this.start = start;
                this.end = end;
                this.int1 = int1;
                this.int2 = int2;
            }
            /// <summary>
            /// Uses global and X as the enum defaults and zero for every number.
            /// </summary>
            public static AxDistributedLineLoad_OBSOLETE_V4p1 Default { get; } = new AxDistributedLineLoad_OBSOLETE_V4p1(AxisLine_OBSOLETE_V4p1.Default, AxisMesh_OBSOLETE_V4p1.Default, AxDistributedLineLoad_OBSOLETE_V4p1.type.global, AxDistributedLineLoad_OBSOLETE_V4p1.direction.X, 0, 0, 0, 0, -1);

            /// <summary>
            /// Id is left out of the comparison, so two loads with different ids but identical
            /// content are equal.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj == null || !this.GetType().Equals(obj.GetType()))
                {
                    return false;
                }
                else
                {
                    AxDistributedLineLoad_OBSOLETE_V4p1 p = (AxDistributedLineLoad_OBSOLETE_V4p1)obj;
                   bool a= true;
                    // Null on both sides counts as a match for edges and for lines alike.
                    a=a && ((edges != null && p.edges != null) && edges.Equals(p.edges)
                          || (edges == null && p.edges == null));
                    a=a && ((lines != null && p.lines != null) && lines.Equals(p.lines)
                          || (lines == null && p.lines == null));
                    
                    // The enums, then int1, int2, start and end are compared with ==; a NaN in any
                    // of the doubles makes the loads unequal even to themselves.
                    return
                        a&
                        (dir == p.dir)
                            && (int1 == p.int1)
                            && (int2 == p.int2)
                            && (typ == p.typ)
                          && (end == p.end)
                          && (start == p.start);

                }


            }
            public override int GetHashCode()
            {
                return id;
            }
            /// <summary>
            /// lines and edges must both be non-null; the copy keeps the id and the enum and double
            /// values.
            /// </summary>
            public override AxisLoad_OBSOLETE_V4p1 Clone()
            {
                return new AxDistributedLineLoad_OBSOLETE_V4p1((AxisLine_OBSOLETE_V4p1)lines.Clone(), (AxisMesh_OBSOLETE_V4p1)edges.Clone(), typ, dir, start, end, int1, int2, id);
            }
        }

        /// <summary>
        /// A surface load with one intensity on a mesh member, in a chosen coordinate system and
        /// direction.
        /// </summary>
        public class AxDistributedSurfaceLoad_OBSOLETE_V4p1 : AxisLoad_OBSOLETE_V4p1
        {
            public AxisMesh_OBSOLETE_V4p1 mesh;
            public type typ;
            public direction dir;
            public double intensity = 0;
            public enum type
            {
                local, global
            }
            public enum direction
            {
                X = 0, Y = 1, Z = 2
            }
            /// <summary>
            /// Stores the mesh reference as given; the id defaults to -1, which takes the next load
            /// counter value.
            /// </summary>
            public AxDistributedSurfaceLoad_OBSOLETE_V4p1(AxisMesh_OBSOLETE_V4p1 mesh, type typ, direction dir, double intensity, int id = -1) : base(id)
            {
                this.mesh = mesh;
                this.typ = typ;
                this.dir = dir;
                this.intensity = intensity;
            }

            public static AxDistributedSurfaceLoad_OBSOLETE_V4p1 Default { get; } = new AxDistributedSurfaceLoad_OBSOLETE_V4p1(AxisMesh_OBSOLETE_V4p1.Default, AxDistributedSurfaceLoad_OBSOLETE_V4p1.type.global, AxDistributedSurfaceLoad_OBSOLETE_V4p1.direction.X, 0, -1);

            /// <summary>
            /// Equal when the meshes match, or are both null, and the direction, intensity and type
            /// all match.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj == null || !this.GetType().Equals(obj.GetType()))
                {
                    return false;
                }
                else
                {
                    AxDistributedSurfaceLoad_OBSOLETE_V4p1 p = (AxDistributedSurfaceLoad_OBSOLETE_V4p1)obj;
                   bool a= true;
                    a=a &&
                    ((mesh != null && p.mesh != null) && mesh.Equals(p.mesh)
                    || (mesh == null && p.mesh == null));
                    
                    return
                        a&
                        (dir == p.dir)
                          && (intensity == p.intensity)
                          && (typ == p.typ);

                }
            }
            /// <summary>
            /// Equals requires equal intensity, so equal instances always produce equal hashes
            /// here; instances with the same intensity share a hash whatever their mesh.
            /// </summary>
            public override int GetHashCode()
            {
                return intensity.GetHashCode();
            }
            /// <summary>
            /// mesh must be non-null; the copy keeps the id.
            /// </summary>
            public override AxisLoad_OBSOLETE_V4p1 Clone()
            {
                return new AxDistributedSurfaceLoad_OBSOLETE_V4p1((AxisMesh_OBSOLETE_V4p1)mesh.Clone(), typ, dir, intensity, id);
            }
        }

        /// <summary>
        /// A distributed load on a domain member that also carries a mesh member, with one
        /// intensity, a coordinate system and a direction.
        /// </summary>
        public class AxDistributedDomainLoad_OBSOLETE_V4p1 : AxisLoad_OBSOLETE_V4p1
        {
            public AxisMesh_OBSOLETE_V4p1 mesh;
            public AxisDomain_OBSOLETE_V4p1 doma;
            public AxDistributedDomainLoad_OBSOLETE_V4p1.type typ;
            public AxDistributedDomainLoad_OBSOLETE_V4p1.direction dir;
            public double intensity = 0;
            public enum type
            {
                local, global
            }
            public enum direction
            {
                X = 0, Y = 1, Z = 2
            }
            public AxDistributedDomainLoad_OBSOLETE_V4p1(AxisMesh_OBSOLETE_V4p1 mesh, AxisDomain_OBSOLETE_V4p1 doma, AxDistributedDomainLoad_OBSOLETE_V4p1.type typ, AxDistributedDomainLoad_OBSOLETE_V4p1.direction dir, double intensity, int id = -1) : base(id)
            {
                this.mesh = mesh;
                this.doma = doma;
                this.typ = typ;
                this.dir = dir;
                this.intensity = intensity;
            }
            public static AxDistributedDomainLoad_OBSOLETE_V4p1 Default { get; } = new AxDistributedDomainLoad_OBSOLETE_V4p1(AxisMesh_OBSOLETE_V4p1.Default, AxisDomain_OBSOLETE_V4p1.Default, AxDistributedDomainLoad_OBSOLETE_V4p1.type.global, AxDistributedDomainLoad_OBSOLETE_V4p1.direction.X, 0, -1);

            public override bool Equals(object obj)
            {
                if (obj == null || !this.GetType().Equals(obj.GetType()))
                {
                    return false;
                }
                else
                {
                    AxDistributedDomainLoad_OBSOLETE_V4p1 p = (AxDistributedDomainLoad_OBSOLETE_V4p1)obj;
                    bool a= true;
                    // Checks the domain first and then the mesh; each pair must be equal or null
                    // on both sides.
                    a=a &&
                    ((doma != null && p.doma != null) && doma.Equals(p.doma)
                    || (doma == null && p.doma == null)) &&
                    ((mesh != null && p.mesh != null) && mesh.Equals(p.mesh)
                    || (mesh == null && p.mesh == null));
                    
                    return
                        a&
                        (dir == p.dir)
                          && (intensity == p.intensity)
                          && (typ == p.typ);

                }


            }
            /// <summary>
            /// Hashes only the intensity, which Equals also compares, so equal loads share a hash.
            /// </summary>
            public override int GetHashCode()
            {
                return intensity.GetHashCode();
            }
            /// <summary>
            /// Both mesh and doma must be non-null, since Clone is called on each.
            /// </summary>
            public override AxisLoad_OBSOLETE_V4p1 Clone()
            {
                return new AxDistributedDomainLoad_OBSOLETE_V4p1((AxisMesh_OBSOLETE_V4p1)mesh.Clone(), (AxisDomain_OBSOLETE_V4p1)doma.Clone(), typ, dir, intensity, id);
            }
        }

        /// <summary>
        /// A load on part of a domain, with the region given by a Rhino polyline in addition to the
        /// mesh and domain members.
        /// </summary>
        public class AxDomainAreaLoad_OBSOLETE_V4p1 : AxisLoad_OBSOLETE_V4p1
        {
            public AxisMesh_OBSOLETE_V4p1 mesh;
            public AxisDomain_OBSOLETE_V4p1 doma;
            public AxDomainAreaLoad_OBSOLETE_V4p1.type typ;
            public AxDomainAreaLoad_OBSOLETE_V4p1.direction dir;
            public double intensity = 0;
            /// <summary>
            /// Compared through convert_OBSOLETE_v4p1.PolyLineEquals in Equals and copied with
            /// Duplicate in Clone.
            /// </summary>
            public Polyline polygon;
            public enum type
            {
                local, global
            }
            public enum direction
            {
                X = 0, Y = 1, Z = 2
            }
            public AxDomainAreaLoad_OBSOLETE_V4p1(AxisMesh_OBSOLETE_V4p1 mesh, AxisDomain_OBSOLETE_V4p1 doma, AxDomainAreaLoad_OBSOLETE_V4p1.type typ, AxDomainAreaLoad_OBSOLETE_V4p1.direction dir, double intensity, Polyline polygon, int id = -1) : base(id)
            {
                this.mesh = mesh;
                this.doma = doma;
                this.typ = typ;
                this.dir = dir;
                this.intensity = intensity;
                this.polygon = polygon;
            }
            /// <summary>
            /// The polyline here is new and empty, not null, so Clone can call Duplicate on it.
            /// </summary>
            public static AxDomainAreaLoad_OBSOLETE_V4p1 Default { get; } = new AxDomainAreaLoad_OBSOLETE_V4p1(AxisMesh_OBSOLETE_V4p1.Default, AxisDomain_OBSOLETE_V4p1.Default, AxDomainAreaLoad_OBSOLETE_V4p1.type.global, AxDomainAreaLoad_OBSOLETE_V4p1.direction.X, 0, new Polyline(), -1);

            public override bool Equals(object obj)
            {
                if (obj == null || !this.GetType().Equals(obj.GetType()))
                {
                    return false;
                }
                else
                {
                    AxDomainAreaLoad_OBSOLETE_V4p1 p = (AxDomainAreaLoad_OBSOLETE_V4p1)obj;
                    bool a= true;
                    // All three references must match pairwise or be null on both sides before the
                    // enums and intensity are compared.
                    a=a &&
                    ((doma != null && p.doma != null) && doma.Equals(p.doma)
                    || (doma == null && p.doma == null)) && 
                    ((mesh != null && p.mesh != null) && mesh.Equals(p.mesh)
                    || (mesh == null && p.mesh == null)) &&
                    ((polygon != null && p.polygon != null) && convert_OBSOLETE_v4p1.PolyLineEquals(polygon, p.polygon)
                    || (polygon == null && p.polygon == null));
                    
                    return
                        a&
                        (dir == p.dir)
                          && (intensity == p.intensity)
                          && (typ == p.typ);

                }


            }
            public override int GetHashCode()
            {
                return intensity.GetHashCode();
            }
            /// <summary>
            /// mesh, doma and polygon must be non-null; Duplicate gives the copy its own polyline,
            /// so editing one polygon does not change the other.
            /// </summary>
            public override AxisLoad_OBSOLETE_V4p1 Clone()
            {
                return new AxDomainAreaLoad_OBSOLETE_V4p1((AxisMesh_OBSOLETE_V4p1)mesh.Clone(), (AxisDomain_OBSOLETE_V4p1)doma.Clone(), typ, dir, intensity, polygon.Duplicate(), id);
            }
        }


        /// <summary>
        /// Groups the loads of one case into six lists, one per load type, under a name and an id.
        /// </summary>
        public class AxLoadCase_OBSOLETE_V4p1
        {
            /// <summary>
            /// These initial values are replaced by the constructor, which every path here goes
            /// through.
            /// </summary>
            public int id = -100;
            /// <summary>
            /// Compared in Equals and used alone for the hash; Default sets it to null.
            /// </summary>
            public string nameID = "st1";
            public List<AxNodalLoad_OBSOLETE_V4p1> NL = new List<AxNodalLoad_OBSOLETE_V4p1>();
            public List<AxDistributedLineLoad_OBSOLETE_V4p1> DLL = new List<AxDistributedLineLoad_OBSOLETE_V4p1>();
            public List<AxSelfWei_OBSOLETE_V4p1ght> SW = new List<AxSelfWei_OBSOLETE_V4p1ght>();
            public List<AxDistributedSurfaceLoad_OBSOLETE_V4p1> DSL = new List<AxDistributedSurfaceLoad_OBSOLETE_V4p1>();
            public List<AxDistributedDomainLoad_OBSOLETE_V4p1> DDL = new List<AxDistributedDomainLoad_OBSOLETE_V4p1>();
            public List<AxDomainAreaLoad_OBSOLETE_V4p1> DAL = new List<AxDomainAreaLoad_OBSOLETE_V4p1>();
            /// <summary>
            /// Keeps the six lists it is given, so the caller and this case share them; use Clone
            /// for an independent copy.
            /// </summary>
            public AxLoadCase_OBSOLETE_V4p1(List<AxNodalLoad_OBSOLETE_V4p1> NL, List<AxDistributedLineLoad_OBSOLETE_V4p1> DLL, List<AxSelfWei_OBSOLETE_V4p1ght> SW, List<AxDistributedSurfaceLoad_OBSOLETE_V4p1> DSL, List<AxDistributedDomainLoad_OBSOLETE_V4p1> DDL, List<AxDomainAreaLoad_OBSOLETE_V4p1> DAL, string name, int id = -1)
            {
                this.id = id;

                nameID = name;
                this.NL = NL;
                this.DLL = DLL;
                this.SW = SW;
                this.DSL = DSL;
                this.DDL = DDL;
                this.DAL = DAL;

            }
            /// <summary>
            /// Holds six empty lists and a null name; its id stays -1 because load cases do not use
            /// a counter.
            /// </summary>
            public static AxLoadCase_OBSOLETE_V4p1 Default { get; } = new AxLoadCase_OBSOLETE_V4p1(new List<AxNodalLoad_OBSOLETE_V4p1>(), new List<AxDistributedLineLoad_OBSOLETE_V4p1>(), new List<AxSelfWei_OBSOLETE_V4p1ght>(), new List<AxDistributedSurfaceLoad_OBSOLETE_V4p1>(), new List<AxDistributedDomainLoad_OBSOLETE_V4p1>(), new List<AxDomainAreaLoad_OBSOLETE_V4p1>(), null);


            /// <summary>
            /// The id is not compared; two cases match when their names match and each pair of
            /// lists matches.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj == null || !this.GetType().Equals(obj.GetType()))
                {
                    return false;
                }
                else
                {
                    AxLoadCase_OBSOLETE_V4p1 p = (AxLoadCase_OBSOLETE_V4p1)obj;
                    
                    bool a = true;
                    // nameID may be null on either side; both null counts as equal.
                    a = a && string.Equals(nameID, p.nameID);
                    // SequenceEqual is order-sensitive and calls each load's Equals, so the same
                    // loads in a different order make the cases unequal.
                    a=a && ((DAL != null && p.DAL != null) && System.Linq.Enumerable.SequenceEqual(DAL, p.DAL)
                    || (DAL == null && p.DAL == null)) &&
                    ((DLL != null && p.DLL != null) && System.Linq.Enumerable.SequenceEqual(DLL, p.DLL)
                    || (DLL == null && p.DLL == null)) &&
                    ((DSL != null && p.DSL != null) && System.Linq.Enumerable.SequenceEqual(DSL, p.DSL)
                    || (DSL == null && p.DSL == null)) &&
                    ((DAL != null && p.DAL != null) && System.Linq.Enumerable.SequenceEqual(DAL, p.DAL)
                    || (DAL == null && p.DAL == null)) &&
                    ((DDL != null && p.DDL != null) && System.Linq.Enumerable.SequenceEqual(DDL, p.DDL)
                    || (DDL == null && p.DDL == null)) &&
                    ((NL != null && p.NL != null) && System.Linq.Enumerable.SequenceEqual(NL, p.NL)
                    || (NL == null && p.NL == null)) &&
                    ((SW != null && p.SW != null) && System.Linq.Enumerable.SequenceEqual(SW, p.SW)
                    || (SW == null && p.SW == null));

                    return
                        a;

                }


            }

            /// <summary>
            /// A null name hashes to 0; Equals requires equal names, so equal cases always share a
            /// hash.
            /// </summary>
            public override int GetHashCode()
            {
                return nameID?.GetHashCode() ?? 0;
            }

            /// <summary>
            /// Builds a deep copy: each load is cloned into a new list, so the copy shares neither
            /// lists nor loads with this case.
            /// </summary>
            public AxLoadCase_OBSOLETE_V4p1 Clone()
            {
                List<AxNodalLoad_OBSOLETE_V4p1> nl = new List<AxNodalLoad_OBSOLETE_V4p1>();
                List<AxDistributedLineLoad_OBSOLETE_V4p1> dll = new List<AxDistributedLineLoad_OBSOLETE_V4p1>();
                List<AxSelfWei_OBSOLETE_V4p1ght> sw = new List<AxSelfWei_OBSOLETE_V4p1ght>();
                List<AxDistributedSurfaceLoad_OBSOLETE_V4p1> dsl = new List<AxDistributedSurfaceLoad_OBSOLETE_V4p1>();
                List<AxDistributedDomainLoad_OBSOLETE_V4p1> ddl = new List<AxDistributedDomainLoad_OBSOLETE_V4p1>();
                List<AxDomainAreaLoad_OBSOLETE_V4p1> dal = new List<AxDomainAreaLoad_OBSOLETE_V4p1>();

                // NL and the other five lists must be non-null here, because foreach on a null
                // list throws.
                foreach (Structs_OBSOLETE_V4p1.AxNodalLoad_OBSOLETE_V4p1 item in NL)
                {
                    // Clone is declared on the load base type, so the result is cast back to the
                    // concrete type to fit the typed list.
                    nl.Add((AxNodalLoad_OBSOLETE_V4p1)item.Clone());
                }
                foreach (Structs_OBSOLETE_V4p1.AxDistributedLineLoad_OBSOLETE_V4p1 item in DLL)
                {
                    dll.Add((AxDistributedLineLoad_OBSOLETE_V4p1)item.Clone());
                }
                foreach (Structs_OBSOLETE_V4p1.AxSelfWei_OBSOLETE_V4p1ght item in SW)
                {
                    sw.Add((AxSelfWei_OBSOLETE_V4p1ght)item.Clone());
                }
                foreach (Structs_OBSOLETE_V4p1.AxDistributedSurfaceLoad_OBSOLETE_V4p1 item in DSL)
                {
                    dsl.Add((AxDistributedSurfaceLoad_OBSOLETE_V4p1)item.Clone());
                }
                foreach (Structs_OBSOLETE_V4p1.AxDistributedDomainLoad_OBSOLETE_V4p1 item in DDL)
                {
                    ddl.Add((AxDistributedDomainLoad_OBSOLETE_V4p1)item.Clone());
                }
                foreach (Structs_OBSOLETE_V4p1.AxDomainAreaLoad_OBSOLETE_V4p1 item in DAL)
                {
                    dal.Add((AxDomainAreaLoad_OBSOLETE_V4p1)item.Clone());
                }


                // The name string is shared, which is harmless since strings cannot change, and
                // the id is kept.
                return new AxLoadCase_OBSOLETE_V4p1(nl, dll, sw, dsl, ddl, dal, nameID, id);
            }
        }




        /// <summary>
        /// Six flags grouped in a struct, so each copy is independent and assigning it copies all
        /// six values.
        /// </summary>
        public struct TriggerData_OBSOLETE_V4p1
        {
            public bool lineTrigerred;
            public bool meshToSurfacesTriggered;
            public bool meshToDomainTriggered;
            public bool meshToEdgesTriggered;
            public bool loadCaseTriggered;
            public bool domainTriggered;
            /// <summary>
            /// Sets all six flags to true; a struct made with new and no arguments, or left
            /// uninitialized, has all six false instead.
            /// </summary>
            public TriggerData_OBSOLETE_V4p1(bool noReply)
            {
                lineTrigerred = true;
                meshToDomainTriggered = true;
                meshToSurfacesTriggered = true;
                loadCaseTriggered = true;
                meshToEdgesTriggered = true;
                domainTriggered = true;


            }
        }
        /// <summary>
        /// A set of options: a file path plus five flags, compared and copied nowhere in the code
        /// here.
        /// </summary>
        public class AxisData_OBSOLETE_V4p1
        {
            /// <summary>
            /// Created with the parameterless constructor, so it has a null path and every flag
            /// false.
            /// </summary>
            public static AxisData_OBSOLETE_V4p1 Default { get; } = new AxisData_OBSOLETE_V4p1();

            public string filePath = null;
            public bool isNew = false;
            public bool justPoints = false;
            public bool axAnalysis = false;
            public bool checkDouble = false;
            public bool sendOnlyChanges = false;

            /// <summary>
            /// Stores each value as given; a null filePath is accepted.
            /// </summary>
            public AxisData_OBSOLETE_V4p1(string filePath, bool isNew, bool justPoints, bool axAnalysis, bool checkDouble, bool sendOnlyChanges)
            {
                this.filePath = filePath;
                this.isNew = isNew;
                this.justPoints = justPoints;
                this.axAnalysis = axAnalysis;
                this.checkDouble = checkDouble;
                this.sendOnlyChanges = sendOnlyChanges;
            }

            /// <summary>
            /// The flags keep their false initializers; only the path is set, to null.
            /// </summary>
            public AxisData_OBSOLETE_V4p1()
            {
                this.filePath = null;
            }
            
        }
        /// <summary>
        /// Six support values for a point member, with value equality and a copying Clone.
        /// </summary>
        public class AxisNodeSup_OBSOLETE_V4p1
        {
            public static AxisNodeSup_OBSOLETE_V4p1 Default { get; } = new AxisNodeSup_OBSOLETE_V4p1();

            /// <summary>
            /// Every value starts at -1, which is what the parameterless constructor and Default
            /// keep.
            /// </summary>
            public double Rx = -1, Ry = -1, Rz = -1, Rxx = -1, Ryy = -1, Rzz = -1;


            public AxisNodeSup_OBSOLETE_V4p1(double Rx, double Ry, double Rz, double Rxx, double Ryy, double Rzz)
            {
                this.Rx = Rx;
                this.Ry = Ry;
                this.Rz = Rz;
                this.Rxx = Rxx;
                this.Ryy = Ryy;
                this.Rzz = Rzz;
            }

            public AxisNodeSup_OBSOLETE_V4p1()
            {

            }


            /// <summary>
            /// Convert.ToInt32 rounds to the nearest integer and sends halves to the even one: Rz
            /// of 2.5 gives 2, 3.5 gives 4, and the default -1 gives -1.
            /// </summary>
            public override int GetHashCode()
            {
                return Convert.ToInt32(Rz);
            }
            /// <summary>
            /// Compares all six values with ==, so supports that differ only in Rx are unequal;
            /// equal supports share Rz and so share a hash.
            /// </summary>
            public override bool Equals(object obj)
            {

                if (obj == null || !this.GetType().Equals(obj.GetType()))
                {
                    return false;
                }
                else
                {
                    AxisNodeSup_OBSOLETE_V4p1 p = (AxisNodeSup_OBSOLETE_V4p1)obj;


                    return (Rx == p.Rx)
                            && (Rxx == p.Rxx)
                            && (Ry == p.Ry)
                            && (Ryy == p.Ryy)
                            && (Rz == p.Rz)
                            && (Rzz == p.Rzz);
                }

            }

            /// <summary>
            /// Produces a new object with the same six values, so later edits to either one do not
            /// affect the other.
            /// </summary>
            public AxisNodeSup_OBSOLETE_V4p1 Clone()
            {
                return new AxisNodeSup_OBSOLETE_V4p1(Rx, Ry, Rz, Rxx, Ryy, Rzz);
            }
        }




        /// <summary>
        /// A cross-section named by a shape string and a name string, with value equality.
        /// </summary>
        public class CrossSection_OBSOLETE_V4p1
        {
            public static CrossSection_OBSOLETE_V4p1 Default { get; } = new CrossSection_OBSOLETE_V4p1(null, null);
            public string shape;
            public string name;
            public CrossSection_OBSOLETE_V4p1(string shape, string name)
            {
                this.shape = shape;
                this.name = name;
            }

            public CrossSection_OBSOLETE_V4p1() : this(null, null)
            {

            }

            public override bool Equals(object obj)
            {
                if (obj == null || !this.GetType().Equals(obj.GetType()))
                {
                    return false;
                }
                else
                {
                    var p = obj as CrossSection_OBSOLETE_V4p1;
                    // name and shape may be null; both null counts as equal. Default and the
                    // parameterless constructor set both to null.
                    return string.Equals(name, p.name) && string.Equals(shape, p.shape);

                }

            }

            /// <summary>
            /// Every instance hashes to 1, which agrees with Equals, but hash-based collections
            /// then have to call Equals for each comparison.
            /// </summary>
            public override int GetHashCode()
            {
                return 1;
            }
            /// <summary>
            /// The strings are shared with the original, which is harmless since strings cannot
            /// change.
            /// </summary>
            public CrossSection_OBSOLETE_V4p1 Clone()
            {
                return new CrossSection_OBSOLETE_V4p1(shape, name);
            }
        }

        /// <summary>
        /// A planar member given as a polyline outline with optional hole polylines, plus
        /// thickness, material, cross-section and a number.
        /// </summary>
        public class AxisDomain_OBSOLETE_V4p1 : AxisMember_OBSOLETE_V4p1
        {
            public static AxisDomain_OBSOLETE_V4p1 Default { get; } = new AxisDomain_OBSOLETE_V4p1(null, 0, null, null, 0, null);


            /// <summary>
            /// Compared through convert_OBSOLETE_v4p1.PolyLineEquals and copied with Duplicate in
            /// Clone.
            /// </summary>
            public Polyline mesh;
            public Material_OBSOLETE_V4p1 material;
            public double thickness = 0;
            
            public CrossSection_OBSOLETE_V4p1 crs;
            public int num = 0;
            /// <summary>
            /// Each hole is matched by position in Equals, so the same holes in another order make
            /// two domains unequal.
            /// </summary>
            public List<Polyline> holes;

            /// <summary>
            /// Set only by Clone in the code here, which passes the same array on rather than
            /// copying it.
            /// </summary>
            public int[] lineCount1 = null;
            /// <summary>
            /// Starts empty for each instance; Clone hands the same list to the copy.
            /// </summary>
            public List<int> axisid_SPECline = new List<int>();

            /// <summary>
            /// holes may be null here; Clone then gives the copy null holes as well.
            /// </summary>
            public AxisDomain_OBSOLETE_V4p1(Polyline mesh, double thickness, Material_OBSOLETE_V4p1 material, CrossSection_OBSOLETE_V4p1 crs, int num, List<Polyline> holes, int id = -1) : base(id)
            {
                this.mesh = mesh;
                this.thickness = thickness;
                this.material = material;
                this.crs = crs;
                this.num = num;
                this.holes = holes;

            }
            /// <summary>
            /// Leaves thickness and num at 0, material, cross-section and holes at null, and takes
            /// an id from the member counter.
            /// </summary>
            public AxisDomain_OBSOLETE_V4p1(Polyline mesh) : this(mesh, 0, null, null, 0, null, -1)
            {

            }
            /// <summary>
            /// Sets only outline, thickness and material; holes stay null, so Clone gives a copy
            /// with null holes too.
            /// </summary>
            public AxisDomain_OBSOLETE_V4p1(Polyline mesh, double thickness, Material_OBSOLETE_V4p1 material) : this(mesh, thickness, material, null, 0, null, -1)
            {

            }
            /// <summary>
            /// Thickness is 0 on this path; the cross-section and num come from the caller.
            /// </summary>
            public AxisDomain_OBSOLETE_V4p1(Polyline mesh, CrossSection_OBSOLETE_V4p1 crossSection, Material_OBSOLETE_V4p1 material, int num) : this(mesh, 0, material, crossSection, num, null, -1)
            {

            }

            /// <summary>
            /// Compares cross-section, outline, material and holes, and then num and thickness; the
            /// id is not compared.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj == null || !this.GetType().Equals(obj.GetType()))
                {
                    return false;
                }
                else
                {
                    AxisDomain_OBSOLETE_V4p1 p = (AxisDomain_OBSOLETE_V4p1)obj;
                    bool a = true;
                    // Each reference pair must be equal, or null on both sides, for the result to
                    // stay true.
                    a = a && ((crs != null && p.crs != null) && crs.Equals(p.crs)
                             || (crs == null && p.crs == null));
                    a = a && ((mesh != null && p.mesh != null) && convert_OBSOLETE_v4p1.PolyLineEquals(mesh, p.mesh)
                               || (mesh == null && p.mesh == null));
                    a = a && ((material != null && p.material != null) && material.Equals(p.material)
                             || (material == null && p.material == null));

                    // Both hole lists null counts as equal; otherwise both must hold the same
                    // number of holes, which the loop below then compares pair by pair.
                    a = a && ((holes != null && p.holes != null) ? holes.Count == p.holes.Count : (holes == null && p.holes == null));
                    

                    // A difference found so far, such as another number of holes, returns false
                    // at once, before base.Equals, num and thickness are looked at.
                    if (!a) return false;
                    // The earlier count check guarantees p.holes has as many items as holes, so
                    // indexing p.holes[i] stays in range.
                    for (int i = 0; holes != null && i < holes.Count; i++)
                    {

                        a = a && convert_OBSOLETE_v4p1.PolyLineEquals(holes[i], p.holes[i]);

                    }

                    // base.Equals only checks that p has the same runtime type, which was
                    // established above, so it is true here.
                    return base.Equals(p) & a
                               && (num == p.num)
                            && (thickness == p.thickness);

                }

            }
            /// <summary>
            /// Like Equals but leaves out the cross-section and material, so two outlines with the
            /// same holes, num and thickness match even if their material differs.
            /// </summary>
            public override bool GeometryEquals(object obj)
            {
                if (obj == null || !this.GetType().Equals(obj.GetType()))
                {
                    return false;
                }
                else
                {
                    AxisDomain_OBSOLETE_V4p1 p = (AxisDomain_OBSOLETE_V4p1)obj;
                    bool a = true;
                    a = a && ((mesh != null && p.mesh != null) && convert_OBSOLETE_v4p1.PolyLineEquals(mesh, p.mesh)
                               || (mesh == null && p.mesh == null));

                    a = a && ((holes != null && p.holes != null) ? holes.Count == p.holes.Count : (holes == null && p.holes == null));
                    

                    if (!a) return false;
                    for (int i = 0; holes != null && i < holes.Count; i++)
                    {

                        a = a && convert_OBSOLETE_v4p1.PolyLineEquals(holes[i], p.holes[i]);

                    }

                    return base.Equals(p) & a
                               && (num == p.num)
                            && (thickness == p.thickness);

                }

            }

            /// <summary>
            /// Returns the member id, the same rule the base class uses.
            /// </summary>
            public override int GetHashCode()
            {
                return id;
            }
            /// <summary>
            /// Copies the outline and each hole with Duplicate, so the copy's polylines are
            /// independent of this one's.
            /// </summary>
            public override AxisMember_OBSOLETE_V4p1 Clone()
            {
                AxisDomain_OBSOLETE_V4p1 a = null;

                List<Polyline> holes_ = holes == null ? null : new List<Polyline>();
                if (holes != null)
                foreach (Polyline item in holes)
                {
                    holes_.Add(item.Duplicate());
                }
                // Material and cross-section are cloned only when present, because Clone is called
                // on them. The mesh must be non-null, since Duplicate is used on it
                // unconditionally.
                if (crs != null && material != null)
                    a = new AxisDomain_OBSOLETE_V4p1(mesh.Duplicate(), thickness, material.Clone(), crs.Clone(), num, holes_, id);
                else if (crs != null)
                    a = new AxisDomain_OBSOLETE_V4p1(mesh.Duplicate(), thickness, null, crs.Clone(), num, holes_, id);
                else if (material != null)
                    a = new AxisDomain_OBSOLETE_V4p1(mesh.Duplicate(), thickness, material.Clone(), null, num, holes_, id);
                else
                    a = new AxisDomain_OBSOLETE_V4p1(mesh.Duplicate(), thickness, null, null, num, holes_, id);

                // These lists are handed over, not copied, so adding an id through the clone also
                // adds it to the original.
                a.axisid_point = axisid_point;
                a.axisid_line = axisid_line;
                a.axisid_mesh = axisid_mesh;
                a.axisid_dom = axisid_dom;
                a.axisid_edge = axisid_edge;
                a.axisid_SPECline = axisid_SPECline;
                a.lineCount1 = lineCount1;
                return a;
            }
        }

        /// <summary>
        /// A member made of Rhino lines with an optional material and cross-section and a number.
        /// </summary>
        public class AxisLine_OBSOLETE_V4p1 : AxisMember_OBSOLETE_V4p1
        {
            /// <summary>
            /// Starts with an empty line list and null material and cross-section, and takes the
            /// next member counter value.
            /// </summary>
            public static AxisLine_OBSOLETE_V4p1 Default { get; } = new AxisLine_OBSOLETE_V4p1(new List<Line>(), null, null, 0);
            public List<Line> line;
            public Material_OBSOLETE_V4p1 material;

            public CrossSection_OBSOLETE_V4p1 crosssection;

            public int num = 0;

            /// <summary>
            /// Keeps the given list, so the caller and this member share it until Clone makes a
            /// copy.
            /// </summary>
            public AxisLine_OBSOLETE_V4p1(List<Line> line, Material_OBSOLETE_V4p1 material, CrossSection_OBSOLETE_V4p1 crosssection, int num, int id = -1) : base(id)
            {
                this.line = line;
                this.material = material;
                this.crosssection = crosssection;
                this.num = num;

            }
            public AxisLine_OBSOLETE_V4p1(List<Line> line) : this(line, null, null, 0, -1)
            {

            }
            /// <summary>
            /// Compares cross-section, material and lines, then num; the id does not take part.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj == null || !this.GetType().Equals(obj.GetType()))
                {
                    return false;
                }
                else
                {
                    AxisLine_OBSOLETE_V4p1 p = (AxisLine_OBSOLETE_V4p1)obj;
                    
                    bool a = true;
                    a = a && ((crosssection != null && p.crosssection != null) && crosssection.Equals(p.crosssection)
                             || (crosssection == null && p.crosssection == null));
                    a = a && ((material != null && p.material != null) && material.Equals(p.material)
                             || (material == null && p.material == null));
                    // Line is a value type, so SequenceEqual matches lines by their end points and
                    // in order.
                    a = a && ((line != null && p.line != null) && System.Linq.Enumerable.SequenceEqual(line, p.line)
                               || (line == null && p.line == null));


                    // base.Equals is true here because the runtime types were already found to
                    // match.
                    return a && base.Equals(p)

                               && (num == p.num);

                }


            }

            /// <summary>
            /// Compares only the lines and num, ignoring material and cross-section.
            /// </summary>
            public override bool GeometryEquals(object obj)
            {
                if (obj == null || !this.GetType().Equals(obj.GetType()))
                {
                    return false;
                }
                else
                {
                    AxisLine_OBSOLETE_V4p1 p = (AxisLine_OBSOLETE_V4p1)obj;
                    bool a = true;
                    a = a && ((line != null && p.line != null) && System.Linq.Enumerable.SequenceEqual(line, p.line)
                               || (line == null && p.line == null));

                    return a && base.Equals(p)

                               && (num == p.num);

                }

            }

            public override int GetHashCode()
            {
                return id;
            }

            /// <summary>
            /// line must be non-null, since it is enumerated without a check.
            /// </summary>
            public override AxisMember_OBSOLETE_V4p1 Clone()
            {
                AxisLine_OBSOLETE_V4p1 a = null;

                // Line is a struct, so adding each item copies its value and the new list is
                // independent of the old one.
                List<Line> line_ = new List<Line>();
                foreach (Line item in line)
                {
                    line_.Add(item);
                }
                // Material and cross-section are cloned only when present, since Clone would throw
                // on null.
                if (material != null && crosssection != null)
                    a = new AxisLine_OBSOLETE_V4p1(line_, material.Clone(), crosssection.Clone(), num, id);
                else if (material != null)
                    a = new AxisLine_OBSOLETE_V4p1(line_, material.Clone(), null, num, id);
                else if (crosssection != null)
                    a = new AxisLine_OBSOLETE_V4p1(line_, null, crosssection.Clone(), num, id);
                else
                    a = new AxisLine_OBSOLETE_V4p1(line_, null, null, num, id);

                // The five id lists are shared with the original rather than copied.
                a.axisid_point = axisid_point;
                a.axisid_line = axisid_line;
                a.axisid_mesh = axisid_mesh;
                a.axisid_dom = axisid_dom;
                a.axisid_edge = axisid_edge;

                return a;
            }
        }


        /// <summary>
        /// A material named by a design code string and a name string, with value equality.
        /// </summary>
        public class Material_OBSOLETE_V4p1
        {
            public static Material_OBSOLETE_V4p1 Default { get; } = new Material_OBSOLETE_V4p1(null, null);
            public string designCode;
            public string name;
            public Material_OBSOLETE_V4p1(string designCode, string name)
            {
                this.designCode = designCode;
                this.name = name;
            }

            public Material_OBSOLETE_V4p1() : this(null, null)
            {
            }

            public override bool Equals(object obj)
            {
                if (obj == null || !this.GetType().Equals(obj.GetType()))
                {
                    return false;
                }
                else
                {
                    var p = obj as Material_OBSOLETE_V4p1;
                    // name and designCode may be null; both null counts as equal. Default and the
                    // parameterless constructor set both to null.
                    return string.Equals(name, p.name) && string.Equals(designCode, p.designCode);

                }

            }
            public Material_OBSOLETE_V4p1 Clone()
            {
                return new Material_OBSOLETE_V4p1(designCode, name);
            }

            /// <summary>
            /// A constant hash, consistent with Equals, puts every material in one bucket of a hash
            /// set.
            /// </summary>
            public override int GetHashCode()
            {
                return 1;
            }
        }

        /// <summary>
        /// A member wrapping a Rhino mesh with thickness, optional material and cross-section, and
        /// a number.
        /// </summary>
        public class AxisMesh_OBSOLETE_V4p1 : AxisMember_OBSOLETE_V4p1
        {
            /// <summary>
            /// The mesh is null, which Clone handles through the null-conditional DuplicateMesh.
            /// </summary>
            public static AxisMesh_OBSOLETE_V4p1 Default { get; } = new AxisMesh_OBSOLETE_V4p1(null, 0, null, null, 0, -1);
            public Mesh mesh;
            public Material_OBSOLETE_V4p1 material;
            public double thickness = 0;

            public CrossSection_OBSOLETE_V4p1 crs;
            public int num = 0;

            /// <summary>
            /// An array of the AxisVM RSurface type, assigned only by Clone in the code here, which
            /// passes the same array on.
            /// </summary>
            public RSurface[] rSurfaceDataList = null;
            public int[] lineCount1 = null;
            public List<int> axisid_SPECline = new List<int>();

            public AxisMesh_OBSOLETE_V4p1(Mesh mesh, double thickness, Material_OBSOLETE_V4p1 material, CrossSection_OBSOLETE_V4p1 crs, int num, int id = -1) : base(id)
            {
                this.mesh = mesh;
                this.thickness = thickness;
                this.material = material;
                this.crs = crs;
                this.num = num;

            }
            public AxisMesh_OBSOLETE_V4p1(Mesh mesh) : this(mesh, 0, null, null, 0, -1)
            {

            }
            public AxisMesh_OBSOLETE_V4p1(Mesh mesh, double thickness, Material_OBSOLETE_V4p1 material) : this(mesh, thickness, material, null, 0, -1)
            {

            }
            public AxisMesh_OBSOLETE_V4p1(Mesh mesh, CrossSection_OBSOLETE_V4p1 crossSection, Material_OBSOLETE_V4p1 material, int num) : this(mesh, 0, material, crossSection, num, -1)
            {

            }


            /// <summary>
            /// Compares cross-section, material, mesh through convert_OBSOLETE_v4p1.MeshEquals,
            /// then num and thickness.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj == null || !this.GetType().Equals(obj.GetType()))
                {
                    return false;
                }
                else
                {
                    AxisMesh_OBSOLETE_V4p1 p = (AxisMesh_OBSOLETE_V4p1)obj;
                    bool a = true;
                    a = a && ((crs != null && p.crs != null) && crs.Equals(p.crs)
                             || (crs == null && p.crs == null));
                    a = a && ((material != null && p.material != null) && material.Equals(p.material)
                             || (material == null && p.material == null));
                    // Two null meshes count as equal, which is the case when comparing two copies
                    // of Default.
                    a = a && ((mesh != null && p.mesh != null) && convert_OBSOLETE_v4p1.MeshEquals(mesh, p.mesh)
                               || (mesh == null && p.mesh == null));

                    return a && base.Equals(p)

                               && (num == p.num)
                            && (thickness == p.thickness);

                }

            }
            /// <summary>
            /// Leaves out material and cross-section, keeping mesh, num and thickness.
            /// </summary>
            public override bool GeometryEquals(object obj)
            {
                if (obj == null || !this.GetType().Equals(obj.GetType()))
                {
                    return false;
                }
                else
                {
                    AxisMesh_OBSOLETE_V4p1 p = (AxisMesh_OBSOLETE_V4p1)obj;
                    bool a = true;
                    a = a && ((mesh != null && p.mesh != null) && convert_OBSOLETE_v4p1.MeshEquals(mesh, p.mesh)
                               || (mesh == null && p.mesh == null));

                    return a && base.Equals(p)

                               && (num == p.num)
                            && (thickness == p.thickness);

                }

            }
            public override int GetHashCode()
            {
                return id;
            }
            /// <summary>
            /// DuplicateMesh gives the clone its own mesh; a null mesh (as in Default) stays null.
            /// rSurfaceDataList, lineCount1 and axisid_SPECline are shared with the original, not
            /// copied.
            /// </summary>
            public override AxisMember_OBSOLETE_V4p1 Clone()
            {
                AxisMesh_OBSOLETE_V4p1 a = null;

                if (material != null && crs != null)
                    a = new AxisMesh_OBSOLETE_V4p1(mesh?.DuplicateMesh(), thickness, material.Clone(), crs.Clone(), num, id);
                else if (material != null)
                    a = new AxisMesh_OBSOLETE_V4p1(mesh?.DuplicateMesh(), thickness, material.Clone(), null, num, id);
                else if (crs != null)
                    a = new AxisMesh_OBSOLETE_V4p1(mesh?.DuplicateMesh(), thickness, null, crs.Clone(), num, id);
                else
                    a = new AxisMesh_OBSOLETE_V4p1(mesh?.DuplicateMesh(), thickness, null, null, num, id);

                // All five id lists, along with the three arrays and lists set below, are given to
                // the copy by reference.
                a.axisid_point = axisid_point;
                a.axisid_line = axisid_line;
                a.axisid_mesh = axisid_mesh;
                a.axisid_dom = axisid_dom;
                a.axisid_edge = axisid_edge;
                a.rSurfaceDataList = rSurfaceDataList;
                a.lineCount1 = lineCount1;
                a.axisid_SPECline = axisid_SPECline;
                return a;
            }
        }

        /// <summary>
        /// A member holding a list of Rhino points and one support shared by all of them.
        /// </summary>
        public class AxisPoint_OBSOLETE_V4p1 : AxisMember_OBSOLETE_V4p1
        {

            /// <summary>
            /// Takes a fresh support with all six values at -1 and the next member counter value.
            /// </summary>
            public static AxisPoint_OBSOLETE_V4p1 Default { get; } = new AxisPoint_OBSOLETE_V4p1(new List<Point3d>(), new AxisNodeSup_OBSOLETE_V4p1(), -1);

            /// <summary>
            /// Compared in order with SequenceEqual, so the same points in another order are
            /// unequal; it must be non-null on both sides for that call.
            /// </summary>
            public List<Point3d> point;

            /// <summary>
            /// Either side may be null; a null support equals only another null support.
            /// </summary>
            public AxisNodeSup_OBSOLETE_V4p1 sup;

            public AxisPoint_OBSOLETE_V4p1(List<Point3d> point, AxisNodeSup_OBSOLETE_V4p1 sup, int id = -1) : base(id)
            {
                this.point = point;
                this.sup = sup;


            }
            /// <summary>
            /// Gives the points a new support with every value at -1 instead of null.
            /// </summary>
            public AxisPoint_OBSOLETE_V4p1(List<Point3d> point) : this(point, new AxisNodeSup_OBSOLETE_V4p1(), -1)
            {


            }
            /// <summary>
            /// Returns false when only one side has a support; otherwise compares the supports, if
            /// present, and then the point lists.
            /// </summary>
            public override bool Equals(object obj)
            {
                bool a = true;
                if (obj == null || !this.GetType().Equals(obj.GetType()))
                {
                    return false;
                }
                else
                {
                    AxisPoint_OBSOLETE_V4p1 p = (AxisPoint_OBSOLETE_V4p1)obj;
                    // base.Equals only checks the runtime type, which is already known to match,
                    // so the result rests on the support and point list.
                    if (sup != null && p.sup != null)
                        return sup.Equals(p.sup) && base.Equals(p)
                               && System.Linq.Enumerable.SequenceEqual(point, p.point)
                               ;
                    else if (sup == null && p.sup == null)
                        return System.Linq.Enumerable.SequenceEqual(point, p.point) && base.Equals(p)
                               ;
                    else
                        return false;

                }


                

            }
            /// <summary>
            /// Performs the same comparison as Equals, including the support.
            /// </summary>
            public override bool GeometryEquals(object obj)
            {
                bool a = true;
                if (obj == null || !this.GetType().Equals(obj.GetType()))
                {
                    return false;
                }
                else
                {
                    AxisPoint_OBSOLETE_V4p1 p = (AxisPoint_OBSOLETE_V4p1)obj;
                    if (sup != null && p.sup != null)
                        return sup.Equals(p.sup) && base.Equals(p)
                               && System.Linq.Enumerable.SequenceEqual(point, p.point)
                               ;
                    else if (sup == null && p.sup == null)
                        return System.Linq.Enumerable.SequenceEqual(point, p.point) && base.Equals(p)
                               ;
                    else
                        return false;

                }

                
                

            }
            public override int GetHashCode()
            {
                return id;
            }
            /// <summary>
            /// ToList builds a new list, and Point3d is a struct, so the copy's points are
            /// independent values.
            /// </summary>
            public override AxisMember_OBSOLETE_V4p1 Clone()
            {
                AxisPoint_OBSOLETE_V4p1 a;

                if (sup != null)
                    a = new AxisPoint_OBSOLETE_V4p1(point.ToList(), sup.Clone(), id);
                else
                    a = new AxisPoint_OBSOLETE_V4p1(point.ToList(), null, id);

                // Only the point id list is carried over, by reference; the other four id lists in
                // the copy are new and empty.
                a.axisid_point = axisid_point;

                return a;
            }
        }


        /// <summary>
        /// Base of every load type: issues ids and requires a Clone that returns a copy typed as
        /// this base.
        /// </summary>
        public abstract class AxisLoad_OBSOLETE_V4p1
        {
            /// <summary>
            /// A static field in this non-generic base, so it is one counter shared by all load
            /// types.
            /// </summary>
            public static int counter;
            public int id;

            public abstract AxisLoad_OBSOLETE_V4p1 Clone();
            /// <summary>
            /// An argument of -1 takes the counter's current value and then increments it: with
            /// counter at 0, three such loads get ids 0, 1 and 2, and counter ends at 3.
            /// </summary>
            public AxisLoad_OBSOLETE_V4p1(int x = -1)
            {

                if (x == -1)
                    id = counter++;
                else
                    id = x;

            }
        }
        /// <summary>
        /// Base of every member type: issues ids, keeps integer id lists, and requires Clone and
        /// GeometryEquals.
        /// </summary>
        public abstract class AxisMember_OBSOLETE_V4p1
        {
            /// <summary>
            /// Separate from the load counter, so a member and a load can have the same id.
            /// </summary>
            public static int counter;
            public int id;

            /// <summary>
            /// Each instance starts with five empty lists; the matching add methods append to them
            /// and the clear methods empty them.
            /// </summary>
            public List<int> axisid_point = new List<int>();
            public List<int> axisid_line = new List<int>();
            public List<int> axisid_mesh = new List<int>();
            public List<int> axisid_dom = new List<int>();
            public List<int> axisid_edge = new List<int>();

            public abstract AxisMember_OBSOLETE_V4p1 Clone();


            /// <summary>
            /// Follows the same -1 rule as loads but draws from the member counter.
            /// </summary>
            public AxisMember_OBSOLETE_V4p1(int x = -1)
            {

                if (x == -1)
                    id = counter++;
                else
                    id = x;

            }

            /// <summary>
            /// Empties only the point id list; the other four are left as they are.
            /// </summary>
            public void clearp()
            {
                axisid_point.Clear();
            }
            /// <summary>
            /// Each element is unboxed to int, so the Array must hold int values; any other element
            /// type throws InvalidCastException and leaves the ids added so far in place.
            /// </summary>
            public void addp(Array input)
            {
                foreach (var item in input)
                {
                    int temp = (int)item;
                    axisid_point.Add(temp);
                }
            }

            /// <summary>
            /// Empties only the line id list.
            /// </summary>
            public void clearl()
            {
                axisid_line.Clear();
            }
            /// <summary>
            /// Same unboxing rule as addp, appending to the line id list.
            /// </summary>
            public void addl(Array input)
            {
                foreach (var item in input)
                {
                    int temp = (int)item;
                    axisid_line.Add(temp);
                }
            }

            public void clearm()
            {
                axisid_mesh.Clear();
            }
            /// <summary>
            /// Same unboxing rule as addp, appending to the mesh id list.
            /// </summary>
            public void addm(Array input)
            {
                foreach (var item in input)
                {
                    int temp = (int)item;
                    axisid_mesh.Add(temp);
                }
            }

            public void cleard()
            {
                axisid_dom.Clear();
            }
            /// <summary>
            /// Same unboxing rule as addp, appending to the domain id list.
            /// </summary>
            public void addd(Array input)
            {
                foreach (var item in input)
                {
                    int temp = (int)item;
                    axisid_dom.Add(temp);
                }
            }


            public void cleare()
            {
                axisid_edge.Clear();
            }
            /// <summary>
            /// Same unboxing rule as addp, appending to the edge id list.
            /// </summary>
            public void adde(Array input)
            {
                foreach (var item in input)
                {
                    int temp = (int)item;
                    axisid_edge.Add(temp);
                }
            }

            /// <summary>
            /// Checks only that obj has the same runtime type; subclasses call it after comparing
            /// their own fields.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj == null || !this.GetType().Equals(obj.GetType()))
                {
                    return false;
                }
                else
                {
                    return true;

                }


            }
            /// <summary>
            /// Each member type decides which fields count as geometry; the domain, line and mesh
            /// versions skip material and cross-section.
            /// </summary>
            public abstract bool GeometryEquals(object obj);


            /// <summary>
            /// Returns the member id; each member type here overrides it with the same expression.
            /// </summary>
            public override int GetHashCode()
            {
                return id;
            }
        }
    }
}
