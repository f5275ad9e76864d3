/*
 * An API's URL, key and active flag, all held as strings.
 */
using System;

namespace Model.Settings
{
    [Serializable]
    public class modSELVOTECApiSettings
    {
        public string CAPIURL { get; set; }
        public string CAPIKEY { get; set; }
        public string CACTIVE { get; set; }
    }
}
