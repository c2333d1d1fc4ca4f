// Stand-in for the host's native types (ObjectARX, MFC, ATL, COM, MSXML, Win32, C++ runtime) that
// this library reaches through pointers. Each struct is laid out as the library reads it at fixed
// offsets; types the library only passes along carry a single pointer-sized slot.
#pragma warning disable 0649
using System.Runtime.InteropServices;

internal struct Acad
{
    internal enum ErrorStatus { OK = 0, NotApplicable = 3, InvalidInput = 4, NullObjectId = 5, WasOpenForWrite = 82 }
}

internal enum angle_units { Degree = 0, DegreeMinSec = 1, Grad = 2, Radian = 3, Surveyor = 4 }

internal enum AcColorThemeEnum { AcUiThemeDark = 0, AcUiThemeLight = 1, AcUiThemeEos = 2 }

/// <summary>A colour theme: one ARGB colour per theme element.</summary>
internal unsafe struct CAcColorTheme
{
    internal enum AcThemeElement { eGeneral_PaletteBackground = 0, eProperty_Item = 1, eProperty_BackgroundHighlight = 2 }
    public fixed uint colors[3];
}

internal struct CAcTcUiScheme
{
    internal enum ShowOption { ShowOption_Hide = 0, ShowOption_Show = 1 }
}

public struct AcCalCompoundUnit
{
    public enum DistanceBaseUnitType { Unknown = 0, Inch = 1, Foot = 2, Millimeter = 3, Centimeter = 4, Meter = 5 }
}

/// <summary>A tagged value: the type at offset 0, the value at offset 8.</summary>
[StructLayout(LayoutKind.Explicit, Size = 32)]
internal unsafe struct AcDbEvalVariant
{
    internal enum Type : short { Null = 0, Double = 1, Int = 2, Short = 3, String = 4, Point = 5 }
    [FieldOffset(0)] public Type type;
    [FieldOffset(8)] public double doubleValue;
    [FieldOffset(8)] public int intValue;
    [FieldOffset(8)] public short shortValue;
    [FieldOffset(8)] public char* stringValue;
    [FieldOffset(8)] public double x;
    [FieldOffset(16)] public double y;
    [FieldOffset(24)] public double z;
}

/// <summary>A native array: items, allocated length, used length.</summary>
internal unsafe struct AcArray
{
    public void* items;
    public int physicalLength;
    public int logicalLength;
}

/// <summary>One 88-byte block-parameter property record: strings at 0, 16 and 40, values at 56.</summary>
[StructLayout(LayoutKind.Explicit, Size = 88)]
internal unsafe struct AcDbBlkParamPropertyDescriptor
{
    internal enum UnitsType { NoUnits = 0, Angular = 1, Distance = 2, Area = 3 }
    [FieldOffset(0)] public char* propertyName;
    [FieldOffset(16)] public char* connectionName;
    [FieldOffset(40)] public char* description;
    [FieldOffset(56)] public AcArray valueSet;
}

/// <summary>The AcDbBlkParamPropDescArray: an AcArray of 88-byte records.</summary>
internal struct AcDbBlkParamPropDescArray
{
    public AcArray records;
}

internal unsafe struct AcDbLookupColumnDesc
{
    public uint connectableId;
    public AcDbEvalVariant.Type propertyType;
    public AcDbBlkParamPropertyDescriptor.UnitsType propertyUnits;
    public byte isOutputColumn;
    public byte isInvertible;
}

internal struct AcDbObject { public long id; }
internal struct AcDbEntity { public long id; }
internal struct AcDbDatabase { public long id; }
internal struct AcDbLayerTable { public long id; }
internal struct AcDbLayerTableRecord { public long id; }
internal struct AcDbObjectId { public long stub; }
internal struct AcDbEvalGraph { public long id; }
internal struct AcDbEvalExpr { public long id; }
internal struct AcDbEvalConnectable { public long id; }
internal struct AcDbBlockElement { public long id; }
internal struct AcDbBlockElementEntity { public long id; }
internal struct AcDbBlockParameter { public long id; }
internal struct AcDbBlock1PtParameter { public long id; }
internal struct AcDbBlock2PtParameter { public long id; }
internal struct AcDbBlockFlipParameter { public long id; }
internal struct AcDbBlockLookupParameter { public long id; }
internal struct AcDbBlockAction { public long id; }
internal struct AcDbBlockActionEntity { public long id; }
internal struct AcDbBlockLookupActionEntity { public long id; }

