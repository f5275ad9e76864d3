/*
 * One client's POA registration: the POA identifier, its status and remarks, all held as strings.
 */
using System;

namespace Model.Settings.SpiceGeneric.Debarred_Master
{
    [Serializable]
    public class modSpicePOAReg
    {
        public string CCLIENTBOID { get; set; }
        public string CPOAID { get; set; }
        public string CSTATUS { get; set; }
        public string CREMARKS { get; set; }
    }
}
