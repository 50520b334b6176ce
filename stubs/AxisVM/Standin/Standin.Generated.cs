// Stand-in for the AxisVM application (a COM server that cannot run here): generated plain members of every Interop.AxisVM interface.
// Written by Generator/generate.sh from the built Interop.AxisVM.dll: do not edit; the hand-written partial classes beside it override what must do more.
#pragma warning disable CS0067, CS0108, CS0114, CS1998
using System;

namespace AxisVM.Standin
{
    public class StandinCrossSectionTableBase : global::AxisVM.Standin.StandinObject, global::AxisVM.AxisVMCrossSectionTable
    {
        public virtual int Id { get => StdGet<int>("Id"); }
        public virtual global::AxisVM.ECrossSectionShapeEx CrossSectionShape { get => StdGet<global::AxisVM.ECrossSectionShapeEx>("CrossSectionShape"); }
        public virtual int Count { get => StdCount; }
        public virtual string get_CrossSectionName(int Index) { return StdGet<string>("CrossSectionName", Index); }
    }
}
namespace AxisVM.Standin
{
    public partial class StandinCrossSectionTable : global::AxisVM.Standin.StandinCrossSectionTableBase { }
}

namespace AxisVM.Standin
{
    public class StandinCrossSectionTablesBase : global::AxisVM.Standin.StandinObject, global::AxisVM.AxisVMCrossSectionTables
    {
        public virtual int Count { get => StdCount; }
        public virtual global::AxisVM.AxisVMCrossSectionTable this[int Index] { get => StdChildAt<global::AxisVM.AxisVMCrossSectionTable>(Index, () => new global::AxisVM.Standin.StandinCrossSectionTable()); }
        public virtual string get_FileName(int Index) { return StdGet<string>("FileName", Index); }
        public virtual string get_PrgTableName(int Index) { return StdGet<string>("PrgTableName", Index); }
    }
}
namespace AxisVM.Standin
{
    public partial class StandinCrossSectionTables : global::AxisVM.Standin.StandinCrossSectionTablesBase { }
}

namespace AxisVM.Standin
{
    public class StandinLine2dBase : global::AxisVM.Standin.StandinObject, global::AxisVM.AxisVMLine2d
    {
        public virtual int SetLinePoints(ref global::AxisVM.RPoint2d StartPoint, ref global::AxisVM.RPoint2d EndPoint) { StdStore("LinePoints", new object[] {  }, new object[] { StartPoint, EndPoint }); return 1; }
        public virtual int GetLinePoints(ref global::AxisVM.RPoint2d StartPoint, ref global::AxisVM.RPoint2d EndPoint) { var st = StdFetch("LinePoints", new object[] {  }); StartPoint = StdPick(st, 0, StartPoint); EndPoint = StdPick(st, 1, EndPoint); return 1; }
    }
}
namespace AxisVM
{
    public partial class AxisVMLine2dClass : global::AxisVM.Standin.StandinLine2dBase { }
}

namespace AxisVM.Standin
{
    public class StandinLines3dBase : global::AxisVM.Standin.StandinObject, global::AxisVM.AxisVMLines3d
    {
        public virtual int Add(ref global::AxisVM.RLine3d Line) { return StdAdd("Add", Line); }
        public virtual int GetItem(int Index, ref global::AxisVM.RLine3d Line) { var st = StdFetch("Item", new object[] { Index }); Line = StdPick(st, 0, Line); return 1; }
        public virtual int Add(global::AxisVM.RLine3d Line) { return StdAdd("Add", Line); }
    }
}
namespace AxisVM
{
    public partial class AxisVMLines3dClass : global::AxisVM.Standin.StandinLines3dBase { }
}

namespace AxisVM.Standin
{
    public class StandinPolygon2dBase : global::AxisVM.Standin.StandinObject, global::AxisVM.AxisVMPolygon2d
    {
        public virtual int LineCount { get => StdGet<int>("LineCount"); }
        public virtual global::AxisVM.ELongBoolean Hole { get => StdGet<global::AxisVM.ELongBoolean>("Hole"); set => StdSet("Hole", value); }
        public virtual int AddLine(global::AxisVM.AxisVMLine2d Line) { return StdAdd("AddLine", Line); }
        public virtual global::AxisVM.AxisVMLine2d get_Line(int Index) { return StdGetOrCreate<global::AxisVM.AxisVMLine2d>("Line", () => new global::AxisVM.AxisVMLine2dClass(), Index); }
        public virtual int BulkGetLineData(ref global::System.Array LineData) { return 1; }
    }
}
namespace AxisVM
{
    public partial class AxisVMPolygon2dClass : global::AxisVM.Standin.StandinPolygon2dBase { }
}

namespace AxisVM.Standin
{
    public class StandinPolygon2dListBase : global::AxisVM.Standin.StandinObject, global::AxisVM.AxisVMPolygon2dList
    {
        public virtual int Count { get => StdCount; }
        public virtual global::AxisVM.AxisVMPolygon2d this[int Index] { get => StdChildAt<global::AxisVM.AxisVMPolygon2d>(Index, () => new global::AxisVM.AxisVMPolygon2dClass()); }
        public virtual int Add(global::AxisVM.AxisVMPolygon2d Polygon) { return StdAddChild("Add", () => new global::AxisVM.AxisVMPolygon2dClass(), null, null, Polygon); }
        public virtual int Clear() { return StdClear(); }
    }
}
namespace AxisVM
{
    public partial class AxisVMPolygon2dListClass : global::AxisVM.Standin.StandinPolygon2dListBase { }
}

namespace AxisVM.Standin
{
    public class StandinApplicationBase : global::AxisVM.Standin.StandinObject, global::AxisVM.IAxisVMApplication, global::AxisVM.AxisVMApplication
    {
        public virtual global::AxisVM.AxisVMModels Models { get => StdGetOrCreate<global::AxisVM.AxisVMModels>("Models", () => new global::AxisVM.Standin.StandinModels()); }
        public virtual global::AxisVM.AxisVMCatalog Catalog { get => StdGetOrCreate<global::AxisVM.AxisVMCatalog>("Catalog", () => new global::AxisVM.Standin.StandinCatalog()); }
        public virtual global::AxisVM.AxisVMObjectCreator ObjectCreator { get => StdGetOrCreate<global::AxisVM.AxisVMObjectCreator>("ObjectCreator", () => new global::AxisVM.Standin.StandinObjectCreator()); }
        public virtual global::AxisVM.ELongBoolean Visible { get => StdGet<global::AxisVM.ELongBoolean>("Visible"); set => StdSet("Visible", value); }
        public virtual global::AxisVM.ELongBoolean Loaded { get => StdGet<global::AxisVM.ELongBoolean>("Loaded"); }
        public virtual global::AxisVM.ELongBoolean CloseOnLastReleased { get => StdGet<global::AxisVM.ELongBoolean>("CloseOnLastReleased"); set => StdSet("CloseOnLastReleased", value); }
        public virtual global::AxisVM.ELongBoolean AskCloseOnLastReleased { get => StdGet<global::AxisVM.ELongBoolean>("AskCloseOnLastReleased"); set => StdSet("AskCloseOnLastReleased", value); }
        public virtual global::AxisVM.EMainFormTab MainFormTab { get => StdGet<global::AxisVM.EMainFormTab>("MainFormTab"); set => StdSet("MainFormTab", value); }
        public virtual global::AxisVM.EMessageDialogButton MessageDlg(string Caption, string Msg, global::AxisVM.EMessageDialogType DlgType, uint Buttons) { return default(global::AxisVM.EMessageDialogButton); }
        public virtual int BringToFront() { return 1; }
        public virtual int Quit() { return 1; }
        public virtual int COMAxisVMStartFromGrasshopper(int Code) { return 1; }
    }
}
namespace AxisVM
{
    public partial class AxisVMApplicationClass : global::AxisVM.Standin.StandinApplicationBase { }
}

namespace AxisVM.Standin
{
    public class StandinCalcCrackWidthBase : global::AxisVM.Standin.StandinObject, global::AxisVM.IAxisVMCalcCrackWidth
    {
        public virtual int EnvelopeUID { get => StdGet<int>("EnvelopeUID"); set => StdSet("EnvelopeUID", value); }
        public virtual int GetAllCrackWidthsByLoadCaseId(int LoadCaseId, int LoadLevelOrModeShape, global::AxisVM.EAnalysisType AnalysisType, ref global::System.Array Values, ref global::System.Array Combinations) { Values = StdResultArray("GetAllCrackWidthsByLoadCaseId", "Values", 0, 2, null, new object[] { LoadCaseId, LoadLevelOrModeShape, AnalysisType }); Combinations = StdResultArray("GetAllCrackWidthsByLoadCaseId", "Combinations", 1, 2, null, new object[] { LoadCaseId, LoadLevelOrModeShape, AnalysisType }); return 1; }
        public virtual int GetAllCrackWidthsByLoadCombinationId(int LoadCombinationId, int LoadLevelOrModeShape, global::AxisVM.EAnalysisType AnalysisType, ref global::System.Array Values, ref global::System.Array Combinations) { Values = StdResultArray("GetAllCrackWidthsByLoadCombinationId", "Values", 0, 2, null, new object[] { LoadCombinationId, LoadLevelOrModeShape, AnalysisType }); Combinations = StdResultArray("GetAllCrackWidthsByLoadCombinationId", "Combinations", 1, 2, null, new object[] { LoadCombinationId, LoadLevelOrModeShape, AnalysisType }); return 1; }
        public virtual int GetAllEnvelopeCrackWidths(global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.ECrackWidth Component, ref global::System.Array Values, ref global::System.Array Combinations) { Values = StdResultArray("GetAllEnvelopeCrackWidths", "Values", 0, 2, null, new object[] { AnalysisType, Component }); Combinations = StdResultArray("GetAllEnvelopeCrackWidths", "Combinations", 1, 2, null, new object[] { AnalysisType, Component }); return 1; }
        public virtual int GetAllCriticalCrackWidths(global::AxisVM.ECombinationType CombinationType, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.ECrackWidth Component, ref global::System.Array Values, ref global::System.Array Combinations) { Values = StdResultArray("GetAllCriticalCrackWidths", "Values", 0, 2, null, new object[] { CombinationType, AnalysisType, Component }); Combinations = StdResultArray("GetAllCriticalCrackWidths", "Combinations", 1, 2, null, new object[] { CombinationType, AnalysisType, Component }); return 1; }
        public virtual int GetCrackWidthsByLoadCaseId(int Id, int LoadCaseId, int LoadLevelOrModeShape, global::AxisVM.EAnalysisType AnalysisType, ref global::AxisVM.RCrackWidths Values, ref string Combination) { return 1; }
        public virtual int GetCrackWidthsByLoadCombinationId(int Id, int LoadCombinationId, int LoadLevelOrModeShape, global::AxisVM.EAnalysisType AnalysisType, ref global::AxisVM.RCrackWidths Values, ref string Combination) { return 1; }
        public virtual int GetEnvelopeCrackWidths(int Id, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.ECrackWidth Component, ref global::AxisVM.RCrackWidths Values, ref string Combination) { return 1; }
        public virtual int GetCriticalCrackWidths(int Id, global::AxisVM.ECombinationType CombinationType, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.ECrackWidth Component, ref global::AxisVM.RCrackWidths Values, ref string Combination) { return 1; }
    }
}
namespace AxisVM.Standin
{
    public partial class StandinCalcCrackWidth : global::AxisVM.Standin.StandinCalcCrackWidthBase { }
}

namespace AxisVM.Standin
{
    public class StandinCalculatedReinforcementBase : global::AxisVM.Standin.StandinObject, global::AxisVM.IAxisVMCalculatedReinforcement
    {
        public virtual int EnvelopeUID { get => StdGet<int>("EnvelopeUID"); set => StdSet("EnvelopeUID", value); }
        public virtual global::AxisVM.EAnalysisType AnalysisType { get => StdGet<global::AxisVM.EAnalysisType>("AnalysisType"); set => StdSet("AnalysisType", value); }
        public virtual global::AxisVM.EReinforcement Component { get => StdGet<global::AxisVM.EReinforcement>("Component"); set => StdSet("Component", value); }
        public virtual int LoadLevel { get => StdGet<int>("LoadLevel"); set => StdSet("LoadLevel", value); }
        public virtual int GetAllCalculatedReinforcementsByLoadCaseId(int LoadCaseId, int LoadLevelOrModeShape, global::AxisVM.EAnalysisType AnalysisType, ref global::System.Array Values, ref global::System.Array Combinations) { Values = StdResultArray("GetAllCalculatedReinforcementsByLoadCaseId", "Values", 0, 2, null, new object[] { LoadCaseId, LoadLevelOrModeShape, AnalysisType }); Combinations = StdResultArray("GetAllCalculatedReinforcementsByLoadCaseId", "Combinations", 1, 2, null, new object[] { LoadCaseId, LoadLevelOrModeShape, AnalysisType }); return 1; }
        public virtual int GetAllCalculatedReinforcementsByLoadCombinationId(int LoadCombinationId, int LoadLevelOrModeShape, global::AxisVM.EAnalysisType AnalysisType, ref global::System.Array Values, ref global::System.Array Combinations) { Values = StdResultArray("GetAllCalculatedReinforcementsByLoadCombinationId", "Values", 0, 2, null, new object[] { LoadCombinationId, LoadLevelOrModeShape, AnalysisType }); Combinations = StdResultArray("GetAllCalculatedReinforcementsByLoadCombinationId", "Combinations", 1, 2, null, new object[] { LoadCombinationId, LoadLevelOrModeShape, AnalysisType }); return 1; }
        public virtual int GetAllEnvelopeCalculatedReinforcements(global::AxisVM.EAnalysisType AnalysisType, ref global::System.Array Values, ref global::System.Array Combinations) { Values = StdResultArray("GetAllEnvelopeCalculatedReinforcements", "Values", 0, 2, null, new object[] { AnalysisType }); Combinations = StdResultArray("GetAllEnvelopeCalculatedReinforcements", "Combinations", 1, 2, null, new object[] { AnalysisType }); return 1; }
        public virtual int GetAllCriticalCalculatedReinforcements(global::AxisVM.ECombinationType CombinationType, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.EReinforcement Component, ref global::System.Array Values, ref global::System.Array Combinations) { Values = StdResultArray("GetAllCriticalCalculatedReinforcements", "Values", 0, 2, null, new object[] { CombinationType, AnalysisType, Component }); Combinations = StdResultArray("GetAllCriticalCalculatedReinforcements", "Combinations", 1, 2, null, new object[] { CombinationType, AnalysisType, Component }); return 1; }
        public virtual int GetCalculatedReinforcementsByLoadCaseId(int Id, int LoadCaseId, int LoadLevelOrModeShape, global::AxisVM.EAnalysisType AnalysisType, out global::AxisVM.RReinforcements Values, out string Combination) { Values = default(global::AxisVM.RReinforcements); Combination = ""; return 1; }
        public virtual int GetCalculatedReinforcementsByLoadCombinationId(int Id, int LoadCombinationId, int LoadLevelOrModeShape, global::AxisVM.EAnalysisType AnalysisType, out global::AxisVM.RReinforcements Values, out string Combination) { Values = default(global::AxisVM.RReinforcements); Combination = ""; return 1; }
        public virtual int GetEnvelopeCalculatedReinforcements(int Id, global::AxisVM.EAnalysisType AnalysisType, out global::AxisVM.RReinforcements Values, out string Combination) { Values = default(global::AxisVM.RReinforcements); Combination = ""; return 1; }
        public virtual int GetCriticalCalculatedReinforcements(int Id, global::AxisVM.ECombinationType CombinationType, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.EReinforcement Component, out global::AxisVM.RReinforcements Values, out string Combination) { Values = default(global::AxisVM.RReinforcements); Combination = ""; return 1; }
    }
}
namespace AxisVM.Standin
{
    public partial class StandinCalculatedReinforcement : global::AxisVM.Standin.StandinCalculatedReinforcementBase { }
}

namespace AxisVM.Standin
{
    public class StandinCalculationBase : global::AxisVM.Standin.StandinObject, global::AxisVM.IAxisVMCalculation, global::AxisVM.AxisVMCalculation
    {
        public virtual global::AxisVM.ELongBoolean LinearAnalysis(global::AxisVM.ECalculationUserInteraction UserInteraction) { return global::AxisVM.ELongBoolean.lbTrue; }
        public virtual global::AxisVM.ELongBoolean Vibration2_V162(ref global::AxisVM.RVibration_V162 Vibration, global::AxisVM.ECalculationUserInteraction UserInteraction, global::AxisVM.ELongBoolean ShowErrors, ref string Errors) { return global::AxisVM.ELongBoolean.lbTrue; }
        public virtual global::AxisVM.ELongBoolean NonLinearVibration2_V162(ref global::AxisVM.RVibration_V162 Vibration, global::AxisVM.ECalculationUserInteraction UserInteraction, global::AxisVM.ELongBoolean ShowErrors, ref string Errors) { return global::AxisVM.ELongBoolean.lbTrue; }
        public virtual global::AxisVM.ELongBoolean Buckling2_V162(ref global::AxisVM.RBuckling_V162 Buckling, global::AxisVM.ECalculationUserInteraction UserInteraction, global::AxisVM.ELongBoolean ShowErrors, ref string Errors) { return global::AxisVM.ELongBoolean.lbTrue; }
        public virtual global::AxisVM.ELongBoolean NonLinearAnalysis2_V162(ref global::AxisVM.RNonLinearAnalysis_V162 NonLinearAnalysis, global::AxisVM.ECalculationUserInteraction UserInteraction, global::AxisVM.ELongBoolean ShowErrors, ref string Errors) { return global::AxisVM.ELongBoolean.lbTrue; }
    }
}
namespace AxisVM.Standin
{
    public partial class StandinCalculation : global::AxisVM.Standin.StandinCalculationBase { }
}

namespace AxisVM.Standin
{
    public class StandinCatalogBase : global::AxisVM.Standin.StandinObject, global::AxisVM.IAxisVMCatalog, global::AxisVM.AxisVMCatalog
    {
        public virtual int GetAllTables(out global::AxisVM.AxisVMCrossSectionTables Tables) { var st = StdFetch("AllTables", new object[] {  }); Tables = new global::AxisVM.Standin.StandinCrossSectionTables() { StdOwner = this }; Tables = StdPick(st, 0, Tables) ?? new global::AxisVM.Standin.StandinCrossSectionTables() { StdOwner = this }; return 1; }
        public virtual int GetTableCrossSections(int TableId, out global::AxisVM.AxisVMCrossSectionTable Table) { var st = StdFetch("TableCrossSections", new object[] { TableId }); Table = new global::AxisVM.Standin.StandinCrossSectionTable() { StdOwner = this }; Table = StdPick(st, 0, Table) ?? new global::AxisVM.Standin.StandinCrossSectionTable() { StdOwner = this }; return 1; }
        public virtual int GetCrossSection_V154(global::AxisVM.RTableCrossSectionID TableCrossSectionID, ref global::AxisVM.AxisVMCrossSection CrossSection) { var st = StdFetch("CrossSection_V154", new object[] { TableCrossSectionID }); CrossSection = StdPick(st, 0, CrossSection) ?? new global::AxisVM.Standin.StandinCrossSection() { StdOwner = this }; return 1; }
        public virtual int GetMaterialNames(global::AxisVM.ENationalDesignCode NationalDesignCode, ref global::System.Array MaterialNames) { var st = StdFetch("MaterialNames", new object[] { NationalDesignCode }); MaterialNames = StdPick(st, 0, MaterialNames) ?? global::System.Array.CreateInstance(typeof(int), 0); return 1; }
        public virtual int GetXLAMmanufacturers(out global::System.Array Manufacturers) { var st = StdFetch("XLAMmanufacturers", new object[] {  }); Manufacturers = global::System.Array.CreateInstance(typeof(int), 0); Manufacturers = StdPick(st, 0, Manufacturers) ?? global::System.Array.CreateInstance(typeof(int), 0); return 1; }
        public virtual int GetXLAMnamesByManufacturers(string Manufacturer, ref global::System.Array XLAMNames) { var st = StdFetch("XLAMnamesByManufacturers", new object[] { Manufacturer }); XLAMNames = StdPick(st, 0, XLAMNames) ?? global::System.Array.CreateInstance(typeof(int), 0); return 1; }
        public virtual int GetCrossSectionEx(global::AxisVM.ECrossSectionShapeEx CrossSectionShape, string TableName, string CrossSectionName, ref global::AxisVM.AxisVMCrossSection CrossSection) { var st = StdFetch("CrossSectionEx", new object[] { CrossSectionShape, TableName, CrossSectionName }); CrossSection = StdPick(st, 0, CrossSection) ?? new global::AxisVM.Standin.StandinCrossSection() { StdOwner = this }; return 1; }
        public virtual int GetMaterial(global::AxisVM.ENationalDesignCode NationalDesignCode, string MaterialName, ref global::AxisVM.AxisVMMaterial Material) { var st = StdFetch("Material", new object[] { NationalDesignCode, MaterialName }); Material = StdPick(st, 0, Material) ?? new global::AxisVM.Standin.StandinMaterial() { StdOwner = this }; return 1; }
    }
}
namespace AxisVM.Standin
{
    public partial class StandinCatalog : global::AxisVM.Standin.StandinCatalogBase { }
}

namespace AxisVM.Standin
{
    public class StandinColorLegendBase : global::AxisVM.Standin.StandinObject, global::AxisVM.IAxisVMColorLegend
    {
        public virtual int SetLegendType(global::AxisVM.EColorLegendType LegendType) { StdStore("LegendType", new object[] {  }, new object[] { LegendType }); return 1; }
        public virtual int SetDirection(global::AxisVM.EColorLegendDirection Direction) { StdStore("Direction", new object[] {  }, new object[] { Direction }); return 1; }
        public virtual int SetLevels(int Levels) { StdStore("Levels", new object[] {  }, new object[] { Levels }); return 1; }
        public virtual int SetForcedPozNeg(global::AxisVM.ELongBoolean ForcedPozNeg) { StdStore("ForcedPozNeg", new object[] {  }, new object[] { ForcedPozNeg }); return 1; }
        public virtual int SetManualValues(ref global::System.Array Values) { StdStore("ManualValues", new object[] {  }, new object[] { Values }); return 1; }
    }
}
namespace AxisVM.Standin
{
    public partial class StandinColorLegend : global::AxisVM.Standin.StandinColorLegendBase { }
}

namespace AxisVM.Standin
{
    public class StandinCrackWidthBase : global::AxisVM.Standin.StandinObject, global::AxisVM.IAxisVMCrackWidth
    {
        public virtual int EnvelopeUID { get => StdGet<int>("EnvelopeUID"); set => StdSet("EnvelopeUID", value); }
        public virtual int GetAllCrackWidthsByLoadCaseId(int LoadCaseId, int LoadLevelOrModeShape, global::AxisVM.EAnalysisType AnalysisType, ref global::System.Array Values, ref global::System.Array Combinations) { Values = StdResultArray("GetAllCrackWidthsByLoadCaseId", "Values", 0, 2, null, new object[] { LoadCaseId, LoadLevelOrModeShape, AnalysisType }); Combinations = StdResultArray("GetAllCrackWidthsByLoadCaseId", "Combinations", 1, 2, null, new object[] { LoadCaseId, LoadLevelOrModeShape, AnalysisType }); return 1; }
        public virtual int GetAllCrackWidthsByLoadCombinationId(int LoadCombinationId, int LoadLevelOrModeShape, global::AxisVM.EAnalysisType AnalysisType, ref global::System.Array Values, ref global::System.Array Combinations) { Values = StdResultArray("GetAllCrackWidthsByLoadCombinationId", "Values", 0, 2, null, new object[] { LoadCombinationId, LoadLevelOrModeShape, AnalysisType }); Combinations = StdResultArray("GetAllCrackWidthsByLoadCombinationId", "Combinations", 1, 2, null, new object[] { LoadCombinationId, LoadLevelOrModeShape, AnalysisType }); return 1; }
        public virtual int GetAllEnvelopeCrackWidths(global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.ECrackWidth Component, ref global::System.Array Values, ref global::System.Array Combinations) { Values = StdResultArray("GetAllEnvelopeCrackWidths", "Values", 0, 2, null, new object[] { AnalysisType, Component }); Combinations = StdResultArray("GetAllEnvelopeCrackWidths", "Combinations", 1, 2, null, new object[] { AnalysisType, Component }); return 1; }
        public virtual int GetAllCriticalCrackWidths(global::AxisVM.ECombinationType CombinationType, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.ECrackWidth Component, ref global::System.Array Values, ref global::System.Array Combinations) { Values = StdResultArray("GetAllCriticalCrackWidths", "Values", 0, 2, null, new object[] { CombinationType, AnalysisType, Component }); Combinations = StdResultArray("GetAllCriticalCrackWidths", "Combinations", 1, 2, null, new object[] { CombinationType, AnalysisType, Component }); return 1; }
        public virtual int GetCrackWidthsByLoadCaseId(int Id, int LoadCaseId, int LoadLevelOrModeShape, global::AxisVM.EAnalysisType AnalysisType, ref global::AxisVM.RCrackWidths Values, ref string Combination) { return 1; }
        public virtual int GetCrackWidthsByLoadCombinationId(int Id, int LoadCombinationId, int LoadLevelOrModeShape, global::AxisVM.EAnalysisType AnalysisType, ref global::AxisVM.RCrackWidths Values, ref string Combination) { return 1; }
        public virtual int GetEnvelopeCrackWidths(int Id, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.ECrackWidth Component, ref global::AxisVM.RCrackWidths Values, ref string Combination) { return 1; }
        public virtual int GetCriticalCrackWidths(int Id, global::AxisVM.ECombinationType CombinationType, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.ECrackWidth Component, ref global::AxisVM.RCrackWidths Values, ref string Combination) { return 1; }
    }
}
namespace AxisVM.Standin
{
    public partial class StandinCrackWidth : global::AxisVM.Standin.StandinCrackWidthBase { }
}

namespace AxisVM.Standin
{
    public class StandinCrossSectionBase : global::AxisVM.Standin.StandinObject, global::AxisVM.IAxisVMCrossSection, global::AxisVM.AxisVMCrossSection
    {
        public virtual string Name { get => StdGet<string>("Name"); set => StdSet("Name", value); }
        public virtual global::AxisVM.ECrossSectionShape CrossSectionShape { get => StdGet<global::AxisVM.ECrossSectionShape>("CrossSectionShape"); }
        public virtual global::AxisVM.ECrossSectionShapeEx CrossSectionShapeEx { get => StdGet<global::AxisVM.ECrossSectionShapeEx>("CrossSectionShapeEx"); }
        public virtual global::AxisVM.ECrossSectionProcess Process { get => StdGet<global::AxisVM.ECrossSectionProcess>("Process"); }
        public virtual global::AxisVM.AxisVMPolygon2dList ShapePolygonList { get => StdGetOrCreate<global::AxisVM.AxisVMPolygon2dList>("ShapePolygonList", () => new global::AxisVM.AxisVMPolygon2dListClass()); }
        public virtual double h { get => StdGet<double>("h"); }
        public virtual double h2 { get => StdGet<double>("h2"); }
        public virtual double b { get => StdGet<double>("b"); }
        public virtual double b1 { get => StdGet<double>("b1"); }
        public virtual double b2 { get => StdGet<double>("b2"); }
        public virtual double tw { get => StdGet<double>("tw"); }
        public virtual double tw2 { get => StdGet<double>("tw2"); }
        public virtual double tf { get => StdGet<double>("tf"); }
        public virtual double tf2 { get => StdGet<double>("tf2"); }
        public virtual double r1 { get => StdGet<double>("r1"); }
        public virtual double r2 { get => StdGet<double>("r2"); }
        public virtual double a { get => StdGet<double>("a"); }
        public virtual double N { get => StdGet<double>("N"); }
        public virtual global::AxisVM.RCrossSection2IX CrossSection2IX { get => StdGet<global::AxisVM.RCrossSection2IX>("CrossSection2IX"); }
        public virtual global::AxisVM.RCrossSectionHSQ CrossSectionHSQ { get => StdGet<global::AxisVM.RCrossSectionHSQ>("CrossSectionHSQ"); }
        public virtual global::AxisVM.RCrossSectionHSQA CrossSectionHSQA { get => StdGet<global::AxisVM.RCrossSectionHSQA>("CrossSectionHSQA"); }
        public virtual global::AxisVM.RCrossSectionIFB CrossSectionIFB { get => StdGet<global::AxisVM.RCrossSectionIFB>("CrossSectionIFB"); }
        public virtual global::AxisVM.RCrossSectionSFB CrossSectionSFB { get => StdGet<global::AxisVM.RCrossSectionSFB>("CrossSectionSFB"); }
        public virtual global::AxisVM.RDoubleLClosed DoubleLClosed { get => StdGet<global::AxisVM.RDoubleLClosed>("DoubleLClosed"); }
        public virtual global::AxisVM.RDoubleWedgedI DoubleWedgedI { get => StdGet<global::AxisVM.RDoubleWedgedI>("DoubleWedgedI"); }
        public virtual int UID { get => StdGet<int>("UID"); }
    }
}
namespace AxisVM.Standin
{
    public partial class StandinCrossSection : global::AxisVM.Standin.StandinCrossSectionBase { }
}

namespace AxisVM.Standin
{
    public class StandinCrossSectionOptimizationBase : global::AxisVM.Standin.StandinObject, global::AxisVM.IAxisVMCrossSectionOptimization, global::AxisVM.AxisVMCrossSectionOptimization
    {
        public virtual int GroupCount { get => StdGet<int>("GroupCount"); }
        public virtual string get_GroupName(int Index) { return StdGet<string>("GroupName", Index); }
        public virtual global::AxisVM.ECrossSectionOptimizationType get_OptimizationType(int Index) { return StdGet<global::AxisVM.ECrossSectionOptimizationType>("OptimizationType", Index); }
        public virtual int GetParametricShapeOptimizationResultsByLoadCaseId(int GroupIndex, int LoadCaseId, int LoadLevelOrModeShape, global::AxisVM.EAnalysisType AnalysisType, ref global::AxisVM.RCSOptimizationResultsParametric Results) { var st = StdFetch("ParametricShapeOptimizationResultsByLoadCaseId", new object[] { GroupIndex, LoadCaseId, LoadLevelOrModeShape, AnalysisType }); Results = StdPick(st, 0, Results); return 1; }
        public virtual int GetParametricShapeOptimizationResultsByLoadCombinationId(int GroupIndex, int LoadCombinationId, int LoadLevelOrModeShape, global::AxisVM.EAnalysisType AnalysisType, ref global::AxisVM.RCSOptimizationResultsParametric Results) { var st = StdFetch("ParametricShapeOptimizationResultsByLoadCombinationId", new object[] { GroupIndex, LoadCombinationId, LoadLevelOrModeShape, AnalysisType }); Results = StdPick(st, 0, Results); return 1; }
        public virtual int GetEnvelopeParametricShapeOptimizationResults(int GroupIndex, int EnvelopeId, global::AxisVM.EAnalysisType AnalysisType, ref global::AxisVM.RCSOptimizationResultsParametric Results) { var st = StdFetch("EnvelopeParametricShapeOptimizationResults", new object[] { GroupIndex, EnvelopeId, AnalysisType }); Results = StdPick(st, 0, Results); return 1; }
        public virtual int GetCriticalParametricShapeOptimizationResults(int GroupIndex, global::AxisVM.ECombinationType CombinationType, global::AxisVM.EAnalysisType AnalysisType, ref global::AxisVM.RCSOptimizationResultsParametric Results) { var st = StdFetch("CriticalParametricShapeOptimizationResults", new object[] { GroupIndex, CombinationType, AnalysisType }); Results = StdPick(st, 0, Results); return 1; }
        public virtual int GetPredefinedShapesOptimizationResultsByLoadCaseId(int GroupIndex, int LoadCaseId, int LoadLevelOrModeShape, global::AxisVM.EAnalysisType AnalysisType, ref global::System.Array Results) { var st = StdFetch("PredefinedShapesOptimizationResultsByLoadCaseId", new object[] { GroupIndex, LoadCaseId, LoadLevelOrModeShape, AnalysisType }); Results = StdPick(st, 0, Results) ?? global::System.Array.CreateInstance(typeof(int), 0); return 1; }
        public virtual int GetPredefinedShapesOptimizationResultsByLoadCombinationId(int GroupIndex, int LoadCombinationId, int LoadLevelOrModeShape, global::AxisVM.EAnalysisType AnalysisType, ref global::System.Array Results) { var st = StdFetch("PredefinedShapesOptimizationResultsByLoadCombinationId", new object[] { GroupIndex, LoadCombinationId, LoadLevelOrModeShape, AnalysisType }); Results = StdPick(st, 0, Results) ?? global::System.Array.CreateInstance(typeof(int), 0); return 1; }
        public virtual int GetEnvelopePredefinedShapesOptimizationResults(int GroupIndex, int EnvelopeId, global::AxisVM.EAnalysisType AnalysisType, ref global::System.Array Results) { var st = StdFetch("EnvelopePredefinedShapesOptimizationResults", new object[] { GroupIndex, EnvelopeId, AnalysisType }); Results = StdPick(st, 0, Results) ?? global::System.Array.CreateInstance(typeof(int), 0); return 1; }
        public virtual int GetCriticalPredefinedShapesOptimizationResults(int GroupIndex, global::AxisVM.ECombinationType CombinationType, global::AxisVM.EAnalysisType AnalysisType, ref global::System.Array Results) { var st = StdFetch("CriticalPredefinedShapesOptimizationResults", new object[] { GroupIndex, CombinationType, AnalysisType }); Results = StdPick(st, 0, Results) ?? global::System.Array.CreateInstance(typeof(int), 0); return 1; }
    }
}
namespace AxisVM.Standin
{
    public partial class StandinCrossSectionOptimization : global::AxisVM.Standin.StandinCrossSectionOptimizationBase { }
}

