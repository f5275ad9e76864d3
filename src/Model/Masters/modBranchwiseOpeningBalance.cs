/*
 * One client's opening debit and credit at one branch for one financial year; unset amounts are
 * zero, not null.
 */
using System;

namespace Model.Masters
{
    [Serializable]
    public class modBranchwiseOpeningBalance
    {
        public string CFINANCIALYEAR { get; set; }
        public string CBRANCHCODE { get; set; }
        public string CCLIENTBOID { get; set; }
        public double NDEBIT { get; set; }
        public double NCREDIT { get; set; }
    }
}
