using System;

namespace Model.Masters.SetupAccounts.BoAccounts
{
    [Serializable]
    public class modClientModofication
    {
        public long NREQUESTNO { get; set; }
        public string CCLIENTBOID { get; set; }
        public string CREASONCODE { get; set; }
        public string CCLIENTNAME { get; set; }
        public string CSECONDHOLDERNAME { get; set; }
        public string CTHIRDHOLDERNAME { get; set; }
        public string CPAN { get; set; }
        public string CSECONDHOLDERPAN { get; set; }
        public string CTHIRDHOLDERPAN { get; set; }
        public string CCLIENTADDRESS1 { get; set; }
        public string CCLIENTADDRESS2 { get; set; }
        public string CCLIENTADDRESS3 { get; set; }
        public string CCLIENTADDRESS4 { get; set; }
        public string CCLIENTPINCODE { get; set; }
        public string CEMAILID { get; set; }
        public string CMOBILENO { get; set; }
        public string CACCOUNTSTATUS { get; set; }
        public Settings.Action Action { get; set; }
    }
}
