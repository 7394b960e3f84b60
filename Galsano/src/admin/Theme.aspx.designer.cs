namespace Galsano.admin
{
    public partial class Theme
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.GridView GridView_Theme;
    }
}
