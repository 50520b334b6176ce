/*
 * Finds a cross-section in the shared catalog by its exact name, optionally narrowed by shape and
 * table, and outputs a CrossSection that is filled, when possible, with the database properties
 * and polygons. Loading uses the same background-worker pattern as the other catalog components:
 * the first solve starts it and reports loading, and its completion triggers a new solve.
 * csNameDict maps a section name to every CSTableData entry carrying that name. The shape and
 * table inputs are resolved against those entries, then the AxisVM catalog is queried to find the
 * section's 1-based index in its table and fetch its data.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Rhino.Geometry;
using AxisVM;
using Grasshopper.Kernel.Types;


namespace GrassHopperToAxisVM
{
    public class GH_sec_Text : GH_Component
    {
        bool loaded = false;
        public System.ComponentModel.BackgroundWorker bw1 = new System.ComponentModel.BackgroundWorker();

        public GH_sec_Text()
          : base("AXISVM Cross-Section From Text", "AxCS_FT", // Component Name
                "Component for selecting cross-section by text", // Component Description
                "AXISVM", "1. Elements")
        {
        }


        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {

            pManager.AddTextParameter("CS_Shape", "S", "Cross-section shape in English. E.g. \"I\", \"U\" or \"RectangleHollow\" etc. Optional input, if it is empty, the shape is selected automatically from the catalog.", GH_ParamAccess.item);
            pManager[0].Optional = true;

            pManager.AddTextParameter("CS_Table", "T", "Table name (language must be the same as the current AXISVM GUI-language) or Table ID if known by the user. Optional input, if it is empty, the first matching CS table is selected from the catalog.", GH_ParamAccess.item);
            pManager[1].Optional = true;

            pManager.AddTextParameter("CS_Name", "N", "Like : \"I  80\" (Note: inputs of this component are case-sensitive and sensitive for the count of space characters, as well.)", GH_ParamAccess.item);
            pManager[2].Optional = false;
            bw1.DoWork += new System.ComponentModel.DoWorkEventHandler(bw1_DoWork);
            bw1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(bw1_RunWorkerCompleted);
            bw1.WorkerSupportsCancellation = true;

        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new CrossSectionParameter(), "AXISVM Cross-Section", "AxCS", "AXISVM Cross-Sections", GH_ParamAccess.item);

        }

        /// <summary>
        /// The lock is shared with other catalog components, and the filled flag is checked inside
        /// it, so the catalog is filled at most once. loaded is set even when the API check skips
        /// the fill.
        /// </summary>
        private void bw1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            lock (AxCatalogTools.SyncRoot)
            {
                if (!AxCatalogTools.CSTreeViewAndDictFilled)
                    if (!CheckAPIVersion.ToCloseAtAPIMismatch())
                        AxCatalogTools.FillCSTreeViewAndDict(this.InstanceGuid);

                loaded = true;
            }

        }
 
        private void bw1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            ExpireSolution(true);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            if (bw1.IsBusy)
            {

            }
            else if (this.Attributes.InstanceGuid != Guid.Empty && !loaded)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "AXISVM Catalog is loading...");
                bw1.RunWorkerAsync();
            }
            else { 
   

            string shape = null;
            string shapeWP = null;
            string csShapeCode =null;
            string crossSectionName = null;
            int tableID = 0;
            string tableFileName = null;
            string tablePrgName = null;

                // The name is required; without it the solve ends with no output and no message.
                if (!DA.GetData(2, ref crossSectionName))
                { return; }

                if (AxCatalogTools.csNameDict.Count == 0)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Catalog not loaded.");
                }
                else
                {

                    List<CSTableData> items2;
                    if (!AxCatalogTools.csNameDict.TryGetValue(crossSectionName, out items2))
                    {
                        AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Cross-section is not found in the catalog.");
                    }
                    else
                    {
                        if (!DA.GetData(0, ref shape))
                        { }
                        else
                            if (shape.Length > 6 && shape.Substring(shape.Length - 6, 6) == "-Shape") shapeWP = shape.Remove(shape.Length - 6, 6); else shapeWP = shape;
                    
                        // With no table wired, the table ID, file name and name of the first
                        // catalog entry for this section are used.
                        if (!DA.GetData(1, ref tablePrgName))
                        {
                            tableID = items2[0].tableID;
                            tableFileName = items2[0].tableFileName;
                            tablePrgName = items2[0].tablePrgName; 
                        }
                        // Table text that converts to an integer is taken as a table ID. The names
                        // are cleared so the loop fills them from the entry with that ID.
                        if (Grasshopper.Kernel.GH_Convert.ToInt32(tablePrgName, out var tempTn, GH_Conversion.Both))
                        {
                            tableID = tempTn;
                            tableFileName = null;
                            tablePrgName = null;
                        }

                        bool chk = false;
                        bool tChk = false;


                        // Every entry is checked, and a later match overwrites an earlier one.
                        // tChk means the table was found, by name or by ID. chk means a shape was
                        // found: taken from the entry in the chosen table when no shape was given,
                        // otherwise matched by its form without prefix. Example: "I  80" exists in
                        // tables 5 and 9. A table input of "9" picks table 9, and with no shape
                        // given its shape is used.
                        for (int i = 0; i < items2.Count; i++)
                        {
                            if (tablePrgName != null && tablePrgName == items2[i].tablePrgName)
                            {
                                    tableID = items2[i].tableID;
                                    tableFileName = items2[i].tableFileName;
                                tChk = true;
                            }
                            if(tableID != 0 && tableID == items2[i].tableID)
                            {
                                tablePrgName = items2[i].tablePrgName;
                                tableFileName = items2[i].tableFileName;
                                tChk = true;
                            }

                            if (shapeWP == null && items2[i].tableID == tableID)
                            {
                                shapeWP = items2[i].csShapeWoPrefix;
                                csShapeCode = items2[i].csShape;
                                chk = true;
                            }
                            else if (shapeWP == items2[i].csShapeWoPrefix)
                            {
                                csShapeCode = items2[i].csShape;
                                chk = true;
                            }
                            
                        }
                        // Built before validation, so it is output later even when the mismatch
                        // error is reported. In that case it carries only what the loop found.
                        CrossSection cs = new CrossSection(csShapeCode, tableFileName, crossSectionName);

                        if (!chk || !tChk) AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Table name and/or CS shape does not fit to other inputs.");
                        else
                        {

                            IAxisVMCatalog axCatalog = AxCatalogTools.axApp.Catalog;
                            AxisVMCrossSectionTables axCsTschs;
                            axCatalog.GetAllTables(out axCsTschs);

                            AxisVMCrossSectionTable axCsTbl;
                            // tableID is already the catalog table Id.
                            axCatalog.GetTableCrossSections(tableID, out axCsTbl);

                            int crossSectionID = 0;
                            // Catalog indices run from 1 to Count, and the first exact name match
                            // wins. crossSectionID stays 0 if there is none, and cs then keeps
                            // only the values given to its constructor.
                            for (int i = 1; i <= axCsTbl.Count; ++i)
                            {
                                if (axCsTbl.get_CrossSectionName(i) == crossSectionName)
                                {
                                    crossSectionID = i;
                                    break;
                                }
                            }
                            if (crossSectionID > 0)
                            {
                                RTableCrossSectionID rCsId = new RTableCrossSectionID() { TableID = tableID, CrossSectionID = crossSectionID };

                                AxisVM.AxisVMCrossSection axCrossSection = default(AxisVMCrossSection);
                                // Only a positive return value leads to filling cs from the
                                // catalog; otherwise cs keeps its basic values.
                                int apiErr = axCatalog.GetCrossSection_V154(rCsId, ref axCrossSection);
                                if (apiErr > 0)

                                {
                                    // csShapeCode is parsed by name into ECrossSectionShapeEx.
                                    // Both the parameters and the outline polygons are then read
                                    // from the same catalog record.
                                    ECrossSectionShapeEx shapeEx = ((ECrossSectionShapeEx)Enum.Parse(typeof(ECrossSectionShapeEx), csShapeCode));
                                    cs.Value.FillParamsFromDatabase(shapeEx, axCrossSection);
                                    cs.Value.GetCSPolygonsFromDatabase(axCrossSection);
                                }
                            }
                        }
                        DA.SetData(0, cs);
                    }
                }
            }
            
        }

        public override GH_Exposure Exposure
        {
            get
            {
                return GH_Exposure.primary | GH_Exposure.obscure;
            }
        }
        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Properties.Resource1.ic_AxXS;
            }
        }


        /// <summary>
        /// Grasshopper uses this GUID to find the component in saved definitions, so changing it
        /// breaks loading of existing files.
        /// </summary>
        public override Guid ComponentGuid
        {
            get { return new Guid("ff13bbc4-cd87-4499-90b8-b2667ace61c7"); }
        }
    }
}
