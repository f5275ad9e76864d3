/*
 * Serializable row tying CCLIENTBOID to CPAN and CCOPARCENERNAME, all plain strings.
 */
using System;

namespace Model.Files
{
    [Serializable]
    public class modCoparcenerClientMapping
    {
        public string CCLIENTBOID { get; set; }
        public string CPAN { get; set; }
        public string CCOPARCENERNAME { get; set; }
    }
}
