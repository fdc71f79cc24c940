/*
 * Keeps process-wide static state for promotion bonuses: BonusModel backups keyed by string, the
 * last key seen by CheckKeyChange, and the current customer code used by CheckCustomerChange.
 * BackupBonus stores under the given key, or under default when the key is null, and RestoreBonus
 * reads the entry back, falling back to the default one. ResetSession clears only the backups, and
 * Reset clears only the customer code.
 */
using System;
using System.Collections.Generic;

namespace BriviRen.Promotion.Infrastructure.VO
{
    public class BonusTaker
    {
        public static string DEFAULT_KEY = "default";
        private static Dictionary<string, BonusModel> dic = new Dictionary<string, BonusModel>();
        private static string previousKey = DEFAULT_KEY;
        private static string Key = string.Empty;
        
        public static void BackupBonus(string key, BonusModel bonus)
        {
            if (key == null) key = DEFAULT_KEY;

            // An existing key's backup is replaced by the new bonus.
            if (dic.ContainsKey(key))
            {
                dic.Remove(key);
                dic.Add(key, bonus);
            }
            else
            {
                dic.Add(key, bonus);
            }
        }

        public static void ResetSession()
        {
            dic = new Dictionary<string, BonusModel>();
        }

        // Check changes key with previous
        public static bool CheckKeyChange(string key)
        {
            if (dic.Count == 0)
            {
                return false;
            }

            // Trace: with previousKey default, key A returns false and stores A; key B then
            // returns true and stores B; B again returns false.
            if (!previousKey.Equals(key))
            {
                if (previousKey.Equals(DEFAULT_KEY))
                {
                    previousKey = key;
                    return false;
                }
                else
                {
                    previousKey = key;
                    return true;
                }
                
            }
            return false;
        }

        /* This function restore bonus values, if key is null
         * then will restore value by default key */
        public static BonusModel RestoreBonus(string key)
        {
            if (key != null && dic.ContainsKey(key))
            {
                return dic[key];
            }
            else {
                // Unknown or null keys read the default entry, and the indexer throws
                // KeyNotFoundException when no default backup exists.
                return dic[DEFAULT_KEY];
            }
        }

        public static BonusModel CreateBonus()
        {
            return new BonusModel();
        }

        // check cus code change
        public static bool CheckCustomerChange(string Code, bool Assign)
        {
           // Trace with Assign true: Key empty and Code C1 stores C1 and returns false; Code C2
           // then stores C2 and returns true. With Assign false, Key never changes, so each later
           // differing code returns true.
           if (Key.Length == 0)
            {
                if (Code == null || Code.Length == 0)
                {
                    return false;
                }   
            }

            if (Key.Length == 0 && Code.Length > 0)
            {
                if (Assign)
                {
                    Key = Code;
                }
                return false;
            }

            if (!Key.Equals(Code) && Key.Length > 0) {
                if (Assign)
                {
                    Key = Code;
                }
                return true;
            }
            return false;
        }

        // reset cus code
        public static void Reset() {
            Key = string.Empty;
        }
    }
}
