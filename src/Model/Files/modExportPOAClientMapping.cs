/*
 * Serializable pair of strings, CPOAID and CCLIENTBOID.
 */
using System;

namespace Model.Files
{
    [Serializable]
    public class modExportPOAClientMapping
    {
        public string CPOAID { get; set; }
        public string CCLIENTBOID { get; set; }
    }
}
