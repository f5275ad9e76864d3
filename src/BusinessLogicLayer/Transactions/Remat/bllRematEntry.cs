/*
 * Remat requests use the demat entry's lookup and save with the Remat type. getRematDetails also
 * narrows the lookup to a form type passed as its number.
 */
using System;
using Model;
using Model.Settings;
using Model.Transactions.Demat;
using Model.Transactions.Remat;
using Model.User;

namespace BusinessLogicLayer.Transactions.Remat
{
    public class bllRematEntry : Demat.bllDematEntry
    {
        public bllRematEntry(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getRematDetails(string vRRNNumber, FormType vFormType, string vActn)
        {
            return ZipWithSerialization(Request(InstructionType.Remat, vRRNNumber, vActn, (int)vFormType));
        }

        public string SetRematEntry(modRematEntry vEntry)
        {
            return SaveRequest(vEntry, InstructionType.Remat);
        }
    }
}
