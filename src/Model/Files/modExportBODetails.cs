using System;

namespace Model.Files
{
    [Serializable]
    public class modExportBODetails
    {
        public string LocalOutputPath { get; set; }
        public string ServerOutputPath { get; set; }
    }
}
