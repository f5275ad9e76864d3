/*
 * Serializable export request: LocalOutputPath and ServerOutputPath plus three string filters,
 * CCLIENTBOID, CBRANCHCODE and CACCOUNTSTATUS, each null unless set.
 */
using System;

namespace Model.Files
{
    [Serializable]
    public class modExportBODetails
    {
        public string LocalOutputPath { get; set; }
        public string ServerOutputPath { get; set; }
        public string CCLIENTBOID { get; set; }
        public string CBRANCHCODE { get; set; }
        public string CACCOUNTSTATUS { get; set; }
    }
}