namespace AxisVM.Standin
{
    public class StandinCrossSectionsBase : global::AxisVM.Standin.StandinObject, global::AxisVM.IAxisVMCrossSections, global::AxisVM.AxisVMCrossSections
    {
        public virtual int Count { get => StdCount; }
        public virtual global::AxisVM.AxisVMCrossSection this[int Index] { get => StdChildAt<global::AxisVM.AxisVMCrossSection>(Index, () => new global::AxisVM.Standin.StandinCrossSection()); }
        public virtual int IndexOf(string Name) { return StdIndexOfName(Name); }
        public virtual int Delete(int Index) { return StdDelete(Index); }
        public virtual int get_UID(int Index) { return StdUid(Index); }
        public virtual int AddFromCatalog(global::AxisVM.ECrossSectionShape CrossSectionShape, string Name) { return StdAddChild("AddFromCatalog", () => new global::AxisVM.Standin.StandinCrossSection(), Name, new object[] { "CrossSectionShape", CrossSectionShape }, CrossSectionShape, Name); }
        public virtual int AddFromCatalogTable(int TableId, string Name) { return StdAddChild("AddFromCatalogTable", () => new global::AxisVM.Standin.StandinCrossSection(), Name, null, TableId, Name); }
        public virtual int AddCustomWithUserParams(string Name, global::AxisVM.AxisVMPolygon2dList Polygons, global::AxisVM.ECrossSectionProcess Process, ref global::AxisVM.RCrossSectionUserParams UserParams) { return StdAddChild("AddCustomWithUserParams", () => new global::AxisVM.Standin.StandinCrossSection(), Name, new object[] { "Process", Process }, Name, Polygons, Process, UserParams); }
        public virtual int ReplaceWithCustom(int Index, string Name, global::AxisVM.AxisVMPolygon2dList Polygons, global::AxisVM.ECrossSectionProcess Process) { return StdReplaceChild("AddCustom", Index, () => new global::AxisVM.Standin.StandinCrossSection(), Name, new object[] { "Process", Process }, Name, Polygons, Process); }
        public virtual int Add2IX(string Name, global::AxisVM.RCrossSection2IX CrossSection2IX) { return StdAddChild("Add2IX", () => new global::AxisVM.Standin.StandinCrossSection(), Name, new object[] { "CrossSection2IX", CrossSection2IX }, Name, CrossSection2IX); }
        public virtual int ReplaceWith2IX(int Index, string Name, global::AxisVM.RCrossSection2IX CrossSection2IX) { return StdReplaceChild("Add2IX", Index, () => new global::AxisVM.Standin.StandinCrossSection(), Name, new object[] { "CrossSection2IX", CrossSection2IX }, Name, CrossSection2IX); }
        public virtual int AddAsymmetricI(string Name, double h, double b1, double tw, double tf1, double b2, double tf2) { return StdAddChild("AddAsymmetricI", () => new global::AxisVM.Standin.StandinCrossSection(), Name, new object[] { "h", h, "b1", b1, "tw", tw, "b2", b2, "tf2", tf2 }, Name, h, b1, tw, tf1, b2, tf2); }
        public virtual int ReplaceWithAsymmetricI(int Index, string Name, double h, double b1, double tw, double tf1, double b2, double tf2) { return StdReplaceChild("AddAsymmetricI", Index, () => new global::AxisVM.Standin.StandinCrossSection(), Name, new object[] { "h", h, "b1", b1, "tw", tw, "b2", b2, "tf2", tf2 }, Name, h, b1, tw, tf1, b2, tf2); }
        public virtual int AddBox(string Name, double h, double b, double tw, double tf, double R, global::AxisVM.ECrossSectionProcess Process) { return StdAddChild("AddBox", () => new global::AxisVM.Standin.StandinCrossSection(), Name, new object[] { "h", h, "b", b, "tw", tw, "tf", tf, "Process", Process }, Name, h, b, tw, tf, R, Process); }
        public virtual int ReplaceWithBox(int Index, string Name, double h, double b, double tw, double tf, double R, global::AxisVM.ECrossSectionProcess Process) { return StdReplaceChild("AddBox", Index, () => new global::AxisVM.Standin.StandinCrossSection(), Name, new object[] { "h", h, "b", b, "tw", tw, "tf", tf, "Process", Process }, Name, h, b, tw, tf, R, Process); }
        public virtual int AddC(string Name, double h, double b, double e, double tw, double R, global::AxisVM.ECrossSectionProcess Process) { return StdAddChild("AddC", () => new global::AxisVM.Standin.StandinCrossSection(), Name, new object[] { "h", h, "b", b, "tw", tw, "Process", Process }, Name, h, b, e, tw, R, Process); }
        public virtual int ReplaceWithC(int Index, string Name, double h, double b, double e, double tw, double R, global::AxisVM.ECrossSectionProcess Process) { return StdReplaceChild("AddC", Index, () => new global::AxisVM.Standin.StandinCrossSection(), Name, new object[] { "h", h, "b", b, "tw", tw, "Process", Process }, Name, h, b, e, tw, R, Process); }
        public virtual int AddCircle(string Name, double d) { return StdAddChild("AddCircle", () => new global::AxisVM.Standin.StandinCrossSection(), Name, null, Name, d); }
        public virtual int ReplaceWithCircle(int Index, string Name, double d) { return StdReplaceChild("AddCircle", Index, () => new global::AxisVM.Standin.StandinCrossSection(), Name, null, Name, d); }
        public virtual int AddCircleHollow(string Name, double d, double t) { return StdAddChild("AddCircleHollow", () => new global::AxisVM.Standin.StandinCrossSection(), Name, null, Name, d, t); }
        public virtual int ReplaceWithCircleHollow(int Index, string Name, double d, double t) { return StdReplaceChild("AddCircleHollow", Index, () => new global::AxisVM.Standin.StandinCrossSection(), Name, null, Name, d, t); }
        public virtual int AddComposite2IX(string Name, global::AxisVM.RCrossSectionComposite CrossSectionComposite) { return StdAddChild("AddComposite2IX", () => new global::AxisVM.Standin.StandinCrossSection(), Name, null, Name, CrossSectionComposite); }
        public virtual int AddCompositeBox(string Name, double b, double h, double tf, double tw, double R, int OuterMaterialIndex, int InnerMaterialIndex, int InnerCSMaterialIndex, int InnerCSIndex, global::AxisVM.ECompositeInnerCSalign InnerCSAlign) { return StdAddChild("AddCompositeBox", () => new global::AxisVM.Standin.StandinCrossSection(), Name, new object[] { "b", b, "h", h, "tf", tf, "tw", tw }, Name, b, h, tf, tw, R, OuterMaterialIndex, InnerMaterialIndex, InnerCSMaterialIndex, InnerCSIndex, InnerCSAlign); }
        public virtual int AddCompositePipe(string Name, double d, double t, int OuterMaterialIndex, int InnerMaterialIndex, int InnerCSMaterialIndex, int InnerCSIndex, global::AxisVM.ECompositeInnerCSalign InnerCSAlign) { return StdAddChild("AddCompositePipe", () => new global::AxisVM.Standin.StandinCrossSection(), Name, null, Name, d, t, OuterMaterialIndex, InnerMaterialIndex, InnerCSMaterialIndex, InnerCSIndex, InnerCSAlign); }
        public virtual int AddCompositeRectangle(string Name, double b, double h, int InnerMaterialIndex, int InnerCSMaterialIndex, int InnerCSIndex, global::AxisVM.ECompositeInnerCSalign InnerCSAlign) { return StdAddChild("AddCompositeRectangle", () => new global::AxisVM.Standin.StandinCrossSection(), Name, new object[] { "b", b, "h", h }, Name, b, h, InnerMaterialIndex, InnerCSMaterialIndex, InnerCSIndex, InnerCSAlign); }
        public virtual int AddCompositeRound(string Name, double d, int InnerMaterialIndex, int InnerCSMaterialIndex, int InnerCSIndex, global::AxisVM.ECompositeInnerCSalign InnerCSAlign) { return StdAddChild("AddCompositeRound", () => new global::AxisVM.Standin.StandinCrossSection(), Name, null, Name, d, InnerMaterialIndex, InnerCSMaterialIndex, InnerCSIndex, InnerCSAlign); }
        public virtual int AddDoubleI(string Name, double h, double b, double tw, double tf, double R, double a, global::AxisVM.ECrossSectionProcess Process) { return StdAddChild("AddDoubleI", () => new global::AxisVM.Standin.StandinCrossSection(), Name, new object[] { "h", h, "b", b, "tw", tw, "tf", tf, "a", a, "Process", Process }, Name, h, b, tw, tf, R, a, Process); }
        public virtual int ReplaceWithDoubleI(int Index, string Name, double h, double b, double tw, double tf, double R, double a, global::AxisVM.ECrossSectionProcess Process) { return StdReplaceChild("AddDoubleI", Index, () => new global::AxisVM.Standin.StandinCrossSection(), Name, new object[] { "h", h, "b", b, "tw", tw, "tf", tf, "a", a, "Process", Process }, Name, h, b, tw, tf, R, a, Process); }
        public virtual int AddDoubleIBox(string Name, double h, double b, double b1, double tw, double tf) { return StdAddChild("AddDoubleIBox", () => new global::AxisVM.Standin.StandinCrossSection(), Name, new object[] { "h", h, "b", b, "b1", b1, "tw", tw, "tf", tf }, Name, h, b, b1, tw, tf); }
        public virtual int ReplaceWithDoubleIBox(int Index, string Name, double h, double b, double b1, double tw, double tf) { return StdReplaceChild("AddDoubleIBox", Index, () => new global::AxisVM.Standin.StandinCrossSection(), Name, new object[] { "h", h, "b", b, "b1", b1, "tw", tw, "tf", tf }, Name, h, b, b1, tw, tf); }
        public virtual int AddDoubleL(string Name, double h, double b, double tw, double tf, double r1, double r2, double a, global::AxisVM.ECrossSectionProcess Process) { return StdAddChild("AddDoubleL", () => new global::AxisVM.Standin.StandinCrossSection(), Name, new object[] { "h", h, "b", b, "tw", tw, "tf", tf, "r1", r1, "r2", r2, "a", a, "Process", Process }, Name, h, b, tw, tf, r1, r2, a, Process); }
        public virtual int ReplaceWithDoubleL(int Index, string Name, double h, double b, double tw, double tf, double r1, double r2, double a, global::AxisVM.ECrossSectionProcess Process) { return StdReplaceChild("AddDoubleL", Index, () => new global::AxisVM.Standin.StandinCrossSection(), Name, new object[] { "h", h, "b", b, "tw", tw, "tf", tf, "r1", r1, "r2", r2, "a", a, "Process", Process }, Name, h, b, tw, tf, r1, r2, a, Process); }
        public virtual int AddDoubleLClosed(string Name, global::AxisVM.RDoubleLClosed DoubleLClosed) { return StdAddChild("AddDoubleLClosed", () => new global::AxisVM.Standin.StandinCrossSection(), Name, new object[] { "DoubleLClosed", DoubleLClosed }, Name, DoubleLClosed); }
        public virtual int ReplaceWithDoubleLClosed(int Index, string Name, global::AxisVM.RDoubleLClosed DoubleLClosed) { return StdReplaceChild("AddDoubleLClosed", Index, () => new global::AxisVM.Standin.StandinCrossSection(), Name, new object[] { "DoubleLClosed", DoubleLClosed }, Name, DoubleLClosed); }
        public virtual int AddDoubleLFlange(string Name, double h, double b, double tw, double tf, double r1, double r2, double a, global::AxisVM.ECrossSectionProcess Process) { return StdAddChild("AddDoubleLFlange", () => new global::AxisVM.Standin.StandinCrossSection(), Name, new object[] { "h", h, "b", b, "tw", tw, "tf", tf, "r1", r1, "r2", r2, "a", a, "Process", Process }, Name, h, b, tw, tf, r1, r2, a, Process); }
        public virtual int ReplaceWithDoubleLFlange(int Index, string Name, double h, double b, double tw, double tf, double r1, double r2, double a, global::AxisVM.ECrossSectionProcess Process) { return StdReplaceChild("AddDoubleLFlange", Index, () => new global::AxisVM.Standin.StandinCrossSection(), Name, new object[] { "h", h, "b", b, "tw", tw, "tf", tf, "r1", r1, "r2", r2, "a", a, "Process", Process }, Name, h, b, tw, tf, r1, r2, a, Process); }
        public virtual int AddDoubleU(string Name, double h, double b, double tw, double tf, double R, double a, global::AxisVM.ECrossSectionDoubleUType DoubleUType, global::AxisVM.ECrossSectionProcess Process) { return StdAddChild("AddDoubleU", () => new global::AxisVM.Standin.StandinCrossSection(), Name, new object[] { "h", h, "b", b, "tw", tw, "tf", tf, "a", a, "Process", Process }, Name, h, b, tw, tf, R, a, DoubleUType, Process); }
        public virtual int ReplaceWithDoubleU(int Index, string Name, double h, double b, double tw, double tf, double R, double a, global::AxisVM.ECrossSectionDoubleUType DoubleUType, global::AxisVM.ECrossSectionProcess Process) { return StdReplaceChild("AddDoubleU", Index, () => new global::AxisVM.Standin.StandinCrossSection(), Name, new object[] { "h", h, "b", b, "tw", tw, "tf", tf, "a", a, "Process", Process }, Name, h, b, tw, tf, R, a, DoubleUType, Process); }
        public virtual int AddDoubleWedgedI(string Name, global::AxisVM.RDoubleWedgedI DoubleWedgedI) { return StdAddChild("AddDoubleWedgedI", () => new global::AxisVM.Standin.StandinCrossSection(), Name, new object[] { "DoubleWedgedI", DoubleWedgedI }, Name, DoubleWedgedI); }
        public virtual int ReplaceWithDoubleWedgedI(int Index, string Name, global::AxisVM.RDoubleWedgedI DoubleWedgedI) { return StdReplaceChild("AddDoubleWedgedI", Index, () => new global::AxisVM.Standin.StandinCrossSection(), Name, new object[] { "DoubleWedgedI", DoubleWedgedI }, Name, DoubleWedgedI); }
        public virtual int AddHSQ(string Name, global::AxisVM.RCrossSectionHSQ CrossSectionHSQ) { return StdAddChild("AddHSQ", () => new global::AxisVM.Standin.StandinCrossSection(), Name, new object[] { "CrossSectionHSQ", CrossSectionHSQ }, Name, CrossSectionHSQ); }
        public virtual int ReplaceWithHSQ(int Index, string Name, global::AxisVM.RCrossSectionHSQ CrossSectionHSQ) { return StdReplaceChild("AddHSQ", Index, () => new global::AxisVM.Standin.StandinCrossSection(), Name, new object[] { "CrossSectionHSQ", CrossSectionHSQ }, Name, CrossSectionHSQ); }
        public virtual int AddHSQA(string Name, global::AxisVM.RCrossSectionHSQA CrossSectionHSQA) { return StdAddChild("AddHSQA", () => new global::AxisVM.Standin.StandinCrossSection(), Name, new object[] { "CrossSectionHSQA", CrossSectionHSQA }, Name, CrossSectionHSQA); }
        public virtual int ReplaceWithHSQA(int Index, string Name, global::AxisVM.RCrossSectionHSQA CrossSectionHSQA) { return StdReplaceChild("AddHSQA", Index, () => new global::AxisVM.Standin.StandinCrossSection(), Name, new object[] { "CrossSectionHSQA", CrossSectionHSQA }, Name, CrossSectionHSQA); }
        public virtual int AddI(string Name, double h, double b, double tw, double tf, double R, global::AxisVM.ECrossSectionProcess Process) { return StdAddChild("AddI", () => new global::AxisVM.Standin.StandinCrossSection(), Name, new object[] { "h", h, "b", b, "tw", tw, "tf", tf, "Process", Process }, Name, h, b, tw, tf, R, Process); }
        public virtual int ReplaceWithI(int Index, string Name, double h, double b, double tw, double tf, double R, global::AxisVM.ECrossSectionProcess Process) { return StdReplaceChild("AddI", Index, () => new global::AxisVM.Standin.StandinCrossSection(), Name, new object[] { "h", h, "b", b, "tw", tw, "tf", tf, "Process", Process }, Name, h, b, tw, tf, R, Process); }
        public virtual int AddIFB(string Name, global::AxisVM.RCrossSectionIFB CrossSectionIFB) { return StdAddChild("AddIFB", () => new global::AxisVM.Standin.StandinCrossSection(), Name, new object[] { "CrossSectionIFB", CrossSectionIFB }, Name, CrossSectionIFB); }
        public virtual int ReplaceWithIFB(int Index, string Name, global::AxisVM.RCrossSectionIFB CrossSectionIFB) { return StdReplaceChild("AddIFB", Index, () => new global::AxisVM.Standin.StandinCrossSection(), Name, new object[] { "CrossSectionIFB", CrossSectionIFB }, Name, CrossSectionIFB); }
        public virtual int AddIHaunched(string Name, double bt, double bw, double bb, double h, double ht, double hth, double hbh, double hb) { return StdAddChild("AddIHaunched", () => new global::AxisVM.Standin.StandinCrossSection(), Name, new object[] { "h", h }, Name, bt, bw, bb, h, ht, hth, hbh, hb); }
        public virtual int ReplaceWithIHaunched(int Index, string Name, double bt, double bw, double bb, double h, double ht, double hth, double hbh, double hb) { return StdReplaceChild("AddIHaunched", Index, () => new global::AxisVM.Standin.StandinCrossSection(), Name, new object[] { "h", h }, Name, bt, bw, bb, h, ht, hth, hbh, hb); }
        public virtual int AddL(string Name, double h, double b, double tw, double tf, double r1, double r2, global::AxisVM.ECrossSectionProcess Process) { return StdAddChild("AddL", () => new global::AxisVM.Standin.StandinCrossSection(), Name, new object[] { "h", h, "b", b, "tw", tw, "tf", tf, "r1", r1, "r2", r2, "Process", Process }, Name, h, b, tw, tf, r1, r2, Process); }
        public virtual int ReplaceWithL(int Index, string Name, double h, double b, double tw, double tf, double r1, double r2, global::AxisVM.ECrossSectionProcess Process) { return StdReplaceChild("AddL", Index, () => new global::AxisVM.Standin.StandinCrossSection(), Name, new object[] { "h", h, "b", b, "tw", tw, "tf", tf, "r1", r1, "r2", r2, "Process", Process }, Name, h, b, tw, tf, r1, r2, Process); }
        public virtual int AddPipe(string Name, double d, double t, global::AxisVM.ECrossSectionProcess Process) { return StdAddChild("AddPipe", () => new global::AxisVM.Standin.StandinCrossSection(), Name, new object[] { "Process", Process }, Name, d, t, Process); }
        public virtual int ReplaceWithPipe(int Index, string Name, double d, double t, global::AxisVM.ECrossSectionProcess Process) { return StdReplaceChild("AddPipe", Index, () => new global::AxisVM.Standin.StandinCrossSection(), Name, new object[] { "Process", Process }, Name, d, t, Process); }
        public virtual int AddRectangular(string Name, double b, double h, global::AxisVM.ECrossSectionProcess Process) { return StdAddChild("AddRectangular", () => new global::AxisVM.Standin.StandinCrossSection(), Name, new object[] { "b", b, "h", h, "Process", Process }, Name, b, h, Process); }
        public virtual int ReplaceWithRectangular(int Index, string Name, double b, double h, global::AxisVM.ECrossSectionProcess Process) { return StdReplaceChild("AddRectangular", Index, () => new global::AxisVM.Standin.StandinCrossSection(), Name, new object[] { "b", b, "h", h, "Process", Process }, Name, b, h, Process); }
        public virtual int AddRectangularHollow(string Name, double b, double h, double tf, double tw) { return StdAddChild("AddRectangularHollow", () => new global::AxisVM.Standin.StandinCrossSection(), Name, new object[] { "b", b, "h", h, "tf", tf, "tw", tw }, Name, b, h, tf, tw); }
        public virtual int ReplaceWithRectangularHollow(int Index, string Name, double b, double h, double tf, double tw) { return StdReplaceChild("AddRectangularHollow", Index, () => new global::AxisVM.Standin.StandinCrossSection(), Name, new object[] { "b", b, "h", h, "tf", tf, "tw", tw }, Name, b, h, tf, tw); }
        public virtual int AddRectangularRounded(string Name, double h, double b, double r1, double r2) { return StdAddChild("AddRectangularRounded", () => new global::AxisVM.Standin.StandinCrossSection(), Name, new object[] { "h", h, "b", b, "r1", r1, "r2", r2 }, Name, h, b, r1, r2); }
        public virtual int ReplaceWithRectangularRounded(int Index, string Name, double h, double b, double r1, double r2) { return StdReplaceChild("AddRectangularRounded", Index, () => new global::AxisVM.Standin.StandinCrossSection(), Name, new object[] { "h", h, "b", b, "r1", r1, "r2", r2 }, Name, h, b, r1, r2); }
        public virtual int AddRegularPolygon(string Name, int N, double RShape, double t, double R, global::AxisVM.ECrossSectionProcess Process) { return StdAddChild("AddRegularPolygon", () => new global::AxisVM.Standin.StandinCrossSection(), Name, new object[] { "Process", Process }, Name, N, RShape, t, R, Process); }
        public virtual int ReplaceWithRegularPolygon(int Index, string Name, int N, double RShape, double t, double R, global::AxisVM.ECrossSectionProcess Process) { return StdReplaceChild("AddRegularPolygon", Index, () => new global::AxisVM.Standin.StandinCrossSection(), Name, new object[] { "Process", Process }, Name, N, RShape, t, R, Process); }
        public virtual int AddReverseT(string Name, double h, double b, double tw, double tf, double R, global::AxisVM.ECrossSectionProcess Process) { return StdAddChild("AddReverseT", () => new global::AxisVM.Standin.StandinCrossSection(), Name, new object[] { "h", h, "b", b, "tw", tw, "tf", tf, "Process", Process }, Name, h, b, tw, tf, R, Process); }
        public virtual int ReplaceWithReverseT(int Index, string Name, double h, double b, double tw, double tf, double R, global::AxisVM.ECrossSectionProcess Process) { return StdReplaceChild("AddReverseT", Index, () => new global::AxisVM.Standin.StandinCrossSection(), Name, new object[] { "h", h, "b", b, "tw", tw, "tf", tf, "Process", Process }, Name, h, b, tw, tf, R, Process); }
        public virtual int AddSFB(string Name, global::AxisVM.RCrossSectionSFB CrossSectionSFB) { return StdAddChild("AddSFB", () => new global::AxisVM.Standin.StandinCrossSection(), Name, new object[] { "CrossSectionSFB", CrossSectionSFB }, Name, CrossSectionSFB); }
        public virtual int ReplaceWithSFB(int Index, string Name, global::AxisVM.RCrossSectionSFB CrossSectionSFB) { return StdReplaceChild("AddSFB", Index, () => new global::AxisVM.Standin.StandinCrossSection(), Name, new object[] { "CrossSectionSFB", CrossSectionSFB }, Name, CrossSectionSFB); }
        public virtual int AddT(string Name, double h, double b, double tw, double tf, double R, global::AxisVM.ECrossSectionProcess Process) { return StdAddChild("AddT", () => new global::AxisVM.Standin.StandinCrossSection(), Name, new object[] { "h", h, "b", b, "tw", tw, "tf", tf, "Process", Process }, Name, h, b, tw, tf, R, Process); }
        public virtual int ReplaceWithT(int Index, string Name, double h, double b, double tw, double tf, double R, global::AxisVM.ECrossSectionProcess Process) { return StdReplaceChild("AddT", Index, () => new global::AxisVM.Standin.StandinCrossSection(), Name, new object[] { "h", h, "b", b, "tw", tw, "tf", tf, "Process", Process }, Name, h, b, tw, tf, R, Process); }
        public virtual int AddTTopHaunched(string Name, double bt, double bw, double h, double ht, double hth) { return StdAddChild("AddTTopHaunched", () => new global::AxisVM.Standin.StandinCrossSection(), Name, new object[] { "h", h }, Name, bt, bw, h, ht, hth); }
        public virtual int ReplaceWithTTopHaunched(int Index, string Name, double bt, double bw, double h, double ht, double hth) { return StdReplaceChild("AddTTopHaunched", Index, () => new global::AxisVM.Standin.StandinCrossSection(), Name, new object[] { "h", h }, Name, bt, bw, h, ht, hth); }
        public virtual int AddTWallHaunched(string Name, double bt, double bb, double bw, double h, double ht) { return StdAddChild("AddTWallHaunched", () => new global::AxisVM.Standin.StandinCrossSection(), Name, new object[] { "h", h }, Name, bt, bb, bw, h, ht); }
        public virtual int ReplaceWithTWallHaunched(int Index, string Name, double bt, double bb, double bw, double h, double ht) { return StdReplaceChild("AddTWallHaunched", Index, () => new global::AxisVM.Standin.StandinCrossSection(), Name, new object[] { "h", h }, Name, bt, bb, bw, h, ht); }
        public virtual int AddTrapezoid(string Name, double h, double bt, double bb) { return StdAddChild("AddTrapezoid", () => new global::AxisVM.Standin.StandinCrossSection(), Name, new object[] { "h", h }, Name, h, bt, bb); }
        public virtual int ReplaceWithTrapezoid(int Index, string Name, double h, double bt, double bb) { return StdReplaceChild("AddTrapezoid", Index, () => new global::AxisVM.Standin.StandinCrossSection(), Name, new object[] { "h", h }, Name, h, bt, bb); }
        public virtual int AddU(string Name, double h, double b, double tw, double tf, double R, global::AxisVM.ECrossSectionProcess Process) { return StdAddChild("AddU", () => new global::AxisVM.Standin.StandinCrossSection(), Name, new object[] { "h", h, "b", b, "tw", tw, "tf", tf, "Process", Process }, Name, h, b, tw, tf, R, Process); }
        public virtual int ReplaceWithU(int Index, string Name, double h, double b, double tw, double tf, double R, global::AxisVM.ECrossSectionProcess Process) { return StdReplaceChild("AddU", Index, () => new global::AxisVM.Standin.StandinCrossSection(), Name, new object[] { "h", h, "b", b, "tw", tw, "tf", tf, "Process", Process }, Name, h, b, tw, tf, R, Process); }
        public virtual int AddWedgedI(string Name, double h1, double b1, double tw1, double tf1, double h2, double b2, double tw2, double tf2, double R, global::AxisVM.ECrossSectionProcess Process) { return StdAddChild("AddWedgedI", () => new global::AxisVM.Standin.StandinCrossSection(), Name, new object[] { "b1", b1, "h2", h2, "b2", b2, "tw2", tw2, "tf2", tf2, "Process", Process }, Name, h1, b1, tw1, tf1, h2, b2, tw2, tf2, R, Process); }
        public virtual int ReplaceWithWedgedI(int Index, string Name, double h1, double b1, double tw1, double tf1, double h2, double b2, double tw2, double tf2, double R, global::AxisVM.ECrossSectionProcess Process) { return StdReplaceChild("AddWedgedI", Index, () => new global::AxisVM.Standin.StandinCrossSection(), Name, new object[] { "b1", b1, "h2", h2, "b2", b2, "tw2", tw2, "tf2", tf2, "Process", Process }, Name, h1, b1, tw1, tf1, h2, b2, tw2, tf2, R, Process); }
        public virtual int AddZ(string Name, double h, double b, double tw, double tf, double R, global::AxisVM.ECrossSectionProcess Process) { return StdAddChild("AddZ", () => new global::AxisVM.Standin.StandinCrossSection(), Name, new object[] { "h", h, "b", b, "tw", tw, "tf", tf, "Process", Process }, Name, h, b, tw, tf, R, Process); }
        public virtual int ReplaceWithZ(int Index, string Name, double h, double b, double tw, double tf, double R, global::AxisVM.ECrossSectionProcess Process) { return StdReplaceChild("AddZ", Index, () => new global::AxisVM.Standin.StandinCrossSection(), Name, new object[] { "h", h, "b", b, "tw", tw, "tf", tf, "Process", Process }, Name, h, b, tw, tf, R, Process); }
    }
}
namespace AxisVM.Standin
{
    public partial class StandinCrossSections : global::AxisVM.Standin.StandinCrossSectionsBase { }
}

namespace AxisVM.Standin
{
    public class StandinCustomPartFolderBase : global::AxisVM.Standin.StandinObject, global::AxisVM.IAxisVMCustomPartFolder, global::AxisVM.AxisVMCustomPartFolder
    {
        public virtual string Name { get => StdGet<string>("Name"); }
        public virtual int SubFolderCount { get => StdGet<int>("SubFolderCount"); }
        public virtual int PartCount { get => StdGet<int>("PartCount"); }
        public virtual int AddSubFolder(string Name) { return StdAddNamed("AddSubFolder", Name, Name); }
        public virtual int DeleteSubFolder(int Index, global::AxisVM.EPartControl PartControl) { return 1; }
        public virtual int AddPart(string Name, ref global::System.Array Items) { return 1; }
        public virtual int GetPart(int Index, ref global::System.Array Items) { var st = StdFetch("Part", new object[] { Index }); Items = StdPick(st, 0, Items) ?? global::System.Array.CreateInstance(typeof(int), 0); return 1; }
        public virtual global::AxisVM.AxisVMCustomPartFolder get_SubFolder(int Index) { return StdGetOrCreate<global::AxisVM.AxisVMCustomPartFolder>("SubFolder", () => new global::AxisVM.Standin.StandinCustomPartFolder(), Index); }
        public virtual int get_PartId(int Index) { return StdGet<int>("PartId", Index); }
        public virtual int get_PartUID(int Index) { return StdGet<int>("PartUID", Index); }
    }
}
namespace AxisVM.Standin
{
    public partial class StandinCustomPartFolder : global::AxisVM.Standin.StandinCustomPartFolderBase { }
}

namespace AxisVM.Standin
{
    public class StandinCustomPartsBase : global::AxisVM.Standin.StandinObject, global::AxisVM.IAxisVMCustomParts, global::AxisVM.AxisVMCustomParts
    {
        public virtual int Count { get => StdCount; }
        public virtual global::AxisVM.AxisVMCustomPartFolder RootFolder { get => StdGetOrCreate<global::AxisVM.AxisVMCustomPartFolder>("RootFolder", () => new global::AxisVM.Standin.StandinCustomPartFolder()); }
        public virtual global::AxisVM.IAxisVMCustomPartFolder GetCustomPartFolderByPath(string Path) { return StdGetOrCreate<global::AxisVM.IAxisVMCustomPartFolder>("GetCustomPartFolderByPath()", () => new global::AxisVM.Standin.StandinCustomPartFolder(), Path); }
        public virtual int DeletePart(int Index) { return 1; }
        public virtual int SelectPartItems(int Index, global::AxisVM.ESelectMode SelectMode) { return 1; }
        public virtual int get_IndexOfUID(int UID) { return StdIndexOfUid(UID); }
    }
}
namespace AxisVM.Standin
{
    public partial class StandinCustomParts : global::AxisVM.Standin.StandinCustomPartsBase { }
}

namespace AxisVM.Standin
{
    public class StandinDiaphragmBase : global::AxisVM.Standin.StandinObject, global::AxisVM.IAxisVMDiaphragm, global::AxisVM.AxisVMDiaphragm
    {
        public virtual int Count { get => StdCount; }
        public virtual int Add(int DOF, global::System.Array LineIds) { return StdAdd("Add", DOF, LineIds); }
        public virtual int GetLines(int Index, ref global::System.Array LineIds) { var st = StdFetch("Lines", new object[] { Index }); LineIds = StdPick(st, 0, LineIds) ?? global::System.Array.CreateInstance(typeof(int), 0); return 1; }
        public virtual int GetDOF(int Index, ref int DOF) { var st = StdFetch("DOF", new object[] { Index }); DOF = StdPick(st, 0, DOF); return 1; }
        public virtual int Clear() { return StdClear(); }
    }
}
namespace AxisVM.Standin
{
    public partial class StandinDiaphragm : global::AxisVM.Standin.StandinDiaphragmBase { }
}

namespace AxisVM.Standin
{
    public class StandinDisplacementsBase : global::AxisVM.Standin.StandinObject, global::AxisVM.IAxisVMDisplacements
    {
        public virtual global::AxisVM.EDisplacementSystem DisplacementSystem { get => StdGet<global::AxisVM.EDisplacementSystem>("DisplacementSystem"); set => StdSet("DisplacementSystem", value); }
        public virtual int EnvelopeUID { get => StdGet<int>("EnvelopeUID"); set => StdSet("EnvelopeUID", value); }
        public virtual int GetMemberDisplacementsByLoadCaseId(int Id, int LoadCaseId, int LoadLevelOrModeShape, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.ELongBoolean Option, ref global::System.Array Values, ref global::System.Array PositionsX) { Values = StdResultArray("GetMemberDisplacementsByLoadCaseId", "Values", 0, 2, null, new object[] { Id, LoadCaseId, LoadLevelOrModeShape, AnalysisType, Option }); PositionsX = StdResultArray("GetMemberDisplacementsByLoadCaseId", "PositionsX", 1, 2, null, new object[] { Id, LoadCaseId, LoadLevelOrModeShape, AnalysisType, Option }); return 1; }
        public virtual int GetMemberDisplacementsByLoadCombinationId(int Id, int LoadCombinationId, int LoadLevelOrModeShape, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.ELongBoolean Option, ref global::System.Array Values, ref global::System.Array PositionsX) { Values = StdResultArray("GetMemberDisplacementsByLoadCombinationId", "Values", 0, 2, null, new object[] { Id, LoadCombinationId, LoadLevelOrModeShape, AnalysisType, Option }); PositionsX = StdResultArray("GetMemberDisplacementsByLoadCombinationId", "PositionsX", 1, 2, null, new object[] { Id, LoadCombinationId, LoadLevelOrModeShape, AnalysisType, Option }); return 1; }
        public virtual int GetEnvelopeMemberDisplacements(int Id, int EnvelopeUID, global::AxisVM.EMinMaxType MinMaxType, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.EDisplacement Component, global::AxisVM.ELongBoolean Option, ref global::System.Array Values, ref global::System.Array ResultInteraction, ref global::System.Array ResultTemp, ref global::System.Array PositionsX) { Values = StdResultArray("GetEnvelopeMemberDisplacements", "Values", 0, 4, null, new object[] { Id, EnvelopeUID, MinMaxType, AnalysisType, Component, Option }); ResultInteraction = StdResultArray("GetEnvelopeMemberDisplacements", "ResultInteraction", 1, 4, null, new object[] { Id, EnvelopeUID, MinMaxType, AnalysisType, Component, Option }); ResultTemp = StdResultArray("GetEnvelopeMemberDisplacements", "ResultTemp", 2, 4, null, new object[] { Id, EnvelopeUID, MinMaxType, AnalysisType, Component, Option }); PositionsX = StdResultArray("GetEnvelopeMemberDisplacements", "PositionsX", 3, 4, null, new object[] { Id, EnvelopeUID, MinMaxType, AnalysisType, Component, Option }); return 1; }
        public virtual int GetCriticalMemberDisplacements(int Id, global::AxisVM.EMinMaxType MinMaxType, global::AxisVM.ECombinationType CombinationType, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.EDisplacement Component, global::AxisVM.ELongBoolean Option, ref global::System.Array Values, ref global::System.Array PositionsX) { Values = StdResultArray("GetCriticalMemberDisplacements", "Values", 0, 2, null, new object[] { Id, MinMaxType, CombinationType, AnalysisType, Component, Option }); PositionsX = StdResultArray("GetCriticalMemberDisplacements", "PositionsX", 1, 2, null, new object[] { Id, MinMaxType, CombinationType, AnalysisType, Component, Option }); return 1; }
        public virtual int GetLineDisplacementsByLoadCaseId(int Id, int LoadCaseId, int LoadLevelOrModeShape, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.ELongBoolean Option, ref global::System.Array Values, ref global::System.Array PositionsX) { Values = StdResultArray("GetLineDisplacementsByLoadCaseId", "Values", 0, 2, null, new object[] { Id, LoadCaseId, LoadLevelOrModeShape, AnalysisType, Option }); PositionsX = StdResultArray("GetLineDisplacementsByLoadCaseId", "PositionsX", 1, 2, null, new object[] { Id, LoadCaseId, LoadLevelOrModeShape, AnalysisType, Option }); return 1; }
        public virtual int GetLineDisplacementsByLoadCombinationId(int Id, int LoadCombinationId, int LoadLevelOrModeShape, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.ELongBoolean Option, ref global::System.Array Values, ref global::System.Array PositionsX) { Values = StdResultArray("GetLineDisplacementsByLoadCombinationId", "Values", 0, 2, null, new object[] { Id, LoadCombinationId, LoadLevelOrModeShape, AnalysisType, Option }); PositionsX = StdResultArray("GetLineDisplacementsByLoadCombinationId", "PositionsX", 1, 2, null, new object[] { Id, LoadCombinationId, LoadLevelOrModeShape, AnalysisType, Option }); return 1; }
        public virtual int GetEnvelopeLineDisplacements(int Id, global::AxisVM.EMinMaxType MinMaxType, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.ELongBoolean Option, global::AxisVM.EDisplacement Component, ref global::System.Array Values, ref global::System.Array PositionsX) { Values = StdResultArray("GetEnvelopeLineDisplacements", "Values", 0, 2, null, new object[] { Id, MinMaxType, AnalysisType, Option, Component }); PositionsX = StdResultArray("GetEnvelopeLineDisplacements", "PositionsX", 1, 2, null, new object[] { Id, MinMaxType, AnalysisType, Option, Component }); return 1; }
        public virtual int GetCriticalLineDisplacements(int Id, global::AxisVM.EMinMaxType MinMaxType, global::AxisVM.ECombinationType CombinationType, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.ELongBoolean Option, global::AxisVM.EDisplacement Component, ref global::System.Array Values, ref global::System.Array PositionsX) { Values = StdResultArray("GetCriticalLineDisplacements", "Values", 0, 2, null, new object[] { Id, MinMaxType, CombinationType, AnalysisType, Option, Component }); PositionsX = StdResultArray("GetCriticalLineDisplacements", "PositionsX", 1, 2, null, new object[] { Id, MinMaxType, CombinationType, AnalysisType, Option, Component }); return 1; }
        public virtual int GetEnvelopeLineDisplacement(int Id, int SectionIndex, global::AxisVM.EMinMaxType MinMaxType, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.ELongBoolean Option, global::AxisVM.EDisplacement Component, ref global::AxisVM.RDisplacementValues Values, ref double PositionX, ref string Combination) { return 1; }
        public virtual int GetCriticalLineDisplacement(int Id, int SectionIndex, global::AxisVM.EMinMaxType MinMaxType, global::AxisVM.ECombinationType CombinationType, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.ELongBoolean Option, global::AxisVM.EDisplacement Component, ref global::AxisVM.RDisplacementValues Values, ref double PositionX, ref string Combination) { return 1; }
        public virtual int GetNodalDisplacementByLoadCaseId(int Id, int LoadCaseId, int LoadLevelOrModeShape, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.ELongBoolean Option, ref global::AxisVM.RDisplacementValues Values, ref string Combination) { return 1; }
        public virtual int GetNodalDisplacementByLoadCombinationId(int Id, int LoadCombinationId, int LoadLevelOrModeShape, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.ELongBoolean Option, ref global::AxisVM.RDisplacementValues Values, ref string Combination) { return 1; }
        public virtual int GetEnvelopeNodalDisplacement(int Id, global::AxisVM.EMinMaxType MinMaxType, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.ELongBoolean Option, global::AxisVM.EDisplacement Component, ref global::AxisVM.RDisplacementValues Values, ref string Combination) { return 1; }
        public virtual int GetCriticalNodalDisplacement(int Id, global::AxisVM.EMinMaxType MinMaxType, global::AxisVM.ECombinationType CombinationType, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.ELongBoolean Option, global::AxisVM.EDisplacement Component, ref global::AxisVM.RDisplacementValues Values, ref string Combination) { return 1; }
        public virtual int GetAllNodalDisplacementsByLoadCaseId(int LoadCaseId, int LoadLevelOrModeShape, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.ELongBoolean Option, ref global::System.Array Values) { Values = StdResultArray("GetAllNodalDisplacementsByLoadCaseId", "Values", 0, 1, null, new object[] { LoadCaseId, LoadLevelOrModeShape, AnalysisType, Option }); return 1; }
        public virtual int GetAllNodalDisplacementsByLoadCombinationId(int LoadCombinationId, int LoadLevelOrModeShape, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.ELongBoolean Option, ref global::System.Array Values) { Values = StdResultArray("GetAllNodalDisplacementsByLoadCombinationId", "Values", 0, 1, null, new object[] { LoadCombinationId, LoadLevelOrModeShape, AnalysisType, Option }); return 1; }
        public virtual int GetAllEnvelopeNodalDisplacements(global::AxisVM.EMinMaxType MinMaxType, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.ELongBoolean Option, global::AxisVM.EDisplacement Component, ref global::System.Array Values) { Values = StdResultArray("GetAllEnvelopeNodalDisplacements", "Values", 0, 1, null, new object[] { MinMaxType, AnalysisType, Option, Component }); return 1; }
        public virtual int GetAllCriticalNodalDisplacements(global::AxisVM.EMinMaxType MinMaxType, global::AxisVM.ECombinationType CombinationType, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.ELongBoolean Option, global::AxisVM.EDisplacement Component, ref global::System.Array Values) { Values = StdResultArray("GetAllCriticalNodalDisplacements", "Values", 0, 1, null, new object[] { MinMaxType, CombinationType, AnalysisType, Option, Component }); return 1; }
        public virtual int GetAllLineDisplacementsByLoadCaseId(int LoadCaseId, int LoadLevelOrModeShape, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.ELongBoolean Option, ref global::System.Array SectionCount, ref global::System.Array Values, ref global::System.Array PositionsX) { SectionCount = StdResultArray("GetAllLineDisplacementsByLoadCaseId", "SectionCount", 0, 3, null, new object[] { LoadCaseId, LoadLevelOrModeShape, AnalysisType, Option }); Values = StdResultArray("GetAllLineDisplacementsByLoadCaseId", "Values", 1, 3, null, new object[] { LoadCaseId, LoadLevelOrModeShape, AnalysisType, Option }); PositionsX = StdResultArray("GetAllLineDisplacementsByLoadCaseId", "PositionsX", 2, 3, null, new object[] { LoadCaseId, LoadLevelOrModeShape, AnalysisType, Option }); return 1; }
        public virtual int GetAllLineDisplacementsByLoadCombinationId(int LoadCombinationId, int LoadLevelOrModeShape, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.ELongBoolean Option, ref global::System.Array SectionCount, ref global::System.Array Values, ref global::System.Array PositionsX) { SectionCount = StdResultArray("GetAllLineDisplacementsByLoadCombinationId", "SectionCount", 0, 3, null, new object[] { LoadCombinationId, LoadLevelOrModeShape, AnalysisType, Option }); Values = StdResultArray("GetAllLineDisplacementsByLoadCombinationId", "Values", 1, 3, null, new object[] { LoadCombinationId, LoadLevelOrModeShape, AnalysisType, Option }); PositionsX = StdResultArray("GetAllLineDisplacementsByLoadCombinationId", "PositionsX", 2, 3, null, new object[] { LoadCombinationId, LoadLevelOrModeShape, AnalysisType, Option }); return 1; }
        public virtual int GetAllEnvelopeLineDisplacements(global::AxisVM.EMinMaxType MinMaxType, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.ELongBoolean Option, global::AxisVM.EDisplacement Component, ref global::System.Array SectionCount, ref global::System.Array Values, ref global::System.Array PositionsX) { SectionCount = StdResultArray("GetAllEnvelopeLineDisplacements", "SectionCount", 0, 3, null, new object[] { MinMaxType, AnalysisType, Option, Component }); Values = StdResultArray("GetAllEnvelopeLineDisplacements", "Values", 1, 3, null, new object[] { MinMaxType, AnalysisType, Option, Component }); PositionsX = StdResultArray("GetAllEnvelopeLineDisplacements", "PositionsX", 2, 3, null, new object[] { MinMaxType, AnalysisType, Option, Component }); return 1; }
        public virtual int GetAllCriticalLineDisplacements(global::AxisVM.EMinMaxType MinMaxType, global::AxisVM.ECombinationType CombinationType, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.ELongBoolean Option, global::AxisVM.EDisplacement Component, ref global::System.Array SectionCount, ref global::System.Array Values, ref global::System.Array PositionsX) { SectionCount = StdResultArray("GetAllCriticalLineDisplacements", "SectionCount", 0, 3, null, new object[] { MinMaxType, CombinationType, AnalysisType, Option, Component }); Values = StdResultArray("GetAllCriticalLineDisplacements", "Values", 1, 3, null, new object[] { MinMaxType, CombinationType, AnalysisType, Option, Component }); PositionsX = StdResultArray("GetAllCriticalLineDisplacements", "PositionsX", 2, 3, null, new object[] { MinMaxType, CombinationType, AnalysisType, Option, Component }); return 1; }
        public virtual int GetAllMemberDisplacementsByLoadCaseId(int LoadCaseId, int LoadLevelOrModeShape, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.ELongBoolean Option, ref global::System.Array SectionCount, ref global::System.Array Values, ref global::System.Array PositionsX) { SectionCount = StdResultArray("GetAllMemberDisplacementsByLoadCaseId", "SectionCount", 0, 3, null, new object[] { LoadCaseId, LoadLevelOrModeShape, AnalysisType, Option }); Values = StdResultArray("GetAllMemberDisplacementsByLoadCaseId", "Values", 1, 3, null, new object[] { LoadCaseId, LoadLevelOrModeShape, AnalysisType, Option }); PositionsX = StdResultArray("GetAllMemberDisplacementsByLoadCaseId", "PositionsX", 2, 3, null, new object[] { LoadCaseId, LoadLevelOrModeShape, AnalysisType, Option }); return 1; }
        public virtual int GetAllMemberDisplacementsByLoadCombinationId(int LoadCombinationId, int LoadLevelOrModeShape, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.ELongBoolean Option, ref global::System.Array SectionCount, ref global::System.Array Values, ref global::System.Array PositionsX) { SectionCount = StdResultArray("GetAllMemberDisplacementsByLoadCombinationId", "SectionCount", 0, 3, null, new object[] { LoadCombinationId, LoadLevelOrModeShape, AnalysisType, Option }); Values = StdResultArray("GetAllMemberDisplacementsByLoadCombinationId", "Values", 1, 3, null, new object[] { LoadCombinationId, LoadLevelOrModeShape, AnalysisType, Option }); PositionsX = StdResultArray("GetAllMemberDisplacementsByLoadCombinationId", "PositionsX", 2, 3, null, new object[] { LoadCombinationId, LoadLevelOrModeShape, AnalysisType, Option }); return 1; }
        public virtual int GetAllEnvelopeMemberDisplacements(global::AxisVM.EMinMaxType MinMaxType, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.ELongBoolean Option, global::AxisVM.EDisplacement Component, ref global::System.Array SectionCount, ref global::System.Array Values, ref global::System.Array PositionsX) { SectionCount = StdResultArray("GetAllEnvelopeMemberDisplacements", "SectionCount", 0, 3, null, new object[] { MinMaxType, AnalysisType, Option, Component }); Values = StdResultArray("GetAllEnvelopeMemberDisplacements", "Values", 1, 3, null, new object[] { MinMaxType, AnalysisType, Option, Component }); PositionsX = StdResultArray("GetAllEnvelopeMemberDisplacements", "PositionsX", 2, 3, null, new object[] { MinMaxType, AnalysisType, Option, Component }); return 1; }
        public virtual int GetAllCriticalMemberDisplacements(global::AxisVM.EMinMaxType MinMaxType, global::AxisVM.ECombinationType CombinationType, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.ELongBoolean Option, global::AxisVM.EDisplacement Component, ref global::System.Array SectionCount, ref global::System.Array Values, ref global::System.Array PositionsX) { SectionCount = StdResultArray("GetAllCriticalMemberDisplacements", "SectionCount", 0, 3, null, new object[] { MinMaxType, CombinationType, AnalysisType, Option, Component }); Values = StdResultArray("GetAllCriticalMemberDisplacements", "Values", 1, 3, null, new object[] { MinMaxType, CombinationType, AnalysisType, Option, Component }); PositionsX = StdResultArray("GetAllCriticalMemberDisplacements", "PositionsX", 2, 3, null, new object[] { MinMaxType, CombinationType, AnalysisType, Option, Component }); return 1; }
    }
}
namespace AxisVM.Standin
{
    public partial class StandinDisplacements : global::AxisVM.Standin.StandinDisplacementsBase { }
}

