using System;

namespace Model.Files
{
    [Serializable]
    public class modCoparcenerClientMapping
    {

    }
}
