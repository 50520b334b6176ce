/*
 * Resolves an AXISVM CLT panel from a typed panel name and an optional manufacturer, using a
 * shared catalog dictionary that a background worker fills. SolveInstance works as a small state
 * machine. While the catalog is unfilled it warns and starts the worker, which fills the catalog
 * under a shared lock. On completion the component records whether filling succeeded and expires
 * itself, so the next solve either reports a load error or does the lookup. A panel is output only
 * when the name is in the catalog and the manufacturer is one listed for that name.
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
    ///<summary>
    ///Using this universal component, it is possible to assign AxisVM CLT panels by name to the structure.
    ///</summary>
    public class GH_XLAMFromText_OBSOLETE_V8p0 : GH_Component
    {
        private string manufacturer = null;

        private string name = null;


        public BackgroundWorker bw1 = new BackgroundWorker();
        /// <summary>
        /// Set on worker completion when the shared catalog is still unfilled. The next solve
        /// reports the error once and then clears it.
        /// </summary>
        private bool loadFailed = false;


        public GH_XLAMFromText_OBSOLETE_V8p0()
            : base("AXISVM CLT Panel From Text-V8p0", "AxCLT_FT", "Component for selecting AXISVM CLT panel by text.", "AXISVM", "1. Elements")
        {
        }



        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddTextParameter("Manufacturer", "M", "Like \"X-Lam|Dolomiti\"  or \"KLH\". Optional input, if it is empty, the first matching manufacturer is selected from the catalog.", GH_ParamAccess.item);
            pManager[0].Optional = true;
            pManager.AddTextParameter("Name", "N", "Like : \"3(60)sTT\" (Note: inputs of this component are case-sensitive and sensitive for the count of space characters, as well.)", GH_ParamAccess.item);
            pManager[1].Optional = false;

            // The handlers are wired here, next to the inputs, so the worker is ready before the
            // first SolveInstance can start it.
            bw1.DoWork += new DoWorkEventHandler(Bw1_DoWork);
            bw1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(Bw1_RunWorkerCompleted);
            bw1.WorkerSupportsCancellation = true;
        }

       protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
			pManager.AddParameter(new AxXLAMPanelParameter(), "AXISVM CLT Panel", "AxCLT", "AXISVM CLT Panel From Text", GH_ParamAccess.item);
        }

        private void Bw1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Failure is read from the shared flag, not from the worker result, so a catalog
            // filled by another component also counts as success.
            loadFailed = !AxCatalogTools.XLAMTreeViewAndDictFilled;
            // Expiring the solution makes Grasshopper run SolveInstance again, which now takes the
            // error branch or the lookup branch.
            ExpireSolution(true);
        }


        private void Bw1_DoWork(object sender, DoWorkEventArgs e)
        {
            // Locking on the shared root makes concurrent workers wait; later ones then find the
            // flag set, so the catalog is filled only once.
            lock (AxCatalogTools.SyncRoot)
            {
                if (!AxCatalogTools.XLAMTreeViewAndDictFilled)
                    AxCatalogTools.FillXLAMTreeViewAndDict(InstanceGuid);
            }
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            if (bw1.IsBusy)
            {

            }
            else if (loadFailed && !AxCatalogTools.XLAMTreeViewAndDictFilled)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "AXISVM Catalog could not be loaded.");
                // Clearing the flag lets the following solve fall through to the loading branch
                // and retry the load.
                loadFailed = false;
            }
            else if (!AxCatalogTools.XLAMTreeViewAndDictFilled)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "AXISVM Catalog is loading...");
                bw1.RunWorkerAsync();
            }
            else
            { 

                if (!DA.GetData(1, ref name))
                {
                    return;
                }

                // The dictionary maps an exact panel name to the manufacturers that offer it, so
                // the lookup is case-sensitive and space-sensitive.
                if (!AxCatalogTools.xlamNameDict.TryGetValue(name, out List<string> avaibleManufacturers))
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "CLT panel name is not found in the catalog.");
                }
                else
                {
                    bool manufacturerNameMatches = false;
                    string manufacturerText = "";
                    if (!DA.GetData(0, ref manufacturer))
                    {
                        // With no manufacturer input, the first manufacturer listed for the name
                        // is used and counts as a match.
                        manufacturer = avaibleManufacturers[0].ToString();
                        manufacturerText = manufacturer;
                        manufacturerNameMatches = true;
                    }
                    else
                    {
                        // Input uses "|" where catalog entries use a space. For example,
                        // "X-Lam|Dolomiti" becomes "X-Lam Dolomiti" before the exact comparison.
                        manufacturerText = manufacturer.Replace("|", " ");
                        for (int i = 0; i < avaibleManufacturers.Count; i++)
                        {
                            if (manufacturerText == avaibleManufacturers[i])
                            {
                                manufacturerNameMatches = true;
                            }
                        }
                    }

                    // On a mismatch only a warning is raised and the output stays empty. On a
                    // match the panel carries the converted manufacturer text and the name.
                    if (!manufacturerNameMatches)
                    {
                        AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "The manufacturer does not match the CLT panel name.");
                    }
                    else
                        DA.SetData(0, new AxXLAMPanel(manufacturerText, name));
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
                return GrassHopperToAxisVM.Properties.Resource1.ic_AxXLAMFromText;
            }
        }

        public override Guid ComponentGuid
        {
            get { return new Guid("6c10bba3-f87c-4811-b3b1-00fd79eeb1e3"); }
        }
    }
}
