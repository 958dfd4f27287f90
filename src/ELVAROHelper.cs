/*
 * Static and instance helpers for a WinForms program: reordering and spelling out slash-separated
 * dates, zero padding, number parsing that falls back to 0, a self-inverting character cipher, an
 * MD5-based short hash, WMI hardware identifiers and random passwords. DateToStringDate spells its
 * parts through NumberToString, NumberToMonth and NumberToYear, which take their words from
 * GetNumber and GetDecimal. Passwords draw all their randomness from one shared generator through
 * SecureNext.
 */
using System;
using System.Text;
using System.Management; // need to add a reference for System.Management from need VS Menu-> Project-> Add Reference
using System.Net.Mail;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Media;

public class ELVAROHelper
{

#region Member Variables

/// <summary>
/// Shared by every call into SecureNext across all instances.
/// </summary>
private static readonly RNGCryptoServiceProvider secureRandom = new RNGCryptoServiceProvider();
private static Exception _LastException;   


#endregion 

// set char len value and insert char
public string CharSlNo(int value,int length) // e.g :00008 CharSlNo(8,5)
{
	// Adds one zero per pass until length is reached; longer values such as CharSlNo(123456,5)
	// come back unchanged.
	string retvalue = value.ToString();
	for (int i = retvalue.Length;i<length; i++)
	{
		retvalue = "0" + retvalue;
	}
	
	return retvalue;
}

public static string ConvertMdy(string dmy) // Change dd/mm/yy to mm/dd/yy
{
	if(dmy=="")
	   return dmy;

	// Swaps the first two parts; fewer than three parts throws.
	string[] splitDate = dmy.Split('/');
	return (splitDate[1] + "/" + splitDate[0] + "/" + splitDate[2]);
}

/// <summary>
/// Writes one character per byte pair: the low four bits of the pair's sum as 0-9 or A-F, e.g. 200
/// + 59 = 259 and 259 &amp; 15 = 3. A dash follows every second character except the last, so a
/// 16-byte MD5 digest gives XX-XX-XX-XX.
/// </summary>
private static string convertString(byte[] bt)
{
	String convertedString=String.Empty;

	for (int i=0;i<bt.Length;i=i+2)
	{

		byte a=bt[i];
		byte b=bt[i+1];

		int total=a+b;

		total=total&15;

		if(total>9)
		{
			convertedString=convertedString + ((char)((total-10)+65)).ToString();
		}
		else
		{
			convertedString=convertedString + total.ToString();
		}
		
		if(((i+2)!=bt.Length) && (((i+2)%4)==0))
		{
			convertedString=convertedString +"-";
		}

	}

	return convertedString;
}

public string DateToMDY(string dt) // Change dd/mm/yy to mm/dd/yy
{
	string[] spiltDate=dt.Split('/');

	// A string of only slashes and spaces, such as //, returns empty.
	if(dt.Replace('/',' ').Trim()=="")
	   return "";

	return (spiltDate[1] + "/" + spiltDate[0] + "/" + spiltDate[2]);	
}

public static string DateToStringDate(string date)
{
	// Eight or fewer characters give a space; a time after the last space is dropped, so
	// 25/12/2021 10:00 gives Twenty Five December Two Thousand Twenty One.
	if(date.Length >8)
	{
		if(date.LastIndexOf(" ") >= 0)
			date = date.Substring(0,date.LastIndexOf(" "));
		string[] dmy = date.Split('/');
		
		if(dmy.Length != 3)
			return " ";
		
		return NumberToString(Convert.ToInt32(dmy[0].ToString())) + " " + NumberToMonth(Convert.ToInt32 (dmy[1].ToString())) + " " + NumberToYear(Convert.ToInt32 (dmy[2].ToString()));
	}
	else
		return " ";
}

/// <summary>
/// Reverses the text and maps each character c to 155 - c, which undoes itself, so one routine
/// serves both ways: ab becomes 9: wrapped in a random character on each side, and decrypting
/// strips those two characters first.
/// </summary>
public string EncryptString(string strString,bool decrypt)
{
	if(strString.Length==0)
		return strString;

	if(decrypt==true)
	{
		strString = strString.Substring(1,strString.Length-2);
	}

	String reverseString=ReverseString(strString);
	String resultant="";
	
	foreach(char cString in reverseString)
	{
			resultant = resultant+((char)(155-cString)); 
	}


	if(decrypt==true)
	{
		return resultant;
	}

	// The padding character's code is the last two digits of a random number, 0 to 99.
	Random rnd = new Random();
	string a= rnd.Next().ToString();
	string b= rnd.Next().ToString();

	a=a.Substring(a.Length-2);
	b=b.Substring(b.Length-2);

	char c=(char)Convert.ToInt32(a);
	c=(char)Convert.ToInt32(b);

	return c.ToString()+resultant+c.ToString();  
	
}

public static string getBaseboardId()
{
  // Each part comes from its own lookup, so a missing property adds an empty string.
  return identifier("Win32_BaseBoard", "Model") 
  + identifier("Win32_BaseBoard", "Name")
  + identifier("Win32_BaseBoard", "SerialNumber");
}

public static string getBIOSId()
{
  return identifier("Win32_BIOS", "SerialNumber") 
  + identifier("Win32_BIOS", "Version");
}

public static string getCPUId()
{
  return identifier("Win32_Processor", "UniqueId");
}

public static string GetDecimal(int no)
{
	switch(no)
	{
		case 2 :
			return "Twenty";
		case 3 :
			return "Thirty";
		case 4 :
			return "Fourty";
		case 5 :
			return "Fifty";
		case 6 :
			return "Sixty";
		case 7 :
			return "Seventy";
		case 8 :
			return "Eighty";
		case 9 :
			return "Ninty";
	}
	return "";
}

public static string GetHash(string s)
{

	// ASCII encoding turns non-ASCII characters into ? before hashing.
	MD5 sec = new MD5CryptoServiceProvider();
	ASCIIEncoding enc = new ASCIIEncoding();

	// now convert the string to byte array

	// then convert into string..getting Hashed string

	byte[] bt = enc.GetBytes(s);
	return (convertString(sec.ComputeHash(bt)));
}

public static string getHDDSlId()
{
	return identifier("Win32_DiskDrive", "Signature");
}

public static string GetNumber(int no)
{
	switch(no)
	{
		case 1 :
			return "One";
		case 2 :
			return "Two";
		case 3 :
			return "Three";
		case 4 :
			return "Four";
		case 5 :
			return "Five";
		case 6 :
			return "Six";
		case 7 :
			return "Seven";
		case 8 :
			return "Eight";
		case 9 :
			return "Nine";
		case 10 :
			return "Ten";
		case 11 :
			return "Eleven";
		case 12 :
			return "Twelve";
		case 13 :
			return "Thrteen";
		case 14 :
			return "Fourteen";
		case 15 :
			return "Fifteen";
		case 16 :
			return "Sixteen";
		case 17 :
			return "Seventeen";
		case 18 :
			return "Eighteen";
		case 19 :
			return "Ninteen";
	}
	return "";
}

public string GetPassword()
{
	StringBuilder builder = new StringBuilder();
	// Ten characters: four lowercase letters, four digits, two uppercase letters, e.g. kqzd4821TB.
	builder.Append(RandomString(4,true));
	builder.Append(RandomNumber(1000,9999));
	builder.Append(RandomString(2,false));
	return builder.ToString();
}

public static string getProcessorId()
{
	return identifier("Win32_Processor", "ProcessorId");
}

/// <summary>
/// Returns the property of the first instance that reads without throwing; a null value is skipped
/// by the catch, and no readable instance gives an empty string.
/// </summary>
private static string identifier(string wmiClass, string wmiProperty)
  {
    string result = "";
    System.Management.ManagementClass mc = new System.Management.ManagementClass(wmiClass);
    System.Management.ManagementObjectCollection moc = mc.GetInstances();
    
    foreach (System.Management.ManagementObject mo in moc)
    {
      if (result == "")
      {
        try
        {
			return mo[wmiProperty].ToString();
        }
        catch
        {
        }
      }
    }
    return result;
  }

