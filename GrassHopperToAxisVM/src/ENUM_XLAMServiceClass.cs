/*
 * Wraps two AxisVM XLAM enums, the service class and the top layer direction, each in a class with
 * equality on its field t, a hash equal to its int, cloning and text output. Their defaults are
 * EXLAM_SC1 and EXLAM_TLD_NONE, used both by the parameterless constructors and by Default.
 */
using AxisVM;


namespace GrassHopperToAxisVM
{
    public partial class Structs
    {
        public partial class ENUM_XLAMServiceClass
        {
            public EXLAMServiceClass t;

            /// <summary>
            /// The int is cast without checking, so numbers that name no service class are stored
            /// as given.
            /// </summary>
            public ENUM_XLAMServiceClass(int t = (int)EXLAMServiceClass.EXLAM_SC1) 
            { this.t = (EXLAMServiceClass)t; }
            public ENUM_XLAMServiceClass(EXLAMServiceClass t) { this.t = t; }

            public static ENUM_XLAMServiceClass Default { get; } = new ENUM_XLAMServiceClass(EXLAMServiceClass.EXLAM_SC1);

            public override bool Equals(System.Object obj)
            {
                // Only an object of exactly this runtime type can be equal; t then decides.
                if (obj == null || !GetType().Equals(obj.GetType()))
                {
                    return false;
                }

                ENUM_XLAMServiceClass o = (ENUM_XLAMServiceClass)obj;
                var is_Equal = t == o.t;
                return is_Equal;
            }

            public override int GetHashCode()
            {
                int hash = (int)t;
                return hash;
            }

            public ENUM_XLAMServiceClass Clone()
            {
                return new ENUM_XLAMServiceClass(this.t);
            }

            public override string ToString() => CamelCaseStringTools.GetWordWithoutPrefix(t);
        }

        public partial class ENUM_XLAMTopLayerDirection
        {
            public EXLAMTopLayerDirection t;

            /// <summary>
            /// As with the service class, the int cast accepts any number, including ones outside
            /// EXLAMTopLayerDirection.
            /// </summary>
            public ENUM_XLAMTopLayerDirection(int t = (int)EXLAMTopLayerDirection.EXLAM_TLD_NONE) 
            { this.t = (EXLAMTopLayerDirection)t; }
            public ENUM_XLAMTopLayerDirection(EXLAMTopLayerDirection t) { this.t = t; }

            /// <summary>
            /// Every access returns one shared instance, so edits to its t reach every reader;
            /// Clone gives an independent copy.
            /// </summary>
            public static ENUM_XLAMTopLayerDirection Default { get; } = new ENUM_XLAMTopLayerDirection(EXLAMTopLayerDirection.EXLAM_TLD_NONE);

            public override bool Equals(System.Object obj)
            {
                if (obj == null || !GetType().Equals(obj.GetType()))
                {
                    return false;
                }

                ENUM_XLAMTopLayerDirection o = (ENUM_XLAMTopLayerDirection)obj;
                var is_Equal = t == o.t;
                return is_Equal;
            }

            public override int GetHashCode()
            {
                // Equal directions give equal hashes, because both rest on t alone.
                int hash = (int)t;
                return hash;
            }

            public ENUM_XLAMTopLayerDirection Clone()
            {
                return new ENUM_XLAMTopLayerDirection(this.t);
            }

            public override string ToString() => CamelCaseStringTools.GetWordWithoutPrefix(t);
        }
    } 
}
