/*
 * Edits a provider's unit and name. The first load fetches the record for the ProvideID query
 * value (0 when absent) and keeps it in ViewState. The update button changes that stored object,
 * saves it, and reloads the page by script.
 */
using System;
using Library.Model;

using Library.BLL;
using Utility;

public partial class Module_BasicInfo_ProvideEdit : CheckPage
{
   
    public int ProvideID
    {
        get
        {
            return WebHelper.GetIntParam(Request, "ProvideID", 0);
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
           
            // With ProvideID 0, or no matching record, nothing is stored in ViewState["temp"].
            if (ProvideID != 0)
            {
                ProviderBus bll = new ProviderBus();
                Provider model = bll.GetModel(ProvideID);
                if (model != null)
                {
                    txtProvideUnit.Text = model.ProvideUnit;
                    txtProvideName.Text = model.ProvideName;
                    ViewState["temp"] = model;
                }
               
            }
        }
    }
    protected void btnUpdate_Click(object sender, EventArgs e)
    {
        if (UsersBus.CheckPagePermission("S005M001F002"))
        {

            // Uses the object stored on first load, which ViewState carries across the postback;
            // that requires Provider to be serializable.
            Provider md = (Provider)ViewState["temp"];
            ProviderBus bll = new ProviderBus();
            md.ProvideName = txtProvideName.Text.Trim();
            md.ProvideUnit = txtProvideUnit.Text.Trim();
            bll.Update(md);
            // Both branches reload the page with the same ProvideID, so the form shows the stored
            // values again.
            ClientScript.RegisterStartupScript(this.Page.GetType(), "", "<script>alert('修改成功');window.navigate('ProvideEdit.aspx?ProvideID=" + ProvideID + "');</script>");
        }
        else
        {
            ClientScript.RegisterStartupScript(this.Page.GetType(), "", "<script>alert('你没有权限操作');window.navigate('ProvideEdit.aspx?ProvideID=" + ProvideID + "');</script>");
        }
    }
    
}
