namespace Galsano.m
{
    public partial class index
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.DataList Data_Blog;
        protected global::System.Web.UI.WebControls.ObjectDataSource ObjectData_Blog;
    }
}
