/*
 * Grasshopper component that combines an optional folder name, subfolders and custom parts into
 * one AxisPartFolder output. SolveInstance reads the three optional inputs and stops with a
 * warning if all are empty. It also rejects any subfolder with a null or empty name, and warns
 * without producing output when two subfolders share a name. Otherwise the non-null parts become
 * the folder's contents, and the collected subfolders are attached before the folder is set on
 * output 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;

using System.Drawing;
using Structs = GrassHopperToAxisVM.Structs;


namespace GrassHopperToAxisVM
{
    public class GH_CustomPartFolder : AxGH_Component
    {
        public GH_CustomPartFolder()
            : base("AXISVM Custom Part Folder", "AxCPFolder",
                  "Component to define AXISVM Custom Part Folder.",
                  "AXISVM", "4. Import/Send")
        {}

        public override void CreateAttributes()
        {
            m_attributes = new CustomInputParamFontAttributes(this);
        }

        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddTextParameter("Name", "N", "Name of the user-defined part folder. Leave it empty to work into the root folder.", GH_ParamAccess.item);

            // All three inputs are optional, so a missing input does not stop the solve; the
            // emptiness check in SolveInstance decides instead.
            pManager[0].Optional = true;

            pManager.AddParameter(new AxisPartFolderParameter(), "Subfolders", "SubF", "AXISVM Custom Part Folders to be considered as subfolders (including their parts if there is any).", GH_ParamAccess.list);

            pManager[1].Optional = true;

            pManager.AddParameter(new AxisPartParameter(), "AxParts", "AxCP", "List of AXISVM Custom Parts to be added to the current folder.", GH_ParamAccess.list);

            pManager[2].Optional = true;

            InitialFillNecessityList();
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddParameter(new AxisPartFolderParameter(), "AXISVM Part Folder", "AxCPF", "AXISVM User-Defined Part Folder", GH_ParamAccess.tree);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            string name       = "";
            var folders       = new List<AxisPartFolder>();
            var parts         = new List<AxisPart>();

            // A failed read leaves the defaults in place: name stays "" and the lists stay empty,
            // which is why the empty branches do nothing.
            if (!DA.GetData<string>(0, ref name))
            { 
            }

            if (!DA.GetDataList<AxisPartFolder>(1, folders))
            {
            }

            if (!DA.GetDataList<AxisPart>(2, parts))
            {} //Naive parameter getting. This information does not matter

            //Check whether there is some data 
            if (folders.Count == 0 && parts.Count == 0 && (name == null || name == ""))
            {
                // This also covers a name input that came through as null.
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "At least one input must be provided.");

                return;
            }

            //Check whether folders do not have the same name. AXISVM does not like that
            var subFolders = new List<Structs.AxisPartFolder>();

            foreach (var folder in folders)
            {
                // Null wrappers or null values are skipped silently, while a named-less valid
                // subfolder aborts the whole solve without output.
                if (folder?.Value != null)
                {
                    if (folder.Value.name == null || folder.Value.name == "")
                    {
                        AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Provide a valid name for each subfolder. Null or empty name is not acceptable in this case.");
                        return;
                    }

                    subFolders.Add(folder.Value);
                }
            }

            // Keeps every subfolder whose name occurs more than once, using exact case-sensitive
            // equality; names A, B, A yield [A, A].
            var duplicates = subFolders.FindAll(x => subFolders.FindAll(y => y.name == x.name).Count > 1);

            if (duplicates.Count > 0)
            {
                // Collapses repeats to one entry per name, so [A, A] becomes ["A"].
                var duplNames = duplicates.GroupBy(x => x.name).Select(group => group.First()).ToList().ConvertAll(item => item.name);

                StringBuilder sb = new System.Text.StringBuilder();

                foreach (var nnn in duplNames)
                {
                    sb.Append("\"" + nnn + "\", ");
                }

                // Each appended entry ends with ", ", and duplNames is non-empty here, so removing
                // the last two characters is in range; "\"A\", \"B\", " becomes "\"A\", \"B\"".
                string bb = sb.ToString().Remove(sb.Length - 2);

                // No data is set in this branch, so the output stays empty.
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, $"Subfolders with the same name have been detected ({bb}). Use unique folder names.");
            }
            else
            {
                var apparts = new List<Structs.AxisPart>();

                foreach (var part in parts)
                {
                    if (part?.Value != null)
                    {
                        // Null parts are dropped rather than reported.
                        apparts.Add(part.Value);
                    }
                }

                //Everything's set. Create the Custom Folder!
                var fld = new AxisPartFolder(name, apparts);

                fld.Value.AddSubFolders(subFolders);

                // Output 0 is declared with tree access, but a single folder item is written here.
                DA.SetData(0, fld);
            }
        }

        public override GH_Exposure Exposure
        {
            get
            {
                // Places the component in the secondary group of its tab.
                return GH_Exposure.secondary;
            }
        }
        protected override System.Drawing.Bitmap Icon => Properties.Resource1.ic_AxCustomPartFolder;
        /// <summary>
        /// Fixed identity Grasshopper uses to match this component in saved definitions; changing
        /// it breaks existing files.
        /// </summary>
        public override Guid ComponentGuid => new Guid("d3bd0839-a271-487e-b41e-7961fc3f890e");
    }
}
