/*
 * Updates ISIN sectors. Rows builds an ISINSector table from the list, StoreRows stores it, and
 * the reply counts the stored rows.
 */
using System;
using System.Collections.Generic;
using Model.Files;
using Model.User;

namespace BusinessLogicLayer.Files
{
    public class bllUpdateISINSector : bllBase
    {
        public bllUpdateISINSector(modUsers vUser)
            : base(vUser)
        {
        }

        public string UpdateISINSector(List<modISINSector> vlistmod)
        {
            return StoreRows(Rows("ISINSector", vlistmod)).Rows.Count + " ISIN sectors updated";
        }
    }
}
