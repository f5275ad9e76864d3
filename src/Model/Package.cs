using System;

namespace Model
{
    [Serializable]
    public class Package
    {

    }
}
