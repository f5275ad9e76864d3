using System;

namespace Model.Masters.GeneralMaster
{
    [Serializable]
    public class modSMSMsgDetails
    {

    }
}