internal struct AcDbBlockLookupAction
{
    public long id;
    public int inputColumns;
    public int outputColumns;
    public int rows;
    public int numberOfInputColumns() => inputColumns;
    public int numberOfOutputColumns() => outputColumns;
    public int numberOfRows() => rows;
}

/// <summary>The in-place editor's settings: the allow-tabs flag is the byte at offset 0.</summary>
internal struct IPESettings
{
    public byte allowTabs;
    public byte wordWrap;
    public int tabSize;
}

/// <summary>The editor's character state: the changed-attribute flags are the int at offset 0.</summary>
internal struct IPECharState
{
    public int flags;
    public double height;
    public int color;
}

internal struct IPEParaState
{
    public int flags;
    public double firstIndent;
    public double leftIndent;
}

/// <summary>The dimension state: the dimension's native pointer is the first 64 bits.</summary>
internal struct IPEDimState
{
    public long dimension;
}

/// <summary>
/// The editor state: undo-available is the byte at offset 0; it owns its character and paragraph
/// states, which the destroy helper frees and the copy helper copies.
/// </summary>
internal unsafe struct IPEState
{
    public byte undoAvailable;
    public IPECharState* charState;
    public IPEParaState* paraState;
}

internal struct AcCmColor { public int rgb; public int colorMethod; }

internal struct AcCalcContext { public angle_units angleUnits; public long hostServices; }
internal unsafe struct AcCalEvaluator { public AcCalGlobalVarCollection* variables; public long globalVariableServices; }
/// <summary>The engine's global variables: a pointer array, its length and the shared cursor.</summary>
internal unsafe struct AcCalGlobalVarCollection { public AcCalGlobalVar** items; public int count; public int cursor; }
/// <summary>A global variable: its name (an AdString at offset 0) and value.</summary>
internal struct AcCalGlobalVar { public AdString name; public double value; }
internal unsafe struct AdString { public char* buffer; }
/// <summary>A calculator result: the text in both forms, and the value.</summary>
internal unsafe struct AcCalResult { public char* text; public char* dwgText; public double value; }

internal struct AcViewportMonitorReactor { public long manager; }

/// <summary>A set of visual styles: a heap array of style pointers and its length.</summary>
internal unsafe struct AcVisualStyleSet { public void** styles; public int count; }
internal struct AcGsNode { public long id; }
internal struct AcGsModel { public long id; }
internal struct AcViewTransitionServices { public long id; }
internal struct MlinesCoreServices { public long id; }
internal struct AcRxClass { public long name; }
internal struct AcMgObjectFactoryBase { public long id; }
internal struct AcApDocument { public long id; }

/// <summary>
/// A property inspector collectable: its kind (0 plain, 1 category, 2 property), sort weight,
/// name, the category id it belongs to (a property; -1 for none) or its own id (a category),
/// and its state. Categories and properties start with the same fields.
/// </summary>
internal unsafe struct CCollectableObject
{
    public int kind;
    public int weight;
    public char* name;
    public int categoryId;
    public byte collapsed;
    public byte dynamic;
    public long control;
    public CCollectionVector* children;
}

internal struct CCategoryCollectable { public CCollectableObject collectable; }
internal struct CPropertyCollectable { public CCollectableObject collectable; }

/// <summary>A vector of collectables: an array of pointers with its used and allocated length.</summary>
internal unsafe struct CCollectionVector
{
    public CCollectableObject** items;
    public int count;
    public int capacity;
}

