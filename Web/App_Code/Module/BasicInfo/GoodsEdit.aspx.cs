/*
 * Edits the name and spell of one goods record, chosen by the GoodsID query parameter. On the
 * first load, Page_Load fetches the record through GoodsBus, fills the two text boxes and stores
 * the whole model in ViewState under "temp". btnUpdate_Click later reads that stored model back,
 * overwrites the two fields with the trimmed text and saves it, so the update depends on that
 * first load having stored a model. Both click branches register a script that shows an alert and
 * reloads the page for the same GoodsID.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Library.BLL;
using Library.Model;

/// <summary>
///Module_BasicInfo_GoodsEdit 的摘要说明
/// </summary>
public class Module_BasicInfo_GoodsEdit : CheckPage, IRequiresSessionState
{
    protected global::System.Web.UI.WebControls.TextBox txtName;

    protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;

    protected global::System.Web.UI.WebControls.TextBox txtPinYing;

    protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;

    protected global::System.Web.UI.WebControls.Label lblMes;

    protected global::System.Web.UI.WebControls.Button btnUpdate;

    protected global::RtSoft.WebControls.TabOptionItem TabOption1;

    protected global::RtSoft.WebControls.TabOptionWebControls TabOptionWebControls1;

    /// <summary>
    /// 获取Profile对象。
    /// </summary>
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get { return ((System.Web.Profile.DefaultProfile)(this.Context.Profile)); }
    }

    /// <summary>
    /// 获取HttpApplication对象。
    /// </summary>
    protected System.Web.HttpApplication ApplicationInstance
    {
        get { return this.Context.ApplicationInstance; }
    }
    protected void Page_Load(object sender, EventArgs e)
    {
     
      
            // The record is loaded only on the first request and only for a nonzero id; GoodsID
            // gives the 0 passed as default when no usable id is supplied.
            if (!Page.IsPostBack && GoodsID != 0)
            {
                Goods GoodsModel = new GoodsBus().GetModel(GoodsID);
                if (GoodsModel != null)
            {
                txtName.Text = GoodsModel.GoodsName;
                txtPinYing.Text = GoodsModel.GoodsSpell;
                // The model in ViewState carries its other fields across the postback, so Update
                // writes them back unchanged along with the two edited ones.
                ViewState["temp"] = GoodsModel;
             
            }
        }

     
    }
    public int GoodsID
    {
        get
        {
            // The value is read again from the request on every access instead of being cached.
            return Utility.WebHelper.GetIntParam(Request, "GoodsID",0);
        }
    }
    protected void btnUpdate_Click(object sender, EventArgs e)
    {
        if(UsersBus. CheckPagePermission("S005M002F002"))
        {
            Goods model = (Goods)ViewState["temp"];
            GoodsBus bll = new GoodsBus();
           
            model.GoodsName = txtName.Text.Trim();
            model.GoodsSpell = txtPinYing.Text.Trim();

            bll.Update(model);
            // The navigation after the alert issues a fresh request, so Page_Load shows the saved
            // values again.
            Page.ClientScript.RegisterStartupScript(this.Page.GetType(), "", "<script>alert('修改成功');window.navigate('GoodsEdit.aspx?GoodsID=" + GoodsID + "');</script>");
        }
        else
        {
            Page.ClientScript.RegisterStartupScript(this.Page.GetType(), "", "<script>alert('你没有权限操作');window.navigate('GoodsEdit.aspx?GoodsID=" + GoodsID + "');</script>");  
        }
       
    }
}
