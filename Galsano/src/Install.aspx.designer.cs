namespace Galsano
{
    public partial class Install
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm installform;
        protected global::System.Web.UI.WebControls.Panel Panel1;
        protected global::System.Web.UI.WebControls.Button button;
        protected global::System.Web.UI.WebControls.Panel Panel2;
        protected global::System.Web.UI.WebControls.TextBox txthost;
        protected global::System.Web.UI.WebControls.TextBox txtdbname;
        protected global::System.Web.UI.WebControls.TextBox txtdbuser;
        protected global::System.Web.UI.WebControls.TextBox txtdbpass;
        protected global::System.Web.UI.WebControls.TextBox txtUserName;
        protected global::System.Web.UI.WebControls.TextBox txtUserPass;
        protected global::System.Web.UI.WebControls.Button btnpz;
        protected global::System.Web.UI.WebControls.Button btnanzhuang;
        protected global::System.Web.UI.WebControls.Label Label1;
    }
}
