using System;

namespace Model.Masters.POA
{
    [Serializable]
    public class modPOAVerify
    {

    }
}
