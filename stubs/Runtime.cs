// Stand-in for the host application's managed runtime API (its Runtime namespace): only the
// members this library calls, working on the stand-in host's native memory (see Host.cs).
using System;
using System.Reflection;

namespace Autodesk.AutoCAD.Runtime
{
    /// <summary>Names the native class that a managed wrapper class stands for.</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum)]
    public sealed class WrapperAttribute : Attribute
    {
        public WrapperAttribute(string name) { Name = name; }
        public string Name { get; }
    }

    public enum ErrorStatus
    {
        OK = 0,
        NotApplicable = 3,
        InvalidInput = 4,
        WasOpenForWrite = 82,
        NullObjectId = 5,
    }

    [Flags]
    public enum CommandFlags
    {
        Modal = 0,
        Transparent = 1,
        UsePickSet = 2,
        Redraw = 4,
        NoPerspective = 8,
        NoMultiple = 16,
        NoTileMode = 32,
        NoPaperSpace = 64,
    }

    /// <summary>Failing native status raised as an exception.</summary>
    public class Exception : System.Exception
    {
        public Exception(ErrorStatus status) : base(status.ToString()) { ErrorStatus = status; }
        public ErrorStatus ErrorStatus { get; }
    }

    public static class Interop
    {
        public static void Check(int status)
        {
            if (status != (int)ErrorStatus.OK)
                throw new Exception((ErrorStatus)status);
        }
    }

    public static class SystemObjects
    {
        public static class DynamicLinker
        {
            public static int ProductLcid => StandIn.Host.ProductLcid;
        }
    }

    /// <summary>
    /// Keeps a native pointer and whether this wrapper owns it; disposing an owning wrapper calls
    /// DeleteUnmanagedObject once.
    /// </summary>
    public abstract class DisposableWrapper : IDisposable
    {
        private IntPtr m_imp;
        private bool m_autoDelete;

        protected DisposableWrapper() { }

        protected DisposableWrapper(IntPtr unmanagedPointer, bool autoDelete)
        {
            m_imp = unmanagedPointer;
            m_autoDelete = autoDelete;
        }

        public IntPtr UnmanagedObject => m_imp;

        protected virtual unsafe void DeleteUnmanagedObject()
        {
            Module1.delete(m_imp.ToPointer());
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (m_autoDelete && m_imp != IntPtr.Zero)
                DeleteUnmanagedObject();
            m_imp = IntPtr.Zero;
        }

        public static DisposableWrapper Create(Type type, IntPtr unmanagedPointer, bool autoDelete)
        {
            if (unmanagedPointer == IntPtr.Zero)
                return null;
            return (DisposableWrapper)Activator.CreateInstance(type, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
                null, new object[] { unmanagedPointer, autoDelete }, null);
        }
    }

    public abstract class RXObject : DisposableWrapper
    {
        protected RXObject() { }

        protected internal RXObject(IntPtr unmanagedPointer, bool autoDelete) : base(unmanagedPointer, autoDelete) { }

        /// <summary>
        /// Wraps a native object in the managed class whose [Wrapper] name is the object's native
        /// class name, or that of its nearest native base class.
        /// </summary>
        public static RXObject Create(IntPtr unmanagedPointer, bool autoDelete)
        {
            if (unmanagedPointer == IntPtr.Zero)
                return null;
            for (string name = StandIn.Host.ClassOf(unmanagedPointer); name != null; name = StandIn.Host.ParentClassOf(name))
            {
                foreach (Type type in LoadableTypes())
                {
                    if (type != null && type.GetCustomAttribute<WrapperAttribute>(false)?.Name == name
                        && typeof(RXObject).IsAssignableFrom(type) && !type.IsAbstract)
                        return (RXObject)Create(type, unmanagedPointer, autoDelete);
                }
            }
            throw new Exception(ErrorStatus.NotApplicable);
        }

        /// <summary>The library's types; those that need WPF do not load under Mono and are left out.</summary>
        private static Type[] LoadableTypes()
        {
            try { return typeof(RXObject).Assembly.GetTypes(); }
            catch (ReflectionTypeLoadException ex) { return ex.Types; }
        }
    }
}
