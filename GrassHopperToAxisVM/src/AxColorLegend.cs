/*
 * Holds the settings of a result color legend and pushes them to a model through SetColorLegend.
 * The settings are gradient direction, a positive/negative split, the legend type, and either
 * explicit level values or a level count. SetColorLegend takes one window and applies the
 * direction, then the pos/neg split, then the levels or level count, then the type. Each negative
 * return code is recorded as an AXISVMError in a list kept by the instance. Equals, Clone and
 * ToString cover the same fields, with explicit levels taking precedence over levelCount and
 * posNegOnly suppressing both.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;

namespace GrassHopperToAxisVM
{
    public partial class Structs
    {
        public class AxColorLegend
        {
            /// <summary>
            /// Shared instance built by the static constructor; its fields are public and mutable,
            /// so changing them changes it for every reader, while Clone gives an independent copy.
            /// </summary>
            public static AxColorLegend Default { get; }
            public bool reverseColorGrad = false;
            public bool posNegOnly = false;
            public ENUM_ColorLegendType legendType = new ENUM_ColorLegendType(AxisVM.EColorLegendType.ELSmoothLegend);
            /// <summary>
            /// -1, like any value &lt;= 0, means no level count is sent; a non-empty levels list
            /// takes precedence over this.
            /// </summary>
            public int levelCount = -1;
            public List<double> levels = new List<double>();
            public List<AXISVMError> ErrorList { get => _errorList; }
            /// <summary>
            /// Errors accumulate across SetColorLegend calls; this class only adds to the list, and
            /// ErrorList and the return value of SetColorLegend are this same instance.
            /// </summary>
            protected List<AXISVMError> _errorList = new List<AXISVMError>();

            public AxColorLegend(bool reverseColorGrad, bool posNegOnly, ENUM_ColorLegendType legendType, int levelCount, List<double> levels)
            {
                this.reverseColorGrad = reverseColorGrad;
                this.posNegOnly = posNegOnly;
                this.legendType = legendType;
                this.levelCount = levelCount;
                this.levels = levels;
            }

            static AxColorLegend()
            {
                Default = new AxColorLegend(false, false, ENUM_ColorLegendType.Default.Clone(), -1, new List<double>());
            }

            public override int GetHashCode()
            {
                // levelCount is also compared in Equals, so equal legends always hash alike;
                // unequal legends with the same count merely collide.
                return levelCount; //I only need this default method in the context of Equals method.
            }

            public override bool Equals(object obj)
            {
                if (obj == null || !GetType().Equals(obj.GetType()))
                {
                    return false;
                }
                else
                {
                    AxColorLegend legend = (AxColorLegend)obj;
                    bool eq = true;

                    // A reference field counts as equal when both sides are null, or both are
                    // non-null and equal; a null on one side only makes eq false.
                    eq = eq && ((legendType != null && legend.legendType != null && legendType.Equals(legend.legendType)) || (legendType == null && legend.legendType == null));
                    // SequenceEqual is order-sensitive: levels [1, 2] and [2, 1] make different
                    // legends.
                    eq = eq && ((levels != null && legend.levels != null && levels.SequenceEqual(legend.levels)) || (levels == null && legend.levels == null));
                    eq = eq && reverseColorGrad == legend.reverseColorGrad && posNegOnly == legend.posNegOnly && levelCount == legend.levelCount;

                    return eq;
                }
            }

            public AxColorLegend Clone()
            {
                bool revClGrad = reverseColorGrad;
                bool posneg = posNegOnly;
                // Null-conditional copies keep a null legend type or level list null in the clone
                // instead of throwing.
                ENUM_ColorLegendType legType = legendType?.Clone();
                int levelsC = levelCount;
                // Select(x => x).ToList() yields a new list holding the same values, so editing
                // the clone's levels leaves this instance untouched.
                List<double> lvls = levels?.Select(x => x).ToList();
                AxColorLegend clone = new AxColorLegend(revClGrad, posneg, legType, levelsC, lvls);
                return clone;
            }

            public override string ToString()
            {
                StringBuilder str = new StringBuilder();
                str.Append(string.Format("Type: {0} \n", legendType));
                string orientation = reverseColorGrad ? "reversed" : "normal";
                str.Append("Color gradient: " + orientation + " \n");

                // The pos/neg split hides level output, matching SetColorLegend, which sends no
                // levels while it is on.
                if (posNegOnly)
                {
                    str.Append("Separation of pos/neg ranges is active. \n");
                }
                else
                {
                    // Example: levels [1, 2, 4] produce 'Levels: 1, 2, 4 \n', with a comma after
                    // every value but the last, which ends the line; levelCount is printed only
                    // when levels is empty.
                    if (levels.Count > 0)
                    {
                        str.Append("Levels:");
                        for (int l = 0; l < levels.Count; l++)
                        {
                            str.Append(string.Format(" {0}", levels[l]));
                            if (l < levels.Count - 1) str.Append(",");
                            else str.Append(" \n");
                        }

                    }
                    else if (levelCount > 0)
                    {
                        str.Append(string.Format("Level count: {0} \n", levelCount));
                    }
                }
                return str.ToString();
            }

            public List<AXISVMError> SetColorLegend(AxisVM.IAxisVMModel axModel)
            {
                AxisVM.IAxisVMWindows window = axModel.Windows;
                // Takes the window at index 1 of the model's window collection; its color legend
                // receives every setting below.
                AxisVM.IAxisVMWindow activeWindow = window[1];
                AxisVM.IAxisVMColorLegend isoLegend = activeWindow.ColorLegend;

                AxisVM.EColorLegendDirection clDir = reverseColorGrad ? AxisVM.EColorLegendDirection.ECLDirReverseRed2Blue : AxisVM.EColorLegendDirection.ECLDirRed2Blue;
                // A negative return code is recorded as an error, but the remaining settings are
                // still attempted.
                int setDirSucces = isoLegend.SetDirection(clDir);
                if (setDirSucces < 0)
                {
                    string orientation = reverseColorGrad ? "reversed" : "normal";
                    AddError(null, "Color legend", "Set color legend gradient to " + orientation + " has failed.");
                }

                int posnegSucces = isoLegend.SetForcedPozNeg(posNegOnly ? AxisVM.ELongBoolean.lbTrue : AxisVM.ELongBoolean.lbFalse);
                if (posnegSucces < 0) AddError(null, "Color legend", "Separation of positive/negative ranges has failed.");

                Thread.Sleep(15);
                // While the pos/neg split is on, neither manual values nor a level count is sent.
                if (!posNegOnly)
                {
                    if (levels.Count > 0)
                    {
                        // SetManualValues takes the values by ref as an Array, so the list is
                        // first copied into a double array.
                        Array manualValues = levels.ToArray();
                        int manSucces = isoLegend.SetManualValues(ref manualValues);
                        if (manSucces < 0) AddError(null, "Color legend", "Set manual values of the color legend has failed.");
                    }
                    else if (levelCount > 0)
                    {
                        // Reached only with an empty levels list; a levelCount of 0 or less,
                        // including the default -1, sends nothing.
                        int levSucces = isoLegend.SetLevels(levelCount);
                        if (levSucces < 0) AddError(null, "Color legend", string.Format("Set level count of the color legend to {0} has failed.", levelCount));
                    }

                    Thread.Sleep(15);
                }

                // No SetLegendType call is made for ELT_MANUAL; only other legend types are
                // applied here.
                if (!legendType.t.Equals(AxisVM.EColorLegendType.ELT_MANUAL))
                {
                    int typeSucces = isoLegend.SetLegendType(legendType.t);
                    if (typeSucces < 0) AddError(null, "Color legend", string.Format("Set color legend type to {0} has failed.", legendType));
                }
                Thread.Sleep(15);
                // Returns the instance's accumulated list, which may also hold errors from earlier
                // calls.
                return _errorList;
            }

            protected void AddError(Enum error, string parameter, string mainMessage, string extMessage = "")
            {
                _errorList.Add(new AXISVMError(error, parameter, mainMessage, extMessage));
            }
        }
    }
}
