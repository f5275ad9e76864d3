using System;

namespace Model.Core
{
    [Serializable]
    public class ParametersExportInstruction
    {

    }
}
