/*
 * Supplies two fixed sets of status codes, 45, 50, 60 and 70, 80, 90, as ints or strings. The int
 * lists are created on first use and cached in static fields, so every caller gets the same
 * mutable instance. Changes to that instance show up in later calls, including the string
 * versions, which build a new list each time.
 */
using System.Collections.Generic;
using System.Linq;

namespace BriviRen.Common.Procurement
{
    public class ItemStatus
    {
        private static List<int> list;
        private static List<int> listExp;

        public static List<int> GetAllStatusAsInt() 
        {
            if (list == null) 
            {
                list = new List<int>() { 45, 50, 60};
                
            }
            return list;
        }

        public static List<string> GetAllStatusAsString() 
        {
            return GetAllStatusAsInt().Select(x => x.ToString()).ToList();
        }

        public static List<int> GetAllStatusExceptAsInt
        {
            get
            {
                if(listExp == null)
                {
                    listExp = new List<int>();
                    listExp.Add(70);
                    listExp.Add(80);
                    listExp.Add(90);
                }
                return listExp;
            }
        }

        public static List<string> GetAllStatusExceptAsString
        {
            get
            {               
                return GetAllStatusExceptAsInt.Select(x => x.ToString()).ToList();
            }
        }
    }
}
