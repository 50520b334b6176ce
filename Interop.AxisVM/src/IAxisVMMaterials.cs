// Interop.AxisVM: materials and cross-sections, with the members that GrassHopperToAxisVM calls.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace AxisVM
{
    /// <summary>
    /// One material.
    /// </summary>
    public interface IAxisVMMaterial
    {
        /// <summary>
        /// Name is marshalled as a BSTR in both directions, on the getter's return value and on the
        /// setter's parameter, so the value crosses the COM boundary as a BSTR string.
        /// </summary>
        string Name { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// NationalDesignCode can be read and written here, while AddFromCatalog, AddAluminium and
        /// AddTimber of IAxisVMMaterials take it at creation; the Add... calls for concrete and
        /// steel don't take it as a parameter.
        /// </summary>
        ENationalDesignCode NationalDesignCode { get; set; }

        /// <summary>
        /// Only a getter is declared, so callers can't change the material type through this
        /// interface.
        /// </summary>
        EMaterialType MaterialType { get; }

        /// <summary>
        /// Read-only here; among the Add... calls only AddAluminium and AddTimber take a
        /// MaterialDesignName parameter.
        /// </summary>
        string MaterialDesignName { [return: MarshalAs(UnmanagedType.BStr)] get; }

        /// <summary>
        /// TimberType is the only timber-related member that is an enum.
        /// </summary>
        ETimberType TimberType { get; set; }

        /// <summary>
        /// IAxisVMMaterials.get_UID gives a material's UID from its index without fetching the
        /// material object first.
        /// </summary>
        int UID { get; }

        /// <summary>
        /// The lower-case ex, ey and ez are the names C# callers must use here, while the Add...
        /// calls of IAxisVMMaterials spell their parameters Ex, Ey and Ez; C# is case-sensitive, so
        /// the spelling has to match each declaration.
        /// </summary>
        double ex { get; set; }

        double ey { get; set; }

        double ez { get; set; }

        /// <summary>
        /// Casing is mixed: Nux starts with a capital N while nuy and nuz are lower-case, and C#
        /// callers must use each spelling as declared. The Add... calls name their matching
        /// positions Nux, Nuxy and Nuxz.
        /// </summary>
        double Nux { get; set; }

        double nuy { get; set; }

        double nuz { get; set; }

        /// <summary>
        /// The Add... calls name the parameters at these positions AlfaT, AlfaTy and AlfaTz, while
        /// the properties are Alfax, Alfay and Alfaz.
        /// </summary>
        double Alfax { get; set; }

        double Alfay { get; set; }

        double Alfaz { get; set; }

        /// <summary>
        /// Rho is the last parameter that all the Add... calls of IAxisVMMaterials share;
        /// AddAluminium and AddTimber end with it.
        /// </summary>
        double Rho { get; set; }

        /// <summary>
        /// Fck, GammaC, Alfacc and Fit share their names with the trailing parameters of
        /// AddConcrete_EuroCode and AddConcrete_Italian.
        /// </summary>
        double Fck { get; set; }

        double GammaC { get; set; }

        /// <summary>
        /// AddConcrete_Swiss_SIA26x has no Alfacc parameter, so for that call this setter is the
        /// only member shown here that writes it.
        /// </summary>
        double Alfacc { get; set; }

        double Fit { get; set; }

        /// <summary>
        /// Fy, Fu, Fy40 and Fu40 share their names, in this order, with the trailing parameters of
        /// every AddSteel_... call.
        /// </summary>
        double Fy { get; set; }

        double Fu { get; set; }

        double Fy40 { get; set; }

        double Fu40 { get; set; }

        /// <summary>
        /// GammaM matches no parameter of any Add... call here, so it can only be set through this
        /// property.
        /// </summary>
        double GammaM { get; set; }

        /// <summary>
        /// None of the members from E005 to kcr is a parameter of AddTimber or of any other Add...
        /// call. Set them through these setters on the material that the indexer of
        /// IAxisVMMaterials returns after the add.
        /// </summary>
        double E005 { get; set; }

        double Gmean { get; set; }

        double GrmeanGmeanRatio { get; set; }

        double S { get; set; }

        double fmk { get; set; }

        double ft0k { get; set; }

        double ft90k { get; set; }

        double fc0k { get; set; }

        double fc90ky { get; set; }

        double fc90kz { get; set; }

        double fvky { get; set; }

        double fvkz { get; set; }

        double frk { get; set; }

        /// <summary>
        /// kcr ends the member list; like the other timber values it has a getter and a setter.
        /// </summary>
        double kcr { get; set; }
    }

    /// <summary>
    /// Coclass interface of a material.
    /// </summary>
    public interface AxisVMMaterial : IAxisVMMaterial
    {
    }

    /// <summary>
    /// The model's materials.
    /// </summary>
    public interface IAxisVMMaterials
    {
        /// <summary>
        /// Count, the indexer, Delete and get_UID all work with a material's position in this
        /// collection, while IndexOf turns a name into such a position.
        /// </summary>
        int Count { get; }

        /// <summary>
        /// The indexer returns AxisVMMaterial, which adds nothing to IAxisVMMaterial, so every
        /// member of IAxisVMMaterial can be used on the result.
        /// </summary>
        AxisVMMaterial this[int Index] { get; }

        /// <summary>
        /// The name is passed as a BSTR.
        /// </summary>
        int IndexOf([In, MarshalAs(UnmanagedType.BStr)] string Name);

        /// <summary>
        /// Delete takes an index and returns an int.
        /// </summary>
        int Delete([In] int Index);

        /// <summary>
        /// SpecialName marks get_UID as the accessor of an indexed UID property. C# can't declare
        /// indexed properties, so callers invoke it as a method: get_UID(Index).
        /// </summary>
        [SpecialName]
        int get_UID([In] int Index);

        /// <summary>
        /// Adds the catalog material of the given design code and name and returns its index.
        /// </summary>
        int AddFromCatalog([In] ENationalDesignCode NationalDesignCode, [In, MarshalAs(UnmanagedType.BStr)] string Name);

        /// <summary>
        /// The Add... calls below make a material from its properties and return its index. Color
        /// and FillColor are the drawing colours.
        /// </summary>
        int AddConcrete_EuroCode([In, MarshalAs(UnmanagedType.BStr)] string BaseText, [In, MarshalAs(UnmanagedType.BStr)] string DesignTableCode, [In, MarshalAs(UnmanagedType.BStr)] string Name, [In] uint Color, [In] uint FillColor, [In] double Ex, [In] double Ey, [In] double Ez, [In] double Nux, [In] double Nuxy, [In] double Nuxz, [In] double AlfaT, [In] double AlfaTy, [In] double AlfaTz, [In] double Rho, [In] double Fck, [In] double GammaC, [In] double Alfacc, [In] double Fit);

        /// <summary>
        /// Same parameter list, in the same order, as AddConcrete_EuroCode.
        /// </summary>
        int AddConcrete_Italian([In, MarshalAs(UnmanagedType.BStr)] string BaseText, [In, MarshalAs(UnmanagedType.BStr)] string DesignTableCode, [In, MarshalAs(UnmanagedType.BStr)] string Name, [In] uint Color, [In] uint FillColor, [In] double Ex, [In] double Ey, [In] double Ez, [In] double Nux, [In] double Nuxy, [In] double Nuxz, [In] double AlfaT, [In] double AlfaTy, [In] double AlfaTz, [In] double Rho, [In] double Fck, [In] double GammaC, [In] double Alfacc, [In] double Fit);

        /// <summary>
        /// Like AddConcrete_EuroCode except that Alfacc is missing, so Fit follows GammaC directly;
        /// passing arguments in the EuroCode order would shift them by one.
        /// </summary>
        int AddConcrete_Swiss_SIA26x([In, MarshalAs(UnmanagedType.BStr)] string BaseText, [In, MarshalAs(UnmanagedType.BStr)] string DesignTableCode, [In, MarshalAs(UnmanagedType.BStr)] string Name, [In] uint Color, [In] uint FillColor, [In] double Ex, [In] double Ey, [In] double Ez, [In] double Nux, [In] double Nuxy, [In] double Nuxz, [In] double AlfaT, [In] double AlfaTy, [In] double AlfaTz, [In] double Rho, [In] double Fck, [In] double GammaC, [In] double Fit);

        /// <summary>
        /// Shares its first sixteen parameters, up to Rho, with the concrete calls, then ends with
        /// the four steel strength values instead of the concrete ones.
        /// </summary>
        int AddSteel_EuroCode([In, MarshalAs(UnmanagedType.BStr)] string BaseText, [In, MarshalAs(UnmanagedType.BStr)] string DesignTableCode, [In, MarshalAs(UnmanagedType.BStr)] string Name, [In] uint Color, [In] uint FillColor, [In] double Ex, [In] double Ey, [In] double Ez, [In] double Nux, [In] double Nuxy, [In] double Nuxz, [In] double AlfaT, [In] double AlfaTy, [In] double AlfaTz, [In] double Rho, [In] double Fy, [In] double Fu, [In] double Fy40, [In] double Fu40);

        /// <summary>
        /// Same parameter list as AddSteel_EuroCode.
        /// </summary>
        int AddSteel_Italian([In, MarshalAs(UnmanagedType.BStr)] string BaseText, [In, MarshalAs(UnmanagedType.BStr)] string DesignTableCode, [In, MarshalAs(UnmanagedType.BStr)] string Name, [In] uint Color, [In] uint FillColor, [In] double Ex, [In] double Ey, [In] double Ez, [In] double Nux, [In] double Nuxy, [In] double Nuxz, [In] double AlfaT, [In] double AlfaTy, [In] double AlfaTz, [In] double Rho, [In] double Fy, [In] double Fu, [In] double Fy40, [In] double Fu40);

        /// <summary>
        /// Same parameter list as AddSteel_EuroCode.
        /// </summary>
        int AddSteel_Swiss_SIA26x([In, MarshalAs(UnmanagedType.BStr)] string BaseText, [In, MarshalAs(UnmanagedType.BStr)] string DesignTableCode, [In, MarshalAs(UnmanagedType.BStr)] string Name, [In] uint Color, [In] uint FillColor, [In] double Ex, [In] double Ey, [In] double Ez, [In] double Nux, [In] double Nuxy, [In] double Nuxz, [In] double AlfaT, [In] double AlfaTy, [In] double AlfaTz, [In] double Rho, [In] double Fy, [In] double Fu, [In] double Fy40, [In] double Fu40);

        /// <summary>
        /// AddAluminium differs from the concrete and steel calls in three ways: it starts with a
        /// NationalDesignCode, takes MaterialDesignName where they take DesignTableCode, and stops
        /// at Rho with no strength values.
        /// </summary>
        int AddAluminium([In] ENationalDesignCode NationalDesignCode, [In, MarshalAs(UnmanagedType.BStr)] string BaseText, [In, MarshalAs(UnmanagedType.BStr)] string MaterialDesignName, [In, MarshalAs(UnmanagedType.BStr)] string Name, [In] uint Color, [In] uint FillColor, [In] double Ex, [In] double Ey, [In] double Ez, [In] double Nux, [In] double Nuxy, [In] double Nuxz, [In] double AlfaT, [In] double AlfaTy, [In] double AlfaTz, [In] double Rho);

        /// <summary>
        /// Same parameter list as AddAluminium. The timber values are then written through the
        /// IAxisVMMaterial setters.
        /// </summary>
        int AddTimber([In] ENationalDesignCode NationalDesignCode, [In, MarshalAs(UnmanagedType.BStr)] string BaseText, [In, MarshalAs(UnmanagedType.BStr)] string MaterialDesignName, [In, MarshalAs(UnmanagedType.BStr)] string Name, [In] uint Color, [In] uint FillColor, [In] double Ex, [In] double Ey, [In] double Ez, [In] double Nux, [In] double Nuxy, [In] double Nuxz, [In] double AlfaT, [In] double AlfaTy, [In] double AlfaTz, [In] double Rho);
    }

    /// <summary>
    /// Coclass interface of the materials.
    /// </summary>
    public interface AxisVMMaterials : IAxisVMMaterials
    {
    }

    /// <summary>
    /// One cross-section.
    /// </summary>
    public interface IAxisVMCrossSection
    {
        /// <summary>
        /// Like the material's Name, this is marshalled as a BSTR both ways.
        /// </summary>
        string Name { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// Read-only here; AddFromCatalog takes a value of this same enum to pick the catalog.
        /// </summary>
        ECrossSectionShape CrossSectionShape { get; }

        /// <summary>
        /// CrossSectionShapeEx is of its own enum type, ECrossSectionShapeEx, apart from
        /// CrossSectionShape.
        /// </summary>
        ECrossSectionShapeEx CrossSectionShapeEx { get; }

        /// <summary>
        /// Read-only here; many Add... and ReplaceWith... calls take an ECrossSectionProcess, as do
        /// AddCustomWithUserParams and ReplaceWithCustom.
        /// </summary>
        ECrossSectionProcess Process { get; }

        /// <summary>
        /// The outline of the cross-section as 2D polygons.
        /// </summary>
        AxisVMPolygon2dList ShapePolygonList { get; }

        /// <summary>
        /// The dimension values from h to N have getters only, so to change a shape's values a
        /// caller replaces the cross-section with a ReplaceWith... call at its index.
        /// </summary>
        double h { get; }

        double h2 { get; }

        double b { get; }

        /// <summary>
        /// b1 and b2 match parameter names of AddAsymmetricI, and b1 also of AddDoubleIBox.
        /// </summary>
        double b1 { get; }

        double b2 { get; }

        double tw { get; }

        double tw2 { get; }

        double tf { get; }

        double tf2 { get; }

        /// <summary>
        /// r1 and r2 match parameter names of AddL, AddDoubleL, AddDoubleLFlange and
        /// AddRectangularRounded.
        /// </summary>
        double r1 { get; }

        double r2 { get; }

        /// <summary>
        /// a matches a parameter of AddDoubleI, AddDoubleL, AddDoubleLFlange and AddDoubleU.
        /// </summary>
        double a { get; }

        /// <summary>
        /// N is read as a double here, while AddRegularPolygon takes N as an int.
        /// </summary>
        double N { get; }

        /// <summary>
        /// The parameters of the shapes that have their own record.
        /// </summary>
        RCrossSection2IX CrossSection2IX { get; }

        /// <summary>
        /// Each record getter returns the same record type that the matching Add... and
        /// ReplaceWith... calls take, for example RCrossSectionHSQ with AddHSQ and ReplaceWithHSQ,
        /// so a value read here can be passed to them.
        /// </summary>
        RCrossSectionHSQ CrossSectionHSQ { get; }

        RCrossSectionHSQA CrossSectionHSQA { get; }

        RCrossSectionIFB CrossSectionIFB { get; }

        RCrossSectionSFB CrossSectionSFB { get; }

        RDoubleLClosed DoubleLClosed { get; }

        RDoubleWedgedI DoubleWedgedI { get; }

        /// <summary>
        /// IAxisVMCrossSections.get_UID gives the same kind of id by index.
        /// </summary>
        int UID { get; }
    }

    /// <summary>
    /// Coclass interface of a cross-section.
    /// </summary>
    public interface AxisVMCrossSection : IAxisVMCrossSection
    {
    }

    /// <summary>
    /// The model's cross-sections.
    /// </summary>
    public interface IAxisVMCrossSections
    {
        /// <summary>
        /// Count, the indexer, Delete, get_UID and the ReplaceWith... calls take positions in this
        /// collection; IndexOf gives the position for a name.
        /// </summary>
        int Count { get; }

        /// <summary>
        /// Returns AxisVMCrossSection, which adds nothing to IAxisVMCrossSection.
        /// </summary>
        AxisVMCrossSection this[int Index] { get; }

        /// <summary>
        /// The name is passed as a BSTR.
        /// </summary>
        int IndexOf([In, MarshalAs(UnmanagedType.BStr)] string Name);

        /// <summary>
        /// Delete takes an index and returns an int.
        /// </summary>
        int Delete([In] int Index);

        /// <summary>
        /// An indexed-property accessor, called as get_UID(Index) from C#.
        /// </summary>
        [SpecialName]
        int get_UID([In] int Index);

        /// <summary>
        /// Adds the catalog cross-section of the given shape and name and returns its index.
        /// </summary>
        int AddFromCatalog([In] ECrossSectionShape CrossSectionShape, [In, MarshalAs(UnmanagedType.BStr)] string Name);

        /// <summary>
        /// Adds the cross-section of the given name from the catalog table TableId and returns its
        /// index.
        /// </summary>
        int AddFromCatalogTable([In] int TableId, [In, MarshalAs(UnmanagedType.BStr)] string Name);

        /// <summary>
        /// Adds a cross-section drawn by its outline, with the user's own parameters, and returns
        /// its index.
        /// </summary>
        int AddCustomWithUserParams([In, MarshalAs(UnmanagedType.BStr)] string Name, [In] AxisVMPolygon2dList Polygons, [In] ECrossSectionProcess Process, [In, Out] ref RCrossSectionUserParams UserParams);

        /// <summary>
        /// Unlike AddCustomWithUserParams, ReplaceWithCustom takes no RCrossSectionUserParams
        /// record.
        /// </summary>
        int ReplaceWithCustom([In] int Index, [In, MarshalAs(UnmanagedType.BStr)] string Name, [In] AxisVMPolygon2dList Polygons, [In] ECrossSectionProcess Process);

        /// <summary>
        /// The Add... calls below make a parametric cross-section and return its index; each
        /// ReplaceWith... call puts such a cross-section in place of the one at Index.
        /// </summary>
        int Add2IX([In, MarshalAs(UnmanagedType.BStr)] string Name, [In] RCrossSection2IX CrossSection2IX);

        /// <summary>
        /// Each ReplaceWith... call takes Index first and then the parameter list of its Add...
        /// partner, in the same order.
        /// </summary>
        int ReplaceWith2IX([In] int Index, [In, MarshalAs(UnmanagedType.BStr)] string Name, [In] RCrossSection2IX CrossSection2IX);

        /// <summary>
        /// AddAsymmetricI has two flange thicknesses: tf1 comes right after b1 and tw, and b2 and
        /// tf2 follow.
        /// </summary>
        int AddAsymmetricI([In, MarshalAs(UnmanagedType.BStr)] string Name, [In] double h, [In] double b1, [In] double tw, [In] double tf1, [In] double b2, [In] double tf2);

        int ReplaceWithAsymmetricI([In] int Index, [In, MarshalAs(UnmanagedType.BStr)] string Name, [In] double h, [In] double b1, [In] double tw, [In] double tf1, [In] double b2, [In] double tf2);

        /// <summary>
        /// Order here is h, b, tw, tf; AddRectangularHollow and AddCompositeBox use a different
        /// order, so arguments can't be copied across by position.
        /// </summary>
        int AddBox([In, MarshalAs(UnmanagedType.BStr)] string Name, [In] double h, [In] double b, [In] double tw, [In] double tf, [In] double R, [In] ECrossSectionProcess Process);

        int ReplaceWithBox([In] int Index, [In, MarshalAs(UnmanagedType.BStr)] string Name, [In] double h, [In] double b, [In] double tw, [In] double tf, [In] double R, [In] ECrossSectionProcess Process);

        /// <summary>
        /// AddC has an extra e between b and tw that AddI lacks.
        /// </summary>
        int AddC([In, MarshalAs(UnmanagedType.BStr)] string Name, [In] double h, [In] double b, [In] double e, [In] double tw, [In] double R, [In] ECrossSectionProcess Process);

        int ReplaceWithC([In] int Index, [In, MarshalAs(UnmanagedType.BStr)] string Name, [In] double h, [In] double b, [In] double e, [In] double tw, [In] double R, [In] ECrossSectionProcess Process);

        int AddCircle([In, MarshalAs(UnmanagedType.BStr)] string Name, [In] double d);

        int ReplaceWithCircle([In] int Index, [In, MarshalAs(UnmanagedType.BStr)] string Name, [In] double d);

        int AddCircleHollow([In, MarshalAs(UnmanagedType.BStr)] string Name, [In] double d, [In] double t);

        int ReplaceWithCircleHollow([In] int Index, [In, MarshalAs(UnmanagedType.BStr)] string Name, [In] double d, [In] double t);

        /// <summary>
        /// No ReplaceWith... call exists for this or for the other AddComposite... calls.
        /// </summary>
        int AddComposite2IX([In, MarshalAs(UnmanagedType.BStr)] string Name, [In] RCrossSectionComposite CrossSectionComposite);

        /// <summary>
        /// Starts b, h, tf, tw, unlike AddBox's h, b, tw, tf. The ...MaterialIndex and InnerCSIndex
        /// parameters are ints named as indexes, not UIDs.
        /// </summary>
        int AddCompositeBox([In, MarshalAs(UnmanagedType.BStr)] string Name, [In] double b, [In] double h, [In] double tf, [In] double tw, [In] double R, [In] int OuterMaterialIndex, [In] int InnerMaterialIndex, [In] int InnerCSMaterialIndex, [In] int InnerCSIndex, [In] ECompositeInnerCSalign InnerCSAlign);

        int AddCompositePipe([In, MarshalAs(UnmanagedType.BStr)] string Name, [In] double d, [In] double t, [In] int OuterMaterialIndex, [In] int InnerMaterialIndex, [In] int InnerCSMaterialIndex, [In] int InnerCSIndex, [In] ECompositeInnerCSalign InnerCSAlign);

        /// <summary>
        /// AddCompositeRectangle and AddCompositeRound have no OuterMaterialIndex, unlike
        /// AddCompositeBox and AddCompositePipe.
        /// </summary>
        int AddCompositeRectangle([In, MarshalAs(UnmanagedType.BStr)] string Name, [In] double b, [In] double h, [In] int InnerMaterialIndex, [In] int InnerCSMaterialIndex, [In] int InnerCSIndex, [In] ECompositeInnerCSalign InnerCSAlign);

        int AddCompositeRound([In, MarshalAs(UnmanagedType.BStr)] string Name, [In] double d, [In] int InnerMaterialIndex, [In] int InnerCSMaterialIndex, [In] int InnerCSIndex, [In] ECompositeInnerCSalign InnerCSAlign);

        /// <summary>
        /// AddDoubleI is AddI's parameter list with a inserted before Process.
        /// </summary>
        int AddDoubleI([In, MarshalAs(UnmanagedType.BStr)] string Name, [In] double h, [In] double b, [In] double tw, [In] double tf, [In] double R, [In] double a, [In] ECrossSectionProcess Process);

        int ReplaceWithDoubleI([In] int Index, [In, MarshalAs(UnmanagedType.BStr)] string Name, [In] double h, [In] double b, [In] double tw, [In] double tf, [In] double R, [In] double a, [In] ECrossSectionProcess Process);

        /// <summary>
        /// AddDoubleIBox has no R and no Process, and adds b1 after b.
        /// </summary>
        int AddDoubleIBox([In, MarshalAs(UnmanagedType.BStr)] string Name, [In] double h, [In] double b, [In] double b1, [In] double tw, [In] double tf);

        int ReplaceWithDoubleIBox([In] int Index, [In, MarshalAs(UnmanagedType.BStr)] string Name, [In] double h, [In] double b, [In] double b1, [In] double tw, [In] double tf);

        /// <summary>
        /// AddDoubleL and AddDoubleLFlange take the same parameter list.
        /// </summary>
        int AddDoubleL([In, MarshalAs(UnmanagedType.BStr)] string Name, [In] double h, [In] double b, [In] double tw, [In] double tf, [In] double r1, [In] double r2, [In] double a, [In] ECrossSectionProcess Process);

        int ReplaceWithDoubleL([In] int Index, [In, MarshalAs(UnmanagedType.BStr)] string Name, [In] double h, [In] double b, [In] double tw, [In] double tf, [In] double r1, [In] double r2, [In] double a, [In] ECrossSectionProcess Process);

        int AddDoubleLClosed([In, MarshalAs(UnmanagedType.BStr)] string Name, [In] RDoubleLClosed DoubleLClosed);

        int ReplaceWithDoubleLClosed([In] int Index, [In, MarshalAs(UnmanagedType.BStr)] string Name, [In] RDoubleLClosed DoubleLClosed);

        int AddDoubleLFlange([In, MarshalAs(UnmanagedType.BStr)] string Name, [In] double h, [In] double b, [In] double tw, [In] double tf, [In] double r1, [In] double r2, [In] double a, [In] ECrossSectionProcess Process);

        int ReplaceWithDoubleLFlange([In] int Index, [In, MarshalAs(UnmanagedType.BStr)] string Name, [In] double h, [In] double b, [In] double tw, [In] double tf, [In] double r1, [In] double r2, [In] double a, [In] ECrossSectionProcess Process);

        /// <summary>
        /// AddDoubleU takes an ECrossSectionDoubleUType just before Process.
        /// </summary>
        int AddDoubleU([In, MarshalAs(UnmanagedType.BStr)] string Name, [In] double h, [In] double b, [In] double tw, [In] double tf, [In] double R, [In] double a, [In] ECrossSectionDoubleUType DoubleUType, [In] ECrossSectionProcess Process);

        int ReplaceWithDoubleU([In] int Index, [In, MarshalAs(UnmanagedType.BStr)] string Name, [In] double h, [In] double b, [In] double tw, [In] double tf, [In] double R, [In] double a, [In] ECrossSectionDoubleUType DoubleUType, [In] ECrossSectionProcess Process);

        /// <summary>
        /// Takes an RDoubleWedgedI record, the same type the DoubleWedgedI getter returns.
        /// </summary>
        int AddDoubleWedgedI([In, MarshalAs(UnmanagedType.BStr)] string Name, [In] RDoubleWedgedI DoubleWedgedI);

        int ReplaceWithDoubleWedgedI([In] int Index, [In, MarshalAs(UnmanagedType.BStr)] string Name, [In] RDoubleWedgedI DoubleWedgedI);

        int AddHSQ([In, MarshalAs(UnmanagedType.BStr)] string Name, [In] RCrossSectionHSQ CrossSectionHSQ);

        int ReplaceWithHSQ([In] int Index, [In, MarshalAs(UnmanagedType.BStr)] string Name, [In] RCrossSectionHSQ CrossSectionHSQ);

        int AddHSQA([In, MarshalAs(UnmanagedType.BStr)] string Name, [In] RCrossSectionHSQA CrossSectionHSQA);

        int ReplaceWithHSQA([In] int Index, [In, MarshalAs(UnmanagedType.BStr)] string Name, [In] RCrossSectionHSQA CrossSectionHSQA);

        /// <summary>
        /// The order h, b, tw, tf, R, Process here is shared by AddT, AddReverseT, AddU and AddZ.
        /// </summary>
        int AddI([In, MarshalAs(UnmanagedType.BStr)] string Name, [In] double h, [In] double b, [In] double tw, [In] double tf, [In] double R, [In] ECrossSectionProcess Process);

        int ReplaceWithI([In] int Index, [In, MarshalAs(UnmanagedType.BStr)] string Name, [In] double h, [In] double b, [In] double tw, [In] double tf, [In] double R, [In] ECrossSectionProcess Process);

        int AddIFB([In, MarshalAs(UnmanagedType.BStr)] string Name, [In] RCrossSectionIFB CrossSectionIFB);

        int ReplaceWithIFB([In] int Index, [In, MarshalAs(UnmanagedType.BStr)] string Name, [In] RCrossSectionIFB CrossSectionIFB);

        /// <summary>
        /// AddIHaunched takes eight doubles and no Process.
        /// </summary>
        int AddIHaunched([In, MarshalAs(UnmanagedType.BStr)] string Name, [In] double bt, [In] double bw, [In] double bb, [In] double h, [In] double ht, [In] double hth, [In] double hbh, [In] double hb);

        int ReplaceWithIHaunched([In] int Index, [In, MarshalAs(UnmanagedType.BStr)] string Name, [In] double bt, [In] double bw, [In] double bb, [In] double h, [In] double ht, [In] double hth, [In] double hbh, [In] double hb);

        int AddL([In, MarshalAs(UnmanagedType.BStr)] string Name, [In] double h, [In] double b, [In] double tw, [In] double tf, [In] double r1, [In] double r2, [In] ECrossSectionProcess Process);

        int ReplaceWithL([In] int Index, [In, MarshalAs(UnmanagedType.BStr)] string Name, [In] double h, [In] double b, [In] double tw, [In] double tf, [In] double r1, [In] double r2, [In] ECrossSectionProcess Process);

        /// <summary>
        /// The parameters are d, t and Process; AddCircleHollow takes the same d and t without
        /// Process.
        /// </summary>
        int AddPipe([In, MarshalAs(UnmanagedType.BStr)] string Name, [In] double d, [In] double t, [In] ECrossSectionProcess Process);

        int ReplaceWithPipe([In] int Index, [In, MarshalAs(UnmanagedType.BStr)] string Name, [In] double d, [In] double t, [In] ECrossSectionProcess Process);

        /// <summary>
        /// AddRectangular takes b before h, the reverse of AddI and AddBox.
        /// </summary>
        int AddRectangular([In, MarshalAs(UnmanagedType.BStr)] string Name, [In] double b, [In] double h, [In] ECrossSectionProcess Process);

        int ReplaceWithRectangular([In] int Index, [In, MarshalAs(UnmanagedType.BStr)] string Name, [In] double b, [In] double h, [In] ECrossSectionProcess Process);

        /// <summary>
        /// Order is b, h, tf, tw, with no R and no Process.
        /// </summary>
        int AddRectangularHollow([In, MarshalAs(UnmanagedType.BStr)] string Name, [In] double b, [In] double h, [In] double tf, [In] double tw);

        int ReplaceWithRectangularHollow([In] int Index, [In, MarshalAs(UnmanagedType.BStr)] string Name, [In] double b, [In] double h, [In] double tf, [In] double tw);

        /// <summary>
        /// AddRectangularRounded takes h before b, unlike AddRectangular.
        /// </summary>
        int AddRectangularRounded([In, MarshalAs(UnmanagedType.BStr)] string Name, [In] double h, [In] double b, [In] double r1, [In] double r2);

        int ReplaceWithRectangularRounded([In] int Index, [In, MarshalAs(UnmanagedType.BStr)] string Name, [In] double h, [In] double b, [In] double r1, [In] double r2);

        /// <summary>
        /// N is an int here, while the cross-section's N getter returns a double.
        /// </summary>
        int AddRegularPolygon([In, MarshalAs(UnmanagedType.BStr)] string Name, [In] int N, [In] double RShape, [In] double t, [In] double R, [In] ECrossSectionProcess Process);

        int ReplaceWithRegularPolygon([In] int Index, [In, MarshalAs(UnmanagedType.BStr)] string Name, [In] int N, [In] double RShape, [In] double t, [In] double R, [In] ECrossSectionProcess Process);

        int AddReverseT([In, MarshalAs(UnmanagedType.BStr)] string Name, [In] double h, [In] double b, [In] double tw, [In] double tf, [In] double R, [In] ECrossSectionProcess Process);

        int ReplaceWithReverseT([In] int Index, [In, MarshalAs(UnmanagedType.BStr)] string Name, [In] double h, [In] double b, [In] double tw, [In] double tf, [In] double R, [In] ECrossSectionProcess Process);

        int AddSFB([In, MarshalAs(UnmanagedType.BStr)] string Name, [In] RCrossSectionSFB CrossSectionSFB);

        int ReplaceWithSFB([In] int Index, [In, MarshalAs(UnmanagedType.BStr)] string Name, [In] RCrossSectionSFB CrossSectionSFB);

        int AddT([In, MarshalAs(UnmanagedType.BStr)] string Name, [In] double h, [In] double b, [In] double tw, [In] double tf, [In] double R, [In] ECrossSectionProcess Process);

        int ReplaceWithT([In] int Index, [In, MarshalAs(UnmanagedType.BStr)] string Name, [In] double h, [In] double b, [In] double tw, [In] double tf, [In] double R, [In] ECrossSectionProcess Process);

        /// <summary>
        /// AddTTopHaunched and AddTWallHaunched take five doubles each in different orders, bt, bw,
        /// h, ht, hth versus bt, bb, bw, h, ht.
        /// </summary>
        int AddTTopHaunched([In, MarshalAs(UnmanagedType.BStr)] string Name, [In] double bt, [In] double bw, [In] double h, [In] double ht, [In] double hth);

        int ReplaceWithTTopHaunched([In] int Index, [In, MarshalAs(UnmanagedType.BStr)] string Name, [In] double bt, [In] double bw, [In] double h, [In] double ht, [In] double hth);

        int AddTWallHaunched([In, MarshalAs(UnmanagedType.BStr)] string Name, [In] double bt, [In] double bb, [In] double bw, [In] double h, [In] double ht);

        int ReplaceWithTWallHaunched([In] int Index, [In, MarshalAs(UnmanagedType.BStr)] string Name, [In] double bt, [In] double bb, [In] double bw, [In] double h, [In] double ht);

        /// <summary>
        /// AddTrapezoid takes h first, then bt and bb.
        /// </summary>
        int AddTrapezoid([In, MarshalAs(UnmanagedType.BStr)] string Name, [In] double h, [In] double bt, [In] double bb);

        int ReplaceWithTrapezoid([In] int Index, [In, MarshalAs(UnmanagedType.BStr)] string Name, [In] double h, [In] double bt, [In] double bb);

        int AddU([In, MarshalAs(UnmanagedType.BStr)] string Name, [In] double h, [In] double b, [In] double tw, [In] double tf, [In] double R, [In] ECrossSectionProcess Process);

        int ReplaceWithU([In] int Index, [In, MarshalAs(UnmanagedType.BStr)] string Name, [In] double h, [In] double b, [In] double tw, [In] double tf, [In] double R, [In] ECrossSectionProcess Process);

        /// <summary>
        /// AddWedgedI takes two full sets h1, b1, tw1, tf1 and h2, b2, tw2, tf2, then one R shared
        /// by both.
        /// </summary>
        int AddWedgedI([In, MarshalAs(UnmanagedType.BStr)] string Name, [In] double h1, [In] double b1, [In] double tw1, [In] double tf1, [In] double h2, [In] double b2, [In] double tw2, [In] double tf2, [In] double R, [In] ECrossSectionProcess Process);

        int ReplaceWithWedgedI([In] int Index, [In, MarshalAs(UnmanagedType.BStr)] string Name, [In] double h1, [In] double b1, [In] double tw1, [In] double tf1, [In] double h2, [In] double b2, [In] double tw2, [In] double tf2, [In] double R, [In] ECrossSectionProcess Process);

        /// <summary>
        /// AddZ has the same parameter order as AddI.
        /// </summary>
        int AddZ([In, MarshalAs(UnmanagedType.BStr)] string Name, [In] double h, [In] double b, [In] double tw, [In] double tf, [In] double R, [In] ECrossSectionProcess Process);

        int ReplaceWithZ([In] int Index, [In, MarshalAs(UnmanagedType.BStr)] string Name, [In] double h, [In] double b, [In] double tw, [In] double tf, [In] double R, [In] ECrossSectionProcess Process);
    }

    /// <summary>
    /// Coclass interface of the cross-sections.
    /// </summary>
    public interface AxisVMCrossSections : IAxisVMCrossSections
    {
    }

    /// <summary>
    /// Cross-section optimization of the model.
    /// </summary>
    public interface IAxisVMCrossSectionOptimization
    {
        /// <summary>
        /// GroupCount is the number of optimization groups; get_GroupName, get_OptimizationType and
        /// the GroupIndex of the result calls each pick one of them.
        /// </summary>
        int GroupCount { get; }

        /// <summary>
        /// An indexed-property accessor returning a BSTR name.
        /// </summary>
        [SpecialName]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_GroupName([In] int Index);

        /// <summary>
        /// Returns the optimization type of one group as an ECrossSectionOptimizationType.
        /// </summary>
        [SpecialName]
        ECrossSectionOptimizationType get_OptimizationType([In] int Index);

        /// <summary>
        /// The results of optimization group GroupIndex for a load case, a load combination, an
        /// envelope or the critical combination of the given type.
        /// </summary>
        int GetParametricShapeOptimizationResultsByLoadCaseId([In] int GroupIndex, [In] int LoadCaseId, [In] int LoadLevelOrModeShape, [In] EAnalysisType AnalysisType, [In, Out] ref RCSOptimizationResultsParametric Results);

        /// <summary>
        /// Same as the ByLoadCaseId call above, but it selects results by a load combination id.
        /// </summary>
        int GetParametricShapeOptimizationResultsByLoadCombinationId([In] int GroupIndex, [In] int LoadCombinationId, [In] int LoadLevelOrModeShape, [In] EAnalysisType AnalysisType, [In, Out] ref RCSOptimizationResultsParametric Results);

        /// <summary>
        /// The envelope call takes no LoadLevelOrModeShape.
        /// </summary>
        int GetEnvelopeParametricShapeOptimizationResults([In] int GroupIndex, [In] int EnvelopeId, [In] EAnalysisType AnalysisType, [In, Out] ref RCSOptimizationResultsParametric Results);

        /// <summary>
        /// Selects results by an ECombinationType instead of an id, the same enum that
        /// IAxisVMLoadCombinations.Add takes.
        /// </summary>
        int GetCriticalParametricShapeOptimizationResults([In] int GroupIndex, [In] ECombinationType CombinationType, [In] EAnalysisType AnalysisType, [In, Out] ref RCSOptimizationResultsParametric Results);

        /// <summary>
        /// The predefined-shape calls fill a ref Array instead of one
        /// RCSOptimizationResultsParametric record. Because the parameter is ref, C# requires the
        /// caller's variable to be assigned before the call.
        /// </summary>
        int GetPredefinedShapesOptimizationResultsByLoadCaseId([In] int GroupIndex, [In] int LoadCaseId, [In] int LoadLevelOrModeShape, [In] EAnalysisType AnalysisType, [In, Out] ref Array Results);

        /// <summary>
        /// Counterpart of the call above keyed by a load combination id.
        /// </summary>
        int GetPredefinedShapesOptimizationResultsByLoadCombinationId([In] int GroupIndex, [In] int LoadCombinationId, [In] int LoadLevelOrModeShape, [In] EAnalysisType AnalysisType, [In, Out] ref Array Results);

        /// <summary>
        /// Like the parametric envelope call, this takes no LoadLevelOrModeShape.
        /// </summary>
        int GetEnvelopePredefinedShapesOptimizationResults([In] int GroupIndex, [In] int EnvelopeId, [In] EAnalysisType AnalysisType, [In, Out] ref Array Results);

        /// <summary>
        /// Takes an ECombinationType, like GetCriticalParametricShapeOptimizationResults, and fills
        /// the ref Array.
        /// </summary>
        int GetCriticalPredefinedShapesOptimizationResults([In] int GroupIndex, [In] ECombinationType CombinationType, [In] EAnalysisType AnalysisType, [In, Out] ref Array Results);
    }

    /// <summary>
    /// Coclass interface of the cross-section optimization.
    /// </summary>
    public interface AxisVMCrossSectionOptimization : IAxisVMCrossSectionOptimization
    {
    }
}
