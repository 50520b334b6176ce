/*
 * Holds surface stress results at one node, split into top, middle and bottom layers.
 * FillDictWithResults turns an RSurfaceStressValuesTMB record into three AxResultLocal entries
 * keyed by ESurfaceStress, at indices 0, 1 and 2. GetExtremumPath picks the layer with the minimum
 * or maximum value of the selected component, and GetExtremeResultValue returns a clone holding
 * only that layer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AxisVM;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;

namespace GrassHopperToAxisVM
{
    public partial class Structs
    {
        #region AxResultStressSurfPoint Class
        public partial class AxResultStressSurfPoint : AxResultValue
        {
            public override string Key => "SurfPointStress";
            public IAxisVMSurfaces axSurfaces = null;
            public IAxisVMSurface axSurface = null;
            public ENUM_SurfaceVertexType vertexType = null;
            /// <summary>
            /// Sets the stress interface, the node item type and the ESurfaceStress enum. It also
            /// gives a description for each of the nine components that FillDictWithResults stores.
            /// </summary>
            public AxResultStressSurfPoint()
            {
                resultInterface.t = GHAxResultInterface.rtStress;
                itemType.t = GHAxItemType.itNode;
                axAPIResultEnumType = typeof(ESurfaceStress);
                resCompDesciptions = new Dictionary<Enum, string>()
                {
                    { ESurfaceStress.ssStressedXx, "Sxx axial stress [kN/m^2]" },
                    { ESurfaceStress.ssStressedYy, "Syy axial stress [kN/m^2]" },
                    { ESurfaceStress.ssStressedXy, "Sxy shear stress [kN/m^2]" },
                    { ESurfaceStress.ssStressedXz, "Sxz shear stress [kN/m^2]" },
                    { ESurfaceStress.ssStressedYz, "Syz shear stress [kN/m^2]" },
                    { ESurfaceStress.ssVonMises, "Von Mises stress [kN/m^2]" },
                    { ESurfaceStress.ssS1, "1st principal stress [kN/m^2]" },
                    { ESurfaceStress.ssS2, "2nd principal stress [kN/m^2]" },
                    { ESurfaceStress.ssAS, "Principal direction angle [kN/m^2]" },
                };
            }

            public override AxResultValue CreateNewInstance(int itemID, AxResultCase axResultCase, int resultComponentEnumID)
            {
                // A negative ID gives no component, so values then follow the component passed by
                // the caller. Other IDs are cast to ESurfaceStress.
                Enum resultComp = resultComponentEnumID < 0 ? null : (ESurfaceStress)resultComponentEnumID;

                return new AxResultStressSurfPoint
                {
                    itemID = itemID,
                    axResultCase = axResultCase,
                    axResultComponent = resultComp,
                };
            }

            public override void StoreResults(IAxisVMModel axModel) { }
            public override bool FillDictWithResults(object recordArray)
            {
                // Any record other than RSurfaceStressValuesTMB returns false without adding
                // entries. A valid record adds three entries, and each further call appends three
                // more.
                if (!(recordArray is RSurfaceStressValuesTMB surfStresses)) return false;

                List<RSurfaceStressValues> surfPtResults = new List<RSurfaceStressValues>() {
                    surfStresses.ssvTop,
                    surfStresses.ssvMiddle,
                    surfStresses.ssvBottom,
                };

                // Position i matches the list order above (0 top, 1 middle, 2 bottom), so path
                // index 1 later means the middle layer.
                for (int i = 0; i <= 2; ++i)
                {
                    AxResultLocal partialResultValue = new AxResultLocal(this);

                    if (i == 0) partialResultValue.surfStressPos = new ENUM_SurfaceStressPosition(ESurfaceStressPosition.ssTop);
                    else if (i == 1) partialResultValue.surfStressPos = new ENUM_SurfaceStressPosition(ESurfaceStressPosition.ssMiddle);
                    else if (i == 2) partialResultValue.surfStressPos = new ENUM_SurfaceStressPosition(ESurfaceStressPosition.ssBottom);

                    RSurfaceStressValues r = surfPtResults[i];
                    partialResultValue.resultValues.Add(ESurfaceStress.ssStressedXx, r.ssvSxx);
                    partialResultValue.resultValues.Add(ESurfaceStress.ssStressedYy, r.ssvSyy);
                    partialResultValue.resultValues.Add(ESurfaceStress.ssStressedXy, r.ssvSxy);
                    partialResultValue.resultValues.Add(ESurfaceStress.ssStressedXz, r.ssvSxz);
                    partialResultValue.resultValues.Add(ESurfaceStress.ssStressedYz, r.ssvSyz);
                    partialResultValue.resultValues.Add(ESurfaceStress.ssVonMises, r.ssvSVM);
                    partialResultValue.resultValues.Add(ESurfaceStress.ssS1, r.ssvS1);
                    partialResultValue.resultValues.Add(ESurfaceStress.ssS2, r.ssvS2);
                    partialResultValue.resultValues.Add(ESurfaceStress.ssAS, r.ssvAs);

                    axResultList.Add(partialResultValue);
                }
                return true;
            }

            public override bool FillSectionPosXList(Array posXArray)
            {
                return true;
            }

            public override GH_Path GetExtremumPath()
            {
                // Each layer is valued by the instance's own component, since no argument is
                // passed. MMT_MIN picks the smallest value and any other setting the largest. Ties
                // keep the first layer, and an empty list makes Min or Max throw.
                List<double> values = new List<double>();

                for (int i = 0; i < axResultList.Count; ++i)
                {
                    double val = GetResultComponentValue(new GH_Path(i));
                    values.Add(val);
                }

                bool isMinimum = axResultCase.minMaxType.t == EMinMaxType.MMT_MIN;
                int extremeId = -1;

                if (isMinimum)
                {
                    double minValue = values.Min();
                    extremeId = values.FindIndex(x => x == minValue);
                }
                else
                {
                    double maxValue = values.Max();
                    extremeId = values.FindIndex(x => x == maxValue);
                }


                return new GH_Path(extremeId);
            }

            public override double GetResultComponentValue(GH_Path path, Enum resultComponent = null)
            {
                // The instance's component overrides the argument when set. The first path index
                // picks the layer, which is then queried with an empty path.
                Enum resultComponent2 = axResultComponent == null ? resultComponent : axResultComponent;

                int[] indices = path.Indices;
                double val = ((AxResultLocal)axResultList[indices[0]]).GetResultComponentValue(new GH_Path(), resultComponent2);

                return val;
            }

            public override AxResultValue GetExtremeResultValue(GH_Path path)
            {
                // Returns a clone whose entries are replaced by the single chosen layer, with the
                // clone marked as extreme.
                AxResultValue temp = Clone();
                temp.isExtremeValue = true;
                temp.axResultList.Clear();

                int[] indices = path.Indices;
                AxResultValue extremAxResVal = axResultList[indices[0]].GetExtremeResultValue(new GH_Path());

                temp.axResultList.Add(extremAxResVal);

                return temp;
            }

            /// <summary>
            /// Empty body, so no combination name is fetched for these points.
            /// </summary>
            public override void StoreCombinationString(IAxisVMModel axModel, GH_Path path)
            {

            }
        }
        #endregion
    }
}
