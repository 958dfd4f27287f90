using System;

partial class ELVARODateTimePicker
{
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.dtpDate = new System.Windows.Forms.DateTimePicker();
        this.txtDtpValue = new System.Windows.Forms.MaskedTextBox();
        this.SuspendLayout();
        // 
        // dtpDate
        // 
        this.dtpDate.CustomFormat = "dd/MM/yyyy";
        this.dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
        this.dtpDate.Location = new System.Drawing.Point(0, 0);
        this.dtpDate.Name = "dtpDate";
        this.dtpDate.Size = new System.Drawing.Size(90, 20);
        this.dtpDate.TabIndex = 0;
        this.dtpDate.TabStop = false;
        this.dtpDate.CloseUp += new System.EventHandler(this.dtpDate_CloseUp);
        // 
        // txtDtpValue
        // 
        this.txtDtpValue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.txtDtpValue.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
        this.txtDtpValue.Location = new System.Drawing.Point(1, 0);
        this.txtDtpValue.Mask = "00/00/0000";
        this.txtDtpValue.Name = "txtDtpValue";
        this.txtDtpValue.Size = new System.Drawing.Size(70, 20);
        this.txtDtpValue.TabIndex = 1;
        this.txtDtpValue.ValidatingType = typeof(System.DateTime);
        this.txtDtpValue.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDtpValue_KeyPress);
        this.txtDtpValue.Validating += new System.ComponentModel.CancelEventHandler(this.txtDtpValue_Validating);
        // 
        // ELVARODateTimePicker
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.txtDtpValue);
        this.Controls.Add(this.dtpDate);
        this.Name = "ELVARODateTimePicker";
        this.Size = new System.Drawing.Size(90, 18);
        this.ResumeLayout(false);
        this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.DateTimePicker dtpDate;
    private System.Windows.Forms.MaskedTextBox txtDtpValue;
    public  string _dbFieldName;
    public string _dbFieldType;
    public string _value;

    public  string zValue
    {
        get
        {
            string s = txtDtpValue.Text.Replace('/', ' ');
            s = s.Replace('_', ' ');
            if (s.Trim() == "")
                return "";
            else
                return txtDtpValue.Text;
        }

        set
        {
            txtDtpValue.Text = value;
            if (value == "")
                dtpDate.Value = DateTime.Now;
            else
                dtpDate.Value = DateTime.ParseExact(value, "d/M/yyyy", System.Globalization.CultureInfo.InvariantCulture);
        }
    }

    private string dataValueMember;
    public string zDataValueMember
    {
        get { return dataValueMember; }
        set { dataValueMember = value; }
    }

    private string dataValueMemberType;
    public string zDataValueMemberType
    {
        get { return dataValueMemberType; }
        set { dataValueMemberType = value; }
    }
    
}
