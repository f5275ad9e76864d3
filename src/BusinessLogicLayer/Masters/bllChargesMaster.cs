/*
 * Maintains fees codes and their charges. A save writes the fees code and the charge row and can
 * make that code the only default; reads join charges to the fee description, by code, for the
 * default, or as a report.
 */
using System;
using Model.Masters;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Masters
{
    public class bllChargesMaster : bllBase
    {
        public bllChargesMaster(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getChargesMaster(string vFeesMainCode)
        {
            return ZipQuery("SELECT c.*, f.CFEESDESCRIPTION FROM Charges c JOIN FeesCode f ON f.CFEESCODE = c.CFEESCODE WHERE c.CFEESCODE = ?", vFeesMainCode);
        }

        public modZipClass getFeesDescription()
        {
            return ZipQuery("SELECT * FROM FeesCode");
        }

        public string SaveCharges(modChargeMaster vmodChargeMaster)
        {
            // Written as a negated rate >= 0, the test refuses every rate for which that
            // comparison is false, not only negative ones.
            if (string.IsNullOrWhiteSpace(vmodChargeMaster.CFEESCODE) || string.IsNullOrWhiteSpace(vmodChargeMaster.CCHARGECODE) || !(vmodChargeMaster.NRATE >= 0))
                throw Refuse("A fees code, a charge code and a rate are required");
            Upsert("FeesCode", "CFEESCODE", vmodChargeMaster.CFEESCODE, vmodChargeMaster);
            WriteRecord("Charges", vmodChargeMaster);
            // One statement sets Y on this code and N on every other code; a save with any other
            // flag leaves the defaults as they were.
            if (vmodChargeMaster.CDEFAULT == "Y")
                ExecuteNonQuery("UPDATE FeesCode SET CDEFAULT = CASE WHEN CFEESCODE = ? THEN 'Y' ELSE 'N' END", vmodChargeMaster.CFEESCODE);
            return "Charge " + vmodChargeMaster.CCHARGECODE + " of fees code " + vmodChargeMaster.CFEESCODE + " saved";
        }

        public modZipClass getDefaultChargesMaster()
        {
            return ZipQuery("SELECT c.*, f.CFEESDESCRIPTION FROM Charges c JOIN FeesCode f ON f.CFEESCODE = c.CFEESCODE WHERE f.CDEFAULT = 'Y'");
        }

        public modZipClass getChargesMasterRpt(modChargeMaster vmodChargeMasterparams)
        {
            // A null or empty fees code matches every code through IFNULL(?, '') IN ('', code);
            // NCLIENTS counts the clients on that code whose status is Active.
            return ZipQuery("SELECT c.*, f.CFEESDESCRIPTION, (SELECT COUNT(*) FROM ClientMaster m WHERE m.CFEESCODE = c.CFEESCODE AND m.CACCOUNTSTATUS = 'Active') AS NCLIENTS "
                + "FROM Charges c JOIN FeesCode f ON f.CFEESCODE = c.CFEESCODE WHERE IFNULL(?, '') IN ('', c.CFEESCODE) ORDER BY c.CFEESCODE, c.CCHARGECODE", vmodChargeMasterparams.CFEESCODE);
        }
    }
}
