using System;

namespace Model
{
    [Serializable]
    public class GridControlLayoutSC
    {

    }
}
