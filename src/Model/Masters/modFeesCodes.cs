using System;

namespace Model.Masters
{
    [Serializable]
    public class modFeesCodes
    {

    }
}
