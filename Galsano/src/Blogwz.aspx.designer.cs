namespace Galsano
{
    public partial class Blogwz
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden IP;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden IPdz;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl HD;
        protected global::System.Web.UI.WebControls.Label lbltitle;
        protected global::System.Web.UI.WebControls.Label lbltime;
        protected global::System.Web.UI.WebControls.Label lblurl;
        protected global::System.Web.UI.WebControls.Label lblzuozhe;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl html;
        protected global::System.Web.UI.WebControls.LinkButton linkBtnding;
        protected global::System.Web.UI.WebControls.LinkButton LinkBtncai;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl plnr;
        protected global::System.Web.UI.WebControls.TextBox txtName;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected global::System.Web.UI.WebControls.TextBox txtContent;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected global::System.Web.UI.WebControls.Button btnR;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl DB;
    }
}
