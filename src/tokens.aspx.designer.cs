namespace CYLEDOR.Web
{
    public partial class tokens
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
