/*
 * Lists cess rows with state names, ordered by state and start date, and saves a row keyed on
 * state code and from date after calling Require on the state code.
 */
using System;
using Model.Masters;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Masters
{
    public class bllStatewiseCess : bllBase
    {
        public bllStatewiseCess(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getStatewiseCessDetails()
        {
            return ZipQuery("SELECT c.*, s.CSTATENAME FROM StateCess c LEFT JOIN State s ON s.CSTATECODE = c.CSTATECODE ORDER BY c.CSTATECODE, c.DFROMDATE");
        }

        public string SaveStatewiseCessDetails(modStatewiseCess vmodStatewiseCess)
        {
            Require("State", "CSTATECODE", vmodStatewiseCess.CSTATECODE);
            return SaveRecord("StateCess", "CSTATECODE, DFROMDATE", vmodStatewiseCess, vmodStatewiseCess.Action);
        }
    }
}
