/*
 * Wraps a Structs.CrossSection for Grasshopper. A section is either a catalog one, named by shape,
 * table file and name, or a drawn one held in crs_draw. It can also carry parametric data in
 * crs_param along with a sendAsParametric flag. GetIGHGooList splits it into three outputs whose
 * meaning depends on which kind it is, and for catalog sections it looks the long table name up in
 * AxCatalogTools.csNameDict. CastFrom accepts only an AxCrossSectionDrawn, and CastTo hands out
 * the inner value as IAXISVMItem.
 */
using System;
using System.Collections.Generic;
using Rhino.Geometry;
using static GrassHopperToAxisVM.Structs;
using Mesh = Rhino.Geometry.Mesh;
using Brep = Rhino.Geometry.Brep;
using Curve = Rhino.Geometry.Curve;
using System.Reflection.Emit;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Grasshopper.Kernel.Parameters;
using Grasshopper.GUI.Canvas;
using AxisVM;
using GrassHopperToAxisVM.Properties;
using static GrassHopperToAxisVM.Properties.Resources;
using System.Windows.Forms;
using Grasshopper.GUI;
using Rhino.Render;
using Rhino.Display;
using Grasshopper.Kernel.Data;

namespace GrassHopperToAxisVM
{
    public class CrossSection : GH_Goo<Structs.CrossSection>, IAXISVMImport
    {
        /// <summary>
        /// Rebuilds the value field by field: strings through String.Copy, crs_draw and crs_param
        /// through Clone, and sendAsParametric assigned directly. A missing crs_draw becomes
        /// AxCrossSectionDrawn.Default, while a missing crs_param stays null. A null source gives
        /// Structs.CrossSection.Default.
        /// </summary>
        public CrossSection(CrossSection source) : base()
        {
            if (source != null)
            {
                Value = new Structs.CrossSection(String.Copy(source.Value.csShape), String.Copy(source.Value.tableFileName), String.Copy(source.Value.csName));
                Value.crs_draw = source.Value.crs_draw != null ? source.Value.crs_draw.Clone() : Structs.AxCrossSectionDrawn.Default;
                Value.crs_param = source.Value.crs_param != null ? source.Value.crs_param.Clone() : null;
                Value.sendAsParametric = source.Value.sendAsParametric;
            }
            else{
                Value = Structs.CrossSection.Default;
            }
        }

        public CrossSection (string csShape, string tableFileName, string csName) : base()
        {
            Value = new Structs.CrossSection(csShape, tableFileName,csName);
        }
        /// <summary>
        /// Parametric form: a name plus a ParametricCS, with no shape or table file.
        /// </summary>
        public CrossSection(string csName, ParametricCS crs_param) : base()
        {
            Value = new Structs.CrossSection(csName, crs_param);
        }
        public CrossSection() : base()
        {
            // Uses the parameterless Structs constructor rather than Default.
            Value = new Structs.CrossSection();
        }

        /// <summary>
        /// A drawn section (crs_draw set and not named "Default") gives 0 its name, 1 one curve per
        /// polyline, so two polylines give two curves, and 2 the process type. Any other section
        /// gives 0 the shape without prefix, 1 the long table name and 2 csName. An index outside 0
        /// to 2 gives an empty list.
        /// </summary>
        public List<IGH_Goo> GetIGHGooList(int index)
        {
            List<IGH_Goo> outputs = new List<IGH_Goo>();
            if (Value.crs_draw != null && !Value.crs_draw.name.Equals("Default"))
            {
                if (index == 0)
                    outputs.Add(new GH_String(Value.crs_draw.name));
                else if (index == 1)
                {
                    outputs.AddRange(Value.crs_draw.polylines.ConvertAll(x => new GH_Curve(x.ToNurbsCurve())));
                }
                else if (index == 2)
                {
                    outputs.Add(new ENUM_CrossSectionProcess(Value.crs_draw.prType.t));
                }
            }
            else
            {
                if (index == 0)
                    outputs.Add(new GH_String(CamelCaseStringTools.GetWordWithoutPrefix(Value.csShape)));

                if (index == 1)
                {
                    // The long name stays empty when csName is not a key in the catalog
                    // dictionary.
                    string longname = "";
                    if (AxCatalogTools.csNameDict.ContainsKey(Value.csName))
                    {
                        List<CSTableData> data = AxCatalogTools.csNameDict[Value.csName];
                        // Find returns an empty entry (null name) if no entry has this table
                        // file, and then the long name stays empty.
                        longname = data.Find(x => x.tableFileName == Value.tableFileName).tablePrgName ?? "";
                    }
                    outputs.Add(new GH_String(longname));
                }

                if (index == 2)
                    outputs.Add(new GH_String(Value.csName));
            }
            return outputs;
        }

        #region basic_overrides
        public override IGH_Goo Duplicate() => new CrossSection(this);
        public override bool IsValid => true;
        public override string TypeName => "AxCrossSection";
        public override string TypeDescription => "AXISVM Cross-Section";
        public override string ToString() => Value?.ToString();
        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }
            else
            {
                var other = (CrossSection)obj;
                return other.Value.Equals(this.Value);
            }
        }
        /// <summary>
        /// Constant hash: every instance hashes alike, which stays consistent with Equals whatever
        /// the Structs value compares.
        /// </summary>
        public override int GetHashCode()
        {
            return 1;
        }

        /// <summary>
        /// Only an AxCrossSectionDrawn is accepted; a null or any other source returns false and
        /// leaves Value unchanged.
        /// </summary>
        public override bool CastFrom(object source)
        {
            if (source == null)
            {
                return false;
            }

            if (source is AxCrossSectionDrawn)
            {
                AxCrossSectionDrawn axDrawn = (AxCrossSectionDrawn)source;

                // Shape and table file are left empty, and the drawn section's name becomes
                // csName.
                Value = new Structs.CrossSection("", "", axDrawn.Value.name);

                // The drawn value object is shared with the source, not cloned.
                Value.crs_draw = axDrawn.Value;

                return true;
            }
            return false;
        }

        /// <summary>
        /// Exact IAXISVMItem match only. There is no null check, so with no value the target
        /// becomes null and true is still returned.
        /// </summary>
        public override bool CastTo<Q>(ref Q target)
        {
            if (typeof(Q) == typeof(IAXISVMItem))
            {
                object item = Value;
                target = (Q)item;
                return true;
            }

            return false;
        }
        #endregion

    }
}
