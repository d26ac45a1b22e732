/*
 * Builds a list of add-in entries from the current user's registry when the object is constructed,
 * and exposes that list to foreach. The constructor calls GetAddins, which reads each subkey under
 * the extensions key, takes its Title and Load values, and adds one CKAddin per subkey.
 */
using System;
using System.Collections;
using Microsoft.Win32;
using System.Collections.Generic;
using System.Windows;

namespace Correlate.NET
{
    public class CKAddins : IEnumerable
    {
        List<CKAddin> _list = new List<CKAddin>();

        public IEnumerator GetEnumerator()
        {
            return _list.GetEnumerator();
        }

        public void Add(CKAddin addin)
        {
            _list.Add(addin);
        }
        public CKAddins()
        {
            GetAddins();
        }

        private Boolean GetAddins()
        {
            RegistryKey pluginKey = Registry.CurrentUser.OpenSubKey(@"Software\Wow6432Node\Correlate\Correlate Client\Extensions");
            
            // If the extensions key is missing, the list stays empty. The constructor ignores the
            // false return.
            if (pluginKey == null)
                return false;

            foreach (string plugin in pluginKey.GetSubKeyNames())
            {                               
                RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\Wow6432Node\Correlate\Correlate Client\Extensions\"+plugin);

                String title = key.GetValue("Title", "").ToString();
                String load = key.GetValue("Load", "").ToString();
                key.Close();
                Boolean bLoad = false;
                // Only the exact string "1" counts as enabled. A missing Load value defaults to
                // empty and gives false.
                if (load == "1")
                    bLoad = true;

                Add(new CKAddin(title, bLoad));
            }
            pluginKey.Close();

            return true;
        }
    }

}
