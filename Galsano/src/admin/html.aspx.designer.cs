namespace Galsano.admin
{
    public partial class html
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.GridView GridView_div;
        protected global::System.Web.UI.WebControls.Label lblbiaoti;
        protected global::System.Web.UI.WebControls.Label lbldqID;
        protected global::System.Web.UI.WebControls.Label lblID;
        protected global::System.Web.UI.WebControls.TextBox txttitle;
        protected global::System.Web.UI.HtmlControls.HtmlTextArea editor_id;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.WebControls.Button Button2;
    }
}
