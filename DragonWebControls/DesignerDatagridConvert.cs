/*
 * Supplies a designer drop-down, limited to the listed entries, for a DesignerConnection being
 * edited. If the connection's GridPager_ID is found on the page, each matching top-level page
 * control that contains a control with that ID adds one "ControlID.PagerID" entry.
 */
namespace DragonWebControls
{
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Web;
	using System.ComponentModel.Design.Serialization;
	using System.Collections;
	using System.Drawing.Design;

	#region DesignerDatagridConvert
	/// <summary>
	/// Type converter that fills a designer drop-down from a DesignerConnection. The list is
	/// exclusive, so only the listed entries can be chosen.
	/// </summary>
	public class DesignerDatagridConvert:System.ComponentModel.TypeConverter
	{
		/// <summary>
		/// Set from context.Instance on every GetStandardValues call; only that method reads it.
		/// </summary>
		private DesignerConnection dc;

		public override bool GetStandardValuesSupported(ITypeDescriptorContext context) 
		{
			return true;
		}

		public override bool GetStandardValuesExclusive(System.ComponentModel.ITypeDescriptorContext context) 
		{
			return true;
		}
	
		public override System.ComponentModel.TypeConverter.StandardValuesCollection GetStandardValues(System.ComponentModel.ITypeDescriptorContext context) 
		{
			dc=(DesignerConnection)context.Instance;
			ArrayList list=new ArrayList();
			// The list is filled only when the ID can be found from the Page; otherwise an empty
			// collection is returned.
			if(dc.Page.FindControl(dc.GridPager_ID)!=null)
			{
				foreach(Control con in dc.Page.Controls)
				{
					// Accepts controls whose type has Control as its grandparent base type, or
					// whose type is exactly DataGrid; every other top-level control is skipped.
					if(con.GetType().BaseType.BaseType==typeof(System.Web.UI.Control) || con.GetType()==typeof(System.Web.UI.WebControls.DataGrid))
					{
						if(con.FindControl(dc.GridPager_ID)!=null)
						{
							list.Add(con.ID + "." + con.FindControl(dc.GridPager_ID).ID);
						}
					}
				}
			}
			return new System.ComponentModel.TypeConverter.StandardValuesCollection(list);
		}


	}
		#endregion 
}
