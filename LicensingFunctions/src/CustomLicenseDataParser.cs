using System;
using System.Collections.Generic;

namespace LicensingFunctions
{
    /// <summary>
    /// Is used to parse the Custom Data that was provided inside the license file.
    /// This class is used for determining which products are available inside the license
    /// </summary>
    public class CustomLicenseDataParser
    {
        /// <summary>
        /// the containing properties that define what is inside the license
        /// </summary>
        private Dictionary<string, string> _properties;

        /// <summary>
        /// the name,value properties pairs that were inside the license
        /// </summary>
        public Dictionary<string, string> Properties
        {
            get
            {
                return _properties;
            }
            private set
            {
                this._properties = value;
            }
        }

        /// <summary>
        /// this class will parse the provided data and put the name,vlaue pairs inside the Properties dictinary
        /// </summary>
        /// <param name="CustomData">the contents of the Custom Data inside the license</param>
        public CustomLicenseDataParser(string CustomData)
        {
            // The dictionary is always created, so Properties is never null, even when CustomData
            // is null, empty or only whitespace.
            this.Properties = new Dictionary<string, string>();
            if (CustomData != null)
            {
                String temp = CustomData.Trim();
                //parse the custom data from the license to find the specific type of service this license is allowed for
                if (temp != "")
                {
                    // Entries are separated by ';' and empty entries are dropped, so "a=1;;B = 2;"
                    // gives the two entries "a=1" and "B = 2".
                    String[] tmp = temp.Split(new String[] { ";" },StringSplitOptions.RemoveEmptyEntries);
                    foreach (String s in tmp)
                    {
                        String[] s2 = s.Split('=');
                        // Names are trimmed and lower-cased, so lookups must use lower-case keys.
                        // Values keep their case.
                        String name = s2[0].Trim().ToLower();
                        if (name != "")
                        {
                            // An entry with no '=' is stored with a null value. With "k=a=b", only
                            // "a" is kept. A name seen twice makes Add throw an ArgumentException
                            // out of the constructor.
                            Properties.Add(name, s2.Length == 1 ? null : s2[1].Trim());
                        }
                    }
                }
            }
        }
    }
}
