// Stand-in for the Android OS reached through Unity's Java bridge: it only prints the calls made on it.
using System;
using System.Linq;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        readonly string className;

        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
            Print("new " + className, args);
        }

        protected AndroidJavaObject(string className)
        {
            this.className = className;
        }

        public T GetStatic<T>(string fieldName)
        {
            Print(className + "." + fieldName, null);
            // Only a request for AndroidJavaObject yields a value (a class named after the field);
            // any other T gives default(T), where Unity reads the Java field's value.
            return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaClass(className + "." + fieldName) : default(T);
        }

        public void CallStatic(string methodName, params object[] args)
        {
            Print(className + "." + methodName, args);
        }

        public void Dispose()
        {
        }

        static void Print(string call, object[] args)
        {
            string list = args == null ? "" : "(" + string.Join(", ", args.Select(Describe)) + ")";
            Console.WriteLine("Android: " + call + list);
        }

        static string Describe(object arg)
        {
            return arg == null ? "null" : arg is string[] items ? "[" + string.Join(", ", items) + "]" : arg.ToString();
        }

        public override string ToString()
        {
            return className;
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}