namespace AxisVM.Standin
{
    public class StandinDomainBase : global::AxisVM.Standin.StandinObject, global::AxisVM.IAxisVMDomain, global::AxisVM.AxisVMDomain
    {
        public virtual uint MaterialColour { get => StdGet<uint>("MaterialColour"); set => StdSet("MaterialColour", value); }
        public virtual uint ContourColour { get => StdGet<uint>("ContourColour"); set => StdSet("ContourColour", value); }
        public virtual global::System.Array ContourLines { get => StdGet<global::System.Array>("ContourLines"); }
        public virtual int HoleCount { get => StdGet<int>("HoleCount"); }
        public virtual global::System.Array MeshSurfaceIds { get => StdGet<global::System.Array>("MeshSurfaceIds"); }
        public virtual global::AxisVM.ELongBoolean MeshExists { get => StdGet<global::AxisVM.ELongBoolean>("MeshExists"); }
        public virtual global::System.Array get_HoleLines(int HoleIndex) { return StdGet<global::System.Array>("HoleLines", HoleIndex); }
        public virtual int AddHole(global::System.Array LineIds) { return StdAdd("AddHole", LineIds); }
        public virtual int DeleteMesh() { return 1; }
        public virtual int GetNormalVector(ref global::AxisVM.RPoint3d NormalVector) { var st = StdFetch("NormalVector", new object[] {  }); NormalVector = StdPick(st, 0, NormalVector); return 1; }
    }
}
namespace AxisVM.Standin
{
    public partial class StandinDomain : global::AxisVM.Standin.StandinDomainBase { }
}

namespace AxisVM.Standin
{
    public class StandinDomainsBase : global::AxisVM.Standin.StandinObject, global::AxisVM.IAxisVMDomains, global::AxisVM.AxisVMDomains
    {
        public virtual int Count { get => StdCount; }
        public virtual global::AxisVM.AxisVMDomain this[int Index] { get => StdChildAt<global::AxisVM.AxisVMDomain>(Index, () => new global::AxisVM.Standin.StandinDomain()); }
        public virtual int Add(global::System.Array LineIds, ref global::AxisVM.RSurfaceAttr SurfaceAttr) { return StdAddChild("Add", () => new global::AxisVM.Standin.StandinDomain(), null, null, LineIds, SurfaceAttr); }
        public virtual int BulkAdd(global::System.Array LineCounts, global::System.Array LineIds, global::System.Array SurfaceAttrs, ref global::System.Array DomainIds) { DomainIds = StdBulkAdd("BulkAdd", LineCounts, LineIds, SurfaceAttrs); return DomainIds.Length; }
        public virtual int BulkSetDomains(global::System.Array DomainIds, global::System.Array LineCounts, global::System.Array LineIds, global::System.Array SurfaceAttrs) { return StdBulkStore("Domains", DomainIds, LineCounts, LineIds, SurfaceAttrs); }
        public virtual int BulkGetDomains(global::System.Array DomainIds, ref global::System.Array LineCounts, ref global::System.Array LineIds, ref global::System.Array SurfaceAttrs) { LineCounts = StdBulkFetch("Domains", DomainIds, 0, null); LineIds = StdBulkFetch("Domains", DomainIds, 1, null); SurfaceAttrs = StdBulkFetch("Domains", DomainIds, 2, typeof(global::AxisVM.RSurfaceAttr)); return DomainIds == null ? 0 : DomainIds.Length; }
        public virtual int BulkGetUIDs(global::System.Array DomainIds, ref global::System.Array UIDs) { UIDs = StdBulkUids(DomainIds); return UIDs.Length; }
        public virtual int CreateNewExcentricityGroup() { return 1; }
        public virtual int DeleteAllMeshes() { return 1; }
        public virtual int DeleteSelected() { return 1; }
        public virtual int SelectAllSlabs(global::AxisVM.ELongBoolean Select) { return 1; }
        public virtual int SelectAllWalls(global::AxisVM.ELongBoolean Select) { return 1; }
        public virtual int SelectAllOthers(global::AxisVM.ELongBoolean Select) { return 1; }
        public virtual int GenerateMeshOnSelectedDomains_V171(ref global::AxisVM.RDomainMeshParameters_V171 MeshParameters, ref global::System.Array ErrorDomainIndices, ref global::System.Array ErrorPointIndices, ref global::System.Array ErrorLineIndices) { return 1; }
        public virtual int GetVariableThickness(int Index, ref global::AxisVM.RDomainVariableThickness VariableThickness) { var st = StdFetch("VariableThickness", new object[] { Index }); VariableThickness = StdPick(st, 0, VariableThickness); return 1; }
        public virtual int SetVariableThickness(int Index, ref global::AxisVM.RDomainVariableThickness VariableThickness) { StdStore("VariableThickness", new object[] { Index }, new object[] { VariableThickness }); return 1; }
        public virtual int GetExcentricity(int Index, ref global::AxisVM.RDomainExcentricity Excentricity) { var st = StdFetch("Excentricity", new object[] { Index }); Excentricity = StdPick(st, 0, Excentricity); return 1; }
        public virtual int SetExcentricity(int Index, ref global::AxisVM.RDomainExcentricity Excentricity) { StdStore("Excentricity", new object[] { Index }, new object[] { Excentricity }); return 1; }
        public virtual int GetRibbedDomainParameters(int Index, ref global::AxisVM.RPoint3d Origin, ref global::AxisVM.RRibbedDomainParameters XDirectionRibs, ref global::AxisVM.RRibbedDomainParameters YDirectionRibs) { var st = StdFetch("RibbedDomainParameters", new object[] { Index }); Origin = StdPick(st, 0, Origin); XDirectionRibs = StdPick(st, 1, XDirectionRibs); YDirectionRibs = StdPick(st, 2, YDirectionRibs); return 1; }
        public virtual int SetRibbedDomainParameters(int Index, ref global::AxisVM.RPoint3d Origin, ref global::AxisVM.RRibbedDomainParameters XDirectionRibs, ref global::AxisVM.RRibbedDomainParameters YDirectionRibs) { StdStore("RibbedDomainParameters", new object[] { Index }, new object[] { Origin, XDirectionRibs, YDirectionRibs }); return 1; }
        public virtual int GetRibbedDomainActual(int Index, ref global::AxisVM.ELongBoolean Actual) { var st = StdFetch("RibbedDomainActual", new object[] { Index }); Actual = StdPick(st, 0, Actual); return 1; }
        public virtual int SetRibbedDomainActual(int Index, global::AxisVM.ELongBoolean Actual) { StdStore("RibbedDomainActual", new object[] { Index }, new object[] { Actual }); return 1; }
        public virtual int GetCompositeRibParameters(int Index, ref global::AxisVM.RDomainCompositeRib CompositeRib) { var st = StdFetch("CompositeRibParameters", new object[] { Index }); CompositeRib = StdPick(st, 0, CompositeRib); return 1; }
        public virtual int SetCompositeRibParameters(int Index, ref global::AxisVM.RDomainCompositeRib CompositeRib) { StdStore("CompositeRibParameters", new object[] { Index }, new object[] { CompositeRib }); return 1; }
        public virtual int GetHollowCoreParameters(int Index, ref global::AxisVM.RDomainHollowCore HollowCore) { var st = StdFetch("HollowCoreParameters", new object[] { Index }); HollowCore = StdPick(st, 0, HollowCore); return 1; }
        public virtual int SetHollowCoreParameters(int Index, ref global::AxisVM.RDomainHollowCore HollowCore) { StdStore("HollowCoreParameters", new object[] { Index }, new object[] { HollowCore }); return 1; }
        public virtual int GetTrapezoidalParameters(int Index, ref global::AxisVM.RDomainTrapezoidal Trapezoidal) { var st = StdFetch("TrapezoidalParameters", new object[] { Index }); Trapezoidal = StdPick(st, 0, Trapezoidal); return 1; }
        public virtual int SetTrapezoidalParameters(int Index, ref global::AxisVM.RDomainTrapezoidal Trapezoidal) { StdStore("TrapezoidalParameters", new object[] { Index }, new object[] { Trapezoidal }); return 1; }
        public virtual int GetXLAMParameters_V161(int Index, ref global::AxisVM.RXLAMParams XLAMParams) { var st = StdFetch("XLAMParameters_V161", new object[] { Index }); XLAMParams = StdPick(st, 0, XLAMParams); return 1; }
        public virtual int SetXLAMParameters_V161(int Index, ref global::AxisVM.RXLAMParams XLAMParams) { StdStore("XLAMParameters_V161", new object[] { Index }, new object[] { XLAMParams }); return 1; }
        public virtual int GetCustomStiffnessMatrix(int Index, ref global::AxisVM.RMatrix3x3 Bending, ref global::AxisVM.RMatrix3x3 Membrane, ref global::AxisVM.RMatrix3x3 Coupling, ref global::AxisVM.RMatrix2x2 Shear) { var st = StdFetch("CustomStiffnessMatrix", new object[] { Index }); Bending = StdPick(st, 0, Bending); Membrane = StdPick(st, 1, Membrane); Coupling = StdPick(st, 2, Coupling); Shear = StdPick(st, 3, Shear); return 1; }
        public virtual int SetCustomStiffnessMatrix(int Index, ref global::AxisVM.RMatrix3x3 Bending, ref global::AxisVM.RMatrix3x3 Membrane, ref global::AxisVM.RMatrix3x3 Coupling, ref global::AxisVM.RMatrix2x2 Shear) { StdStore("CustomStiffnessMatrix", new object[] { Index }, new object[] { Bending, Membrane, Coupling, Shear }); return 1; }
        public virtual global::AxisVM.ELongBoolean get_HasVariableThickness(int Index) { return StdGet<global::AxisVM.ELongBoolean>("HasVariableThickness", Index); }
        public virtual global::AxisVM.ELongBoolean get_IsExcentic(int Index) { return StdGet<global::AxisVM.ELongBoolean>("IsExcentic", Index); }
        public virtual global::AxisVM.ELongBoolean get_IsRibbed(int Index) { return StdGet<global::AxisVM.ELongBoolean>("IsRibbed", Index); }
        public virtual global::AxisVM.ELongBoolean get_IsCompositeRib(int Index) { return StdGet<global::AxisVM.ELongBoolean>("IsCompositeRib", Index); }
        public virtual global::AxisVM.ELongBoolean get_IsHollowCore(int Index) { return StdGet<global::AxisVM.ELongBoolean>("IsHollowCore", Index); }
        public virtual global::AxisVM.ELongBoolean get_IsTrapezoidal(int Index) { return StdGet<global::AxisVM.ELongBoolean>("IsTrapezoidal", Index); }
        public virtual global::AxisVM.ELongBoolean get_IsXLAM(int Index) { return StdGet<global::AxisVM.ELongBoolean>("IsXLAM", Index); }
        public virtual global::AxisVM.ELongBoolean get_Selected(int Index) { return StdGet<global::AxisVM.ELongBoolean>("Selected", Index); }
        public virtual void set_Selected(int Index, global::AxisVM.ELongBoolean Value) { StdSet("Selected", Value, Index);  }
        public virtual int get_UID(int Index) { return StdUid(Index); }
        public virtual int get_IndexOfUID(int UID) { return StdIndexOfUid(UID); }
    }
}
namespace AxisVM.Standin
{
    public partial class StandinDomains : global::AxisVM.Standin.StandinDomainsBase { }
}

namespace AxisVM.Standin
{
    public class StandinDomainSupportsBase : global::AxisVM.Standin.StandinObject, global::AxisVM.IAxisVMDomainSupports, global::AxisVM.AxisVMDomainSupports
    {
        public virtual int AddDomainElasticFoundation(int DomainId, global::AxisVM.RStiffnessesXYZ Stiffnesses, global::AxisVM.RNonLinearityXYZ NonLinearity, global::AxisVM.RResistancesXYZ Resistances) { return StdAdd("AddDomainElasticFoundation", DomainId, Stiffnesses, NonLinearity, Resistances); }
        public virtual int AddDomainPasternakSupport(int DomainId, global::AxisVM.RStiffnessesXYZ Stiffnesses, double Shear, global::AxisVM.RNonLinearityXYZ NonLinearity, global::AxisVM.RResistancesXYZ Resistances) { return StdAdd("AddDomainPasternakSupport", DomainId, Stiffnesses, Shear, NonLinearity, Resistances); }
        public virtual int Delete(int Index) { return StdDelete(Index); }
        public virtual int SelectAll(global::AxisVM.ELongBoolean Select) { return 1; }
        public virtual global::AxisVM.ELongBoolean get_Selected(int Index) { return StdGet<global::AxisVM.ELongBoolean>("Selected", Index); }
        public virtual void set_Selected(int Index, global::AxisVM.ELongBoolean Value) { StdSet("Selected", Value, Index);  }
        public virtual int AddDomainElasticFoundation(int DomainId, ref global::AxisVM.RStiffnessesXYZ Stiffnesses, ref global::AxisVM.RNonLinearityXYZ NonLinearity, ref global::AxisVM.RResistancesXYZ Resistances) { return StdAdd("AddDomainElasticFoundation", DomainId, Stiffnesses, NonLinearity, Resistances); }
        public virtual int AddDomainPasternakSupport(int DomainId, ref global::AxisVM.RStiffnessesXYZ Stiffnesses, double Shear, ref global::AxisVM.RNonLinearityXYZ NonLinearity, ref global::AxisVM.RResistancesXYZ Resistances) { return StdAdd("AddDomainPasternakSupport", DomainId, Stiffnesses, Shear, NonLinearity, Resistances); }
    }
}
namespace AxisVM.Standin
{
    public partial class StandinDomainSupports : global::AxisVM.Standin.StandinDomainSupportsBase { }
}

namespace AxisVM.Standin
{
    public class StandinEdgeConnectionsBase : global::AxisVM.Standin.StandinObject, global::AxisVM.IAxisVMEdgeConnections, global::AxisVM.AxisVMEdgeConnections
    {
        public virtual int Count { get => StdCount; }
        public virtual int Add(ref global::AxisVM.REdgeConnectionRec EdgeConnection) { return StdAdd("Add", EdgeConnection); }
        public virtual int GetRec(int Index, ref global::AxisVM.REdgeConnectionRec EdgeConnection) { var st = StdFetch("Rec", new object[] { Index }); EdgeConnection = StdPick(st, 0, EdgeConnection); return 1; }
        public virtual int GetRec_V172(int Index, ref global::AxisVM.REdgeConnectionRec_V172 EdgeConnection) { var st = StdFetch("Rec_V172", new object[] { Index }); EdgeConnection = StdPick(st, 0, EdgeConnection); return 1; }
        public virtual int Clear() { return StdClear(); }
        public virtual int SelectAll(global::AxisVM.ELongBoolean Select) { return 1; }
        public virtual global::AxisVM.ELongBoolean get_Selected(int Index) { return StdGet<global::AxisVM.ELongBoolean>("Selected", Index); }
        public virtual void set_Selected(int Index, global::AxisVM.ELongBoolean Value) { StdSet("Selected", Value, Index);  }
    }
}
namespace AxisVM.Standin
{
    public partial class StandinEdgeConnections : global::AxisVM.Standin.StandinEdgeConnectionsBase { }
}

namespace AxisVM.Standin
{
    public class StandinEnvelopesBase : global::AxisVM.Standin.StandinObject, global::AxisVM.IAxisVMEnvelopes
    {
        public virtual int Count { get => StdCount; }
        public virtual string get_Name(int Index) { return StdItemName(Index); }
        public virtual global::AxisVM.EAnalysisType get_AnalysisType(int Index) { return StdGet<global::AxisVM.EAnalysisType>("AnalysisType", Index); }
        public virtual int get_EnvelopeUID(int Index) { return StdGet<int>("EnvelopeUID", Index); }
    }
}
namespace AxisVM.Standin
{
    public partial class StandinEnvelopes : global::AxisVM.Standin.StandinEnvelopesBase { }
}

