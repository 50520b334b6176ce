/*
 * Holds one shared list of material property templates, built once with timber, steel, concrete
 * and aluminium. Callers look templates up by AxisVM material type and can extend the list through
 * RegisterMatType.
 */
using System.Collections.Generic;

namespace GrassHopperToAxisVM
{
    public static class AxMatPropHandler
    {
        private static readonly List<AxMatProps> _matTypeList;
        static AxMatPropHandler()
        {

            _matTypeList = new List<AxMatProps>()
            {
                new AxMatProps_Timber(),
                new AxMatProps_Steel(),
                new AxMatProps_Concrete(),
                new AxMatProps_Aluminium()
            };

        }

        public static List<AxMatProps> MatTypeList
        {
            get
            {
                return _matTypeList;
            }
        }



        public static AxMatProps GetByType(AxisVM.EMaterialType matType)
        {
            // Find returns the first match, so an added template whose type is already listed is
            // never returned here; no match gives null.
            AxMatProps result = _matTypeList.Find(x => x.MatType == matType);
            return result == null ? null : result;
        }

        public static void RegisterMatType(AxMatProps matType)
        {
            if (matType != null)
                MatTypeList.Add(matType);
        }
    }
}
