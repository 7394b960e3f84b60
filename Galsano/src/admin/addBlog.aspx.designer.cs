namespace Galsano.admin
{
    public partial class addBlog
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden IP;
        protected global::System.Web.UI.WebControls.TextBox txtTitle;
        protected global::System.Web.UI.HtmlControls.HtmlTextArea editor_id;
        protected global::System.Web.UI.WebControls.DropDownList DropDownType;
        protected global::System.Web.UI.WebControls.CheckBox CheckBox_Blog;
        protected global::System.Web.UI.WebControls.TextBox txtURL;
        protected global::System.Web.UI.WebControls.TextBox txtTag;
        protected global::System.Web.UI.WebControls.TextBox txtWeiUrl;
        protected global::System.Web.UI.WebControls.Button btnadd;
        protected global::System.Web.UI.WebControls.Button btnfanhui;
        protected global::System.Web.UI.WebControls.ObjectDataSource ObjectDataType;
    }
}
