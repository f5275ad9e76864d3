using System;

namespace Model.Utility.Addon
{
    [Serializable]
    public class UnmarkFinTransferFlagParam
    {

    }
}
