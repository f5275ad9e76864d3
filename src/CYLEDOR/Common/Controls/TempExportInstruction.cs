using System;

namespace CYLEDOR.Common.Controls
{
    [Serializable]
    public class TempExportInstruction
    {

    }
}
