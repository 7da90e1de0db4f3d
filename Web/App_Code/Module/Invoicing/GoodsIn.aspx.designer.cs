public partial class Module_Invoicing_GoodsIn
{
    protected System.Web.UI.ScriptManager ScriptManager1;
    protected System.Web.UI.WebControls.TextBox txtGoodsName;
    protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
    protected AjaxControlToolkit.AutoCompleteExtender AutoCompleteExtender2;
    protected System.Web.UI.WebControls.DropDownList ddldanwei;
    protected System.Web.UI.WebControls.TextBox txtAddTime;
    protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
    protected System.Web.UI.WebControls.TextBox txtNumber;
    protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
    protected System.Web.UI.WebControls.RangeValidator RangeValidator1;
    protected System.Web.UI.WebControls.TextBox txtPrice;
    protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator5;
    protected System.Web.UI.WebControls.RangeValidator RangeValidator2;
    protected System.Web.UI.WebControls.DropDownList ddlCaiGouID;
    protected System.Web.UI.WebControls.DropDownList ddlJinShouRen;
    protected System.Web.UI.WebControls.DropDownList ddlsupply;
    protected System.Web.UI.WebControls.DropDownList ddlMan;
    protected System.Web.UI.WebControls.TextBox txtRemarks;
    protected System.Web.UI.WebControls.Label lblMes;
    protected System.Web.UI.WebControls.Button btnAdd;
    protected RtSoft.WebControls.TabOptionItem TabOption1;
    protected RtSoft.WebControls.TabOptionWebControls TabOptionWebControls1;
    protected System.Web.UI.WebControls.GridView gvList;
    protected Wuqi.Webdiyer.AspNetPager AspNetPager1;
}
