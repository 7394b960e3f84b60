namespace Galsano.admin.Files
{
    public partial class addFile
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox txtFileName;
        protected global::System.Web.UI.WebControls.Button btnaddFile;
    }
}
