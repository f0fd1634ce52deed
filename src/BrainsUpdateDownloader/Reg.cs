/*
 * Reads string values from a read-only registry subkey under HKEY_LOCAL_MACHINE and decides
 * whether an installer's update applies. checkUpdate turns the installer log file name into a
 * value name, parses that value as a boolean, and falls back to whether the log file exists.
 */
using System;
using System.IO;
using Microsoft.Win32;

namespace BrainsUpdateDownloader
{
    public static class Reg
    {
        public static RegistryKey getRegkey()
        {
            RegistryKey rKey = null;
            try
            {
                // Opened read-only; OpenSubKey returns null when the key is absent, and callers
                // must handle that null.
                rKey = Registry.LocalMachine.OpenSubKey(@"Software\jaltebex\BRAINSファイル更新\", false);
            }
            catch (Exception ex)
            {
                Utility.Log.Error(ex);
            }
            return rKey;
        }

        public static string getKeyValue(string key)
        {
            string retVal = "";
            try
            {
                using (RegistryKey rKey = getRegkey())
                {
                    if (rKey != null)
                    {
                        // A missing value yields null, and a non-string value throws; the empty
                        // catch then leaves "" as the result.
                        retVal = (string)rKey.GetValue(key);
                    }
                }
            }
            catch
            {
            }

            return retVal;
        }

        public static bool checkUpdate(string installerlogFile)
        {
            bool blnRet = false;
            //レジストリチェック
            try
            {
                // Example: "C:\x\FooInstaller.log" gives "fooinstaller", then the value name
                // "foo"; "True" parses to true, while null, "" or other text throws and leaves
                // false.
                blnRet = bool.Parse(getKeyValue(Path.GetFileNameWithoutExtension(installerlogFile).ToLower().Replace("installer", "")));
            }
            catch
            {

            }

            // An existing log file counts as an update even when the registry value is missing or
            // false.
            if (blnRet == false && File.Exists(installerlogFile))
            {
                blnRet = true;
            }
            return blnRet;
        }
    }
}
