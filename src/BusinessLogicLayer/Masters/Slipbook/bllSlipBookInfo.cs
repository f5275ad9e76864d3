/*
 * Searches SlipDetail with the criteria given through the shared Match helper and returns the rows
 * zipped.
 */
using System;
using Model.Masters.Slipbook;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Masters.Slipbook
{
    public class bllSlipBookInfo : bllBase
    {
        public bllSlipBookInfo(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getAllDetails(modSlipBookInfo vmodSlipBookInfo)
        {
            return ZipWithSerialization(Match("SlipDetail", vmodSlipBookInfo));
        }
    }
}
