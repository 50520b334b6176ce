/*
 * Keeps one prototype of each parametric cross-section the type selector offers, built once in the
 * static constructor, and looks a prototype up by its AxisVM shape. The list is shared and can
 * grow at run time through RegisterParamCS. GetByShape returns the stored instance itself, not a
 * copy.
 */
using System.Collections.Generic;
using AxisVM;

namespace GrassHopperToAxisVM
{
    public static class ParametricCSHandler
    {
        #region Properties / Fields

        /// <summary>
        /// Order matters, because GetByShape returns the first entry whose Shape matches.
        /// </summary>
        private static readonly List<ParametricCS> _parametricCSList;
        public static List<ParametricCS> ParametricCSList => _parametricCSList;

        #endregion Properties / Fields

        #region Constructor

        /// <summary>
        /// Runs once, before the class is first used; the order written here is the order of the
        /// list.
        /// </summary>
        static ParametricCSHandler()
        {
            // List of Cross-Section types the GHUI_Type can create
            _parametricCSList = new List<ParametricCS>()
            {
                #region BUILT_UP_CROSS_SECTION

                new ParametricCS_I(),
                new ParametricCS_2IX(),
                new ParametricCS_WedgedI(),
                new ParametricCS_DoubleWedgedI(),
                new ParametricCS_T(),
                new ParametricCS_Circle(),
                new ParametricCS_Pipe(),
                new ParametricCS_Rectangular(),
                new ParametricCS_DoubleI(),
                new ParametricCS_DoubleUClosed(),
                new ParametricCS_DoubleUOpened(),
                new ParametricCS_DoubleL(),
                new ParametricCS_DoubleLClosed(),
                new ParametricCS_DoubleLFlange(),
                new ParametricCS_AsymmetricI(),
                new ParametricCS_RegularPolygon(),
                new ParametricCS_IFB(),
                new ParametricCS_SFB(),
                new ParametricCS_U(),
                new ParametricCS_L(),
                new ParametricCS_Z(),
                new ParametricCS_C(),
                new ParametricCS_HSQ(),
                new ParametricCS_HSQA(),
                new ParametricCS_Box(),
                new ParametricCS_DoubleIBox(),
                new ParametricCS_RectangularRounded(),
                new ParametricCS_RectangularHollow(),
                new ParametricCS_HaunchedI(),
                new ParametricCS_TWallHaunched(),
                new ParametricCS_TTopHaunched(),
                new ParametricCS_CircleHollow(),
                new ParametricCS_Trapezoid(),
                #endregion
                #region COMPOSITE CROSS-SECTION

                new ParametricCS_CompositePipe(),
                new ParametricCS_CompositeBox(),
                new ParametricCS_CompositeRound(),
                new ParametricCS_CompositeRectangle(),
                new ParametricCS_Composite2IX()

                #endregion
            };
        }

        #endregion Constructor

        #region Methods
        /// <summary>
        /// Return the first prototype with the corresponding shape
        /// </summary>
        /// <param name="csShape"> the desired shape </param>
        public static ParametricCS GetByShape(ECrossSectionShapeEx csShape)
        {
            // Returns null when no prototype has the shape. If two prototypes share a shape, only
            // the earlier one is found, so a prototype added later through RegisterParamCS cannot
            // take the place of a built-in one.
            return _parametricCSList.Find(x => x.Shape == csShape) ?? null;
        }
        /// <summary>
        /// Add a new ParametricCS prototype
        /// </summary>
        /// <param name="parametricCS">        ParametricCS prototype to add to the List</param>
        public static void RegisterParamCS(ParametricCS parametricCS)
        {
            // Null is ignored; duplicate shapes are not checked.
            if (parametricCS != null) ParametricCSList.Add(parametricCS);
        }

        #endregion Methods
    }
}
