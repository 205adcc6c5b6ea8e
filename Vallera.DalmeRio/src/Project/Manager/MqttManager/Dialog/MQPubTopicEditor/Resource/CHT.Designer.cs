namespace Vallera.DalmeRio.Project.Manager.MqttManager.Dialog.MQPubTopicEditor.Resource {
    /// <summary>
    ///   一個丙武型別，用於規劃當地語系化的字串等等。
    /// </summary>
    // 這個類別是自動產生的，是利用 StronglyTypedResourceBuilder
    // 類別透過如 ResGen 或 Visual Studio 之類的工具 (利用 /str 選項) 從
    // .resx 檔產生的。
    // 若要加入或移除成員，請編輯您的 .ResX 檔，然後
    // 重新執行 ResGen，利用 /str 選項或重建您的 VS 專案。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Vallera.DalmeRio.Project.Manager.MqttManager.Dialog.MQPubTopicEditor.Resource." +
                            "CHT", typeof(CHT).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   覆寫目前執行緒的 CurrentUICulture 屬性，對
        ///   所有使用這個強類型資源類別的資源查閱執行
        ///   覆寫。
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
        ///   查詢類似 開放底層技術平台 微代理 本地端主題編輯器 的當地語系化字串。
        /// </summary>
        internal static string Msg_Caption {
            get {
                return ResourceManager.GetString("Msg_Caption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 連線ID格式不正確。\n\n格式：不為空字串，前後不可包含空格，
        ///且不可包含中文字或符號。 的當地語系化字串。
        /// </summary>
        internal static string Msg_ConnectionID_Invalid {
            get {
                return ResourceManager.GetString("Msg_ConnectionID_Invalid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 發布週期格式不正確。\n\n格式：正整數(最小100，最大86,400,000)，不含小數點。 的當地語系化字串。
        /// </summary>
        internal static string Msg_PubCycle_Invalid {
            get {
                return ResourceManager.GetString("Msg_PubCycle_Invalid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 主題([1])格式不正確。\n\n格式： 必須以符號「/」開頭，且不可以「/」結尾。\n           「/」與「/」之間至少包含一個字元，且最多資料字元數為20，不能有空白和中文。\n           允許「.」，「_」，「-」，A~Z，a~z，0~9等符號。不允許多個符號連在一起。\n           主題路徑字串長度最多為 23-3 個字元。 的當地語系化字串。
        /// </summary>
        internal static string Msg_Topic_Empty {
            get {
                return ResourceManager.GetString("Msg_Topic_Empty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 主題ID格式不正確。\n\n格式：不為空字串，前後不可包含空格，
        ///且不可包含中文字或符號。 的當地語系化字串。
        /// </summary>
        internal static string Msg_TopicID_Empty {
            get {
                return ResourceManager.GetString("Msg_TopicID_Empty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 主題發布參照變數([0])格式不正確。\n\n格式：不為空字串，前後不可包含空格，
        ///且不可包含中文字或符號。 的當地語系化字串。
        /// </summary>
        internal static string Msg_Variable_Invalid {
            get {
                return ResourceManager.GetString("Msg_Variable_Invalid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 週期式發布 的當地語系化字串。
        /// </summary>
        internal static string SelectionText_PubByCycle {
            get {
                return ResourceManager.GetString("SelectionText_PubByCycle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 變值發布 的當地語系化字串。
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
        ///   查詢類似 發布週期 的當地語系化字串。
        /// </summary>
        internal static string Text_PubCycle {
            get {
                return ResourceManager.GetString("Text_PubCycle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 發布方式 的當地語系化字串。
        /// </summary>
        internal static string Text_PubMode {
            get {
                return ResourceManager.GetString("Text_PubMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 標籤 的當地語系化字串。
        /// </summary>
        internal static string Text_Tag {
            get {
                return ResourceManager.GetString("Text_Tag", resourceCulture);
            }
        }
    }
}
