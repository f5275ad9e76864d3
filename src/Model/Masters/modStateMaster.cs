/*
 * A state's code and name; the stamp duty and cess records use this code as their key.
 */
using System;

namespace Model.Masters
{
    [Serializable]
    public class modStateMaster
    {
        public string CSTATECODE { get; set; }
        public string CSTATENAME { get; set; }
        public Settings.Action Action { get; set; }
    }
}
