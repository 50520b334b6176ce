// Stand-in for the AxisVM application (a COM server that cannot run here): the catalog of materials and cross-sections.
using System;
using System.Globalization;
using System.Linq;

namespace AxisVM.Standin
{
    /// <summary>
    /// A small plain catalog: the same few material grades under every national design code, and
    /// one table of I sections, and two CLT panels under each of two manufacturers. A material or cross-section asked for by name comes back as a
    /// plain object with that name, its design code or shape and its type; the numbers it reports
    /// are plain (a section's height is read from its name, all else is zero).
    /// </summary>
    public partial class StandinCatalog
    {
        static readonly string[] MaterialNames = { "S 235", "S 275", "S 355", "C25/30", "C30/37", "GL24h" };

        const int SectionTableId = 1;
        static readonly string[] SectionNames = { "I  80", "I 100", "I 120", "I 140", "I 160" };

        /// <summary>Steel for S grades, timber for GL grades, concrete for the rest.</summary>
        static EMaterialType TypeOf(string name)
        {
            string t = name.StartsWith("S ") ? "mtSteel" : name.StartsWith("GL") ? "mtTimber" : "mtConcrete";
            return Enum.IsDefined(typeof(EMaterialType), t) ? (EMaterialType)Enum.Parse(typeof(EMaterialType), t) : default(EMaterialType);
        }

        static ECrossSectionShapeEx IShape
            => Enum.IsDefined(typeof(ECrossSectionShapeEx), "cssI") ? (ECrossSectionShapeEx)Enum.Parse(typeof(ECrossSectionShapeEx), "cssI") : default(ECrossSectionShapeEx);

        public override int GetMaterialNames(ENationalDesignCode NationalDesignCode, ref Array MaterialNames)
        {
            MaterialNames = StandinCatalog.MaterialNames.ToArray();
            return MaterialNames.Length;
        }

        public override int GetMaterial(ENationalDesignCode NationalDesignCode, string MaterialName, ref AxisVMMaterial Material)
        {
            var material = new StandinMaterial { StdOwner = this };
            material.StdValues["Name"] = MaterialName ?? "";
            material.StdValues["NationalDesignCode"] = NationalDesignCode;
            material.StdValues["MaterialType"] = TypeOf(MaterialName ?? "");
            Material = material;
            return Array.IndexOf(MaterialNames, MaterialName) >= 0 ? 1 : -1;
        }

        StandinCrossSectionTable SectionTable()
        {
            var table = new StandinCrossSectionTable { StdOwner = this };
            table.StdValues["Id"] = SectionTableId;
            table.StdValues["CrossSectionShape"] = IShape;
            foreach (string name in SectionNames) table.StdAddNamed("Add", name);
            return table;
        }

        public override int GetAllTables(out AxisVMCrossSectionTables Tables)
        {
            var tables = new StandinCrossSectionTables { StdOwner = this };
            int index = tables.StdAdd("Add");
            tables.StdItems[index - 1].Tag = SectionTable();
            tables.StdSet("FileName", "I", index);   // upper case and without ".sec", as the plug-in compares table file names
            tables.StdSet("PrgTableName", "I", index);
            Tables = tables;
            return tables.StdItems.Count;
        }

        public override int GetTableCrossSections(int TableId, out AxisVMCrossSectionTable Table)
        {
            Table = TableId == SectionTableId ? SectionTable() : new StandinCrossSectionTable { StdOwner = this };
            return TableId == SectionTableId ? 1 : -1;
        }

        StandinCrossSection Section(string name, ECrossSectionShapeEx shape)
        {
            var section = new StandinCrossSection { StdOwner = this };
            section.StdValues["Name"] = name ?? "";
            section.StdValues["CrossSectionShapeEx"] = shape;
            string digits = new string((name ?? "").Where(char.IsDigit).ToArray());
            if (digits.Length > 0) section.StdValues["h"] = double.Parse(digits, CultureInfo.InvariantCulture) / 1000.0;
            return section;
        }

        public override int GetCrossSection_V154(RTableCrossSectionID TableCrossSectionID, ref AxisVMCrossSection CrossSection)
        {
            int i = TableCrossSectionID.CrossSectionID;
            bool found = TableCrossSectionID.TableID == SectionTableId && i >= 1 && i <= SectionNames.Length;
            CrossSection = Section(found ? SectionNames[i - 1] : "", IShape);
            return found ? 1 : -1;
        }

        public override int GetCrossSectionEx(ECrossSectionShapeEx CrossSectionShape, string TableName, string CrossSectionName, ref AxisVMCrossSection CrossSection)
        {
            CrossSection = Section(CrossSectionName, CrossSectionShape);
            return 1;
        }

        static readonly string[] XLAMManufacturers = { "KLH", "X-Lam Dolomiti" };
        static readonly string[] XLAMNames = { "3(60)sTT", "5(100)sTT" };

        public override int GetXLAMmanufacturers(out Array Manufacturers)
        {
            Manufacturers = XLAMManufacturers.ToArray();
            return Manufacturers.Length;
        }

        public override int GetXLAMnamesByManufacturers(string Manufacturer, ref Array XLAMNames)
        {
            XLAMNames = Array.IndexOf(XLAMManufacturers, Manufacturer) >= 0 ? StandinCatalog.XLAMNames.ToArray() : new string[0];
            return XLAMNames.Length;
        }
    }

    /// <summary>A catalog table: its cross-sections are its named items.</summary>
    public partial class StandinCrossSectionTable
    {
        public override string get_CrossSectionName(int Index) => StdItemName(Index);
    }
}
