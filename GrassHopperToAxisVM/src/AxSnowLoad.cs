/*
 * Wraps a Structs.AxSnowLoad value as Grasshopper goo, so that a snow load definition can pass
 * between components and be drawn in the viewport. A wrapper gets its value in one of three ways:
 * cloning another wrapper, building a new struct from the snow parameters and load panels, or
 * starting from Structs.AxSnowLoad.Default. Equality and wire previews are delegated to the
 * wrapped value, and the preview members return nothing when that value is null.
 */
using System;
using System.Collections.Generic;
using Rhino.Geometry;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;

namespace GrassHopperToAxisVM
{
    //Special class to hold an AxisVM Snow Load as a goo object
    public class AxSnowLoad : GH_Goo<Structs.AxSnowLoad>, IGH_PreviewData
    {
        #region Constructors
        //Copy constructor
        public AxSnowLoad(AxSnowLoad cop)
        {
            // Clone gives the new wrapper its own copy of the value, and Duplicate relies on this
            // constructor.
            Value = (Structs.AxSnowLoad)cop.Value.Clone();
        }

        public AxSnowLoad(
            string prefix,
            List<Structs.AxLoadPanel> loadpanelList,
            Structs.ENUM_RoofType roofType,
            double a,
            double c_e,
            double c_t,
            double c_esl,
            double s_k,
            double s_Ad,
            double p_n,
            double v,
            double mu1_0,
            int zone
            ) //Class parametres
        {
            // Passes -1 as the final argument; the overload with extra parameters below does the
            // same.
            Value = new Structs.AxSnowLoad(
                prefix,
                loadpanelList,
                roofType,
                a,
                c_e,
                c_t,
                c_esl,
                s_k,
                s_Ad,
                p_n,
                v,
                mu1_0,
                zone,
                -1);
        }

        public AxSnowLoad(
            string prefix,
            List<Structs.AxLoadPanel> loadpanelList,
            Structs.ENUM_RoofType roofType,
            double a,
            double c_e,
            double c_t,
            double c_esl,
            double s_k,
            double s_Ad,
            double p_n,
            double v,
            double mu1_0,
            int zone,
            Structs.AxSnowLoadExtraParams extraParams
            ) //Class parametres
        {
            Value = new Structs.AxSnowLoad(
                prefix,
                loadpanelList,
                roofType,
                a,
                c_e,
                c_t,
                c_esl,
                s_k,
                s_Ad,
                p_n,
                v,
                mu1_0,
                zone, 
                extraParams,
                -1);
        }

        /// <summary>
        /// Unset goo starts from the shared default snow load rather than from null.
        /// </summary>
        public AxSnowLoad() => Value = Structs.AxSnowLoad.Default;
        #endregion Constructors

        #region Methods
        //This method must be defined
        public override IGH_Goo Duplicate() => new AxSnowLoad(this);
        #endregion Methods

        #region Properties
        /// <summary>
        /// Always reports valid; the wrapped value is not checked.
        /// </summary>
        public override bool IsValid => true;
        public override string TypeName => "AxSnowLoad";
        public override string TypeDescription => "AXISVM Snow Load";
        public override string ToString() => Value.ToString();
        #endregion Properties

        #region Overrided Inherited Methods
        public override bool Equals(object obj)
        {
            // The object must be exactly an AxSnowLoad. After that, the result depends only on the
            // wrapped values' own Equals.
            if (obj == null || !this.GetType().Equals(obj.GetType()))
            {
                return false;
            }
            else
            {
                AxSnowLoad that = (AxSnowLoad)obj;
                return this.Value.Equals(that.Value);
            }
        }

        public override int GetHashCode()
        {
            // Every instance returns the same hash, which stays consistent with Equals because
            // equal objects always share it.
            return 1; //Return a 1 everytime, because hashing should be happen based on type
        }
        #endregion Overrided Inherited Methods

        #region Inherited from IGH_PreviewData
        //1. default zoom extents including UI
        public BoundingBox ClippingBox
        {
            get
            {
                // A null value contributes an empty box, so zoom-to-extents still works.
                if (Value == null) { return BoundingBox.Empty; }
                return Value.ClippingBox;
            }
        }

        //2. Draw wires
        public void DrawViewportWires(GH_PreviewWireArgs args)
        {
            if (Value == null) { return; }
            // The wrapped value draws its own wires; a null value draws nothing.
            Value.DrawViewportWires(args);
        }

        //3. Preview draw
        public void DrawViewportMeshes(GH_PreviewMeshArgs args) { } //Not implemented
        #endregion Inherited from IGH_PreviewData
    }
}
