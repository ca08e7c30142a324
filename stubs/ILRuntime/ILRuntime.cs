// Stand-in for the ILRuntime script runtime (not the runtime; the IL interpreter is not rebuilt):
// the binding registry and stack types that the generated bindings use, and an AppDomain through
// which the host calls CLR members as interpreted script code does.
using System;
using System.Collections.Generic;
using System.Reflection;
using ILRuntime.CLR.Method;
using ILRuntime.Runtime.Intepreter;
using ILRuntime.Runtime.Stack;

namespace ILRuntime.Runtime.Enviorment
{
    public unsafe delegate StackObject* CLRRedirectionDelegate(ILIntepreter intp, StackObject* esp, IList<object> mStack, CLRMethod method, bool isNewObj);
    public delegate object CLRFieldGetterDelegate(ref object target);
    public delegate void CLRFieldSetterDelegate(ref object target, object value);
    public unsafe delegate StackObject* CLRFieldBindingDelegate(ref object target, ILIntepreter intp, StackObject* esp, IList<object> mStack);

    public unsafe class AppDomain
    {
        public Dictionary<MethodBase, CLRRedirectionDelegate> RedirectMap { get; } = new Dictionary<MethodBase, CLRRedirectionDelegate>();
        public Dictionary<FieldInfo, CLRFieldGetterDelegate> FieldGetterMap { get; } = new Dictionary<FieldInfo, CLRFieldGetterDelegate>();
        public Dictionary<FieldInfo, CLRFieldSetterDelegate> FieldSetterMap { get; } = new Dictionary<FieldInfo, CLRFieldSetterDelegate>();
        public Dictionary<FieldInfo, KeyValuePair<CLRFieldBindingDelegate, CLRFieldBindingDelegate>> FieldBindingMap { get; } = new Dictionary<FieldInfo, KeyValuePair<CLRFieldBindingDelegate, CLRFieldBindingDelegate>>();

        public void RegisterCLRMethodRedirection(MethodBase method, CLRRedirectionDelegate func) { RedirectMap[method] = func; }
        public void RegisterCLRFieldGetter(FieldInfo field, CLRFieldGetterDelegate getter) { FieldGetterMap[field] = getter; }
        public void RegisterCLRFieldSetter(FieldInfo field, CLRFieldSetterDelegate setter) { FieldSetterMap[field] = setter; }

        public void RegisterCLRFieldBinding(FieldInfo field, CLRFieldBindingDelegate copyToStack, CLRFieldBindingDelegate assignFromStack)
        {
            FieldBindingMap[field] = new KeyValuePair<CLRFieldBindingDelegate, CLRFieldBindingDelegate>(copyToStack, assignFromStack);
        }

        /// <summary>
        /// Calls a CLR method as script code does: through its redirection, with the instance and
        /// the arguments pushed on the stack and the result read back, or by reflection.
        /// </summary>
        public object Invoke(MethodBase method, object instance, params object[] args)
        {
            if (!RedirectMap.TryGetValue(method, out CLRRedirectionDelegate redirect))
            {
                return method.Invoke(instance, args);
            }
            List<object> mStack = new List<object>();
            StackObject* stack = stackalloc StackObject[args.Length + 2];
            StackObject* esp = method.IsStatic ? stack : ILIntepreter.PushObject(stack, mStack, instance);
            foreach (object arg in args)
            {
                esp = ILIntepreter.PushObject(esp, mStack, arg);
            }
            StackObject* ret = redirect(new ILIntepreter(this, mStack), esp, mStack, new CLRMethod(method), false);
            return method is MethodInfo info && info.ReturnType != typeof(void) ? StackObject.ToObject(ret - 1, this, mStack) : null;
        }

        public object GetFieldValue(FieldInfo field, object instance)
        {
            if (!FieldBindingMap.TryGetValue(field, out KeyValuePair<CLRFieldBindingDelegate, CLRFieldBindingDelegate> binding))
            {
                return field.GetValue(instance);
            }
            List<object> mStack = new List<object>();
            StackObject* stack = stackalloc StackObject[1];
            binding.Key(ref instance, new ILIntepreter(this, mStack), stack, mStack);
            return StackObject.ToObject(stack, this, mStack);
        }