  /// <summary>
  /// Only instances whose wmiMustBeTrue property reads True are tried; that read is outside the
  /// try.
  /// </summary>
  private static string identifier(string wmiClass, string wmiProperty, string wmiMustBeTrue)
  { //Return a hardware identifier
    string result = "";
    System.Management.ManagementClass mc = new System.Management.ManagementClass(wmiClass);
    System.Management.ManagementObjectCollection moc = mc.GetInstances();
    foreach (System.Management.ManagementObject mo in moc)
    {
      if (mo[wmiMustBeTrue].ToString() == "True")
      {
        //Only get the first one
        if (result == "")
        {
          try
          {
			  return mo[wmiProperty].ToString();
          }
          catch
          {
          }
        }
      }
    }
    return result;
  }

  public static bool IsDate(string sDate)
{
	bool flag=false;

	// Checks only the first ten characters as day/month/year, so 05/03/2020 14:30 passes and
	// 5/3/2020 fails; bad text becomes 0 through StringToInt and the DateTime constructor rejects
	// it, as it does 31/02/2020.
	if(sDate.Trim() != "" && sDate.Length>=10)
	{
		string sDate2=sDate.Substring(0,10);
		string[] parts = sDate2.Split('/');

		if(parts.GetLength(0)!=3)
			return flag;

		try
		{
			new DateTime(ELVAROHelper.StringToInt(parts[2]),ELVAROHelper.StringToInt(parts[1]),ELVAROHelper.StringToInt(parts[0]));
			flag= true;
		}
		catch
		{
			flag=false;
		}
	}
	return flag;
}

public static bool IsDecimal(string Value)
{
	decimal dec;
	return decimal.TryParse(Value,out dec);
}

public static bool isFormAlreadyOpen(string sFormName, Form frmMDIForm)
{
	foreach(Form frm in frmMDIForm.MdiChildren)
	{
		if(frm.Name.ToLower() == sFormName.ToLower())
		{
			frm.Focus();
			return true;
		}
	}
	return false;
}

public static bool isGetBarCode(char pressedKey)
{
	// 13 is the carriage return from Enter.
	if(pressedKey == 13)
	  return true;

	return false;
}

public static bool isGetBarCode(System.Windows.Forms.Keys pressedKey)
{
	if(pressedKey == System.Windows.Forms.Keys.Enter)
	  return true;

	return false;
}

public static string NumberToMonth(int no)
{
	switch(no)
	{
		case 1 :
			return "January";
		case 2 :
			return "Febuary";
		case 3 :
			return "March";
		case 4 :
			return "April";
		case 5 :
			return "May";
		case 6 :
			return "June";
		case 7 :
			return "July";
		case 8 :
			return "August";
		case 9 :
			return "September";
		case 10 :
			return "October";
		case 11 :
			return "November";
		case 12 :
			return "December";
	}
	
	return "";
}

public static string NumberToString(int number)
{
	// 47 gives Fourty Seven; 30 gives Thirty plus a trailing space.
	if(number>19)
	{
		int first = number / 10;
		int second = number % 10;

		return (GetDecimal(first) + " " + GetNumber(second));
	}

	return GetNumber(number);
}

public static string NumberToYear(int no)
{
	int first, second=-1;
	// 1987 gives Ninteen Eighty Seven; any century other than 19 reads Two Thousand, and a
	// remainder under 20 has no tens word, so 2005 gives Two Thousand, two spaces, Five.
	int third = no / 100;
	no = no % 100;
	if(no >19)
	{
		second = no / 10;
		first = no % 10;
	}
	else
	{
		first = no;
	}
	
	if(third == 19)
	   return "Ninteen " + GetDecimal(second) + " " + GetNumber(first);
	
	return "Two Thousand " + GetDecimal(second) + " " + GetNumber(first);
}

public static void PlaySound(string dotWavFilePath)
{
	// Play returns without waiting for the sound to finish.
	SoundPlayer player = new SoundPlayer(dotWavFilePath); 
	player.Play();  
}

public int RandomNumber(int min,int max)
{
	return SecureNext(min,max);
}

private static int SecureNext(int min,int max)
{
	// The result lies in [min, max), so RandomNumber(1000,9999) never gives 9999; the width is
	// computed in long to avoid int overflow on wide ranges.
	if(max<=min)
		return min;

	byte[] buffer = new byte[4];
	secureRandom.GetBytes(buffer);
	uint value = BitConverter.ToUInt32(buffer,0);
	return (int)(min + (long)(value % (uint)((long)max - min)));
}

private string RandomString(int size,bool lowerCase)
{
    StringBuilder builder = new StringBuilder();  
    for (int i=0 ; i<size ; i++)  
    {  
        char ch = Convert.ToChar(65 + SecureNext(0,26));  
        builder.Append(ch);
    }  
	if (lowerCase)  
        return builder.ToString().ToLower();  
    
	return builder.ToString();
}

public static string ReverseString(string strString)  
{  
	int len = strString.Length;  
	char [] Chars = new char[len];  
  
	for (int i = 0; i < len; i++)  
	{  
		Chars[i] = strString[len - 1 - i];  
	}  
  
	return new string (Chars);  
}  

public string SendMail(string To,string From,string Subject,string Body)
{
	try
	{
		// Returns the exception text if creating a MailMessage throws, otherwise fixed text.
		new MailMessage();
	}
	catch(Exception ex)
	{
		return ex.Message;
	}

	return "Mail Sent Sussecfully!!";
}

public static decimal StringToDecimal(string Value)
{
	// Only digits, dot and minus pass, with no trimming; text like 1.2.3 still reaches
	// Convert.ToDecimal, which uses the current culture and can throw.
	if(Value!="")
	{
		foreach(char c in Value)
		{
			if((c<48 || c>57) && c!=46 && c!=45)
			{
				return new decimal(0);
			}
		}

		return System.Convert.ToDecimal(Value);
	}

	return new decimal(0);
}

public static int StringToInt(string Value)
{
    // Same filter after trimming; TryParse turns 1.5 or 99999999999 into 0.
    Value = Value.Trim();

	if(Value=="")
	{
		return 0;
	}


	foreach(char c in Value)
	{
		if((c<48 || c>57) && c!=46 && c!=45)
		{
			return 0;
		}
	}
	int result;
	return int.TryParse(Value, out result) ? result : 0;
}

public static string SubString(string str, int nStartPos, int nEndPos)
{
	// nEndPos is a length: (abcdef,2,3) gives cde, and (4,5) gives ef.
	if(nStartPos > str.Length-1)
		return "";

	if((nStartPos + nEndPos) > str.Length)
		return str.Substring(nStartPos);

	return  str.Substring(nStartPos, nEndPos);
}

public static Exception LastException
{
  get{return ELVAROHelper._LastException;}
  set
  {
	  if(value != ELVAROHelper._LastException)
		ELVAROHelper._LastException = value;
  }
}

public static string DateToDMY(string dt) // Change mm/dd/yy to dd/mm/yy
{
	// Swapping two parts is its own inverse, so this matches DateToMDY.
	string[] spiltDate=dt.Split('/');
	string cleardate = dt.Replace('/',' ');

	if(cleardate.Trim()=="")
		return "";

	return (spiltDate[1] + "/" + spiltDate[0] + "/" + spiltDate[2]);	
}
}
