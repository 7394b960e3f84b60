namespace Galsano.admin
{
    public partial class NavigationAdmin
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.GridView GridView_Navigation;
        protected global::System.Web.UI.WebControls.TextBox txtNavName;
        protected global::System.Web.UI.WebControls.TextBox txtNavUrl;
        protected global::System.Web.UI.WebControls.TextBox txtNavID;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.WebControls.Panel Panel;
        protected global::System.Web.UI.WebControls.Label lbldaohangid;
        protected global::System.Web.UI.WebControls.TextBox txtname;
        protected global::System.Web.UI.WebControls.TextBox txturl;
        protected global::System.Web.UI.WebControls.TextBox txtid;
        protected global::System.Web.UI.WebControls.RadioButton Radiokai;
        protected global::System.Web.UI.WebControls.RadioButton Radioguan;
        protected global::System.Web.UI.WebControls.Button Button2;
    }
}
