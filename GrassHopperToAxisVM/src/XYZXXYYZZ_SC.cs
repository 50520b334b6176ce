/*
 * Wraps a Structs.XYZXXYYZZ_SC value, holding six AxSpringCharacteristics for the x, y, z, xx, yy
 * and zz directions, as Grasshopper data. Values come from the six-argument constructor, from
 * Default, from another instance via Clone, or from CastFrom, which converts an XYZXXYYZZ goo
 * component by component.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using AxisVM;

namespace GrassHopperToAxisVM
{
    public class XYZXXYYZZ_SC : GH_Goo<Structs.XYZXXYYZZ_SC>
    {

        #region Constructors/Destructors

        /// <summary>
        /// Value is set only from the source's Clone; Duplicate uses this constructor.
        /// </summary>
        public XYZXXYYZZ_SC(XYZXXYYZZ_SC axLineSource)
        {
            this.Value = axLineSource.Value.Clone();
        }

        public XYZXXYYZZ_SC(
               Structs.AxSpringCharacteristics scX,
               Structs.AxSpringCharacteristics scY,
               Structs.AxSpringCharacteristics scZ,
               Structs.AxSpringCharacteristics scXX,
               Structs.AxSpringCharacteristics scYY,
               Structs.AxSpringCharacteristics scZZ)
        {
            this.Value = new Structs.XYZXXYYZZ_SC(scX, scY, scZ, scXX, scYY, scZZ);
        }

        public XYZXXYYZZ_SC() => this.Value = Structs.XYZXXYYZZ_SC.Default.Clone();

        #endregion

        #region Properties/Methods/Operators

        public override IGH_Goo Duplicate() => new XYZXXYYZZ_SC(this);

        public override bool IsValid => true;

        public override string TypeName => "AxXYZ.XXYYZZ-SC";
        public override string TypeDescription => "Six spring characteristics stored as a struct.";

        /// <summary>
        /// The null-conditional returns null instead of throwing when Value is null.
        /// </summary>
        public override string ToString() => this.Value?.ToString();

        public override bool CastFrom(object source)
        {
            if (source == null) return false;

            // Any source other than an XYZXXYYZZ goo returns false.
            XYZXXYYZZ xyCezXXYYZZ = source as XYZXXYYZZ;
            if (xyCezXXYYZZ != null)
            {
                Structs.XYZXXYYZZ xyz = xyCezXXYYZZ.Value;

                // Each component is cast to int and wrapped in its own AxSpringCharacteristics.
                // The six fields are replaced on the existing Value object rather than by building
                // a new one.
                this.Value.scX = new Structs.AxSpringCharacteristics((int)xyz.x);
                this.Value.scY = new Structs.AxSpringCharacteristics((int)xyz.y);
                this.Value.scZ = new Structs.AxSpringCharacteristics((int)xyz.z);

                this.Value.scXX = new Structs.AxSpringCharacteristics((int)xyz.xx);
                this.Value.scYY = new Structs.AxSpringCharacteristics((int)xyz.yy);
                this.Value.scZZ = new Structs.AxSpringCharacteristics((int)xyz.zz);
                return true;
            }
            return false;
        }

        #endregion
    }
}
