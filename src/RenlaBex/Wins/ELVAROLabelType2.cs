/*
 * A label preset to black regular 8-point Verdana that holds two settable strings,
 * zDataValueMemberType and zDataValueMember; it looks the same as ELVAROLabel but has no SQLText
 * property.
 */
using System;
using System.Windows.Forms;
using System.Drawing;


namespace RenlaBex.Wins
{
	public class ELVAROLabelType2 : Label
	{
		string dataValueMemberType;
		string dataValueMember;
		
		public ELVAROLabelType2()
		{
			this.ForeColor = Color.Black;
			this.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
		}
		
		public string zDataValueMemberType
		{
			get
			{
				return this.dataValueMemberType;
			}
			
			set
			{
				this.dataValueMemberType = value;
			}
		}
		public string zDataValueMember
		{
			get
			{
				return this.dataValueMember;
			}
			set
			{
				this.dataValueMember = value;
			}
		}
	}

}
