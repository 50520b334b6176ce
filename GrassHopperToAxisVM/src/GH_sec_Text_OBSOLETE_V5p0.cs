/*
 * Resolves a cross-section name, an optional shape and an optional table (by name or ID) against
 * the AXISVM catalog and outputs a cross-section descriptor. A BackgroundWorker reads the catalog
 * once into a shared static dictionary that maps names to tables. Until that is filled,
 * SolveInstance starts the worker and returns; the completion handler then expires the solution so
 * the next solve can perform the lookup. The name selects candidate tables, the table input fixes
 * the ID and program name, and the shape input picks the shape. Mismatches give a remark, but an
 * output is still produced.
 */
using GrassHopperToAxisVM.Properties;
using Grasshopper.Kernel;
using Rhino.Geometry;
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using AxisVM;

namespace GrassHopperToAxisVM
{
    public class GH_sec_Text_OBSOLETE_V5p0 : GH_Component
    {

        /// <summary>
        /// There is one worker per component instance, and its IsBusy flag keeps SolveInstance from
        /// starting a second load while one is running.
        /// </summary>
        public BackgroundWorker bw1 = new BackgroundWorker();

        public GH_sec_Text_OBSOLETE_V5p0()
            : base("AXISVM Cross-Section From Text_V5p0", "AxCS_FT",
                "Component for selecting cross-section by text",
                "AXISVM", "Elements")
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

