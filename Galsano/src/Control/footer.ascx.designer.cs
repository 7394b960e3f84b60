namespace Galsano.Control
{
    public partial class footer
    {
        protected global::System.Web.UI.WebControls.Label lblbeian;
        protected global::System.Web.UI.WebControls.Label lbltitilName;
    }
}
