using System;

namespace Model.Utility
{
    [Serializable]
    public class modInterestCalculationJV
    {

    }
}
