/*
 * Lays a masked text box over a date picker so a date can be typed day-first or picked from the
 * calendar. The text box holds the value, and the picker only fills it when its calendar closes.
 * MDYText converts between that day-first text and month-first strings.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

public partial class ELVARODateTimePicker : UserControl
{
    public ELVARODateTimePicker()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Swaps the first two slash-separated parts, so text 07/03/2024 reads as 03/07/2024, and a
    /// blank mask reads as empty.
    /// </summary>
    public  string MDYText
    {
        get
        {
            string sValue = txtDtpValue.Text;
            string[] arrDMY = sValue.Split('/');
            string s = txtDtpValue.Text.Replace('/', ' ');
            s = s.Replace('_', ' ');
            if (string.IsNullOrEmpty(s.Trim()))
                return string.Empty;
            else
                return arrDMY[1] + "/" + arrDMY[0] + "/" + arrDMY[2];
        }

        set
        {
            string sValue = value;
            string[] arrMDY = sValue.Split('/');
            // Values with fewer than two slashes are ignored. Text after a space in the year part
            // is dropped, and one-digit parts are zero-padded, so 3/7/2024 10:00 becomes
            // 07/03/2024.
            if (arrMDY.Length > 2)
            {
                string[] YY = arrMDY[2].Split(' ');
                if (arrMDY[0].Length == 1)
                    arrMDY[0] = "0" + arrMDY[0];
                if (arrMDY[1].Length == 1)
                    arrMDY[1] = "0" + arrMDY[1];
                txtDtpValue.Text = arrMDY[1] + "/" + arrMDY[0] + "/" + YY[0];
            }
        }
    }

    private void txtDtpValue_Validating(object sender, CancelEventArgs e)
    {
        string sYear = txtDtpValue.Text;
        string[] arrDay = sYear.Split('/');
        string s = txtDtpValue.Text.Replace('/', ' ');
        s = s.Replace('_', ' ');
        if (s.Trim() == "")
            return;
        // A blank year becomes the current one. The DateTime constructor rejects values such as
        // 31/02, so the user is warned and focus stays here.
        s = arrDay[2].Replace('_', ' ');
        if (s.Trim() == "")
            arrDay[2] = DateTime.Today.Year.ToString();

        try
        {
            DateTime dtDate = new DateTime(Convert.ToInt32(arrDay[2]), Convert.ToInt32(arrDay[1]), Convert.ToInt32(arrDay[0]));
            txtDtpValue.Text = dtDate.ToString("dd/MM/yyyy");
        }
        catch
        {
            MessageBox.Show("Pleae provide a valid date value", "ELVARO Softwares", MessageBoxButtons.OK, MessageBoxIcon.Error);
            e.Cancel = true;
        }
    }

    private void txtDtpValue_KeyPress(object sender, KeyPressEventArgs e)
    {
        // Enter moves focus onward, which also raises Validating.
        if (e.KeyChar == 13)
            SendKeys.Send("{TAB}");
    }

    private void dtpDate_CloseUp(object sender, EventArgs e)
    {
        txtDtpValue.Text = dtpDate.Value.ToString("dd/MM/yyyy");
        _value = txtDtpValue.Text;
    }
}