        public void SetFieldValue(FieldInfo field, object instance, object value)
        {
            if (!FieldBindingMap.TryGetValue(field, out KeyValuePair<CLRFieldBindingDelegate, CLRFieldBindingDelegate> binding))
            {
                field.SetValue(instance, value);
                return;
            }
            List<object> mStack = new List<object>();
            StackObject* stack = stackalloc StackObject[1];
            ILIntepreter.PushObject(stack, mStack, value);
            binding.Value(ref instance, new ILIntepreter(this, mStack), stack, mStack);
        }
    }
}

namespace ILRuntime.Runtime.Intepreter
{
    public unsafe class ILIntepreter
    {
        readonly IList<object> mStack;

        public ILIntepreter(Enviorment.AppDomain domain, IList<object> mStack)
        {
            AppDomain = domain;
            this.mStack = mStack;
        }

        public Enviorment.AppDomain AppDomain { get; }

        public static StackObject* Minus(StackObject* a, int b)
        {
            return a - b;
        }

        /// <summary>
        /// An int goes in the slot's Value; any other value goes on the managed stack, and Value
        /// holds its index there.
        /// </summary>
        public static StackObject* PushObject(StackObject* esp, IList<object> mStack, object obj, bool isBox = false)
        {
            // Only an int goes into the slot in this stub, and isBox is ignored. ILRuntime's own
            // PushObject also stores other primitives, such as long, float, double and bool, in
            // the slot unless isBox is set, so here they go on the managed stack as objects.
            if (obj is int i)
            {
                esp->ObjectType = ObjectTypes.Integer;
                esp->Value = i;
            }
            else
            {
                esp->ObjectType = obj == null ? ObjectTypes.Null : ObjectTypes.Object;
                esp->Value = mStack.Count;
                mStack.Add(obj);
            }
            return esp + 1;
        }

        public void Free(StackObject* esp)
        {
            if (esp->ObjectType == ObjectTypes.Object)
            {
                mStack[esp->Value] = null;
            }
            esp->ObjectType = ObjectTypes.Null;
        }
    }
}

namespace ILRuntime.Runtime.Stack
{
    /// <summary>
    /// This stub has three slot kinds only. ILRuntime's own enum also has Long, Float and Double
    /// and several reference kinds.
    /// </summary>
    public enum ObjectTypes
    {
        Null,
        Integer,
        Object
    }

    public struct StackObject
    {
        public ObjectTypes ObjectType;
        public int Value;

        public static unsafe object ToObject(StackObject* esp, Enviorment.AppDomain appdomain, IList<object> mStack)
        {
            switch (esp->ObjectType)
            {
                case ObjectTypes.Integer:
                    return esp->Value;
                case ObjectTypes.Object:
                    return mStack[esp->Value];
                default:
                    return null;
            }
        }
    }
}

namespace ILRuntime.CLR.Method
{
    public class CLRMethod
    {
        public CLRMethod(MethodBase method)
        {
            MethodInfo = method;
        }

        public MethodBase MethodInfo { get; }
    }
}

namespace ILRuntime.CLR.Utils
{
    public static class Extensions
    {
        /// <summary>
        /// Turns a stack value into the CLR type: an int into an enum or a bool.
        /// </summary>
        public static object CheckCLRTypes(this Type type, object obj)
        {
            // Only enums and bool are converted from an int here. ILRuntime's own CheckCLRTypes
            // also handles other targets, such as short, char and interpreted-type instances.
            if (obj is int i && type.IsEnum)
            {
                return Enum.ToObject(type, i);
            }
            if (obj is int b && type == typeof(bool))
            {
                return b != 0;
            }
            return obj;
        }
    }
}

namespace ILRuntime.Runtime.CLRBinding
{
    public static class CLRBindingUtils
    {
        static readonly List<Action<Enviorment.AppDomain>> actions = new List<Action<Enviorment.AppDomain>>();

        public static void RegisterBindingAction(Action<Enviorment.AppDomain> action)
        {
            if (!actions.Contains(action))
            {
                actions.Add(action);
            }
        }

        public static void Initialize(Enviorment.AppDomain app)
        {
            actions.ForEach(action => action(app));
        }
    }
}

namespace ILRuntime.CLR.TypeSystem
{
    public interface IType
    {
    }
}

namespace ILRuntime.Reflection
{
    public class ILRuntimeType
    {
    }
}
