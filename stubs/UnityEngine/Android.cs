// Stand-in for UnityEngine's Java bridge (AndroidJavaClass, AndroidJavaProxy): a "Java class" is the C# class
// whose full name is the Java name (the stand-ins in stubs/Android); CallStatic calls its public static
// method of that name and argument count. A proxy's Invoke is how the Java side's stand-in calls back.
using System;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public class AndroidJavaException : Exception
    {
        public AndroidJavaException(string message) : base(message) { }
    }

    public class AndroidJavaClass : IDisposable
    {
        readonly Type type;

        public AndroidJavaClass(string className)
        {
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
                if ((type = a.GetType(className)) != null) return;
            throw new AndroidJavaException("java.lang.ClassNotFoundException: " + className);
        }

        // No native reference is held here, so there is nothing to release.
        public void Dispose() { }

        public void CallStatic(string methodName, params object[] args) { Dispatch(type, null, methodName, args); }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            object r = Dispatch(type, null, methodName, args);
            return r == null ? default(T) : r is T ? (T)r : (T)Convert.ChangeType(r, typeof(T));
        }

        // The first method of that name and argument count that takes these arguments; its exception is rethrown.
        internal static object Dispatch(Type type, object target, string methodName, object[] args)
        {
            args = args ?? new object[0];
            BindingFlags flags = BindingFlags.Public | (target == null ? BindingFlags.Static : BindingFlags.Instance | BindingFlags.NonPublic);
            foreach (MethodInfo m in type.GetMethods(flags))
            {
                if (m.Name != methodName || m.GetParameters().Length != args.Length) continue;
                try { return m.Invoke(target, args); }
                catch (ArgumentException) { } // these arguments don't fit this overload
                catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
            }
            throw new AndroidJavaException("java.lang.NoSuchMethodError: no method '" + methodName + "' with " + args.Length + " arguments in " + type.FullName);
        }
    }

    public class AndroidJavaProxy
    {
        public readonly AndroidJavaClass javaInterface;

        public AndroidJavaProxy(string javaInterface) : this(new AndroidJavaClass(javaInterface)) { }
        public AndroidJavaProxy(AndroidJavaClass javaInterface) { this.javaInterface = javaInterface; }

        // The Java side calls the proxy's C# method of that name.
        public virtual object Invoke(string methodName, object[] args) { return AndroidJavaClass.Dispatch(GetType(), this, methodName, args); }
    }
}
