using System;
using System.Collections;
using System.ComponentModel;
using System.Security.Cryptography;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.Design;

namespace DragonWebControls
{
	/// <summary>
	/// Offers the IDs of the components in the design container whose type is exactly DataGrid;
	/// subclasses are skipped because the check compares types with Equals. Marking the values
	/// exclusive limits the property to those IDs rather than free text.
	/// </summary>
	internal class DatagridConvert : ValidatedControlConverter {
		public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) {
			ArrayList myArrayList=new ArrayList();
			for (int i = 0; i < context.Container.Components.Count; i++) {
				if (context.Container.Components[i].GetType().Equals(typeof(DataGrid))) {
					myArrayList.Add(((DataGrid)context.Container.Components[i]).ID);
				}
			}
			return new StandardValuesCollection(myArrayList);
		}
		public override bool GetStandardValuesExclusive(ITypeDescriptorContext context) {
			return true;
		}
	}
}
