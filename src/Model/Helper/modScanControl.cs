using System;

namespace Model.Helper
{
    [Serializable]
    public class modScanControl
    {

    }
}
