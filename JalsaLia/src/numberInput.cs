/*
 * A modal dialog that asks for one number under the given name. ReturnedValue starts as the
 * default and is replaced only when Accept is pressed with text that parses as a float; Cancel
 * keeps the default.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace JalsaLia
{
	public partial class numberInput : System.Windows.Forms.Form
	{
		public float ReturnedValue;
		public numberInput(string VariableName,float DefaultValue)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			ReturnedValue = DefaultValue;
			txt_Value.Text = ReturnedValue.ToString();
			lbl_Text.Text = "Please enter a new value for the " + VariableName;
		}
		private void btn_Accept_Click(object sender, System.EventArgs e)
		{
			float parsedValue;
			if (float.TryParse(txt_Value.Text, out parsedValue))
				ReturnedValue = parsedValue;
			this.Close();
		}

		private void btn_Cancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
