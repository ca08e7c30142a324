/*
 * Gives interpreted scripts a direct call path to FairyGUI.GTextInput.SetSelection(int, int).
 * Register binds the method found by exact signature to SetSelection_0, which reads both integers
 * and the instance off the interpreter stack, makes the call and pops all three slots.
 */
using System;

namespace ILRuntime.Runtime.Generated {
    class FairyGUI_GTextInput_Binding {
        public static unsafe void Register(ILRuntime.Runtime.Enviorment.AppDomain app) {
            System.Reflection.MethodBase method;
            System.Type[]      args;
            System.Type        type = typeof(FairyGUI.GTextInput);
            System.Reflection.BindingFlags flag = System.Reflection.BindingFlags.DeclaredOnly | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public;
            {
                args   = new System.Type[]{typeof(System.Int32), typeof(System.Int32)};
                method = type.GetMethod("SetSelection", flag, null, args, null);
                app.RegisterCLRMethodRedirection(method, SetSelection_0);
            }
        }

        static unsafe ILRuntime.Runtime.Stack.StackObject* SetSelection_0(ILRuntime.Runtime.Intepreter.ILIntepreter __intp, ILRuntime.Runtime.Stack.StackObject* __esp, System.Collections.Generic.IList<object> __mStack, ILRuntime.CLR.Method.CLRMethod __method, bool isNewObj) {
            ILRuntime.Runtime.Enviorment.AppDomain domain = __intp.AppDomain;
            ILRuntime.Runtime.Stack.StackObject*   ret    = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 3);
            ILRuntime.Runtime.Stack.StackObject*   ptr    = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 1);
            // Int32 arguments live inline in the slot's Value field, so they are read directly
            // with no ToObject call and no Free. Only the instance slot holds an object reference
            // and is freed.
            System.Int32 length = ptr->Value;
            ptr = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 2);
            System.Int32 startPos = ptr->Value;
            ptr = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 3);
            FairyGUI.GTextInput instance_of_this_method = (FairyGUI.GTextInput)ILRuntime.CLR.Utils.Extensions.CheckCLRTypes(typeof(FairyGUI.GTextInput), ILRuntime.Runtime.Stack.StackObject.ToObject(ptr, domain, __mStack));
            __intp.Free(ptr);

            // Arguments read top-down as length then startPos are passed back in declared order.
            // ret is the instance slot at esp-3, so returning it pops all three slots with no
            // result pushed.
            instance_of_this_method.SetSelection(startPos, length);

            return ret;
        }
    }
}
