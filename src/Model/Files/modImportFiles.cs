/*
 * Serializable import request naming two server locations, a CFILENAME and a CIMPORTTYPE, all of
 * them strings.
 */
using System;

namespace Model.Files
{
    [Serializable]
    public class modImportFiles
    {
        public string iServerDownloadLocation { get; set; }
        public string iServerOutPutLocation { get; set; }
        public string CFILENAME { get; set; }
        public string CIMPORTTYPE { get; set; }
    }
}
