/*
 * Add, modify or delete as carried by records; Add is zero, so it is the value when none is set.
 */
namespace Model.Settings
{
    public enum Action
    {
        Add,
        Modify,
        Delete
    }
}
