using System.ComponentModel;
using System.Windows.Forms;

namespace App.Runtime
{
	partial class ReaderForm
	{
		private IContainer components = null;
		private Label label1;
		private TextBox cardId;
		private Label label2;
		private TextBox cbName;
		private Button submitButton;
		private ComboBox cardTypeBox;
		private Label label3;
		private Label label4;
		private Label label5;
		private Button oBtnSelectDirectory;
		private TextBox cardNumber;
		private Label label6;
		private Button btnClose;
		private CheckBox checkSaveKeepValid;

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
	}
}
