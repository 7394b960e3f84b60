namespace Galsano.admin
{
    public partial class MessageAdmin
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.GridView GridView_Message;
        protected global::System.Web.UI.WebControls.Panel Panel;
        protected global::System.Web.UI.WebControls.Label lblliuyanid;
        protected global::System.Web.UI.WebControls.TextBox txthuifu;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.WebControls.Label lbltishi;
        protected global::System.Web.UI.WebControls.ObjectDataSource ObjectData_Message;
    }
}
