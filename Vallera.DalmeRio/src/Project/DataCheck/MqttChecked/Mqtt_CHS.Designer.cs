namespace Vallera.DalmeRio.Project.DataCheck.MqttChecked
{
        /// <summary>
        ///   一个强类型的资源类，用于查找本地化的字符串等。
        /// </summary>
        // 此类是由 StronglyTyped 类生成器自动生成的
        // 类是通过类似于 ResGen 或 Visual Studio 的工具 
        // 从 Mqtt_CHS.resx 辅助创建的。
        // 若要添加或删除成员，请编辑您的 .ResX 文件，然后重新运行 ResGen
        // (以 /str 作为命令选项)，或重新生成您的 VS 项目。
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        internal class Mqtt_CHS {
            
            private static global::System.Resources.ResourceManager resourceMan;
            
            private static global::System.Globalization.CultureInfo resourceCulture;
            
            [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            internal Mqtt_CHS() {
            }
            
            /// <summary>
            ///   返回此类使用的缓存的 ResourceManager 实例。
            /// </summary>
            [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
            internal static global::System.Resources.ResourceManager ResourceManager {
                get {
                    if (object.ReferenceEquals(resourceMan, null)) {
                        global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Vallera.DalmeRio.Project.DataCheck.MqttChecked.Mqtt_CHS", typeof(Mqtt_CHS).Assembly);
                        resourceMan = temp;
                    }
                    return resourceMan;
                }
            }
            
            /// <summary>
            ///   使用此强类型资源类，为所有资源查找
            ///   重写当前线程的 CurrentUICulture 属性。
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
            ///   查找类似 已重复使用相同分支号 的本地化字符串。
            /// </summary>
            internal static string Msg1 {
                get {
                    return ResourceManager.GetString("Msg1", resourceCulture);
                }
            }
            
            /// <summary>
            ///   查找类似 Mqtt配置中没有任何设备名称与此报表设备名称相同 的本地化字符串。
            /// </summary>
            internal static string Msg2 {
                get {
                    return ResourceManager.GetString("Msg2", resourceCulture);
                }
            }
            
            /// <summary>
            ///   查找类似 Mqtt配置中已删除该检查项 的本地化字符串。
            /// </summary>
            internal static string Msg3 {
                get {
                    return ResourceManager.GetString("Msg3", resourceCulture);
                }
            }
            
            /// <summary>
            ///   查找类似 分支号不为正整数 的本地化字符串。
            /// </summary>
            internal static string Msg4 {
                get {
                    return ResourceManager.GetString("Msg4", resourceCulture);
                }
            }
        }
    
}
