// Stand-in for Grasshopper: one item of a custom preview (geometry that draws itself).
namespace Grasshopper.Kernel.Components
{
    public class GH_CustomPreviewItem
    {
        public IGH_PreviewData Geometry { get; set; }
    }
}
