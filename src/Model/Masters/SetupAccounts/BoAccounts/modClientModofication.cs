/*
 * modClientMaster extended with a long NREQUESTNO and a CREASONCODE string.
 */
using System;

namespace Model.Masters.SetupAccounts.BoAccounts
{
    [Serializable]
    public class modClientModofication : modClientMaster
    {
        public long NREQUESTNO { get; set; }
        public string CREASONCODE { get; set; }
    }
}
