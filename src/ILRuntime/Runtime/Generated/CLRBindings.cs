using System;
using UnityEngine;
using ILRuntime.Runtime.Enviorment;
using ILRuntime.Runtime.Intepreter;
using ILRuntime.CLR.TypeSystem;
using ILRuntime.CLR.Method;
using ILRuntime.Runtime.Stack;
using ILRuntime.Reflection;
using ILRuntime.CLR.Utils;

namespace ILRuntime.Runtime.Generated
{
    /// <summary>
    /// Entry point that hooks the generated bindings into an ILRuntime AppDomain. Each Register
    /// call swaps reflection-based calls from interpreted scripts for direct stubs. Types not
    /// listed here still work through reflection, only more slowly.
    /// </summary>
    class CLRBindings
    {
        /// <summary>
        /// BeforeSceneLoad makes Unity run this before the first scene loads, so the action is
        /// queued before any scene code can create an AppDomain and start interpreting scripts.
        /// </summary>
        [UnityEngine.RuntimeInitializeOnLoadMethodAttribute(UnityEngine.RuntimeInitializeLoadType.BeforeSceneLoad)]
        static private void RegisterBindingAction()
        {
            // This only queues Initialize with ILRuntime's binding utilities and does not bind
            // anything yet. Initialize is invoked later with the AppDomain that is actually
            // created.
            ILRuntime.Runtime.CLRBinding.CLRBindingUtils.RegisterBindingAction(Initialize);
        }

        /// <summary>
        /// Empty because no binding here holds state that outlives an AppDomain. It is kept as the
        /// counterpart to Initialize.
        /// </summary>
        static public void Shutdown(ILRuntime.Runtime.Enviorment.AppDomain app)
        {
        }

