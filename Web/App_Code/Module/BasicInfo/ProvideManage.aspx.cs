/*
 * Lists, adds, deletes and filters provider records. Deletion is driven by the query string:
 * Page_Load reads Delete and ProvideID, and on a first load with Delete equal to "True" and the
 * matching permission, it deletes through ProviderBus and writes a log entry. Every path ends in
 * BindData, which builds a filter from SelectParam, asks ProviderBus for one page sized by
 * AspNetPager1, and feeds the returned total back to the pager. The add, paging and search
 * handlers all rebind the grid afterwards.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;
using Library.BLL;
using Library.Model;

/// <summary>
///Module_BasicInfo_ProvideManage 的摘要说明
/// </summary>
public class Module_BasicInfo_ProvideManage : CheckPage, IRequiresSessionState
{
    /// <summary>
    /// These keep the defaults "false" and "0" unless the query string carries a Delete value.
    /// </summary>
    public string StrDelete = "false";
    public string StrQ_ID = "0";

    protected global::System.Web.UI.ScriptManager ScriptManager1;

    protected global::System.Web.UI.WebControls.TextBox txtProvideUnit;

    protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;

    protected global::System.Web.UI.WebControls.TextBox txtProvideName;

    protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;

    protected global::System.Web.UI.WebControls.Label lblMes;

    protected global::System.Web.UI.WebControls.Button btnAdd;

    protected global::RtSoft.WebControls.TabOptionItem TabOption1;

    protected global::RtSoft.WebControls.TabOptionWebControls TabOptionWebControls1;

    protected global::System.Web.UI.WebControls.TextBox txtGongHuoName;

    protected global::AjaxControlToolkit.AutoCompleteExtender AutoCompleteExtender2;

    protected global::System.Web.UI.WebControls.Button Button1;

    protected global::System.Web.UI.WebControls.GridView gvList;

    protected global::Wuqi.Webdiyer.AspNetPager AspNetPager1;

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
    /// <summary>
    /// 页面加载
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, EventArgs e)
    {
     
            if (Request.QueryString["Delete"] != null)
            {
                StrDelete = Request.QueryString["Delete"].ToString();
                // ProvideID is read only when Delete is present, and both values are kept as
                // strings.
                StrQ_ID = Request.QueryString["ProvideID"].ToString();
            }
            if (!Page.IsPostBack)
            {

                // This is an exact, case-sensitive string match, so "true" or "1" in the query
                // string does not delete anything.
                if (StrDelete == "True")
                {
                    if (UsersBus.CheckPagePermission("S005M001F003"))
                    {
                        ProviderBus bll = new ProviderBus();
                        // The id string is converted here, so a non-numeric ProvideID fails at
                        // this call.
                        bll.Delete(Convert.ToInt32(StrQ_ID));
                        //增加日志
                        Library.Model.Log log = new Library.Model.Log();
                        // The unit and the name in the log text come from the query string, not
                        // from the deleted record.
                        log.Description = "工号：" + UsersBus.GetUserData.UserID + "删除了供货单位ID为" + StrQ_ID + ",供货单位为“" + Request.QueryString["ProvideUnit"].ToString() + "”,供货人为“" + Request.QueryString["ProvideName"].ToString() + "”的信息";
                        log.IP = Utility.WebHelper.GetIPAddress();
                        log.LonginTime = DateTime.Now;
                        log.Page = Utility.WebHelper.GetRawUrl();
                        log.UserID = Utility.WebHelper.Get_UserID;
                        LogBus.Insert(log);
                    }
                    else
                    {
                        Page.ClientScript.RegisterStartupScript(this.GetType(), "", "<script>alert('你没有权限操作!');</script>");
                    }
                }

                // The grid is bound after any deletion so it reflects the removal; on postbacks
                // only the event handlers rebind it.
                this.BindData();
            }
       
    }
    protected void btnAdd_Click(object sender, EventArgs e)
    {
        if (UsersBus.CheckPagePermission("S005M001F001"))
        {
           Provider pro = new Provider();
              ProviderBus prv=new ProviderBus ();
           pro.ProvideName =txtProvideName.Text.Trim ();
           pro.ProvideUnit = txtProvideUnit.Text.Trim();
            
           // A result above zero counts as success. Any other result produces the already-exists
           // message, and both branches clear the inputs and rebind.
           if (prv.Add(pro) > 0)
           {
             
               lblMes.Text = "添加成功";
               txtProvideName.Text = "";
               txtProvideUnit.Text = "";
               BindData();
           }
           else
           {
               
               lblMes.Text = "供货商已存在";
               txtProvideName.Text = "";
               txtProvideUnit.Text = "";
               BindData();
           }
 
        }
        else
        {

            lblMes.Text= "你没有权限操作";
            BindData();
          
        }
    }
    /// <summary>
    /// 绑定数据
    /// </summary>
    protected void BindData()
    {
        Provider model=SelectParam ();
        ProviderBus bll = new ProviderBus();
        Utility.PagerParam pagerParam = new Utility.PagerParam();
        // The pager's current index and page size select the page to fetch.
        pagerParam.PageIndex = AspNetPager1.CurrentPageIndex;
        pagerParam.PageSize = AspNetPager1.PageSize;
        int count = 0;
        
        DataSet ds = bll.GetDataList(model, pagerParam, out count);
        // The total count returned through the out parameter goes to RecordCount, so the pager can
        // work out how many pages there are.
        AspNetPager1.RecordCount = count;
        gvList.DataSource = ds;
        gvList.DataBind();
    }
    /// <summary>
    /// AspNetPager1_PageChanged 的摘要说明
    /// </summary>
    protected void AspNetPager1_PageChanged(object sender, EventArgs e)
    {
        BindData();
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        // The search button applies the txtGongHuoName filter by rebinding at the pager's current
        // page index.
        BindData();
    }

    /// <summary>
    /// The filter is set only when the search box is non-empty, and an empty box leaves ProvideUnit
    /// unset. Because the test uses the untrimmed text, input made only of spaces still sets
    /// ProvideUnit to an empty string.
    /// </summary>
    protected Provider  SelectParam()
    {
        Provider  model = new Provider ();
        
        //供货单位绑定
        if (txtGongHuoName.Text != "")
        {
            model.ProvideUnit = txtGongHuoName.Text.Trim();
        }

       

        return model;
    }
}
