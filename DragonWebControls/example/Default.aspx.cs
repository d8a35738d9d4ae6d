using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using DragonWebControls;
using DragonWebControls.Enum;

namespace DragonExample
{
	/// <summary>
	/// The example page: each DragonWebControls control once. The build compiles this file into
	/// bin/DragonExample.dll with images/ViewSource.png embedded, because ViewSourceImage reads its
	/// image from the assembly that calls it.
	/// </summary>
	public class DefaultPage : Page
	{
		protected PageHead head;
		protected Label lblHead;
		protected XPButton btn;
		protected Label lblButton;
		protected XPCalendar cal;
		protected Label lblDate;
		protected EditDropDownList edl;
		protected Label lblList;
		protected DataGrid grid;
		protected GridPager pager;
		protected Label lblGrid;
		protected ValidateCode vcode;
		protected TextBox txtCode;
		protected Button btnCode;
		protected Label lblCode;
		protected ViewSourceImage vimg;
		protected Label lblLunar;
		protected HyperLink lnkCommon;
		protected Label lblCommon;

		private const string Key = "dragon";

		protected void Page_Load(object sender, EventArgs e)
		{
			// The image controls answer the requests their ImageUrl makes (?vcode=GetCode,
			// ?vimg=GetImage) and end them; other requests pass through.
			vcode.BeginInit();
			vcode.EndInit();
			// ViewSourceImage writes only the bytes, so the page names their type.
			if (Request[vimg.UniqueID] == "GetImage") Response.ContentType = "image/png";
			vimg.BeginInit();
			vimg.EndInit();

			head.onAdd += new EventHandler(head_Add);
			head.onSave += new EventHandler(head_Save);
			head.onCurstomButtonClicked += new PageHead.CustomButtonClicked(head_Custom);
			btn.Click += new EventHandler(btn_Click);
			cal.TextChange += new EventHandler(cal_TextChange);
			edl.SelectedIndexChanged += new EventHandler(edl_SelectedIndexChanged);
			pager.PageWillChange += new GridPager.PageChangeEventHandle(pager_PageWillChange);
			pager.SortCommand += new DataGridSortCommandEventHandler(pager_SortCommand);
			btnCode.Click += new EventHandler(btnCode_Click);

			if (!IsPostBack)
			{
				// The button list is kept in view state, so it is filled once.
				head.AddButton(enumHeadButtonType.Add, enumHeadButtonType.Save);
				head.AddButton("Hello", "问候");
				BindGrid();
			}
			lblLunar.Text = LunarCalendar.GetLunarCalendar(false) + " " + LunarCalendar.GetConstellationName();
			// Encode gives URL-encoded text for a query string; the query string hands Decode the plain Base64.
			lnkCommon.NavigateUrl = "Default.aspx?text=" + Common.Encode("龙控件 Common.Encode", Key);
			if (Request.QueryString["text"] != null) lblCommon.Text = "Decode: " + Common.Decode(Request.QueryString["text"], Key);
		}

		private void BindGrid()
		{
			MultiArrayList list = new MultiArrayList(2, "ID", "Name");
			for (int i = 1; i <= 23; i++) list.Add(i, "名称" + (100 - i));
			// GridPager finds the table of a DataView, DataTable or DataSet by type name, so the list
			// goes in as its DefaultView.
			grid.DataSource = list.DefaultView;
			grid.DataBind();
		}

		private void head_Add(object sender, EventArgs e)
		{
			lblHead.Text = "添加 clicked";
		}

		private void head_Save(object sender, EventArgs e)
		{
			lblHead.Text = "保存 clicked";
		}

		private void head_Custom(object sender, string key)
		{
			lblHead.Text = key + " clicked";
		}

		private void btn_Click(object sender, EventArgs e)
		{
			lblButton.Text = "XPButton clicked at " + DateTime.Now.ToString("HH:mm:ss");
			Message.show(this, "XPButton", "服务器上的 Click 已运行");
		}

		private void cal_TextChange(object sender, EventArgs e)
		{
			lblDate.Text = "Date: " + cal.Date.ToString("yyyy-MM-dd");
		}

		private void edl_SelectedIndexChanged(object sender, EventArgs e)
		{
			lblList.Text = "Value: " + edl.SelectedItem.Text;
		}

		private void pager_PageWillChange(object sender, PageChangeEventArgs e)
		{
			lblGrid.Text = "Page " + (e.PageIndex + 1);
			BindGrid();
		}

		private void pager_SortCommand(object source, DataGridSortCommandEventArgs e)
		{
			lblGrid.Text = "Sort: " + e.SortExpression;
			BindGrid();
		}

		private void btnCode_Click(object sender, EventArgs e)
		{
			// The stored code is shown too, so the example (and its test) can try the right one.
			lblCode.Text = (vcode.Validate(txtCode.Text) ? "Validate: true" : "Validate: false") + " (code " + vcode.Code + ")";
		}
	}
}
