/*
 * Gives the Author property a modal editor whose button only shows a fixed information message
 * box. It then returns the base editor's result, which leaves the value unchanged.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;


namespace DragonWebControls {
	internal class MyEditor:UITypeEditor {
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) {
			return UITypeEditorEditStyle.Modal;
		}
		
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) {
			MessageBox.Show("作者：syverio(IXROVIA) 日期：2005年2月28日\r\n\r\n学习C#的第二天……\r\n\r\nXPButton学习C#第一个作品……\r\n\r\n感觉……C#挺麻烦……\r\n\r\n工作之余做了几个小控件和大家一起分享。","XP控件",MessageBoxButtons.OK,MessageBoxIcon.Information);
			return base.EditValue(context, provider, value);
		}
	}
}
