/*
 * A bordered TextBox that filters typing in OnKeyPress. Enter in a single-line box sends Tab to
 * move focus on. When zIsNumeric is off, characters pass, uppercased if zAllUpper is set. When it
 * is on, only digits, the current culture's decimal separator and negative sign, Backspace, Ctrl
 * or Alt combinations and, if allowed, a space get through, and a rejected key is marked handled
 * with a beep.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;
using System.Drawing;

namespace RenlaBex.Wins
{	/// <summary>
	/// ELVAROTextBox
	/// </summary>
	/// 
	public class ELVAROTextBox : TextBox 
	{
		public ELVAROTextBox()
		{
			this.EnabledChanged += new EventHandler(ELVAROTextBox_EnabledChanged);
			this.BorderStyle = BorderStyle.FixedSingle;
			if(zIsNumeric)
				this.TextAlign = HorizontalAlignment.Right;
		}

		bool isNumeric; 
		[System.ComponentModel.Category("QuasaTia")]
		public bool zIsNumeric
		{
			get{return isNumeric;}
			// Setting true right-aligns; setting false leaves the alignment as it is.
			set{isNumeric=value; if(isNumeric) this.TextAlign = HorizontalAlignment.Right;}
		}

		bool allowDecimal;
		[System.ComponentModel.Category("QuasaTia")]
		public bool zAllowDecimal
        {
			get{return allowDecimal;}
			set{allowDecimal=value;}
        }

		int decimalLength;
		[System.ComponentModel.Category("QuasaTia")]
		public int zDecimalLength
        {
			get{return decimalLength;}
			set{decimalLength=value;}
        }

		bool allowNegitive;
		[System.ComponentModel.Category("QuasaTia")]
		public bool zAllowNegitive
        {
			get{return allowNegitive;}
			set{allowNegitive=value;}
        }

		bool allowSpace;
		[System.ComponentModel.Category("QuasaTia")]
		public bool zAllowSpace
        {
			get{return allowSpace;}
			set{allowSpace=value;}
        }
				
		bool allUpper;
		[System.ComponentModel.Category("QuasaTia")]
		public bool zAllUpper
        {
			get{return allUpper;}
			set{allUpper=value;}
        }
		
		string dataValueMemberType;
		[System.ComponentModel.Category("QuasaTia")]
		public string zDataValueMemberType
        {
			get{return dataValueMemberType;}
			set{dataValueMemberType=value;}
        }

		string dataValueMember;
		[System.ComponentModel.Category("QuasaTia")]
		public string zDataValueMember
        {
			get{return dataValueMember;}
			set{dataValueMember=value;}
        }

		[System.ComponentModel.Category("QuasaTia")]
		public string SQLText
		{
			// Doubles single quotes so the text fits inside an SQL string literal, e.g. O'Neil
			// becomes O''Neil.
			get{return this.Text.Replace("'","''").Trim();}
		}

		private void ELVAROTextBox_EnabledChanged(object sender, EventArgs e)
		{
			if(this.Enabled)
				this.BackColor= Color.White;
			else
				this.BackColor= Color.White;
		}
		
		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			base.OnKeyPress(e);

			if(e.KeyChar=='\r')
				if(!this.Multiline)	SendKeys.Send("{TAB}");

			if(!this.zIsNumeric)
			{	if(this.zAllUpper)
					e.KeyChar=char.ToUpper(e.KeyChar);

				if(this.Multiline)	this.SelectionStart = this.SelectionStart + this.SelectionLength + 1;

				return;
			}
			// Separator and sign come from the current culture, so a comma may be the decimal key.
			NumberFormatInfo nfi = CultureInfo.CurrentCulture.NumberFormat;
			string strDec = nfi.NumberDecimalSeparator;
			string strNeg = nfi.NegativeSign;

			string strKey=e.KeyChar.ToString();
			int inCarat=this.SelectionStart;

			if(char.IsDigit(e.KeyChar))
			{
				if(this.zAllowDecimal && this.Text.Contains(strDec))
				{
					// A digit is refused only when the fraction already holds zDecimalLength
					// digits and the caret is after the separator: with 12.34 and length 2, typing
					// at the end fails but typing before the dot works.
					if(this.Text.Substring(this.Text.IndexOf(strDec)+1).Length==this.zDecimalLength && inCarat>this.Text.IndexOf(strDec))
					{
						e.Handled=true;
						Console.Beep();
					}
				}
				else if(zAllowDecimal)
				{
					// Without a separator yet, digits stop three characters short of MaxLength.
					if(this.Text.Length<this.MaxLength-3){}
					else
					{
						e.Handled=true;	
						Console.Beep();
					}
				}
			}
			else if(zAllowDecimal && strKey.Equals(strDec))
			{
				if(this.Text.Contains(strDec))
				{
					e.Handled=true;
					Console.Beep();
				}
			}
			else if(zAllowNegitive && strKey.Equals(strNeg))
			{
				// The sign is accepted once and only at position 0.
				if(this.Text.Contains(strNeg) || inCarat>0)
				{
					e.Handled=true;
					Console.Beep();
				}
			}
			else 
			{ 
				if(e.KeyChar == System.Convert.ToChar(System.Windows.Forms.Keys.Back)) //Back Space ok
		          return;

				// Holding Ctrl or Alt lets shortcuts such as Ctrl+V through.
				if((ModifierKeys & (Keys.Control | Keys.Alt)) != 0) //On Paste Key
		          return;
	        
				if (zAllowSpace && e.KeyChar==' ') // space 
		         return;

				e.Handled=true;	
				Console.Beep();
			}
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.ResumeLayout(false);
		}
	}
}
