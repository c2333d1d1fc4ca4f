using System.Runtime.CompilerServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD;
using System.Windows;

/// <summary>
/// The declared size is 16 bytes, though only one 8-byte field is declared, so the native layout
/// reserves more than that field.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 16)]
internal struct AcDbDate {
    private long m_date;
    /// <summary>
    /// Copying and resetting go through native helpers, not by assigning fields, so all 16 bytes
    /// are handled.
    /// </summary>
    public static unsafe void CopyFrom(AcDbDate* date, AcDbDate* other) {
        Module1.CopyDate(date, other);
    }

    public static unsafe void Reset(AcDbDate* date) {
        Module1.ResetDate(date);
    }
}
