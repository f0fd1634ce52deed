/*
 * Extracts a ZIP archive into a folder through the native UnZip entry point of UNZIP32.DLL.
 * Extract builds a command line under a static lock, so calls from different threads run one at a
 * time, then hands the native return code and output buffer to fnCheckZipResult, which throws on
 * any nonzero code.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace BrainsUpdateDownloader
{
    /// <summary>
    /// Info-ZIP "UNZIP32.DLL"をラップするクラス。
    /// </summary>
    /// <remarks>
    /// <para>たぶん"ANSI"用メソッドなので、"WIDE"用メソッドにしたときに不具合が出る可能性がある。</para>
    /// </remarks>
    public class unzip32
    {
        #region Info-ZIP "UNZIP32.DLL" のラップ
        #region DLL呼び出しメソッド
        /// <summary> ZIP圧縮または解凍を行います。 </summary>
        /// <param name="hwnd">親ウィンドウ ハンドル(できればWindowオブジェクトではなくウィンドウハンドル)</param>
        /// <param name="szCmdLine">コマンドライン文字列</param>
        /// <param name="szOutput">出力先となる文字列バッファ</param>
        /// <param name="dwSize">出力先となる文字列バッファの最大サイズ</param>
        /// <returns>ZIP圧縮または解凍処理の関数戻り値</returns>
        [DllImport("UNZIP32.DLL", EntryPoint = "UnZip", CharSet = CharSet.Ansi, SetLastError = false)]
        private static extern int UnZip(IntPtr hwnd, string szCmdLine, StringBuilder szOutput, int dwSize);
        #endregion

        #region ZIP解凍ユーティリティメソッド
        /// <summary> ZIP解凍を行います。 </summary>
        /// <param name="sZipFilePath">解凍するZIPファイルのパス</param>
        /// <param name="sDestFolder">解凍先のフォルダパス</param>
        public static void Extract(string sZipFilePath, string sDestFolder)
        {
            lock (m_oLockObject)
            {
                // The buffer's capacity of 1024 is passed as dwSize, so the native side knows how
                // much text it may write.
                StringBuilder sb = new StringBuilder(1024);
                // Each path is wrapped in double quotes to survive spaces; for example
                // "C:\t\a.zip" and "C:\out" yield -x -o -q --i "C:\t\a.zip" "C:\out\" *.*.
                string sCmd = string.Format("-x -o -q --i {0}{1}{0} {0}{2}\\{0} *.*", "\"", sZipFilePath, sDestFolder);
                try
                {
                    int iUnZipRtn = UnZip(IntPtr.Zero, sCmd, sb, sb.Capacity);
                    fnCheckZipResult(iUnZipRtn, sb);
                }
                catch (Exception ex)
                {
                    // A bare throw keeps the original stack trace.
                    throw;
                }
            };
        }
        private static void fnCheckZipResult(int iZipRtn, StringBuilder sbZipOutputString)
        {
            // Zero is treated as success.
            if (iZipRtn == 0)
            {
                return;
            }
            throw new ApplicationException(string.Format("ZIP圧縮/解凍処理に失敗:\nエラーコード={0}:\n{1}", iZipRtn, sbZipOutputString));
        }
        #endregion

        #region 定数
        /// <summary> ロックオブジェクト </summary>
        private static readonly object m_oLockObject = new Object();
        #endregion
        #endregion
    }
}
