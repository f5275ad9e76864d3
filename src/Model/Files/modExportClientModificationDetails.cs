/*
 * Serializable export request of two folder strings and a list of long NREQUESTNOS.
 */
using System;

namespace Model.Files
{
    [Serializable]
    public class modExportClientModificationDetails
    {
        public string LocalFolderLocation { get; set; }
        public string OutputFolderLocation { get; set; }
        /// <summary>
        /// The class never creates this list; it is null until a caller assigns one.
        /// </summary>
        public System.Collections.Generic.List<long> NREQUESTNOS { get; set; }
    }
}
