namespace Galsano.admin
{
    public partial class BlogType
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.GridView GridView_Type;
        protected global::System.Web.UI.WebControls.TextBox txtBlogTypeName;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected global::System.Web.UI.WebControls.Button btnTypeAdd;
        protected global::System.Web.UI.WebControls.ObjectDataSource ObjectDataType;
    }
}
