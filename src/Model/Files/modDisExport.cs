using System;

namespace Model.Files
{
    [Serializable]
    public class modDisExport
    {
        public string LocalOutputPath { get; set; }
    }
}
