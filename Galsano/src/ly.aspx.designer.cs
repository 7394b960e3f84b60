namespace Galsano
{
    public partial class ly
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden IP;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl HD;
        protected global::System.Web.UI.WebControls.TextBox txtcontent;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected global::System.Web.UI.WebControls.Button btntijiao;
        protected global::System.Web.UI.WebControls.GridView Grid_ly;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl DB;
        protected global::System.Web.UI.WebControls.ObjectDataSource Object_ly;
    }
}
