namespace Galsano
{
    public partial class index
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl HD;
        protected global::System.Web.UI.WebControls.Image Image;
        protected global::System.Web.UI.WebControls.Label lblName;
        protected global::System.Web.UI.WebControls.Label lblsex;
        protected global::System.Web.UI.WebControls.Label lblmsn;
        protected global::System.Web.UI.WebControls.Label lblEmail;
        protected global::System.Web.UI.WebControls.Label lbldianhua;
        protected global::System.Web.UI.WebControls.Label lblaihao;
        protected global::System.Web.UI.WebControls.Label lbljob;
        protected global::System.Web.UI.WebControls.Label lblurl;
        protected global::System.Web.UI.WebControls.Label lbljianjie;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl lianjie;
        protected global::System.Web.UI.WebControls.DataList Data_Blog;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl demo1;
        protected global::System.Web.UI.WebControls.DataList Data_File;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl DB;
        protected global::System.Web.UI.WebControls.ObjectDataSource ObjectData_Blog;
    }
}
