// Interop.AxisVM: the application object and its helpers, with the members that GrassHopperToAxisVM calls.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace AxisVM
{
    /// <summary>
    /// The AxisVM application. No GUID is given for it, so it is a plain interface; its coclass
    /// AxisVMApplicationClass is the AxisVM stand-in's.
    /// </summary>
    public interface IAxisVMApplication
    {
        AxisVMModels Models { get; }

        AxisVMCatalog Catalog { get; }

        AxisVMObjectCreator ObjectCreator { get; }

        ELongBoolean Visible { get; set; }

        ELongBoolean Loaded { get; }

        ELongBoolean CloseOnLastReleased { get; set; }

        ELongBoolean AskCloseOnLastReleased { get; set; }

        EMainFormTab MainFormTab { get; set; }

        /// <summary>
        /// Shows a message box in AxisVM. Buttons is a sum of EMessageDialogButton values; the
        /// button pressed comes back.
        /// </summary>
        EMessageDialogButton MessageDlg([In, MarshalAs(UnmanagedType.BStr)] string Caption, [In, MarshalAs(UnmanagedType.BStr)] string Msg, [In] EMessageDialogType DlgType, [In] uint Buttons);

        int BringToFront();

        int Quit();

        /// <summary>
        /// Called by the plug-in on an AxisVM that it started itself; its callers pass a fixed
        /// code.
        /// </summary>
        int COMAxisVMStartFromGrasshopper([In] int Code);
    }

    /// <summary>
    /// Coclass interface of the application.
    /// </summary>
    public interface AxisVMApplication : IAxisVMApplication
    {
    }

    /// <summary>
    /// Creates the helper objects that the model's calls take (3D line lists, 2D polygons, moving
    /// loads).
    /// </summary>
    public interface IAxisVMObjectCreator
    {
        AxisVMLines3d NewLines3d();

        AxisVMPolygon2d NewPolygon2d();

        AxisVMMovingLoadOnBeam NewMovingLoadOnBeam();

        AxisVMMovingLoadOnDomain NewMovingLoadOnDomain();
    }

    /// <summary>
    /// Coclass interface of the object creator.
    /// </summary>
    public interface AxisVMObjectCreator : IAxisVMObjectCreator
    {
    }

    /// <summary>
    /// The model's settings.
    /// </summary>
    public interface IAxisVMSettings
    {
        ENationalDesignCode NationalDesignCode { get; set; }

        ELongBoolean NodeBreaksUnmeshedMember { get; set; }
    }

    /// <summary>
    /// Coclass interface of the model's settings.
    /// </summary>
    public interface AxisVMSettings : IAxisVMSettings
    {
    }

    /// <summary>
    /// The cross-section and material catalog.
    /// </summary>
    public interface IAxisVMCatalog
    {
        int GetAllTables(out AxisVMCrossSectionTables Tables);

        int GetTableCrossSections([In] int TableId, out AxisVMCrossSectionTable Table);

        int GetCrossSection_V154([In] RTableCrossSectionID TableCrossSectionID, [In, Out] ref AxisVMCrossSection CrossSection);

        int GetMaterialNames([In] ENationalDesignCode NationalDesignCode, [In, Out] ref Array MaterialNames);

        int GetXLAMmanufacturers(out Array Manufacturers);

        int GetXLAMnamesByManufacturers([In, MarshalAs(UnmanagedType.BStr)] string Manufacturer, [In, Out] ref Array XLAMNames);

        /// <summary>
        /// Fills CrossSection with the catalog cross-section of the given shape, table and name.
        /// </summary>
        int GetCrossSectionEx([In] ECrossSectionShapeEx CrossSectionShape, [In, MarshalAs(UnmanagedType.BStr)] string TableName, [In, MarshalAs(UnmanagedType.BStr)] string CrossSectionName, [In, Out] ref AxisVMCrossSection CrossSection);

        /// <summary>
        /// Fills Material with the catalog material of the given design code and name.
        /// </summary>
        int GetMaterial([In] ENationalDesignCode NationalDesignCode, [In, MarshalAs(UnmanagedType.BStr)] string MaterialName, [In, Out] ref AxisVMMaterial Material);
    }

    /// <summary>
    /// Coclass interface of the catalog.
    /// </summary>
    public interface AxisVMCatalog : IAxisVMCatalog
    {
    }

    /// <summary>
    /// The catalog's cross-section tables, as GetAllTables gives them.
    /// </summary>
    public interface AxisVMCrossSectionTables
    {
        /// <summary>
        /// Tables are counted from 1.
        /// </summary>
        int Count { get; }

        AxisVMCrossSectionTable this[int Index] { get; }

        [SpecialName]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_FileName([In] int Index);

        [SpecialName]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_PrgTableName([In] int Index);
    }

    /// <summary>
    /// One catalog table of cross-sections, as GetTableCrossSections gives it.
    /// </summary>
    public interface AxisVMCrossSectionTable
    {
        /// <summary>
        /// The table's id, which GetTableCrossSections takes.
        /// </summary>
        int Id { get; }

        ECrossSectionShapeEx CrossSectionShape { get; }

        /// <summary>
        /// Cross-sections are counted from 1.
        /// </summary>
        int Count { get; }

        [SpecialName]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_CrossSectionName([In] int Index);
    }

    /// <summary>
    /// One view window.
    /// </summary>
    public interface IAxisVMWindow
    {
        EView View { get; set; }

        EDisplay Display { get; set; }

        IAxisVMColorLegend ColorLegend { get; }

        /// <summary>
        /// Each Set...DisplayParameters call shows the results of the given result case in the
        /// window.
        /// </summary>
        int SetStaticDisplayParameters_V181([In, Out] ref RExtendedDisplayParameters_V181 DisplayParameters, [In] int ResultCaseId, [In] int ExtraParameter, [In, Out] ref Array MaxValueLocations);

        int SetSteelDesignDisplayParameters_2_V181([In, Out] ref RExtendedDisplayParameters_V181 DisplayParameters, [In] int ResultCaseId, [In] int ExtraParameter, [In, Out] ref Array MaxValueLocations);

        int SetTimberDesignDisplayParameters_2_V181([In, Out] ref RExtendedDisplayParameters_V181 DisplayParameters, [In] int ResultCaseId, [In] int ExtraParameter, [In, Out] ref Array MaxValueLocations);

        int SetVibrationDisplayParameters_V153([In, Out] ref RExtendedDisplayParameters_V153 DisplayParameters, [In] int ResultCaseId, [In] int ExtraParameter, [In, Out] ref Array MaxValueLocations);

        int SetBucklingDisplayParameters_V153([In, Out] ref RExtendedDisplayParameters_V153 DisplayParameters, [In] int ResultCaseId, [In] int ExtraParameter, [In, Out] ref Array MaxValueLocations);
    }

    /// <summary>
    /// The application's view windows.
    /// </summary>
    public interface IAxisVMWindows
    {
        IAxisVMWindow this[int Index] { get; }

        int SetStaticDisplayParameters([In] int WindowIndex, [In, Out] ref RExtendedDisplayParameters DisplayParameters, [In] int LoadCaseOrCombination, [In, Out] ref Array ResultCases);
    }

    /// <summary>
    /// Coclass interface of the view windows.
    /// </summary>
    public interface AxisVMWindows : IAxisVMWindows
    {
    }

    /// <summary>
    /// The colour legend of a view window.
    /// </summary>
    public interface IAxisVMColorLegend
    {
        int SetLegendType([In] EColorLegendType LegendType);

        int SetDirection([In] EColorLegendDirection Direction);

        int SetLevels([In] int Levels);

        int SetForcedPozNeg([In] ELongBoolean ForcedPozNeg);

        int SetManualValues([In, Out] ref Array Values);
    }
}
