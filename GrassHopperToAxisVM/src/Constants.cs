// The plug-in's own constants (GH_Mat_Custom uses them).
namespace GrassHopperToAxisVM
{
    public static class Constants
    {
        /// <summary>
        /// National design code that the custom material's design code input starts from.
        /// </summary>
        public const AxisVM.ENationalDesignCode ndc_custom = AxisVM.ENationalDesignCode.ndcEuroCode;
    }
}
