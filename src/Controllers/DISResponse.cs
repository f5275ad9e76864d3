/*
 * Holds one DIS response per slip book; SaveDISResponse sends each as book number, status and
 * remarks text.
 */
using System;

namespace CYLEDOR.Web.Controllers
{
    [Serializable]
    public class DISResponse
    {
        public long NBOOKNO { get; set; }
        public string CSTATUS { get; set; }
        public string CREMARKS { get; set; }
    }
}
