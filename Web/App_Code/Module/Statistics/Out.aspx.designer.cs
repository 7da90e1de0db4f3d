public partial class Module_Statistics_Out
{
    protected global::System.Web.UI.ScriptManager ScriptManager1;
    protected global::System.Web.UI.WebControls.TextBox txtGoodsName;
    protected global::AjaxControlToolkit.AutoCompleteExtender AutoCompleteExtender2;
    protected global::System.Web.UI.WebControls.DropDownList ddlDepartmentID;
    protected global::System.Web.UI.WebControls.DropDownList ddlLingYongID;
    protected global::System.Web.UI.WebControls.DropDownList ddlJinShouRen;
    protected global::System.Web.UI.WebControls.TextBox txtStartTime;
    protected global::System.Web.UI.WebControls.TextBox txtEndTime;
    protected global::System.Web.UI.WebControls.Button Button1;
    protected global::System.Web.UI.WebControls.Button Button2;
    protected global::System.Web.UI.WebControls.Label lblZongChuKu;
    protected global::System.Web.UI.WebControls.Label lblZongMoney;
    protected global::System.Web.UI.WebControls.GridView gvList;
    protected global::Wuqi.Webdiyer.AspNetPager AspNetPager1;
    protected global::RtSoft.WebControls.TabOptionItem TabOption1;
    protected global::RtSoft.WebControls.TabOptionWebControls TabOptionWebControls1;
}
