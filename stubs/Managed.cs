// Stand-in for the rest of the host application's managed API that this library reaches
// (Geometry, Colors, ApplicationServices, EditorInput, GraphicsInterface): only called members.
using System;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.Geometry
{
    /// <summary>A transform, held as its sixteen elements row by row.</summary>
    public struct Matrix3d
    {
        private readonly double[] m_elements;

        public Matrix3d(double[] data) { m_elements = data; }
    }
}

namespace Autodesk.AutoCAD.Colors
{
    /// <summary>A colour over a native AcCmColor that this wrapper owns.</summary>
    [Wrapper("AcCmColor")]
    public sealed class Color : DisposableWrapper
    {
        public unsafe Color() : base(new IntPtr(Module1.@new((ulong)sizeof(AcCmColor))), true) { }

        public unsafe System.Drawing.Color ColorValue => System.Drawing.Color.FromArgb(((AcCmColor*)UnmanagedObject)->rgb);
    }
}

namespace Autodesk.AutoCAD.ApplicationServices
{
    [Wrapper("AcApDocument")]
    public sealed class Document : DisposableWrapper
    {
        internal Document(IntPtr unmanagedPointer, bool autoDelete) : base(unmanagedPointer, autoDelete) { }

        protected override void DeleteUnmanagedObject() { }
    }

    public static class Application
    {
        public static void InvokeHelp(string helpFile, string topic) => StandIn.Host.HelpRequests.Add(helpFile + "#" + topic);

        public static object GetSystemVariable(string name)
            => StandIn.Host.SystemVariables.TryGetValue(name.ToUpperInvariant(), out object value) ? value : null;
    }
}

namespace Autodesk.AutoCAD.EditorInput { }

namespace Autodesk.AutoCAD.GraphicsInterface { }
