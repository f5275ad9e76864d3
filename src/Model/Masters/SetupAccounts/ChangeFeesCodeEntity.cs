using System;

namespace Model.Masters.SetupAccounts
{
    [Serializable]
    public class ChangeFeesCodeEntity
    {

    }
}
