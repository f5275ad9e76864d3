/*
 * The full client master record: up to three holders' names and PANs; the branch, family,
 * sub-family, remissier, fees and CLDCODE codes that link it to other masters; four address lines
 * with a PIN code and contacts; dates, nominee and income; and an Action to add, modify or delete
 * it.
 */
using System;

namespace Model.Masters
{
    [Serializable]
    public class modClientMaster
    {
        public string CCLIENTBOID { get; set; }
        public string CINTERNALREFNO { get; set; }
        public string CCLIENTNAME { get; set; }
        public string CSECONDHOLDERNAME { get; set; }
        public string CTHIRDHOLDERNAME { get; set; }
        public string CPAN { get; set; }
        public string CSECONDHOLDERPAN { get; set; }
        public string CTHIRDHOLDERPAN { get; set; }
        public string CBRANCHCODE { get; set; }
        public string CFAMILYCODE { get; set; }
        public string CSUBFAMILYCODE { get; set; }
        public string CREMISSIERCODE { get; set; }
        /// <summary>
        /// The same key that modChargeMaster and modRemissierSchemeDetail carry.
        /// </summary>
        public string CFEESCODE { get; set; }
        public string CLDCODE { get; set; }
        public string CCLIENTADDRESS1 { get; set; }
        public string CCLIENTADDRESS2 { get; set; }
        public string CCLIENTADDRESS3 { get; set; }
        public string CCLIENTADDRESS4 { get; set; }
        public string CCLIENTPINCODE { get; set; }
        public string CEMAILID { get; set; }
        public string CMOBILENO { get; set; }
        public string CCOMMUNICATIONMODE { get; set; }
        public string CMODEOFOPERATION { get; set; }
        /// <summary>
        /// The dates are nullable, so an unknown opening, birth or nominee birth date stays null
        /// rather than DateTime.MinValue.
        /// </summary>
        public DateTime? DOPENINGDATE { get; set; }
        public string CACCOUNTSTATUS { get; set; }
        public DateTime? DDATEOFBIRTH { get; set; }
        public string CNOMINEENAME { get; set; }
        public DateTime? DNOMINEEDATEOFBIRTH { get; set; }
        public string CCLIENTTYPE { get; set; }
        /// <summary>
        /// An income not given is null, which is not the same as an income of zero.
        /// </summary>
        public double? NANNUALINCOME { get; set; }
        /// <summary>
        /// Left unset, this is Add, the enum's zero value.
        /// </summary>
        public Settings.Action Action { get; set; }
    }
}
