/*
 * Exposes static calls into native code that show, hide and query the authoring palette, check for
 * a visibility parameter and run several other native block-editor helpers, turning native results
 * into bool.
 */
using System.Runtime.InteropServices;

namespace Autodesk.AutoCAD.Internal
{
  public sealed class AcAeUtilities
  {
    [return: MarshalAs(UnmanagedType.U1)]
    public static bool IsAuthorPaletteVisible() => NativeMethods.IsAuthorPaletteVisible() != 0;

    /// <summary>
    /// true maps to the show option and false to the hide option.
    /// </summary>
    public static void ShowAuthorPalette([MarshalAs(UnmanagedType.U1)] bool bShow) => NativeMethods.ShowAuthorPalette(bShow ? CAcTcUiScheme.ShowOption.ShowOption_Show : CAcTcUiScheme.ShowOption.ShowOption_Hide);

    [return: MarshalAs(UnmanagedType.U1)]
    public static bool IsVisibilityParameterPresent() => NativeMethods.IsVisibilityParameterPresent();

    public static void LearnBlockEditor() => NativeMethods.LearnBlockEditor();

    [return: MarshalAs(UnmanagedType.U1)]
    public static bool PickFirstBeforeInvokeBvShow() => NativeMethods.PickFirstBeforeInvokeBvShow();

    [return: MarshalAs(UnmanagedType.U1)]
    public static bool PickFirstBeforeInvokeBvHide() => NativeMethods.PickFirstBeforeInvokeBvHide();
  }
}
