/*
 * Serializable record of CCLIENTBOID, CHOLDER, CDOCUMENTCODE and DRECEIVEDDATE; the date is not
 * nullable, so unset means DateTime.MinValue.
 */
using System;

namespace Model.Masters.SetupAccounts.BoAccounts
{
    [Serializable]
    public class modDocumentReceived
    {
        public string CCLIENTBOID { get; set; }
        public string CHOLDER { get; set; }
        public string CDOCUMENTCODE { get; set; }
        public DateTime DRECEIVEDDATE { get; set; }
    }
}
