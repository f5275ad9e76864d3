namespace Model
{
    public enum InstructionType
    {

    }
}
