using System;

namespace CYLEDOR.Web.Controllers
{
    [Serializable]
    public class DISResponse
    {

    }
}
