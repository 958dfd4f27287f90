/*
 * Extends the standard check box with black Verdana 8 text, a zValue property that mirrors
 * Checked, and two string slots, zDataValueMember and zDataValueMemberType, that are stored but
 * not read here. Pressing Enter moves focus onward by sending a Tab key.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

class ELVAROCheckBox : CheckBox 
{
    #region Class Private Variables

    private string _DataValueMember;
    private string _DataValueMemberType;

    #endregion

    #region Class Public Properties

    public string zDataValueMember
    {
        set { _DataValueMember = value; }
        get { return _DataValueMember; }
    }

    public string zDataValueMemberType
    {
        set { _DataValueMemberType = value; }
        get { return _DataValueMemberType; }
    }

    public Boolean zValue
    {
        set { this.Checked = value; }
        get { return this.Checked; }
    }

    #endregion

    #region Class Constructor

    public ELVAROCheckBox()
    {
        this.ForeColor = Color.Black;
        this.Font = new Font("Verdana", 8, FontStyle.Regular);
    }

    #endregion

    #region InitializeComponent()

    private void InitializeComponent()
    {
        this.SuspendLayout();
        this.FlatStyle = FlatStyle.Flat;            
        this.KeyPress += new KeyPressEventHandler(ELVAROCheckBox_KeyPress);
        this.EnabledChanged += new EventHandler(ELVAROCheckBox_EnabledChanged);
        this.ResumeLayout(false);
    }

    #endregion 

    #region ELVAROCheckBox_EnabledChanged()

    private void ELVAROCheckBox_EnabledChanged(object sender, EventArgs e)
    {
        this.ForeColor = Color.Black;
    }

    #endregion

    #region OnKeyPress()

    /// <summary>
    /// Base handling runs first so KeyPress subscribers still see the key. Then character 13
    /// (Enter) is turned into a simulated Tab, which moves focus to the next control in tab order.
    /// </summary>
    protected override void OnKeyPress(KeyPressEventArgs e)
    {
        base.OnKeyPress(e);

        if (e.KeyChar == 13)
            SendKeys.Send("{TAB}");
    }

    #endregion

    #region ELVAROCheckBox_KeyPress()

    private void ELVAROCheckBox_KeyPress(object sender, KeyPressEventArgs e)
    {
        if (e.KeyChar == 13)
            SendKeys.Send("{TAB}");
    }

    #endregion
}
