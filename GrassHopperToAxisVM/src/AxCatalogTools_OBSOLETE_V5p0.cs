// The catalogue cache of the V5p0 components (GH_sec_OBSOLETE_V5p0, GH_sec_Text_OBSOLETE_V5p0,
// GH_mat_Text_OBSOLETE_V5p0), the older counterpart of AxCatalogTools.
using System.Collections.Generic;
using AxisVM;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Static name dictionaries of the AxisVM catalogue, filled once per session by the V5p0
    /// components' background workers and shared by all of them. The components set the Filled
    /// flags themselves when their worker has gone through the catalogue.
    /// </summary>
    public static class AxCatalogTools_OBSOLETE_V5p0
    {
        /// <summary>
        /// The AxisVM instance the catalogue is read from: the one AxCatalogTools starts, so the
        /// old and the current components never start a second AxisVM.
        /// </summary>
        public static AxisVMApplication axApp = null;

        public static bool MaterialDictionaryFilled { get; set; }
        public static bool CSDictionaryFilled { get; set; }

        /// <summary>
        /// Cross-section name to every table holding it.
        /// </summary>
        public static Dictionary<string, List<CSTableData_OBSOLETE_V5p0>> csNameDict = new Dictionary<string, List<CSTableData_OBSOLETE_V5p0>>();
        /// <summary>
        /// Material name to every design code that has it.
        /// </summary>
        public static Dictionary<string, List<ENationalDesignCode>> matNameDict = new Dictionary<string, List<ENationalDesignCode>>();

        /// <summary>
        /// Starts AxisVM on the first call (through AxCatalogTools) and waits until it is loaded.
        /// </summary>
        public static void StartAxApp()
        {
            if (AxCatalogTools.axApp == null) AxCatalogTools.StartAxApp();
            axApp = AxCatalogTools.axApp;
        }

        /// <summary>
        /// Adds the names of one catalogue table; a name found in several tables gets one entry per
        /// table, with no duplicates.
        /// </summary>
        public static void FillCSDictionary(AxisVMCatalog catalog, int tableID, CSTableData_OBSOLETE_V5p0 tableData)
        {
            AxisVMCrossSectionTable table;
            catalog.GetTableCrossSections(tableID, out table);
            if (table == null) return;
            for (int i = 1; i <= table.Count; i++)
            {
                string csName = table.get_CrossSectionName(i);
                if (!csNameDict.ContainsKey(csName))
                {
                    csNameDict.Add(csName, new List<CSTableData_OBSOLETE_V5p0>() { tableData });
                }
                else if (!csNameDict[csName].Contains(tableData))
                {
                    csNameDict[csName].Add(tableData);
                }
            }
        }

        /// <summary>
        /// Records that the material exists under this design code, once.
        /// </summary>
        public static void FillMaterialDictionary(ENationalDesignCode ndc, string matName)
        {
            if (!matNameDict.ContainsKey(matName))
            {
                matNameDict.Add(matName, new List<ENationalDesignCode>() { ndc });
            }
            else if (!matNameDict[matName].Contains(ndc))
            {
                matNameDict[matName].Add(ndc);
            }
        }
    }
}