namespace AxisVM.Standin
{
    public class StandinForcesBase : global::AxisVM.Standin.StandinObject, global::AxisVM.IAxisVMForces
    {
        public virtual int EnvelopeUID { get => StdGet<int>("EnvelopeUID"); set => StdSet("EnvelopeUID", value); }
        public virtual int GetAllSurfaceForcesByLoadCaseId(int LoadCaseId, int LoadLevelOrModeShape, global::AxisVM.EAnalysisType AnalysisType, ref global::System.Array Values) { Values = StdResultArray("GetAllSurfaceForcesByLoadCaseId", "Values", 0, 1, null, new object[] { LoadCaseId, LoadLevelOrModeShape, AnalysisType }); return 1; }
        public virtual int GetAllSurfaceForcesByLoadCombinationId(int LoadCombinationId, int LoadLevelOrModeShape, global::AxisVM.EAnalysisType AnalysisType, ref global::System.Array Values) { Values = StdResultArray("GetAllSurfaceForcesByLoadCombinationId", "Values", 0, 1, null, new object[] { LoadCombinationId, LoadLevelOrModeShape, AnalysisType }); return 1; }
        public virtual int GetAllEnvelopeSurfaceForces(global::AxisVM.EMinMaxType MinMaxType, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.ESurfaceForce Component, ref global::System.Array Values) { Values = StdResultArray("GetAllEnvelopeSurfaceForces", "Values", 0, 1, null, new object[] { MinMaxType, AnalysisType, Component }); return 1; }
        public virtual int GetAllCriticalSurfaceForces(global::AxisVM.EMinMaxType MinMaxType, global::AxisVM.ECombinationType CombinationType, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.ESurfaceForce Component, ref global::System.Array Values) { Values = StdResultArray("GetAllCriticalSurfaceForces", "Values", 0, 1, null, new object[] { MinMaxType, CombinationType, AnalysisType, Component }); return 1; }
        public virtual int GetAllMemberForcesByLoadCaseId(int LoadCaseId, int LoadLevelOrModeShape, global::AxisVM.EAnalysisType AnalysisType, ref global::System.Array Values, ref global::System.Array PositionsX, ref global::System.Array Values2) { Values = StdResultArray("GetAllMemberForcesByLoadCaseId", "Values", 0, 3, null, new object[] { LoadCaseId, LoadLevelOrModeShape, AnalysisType }); PositionsX = StdResultArray("GetAllMemberForcesByLoadCaseId", "PositionsX", 1, 3, null, new object[] { LoadCaseId, LoadLevelOrModeShape, AnalysisType }); Values2 = StdResultArray("GetAllMemberForcesByLoadCaseId", "Values2", 2, 3, null, new object[] { LoadCaseId, LoadLevelOrModeShape, AnalysisType }); return 1; }
        public virtual int GetAllMemberForcesByLoadCombinationId(int LoadCombinationId, int LoadLevelOrModeShape, global::AxisVM.EAnalysisType AnalysisType, ref global::System.Array Values, ref global::System.Array PositionsX, ref global::System.Array Values2) { Values = StdResultArray("GetAllMemberForcesByLoadCombinationId", "Values", 0, 3, null, new object[] { LoadCombinationId, LoadLevelOrModeShape, AnalysisType }); PositionsX = StdResultArray("GetAllMemberForcesByLoadCombinationId", "PositionsX", 1, 3, null, new object[] { LoadCombinationId, LoadLevelOrModeShape, AnalysisType }); Values2 = StdResultArray("GetAllMemberForcesByLoadCombinationId", "Values2", 2, 3, null, new object[] { LoadCombinationId, LoadLevelOrModeShape, AnalysisType }); return 1; }
        public virtual int GetAllEnvelopeMemberForces(global::AxisVM.EMinMaxType MinMaxType, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.ELineForce Component, ref global::System.Array Values, ref global::System.Array PositionsX, ref global::System.Array Values2) { Values = StdResultArray("GetAllEnvelopeMemberForces", "Values", 0, 3, null, new object[] { MinMaxType, AnalysisType, Component }); PositionsX = StdResultArray("GetAllEnvelopeMemberForces", "PositionsX", 1, 3, null, new object[] { MinMaxType, AnalysisType, Component }); Values2 = StdResultArray("GetAllEnvelopeMemberForces", "Values2", 2, 3, null, new object[] { MinMaxType, AnalysisType, Component }); return 1; }
        public virtual int GetAllCriticalMemberForces(global::AxisVM.EMinMaxType MinMaxType, global::AxisVM.ECombinationType CombinationType, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.ELineForce Component, ref global::System.Array Values, ref global::System.Array PositionsX, ref global::System.Array Values2) { Values = StdResultArray("GetAllCriticalMemberForces", "Values", 0, 3, null, new object[] { MinMaxType, CombinationType, AnalysisType, Component }); PositionsX = StdResultArray("GetAllCriticalMemberForces", "PositionsX", 1, 3, null, new object[] { MinMaxType, CombinationType, AnalysisType, Component }); Values2 = StdResultArray("GetAllCriticalMemberForces", "Values2", 2, 3, null, new object[] { MinMaxType, CombinationType, AnalysisType, Component }); return 1; }
        public virtual int GetAllSurfaceSupportForcesByLoadCaseId(int LoadCaseId, int LoadLevelOrModeShape, global::AxisVM.EAnalysisType AnalysisType, ref global::System.Array Values) { Values = StdResultArray("GetAllSurfaceSupportForcesByLoadCaseId", "Values", 0, 1, null, new object[] { LoadCaseId, LoadLevelOrModeShape, AnalysisType }); return 1; }
        public virtual int GetAllSurfaceSupportForcesByLoadCombinationId(int LoadCombinationId, int LoadLevelOrModeShape, global::AxisVM.EAnalysisType AnalysisType, ref global::System.Array Values) { Values = StdResultArray("GetAllSurfaceSupportForcesByLoadCombinationId", "Values", 0, 1, null, new object[] { LoadCombinationId, LoadLevelOrModeShape, AnalysisType }); return 1; }
        public virtual int GetAllEnvelopeSurfaceSupportForces(global::AxisVM.EMinMaxType MinMaxType, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.ESurfaceSupportForce Component, ref global::System.Array Values) { Values = StdResultArray("GetAllEnvelopeSurfaceSupportForces", "Values", 0, 1, null, new object[] { MinMaxType, AnalysisType, Component }); return 1; }
        public virtual int GetAllCriticalSurfaceSupportForces(global::AxisVM.EMinMaxType MinMaxType, global::AxisVM.ECombinationType CombinationType, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.ESurfaceSupportForce Component, ref global::System.Array Values) { Values = StdResultArray("GetAllCriticalSurfaceSupportForces", "Values", 0, 1, null, new object[] { MinMaxType, CombinationType, AnalysisType, Component }); return 1; }
        public virtual int GetSurfaceSupportForcesByLoadCaseId(int Id, int LoadCaseId, int LoadLevelOrModeShape, global::AxisVM.EAnalysisType AnalysisType, ref global::AxisVM.RSurfaceSupportForces Values) { return 1; }
        public virtual int GetSurfaceSupportForcesByLoadCombinationId(int Id, int LoadCombinationId, int LoadLevelOrModeShape, global::AxisVM.EAnalysisType AnalysisType, ref global::AxisVM.RSurfaceSupportForces Values) { return 1; }
        public virtual int GetEnvelopeSurfaceSupportForces(int Id, global::AxisVM.EMinMaxType MinMaxType, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.ESurfaceSupportForce Component, ref global::AxisVM.RSurfaceSupportForces Values) { return 1; }
        public virtual int GetCriticalSurfaceSupportForces(int Id, global::AxisVM.EMinMaxType MinMaxType, global::AxisVM.ECombinationType CombinationType, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.ESurfaceSupportForce Component, ref global::AxisVM.RSurfaceSupportForces Values) { return 1; }
        public virtual int GetEnvelopeSurfaceSupportForce(int Id, global::AxisVM.ESurfaceVertexType SurfaceVertexType, int LineId, global::AxisVM.EMinMaxType MinMaxType, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.ESurfaceSupportForce Component, ref global::AxisVM.RSurfaceSupportForceValues Values, ref string Combination) { return 1; }
        public virtual int GetCriticalSurfaceSupportForce(int Id, global::AxisVM.ESurfaceVertexType SurfaceVertexType, int LineId, global::AxisVM.EMinMaxType MinMaxType, global::AxisVM.ECombinationType CombinationType, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.ESurfaceSupportForce Component, ref global::AxisVM.RSurfaceSupportForceValues Values, ref string Combination) { return 1; }
        public virtual int GetNodalSupportForceByLoadCaseId(int Id, int LoadCaseId, int LoadLevelOrModeShape, global::AxisVM.EAnalysisType AnalysisType, ref global::AxisVM.RNodalSupportForceValues Values, ref string Combination) { return 1; }
        public virtual int GetNodalSupportForceByLoadCombinationId(int Id, int LoadCombinationId, int LoadLevelOrModeShape, global::AxisVM.EAnalysisType AnalysisType, ref global::AxisVM.RNodalSupportForceValues Values, ref string Combination) { return 1; }
        public virtual int GetEnvelopeNodalSupportForce(int Id, global::AxisVM.EMinMaxType MinMaxType, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.ENodalSupportForce Component, ref global::AxisVM.RNodalSupportForceValues Values, ref string Combination) { return 1; }
        public virtual int GetCriticalNodalSupportForce(int Id, global::AxisVM.EMinMaxType MinMaxType, global::AxisVM.ECombinationType CombinationType, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.ENodalSupportForce Component, ref global::AxisVM.RNodalSupportForceValues Values, ref string Combination) { return 1; }
        public virtual int GetMembersSupportForcesByLoadCaseId(int Id, int LoadCaseId, int LoadLevelOrModeShape, global::AxisVM.EAnalysisType AnalysisType, ref global::System.Array Values, ref global::System.Array PositionsX) { Values = StdResultArray("GetMembersSupportForcesByLoadCaseId", "Values", 0, 2, null, new object[] { Id, LoadCaseId, LoadLevelOrModeShape, AnalysisType }); PositionsX = StdResultArray("GetMembersSupportForcesByLoadCaseId", "PositionsX", 1, 2, null, new object[] { Id, LoadCaseId, LoadLevelOrModeShape, AnalysisType }); return 1; }
        public virtual int GetMembersSupportForcesByLoadCombinationId(int Id, int LoadCombinationId, int LoadLevelOrModeShape, global::AxisVM.EAnalysisType AnalysisType, ref global::System.Array Values, ref global::System.Array PositionsX) { Values = StdResultArray("GetMembersSupportForcesByLoadCombinationId", "Values", 0, 2, null, new object[] { Id, LoadCombinationId, LoadLevelOrModeShape, AnalysisType }); PositionsX = StdResultArray("GetMembersSupportForcesByLoadCombinationId", "PositionsX", 1, 2, null, new object[] { Id, LoadCombinationId, LoadLevelOrModeShape, AnalysisType }); return 1; }
        public virtual int GetEnvelopeMembersSupportForces(int Id, global::AxisVM.EMinMaxType MinMaxType, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.ELineSupportForce Component, ref global::System.Array Values, ref global::System.Array PositionsX) { Values = StdResultArray("GetEnvelopeMembersSupportForces", "Values", 0, 2, null, new object[] { Id, MinMaxType, AnalysisType, Component }); PositionsX = StdResultArray("GetEnvelopeMembersSupportForces", "PositionsX", 1, 2, null, new object[] { Id, MinMaxType, AnalysisType, Component }); return 1; }
        public virtual int GetCriticalMembersSupportForces(int Id, global::AxisVM.EMinMaxType MinMaxType, global::AxisVM.ECombinationType CombinationType, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.ELineSupportForce Component, ref global::System.Array Values, ref global::System.Array PositionsX) { Values = StdResultArray("GetCriticalMembersSupportForces", "Values", 0, 2, null, new object[] { Id, MinMaxType, CombinationType, AnalysisType, Component }); PositionsX = StdResultArray("GetCriticalMembersSupportForces", "PositionsX", 1, 2, null, new object[] { Id, MinMaxType, CombinationType, AnalysisType, Component }); return 1; }
        public virtual int GetEnvelopeLineSupportForce(int Id, int SectionIndex, global::AxisVM.EMinMaxType MinMaxType, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.ELineSupportForce Component, ref global::AxisVM.RLineSupportForceValues Values, ref double PositionX, ref string Combination) { return 1; }
        public virtual int GetCriticalLineSupportForce(int Id, int SectionIndex, global::AxisVM.EMinMaxType MinMaxType, global::AxisVM.ECombinationType CombinationType, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.ELineSupportForce Component, ref global::AxisVM.RLineSupportForceValues Values, ref double PositionX, ref string Combination) { return 1; }
        public virtual int GetAllLinkElementForcesByLoadCaseId(int LoadCaseId, int LoadLevelOrModeShape, global::AxisVM.EAnalysisType AnalysisType, ref global::System.Array Values2) { Values2 = StdResultArray("GetAllLinkElementForcesByLoadCaseId", "Values2", 0, 1, null, new object[] { LoadCaseId, LoadLevelOrModeShape, AnalysisType }); return 1; }
        public virtual int GetAllLinkElementForcesByLoadCombinationId(int LoadCombinationId, int LoadLevelOrModeShape, global::AxisVM.EAnalysisType AnalysisType, ref global::System.Array Values2) { Values2 = StdResultArray("GetAllLinkElementForcesByLoadCombinationId", "Values2", 0, 1, null, new object[] { LoadCombinationId, LoadLevelOrModeShape, AnalysisType }); return 1; }
        public virtual int GetAllEnvelopeLinkElementForces(global::AxisVM.EMinMaxType MinMaxType, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.ELinkElementForce Component, ref global::System.Array Values2) { Values2 = StdResultArray("GetAllEnvelopeLinkElementForces", "Values2", 0, 1, null, new object[] { MinMaxType, AnalysisType, Component }); return 1; }
        public virtual int GetAllCriticalLinkElementForces(global::AxisVM.EMinMaxType MinMaxType, global::AxisVM.ECombinationType CombinationType, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.ELinkElementForce Component, ref global::System.Array Values2) { Values2 = StdResultArray("GetAllCriticalLinkElementForces", "Values2", 0, 1, null, new object[] { MinMaxType, CombinationType, AnalysisType, Component }); return 1; }
        public virtual int GetAllNodalSupportForcesByLoadCaseId(int LoadCaseId, int LoadLevelOrModeShape, global::AxisVM.EAnalysisType AnalysisType, ref global::System.Array Values2) { Values2 = StdResultArray("GetAllNodalSupportForcesByLoadCaseId", "Values2", 0, 1, null, new object[] { LoadCaseId, LoadLevelOrModeShape, AnalysisType }); return 1; }
        public virtual int GetAllNodalSupportForcesByLoadCombinationId(int LoadCombinationId, int LoadLevelOrModeShape, global::AxisVM.EAnalysisType AnalysisType, ref global::System.Array Values2) { Values2 = StdResultArray("GetAllNodalSupportForcesByLoadCombinationId", "Values2", 0, 1, null, new object[] { LoadCombinationId, LoadLevelOrModeShape, AnalysisType }); return 1; }
        public virtual int GetAllEnvelopeNodalSupportForces(global::AxisVM.EMinMaxType MinMaxType, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.ENodalSupportForce Component, ref global::System.Array Values2) { Values2 = StdResultArray("GetAllEnvelopeNodalSupportForces", "Values2", 0, 1, null, new object[] { MinMaxType, AnalysisType, Component }); return 1; }
        public virtual int GetAllCriticalNodalSupportForces(global::AxisVM.EMinMaxType MinMaxType, global::AxisVM.ECombinationType CombinationType, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.ENodalSupportForce Component, ref global::System.Array Values2) { Values2 = StdResultArray("GetAllCriticalNodalSupportForces", "Values2", 0, 1, null, new object[] { MinMaxType, CombinationType, AnalysisType, Component }); return 1; }
        public virtual int GetAllEdgeConnectionForcesByLoadCaseId(int LoadCaseId, int LoadLevelOrModeShape, global::AxisVM.EAnalysisType AnalysisType, ref global::System.Array Values) { Values = StdResultArray("GetAllEdgeConnectionForcesByLoadCaseId", "Values", 0, 1, null, new object[] { LoadCaseId, LoadLevelOrModeShape, AnalysisType }); return 1; }
        public virtual int GetAllEdgeConnectionForcesByLoadCombinationId(int LoadCombinationId, int LoadLevelOrModeShape, global::AxisVM.EAnalysisType AnalysisType, ref global::System.Array Values) { Values = StdResultArray("GetAllEdgeConnectionForcesByLoadCombinationId", "Values", 0, 1, null, new object[] { LoadCombinationId, LoadLevelOrModeShape, AnalysisType }); return 1; }
        public virtual int GetAllEnvelopeEdgeConnectionForces(global::AxisVM.EMinMaxType MinMaxType, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.EEdgeConnectionForce Component, ref global::System.Array Values) { Values = StdResultArray("GetAllEnvelopeEdgeConnectionForces", "Values", 0, 1, null, new object[] { MinMaxType, AnalysisType, Component }); return 1; }
        public virtual int GetAllCriticalEdgeConnectionForces(global::AxisVM.EMinMaxType MinMaxType, global::AxisVM.ECombinationType CombinationType, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.EEdgeConnectionForce Component, ref global::System.Array Values) { Values = StdResultArray("GetAllCriticalEdgeConnectionForces", "Values", 0, 1, null, new object[] { MinMaxType, CombinationType, AnalysisType, Component }); return 1; }
        public virtual int GetAllSpringForcesByLoadCaseId(int LoadCaseId, int LoadLevelOrModeShape, global::AxisVM.EAnalysisType AnalysisType, ref global::System.Array Values, ref global::System.Array LineIds) { Values = StdResultArray("GetAllSpringForcesByLoadCaseId", "Values", 0, 2, null, new object[] { LoadCaseId, LoadLevelOrModeShape, AnalysisType }); LineIds = StdResultArray("GetAllSpringForcesByLoadCaseId", "LineIds", 1, 2, null, new object[] { LoadCaseId, LoadLevelOrModeShape, AnalysisType }); return 1; }
        public virtual int GetAllSpringForcesByLoadCombinationId(int LoadCombinationId, int LoadLevelOrModeShape, global::AxisVM.EAnalysisType AnalysisType, ref global::System.Array Values, ref global::System.Array LineIds) { Values = StdResultArray("GetAllSpringForcesByLoadCombinationId", "Values", 0, 2, null, new object[] { LoadCombinationId, LoadLevelOrModeShape, AnalysisType }); LineIds = StdResultArray("GetAllSpringForcesByLoadCombinationId", "LineIds", 1, 2, null, new object[] { LoadCombinationId, LoadLevelOrModeShape, AnalysisType }); return 1; }
        public virtual int GetAllEnvelopeSpringForces(global::AxisVM.EMinMaxType MinMaxType, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.ESpringForce Component, ref global::System.Array Values, ref global::System.Array LineIds) { Values = StdResultArray("GetAllEnvelopeSpringForces", "Values", 0, 2, null, new object[] { MinMaxType, AnalysisType, Component }); LineIds = StdResultArray("GetAllEnvelopeSpringForces", "LineIds", 1, 2, null, new object[] { MinMaxType, AnalysisType, Component }); return 1; }
        public virtual int GetAllCriticalSpringForces(global::AxisVM.EMinMaxType MinMaxType, global::AxisVM.ECombinationType CombinationType, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.ESpringForce Component, ref global::System.Array Values, ref global::System.Array LineIds) { Values = StdResultArray("GetAllCriticalSpringForces", "Values", 0, 2, null, new object[] { MinMaxType, CombinationType, AnalysisType, Component }); LineIds = StdResultArray("GetAllCriticalSpringForces", "LineIds", 1, 2, null, new object[] { MinMaxType, CombinationType, AnalysisType, Component }); return 1; }
        public virtual int GetAllLineForcesByLoadCaseId(int LoadCaseId, int LoadLevelOrModeShape, global::AxisVM.EAnalysisType AnalysisType, ref global::System.Array SectionCount, ref global::System.Array Values, ref global::System.Array PositionsX) { SectionCount = StdResultArray("GetAllLineForcesByLoadCaseId", "SectionCount", 0, 3, null, new object[] { LoadCaseId, LoadLevelOrModeShape, AnalysisType }); Values = StdResultArray("GetAllLineForcesByLoadCaseId", "Values", 1, 3, null, new object[] { LoadCaseId, LoadLevelOrModeShape, AnalysisType }); PositionsX = StdResultArray("GetAllLineForcesByLoadCaseId", "PositionsX", 2, 3, null, new object[] { LoadCaseId, LoadLevelOrModeShape, AnalysisType }); return 1; }
        public virtual int GetAllLineForcesByLoadCombinationId(int LoadCombinationId, int LoadLevelOrModeShape, global::AxisVM.EAnalysisType AnalysisType, ref global::System.Array SectionCount, ref global::System.Array Values, ref global::System.Array PositionsX) { SectionCount = StdResultArray("GetAllLineForcesByLoadCombinationId", "SectionCount", 0, 3, null, new object[] { LoadCombinationId, LoadLevelOrModeShape, AnalysisType }); Values = StdResultArray("GetAllLineForcesByLoadCombinationId", "Values", 1, 3, null, new object[] { LoadCombinationId, LoadLevelOrModeShape, AnalysisType }); PositionsX = StdResultArray("GetAllLineForcesByLoadCombinationId", "PositionsX", 2, 3, null, new object[] { LoadCombinationId, LoadLevelOrModeShape, AnalysisType }); return 1; }
        public virtual int GetAllEnvelopeLineForces(global::AxisVM.EMinMaxType MinMaxType, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.ELineForce Component, ref global::System.Array SectionCount, ref global::System.Array Values, ref global::System.Array PositionsX) { SectionCount = StdResultArray("GetAllEnvelopeLineForces", "SectionCount", 0, 3, null, new object[] { MinMaxType, AnalysisType, Component }); Values = StdResultArray("GetAllEnvelopeLineForces", "Values", 1, 3, null, new object[] { MinMaxType, AnalysisType, Component }); PositionsX = StdResultArray("GetAllEnvelopeLineForces", "PositionsX", 2, 3, null, new object[] { MinMaxType, AnalysisType, Component }); return 1; }
        public virtual int GetAllCriticalLineForces(global::AxisVM.EMinMaxType MinMaxType, global::AxisVM.ECombinationType CombinationType, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.ELineForce Component, ref global::System.Array SectionCount, ref global::System.Array Values, ref global::System.Array PositionsX) { SectionCount = StdResultArray("GetAllCriticalLineForces", "SectionCount", 0, 3, null, new object[] { MinMaxType, CombinationType, AnalysisType, Component }); Values = StdResultArray("GetAllCriticalLineForces", "Values", 1, 3, null, new object[] { MinMaxType, CombinationType, AnalysisType, Component }); PositionsX = StdResultArray("GetAllCriticalLineForces", "PositionsX", 2, 3, null, new object[] { MinMaxType, CombinationType, AnalysisType, Component }); return 1; }
        public virtual int GetGapForceByLoadCaseId(int Id, int LoadCaseId, int LoadLevelOrModeShape, global::AxisVM.EAnalysisType AnalysisType, ref double Component, ref string Combination) { return 1; }
        public virtual int GetGapForceByLoadCombinationId(int Id, int LoadCombinationId, int LoadLevelOrModeShape, global::AxisVM.EAnalysisType AnalysisType, ref double Component, ref string Combination) { return 1; }
        public virtual int GetEnvelopeGapForce(int Id, global::AxisVM.EMinMaxType MinMaxType, global::AxisVM.EAnalysisType AnalysisType, ref double Component, ref string Combination) { return 1; }
        public virtual int GetCriticalGapForce(int Id, global::AxisVM.EMinMaxType MinMaxType, global::AxisVM.ECombinationType CombinationType, global::AxisVM.EAnalysisType AnalysisType, ref double Component, ref string Combination) { return 1; }
        public virtual int GetAllGapForcesByLoadCaseId(int LoadCaseId, int LoadLevelOrModeShape, global::AxisVM.EAnalysisType AnalysisType, ref global::System.Array Values, ref global::System.Array GapIds) { Values = StdResultArray("GetAllGapForcesByLoadCaseId", "Values", 0, 2, null, new object[] { LoadCaseId, LoadLevelOrModeShape, AnalysisType }); GapIds = StdResultArray("GetAllGapForcesByLoadCaseId", "GapIds", 1, 2, null, new object[] { LoadCaseId, LoadLevelOrModeShape, AnalysisType }); return 1; }
        public virtual int GetAllGapForcesByLoadCombinationId(int LoadCombinationId, int LoadLevelOrModeShape, global::AxisVM.EAnalysisType AnalysisType, ref global::System.Array Values, ref global::System.Array GapIds) { Values = StdResultArray("GetAllGapForcesByLoadCombinationId", "Values", 0, 2, null, new object[] { LoadCombinationId, LoadLevelOrModeShape, AnalysisType }); GapIds = StdResultArray("GetAllGapForcesByLoadCombinationId", "GapIds", 1, 2, null, new object[] { LoadCombinationId, LoadLevelOrModeShape, AnalysisType }); return 1; }
        public virtual int GetAllEnvelopeGapForces(global::AxisVM.EMinMaxType MinMaxType, global::AxisVM.EAnalysisType AnalysisType, ref global::System.Array Values, ref global::System.Array GapIds) { Values = StdResultArray("GetAllEnvelopeGapForces", "Values", 0, 2, null, new object[] { MinMaxType, AnalysisType }); GapIds = StdResultArray("GetAllEnvelopeGapForces", "GapIds", 1, 2, null, new object[] { MinMaxType, AnalysisType }); return 1; }
        public virtual int GetAllCriticalGapForces(global::AxisVM.EMinMaxType MinMaxType, global::AxisVM.ECombinationType CombinationType, global::AxisVM.EAnalysisType AnalysisType, ref global::System.Array Values, ref global::System.Array GapIds) { Values = StdResultArray("GetAllCriticalGapForces", "Values", 0, 2, null, new object[] { MinMaxType, CombinationType, AnalysisType }); GapIds = StdResultArray("GetAllCriticalGapForces", "GapIds", 1, 2, null, new object[] { MinMaxType, CombinationType, AnalysisType }); return 1; }
        public virtual int GetAllMemberSupportForcesByLoadCaseId(int LoadCaseId, int LoadLevelOrModeShape, global::AxisVM.EAnalysisType AnalysisType, ref global::System.Array SectionCount, ref global::System.Array Values, ref global::System.Array PositionsX) { SectionCount = StdResultArray("GetAllMemberSupportForcesByLoadCaseId", "SectionCount", 0, 3, null, new object[] { LoadCaseId, LoadLevelOrModeShape, AnalysisType }); Values = StdResultArray("GetAllMemberSupportForcesByLoadCaseId", "Values", 1, 3, null, new object[] { LoadCaseId, LoadLevelOrModeShape, AnalysisType }); PositionsX = StdResultArray("GetAllMemberSupportForcesByLoadCaseId", "PositionsX", 2, 3, null, new object[] { LoadCaseId, LoadLevelOrModeShape, AnalysisType }); return 1; }
        public virtual int GetAllMemberSupportForcesByLoadCombinationId(int LoadCombinationId, int LoadLevelOrModeShape, global::AxisVM.EAnalysisType AnalysisType, ref global::System.Array SectionCount, ref global::System.Array Values, ref global::System.Array PositionsX) { SectionCount = StdResultArray("GetAllMemberSupportForcesByLoadCombinationId", "SectionCount", 0, 3, null, new object[] { LoadCombinationId, LoadLevelOrModeShape, AnalysisType }); Values = StdResultArray("GetAllMemberSupportForcesByLoadCombinationId", "Values", 1, 3, null, new object[] { LoadCombinationId, LoadLevelOrModeShape, AnalysisType }); PositionsX = StdResultArray("GetAllMemberSupportForcesByLoadCombinationId", "PositionsX", 2, 3, null, new object[] { LoadCombinationId, LoadLevelOrModeShape, AnalysisType }); return 1; }
        public virtual int GetAllEnvelopeMemberSupportForces(global::AxisVM.EMinMaxType MinMaxType, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.ELineSupportForce Component, ref global::System.Array SectionCount, ref global::System.Array Values, ref global::System.Array PositionsX) { SectionCount = StdResultArray("GetAllEnvelopeMemberSupportForces", "SectionCount", 0, 3, null, new object[] { MinMaxType, AnalysisType, Component }); Values = StdResultArray("GetAllEnvelopeMemberSupportForces", "Values", 1, 3, null, new object[] { MinMaxType, AnalysisType, Component }); PositionsX = StdResultArray("GetAllEnvelopeMemberSupportForces", "PositionsX", 2, 3, null, new object[] { MinMaxType, AnalysisType, Component }); return 1; }
        public virtual int GetAllCriticalMemberSupportForces(global::AxisVM.EMinMaxType MinMaxType, global::AxisVM.ECombinationType CombinationType, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.ELineSupportForce Component, ref global::System.Array SectionCount, ref global::System.Array Values, ref global::System.Array PositionsX) { SectionCount = StdResultArray("GetAllCriticalMemberSupportForces", "SectionCount", 0, 3, null, new object[] { MinMaxType, CombinationType, AnalysisType, Component }); Values = StdResultArray("GetAllCriticalMemberSupportForces", "Values", 1, 3, null, new object[] { MinMaxType, CombinationType, AnalysisType, Component }); PositionsX = StdResultArray("GetAllCriticalMemberSupportForces", "PositionsX", 2, 3, null, new object[] { MinMaxType, CombinationType, AnalysisType, Component }); return 1; }
        public virtual int GetEnvelopeLinkElementForces(int Id, int Values, global::AxisVM.EMinMaxType MinMaxType, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.ELinkElementForce Component, ref global::AxisVM.RLinkElementForces Values2, ref string Combination) { return 1; }
        public virtual int GetCriticalLinkElementForces(int Id, int Values, global::AxisVM.EMinMaxType MinMaxType, global::AxisVM.ECombinationType CombinationType, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.ELinkElementForce Component, ref global::AxisVM.RLinkElementForces Values2, ref string Combination) { return 1; }
        public virtual int GetLinkElementForcesByLoadCaseId(int Id, int LoadCaseId, int LoadLevelOrModeShape, global::AxisVM.EAnalysisType AnalysisType, ref global::AxisVM.RLinkElementForces Values, ref string Combination) { return 1; }
        public virtual int GetLinkElementForcesByLoadCombinationId(int Id, int LoadCombinationId, int LoadLevelOrModeShape, global::AxisVM.EAnalysisType AnalysisType, ref global::AxisVM.RLinkElementForces Values, ref string Combination) { return 1; }
        public virtual int GetSpringForceByLoadCaseId(int Id, int LoadCaseId, int LoadLevelOrModeShape, global::AxisVM.EAnalysisType AnalysisType, ref global::AxisVM.RSpringForceValues Values, ref string Combination) { return 1; }
        public virtual int GetSpringForceByLoadCombinationId(int Id, int LoadCombinationId, int LoadLevelOrModeShape, global::AxisVM.EAnalysisType AnalysisType, ref global::AxisVM.RSpringForceValues Values, ref string Combination) { return 1; }
        public virtual int GetEnvelopeSpringForce(int Id, global::AxisVM.EMinMaxType MinMaxType, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.ESpringForce Component, ref global::AxisVM.RSpringForceValues Values, ref string Combination) { return 1; }
        public virtual int GetCriticalSpringForce(int Id, global::AxisVM.EMinMaxType MinMaxType, global::AxisVM.ECombinationType CombinationType, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.ESpringForce Component, ref global::AxisVM.RSpringForceValues Values, ref string Combination) { return 1; }
        public virtual int GetSurfaceForcesByLoadCaseId(int Id, int LoadCaseId, int LoadLevelOrModeShape, global::AxisVM.EAnalysisType AnalysisType, ref global::AxisVM.RSurfaceForces Values) { return 1; }
        public virtual int GetSurfaceForcesByLoadCombinationId(int Id, int LoadCombinationId, int LoadLevelOrModeShape, global::AxisVM.EAnalysisType AnalysisType, ref global::AxisVM.RSurfaceForces Values) { return 1; }
        public virtual int GetEnvelopeSurfaceForces(int Id, global::AxisVM.EMinMaxType MinMaxType, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.ESurfaceForce Component, ref global::AxisVM.RSurfaceForces Values) { return 1; }
        public virtual int GetCriticalSurfaceForces(int Id, global::AxisVM.EMinMaxType MinMaxType, global::AxisVM.ECombinationType CombinationType, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.ESurfaceForce Component, ref global::AxisVM.RSurfaceForces Values) { return 1; }
        public virtual int GetEnvelopeSurfaceForce(int Id, global::AxisVM.ESurfaceVertexType SurfaceVertexType, int SetId, global::AxisVM.EMinMaxType MinMaxType, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.ESurfaceForce Component, ref global::AxisVM.RSurfaceForceValues Values, ref string Combination) { return 1; }
        public virtual int GetCriticalSurfaceForce(int Id, global::AxisVM.ESurfaceVertexType SurfaceVertexType, int SetId, global::AxisVM.EMinMaxType MinMaxType, global::AxisVM.ECombinationType CombinationType, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.ESurfaceForce Component, ref global::AxisVM.RSurfaceForceValues Values, ref string Combination) { return 1; }
        public virtual int GetMemberForcesByLoadCaseId(int Id, int LoadCaseId, int LoadLevelOrModeShape, global::AxisVM.EAnalysisType AnalysisType, ref global::System.Array Values, ref global::System.Array PositionsX) { Values = StdResultArray("GetMemberForcesByLoadCaseId", "Values", 0, 2, null, new object[] { Id, LoadCaseId, LoadLevelOrModeShape, AnalysisType }); PositionsX = StdResultArray("GetMemberForcesByLoadCaseId", "PositionsX", 1, 2, null, new object[] { Id, LoadCaseId, LoadLevelOrModeShape, AnalysisType }); return 1; }
        public virtual int GetMemberForcesByLoadCombinationId(int Id, int LoadCombinationId, int LoadLevelOrModeShape, global::AxisVM.EAnalysisType AnalysisType, ref global::System.Array Values, ref global::System.Array PositionsX) { Values = StdResultArray("GetMemberForcesByLoadCombinationId", "Values", 0, 2, null, new object[] { Id, LoadCombinationId, LoadLevelOrModeShape, AnalysisType }); PositionsX = StdResultArray("GetMemberForcesByLoadCombinationId", "PositionsX", 1, 2, null, new object[] { Id, LoadCombinationId, LoadLevelOrModeShape, AnalysisType }); return 1; }
        public virtual int GetEnvelopeMemberForces(int Id, int EnvelopeUID, global::AxisVM.EMinMaxType MinMaxType, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.ELineForce Component, ref global::System.Array Values, ref global::System.Array PositionsX, ref global::System.Array CombinationId, ref global::System.Array Locations) { Values = StdResultArray("GetEnvelopeMemberForces", "Values", 0, 4, null, new object[] { Id, EnvelopeUID, MinMaxType, AnalysisType, Component }); PositionsX = StdResultArray("GetEnvelopeMemberForces", "PositionsX", 1, 4, null, new object[] { Id, EnvelopeUID, MinMaxType, AnalysisType, Component }); CombinationId = StdResultArray("GetEnvelopeMemberForces", "CombinationId", 2, 4, null, new object[] { Id, EnvelopeUID, MinMaxType, AnalysisType, Component }); Locations = StdResultArray("GetEnvelopeMemberForces", "Locations", 3, 4, null, new object[] { Id, EnvelopeUID, MinMaxType, AnalysisType, Component }); return 1; }
        public virtual int GetCriticalMemberForces(int Id, global::AxisVM.EMinMaxType MinMaxType, global::AxisVM.ECombinationType CombinationType, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.ELineForce Component, ref global::System.Array Values, ref global::System.Array PositionsX) { Values = StdResultArray("GetCriticalMemberForces", "Values", 0, 2, null, new object[] { Id, MinMaxType, CombinationType, AnalysisType, Component }); PositionsX = StdResultArray("GetCriticalMemberForces", "PositionsX", 1, 2, null, new object[] { Id, MinMaxType, CombinationType, AnalysisType, Component }); return 1; }
        public virtual int GetLineForcesByLoadCaseId(int Id, int LoadCaseId, int LoadLevelOrModeShape, global::AxisVM.EAnalysisType AnalysisType, ref global::System.Array Values, ref global::System.Array Locations) { Values = StdResultArray("GetLineForcesByLoadCaseId", "Values", 0, 2, null, new object[] { Id, LoadCaseId, LoadLevelOrModeShape, AnalysisType }); Locations = StdResultArray("GetLineForcesByLoadCaseId", "Locations", 1, 2, null, new object[] { Id, LoadCaseId, LoadLevelOrModeShape, AnalysisType }); return 1; }
        public virtual int GetLineForcesByLoadCombinationId(int Id, int LoadCombinationId, int LoadLevelOrModeShape, global::AxisVM.EAnalysisType AnalysisType, ref global::System.Array Values, ref global::System.Array Locations) { Values = StdResultArray("GetLineForcesByLoadCombinationId", "Values", 0, 2, null, new object[] { Id, LoadCombinationId, LoadLevelOrModeShape, AnalysisType }); Locations = StdResultArray("GetLineForcesByLoadCombinationId", "Locations", 1, 2, null, new object[] { Id, LoadCombinationId, LoadLevelOrModeShape, AnalysisType }); return 1; }
        public virtual int GetEnvelopeLineForces(int Id, global::AxisVM.EMinMaxType MinMaxType, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.ELineForce Component, ref global::System.Array Values, ref global::System.Array Locations) { Values = StdResultArray("GetEnvelopeLineForces", "Values", 0, 2, null, new object[] { Id, MinMaxType, AnalysisType, Component }); Locations = StdResultArray("GetEnvelopeLineForces", "Locations", 1, 2, null, new object[] { Id, MinMaxType, AnalysisType, Component }); return 1; }
        public virtual int GetCriticalLineForces(int Id, global::AxisVM.EMinMaxType MinMaxType, global::AxisVM.ECombinationType CombinationType, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.ELineForce Component, ref global::System.Array Values, ref global::System.Array Locations) { Values = StdResultArray("GetCriticalLineForces", "Values", 0, 2, null, new object[] { Id, MinMaxType, CombinationType, AnalysisType, Component }); Locations = StdResultArray("GetCriticalLineForces", "Locations", 1, 2, null, new object[] { Id, MinMaxType, CombinationType, AnalysisType, Component }); return 1; }
        public virtual int GetEnvelopeLineForce(int Id, int LineId, global::AxisVM.EMinMaxType MinMaxType, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.ELineForce Component, ref global::AxisVM.RLineForceValues Values, ref double PositionX, ref string Combination) { return 1; }
        public virtual int GetCriticalLineForce(int Id, int LineId, global::AxisVM.EMinMaxType MinMaxType, global::AxisVM.ECombinationType CombinationType, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.ELineForce Component, ref global::AxisVM.RLineForceValues Values, ref double PositionX, ref string Combination) { return 1; }
        public virtual int GetEdgeConnectionForcesByLoadCaseId(int Id, int LoadCaseId, int LoadLevelOrModeShape, global::AxisVM.EAnalysisType AnalysisType, ref global::AxisVM.REdgeConnectionForces Values, ref string Combination) { return 1; }
        public virtual int GetEdgeConnectionForcesByLoadCombinationId(int Id, int LoadCombinationId, int LoadLevelOrModeShape, global::AxisVM.EAnalysisType AnalysisType, ref global::AxisVM.REdgeConnectionForces Values, ref string Combination) { return 1; }
        public virtual int GetEnvelopeEdgeConnectionForces(int Id, int Values, global::AxisVM.EMinMaxType MinMaxType, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.EEdgeConnectionForce Component, ref global::AxisVM.REdgeConnectionForces Values2, ref string Combination) { return 1; }
        public virtual int GetCriticalEdgeConnectionForces(int Id, int Values, global::AxisVM.EMinMaxType MinMaxType, global::AxisVM.ECombinationType CombinationType, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.EEdgeConnectionForce Component, ref global::AxisVM.REdgeConnectionForces Values2, ref string Combination) { return 1; }
    }
}
namespace AxisVM.Standin
{
    public partial class StandinForces : global::AxisVM.Standin.StandinForcesBase { }
}

namespace AxisVM.Standin
{
    public class StandinLineBase : global::AxisVM.Standin.StandinObject, global::AxisVM.IAxisVMLine, global::AxisVM.AxisVMLine
    {
        public virtual int StartNode { get => StdGet<int>("StartNode"); }
        public virtual int EndNode { get => StdGet<int>("EndNode"); }
        public virtual int MidPointId { get => StdGet<int>("MidPointId"); }
        public virtual global::AxisVM.ELineType LineType { get => StdGet<global::AxisVM.ELineType>("LineType"); }
        public virtual string Name { get => StdGet<string>("Name"); }
        public virtual int get_SectionCount(global::AxisVM.EAnalysisType AnalysisType) { return StdGet<int>("SectionCount", AnalysisType); }
    }
}
namespace AxisVM.Standin
{
    public partial class StandinLine : global::AxisVM.Standin.StandinLineBase { }
}

namespace AxisVM.Standin
{
    public class StandinLinesBase : global::AxisVM.Standin.StandinObject, global::AxisVM.IAxisVMLines, global::AxisVM.AxisVMLines
    {
        public virtual int Count { get => StdCount; }
        public virtual int MidPointCount { get => StdGet<int>("MidPointCount"); }
        public virtual global::AxisVM.AxisVMLine this[int Index] { get => StdChildAt<global::AxisVM.AxisVMLine>(Index, () => new global::AxisVM.Standin.StandinLine()); }
        public virtual int Delete(int Index) { return StdDelete(Index); }
        public virtual int Clear() { return StdClear(); }
        public virtual global::AxisVM.ELongBoolean get_Selected(int Index) { return StdGet<global::AxisVM.ELongBoolean>("Selected", Index); }
        public virtual void set_Selected(int Index, global::AxisVM.ELongBoolean Value) { StdSet("Selected", Value, Index);  }
        public virtual int DeleteSelected() { return 1; }
        public virtual int SelectAll(global::AxisVM.ELongBoolean Select) { return 1; }
        public virtual int Add(int StartNode, int EndNode, global::AxisVM.ELineGeomType GeomType, ref global::AxisVM.RLineGeomData GeomData) { return StdAddChild("Add", () => new global::AxisVM.Standin.StandinLine(), null, new object[] { "StartNode", StartNode, "EndNode", EndNode }, StartNode, EndNode, GeomType, GeomData); }
        public virtual int AddWithXYZ(ref global::AxisVM.RPoint3d StartNode, ref global::AxisVM.RPoint3d EndNode, global::AxisVM.ELineGeomType GeomType, ref global::AxisVM.RLineGeomData GeomData) { return StdAddChild("AddWithXYZ", () => new global::AxisVM.Standin.StandinLine(), null, null, StartNode, EndNode, GeomType, GeomData); }
        public virtual int AddWithXYZDOF(ref global::AxisVM.RPoint3d StartNode, ref global::AxisVM.RPoint3d EndNode, int StartDof, int EndDof, global::AxisVM.ELineGeomType GeomType, ref global::AxisVM.RLineGeomData GeomData) { return StdAddChild("AddWithXYZDOF", () => new global::AxisVM.Standin.StandinLine(), null, null, StartNode, EndNode, StartDof, EndDof, GeomType, GeomData); }
        public virtual int DefineSelectedLinesAsRigidBody() { return 1; }
        public virtual int IndexOf(int StartNode, int EndNode) { return 0; }
        public virtual int IndexOf2(int StartNode, int EndNode, int FirstLine) { return 0; }
        public virtual int get_MidPointId(int Index) { return StdGet<int>("MidPointId", Index); }
        public virtual int get_SectionCount(int Index, global::AxisVM.EAnalysisType AnalysisType) { return StdGet<int>("SectionCount", Index, AnalysisType); }
        public virtual int get_MidPointDOF(int Index) { return StdGet<int>("MidPointDOF", Index); }
        public virtual void set_MidPointDOF(int Index, int Value) { StdSet("MidPointDOF", Value, Index);  }
        public virtual int GetMidPoint(int Index, ref global::AxisVM.RPoint3d Value) { var st = StdFetch("MidPoint", new object[] { Index }); Value = StdPick(st, 0, Value); return 1; }
        public virtual int CrossLines(global::System.Array LineIds) { return 1; }
        public virtual int ChangeLocalDirection(int Index) { return 1; }
        public virtual int get_LineByMidPoint(int MidPointIndex) { return StdGet<int>("LineByMidPoint", MidPointIndex); }
        public virtual int GetSelectedItemIds(out global::System.Array ItemIds) { var st = StdFetch("SelectedItemIds", new object[] {  }); ItemIds = global::System.Array.CreateInstance(typeof(int), 0); ItemIds = StdPick(st, 0, ItemIds) ?? global::System.Array.CreateInstance(typeof(int), 0); return 1; }
        public virtual int SelectAllColumns(global::AxisVM.ELongBoolean Select) { return 1; }
        public virtual int SelectAllBeams(global::AxisVM.ELongBoolean Select) { return 1; }
        public virtual int SelectAllOthers(global::AxisVM.ELongBoolean Select) { return 1; }
        public virtual int SelectAllColumnsAtStorey(global::AxisVM.ELongBoolean Select, int StoreyId) { return 1; }
        public virtual int SelectAllBeamsAtStorey(global::AxisVM.ELongBoolean Select, int StoreyId) { return 1; }
        public virtual int SelectAllOthersAtStorey(global::AxisVM.ELongBoolean Select, int StoreyId) { return 1; }
        public virtual int GetSelectedColumnIds(out global::System.Array LineIds) { var st = StdFetch("SelectedColumnIds", new object[] {  }); LineIds = global::System.Array.CreateInstance(typeof(int), 0); LineIds = StdPick(st, 0, LineIds) ?? global::System.Array.CreateInstance(typeof(int), 0); return 1; }
        public virtual int GetSelectedBeamIds(out global::System.Array LineIds) { var st = StdFetch("SelectedBeamIds", new object[] {  }); LineIds = global::System.Array.CreateInstance(typeof(int), 0); LineIds = StdPick(st, 0, LineIds) ?? global::System.Array.CreateInstance(typeof(int), 0); return 1; }
        public virtual int GetSelectedOtherIds(out global::System.Array LineIds) { var st = StdFetch("SelectedOtherIds", new object[] {  }); LineIds = global::System.Array.CreateInstance(typeof(int), 0); LineIds = StdPick(st, 0, LineIds) ?? global::System.Array.CreateInstance(typeof(int), 0); return 1; }
        public virtual int RenameSelectedTrusses(int NewBase, string FormatStr) { return 1; }
        public virtual int DeleteNameOfAllTrusses() { return 1; }
        public virtual int CrossLines_vb(ref global::System.Array LineIds) { return 1; }
        public virtual int get_UID(int Index) { return StdUid(Index); }
        public virtual int get_IndexOfUID(int UID) { return StdIndexOfUid(UID); }
        public virtual double get_StiffnessReduction_A(int Index) { return StdGet<double>("StiffnessReduction_A", Index); }
        public virtual void set_StiffnessReduction_A(int Index, double Value) { StdSet("StiffnessReduction_A", Value, Index);  }
        public virtual double get_StiffnessReduction_I(int Index) { return StdGet<double>("StiffnessReduction_I", Index); }
        public virtual void set_StiffnessReduction_I(int Index, double Value) { StdSet("StiffnessReduction_I", Value, Index);  }
        public virtual global::AxisVM.ELongBoolean get_LocalX_is_ij(int Index) { return StdGet<global::AxisVM.ELongBoolean>("LocalX_is_ij", Index); }
        public virtual string get_Name(int Index) { return StdItemName(Index); }
        public virtual int IndexOfFiniteElementNumber(global::AxisVM.ELineType LineType, int FiniteElementNumber) { return 0; }
        public virtual int GetFiniteElementCount(global::AxisVM.ELineType LineType) { return 1; }
        public virtual int GetContinuousLineIDs(ref global::System.Array LineIds, double MaxAngleDifferenceX, double MaxAngleDifferenceZ, out global::System.Array ContinousLineIDs) { var st = StdFetch("ContinuousLineIDs", new object[] { MaxAngleDifferenceX, MaxAngleDifferenceZ }); ContinousLineIDs = global::System.Array.CreateInstance(typeof(int), 0); LineIds = StdPick(st, 0, LineIds) ?? global::System.Array.CreateInstance(typeof(int), 0); ContinousLineIDs = StdPick(st, 1, ContinousLineIDs) ?? global::System.Array.CreateInstance(typeof(int), 0); return 1; }
        public virtual int BulkGetLineData(global::System.Array LineIds, out global::System.Array LineData) { LineData = StdBulkFetch("LineData", LineIds, 0, typeof(global::AxisVM.RLineData)); return LineIds == null ? 0 : LineIds.Length; }
        public virtual int BulkSetLineData(global::System.Array LineIds, global::System.Array LineData) { return StdBulkStore("LineData", LineIds, LineData); }
        public virtual int BulkAdd(global::System.Array LineData, ref global::System.Array LineIds) { LineIds = StdBulkAdd("BulkAdd", LineData); return LineIds.Length; }
        public virtual int BulkGetAttr(global::System.Array LineIds, out global::System.Array LineAttr) { LineAttr = StdBulkFetch("Attr", LineIds, 0, typeof(global::AxisVM.RLineAttr)); return LineIds == null ? 0 : LineIds.Length; }
        public virtual int BulkSetAttr(global::System.Array LineIds, global::System.Array LineAttr) { return StdBulkStore("Attr", LineIds, LineAttr); }
        public virtual int BulkGetMemberIds(global::System.Array LineIds, out global::System.Array MemberIds) { MemberIds = StdBulkFetch("MemberIds", LineIds, 0, null); return LineIds == null ? 0 : LineIds.Length; }
        public virtual int GetSurfaces(int LineId, out global::System.Array SurfaceIDs) { var st = StdFetch("Surfaces", new object[] { LineId }); SurfaceIDs = global::System.Array.CreateInstance(typeof(int), 0); SurfaceIDs = StdPick(st, 0, SurfaceIDs) ?? global::System.Array.CreateInstance(typeof(int), 0); return 1; }
        public virtual double get_StiffnessReduction(int LineId, global::AxisVM.ELineStiffnessReduction Component) { return StdGet<double>("StiffnessReduction", LineId, Component); }
        public virtual void set_StiffnessReduction(int LineId, global::AxisVM.ELineStiffnessReduction Component, double Value) { StdSet("StiffnessReduction", Value, LineId, Component);  }
        public virtual int BulkGetAttr_V161(global::System.Array LineIds, ref global::System.Array LineAttr) { LineAttr = StdBulkFetch("Attr_V161", LineIds, 0, typeof(global::AxisVM.RLineAttr_V161)); return LineIds == null ? 0 : LineIds.Length; }
        public virtual int BulkSetAttr_V161(global::System.Array LineIds, global::System.Array LineAttr) { return StdBulkStore("Attr_V161", LineIds, LineAttr); }
        public virtual int PointOnLine(global::System.Array LineIds, ref global::AxisVM.RPoint3d Coord, double Eps) { return 1; }
        public virtual int BulkGetUIDs(global::System.Array LineIds, ref global::System.Array UIDs) { UIDs = StdBulkUids(LineIds); return UIDs.Length; }
    }
}
namespace AxisVM.Standin
{
    public partial class StandinLines : global::AxisVM.Standin.StandinLinesBase { }
}

namespace AxisVM.Standin
{
    public class StandinLineSupportsBase : global::AxisVM.Standin.StandinObject, global::AxisVM.IAxisVMLineSupports, global::AxisVM.AxisVMLineSupports
    {
        public virtual int Count { get => StdCount; }
        public virtual int BulkAdd(global::System.Array LineSupports, ref global::System.Array LineSupportIds) { LineSupportIds = StdBulkAdd("BulkAdd", LineSupports); return LineSupportIds.Length; }
        public virtual int BulkAddPasternak(global::System.Array LineSupports, ref global::System.Array LineSupportIds) { LineSupportIds = StdBulkAdd("BulkAddPasternak", LineSupports); return LineSupportIds.Length; }
        public virtual int Delete(int Index) { return StdDelete(Index); }
        public virtual global::AxisVM.ELongBoolean get_Selected(int Index) { return StdGet<global::AxisVM.ELongBoolean>("Selected", Index); }
        public virtual void set_Selected(int Index, global::AxisVM.ELongBoolean Value) { StdSet("Selected", Value, Index);  }
    }
}
namespace AxisVM.Standin
{
    public partial class StandinLineSupports : global::AxisVM.Standin.StandinLineSupportsBase { }
}

namespace AxisVM.Standin
{
    public class StandinLinkElementsBase : global::AxisVM.Standin.StandinObject, global::AxisVM.IAxisVMLinkElements, global::AxisVM.AxisVMLinkElements
    {
        public virtual int Count { get => StdCount; }
        public virtual int AddNN(ref global::AxisVM.RNNLinkElementRec NNLinkElementRec) { return StdAdd("AddNN", NNLinkElementRec); }
        public virtual int AddLL(ref global::AxisVM.RLLLinkElementRec LLLinkElementRec) { return StdAdd("AddLL", LLLinkElementRec); }
        public virtual int GetRec(int Index, ref global::AxisVM.RLinkElementRec LinkElementRec) { var st = StdFetch("Rec", new object[] { Index }); LinkElementRec = StdPick(st, 0, LinkElementRec); return 1; }
        public virtual int SetRec(int Index, ref global::AxisVM.RLinkElementRec LinkElementRec) { StdStore("Rec", new object[] { Index }, new object[] { LinkElementRec }); return 1; }
        public virtual int Delete(int Index) { return StdDelete(Index); }
        public virtual int Clear() { return StdClear(); }
        public virtual global::AxisVM.ELongBoolean get_Selected(int Index) { return StdGet<global::AxisVM.ELongBoolean>("Selected", Index); }
        public virtual void set_Selected(int Index, global::AxisVM.ELongBoolean Value) { StdSet("Selected", Value, Index);  }
        public virtual int DeleteSelected() { return 1; }
        public virtual int SelectAll(global::AxisVM.ELongBoolean Select) { return 1; }
        public virtual int GetSelectedItemIds(out global::System.Array ItemIds) { var st = StdFetch("SelectedItemIds", new object[] {  }); ItemIds = global::System.Array.CreateInstance(typeof(int), 0); ItemIds = StdPick(st, 0, ItemIds) ?? global::System.Array.CreateInstance(typeof(int), 0); return 1; }
        public virtual global::AxisVM.ELinkElementType get_LinkElementType(int Index) { return StdGet<global::AxisVM.ELinkElementType>("LinkElementType", Index); }
    }
}
namespace AxisVM.Standin
{
    public partial class StandinLinkElements : global::AxisVM.Standin.StandinLinkElementsBase { }
}

