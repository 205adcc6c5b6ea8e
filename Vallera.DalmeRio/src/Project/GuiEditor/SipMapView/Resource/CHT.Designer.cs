namespace Vallera.DalmeRio.Project.GuiEditor.SipMapView.Resource
{
    using System;
    
    
    /// <summary>
    ///   用於查詢當地語系化字串等等的強型別資源類別。
    /// </summary>
    // 這個類別是自動利用 StronglyTypedResourceBuilder
    // 類別透過類似 ResGen 或 Visual Studio 的工具自動產生。
    // 若要加入或移除成員，請編輯 .ResX 檔，然後重新執行 ResGen
    // (利用 /str 選項)，或重建 VS 專案。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Vallera.DalmeRio.Project.GuiEditor.SipMapView.Resource.CHT", typeof(CHT).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   覆寫目前執行緒的 CurrentUICulture 屬性，對象為
        ///   使用這個強型別資源類別的所有資源查閱。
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
        ///   使用等一些強型別的資源來查詢類似 增加 的當地語系字串。
        /// </summary>
        internal static string Add {
            get {
                return ResourceManager.GetString("Add", resourceCulture);
            }
        }
        
        /// <summary>
        ///   使用等一些強型別的資源來查詢類似 備註 的當地語系字串。
        /// </summary>
        internal static string Comment {
            get {
                return ResourceManager.GetString("Comment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   使用等一些強型別的資源來查詢類似 刪除 的當地語系字串。
        /// </summary>
        internal static string Delete {
            get {
                return ResourceManager.GetString("Delete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   使用等一些強型別的資源來查詢類似 Error 的當地語系字串。
        /// </summary>
        internal static string Error {
            get {
                return ResourceManager.GetString("Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   使用等一些強型別的資源來查詢類似 儲存為 的當地語系字串。
        /// </summary>
        internal static string Export {
            get {
                return ResourceManager.GetString("Export", resourceCulture);
            }
        }
        
        /// <summary>
        ///   使用等一些強型別的資源來查詢類似 選擇檔案 的當地語系字串。
        /// </summary>
        internal static string fdOpen_Title {
            get {
                return ResourceManager.GetString("fdOpen_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   使用等一些強型別的資源來查詢類似 匯入 的當地語系字串。
        /// </summary>
        internal static string Import {
            get {
                return ResourceManager.GetString("Import", resourceCulture);
            }
        }
        
        /// <summary>
        ///   使用等一些強型別的資源來查詢類似 匯入失敗， 檔案不存在或格式錯誤！ 的當地語系字串。
        /// </summary>
        internal static string Import_Error {
            get {
                return ResourceManager.GetString("Import_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   使用等一些強型別的資源來查詢類似 Index 的當地語系字串。
        /// </summary>
        internal static string Index {
            get {
                return ResourceManager.GetString("Index", resourceCulture);
            }
        }
        
        /// <summary>
        ///   使用等一些強型別的資源來查詢類似 IP Adress 的當地語系字串。
        /// </summary>
        internal static string IPaddress {
            get {
                return ResourceManager.GetString("IPaddress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   使用等一些強型別的資源來查詢類似 Phone Number 的當地語系字串。
        /// </summary>
        internal static string PhoneNumber {
            get {
                return ResourceManager.GetString("PhoneNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   使用等一些強型別的資源來查詢類似 Page(0~2048) 的當地語系字串。
        /// </summary>
        internal static string PhonePage {
            get {
                return ResourceManager.GetString("PhonePage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   使用等一些強型別的資源來查詢類似 標題 的當地語系字串。
        /// </summary>
        internal static string Title {
            get {
                return ResourceManager.GetString("Title", resourceCulture);
            }
        }
    }
}