            // Handlers are attached during parameter registration, so they are wired when this
            // instance's inputs are created.
            bw1.DoWork += new DoWorkEventHandler(Bw1_DoWork);
            bw1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(Bw1_RunWorkerCompleted);
            bw1.WorkerSupportsCancellation = true;
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new CrossSectionParameter_OBSOLETE_V5p0(), "AXISVM Cross-Section", "AxCS", "AXISVM Cross-Sections", GH_ParamAccess.item);
        }

        /// <summary>
        /// Runs off the UI thread. A failed catalog read empties csNameDict, leaves
        /// CSDictionaryFilled false and passes the exception on to Bw1_RunWorkerCompleted.
        /// </summary>
        private void Bw1_DoWork(object sender, DoWorkEventArgs e)
        {
            // The AXISVM application is started on the worker thread the first time it is needed,
            // and the static handle is then shared by later loads.
            if (AxCatalogTools_OBSOLETE_V5p0.axApp == null)
            {
                AxCatalogTools_OBSOLETE_V5p0.StartAxApp();
            }

            AxisVMCatalog axCatalog = AxCatalogTools_OBSOLETE_V5p0.axApp.Catalog;

            try
            {
                AxisVMCrossSectionTables axTabs;
                // Catalog tables are indexed from 1 to Count, which is why the loop is inclusive
                // and 1-based.
                axCatalog.GetAllTables(out axTabs);

                // Returning here does not set CSDictionaryFilled, so a later solve starts another
                // load.
                if (axTabs == null) return;

                for (int i = 1; i <= axTabs.Count; i++)
                {
                    int id = axTabs[i].Id;
                    ECrossSectionShapeEx axShape = axTabs[i].CrossSectionShape;
                    // Each record keeps the ID, the program table name, the full shape enum name
                    // and the prefix-free shape name, which is the form the shape input is
                    // compared against.
                    string shapeName = CamelCaseStringTools.GetWordWithoutPrefix(axShape);
                    string prgName = axTabs.get_PrgTableName(i);

                    CSTableData_OBSOLETE_V5p0 cSTableData = new CSTableData_OBSOLETE_V5p0()
                    {
                        tableID = id,
                        tablePrgName = prgName,
                        csShape = axShape.ToString(),
                        csShapeWoPrefix = shapeName
                    };

                    //Dictionary: csName --> List cross-section tables
                    if (AxCatalogTools_OBSOLETE_V5p0.CSDictionaryFilled) continue;
                    // The fill helper receives the catalog, the table ID and its record, and
                    // builds the name-to-tables dictionary that SolveInstance later looks up.
                    AxCatalogTools_OBSOLETE_V5p0.FillCSDictionary(axCatalog, id, cSTableData);

                }
                // The flag is set only after every table has been processed, so a load interrupted
                // by an exception is never marked complete.
                AxCatalogTools_OBSOLETE_V5p0.CSDictionaryFilled = true;
            }
            catch (Exception)
            {
                AxCatalogTools_OBSOLETE_V5p0.csNameDict.Clear();
                throw;
            }
        }

        /// <summary>
        /// Expiring the solution triggers a fresh SolveInstance, which now finds the dictionary
        /// filled. After a failed read the error is shown and loading starts again on the next solve.
        /// </summary>
        private void Bw1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "AXISVM Catalog could not be loaded: " + e.Error.Message);
                OnDisplayExpired(true);
                return;
            }
            ExpireSolution(true);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            string inputCsShape = null;
            string csShapeWoPrfx = null;
            string csShape = null;
            string cstableID = null;
            int tableID = 0;

            string text_CSN = null;

            //AxisVM thread
            if (bw1.IsBusy)
            {
                // While the worker runs, the solve returns with no output instead of reading a
                // partly filled dictionary.
                return;
            }
            else if (!AxCatalogTools_OBSOLETE_V5p0.CSDictionaryFilled)
            {
                // This starts the background load. The current solve ends empty, and the
                // completion handler triggers the next solve.
                bw1.RunWorkerAsync();

                AddRuntimeMessage(GH_RuntimeMessageLevel.Remark, "AXISVM Catalog is loading...");

                return;
            }

            if (!DA.GetData(2, ref text_CSN))
            {
                // Without a section name there is nothing to look up, so the output stays empty.
                return;
            }

            // The flag can be set while the dictionary is empty, for example when the catalog
            // returns zero tables.
            if (AxCatalogTools_OBSOLETE_V5p0.csNameDict.Count == 0)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Remark, "Catalog not loaded.");
                return;
            }

            List<CSTableData_OBSOLETE_V5p0> CurrentCStables;
            // The section name is used unchanged as the key, and the list it yields is the set of
            // candidate tables the rest of the method chooses from.
            if (!AxCatalogTools_OBSOLETE_V5p0.csNameDict.TryGetValue(text_CSN, out CurrentCStables))
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Remark, "Cross-section is not found in the catalog.");
                return;
            }

            if (!DA.GetData(0, ref inputCsShape))
            {

            }
            else
            {
                // A trailing "-Shape" is stripped so the value compares with csShapeWoPrefix. For
                // example, "I-Shape" (7 characters) becomes "I", while the bare "-Shape" (6
                // characters) is kept because the length must exceed 6.
                if (inputCsShape.Length > 6 && inputCsShape.Substring(inputCsShape.Length - 6, 6) == "-Shape")
                    csShapeWoPrfx = inputCsShape.Remove(inputCsShape.Length - 6, 6);
                else
                    csShapeWoPrfx = inputCsShape;
            }

            //Set the first table parameter as default
            if (!DA.GetData(1, ref cstableID))
            {
                // With no table input, the first candidate supplies both the ID and the program
                // name. If no shape was given, the loop then takes the shape from that table too.
                tableID = CurrentCStables[0].tableID;
                cstableID = CurrentCStables[0].tablePrgName;
            }

            //Check if Int32
            if (GH_Convert.ToInt32(cstableID, out int tabID, GH_Conversion.Both))
            {
                // A table value that converts to an integer is treated as an ID. For example, "12"
                // sets tableID to 12 and clears the name, so the loop fills the name from the
                // matching table.
                tableID = tabID;
                cstableID = null;
            }

            bool bShape = false;
            bool bTabName = false;
            //Set CS shape and cs table, if it is null/0
            for (int i = 0; i < CurrentCStables.Count; i++)
            {
                // The name branch runs first and sets tableID, so the ID branch in the same
                // iteration matches too and rewrites the name. Across iterations, later matches
                // overwrite earlier ones.
                if (cstableID != null)
                {
                    if (cstableID == CurrentCStables[i].tablePrgName)
                    {
                        tableID = CurrentCStables[i].tableID;
                        bTabName = true;
                    }
                }

                if (tableID != 0)
                {
                    if (tableID == CurrentCStables[i].tableID)
                    {
                        cstableID = CurrentCStables[i].tablePrgName;
                        bTabName = true;
                    }
                }

                // With no shape input, the shape of the table whose ID matches is adopted. A given
                // shape is checked against every candidate table, not only the selected one.
                if (csShapeWoPrfx == null)
                {
                    if (CurrentCStables[i].tableID == tableID)
                    {
                        csShapeWoPrfx = CurrentCStables[i].csShapeWoPrefix;
                        csShape = CurrentCStables[i].csShape;
                        bShape = true;
                    }
                }
                else if (csShapeWoPrfx == CurrentCStables[i].csShapeWoPrefix)
                {
                    csShape = CurrentCStables[i].csShape;
                    bShape = true;
                }
            }

            // The descriptor is output even on a mismatch, possibly with a null shape, a null
            // table name or a zero ID; this remark is the only signal.
            if (!bShape || !bTabName)
                AddRuntimeMessage(GH_RuntimeMessageLevel.Remark, "Table name and/or CS shape does not fit to other inputs.");

            DA.SetData(0, new CrossSection_OBSOLETE_V5p0(csShape, tableID, cstableID, text_CSN));
        }

        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.hidden; }
        }

        protected override System.Drawing.Bitmap Icon
        {
            //You can add image files to your project resources and access them like this:
            get { return Resource1.ic_AxXS; }
        }

        public override Guid ComponentGuid
        {
            // The GUID ties saved definitions to this class and must not change.
            get { return new Guid("b52ebc67-dff4-4fb4-979b-2e7aede0b926"); }
        }
    }
}
