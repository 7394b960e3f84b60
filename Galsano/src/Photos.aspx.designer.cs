namespace Galsano
{
    public partial class Photos
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl HD;
        protected global::System.Web.UI.WebControls.DataList DataList_Photos;
        protected global::System.Web.UI.WebControls.Label lblCurrentPage;
        protected global::System.Web.UI.WebControls.HyperLink lnkPrev;
        protected global::System.Web.UI.WebControls.HyperLink lnkNext;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl DB;
    }
}
