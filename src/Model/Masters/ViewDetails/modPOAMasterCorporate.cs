using System;

namespace Model.Masters.ViewDetails
{
    [Serializable]
    public class modPOAMasterCorporate
    {

    }
}
