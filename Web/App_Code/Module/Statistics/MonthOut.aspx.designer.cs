public partial class Module_Statistics_MonthOut
{
    protected global::System.Web.UI.ScriptManager ScriptManager1;
    protected global::System.Web.UI.WebControls.TextBox txtGoodsName;
    protected global::AjaxControlToolkit.AutoCompleteExtender AutoCompleteExtender2;
    protected global::System.Web.UI.WebControls.TextBox txtStartTime;
    protected global::System.Web.UI.WebControls.TextBox txtEndTime;
    protected global::System.Web.UI.WebControls.Button Button1;
    protected global::System.Web.UI.WebControls.Button Button2;
    protected global::System.Web.UI.WebControls.Label lblZongChuKu;
    protected global::System.Web.UI.WebControls.Label lblZongMoney;
    protected global::System.Web.UI.WebControls.GridView gvList;
    protected global::RtSoft.WebControls.TabOptionItem TabOption1;
    protected global::RtSoft.WebControls.TabOptionWebControls TabOptionWebControls1;
}
