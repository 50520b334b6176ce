/*
 * Models AxisVM link elements and the folder and part tree that groups model items, all as nested
 * classes of Structs. AxLink.SetupAxItem reads every link from the model through AxisAppData. It
 * reuses lines already in lines_sent, or loads and caches them there. It then appends the finished
 * links to links_sent. Each AxLink can print itself, give a bounding box and draw preview wires
 * for its node-to-node or line-to-line form. AxisPartFolder and AxisPart form a tab-delimited
 * folder tree of items, with deep cloning, structural equality, an indented text dump and preview
 * of the parts they hold directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using AxisVM;
using Grasshopper.Kernel;
using Rhino.Geometry;

namespace GrassHopperToAxisVM
{
    public partial class Structs
    {
        /// <summary>
        /// A link between model elements, kept in one of two forms chosen by linkType.t. The
        /// node-to-node form uses line, masterPoint, csys and reference. The line-to-line form uses
        /// line as master plus slaveLine, masterStartLink and masterEndLink. Fields the active form
        /// does not use stay null or zero, so code that reads them must branch on linkType first.
        /// </summary>
        public class AxLink : IAXISVMItem
        {
            /// <summary>
            /// The initializer gives every instance its own ENUM_LineType object. The two short
            /// constructors then retarget it by setting its t, so they never touch a shared
            /// instance.
            /// </summary>
            public ENUM_LineType linkType = new ENUM_LineType(7);

            /// <summary>
            /// For a node-to-node link this is the link's own line; for a line-to-line link it is
            /// the master line. ToString, ClippingBox and DrawViewportWires index line.line
            /// directly for node-to-node links, so it must hold at least one curve there.
            /// </summary>
            public AxisLine line;
            public AxisLine slaveLine;
            public AxisLine masterStartLink;
            public AxisLine masterEndLink;

            public ENUM_System csys;
            /// <summary>
            /// 1 selects the start of the first curve in line as the master node; ToString,
            /// ClippingBox and DrawViewportWires treat any other value as the end of the last
            /// curve.
            /// </summary>
            public int masterPoint;

            /// <summary>
            /// Only framed and drawn when its type is neither RT_NONE nor RT_ANGLE; ToString
            /// mentions it only when its axisid is above zero.
            /// </summary>
            public AxReference reference;
            public ENUM_BeamRibDistributionType positionType;
            public double position;

            public XYZXXYYZZ stiffnesses;
            public XYZXXYYZZ resistances;

            /// <summary>
            /// Gates whether ToString prints nonlinearity and resistances; SetupAxItem sets it from
            /// the model values rather than from a stored flag.
            /// </summary>
            public bool isNonlinear = false;
            public XYZXXYYZZ nonlinearity;

            /// <summary>
            /// Stays -100 until SetupAxItem stores the link's 1-based index in the model's link
            /// list; GetHashCode returns it and Clone copies it.
            /// </summary>
            public int axisid = -100;

            /// <summary>
            /// A node-to-node link whose line fields hold the AxisLine.Default instance itself, not
            /// copies, with zero master point and position.
            /// </summary>
            public static AxLink Default { get; } = new AxLink(
                new ENUM_LineType(AxisVM.ELineType.LT_NN_LINK),
                AxisLine.Default,
                AxisLine.Default,
                AxisLine.Default,
                AxisLine.Default,
                ENUM_System.Default,
                0,
                AxReference.Default,
                ENUM_BeamRibDistributionType.Default,
                0.0,
                XYZXXYYZZ.Default,
                XYZXXYYZZ.Default,
                false,
                XYZXXYYZZ.Default
            );

            /// <summary>
            /// Builds a node-to-node link; slaveLine, masterStartLink and masterEndLink stay null.
            /// Note that nonlinearity comes before resistances here, the reverse of the full
            /// constructor.
            /// </summary>
            public AxLink(AxisLine line, int masterPoint, ENUM_System csys, AxReference reference, ENUM_BeamRibDistributionType positionType, double position, XYZXXYYZZ stiffnesses, bool isNonlinear, XYZXXYYZZ nonlinearity, XYZXXYYZZ resistances)
            {
                linkType.t = AxisVM.ELineType.LT_NN_LINK;
                this.line = line;
                this.csys = csys;
                this.masterPoint = masterPoint;
                this.reference = reference;
                this.positionType = positionType;
                this.position = position;
                this.stiffnesses = stiffnesses;
                this.isNonlinear = isNonlinear;
                this.nonlinearity = nonlinearity;
                this.resistances = resistances;

            }
            /// <summary>
            /// Builds a line-to-line link; csys and reference stay null and masterPoint stays 0, so
            /// ToString and ClippingBox never read them for this form.
            /// </summary>
            public AxLink(AxisLine masterLine, AxisLine slaveLine, AxisLine masterStartLink, AxisLine masterEndLink, ENUM_BeamRibDistributionType positionType, double position, XYZXXYYZZ stiffnesses, bool isNonlinear, XYZXXYYZZ nonlinearity, XYZXXYYZZ resistances)
            {
                linkType.t = AxisVM.ELineType.LT_LL_LINK;
                this.line = masterLine;
                this.slaveLine = slaveLine;
                this.masterStartLink = masterStartLink;
                this.masterEndLink = masterEndLink;
                this.positionType = positionType;
                this.position = position;
                this.stiffnesses = stiffnesses;
                this.isNonlinear = isNonlinear;
                this.nonlinearity = nonlinearity;
                this.resistances = resistances;
            }

            /// <summary>
            /// Sets every field as given, including linkType, so Clone can rebuild either form
            /// exactly; resistances comes before nonlinearity in this signature.
            /// </summary>
            public AxLink(ENUM_LineType linkType, AxisLine line, AxisLine slaveLine, AxisLine masterStartLink, AxisLine masterEndLink, ENUM_System csys, int masterPoint, AxReference reference, ENUM_BeamRibDistributionType positionType, double position, XYZXXYYZZ stiffnesses, XYZXXYYZZ resistances, bool isNonlinear, XYZXXYYZZ nonlinearity)
            {
                this.linkType = linkType;
                this.line = line;
                this.slaveLine = slaveLine;
                this.masterStartLink = masterStartLink;
                this.masterEndLink = masterEndLink;
                this.csys = csys;
                this.masterPoint = masterPoint;
                this.reference = reference;
                this.positionType = positionType;
                this.position = position;
                this.stiffnesses = stiffnesses;
                this.resistances = resistances;

                this.isNonlinear = isNonlinear;
                this.nonlinearity = nonlinearity;
            }

            public override int GetHashCode() => axisid;
            /// <summary>
            /// Compares every content field but not axisid. Each reference field counts as matching
            /// when both sides are null or both are non-null and Equals each other; one null side
            /// makes the links unequal.
            /// </summary>
            public override bool Equals(object? obj)
            {
                if (obj == null || this.GetType().Equals(obj.GetType()) == false)
                {
                    return false;
                }
                else
                {
                    // The GetType check above guarantees obj is an AxLink here, so the cast cannot
                    // fail.
                    AxLink? item = (AxLink)obj;

                    bool isEqual = true;

                    isEqual = isEqual && ((linkType != null && item.linkType != null && linkType.Equals(item.linkType)) || (linkType == null && item.linkType == null));
                    isEqual = isEqual && ((line != null && item.line != null && line.Equals(item.line)) || (line == null && item.line == null));
                    isEqual = isEqual && ((slaveLine != null && item.slaveLine != null && slaveLine.Equals(item.slaveLine)) || (slaveLine == null && item.slaveLine == null));
                    isEqual = isEqual && ((masterStartLink != null && item.masterStartLink != null && masterStartLink.Equals(item.masterStartLink)) || (masterStartLink == null && item.masterStartLink == null));
                    isEqual = isEqual && ((masterEndLink != null && item.masterEndLink != null && masterEndLink.Equals(item.masterEndLink)) || (masterEndLink == null && item.masterEndLink == null));
                    isEqual = isEqual && masterPoint == item.masterPoint &&
                        position == item.position;
                    isEqual = isEqual && ((csys != null && item.csys != null && csys.Equals(item.csys)) || (csys == null && item.csys == null));
                    isEqual = isEqual && ((reference != null && item.reference != null && reference.Equals(item.reference)) || (reference == null && item.reference == null));
                    isEqual = isEqual && ((positionType != null && item.positionType != null && positionType.Equals(item.positionType)) || (positionType == null && item.positionType == null));
                    isEqual = isEqual && ((stiffnesses != null && item.stiffnesses != null && stiffnesses.Equals(item.stiffnesses)) || (stiffnesses == null && item.stiffnesses == null));
                    isEqual = isEqual && ((resistances != null && item.resistances != null && resistances.Equals(item.resistances)) || (resistances == null && item.resistances == null));
                    isEqual = isEqual && ((nonlinearity != null && item.nonlinearity != null && nonlinearity.Equals(item.nonlinearity)) || (nonlinearity == null && item.nonlinearity == null));
                    isEqual = isEqual && isNonlinear == item.isNonlinear;

                    return isEqual;
                }
            }
            /// <summary>
            /// Deep copy made through the full constructor: each sub-object is cloned through its
            /// own Clone, null sub-objects stay null, and the model index is carried over so the
            /// copy still maps to the same link.
            /// </summary>
            public AxLink Clone()
            {
                AxLink clone = new AxLink(
                    linkType?.Clone(),
                    (AxisLine?)line?.Clone(),
                    (AxisLine?)slaveLine?.Clone(),
                    (AxisLine?)masterStartLink?.Clone(),
                    (AxisLine?)masterEndLink?.Clone(),
                    csys?.Clone(),
                    masterPoint,
                    reference?.Clone(),
                    positionType?.Clone(),
                    position,
                    stiffnesses?.Clone(),
                    resistances?.Clone(),
                    isNonlinear,
                    nonlinearity?.Clone());

                clone.axisid = axisid;

                return clone;
            }
            /// <summary>
            /// Builds a multi-line summary whose sections depend on linkType. Curve lengths go
            /// through Math.Round with no digits, so a line of curves 2.4 and 3.6 long prints "2 m,
            /// 4 m", and 2.5 prints 2 under the default midpoint rule.
            /// </summary>
            public override string ToString()
            {
                StringBuilder output = new StringBuilder();

                if (linkType.t == AxisVM.ELineType.LT_NN_LINK)
                {
                    output.Append("NN Link length: ");

                    // Lists each curve's length, comma separated, with a newline only after the
                    // last one; an empty line.line leaves the header without a line break.
                    for (int i = 0; i < line.line.Count; i++)
                    {


                        output.Append(Math.Round(line.line[i].GetLength()))
                            .Append(" m");
                        if (i != line.line.Count - 1)
                            output.Append(", ");
                        else output.Append("\n");
                    }
                    output
                        .Append("Master point: ")
                        .Append((masterPoint == 1) ? "start\n" : "end\n")
                        .Append("Coord. sys: ")
                        .Append(csys)
                        .Append("\n");

                    if (reference != null && reference.axisid > 0)
                        output.Append("User-defined reference.\n");

                    // Position gets a " m" suffix only for the LENGTH distribution type; other
                    // types print the bare number.
                    output.Append("Position type: ")
                    .Append(positionType)
                    .Append("\n")
                    .Append("Position: ")
                    .Append(position)
                    .Append((positionType.t == AxisVM.EBeamRibDistributionType.LENGTH ? " m\n" : "\n"));

                    output.Append("Stiffnesses: ")
                    .Append(stiffnesses)
                    .Append("\n");

                    if (isNonlinear)
                    {
                        output.Append("Nonlin. types: ")
                            .Append(nonlinearity)
                            .Append("\n");
                        output.Append("Resistances: ")
                            .Append(resistances)
                            .Append("\n");
                    }

                    return output.ToString();
                }
                else
                {
                    // Any link type other than node-to-node lands here; if it is not line-to-line
                    // either, the builder stays empty and an empty string is returned.
                    StringBuilder output_ll = new StringBuilder();

                    if (linkType.t == AxisVM.ELineType.LT_LL_LINK)
                    {
                        output_ll.Append("LL Link:\n");

                        output_ll.Append("Length of master line: ");

                        // The same length listing is repeated for the master line, slave line and
                        // both master links, so all four must be non-null for a line-to-line link.
                        for (int i = 0; i < line.line.Count; i++)
                        {
                            output_ll.Append(Math.Round(line.line[i].GetLength()))
                                .Append(" m");
                            if (i != line.line.Count - 1)
                                output_ll.Append(", ");
                            else output_ll.Append("\n");
                        }
                        output_ll.Append("Length of slave line: ");

                        for (int i = 0; i < slaveLine.line.Count; i++)
                        {
                            output_ll.Append(Math.Round(slaveLine.line[i].GetLength()))
                                .Append(" m");
                            if (i != slaveLine.line.Count - 1)
                                output_ll.Append(", ");
                            else output_ll.Append("\n");
                        }
                        output_ll.Append("Length of master start link: ");

                        for (int i = 0; i < masterStartLink.line.Count; i++)
                        {
                            output_ll.Append(Math.Round(masterStartLink.line[i].GetLength()))
                                .Append(" m");
                            if (i != masterStartLink.line.Count - 1)
                                output_ll.Append(", ");
                            else output_ll.Append("\n");
                        }
                        output_ll.Append("Length of master end link: ");

                        for (int i = 0; i < masterEndLink.line.Count; i++)
                        {
                            output_ll.Append(Math.Round(masterEndLink.line[i].GetLength()))
                                .Append(" m");
                            if (i != masterEndLink.line.Count - 1)
                                output_ll.Append(", ");
                            else output_ll.Append("\n");
                        }

                        output_ll.Append("Position type: ")
                            .Append(positionType)
                            .Append("\n");
                        output_ll.Append("Position: ")
                            .Append(position)
                            .Append(positionType.t == AxisVM.EBeamRibDistributionType.LENGTH ? " m\n" : "\n");

                        output_ll.Append("Stiffnesses: ")
                            .Append(stiffnesses)
                            .Append("\n");

                        if (isNonlinear)
                        {
                            output_ll.Append("Nonlin. types: ")
                            .Append(nonlinearity)
                            .Append("\n");
                            output_ll.Append("Resistances: ")
                                .Append(resistances)
                                .Append("\n");
                        }
                    }

                    return output_ll.ToString();
                }
            }

            /// <summary>
            /// Unites the line's box with the boxes of whatever geometry the current link form
            /// draws, so the preview is not clipped.
            /// </summary>
            public BoundingBox ClippingBox
            {
                get
                {
                    BoundingBox output = new BoundingBox();

                    if (line != null)
                        output.Union(line.ClippingBox);

                    if (linkType.t == AxisVM.ELineType.LT_NN_LINK)
                    {
                        // Picks the same master node that DrawViewportWires marks, so the drawn
                        // point always falls inside the box.
                        Point3d masterPt = Point3d.Unset;

                        if (masterPoint == 1)
                        {
                            masterPt = line.line[0].PointAtStart;
                        }
                        else
                        {
                            masterPt = line.line[line.line.Count - 1].PointAtEnd;
                        }

                        // A single point gives a zero-size box, so it is grown by 1 in every
                        // direction; a node at (5,0,0) yields a box from (4,-1,-1) to (6,1,1).
                        BoundingBox nodalBBox = new BoundingBox(masterPt, masterPt);
                        nodalBBox.Inflate(1);
                        output.Union(nodalBBox);

                        // References of type NONE or ANGLE have no geometry of their own to frame.
                        if (reference != null && (reference.refType.t != AxisVM.EReferenceType.RT_NONE && reference.refType.t != AxisVM.EReferenceType.RT_ANGLE))
                            output.Union(reference.ClippingBox);
                    }
                    else if (linkType.t == AxisVM.ELineType.LT_LL_LINK)
                    {
                        // For line-to-line links the slave line and both master links are added
                        // when present.
                        if (slaveLine != null)
                            output.Union(slaveLine.ClippingBox);

                        if (masterStartLink != null)
                            output.Union(masterStartLink.ClippingBox);

                        if (masterEndLink != null)
                            output.Union(masterEndLink.ClippingBox);
                    }

                    return output;
                }
            }

            public GHAxSelectItemType SelectItemType => GHAxSelectItemType.sitLink;

            /// <summary>
            /// Draws the line, then the extras of the active link form: a 3-pixel round point at
            /// the master node for node-to-node links, or the slave line and the master links for
            /// line-to-line links.
            /// </summary>
            public void DrawViewportWires(GH_PreviewWireArgs args)
            {
                if (line != null)
                    line.DrawViewportWires(args);

                if (linkType.t == AxisVM.ELineType.LT_NN_LINK)
                {
                    Point3d masterPt = Point3d.Unset;

                    if (masterPoint == 1)
                        masterPt = line.line[0].PointAtStart;
                    else
                        masterPt = line.line[line.line.Count - 1].PointAtEnd;

                    args.Pipeline.DrawPoint(masterPt, Rhino.Display.PointStyle.RoundSimple, 3, args.Color);

                    if (reference != null && (reference.refType.t != AxisVM.EReferenceType.RT_NONE && reference.refType.t != AxisVM.EReferenceType.RT_ANGLE))
                        reference.DrawViewportWires(args);
                }
                else if (linkType.t == AxisVM.ELineType.LT_LL_LINK)
                {
                    if (slaveLine != null)
                        slaveLine.DrawViewportWires(args);

                    if (masterStartLink != null)
                    {
                        // An empty master start link returns from the whole method, so the master
                        // end link is not drawn in that case.
                        if (masterStartLink.line.Count == 0)
                            return;
                        // Each curve of a master link is shown as a patterned straight segment
                        // from its start point to its end point, not along the curve itself.
                        foreach (Curve c in masterStartLink.line)
                            args.Pipeline.DrawPatternedLine(c.PointAtStart, c.PointAtEnd, args.Color, 0x1111, 3);
                    }

                    if (masterEndLink != null)
                    {
                        if (masterEndLink.line.Count == 0)
                            return;
                        foreach (Curve c in masterEndLink.line)
                            args.Pipeline.DrawPatternedLine(c.PointAtStart, c.PointAtEnd, args.Color, 0x1111, 3);
                    }
                }

            }

            /// <summary>
            /// Creates a fresh component of the matching kind only to read its input parameter
            /// list. For every line type other than the two link types, obj stays null before the
            /// dereference below.
            /// </summary>
            public List<IGH_Param> GetIGHParamList(bool param = false)
            {
                GH_Component? obj = null;

                switch (linkType.t)
                {
                    case AxisVM.ELineType.LT_TRUSS:
                    case AxisVM.ELineType.LT_BEAM:
                    case AxisVM.ELineType.LT_RIB:
                    case AxisVM.ELineType.LT_CABLE:
                    case AxisVM.ELineType.LT_SPRING:
                    case AxisVM.ELineType.LT_GAP:
                    case AxisVM.ELineType.LT_RIGIDLINK:
                    case AxisVM.ELineType.LT_SIMPLELINE:
                        break;
                    case AxisVM.ELineType.LT_NN_LINK:
                        obj = new GH_NNLink();
                        break;
                    case AxisVM.ELineType.LT_LL_LINK:
                        obj = new GH_LLLink();
                        break;
                }

                var list = obj!.Params.Input;

                return list;
            }

            /// <summary>
            /// Reads every link element from the open AxisVM model into appData.links_sent. It
            /// returns false only when appData or its model is missing; otherwise it returns true
            /// after processing all links. The instance it is called on is not used; results go
            /// only to appData.
            /// </summary>
            public bool SetupAxItem(AxisAppData appData)
            {
                List<AxLink> axLinks = new List<AxLink>();

                IAxisVMModel? model = appData?.GetAxModel();

                if (model == null)
                    return false;

                IAxisVMLinkElements linkElements = model.LinkElements;

                int linkCount = linkElements.Count;

                // Model link indexes run from 1 to Count inclusive; the same index becomes the
                // link's axisid below.
                for (int linkIndex = 1; linkIndex <= linkCount; linkIndex++)
                {
                    RLinkElementRec rLinkElementRec = new();
                    linkElements.GetRec(linkIndex, ref rLinkElementRec);
                    AxisVM.ELinkElementType type = linkElements.LinkElementType[linkIndex];

                    AxLink? link = null;

                    // Only leNN is checked explicitly; every other link element type is read as a
                    // line-to-line record.
                    if (type == ELinkElementType.leNN)
                    {
                        RNNLinkElementRec nnLink = rLinkElementRec.NNLinkElementRec;
                        int lineID = nnLink.LineId;
                        // Reuses an already known line whose axisid_line list holds this id.
                        // Otherwise the line is loaded from the model and added to lines_sent at
                        // once, so later links that share the line find the same object.
                        AxisLine? masterLine = appData.lines_sent.Find(x => x.axisid_line.Contains(lineID));

                        if (masterLine == null)
                        {
                            masterLine = AxisLine.GetAxisLine(appData.points_sent, model, lineID);
                            appData.lines_sent.Add(masterLine);
                        }

                        int refZID = nnLink.RefZId;
                        // Falls back to a copy of the default reference so the link never holds
                        // the shared Default instance; the lookup below runs only after Any has
                        // confirmed a match, so Find does not return null.
                        AxReference reference = AxReference.Default.Clone();

                        if (appData.references_sent.Any(x => x.axisid == refZID))
                        {
                            reference = appData.references_sent.Find(x => x.axisid == refZID);
                        }

                        RStiffnesses stiffnesses = nnLink.Stiffnesses;
                        RResistances resistances = nnLink.Resistances;

                        RNonLinearity nonlinearity = nnLink.NonLinearity;

                        // The link counts as nonlinear if any of the six resistances is nonzero or
                        // any of the six nonlinearity values differs from
                        // lnlTensionAndCompression. For example resistances (0,0,5,0,0,0) with all
                        // six set to tension-and-compression still give true.
                        bool nonlin = false;
                        ELineNonLinearity empty = ELineNonLinearity.lnlTensionAndCompression;
                        if (resistances.x != 0 || resistances.y != 0 || resistances.z != 0 || resistances.xx != 0 || resistances.yy != 0 || resistances.zz != 0 ||
                            (nonlinearity.x != empty || nonlinearity.y != empty || nonlinearity.z != empty || nonlinearity.xx != empty || nonlinearity.yy != empty || nonlinearity.zz != empty))
                        {
                            nonlin = true;
                        }

                        // Nonlinearity enum values are stored as their integer codes in XYZXXYYZZ;
                        // note this constructor takes nonlinearity before resistances.
                        link = new AxLink(
                                masterLine,
                                nnLink.MasterPoint,
                                new ENUM_System(nnLink.SystemGLR),
                                reference,
                                new ENUM_BeamRibDistributionType(nnLink.PositionType),
                                nnLink.Position,
                                new XYZXXYYZZ(
                                    stiffnesses.x,
                                    stiffnesses.y,
                                    stiffnesses.z,
                                    stiffnesses.xx,
                                    stiffnesses.yy,
                                    stiffnesses.zz),
                                nonlin,
                                new XYZXXYYZZ(
                                    (int)nonlinearity.x,
                                    (int)nonlinearity.y,
                                    (int)nonlinearity.z,
                                    (int)nonlinearity.xx,
                                    (int)nonlinearity.yy,
                                    (int)nonlinearity.zz),
                                new XYZXXYYZZ(
                                    resistances.x,
                                    resistances.y,
                                    resistances.z,
                                    resistances.xx,
                                    resistances.yy,
                                    resistances.zz)
                        );
                    }
                    else
                    {
                        RLLLinkElementRec llLink = rLinkElementRec.LLLinkElementRec;
                        
                        int masterLineID = llLink.MasterLine;
                        int slaveLineID = llLink.SlaveLine;
                        int masterStartID = llLink.MasterStartLink;
                        int masterEndID = llLink.MasterEndLink;
                       
                        // Each of the four lines is looked up by id in lines_sent and loaded and
                        // cached on a miss, the same way as the node-to-node master line.
                        AxisLine? masterLine = appData.lines_sent.Find(x => x.axisid_line.Contains(masterLineID));

                        if (masterLine == null)
                        {
                            masterLine = AxisLine.GetAxisLine(appData.points_sent, model, masterLineID);
                            appData.lines_sent.Add(masterLine);
                        }

                        AxisLine? slaveLine = appData.lines_sent.Find(x => x.axisid_line.Contains(slaveLineID));

                        if (slaveLine == null)
                        {
                            slaveLine = AxisLine.GetAxisLine(appData.points_sent, model, slaveLineID);
                            appData.lines_sent.Add(slaveLine);
                        }

                        AxisLine? masterStartLink = appData.lines_sent.Find(x => x.axisid_line.Contains(masterStartID));

                        if (masterStartLink == null)
                        {
                            masterStartLink = AxisLine.GetAxisLine(appData.points_sent, model, masterStartID);
                            appData.lines_sent.Add(masterStartLink);
                        }

                        AxisLine? masterEndLink = appData.lines_sent.Find(x => x.axisid_line.Contains(masterEndID));

                        if (masterEndLink == null)
                        {
                            masterEndLink = AxisLine.GetAxisLine(appData.points_sent, model, masterEndID);
                            appData.lines_sent.Add(masterEndLink);
                        }

                        RStiffnesses stiffnesses = llLink.Stiffnesses;
                        RResistances resistances = llLink.Resistances;

                        RNonLinearity nonlinearity = llLink.NonLinearity;

                        bool nonlin = false;
                        ELineNonLinearity empty = ELineNonLinearity.lnlTensionAndCompression;
                        if (resistances.x != 0 || resistances.y != 0 || resistances.z != 0 || resistances.xx != 0 || resistances.yy != 0 || resistances.zz != 0 ||
                            (nonlinearity.x != empty || nonlinearity.y != empty || nonlinearity.z != empty || nonlinearity.xx != empty || nonlinearity.yy != empty || nonlinearity.zz != empty)
                            ) 
                        {
                            nonlin = true;
                        }

                        link = new AxLink(
                            masterLine,
                            slaveLine,
                            masterStartLink,
                            masterEndLink,
                            new ENUM_BeamRibDistributionType(llLink.PositionType),
                            llLink.Position,
                            new XYZXXYYZZ(
                                    stiffnesses.x,
                                    stiffnesses.y,
                                    stiffnesses.z,
                                    stiffnesses.xx,
                                    stiffnesses.yy,
                                    stiffnesses.zz),
                                nonlin,
                                new XYZXXYYZZ(
                                    (int)nonlinearity.x,
                                    (int)nonlinearity.y,
                                    (int)nonlinearity.z,
                                    (int)nonlinearity.xx,
                                    (int)nonlinearity.yy,
                                    (int)nonlinearity.zz),
                                new XYZXXYYZZ(
                                    resistances.x,
                                    resistances.y,
                                    resistances.z,
                                    resistances.xx,
                                    resistances.yy,
                                    resistances.zz)
                            );
                    }

                    // Links are gathered in a local list and added to links_sent in one step after
                    // the loop; lines loaded along the way are already in lines_sent by then.
                    link.axisid = linkIndex;
                    axLinks.Add(link);
                }

                appData.links_sent.AddRange(axLinks);

                return true;
            }
        }
        /// <summary>
        /// A node in a folder tree of parts. path is the tab-delimited chain of folder names from
        /// the root, so a root folder has path "\t" and folder A holds "\tA\t".
        /// </summary>
        public class AxisPartFolder
        {
            public string name = "";
            public string path = "\t";

            public List<AxisPartFolder> subFolders = new();
            public List<AxisPart> parts = new();

            /// <summary>
            /// Copied by Clone but not compared by Equals.
            /// </summary>
            public int subFolderID = -100;

            public AxisPartFolder(string name, string path, List<AxisPartFolder> subFolders, List<AxisPart> parts)
            {
                this.name = name;
                this.path = path;
                this.subFolders = subFolders;
                this.parts = parts;
            }

            /// <summary>
            /// Sets the path as a top-level folder: name "A" gives "\tA\t"; subFolders keeps its
            /// empty initial list.
            /// </summary>
            public AxisPartFolder(string name, List<AxisPart> parts)
            {
                this.name = name;
                this.parts = parts;
                this.path = "\t" + name + "\t";
            }


            public static AxisPartFolder Default { get; } = new AxisPartFolder("", "\t", new List<AxisPartFolder>(), new List<AxisPart>());

            /// <summary>
            /// Structural equality over name, path and the ordered subfolder and part lists, each
            /// checked element by element through their own Equals; subFolderID is ignored.
            /// </summary>
            public override bool Equals(object? obj)
            {
                if (obj == null || this.GetType().Equals(obj.GetType()) == false)
                {
                    return false;
                }
                else
                {
                    AxisPartFolder? item = (AxisPartFolder)obj;

                    bool isEqual = true;

                    isEqual = isEqual && ((name != null && item.name != null && name.Equals(item.name)) || (name == null && item.name == null));
                    isEqual = isEqual && ((path != null && item.path != null && path.Equals(item.path)) || (path == null && item.path == null));
                    isEqual = isEqual && ((subFolders != null && item.subFolders != null && subFolders.SequenceEqual(item.subFolders)) || (subFolders == null && item.subFolders == null));
                    isEqual = isEqual && ((parts != null && item.parts != null && parts.SequenceEqual(item.parts)) || (parts == null && item.parts == null));

                    return isEqual;
                }
            }
            /// <summary>
            /// Uses the subfolder count, which folders equal under Equals always share.
            /// </summary>
            public override int GetHashCode() => subFolders.Count;

            /// <summary>
            /// Recursively clones the whole subtree and every part, so the copy shares no folder or
            /// part objects with the original.
            /// </summary>
            public AxisPartFolder Clone()
            {
                var cloneSubFolders = subFolders.ConvertAll(x => x?.Clone());
                var cloneParts = parts.ConvertAll(x => x?.Clone());

                AxisPartFolder clone = new AxisPartFolder(name == null ? null : string.Copy(name), path == null ? null : string.Copy(path), cloneSubFolders, cloneParts);

                clone.subFolderID = this.subFolderID;

                return clone;
            }

            /// <summary>
            /// Adopts the given list as the subfolders and rewrites each child's path from this
            /// folder's path. Parent "\tA\t" with child "B" gives "\tA\tB\t". Only direct children
            /// are rewritten, so deeper folders keep their old paths unless this is called again at
            /// each level from the top down.
            /// </summary>
            public void AddSubFolders(List<AxisPartFolder> subFolders)
            {
                subFolders.ForEach(x => x.path = path + x.name + "\t");
                this.subFolders = subFolders;
            }

            /// <summary>
            /// Flattens a folder list depth first, putting each folder's descendant parts before
            /// its own. Folder A with part a1 and subfolder B with part b1 yields [b1, a1]. Parts
            /// of the folder that owns the list are not included.
            /// </summary>
            public static List<AxisPart> GetPartsFromFolderStructure(List<AxisPartFolder> subFolders)
            {
                List<AxisPart> parts = new();

                foreach (AxisPartFolder p in subFolders)
                {
                    parts.AddRange(GetPartsFromFolderStructure(p.subFolders));
                    parts.AddRange(p.parts);
                }

                return parts;
            }

            public override string ToString()
            {
                return ToString(0);
            }

            /// <summary>
            /// Writes this folder as "- name" at the given indent, with an empty name shown as
            /// "(root)", then its parts at indent + 5 and its subfolders at indent + 2. A part's
            /// ToString ends with a newline, so each part takes its own line.
            /// </summary>
            public string ToString(int indent)
            {
                StringBuilder text = new StringBuilder();
                string folderpath = name == "" ? "(root)" : name;

                text.Append((new string(' ', indent) + "- " + folderpath)).AppendLine();
                foreach (AxisPart p in parts)
                {
                    text.Append(string.Format("{0}{1}", new string(' ', indent + 5), p));
                }

                foreach (AxisPartFolder f in subFolders)
                {
                    text.Append(f.ToString(indent + 2));
                }

                return text.ToString();

            }

            /// <summary>
            /// Covers only the parts held directly in this folder; subfolders are not included. A
            /// folder with no parts returns BoundingBox.Empty.
            /// </summary>
            public BoundingBox ClippingBox
            {
                get
                {
                    BoundingBox bbox = new BoundingBox();

                    if (parts.Count == 0)
                    {
                        return BoundingBox.Empty;
                    }

                    foreach (AxisPart p in parts)
                    {
                        bbox.Union(p.ClippingBox);
                    }

                    return bbox;
                }
            }

            /// <summary>
            /// Like ClippingBox, draws only the parts held directly in this folder.
            /// </summary>
            public void DrawViewportWires(GH_PreviewWireArgs args)
            {
                if (parts.Count == 0)
                    return;

                foreach (AxisPart p in parts)
                {
                    p.DrawViewportWires(args);
                }
            }
        }

        public partial class AxisPart
        {
            public bool isCustomPart = true;
            public string name = "";
            public string fullName = "";

            /// <summary>
            /// Holds mixed model items as plain objects; Clone copies only the four item kinds it
            /// tests for.
            /// </summary>
            public List<object> axItems = new();

            /// <summary>
            /// Both ids start at -100; GetHashCode returns axisID and Clone copies both, but Equals
            /// compares neither.
            /// </summary>
            public int axisID = -100;
            public int axisUID = -100;

            /// <summary>
            /// fullName is not set here and stays empty until assigned separately.
            /// </summary>
            public AxisPart(bool isCustomPart, string name, List<object> axItems)
            {
                this.isCustomPart = isCustomPart;
                this.name = name;
                this.axItems = axItems;
            }

            public static AxisPart Default { get; } = new AxisPart(true, "", new List<object>());

            /// <summary>
            /// Equal when name, fullName, the custom flag and the item list in order all match;
            /// item lists compare element by element through each item's Equals.
            /// </summary>
            public override bool Equals(object? obj)
            {
                if (obj == null || this.GetType().Equals(obj.GetType()) == false)
                {
                    return false;
                }
                else
                {
                    AxisPart? item = (AxisPart)obj;

                    bool isEqual = true;

                    isEqual = isEqual && ((name != null && item.name != null && name.Equals(item.name)) || (name == null && item.name == null));
                    isEqual = isEqual && ((fullName != null && item.fullName != null && fullName.Equals(item.fullName)) || (fullName == null && item.fullName == null));
                    isEqual = isEqual && ((axItems != null && item.axItems != null && axItems.SequenceEqual(item.axItems)) || (axItems == null && item.axItems == null));
                    isEqual = isEqual && isCustomPart == item.isCustomPart;
                    return isEqual;
                }
            }
            public override int GetHashCode() => axisID;

            /// <summary>
            /// Builds a new item list by cloning each AxisMember, AxDiaphragm, AxRigidBody or
            /// AxLink. Items of any other type are left out of the copy, so the clone can hold
            /// fewer items than the source.
            /// </summary>
            public AxisPart Clone()
            {
                var cloneObjects = new List<object>();
                foreach (var o in axItems)
                {
                    if (o is AxisMember am)
                    {
                        cloneObjects.Add(am?.Clone()!);
                    }
                    else if (o is AxDiaphragm ad)
                    {
                        cloneObjects.Add(ad?.Clone()!);
                    }
                    else if (o is AxRigidBody ar)
                    {
                        cloneObjects.Add(ar?.Clone()!);
                    }
                    else if (o is AxLink al)
                    {
                        cloneObjects.Add(al?.Clone()!);
                    }

                }

                AxisPart clone = new AxisPart(isCustomPart, name == null ? null : string.Copy(name), cloneObjects);
                clone.fullName = fullName == null ? null : string.Copy(fullName);
                clone.axisID = axisID;
                clone.axisUID = axisUID;

                return clone;
            }

            /// <summary>
            /// Prints the name and item count followed by a newline, for example "P1 [3]";
            /// AxisPartFolder.ToString relies on that trailing newline to put each part on its own
            /// line.
            /// </summary>
            public override string ToString()
            {
                StringBuilder output = new StringBuilder();

                output.Append(string.Format("{0} [{1}]", name, axItems.Count)).AppendLine();

                return output.ToString();
            }
        }
    }
}
