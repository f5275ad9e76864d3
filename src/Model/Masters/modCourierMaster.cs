/*
 * A courier's code, name, address and phone, with the Action to apply to the record.
 */
using System;

namespace Model.Masters
{
    [Serializable]
    public class modCourierMaster
    {
        public string CCOURIERCODE { get; set; }
        public string CCOURIERNAME { get; set; }
        public string CADDRESS { get; set; }
        public string CPHONENO { get; set; }
        public Settings.Action Action { get; set; }
    }
}
