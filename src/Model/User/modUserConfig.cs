using System;

namespace Model.User
{
    [Serializable]
    public class modUserConfig
    {

    }
}
