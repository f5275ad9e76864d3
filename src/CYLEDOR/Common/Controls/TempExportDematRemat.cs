using System;

namespace CYLEDOR.Common.Controls
{
    [Serializable]
    public class TempExportDematRemat
    {

    }
}
