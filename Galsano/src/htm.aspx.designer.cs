namespace Galsano
{
    public partial class htm
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl HD;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl main;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl DB;
    }
}
