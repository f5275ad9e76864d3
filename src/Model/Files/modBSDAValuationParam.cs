/*
 * Serializable parameter holding one CFILENAME string and nothing else.
 */
using System;

namespace Model.Files
{
    [Serializable]
    public class modBSDAValuationParam
    {
        public string CFILENAME { get; set; }
    }
}
