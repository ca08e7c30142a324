/*
 * Lets interpreted scripts call a fixed set of FairyGUI.GTextField members through direct redirect
 * functions instead of reflection. Register looks up each member by name and exact parameter list
 * and hands the app domain a static redirect for it. The interpreter then calls that redirect with
 * a pointer just past the call's arguments. Each redirect reads its arguments from the top slot
 * downward and frees each object slot it has read. It then makes the real call and returns the new
 * stack top, writing any result into the lowest slot it consumed.
 */
using System;

namespace ILRuntime.Runtime.Generated {
    class FairyGUI_GTextField_Binding {
        /// <summary>
        /// Each block below reuses the method and args locals, so a lookup and its registration
        /// stay paired inside one block. Adding a member means adding a new block with its own
        /// redirect.
        /// </summary>
        public static unsafe void Register(ILRuntime.Runtime.Enviorment.AppDomain app) {
            System.Reflection.MethodBase method;
            System.Type[]      args;
            System.Type        type = typeof(FairyGUI.GTextField);
            // DeclaredOnly limits lookup to members declared on GTextField itself, so a member
            // inherited from a base class is not found here. Instance and Static together let both
            // kinds match.
            System.Reflection.BindingFlags flag = System.Reflection.BindingFlags.DeclaredOnly | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public;
            {
                // The types must match SetVar's parameters exactly and in order (name, then
                // value), or GetMethod resolves a different overload or none.
                args   = new System.Type[]{typeof(System.String), typeof(System.String)};
                method = type.GetMethod("SetVar", flag, null, args, null);
                app.RegisterCLRMethodRedirection(method, SetVar_0);
            }
            {
                args   = new System.Type[]{};
                method = type.GetMethod("FlushVars", flag, null, args, null);
                app.RegisterCLRMethodRedirection(method, FlushVars_1);
            }
            {
                args   = new System.Type[]{typeof(System.Collections.Generic.Dictionary<System.String, System.String>)};
                // Property setters are found by their compiled accessor name, set_ plus the
                // property name, with the property type as the only parameter.
                method = type.GetMethod("set_templateVars", flag, null, args, null);
                app.RegisterCLRMethodRedirection(method, set_templateVars_2);
            }
            {
                args   = new System.Type[]{typeof(UnityEngine.Color)};
                method = type.GetMethod("set_strokeColor", flag, null, args, null);
                app.RegisterCLRMethodRedirection(method, set_strokeColor_3);
            }
            {
                args   = new System.Type[]{};
                // Getters take no parameters, so the empty array selects the get_ accessor.
                method = type.GetMethod("get_strokeColor", flag, null, args, null);
                app.RegisterCLRMethodRedirection(method, get_strokeColor_4);
            }
            {
                args   = new System.Type[]{};
                method = type.GetMethod("get_color", flag, null, args, null);
                app.RegisterCLRMethodRedirection(method, get_color_5);
            }
            {
                args   = new System.Type[]{typeof(FairyGUI.AlignType)};
                method = type.GetMethod("set_align", flag, null, args, null);
                app.RegisterCLRMethodRedirection(method, set_align_6);
            }
            {
                args   = new System.Type[]{};
                method = type.GetMethod("get_textFormat", flag, null, args, null);
                app.RegisterCLRMethodRedirection(method, get_textFormat_7);
            }
            {
                args   = new System.Type[]{typeof(FairyGUI.AutoSizeType)};
                method = type.GetMethod("set_autoSize", flag, null, args, null);
                app.RegisterCLRMethodRedirection(method, set_autoSize_8);
            }
        }

