using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Rhino.Geometry;
using AxisVM;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;
using static GrassHopperToAxisVM.Structs;
using static GrassHopperToAxisVM.Converter;

namespace GrassHopperToAxisVM
{
    public partial class Structs
    {
        /// <summary>
        /// The result value class to handle AxisVM results regarding surface forces. 
        /// Inherits from <c>AxResultValue</c>, which derives from <c>IAxResultValue</c>.
        /// </summary>
        public partial class AxResultForceSurface : AxResultValue
        {
            /// <summary>
            /// Clone the object and creates a new instance.
            /// </summary>
            /// <returns>A new instance of the IAxResultValue type</returns>
            public override AxResultValue Clone()
            {
                // A null component maps to enum ID -1 here, so the clone stays unspecified too.
                int resultComponentEnumID = axResultComponent == null ? -1 : (int)(ESurfaceForce)axResultComponent;
                AxResultForceSurface clone = CreateNewInstance(itemID, this.axResultCase.Clone(), resultComponentEnumID) as AxResultForceSurface;
                clone.isExtremeValue = isExtremeValue;
                // The values are structs, so ConvertAll gives the clone its own list, and the list
                // holds copies of the values.
                clone.surfPtResults = this.surfPtResults.ConvertAll((RSurfaceForceValues x) => x);
                clone.vertexTypeList = this.vertexTypeList.ConvertAll((ENUM_SurfaceVertexType x) => x?.Clone());
                clone.idList = this.idList.ConvertAll((int x) => x);
                // The COM collections and the surface are shared by reference with the original,
                // not duplicated.
                clone.axLines = axLines;
                clone.axSurfaces = axSurfaces;
                clone.axSurface = axSurface;
                // The point results are cloned one by one, so changing the clone's local results
                // leaves the original unchanged.
                clone.axResultList.AddRange(this.axResultList.ConvertAll((AxResultValue x) => x.Clone()));
                return clone;
            }

            /// <summary>
            /// Override the ToString method.
            /// </summary>
            /// <returns>A string representation of the object.</returns>
            public override string ToString()
            {
                StringBuilder sb = new StringBuilder();
                sb.Append($"{itemType} #{itemID}, {resultInterface} \n");

                foreach (AxResultLocal pointResult in axResultList)
                {
                    // An item ID of 0 marks the center point, which has no node of its own; every
                    // other ID is a node number.
                    string centerOrNode = pointResult.itemID == 0 ? "Center point" : $"Node #{pointResult.itemID}";
                    sb.Append(centerOrNode).AppendLine().AppendLine();
                    sb.Append(pointResult.ToString()).Append("\n");
                }
                return sb.ToString();
            }
        }
    }
}
