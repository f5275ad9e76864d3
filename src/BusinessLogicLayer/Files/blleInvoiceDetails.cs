/*
 * Updates e-invoice details. Rows builds an EInvoice table from the list, StoreRows stores it, and
 * the reply counts the stored rows.
 */
using System;
using System.Collections.Generic;
using Model.Files;
using Model.User;

namespace BusinessLogicLayer.Files
{
    public class blleInvoiceDetails : bllBase
    {
        public blleInvoiceDetails(modUsers vUser)
            : base(vUser)
        {
        }

        public string UpdateEInvoiceDet(List<modeInvoiceDetails> vlistmod)
        {
            return StoreRows(Rows("EInvoice", vlistmod)).Rows.Count + " e-invoices updated";
        }
    }
}
