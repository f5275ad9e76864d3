/*
 * Lists stamp duty rows with state names, ordered by state and start date, and saves a row keyed
 * on state code and from date together, after calling Require on the state code.
 */
using System;
using Model.Masters;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Masters
{
    public class bllStampDutyCharges : bllBase
    {
        public bllStampDutyCharges(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getStampDutyCharges()
        {
            return ZipQuery("SELECT d.*, s.CSTATENAME FROM StampDuty d LEFT JOIN State s ON s.CSTATECODE = d.CSTATECODE ORDER BY d.CSTATECODE, d.DFROMDATE");
        }

        public string SaveStampDutyCharges(modStampDutyCharges vmodStampDutyCharges)
        {
            Require("State", "CSTATECODE", vmodStampDutyCharges.CSTATECODE);
            return SaveRecord("StampDuty", "CSTATECODE, DFROMDATE", vmodStampDutyCharges, vmodStampDutyCharges.Action);
        }
    }
}
