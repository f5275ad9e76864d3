/*
 * Imports the debarred entity master from a DataTable serialized in the zipped bytes. The table is
 * renamed Debarred before StoreRows, whatever name it arrived with, and the method returns the
 * count of stored rows.
 */
using System;
using System.Data;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Files
{
    public class bllImpDebarredMaster : bllBase
    {
        public bllImpDebarredMaster(modUsers vUser)
            : base(vUser)
        {
        }

        public string ImportDebarredMaster(modZipClass vmodLIST)
        {
            // A DataTable of Debarred's columns.
            DataTable dt = (DataTable)Serialization.Server.Deserialize(vmodLIST.ZipFileBytes);
            dt.TableName = "Debarred";
            return StoreRows(dt).Rows.Count + " debarred entities imported";
        }
    }
}
