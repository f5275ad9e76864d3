/*
 * Reads the uploaded BSDA valuation file as a BSDAValuation table and hands it to StoreRows under
 * the file's name. It returns what StoreRows gives back, zipped by ZipWithSerialization.
 */
using System;
using Model.Files;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Files
{
    public class bllBSDAValuation : bllBase
    {
        public bllBSDAValuation(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getValuation(modBSDAValuationParam vmmod)
        {
            return ZipWithSerialization(StoreRows(ReadTable(vmmod.CFILENAME, "BSDAValuation"), vmmod.CFILENAME));
        }
    }
}