namespace AxisVM.Standin
{
    public class StandinLoadCasesBase : global::AxisVM.Standin.StandinObject, global::AxisVM.IAxisVMLoadCases, global::AxisVM.AxisVMLoadCases
    {
        public virtual int Count { get => StdCount; }
        public virtual int Add(string Name, global::AxisVM.ELoadCaseType LoadCaseType) { return StdAddNamed("Add", Name, Name, LoadCaseType); }
        public virtual int AddWithGroup(string Name, global::AxisVM.ELoadCaseType LoadCaseType, int GroupId) { return StdAddNamed("AddWithGroup", Name, Name, LoadCaseType, GroupId); }
        public virtual int Delete_V153(int Index, global::AxisVM.ELongBoolean DeleteLoads, global::AxisVM.ELongBoolean DeleteCombinations) { return 1; }
        public virtual int DeleteAllLoadsFromLoadCase(int Index) { return 1; }
        public virtual int CreateSnowCases_V171(string Prefix, ref global::AxisVM.RSnowLoadParams_V171 SnowLoadParams) { return 1; }
        public virtual int CreateStandardSeismicCases(string Prefix) { return 1; }
        public virtual int GetSeismicParams_V153(int SeismicGroupId, ref global::AxisVM.RSeismicParams_V153 SeismicParams) { var st = StdFetch("SeismicParams_V153", new object[] { SeismicGroupId }); SeismicParams = StdPick(st, 0, SeismicParams); return 1; }
        public virtual int SetSeismicParams_V153(ref global::AxisVM.RSeismicParams_V153 SeismicParams) { StdStore("SeismicParams_V153", new object[] { SeismicParams }, new object[] {  }); return 1; }
        public virtual int SeismicGroupIds(out global::System.Array SeismicGroupIds) { SeismicGroupIds = global::System.Array.CreateInstance(typeof(int), 0); return 1; }
        public virtual int SeismicSpectrumH(int SeismicGroupId, out global::AxisVM.AxisVMSpectrum Spectrum) { Spectrum = new global::AxisVM.Standin.StandinSpectrum() { StdOwner = this }; return 1; }
        public virtual int SeismicSpectrumV(int SeismicGroupId, out global::AxisVM.AxisVMSpectrum Spectrum) { Spectrum = new global::AxisVM.Standin.StandinSpectrum() { StdOwner = this }; return 1; }
        public virtual string get_Name(int Index) { return StdItemName(Index); }
        public virtual global::AxisVM.ELoadCaseType get_LoadCaseType(int Index) { return StdGet<global::AxisVM.ELoadCaseType>("LoadCaseType", Index); }
        public virtual int get_LoadCount(int Index) { return StdGet<int>("LoadCount", Index); }
        public virtual int get_GroupID(int Index) { return StdGet<int>("GroupID", Index); }
        public virtual void set_GroupID(int Index, int Value) { StdSet("GroupID", Value, Index);  }
        public virtual int get_SeismicGroupID(int Index) { return StdGet<int>("SeismicGroupID", Index); }
        public virtual int get_UID(int Index) { return StdUid(Index); }
        public virtual int get_IndexOfUID(int UID) { return StdIndexOfUid(UID); }
    }
}
namespace AxisVM.Standin
{
    public partial class StandinLoadCases : global::AxisVM.Standin.StandinLoadCasesBase { }
}

namespace AxisVM.Standin
{
    public class StandinLoadCombinationBase : global::AxisVM.Standin.StandinObject, global::AxisVM.IAxisVMLoadCombination
    {
        public virtual string Name { get => StdGet<string>("Name"); }
    }
}
namespace AxisVM.Standin
{
    public partial class StandinLoadCombination : global::AxisVM.Standin.StandinLoadCombinationBase { }
}

namespace AxisVM.Standin
{
    public class StandinLoadCombinationsBase : global::AxisVM.Standin.StandinObject, global::AxisVM.IAxisVMLoadCombinations, global::AxisVM.AxisVMLoadCombinations
    {
        public virtual int Count { get => StdCount; }
        public virtual global::AxisVM.IAxisVMLoadCombination this[int Index] { get => StdChildAt<global::AxisVM.IAxisVMLoadCombination>(Index, () => new global::AxisVM.Standin.StandinLoadCombination()); }
        public virtual int Add(string Name, global::AxisVM.ECombinationType CombinationType, global::System.Array Factors, global::System.Array LoadCaseIds) { return StdAddChild("Add", () => new global::AxisVM.Standin.StandinLoadCombination(), Name, null, Name, CombinationType, Factors, LoadCaseIds); }
        public virtual int Delete(int Index) { return StdDelete(Index); }
        public virtual string get_Name(int Index) { return StdItemName(Index); }
        public virtual int get_UID(int Index) { return StdUid(Index); }
        public virtual int get_IndexOfUID(int UID) { return StdIndexOfUid(UID); }
    }
}
namespace AxisVM.Standin
{
    public partial class StandinLoadCombinations : global::AxisVM.Standin.StandinLoadCombinationsBase { }
}

namespace AxisVM.Standin
{
    public class StandinLoadGroupBase : global::AxisVM.Standin.StandinObject, global::AxisVM.IAxisVMLoadGroup
    {
        public virtual string Name { get => StdGet<string>("Name"); }
    }
}
namespace AxisVM.Standin
{
    public partial class StandinLoadGroup : global::AxisVM.Standin.StandinLoadGroupBase { }
}

namespace AxisVM.Standin
{
    public class StandinLoadGroupsBase : global::AxisVM.Standin.StandinObject, global::AxisVM.IAxisVMLoadGroups, global::AxisVM.AxisVMLoadGroups
    {
        public virtual int Count { get => StdCount; }
        public virtual global::AxisVM.IAxisVMLoadGroup this[int Index] { get => StdChildAt<global::AxisVM.IAxisVMLoadGroup>(Index, () => new global::AxisVM.Standin.StandinLoadGroup()); }
        public virtual int Add(string Name, global::AxisVM.ELoadGroupType LoadGroupType, global::AxisVM.ELongBoolean Simultaneous, global::AxisVM.EGroupCombinationType GroupCombinationType) { return StdAddChild("Add", () => new global::AxisVM.Standin.StandinLoadGroup(), Name, null, Name, LoadGroupType, Simultaneous, GroupCombinationType); }
        public virtual int Delete(int Index) { return StdDelete(Index); }
    }
}
namespace AxisVM.Standin
{
    public partial class StandinLoadGroups : global::AxisVM.Standin.StandinLoadGroupsBase { }
}

namespace AxisVM.Standin
{
    public class StandinLoadPanelBase : global::AxisVM.Standin.StandinObject, global::AxisVM.IAxisVMLoadPanel, global::AxisVM.AxisVMLoadPanel
    {
        public virtual int EdgeCount { get => StdGet<int>("EdgeCount"); }
        public virtual global::AxisVM.ELoadPanelContourType ContourType { get => StdGet<global::AxisVM.ELoadPanelContourType>("ContourType"); }
        public virtual global::AxisVM.ELongBoolean Auto { get => StdGet<global::AxisVM.ELongBoolean>("Auto"); set => StdSet("Auto", value); }
        public virtual int ReferenceX { get => StdGet<int>("ReferenceX"); set => StdSet("ReferenceX", value); }
        public virtual int ReferenceZ { get => StdGet<int>("ReferenceZ"); set => StdSet("ReferenceZ", value); }
        public virtual int GetAllEdgeParameters(ref global::System.Array EdgeParameters) { var st = StdFetch("AllEdgeParameters", new object[] {  }); EdgeParameters = StdPick(st, 0, EdgeParameters) ?? global::System.Array.CreateInstance(typeof(int), 0); return 1; }
        public virtual int GetContourPolygon(ref global::AxisVM.AxisVMLines3d Polygon) { var st = StdFetch("ContourPolygon", new object[] {  }); Polygon = StdPick(st, 0, Polygon) ?? new global::AxisVM.AxisVMLines3dClass() { StdOwner = this }; return 1; }
        public virtual int GetSpecEdgeGeom(ref global::System.Array EdgeIndices, ref global::System.Array Lines) { var st = StdFetch("SpecEdgeGeom", new object[] {  }); EdgeIndices = StdPick(st, 0, EdgeIndices) ?? global::System.Array.CreateInstance(typeof(int), 0); Lines = StdPick(st, 1, Lines) ?? global::System.Array.CreateInstance(typeof(int), 0); return 1; }
        public virtual int SetEdgeParameters(int EdgeIndex, ref global::AxisVM.RLoadPanelEdgeParams EdgeParams) { StdStore("EdgeParameters", new object[] { EdgeIndex }, new object[] { EdgeParams }); return 1; }
        public virtual int SetNodes(global::System.Array NodeIds) { StdStore("Nodes", new object[] {  }, new object[] { NodeIds }); return 1; }
        public virtual int SetLines(global::System.Array LineIds) { StdStore("Lines", new object[] {  }, new object[] { LineIds }); return 1; }
        public virtual int SetDomains(global::System.Array DomainIds) { StdStore("Domains", new object[] {  }, new object[] { DomainIds }); return 1; }
        public virtual int SetNodes(ref global::System.Array NodeIds) { StdStore("Nodes", new object[] {  }, new object[] { NodeIds }); return 1; }
        public virtual int SetLines(ref global::System.Array LineIds) { StdStore("Lines", new object[] {  }, new object[] { LineIds }); return 1; }
        public virtual int SetDomains(ref global::System.Array DomainIds) { StdStore("Domains", new object[] {  }, new object[] { DomainIds }); return 1; }
    }
}
namespace AxisVM.Standin
{
    public partial class StandinLoadPanel : global::AxisVM.Standin.StandinLoadPanelBase { }
}

namespace AxisVM.Standin
{
    public class StandinLoadPanelsBase : global::AxisVM.Standin.StandinObject, global::AxisVM.IAxisVMLoadPanels
    {
        public virtual global::AxisVM.AxisVMLoadPanel this[int Index] { get => StdChildAt<global::AxisVM.AxisVMLoadPanel>(Index, () => new global::AxisVM.Standin.StandinLoadPanel()); }
        public virtual int AddFromDomain(int DomainId) { return StdAddChild("AddFromDomain", () => new global::AxisVM.Standin.StandinLoadPanel(), null, null, DomainId); }
        public virtual int AddFromLineIDs(ref global::System.Array LineIds) { return 1; }
        public virtual int AddFromPolygon(global::AxisVM.AxisVMLines3d Polygon) { return StdAddChild("AddFromPolygon", () => new global::AxisVM.Standin.StandinLoadPanel(), null, null, Polygon); }
        public virtual int Delete(int Index) { return StdDelete(Index); }
        public virtual int get_UID(int Index) { return StdUid(Index); }
        public virtual int get_IndexOfUID(int UID) { return StdIndexOfUid(UID); }
    }
}
namespace AxisVM.Standin
{
    public partial class StandinLoadPanels : global::AxisVM.Standin.StandinLoadPanelsBase { }
}

namespace AxisVM.Standin
{
    public class StandinLoadsBase : global::AxisVM.Standin.StandinObject, global::AxisVM.IAxisVMLoads, global::AxisVM.AxisVMLoads
    {
        public virtual int AddBeamConcentrated(ref global::AxisVM.RLoadBeamConcentrated Load) { return StdAdd("AddBeamConcentrated", Load); }
        public virtual int AddBeamDistributed(ref global::AxisVM.RLoadBeamDistributed Load) { return StdAdd("AddBeamDistributed", Load); }
        public virtual int AddBeamFault(ref global::AxisVM.RLoadBeamFault Load) { return StdAdd("AddBeamFault", Load); }
        public virtual int AddBeamInfluence(ref global::AxisVM.RLoadBeamInfluence Load) { return StdAdd("AddBeamInfluence", Load); }
        public virtual int AddBeamMemberConcentrated(ref global::AxisVM.RLoadBeamMemberConcentrated Load) { return StdAdd("AddBeamMemberConcentrated", Load); }
        public virtual int AddBeamMemberDistributed(ref global::AxisVM.RLoadBeamMemberDistributed Load) { return StdAdd("AddBeamMemberDistributed", Load); }
        public virtual int AddBeamStress(ref global::AxisVM.RLoadBeamStress Load) { return StdAdd("AddBeamStress", Load); }
        public virtual int AddBeamThermal(ref global::AxisVM.RLoadBeamThermal Load) { return StdAdd("AddBeamThermal", Load); }
        public virtual int AddDomainConcentrated(ref global::AxisVM.RLoadDomainConcentrated Load) { return StdAdd("AddDomainConcentrated", Load); }
        public virtual int AddDomainConstant_V154(ref global::AxisVM.RLoadDomainConstant_V154 Load) { return StdAdd("AddDomainConstant_V154", Load); }
        public virtual int AddDomainFluid(ref global::AxisVM.RLoadDomainFluid Load) { return StdAdd("AddDomainFluid", Load); }
        public virtual int AddDomainLinear(ref global::AxisVM.RLoadDomainLinear Load) { return StdAdd("AddDomainLinear", Load); }
        public virtual int AddDomainPolyAssoc_V161(ref global::AxisVM.RLoadDomainPolyAssoc_V161 Load) { return StdAdd("AddDomainPolyAssoc_V161", Load); }
        public virtual int AddDomainThermal(ref global::AxisVM.RLoadDomainThermal Load) { return StdAdd("AddDomainThermal", Load); }
        public virtual int AddLoadPanelConcentrated(ref global::AxisVM.RLoadPanelConcentrated Load) { return StdAdd("AddLoadPanelConcentrated", Load); }
        public virtual int AddLoadPanelLinear(ref global::AxisVM.RLoadPanelLinear Load) { return StdAdd("AddLoadPanelLinear", Load); }
        public virtual int AddLoadPanelLinear_V162(ref global::AxisVM.RLoadPanelLinear_V162 Load) { return StdAdd("AddLoadPanelLinear_V162", Load); }
        public virtual int AddMemberConcentrated(ref global::AxisVM.RLoadMemberConcentrated Load) { return StdAdd("AddMemberConcentrated", Load); }
        public virtual int AddMemberDistributed(ref global::AxisVM.RLoadMemberDistributed Load) { return StdAdd("AddMemberDistributed", Load); }
        public virtual int AddNodalForce(ref global::AxisVM.RLoadNodalForce Load) { return StdAdd("AddNodalForce", Load); }
        public virtual int AddRibConcentrated(ref global::AxisVM.RLoadRibConcentrated Load) { return StdAdd("AddRibConcentrated", Load); }
        public virtual int AddRibDistributed(ref global::AxisVM.RLoadRibDistributed Load) { return StdAdd("AddRibDistributed", Load); }
        public virtual int AddRibMemberConcentrated(ref global::AxisVM.RLoadRibMemberConcentrated Load) { return StdAdd("AddRibMemberConcentrated", Load); }
        public virtual int AddRibMemberDistributed(ref global::AxisVM.RLoadRibMemberDistributed Load) { return StdAdd("AddRibMemberDistributed", Load); }
        public virtual int AddRibThermal(ref global::AxisVM.RLoadRibThermal Load) { return StdAdd("AddRibThermal", Load); }
        public virtual int AddSupportDisplacement(ref global::AxisVM.RLoadSupportDisplacement Load) { return StdAdd("AddSupportDisplacement", Load); }
        public virtual int AddSurfaceConcentrated(ref global::AxisVM.RLoadSurfaceConcentrated Load) { return StdAdd("AddSurfaceConcentrated", Load); }
        public virtual int AddSurfaceEdge(ref global::AxisVM.RLoadSurfaceEdge Load) { return StdAdd("AddSurfaceEdge", Load); }
        public virtual int AddSurfaceFluid(ref global::AxisVM.RLoadSurfaceFluid Load) { return StdAdd("AddSurfaceFluid", Load); }
        public virtual int AddSurfaceThermal(ref global::AxisVM.RLoadSurfaceThermal Load) { return StdAdd("AddSurfaceThermal", Load); }
        public virtual int AddTrussFault(ref global::AxisVM.RLoadTrussFault Load) { return StdAdd("AddTrussFault", Load); }
        public virtual int AddTrussStress(ref global::AxisVM.RLoadTrussStress Load) { return StdAdd("AddTrussStress", Load); }
        public virtual int AddTrussThermal(ref global::AxisVM.RLoadTrussThermal Load) { return StdAdd("AddTrussThermal", Load); }
        public virtual int AddDomainPolyArea(global::AxisVM.AxisVMLines3d Polygon, ref global::AxisVM.RLoadDomainPolyArea Load) { return StdAdd("AddDomainPolyArea", Polygon, Load); }
        public virtual int AddDomainPolyLine(global::AxisVM.AxisVMLines3d Polygon, ref global::AxisVM.RLoadDomainPolyLine Load) { return StdAdd("AddDomainPolyLine", Polygon, Load); }
        public virtual int AddLoadPanelPolyArea(global::AxisVM.AxisVMLines3d Polygon, ref global::AxisVM.RLoadPanelPolyArea Load) { return StdAdd("AddLoadPanelPolyArea", Polygon, Load); }
        public virtual int AddLoadPanelPolyLine(global::AxisVM.AxisVMLines3d Polygon, ref global::AxisVM.RLoadPanelPolyLine Load) { return StdAdd("AddLoadPanelPolyLine", Polygon, Load); }
        public virtual int AddNodalMass(global::AxisVM.RNodalMass NodalMass) { return StdAdd("AddNodalMass", NodalMass); }
        public virtual int AddSurfaceDistributeds(global::System.Array Loads, ref global::System.Array LoadIds) { return 1; }
        public virtual int AddBeamSelfWeight(int LineId, int LoadCaseId) { return StdAdd("AddBeamSelfWeight", LineId, LoadCaseId); }
        public virtual int AddRibSelfWeight(int LineId, int LoadCaseId) { return StdAdd("AddRibSelfWeight", LineId, LoadCaseId); }
        public virtual int AddTrussSelfWeight(int LineId, int LoadCaseId) { return StdAdd("AddTrussSelfWeight", LineId, LoadCaseId); }
        public virtual int AddSurfaceSelfWeight(int SurfaceId, int LoadCaseId) { return StdAdd("AddSurfaceSelfWeight", SurfaceId, LoadCaseId); }
        public virtual int AddDomainSelfWeight(int DomainId, int LoadCaseId) { return StdAdd("AddDomainSelfWeight", DomainId, LoadCaseId); }
        public virtual int SetLoad(int LoadId, global::System.Array LoadData) { StdStore("Load", new object[] { LoadId }, new object[] { LoadData }); return 1; }
        public virtual int CreateSnowLoadOnLoadPanels(global::AxisVM.ERoofType RoofType, global::System.Array LoadPanelIds) { return 1; }
        public virtual int DeleteSnowLoadFromAllLoadPanels() { return 1; }
        public virtual int CreateStandardSeismicLoads_V153(int SeismicGroupId) { return 1; }
        public virtual int AddDomainPolyArea(global::AxisVM.AxisVMLines3d Polygon, global::AxisVM.RLoadDomainPolyArea Load) { return StdAdd("AddDomainPolyArea", Polygon, Load); }
        public virtual int AddLoadPanelPolyArea(global::AxisVM.AxisVMLines3d Polygon, global::AxisVM.RLoadPanelPolyArea Load) { return StdAdd("AddLoadPanelPolyArea", Polygon, Load); }
    }
}
namespace AxisVM.Standin
{
    public partial class StandinLoads : global::AxisVM.Standin.StandinLoadsBase { }
}

namespace AxisVM.Standin
{
    public class StandinMaterialBase : global::AxisVM.Standin.StandinObject, global::AxisVM.IAxisVMMaterial, global::AxisVM.AxisVMMaterial
    {
        public virtual string Name { get => StdGet<string>("Name"); set => StdSet("Name", value); }
        public virtual global::AxisVM.ENationalDesignCode NationalDesignCode { get => StdGet<global::AxisVM.ENationalDesignCode>("NationalDesignCode"); set => StdSet("NationalDesignCode", value); }
        public virtual global::AxisVM.EMaterialType MaterialType { get => StdGet<global::AxisVM.EMaterialType>("MaterialType"); }
        public virtual string MaterialDesignName { get => StdGet<string>("MaterialDesignName"); }
        public virtual global::AxisVM.ETimberType TimberType { get => StdGet<global::AxisVM.ETimberType>("TimberType"); set => StdSet("TimberType", value); }
        public virtual int UID { get => StdGet<int>("UID"); }
        public virtual double ex { get => StdGet<double>("ex"); set => StdSet("ex", value); }
        public virtual double ey { get => StdGet<double>("ey"); set => StdSet("ey", value); }
        public virtual double ez { get => StdGet<double>("ez"); set => StdSet("ez", value); }
        public virtual double Nux { get => StdGet<double>("Nux"); set => StdSet("Nux", value); }
        public virtual double nuy { get => StdGet<double>("nuy"); set => StdSet("nuy", value); }
        public virtual double nuz { get => StdGet<double>("nuz"); set => StdSet("nuz", value); }
        public virtual double Alfax { get => StdGet<double>("Alfax"); set => StdSet("Alfax", value); }
        public virtual double Alfay { get => StdGet<double>("Alfay"); set => StdSet("Alfay", value); }
        public virtual double Alfaz { get => StdGet<double>("Alfaz"); set => StdSet("Alfaz", value); }
        public virtual double Rho { get => StdGet<double>("Rho"); set => StdSet("Rho", value); }
        public virtual double Fck { get => StdGet<double>("Fck"); set => StdSet("Fck", value); }
        public virtual double GammaC { get => StdGet<double>("GammaC"); set => StdSet("GammaC", value); }
        public virtual double Alfacc { get => StdGet<double>("Alfacc"); set => StdSet("Alfacc", value); }
        public virtual double Fit { get => StdGet<double>("Fit"); set => StdSet("Fit", value); }
        public virtual double Fy { get => StdGet<double>("Fy"); set => StdSet("Fy", value); }
        public virtual double Fu { get => StdGet<double>("Fu"); set => StdSet("Fu", value); }
        public virtual double Fy40 { get => StdGet<double>("Fy40"); set => StdSet("Fy40", value); }
        public virtual double Fu40 { get => StdGet<double>("Fu40"); set => StdSet("Fu40", value); }
        public virtual double GammaM { get => StdGet<double>("GammaM"); set => StdSet("GammaM", value); }
        public virtual double E005 { get => StdGet<double>("E005"); set => StdSet("E005", value); }
        public virtual double Gmean { get => StdGet<double>("Gmean"); set => StdSet("Gmean", value); }
        public virtual double GrmeanGmeanRatio { get => StdGet<double>("GrmeanGmeanRatio"); set => StdSet("GrmeanGmeanRatio", value); }
        public virtual double S { get => StdGet<double>("S"); set => StdSet("S", value); }
        public virtual double fmk { get => StdGet<double>("fmk"); set => StdSet("fmk", value); }
        public virtual double ft0k { get => StdGet<double>("ft0k"); set => StdSet("ft0k", value); }
        public virtual double ft90k { get => StdGet<double>("ft90k"); set => StdSet("ft90k", value); }
        public virtual double fc0k { get => StdGet<double>("fc0k"); set => StdSet("fc0k", value); }
        public virtual double fc90ky { get => StdGet<double>("fc90ky"); set => StdSet("fc90ky", value); }
        public virtual double fc90kz { get => StdGet<double>("fc90kz"); set => StdSet("fc90kz", value); }
        public virtual double fvky { get => StdGet<double>("fvky"); set => StdSet("fvky", value); }
        public virtual double fvkz { get => StdGet<double>("fvkz"); set => StdSet("fvkz", value); }
        public virtual double frk { get => StdGet<double>("frk"); set => StdSet("frk", value); }
        public virtual double kcr { get => StdGet<double>("kcr"); set => StdSet("kcr", value); }
    }
}
namespace AxisVM.Standin
{
    public partial class StandinMaterial : global::AxisVM.Standin.StandinMaterialBase { }
}

namespace AxisVM.Standin
{
    public class StandinMaterialsBase : global::AxisVM.Standin.StandinObject, global::AxisVM.IAxisVMMaterials, global::AxisVM.AxisVMMaterials
    {
        public virtual int Count { get => StdCount; }
        public virtual global::AxisVM.AxisVMMaterial this[int Index] { get => StdChildAt<global::AxisVM.AxisVMMaterial>(Index, () => new global::AxisVM.Standin.StandinMaterial()); }
        public virtual int IndexOf(string Name) { return StdIndexOfName(Name); }
        public virtual int Delete(int Index) { return StdDelete(Index); }
        public virtual int get_UID(int Index) { return StdUid(Index); }
        public virtual int AddFromCatalog(global::AxisVM.ENationalDesignCode NationalDesignCode, string Name) { return StdAddChild("AddFromCatalog", () => new global::AxisVM.Standin.StandinMaterial(), Name, new object[] { "NationalDesignCode", NationalDesignCode }, NationalDesignCode, Name); }
        public virtual int AddConcrete_EuroCode(string BaseText, string DesignTableCode, string Name, uint Color, uint FillColor, double Ex, double Ey, double Ez, double Nux, double Nuxy, double Nuxz, double AlfaT, double AlfaTy, double AlfaTz, double Rho, double Fck, double GammaC, double Alfacc, double Fit) { return StdAddChild("AddConcrete_EuroCode", () => new global::AxisVM.Standin.StandinMaterial(), Name, new object[] { "ex", Ex, "ey", Ey, "ez", Ez, "Nux", Nux, "Rho", Rho, "Fck", Fck, "GammaC", GammaC, "Alfacc", Alfacc, "Fit", Fit }, BaseText, DesignTableCode, Name, Color, FillColor, Ex, Ey, Ez, Nux, Nuxy, Nuxz, AlfaT, AlfaTy, AlfaTz, Rho, Fck, GammaC, Alfacc, Fit); }
        public virtual int AddConcrete_Italian(string BaseText, string DesignTableCode, string Name, uint Color, uint FillColor, double Ex, double Ey, double Ez, double Nux, double Nuxy, double Nuxz, double AlfaT, double AlfaTy, double AlfaTz, double Rho, double Fck, double GammaC, double Alfacc, double Fit) { return StdAddChild("AddConcrete_Italian", () => new global::AxisVM.Standin.StandinMaterial(), Name, new object[] { "ex", Ex, "ey", Ey, "ez", Ez, "Nux", Nux, "Rho", Rho, "Fck", Fck, "GammaC", GammaC, "Alfacc", Alfacc, "Fit", Fit }, BaseText, DesignTableCode, Name, Color, FillColor, Ex, Ey, Ez, Nux, Nuxy, Nuxz, AlfaT, AlfaTy, AlfaTz, Rho, Fck, GammaC, Alfacc, Fit); }
        public virtual int AddConcrete_Swiss_SIA26x(string BaseText, string DesignTableCode, string Name, uint Color, uint FillColor, double Ex, double Ey, double Ez, double Nux, double Nuxy, double Nuxz, double AlfaT, double AlfaTy, double AlfaTz, double Rho, double Fck, double GammaC, double Fit) { return StdAddChild("AddConcrete_Swiss_SIA26x", () => new global::AxisVM.Standin.StandinMaterial(), Name, new object[] { "ex", Ex, "ey", Ey, "ez", Ez, "Nux", Nux, "Rho", Rho, "Fck", Fck, "GammaC", GammaC, "Fit", Fit }, BaseText, DesignTableCode, Name, Color, FillColor, Ex, Ey, Ez, Nux, Nuxy, Nuxz, AlfaT, AlfaTy, AlfaTz, Rho, Fck, GammaC, Fit); }
        public virtual int AddSteel_EuroCode(string BaseText, string DesignTableCode, string Name, uint Color, uint FillColor, double Ex, double Ey, double Ez, double Nux, double Nuxy, double Nuxz, double AlfaT, double AlfaTy, double AlfaTz, double Rho, double Fy, double Fu, double Fy40, double Fu40) { return StdAddChild("AddSteel_EuroCode", () => new global::AxisVM.Standin.StandinMaterial(), Name, new object[] { "ex", Ex, "ey", Ey, "ez", Ez, "Nux", Nux, "Rho", Rho, "Fy", Fy, "Fu", Fu, "Fy40", Fy40, "Fu40", Fu40 }, BaseText, DesignTableCode, Name, Color, FillColor, Ex, Ey, Ez, Nux, Nuxy, Nuxz, AlfaT, AlfaTy, AlfaTz, Rho, Fy, Fu, Fy40, Fu40); }
        public virtual int AddSteel_Italian(string BaseText, string DesignTableCode, string Name, uint Color, uint FillColor, double Ex, double Ey, double Ez, double Nux, double Nuxy, double Nuxz, double AlfaT, double AlfaTy, double AlfaTz, double Rho, double Fy, double Fu, double Fy40, double Fu40) { return StdAddChild("AddSteel_Italian", () => new global::AxisVM.Standin.StandinMaterial(), Name, new object[] { "ex", Ex, "ey", Ey, "ez", Ez, "Nux", Nux, "Rho", Rho, "Fy", Fy, "Fu", Fu, "Fy40", Fy40, "Fu40", Fu40 }, BaseText, DesignTableCode, Name, Color, FillColor, Ex, Ey, Ez, Nux, Nuxy, Nuxz, AlfaT, AlfaTy, AlfaTz, Rho, Fy, Fu, Fy40, Fu40); }
        public virtual int AddSteel_Swiss_SIA26x(string BaseText, string DesignTableCode, string Name, uint Color, uint FillColor, double Ex, double Ey, double Ez, double Nux, double Nuxy, double Nuxz, double AlfaT, double AlfaTy, double AlfaTz, double Rho, double Fy, double Fu, double Fy40, double Fu40) { return StdAddChild("AddSteel_Swiss_SIA26x", () => new global::AxisVM.Standin.StandinMaterial(), Name, new object[] { "ex", Ex, "ey", Ey, "ez", Ez, "Nux", Nux, "Rho", Rho, "Fy", Fy, "Fu", Fu, "Fy40", Fy40, "Fu40", Fu40 }, BaseText, DesignTableCode, Name, Color, FillColor, Ex, Ey, Ez, Nux, Nuxy, Nuxz, AlfaT, AlfaTy, AlfaTz, Rho, Fy, Fu, Fy40, Fu40); }
        public virtual int AddAluminium(global::AxisVM.ENationalDesignCode NationalDesignCode, string BaseText, string MaterialDesignName, string Name, uint Color, uint FillColor, double Ex, double Ey, double Ez, double Nux, double Nuxy, double Nuxz, double AlfaT, double AlfaTy, double AlfaTz, double Rho) { return StdAddChild("AddAluminium", () => new global::AxisVM.Standin.StandinMaterial(), MaterialDesignName, new object[] { "NationalDesignCode", NationalDesignCode, "MaterialDesignName", MaterialDesignName, "ex", Ex, "ey", Ey, "ez", Ez, "Nux", Nux, "Rho", Rho }, NationalDesignCode, BaseText, MaterialDesignName, Name, Color, FillColor, Ex, Ey, Ez, Nux, Nuxy, Nuxz, AlfaT, AlfaTy, AlfaTz, Rho); }
        public virtual int AddTimber(global::AxisVM.ENationalDesignCode NationalDesignCode, string BaseText, string MaterialDesignName, string Name, uint Color, uint FillColor, double Ex, double Ey, double Ez, double Nux, double Nuxy, double Nuxz, double AlfaT, double AlfaTy, double AlfaTz, double Rho) { return StdAddChild("AddTimber", () => new global::AxisVM.Standin.StandinMaterial(), MaterialDesignName, new object[] { "NationalDesignCode", NationalDesignCode, "MaterialDesignName", MaterialDesignName, "ex", Ex, "ey", Ey, "ez", Ez, "Nux", Nux, "Rho", Rho }, NationalDesignCode, BaseText, MaterialDesignName, Name, Color, FillColor, Ex, Ey, Ez, Nux, Nuxy, Nuxz, AlfaT, AlfaTy, AlfaTz, Rho); }
    }
}
namespace AxisVM.Standin
{
    public partial class StandinMaterials : global::AxisVM.Standin.StandinMaterialsBase { }
}

namespace AxisVM.Standin
{
    public class StandinMemberBase : global::AxisVM.Standin.StandinObject, global::AxisVM.IAxisVMMember, global::AxisVM.AxisVMMember
    {
        public virtual global::AxisVM.ELineType MemberType { get => StdGet<global::AxisVM.ELineType>("MemberType"); }
        public virtual string Name { get => StdGet<string>("Name"); }
        public virtual global::AxisVM.ELongBoolean MeshExists { get => StdGet<global::AxisVM.ELongBoolean>("MeshExists"); }
        public virtual int GetLines(ref global::System.Array LineIds) { var st = StdFetch("Lines", new object[] {  }); LineIds = StdPick(st, 0, LineIds) ?? global::System.Array.CreateInstance(typeof(int), 0); return 1; }
        public virtual int GetLinesLocX(ref global::System.Array LineIds) { var st = StdFetch("LinesLocX", new object[] {  }); LineIds = StdPick(st, 0, LineIds) ?? global::System.Array.CreateInstance(typeof(int), 0); return 1; }
        public virtual int get_SectionsCount(global::AxisVM.EAnalysisType AnalysisType) { return StdGet<int>("SectionsCount", AnalysisType); }
        public virtual int DeleteMesh() { return 1; }
    }
}
namespace AxisVM.Standin
{
    public partial class StandinMember : global::AxisVM.Standin.StandinMemberBase { }
}

namespace AxisVM.Standin
{
    public class StandinMembersBase : global::AxisVM.Standin.StandinObject, global::AxisVM.IAxisVMMembers, global::AxisVM.AxisVMMembers
    {
        public virtual int Count { get => StdCount; }
        public virtual global::AxisVM.AxisVMMember this[int Index] { get => StdChildAt<global::AxisVM.AxisVMMember>(Index, () => new global::AxisVM.Standin.StandinMember()); }
        public virtual int Add(global::System.Array LineIds) { return StdAddChild("Add", () => new global::AxisVM.Standin.StandinMember(), null, null, LineIds); }
        public virtual int IndexOf(global::System.Array LineIds) { return 0; }
        public virtual int AssembleMembers(global::System.Array MemberIds) { return 1; }
        public virtual int BulkGetLines(global::System.Array MemberIds, ref global::System.Array LineCounts, ref global::System.Array LineIds) { LineCounts = StdBulkFetch("Lines", MemberIds, 0, null); LineIds = StdBulkFetch("Lines", MemberIds, 1, null); return MemberIds == null ? 0 : MemberIds.Length; }
        public virtual int BulkSetMembers_V161(global::System.Array MemberIds, global::System.Array MemberAttrs) { return StdBulkStore("Members_V161", MemberIds, MemberAttrs); }
        public virtual int SelectAll(global::AxisVM.ELongBoolean Select) { return 1; }
        public virtual int SelectArray(global::System.Array MemberIds, global::AxisVM.ELongBoolean Select, global::AxisVM.ELongBoolean Repaint) { return 1; }
        public virtual int DeleteMeshFromSelectedItems() { return 1; }
        public virtual int GenerateMeshWithParamsOnSelectedItems(ref global::AxisVM.RMemberMeshParameters MeshParameters) { return 1; }
        public virtual int get_UID(int Index) { return StdUid(Index); }
        public virtual int get_IndexOfUID(int UID) { return StdIndexOfUid(UID); }
        public virtual int BulkGetMembers_V161(global::System.Array MemberIds, ref global::System.Array MemberAttrs) { MemberAttrs = StdBulkFetch("Members_V161", MemberIds, 0, typeof(global::AxisVM.RLineAttr_V161)); return MemberIds == null ? 0 : MemberIds.Length; }
        public virtual int BulkGetUIDs(global::System.Array MemberIds, ref global::System.Array UIDs) { UIDs = StdBulkUids(MemberIds); return UIDs.Length; }
    }
}
namespace AxisVM.Standin
{
    public partial class StandinMembers : global::AxisVM.Standin.StandinMembersBase { }
}

namespace AxisVM.Standin
{
    public class StandinMembersSupportsBase : global::AxisVM.Standin.StandinObject, global::AxisVM.IAxisVMMembersSupports, global::AxisVM.AxisVMMembersSupports
    {
        public virtual int Count { get => StdCount; }
        public virtual int BulkAdd(global::System.Array MemberSupports, ref global::System.Array MemberSupportIds) { MemberSupportIds = StdBulkAdd("BulkAdd", MemberSupports); return MemberSupportIds.Length; }
        public virtual int BulkAddPasternak(global::System.Array MemberSupports, ref global::System.Array MemberSupportIds) { MemberSupportIds = StdBulkAdd("BulkAddPasternak", MemberSupports); return MemberSupportIds.Length; }
        public virtual int Delete(int Index) { return StdDelete(Index); }
        public virtual int SelectAll(global::AxisVM.ELongBoolean Select) { return 1; }
        public virtual int GetLineSupportIds(int Index, out global::System.Array LineSupportIds) { var st = StdFetch("LineSupportIds", new object[] { Index }); LineSupportIds = global::System.Array.CreateInstance(typeof(int), 0); LineSupportIds = StdPick(st, 0, LineSupportIds) ?? global::System.Array.CreateInstance(typeof(int), 0); return 1; }
        public virtual int get_SectionCount(int Index, global::AxisVM.EAnalysisType AnalysisType) { return StdGet<int>("SectionCount", Index, AnalysisType); }
        public virtual global::AxisVM.ELongBoolean get_Selected(int Index) { return StdGet<global::AxisVM.ELongBoolean>("Selected", Index); }
        public virtual void set_Selected(int Index, global::AxisVM.ELongBoolean Value) { StdSet("Selected", Value, Index);  }
    }
}
namespace AxisVM.Standin
{
    public partial class StandinMembersSupports : global::AxisVM.Standin.StandinMembersSupportsBase { }
}

