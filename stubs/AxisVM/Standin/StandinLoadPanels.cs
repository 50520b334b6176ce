// Stand-in for the AxisVM application (a COM server that cannot run here): the load panels of a model.
namespace AxisVM.Standin
{
    /// <summary>A load panel made from a polygon has as many edges as the polygon has lines.</summary>
    public partial class StandinLoadPanels
    {
        protected internal override void StdOnAdded(string kind, StandinObject child, object[] args)
        {
            if (kind == "AddFromPolygon" && args[0] is StandinObject polygon) child.StdValues["EdgeCount"] = polygon.StdItems.Count;
        }
    }
}
