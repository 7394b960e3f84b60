namespace Galsano
{
    public partial class shuo
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl HD;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl shuoshuo;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl DB;
    }
}
