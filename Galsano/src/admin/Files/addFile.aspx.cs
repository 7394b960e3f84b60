/*
 * Creates a folder named by the text box under the virtual directory held in Session["Path"]. It
 * maps that path to disk, calls FolderCreate from FileUpdate, then runs the page's To script with
 * a success message.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
namespace Galsano.admin.Files
{
    public partial class addFile : FileUpdate
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                txtFileName.Text = "";
            }
        }
        protected void btnaddFile_Click(object sender, EventArgs e)
        {
            string path = Convert.ToString(Session["Path"]);


            path = path + "/" + txtFileName.Text;
            string path2 = Server.MapPath(path);
            FolderCreate(path2);

            this.Page.RegisterClientScriptBlock("To", "<script>To('操作成功')</script>");
        }
    }
}
