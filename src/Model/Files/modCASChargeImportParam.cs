/*
 * Serializable parameter carrying just a CFILENAME string.
 */
using System;

namespace Model.Files
{
    [Serializable]
    public class modCASChargeImportParam
    {
        public string CFILENAME { get; set; }
    }
}
