/*
 * Saves coparcener mappings to accounts. Rows turns the list into a Coparcener table, StoreRows
 * stores it, and the reply counts the stored rows.
 */
using System;
using System.Collections.Generic;
using Model.Files;
using Model.User;

namespace BusinessLogicLayer.Files
{
    public class bllCoparcenerClientMapping : bllBase
    {
        public bllCoparcenerClientMapping(modUsers vUser)
            : base(vUser)
        {
        }

        public string CoparcenerClientMapping(List<modCoparcenerClientMapping> vmodCoparcenerClientMapping1)
        {
            return StoreRows(Rows("Coparcener", vmodCoparcenerClientMapping1)).Rows.Count + " coparceners mapped";
        }
    }
}