internal struct CWnd { public long hwnd; }
internal struct HWND__ { public long hwnd; }
internal struct CView { public long hwnd; }
internal struct CMenu { public long hmenu; }
internal struct CBitmap { public long hbitmap; }
internal struct CRuntimeClass { public long name; }
internal struct AFX_MSGMAP { public long baseMap; }
internal struct CMapPtrToPtr { public long map; }
internal struct CPtrArray { public long items; }
internal struct COleSafeArray { public long array; }
internal struct tagVARIANT { public long value; }
internal struct HINSTANCE__ { public int unused; }
internal struct HICON__ { public int unused; }
internal struct IUnknown { public long vtable; }
internal struct _bstr_t { public long data; }
internal struct CAcUiString { public long buffer; }
public struct CPreviewStatic { public long hwnd; }
public struct CAcTableStylePreview { public long hwnd; }
public struct CAdUiQuickStartLink { public long hwnd; }
internal unsafe struct CAdUiSearchBox { public long hwnd; public char* text; }
/// <summary>The host's group control: its window and the state its getters and setters reach.</summary>
internal struct CAdUiGroupCtrl
{
    public long hwnd;
    public int headerHeight;
    public int restoredHeight;
    public byte hidden;
    public byte minimized;
    public byte active;
}
internal struct CAdUiComboBox { public long hwnd; }
internal struct CAcUiTrueColorComboBoxEx { public long hwnd; }
internal struct CAcUiLineWeightComboBox { public long hwnd; }
internal struct MenuInvokeContext { public long menu; }

// Pointer-sized holders: GC handles, native object pointers and COM pointers kept in one slot.
internal struct ReactorManagerHolder { public long slot; }
internal struct AcDbVoidPtrArray { public long slot; }
internal struct ComboBoxOwnerHolder { public long slot; }
internal struct NativeHandleDi { public long slot; }
internal struct StringHolder { public long slot; }
internal struct GcHandleHolderA { public long slot; }
internal struct GcHandleHolderB { public long slot; }
internal struct GcHandleHolderC { public long slot; }
internal struct SelectionCell { public long slot; }
internal struct GroupControlHolder { public long slot; }
internal struct LayerLinkCell { public long slot; }
internal struct BlockRefCell { public long slot; }
internal struct DictionaryEventManagerHolder { public long slot; }
internal struct LayoutCell { public long slot; }
internal struct HatchPatternCell { public long slot; }
internal struct LinetypeCell { public long slot; }
internal struct UcsCell { public long slot; }
internal struct NativeHandleEf { public long slot; }
internal struct ViewCell { public long slot; }
internal struct PlotStyleCell { public long slot; }
internal struct XrecordCell { public long slot; }
internal struct RegAppCell { public long slot; }
internal struct OwnerDrawComboBoxWrapperHolder { public long slot; }
internal struct StringToUnicode { public long slot; }
internal struct NativeHandleKp { public long slot; }
internal struct IpeStateHandleKi { public long slot; }
internal struct IXMLDOMNodePtr { public long slot; }
internal struct IXMLDOMNodeListPtr { public long slot; }
internal struct IXMLDOMDocument2Ptr { public long slot; }

// Native blocks the managed controls allocate and hand to their native implementation.
internal struct TrueColorPickerImpl { public long slot; }
internal struct LineWeightPickerImpl { public long slot; }
internal struct OwnerDrawComboBoxImpl { public long slot; }

// C++ standard containers, reached only to free them.
internal struct StdContainerIz { public long first; }
internal struct StdContainerJh { public long first; }
internal struct StdContainerJp { public long first; }
internal struct StdContainerJs { public long first; }
internal struct StdContainerJx { public long first; }
internal struct StdContainerKg { public long first; }
internal struct StdContainerKh { public long first; }
internal struct StdContainerKz { public long first; }
internal struct StdNodeJg { internal struct _Node { public long next; } }
internal struct StdNodeJw { internal struct _Node { public long next; } }

internal enum __enative_startup_state { __uninitialized = 0, __initializing = 1, __initialized = 2 }

namespace ATL
{
    internal struct CComBSTR { public long bstr; }
    internal struct CComVariant { public long value; }
}

namespace MSXML
{
    internal struct IXMLDOMNode { public long vtable; }
    internal struct IXMLDOMNodeList { public long vtable; }
    internal struct IXMLDOMDocument2 { public long vtable; }
}

namespace Native.Handles
{
    internal struct LanguageSupport { public long handle; }

    internal struct Progress
    {
        internal enum State { Uninitialized = 0, Initialized = 1 }
    }
}

namespace Autodesk.AutoCAD.Windows
{
    internal struct HwndControlHostWnd { public long hwnd; }
}
