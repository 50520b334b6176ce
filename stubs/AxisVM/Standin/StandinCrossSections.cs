// Stand-in for the AxisVM application (a COM server that cannot run here): the cross-sections of a model.
using System;
using System.Collections.Generic;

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
            // A custom cross-section keeps the outline polygons it was made of.
            foreach (object a in args)
                if (a is AxisVMPolygon2dList polygons) child.StdValues["ShapePolygonList"] = polygons;
            if (!Shapes.TryGetValue(kind, out string shape)) return;
            if (kind == "AddDoubleU" && Array.Exists(args, a => a is ECrossSectionDoubleUType t && t.ToString().IndexOf("open", StringComparison.OrdinalIgnoreCase) >= 0))
                shape = "cssDoubleUopened";
            if (Enum.IsDefined(typeof(ECrossSectionShapeEx), shape))
                child.StdValues["CrossSectionShapeEx"] = Enum.Parse(typeof(ECrossSectionShapeEx), shape);
        }
    }
}
