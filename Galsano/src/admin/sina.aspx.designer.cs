namespace Galsano.admin
{
    public partial class sina
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label lblName;
        protected global::System.Web.UI.WebControls.Button btnqqhao;
        protected global::System.Web.UI.HtmlControls.HtmlTable configpz;
        protected global::System.Web.UI.WebControls.RadioButton RadioNews1;
        protected global::System.Web.UI.WebControls.RadioButton RadioNews2;
        protected global::System.Web.UI.WebControls.RadioButton Radioshuo1;
        protected global::System.Web.UI.WebControls.RadioButton Radioshuo2;
        protected global::System.Web.UI.WebControls.Button btnpz;
    }
}