        /// <summary>
        /// Initialize the CLR binding, please invoke this AFTER CLR Redirection registration
        /// </summary>
        public static void Initialize(ILRuntime.Runtime.Enviorment.AppDomain app)
        {
            // The order here is the generator's discovery order, not a dependency order. Each call
            // registers only redirections or field accessors for its own type, so the entries are
            // independent of one another. The existing note asks for CLR redirections to be
            // registered first, which suggests a later registration for the same method would
            // replace a hand-written redirection.
            FairyGUI_GTextField_Binding.Register(app);
            ClickStar_Binding.Register(app);
            FairyGUI_GTextInput_Binding.Register(app);
            FairyGUI_Container_Binding.Register(app);
            ExampleAPI_Binding.Register(app);
            // The bindings below were generated for types of the rest of the game, which this program does not hold.
#if GENERATED_FOR_WHOLE_GAME
            System_Collections_Generic_Queue_1_AudioSource_Binding.Register(app);
            System_Collections_Generic_List_1_AudioSource_Binding.Register(app);
            UnityEngine_GameObject_Binding.Register(app);
            UnityEngine_Object_Binding.Register(app);
            UnityEngine_Component_Binding.Register(app);
            UnityEngine_Transform_Binding.Register(app);
            UnityEngine_AudioSource_Binding.Register(app);
            UnityEngine_Time_Binding.Register(app);
            UnityEngine_Resources_Binding.Register(app);
            System_Object_Binding.Register(app);
            UnityEngine_Audio_AudioMixer_Binding.Register(app);
            System_String_Binding.Register(app);
            UnityEngine_MonoBehaviour_Binding.Register(app);
            UnityEngine_Audio_AudioMixerGroup_Binding.Register(app);
            UnityEngine_WaitForSeconds_Binding.Register(app);
            System_NotSupportedException_Binding.Register(app);
            UnityEngine_SceneManagement_SceneManager_Binding.Register(app);
            System_Exception_Binding.Register(app);
            UnityEngine_Debug_Binding.Register(app);
            FairyGUI_GObject_Binding.Register(app);
            FairyGUI_GoWrapper_Binding.Register(app);
            UnityEngine_Vector2_Binding.Register(app);
            FairyGUI_GComponent_Binding.Register(app);
            FairyGUI_EventListener_Binding.Register(app);
            FairyGUI_GGraph_Binding.Register(app);
            FairyGUI_EventContext_Binding.Register(app);
            UnityEngine_Vector2Int_Binding.Register(app);
            System_Collections_Generic_Dictionary_2_Int32_HashSet_1_Vector2Int_Binding.Register(app);
            System_Collections_Generic_HashSet_1_Vector2Int_Binding.Register(app);
            // ILTypeInstance stands for any type declared in the interpreted scripts. A List of
            // ILTypeInstance therefore serves every list of script-defined objects through this
            // one binding.
            System_Collections_Generic_List_1_ILTypeInstance_Binding.Register(app);
            System_Collections_Generic_List_1_UInt32_Binding.Register(app);
            JEngine_AntiCheat_JInt_Binding.Register(app);
            UnityEngine_WaitWhile_Binding.Register(app);
            System_Int32_Binding.Register(app);
            UnityEngine_WaitUntil_Binding.Register(app);
            System_Collections_Generic_List_1_List_1_ILTypeInstance_Binding.Register(app);
            UnityEngine_Mathf_Binding.Register(app);
            System_Collections_Generic_List_1_JUInt_Binding.Register(app);
            JEngine_AntiCheat_JUInt_Binding.Register(app);
            System_Collections_Generic_List_1_Int32_Binding.Register(app);
            System_Collections_Generic_Dictionary_2_Int32_Int32_Binding.Register(app);
            UnityEngine_Random_Binding.Register(app);
            System_Collections_Generic_Dictionary_2_Int32_Dictionary_2_UInt32_ILTypeInstance_Binding.Register(app);
            System_Collections_Generic_Dictionary_2_UInt32_ILTypeInstance_Binding.Register(app);
            System_Collections_Generic_Dictionary_2_Int32_List_1_ILTypeInstance_Binding.Register(app);
            System_Collections_Generic_Dictionary_2_Int32_Boolean_Binding.Register(app);
            System_Collections_Generic_Dictionary_2_Int32_Dictionary_2_Int32_Int32_Binding.Register(app);
            System_Collections_Generic_HashSet_1_Int32_Binding.Register(app);
            System_Collections_Generic_List_1_Object_Binding.Register(app);
            FairyGUI_Window_Binding.Register(app);
            FairyGUI_GList_Binding.Register(app);
            FairyGUI_Controller_Binding.Register(app);
            FairyGUI_GButton_Binding.Register(app);
            FairyGUI_GLabel_Binding.Register(app);
            FairyGUI_GSlider_Binding.Register(app);
            PlaneManager_Binding.Register(app);
            FairyGUI_UIPanel_Binding.Register(app);
            FairyGUI_GLoader3D_Binding.Register(app);
            FairyGUI_Transition_Binding.Register(app);
            FairyGUI_StageCamera_Binding.Register(app);
            UnityEngine_Behaviour_Binding.Register(app);
            System_Action_1_UInt32_Binding.Register(app);
            System_UInt32_Binding.Register(app);
            FairyGUI_Stage_Binding.Register(app);
            FairyGUI_DisplayObject_Binding.Register(app);
            FairyGUI_GTree_Binding.Register(app);
            FairyGUI_GTreeNode_Binding.Register(app);
            FairyGUI_GProgressBar_Binding.Register(app);
            FairyGUI_GTweener_Binding.Register(app);
            System_Func_1_Boolean_Binding.Register(app);
            FairyGUI_GRoot_Binding.Register(app);
            System_Boolean_Binding.Register(app);
            System_Func_5_UInt32_Int32_GObject_Action_Boolean_Binding.Register(app);
            LitJson_JsonMapper_Binding.Register(app);
            System_Int64_Binding.Register(app);
            System_Collections_Generic_Dictionary_2_Int32_Action_Binding.Register(app);
            System_Action_Binding.Register(app);
            UnityEngine_TextAsset_Binding.Register(app);
            System_Collections_Generic_Dictionary_2_String_Dictionary_2_Int32_String_Binding.Register(app);
            System_Collections_Generic_Dictionary_2_Int32_String_Binding.Register(app);
            LitJson_JsonData_Binding.Register(app);
            System_Char_Binding.Register(app);
            System_DateTime_Binding.Register(app);
            System_TimeSpan_Binding.Register(app);
            JEngine_AntiCheat_JLong_Binding.Register(app);
            System_Collections_Generic_List_1_JInt_Binding.Register(app);
            System_Collections_Generic_List_1_String_Binding.Register(app);
            System_Collections_Generic_Dictionary_2_String_ILTypeInstance_Binding.Register(app);
            System_Collections_Generic_Dictionary_2_String_Action_Binding.Register(app);
            System_Collections_Generic_Dictionary_2_String_Action_1_ILTypeInstance_Binding.Register(app);
            System_Action_1_ILTypeInstance_Binding.Register(app);
            System_Action_2_Int32_Int64_Binding.Register(app);
            // Array2 is the generator's name for a two-dimensional int array, distinct from the
            // one-dimensional int array registered further down.
            System_Int32_Array2_Binding.Register(app);
            System_Collections_Generic_List_1_Vector2Int_Binding.Register(app);
            System_Action_2_Int32_Int32_Binding.Register(app);
            System_Collections_Generic_Dictionary_2_Int32_ILTypeInstance_Binding.Register(app);
            System_Collections_Generic_Queue_1_ILTypeInstance_Binding.Register(app);
            System_Collections_Generic_Dictionary_2_Vector2Int_ILTypeInstance_Binding.Register(app);
            System_Collections_Generic_Dictionary_2_Vector2Int_Vector2Int_Binding.Register(app);
            System_Collections_Generic_List_1_List_1_Vector3Int_Binding.Register(app);
            System_Collections_Generic_List_1_Vector3Int_Binding.Register(app);
            UnityEngine_Vector3Int_Binding.Register(app);
            System_Collections_Generic_Dictionary_2_Int32_JInt_Binding.Register(app);
            System_Single_Binding.Register(app);
            System_Int32_Array_Binding.Register(app);
            System_Collections_Generic_Dictionary_2_String_String_Binding.Register(app);
            System_Action_2_ILTypeInstance_Int32_Binding.Register(app);
            System_Collections_Generic_Dictionary_2_UInt32_List_1_ILTypeInstance_Binding.Register(app);
            UnityEngine_Application_Binding.Register(app);
            JEngine_Core_CryptoHelper_Binding.Register(app);
            System_Type_Binding.Register(app);
            UnityWebRequestMgr_Binding.Register(app);
            UnityEngine_Networking_UnityWebRequest_Binding.Register(app);
            UnityEngine_Networking_DownloadHandler_Binding.Register(app);
            MessageBox_Binding.Register(app);
            FairyGUI_Timers_Binding.Register(app);
            UIDownLoadWindow_Binding.Register(app);
            libx_Assets_Binding.Register(app);
            libx_AssetRequest_Binding.Register(app);
            UnityEngine_PlayerPrefs_Binding.Register(app);
            // Adapter bindings cover native types that script classes inherit from. Script code
            // calls the adapter type, so the adapter is what gets bound, not the original base
            // class.
            System_Collections_Generic_List_1_ProjectAdapter_WindowAdapter_Binding_Adapter_Binding.Register(app);
            System_Activator_Binding.Register(app);
            System_Reflection_MemberInfo_Binding.Register(app);
            UIUtil_Binding.Register(app);
            FairyGUI_UIPackage_Binding.Register(app);
            FairyGUI_GLoader_Binding.Register(app);
            FairyGUI_ScrollPane_Binding.Register(app);
            System_Collections_Generic_Dictionary_2_String_List_1_GComponent_Binding.Register(app);
            System_Collections_Generic_List_1_GComponent_Binding.Register(app);
            System_Collections_Generic_Dictionary_2_String_Queue_1_GComponent_Binding.Register(app);
            System_Collections_Generic_Queue_1_GComponent_Binding.Register(app);
            System_Collections_Generic_List_1_GObject_Binding.Register(app);
            FairyGUI_NAudioClip_Binding.Register(app);
            System_Collections_Generic_List_1_GLabel_Binding.Register(app);
            System_Action_1_UnityJellySprite_Binding.Register(app);
            UnityEngine_Vector3_Binding.Register(app);
            FairyGUI_GMovieClip_Binding.Register(app);
            FairyGUI_GImage_Binding.Register(app);
            FairyGUI_GTween_Binding.Register(app);
            FairyGUI_TweenValue_Binding.Register(app);
            UnityEngine_Material_Binding.Register(app);
            UnityEngine_Shader_Binding.Register(app);
            FairyGUI_GObjectPool_Binding.Register(app);
            System_Func_3_Int32_UInt32_Boolean_Binding.Register(app);
            System_Collections_Generic_List_1_Action_Binding.Register(app);
            Utility_Binding.Register(app);
            UnityEngine_Color_Binding.Register(app);
            FairyGUI_TypingEffect_Binding.Register(app);
            UnityEngine_SystemInfo_Binding.Register(app);
            UnityEngine_Input_Binding.Register(app);
            UnityEngine_Gyroscope_Binding.Register(app);
            UnityEngine_WaitForSecondsRealtime_Binding.Register(app);
            System_Collections_Generic_Dictionary_2_GComponent_Int32_Binding.Register(app);
            FairyGUI_DragDropManager_Binding.Register(app);
            FairyGUI_Image_Binding.Register(app);
            FairyGUI_NGraphics_Binding.Register(app);
            FairyGUI_NTexture_Binding.Register(app);
            FairyGUI_GPathPoint_Binding.Register(app);
            FairyGUI_GPath_Binding.Register(app);
            System_Func_2_ILTypeInstance_Boolean_Binding.Register(app);
            FairyGUI_TextFormat_Binding.Register(app);
            FairyGUI_LongPressGesture_Binding.Register(app);
            System_Environment_Binding.Register(app);
            System_Collections_Generic_Queue_1_GButton_Binding.Register(app);
            System_Collections_Generic_Queue_1_UnityJellySprite_Binding.Register(app);
            System_Collections_Generic_List_1_UnityJellySprite_Binding.Register(app);
            UnityEngine_PhysicsMaterial2D_Binding.Register(app);
            UnityEngine_Collider2D_Binding.Register(app);
            UnityEngine_BoxCollider2D_Binding.Register(app);
            System_Collections_Generic_Dictionary_2_UnityJellySprite_ILTypeInstance_Binding.Register(app);
            JellySprite_Binding.Register(app);
            System_Collections_Generic_List_1_Single_Binding.Register(app);
            UnityJellySprite_Binding.Register(app);
            UnityEngine_Rigidbody2D_Binding.Register(app);
            System_Collections_Generic_List_1_JellySprite_Binding_ReferencePoint_Binding.Register(app);
            JellySprite_Binding_ReferencePoint_Binding.Register(app);
            UnityEngine_Renderer_Binding.Register(app);
            UnityEngine_Rect_Binding.Register(app);
            FairyGUI_InputEvent_Binding.Register(app);
            UnityEngine_Vector4_Binding.Register(app);
            System_Collections_Generic_List_1_GButton_Binding.Register(app);
            System_Net_WebRequest_Binding.Register(app);
            System_Net_HttpWebRequest_Binding.Register(app);
            System_Net_WebResponse_Binding.Register(app);
            System_Text_Encoding_Binding.Register(app);
            System_IO_StreamReader_Binding.Register(app);
            System_IO_TextReader_Binding.Register(app);
            System_IO_Stream_Binding.Register(app);
            UnityEngine_Quaternion_Binding.Register(app);
            UnityEngine_Screen_Binding.Register(app);
            System_Reflection_PropertyInfo_Binding.Register(app);
            System_Text_RegularExpressions_Regex_Binding.Register(app);
            System_Security_Cryptography_MD5_Binding.Register(app);
            System_Security_Cryptography_HashAlgorithm_Binding.Register(app);
            System_Byte_Binding.Register(app);
            PlatformTool_Binding.Register(app);
            UnityEngine_Camera_Binding.Register(app);
            WssMgr_Binding.Register(app);
            System_Guid_Binding.Register(app);
            JEngine_AntiCheat_JString_Binding.Register(app);
            System_Nullable_1_Int32_Binding.Register(app);
            ProtoBuf_Extensible_Binding.Register(app);
            System_Nullable_1_Boolean_Binding.Register(app);
            System_Nullable_1_UInt64_Binding.Register(app);
            System_Nullable_1_Int64_Binding.Register(app);
            System_Nullable_1_Double_Binding.Register(app);
            JEngine_Core_Log_Binding.Register(app);
            GenericExample_1_ProjectAdapter_GenericExampleAdapter2_Binding_Adapter_Binding.Register(app);
            GenericExample_1_ILTypeInstance_Binding.Register(app);
            UnityEngine_UI_InputField_Binding.Register(app);
            UnityEngine_Events_UnityEvent_1_String_Binding.Register(app);
            UnityEngine_UI_Toggle_Binding.Register(app);
            UnityEngine_Events_UnityEvent_1_Boolean_Binding.Register(app);
            UnityEngine_UI_Text_Binding.Register(app);
            UnityEngine_UI_Button_Binding.Register(app);
            UnityEngine_Events_UnityEvent_Binding.Register(app);
            JSONTest_Binding.Register(app);
            JEngine_Core_BindableProperty_1_Int64_Binding.Register(app);
            JEngine_AntiCheat_JFloat_Binding.Register(app);
            System_Diagnostics_Stopwatch_Binding.Register(app);
            System_Array_Binding.Register(app);
            System_Threading_Thread_Binding.Register(app);
            WebSocketSharp_MessageEventArgs_Binding.Register(app);
            JEngine_Net_SocketIOEvent_Binding.Register(app);
            JSONObject_Binding.Register(app);
            // The async method builders and awaiters below let `async` methods written in scripts
            // run on native Task machinery without falling back to reflection at each await.
            System_Runtime_CompilerServices_AsyncVoidMethodBuilder_Binding.Register(app);
            System_Threading_Tasks_Task_1_Boolean_Binding.Register(app);
            System_Runtime_CompilerServices_TaskAwaiter_1_Boolean_Binding.Register(app);
            System_ValueTuple_2_String_ILTypeInstance_Binding.Register(app);
            UnityEngine_RectTransform_Binding.Register(app);
            UnityEngine_EventSystems_PointerEventData_Binding.Register(app);
            GTest_1_ILTypeInstance_Binding.Register(app);
            JEngine_Net_SocketIOComponent_Binding.Register(app);
            JEngine_Net_JSocketConfig_Binding.Register(app);
            WebSocketSharp_WebSocket_Binding.Register(app);
            System_Runtime_CompilerServices_AsyncTaskMethodBuilder_1_Boolean_Binding.Register(app);
            System_Action_1_SocketIOEvent_Binding.Register(app);
            System_Linq_Enumerable_Binding.Register(app);
            System_Collections_Generic_Dictionary_2_String_List_1_ILTypeInstance_Binding.Register(app);
            // Nested enumerator types need their own bindings. Binding the list alone still leaves
            // foreach over it going through reflection for MoveNext and Current.
            System_Collections_Generic_List_1_ILTypeInstance_Binding_Enumerator_Binding.Register(app);
            System_Collections_Generic_Dictionary_2_Type_List_1_ILTypeInstance_Binding.Register(app);
            JEngine_Core_Loom_Binding.Register(app);
            System_IDisposable_Binding.Register(app);
            System_Reflection_MethodBase_Binding.Register(app);
            System_Action_2_ILTypeInstance_Object_Binding.Register(app);
            System_Collections_Generic_Dictionary_2_Type_UIBehaviour_Binding.Register(app);
            System_Collections_Generic_Dictionary_2_SByte_GameObject_Binding.Register(app);
            System_Collections_IEnumerator_Binding.Register(app);
            System_Convert_Binding.Register(app);
            System_Action_1_GameObject_Binding.Register(app);
            System_Collections_Generic_Dictionary_2_Int32_Dictionary_2_String_AssetRequest_Binding.Register(app);
            System_Collections_Generic_Dictionary_2_String_AssetRequest_Binding.Register(app);
            System_Action_1_Object_Binding.Register(app);
            System_Collections_Generic_Dictionary_2_String_Action_1_Object_Binding.Register(app);
            System_Action_1_AssetRequest_Binding.Register(app);
            System_Collections_Generic_Dictionary_2_String_AssetRequest_Binding_ValueCollection_Binding.Register(app);
            System_Collections_Generic_Dictionary_2_String_AssetRequest_Binding_ValueCollection_Binding_Enumerator_Binding.Register(app);
            System_Enum_Binding.Register(app);
            System_Threading_Tasks_Task_Binding.Register(app);
            System_Runtime_CompilerServices_TaskAwaiter_Binding.Register(app);
            System_Collections_Generic_Dictionary_2_RectTransform_Dictionary_2_String_Component_Binding.Register(app);
            System_Collections_Generic_Dictionary_2_String_Component_Binding.Register(app);
            UnityEngine_UI_Image_Binding.Register(app);
            UnityEngine_UI_RawImage_Binding.Register(app);
            UnityEngine_Texture_Binding.Register(app);
            JEngine_UI_EventTriggerListener_Binding.Register(app);
            JEngine_UI_EventTriggerListener_Binding_EventHandle_1_PointerEventData_Binding.Register(app);
            System_Collections_Generic_List_1_UnityEngine_EventSystems_EventTrigger_Binding_Entry_Binding.Register(app);
            UnityEngine_EventSystems_EventTrigger_Binding.Register(app);
            UnityEngine_UI_Selectable_Binding.Register(app);
            UnityEngine_EventSystems_EventTrigger_Binding_Entry_Binding.Register(app);
            UnityEngine_Events_UnityEvent_1_BaseEventData_Binding.Register(app);
            UnityEngine_RectTransformUtility_Binding.Register(app);
            System_Collections_Generic_Dictionary_2_String_ILTypeInstance_Binding_Enumerator_Binding.Register(app);
            System_Collections_Generic_KeyValuePair_2_String_ILTypeInstance_Binding.Register(app);
            JEngine_UI_LoopListItem_Binding.Register(app);
            UnityEngine_EventSystems_BaseEventData_Binding.Register(app);
            UnityEngine_UI_ScrollRect_Binding.Register(app);
            JEngine_UI_LoopListView_Binding.Register(app);
            System_Collections_Generic_List_1_Type_Binding.Register(app);
            ProtoBuf_PType_Binding.Register(app);
            System_Text_StringBuilder_Binding.Register(app);
            System_Collections_IDictionary_Binding.Register(app);
            System_Int16_Binding.Register(app);
            System_Decimal_Binding.Register(app);
            System_Double_Binding.Register(app);
            InitJEngine_Binding.Register(app);
            System_Collections_Generic_List_1_GameObject_Binding.Register(app);
            JEngine_Core_ClassData_Binding.Register(app);
            JEngine_Core_ClassBind_Binding.Register(app);
            System_Collections_Generic_List_1_MonoBehaviourAdapter_Binding_Adaptor_Binding.Register(app);
            System_Threading_CancellationTokenSource_Binding.Register(app);
            MonoBehaviourAdapter_Binding_Adaptor_Binding.Register(app);
            System_Reflection_FieldInfo_Binding.Register(app);
            JEngine_Core_GameStats_Binding.Register(app);
            System_Collections_Generic_Dictionary_2_Int32_Single_Binding.Register(app);
            System_Collections_Generic_Dictionary_2_Int32_Func_1_Boolean_Binding.Register(app);
            System_Runtime_CompilerServices_AsyncTaskMethodBuilder_1_CoroutineAdapter_Binding_Adaptor_Binding.Register(app);
            System_Collections_Generic_List_1_CoroutineAdapter_Binding_Adaptor_Binding.Register(app);
            System_GC_Binding.Register(app);
            System_Collections_Generic_List_1_CoroutineAdapter_Binding_Adaptor_Binding_Enumerator_Binding.Register(app);
            System_Threading_Tasks_Task_1_CoroutineAdapter_Binding_Adaptor_Binding.Register(app);
            System_Runtime_CompilerServices_TaskAwaiter_1_CoroutineAdapter_Binding_Adaptor_Binding.Register(app);
            System_TimeoutException_Binding.Register(app);
            System_IO_MemoryStream_Binding.Register(app);
            ProtoBuf_Serializer_Binding.Register(app);
            libx_Reference_Binding.Register(app);
            System_Action_2_Boolean_CoroutineAdapter_Binding_Adaptor_Binding.Register(app);
            // Removing a line here leaves that type working but reflection-based. Adding a type
            // needs its generated Binding class to exist, or this file does not compile.
            FairyGUI_UIConfig_Binding.Register(app);
#endif
        }
    }
}
