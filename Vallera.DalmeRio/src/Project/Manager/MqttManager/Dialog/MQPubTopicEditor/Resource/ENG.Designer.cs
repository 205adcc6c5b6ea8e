namespace Vallera.DalmeRio.Project.Manager.MqttManager.Dialog.MQPubTopicEditor.Resource {
    /// <summary>
    ///   一個強型別的資源類別，用以尋找當地語系化的字串等等。
    /// </summary>
    // 這個類別是自動利用 StronglyTypedResourceBuilder
    // 類別透過類似 ResGen 或 Visual Studio 的工具來建立。
    // 若要加入或移除成員，請編輯您的 .ResX 檔，然後重新執行 ResGen
    // 利用 /str 選項，或重建您的 VS 專案。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ENG {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ENG() {
        }
        
        /// <summary>
        ///   傳回這個類別使用的快取的 ResourceManager 執行個體。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Vallera.DalmeRio.Project.Manager.MqttManager.Dialog.MQPubTopicEditor.Resource.ENG", typeof(ENG).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   覆寫目前執行緒的 CurrentUICulture 屬性，對所有
        ///   資源查閱執行所用的資源查閱。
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
        ///   查詢類似 DalmeRio 的當地語系化字串。
        /// </summary>
        internal static string Msg_Caption {
            get {
                return ResourceManager.GetString("Msg_Caption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 請輸入一個有效的連線ID! 的當地語系化字串。
        /// </summary>
        internal static string Msg_ConnectionID_Invalid {
            get {
                return ResourceManager.GetString("Msg_ConnectionID_Invalid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 請輸入一個數字! 的當地語系化字串。
        /// </summary>
        internal static string Msg_PubCycle_Invalid {
            get {
                return ResourceManager.GetString("Msg_PubCycle_Invalid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 請輸入一個有效的主題名稱! 的當地語系化字串。
        /// </summary>
        internal static string Msg_Topic_Empty {
            get {
                return ResourceManager.GetString("Msg_Topic_Empty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 請輸入一個有效的主題ID! 的當地語系化字串。
        /// </summary>
        internal static string Msg_TopicID_Empty {
            get {
                return ResourceManager.GetString("Msg_TopicID_Empty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 請輸入一個有效的變數! 的當地語系化字串。
        /// </summary>
        internal static string Msg_Variable_Invalid {
            get {
                return ResourceManager.GetString("Msg_Variable_Invalid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 依設定的週期 的當地語系化字串。
        /// </summary>
        internal static string SelectionText_PubByCycle {
            get {
                return ResourceManager.GetString("SelectionText_PubByCycle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 依變數值被改變時 的當地語系化字串。
        /// </summary>
        internal static string SelectionText_PubWhenValueChanged {
            get {
                return ResourceManager.GetString("SelectionText_PubWhenValueChanged", resourceCulture);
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
        ///   查詢類似 確定 的當地語系化字串。
        /// </summary>
        internal static string Text_Button_OK {
            get {
                return ResourceManager.GetString("Text_Button_OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 週期 (milllisecond) 的當地語系化字串。
        /// </summary>
        internal static string Text_PubCycle {
            get {
                return ResourceManager.GetString("Text_PubCycle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 發佈模式 的當地語系化字串。
        /// </summary>
        internal static string Text_PubMode {
            get {
                return ResourceManager.GetString("Text_PubMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 變數 的當地語系化字串。
        /// </summary>
        internal static string Text_Tag {
            get {
                return ResourceManager.GetString("Text_Tag", resourceCulture);
            }
        }
    }
}
