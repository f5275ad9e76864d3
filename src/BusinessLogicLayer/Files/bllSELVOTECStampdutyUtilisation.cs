/*
 * Imports stamp duty utilisation records. Rows builds a StampDutyUtilisation table, StoreRows
 * stores it, and the reply counts the stored rows.
 */
using System;
using System.Collections.Generic;
using Model.Files;
using Model.User;

namespace BusinessLogicLayer.Files
{
    public class bllSELVOTECStampdutyUtilisation : bllBase
    {
        public bllSELVOTECStampdutyUtilisation(modUsers vUser)
            : base(vUser)
        {
        }

        public string ImpoerExcel(List<modSELVOTECStampdutyUtilisation> vmodLIST)
        {
            return StoreRows(Rows("StampDutyUtilisation", vmodLIST)).Rows.Count + " stamp duty utilisation records imported";
        }
    }
}
