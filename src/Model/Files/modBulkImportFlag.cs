/*
 * Serializable holder for a single CFIELDNAME string.
 */
using System;

namespace Model.Files
{
    [Serializable]
    public class modBulkImportFlag
    {
        public string CFIELDNAME { get; set; }
    }
}
