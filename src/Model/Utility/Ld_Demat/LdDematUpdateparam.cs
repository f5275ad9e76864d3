using System;

namespace Model.Utility.Ld_Demat
{
    [Serializable]
    public class LdDematUpdateparam
    {

    }
}
