/*
 * A plain class, not a control; its constructor does nothing.
 */
namespace JalsaLia
{
	internal class numbericTextBox
	{
		private System.ComponentModel.IContainer components = null;

		public numbericTextBox()
		{
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
	}
}
