#pragma warning disable 1591

namespace Autodesk.AutoCAD.DatabaseServices
{
	/// <summary>
	/// The Wrapper attribute string names the native type this enum is tied to. Members take
	/// implicit values 0 to 3, so a default UnitsType is NoUnits.
	/// </summary>
	[Autodesk.AutoCAD.Runtime.Wrapper("AcDbBlkParamPropertyDescriptor::UnitsType")]
	public enum UnitsType
	{
		NoUnits,
		Angular,
		Distance,
		Area
	}
}
namespace Autodesk.AutoCAD.Internal
{
	/// <summary>
	/// Values are implicit and run from IPEUnknownCmd = 0 to IPEHandleOptionsCmd = 45. Inserting or
	/// reordering members shifts every later integer, which changes what any stored or exchanged
	/// number means.
	/// </summary>
	public enum IPECommands
	{
		IPEUnknownCmd,
		IPESuspendEditorCmd,
		IPEReinstateEditorCmd,
		IPEUndoCmd,
		IPERedoCmd,
		IPEStackCmd,
		IPECloseCmd,
		IPEToggleRulerCmd,
		IPEContextMenuCmd,
		IPESetStyleCmd,
		IPESetFontCmd,
		IPEToggleAnnotativeCmd,
		IPESetTextHeightCmd,
		IPESetColorCmd,
		IPEToggleBoldCmd,
		IPEToggleItalicCmd,
		IPEToggleUnderlineCmd,
		IPEToggleOverlineCmd,
		IPESetObliqueAngleCmd,
		IPESetTrackingFactorCmd,
		IPESetWidthScaleCmd,
		IPEColumnsMenuCmd,
		IPEAttachmentMenuCmd,
		IPELineSpacingMenuCmd,
		IPENumberingMenuCmd,
		IPESymbolMenuCmd,
		IPEParagraphDialogCmd,
		IPEFieldDialogCmd,
		IPESetParagraphAlignmentCmd,
		IPEChangeCaseCmd,
		IPEReplaceContentsCmd,
		IPEInsertMTextCmd,
		IPEToggleDimPrimaryCmd,
		IPEToggleDimAlternateCmd,
		IPEToggleDimUnderlineCmd,
		IPEToggleDimParenthesesCmd,
		IPETweakDimensionCmd,
		IPESetCustomStringCmd,
		IPEInsertCustomStringCmd,
		IPERemoveCustomStringCmd,
		IPEHandleColumnsCmd,
		IPEHandleJustificationCmd,
		IPEHandleLineSpacingCmd,
		IPEHandleSymbolCmd,
		IPEHandleNumberingCmd,
		IPEHandleOptionsCmd
	}
	public enum IPEParagraphAlignmentType
	{
		AlignmentDefault,
		AlignmentLeft,
		AlignmentCenter,
		AlignmentRight,
		AlignmentJustify,
		AlignmentDistribute,
		/// <summary>
		/// Count sentinel: Default through Distribute are 0 to 5, so this equals 6, the number of
		/// real alignments, and is not an alignment itself.
		/// </summary>
		NumAlignmentTypes
	}
	public enum IPELineSpacingStyle
	{
		LineSpacingDefault,
		LineSpacingExactly,
		LineSpacingAtLeast,
		LineSpacingMultiple,
		/// <summary>
		/// Sentinel equal to 4, the count of the styles above it.
		/// </summary>
		NumLineSpacingStyles,
	}
	public enum IPENumberingType
	{
		NumberingOff,
		NumberingBullet,
		NumberingNumber,
		NumberingLetterLower,
		NumberingLetterUpper,
		/// <summary>
		/// Sentinel equal to 5, the count of numbering kinds before it.
		/// </summary>
		NumberingNumTypes,
	}
	/// <summary>
	/// Each value is a distinct single bit (0x4, 0x8, 0x10, 0x800), so they can be OR-ed without
	/// overlap even though they are listed out of numeric order.
	/// </summary>
	public enum UndoBoundaryEnum
	{
		CommandBoundaryStart = 0x8,
		CommandBoundaryEnd = 0x10,
		SubCommandBoundary = 0x4,
		SubCommandWall = 0x800,
	}
	public enum IPEControlIconType
	{
		IPEBoldButtonIcon,
		IPEItalicButtonIcon,
		IPEOverlineButtonIcon,
		IPEUnderlineButtonIcon,
		IPEObliqueAngleSpinnerIcon
	}
	/// <summary>
	/// Bit values without the Flags attribute: OR-ing them works, but ToString on a combination
	/// such as 0x801 prints the number rather than member names. Bits 0x40 and 0x80 are left
	/// unused.
	/// </summary>
	public enum IPETableFlags
	{
		TableSubsequentCellFlag = 0x1,
		StartInOpaqueBackground = 0x2,
		TableGoRightFlag = 0x4,
		TableGoLeftFlag = 0x8,
		TableGoBelowFlag = 0x10,
		TableGoAboveFlag = 0x20,
		TableFlipFlag = 0x100,
		DisableAutoStackFlag = 0x200,
		SelectAllFlag = 0x400,
		CursorAtEndFlag = 0x800,
		kForceNoUIWhenScript = 0x1000
	}
	/// <summary>
	/// ExitQuit is 0, so a default IPEExitType is the non-saving exit; the other five values are 1
	/// to 5.
	/// </summary>
	public enum IPEExitType
	{
		ExitQuit,
		ExitSave,
		ExitSaveAndGoRight,
		ExitSaveAndGoLeft,
		ExitSaveAndGoBelow,
		ExitSaveAndGoAbove
	}
	public enum IPECallbackType
	{
		IPECallbackUpdateUI,
		IPECallbackEnableUI,
		IPECallbackCreateUI,
		IPECallbackRemoveUI,
		IPECallbackCreateToolbar,
		IPECallbackRemoveToolbar
	}
	public enum IPELineSpacingCommandType
	{
		IPEMultiLineSpaceCommand,
		IPEMoreLineSpaceCommand,
		IPEClearLineSpaceCommand
	}
	public enum IPENumberingCommandType
	{
		IPENumberingOffCommand,
		IPENumberingBulletCommand,
		IPENumberingLetterLowCaseCommand,
		IPENumberingLetterUpperCaseCommand,
		IPENumberingNumberedCommand,
		IPENumberingRestartCommand,
		IPENumberingContinueCommand,
		IPENumberingAutoListCommand,
		IPENumberingTabOnlyDelimiterCommand,
		IPENumberingEnabledCommand
	}
	public enum IPESymbolCommandType
	{
		IPEStandardSymbolCommand,
		IPECustomSymbolCommand
	}
	public enum IPEColumnCommandType
	{
		IPENoColumnsCommand,
		IPEStaticColumnsCommand,
		IPEDynamicColumnsCommand,
		IPEMoreStaticColumnsCommand,
		IPEInsertColumnBreakCommand,
		IPEColumnSettingsCommand
	}
	public enum IPEOptionsCommandType
	{
		IPEInsertFieldCommand,
		IPEEditFieldCommand,
		IPEUpdateFieldCommand,
		IPEConvertFieldCommand,
		IPEImportTextCommand,
		IPEConvertCustomCommand,
		IPEStackCommand,
		IPEUnstackCommand,
		IPEStackPropertyCommand,
		IPEOpaqueBackgroundCommand,
		IPEParagraphCommand,
		IPEFindReplaceCommand,
		IPEUpperCaseCommand,
		IPELowerCaseCommand,
		IPEAutoCAPSCommand,
		IPECombineParagraphsCommand,
		IPERemoveCharaterFormattingCommand,
		IPERemoveParagraphFormattingCommand,
		IPERemoveAllFormattingCommand,
		IPEBackgroundMaskCommand,
		IPEWYSIWYGCommand,
		IPEShowToolbarCommand,
		IPEShowOptionsCommand,
		IPEShowRulerCommand,
		IPEShowRibbonCommand,
		IPECheckSpellingCommand,
		IPECheckSpellingSettingsCommand,
		IPEDictionariesCommand,
		IPETextHeightlightColorCommand,
		IPENewFeaturesCommand,
		IPEHelpCommand,
		IPEParagraphAlignCommand,
		IPECharaterSetCommand
	}
	/// <summary>
	/// Twelve single-bit flags from 0x1 to 0x800. A mask such as BoldFlag | ColorFlag = 0x41 marks
	/// which character attributes a value carries.
	/// </summary>
	public enum IPECharFlags
	{
		BoldFlag = 0x1,
		ItalicFlag = 0x2,
		UnderlineFlag = 0x4,
		OverlineFlag = 0x8,
		FontFlag = 0x10,
		HeightFlag = 0x20,
		ColorFlag = 0x40,
		LanguageFlag = 0x80,
		ObliqueAngleFlag = 0x100,
		WidthScaleFlag = 0x200,
		TrackingFactorFlag = 0x400,
		FlowAlignFlag = 0x800
	}
	public enum IPECharFlowType
	{
		FlowBase,
		FlowCenter,
		FlowTop
	}
	/// <summary>
	/// Eight single-bit flags from 0x1 to 0x80, so any combination fits in one byte, for example
	/// AlignmentFlag | NumberingFlag = 0xC0.
	/// </summary>
	public enum IPEParagraphFlags
	{
		FirstIndentFlag = 0x1,
		LeftIndentFlag = 0x2,
		RightIndentFlag = 0x4,
		SpaceBeforeFlag = 0x8,
		SpaceAfterFlag = 0x10,
		LineSpacingFlag = 0x20,
		AlignmentFlag = 0x40,
		NumberingFlag = 0x80
	}
	/// <summary>
	/// Active is 0 and so the default; None is the last member at 14, not 0.
	/// </summary>
	public enum ViewPortType
	{
		Active,
		Single,
		TwoVert,
		TwoHorz,
		ThreeRight,
		ThreeLeft,
		ThreeAbove,
		ThreeBelow,
		ThreeVert,
		ThreeHorz,
		FourEqual,
		FourRight,
		FourLeft,
		Saved,
		None
	}
	public enum ColorThemeEnum
	{
		Dark,
		Light,
		User
	}
	public enum TableItem
	{
		TableItemInvalid,
		TableItemCell,
		TableItemRow,
		TableItemColumn
	}
	public enum CompareReturnStatus
	{
		UnableToCompare,
		HistoryCompare,
		RawBinaryCompare
	}
	[System.Flags]
	public enum OPMModeFlags
	{
		Selection = 0x1,
		ZeroSelection = 0x2,
		FromCommand = 0x4,
		InvokeDialog = 0x8,
		HatchPattern = 0x10,
		/// <summary>
		/// Composite value: 0x8 + 0x10 = 0x18, the same as InvokeDialog | HatchPattern because the
		/// two bits do not overlap, and Flags-aware ToString prints this name for 0x18.
		/// </summary>
		InvokeHatchDialog = InvokeDialog + HatchPattern
	}

