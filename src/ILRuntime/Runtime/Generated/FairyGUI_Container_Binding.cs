/*
 * Exposes the public instance field renderMode of FairyGUI.Container to interpreted scripts
 * without reflection. Register attaches two pairs of accessors. One is a getter and setter that
 * work on plain objects. The other is a pair of routines that move the value straight between the
 * field and the interpreter stack. Each accessor casts its target to Container and reads or writes
 * the RenderMode value.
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
    unsafe class FairyGUI_Container_Binding
    {
        public static void Register(ILRuntime.Runtime.Enviorment.AppDomain app)
        {
            BindingFlags flag = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public;
            FieldInfo field;
            Type type = typeof(global::FairyGUI.Container);

            field = type.GetField("renderMode", flag);
            app.RegisterCLRFieldGetter(field, get_renderMode_0);
            app.RegisterCLRFieldSetter(field, set_renderMode_0);
            // This second pair reads and writes interpreter stack slots directly, rather than
            // handing the value over as an object return or argument.
            app.RegisterCLRFieldBinding(field, CopyToStack_renderMode_0, AssignFromStack_renderMode_0);


        }



        static object get_renderMode_0(ref object o)
        {
            return ((global::FairyGUI.Container)o).renderMode;
        }

        static StackObject* CopyToStack_renderMode_0(ref object o, ILIntepreter __intp, StackObject* __ret, IList<object> __mStack)
        {
            var result_of_this_method = ((global::FairyGUI.Container)o).renderMode;
            // PushObject writes the value at __ret and returns the pointer where the stack
            // continues after it.
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        static void set_renderMode_0(ref object o, object v)
        {
            ((global::FairyGUI.Container)o).renderMode = (global::UnityEngine.RenderMode)v;
        }

        static StackObject* AssignFromStack_renderMode_0(ref object o, ILIntepreter __intp, StackObject* ptr_of_this_method, IList<object> __mStack)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            // CheckCLRTypes converts the object fetched from the slot before the cast to
            // RenderMode.
            UnityEngine.RenderMode @renderMode = (UnityEngine.RenderMode)typeof(UnityEngine.RenderMode).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            ((global::FairyGUI.Container)o).renderMode = renderMode;
            // The slot pointer comes back unchanged; this routine neither pops nor frees that
            // slot.
            return ptr_of_this_method;
        }



    }
}
