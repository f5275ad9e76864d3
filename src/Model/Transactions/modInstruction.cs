/*
 * A flat record of one depository instruction: its id and type, client and ISIN, quantity, slip
 * prefix and number, execution date, counterparty, settlement, reason, payment, lock-in, POA and
 * audit values. Every value-type field is nullable, so a screen can fill only what its kind of
 * instruction uses and leave the rest null. Many classes derive from it, some adding an Action,
 * and modSlipInstructions holds Rows of it.
 */
using System;

namespace Model.Transactions
{
    /// <summary>
    /// One row of the Instruction table, as the instruction screens enter and read it.
    /// </summary>
    [Serializable]
    public class modInstruction
    {
        public long? NINSTRUCTIONID { get; set; }
        public InstructionType? NINSTRUCTIONTYPE { get; set; }
        public int? NENTRYMETHOD { get; set; }
        public string CCLIENTBOID { get; set; }
        public string CISINCODE { get; set; }
        /// <summary>
        /// A double, so fractional quantities fit; null here is not the same as a quantity of zero.
        /// </summary>
        public double? NQUANTITY { get; set; }
        public string CPREFIX { get; set; }
        public long? NSLIPNO { get; set; }
        public DateTime? DEXECUTIONDATE { get; set; }
        public string CCOUNTERBOID { get; set; }
        public string CSTATUS { get; set; }
        public string CREJECTIONCODE { get; set; }
        public string CCOUNTERDPID { get; set; }
        public string CCMBPID { get; set; }
        public string CMARKETTYPE { get; set; }
        public string CSETTLEMENTNO { get; set; }
        public string CTARGETSETTLEMENTNO { get; set; }
        public string CEXCHANGEID { get; set; }
        public string CREASONCODE { get; set; }
        public string CPAYMENTMODE { get; set; }
        public double? NCONSIDERATION { get; set; }
        public string CREFERENCENO { get; set; }
        public long? NREFINSTRUCTIONID { get; set; }
        public DateTime? DCLOSUREDATE { get; set; }
        public string CLOCKINCODE { get; set; }
        public DateTime? DLOCKINDATE { get; set; }
        public int? NCERTIFICATES { get; set; }
        public string CPOAID { get; set; }
        public string CREMARKS { get; set; }
        public string CENTEREDBY { get; set; }
        public long? NIMPORTNO { get; set; }
    }
}
