/*
 * Keeps manually entered charges in BillCharge, marked by a CENTEREDBY. Bill preparation bills
 * these with the generated charges and keeps them, unlinked, when their bill is deleted.
 */
using System;
using System.Globalization;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Transactions
{
    public class bllAdditionalCharges : bllBase
    {
        public bllAdditionalCharges(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getAdditionalChargesDetails(DateTime vTransDate)
        {
            // CENTEREDBY > '' excludes generated charges, whose CENTEREDBY is null.
            return ZipQuery("SELECT * FROM BillCharge WHERE CENTEREDBY > '' AND date(DCHARGEDATE) = date(?)", vTransDate);
        }

        public void getClientName(string vBOID, ref string vName)
        {
            ClientStatus(vBOID);
            vName = (string)ExecuteScalar("SELECT CCLIENTNAME FROM ClientMaster WHERE CCLIENTBOID = ?", vBOID);
        }

        // Each line a BOID, a charge code, an amount and a narration.
        public string SaveDetails(DateTime vTransDate, string vFileName)
        {
            return EachLine(vFileName, f =>
            {
                ClientStatus(f[0]);
                object vBill = ExecuteScalar("SELECT CBILLNO FROM Bill WHERE CCLIENTBOID = ? AND date(?) BETWEEN date(DFROMDATE) AND date(DTODATE)", f[0], vTransDate);
                // A bill covering the date takes precedence in the message over a missing charge
                // code.
                if (vBill != null || f[1] == "")
                    throw Refuse(vBill == null ? "a charge code is required" : "bill " + vBill + " covers " + vTransDate.ToString("dd-MMM-yyyy"));
                // The amount parses with a '.' decimal point.
                ExecuteNonQuery("INSERT INTO BillCharge (CCLIENTBOID, DCHARGEDATE, CCHARGECODE, NAMOUNT, CNARRATION, CENTEREDBY) VALUES (?, ?, ?, ?, ?, ?)", f[0], vTransDate, f[1], double.Parse(f[2], CultureInfo.InvariantCulture), f[3], _CurrentUser.LoginName);
            }) + " additional charges saved";
        }
    }
}
