/*
 * Keeps one shared AxisVM COM application and builds tree views and lookup dictionaries of the
 * catalog's cross-sections, materials and XLAM products. StartAxApp creates the instance on its
 * first call and blocks until AxisVM reports it loaded. Each Fill method starts AxisVM when axApp
 * is null, then reads the catalog, adds tree nodes and records every name against its sources in
 * the matching dictionary. A filled flag makes later calls return the cached tree without querying
 * AxisVM. An exception inside a Fill method returns the partly built tree and leaves the flag
 * false, so the next call builds a new tree.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using AxisVM;
using static GrassHopperToAxisVM.CamelCaseStringTools;

namespace GrassHopperToAxisVM
{

    public static class AxCatalogTools
    {
        public static object SyncRoot = new object();
        /// <summary>
        /// Stays null until StartAxApp assigns it after creation; GetCSCatalogSize and the Fill
        /// methods test it for null to decide whether to start AxisVM.
        /// </summary>
        public static AxisVMApplication axApp = null;
        /// <summary>
        /// Counts calls so that only the first call creates the COM instance (or the first after a
        /// failed creation). Later calls wait for that instance to load.
        /// </summary>
        private static int counter = 0;

        /// <summary>
        /// Set only after every design code has been read; while true, FillMaterialTreeViewAndDict
        /// returns the cached tree and FillMaterialDictionary adds nothing.
        /// </summary>
        public static bool MaterialTreeViewAndDictFilled { get; set; }
        /// <summary>
        /// Set only when at least one manufacturer was returned and all were read; while true,
        /// FillXLAMDictionary adds nothing.
        /// </summary>
        public static bool XLAMTreeViewAndDictFilled { get; set; }
        public static bool CatalogSizeChanged { get; set; }
        /// <summary>
        /// Sum of section counts over all catalog tables, reset and recounted by each
        /// GetCSCatalogSize call.
        /// </summary>
        public static int CSCount { get; private set; }
        public static int TableCount { get; private set; }

        public static TreeView CSTreeView { get; set; }
        public static TreeView MaterialTreeView { get; set; }
        public static TreeView XLAMTreeView { get; set; }
        public static bool CSTreeViewAndDictFilled { get; set; }

        /// <summary>
        /// Maps a cross-section name to every table that holds it, in the order the tables were
        /// read; a name found in two tables has two entries.
        /// </summary>
        public static Dictionary<string, List<CSTableData>> csNameDict = new Dictionary<string, List<CSTableData>>();
        /// <summary>
        /// Maps a material name to each design code whose catalog lists it.
        /// </summary>
        public static Dictionary<string, List<ENationalDesignCode>> matNameDict = new Dictionary<string, List<ENationalDesignCode>>();
        /// <summary>
        /// Maps an XLAM product name to each manufacturer that offers it.
        /// </summary>
        public static Dictionary<string, List<string>> xlamNameDict = new Dictionary<string, List<string>>();

        /// <summary>
        /// Starts AxisVM on the first call and waits until it is loaded.
        /// </summary>
        public static void StartAxApp()
        {
            // Only the call that raises the count to 1 creates the COM object; every other call
            // goes straight to the wait loop.
            counter++;
            if (counter == 1)
            {
                AxisVMApplicationClass object1;
                // A failed creation resets the count, so the next call creates the instance.
                try { object1 = new AxisVMApplicationClass(); }
                catch (Exception) { counter = 0; throw; }
                // These properties are set before axApp is assigned, so callers waiting in the
                // loop below only see an instance that already has them.
                object1.CloseOnLastReleased = ELongBoolean.lbFalse;
                object1.AskCloseOnLastReleased = ELongBoolean.lbTrue;
                object1.Visible = ELongBoolean.lbFalse;
                axApp = object1;
            }

            // Polls every 100 ms with no timeout; later callers also wait here until axApp is
            // assigned and AxisVM reports Loaded as lbTrue.
            while (axApp is null || !(axApp.Loaded == ELongBoolean.lbTrue))
            {
                Thread.Sleep(100);
            }
            if (!CheckAPIVersion.Checked) CheckAPIVersion.CompareRegistryAndReference();

            // Keeps only the text before the first dot of the short reference version, the major
            // number tested below.
            string tmpCurrentAxisVMMainVersion = CheckAPIVersion.referenceVersionShort.Split('.')[0];

            // startup grasshopper as Inter-Op client. Use this version ID in Grasshopper.  From File->Options window in AxisVM
            if (CheckAPIVersion.mainVersions.Contains(tmpCurrentAxisVMMainVersion) &&
                Convert.ToInt32(tmpCurrentAxisVMMainVersion) >= 18)
            {
                // Contains is evaluated first, so Convert.ToInt32 only parses a value listed in
                // mainVersions; unlisted majors or majors below 18 skip this call.
                axApp.COMAxisVMStartFromGrasshopper(57386);
            }
        }

        /// <summary>
        /// Get cross-section count from catalog.
        /// </summary>
        public static int GetCSCatalogSize()
        {
            // Reset first so a repeated call returns a fresh total instead of adding to the
            // previous one.
            CSCount = 0;
            if (axApp is null) StartAxApp();

            
        

            AxisVMCatalog catalog = axApp.Catalog;
            AxisVMCrossSectionTables tables;
            catalog.GetAllTables(out tables);
            TableCount = tables.Count;
            // Tables are indexed from 1 to Count inclusive; for example, tables of 10 and 25
            // sections give CSCount 35.
            for (int iTableIndex = 1; iTableIndex <= TableCount; iTableIndex++)
            {
                AxisVMCrossSectionTable table;
                catalog.GetTableCrossSections(iTableIndex, out table);
                CSCount += table.Count;
            }

            return CSCount;
        }

        /// <summary>
        /// Reads the sections of the table with this catalog ID and appends tableData to each
        /// section name's list, creating the list for a new name and skipping a table already
        /// listed for that name.
        /// </summary>
        private static void FillCSDictionary(AxisVMCatalog catalog, int tableID, CSTableData tableData)
        {
            AxisVMCrossSectionTable table;
            catalog.GetTableCrossSections(tableID, out table);
            for (int i = 1; i <= table.Count; i++)
            {
                string csName = table.get_CrossSectionName(i);
                if (!csNameDict.ContainsKey(csName))
                {
                    csNameDict.Add(csName, new List<CSTableData>() { tableData });
                }
                else
                {
                    if (!csNameDict[csName].Contains(tableData))
                    {
                        csNameDict[csName].Add(tableData);
                    }
                }
            }
        }

        /// <summary>
        /// A custom Treeview which contains all table and crosssection of the used
        /// catalog.      
        /// </summary>
        public static TreeView FillCSTreeViewAndDict(Guid guid)
        {
            // Returns the cached tree once a full build has succeeded; otherwise a fresh tree
            // replaces the previous one and is rebuilt.
            if (CSTreeViewAndDictFilled) return CSTreeView;
            CSTreeView = new TreeView();
            try
            {
                if (axApp is null)
                {
                    StartAxApp();
                }

                AxisVMCatalog catalog = axApp.Catalog;
                AxisVMCrossSectionTables myTables;
                catalog.GetAllTables(out myTables);
                // A null table list returns null instead of a tree and leaves the filled flag
                // false.
                if (myTables == null) return null;
                for (int iTable = 1; iTable <= myTables.Count; iTable++)
                {
                    int tableID = myTables[iTable].Id;
                    ECrossSectionShapeEx cSSHape = myTables[iTable].CrossSectionShape;
                    string cSShapeWithoutPrefix = GetWordWithoutPrefix(cSSHape);
                    string tablePrgName = myTables.get_PrgTableName(iTable);
                    string tableFileName = myTables.get_FileName(iTable);
                    CSTableData tableData = new CSTableData()
                    {
                        tableID = tableID,
                        tablePrgName = tablePrgName,
                        tableFileName = tableFileName,
                        csShape = cSSHape.ToString(),
                        csShapeWoPrefix = cSShapeWithoutPrefix
                    };
                    // Parents are keyed by shape enum text and children by table file name, so all
                    // tables of one shape share one parent node.
                    string nodeNameLvl1 = cSSHape.ToString();
                    string nodeNameLvl2 = tableFileName.ToString();

                    if (CSTreeView.Nodes.Count == 0 || !(CSTreeView.Nodes.ContainsKey(nodeNameLvl1)))
                    {
                        // A shape seen for the first time gets a parent labelled with its
                        // unprefixed name plus "-Shape"; later tables of that shape go under the
                        // parent found by key.
                        TreeNode node2 = CSTreeView.Nodes.Add(nodeNameLvl1, cSShapeWithoutPrefix + "-Shape");
                        node2.Nodes.Add(nodeNameLvl2, tablePrgName);
                    }
                    else
                    {
                        int index = CSTreeView.Nodes.IndexOfKey(nodeNameLvl1);
                        CSTreeView.Nodes[index].Nodes.Add(nodeNameLvl2, tablePrgName);
                    }
                    // The dictionary is filled per table using its catalog ID, not the loop index.
                    FillCSDictionary(catalog, tableID, tableData);
                }

                CSTreeViewAndDictFilled = true;
                return CSTreeView;
            }
            catch (Exception)
            {
                // Returns the nodes added so far; csNameDict keeps its entries, and the Contains
                // checks stop a rebuild from listing the same table twice.
                return CSTreeView;
            }

        }

        private static void FillMaterialDictionary(ENationalDesignCode ndc, string matName)
        {
            // Once the material tree is fully built no more entries are added; during a rebuild
            // the Contains check avoids duplicate codes.
            if (MaterialTreeViewAndDictFilled) return;

            if (!matNameDict.ContainsKey(matName))
            {
                matNameDict.Add(matName, new List<ENationalDesignCode>() { ndc });
            }
            else
            {
                if (!matNameDict[matName].Contains(ndc))
                {
                    matNameDict[matName].Add(ndc);
                }
            }
        }
        /// <summary>
        /// A custom Treeview which contains all material.    
        /// </summary>
        public static TreeView FillMaterialTreeViewAndDict(Guid guid)
        {

            if (MaterialTreeViewAndDictFilled) return MaterialTreeView;
            MaterialTreeView = new TreeView();
            // Position of the current design code's node; it advances only for codes that produced
            // a node, so it matches the node just added.
            int index = 0;
            try
            {
                if (axApp == null)
                {
                    StartAxApp();
                }


                AxisVMCatalog catalog = axApp.Catalog;

                // Reused by ref for every design code, so each GetMaterialNames call supplies the
                // list for its own code.
                Array matList = null;

                foreach (ENationalDesignCode tmpNDC in (ENationalDesignCode[])Enum.GetValues(typeof(ENationalDesignCode)))
                {

                    // Codes for which GetMaterialNames returns 0 get no node and do not advance
                    // index.
                    if (catalog.GetMaterialNames(tmpNDC, ref matList) == 0) continue;
                    MaterialTreeView.Nodes.Add(tmpNDC.ToString(), GetWordWithoutPrefix(tmpNDC));

                    foreach (string matName in matList)
                    {
                        MaterialTreeView.Nodes[index].Nodes.Add(matName, matName);
                        FillMaterialDictionary(tmpNDC, matName);
                    }
                    index++;

                }
                // Reached only after every enum value was tried without an exception.
                MaterialTreeViewAndDictFilled = true;
                return MaterialTreeView;
            }
            catch (Exception)
            {
                return MaterialTreeView;
            }
        }

        private static void FillXLAMDictionary(string manufacturer, string xlamName)
        {
            if (XLAMTreeViewAndDictFilled) return;

            if (!xlamNameDict.ContainsKey(xlamName))
            {

                xlamNameDict.Add(xlamName, new List<string>() { manufacturer });
            }
            else
            {
                if (!xlamNameDict[xlamName].Contains(manufacturer))
                {
                    xlamNameDict[xlamName].Add(manufacturer);
                }
            }
        }
        /// <summary>
        /// A custom Treeview which contains all XLAM products grouped by manufacturer.    
        /// </summary>
        public static TreeView FillXLAMTreeViewAndDict(Guid guid)
        {
            if (XLAMTreeViewAndDictFilled) return XLAMTreeView;
            XLAMTreeView = new TreeView();
            // Position of the current manufacturer's node; it advances once per manufacturer,
            // including those with no products.
            int index = 0;
            try
            {
                if (axApp == null) StartAxApp();


                AxisVMCatalog catalog = axApp.Catalog;

                // With zero manufacturers the method returns an empty tree and never sets the
                // flag, so each later call queries AxisVM again.
                if (
                    (catalog.GetXLAMmanufacturers(out Array yLamManufacturersList)) > 0
                )

                {
                    Array xLamList = null;

                    foreach (string manufacturer in yLamManufacturersList)
                    {
                        XLAMTreeView.Nodes.Add(manufacturer.ToString(), manufacturer);


                        // A manufacturer without products keeps its node with no children; index
                        // still advances to stay aligned with the nodes added.
                        if (catalog.GetXLAMnamesByManufacturers(manufacturer, ref xLamList) <= 0) { index++; continue; }

                        foreach (string xLamName in xLamList)
                        {
                            XLAMTreeView.Nodes[index].Nodes.Add(xLamName, xLamName);
                            FillXLAMDictionary(manufacturer,xLamName);
                        }
                        index++;
                    }
                    XLAMTreeViewAndDictFilled = true;
                }
                return XLAMTreeView;
            }
            catch (Exception)
            {
                return XLAMTreeView;
            }
        }
    }
}