namespace AxisVM.Standin
{
    public class StandinModelBase : global::AxisVM.Standin.StandinObject, global::AxisVM.IAxisVMModel, global::AxisVM.AxisVMModel
    {
        public virtual global::AxisVM.AxisVMNodes Nodes { get => StdGetOrCreate<global::AxisVM.AxisVMNodes>("Nodes", () => new global::AxisVM.Standin.StandinNodes()); }
        public virtual global::AxisVM.AxisVMLines Lines { get => StdGetOrCreate<global::AxisVM.AxisVMLines>("Lines", () => new global::AxisVM.Standin.StandinLines()); }
        public virtual global::AxisVM.AxisVMMembers Members { get => StdGetOrCreate<global::AxisVM.AxisVMMembers>("Members", () => new global::AxisVM.Standin.StandinMembers()); }
        public virtual global::AxisVM.AxisVMSurfaces Surfaces { get => StdGetOrCreate<global::AxisVM.AxisVMSurfaces>("Surfaces", () => new global::AxisVM.Standin.StandinSurfaces()); }
        public virtual global::AxisVM.AxisVMDomains Domains { get => StdGetOrCreate<global::AxisVM.AxisVMDomains>("Domains", () => new global::AxisVM.Standin.StandinDomains()); }
        public virtual global::AxisVM.AxisVMMaterials Materials { get => StdGetOrCreate<global::AxisVM.AxisVMMaterials>("Materials", () => new global::AxisVM.Standin.StandinMaterials()); }
        public virtual global::AxisVM.AxisVMCrossSections CrossSections { get => StdGetOrCreate<global::AxisVM.AxisVMCrossSections>("CrossSections", () => new global::AxisVM.Standin.StandinCrossSections()); }
        public virtual global::AxisVM.AxisVMLoads Loads { get => StdGetOrCreate<global::AxisVM.AxisVMLoads>("Loads", () => new global::AxisVM.Standin.StandinLoads()); }
        public virtual global::AxisVM.AxisVMLoadCases LoadCases { get => StdGetOrCreate<global::AxisVM.AxisVMLoadCases>("LoadCases", () => new global::AxisVM.Standin.StandinLoadCases()); }
        public virtual global::AxisVM.AxisVMLoadCombinations LoadCombinations { get => StdGetOrCreate<global::AxisVM.AxisVMLoadCombinations>("LoadCombinations", () => new global::AxisVM.Standin.StandinLoadCombinations()); }
        public virtual global::AxisVM.AxisVMLoadGroups LoadGroups { get => StdGetOrCreate<global::AxisVM.AxisVMLoadGroups>("LoadGroups", () => new global::AxisVM.Standin.StandinLoadGroups()); }
        public virtual global::AxisVM.IAxisVMLoadPanels LoadPanels { get => StdGetOrCreate<global::AxisVM.IAxisVMLoadPanels>("LoadPanels", () => new global::AxisVM.Standin.StandinLoadPanels()); }
        public virtual global::AxisVM.AxisVMNodalSupports NodalSupports { get => StdGetOrCreate<global::AxisVM.AxisVMNodalSupports>("NodalSupports", () => new global::AxisVM.Standin.StandinNodalSupports()); }
        public virtual global::AxisVM.AxisVMNodesSupports NodesSupports { get => StdGetOrCreate<global::AxisVM.AxisVMNodesSupports>("NodesSupports", () => new global::AxisVM.Standin.StandinNodesSupports()); }
        public virtual global::AxisVM.AxisVMLineSupports LineSupports { get => StdGetOrCreate<global::AxisVM.AxisVMLineSupports>("LineSupports", () => new global::AxisVM.Standin.StandinLineSupports()); }
        public virtual global::AxisVM.AxisVMSurfaceSupports SurfaceSupports { get => StdGetOrCreate<global::AxisVM.AxisVMSurfaceSupports>("SurfaceSupports", () => new global::AxisVM.Standin.StandinSurfaceSupports()); }
        public virtual global::AxisVM.AxisVMDomainSupports DomainSupports { get => StdGetOrCreate<global::AxisVM.AxisVMDomainSupports>("DomainSupports", () => new global::AxisVM.Standin.StandinDomainSupports()); }
        public virtual global::AxisVM.AxisVMMembersSupports MembersSupports { get => StdGetOrCreate<global::AxisVM.AxisVMMembersSupports>("MembersSupports", () => new global::AxisVM.Standin.StandinMembersSupports()); }
        public virtual global::AxisVM.AxisVMReferences References { get => StdGetOrCreate<global::AxisVM.AxisVMReferences>("References", () => new global::AxisVM.Standin.StandinReferences()); }
        public virtual global::AxisVM.AxisVMRigidBodies RigidBodies { get => StdGetOrCreate<global::AxisVM.AxisVMRigidBodies>("RigidBodies", () => new global::AxisVM.Standin.StandinRigidBodies()); }
        public virtual global::AxisVM.AxisVMDiaphragm Diaphragm { get => StdGetOrCreate<global::AxisVM.AxisVMDiaphragm>("Diaphragm", () => new global::AxisVM.Standin.StandinDiaphragm()); }
        public virtual global::AxisVM.AxisVMEdgeConnections EdgeConnections { get => StdGetOrCreate<global::AxisVM.AxisVMEdgeConnections>("EdgeConnections", () => new global::AxisVM.Standin.StandinEdgeConnections()); }
        public virtual global::AxisVM.AxisVMLinkElements LinkElements { get => StdGetOrCreate<global::AxisVM.AxisVMLinkElements>("LinkElements", () => new global::AxisVM.Standin.StandinLinkElements()); }
        public virtual global::AxisVM.AxisVMXLAMpanels XLAMpanels { get => StdGetOrCreate<global::AxisVM.AxisVMXLAMpanels>("XLAMpanels", () => new global::AxisVM.Standin.StandinXLAMpanels()); }
        public virtual global::AxisVM.AxisVMSpringParams SpringParams { get => StdGetOrCreate<global::AxisVM.AxisVMSpringParams>("SpringParams", () => new global::AxisVM.Standin.StandinSpringParams()); }
        public virtual global::AxisVM.AxisVMVirtualBeams VirtualBeams { get => StdGetOrCreate<global::AxisVM.AxisVMVirtualBeams>("VirtualBeams", () => new global::AxisVM.Standin.StandinVirtualBeams()); }
        public virtual global::AxisVM.AxisVMWindLoad WindLoad { get => StdGetOrCreate<global::AxisVM.AxisVMWindLoad>("WindLoad", () => new global::AxisVM.Standin.StandinWindLoad()); }
        public virtual global::AxisVM.AxisVMMovingLoads MovingLoads { get => StdGetOrCreate<global::AxisVM.AxisVMMovingLoads>("MovingLoads", () => new global::AxisVM.Standin.StandinMovingLoads()); }
        public virtual global::AxisVM.AxisVMStoreys Storeys { get => StdGetOrCreate<global::AxisVM.AxisVMStoreys>("Storeys", () => new global::AxisVM.Standin.StandinStoreys()); }
        public virtual global::AxisVM.AxisVMSeismicStoreys SeismicStoreys { get => StdGetOrCreate<global::AxisVM.AxisVMSeismicStoreys>("SeismicStoreys", () => new global::AxisVM.Standin.StandinSeismicStoreys()); }
        public virtual global::AxisVM.AxisVMCustomParts CustomParts { get => StdGetOrCreate<global::AxisVM.AxisVMCustomParts>("CustomParts", () => new global::AxisVM.Standin.StandinCustomParts()); }
        public virtual global::AxisVM.AxisVMSteelDesignMembers SteelDesignMembers { get => StdGetOrCreate<global::AxisVM.AxisVMSteelDesignMembers>("SteelDesignMembers", () => new global::AxisVM.Standin.StandinSteelDesignMembers()); }
        public virtual global::AxisVM.AxisVMTimberDesignMembers TimberDesignMembers { get => StdGetOrCreate<global::AxisVM.AxisVMTimberDesignMembers>("TimberDesignMembers", () => new global::AxisVM.Standin.StandinTimberDesignMembers()); }
        public virtual global::AxisVM.AxisVMCrossSectionOptimization SteelCrossSectionOptimization { get => StdGetOrCreate<global::AxisVM.AxisVMCrossSectionOptimization>("SteelCrossSectionOptimization", () => new global::AxisVM.Standin.StandinCrossSectionOptimization()); }
        public virtual global::AxisVM.AxisVMCrossSectionOptimization TimberCrossSectionOptimization { get => StdGetOrCreate<global::AxisVM.AxisVMCrossSectionOptimization>("TimberCrossSectionOptimization", () => new global::AxisVM.Standin.StandinCrossSectionOptimization()); }
        public virtual global::AxisVM.AxisVMSettings Settings { get => StdGetOrCreate<global::AxisVM.AxisVMSettings>("Settings", () => new global::AxisVM.Standin.StandinSettings()); }
        public virtual global::AxisVM.AxisVMWindows Windows { get => StdGetOrCreate<global::AxisVM.AxisVMWindows>("Windows", () => new global::AxisVM.Standin.StandinWindows()); }
        public virtual global::AxisVM.AxisVMCalculation Calculation { get => StdGetOrCreate<global::AxisVM.AxisVMCalculation>("Calculation", () => new global::AxisVM.Standin.StandinCalculation()); }
        public virtual global::AxisVM.IAxisVMResults Results { get => StdGetOrCreate<global::AxisVM.IAxisVMResults>("Results", () => new global::AxisVM.Standin.StandinResults()); }
        public virtual global::AxisVM.IAxisVMEnvelopes Envelopes { get => StdGetOrCreate<global::AxisVM.IAxisVMEnvelopes>("Envelopes", () => new global::AxisVM.Standin.StandinEnvelopes()); }
        public virtual string FileName { get => StdGet<string>("FileName"); }
        public virtual global::AxisVM.ELongBoolean NeedsSaving { get => StdGet<global::AxisVM.ELongBoolean>("NeedsSaving"); }
        public virtual global::AxisVM.ELongBoolean LoadFromFile(string FileName) { return global::AxisVM.ELongBoolean.lbTrue; }
        public virtual global::AxisVM.ELongBoolean SaveToFile(string FileName, global::AxisVM.ELongBoolean SaveResults) { return global::AxisVM.ELongBoolean.lbTrue; }
        public virtual int BeginUpdate() { return 1; }
        public virtual int EndUpdate() { return 1; }
        public virtual int Refresh() { return 1; }
        public virtual int FitInView() { return 1; }
    }
}
namespace AxisVM.Standin
{
    public partial class StandinModel : global::AxisVM.Standin.StandinModelBase { }
}

namespace AxisVM.Standin
{
    public class StandinModelsBase : global::AxisVM.Standin.StandinObject, global::AxisVM.IAxisVMModels, global::AxisVM.AxisVMModels
    {
        public virtual int Count { get => StdCount; }
        public virtual global::AxisVM.AxisVMModel this[int Index] { get => StdChildAt<global::AxisVM.AxisVMModel>(Index, () => new global::AxisVM.Standin.StandinModel()); }
        public virtual int New() { return 1; }
    }
}
namespace AxisVM.Standin
{
    public partial class StandinModels : global::AxisVM.Standin.StandinModelsBase { }
}

namespace AxisVM.Standin
{
    public class StandinMovingLoadOnBeamBase : global::AxisVM.Standin.StandinObject, global::AxisVM.IAxisVMMovingLoadOnBeam, global::AxisVM.AxisVMMovingLoadOnBeam
    {
        public virtual int LoadCaseId { get => StdGet<int>("LoadCaseId"); set => StdSet("LoadCaseId", value); }
        public virtual global::AxisVM.ERunningMode RunningMode { get => StdGet<global::AxisVM.ERunningMode>("RunningMode"); set => StdSet("RunningMode", value); }
        public virtual global::AxisVM.EStructureMode StructureMode { get => StdGet<global::AxisVM.EStructureMode>("StructureMode"); set => StdSet("StructureMode", value); }
        public virtual int Steps { get => StdGet<int>("Steps"); set => StdSet("Steps", value); }
        public virtual int AddItem(ref global::AxisVM.RMovingLoadOnBeamItem MovingLoadOnBeamItem) { return StdAdd("AddItem", MovingLoadOnBeamItem); }
        public virtual int DeleteItem(int ItemIndex) { return 1; }
        public virtual int GetItem(int ItemIndex, ref global::AxisVM.RMovingLoadOnBeamItem MovingLoadOnBeamItem) { var st = StdFetch("Item", new object[] { ItemIndex }); MovingLoadOnBeamItem = StdPick(st, 0, MovingLoadOnBeamItem); return 1; }
        public virtual int SetItem(int ItemIndex, ref global::AxisVM.RMovingLoadOnBeamItem MovingLoadOnBeamItem) { StdStore("Item", new object[] { ItemIndex }, new object[] { MovingLoadOnBeamItem }); return 1; }
        public virtual int GetPath(out global::System.Array Path, out int StartNode, out int EndNode) { var st = StdFetch("Path", new object[] {  }); Path = global::System.Array.CreateInstance(typeof(int), 0); StartNode = default(int); EndNode = default(int); Path = StdPick(st, 0, Path) ?? global::System.Array.CreateInstance(typeof(int), 0); StartNode = StdPick(st, 1, StartNode); EndNode = StdPick(st, 2, EndNode); return 1; }
        public virtual int SetPath(global::System.Array Path, int StartNode, int EndNode) { StdStore("Path", new object[] {  }, new object[] { Path, StartNode, EndNode }); return 1; }
        public virtual int Clear() { return StdClear(); }
        public virtual int SetPath_vb(ref global::System.Array Path, int StartNode, int EndNode) { StdStore("Path_vb", new object[] { StartNode, EndNode }, new object[] { Path }); return 1; }
        public virtual int AddItem_V181(ref global::AxisVM.RMovingLoadOnBeamItem_V181 MovingLoadOnBeamItem) { return StdAdd("AddItem_V181", MovingLoadOnBeamItem); }
        public virtual int GetItem_V181(int ItemIndex, ref global::AxisVM.RMovingLoadOnBeamItem_V181 MovingLoadOnBeamItem) { var st = StdFetch("Item_V181", new object[] { ItemIndex }); MovingLoadOnBeamItem = StdPick(st, 0, MovingLoadOnBeamItem); return 1; }
        public virtual int SetItem_V181(int ItemIndex, ref global::AxisVM.RMovingLoadOnBeamItem_V181 MovingLoadOnBeamItem) { StdStore("Item_V181", new object[] { ItemIndex }, new object[] { MovingLoadOnBeamItem }); return 1; }
        public virtual int GetPositions(out global::System.Array Positions) { var st = StdFetch("Positions", new object[] {  }); Positions = global::System.Array.CreateInstance(typeof(int), 0); Positions = StdPick(st, 0, Positions) ?? global::System.Array.CreateInstance(typeof(int), 0); return 1; }
        public virtual int SetPositions(global::System.Array Positions) { StdStore("Positions", new object[] {  }, new object[] { Positions }); return 1; }
    }
}
namespace AxisVM.Standin
{
    public partial class StandinMovingLoadOnBeam : global::AxisVM.Standin.StandinMovingLoadOnBeamBase { }
}

namespace AxisVM.Standin
{
    public class StandinMovingLoadOnDomainBase : global::AxisVM.Standin.StandinObject, global::AxisVM.IAxisVMMovingLoadOnDomain, global::AxisVM.AxisVMMovingLoadOnDomain
    {
        public virtual int LoadCaseId { get => StdGet<int>("LoadCaseId"); set => StdSet("LoadCaseId", value); }
        public virtual global::AxisVM.ERunningMode RunningMode { get => StdGet<global::AxisVM.ERunningMode>("RunningMode"); set => StdSet("RunningMode", value); }
        public virtual global::AxisVM.EStructureMode StructureMode { get => StdGet<global::AxisVM.EStructureMode>("StructureMode"); set => StdSet("StructureMode", value); }
        public virtual int Steps { get => StdGet<int>("Steps"); set => StdSet("Steps", value); }
        public virtual global::AxisVM.ELongBoolean ConcentratedLoad { get => StdGet<global::AxisVM.ELongBoolean>("ConcentratedLoad"); set => StdSet("ConcentratedLoad", value); }
        public virtual int AddItem(ref global::AxisVM.RMovingLoadOnDomainItem MovingLoadOnDomainItem) { return StdAdd("AddItem", MovingLoadOnDomainItem); }
        public virtual int DeleteItem(int ItemIndex) { return 1; }
        public virtual int GetItem(int ItemIndex, ref global::AxisVM.RMovingLoadOnDomainItem MovingLoadOnDomainItem) { var st = StdFetch("Item", new object[] { ItemIndex }); MovingLoadOnDomainItem = StdPick(st, 0, MovingLoadOnDomainItem); return 1; }
        public virtual int SetItem(int ItemIndex, ref global::AxisVM.RMovingLoadOnDomainItem MovingLoadOnDomainItem) { StdStore("Item", new object[] { ItemIndex }, new object[] { MovingLoadOnDomainItem }); return 1; }
        public virtual int GetPath(out global::System.Array Path, out global::System.Array NormV) { var st = StdFetch("Path", new object[] {  }); Path = global::System.Array.CreateInstance(typeof(global::AxisVM.RPoint3d), 0); NormV = global::System.Array.CreateInstance(typeof(global::AxisVM.RPoint3d), 0); Path = StdPick(st, 0, Path) ?? global::System.Array.CreateInstance(typeof(global::AxisVM.RPoint3d), 0); NormV = StdPick(st, 1, NormV) ?? global::System.Array.CreateInstance(typeof(global::AxisVM.RPoint3d), 0); return 1; }
        public virtual int SetPath(global::System.Array Path, global::System.Array NormV) { StdStore("Path", new object[] {  }, new object[] { Path, NormV }); return 1; }
        public virtual int Clear() { return StdClear(); }
        public virtual int SetPath_vb(ref global::System.Array Path, ref global::System.Array NormV) { StdStore("Path_vb", new object[] {  }, new object[] { Path, NormV }); return 1; }
        public virtual int GetPositions(out global::System.Array Positions) { var st = StdFetch("Positions", new object[] {  }); Positions = global::System.Array.CreateInstance(typeof(int), 0); Positions = StdPick(st, 0, Positions) ?? global::System.Array.CreateInstance(typeof(int), 0); return 1; }
        public virtual int SetPositions(global::System.Array Positions) { StdStore("Positions", new object[] {  }, new object[] { Positions }); return 1; }
    }
}
namespace AxisVM.Standin
{
    public partial class StandinMovingLoadOnDomain : global::AxisVM.Standin.StandinMovingLoadOnDomainBase { }
}

namespace AxisVM.Standin
{
    public class StandinMovingLoadsBase : global::AxisVM.Standin.StandinObject, global::AxisVM.IAxisVMMovingLoads, global::AxisVM.AxisVMMovingLoads
    {
        public virtual int GetMovingLoadType(int Index, out global::AxisVM.EMovingLoadType MovingLoadType) { var st = StdFetch("MovingLoadType", new object[] { Index }); MovingLoadType = default(global::AxisVM.EMovingLoadType); MovingLoadType = StdPick(st, 0, MovingLoadType); return 1; }
        public virtual int GetMovingLoadOnBeam(int Index, out global::AxisVM.AxisVMMovingLoadOnBeam AxisVMMovingLoadOnBeam) { var st = StdFetch("MovingLoadOnBeam", new object[] { Index }); AxisVMMovingLoadOnBeam = new global::AxisVM.Standin.StandinMovingLoadOnBeam() { StdOwner = this }; AxisVMMovingLoadOnBeam = StdPick(st, 0, AxisVMMovingLoadOnBeam) ?? new global::AxisVM.Standin.StandinMovingLoadOnBeam() { StdOwner = this }; return 1; }
        public virtual int GetMovingLoadOnDomain(int Index, out global::AxisVM.AxisVMMovingLoadOnDomain AxisVMMovingLoadOnDomain) { var st = StdFetch("MovingLoadOnDomain", new object[] { Index }); AxisVMMovingLoadOnDomain = new global::AxisVM.Standin.StandinMovingLoadOnDomain() { StdOwner = this }; AxisVMMovingLoadOnDomain = StdPick(st, 0, AxisVMMovingLoadOnDomain) ?? new global::AxisVM.Standin.StandinMovingLoadOnDomain() { StdOwner = this }; return 1; }
        public virtual int SetAsMovingLoadOnBeam(int Index, global::AxisVM.AxisVMMovingLoadOnBeam AxisVMMovingLoadOnBeam) { return 1; }
        public virtual int SetAsMovingLoadOnDomain(int Index, global::AxisVM.AxisVMMovingLoadOnDomain AxisVMMovingLoadOnDomain) { return 1; }
        public virtual int AddMovingLoadOnBeam(global::AxisVM.AxisVMMovingLoadOnBeam MovingLoadOnBeam) { return StdAdd("AddMovingLoadOnBeam", MovingLoadOnBeam); }
        public virtual int AddMovingLoadOnDomain(global::AxisVM.AxisVMMovingLoadOnDomain MovingLoadOnDomain) { return StdAdd("AddMovingLoadOnDomain", MovingLoadOnDomain); }
        public virtual int Delete(int Index) { return StdDelete(Index); }
    }
}
namespace AxisVM.Standin
{
    public partial class StandinMovingLoads : global::AxisVM.Standin.StandinMovingLoadsBase { }
}

namespace AxisVM.Standin
{
    public class StandinNodalSupportBase : global::AxisVM.Standin.StandinObject, global::AxisVM.IAxisVMNodalSupport, global::AxisVM.AxisVMNodalSupport
    {
        public virtual int DefineAsNodalGlobal(ref global::AxisVM.RStiffnesses Stiffnesses, ref global::AxisVM.RNonLinearity NonLinearity, ref global::AxisVM.RResistances Resistances, int NodeId) { return 1; }
        public virtual int DefineAsNodalBeamRelative(ref global::AxisVM.RStiffnesses Stiffnesses, ref global::AxisVM.RNonLinearity NonLinearity, ref global::AxisVM.RResistances Resistances, int NodeId, int BeamId) { return 1; }
        public virtual int DefineAsNodalEdgeRelative(ref global::AxisVM.RStiffnesses Stiffnesses, ref global::AxisVM.RNonLinearity NonLinearity, ref global::AxisVM.RResistances Resistances, int NodeId, int LineId, int SurfaceId1, int SurfaceId2, int DomainId1, int DomainId2) { return 1; }
        public virtual int DefineAsNodalReference(ref global::AxisVM.RStiffnesses Stiffnesses, ref global::AxisVM.RNonLinearity NonLinearity, ref global::AxisVM.RResistances Resistances, int NodeId, int ReferenceId) { return 1; }
        public virtual int GetStiffnesses(ref global::AxisVM.RStiffnesses Value) { var st = StdFetch("Stiffnesses", new object[] {  }); Value = StdPick(st, 0, Value); return 1; }
        public virtual int SetStiffnesses(ref global::AxisVM.RStiffnesses Value) { StdStore("Stiffnesses", new object[] {  }, new object[] { Value }); return 1; }
        public virtual int GetNonLinearity(ref global::AxisVM.RNonLinearity Value) { var st = StdFetch("NonLinearity", new object[] {  }); Value = StdPick(st, 0, Value); return 1; }
        public virtual int SetNonLinearity(ref global::AxisVM.RNonLinearity Value) { StdStore("NonLinearity", new object[] {  }, new object[] { Value }); return 1; }
        public virtual int GetResistances(ref global::AxisVM.RResistances Value) { var st = StdFetch("Resistances", new object[] {  }); Value = StdPick(st, 0, Value); return 1; }
        public virtual int SetResistances(ref global::AxisVM.RResistances Value) { StdStore("Resistances", new object[] {  }, new object[] { Value }); return 1; }
        public virtual int GetStiffnessCalcParams(ref global::AxisVM.RNodalSupportStiffParams Value) { var st = StdFetch("StiffnessCalcParams", new object[] {  }); Value = StdPick(st, 0, Value); return 1; }
        public virtual int SetStiffnessCalcParams(ref global::AxisVM.RNodalSupportStiffParams Value) { StdStore("StiffnessCalcParams", new object[] {  }, new object[] { Value }); return 1; }
        public virtual int GetFootingDimensions(ref global::AxisVM.RPadFootingDimensions Value) { var st = StdFetch("FootingDimensions", new object[] {  }); Value = StdPick(st, 0, Value); return 1; }
        public virtual int GetFootingParams(ref global::AxisVM.RPadFootingParams Params) { var st = StdFetch("FootingParams", new object[] {  }); Params = StdPick(st, 0, Params); return 1; }
        public virtual int GetFootingParams_V153(ref global::AxisVM.RPadFootingParams_V153 Params) { var st = StdFetch("FootingParams_V153", new object[] {  }); Params = StdPick(st, 0, Params); return 1; }
    }
}
namespace AxisVM.Standin
{
    public partial class StandinNodalSupport : global::AxisVM.Standin.StandinNodalSupportBase { }
}

namespace AxisVM.Standin
{
    public class StandinNodalSupportsBase : global::AxisVM.Standin.StandinObject, global::AxisVM.IAxisVMNodalSupports, global::AxisVM.AxisVMNodalSupports
    {
        public virtual int Count { get => StdCount; }
        public virtual global::AxisVM.ELongBoolean get_Selected(int Index) { return StdGet<global::AxisVM.ELongBoolean>("Selected", Index); }
        public virtual void set_Selected(int Index, global::AxisVM.ELongBoolean Value) { StdSet("Selected", Value, Index);  }
        public virtual int Delete(int Index) { return StdDelete(Index); }
        public virtual int DeleteSelected() { return 1; }
        public virtual int AddNodalGlobal(ref global::AxisVM.RStiffnesses Stiffnesses, ref global::AxisVM.RNonLinearity NonLinearity, ref global::AxisVM.RResistances Resistances, int NodeId) { return StdAdd("AddNodalGlobal", Stiffnesses, NonLinearity, Resistances, NodeId); }
        public virtual int AddNodalBeamRelative(ref global::AxisVM.RStiffnesses Stiffnesses, ref global::AxisVM.RNonLinearity NonLinearity, ref global::AxisVM.RResistances Resistances, int NodeId, int BeamId) { return StdAdd("AddNodalBeamRelative", Stiffnesses, NonLinearity, Resistances, NodeId, BeamId); }
        public virtual int AddNodalEdgeRelative(ref global::AxisVM.RStiffnesses Stiffnesses, ref global::AxisVM.RNonLinearity NonLinearity, ref global::AxisVM.RResistances Resistances, int NodeId, int LineId, int SurfaceId1, int SurfaceId2, int DomainId1, int DomainId2) { return StdAdd("AddNodalEdgeRelative", Stiffnesses, NonLinearity, Resistances, NodeId, LineId, SurfaceId1, SurfaceId2, DomainId1, DomainId2); }
        public virtual int AddNodalReference(ref global::AxisVM.RStiffnesses Stiffnesses, ref global::AxisVM.RNonLinearity NonLinearity, ref global::AxisVM.RResistances Resistances, int NodeId, int ReferenceId) { return StdAdd("AddNodalReference", Stiffnesses, NonLinearity, Resistances, NodeId, ReferenceId); }
        public virtual int GetSelectedItemIds(out global::System.Array ItemIds) { var st = StdFetch("SelectedItemIds", new object[] {  }); ItemIds = global::System.Array.CreateInstance(typeof(int), 0); ItemIds = StdPick(st, 0, ItemIds) ?? global::System.Array.CreateInstance(typeof(int), 0); return 1; }
        public virtual global::AxisVM.ELongBoolean get_HaveStiffnessCalcParams(int Index) { return StdGet<global::AxisVM.ELongBoolean>("HaveStiffnessCalcParams", Index); }
        public virtual int GetTrMatrix(int Index, ref global::AxisVM.RMatrix3x3 Value) { var st = StdFetch("TrMatrix", new object[] { Index }); Value = StdPick(st, 0, Value); return 1; }
        public virtual int AddNodalLocal(ref global::AxisVM.RStiffnesses Stiffnesses, ref global::AxisVM.RNonLinearity NonLinearity, ref global::AxisVM.RResistances Resistances, int NodeId, int ReferenceIdx, int ReferenceIdz) { return StdAdd("AddNodalLocal", Stiffnesses, NonLinearity, Resistances, NodeId, ReferenceIdx, ReferenceIdz); }
        public virtual int AddNodalGlobal_V153(ref global::AxisVM.RNodalSupportSpringParams NodalSupportSpringParams, int NodeId) { return StdAdd("AddNodalGlobal_V153", NodalSupportSpringParams, NodeId); }
        public virtual int AddNodalBeamRelative_V153(ref global::AxisVM.RNodalSupportSpringParams NodalSupportSpringParams, int NodeId, int BeamId) { return StdAdd("AddNodalBeamRelative_V153", NodalSupportSpringParams, NodeId, BeamId); }
        public virtual int AddNodalEdgeRelative_V153(ref global::AxisVM.RNodalSupportSpringParams NodalSupportSpringParams, int NodeId, int LineId, int SurfaceId1, int SurfaceId2, int DomainId1, int DomainId2) { return StdAdd("AddNodalEdgeRelative_V153", NodalSupportSpringParams, NodeId, LineId, SurfaceId1, SurfaceId2, DomainId1, DomainId2); }
        public virtual int AddNodalReference_V153(ref global::AxisVM.RNodalSupportSpringParams NodalSupportSpringParams, int NodeId, int ReferenceId) { return StdAdd("AddNodalReference_V153", NodalSupportSpringParams, NodeId, ReferenceId); }
        public virtual int AddNodalLocal_V153(ref global::AxisVM.RNodalSupportSpringParams NodalSupportSpringParams, int NodeId, int ReferenceIdx, int ReferenceIdz) { return StdAdd("AddNodalLocal_V153", NodalSupportSpringParams, NodeId, ReferenceIdx, ReferenceIdz); }
        public virtual int AddIsolator(ref global::AxisVM.RNodalSupportSpringParams NodalSupportSpringParams, int NodeId) { return StdAdd("AddIsolator", NodalSupportSpringParams, NodeId); }
    }
}
namespace AxisVM.Standin
{
    public partial class StandinNodalSupports : global::AxisVM.Standin.StandinNodalSupportsBase { }
}

namespace AxisVM.Standin
{
    public class StandinNodesBase : global::AxisVM.Standin.StandinObject, global::AxisVM.IAxisVMNodes, global::AxisVM.AxisVMNodes
    {
        public virtual int Count { get => StdCount; }
        public virtual int Add(double x, double y, double z) { return StdAdd("Add", x, y, z); }
        public virtual int AddWithDOF(double x, double y, double z, int dof) { return StdAdd("AddWithDOF", x, y, z, dof); }
        public virtual int Delete(int Index) { return StdDelete(Index); }
        public virtual int IndexOf(double x, double y, double z, double Eps, int StartIndex) { return 0; }
        public virtual int DeleteSelected() { return 1; }
        public virtual int GetConnectedLines(int Index, ref global::System.Array LineIdxList) { var st = StdFetch("ConnectedLines", new object[] { Index }); LineIdxList = StdPick(st, 0, LineIdxList) ?? global::System.Array.CreateInstance(typeof(int), 0); return 1; }
        public virtual int GetConnectedSurfaces(int Index, out global::System.Array SurfaceIdxList) { var st = StdFetch("ConnectedSurfaces", new object[] { Index }); SurfaceIdxList = global::System.Array.CreateInstance(typeof(int), 0); SurfaceIdxList = StdPick(st, 0, SurfaceIdxList) ?? global::System.Array.CreateInstance(typeof(int), 0); return 1; }
        public virtual int SelectAll(global::AxisVM.ELongBoolean Select) { return 1; }
        public virtual int Clear() { return StdClear(); }
        public virtual int GetNode(int Index, ref global::AxisVM.RNode Value) { var st = StdFetch("Node", new object[] { Index }); Value = StdPick(st, 0, Value); return 1; }
        public virtual int SetNode(int Index, ref global::AxisVM.RNode Value) { StdStore("Node", new object[] { Index }, new object[] { Value }); return 1; }
        public virtual int GetSelectedItemIds(out global::System.Array ItemIds) { var st = StdFetch("SelectedItemIds", new object[] {  }); ItemIds = global::System.Array.CreateInstance(typeof(int), 0); ItemIds = StdPick(st, 0, ItemIds) ?? global::System.Array.CreateInstance(typeof(int), 0); return 1; }
        public virtual string get_Name(int Index) { return StdItemName(Index); }
        public virtual int GetNodeCoord(int Index, ref global::AxisVM.RPoint3d Value) { var st = StdFetch("NodeCoord", new object[] { Index }); Value = StdPick(st, 0, Value); return 1; }
        public virtual int SetNodeCoord(int Index, ref global::AxisVM.RPoint3d Value) { StdStore("NodeCoord", new object[] { Index }, new object[] { Value }); return 1; }
        public virtual int GetSelectedNodes(out global::System.Array ItemIds, out global::System.Array Items) { var st = StdFetch("SelectedNodes", new object[] {  }); ItemIds = global::System.Array.CreateInstance(typeof(int), 0); Items = global::System.Array.CreateInstance(typeof(global::AxisVM.RNode), 0); ItemIds = StdPick(st, 0, ItemIds) ?? global::System.Array.CreateInstance(typeof(int), 0); Items = StdPick(st, 1, Items) ?? global::System.Array.CreateInstance(typeof(global::AxisVM.RNode), 0); return 1; }
        public virtual int RenameSelectedNodes(int NewBase, string FormatStr) { return 1; }
        public virtual int Check(double Eps, global::AxisVM.ELongBoolean Delete, global::AxisVM.ELongBoolean Repaint) { return 1; }
        public virtual int DeleteNameOfAllNodes() { return 1; }
        public virtual int get_UID(int Index) { return StdUid(Index); }
        public virtual int get_IndexOfUID(int UID) { return StdIndexOfUid(UID); }
        public virtual int RemoveSelectedIntermedNodes() { return 1; }
        public virtual int BulkAdd(global::System.Array Coords, ref global::System.Array ItemData) { ItemData = StdBulkAdd("BulkAdd", Coords); return ItemData.Length; }
        public virtual int BulkGetCoord(global::System.Array Indexes, ref global::System.Array Coords) { Coords = StdBulkFetch("Coord", Indexes, 0, typeof(global::AxisVM.RPoint3d)); return Indexes == null ? 0 : Indexes.Length; }
        public virtual int BulkGetDOF(global::System.Array Indexes, ref global::System.Array DOFs) { DOFs = StdBulkFetch("DOF", Indexes, 0, null); return Indexes == null ? 0 : Indexes.Length; }
        public virtual int BulkSetDOF(global::System.Array Indexes, global::System.Array DOFs) { return StdBulkStore("DOF", Indexes, DOFs); }
        public virtual int BulkSetNodeCoord(global::System.Array Indexes, global::System.Array Coords) { return StdBulkStore("NodeCoord", Indexes, Coords); }
        public virtual int GetNodeLines(int NodeId, out global::System.Array LineIds) { var st = StdFetch("NodeLines", new object[] { NodeId }); LineIds = global::System.Array.CreateInstance(typeof(int), 0); LineIds = StdPick(st, 0, LineIds) ?? global::System.Array.CreateInstance(typeof(int), 0); return 1; }
        public virtual int BulkSelect(global::System.Array Indexes, global::AxisVM.ELongBoolean Value) { return 1; }
        public virtual int BulkDelete(global::System.Array Indexes) { return 1; }
        public virtual int BulkGetUIDs(global::System.Array Indexes, ref global::System.Array UIDs) { UIDs = StdBulkUids(Indexes); return UIDs.Length; }
        public virtual int CheckWithReplacedLineUIDs(double Eps, global::AxisVM.ELongBoolean Repaint, ref global::System.Array UIDsBefore, ref global::System.Array UIDsAfter) { return 1; }
        public virtual global::AxisVM.ELongBoolean get_Selected(int Index) { return StdGet<global::AxisVM.ELongBoolean>("Selected", Index); }
        public virtual void set_Selected(int Index, global::AxisVM.ELongBoolean Value) { StdSet("Selected", Value, Index);  }
    }
}
namespace AxisVM.Standin
{
    public partial class StandinNodes : global::AxisVM.Standin.StandinNodesBase { }
}

namespace AxisVM.Standin
{
    public class StandinNodesSupportsBase : global::AxisVM.Standin.StandinObject, global::AxisVM.IAxisVMNodesSupports, global::AxisVM.AxisVMNodesSupports
    {
        public virtual int BulkAdd(global::System.Array SupportParams, ref global::System.Array SupportIds) { SupportIds = StdBulkAdd("BulkAdd", SupportParams); return SupportIds.Length; }
        public virtual int Delete(int Index) { return StdDelete(Index); }
        public virtual int SelectAll(global::AxisVM.ELongBoolean Select) { return 1; }
        public virtual global::AxisVM.ELongBoolean get_Selected(int Index) { return StdGet<global::AxisVM.ELongBoolean>("Selected", Index); }
        public virtual void set_Selected(int Index, global::AxisVM.ELongBoolean Value) { StdSet("Selected", Value, Index);  }
    }
}
namespace AxisVM.Standin
{
    public partial class StandinNodesSupports : global::AxisVM.Standin.StandinNodesSupportsBase { }
}

namespace AxisVM.Standin
{
    public class StandinObjectCreatorBase : global::AxisVM.Standin.StandinObject, global::AxisVM.IAxisVMObjectCreator, global::AxisVM.AxisVMObjectCreator
    {
        public virtual global::AxisVM.AxisVMLines3d NewLines3d() { return new global::AxisVM.AxisVMLines3dClass() { StdOwner = this }; }
        public virtual global::AxisVM.AxisVMPolygon2d NewPolygon2d() { return new global::AxisVM.AxisVMPolygon2dClass() { StdOwner = this }; }
        public virtual global::AxisVM.AxisVMMovingLoadOnBeam NewMovingLoadOnBeam() { return new global::AxisVM.Standin.StandinMovingLoadOnBeam() { StdOwner = this }; }
        public virtual global::AxisVM.AxisVMMovingLoadOnDomain NewMovingLoadOnDomain() { return new global::AxisVM.Standin.StandinMovingLoadOnDomain() { StdOwner = this }; }
    }
}
namespace AxisVM.Standin
{
    public partial class StandinObjectCreator : global::AxisVM.Standin.StandinObjectCreatorBase { }
}

namespace AxisVM.Standin
{
    public class StandinReferencesBase : global::AxisVM.Standin.StandinObject, global::AxisVM.IAxisVMReferences, global::AxisVM.AxisVMReferences
    {
        public virtual int Count { get => StdCount; }
        public virtual int Add(ref global::AxisVM.RReference Reference) { return StdAdd("Add", Reference); }
        public virtual int GetItem(int Index, ref global::AxisVM.RReference Reference) { var st = StdFetch("Item", new object[] { Index }); Reference = StdPick(st, 0, Reference); return 1; }
        public virtual int Delete(int Index) { return StdDelete(Index); }
        public virtual int SelectAll(global::AxisVM.ELongBoolean Select) { return 1; }
        public virtual global::AxisVM.ELongBoolean get_Selected(int Index) { return StdGet<global::AxisVM.ELongBoolean>("Selected", Index); }
        public virtual void set_Selected(int Index, global::AxisVM.ELongBoolean Value) { StdSet("Selected", Value, Index);  }
    }
}
namespace AxisVM.Standin
{
    public partial class StandinReferences : global::AxisVM.Standin.StandinReferencesBase { }
}

