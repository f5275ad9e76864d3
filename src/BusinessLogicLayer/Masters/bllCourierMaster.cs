/*
 * Lists every courier row as models and saves a courier through SaveRecord keyed on its courier
 * code, with no checks of its own.
 */
using System;
using System.Collections.Generic;
using Model.Masters;
using Model.User;

namespace BusinessLogicLayer.Masters
{
    public class bllCourierMaster : bllBase
    {
        public bllCourierMaster(modUsers vUser)
            : base(vUser)
        {
        }

        public List<modCourierMaster> GetCourierMaster()
        {
            return GetList<modCourierMaster>("SELECT * FROM Courier");
        }

        public string ConfigurationCourierMaster(modCourierMaster vmmod)
        {
            return SaveRecord("Courier", "CCOURIERCODE", vmmod, vmmod.Action, "CCOURIERNAME");
        }
    }
}
