using System;

namespace Model.Settings
{
    /// <summary>
    /// The heading a fault of the operation carries to the user.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class ErrorHelper : Attribute
    {
        public ErrorHelper(string vErrorMessage)
        {
            ErrorMessage = vErrorMessage;
        }

        public string ErrorMessage { get; set; }
    }
}
