// Stand-in for the AxisVM application (a COM server that cannot run here): the catalog of materials and cross-sections.
namespace AxisVM.Standin
{
    /// <summary>
    /// The stand-in has no catalog data: its tables are empty, and a material or cross-section
    /// asked for by name comes back as a plain object with that name (and design code or shape).
    /// </summary>
    public partial class StandinCatalog
    {
        public override int GetMaterial(ENationalDesignCode NationalDesignCode, string MaterialName, ref AxisVMMaterial Material)
        {
            var material = new StandinMaterial { StdOwner = this };
            material.StdValues["Name"] = MaterialName ?? "";
            material.StdValues["NationalDesignCode"] = NationalDesignCode;
            Material = material;
            return 1;
        }

        public override int GetCrossSectionEx(ECrossSectionShapeEx CrossSectionShape, string TableName, string CrossSectionName, ref AxisVMCrossSection CrossSection)
        {
            var section = new StandinCrossSection { StdOwner = this };
            section.StdValues["Name"] = CrossSectionName ?? "";
            section.StdValues["CrossSectionShapeEx"] = CrossSectionShape;
            CrossSection = section;
            return 1;
        }
    }
}