namespace AxisVM.Standin
{
    public class StandinResultsBase : global::AxisVM.Standin.StandinObject, global::AxisVM.IAxisVMResults
    {
        public virtual global::AxisVM.IAxisVMDisplacements Displacements { get => StdGetOrCreate<global::AxisVM.IAxisVMDisplacements>("Displacements", () => new global::AxisVM.Standin.StandinDisplacements()); }
        public virtual global::AxisVM.IAxisVMForces Forces { get => StdGetOrCreate<global::AxisVM.IAxisVMForces>("Forces", () => new global::AxisVM.Standin.StandinForces()); }
        public virtual global::AxisVM.IAxisVMStresses Stresses { get => StdGetOrCreate<global::AxisVM.IAxisVMStresses>("Stresses", () => new global::AxisVM.Standin.StandinStresses()); }
        public virtual global::AxisVM.IAxisVMCalculatedReinforcement CalculatedReinforcement { get => StdGetOrCreate<global::AxisVM.IAxisVMCalculatedReinforcement>("CalculatedReinforcement", () => new global::AxisVM.Standin.StandinCalculatedReinforcement()); }
        public virtual global::AxisVM.IAxisVMCrackWidth CrackWidth { get => StdGetOrCreate<global::AxisVM.IAxisVMCrackWidth>("CrackWidth", () => new global::AxisVM.Standin.StandinCrackWidth()); }
        public virtual global::AxisVM.IAxisVMCalcCrackWidth CalcCrackWidth { get => StdGetOrCreate<global::AxisVM.IAxisVMCalcCrackWidth>("CalcCrackWidth", () => new global::AxisVM.Standin.StandinCalcCrackWidth()); }
        public virtual global::AxisVM.IAxisVMShearCapacity ShearCapacity { get => StdGetOrCreate<global::AxisVM.IAxisVMShearCapacity>("ShearCapacity", () => new global::AxisVM.Standin.StandinShearCapacity()); }
        public virtual int GetResultsValid(global::AxisVM.EAnalysisType AnalysisType, int ResultCase, ref global::AxisVM.ELongBoolean IsValid) { var st = StdFetch("ResultsValid", new object[] { AnalysisType, ResultCase }); IsValid = StdPick(st, 0, IsValid); return 1; }
        public virtual int get_ResultCaseCount(global::AxisVM.EAnalysisType AnalysisType) { return StdGet<int>("ResultCaseCount", AnalysisType); }
        public virtual int get_LoadCaseId(global::AxisVM.EAnalysisType AnalysisType, int ResultCase, out int LoadCaseId) { LoadCaseId = default(int); return 1; }
        public virtual int get_LoadCombinationId(global::AxisVM.EAnalysisType AnalysisType, int ResultCase) { return StdGet<int>("LoadCombinationId", AnalysisType, ResultCase); }
        public virtual int get_LoadLevelCount(global::AxisVM.EAnalysisType AnalysisType, int ResultCase) { return StdGet<int>("LoadLevelCount", AnalysisType, ResultCase); }
        public virtual int get_ModeShapeCount(global::AxisVM.EAnalysisType AnalysisType, int ResultCase) { return StdGet<int>("ModeShapeCount", AnalysisType, ResultCase); }
        public virtual int GetVibrationParameters_V162(int ResultCase, ref global::AxisVM.RVibration_V162 Vibration) { var st = StdFetch("VibrationParameters_V162", new object[] { ResultCase }); Vibration = StdPick(st, 0, Vibration); return 1; }
        public virtual int GetNonLinearVibrationParameters_V162(int ResultCase, ref global::AxisVM.RVibration_V162 Vibration) { var st = StdFetch("NonLinearVibrationParameters_V162", new object[] { ResultCase }); Vibration = StdPick(st, 0, Vibration); return 1; }
        public virtual int GetBucklingParameters_V162(int ResultCase, ref global::AxisVM.RBuckling_V162 Buckling) { var st = StdFetch("BucklingParameters_V162", new object[] { ResultCase }); Buckling = StdPick(st, 0, Buckling); return 1; }
        public virtual int GetNonLinearAnalysisParameters_V162(int ResultCase, ref global::AxisVM.RNonLinearAnalysis_V162 NonLinearAnalysis) { var st = StdFetch("NonLinearAnalysisParameters_V162", new object[] { ResultCase }); NonLinearAnalysis = StdPick(st, 0, NonLinearAnalysis); return 1; }
    }
}
namespace AxisVM.Standin
{
    public partial class StandinResults : global::AxisVM.Standin.StandinResultsBase { }
}

namespace AxisVM.Standin
{
    public class StandinRigidBodiesBase : global::AxisVM.Standin.StandinObject, global::AxisVM.IAxisVMRigidBodies, global::AxisVM.AxisVMRigidBodies
    {
        public virtual int Count { get => StdCount; }
        public virtual int Add(global::System.Array LineIds) { return StdAdd("Add", LineIds); }
        public virtual int GetLines(int Index, ref global::System.Array LineIds) { var st = StdFetch("Lines", new object[] { Index }); LineIds = StdPick(st, 0, LineIds) ?? global::System.Array.CreateInstance(typeof(int), 0); return 1; }
        public virtual int Clear() { return StdClear(); }
    }
}
namespace AxisVM.Standin
{
    public partial class StandinRigidBodies : global::AxisVM.Standin.StandinRigidBodiesBase { }
}

namespace AxisVM.Standin
{
    public class StandinSeismicStoreysBase : global::AxisVM.Standin.StandinObject, global::AxisVM.IAxisVMSeismicStoreys, global::AxisVM.AxisVMSeismicStoreys
    {
        public virtual global::AxisVM.ELongBoolean HasEmptyStorey { get => StdGet<global::AxisVM.ELongBoolean>("HasEmptyStorey"); }
        public virtual int Add(double Z, string Name) { return StdAddNamed("Add", Name, Z, Name); }
        public virtual int Clear() { return StdClear(); }
        public virtual int DeleteEmptyStoreys() { return 1; }
    }
}
namespace AxisVM.Standin
{
    public partial class StandinSeismicStoreys : global::AxisVM.Standin.StandinSeismicStoreysBase { }
}

namespace AxisVM.Standin
{
    public class StandinSettingsBase : global::AxisVM.Standin.StandinObject, global::AxisVM.IAxisVMSettings, global::AxisVM.AxisVMSettings
    {
        public virtual global::AxisVM.ENationalDesignCode NationalDesignCode { get => StdGet<global::AxisVM.ENationalDesignCode>("NationalDesignCode"); set => StdSet("NationalDesignCode", value); }
        public virtual global::AxisVM.ELongBoolean NodeBreaksUnmeshedMember { get => StdGet<global::AxisVM.ELongBoolean>("NodeBreaksUnmeshedMember"); set => StdSet("NodeBreaksUnmeshedMember", value); }
    }
}
namespace AxisVM.Standin
{
    public partial class StandinSettings : global::AxisVM.Standin.StandinSettingsBase { }
}

namespace AxisVM.Standin
{
    public class StandinShearCapacityBase : global::AxisVM.Standin.StandinObject, global::AxisVM.IAxisVMShearCapacity
    {
        public virtual int EnvelopeUID { get => StdGet<int>("EnvelopeUID"); set => StdSet("EnvelopeUID", value); }
        public virtual global::AxisVM.EMinMaxType MinMaxType { get => StdGet<global::AxisVM.EMinMaxType>("MinMaxType"); set => StdSet("MinMaxType", value); }
        public virtual int GetShearCapacitiesByLoadCaseId(int Id, int LoadCaseId, int LoadLevelOrModeShape, global::AxisVM.EAnalysisType AnalysisType, ref global::AxisVM.RShearCapacities Values, ref string Combination) { return 1; }
        public virtual int GetShearCapacitiesByLoadCombinationId(int Id, int LoadCombinationId, int LoadLevelOrModeShape, global::AxisVM.EAnalysisType AnalysisType, ref global::AxisVM.RShearCapacities Values, ref string Combination) { return 1; }
        public virtual int GetEnvelopeShearCapacities(int Id, global::AxisVM.EMinMaxType MinMaxType, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.EShearCapacity Component, ref global::AxisVM.RShearCapacities Values, ref string Combination) { return 1; }
        public virtual int GetCriticalShearCapacities(int Id, global::AxisVM.EMinMaxType MinMaxType, global::AxisVM.ECombinationType CombinationType, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.EShearCapacity Component, ref global::AxisVM.RShearCapacities Values, ref string Combination) { return 1; }
        public virtual int GetAllShearCapacitiesByLoadCaseId(int LoadCaseId, int LoadLevelOrModeShape, global::AxisVM.EAnalysisType AnalysisType, ref global::System.Array Values, ref global::System.Array Combinations) { Values = StdResultArray("GetAllShearCapacitiesByLoadCaseId", "Values", 0, 2, null, new object[] { LoadCaseId, LoadLevelOrModeShape, AnalysisType }); Combinations = StdResultArray("GetAllShearCapacitiesByLoadCaseId", "Combinations", 1, 2, null, new object[] { LoadCaseId, LoadLevelOrModeShape, AnalysisType }); return 1; }
        public virtual int GetAllShearCapacitiesByLoadCombinationId(int LoadCombinationId, int LoadLevelOrModeShape, global::AxisVM.EAnalysisType AnalysisType, ref global::System.Array Values, ref global::System.Array Combinations) { Values = StdResultArray("GetAllShearCapacitiesByLoadCombinationId", "Values", 0, 2, null, new object[] { LoadCombinationId, LoadLevelOrModeShape, AnalysisType }); Combinations = StdResultArray("GetAllShearCapacitiesByLoadCombinationId", "Combinations", 1, 2, null, new object[] { LoadCombinationId, LoadLevelOrModeShape, AnalysisType }); return 1; }
        public virtual int GetAllEnvelopeShearCapacities(global::AxisVM.EMinMaxType MinMaxType, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.EShearCapacity Component, ref global::System.Array Values, ref global::System.Array Combinations) { Values = StdResultArray("GetAllEnvelopeShearCapacities", "Values", 0, 2, null, new object[] { MinMaxType, AnalysisType, Component }); Combinations = StdResultArray("GetAllEnvelopeShearCapacities", "Combinations", 1, 2, null, new object[] { MinMaxType, AnalysisType, Component }); return 1; }
        public virtual int GetAllCriticalShearCapacities(global::AxisVM.EMinMaxType MinMaxType, global::AxisVM.ECombinationType CombinationType, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.EShearCapacity Component, ref global::System.Array Values, ref global::System.Array Combinations) { Values = StdResultArray("GetAllCriticalShearCapacities", "Values", 0, 2, null, new object[] { MinMaxType, CombinationType, AnalysisType, Component }); Combinations = StdResultArray("GetAllCriticalShearCapacities", "Combinations", 1, 2, null, new object[] { MinMaxType, CombinationType, AnalysisType, Component }); return 1; }
    }
}
namespace AxisVM.Standin
{
    public partial class StandinShearCapacity : global::AxisVM.Standin.StandinShearCapacityBase { }
}

namespace AxisVM.Standin
{
    public class StandinSpectrumBase : global::AxisVM.Standin.StandinObject, global::AxisVM.IAxisVMSpectrum, global::AxisVM.AxisVMSpectrum
    {
        public virtual global::AxisVM.ELongBoolean Disabled { get => StdGet<global::AxisVM.ELongBoolean>("Disabled"); }
        public virtual global::AxisVM.ELongBoolean Parametric { get => StdGet<global::AxisVM.ELongBoolean>("Parametric"); }
        public virtual int GetPoints(ref global::System.Array Points) { var st = StdFetch("Points", new object[] {  }); Points = StdPick(st, 0, Points) ?? global::System.Array.CreateInstance(typeof(int), 0); return 1; }
        public virtual int SetPoints(global::System.Array Points) { StdStore("Points", new object[] {  }, new object[] { Points }); return 1; }
        public virtual int GetSpectrumData_V153(ref global::AxisVM.RSpectrumData_V153 SpectrumData) { var st = StdFetch("SpectrumData_V153", new object[] {  }); SpectrumData = StdPick(st, 0, SpectrumData); return 1; }
        public virtual int SetSpectrumData_V153(ref global::AxisVM.RSpectrumData_V153 SpectrumData) { StdStore("SpectrumData_V153", new object[] {  }, new object[] { SpectrumData }); return 1; }
        public virtual int LoadFromFile(string FileName) { return 1; }
    }
}
namespace AxisVM.Standin
{
    public partial class StandinSpectrum : global::AxisVM.Standin.StandinSpectrumBase { }
}

namespace AxisVM.Standin
{
    public class StandinSpringParamBase : global::AxisVM.Standin.StandinObject, global::AxisVM.IAxisVMSpringParam, global::AxisVM.AxisVMSpringParam
    {
        public virtual global::AxisVM.RSpringParam_V161 FullRec_V161 { get => StdGet<global::AxisVM.RSpringParam_V161>("FullRec_V161"); set => StdSet("FullRec_V161", value); }
        public virtual global::System.Array FunctionPoints { get => StdGet<global::System.Array>("FunctionPoints"); set => StdSet("FunctionPoints", value); }
    }
}
namespace AxisVM.Standin
{
    public partial class StandinSpringParam : global::AxisVM.Standin.StandinSpringParamBase { }
}

namespace AxisVM.Standin
{
    public class StandinSpringParamsBase : global::AxisVM.Standin.StandinObject, global::AxisVM.IAxisVMSpringParams, global::AxisVM.AxisVMSpringParams
    {
        public virtual global::AxisVM.AxisVMSpringParam this[int Index] { get => StdChildAt<global::AxisVM.AxisVMSpringParam>(Index, () => new global::AxisVM.Standin.StandinSpringParam()); }
        public virtual int Count { get => StdCount; }
        public virtual int Add_V161(string Name, ref global::AxisVM.RSpringParam_V161 SpringParam) { return StdAddChild("Add_V161", () => new global::AxisVM.Standin.StandinSpringParam(), Name, null, Name, SpringParam); }
        public virtual int Delete(int Index) { return StdDelete(Index); }
        public virtual int IndexOfName(string Name) { return 0; }
        public virtual int IndexOfUID(int UID) { return StdIndexOfUid(UID); }
        public virtual int get_UID(int Index) { return StdUid(Index); }
        public virtual string get_Name(int Index) { return StdItemName(Index); }
    }
}
namespace AxisVM.Standin
{
    public partial class StandinSpringParams : global::AxisVM.Standin.StandinSpringParamsBase { }
}

namespace AxisVM.Standin
{
    public class StandinStagesBase : global::AxisVM.Standin.StandinObject, global::AxisVM.IAxisVMStages
    {
        public virtual int IsLineActive(int LineIndex, int StageIndex, out global::AxisVM.ELongBoolean Active) { Active = default(global::AxisVM.ELongBoolean); return 1; }
        public virtual int IsMemberActive(int MemberIndex, int StageIndex, out global::AxisVM.ELongBoolean Active) { Active = default(global::AxisVM.ELongBoolean); return 1; }
        public virtual int IsSurfaceActive(int SurfaceIndex, int StageIndex, out global::AxisVM.ELongBoolean Active) { Active = default(global::AxisVM.ELongBoolean); return 1; }
        public virtual int IsDomainActive(int DomainIndex, int StageIndex, out global::AxisVM.ELongBoolean Active) { Active = default(global::AxisVM.ELongBoolean); return 1; }
        public virtual int IsNodeSupportActive(int SupportIndex, int StageIndex, out global::AxisVM.ELongBoolean Active) { Active = default(global::AxisVM.ELongBoolean); return 1; }
        public virtual int IsMemberSupportActive(int SupportIndex, int StageIndex, out global::AxisVM.ELongBoolean Active) { Active = default(global::AxisVM.ELongBoolean); return 1; }
        public virtual int IsLinkActive(int LinkIndex, int StageIndex, out global::AxisVM.ELongBoolean Active) { Active = default(global::AxisVM.ELongBoolean); return 1; }
        public virtual int IsEdgeConnectionActive(int EdgeConnectionIndex, int StageIndex, out global::AxisVM.ELongBoolean Active) { Active = default(global::AxisVM.ELongBoolean); return 1; }
        public virtual int BulkGetLineAttr(int StageIndex, global::System.Array LineIds, out global::System.Array LineAttrs) { LineAttrs = global::System.Array.CreateInstance(typeof(global::AxisVM.RLineAttr_V161), 0); return 1; }
        public virtual int BulkGetMemberAttr(int StageIndex, global::System.Array MemberIds, out global::System.Array MemberAttrs) { MemberAttrs = global::System.Array.CreateInstance(typeof(global::AxisVM.RLineAttr_V161), 0); return 1; }
        public virtual int BulkGetDomainAttr(int StageIndex, global::System.Array DomainIds, out global::System.Array DomainAttrs) { DomainAttrs = global::System.Array.CreateInstance(typeof(global::AxisVM.RSurfaceAttr), 0); return 1; }
        public virtual int BulkGetSurfaceAttr(int StageIndex, global::System.Array SurfaceIDs, out global::System.Array SurfaceAttrs) { SurfaceAttrs = global::System.Array.CreateInstance(typeof(global::AxisVM.RSurfaceAttr), 0); return 1; }
        public virtual int BulkGetNodesSupportAttr(int StageIndex, global::System.Array SupportIDs, out global::System.Array NodalSupportAttrs) { NodalSupportAttrs = global::System.Array.CreateInstance(typeof(global::AxisVM.RBulkNodalSupportSpringParams), 0); return 1; }
        public virtual int BulkGetMemberSupportAttr(int StageIndex, global::System.Array SupportIDs, out global::System.Array MemberSupportAttrs) { MemberSupportAttrs = global::System.Array.CreateInstance(typeof(global::AxisVM.RBulkMemberWSSupport), 0); return 1; }
        public virtual int BulkGetDomainSupportAttr(int StageIndex, global::System.Array SupportIDs, out global::System.Array DomainSupportAttrs) { DomainSupportAttrs = global::System.Array.CreateInstance(typeof(global::AxisVM.RBulkDomainSupport), 0); return 1; }
        public virtual int IsNodeActive(int NodeIndex, int StageIndex, out global::AxisVM.ELongBoolean Active) { Active = default(global::AxisVM.ELongBoolean); return 1; }
        public virtual int BulkNodeActive(int StageIndex, out global::System.Array IsActive) { IsActive = global::System.Array.CreateInstance(typeof(int), 0); return 1; }
        public virtual int BulkLineActive(int StageIndex, out global::System.Array IsActive) { IsActive = global::System.Array.CreateInstance(typeof(int), 0); return 1; }
        public virtual int BulkMemberActive(int StageIndex, out global::System.Array IsActive) { IsActive = global::System.Array.CreateInstance(typeof(int), 0); return 1; }
        public virtual int BulkSurfaceActive(int StageIndex, out global::System.Array IsActive) { IsActive = global::System.Array.CreateInstance(typeof(int), 0); return 1; }
        public virtual int BulkDomainActive(int StageIndex, out global::System.Array IsActive) { IsActive = global::System.Array.CreateInstance(typeof(int), 0); return 1; }
        public virtual int BulkNodeSupportActive(int StageIndex, out global::System.Array IsActive) { IsActive = global::System.Array.CreateInstance(typeof(int), 0); return 1; }
        public virtual int BulkMemberSupportActive(int StageIndex, out global::System.Array IsActive) { IsActive = global::System.Array.CreateInstance(typeof(int), 0); return 1; }
        public virtual int BulkLinkActive(int StageIndex, out global::System.Array IsActive) { IsActive = global::System.Array.CreateInstance(typeof(int), 0); return 1; }
        public virtual int BulkEdgeConnectionActive(int StageIndex, out global::System.Array IsActive) { IsActive = global::System.Array.CreateInstance(typeof(int), 0); return 1; }
        public virtual int LineStateChange(int LineIndex, int StageIndex, out global::AxisVM.EItemStageChange StageChange, out global::AxisVM.ELongBoolean AttribChange) { StageChange = default(global::AxisVM.EItemStageChange); AttribChange = default(global::AxisVM.ELongBoolean); return 1; }
        public virtual int MemberStateChange(int MemberIndex, int StageIndex, out global::AxisVM.EItemStageChange StageChange, out global::AxisVM.ELongBoolean AttribChange) { StageChange = default(global::AxisVM.EItemStageChange); AttribChange = default(global::AxisVM.ELongBoolean); return 1; }
        public virtual int DomainStateChange(int DomainIndex, int StageIndex, out global::AxisVM.EItemStageChange StageChange, out global::AxisVM.ELongBoolean AttribChange) { StageChange = default(global::AxisVM.EItemStageChange); AttribChange = default(global::AxisVM.ELongBoolean); return 1; }
        public virtual int SurfaceStateChange(int SurfaceIndex, int StageIndex, out global::AxisVM.EItemStageChange StageChange, out global::AxisVM.ELongBoolean AttribChange) { StageChange = default(global::AxisVM.EItemStageChange); AttribChange = default(global::AxisVM.ELongBoolean); return 1; }
        public virtual int NodeSupportStateChange(int SupportIndex, int StageIndex, out global::AxisVM.EItemStageChange StageChange, out global::AxisVM.ELongBoolean AttribChange) { StageChange = default(global::AxisVM.EItemStageChange); AttribChange = default(global::AxisVM.ELongBoolean); return 1; }
        public virtual int MemberSupportStateChange(int SupportIndex, int StageIndex, out global::AxisVM.EItemStageChange StageChange, out global::AxisVM.ELongBoolean AttribChange) { StageChange = default(global::AxisVM.EItemStageChange); AttribChange = default(global::AxisVM.ELongBoolean); return 1; }
        public virtual int ActiveLoadCases(int StageIndex, out global::System.Array LoadCases) { LoadCases = global::System.Array.CreateInstance(typeof(int), 0); return 1; }
        public virtual int ActiveLoadCombinations(int StageIndex, out global::System.Array LoadCombinations) { LoadCombinations = global::System.Array.CreateInstance(typeof(int), 0); return 1; }
        public virtual int LinearStaticCalculatedStages(out global::System.Array CalculatedStages, out global::AxisVM.ELongBoolean FinalStageCalculated) { CalculatedStages = global::System.Array.CreateInstance(typeof(int), 0); FinalStageCalculated = default(global::AxisVM.ELongBoolean); return 1; }
        public virtual int Add(string Name, string Description, uint Color) { return StdAddNamed("Add", Name, Name, Description, Color); }
        public virtual int InsertBefore(int StageIndex, string Name, string Description, uint Color) { return 1; }
        public virtual int Delete(int StageIndex) { return StdDelete(StageIndex); }
        public virtual int AddSelectedToStage(int StageIndex) { return StdAdd("AddSelectedToStage", StageIndex); }
        public virtual int RemoveSelectedFromStage(int StageIndex) { return 1; }
        public virtual int AddPermLoadCases(int StageIndex, global::System.Array LoadCases) { return StdAdd("AddPermLoadCases", StageIndex, LoadCases); }
        public virtual int RemoveLoadCases(int StageIndex, global::System.Array LoadCases) { return 1; }
        public virtual int MergeStageWithNext(int StageIndex) { return 1; }
        public virtual int BulkMemberAttrOverride(int StageIndex, global::System.Array MemberIds, ref global::System.Array MemberAttrs) { return 1; }
        public virtual int BulkDomainAttrOverride(int StageIndex, global::System.Array DomainIds, ref global::System.Array DomainAttrs) { return 1; }
        public virtual int BulkNodesSupportAttrOverride(int StageIndex, global::System.Array SupportIDs, ref global::System.Array NodalSupportAttrs) { return 1; }
        public virtual int BulkMemberSupportAttrOverride(int StageIndex, global::System.Array SupportIDs, ref global::System.Array MemberSupportAttrs) { return 1; }
        public virtual int GetName(int StageIndex, out string Name) { var st = StdFetch("Name", new object[] { StageIndex }); Name = ""; Name = StdPick(st, 0, Name) ?? ""; return 1; }
        public virtual int SetName(int StageIndex, ref string Name) { StdStore("Name", new object[] { StageIndex }, new object[] { Name }); return 1; }
        public virtual int GetDescription(int StageIndex, out string Description) { var st = StdFetch("Description", new object[] { StageIndex }); Description = ""; Description = StdPick(st, 0, Description) ?? ""; return 1; }
        public virtual int SetDescription(int StageIndex, ref string Description) { StdStore("Description", new object[] { StageIndex }, new object[] { Description }); return 1; }
        public virtual int AddTempLoadCases(int StageIndex, global::System.Array LoadCases) { return StdAdd("AddTempLoadCases", StageIndex, LoadCases); }
        public virtual int GetPermLoadCases(int StageIndex, global::System.Array LoadCases) { return 1; }
        public virtual int GetTempLoadCases(int StageIndex, global::System.Array LoadCases) { return 1; }
        public virtual int BulkMemberAttrReset(int StageIndex, global::System.Array MemberIds) { return 1; }
        public virtual int BulkDomainAttrReset(int StageIndex, global::System.Array DomainIds) { return 1; }
        public virtual int BulkNodesSupportAttrReset(int StageIndex, global::System.Array SupportIDs) { return 1; }
        public virtual int BulkMemberSupportAttrReset(int StageIndex, global::System.Array SupportIDs) { return 1; }
        public virtual int Exchange(int StageIndex1, int StageIndex2) { return 1; }
    }
}
namespace AxisVM.Standin
{
    public partial class StandinStages : global::AxisVM.Standin.StandinStagesBase { }
}

namespace AxisVM.Standin
{
    public class StandinSteelDesignMembersBase : global::AxisVM.Standin.StandinObject, global::AxisVM.IAxisVMSteelDesignMembers, global::AxisVM.AxisVMSteelDesignMembers
    {
        public virtual int Count { get => StdCount; }
        public virtual int BulkAdd(ref global::System.Array LineIds, ref global::System.Array DesignMemberIds) { DesignMemberIds = StdBulkAdd("BulkAdd", LineIds); return DesignMemberIds.Length; }
        public virtual int BulkAdd_V172(ref global::System.Array LineIds, ref global::System.Array DesignMemberIds) { DesignMemberIds = StdBulkAdd("BulkAdd_V172", LineIds); return DesignMemberIds.Length; }
        public virtual int GetLineIds(int Index, ref global::System.Array LineIds) { var st = StdFetch("LineIds", new object[] { Index }); LineIds = StdPick(st, 0, LineIds) ?? global::System.Array.CreateInstance(typeof(int), 0); return 1; }
        public virtual int SetLateralSupports(int Index, ref global::System.Array LateralSupports) { StdStore("LateralSupports", new object[] { Index }, new object[] { LateralSupports }); return 1; }
        public virtual int Clear() { return StdClear(); }
        public virtual int DeleteSelected() { return 1; }
        public virtual int SelectAll(global::AxisVM.ELongBoolean Select) { return 1; }
        public virtual void set_CrossSetionID(int Index, int Value) { StdSet("CrossSetionID", Value, Index);  }
        public virtual global::AxisVM.ELongBoolean get_Selected(int Index) { return StdGet<global::AxisVM.ELongBoolean>("Selected", Index); }
        public virtual void set_Selected(int Index, global::AxisVM.ELongBoolean Value) { StdSet("Selected", Value, Index);  }
    }
}
namespace AxisVM.Standin
{
    public partial class StandinSteelDesignMembers : global::AxisVM.Standin.StandinSteelDesignMembersBase { }
}

namespace AxisVM.Standin
{
    public class StandinStoreysBase : global::AxisVM.Standin.StandinObject, global::AxisVM.IAxisVMStoreys, global::AxisVM.AxisVMStoreys
    {
        public virtual int Count { get => StdCount; }
        public virtual global::AxisVM.ELongBoolean HasEmptyStorey { get => StdGet<global::AxisVM.ELongBoolean>("HasEmptyStorey"); }
        public virtual int GetItem(int Index, ref string Name, ref int Id, ref double Height, ref double Z) { var st = StdFetch("Item", new object[] { Index }); Name = StdPick(st, 0, Name) ?? ""; Id = StdPick(st, 1, Id); Height = StdPick(st, 2, Height); Z = StdPick(st, 3, Z); return 1; }
        public virtual int IndexOfZ(double Z) { return 0; }
        public virtual int Delete(int Index) { return StdDelete(Index); }
        public virtual int DeleteEmptyStoreys() { return 1; }
        public virtual int Add(double Z, string Name) { return StdAddNamed("Add", Name, Z, Name); }
    }
}
namespace AxisVM.Standin
{
    public partial class StandinStoreys : global::AxisVM.Standin.StandinStoreysBase { }
}

