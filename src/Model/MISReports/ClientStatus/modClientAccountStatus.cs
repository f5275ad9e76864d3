using System;

namespace Model.MISReports.ClientStatus
{
    [Serializable]
    public class modClientAccountStatus
    {

    }
}
