/*
 * Renames the file whose path is held in Session["NamePath"] to the name typed in txtName, keeping
 * it in the same folder. The outcome is reported through a getUpdate client script call.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Galsano.admin;

namespace Galsano.admin.Files
{
    public partial class EditFile : FileUpdate
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
              
            }
           
        }

        protected void btnqd_Click(object sender, EventArgs e)
        {
           if(Session["NamePath"]!=null){
           try
	        {
                string oldname = Convert.ToString(Session["NamePath"]);
                // Skips "~" and the character after it, then appends the rest to the physical
                // root; for example, ~/photos/a.jpg becomes rootphotos/a.jpg.
                oldname = HttpContext.Current.Request.PhysicalApplicationPath + oldname.Substring(oldname.IndexOf("~")+2);
                // Everything up to and including the last "/" is kept, so only the file name
                // changes.
                string newname = oldname.Substring(0, oldname.LastIndexOf("/") + 1) + txtName.Text.Trim();
                GetName(oldname, newname);
                 this.Page.RegisterClientScriptBlock("To", "<script>getUpdate('操作成功,请刷新父页面','success')</script>");
          }
	       catch (Exception ex)
	       {
                 this.Page.RegisterClientScriptBlock("To", "<script>getUpdate('操作失败:" + HttpUtility.JavaScriptStringEncode(ex.Message) + "','error')</script>");
	       }
           }else{
               this.Page.RegisterClientScriptBlock("To", "<script>getUpdate('操作失败:未选择文件','error')</script>");
           }
        }
    }
}
