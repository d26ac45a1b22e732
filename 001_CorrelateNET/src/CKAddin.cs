/*
 * Marks a named extension as loaded or unloaded by rewriting its "Load" value under the current
 * user's Correlate client Extensions registry key. Load and Unload both call SetAddinOption. It
 * walks the subkeys of that key, finds the one whose "Title" equals the addin name, and writes 1
 * or 0 using the value's existing registry type. The cached IsLoaded flag starts from the
 * constructor argument and changes only after a successful write. Failures and no-op cases are
 * logged and returned as false rather than thrown.
 */
using System;
using Microsoft.Win32;
using CorrelateAXLib;

namespace Correlate.NET
{
    /// <summary>
    /// Provide methods to set an addin as loaded or unloaded.
    /// </summary>
    public class CKAddin
    {
        private String _addinName = ""; //Friendly name of the addin
        /// <summary>
        /// Reflects the constructor argument until a Load or Unload call succeeds; it is never read
        /// back from the registry.
        /// </summary>
        private bool _isLoaded=false; //To load or unload

        public CKAddin(String name, bool isLoaded)
        {
            _addinName = name;
            _isLoaded = isLoaded;
        }

        /// <summary>
        /// Get the name of the addin.
        /// </summary>
        public String Name
        {
            get { return _addinName; }
        }
        public bool IsLoaded
        {
            get { return _isLoaded; }
        }

        /// <summary>
        /// Set the CKAddin instance to load.
        /// </summary>
        public bool Load()
        {
            return SetAddinOption(true);
        }

        /// <summary>
        /// Set the CKAddin instance to unload.
        /// </summary>
        public bool Unload()
        {
            return SetAddinOption(false);
        }
      
        /// <summary>
        /// Set the addin registry key value.
        /// </summary>
        /// <param name="load">True if load is being set.</param>
        private bool SetAddinOption(bool load)
        {
            // Returns true only when the Load value was written. If the state is already set, the
            // Load value is missing, no Title matches, a subkey fails to open or an exception is
            // caught, the call logs and returns false.
            try
            {
                // Opened read-only just to list subkeys; the matching subkey is reopened with
                // write access in the loop.
                RegistryKey extensionsKey = Registry.CurrentUser.OpenSubKey("Software\\Wow6432Node\\Correlate\\Correlate Client\\Extensions");

                if (extensionsKey == null)
                {
                    return false;
                }

                String[] subKeyNames = extensionsKey.GetSubKeyNames();

                foreach (String keyName in subKeyNames)
                {
                    // Reopened with writable set to true because SetValue below needs write
                    // access; the full path is rebuilt rather than opening from extensionsKey.
                    RegistryKey Extention = Registry.CurrentUser.OpenSubKey("Software\\Wow6432Node\\Correlate\\Correlate Client\\Extensions\\" + keyName, true);

                    // A subkey that fails to open ends the whole search with false, even if a
                    // later subkey would match.
                    if (Extention != null)
                    {
                        String subkeyValue = Extention.GetValue("Title", "").ToString(); //Title key

                        // Exact, case-sensitive comparison; the first matching subkey decides the
                        // result and later subkeys are not visited.
                        if (subkeyValue == Name) //It is this addin
                        {
                            // Read as a string so a DWord 1 and a string "1" compare the same. For
                            // example, a DWord 1 becomes "1" through ToString. An absent value
                            // reads as empty, counts as not loaded and reaches the null check
                            // below.
                            String loadValue = Extention.GetValue("Load", "").ToString(); //Load key

                            //Setting to load
                            if (load)
                            {
                                if (loadValue == "1") //Already loaded
                                {
                                    CKLog.Log(CKLog.CKLogType.Debug, "CKAddin", "SetAddinOption", "Addin already loaded");
                                    return false;
                                }
                                else //Not loaded
                                {
                                    //Set registry key
                                    if (Extention.GetValue("Load") != null)
                                    {
                                        // Writes with the value's current kind so the stored type
                                        // is kept. If the kind is neither DWord nor String,
                                        // nothing is written, yet the flag is still set and true
                                        // is returned.
                                        if (Extention.GetValueKind("Load") == RegistryValueKind.DWord)
                                        {
                                            Extention.SetValue("Load", 1, RegistryValueKind.DWord);
                                        }
                                        else if (Extention.GetValueKind("Load") == RegistryValueKind.String)
                                        {
                                            Extention.SetValue("Load", "1", RegistryValueKind.String);
                                        }
                                        _isLoaded = true;

                                        return true;
                                    }
                                    else
                                    {
                                        CKLog.Log(CKLog.CKLogType.Error, "CKAddin", "SetAddinOption", "Key 'Load' not found");
                                        return false;
                                    }
                                }
                            }
                            else if (!load)
                            {
                                // Mirrors the load branch: "0" means already unloaded, and any
                                // other reading leads to writing 0.
                                if (loadValue == "0") //Already unloaded
                                {
                                    CKLog.Log(CKLog.CKLogType.Debug, "CKAddin", "SetAddinOption", "Addin already unloaded");
                                    return false;
                                }
                                else //Not unloaded
                                {
                                    //Set registry key
                                    if (Extention.GetValue("Load") != null)
                                    {
                                        if (Extention.GetValueKind("Load") == RegistryValueKind.DWord)
                                        {
                                            Extention.SetValue("Load", 0, RegistryValueKind.DWord);
                                        }
                                        else if (Extention.GetValueKind("Load") == RegistryValueKind.String)
                                        {
                                            Extention.SetValue("Load", "0", RegistryValueKind.String);
                                        }
                                        _isLoaded = false;

                                        return true;
                                    }
                                    else
                                    {
                                        CKLog.Log(CKLog.CKLogType.Error, "CKAddin", "SetAddinOption", "Key 'Load' not found");
                                        return false;
                                    }
                                }

                            }
                            else
                            {
                                CKLog.Log(CKLog.CKLogType.Error, "CKAddin", "SetAddinOption", "Unexpected case");
                                return false;
                            }
                        }
                    }
                    else //Not found 'Extension' Key
                    {
                        CKLog.Log(CKLog.CKLogType.Error, "CKAddin", "SetAddinOption", "Extention key not found");
                        return false;
                    }
                }

                // Reached when no subkey's Title equals Name, including when the Extensions key
                // has no subkeys.
                CKLog.Log(CKLog.CKLogType.Error, "CKAddin", "SetAddinOption", "Addin not found");
                return false;
            }
            catch (Exception ex)
            {
                // Any exception raised while opening, reading or writing registry keys is logged
                // by its message only.
                CKLog.Log(CKLog.CKLogType.Error, "CKAddin", "SetAddinOption", ex.Message);
                return false;
            }
        }
    }

}
