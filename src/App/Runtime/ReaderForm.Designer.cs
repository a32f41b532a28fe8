using System.ComponentModel;
using System.Drawing;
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

		private void InitializeComponent()
		{
			this.label1 = new Label();
			this.cardId = new TextBox();
			this.label3 = new Label();
			this.cardTypeBox = new ComboBox();
			this.label2 = new Label();
			this.cbName = new TextBox();
			this.checkSaveKeepValid = new CheckBox();
			this.submitButton = new Button();
			this.btnClose = new Button();
			this.label4 = new Label();
			this.label5 = new Label();
			this.label6 = new Label();
			this.cardNumber = new TextBox();
			this.oBtnSelectDirectory = new Button();
			this.SuspendLayout();
			this.label1.Location = new Point(12, 15);
			this.label1.Name = "label1";
			this.label1.Size = new Size(90, 20);
			this.label1.TabIndex = 0;
			this.label1.Text = "Card code";
			this.Controls.Add(this.label1);
			this.cardId.Location = new Point(110, 12);
			this.cardId.Name = "cardId";
			this.cardId.Size = new Size(200, 23);
			this.cardId.TabIndex = 1;
			this.Controls.Add(this.cardId);
			this.label3.Location = new Point(12, 45);
			this.label3.Name = "label3";
			this.label3.Size = new Size(90, 20);
			this.label3.TabIndex = 2;
			this.label3.Text = "Card type";
			this.Controls.Add(this.label3);
			this.cardTypeBox.Location = new Point(110, 42);
			this.cardTypeBox.Name = "cardTypeBox";
			this.cardTypeBox.Size = new Size(200, 23);
			this.cardTypeBox.TabIndex = 3;
			this.cardTypeBox.DropDownStyle = ComboBoxStyle.DropDownList;
			this.Controls.Add(this.cardTypeBox);
			this.label2.Location = new Point(12, 75);
			this.label2.Name = "label2";
			this.label2.Size = new Size(90, 20);
			this.label2.TabIndex = 4;
			this.label2.Text = "Name";
			this.Controls.Add(this.label2);
			this.cbName.Location = new Point(110, 72);
			this.cbName.Name = "cbName";
			this.cbName.Size = new Size(200, 23);
			this.cbName.TabIndex = 5;
			this.Controls.Add(this.cbName);
			this.checkSaveKeepValid.Location = new Point(110, 100);
			this.checkSaveKeepValid.Name = "checkSaveKeepValid";
			this.checkSaveKeepValid.Size = new Size(200, 20);
			this.checkSaveKeepValid.TabIndex = 6;
			this.checkSaveKeepValid.Text = "Keep other cards valid";
			this.Controls.Add(this.checkSaveKeepValid);
			this.submitButton.Location = new Point(110, 130);
			this.submitButton.Name = "submitButton";
			this.submitButton.Size = new Size(95, 23);
			this.submitButton.TabIndex = 7;
			this.submitButton.Text = "Save";
			this.Controls.Add(this.submitButton);
			this.btnClose.Location = new Point(215, 130);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new Size(95, 23);
			this.btnClose.TabIndex = 8;
			this.btnClose.Text = "Close card";
			this.Controls.Add(this.btnClose);
			this.label4.Location = new Point(12, 165);
			this.label4.Name = "label4";
			this.label4.Size = new Size(298, 20);
			this.label4.TabIndex = 9;
			this.Controls.Add(this.label4);
			this.label5.Location = new Point(12, 190);
			this.label5.Name = "label5";
			this.label5.Size = new Size(298, 20);
			this.label5.TabIndex = 10;
			this.Controls.Add(this.label5);
			this.label6.Location = new Point(12, 220);
			this.label6.Name = "label6";
			this.label6.Size = new Size(90, 20);
			this.label6.TabIndex = 11;
			this.label6.Text = "Card number";
			this.label6.Visible = false;
			this.Controls.Add(this.label6);
			this.cardNumber.Location = new Point(110, 217);
			this.cardNumber.Name = "cardNumber";
			this.cardNumber.Size = new Size(200, 23);
			this.cardNumber.TabIndex = 12;
			this.cardNumber.Visible = false;
			this.Controls.Add(this.cardNumber);
			this.oBtnSelectDirectory.Location = new Point(215, 245);
			this.oBtnSelectDirectory.Name = "oBtnSelectDirectory";
			this.oBtnSelectDirectory.Size = new Size(95, 23);
			this.oBtnSelectDirectory.TabIndex = 13;
			this.oBtnSelectDirectory.Text = "Directory";
			this.oBtnSelectDirectory.Visible = false;
			this.Controls.Add(this.oBtnSelectDirectory);
			this.cardId.KeyDown += new KeyEventHandler(this.cardId_KeyDown);
			this.submitButton.Click += (sender, e) => this.SaveRecord();
			this.btnClose.Click += (sender, e) => this.CloseCard();
			this.ClientSize = new Size(322, 220);
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Name = "ReaderForm";
			this.ResumeLayout(false);
		}
	}
}
