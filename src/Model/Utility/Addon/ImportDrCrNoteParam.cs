/*
 * A file to import, with the voucher type and required entry date for its entries.
 */
using System;

namespace Model.Utility.Addon
{
    [Serializable]
    public class ImportDrCrNoteParam
    {
        public string CFILENAME { get; set; }
        public string CVOUCHERTYPE { get; set; }
        public DateTime DENTRYDATE { get; set; }
    }
}
