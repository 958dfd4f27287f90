/*
 * A label preset to black regular 8-point Verdana that holds two free string properties and offers
 * its text trimmed with single quotes doubled.
 */
using System;
using System.Windows.Forms;
using System.Drawing;


namespace RenlaBex.Wins
{
	public class ELVAROLabel : Label
	{
		string dataValueMemberType;
		string dataValueMember;

		public string zDataValueMemberType
		{
			get{return this.dataValueMemberType;}
			set{this.dataValueMemberType=value;}
		}
		public string zDataValueMember
		{
			get{return this.dataValueMember;}
			set{this.dataValueMember=value;}
		}

		public string SQLText
		{
			// Trims before doubling quotes, ready for an SQL string literal.
			get{return this.Text.Trim().Replace("'","''");}
		}

		public ELVAROLabel()
		{
			this.ForeColor = Color.Black;
			this.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
		}
	}
}
