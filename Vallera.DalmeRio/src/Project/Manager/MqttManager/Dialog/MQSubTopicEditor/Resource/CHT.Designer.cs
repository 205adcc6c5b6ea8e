namespace Vallera.DalmeRio.Project.Manager.MqttManager.Dialog.MQSubTopicEditor.Resource {
    /// <summary>
    ///   一個強類型的資源類別，用於查詢當地語系化的字串等等。
    /// </summary>
    // 這個類別是自動利用 StronglyTypedResourceBuilder
    // 類別透過類似這樣的工具自動產生的。
    // 若要加入或移除成員，請編輯您的 .ResX 檔，然後重新執行 ResGen
    // (以 /str 作為命令列引數)，或重建您的 VS 專案。
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class CHT {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal CHT() {
        }
        
        /// <summary>
        ///   傳回這個類別使用的快取的 ResourceManager 執行個體。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Vallera.DalmeRio.Project.Manager.MqttManager.Dialog.MQSubTopicEditor.Resource.CHT", typeof(CHT).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   使用這個強類型資源類別，針對所有的資源查閱覆寫
        ///   目前執行緒的 CurrentUICulture 屬性。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   查詢類似 訊息 的當地語系化字串。
        /// </summary>
        internal static string Msg_Caption {
            get {
                return ResourceManager.GetString("Msg_Caption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 連線 ID 格式不正確 的當地語系化字串。
        /// </summary>
        internal static string Msg_ConnectionID_Invalid {
            get {
                return ResourceManager.GetString("Msg_ConnectionID_Invalid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 未指定主題參考。請填入主題參考。 的當地語系化字串。
        /// </summary>
        internal static string Msg_Topic_Empty {
            get {
                return ResourceManager.GetString("Msg_Topic_Empty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 指定主題參考已被使用。 的當地語系化字串。
        /// </summary>
        internal static string Msg_Topic_Existed {
            get {
                return ResourceManager.GetString("Msg_Topic_Existed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 未指定主題 ID。請填入主題 ID。 的當地語系化字串。
        /// </summary>
        internal static string Msg_TopicID_Empty {
            get {
                return ResourceManager.GetString("Msg_TopicID_Empty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 指定主題 ID 已存在，請改用其它 ID。 的當地語系化字串。
        /// </summary>
        internal static string Msg_TopicID_Existed {
            get {
                return ResourceManager.GetString("Msg_TopicID_Existed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 指定變數不存在。請確認它被成功新建或選擇。 的當地語系化字串。
        /// </summary>
        internal static string Msg_Variable_Invalid {
            get {
                return ResourceManager.GetString("Msg_Variable_Invalid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 取消 的當地語系化字串。
        /// </summary>
        internal static string Text_Button_Cancel {
            get {
                return ResourceManager.GetString("Text_Button_Cancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 確認 的當地語系化字串。
        /// </summary>
        internal static string Text_Button_OK {
            get {
                return ResourceManager.GetString("Text_Button_OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 變數： 的當地語系化字串。
        /// </summary>
        internal static string Text_Tag {
            get {
                return ResourceManager.GetString("Text_Tag", resourceCulture);
            }
        }
    }
}
