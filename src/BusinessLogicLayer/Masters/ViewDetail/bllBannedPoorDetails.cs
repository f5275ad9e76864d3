/*
 * Returns every row of the BannedPoor table as a list of models.
 */
using System;
using System.Collections.Generic;
using Model.Masters.ViewDetails;
using Model.User;

namespace BusinessLogicLayer.Masters.ViewDetail
{
    public class bllBannedPoorDetails : bllBase
    {
        public bllBannedPoorDetails(modUsers vUser)
            : base(vUser)
        {
        }

        public List<modBannedPoorDetails> getBAnnedPoorDetails()
        {
            return GetList<modBannedPoorDetails>("SELECT * FROM BannedPoor");
        }
    }
}
