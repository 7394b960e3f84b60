namespace Galsano.admin
{
    public partial class MyPassWord
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox txtPass;
        protected global::System.Web.UI.WebControls.TextBox txtNewPass;
        protected global::System.Web.UI.WebControls.TextBox txtNewPass2;
        protected global::System.Web.UI.WebControls.Button btntijiao;
        protected global::System.Web.UI.WebControls.Button btnfanhui;
        protected global::System.Web.UI.WebControls.Label lbltishi;
    }
}
