/*
 * Searches the BP table with the criteria given through the shared Match helper.
 */
using System;
using Model.Masters.ViewDetails;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Masters.ViewDetail
{
    public class bllBp : bllBase
    {
        public bllBp(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getAllDetails(modBp vmodBp)
        {
            return ZipWithSerialization(Match("BP", vmodBp));
        }
    }
}
