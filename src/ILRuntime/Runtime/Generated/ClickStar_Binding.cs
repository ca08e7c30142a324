/*
 * Redirects interpreted calls to the static, parameterless ClickStar.RemoveAll to a direct native
 * call. Register resolves the method once by reflection and hands the stub to the AppDomain.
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
    unsafe class ClickStar_Binding
    {
        public static void Register(ILRuntime.Runtime.Enviorment.AppDomain app)
        {
            BindingFlags flag = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public;
            MethodBase method;
            Type[] args;
            Type type = typeof(global::ClickStar);
            args = new Type[]{};
            // DeclaredOnly limits the lookup to members declared on ClickStar itself, and the
            // empty args array picks the overload without parameters.
            method = type.GetMethod("RemoveAll", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, RemoveAll_0);

        }


        static StackObject* RemoveAll_0(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;


            global::ClickStar.RemoveAll();

            // The stack top comes back unchanged because nothing was popped or pushed.
            return __esp;
        }



    }
}
