/*
 * Stores and reads lists of strings as numbered values under a fixed per-user registry path.
 * FindKey appends the relative path to that prefix, splits it on backslashes and walks down from
 * HKEY_CURRENT_USER one segment at a time through FindSubKey, creating missing keys only when
 * asked. SaveList removes the old numbered values and then writes the list as values named 1, 2, 3
 * and so on. LoadList reads them back in that order until a number is missing.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;

namespace lannera
{
    class Persistent
    {
        static private List<string> SplitKey(string keyPath)
        {
            List<String> keyList = new List<String>();
            // Splits on the backslash into at most 100 pieces and keeps empty ones, so "A\B" gives
            // [A, B].
            foreach (string subKeyString in keyPath.Split(new string[] { "\\" }, 100, StringSplitOptions.None))
            {
                keyList.Add(subKeyString);
            }

            return keyList;
        }

        /// <summary>
        /// Ends with a backslash, so a relative path such as "Lists\Recent" joins as the further
        /// segments Lists and Recent.
        /// </summary>
        static private string Prefix = @"Software\Zenrobex\Producer\14.x\Preferences\";
        static public RegistryKey FindSubKey(RegistryKey regKey, string subKey, bool create)
        {
            // Opens the key writable so callers can set and delete values. A missing key gives
            // null, and it is created only when create is true.
            RegistryKey returnKey = regKey.OpenSubKey(subKey,true);
            if (returnKey == null)
            {
                if (create)
                {
                    returnKey = regKey.CreateSubKey(subKey);
                }
            }

            return returnKey;
        }

        static public RegistryKey FindKey(string relativeKeyPath, bool create)
        {
            RegistryKey finalKey = Registry.CurrentUser;
            foreach (string subKeyString in SplitKey(Prefix + relativeKeyPath))
            {
                finalKey = FindSubKey(finalKey, subKeyString, create);
                // Returns null at the first absent segment when not creating.
                if (finalKey == null)
                {
                    return null;
                }
            }

            return finalKey;
        }
        static public bool SaveList(string key, List<String> list)
        {
            RegistryKey listKey = FindKey(key, true);
            // Deletes "1", "2", … in order. DeleteValue with throwOnMissing true throws
            // ArgumentException at the first missing number, which ends the loop.
            for (int ix = 1; ix < 1000; ix++)
            {
                try
                {
                    listKey.DeleteValue(ix.ToString(), true);
                }
                catch (ArgumentException)
                {
                    break;
                }
            }

            int nKeyName = 1;
            foreach (string s in list)
            {
                // At most 1000 items are written, named "1" to "1000"; later items are dropped.
                if (nKeyName > 1000)
                {
                    break;
                }
                listKey.SetValue(nKeyName.ToString(),s);
                nKeyName++;
            }
            return true;
        }

        static public List<String> LoadList(string key)
        {
            List<String> list = new List<string>();
            RegistryKey listKey = FindKey(key, false);
            if (listKey != null)
            {
                // Reads "1" up to "999" and stops at the first missing value, so saved order is
                // kept; an absent key gives an empty list.
                for (int ix = 1; ix < 1000; ix++)
                {
                    string value = (string)listKey.GetValue(ix.ToString());
                    if (value == null)
                    {
                        break;
                    }
                    list.Add(value);
                }
            }
            return list;
        }



    }
}
