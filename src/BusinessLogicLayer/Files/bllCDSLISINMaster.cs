/*
 * Imports CDSL ISIN master records. Rows builds an ISIN table from the list, StoreRows saves it,
 * and the reply counts the stored rows.
 */
using System;
using System.Collections.Generic;
using Model.Files;
using Model.User;

namespace BusinessLogicLayer.Files
{
    public class bllCDSLISINMaster : bllBase
    {
        public bllCDSLISINMaster(modUsers vUser)
            : base(vUser)
        {
        }

        public string ImportCDSLISINMaster(List<modCDSLISINMaster> vlistmodCDSLISINMaster1)
        {
            return StoreRows(Rows("ISIN", vlistmodCDSLISINMaster1)).Rows.Count + " ISINs imported";
        }
    }
}
