/*
 * Searches ClientMaster with the criteria given through the shared Match helper and returns the
 * rows zipped.
 */
using System;
using Model.Masters.SetupAccounts.BoAccounts;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Masters.SetupAccounts.BoAccounts
{
    public class bllQueryFinder : bllBase
    {
        public bllQueryFinder(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass GetClientQueryFinder(modQueryFinderCriteria vmodQueryFinderCriterias)
        {
            return ZipWithSerialization(Match("ClientMaster", vmodQueryFinderCriterias));
        }
    }
}
