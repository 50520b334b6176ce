// The viewport preview of a moving load (Structs.AxMovingLoad), which the
// AxMovingLoad goo and its parameter (AxisVMAdditionalLoad.cs) call, drawn like the loads beside it
// in Structs.AnalysisSettingsAndLoads.cs: the lines of a beam load, the path and the domains or panels of a domain load.
using Grasshopper.Kernel;
using Rhino.Geometry;

namespace GrassHopperToAxisVM
{
    public partial class Structs
    {
        public partial class AxMovingLoad
        {
            public BoundingBox ClippingBox
            {
                get
                {
                    BoundingBox box = BoundingBox.Empty;
                    if (axLines != null)
                        foreach (AxisLine l in axLines)
                            if (l != null) box.Union(l.ClippingBox);
                    if (path != null)
                        foreach (Point3d p in path) box.Union(p);
                    if (axDomainsOrPanels != null)
                        foreach (var goo in axDomainsOrPanels)
                            if (goo is IGH_PreviewData pd) box.Union(pd.ClippingBox);
                    return box;
                }
            }

            public void DrawViewportWires(GH_PreviewWireArgs args)
            {
                if (axLines != null)
                    foreach (AxisLine l in axLines)
                        if (l != null) l.DrawViewportWires(args);
                if (path != null && path.Count > 1)
                    args.Pipeline.DrawDottedPolyline(path, args.Color, false);
                if (axDomainsOrPanels != null)
                    foreach (var goo in axDomainsOrPanels)
                        if (goo is IGH_PreviewData pd) pd.DrawViewportWires(args);
            }
        }
    }
}