	public enum OPMStatus
	{
		OK,
		InvalidProperty,
		InvalidPropertyValue,
		InvalidPropertyType,
		InvalidPropertyCategory,
		Failed
	}
	[System.Flags]
	public enum GroupControlEventIndex
	{
		Show = 0,
		Hide = 1,
		ChevronClick = 2,
		TitleButtonClick = 3,
		FocusChange = 4,
		Resize = 5
	}

	/// <summary>
	/// Six single-bit styles that combine freely, for example ShowChevron | ShowNoBorder = 0x9.
	/// </summary>
	[System.Flags]
	public enum GroupControlStyles
	{
		ShowChevron = 0x1,
		ShowButtonForce = 0x2,
		ShowNonActive = 0x4,
		ShowNoBorder = 0x8,
		ShowTransparentButton = 0x10,
		ShowButtonBorder = 0x20
	}
	[System.Flags]
	public enum CommandTypeFlags
	{
		NoneCmd = 0,
		CoreCmd = 1,
		ARXCmd = 2,
		LispCmd = 3,
		ActionMacroCmd = 4
	}
  /// <summary>
  /// When this delegate is marshaled to a native function pointer it uses the cdecl convention. The
  /// managed delegate instance must stay referenced for as long as native code may call through
  /// that pointer.
  /// </summary>
  [System.Runtime.InteropServices.UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
	public delegate void CommandCallback();
	public delegate void FocusChangedEventHandler(GroupControl sender);
	public delegate void GroupControlEventHandler(System.Object sender, System.EventArgs e);
	public delegate void HiddenChangedEventHandler(GroupControl sender, bool bHidden);
	public delegate void GroupResizedEventHandler(GroupControl sender);

	public delegate void ObjectDiffEventHandler(System.Object sender,
                      ObjectDiffEventArgs e);

	public delegate void ThemeChangedEventHandler();

	public delegate void ColorThemeChangedEventHandler(System.Object sender,
                      System.EventArgs e);
	public delegate void UpdateUIEventHandler(System.Object sender,
                      IPEUpdateUIEventArgs e);
	public delegate void UpdateTitleBarEventHandler();
}

namespace Autodesk.AutoCAD.Internal.Reactors
{
  public delegate void ApplicationMainWindowMovedEventHandler(
    System.Object sender, System.EventArgs e);

