namespace Galsano.Control
{
    public partial class header
    {
        protected global::System.Web.UI.WebControls.Label lbltime;
    }
}
