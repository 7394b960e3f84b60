namespace Galsano.admin
{
    public partial class BlogResAdmin
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.GridView GridView_Res;
        protected global::System.Web.UI.WebControls.Label lblRID;
        protected global::System.Web.UI.WebControls.TextBox txtdesc;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected global::System.Web.UI.WebControls.Button btnadd;
    }
}
