namespace Galsano.admin
{
    public partial class AdminShuo
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden IP;
        protected global::System.Web.UI.HtmlControls.HtmlTextArea editor_id;
        protected global::System.Web.UI.WebControls.Button btnfabu;
        protected global::System.Web.UI.WebControls.GridView GridView_shuo;
        protected global::System.Web.UI.WebControls.ObjectDataSource ObjectData_shuo;
    }
}
