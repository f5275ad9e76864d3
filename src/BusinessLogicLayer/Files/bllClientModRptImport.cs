/*
 * Records the responses to client modification requests. Each request number, with its status and
 * remarks, goes to Respond under the ClientModification kind.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Model.Files;
using Model.User;

namespace BusinessLogicLayer.Files
{
    public class bllClientModRptImport : bllBase
    {
        public bllClientModRptImport(modUsers vUser)
            : base(vUser)
        {
        }

        public string UpdateClientModRpt(List<modClientModRptImpt> vlistmod)
        {
            return Respond("ClientModification", vlistmod.Select(r => new[] { r.NREQUESTNO.ToString(), r.CSTATUS, r.CREMARKS }));
        }
    }
}
