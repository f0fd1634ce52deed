namespace BrainsUpdateDownloader.Properties {
    using System;
    
    
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   このクラスで使用されるキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("BrainsUpdateDownloader.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   厳密に型指定されたこのリソース クラスを使用して、すべての検索リソースの
        ///   現在のスレッドの CurrentUICulture プロパティをオーバーライドします。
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
        ///   System.Drawing.Icon 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static global::System.Drawing.Icon brains {
            get {
                object obj = ResourceManager.GetObject("brains", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Icon 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static global::System.Drawing.Icon BrainsUpdateDownloade1 {
            get {
                object obj = ResourceManager.GetObject("BrainsUpdateDownloade1", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Icon 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static global::System.Drawing.Icon BrainsUpdateDownloade2 {
            get {
                object obj = ResourceManager.GetObject("BrainsUpdateDownloade2", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Icon 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static global::System.Drawing.Icon BrainsUpdateDownloade3 {
            get {
                object obj = ResourceManager.GetObject("BrainsUpdateDownloade3", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Icon 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static global::System.Drawing.Icon BrainsUpdateDownloade4 {
            get {
                object obj = ResourceManager.GetObject("BrainsUpdateDownloade4", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Icon 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static global::System.Drawing.Icon BrainsUpdateDownloader {
            get {
                object obj = ResourceManager.GetObject("BrainsUpdateDownloader", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Icon 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static global::System.Drawing.Icon BrainsUpdateDownloaderError {
            get {
                object obj = ResourceManager.GetObject("BrainsUpdateDownloaderError", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Icon 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static global::System.Drawing.Icon BrainsUpdateDownloaderInfo {
            get {
                object obj = ResourceManager.GetObject("BrainsUpdateDownloaderInfo", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   &lt;TFactMyId&gt;
        ///   {E62760CE-EAC6-4D3E-BAEC-5C5DBE330412}
        ///   &lt;/TFactMyId&gt;
        ///
        ///   &lt;SoftwareVersion&gt;
        ///   1.0.1.4
        ///   &lt;/SoftwareVersion&gt;
        ///
        ///   &lt;FolderName&gt;
        ///   Brains4
        ///   &lt;/FolderName&gt;
        ///   &lt;MachinateUpdateInfo&gt;
        ///       &lt;MachinateUpdateIndependence PCName =  &apos;SERVER-01&apos; ip =  &apos;203.0.113.11&apos; /&gt;
        ///       &lt;MachinateUpdateIndependence PCName =  &apos;Lap-0001&apos; ip =  &apos;192.168.3.59&apos; /&gt;
        ///       &lt;MachinateUpdateIndependence PCName =  &apos;Lap-0002&apos; ip =  &apos;192.168.3.11&apos; /&gt;
        ///   &lt;/MachinateUpdateInfo&gt;
        ///
        ///   &lt;MachinateUpdateExclusion&gt;
        ///   &lt;/MachinateUpdateExclusion&gt;
        ///.
        /// </summary>
        internal static string BrainsUpdateDownloaderXml {
            get {
                return ResourceManager.GetString("BrainsUpdateDownloaderXml", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.Byte[] 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static byte[] UNZIP32 {
            get {
                object obj = ResourceManager.GetObject("UNZIP32", resourceCulture);
                return ((byte[])(obj));
            }
        }
    }
}