  public delegate void ApplicationMainWindowSizedEventHandler(
    System.Object sender, System.EventArgs e);

  public delegate void IPEEventHandler(System.Object sender, IPEEventArgs e);

  public delegate void VsESWDictionaryEventHandler(System.Object sender);
  public delegate void VsESWObjectEventHandler(System.Object sender);

  public delegate void UcsEventHandler(System.Object sender, UcsEventArgs e);

  public delegate void ViewFinalChangeEventHandler(System.Object sender,
                      ViewChangeEventArgs e);

  public delegate void LoadRibbonEventHandler(System.Object sender,
                      CuiLoadEventArgs e);

  public delegate void OPMObjectFilterEventHandler(System.Object sender,
                      OPMObjectFilterEventArgs e);

  public delegate void TableSubSelectFilterEventHandler(System.Object sender,
                      TableSubSelectFilterEventArgs e);

  public delegate void WorkspaceRestoreEventHandler(System.Object sender,
                      WorkspaceEventArgs e);

  public delegate void WorkspaceRibbonSaveEventHandler(System.Object sender,
                      WorkspaceEventArgs e);

  public delegate void WorkspaceRibbonSavedEventHandler(System.Object sender,
                      WorkspaceEventArgs e);
}

namespace Autodesk.AutoCAD.AcCalc
{
	/// <summary>
	/// NoType is 3 and comes last, so a default ValueTypeEnum is VectorType rather than NoType.
	/// </summary>
	public enum ValueTypeEnum
	{
	     VectorType,
	     RealType,
	     IntType,
	     NoType
	};

	public enum AngleUnitsEnum
	{
	     Degree=0,
	     DegreeMinSec,
	     Grad,
	     Radian,
	     Surveyor,
	     /// <summary>
	     /// Explicit -1 puts the no-unit marker outside the 0 to 4 range of real angle units. A
	     /// default AngleUnitsEnum is Degree, not None.
	     /// </summary>
	     None=-1
	};

	/// <summary>
	/// Unlike the sender-based handlers above, the calculator handlers receive only their
	/// event-argument object.
	/// </summary>
	public delegate void OnInteractiveFunctionPrologEventHandler(
	            FuncPrologEpilogEventArgs e);
	public delegate void OnGlobalVariableModifiedHandler(
	            GlobalVariableEventArgs e);
	public delegate void OnInteractiveFunctionEpilogEventHandler(
	            FuncPrologEpilogEventArgs e);
	public delegate void OnWriteStringEventHandler(
	            IOStringEventArgs e);
}

#pragma warning restore 1591
