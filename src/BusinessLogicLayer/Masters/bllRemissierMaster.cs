/*
 * Lists remissiers and saves one after calling Require on its branch code and then its scheme
 * code, passing it to SaveRecord keyed on the remissier code.
 */
using System;
using System.Collections.Generic;
using Model.Masters;
using Model.User;

namespace BusinessLogicLayer.Masters
{
    public class bllRemissierMaster : bllBase
    {
        public bllRemissierMaster(modUsers vUser)
            : base(vUser)
        {
        }

        public List<modRemissier> GetRemissierMaster()
        {
            return GetList<modRemissier>("SELECT * FROM Remissier");
        }

        public string SetRemissierMaster(modRemissierMaster vmmod)
        {
            Require("Branch", "CBRANCHCODE", vmmod.CBRANCHCODE);
            Require("RemissierScheme", "CSCHEMECODE", vmmod.CSCHEMECODE);
            return SaveRecord("Remissier", "CREMISSIERCODE", vmmod, vmmod.Action, "CREMISSIERNAME");
        }
    }
}
