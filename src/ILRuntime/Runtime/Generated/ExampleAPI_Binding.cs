/*
 * Binds the parameterless instance method ExampleAPI.ExampleMethod so interpreted scripts call it
 * directly. Register resolves it by reflection and registers the stub. The stub reads the receiver
 * off the interpreter stack, frees that slot and then makes the call.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

using ILRuntime.CLR.TypeSystem;
using ILRuntime.CLR.Method;
using ILRuntime.Runtime.Enviorment;
using ILRuntime.Runtime.Intepreter;
using ILRuntime.Runtime.Stack;
using ILRuntime.Reflection;
using ILRuntime.CLR.Utils;

namespace ILRuntime.Runtime.Generated
{
    unsafe class ExampleAPI_Binding
    {
        public static void Register(ILRuntime.Runtime.Enviorment.AppDomain app)
        {
            BindingFlags flag = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public;
            MethodBase method;
            Type[] args;
            Type type = typeof(global::ExampleAPI);
            args = new Type[]{};
            method = type.GetMethod("ExampleMethod", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, ExampleMethod_0);

        }


        static StackObject* ExampleMethod_0(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            // The receiver is the only stack argument, one slot below the top. Since the method
            // returns void, that same slot becomes the new top, so the call consumes exactly one
            // entry.
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);
			StackObject* ptr_of_this_method;
            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            // The slot's value is fetched through the managed object stack and passed through
            // CheckCLRTypes before the cast to ExampleAPI.
            global::ExampleAPI instance_of_this_method = (global::ExampleAPI)typeof(global::ExampleAPI).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
			__intp.Free(ptr_of_this_method);

            instance_of_this_method.ExampleMethod();

            return __ret;
        }



    }
}
