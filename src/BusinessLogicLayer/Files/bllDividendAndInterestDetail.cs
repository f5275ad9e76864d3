/*
 * Imports dividend and interest records. Rows builds a DividendInterest table from the list and
 * StoreRows saves it. The method returns the count of stored rows.
 */
using System;
using System.Collections.Generic;
using Model.Files;
using Model.User;

namespace BusinessLogicLayer.Files
{
    public class bllDividendAndInterestDetail : bllBase
    {
        public bllDividendAndInterestDetail(modUsers vUser)
            : base(vUser)
        {
        }

        public string insertValuation(List<modDividendAndInterestDetails> vFileName1)
        {
            return StoreRows(Rows("DividendInterest", vFileName1)).Rows.Count + " dividend and interest records imported";
        }
    }
}