        /// <summary>
        /// Three slots belong to this call: the instance at esp-3, name at esp-2 and value at
        /// esp-1. ret points at the lowest of them, so the result overwrites the instance slot and
        /// the two argument slots are popped.
        /// </summary>
        static unsafe ILRuntime.Runtime.Stack.StackObject* SetVar_0(ILRuntime.Runtime.Intepreter.ILIntepreter __intp, ILRuntime.Runtime.Stack.StackObject* __esp, System.Collections.Generic.IList<object> __mStack, ILRuntime.CLR.Method.CLRMethod __method, bool isNewObj) {
            ILRuntime.Runtime.Enviorment.AppDomain domain = __intp.AppDomain;
            ILRuntime.Runtime.Stack.StackObject*   ret    = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 3);
            ILRuntime.Runtime.Stack.StackObject*   ptr    = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 1);
            // Arguments are read from the top slot down, so value, the last parameter, is read
            // first.
            System.String @value = (System.String)ILRuntime.CLR.Utils.Extensions.CheckCLRTypes(typeof(System.String), ILRuntime.Runtime.Stack.StackObject.ToObject(ptr, domain, __mStack));
            // Free releases the slot's object reference once it has been copied into the local.
            // The local still holds the object for the call below.
            __intp.Free(ptr);
            ptr = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 2);
            System.String @name = (System.String)ILRuntime.CLR.Utils.Extensions.CheckCLRTypes(typeof(System.String), ILRuntime.Runtime.Stack.StackObject.ToObject(ptr, domain, __mStack));
            __intp.Free(ptr);
            ptr = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 3);
            // The instance sits below all arguments. A null instance passes the cast and fails at
            // the call with NullReferenceException, and an object of another type makes the cast
            // throw.
            FairyGUI.GTextField instance_of_this_method = (FairyGUI.GTextField)ILRuntime.CLR.Utils.Extensions.CheckCLRTypes(typeof(FairyGUI.GTextField), ILRuntime.Runtime.Stack.StackObject.ToObject(ptr, domain, __mStack));
            __intp.Free(ptr);

            // Parameters go back in declared order, name then value, the reverse of the read order
            // above.
            var result_of_this_method = instance_of_this_method.SetVar(@name, @value);
            // PushObject writes the result into the ret slot, the old instance slot, and returns
            // the slot above it, which becomes the new stack top.
            return ILRuntime.Runtime.Intepreter.ILIntepreter.PushObject(ret, __mStack, result_of_this_method);
        }

        /// <summary>
        /// No arguments and no result, so ret and ptr both point at the instance slot at esp-1.
        /// Returning ret simply pops it.
        /// </summary>
        static unsafe ILRuntime.Runtime.Stack.StackObject* FlushVars_1(ILRuntime.Runtime.Intepreter.ILIntepreter __intp, ILRuntime.Runtime.Stack.StackObject* __esp, System.Collections.Generic.IList<object> __mStack, ILRuntime.CLR.Method.CLRMethod __method, bool isNewObj) {
            ILRuntime.Runtime.Enviorment.AppDomain domain = __intp.AppDomain;
            ILRuntime.Runtime.Stack.StackObject*   ret    = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 1);
            ILRuntime.Runtime.Stack.StackObject*   ptr    = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 1);
            FairyGUI.GTextField instance_of_this_method = (FairyGUI.GTextField)ILRuntime.CLR.Utils.Extensions.CheckCLRTypes(typeof(FairyGUI.GTextField), ILRuntime.Runtime.Stack.StackObject.ToObject(ptr, domain, __mStack));
            __intp.Free(ptr);

            instance_of_this_method.FlushVars();

            return ret;
        }

        /// <summary>
        /// A setter uses two slots: the instance at esp-2 and the value at esp-1. ret equals the
        /// instance slot, and since a setter pushes nothing, returning it pops both.
        /// </summary>
        static unsafe ILRuntime.Runtime.Stack.StackObject* set_templateVars_2(ILRuntime.Runtime.Intepreter.ILIntepreter __intp, ILRuntime.Runtime.Stack.StackObject* __esp, System.Collections.Generic.IList<object> __mStack, ILRuntime.CLR.Method.CLRMethod __method, bool isNewObj) {
            ILRuntime.Runtime.Enviorment.AppDomain domain = __intp.AppDomain;
            ILRuntime.Runtime.Stack.StackObject*   ret    = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 2);
            ILRuntime.Runtime.Stack.StackObject*   ptr    = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 1);
            System.Collections.Generic.Dictionary<System.String, System.String> @value = (System.Collections.Generic.Dictionary<System.String, System.String>)ILRuntime.CLR.Utils.Extensions.CheckCLRTypes(typeof(System.Collections.Generic.Dictionary<System.String, System.String>), ILRuntime.Runtime.Stack.StackObject.ToObject(ptr, domain, __mStack));
            __intp.Free(ptr);
            ptr = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 2);
            FairyGUI.GTextField instance_of_this_method = (FairyGUI.GTextField)ILRuntime.CLR.Utils.Extensions.CheckCLRTypes(typeof(FairyGUI.GTextField), ILRuntime.Runtime.Stack.StackObject.ToObject(ptr, domain, __mStack));
            __intp.Free(ptr);

            // The dictionary object the script passed is assigned as is; no copy is made here.
            instance_of_this_method.templateVars = value;

            return ret;
        }

        /// <summary>
        /// Color is a struct, so ToObject yields a boxed value that the cast unboxes into a local
        /// copy. Later changes to the script's own Color do not reach this value.
        /// </summary>
        static unsafe ILRuntime.Runtime.Stack.StackObject* set_strokeColor_3(ILRuntime.Runtime.Intepreter.ILIntepreter __intp, ILRuntime.Runtime.Stack.StackObject* __esp, System.Collections.Generic.IList<object> __mStack, ILRuntime.CLR.Method.CLRMethod __method, bool isNewObj) {
            ILRuntime.Runtime.Enviorment.AppDomain domain = __intp.AppDomain;
            ILRuntime.Runtime.Stack.StackObject*   ret    = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 2);
            ILRuntime.Runtime.Stack.StackObject*   ptr    = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 1);
            UnityEngine.Color @value = (UnityEngine.Color)ILRuntime.CLR.Utils.Extensions.CheckCLRTypes(typeof(UnityEngine.Color), ILRuntime.Runtime.Stack.StackObject.ToObject(ptr, domain, __mStack));
            __intp.Free(ptr);
            ptr = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 2);
            FairyGUI.GTextField instance_of_this_method = (FairyGUI.GTextField)ILRuntime.CLR.Utils.Extensions.CheckCLRTypes(typeof(FairyGUI.GTextField), ILRuntime.Runtime.Stack.StackObject.ToObject(ptr, domain, __mStack));
            __intp.Free(ptr);

            // The assignment runs only after both slots have been read and freed.
            instance_of_this_method.strokeColor = value;

            return ret;
        }

        /// <summary>
        /// A getter uses one slot, the instance at esp-1. ret reuses that slot for the result, so
        /// the stack depth is unchanged.
        /// </summary>
        static unsafe ILRuntime.Runtime.Stack.StackObject* get_strokeColor_4(ILRuntime.Runtime.Intepreter.ILIntepreter __intp, ILRuntime.Runtime.Stack.StackObject* __esp, System.Collections.Generic.IList<object> __mStack, ILRuntime.CLR.Method.CLRMethod __method, bool isNewObj) {
            ILRuntime.Runtime.Enviorment.AppDomain domain = __intp.AppDomain;
            ILRuntime.Runtime.Stack.StackObject*   ret    = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 1);
            ILRuntime.Runtime.Stack.StackObject*   ptr    = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 1);
            FairyGUI.GTextField instance_of_this_method = (FairyGUI.GTextField)ILRuntime.CLR.Utils.Extensions.CheckCLRTypes(typeof(FairyGUI.GTextField), ILRuntime.Runtime.Stack.StackObject.ToObject(ptr, domain, __mStack));
            __intp.Free(ptr);

            var result_of_this_method = instance_of_this_method.strokeColor;

            // The Color is boxed for PushObject, so the script receives a copy of the current
            // value.
            return ILRuntime.Runtime.Intepreter.ILIntepreter.PushObject(ret, __mStack, result_of_this_method);
        }

        /// <summary>
        /// Same one-slot getter layout as get_strokeColor_4, reading color instead.
        /// </summary>
        static unsafe ILRuntime.Runtime.Stack.StackObject* get_color_5(ILRuntime.Runtime.Intepreter.ILIntepreter __intp, ILRuntime.Runtime.Stack.StackObject* __esp, System.Collections.Generic.IList<object> __mStack, ILRuntime.CLR.Method.CLRMethod __method, bool isNewObj) {
            ILRuntime.Runtime.Enviorment.AppDomain domain = __intp.AppDomain;
            ILRuntime.Runtime.Stack.StackObject*   ret    = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 1);
            ILRuntime.Runtime.Stack.StackObject*   ptr    = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 1);
            FairyGUI.GTextField instance_of_this_method = (FairyGUI.GTextField)ILRuntime.CLR.Utils.Extensions.CheckCLRTypes(typeof(FairyGUI.GTextField), ILRuntime.Runtime.Stack.StackObject.ToObject(ptr, domain, __mStack));
            __intp.Free(ptr);

            var result_of_this_method = instance_of_this_method.color;

            return ILRuntime.Runtime.Intepreter.ILIntepreter.PushObject(ret, __mStack, result_of_this_method);
        }

        static unsafe ILRuntime.Runtime.Stack.StackObject* set_align_6(ILRuntime.Runtime.Intepreter.ILIntepreter __intp, ILRuntime.Runtime.Stack.StackObject* __esp, System.Collections.Generic.IList<object> __mStack, ILRuntime.CLR.Method.CLRMethod __method, bool isNewObj) {
            ILRuntime.Runtime.Enviorment.AppDomain domain = __intp.AppDomain;
            ILRuntime.Runtime.Stack.StackObject*   ret    = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 2);
            ILRuntime.Runtime.Stack.StackObject*   ptr    = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 1);
            // The enum value arrives boxed and the cast unboxes it to AlignType.
            FairyGUI.AlignType @value = (FairyGUI.AlignType)ILRuntime.CLR.Utils.Extensions.CheckCLRTypes(typeof(FairyGUI.AlignType), ILRuntime.Runtime.Stack.StackObject.ToObject(ptr, domain, __mStack));
            __intp.Free(ptr);
            ptr = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 2);
            FairyGUI.GTextField instance_of_this_method = (FairyGUI.GTextField)ILRuntime.CLR.Utils.Extensions.CheckCLRTypes(typeof(FairyGUI.GTextField), ILRuntime.Runtime.Stack.StackObject.ToObject(ptr, domain, __mStack));
            __intp.Free(ptr);

            instance_of_this_method.align = value;

            return ret;
        }

        /// <summary>
        /// Same one-slot getter layout as get_strokeColor_4, pushing whatever textFormat returns.
        /// </summary>
        static unsafe ILRuntime.Runtime.Stack.StackObject* get_textFormat_7(ILRuntime.Runtime.Intepreter.ILIntepreter __intp, ILRuntime.Runtime.Stack.StackObject* __esp, System.Collections.Generic.IList<object> __mStack, ILRuntime.CLR.Method.CLRMethod __method, bool isNewObj) {
            ILRuntime.Runtime.Enviorment.AppDomain domain = __intp.AppDomain;
            ILRuntime.Runtime.Stack.StackObject*   ret    = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 1);
            ILRuntime.Runtime.Stack.StackObject*   ptr    = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 1);
            FairyGUI.GTextField instance_of_this_method = (FairyGUI.GTextField)ILRuntime.CLR.Utils.Extensions.CheckCLRTypes(typeof(FairyGUI.GTextField), ILRuntime.Runtime.Stack.StackObject.ToObject(ptr, domain, __mStack));
            __intp.Free(ptr);

            var result_of_this_method = instance_of_this_method.textFormat;

            return ILRuntime.Runtime.Intepreter.ILIntepreter.PushObject(ret, __mStack, result_of_this_method);
        }

        /// <summary>
        /// Same two-slot setter layout as set_align_6: the AutoSizeType value sits at esp-1 and the
        /// instance at esp-2, and both are popped.
        /// </summary>
        static unsafe ILRuntime.Runtime.Stack.StackObject* set_autoSize_8(ILRuntime.Runtime.Intepreter.ILIntepreter __intp, ILRuntime.Runtime.Stack.StackObject* __esp, System.Collections.Generic.IList<object> __mStack, ILRuntime.CLR.Method.CLRMethod __method, bool isNewObj) {
            ILRuntime.Runtime.Enviorment.AppDomain domain = __intp.AppDomain;
            ILRuntime.Runtime.Stack.StackObject*   ret    = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 2);
            ILRuntime.Runtime.Stack.StackObject*   ptr    = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 1);
            FairyGUI.AutoSizeType @value = (FairyGUI.AutoSizeType)ILRuntime.CLR.Utils.Extensions.CheckCLRTypes(typeof(FairyGUI.AutoSizeType), ILRuntime.Runtime.Stack.StackObject.ToObject(ptr, domain, __mStack));
            __intp.Free(ptr);
            ptr = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 2);
            FairyGUI.GTextField instance_of_this_method = (FairyGUI.GTextField)ILRuntime.CLR.Utils.Extensions.CheckCLRTypes(typeof(FairyGUI.GTextField), ILRuntime.Runtime.Stack.StackObject.ToObject(ptr, domain, __mStack));
            __intp.Free(ptr);

            instance_of_this_method.autoSize = value;

            return ret;
        }
    }
}
