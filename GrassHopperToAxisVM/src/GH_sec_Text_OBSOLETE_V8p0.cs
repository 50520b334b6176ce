/*
 * Builds one AXISVM cross-section from typed text: a required name, an optional shape and an
 * optional table given by name or numeric ID. The shared catalog is loaded by a background worker
 * in the same three-state way as the other catalog components: loading, load error, then lookup.
 * In the lookup, csNameDict lists every table containing the name. A loop over those entries
 * reconciles the table and shape inputs with each other. The name is then located by its 1-based
 * position in the catalog table, and the catalog fills the section's parameters and polygons.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Grasshopper.GUI.Canvas;
using Grasshopper.GUI;
using Grasshopper.Kernel.Attributes;
using Grasshopper.Kernel.Data;
using Rhino.Geometry;

using AxisVM;
using System.Runtime.InteropServices;
using System.ComponentModel;



namespace GrassHopperToAxisVM
{
    public class GH_sec_Text_OBSOLETE_V8p0 : GH_Component
    {
        public BackgroundWorker bw1 = new BackgroundWorker();
        /// <summary>
        /// Set on worker completion when the shared catalog is still unfilled. The next solve
        /// reports the error once and clears it, so a later solve retries the load.
        /// </summary>
        private bool loadFailed = false;

        public GH_sec_Text_OBSOLETE_V8p0()
            : base("AXISVM Cross-Section From Text-V8p0", "AxCS_FT", "Component for selecting cross-section by text", "AXISVM", "1. Elements")
        {
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddTextParameter("CS_Shape", "S", "Cross-section shape in English. E.g. \"I\", \"U\" or \"RectangleHollow\" etc. Optional input, if it is empty, the shape is selected automatically from the catalog.", GH_ParamAccess.item);
            pManager[0].Optional = true;
            pManager.AddTextParameter("CS_Table", "T", "Table name (language must be the same as the current AXISVM GUI-language) or Table ID if known by the user. Optional input, if it is empty, the first matching CS table is selected from the catalog.", GH_ParamAccess.item);
            pManager[1].Optional = true;
            pManager.AddTextParameter("CS_Name", "N", "Like : \"I  80\" (Note: inputs of this component are case-sensitive and sensitive for the count of space characters, as well.)", GH_ParamAccess.item);
            pManager[2].Optional = false;

            bw1.DoWork += new DoWorkEventHandler(Bw1_DoWork);
            bw1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(Bw1_RunWorkerCompleted);
            bw1.WorkerSupportsCancellation = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
			pManager.AddParameter(new CrossSectionParameter(), "AXISVM Cross-Section", "AxCS", "AXISVM Cross-Sections", GH_ParamAccess.item);
        }
        private void Bw1_DoWork(object sender, DoWorkEventArgs e)
        {
            // The shared lock makes concurrent workers fill the catalog only once; later workers
            // find the flag already set.
            lock (AxCatalogTools.SyncRoot)
            {
                if (!AxCatalogTools.CSTreeViewAndDictFilled)
                    AxCatalogTools.FillCSTreeViewAndDict(InstanceGuid);
            }

        }

        private void Bw1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Expiring the solution reruns SolveInstance, which now takes either the error branch
            // or the lookup branch.
            loadFailed = !AxCatalogTools.CSTreeViewAndDictFilled;
            ExpireSolution(true);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // All resolution state is local, so each solve starts from the current inputs alone.
            string csShape = null;
            string csShapeWithPrefix = null;            
            string csName = null;
            string strippedCSType = null;
            int tableID = 0; // "0" : i.e. "invalid" , we should not retrieve this table
            string tableFileName = null;
            string tablePrgName = null;

            if (bw1.IsBusy)
            {

            }
            else if (loadFailed && !AxCatalogTools.CSTreeViewAndDictFilled)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "AXISVM Catalog could not be loaded.");
                loadFailed = false;
            }
            else if (!AxCatalogTools.CSTreeViewAndDictFilled)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "AXISVM Catalog is loading...");
                bw1.RunWorkerAsync();
            }
            else
            {
                // The name is required; without it the solve ends with no output.
                if (!DA.GetData(2, ref csName))
                {
                    return;
                }

                // An empty dictionary is reported separately from a name that is merely absent.
                if (AxCatalogTools.csNameDict.Count == 0)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Catalog not loaded.");
                }
                // here we check if the csName does not belong to the csNameDict
                else if (!AxCatalogTools.csNameDict.TryGetValue(csName, out List<CSTableData> tableData))
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Cross-section is not found in the catalog.");
                }
                else
                {
                    if (!DA.GetData(0, ref csShapeWithPrefix))
                    {
                    }
                    else
                    {
                        // delete the suffix
                        if (csShapeWithPrefix.Length > 6 && csShapeWithPrefix.Substring(csShapeWithPrefix.Length - 6, 6) == "-Shape")
                        {
                            // For example, "I-Shape" becomes "I" for comparison with
                            // csShapeWoPrefix. The length must exceed 6, so an input of exactly
                            // "-Shape" is kept unchanged.
                            strippedCSType = csShapeWithPrefix.Remove(csShapeWithPrefix.Length - 6, 6);
                        }
                        else
                            strippedCSType = csShapeWithPrefix;
                    }
                    if (!DA.GetData(1, ref tablePrgName))
                    {
                        // Without a table input, the first table that contains the name supplies
                        // the ID, file name and program name.
                        tableID = tableData[0].tableID;
                        tableFileName = tableData[0].tableFileName;
                        tablePrgName = tableData[0].tablePrgName;
                    }
                    // if the table input converts to an integer, it is taken as the TableID
                    if (Grasshopper.Kernel.GH_Convert.ToInt32(tablePrgName, out int n, GH_Conversion.Both))
                    {
                        // Clearing the names means only the ID comparison in the loop can mark the
                        // table as found. For example, input "12" matches only an entry whose
                        // tableID is 12.
                        tableID = n;
                        tableFileName = null;
                        tablePrgName = null;
                    }

                    bool csTypeFound = false;
                    bool tableFound = false;
                    // list the valid combinations
                    for (int i = 0; i < tableData.Count; i++)
                    {
                        // search for the table data based on the table name
                        // tableName is the translated table name from the CS catalog (TableName by the current AXISVM GUI language), 
                        // which one the user gave as in input for the Shape_Text_Input component
                        if (tablePrgName != null && tablePrgName == tableData[i].tablePrgName)
                        {
                            // A table given by name takes its ID and file name from the matching
                            // entry, and the same entry then also satisfies the ID check below.
                            tableID = tableData[i].tableID;
                            tableFileName = tableData[i].tableFileName;
                            tableFound = true;
                        }
                        // An entry matching the current ID fills in the remaining table fields.
                        if (tableID != 0 && tableID == tableData[i].tableID)
                        {
                            tablePrgName = tableData[i].tablePrgName;
                            tableFileName = tableData[i].tableFileName;
                            tableFound = true;
                        }

                        // With no shape input, the shape comes from the entry of the resolved
                        // table. With a shape input, an entry whose unprefixed shape equals it
                        // supplies the prefixed catalog shape.
                        if (strippedCSType == null && tableData[i].tableID == tableID)
                        {
                            strippedCSType = tableData[i].csShapeWoPrefix;
                            csShape = tableData[i].csShape;
                            csTypeFound = true;
                        }
                        else if (strippedCSType == tableData[i].csShapeWoPrefix)
                        {
                            csShape = tableData[i].csShape;
                            csTypeFound = true;
                        }
                    }
                    // The output is created from whatever was resolved and is set below even when
                    // a warning is raised; in that case it has no catalog parameters or polygons.
                    CrossSection sec = new CrossSection(csShape, tableFileName, csName);

                    if (!csTypeFound || !tableFound)
                        AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Table name and/or CS shape does not fit to other inputs.");
                    else
                    {
                        // Catalog object
                        AxisVMCatalog catalog = AxCatalogTools.axApp.Catalog;
                        AxisVM.AxisVMCrossSectionTables tables;
                        catalog.GetAllTables(out tables);

                        // get the cross-section names of the current table
                        AxisVM.AxisVMCrossSectionTable csTable;
                        // tableID is already the catalog table Id; the matching
                        // cross-section ID below is 1-based.
                        catalog.GetTableCrossSections(tableID, out csTable);

                        // get the index of the selected cross-section (i.e. csName) in the table
                        int csIndexInTable = 0;
                        // Linear search over the 1-based catalog positions. csIndexInTable stays 0
                        // when the name is not in the table, and then the parameter lookup is
                        // skipped.
                        for (int i = 1; i <= csTable.Count; i++)
                        {
                            string csNameInTable = csTable.get_CrossSectionName(i);
                            if (csNameInTable == csName)
                            {
                                csIndexInTable = i;
                                break;
                            }
                        }
                        if (csIndexInTable > 0)
                        {
                            // index of the selected cross-section in the table
                            RTableCrossSectionID tableCSID = new RTableCrossSectionID();
                            tableCSID.TableID = tableID;
                            tableCSID.CrossSectionID = csIndexInTable;
                            AxisVMCrossSection axisCS_Data = null;

                            // A positive return means the catalog supplied data. Only then are
                            // parameters and polygons filled, using the prefixed shape parsed as
                            // ECrossSectionShapeEx.
                            int ret = catalog.GetCrossSection_V154(tableCSID, ref axisCS_Data);

                            if (ret > 0)
                            {
                                ECrossSectionShapeEx fType = (ECrossSectionShapeEx)Enum.Parse(typeof(ECrossSectionShapeEx), (csShape));
                                sec.Value.FillParamsFromDatabase(fType, axisCS_Data);
                                sec.Value.GetCSPolygonsFromDatabase(axisCS_Data);
                            }
                        }
                    }

                    DA.SetData(0, sec);

                }
            }
        }

        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.hidden; }
        }

        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return GrassHopperToAxisVM.Properties.Resource1.ic_AxXS;
            }
        }

        public override Guid ComponentGuid
        {
            get { return new Guid("b781f5f3-0f68-4dd6-bbfd-1e7619b04ec6"); }
        }
    }
}
