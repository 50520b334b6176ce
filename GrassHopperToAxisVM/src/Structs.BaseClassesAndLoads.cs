/*
 * Holds the data objects for loads, structural members, domains, drawn cross sections and session
 * settings. Each one can compare itself, clone itself and describe itself as text. The geometric
 * ones also report a bounding box and draw wires in the Grasshopper preview. Loads and members get
 * integer ids from two separate static counters in their abstract bases, unless the caller passes
 * an id. Load classes forward ClippingBox and DrawViewportWires to each of their non-null line,
 * mesh and domain parts, unioning the boxes. Static Default instances are built once in static
 * constructors and shared by every reader.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Special;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Grasshopper.Kernel.Geometry;
using Rhino.Geometry;
using Grasshopper.Kernel.Types;

namespace GrassHopperToAxisVM
{
    public partial class Structs
    {
        public partial class AxPanelConncentratedLoad : AxisLoad
        {
            /// <summary>
            /// Starts from a freshly constructed box and unions in the panel's box and the
            /// reference's box, skipping whichever of them is null.
            /// </summary>
            public Rhino.Geometry.BoundingBox ClippingBox
            {
                get
                {
                    Rhino.Geometry.BoundingBox combinedBoundingBox = new Rhino.Geometry.BoundingBox();
                    if (loadpanel != null) combinedBoundingBox.Union(loadpanel.ClippingBox);
                    if (reference != null) combinedBoundingBox.Union(reference.ClippingBox);
                    return combinedBoundingBox;
                }
            }
            /// <summary>
            /// Draws the panel wires, then the reference wires, then the load position as a round
            /// point of size 3 in the preview colour. The point is drawn only once positions has
            /// been set to something other than Point3d.Unset.
            /// </summary>
            public void DrawViewportWires(GH_PreviewWireArgs args)
            {
                if (loadpanel != null) loadpanel.DrawViewportWires(args);
                if (reference != null) reference.DrawViewportWires(args);
                if (positions != Point3d.Unset) args.Pipeline.DrawPoint(positions, Rhino.Display.PointStyle.RoundActivePoint, 3, args.Color);
            }
        }
        /// <summary>
        /// Self-weight load that can be applied to any combination of lines, a mesh and a domain.
        /// </summary>
        public class AxSelfWeight : AxisLoad
        {
            public AxisLine lines;
            public AxisMesh mesh;
            public AxisDomain dom2;
            public AxSelfWeight(AxisLine lines, AxisMesh mesh, AxisDomain dom2, int id = -1) : base(id)
            {
                this.lines = lines;
                this.mesh = mesh;
                this.dom2 = dom2;
            }
            /// <summary>
            /// Single instance created by the static constructor; every read returns that same
            /// object, so mutating it affects all readers.
            /// </summary>
            public static AxSelfWeight Default { get; }
            static AxSelfWeight()
            {
                Default = new AxSelfWeight(AxisLine.Default, AxisMesh.Default, AxisDomain.Default);
            }
            /// <summary>
            /// Compares only the three geometric parts. Each part matches when both sides are null,
            /// or when both are non-null and Equals holds. The id is not compared, so two loads
            /// with different ids can be equal.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj == null || GetType() != obj.GetType())
                {
                    return false;
                }
                AxSelfWeight other = (AxSelfWeight)obj;
                bool geometricEquals = true;
                geometricEquals = geometricEquals && ((lines != null && other.lines != null && lines.Equals(other.lines)) || (lines == null && other.lines == null));
                geometricEquals = geometricEquals && ((mesh != null && other.mesh != null && mesh.Equals(other.mesh)) || (mesh == null && other.mesh == null));
                geometricEquals = geometricEquals && ((dom2 != null && other.dom2 != null && dom2.Equals(other.dom2)) || (dom2 == null && other.dom2 == null));
                return geometricEquals;
            }
            /// <summary>
            /// Hash uses only the id.
            /// </summary>
            public override int GetHashCode()
            {
                int hash = id;
                return hash;
            }
            /// <summary>
            /// Clones each non-null part and leaves null parts null. It passes the same id, so the
            /// copy does not draw a new number from AxisLoad.counter.
            /// </summary>
            public override AxisLoad Clone()
            {
                return new AxSelfWeight((AxisLine)lines?.Clone(), (AxisMesh)mesh?.Clone(), (AxisDomain)dom2?.Clone(), id);
            }
            /// <summary>
            /// Lists which geometry the load covers, with the 'Applied on' header shown when any
            /// part is non-empty. For a mesh with one quad face, the output adds '4 mesh edge(s)'
            /// and '1 mesh surface(s)/ mesh domain(s)'. Here lines, mesh and dom2 must be non-null
            /// because their inner members are read directly.
            /// </summary>
            public override string ToString()
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("AXISVM Self-weight\n");
                if (lines.line.Count != 0 || mesh.mesh != null || dom2.polyline.Count != 0)
                    sb.Append("Applied on: \n");
                if (lines.line.Count != 0)
                    sb.Append(lines.line.Count).Append(" line(s)\n");
                if (mesh.mesh != null && mesh.mesh.TopologyEdges.Count > 0)
                    sb.Append(mesh.mesh.TopologyEdges.Count).Append(" mesh edge(s)\n");
                if (mesh.mesh != null && mesh.mesh.Faces.Count > 0)
                    sb.Append(mesh.mesh.Faces.Count).Append(" mesh surface(s)/ mesh domain(s)\n");
                if (dom2.polyline.Count != 0)
                    sb.Append(dom2.polyline.Count).Append(" domain(s)\n");
                return sb.ToString();
            }
            public Rhino.Geometry.BoundingBox ClippingBox
            {
                get
                {
                    Rhino.Geometry.BoundingBox combinedBoundingBox = new Rhino.Geometry.BoundingBox();
                    if (lines != null) combinedBoundingBox.Union(lines.ClippingBox);
                    // The mesh part is used only when it actually wraps a mesh, while lines and
                    // dom2 are used whenever the wrapper object exists.
                    if (mesh?.mesh != null) combinedBoundingBox.Union(mesh.ClippingBox);
                    if (dom2 != null) combinedBoundingBox.Union(dom2.ClippingBox);
                    return combinedBoundingBox;
                }
            }

            public void DrawViewportWires(GH_PreviewWireArgs args)
            {
                if (lines != null) lines.DrawViewportWires(args);
                if (mesh?.mesh != null) mesh.DrawViewportWires(args);
                if (dom2 != null) dom2.DrawViewportWires(args);
            }
        }
        /// <summary>
        /// Thermal load on lines, a mesh or a domain, carrying the temperature values Tref, T0,
        /// Ttop and Tbot and an axis direction dir.
        /// </summary>
        public class AxThermalLoad : AxisLoad
        {
            public AxisLine line;
            public AxisMesh mesh;
            public AxisDomain doma;
            public double Tref;
            public double T0;
            public double Ttop;
            public double Tbot;
            public ENUM_Axis dir;
            public AxThermalLoad(AxisLine line, AxisMesh mesh, AxisDomain doma, double Tref, double T0, double Ttop, double Tbot, ENUM_Axis dir, int id = -1) : base(id)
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

            public static AxThermalLoad Default { get; }
            static AxThermalLoad()
            {
                Default = new AxThermalLoad(AxisLine.Default, AxisMesh.Default, AxisDomain.Default, 0, 0, 0, 0, ENUM_Axis.Default);
            }

            /// <summary>
            /// Besides the three geometric parts, requires the direction and all four temperatures
            /// to match. The temperatures use exact double equality, so 20.0 and 20.0000001 differ.
            /// The id is ignored.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj == null || GetType() != obj.GetType())
                {
                    return false;
                }
                AxThermalLoad other = (AxThermalLoad)obj;
                bool geometricEquals = true;
                geometricEquals = geometricEquals && ((line != null && other.line != null && line.Equals(other.line)) || (line == null && other.line == null));
                geometricEquals = geometricEquals && ((doma != null && other.doma != null && doma.Equals(other.doma)) || (doma == null && other.doma == null));
                geometricEquals = geometricEquals && ((mesh != null && other.mesh != null && mesh.Equals(other.mesh)) || (mesh == null && other.mesh == null));

                return geometricEquals && (((dir == null && other.dir == null) || dir.Equals(other.dir)) && Tbot == other.Tbot && Tref == other.Tref && Ttop == other.Ttop && T0 == other.T0);
            }
            public override int GetHashCode()
            {
                int hash = id;
                return hash;
            }
            public override AxisLoad Clone()
            {
                // Null parts and a null direction stay null through the ?. operators, and the
                // temperatures are copied by value.
                return new AxThermalLoad((AxisLine)line?.Clone(), (AxisMesh)mesh?.Clone(), (AxisDomain)doma?.Clone(), Tref, T0, Ttop, Tbot, dir?.Clone());
            }
            /// <summary>
            /// Builds a readable summary in this order: line geometry, then the domain, then the
            /// mesh, then the temperatures.
            /// </summary>
            public override string ToString()
            {
                StringBuilder sb = new StringBuilder();
                if (line.line.Count != 0)
                {
                    for (int i = 0; i < line.line.Count; i++)
                    {
                        sb.Append(line.line.Count == 1 ? "Line:\n" : "Lines:\n");
                        Curve gh_line = line.line[i];
                        // Each end-point coordinate and the curve length are rounded to three
                        // decimals. A line from (0,0,0) to (3,4,0) prints 'Nodes: (0,0,0),
                        // (3,4,0), Length: 5 m'.
                        sb.Append(String.Format("Nodes: ({0},{1},{2}), ({3},{4},{5}), Length: {6} m \n", Math.Round(gh_line.PointAtStart.X, 3),
                                                                                            Math.Round(gh_line.PointAtStart.Y, 3),
                                                                                            Math.Round(gh_line.PointAtStart.Z, 3),
                                                                                            Math.Round(gh_line.PointAtEnd.X, 3),
                                                                                            Math.Round(gh_line.PointAtEnd.Y, 3),
                                                                                            Math.Round(gh_line.PointAtEnd.Z, 3),
                                                                                            Math.Round(gh_line.GetLength(), 3)
                                                                                            ));
                        sb.Append(" LineType: ").Append(line.lineType).Append("\n");
                    }
                    // The direction is printed once after all lines, and only when there is at
                    // least one line.
                    sb.Append(" Direction of temp. variation: ").Append(dir).Append("\n\n");
                }
                // The domain section appears whenever the curve list exists, even when that list
                // is empty.
                if (doma.polyline != null)
                {
                    sb.Append("Domain:\n").Append(" Material: ").Append(doma.material).Append("\n ").Append(doma.thickness).Append("\n\n");
                }
                if (mesh.mesh != null)
                {
                    sb.Append("Mesh:\n ").Append(mesh.mesh.ToString()).Append("\n").Append(" Material: ").Append(mesh.material).Append("\n");
                    // The cross section and line type are printed only when a cross section is set
                    // and its name is not "Default".
                    if (mesh.crs != null && mesh.crs.csName != "Default")
                    {
                        sb.Append(" CS: ").Append(mesh.crs).Append("\n").Append(" LineType: ").Append(mesh.lineType).Append("\n");
                    }
                    if (mesh.thickness != 0)
                        sb.Append(" Thickness: ").Append(mesh.thickness).Append(" m").Append("\n");
                }
                sb.Append("\nT_ref: ").Append(Tref).Append("\n");
                // The line part's line type decides which temperatures are printed, even when the
                // load sits on a mesh or domain. For a beam with Tref 20 and T0 30, the tail reads
                // 'T_ref: 20' then 'T0: 30'. Any other line type prints T_top and T_bottom
                // instead.
                if (line.lineType.t == AxisVM.ELineType.LT_BEAM)
                    sb.Append("T0: ").Append(T0).Append("\n");
                else
                    sb.Append("T_top: ").Append(Ttop).Append("\n").Append("T_bottom: ").Append(Tbot).Append("\n");

                return sb.ToString();
            }
            /// <summary>
            /// Unions the boxes of whichever of the line, mesh and domain wrappers are non-null.
            /// </summary>
            public Rhino.Geometry.BoundingBox ClippingBox
            {
                get
                {
                    Rhino.Geometry.BoundingBox combinedBoundingBox = new Rhino.Geometry.BoundingBox();
                    if (line != null) combinedBoundingBox.Union(line.ClippingBox);
                    if (mesh != null) combinedBoundingBox.Union(mesh.ClippingBox);
                    if (doma != null) combinedBoundingBox.Union(doma.ClippingBox);
                    return combinedBoundingBox;
                }
            }

            public void DrawViewportWires(GH_PreviewWireArgs args)
            {
                if (line != null) line.DrawViewportWires(args);
                if (mesh != null) mesh.DrawViewportWires(args);
                if (doma != null) doma.DrawViewportWires(args);
            }
        }
        /// <summary>
        /// Base of all loads. The static counter is shared by every load subclass, so load ids come
        /// from one sequence that is independent of AxisMember's counter.
        /// </summary>
        public abstract class AxisLoad
        {
            public static int counter = 0;
            public int id;
            public abstract AxisLoad Clone();

            /// <summary>
            /// A value of -1, the default, takes the next counter value with a post-increment: with
            /// counter at 5 the load gets id 5 and counter becomes 6. Any other value is stored
            /// unchanged, even one already in use, and the counter is left alone.
            /// </summary>
            public AxisLoad(int x = -1)
            {
                if (x == -1) id = counter++;
                else id = x;
            }
        }
        /// <summary>
        /// Base of structural members. Each entity kind has a pair of lists: the axisid_ list is
        /// filled from arrays and the axisUID_ list from int lists. The Clear and Add methods
        /// manage each list independently.
        /// </summary>
        public abstract class AxisMember
        {
            public static int counter = 0;
            public int id;
            public List<int> axisid_point = new List<int>();
            public List<int> axisid_line = new List<int>();
            public List<int> axisid_member = new List<int>();
            public List<int> axisid_meshSurface = new List<int>();
            public List<int> axisid_domain = new List<int>();

            public List<int> axisUID_point = new List<int>();
            public List<int> axisUID_line = new List<int>();
            public List<int> axisUID_member = new List<int>();
            public List<int> axisUID_meshSurface = new List<int>();
            public List<int> axisUID_domain = new List<int>();
            /// <summary>
            /// Same id rule as AxisLoad, but drawing from this class's own counter.
            /// </summary>
            public AxisMember(int x = -1)
            {
                if (x == -1) id = counter++;
                else id = x;
            }
            public abstract bool GeometryEquals(object obj);
            public abstract AxisMember Clone();
            public abstract Rhino.Geometry.BoundingBox ClippingBox { get; }
            public abstract void DrawViewportWires(GH_PreviewWireArgs args);
            /// <summary>
            /// Matches on runtime type alone, so any two members of the same class are equal here.
            /// Content comparison belongs to GeometryEquals in subclasses.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj == null || GetType() != obj.GetType())
                {
                    return false;
                }
                return true;
            }
            public override int GetHashCode()
            {
                int hash = id;
                return hash;
            }
            /// <summary>
            /// Returns a new list in the same order, filled with each element's own Clone. Both the
            /// list and its elements must be non-null.
            /// </summary>
            public static List<AxisMember> Clone(List<AxisMember> list)
            {
                List<AxisMember> newlist = new List<AxisMember>();
                foreach (AxisMember axismember in list)
                {
                    newlist.Add(axismember.Clone());
                }
                return newlist;
            }
            public void ClearPointIDs()
            {
                axisid_point.Clear();
            }
            public void ClearPointUIDs()
            {
                axisUID_point.Clear();
            }
            /// <summary>
            /// Unboxes each element of the untyped array as int, so an array of another element
            /// type throws InvalidCastException; a null array is ignored. Entries are appended,
            /// keeping duplicates and earlier values unless ClearPointIDs ran first.
            /// </summary>
            public void AddPointIDs(Array input)
            {
                if (input == null) return;
                foreach (int x in input)
                {
                    axisid_point.Add(x);
                }
            }
            /// <summary>
            /// The input must not be null. Values are appended without any duplicate check.
            /// </summary>
            public void AddPointUIDs(List<int> input)
            {
                foreach (int x in input)
                {
                    axisUID_point.Add(x);
                }
            }
            public void ClearLineIDs()
            {
                axisid_line.Clear();
            }
            public void ClearLineUIDs()
            {
                axisUID_line.Clear();
            }
            /// <summary>
            /// Same rules as AddPointIDs, applied to line ids.
            /// </summary>
            public void AddLineIDs(Array input)
            {
                if (input == null) return;
                foreach (int x in input)
                {
                    axisid_line.Add(x);
                }
            }
            /// <summary>
            /// Appends line UIDs without duplicate checks; the input must not be null.
            /// </summary>
            public void AddLineUIDs(List<int> input)
            {
                foreach (int x in input)
                {
                    axisUID_line.Add(x);
                }
            }
            public void ClearMemberIDs()
            {
                axisid_member.Clear();
            }
            public void ClearMemberUIDs()
            {
                axisUID_member.Clear();
            }
            /// <summary>
            /// Member ids are the only ones kept distinct: an id already present is not added
            /// again, so adding 7 to [3,7] leaves [3,7].
            /// </summary>
            public void AddMemberIDs(int input)
            {
                if (!axisid_member.Contains(input))
                    axisid_member.Add(input);
            }
            /// <summary>
            /// Array form of the distinct add. Each element is unboxed as int and checked with a
            /// linear Contains, and the array must not be null.
            /// </summary>
            public void AddMemberIDs(Array input)
            {
                foreach (int x in input)
                {
                    if (!axisid_member.Contains(x))
                        axisid_member.Add(x);
                }
            }
            /// <summary>
            /// Distinct add for member UIDs, skipping a value already in the list.
            /// </summary>
            public void AddMemberUIDs(int input)
            {
                if (!axisUID_member.Contains(input))
                    axisUID_member.Add(input);
            }
            public void ClearMeshSurfaceIDs()
            {
                axisid_meshSurface.Clear();
            }
            public void ClearMeshSurfaceUIDs()
            {
                axisUID_meshSurface.Clear();
            }
            /// <summary>
            /// Mesh surface ids are appended without duplicate checks, and the array must not be
            /// null.
            /// </summary>
            public void AddMeshSurfaceIDs(Array input)
            {
                foreach (int x in input)
                {
                    axisid_meshSurface.Add(x);
                }
            }
            /// <summary>
            /// Appends mesh surface UIDs as given; the input must not be null.
            /// </summary>
            public void AddMeshSurfaceUIDs(List<int> input)
            {
                foreach (int x in input)
                {
                    axisUID_meshSurface.Add(x);
                }
            }
            public void ClearDomainIDs()
            {
                axisid_domain.Clear();
            }
            public void ClearDomainUIDs()
            {
                axisUID_domain.Clear();
            }
            /// <summary>
            /// Same null-tolerant append as AddPointIDs, applied to domain ids.
            /// </summary>
            public void AddDomainIDs(Array input)
            {
                if (input == null) return;
                foreach (int x in input)
                {
                    axisid_domain.Add(x);
                }
            }
            /// <summary>
            /// Appends domain UIDs without duplicate checks; the input must not be null.
            /// </summary>
            public void AddDomainUIDs(List<int> input)
            {
                foreach (int x in input)
                {
                    axisUID_domain.Add(x);
                }
            }
        }
        /// <summary>
        /// Group of six flags, named after lines, mesh conversions, load cases and domains.
        /// </summary>
        public struct TriggerData
        {
            public bool lineTrigerred;
            public bool meshToSurfacesTriggered;
            public bool meshToDomainTriggered;
            public bool meshToEdgesTriggered;
            public bool loadCaseTriggered;
            public bool domainTriggered;
            /// <summary>
            /// Sets every flag to true. The struct's parameterless default leaves them all false
            /// instead, so the two ways of creating it give opposite states.
            /// </summary>
            public TriggerData(bool noReply)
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
        /// Session options: a start flag, a file path, application data, a national design code and
        /// several behaviour switches.
        /// </summary>
        public class AxisData
        {
            public bool isNew = false;
            public string filePath = "";
            public AxisAppData appData = null;
            public bool justPoints = false;
            public bool sendOnlyChanges = false;
            public bool checkDouble = false;
            public bool intersectLines = false;
            public ENUM_NationalDesignCode ndc = null;
            public bool removeAllNodes = false;
            /// <summary>
            /// Built with the parameterless constructor, so it carries the field initializers:
            /// every switch false, an empty path, and null appData and ndc.
            /// </summary>
            public static AxisData Default { get; }
            public AxisData(bool isNew, string filePath, AxisAppData appData,
                            bool justPoints, bool sendOnlyChanges, bool checkDouble, bool intersectLines,
                            ENUM_NationalDesignCode ndc, bool removeAllNodes)
            {
                this.isNew = isNew;
                this.filePath = filePath;
                this.appData = appData;
                this.justPoints = justPoints;
                this.sendOnlyChanges = sendOnlyChanges;
                this.checkDouble = checkDouble;
                this.intersectLines = intersectLines;
                this.ndc = ndc;
                this.removeAllNodes = removeAllNodes;
            }
            public AxisData() { }
            static AxisData()
            {
                Default = new AxisData();
            }
            /// <summary>
            /// An empty or null path and a null appData print as '-', and a null design code prints
            /// 'See model window.'.
            /// </summary>
            public override string ToString()
            {
                string ndc_s = ndc == null ? "See model window." : ndc.ToString();
                string path = filePath == null || filePath == "" ? "-" : filePath;
                string appSTR = appData == null ? "-" : appData.ToString();
                return $"Start: {isNew}\n" +
                        $"File path: {path}\n" +
                        $"AxApp: {appSTR}\n" +
                        $"Nat. Design Code: {ndc_s}\n" +
                        $"Just point coords: {justPoints}\n" +
                        $"Check double: {checkDouble}\n" +
                        $"Intersect lines: {intersectLines}\n" +
                        $"Remove all nodes: {removeAllNodes}";
            }
            /// <summary>
            /// Copies the path into a new string instance and clones appData and ndc when present,
            /// keeping nulls as null. The bool switches are copied by value.
            /// </summary>
            public AxisData Clone()
            {
                return new AxisData(isNew, filePath == null ? null : string.Copy(filePath), appData?.Clone(), justPoints, sendOnlyChanges, checkDouble, intersectLines,
                    ndc?.Clone(), removeAllNodes);
            }
        }
        /// <summary>
        /// Cross section described by a name, a list of polylines and a process type.
        /// </summary>
        public class AxCrossSectionDrawn : IAXISVMItem
        {
            public string name;
            /// <summary>
            /// Returns BoundingBox.Empty when there are no polylines. Otherwise it unions the box
            /// of each non-null polyline into a new box.
            /// </summary>
            public Rhino.Geometry.BoundingBox ClippingBox
            {
                get
                {
                    if (polylines.Count == 0) return Rhino.Geometry.BoundingBox.Empty;
                    Rhino.Geometry.BoundingBox combinedBoundingBox = new Rhino.Geometry.BoundingBox();
                    foreach (Polyline p in polylines)
                    {
                        if (p != null) combinedBoundingBox.Union(p.BoundingBox);
                    }
                    return combinedBoundingBox;
                }
            }
            public List<Polyline> polylines = new List<Polyline>();
            public ENUM_CrossSectionProcess prType = new ENUM_CrossSectionProcess(0);
            public AxCrossSectionDrawn(string name, List<Polyline> polylines, ENUM_CrossSectionProcess prType)
            {
                this.name = name;
                this.polylines = polylines;
                this.prType = prType;
            }
            public static AxCrossSectionDrawn Default { get; }
            static AxCrossSectionDrawn()
            {
                Default = new AxCrossSectionDrawn("Default", new List<Polyline>(), new ENUM_CrossSectionProcess(0));
            }

            public GHAxSelectItemType SelectItemType => GHAxSelectItemType.sitCrossSection;
            /// <summary>
            /// Name and process type match when both are null or both are equal. The polylines must
            /// have equal counts and match pairwise, in order, through Converter.PolyLineEquals, so
            /// the same outlines in a different order are unequal.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj == null || GetType() != obj.GetType())
                {
                    return false;
                }
                AxCrossSectionDrawn other = (AxCrossSectionDrawn)obj;
                bool geometricEquals = true;
                geometricEquals = geometricEquals && ((name != null && other.name != null && name.Equals(other.name)) || (name == null && other.name == null));
                if (other.polylines.Count != polylines.Count)
                    return false;
                for (int i = 0; i < polylines.Count; i++)
                {
                    geometricEquals = geometricEquals && Converter.PolyLineEquals(polylines[i], other.polylines[i]);
                }
                geometricEquals = geometricEquals && ((prType != null && other.prType != null && prType.Equals(other.prType)) || (prType == null && other.prType == null));
                return geometricEquals;
            }
            /// <summary>
            /// Every instance hashes to 1, so hash-based collections tell instances apart only
            /// through Equals.
            /// </summary>
            public override int GetHashCode()
            {
                int hash = 1;
                return hash;
            }

            /// <summary>
            /// Copies the list but not the Polyline objects in it, so the clone and the original
            /// share polylines. prType is rebuilt from its value t, and name must be non-null for
            /// string.Copy.
            /// </summary>
            public AxCrossSectionDrawn Clone()
            {
                return new AxCrossSectionDrawn(string.Copy(name), polylines.ToList(), new ENUM_CrossSectionProcess(prType.t));
            }
            public override string ToString()
            {
                return $"Name: {name}, Process type: {prType.GetWordWithoutPrefix()}";
            }
            /// <summary>
            /// Draws each polyline's segments as lines of thickness 2 in the preview colour.
            /// </summary>
            public void DrawViewportWires(GH_PreviewWireArgs args)
            {
                if (polylines.Count == 0) return;
                foreach (Polyline p in polylines)
                {
                    args.Pipeline.DrawLines(p.GetSegments(),args.Color, 2);
                }
            }

            /// <summary>
            /// Returns the input parameter list of a newly created GH_CRS_D component.
            /// </summary>
            public List<IGH_Param> GetIGHParamList(bool param = false)
            {
                GH_Component comp = new GH_CRS_D();
                List<IGH_Param> b = comp.Params.Input;
                return b;
            }

            /// <summary>
            /// Always reports false and changes nothing.
            /// </summary>
            public bool SetupAxItem(AxisAppData appData)
            {
                return false;
            }

            public void SetupGeomRecFromThis()
            {
            }

            public void SetupRecordFromThis()
            {
            }
        }
        public partial class AxisDomain : AxisMember, IAXISVMItem
        {
            #region basic
            /// <summary>
            /// Stays SIMPLE unless the XLAM constructor runs; the full factory constructor does not
            /// assign it, so it keeps this initializer.
            /// </summary>
            public DomainType TYPE = DomainType.SIMPLE;
            /// <summary>
            /// Outline curves of the domain, which AxSelfWeight and AxThermalLoad read through this
            /// field.
            /// </summary>
            public List<Curve> polyline;
            public ENUM_SurfaceType surfaceType = ENUM_SurfaceType.Default;
            public AxDomainThickness thickness = AxDomainThickness.Default;
            public Material material;
            #region BasicVar
            /// <summary>
            /// Each instance starts with its own empty hole list, which the constructors replace
            /// with the list they are given.
            /// </summary>
            public List<PolyCurve> holes = new List<Rhino.Geometry.PolyCurve>();
            public AxDomainEccentricity eccentricity = AxDomainEccentricity.Default;
            public double ribConstEcc;
            public Point3d p1_origin_ref;
            //var thickness
            public ENUM_DomainVariableThicknessType dvttype = ENUM_DomainVariableThicknessType.Default;
            public ENUM_AutoExcentricityType aetypeX;
            public ENUM_AutoExcentricityType aetypeY;
            public double xh;
            public double xw;
            public double xd;
            public double xConstEcc;
            public double yh;
            public double yw;
            public double yd;
            public double yConstEcc;
            public bool isActual;
            public ENUM_XYDirection dir;
            //Hollow
            public double d_DIST;
            public ENUM_HollowHoleType holeType;
            public double Fi_diameter;
            public double b_width;
            public double h_height;
            //XLAM
            public AxXLAMPanel xlamPanel;
            public ENUM_XLAMTopLayerDirection topLayDir;
            public ENUM_XLAMServiceClass serviceClass;
            public double k_def;
            public bool k_sys;
            public bool k_fin;

            public Material ribMaterial;
            public CrossSection ribCRS;

            //Beam-plate
            public ENUM_DomainCompRibEccType ribEccType;
            public bool hasCustomShear;
            public double customShear;
            public bool actualRibs;
            #endregion
            #region Sandwich
            /// <summary>
            /// Each instance allocates its own 3x3 and 2x2 matrices; the factory constructor
            /// replaces them with its arguments.
            /// </summary>
            public Matrix A = new Matrix(3, 3);
            public Matrix B = new Matrix(3, 3);
            public Matrix D = new Matrix(3, 3);
            public Matrix S = new Matrix(2, 2);
            public Material plateMaterial;
            public Material infillMaterial;
            #endregion
            #region Trapezoid
            public double trap_h;
            public double trap_t;
            public double trap_v;
            public double trap_d;
            public double trap_b;
            public double trap_w;
            public double trap_p;
            public double trap_eta;
            #endregion
            #region Style
            public uint materialColor;
            public uint contourColor;
            public bool meshExists;
            public AxReference refX;
            public AxReference refZ;
            #endregion
            #endregion
            /// <summary>
            /// General constructor that sets TYPE to SIMPLE and stores the given geometry,
            /// material, thickness, eccentricity, holes, colours and references. The curve list is
            /// kept by reference, not copied.
            /// </summary>
            public AxisDomain(List<Curve> mesh, ENUM_SurfaceType surfaceType, Material material, AxDomainThickness varThickness,
                AxDomainEccentricity varEccentricity,
                List<PolyCurve> holes, uint materialColor, uint contourColor, AxReference refX, AxReference refZ, int id = -1) : base(id)
            {
                TYPE = DomainType.SIMPLE;
                this.polyline = mesh;
                this.surfaceType = surfaceType;
                this.material = material;
                this.thickness = varThickness;
                this.eccentricity = varEccentricity;
                this.holes = holes;
                this.materialColor = materialColor;
                this.contourColor = contourColor;
                this.refX = refX;
                this.refZ = refZ;
            }
            /// <summary>
            /// Delegates to the general constructor with default settings, an empty hole list and
            /// both colours at UInt32.MaxValue, drawing a new id from AxisMember.counter.
            /// </summary>
            public AxisDomain(List<Curve> polyline) : this(polyline, ENUM_SurfaceType.Default, Material.Default, AxDomainThickness.Default, AxDomainEccentricity.Default, new List<PolyCurve>(), System.UInt32.MaxValue, System.UInt32.MaxValue, AxReference.Default, AxReference.Default)
            {
                TYPE = DomainType.SIMPLE;
            }
            /// <summary>
            /// Same as the single-list constructor, but with the given material.
            /// </summary>
            public AxisDomain(List<Curve> polyline, Material material) : this(polyline, ENUM_SurfaceType.Default, material, AxDomainThickness.Default, AxDomainEccentricity.Default, new List<PolyCurve>(), System.UInt32.MaxValue, System.UInt32.MaxValue, AxReference.Default, AxReference.Default)
            {
                TYPE = DomainType.SIMPLE;
            }
            /// <summary>
            /// One shared instance; AxSelfWeight.Default and AxThermalLoad.Default hold this same
            /// object as their domain part.
            /// </summary>
            public static AxisDomain Default { get; }
            static AxisDomain()
            {
                // Uses the full factory constructor with empty curve and hole lists and a
                // Point3d.Unset origin. All numbers are zero, the rib material, rib cross section,
                // plate material and infill material are null, and both colours are
                // UInt32.MaxValue.
                Default = new AxisDomain(new List<Curve>(), ENUM_SurfaceType.Default, Material.Default, AxDomainThickness.Default, new List<PolyCurve>(), 0, AxDomainEccentricity.Default, new Point3d(Point3d.Unset), ENUM_DomainVariableThicknessType.Default, ENUM_AutoExcentricityType.Default, ENUM_AutoExcentricityType.Default,
                0, 0, 0, 0, 0, 0, 0, 0,
                false, ENUM_XYDirection.Default, 0, ENUM_HollowHoleType.Default, 0, 0, 0, AxXLAMPanel.Default, ENUM_XLAMTopLayerDirection.Default, ENUM_XLAMServiceClass.Default, 0, false, false, null, null,
                ENUM_DomainCompRibEccType.Default, false, 0, false, new Matrix(3, 3), new Matrix(3, 3), new Matrix(3, 3), new Matrix(2, 2), null, null,
                0, 0, 0, 0, 0, 0, 0, 0, System.UInt32.MaxValue, System.UInt32.MaxValue, false, AxReference.Default, AxReference.Default);
            }

            #region XLAM factory extra constructur
            /// <summary>
            /// XLAM constructor. It sets TYPE to XLAM, stores the panel and its options, and hands
            /// the constant eccentricity to SetDomainConstantEccentricity rather than to a field.
            /// Thickness and eccentricity keep their field initializer defaults.
            /// </summary>
            public AxisDomain(List<Curve> polyline, ENUM_SurfaceType surfaceType, Material material, double domConstEcc, List<PolyCurve> holes, AxXLAMPanel xlamPanel, ENUM_XLAMTopLayerDirection topLayDir, ENUM_XLAMServiceClass serviceClass, double k_def, bool k_sys, bool k_fin, uint materialColor, uint contourColor, AxReference refX, AxReference refZ)  : base(-1)
            {
                TYPE = DomainType.XLAM;
                this.polyline = polyline;
                this.surfaceType = surfaceType;
                this.material = material;
                this.holes = holes;
                this.xlamPanel = xlamPanel;
                this.topLayDir = topLayDir;
                this.serviceClass = serviceClass;
                this.k_def = k_def;
                this.k_sys = k_sys;
                this.k_fin = k_fin;
                SetDomainConstantEccentricity(domConstEcc);
                this.materialColor = materialColor;
                this.contourColor = contourColor;
                this.refX = refX;
                this.refZ = refZ;
            }
            #endregion
            /// <summary>
            /// FACTORY THE EXTRA CONSTRUCTOR
            /// </summary>
            public AxisDomain(List<Curve> polyline, ENUM_SurfaceType surfaceType, Material material, AxDomainThickness varThickness,
            List<PolyCurve> holes, double constEccentricity, AxDomainEccentricity varEccentricity, Point3d p1_origin_ref, ENUM_DomainVariableThicknessType dvttype,
            ENUM_AutoExcentricityType aetype1, ENUM_AutoExcentricityType aetype2, double xh, double xw, double xd, double xEcc, double yh, double yw, double yd, double yEcc,
            bool isActual, ENUM_XYDirection dir, double d_DIST, ENUM_HollowHoleType holeType, double Fi_diameter, double b_width, double h_height, AxXLAMPanel xlamPanel, ENUM_XLAMTopLayerDirection topLayDir,
            ENUM_XLAMServiceClass serviceClass, double k_def, bool k_sys, bool k_fin, Material ribMaterial, CrossSection ribCRS, ENUM_DomainCompRibEccType ribecctype,
            bool hasCustomShear, double customShear, bool actualRibs,
            Matrix A, Matrix B, Matrix D, Matrix S, Material plateMaterial, Material infillMaterial,
            double trap_h, double trap_t, double trap_v, double trap_d, double trap_b, double trap_w, double trap_p, double trap_eta,
            uint materialColor, uint contourColor, bool meshExists, AxReference refX, AxReference refZ) : base(-1)
            {
                // Stores every argument one to one, except that constEccentricity goes into
                // ribConstEcc, and aetype1 and aetype2 go into aetypeX and aetypeY.
                this.polyline = polyline;
                this.surfaceType = surfaceType;
                this.material = material;
                thickness = varThickness;
                this.holes = holes;
                eccentricity = varEccentricity;
                this.p1_origin_ref = p1_origin_ref;
                this.dvttype = dvttype;
                this.aetypeX = aetype1;
                this.aetypeY = aetype2;
                this.xh = xh;
                this.xw = xw;
                this.xd = xd;
                this.xConstEcc = xEcc;
                this.yh = yh;
                this.yw = yw;
                this.yd = yd;
                this.yConstEcc = yEcc;
                this.isActual = isActual;
                ribConstEcc = constEccentricity;
                this.dir = dir;
                this.d_DIST = d_DIST;
                this.holeType = holeType;
                this.Fi_diameter = Fi_diameter;
                this.b_width = b_width;
                this.h_height = h_height;
                this.xlamPanel = xlamPanel;
                this.topLayDir = topLayDir;
                this.serviceClass = serviceClass;
                this.k_def = k_def;
                this.k_sys = k_sys;
                this.k_fin = k_fin;
                this.ribMaterial = ribMaterial;
                this.ribCRS = ribCRS;
                this.ribEccType = ribecctype;
                this.hasCustomShear = hasCustomShear;
                this.customShear = customShear;
                this.actualRibs = actualRibs;

                // The matrices are stored by reference, replacing the ones allocated by the field
                // initializers, so the caller's Matrix objects are shared.
                this.A = A;
                this.B = B;
                this.D = D;
                this.S = S;
                this.plateMaterial = plateMaterial;
                this.infillMaterial = infillMaterial;

                this.trap_h = trap_h;
                this.trap_t = trap_t;
                this.trap_v = trap_v;
                this.trap_d = trap_d;
                this.trap_b = trap_b;
                this.trap_w = trap_w;
                this.trap_p = trap_p;
                this.trap_eta = trap_eta;

                this.materialColor = materialColor;
                this.contourColor = contourColor;
                this.meshExists = meshExists;
                this.refX = refX;
                this.refZ = refZ;
            }
        }
    }
}
