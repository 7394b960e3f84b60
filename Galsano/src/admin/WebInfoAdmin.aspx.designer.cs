namespace Galsano.admin
{
    public partial class WebInfoAdmin
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox txtboke;
        protected global::System.Web.UI.WebControls.TextBox txttitle;
        protected global::System.Web.UI.WebControls.TextBox txtkey;
        protected global::System.Web.UI.WebControls.TextBox txtRemark;
        protected global::System.Web.UI.WebControls.TextBox txttongji;
        protected global::System.Web.UI.WebControls.TextBox txturl;
        protected global::System.Web.UI.WebControls.TextBox txticp;
        protected global::System.Web.UI.WebControls.TextBox txtguanbi;
        protected global::System.Web.UI.WebControls.RadioButton Radiokai;
        protected global::System.Web.UI.WebControls.RadioButton Radioguan;
        protected global::System.Web.UI.WebControls.RadioButton Radiomusickaiqi;
        protected global::System.Web.UI.WebControls.RadioButton Radiomusicguanbi;
        protected global::System.Web.UI.WebControls.Button Btntijiao;
    }
}
