namespace Galsano.m
{
    public partial class Info
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label lblName;
        protected global::System.Web.UI.WebControls.Label lblsex;
        protected global::System.Web.UI.WebControls.Label lblEmail;
        protected global::System.Web.UI.WebControls.Label lblmsn;
        protected global::System.Web.UI.WebControls.Label lbldianhua;
        protected global::System.Web.UI.WebControls.Label lblaihao;
        protected global::System.Web.UI.WebControls.Label lbljob;
        protected global::System.Web.UI.WebControls.Label lblurl;
        protected global::System.Web.UI.WebControls.Label lbljianjie;
    }
}
