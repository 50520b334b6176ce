// The result display settings of the V8p2 display component, which the
// AxDisplaySettings_OBSOLETE_V8p2 goo wraps. They take the same inputs as the current
// Structs.AxDisplaySettings and are built on it.
namespace GrassHopperToAxisVM
{
    public partial class Structs
    {
        /// <summary>
        /// Result display settings of V8p2; ApplyDisplaySettings shows them in the model's window
        /// as the current settings do.
        /// </summary>
        public class AxDisplaySettings_OBSOLETE_V8p2 : AxDisplaySettings
        {
            public AxDisplaySettings_OBSOLETE_V8p2(AxResultCase axResultCase,
                                    ENUM_View view,
                                    ENUM_Display display,
                                    ENUM_DisplayResultComponent resultComponent,
                                    double scale,
                                    ENUM_DisplayMode displayMode,
                                    bool deformedShape,
                                    WriteValuesTo writeValuesTo,
                                    bool autoScale,
                                    bool sectPlaneContour,
                                    ENUM_DisplayedEnvelopes displayedEnvelopes,
                                    AxColorLegend colorLegend)
                : base(axResultCase, view, display, resultComponent, scale, displayMode, deformedShape, writeValuesTo,
                       autoScale, sectPlaneContour, displayedEnvelopes, colorLegend)
            {
            }

            /// <summary>
            /// Built once and shared, with the defaults of the current settings; callers that want
            /// to change it work on a Clone().
            /// </summary>
            public static new AxDisplaySettings_OBSOLETE_V8p2 Default { get; } = new AxDisplaySettings_OBSOLETE_V8p2(
                AxResultCase.Default, ENUM_View.Default, ENUM_Display.Default, ENUM_DisplayResultComponent.Default,
                1d, ENUM_DisplayMode.Default, true, WriteValuesTo.Default, true, true, ENUM_DisplayedEnvelopes.Default, AxColorLegend.Default);

            /// <summary>
            /// Members are cloned through their own Clone methods and null members stay null.
            /// </summary>
            public new AxDisplaySettings_OBSOLETE_V8p2 Clone()
            {
                return new AxDisplaySettings_OBSOLETE_V8p2(
                    axResultCase?.Clone(),
                    view?.Clone(),
                    display?.Clone(),
                    resultComponent?.Clone(),
                    scale,
                    displayMode?.Clone(),
                    deformedShape,
                    writeValuesTo?.Clone(),
                    autoScale,
                    sectPlaneContour,
                    displayedEnvelopes?.Clone(),
                    colorLegend?.Clone());
            }
        }
    }
}