namespace AxisVM.Standin
{
    public class StandinStressesBase : global::AxisVM.Standin.StandinObject, global::AxisVM.IAxisVMStresses
    {
        public virtual int EnvelopeUID { get => StdGet<int>("EnvelopeUID"); set => StdSet("EnvelopeUID", value); }
        public virtual global::AxisVM.ELongBoolean IndependentStressPoints { get => StdGet<global::AxisVM.ELongBoolean>("IndependentStressPoints"); set => StdSet("IndependentStressPoints", value); }
        public virtual int GetAllXLAMSurfaceEfficienciesByLoadCaseId(int LoadCaseId, int LoadLevelOrModeShape, global::AxisVM.EAnalysisType AnalysisType, ref global::System.Array Values) { Values = StdResultArray("GetAllXLAMSurfaceEfficienciesByLoadCaseId", "Values", 0, 1, null, new object[] { LoadCaseId, LoadLevelOrModeShape, AnalysisType }); return 1; }
        public virtual int GetAllXLAMSurfaceEfficienciesByLoadCombinationId(int LoadCombinationId, int LoadLevelOrModeShape, global::AxisVM.EAnalysisType AnalysisType, ref global::System.Array Values) { Values = StdResultArray("GetAllXLAMSurfaceEfficienciesByLoadCombinationId", "Values", 0, 1, null, new object[] { LoadCombinationId, LoadLevelOrModeShape, AnalysisType }); return 1; }
        public virtual int GetAllEnvelopeXLAMSurfaceEfficiencies(int EnvelopeUID, global::AxisVM.EMinMaxType MinMaxType, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.EXLAMSurfaceEfficiency Component, ref global::System.Array Values) { Values = StdResultArray("GetAllEnvelopeXLAMSurfaceEfficiencies", "Values", 0, 1, null, new object[] { EnvelopeUID, MinMaxType, AnalysisType, Component }); return 1; }
        public virtual int GetAllCriticalXLAMSurfaceEfficiencies(global::AxisVM.EMinMaxType MinMaxType, global::AxisVM.ECombinationType CombinationType, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.EXLAMSurfaceEfficiency Component, ref global::System.Array Values) { Values = StdResultArray("GetAllCriticalXLAMSurfaceEfficiencies", "Values", 0, 1, null, new object[] { MinMaxType, CombinationType, AnalysisType, Component }); return 1; }
        public virtual int GetAllXLAMSurfaceStressesByLoadCaseId(int LoadCaseId, int LoadLevelOrModeShape, global::AxisVM.EAnalysisType AnalysisType, ref global::System.Array Values) { Values = StdResultArray("GetAllXLAMSurfaceStressesByLoadCaseId", "Values", 0, 1, null, new object[] { LoadCaseId, LoadLevelOrModeShape, AnalysisType }); return 1; }
        public virtual int GetAllXLAMSurfaceStressesByLoadCombinationId(int LoadCombinationId, int LoadLevelOrModeShape, global::AxisVM.EAnalysisType AnalysisType, ref global::System.Array Values) { Values = StdResultArray("GetAllXLAMSurfaceStressesByLoadCombinationId", "Values", 0, 1, null, new object[] { LoadCombinationId, LoadLevelOrModeShape, AnalysisType }); return 1; }
        public virtual int GetAllEnvelopeXLAMSurfaceStresses(int EnvelopeUID, global::AxisVM.EMinMaxType MinMaxType, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.EXLAMSurfaceStress Component, ref global::System.Array Values) { Values = StdResultArray("GetAllEnvelopeXLAMSurfaceStresses", "Values", 0, 1, null, new object[] { EnvelopeUID, MinMaxType, AnalysisType, Component }); return 1; }
        public virtual int GetAllCriticalXLAMSurfaceStresses(global::AxisVM.EMinMaxType MinMaxType, global::AxisVM.ECombinationType CombinationType, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.EXLAMSurfaceStress Component, ref global::System.Array Values) { Values = StdResultArray("GetAllCriticalXLAMSurfaceStresses", "Values", 0, 1, null, new object[] { MinMaxType, CombinationType, AnalysisType, Component }); return 1; }
        public virtual int GetEnvelopeLineStress(int Id, int PointCount, global::AxisVM.EMinMaxType MinMaxType, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.ELineStress Component, ref global::AxisVM.RLineStressValues Values, ref double PositionX, ref string Combination) { return 1; }
        public virtual int GetCriticalLineStress(int Id, int PointCount, global::AxisVM.EMinMaxType MinMaxType, global::AxisVM.ECombinationType CombinationType, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.ELineStress Component, ref global::AxisVM.RLineStressValues Values, ref double PositionX, ref string Combination) { return 1; }
        public virtual int GetXLAMSurfaceStressesByLoadCaseId(int Id, int LoadCaseId, int LoadLevelOrModeShape, global::AxisVM.EAnalysisType AnalysisType, out global::AxisVM.RXLAMSurfaceStresses Values) { Values = default(global::AxisVM.RXLAMSurfaceStresses); return 1; }
        public virtual int GetXLAMSurfaceStressesByLoadCombinationId(int Id, int LoadCombinationId, int LoadLevelOrModeShape, global::AxisVM.EAnalysisType AnalysisType, out global::AxisVM.RXLAMSurfaceStresses Values) { Values = default(global::AxisVM.RXLAMSurfaceStresses); return 1; }
        public virtual int GetEnvelopeXLAMSurfaceStresses(int Id, int EnvelopeUID, global::AxisVM.EMinMaxType MinMaxType, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.EXLAMSurfaceStress Component, out global::AxisVM.RXLAMSurfaceStresses Values) { Values = default(global::AxisVM.RXLAMSurfaceStresses); return 1; }
        public virtual int GetCriticalXLAMSurfaceStresses(int Id, global::AxisVM.EMinMaxType MinMaxType, global::AxisVM.ECombinationType CombinationType, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.EXLAMSurfaceStress Component, out global::AxisVM.RXLAMSurfaceStresses Values) { Values = default(global::AxisVM.RXLAMSurfaceStresses); return 1; }
        public virtual int GetEnvelopeXLAMSurfaceStress2(int Id, int LoadCaseOrCombinationId, global::AxisVM.ESurfaceVertexType SurfaceVertexType, int MidLineId, global::AxisVM.EMinMaxType MinMaxType, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.EXLAMSurfaceStress Component, ref global::AxisVM.RXLAMSurfaceStressValues Values, ref string Combination) { return 1; }
        public virtual int GetCriticalXLAMSurfaceStress2(int Id, global::AxisVM.ESurfaceVertexType SurfaceVertexType, int MidLineId, global::AxisVM.EMinMaxType MinMaxType, global::AxisVM.ECombinationType CombinationType, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.EXLAMSurfaceStress Component, ref global::AxisVM.RXLAMSurfaceStressValues Values, ref string Combination) { return 1; }
        public virtual int GetEnvelopeXLAMSurfaceEfficiency2(int Id, int EnvelopeUID, global::AxisVM.ESurfaceVertexType SurfaceVertexType, int SetId, global::AxisVM.EMinMaxType MinMaxType, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.EXLAMSurfaceEfficiency Component, ref global::AxisVM.RXLAMSurfaceEfficiencyValues Values, ref string Combination) { return 1; }
        public virtual int GetCriticalXLAMSurfaceEfficiency2(int Id, global::AxisVM.ESurfaceVertexType SurfaceVertexType, int SetId, global::AxisVM.EMinMaxType MinMaxType, global::AxisVM.ECombinationType CombinationType, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.EXLAMSurfaceEfficiency Component, ref global::AxisVM.RXLAMSurfaceEfficiencyValues Values, ref string Combination) { return 1; }
        public virtual int GetLineStressesByLoadCaseId(int Id, int LoadCaseId, int LoadLevelOrModeShape, global::AxisVM.EAnalysisType AnalysisType, ref global::System.Array Values, ref global::System.Array PositionsX) { Values = StdResultArray("GetLineStressesByLoadCaseId", "Values", 0, 2, null, new object[] { Id, LoadCaseId, LoadLevelOrModeShape, AnalysisType }); PositionsX = StdResultArray("GetLineStressesByLoadCaseId", "PositionsX", 1, 2, null, new object[] { Id, LoadCaseId, LoadLevelOrModeShape, AnalysisType }); return 1; }
        public virtual int GetLineStressesByLoadCombinationId(int Id, int LoadCombinationId, int LoadLevelOrModeShape, global::AxisVM.EAnalysisType AnalysisType, ref global::System.Array Values, ref global::System.Array PositionsX) { Values = StdResultArray("GetLineStressesByLoadCombinationId", "Values", 0, 2, null, new object[] { Id, LoadCombinationId, LoadLevelOrModeShape, AnalysisType }); PositionsX = StdResultArray("GetLineStressesByLoadCombinationId", "PositionsX", 1, 2, null, new object[] { Id, LoadCombinationId, LoadLevelOrModeShape, AnalysisType }); return 1; }
        public virtual int GetEnvelopeLineStresses(int Id, global::AxisVM.EMinMaxType MinMaxType, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.ELineStress Component, ref global::System.Array Values, ref global::System.Array PositionsX) { Values = StdResultArray("GetEnvelopeLineStresses", "Values", 0, 2, null, new object[] { Id, MinMaxType, AnalysisType, Component }); PositionsX = StdResultArray("GetEnvelopeLineStresses", "PositionsX", 1, 2, null, new object[] { Id, MinMaxType, AnalysisType, Component }); return 1; }
        public virtual int GetCriticalLineStresses(int Id, global::AxisVM.EMinMaxType MinMaxType, global::AxisVM.ECombinationType CombinationType, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.ELineStress Component, ref global::System.Array Values, ref global::System.Array PositionsX) { Values = StdResultArray("GetCriticalLineStresses", "Values", 0, 2, null, new object[] { Id, MinMaxType, CombinationType, AnalysisType, Component }); PositionsX = StdResultArray("GetCriticalLineStresses", "PositionsX", 1, 2, null, new object[] { Id, MinMaxType, CombinationType, AnalysisType, Component }); return 1; }
        public virtual int GetAllSurfaceStressesByLoadCaseId(int LoadCaseId, int LoadLevelOrModeShape, global::AxisVM.EAnalysisType AnalysisType, ref global::System.Array Values) { Values = StdResultArray("GetAllSurfaceStressesByLoadCaseId", "Values", 0, 1, null, new object[] { LoadCaseId, LoadLevelOrModeShape, AnalysisType }); return 1; }
        public virtual int GetAllSurfaceStressesByLoadCombinationId(int LoadCombinationId, int LoadLevelOrModeShape, global::AxisVM.EAnalysisType AnalysisType, ref global::System.Array Values) { Values = StdResultArray("GetAllSurfaceStressesByLoadCombinationId", "Values", 0, 1, null, new object[] { LoadCombinationId, LoadLevelOrModeShape, AnalysisType }); return 1; }
        public virtual int GetAllEnvelopeSurfaceStresses(global::AxisVM.EMinMaxType MinMaxType, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.ESurfaceStress Component, ref global::System.Array Values) { Values = StdResultArray("GetAllEnvelopeSurfaceStresses", "Values", 0, 1, null, new object[] { MinMaxType, AnalysisType, Component }); return 1; }
        public virtual int GetAllCriticalSurfaceStresses(global::AxisVM.EMinMaxType MinMaxType, global::AxisVM.EVariabilityType VariabilityType, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.ESurfaceStress Component, ref global::System.Array Values) { Values = StdResultArray("GetAllCriticalSurfaceStresses", "Values", 0, 1, null, new object[] { MinMaxType, VariabilityType, AnalysisType, Component }); return 1; }
        public virtual int GetAllMemberStressesByLoadCaseId(int LoadCaseId, int LoadLevelOrModeShape, global::AxisVM.EAnalysisType AnalysisType, ref global::System.Array Values, ref global::System.Array Values2, ref global::System.Array PositionsX) { Values = StdResultArray("GetAllMemberStressesByLoadCaseId", "Values", 0, 3, null, new object[] { LoadCaseId, LoadLevelOrModeShape, AnalysisType }); Values2 = StdResultArray("GetAllMemberStressesByLoadCaseId", "Values2", 1, 3, null, new object[] { LoadCaseId, LoadLevelOrModeShape, AnalysisType }); PositionsX = StdResultArray("GetAllMemberStressesByLoadCaseId", "PositionsX", 2, 3, null, new object[] { LoadCaseId, LoadLevelOrModeShape, AnalysisType }); return 1; }
        public virtual int GetAllMemberStressesByLoadCombinationId(int LoadCombinationId, int LoadLevelOrModeShape, global::AxisVM.EAnalysisType AnalysisType, ref global::System.Array Values, ref global::System.Array Values2, ref global::System.Array PositionsX) { Values = StdResultArray("GetAllMemberStressesByLoadCombinationId", "Values", 0, 3, null, new object[] { LoadCombinationId, LoadLevelOrModeShape, AnalysisType }); Values2 = StdResultArray("GetAllMemberStressesByLoadCombinationId", "Values2", 1, 3, null, new object[] { LoadCombinationId, LoadLevelOrModeShape, AnalysisType }); PositionsX = StdResultArray("GetAllMemberStressesByLoadCombinationId", "PositionsX", 2, 3, null, new object[] { LoadCombinationId, LoadLevelOrModeShape, AnalysisType }); return 1; }
        public virtual int GetAllEnvelopeMemberStresses(global::AxisVM.EMinMaxType MinMaxType, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.ELineStress Component, ref global::System.Array Values, ref global::System.Array Values2, ref global::System.Array PositionsX) { Values = StdResultArray("GetAllEnvelopeMemberStresses", "Values", 0, 3, null, new object[] { MinMaxType, AnalysisType, Component }); Values2 = StdResultArray("GetAllEnvelopeMemberStresses", "Values2", 1, 3, null, new object[] { MinMaxType, AnalysisType, Component }); PositionsX = StdResultArray("GetAllEnvelopeMemberStresses", "PositionsX", 2, 3, null, new object[] { MinMaxType, AnalysisType, Component }); return 1; }
        public virtual int GetAllCriticalMemberStresses(global::AxisVM.EMinMaxType MinMaxType, global::AxisVM.EVariabilityType VariabilityType, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.ELineStress Component, ref global::System.Array Values, ref global::System.Array Values2, ref global::System.Array PositionsX) { Values = StdResultArray("GetAllCriticalMemberStresses", "Values", 0, 3, null, new object[] { MinMaxType, VariabilityType, AnalysisType, Component }); Values2 = StdResultArray("GetAllCriticalMemberStresses", "Values2", 1, 3, null, new object[] { MinMaxType, VariabilityType, AnalysisType, Component }); PositionsX = StdResultArray("GetAllCriticalMemberStresses", "PositionsX", 2, 3, null, new object[] { MinMaxType, VariabilityType, AnalysisType, Component }); return 1; }
        public virtual int GetXLAMSurfaceEfficienciesByLoadCaseId(int Id, int LoadCaseId, int LoadLevelOrModeShape, global::AxisVM.EAnalysisType AnalysisType, ref global::AxisVM.RXLAMSurfaceEfficiencies Values) { return 1; }
        public virtual int GetXLAMSurfaceEfficienciesByLoadCombinationId(int Id, int LoadCombinationId, int LoadLevelOrModeShape, global::AxisVM.EAnalysisType AnalysisType, ref global::AxisVM.RXLAMSurfaceEfficiencies Values) { return 1; }
        public virtual int GetEnvelopeXLAMSurfaceEfficiencies(int Id, int EnvelopeUID, global::AxisVM.EMinMaxType MinMaxType, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.EXLAMSurfaceEfficiency Component, ref global::AxisVM.RXLAMSurfaceEfficiencies Values) { return 1; }
        public virtual int GetCriticalXLAMSurfaceEfficiencies(int Id, global::AxisVM.EMinMaxType MinMaxType, global::AxisVM.EVariabilityType VariabilityType, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.EXLAMSurfaceEfficiency Component, ref global::AxisVM.RXLAMSurfaceEfficiencies Values) { return 1; }
        public virtual int GetAllLineStressesByLoadCaseId(int LoadCaseId, int LoadLevelOrModeShape, global::AxisVM.EAnalysisType AnalysisType, ref global::System.Array SectionCount, ref global::System.Array Values, ref global::System.Array PositionsX) { SectionCount = StdResultArray("GetAllLineStressesByLoadCaseId", "SectionCount", 0, 3, null, new object[] { LoadCaseId, LoadLevelOrModeShape, AnalysisType }); Values = StdResultArray("GetAllLineStressesByLoadCaseId", "Values", 1, 3, null, new object[] { LoadCaseId, LoadLevelOrModeShape, AnalysisType }); PositionsX = StdResultArray("GetAllLineStressesByLoadCaseId", "PositionsX", 2, 3, null, new object[] { LoadCaseId, LoadLevelOrModeShape, AnalysisType }); return 1; }
        public virtual int GetAllLineStressesByLoadCombinationId(int LoadCombinationId, int LoadLevelOrModeShape, global::AxisVM.EAnalysisType AnalysisType, ref global::System.Array SectionCount, ref global::System.Array Values, ref global::System.Array PositionsX) { SectionCount = StdResultArray("GetAllLineStressesByLoadCombinationId", "SectionCount", 0, 3, null, new object[] { LoadCombinationId, LoadLevelOrModeShape, AnalysisType }); Values = StdResultArray("GetAllLineStressesByLoadCombinationId", "Values", 1, 3, null, new object[] { LoadCombinationId, LoadLevelOrModeShape, AnalysisType }); PositionsX = StdResultArray("GetAllLineStressesByLoadCombinationId", "PositionsX", 2, 3, null, new object[] { LoadCombinationId, LoadLevelOrModeShape, AnalysisType }); return 1; }
        public virtual int GetAllEnvelopeLineStresses(global::AxisVM.EMinMaxType MinMaxType, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.ELineStress Component, ref global::System.Array SectionCount, ref global::System.Array Values, ref global::System.Array PositionsX) { SectionCount = StdResultArray("GetAllEnvelopeLineStresses", "SectionCount", 0, 3, null, new object[] { MinMaxType, AnalysisType, Component }); Values = StdResultArray("GetAllEnvelopeLineStresses", "Values", 1, 3, null, new object[] { MinMaxType, AnalysisType, Component }); PositionsX = StdResultArray("GetAllEnvelopeLineStresses", "PositionsX", 2, 3, null, new object[] { MinMaxType, AnalysisType, Component }); return 1; }
        public virtual int GetAllCriticalLineStresses(global::AxisVM.EMinMaxType MinMaxType, global::AxisVM.ECombinationType CombinationType, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.ELineStress Component, ref global::System.Array SectionCount, ref global::System.Array Values, ref global::System.Array PositionsX) { SectionCount = StdResultArray("GetAllCriticalLineStresses", "SectionCount", 0, 3, null, new object[] { MinMaxType, CombinationType, AnalysisType, Component }); Values = StdResultArray("GetAllCriticalLineStresses", "Values", 1, 3, null, new object[] { MinMaxType, CombinationType, AnalysisType, Component }); PositionsX = StdResultArray("GetAllCriticalLineStresses", "PositionsX", 2, 3, null, new object[] { MinMaxType, CombinationType, AnalysisType, Component }); return 1; }
        public virtual int GetSurfaceStressesByLoadCaseId(int Id, int LoadCaseId, int LoadLevelOrModeShape, global::AxisVM.EAnalysisType AnalysisType, ref global::AxisVM.RSurfaceStresses Values) { return 1; }
        public virtual int GetSurfaceStressesByLoadCombinationId(int Id, int LoadCombinationId, int LoadLevelOrModeShape, global::AxisVM.EAnalysisType AnalysisType, ref global::AxisVM.RSurfaceStresses Values) { return 1; }
        public virtual int GetEnvelopeSurfaceStresses(int Id, global::AxisVM.EMinMaxType MinMaxType, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.ESurfaceStress Component, ref global::AxisVM.RSurfaceStresses Values) { return 1; }
        public virtual int GetCriticalSurfaceStresses(int Id, global::AxisVM.EMinMaxType MinMaxType, global::AxisVM.ECombinationType CombinationType, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.ESurfaceStress Component, ref global::AxisVM.RSurfaceStresses Values) { return 1; }
        public virtual int GetEnvelopeSurfaceStress(int Id, global::AxisVM.ESurfaceVertexType SurfaceVertexType, int PointId, global::AxisVM.ESurfaceStressPosition SurfaceStressPosition, global::AxisVM.EMinMaxType MinMaxType, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.ESurfaceStress Component, ref global::AxisVM.RSurfaceStressValues Values, ref string Combination) { return 1; }
        public virtual int GetCriticalSurfaceStress(int Id, global::AxisVM.ESurfaceVertexType SurfaceVertexType, int PointId, global::AxisVM.ESurfaceStressPosition SurfaceStressPosition, global::AxisVM.EMinMaxType MinMaxType, global::AxisVM.ECombinationType CombinationType, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.ESurfaceStress Component, ref global::AxisVM.RSurfaceStressValues Values, ref string Combination) { return 1; }
        public virtual int GetMemberStressesByLoadCaseId(int Id, int LoadCaseId, int LoadLevelOrModeShape, global::AxisVM.EAnalysisType AnalysisType, ref global::System.Array Values, ref global::System.Array PositionsX) { Values = StdResultArray("GetMemberStressesByLoadCaseId", "Values", 0, 2, null, new object[] { Id, LoadCaseId, LoadLevelOrModeShape, AnalysisType }); PositionsX = StdResultArray("GetMemberStressesByLoadCaseId", "PositionsX", 1, 2, null, new object[] { Id, LoadCaseId, LoadLevelOrModeShape, AnalysisType }); return 1; }
        public virtual int GetMemberStressesByLoadCombinationId(int Id, int LoadCombinationId, int LoadLevelOrModeShape, global::AxisVM.EAnalysisType AnalysisType, ref global::System.Array Values, ref global::System.Array PositionsX) { Values = StdResultArray("GetMemberStressesByLoadCombinationId", "Values", 0, 2, null, new object[] { Id, LoadCombinationId, LoadLevelOrModeShape, AnalysisType }); PositionsX = StdResultArray("GetMemberStressesByLoadCombinationId", "PositionsX", 1, 2, null, new object[] { Id, LoadCombinationId, LoadLevelOrModeShape, AnalysisType }); return 1; }
        public virtual int GetEnvelopeMemberStresses(int Id, int EnvelopeUID, global::AxisVM.EMinMaxType MinMaxType, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.ELineStress Component, ref global::System.Array Values, ref global::System.Array PositionsX) { Values = StdResultArray("GetEnvelopeMemberStresses", "Values", 0, 2, null, new object[] { Id, EnvelopeUID, MinMaxType, AnalysisType, Component }); PositionsX = StdResultArray("GetEnvelopeMemberStresses", "PositionsX", 1, 2, null, new object[] { Id, EnvelopeUID, MinMaxType, AnalysisType, Component }); return 1; }
        public virtual int GetCriticalMemberStresses(int Id, global::AxisVM.EMinMaxType MinMaxType, global::AxisVM.ECombinationType CombinationType, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.ELineStress Component, ref global::System.Array Values, ref global::System.Array PositionsX) { Values = StdResultArray("GetCriticalMemberStresses", "Values", 0, 2, null, new object[] { Id, MinMaxType, CombinationType, AnalysisType, Component }); PositionsX = StdResultArray("GetCriticalMemberStresses", "PositionsX", 1, 2, null, new object[] { Id, MinMaxType, CombinationType, AnalysisType, Component }); return 1; }
    }
}
namespace AxisVM.Standin
{
    public partial class StandinStresses : global::AxisVM.Standin.StandinStressesBase { }
}

namespace AxisVM.Standin
{
    public class StandinSurfaceBase : global::AxisVM.Standin.StandinObject, global::AxisVM.IAxisVMSurface, global::AxisVM.AxisVMSurface
    {
        public virtual int PointCount { get => StdGet<int>("PointCount"); }
        public virtual int GetContourPoints(ref global::System.Array ContourPoints) { var st = StdFetch("ContourPoints", new object[] {  }); ContourPoints = StdPick(st, 0, ContourPoints) ?? global::System.Array.CreateInstance(typeof(int), 0); return 1; }
        public virtual int GetMidPoints(ref global::System.Array MidPoints) { var st = StdFetch("MidPoints", new object[] {  }); MidPoints = StdPick(st, 0, MidPoints) ?? global::System.Array.CreateInstance(typeof(int), 0); return 1; }
        public virtual int GetNormalVector(ref global::AxisVM.RPoint3d NormalVector) { var st = StdFetch("NormalVector", new object[] {  }); NormalVector = StdPick(st, 0, NormalVector); return 1; }
    }
}
namespace AxisVM.Standin
{
    public partial class StandinSurface : global::AxisVM.Standin.StandinSurfaceBase { }
}

namespace AxisVM.Standin
{
    public class StandinSurfacesBase : global::AxisVM.Standin.StandinObject, global::AxisVM.IAxisVMSurfaces, global::AxisVM.AxisVMSurfaces
    {
        public virtual int Count { get => StdCount; }
        public virtual global::AxisVM.AxisVMSurface this[int Index] { get => StdChildAt<global::AxisVM.AxisVMSurface>(Index, () => new global::AxisVM.Standin.StandinSurface()); }
        public virtual int BulkAdd(global::System.Array Surfaces, ref global::System.Array SurfaceIds) { SurfaceIds = StdBulkAdd("BulkAdd", Surfaces); return SurfaceIds.Length; }
        public virtual int BulkSetSurfaces(global::System.Array SurfaceIds, global::System.Array Surfaces) { return StdBulkStore("Surfaces", SurfaceIds, Surfaces); }
        public virtual int BulkGetSurfaceSupports(global::System.Array SurfaceIds, ref global::System.Array SurfaceSupportIds) { SurfaceSupportIds = StdBulkFetch("SurfaceSupports", SurfaceIds, 0, null); return SurfaceIds == null ? 0 : SurfaceIds.Length; }
        public virtual int SelectAll(global::AxisVM.ELongBoolean Select) { return 1; }
        public virtual global::AxisVM.ELongBoolean get_Selected(int Index) { return StdGet<global::AxisVM.ELongBoolean>("Selected", Index); }
        public virtual void set_Selected(int Index, global::AxisVM.ELongBoolean Value) { StdSet("Selected", Value, Index);  }
        public virtual int get_UID(int Index) { return StdUid(Index); }
        public virtual int get_IndexOfUID(int UID) { return StdIndexOfUid(UID); }
    }
}
namespace AxisVM.Standin
{
    public partial class StandinSurfaces : global::AxisVM.Standin.StandinSurfacesBase { }
}

namespace AxisVM.Standin
{
    public class StandinSurfaceSupportBase : global::AxisVM.Standin.StandinObject, global::AxisVM.IAxisVMSurfaceSupport
    {
        public virtual int SurfaceId { get => StdGet<int>("SurfaceId"); }
    }
}
namespace AxisVM.Standin
{
    public partial class StandinSurfaceSupport : global::AxisVM.Standin.StandinSurfaceSupportBase { }
}

namespace AxisVM.Standin
{
    public class StandinSurfaceSupportsBase : global::AxisVM.Standin.StandinObject, global::AxisVM.IAxisVMSurfaceSupports, global::AxisVM.AxisVMSurfaceSupports
    {
        public virtual int Count { get => StdCount; }
        public virtual global::AxisVM.IAxisVMSurfaceSupport this[int Index] { get => StdChildAt<global::AxisVM.IAxisVMSurfaceSupport>(Index, () => new global::AxisVM.Standin.StandinSurfaceSupport()); }
        public virtual int AddSurfaceElasticFoundation(int SurfaceId, global::AxisVM.RStiffnessesXYZ Stiffnesses, global::AxisVM.RNonLinearityXYZ NonLinearity, global::AxisVM.RResistancesXYZ Resistances) { return StdAddChild("AddSurfaceElasticFoundation", () => new global::AxisVM.Standin.StandinSurfaceSupport(), null, new object[] { "SurfaceId", SurfaceId }, SurfaceId, Stiffnesses, NonLinearity, Resistances); }
        public virtual int AddSurfacePasternakFoundation(int SurfaceId, global::AxisVM.RStiffnessesXYZ Stiffnesses, double Shear, global::AxisVM.RNonLinearityXYZ NonLinearity, global::AxisVM.RResistancesXYZ Resistances) { return StdAddChild("AddSurfacePasternakFoundation", () => new global::AxisVM.Standin.StandinSurfaceSupport(), null, new object[] { "SurfaceId", SurfaceId }, SurfaceId, Stiffnesses, Shear, NonLinearity, Resistances); }
        public virtual int BulkGetSurfaces(global::System.Array SurfaceSupportIds, ref global::System.Array SurfaceIds) { SurfaceIds = StdBulkFetch("Surfaces", SurfaceSupportIds, 0, null); return SurfaceSupportIds == null ? 0 : SurfaceSupportIds.Length; }
        public virtual int Delete(int Index) { return StdDelete(Index); }
        public virtual global::AxisVM.ELongBoolean get_Selected(int Index) { return StdGet<global::AxisVM.ELongBoolean>("Selected", Index); }
        public virtual void set_Selected(int Index, global::AxisVM.ELongBoolean Value) { StdSet("Selected", Value, Index);  }
        public virtual int AddSurfaceElasticFoundation(int SurfaceId, ref global::AxisVM.RStiffnessesXYZ Stiffnesses, ref global::AxisVM.RNonLinearityXYZ NonLinearity, ref global::AxisVM.RResistancesXYZ Resistances) { return StdAddChild("AddSurfaceElasticFoundation", () => new global::AxisVM.Standin.StandinSurfaceSupport(), null, new object[] { "SurfaceId", SurfaceId }, SurfaceId, Stiffnesses, NonLinearity, Resistances); }
        public virtual int AddSurfacePasternakFoundation(int SurfaceId, ref global::AxisVM.RStiffnessesXYZ Stiffnesses, double Shear, ref global::AxisVM.RNonLinearityXYZ NonLinearity, ref global::AxisVM.RResistancesXYZ Resistances) { return StdAddChild("AddSurfacePasternakFoundation", () => new global::AxisVM.Standin.StandinSurfaceSupport(), null, new object[] { "SurfaceId", SurfaceId }, SurfaceId, Stiffnesses, Shear, NonLinearity, Resistances); }
    }
}
namespace AxisVM.Standin
{
    public partial class StandinSurfaceSupports : global::AxisVM.Standin.StandinSurfaceSupportsBase { }
}

namespace AxisVM.Standin
{
    public class StandinTimberDesignMembersBase : global::AxisVM.Standin.StandinObject, global::AxisVM.IAxisVMTimberDesignMembers, global::AxisVM.AxisVMTimberDesignMembers
    {
        public virtual int Count { get => StdCount; }
        public virtual int BulkAdd(ref global::System.Array LineIds, ref global::System.Array DesignMemberIds) { DesignMemberIds = StdBulkAdd("BulkAdd", LineIds); return DesignMemberIds.Length; }
        public virtual int GetLineIds(int Index, ref global::System.Array LineIds) { var st = StdFetch("LineIds", new object[] { Index }); LineIds = StdPick(st, 0, LineIds) ?? global::System.Array.CreateInstance(typeof(int), 0); return 1; }
        public virtual int Clear() { return StdClear(); }
        public virtual int DeleteSelected() { return 1; }
        public virtual int SelectAll(global::AxisVM.ELongBoolean Select) { return 1; }
        public virtual global::AxisVM.ELongBoolean get_Selected(int Index) { return StdGet<global::AxisVM.ELongBoolean>("Selected", Index); }
        public virtual void set_Selected(int Index, global::AxisVM.ELongBoolean Value) { StdSet("Selected", Value, Index);  }
    }
}
namespace AxisVM.Standin
{
    public partial class StandinTimberDesignMembers : global::AxisVM.Standin.StandinTimberDesignMembersBase { }
}

namespace AxisVM.Standin
{
    public class StandinVelocityBase : global::AxisVM.Standin.StandinObject, global::AxisVM.IAxisVMVelocity, global::AxisVM.AxisVMVelocity
    {
        public virtual int GetNodalVelocityByLoadCaseId(int NodeId, int LoadCaseId, int TimeStep, global::AxisVM.EAnalysisType AnalysisType, ref global::AxisVM.RVelocityValues VelocityValues, out string Combination) { var st = StdFetch("NodalVelocityByLoadCaseId", new object[] { NodeId, LoadCaseId, TimeStep, AnalysisType }); Combination = ""; VelocityValues = StdPick(st, 0, VelocityValues); Combination = StdPick(st, 1, Combination) ?? ""; return 1; }
        public virtual int GetEnvelopeNodalVelocity(int NodeId, global::AxisVM.EMinMaxType MinMaxType, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.EVelocity Component, ref global::AxisVM.RVelocityValues VelocityValues, out string Combination) { var st = StdFetch("EnvelopeNodalVelocity", new object[] { NodeId, MinMaxType, AnalysisType, Component }); Combination = ""; VelocityValues = StdPick(st, 0, VelocityValues); Combination = StdPick(st, 1, Combination) ?? ""; return 1; }
        public virtual int GetAllNodalVelocitiesByLoadCaseId(int LoadCaseId, int TimeStep, global::AxisVM.EAnalysisType AnalysisType, out global::System.Array VelocityValues, out global::System.Array Combinations) { var st = StdFetch("AllNodalVelocitiesByLoadCaseId", new object[] { LoadCaseId, TimeStep, AnalysisType }); VelocityValues = global::System.Array.CreateInstance(typeof(global::AxisVM.RVelocityValues), 0); Combinations = global::System.Array.CreateInstance(typeof(int), 0); VelocityValues = StdPick(st, 0, VelocityValues) ?? global::System.Array.CreateInstance(typeof(global::AxisVM.RVelocityValues), 0); Combinations = StdPick(st, 1, Combinations) ?? global::System.Array.CreateInstance(typeof(int), 0); return 1; }
        public virtual int GetAllEnvelopeNodalVelocities(global::AxisVM.EMinMaxType MinMaxType, global::AxisVM.EAnalysisType AnalysisType, global::AxisVM.EVelocity Component, out global::System.Array VelocityValues, out global::System.Array Combinations) { var st = StdFetch("AllEnvelopeNodalVelocities", new object[] { MinMaxType, AnalysisType, Component }); VelocityValues = global::System.Array.CreateInstance(typeof(global::AxisVM.RVelocityValues), 0); Combinations = global::System.Array.CreateInstance(typeof(int), 0); VelocityValues = StdPick(st, 0, VelocityValues) ?? global::System.Array.CreateInstance(typeof(global::AxisVM.RVelocityValues), 0); Combinations = StdPick(st, 1, Combinations) ?? global::System.Array.CreateInstance(typeof(int), 0); return 1; }
        public virtual int NodalVelocityByLoadCaseId(int NodeId, ref global::AxisVM.RVelocityValues VelocityValues, out string Combination) { Combination = ""; return 1; }
        public virtual int EnvelopeNodalVelocity(int NodeId, ref global::AxisVM.RVelocityValues VelocityValues, out string Combination) { Combination = ""; return 1; }
        public virtual int AllNodalVelocitiesByLoadCaseId(out global::System.Array VelocityValues, out global::System.Array Combinations) { VelocityValues = global::System.Array.CreateInstance(typeof(global::AxisVM.RVelocityValues), 0); Combinations = global::System.Array.CreateInstance(typeof(int), 0); return 1; }
        public virtual int AllEnvelopeNodalVelocities(out global::System.Array VelocityValues, out global::System.Array Combinations) { VelocityValues = global::System.Array.CreateInstance(typeof(global::AxisVM.RVelocityValues), 0); Combinations = global::System.Array.CreateInstance(typeof(int), 0); return 1; }
    }
}
namespace AxisVM.Standin
{
    public partial class StandinVelocity : global::AxisVM.Standin.StandinVelocityBase { }
}

namespace AxisVM.Standin
{
    public class StandinVerticalDisplacementsBase : global::AxisVM.Standin.StandinObject, global::AxisVM.IAxisVMVerticalDisplacements, global::AxisVM.AxisVMVerticalDisplacements
    {
        public virtual int GetEnvelopeNodalDisplacement(int NodeId, int EnvelopeID, global::AxisVM.EVerticalDisplacement Component, ref global::AxisVM.RVerticalDisplacementValues VerticalDisplacement, out string Combination) { var st = StdFetch("EnvelopeNodalDisplacement", new object[] { NodeId, EnvelopeID, Component }); Combination = ""; VerticalDisplacement = StdPick(st, 0, VerticalDisplacement); Combination = StdPick(st, 1, Combination) ?? ""; return 1; }
        public virtual int GetAllEnvelopeNodalDisplacements(int EnvelopeID, global::AxisVM.EVerticalDisplacement Component, out global::System.Array VerticalDisplacements) { var st = StdFetch("AllEnvelopeNodalDisplacements", new object[] { EnvelopeID, Component }); VerticalDisplacements = global::System.Array.CreateInstance(typeof(global::AxisVM.RVerticalDisplacementValues), 0); VerticalDisplacements = StdPick(st, 0, VerticalDisplacements) ?? global::System.Array.CreateInstance(typeof(global::AxisVM.RVerticalDisplacementValues), 0); return 1; }
        public virtual int EnvelopeNodalDisplacement(int NodeId, ref global::AxisVM.RVerticalDisplacementValues VerticalDisplacement, out string Combination) { Combination = ""; return 1; }
        public virtual int AllEnvelopeNodalDisplacements(out global::System.Array VerticalDisplacements) { VerticalDisplacements = global::System.Array.CreateInstance(typeof(global::AxisVM.RVerticalDisplacementValues), 0); return 1; }
    }
}
namespace AxisVM.Standin
{
    public partial class StandinVerticalDisplacements : global::AxisVM.Standin.StandinVerticalDisplacementsBase { }
}

namespace AxisVM.Standin
{
    public class StandinVirtualBeamsBase : global::AxisVM.Standin.StandinObject, global::AxisVM.IAxisVMVirtualBeams, global::AxisVM.AxisVMVirtualBeams
    {
        public virtual double get_Length(int Index, int ChainIndex) { return StdGet<double>("Length", Index, ChainIndex); }
        public virtual global::AxisVM.EVirtualBeamType get_VirtualBeamType(int Index) { return StdGet<global::AxisVM.EVirtualBeamType>("VirtualBeamType", Index); }
        public virtual int GetDomains(int Index, out global::System.Array DomainIds) { var st = StdFetch("Domains", new object[] { Index }); DomainIds = global::System.Array.CreateInstance(typeof(int), 0); DomainIds = StdPick(st, 0, DomainIds) ?? global::System.Array.CreateInstance(typeof(int), 0); return 1; }
        public virtual int Delete(int Index) { return StdDelete(Index); }
        public virtual int Clear() { return StdClear(); }
        public virtual int IndexOf(string Name) { return StdIndexOfName(Name); }
        public virtual int AddNewVirtualBeam(ref global::System.Array DomainIds, global::AxisVM.EVBDomainsDuplicateMode DuplicateMode, ref global::AxisVM.RVirtualBeamParams VirtualBeamParams) { return 1; }
        public virtual int AddNewDomainToVirtualBeam(int Index, int DomainId, global::AxisVM.EVBDomainsDuplicateMode DuplicateMode) { return StdAdd("AddNewDomainToVirtualBeam", Index, DomainId, DuplicateMode); }
        public virtual int ModifyDomains(int Index, ref global::System.Array DomainIds, global::AxisVM.EVBDomainsDuplicateMode DuplicateMode) { return 1; }
        public virtual int GetVirtualBeamParams(int Index, ref global::AxisVM.RVirtualBeamParams VirtualBeamParams) { var st = StdFetch("VirtualBeamParams", new object[] { Index }); VirtualBeamParams = StdPick(st, 0, VirtualBeamParams); return 1; }
        public virtual int GetVirtualStripParams(int Index, ref global::AxisVM.RVirtualStripParams VirtualStripParams) { var st = StdFetch("VirtualStripParams", new object[] { Index }); VirtualStripParams = StdPick(st, 0, VirtualStripParams); return 1; }
        public virtual int SetVirtualBeamParams(int Index, ref global::AxisVM.RVirtualBeamParams VirtualBeamParams) { StdStore("VirtualBeamParams", new object[] { Index }, new object[] { VirtualBeamParams }); return 1; }
        public virtual int SetVirtualStripParams(int Index, ref global::AxisVM.RVirtualStripParams VirtualStripParams) { StdStore("VirtualStripParams", new object[] { Index }, new object[] { VirtualStripParams }); return 1; }
        public virtual int GetCenterCoordinates(int Index, int ChainIndex, out global::System.Array CenterCoordinates) { var st = StdFetch("CenterCoordinates", new object[] { Index, ChainIndex }); CenterCoordinates = global::System.Array.CreateInstance(typeof(global::AxisVM.RPoint3d), 0); CenterCoordinates = StdPick(st, 0, CenterCoordinates) ?? global::System.Array.CreateInstance(typeof(global::AxisVM.RPoint3d), 0); return 1; }
        public virtual int get_ChainCount(int Index) { return StdGet<int>("ChainCount", Index); }
        public virtual int get_SectionCount(int Index, int ChainIndex) { return StdGet<int>("SectionCount", Index, ChainIndex); }
        public virtual int AddNewVirtualStrip(ref global::AxisVM.RVirtualStripParams VirtualStripParams) { return StdAdd("AddNewVirtualStrip", VirtualStripParams); }
        public virtual int get_UID(int Index) { return StdUid(Index); }
        public virtual int get_IndexOfUID(int UID) { return StdIndexOfUid(UID); }
        public virtual int GetReductionPointCoordinates(int Index, int ChainIndex, out global::System.Array ReductionPointCoordinates) { var st = StdFetch("ReductionPointCoordinates", new object[] { Index, ChainIndex }); ReductionPointCoordinates = global::System.Array.CreateInstance(typeof(global::AxisVM.RPoint3d), 0); ReductionPointCoordinates = StdPick(st, 0, ReductionPointCoordinates) ?? global::System.Array.CreateInstance(typeof(global::AxisVM.RPoint3d), 0); return 1; }
        public virtual int GetExtendedDomainList(int Index, out global::System.Array DomainIds) { var st = StdFetch("ExtendedDomainList", new object[] { Index }); DomainIds = global::System.Array.CreateInstance(typeof(int), 0); DomainIds = StdPick(st, 0, DomainIds) ?? global::System.Array.CreateInstance(typeof(int), 0); return 1; }
    }
}
namespace AxisVM.Standin
{
    public partial class StandinVirtualBeams : global::AxisVM.Standin.StandinVirtualBeamsBase { }
}

namespace AxisVM.Standin
{
    public class StandinWindLoadBase : global::AxisVM.Standin.StandinObject, global::AxisVM.IAxisVMWindLoad, global::AxisVM.AxisVMWindLoad
    {
        public virtual int Add(global::AxisVM.RWindSubStructParams Params, global::System.Array LoadPanels) { return StdAddChild("Add", () => new global::AxisVM.Standin.StandinWindSubStructure(), null, null, Params, LoadPanels); }
        public virtual int Delete(int Index) { return StdDelete(Index); }
        public virtual int CreateWindCases() { return 1; }
        public virtual int DeleteWindCases() { return 1; }
        public virtual int Count { get => StdCount; }
        public virtual global::AxisVM.AxisVMWindSubStructure this[int Index] { get => StdChildAt<global::AxisVM.AxisVMWindSubStructure>(Index, () => new global::AxisVM.Standin.StandinWindSubStructure()); }
        public virtual global::AxisVM.ELongBoolean CodeAllowed { get => StdGet<global::AxisVM.ELongBoolean>("CodeAllowed"); }
        public virtual global::AxisVM.RWindLoadParams_V171 Params_V171 { get => StdGet<global::AxisVM.RWindLoadParams_V171>("Params_V171"); set => StdSet("Params_V171", value); }
    }
}
namespace AxisVM.Standin
{
    public partial class StandinWindLoad : global::AxisVM.Standin.StandinWindLoadBase { }
}

namespace AxisVM.Standin
{
    public class StandinWindowBase : global::AxisVM.Standin.StandinObject, global::AxisVM.IAxisVMWindow
    {
        public virtual global::AxisVM.EView View { get => StdGet<global::AxisVM.EView>("View"); set => StdSet("View", value); }
        public virtual global::AxisVM.EDisplay Display { get => StdGet<global::AxisVM.EDisplay>("Display"); set => StdSet("Display", value); }
        public virtual global::AxisVM.IAxisVMColorLegend ColorLegend { get => StdGetOrCreate<global::AxisVM.IAxisVMColorLegend>("ColorLegend", () => new global::AxisVM.Standin.StandinColorLegend()); }
        public virtual int SetStaticDisplayParameters_V181(ref global::AxisVM.RExtendedDisplayParameters_V181 DisplayParameters, int ResultCaseId, int ExtraParameter, ref global::System.Array MaxValueLocations) { StdStore("StaticDisplayParameters_V181", new object[] { ResultCaseId, ExtraParameter }, new object[] { DisplayParameters, MaxValueLocations }); return 1; }
        public virtual int SetSteelDesignDisplayParameters_2_V181(ref global::AxisVM.RExtendedDisplayParameters_V181 DisplayParameters, int ResultCaseId, int ExtraParameter, ref global::System.Array MaxValueLocations) { StdStore("SteelDesignDisplayParameters_2_V181", new object[] { ResultCaseId, ExtraParameter }, new object[] { DisplayParameters, MaxValueLocations }); return 1; }
        public virtual int SetTimberDesignDisplayParameters_2_V181(ref global::AxisVM.RExtendedDisplayParameters_V181 DisplayParameters, int ResultCaseId, int ExtraParameter, ref global::System.Array MaxValueLocations) { StdStore("TimberDesignDisplayParameters_2_V181", new object[] { ResultCaseId, ExtraParameter }, new object[] { DisplayParameters, MaxValueLocations }); return 1; }
        public virtual int SetVibrationDisplayParameters_V153(ref global::AxisVM.RExtendedDisplayParameters_V153 DisplayParameters, int ResultCaseId, int ExtraParameter, ref global::System.Array MaxValueLocations) { StdStore("VibrationDisplayParameters_V153", new object[] { ResultCaseId, ExtraParameter }, new object[] { DisplayParameters, MaxValueLocations }); return 1; }
        public virtual int SetBucklingDisplayParameters_V153(ref global::AxisVM.RExtendedDisplayParameters_V153 DisplayParameters, int ResultCaseId, int ExtraParameter, ref global::System.Array MaxValueLocations) { StdStore("BucklingDisplayParameters_V153", new object[] { ResultCaseId, ExtraParameter }, new object[] { DisplayParameters, MaxValueLocations }); return 1; }
    }
}
namespace AxisVM.Standin
{
    public partial class StandinWindow : global::AxisVM.Standin.StandinWindowBase { }
}

namespace AxisVM.Standin
{
    public class StandinWindowsBase : global::AxisVM.Standin.StandinObject, global::AxisVM.IAxisVMWindows, global::AxisVM.AxisVMWindows
    {
        public virtual global::AxisVM.IAxisVMWindow this[int Index] { get => StdChildAt<global::AxisVM.IAxisVMWindow>(Index, () => new global::AxisVM.Standin.StandinWindow()); }
        public virtual int SetStaticDisplayParameters(int WindowIndex, ref global::AxisVM.RExtendedDisplayParameters DisplayParameters, int LoadCaseOrCombination, ref global::System.Array ResultCases) { StdStore("StaticDisplayParameters", new object[] { WindowIndex, LoadCaseOrCombination }, new object[] { DisplayParameters, ResultCases }); return 1; }
    }
}
namespace AxisVM.Standin
{
    public partial class StandinWindows : global::AxisVM.Standin.StandinWindowsBase { }
}

namespace AxisVM.Standin
{
    public class StandinWindSubStructureBase : global::AxisVM.Standin.StandinObject, global::AxisVM.IAxisVMWindSubStructure, global::AxisVM.AxisVMWindSubStructure
    {
        public virtual int SetPanels(global::System.Array LoadPanels) { StdStore("Panels", new object[] {  }, new object[] { LoadPanels }); return 1; }
        public virtual int GetPanels(out global::System.Array LoadPanels) { var st = StdFetch("Panels", new object[] {  }); LoadPanels = global::System.Array.CreateInstance(typeof(int), 0); LoadPanels = StdPick(st, 0, LoadPanels) ?? global::System.Array.CreateInstance(typeof(int), 0); return 1; }
    }
}
namespace AxisVM.Standin
{
    public partial class StandinWindSubStructure : global::AxisVM.Standin.StandinWindSubStructureBase { }
}

namespace AxisVM.Standin
{
    public class StandinXLAMpanelsBase : global::AxisVM.Standin.StandinObject, global::AxisVM.IAxisVMXLAMpanels, global::AxisVM.AxisVMXLAMpanels
    {
        public virtual int Count { get => StdCount; }
        public virtual int Add(string Name, ref global::System.Array LayerThicknesses) { return 1; }
        public virtual int AddFromCatalog(string Manufacturer, string Name) { return StdAddNamed("AddFromCatalog", Name, Manufacturer, Name); }
        public virtual int IndexOf(string Name) { return StdIndexOfName(Name); }
        public virtual int Delete(int Index) { return StdDelete(Index); }
        public virtual int GetLayerThicknesses(int Index, ref global::System.Array LayerThicknesses) { var st = StdFetch("LayerThicknesses", new object[] { Index }); LayerThicknesses = StdPick(st, 0, LayerThicknesses) ?? global::System.Array.CreateInstance(typeof(int), 0); return 1; }
        public virtual string get_Name(int Index) { return StdItemName(Index); }
    }
}
namespace AxisVM.Standin
{
    public partial class StandinXLAMpanels : global::AxisVM.Standin.StandinXLAMpanelsBase { }
}

