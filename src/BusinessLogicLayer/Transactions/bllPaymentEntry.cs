using System;
using System.Collections.Generic;
using Model.Settings;
using Model.Transactions;
using Model.User;

namespace BusinessLogicLayer.Transactions
{
    public class bllPaymentEntry : bllBase
    {
        public bllPaymentEntry(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getAllPaymentEntryDetail(string vEntryType)
        {
            throw new NotImplementedException();
        }

        public modZipClass getLedgerDetail(string vAccountCode)
        {
            throw new NotImplementedException();
        }

        public modZipClass getGeneralAccount()
        {
            throw new NotImplementedException();
        }

        public modZipClass getParticularAccount(string vcaccountcode, bool visgst)
        {
            throw new NotImplementedException();
        }

        public string SavePaymentDetail(modPaymentEntry vmodPaymentEntry)
        {
            throw new NotImplementedException();
        }

        public modZipClass getReciptBankDetail(string vCnlId)
        {
            throw new NotImplementedException();
        }

        public modZipClass getAllPaymentDetailEdit(modPaymentEntry vmodPaymentEntry)
        {
            throw new NotImplementedException();
        }

        public modZipClass getJournalVoucherPreview(string vCSeriesType, string vCSeriesCode)
        {
            throw new NotImplementedException();
        }

        public modZipClass getCashBankReceiptPaymentPreview(string vCSeriesType)
        {
            throw new NotImplementedException();
        }

        public string SaveJournalVoucher(modJournalVoucher vmodJournalVoucher)
        {
            throw new NotImplementedException();
        }

        public modZipClass getJournalVoucherDetail(modJournalVoucher vmodJournalVoucher)
        {
            throw new NotImplementedException();
        }

        public List<modPaymentVoucherSeries> getCBSeries(string vCENTRYTYPE)
        {
            throw new NotImplementedException();
        }
    }
}
