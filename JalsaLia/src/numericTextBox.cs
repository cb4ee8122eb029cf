/*
 * A TextBox that drops typed keys other than digits, the current culture's decimal separator,
 * group separator and negative sign, backspace, and a space when AllowSpace is set. IntValue and
 * DecimalValue parse the current text on each read.
 */
using System;
using System.Windows.Forms;
using Gigasoft.ProEssentials.Enums;
using System.Globalization;

namespace JalsaLia
{
    public class numericTextBox : TextBox
    {
        
        private bool allowSpace = false;
        
        public numericTextBox():base()
        {
        }
        
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // Filtering happens after the base handler runs, by setting Handled so the rejected
            // character is not inserted.
            base.OnKeyPress(e);

            // Get the NumberFormatInfo object.
            NumberFormatInfo numberFormatInfo = 
                System.Globalization.CultureInfo.CurrentCulture.NumberFormat;

            // Get the culture-specific decimal, group, and
            // negative separator strings.
			string decimalSeparator = numberFormatInfo.NumberDecimalSeparator;
			string groupSeparator = numberFormatInfo.NumberGroupSeparator;
			string negativeSign = numberFormatInfo.NegativeSign;

			string keyInput = e.KeyChar.ToString();

			if (Char.IsDigit(e.KeyChar))
			{
				// Digits are OK
			}	
			else if (keyInput.Equals(decimalSeparator) || 
					 keyInput.Equals(groupSeparator) ||
					 keyInput.Equals(negativeSign))
			{
				// Decimal separator is OK
			}	
			else if (e.KeyChar == '\b')
			{
				// Backspace key is OK
			}	
			else if(AllowSpace && e.KeyChar == ' ')
			{
				// Space key is OK
			}	
			else
			{
				// Consume this invalid key
				e.Handled = true;
			}	
			
		}
		public int IntValue 
		{ 
			get 
			{ 
				// int.Parse throws on empty text or on text with a decimal separator such as
				// "1.5"; decimal.Parse also throws on empty text.
				return int.Parse(Text); 
			} 
		}
		public decimal DecimalValue 
		{ 
			get 
			{ 
				return decimal.Parse(Text); 
			} 
		}
        public bool AllowSpace
        {
            get
            {
                return allowSpace;
            }
            set
            {
                allowSpace = value;
            }
        }
    }
}
