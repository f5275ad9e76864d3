/*
 * Manages BSDA fees codes. It lists them, shows the valuations of accounts on a fees code, moves
 * accounts onto a BSDA fees code and saves valuations. Each save returns fresh valuation rows
 * rather than a message.
 */
using System;
using System.Collections.Generic;
using Model.Masters;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Masters
{
    public class bllBSDAMaster : bllBase
    {
        public bllBSDAMaster(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getBSDAFeesDescription()
        {
            return ZipQuery("SELECT * FROM FeesCode WHERE CBSDA = 'Y'");
        }

        public modZipClass getValuationDetails(string vfeesCode)
        {
            return ZipQuery("SELECT v.*, c.CCLIENTNAME, c.CFEESCODE FROM BSDAValuation v JOIN ClientMaster c ON c.CCLIENTBOID = v.CCLIENTBOID WHERE c.CFEESCODE = ? ORDER BY v.CCLIENTBOID, v.DVALUATIONDATE", vfeesCode);
        }

        public modZipClass UpdateBSDAValuation(modFeesCodes vmodFeescodes, List<modBSDAMaster> vlistmodBSDAMaster)
        {
            // A missing fees code reads as null, which Convert.ToString makes empty, so it is
            // refused like a code whose CBSDA is not 'Y'.
            if (!Convert.ToString(ExecuteScalar("SELECT CBSDA FROM FeesCode WHERE CFEESCODE = ?", vmodFeescodes.CFEESCODE)).Equals("Y"))
                throw Refuse("Fees code " + vmodFeescodes.CFEESCODE + " is not a BSDA fees code");
            // The anonymous object names the single column CFEESCODE to write on each account.
            vlistmodBSDAMaster.ForEach(vAccount => WriteRecord("ClientMaster", new { vmodFeescodes.CFEESCODE }, "CCLIENTBOID = ?", vAccount.CCLIENTBOID));
            return getValuationDetails(vmodFeescodes.CFEESCODE);
        }

        public modZipClass saveBSDAValuationdata(List<modFeesCodes> vlistmodFeescodes, List<modBSDAMaster> vlistmodBSDAMaster)
        {
            // Checks run first: every fees code must exist, and ClientStatus is called on every
            // valuation's account before any update.
            foreach (modFeesCodes vFeesCode in vlistmodFeescodes)
                if (!Exists("FeesCode", "CFEESCODE", vFeesCode.CFEESCODE))
                    throw Refuse("Fees code " + vFeesCode.CFEESCODE + " does not exist");
            vlistmodBSDAMaster.ForEach(vValuation => ClientStatus(vValuation.CCLIENTBOID));
            vlistmodFeescodes.ForEach(vFeesCode => ExecuteNonQuery("UPDATE FeesCode SET CBSDA = 'Y' WHERE CFEESCODE = ?", vFeesCode.CFEESCODE));
            vlistmodBSDAMaster.ForEach(vValuation => WriteRecord("BSDAValuation", vValuation));
            // Returns all valuations, not only those just saved.
            return ZipQuery("SELECT * FROM BSDAValuation ORDER BY CCLIENTBOID, DVALUATIONDATE");
        }
    }
}
