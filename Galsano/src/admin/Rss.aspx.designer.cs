namespace Galsano.admin
{
    public partial class Rss
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Button btnrss;
    }
}
