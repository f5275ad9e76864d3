using System;
using System.Collections.Generic;
using System.Data;
using Model;
using Model.Settings;
using Model.Transactions;
using Model.Transactions.Demat;
using Model.User;

namespace BusinessLogicLayer.Transactions.Demat
{
    public class bllDematEntry : bllBase
    {
        public bllDematEntry(modUsers vUser)
            : base(vUser)
        {
        }

        public bool getCheckDRFNumber(string vDRF, string vAct)
        {
            return Request(InstructionType.Demat, vDRF, vAct).Rows.Count > 0;
        }

        public modZipClass getClientHolderDetails(string vClientBoid)
        {
            ClientStatus(vClientBoid);
            return ZipQuery("SELECT CCLIENTNAME, CSECONDHOLDERNAME, CTHIRDHOLDERNAME, CPAN, CSECONDHOLDERPAN, CTHIRDHOLDERPAN FROM ClientMaster WHERE CCLIENTBOID = ?", vClientBoid);
        }

        /// <summary>
        /// The ISIN where it is of the FormType given as a number.
        /// </summary>
        public modZipClass getISINDetails(string vISINCode, int vSecurityType)
        {
            return ZipQuery("SELECT * FROM ISIN WHERE CISINCODE = ? AND (CISINCODE LIKE 'INF%') = ?", vISINCode, vSecurityType);
        }

        public string SetDematEntry(modDematEntry vEntry)
        {
            return SaveRequest(vEntry, InstructionType.Demat);
        }

        public modZipClass getDematDetails(string vDRF, string vActn)
        {
            return ZipWithSerialization(Request(InstructionType.Demat, vDRF, vActn));
        }

        /// <summary>
        /// The fund houses: the issuers of mutual fund units, with their code (the ISIN's characters 4 to 7).
        /// </summary>
        public modZipClass getAMCmutualFund()
        {
            return ZipQuery("SELECT DISTINCT substr(CISINCODE, 4, 4) AS CAMCCODE, CISSUERNAME FROM ISIN WHERE CISINCODE LIKE 'INF%' ORDER BY CISSUERNAME");
        }

        /// <summary>
        /// Adds, modifies or deletes a demat or remat request found by its form number, which an Add needs unused.
        /// </summary>
        protected string SaveRequest(modDematEntry vEntry, InstructionType vType)
        {
            if (string.IsNullOrWhiteSpace(vEntry.CREFERENCENO))
                throw Refuse("A request number is required");
            DataTable dt = Request(vType, vEntry.CREFERENCENO, vEntry.Action.ToString());
            if (vEntry.Action == Model.Settings.Action.Add ? dt.Rows.Count > 0 : dt.Rows.Count == 0)
                throw Refuse(vType + " request " + vEntry.CREFERENCENO + (dt.Rows.Count > 0 ? " already exists" : " is not entered"));
            if (dt.Rows.Count > 0)
                vEntry.NINSTRUCTIONID = (long)dt.Rows[0]["NINSTRUCTIONID"];
            vEntry.NINSTRUCTIONTYPE = vType;
            return SaveInstructions(new List<modInstruction> { vEntry }, vEntry.Action);
        }
    }
}
