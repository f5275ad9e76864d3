/*
 * Serializable pair mapping CISINCODE to CSECTORNAME.
 */
using System;

namespace Model.Files
{
    [Serializable]
    public class modISINSector
    {
        public string CISINCODE { get; set; }
        public string CSECTORNAME { get; set; }
    }
}
