namespace Galsano.m
{
    public partial class Blogwz
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label lbltitle;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl html;
    }
}
