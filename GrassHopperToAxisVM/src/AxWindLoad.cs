/*
 * Wraps a Structs.AxWindLoad value as Grasshopper goo, so that wind load settings can pass between
 * components and be drawn in the viewport. A wrapper gets its value in one of three ways: cloning
 * another wrapper, building a new struct from the speeds, terrain categories, directional factors
 * and substructures, or starting from Structs.AxWindLoad.Default. Equality and wire previews are
 * delegated to the wrapped value, and the preview members return nothing when that value is null.
 */
using System;
using System.Collections.Generic;
using Rhino.Geometry;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;

namespace GrassHopperToAxisVM
{
    //Special class to hold an AxisVM Wind Load as a goo object
    public class AxWindLoad : GH_Goo<Structs.AxWindLoad>, IGH_PreviewData
    {
        #region Constructors
        //Copy constructor
        public AxWindLoad(AxWindLoad cop)
        {
            // Clone gives the new wrapper its own copy of the value, and Duplicate relies on this
            // constructor.
            Value = (Structs.AxWindLoad)cop.Value.Clone();
        }

        public AxWindLoad(
            double v_b0, 
            double c_season, 
            double c_o, 
            bool terrainCategoryDifferent,
            int terrCat_plusX, 
            int terrCat_minusX, 
            int terrCat_plusY, 
            int terrCat_minusY,
            bool customDirectionalFactors, 
            double dirFactor_plusX, 
            double dirFactor_minusX, 
            double dirFactor_plusY, 
            double dirFactor_minusY,
            double a, 
            double iw, 
            int zone, 
            double altitudeFactor, 
            double turbulenceFactor,
            List<Structs.AxWindSubstructure> substructures,
            bool separateLCsForSubstructs
            ) //Class parametres
        {
            // All arguments are forwarded in order, with -1 appended as the final argument.
            Value = new Structs.AxWindLoad(
                v_b0,
                c_season,
                c_o, 
                terrainCategoryDifferent, 
                terrCat_plusX,
                terrCat_minusX,
                terrCat_plusY,
                terrCat_minusY,
                customDirectionalFactors,
                dirFactor_plusX,
                dirFactor_minusX,
                dirFactor_plusY,
                dirFactor_minusY, 
                a, 
                iw, 
                zone, 
                altitudeFactor, 
                turbulenceFactor, 
                substructures,
                separateLCsForSubstructs,
                -1
            );
        }

        /// <summary>
        /// Unset goo starts from the shared default wind load rather than from null.
        /// </summary>
        public AxWindLoad() => Value = Structs.AxWindLoad.Default;
        #endregion Constructors

        #region Methods
        //This method must be defined
        public override IGH_Goo Duplicate() => new AxWindLoad(this);
        #endregion Methods

        #region Properties
        /// <summary>
        /// Always reports valid; the wrapped value is not checked.
        /// </summary>
        public override bool IsValid => true;
        public override string TypeName => "AxWindLoad";
        public override string TypeDescription => "AXISVM Wind Load Parameters";
        public override string ToString() => Value.ToString();
        #endregion Properties

        #region Overrided Inherited Methods
        public override bool Equals(object obj)
        {
            // The object must be exactly an AxWindLoad. After that, the result depends only on the
            // wrapped values' own Equals.
            if (obj == null || !this.GetType().Equals(obj.GetType()))
            {
                return false;
            }
            else
            {
                AxWindLoad that = (AxWindLoad)obj;
                return this.Value.Equals(that.Value);
            }
        }

        public override int GetHashCode()
        {
            // Every instance shares one hash, which is consistent with Equals because equal
            // objects always match.
            return 1; //Return a 1 everytime, because hashing should be happen based on type
        }
        #endregion Overrided Inherited Methods

        #region Inherited from IGH_PreviewData
        //1. default zoom extents including UI
        public BoundingBox ClippingBox
        {
            get
            {
                // A null value gives an empty box, which leaves zoom extents unaffected.
                if (Value == null) { return BoundingBox.Empty; }
                return Value.ClippingBox;
            }
        }

        //2. Draw wires
        public void DrawViewportWires(GH_PreviewWireArgs args)
        {
            if (Value == null) { return; }
            // Wire drawing is left to the wrapped value; a null value draws nothing.
            Value.DrawViewportWires(args);
        }

        //3. Preview draw
        public void DrawViewportMeshes(GH_PreviewMeshArgs args) { } //Not implemented
        #endregion Inherited from IGH_PreviewData
    }
}
