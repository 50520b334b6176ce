// Stand-in for the AxisVM application (a COM server that cannot run here): the cross-sections of a model.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace AxisVM.Standin
{
    /// <summary>
    /// A cross-section added with Add&lt;Shape&gt; (AddRectangular, AddI, ...) or put in place with
    /// ReplaceWith&lt;Shape&gt; reports the ECrossSectionShapeEx of that shape, as the plug-in's
    /// parametric cross-sections pair them (the names are looked up when used).
    /// </summary>
    public partial class StandinCrossSections
    {
        static readonly Dictionary<string, string> Shapes = new Dictionary<string, string>
        {
            { "AddAsymmetricI", "ASYM_I" },
            { "AddBox", "BOX" },
            { "AddC", "C" },
            { "AddCircle", "O" },
            { "AddCircleHollow", "CIRCLE_HOLLOW" },
            { "AddComposite2IX", "COMPOSITE_2IX" },
            { "AddCompositeBox", "COMPOSITE_BOX" },
            { "AddCompositePipe", "COMPOSITE_PIPE" },
            { "AddCompositeRectangle", "COMPOSITE_QUAD" },
            { "AddCompositeRound", "COMPOSITE_ROUND" },
            { "AddDoubleI", "cssDoubleI" },
            { "AddDoubleIBox", "cssDoubleIBox" },
            { "AddDoubleL", "cssDoubleL" },
            { "AddDoubleLClosed", "ICST_DLC" },
            { "AddDoubleLFlange", "cssDoubleLflange" },
            { "AddDoubleU", "cssDoubleU" },
            { "AddDoubleWedgedI", "ICST_WD" },
            { "AddHSQ", "ICST_RSH" },
            { "AddHSQA", "ICST_CHSH" },
            { "AddI", "cssI" },
            { "AddIFB", "ECSS_IFB_Asym" },
            { "AddIHaunched", "cssHaunchedI" },
            { "AddL", "ECSS_L" },
            { "AddPipe", "ECSS_Pipe" },
            { "AddRectangular", "ECSS_Rect" },
            { "AddRectangularHollow", "ECSS_RectHollow" },
            { "AddRectangularRounded", "ECSS_RectHollowRounded" },
            { "AddRegularPolygon", "ECSS_RegularPolygon" },
            { "AddSFB", "ECSS_SFB" },
            { "AddT", "ECSS_T" },
            { "AddTTopHaunched", "ECSS_TTopHaunched" },
            { "AddTWallHaunched", "ECSS_TWallHaunched" },
            { "AddTrapezoid", "ECSS_Trapezoid" },
            { "AddU", "ECSS_UShape" },
            { "AddWedgedI", "ECSS_WedgedI" },
            { "AddZ", "ECSS_ZSection" },
        };

        protected internal override void StdOnAdded(string kind, StandinObject child, object[] args)
        {
            // A custom cross-section keeps the outline polygons it was made of, a parametric one
            // (every Add call but the custom and catalog ones) the outline of its size.
            foreach (object a in args)
                if (a is AxisVMPolygon2dList polygons) child.StdValues["ShapePolygonList"] = polygons;
            if (!kind.StartsWith("AddCustom") && !kind.StartsWith("AddFromCatalog")) child.StdValues["ShapePolygonList"] = Outline(kind, args);
            if (!Shapes.TryGetValue(kind, out string shape)) return;
            if (kind == "AddDoubleU" && Array.Exists(args, a => a is ECrossSectionDoubleUType t && t.ToString().IndexOf("open", StringComparison.OrdinalIgnoreCase) >= 0))
                shape = "cssDoubleUopened";
            if (Enum.IsDefined(typeof(ECrossSectionShapeEx), shape))
                child.StdValues["CrossSectionShapeEx"] = Enum.Parse(typeof(ECrossSectionShapeEx), shape);
        }

        /// <summary>
        /// The outline of a parametric cross-section: the rectangle its height and width span (the
        /// largest h and b its Add call gives, by parameter or record field; a round one's diameter
        /// both ways), centred on its axis, as lines of one polygon like a custom section's. A
        /// section given no size (a composite 2IX, made of another section) has none.
        /// </summary>
        static AxisVMPolygon2dList Outline(string kind, object[] args)
        {
            var names = typeof(StandinCrossSections).GetMethod(kind).GetParameters();
            var sizes = args.SelectMany((a, i) => a is double d ? new[] { (name: names[i].Name, size: d) }
                : a is ValueType ? a.GetType().GetFields().Where(f => f.FieldType == typeof(double)).Select(f => (name: f.Name, size: (double)f.GetValue(a))) : new (string name, double size)[0]).ToList();
            double Largest(string pattern) => sizes.Where(s => Regex.IsMatch(s.name, pattern)).Select(s => s.size).DefaultIfEmpty().Max();
            double h = Largest("^(h\\d?|d|RShape)$"), b = Largest("^(b\\w?|d|RShape)$");
            if (h == 0 || b == 0) return null;
            RPoint2d Corner(int i) => new RPoint2d { Coord1 = (i % 4 == 1 || i % 4 == 2 ? b : -b) / 2, Coord2 = (i % 4 < 2 ? -h : h) / 2 };
            var polygon = new AxisVMPolygon2dClass();
            for (int i = 0; i < 4; i++)
            {
                var line = new AxisVMLine2dClass();
                RPoint2d start = Corner(i), end = Corner(i + 1);
                line.SetLinePoints(ref start, ref end);
                polygon.AddLine(line);
            }
            var outline = new AxisVMPolygon2dListClass();
            outline.Add(polygon);
            return outline;
        }
    }
}
