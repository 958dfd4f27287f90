/*
 * A maintenance form for user records: the load handler resolves the connection string, then add,
 * edit, delete, save and record navigation all go through ButtonCommand, which hands each command
 * to the inherited dataCommand first and then adds the user-specific checks and SQL writes.
 * Toolbar and search buttons are mapped to commands by removing the first three characters of
 * their control names. Search mode swaps the command panel for the search panel. There,
 * DisplayControlType1 picks which value input is shown, and btnFind_Click builds a filter kept in
 * SQLCondition that later FindNext, FindPrvus and FindLast steps reuse. The flags isAdding,
 * isEditing, isSearching, isFormKeyPressed and isAltKeyPressed tie the keyboard handlers to the
 * name box's leave check.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using RenlaBex;
using RenlaBex.Wins;

public partial class User_Master : ELVARODataFormTemplate
{
    /// <summary>
    /// Filter built by the Find button as " AND ..." clauses that follow "WHERE 1 = 1". It is empty
    /// when no filter applies, and FindNext and FindPrvus only re-query when it is not empty.
    /// </summary>
    private string SQLCondition = "";

    public User_Master()
    {
        InitializeComponent();
    }

    private void User_Master_Load(object sender, EventArgs e)
    {
        try
        {
            string ErrorString;
            // The shared program setting is overwritten before the error check, so it is replaced
            // even when an error string comes back.
            RenlaBex.Program.ConnectionString = RenlaBex.SettingsDAL.ConnectionString(out ErrorString);

            if (!String.IsNullOrEmpty(ErrorString))
            {
                MessageBox.Show(ErrorString, RenlaBex.Program.SoftwareName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                // Returning here skips the search-combo fill and the switch to add mode, so the
                // form stays in its designer state.
                return;
            }

            // Search_In is filled before any search can start. DisplayControlType1 and
            // btnFind_Click read its SelectedValue as a control-kind string such as "Textbox",
            // "Combobox" or "Datetime".
            FillSearchCombobox(this, ref Search_In);
            // Opening in add mode means the first thing the user sees is an empty record with the
            // name box focused.
            ButtonCommand("New");
            // Under Mono the name box gains and loses the focus while the form is being shown; the
            // name is checked on leaving only once the form is shown.
            User_Name.Leave -= User_Name_Leave;
            Shown += delegate { User_Name.Leave += User_Name_Leave; };
        }
        catch (Exception ex)
        {
            // Load errors are reported, but the form is left open.
            MessageBox.Show("Error : " + ex.Message);
        }
    }

    public override void DisplayData()
    {
        base.DisplayData();
        // The base fills the bound controls first; the current key is then mirrored into the
        // hidden UniqueId label.
        UniqueId.Text = zPrimaryKeyValue;
    }

    public override void ClearData()
    {
        UniqueId.Text = "";
        base.ClearData();
    }

    /// <summary>
    /// Shared by all toolbar buttons; they are wired in the designer.
    /// </summary>
    private void btnCommand_Click(object sender, EventArgs e)
    {
        Button TempButton = (Button)sender;
        // Substring(3) strips the "btn" prefix, so btnNew gives "New" and btnSave gives "Save". A
        // renamed button must keep a three-letter prefix and match a case in ButtonCommand, or it
        // falls into the default branch.
        this.ButtonCommand(TempButton.Name.Substring(3));
    }

    /// <summary>
    /// Checks run in order and stop at the first failure. An edit with no changes returns false
    /// with no message. A blank name shows an error. A name that already exists stops the save.
    /// Editing is refused when the name stored in the database, lower-cased, is "admin": a stored
    /// "Admin" matches, whatever new text has been typed into the box.
    /// </summary>
    private Boolean SaveCheck()
    {
        if(isEditing && !isRecordUpdated())
            return false;
        else if (String.IsNullOrEmpty(User_Name.Text.Trim()))
        {
            DisplayError("User Name can not be left blank.");
            User_Name.Focus();
            return false;
        }
        else if (isRecordExist("User_Name = '" + User_Name.SQLText + "'"))
            return false;
        else if (isEditing && ELVAROSqlServerDALObj.GetString("SELECT User_Name FROM User_Master WHERE User_Id = " + zPrimaryKeyValue).ToLower() == "admin")
        {
            DisplayError("Admin user can not be edited.");
            User_Name.Focus();
            return false;
        }
        return true;
    }

    /// <summary>
    /// Save and Delete call ButtonCommand again, with "New", "Cancel" or "Next". Every exception
    /// raised inside, including ones from SQL calls, ends in a message box.
    /// </summary>
    public void ButtonCommand(string commandName)
    {
        try
        {
            // dataCommand runs for every command name, Delete and Save included, before the
            // switch. The switch only adds focus moves, checks and database writes on top of it.
            this.dataCommand(commandName);
            switch (commandName)
            {
                case "New":
                    User_Name.Focus();
                    break;
                case "Edit":
                    User_Name.Focus();
                    break;
                case "Delete":
                    // With no loaded row nothing is deleted, but control still falls through to
                    // "Next" below.
                    if (dtMain.Rows.Count > 0)
                    {
                        if (!zRightsDelete)
                        {
                            DisplayError("Delete Permission Denied!!");
                            return;
                        }
                        if (MessageBox.Show("Are you sure you want to delete this record?", "Confirm Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                        {
                            // This check uses the name stored for the current key, not the text in
                            // the box.
                            if (ELVAROSqlServerDALObj.GetString("SELECT User_Name FROM User_Master WHERE User_Id = " + zPrimaryKeyValue).ToLower() == "admin")
                            {
                                DisplayError("Admin user can not be deleted.");
                                return;
                            }
                            // Compares the logged-in user's id with the current key converted by
                            // StringToInt.
                            if (RenlaBex.Program.iUserId == ELVAROHelper.StringToInt(zPrimaryKeyValue))
                            {
                                DisplayError("You can not delete your own user name.");
                                return;                                
                            }
                            if (dtMain.Rows.Count > 0)
                            {
                                // A count of zero means no row still carries the stamp held in
                                // rowId. The record is then treated as edited or deleted
                                // elsewhere, and nothing is removed.
                                if (ELVAROSqlServerDALObj.GetInteger("SELECT Count(" + zPrimaryKeyName + ") FROM " + zTableName + " WHERE Convert(Int, time_stamp) = " + this.rowId) == 0)
                                {
                                    MessageBox.Show("It seems record has been deleted or edited by some other users!");
                                    return;
                                }
                                // The key comes from the first row of dtMain, quoted as a string.
                                ELVAROSqlServerDALObj.RunSqlCommand("DELETE " + zTableName + " WHERE " + zPrimaryKeyName + " = '" + dtMain.Rows[0][zPrimaryKeyName] + "'");
                                ELVAROSqlServerDALObj.InsertUserLog("User " + User_Name.SQLText + " Deleted");
                            }
                        }
                    }
                    // This is reached after a completed delete, after answering No, and when no
                    // row was loaded. The early returns for permission, the admin user, the user's
                    // own name and a changed stamp skip this move.
                    this.ButtonCommand("Next");
                    break;
                case "Save":
                    if (SaveCheck())
                    {
                        if (isAdding)
                        {
                            // The insert and SCOPE_IDENTITY() run as one batch, so the new
                            // identity comes back as the key that the password update below needs.
                            zPrimaryKeyValue = ELVAROSqlServerDALObj.GetString(GetInsertSQLQuery(this) + ";SELECT SCOPE_IDENTITY()");
                            // The new user's password is the user name, encrypted on the server
                            // with EncryptByPassPhrase.
                            ELVAROSqlServerDALObj.RunSqlCommand("UPDATE User_Master Set Password = EncryptByPassPhrase('PASSPHRASE_PLACEHOLDER','" + User_Name.SQLText + "') WHERE User_Id = " + zPrimaryKeyValue);
                            ELVAROSqlServerDALObj.InsertUserLog("User " + User_Name.SQLText + " Added");
                        }
                        else if (isEditing)
                        {
                            ELVAROSqlServerDALObj.RunSqlCommand(GetUpdateSQLQuery(this, zPrimaryKeyValue));
                            ELVAROSqlServerDALObj.InsertUserLog("User " + User_Name.SQLText + " Updated");
                        }

                        this.DisplayMessage("Record saved successfully.");
                        // The mode flags still describe the finished save. An add opens another
                        // blank record, while an edit goes back to browsing through Cancel.
                        if (isAdding)
                            this.ButtonCommand("New");
                        else if (isEditing)
                            this.ButtonCommand("Cancel");
                    }
                    break;
                case "Cancel":
                    btnNew.Focus();
                    break;
                case "First":
                    break;
                case "Next":
                    // At the last record Next cannot go further, so focus moves to Previous.
                    if (currentPosition == MaximumPosition)
                        btnPrevious.Focus();
                    break;
                case "Previous":
                    // At position 1 focus moves to Next for the same reason.
                    if (currentPosition == 1)
                        btnNext.Focus();
                    break;
                case "Last":
                    break;
                case "Print":
                    break;
                case "Search":
                    // Any pending add or edit is cancelled before the command panel is swapped for
                    // the search panel. The search panel is moved to the top-left corner and
                    // stretched to the form's width.
                    this.dataCommand("Cancel");
                    this.pnlCmdButtons.Visible = false;
                    this.pnlSearch.Visible = true;
                    this.pnlSearch.Width = this.Width;
                    this.pnlSearch.Location = new Point(0, 0);
                    // A null SelectedValue throws here, and the catch below reports it.
                    this.DisplayControlType1(Search_In.SelectedValue.ToString());
                    Search_In.Focus();
                    isAdding = isEditing = false;
                    // While isSearching is set, Escape closes the search panel instead of the
                    // form.
                    isSearching = true;
                    break;
                case "List":
                    break;
                default:
                    MessageBox.Show("Command not Implemented yet.Contact Programmer");
                    break;
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(ex.Message);
        }
    }

    /// <summary>
    /// A true flag means entry mode: Save and Cancel are on, while New, Edit, Delete and the
    /// navigation buttons are off. The panel1 inputs follow the flag; btnSearch is left as it is.
    /// </summary>
    public override void ToggleEnable(bool flag)
    {
        btnSave.Enabled = flag;
        btnCancel.Enabled = flag;
        btnNew.Enabled = !(flag);
        btnEdit.Enabled = !(flag);
        btnDelete.Enabled = !(flag);
        btnFirst.Enabled = !(flag);
        btnLast.Enabled = !(flag);
        btnNext.Enabled = !(flag);
        btnPrevious.Enabled = !(flag);
        ToggleEnableFormControls(flag, panel1);
    }

    private void User_Master_KeyPress(object sender, KeyPressEventArgs e)
    {
        // Character 27 is Escape. In add or edit mode it asks before cancelling, in search mode it
        // closes the search panel, and otherwise it closes the form.
        if (e.KeyChar == 27)
        {
            if (isAdding || isEditing)
            {
                DialogResult MsgResult = MessageBox.Show("Are you sure want to cancel?", RenlaBex.Program.SoftwareName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (MsgResult == DialogResult.Yes)
                {
                    // Set before Cancel moves the focus, so the name box's leave handler skips its
                    // blank and duplicate checks.
                    isFormKeyPressed = true;
                    ButtonCommand("Cancel");
                }
            }
            else if (isSearching)
            {
                isFormKeyPressed = true;
                pnlSearch.Visible = false;
                pnlCmdButtons.Visible = true;
                btnEdit.Focus();
                isSearching = false;
            }
            else
                this.Close();            
        }
    }

    private void Dial_Mode_KeyPress(object sender, KeyPressEventArgs e)
    {

    }

    /// <summary>
    /// Every toolbar button except Search shares this pair of handlers: a one-pixel border shows
    /// which Popup-style button has the focus, and leaving removes it.
    /// </summary>
    private void btnNext_Enter(object sender, EventArgs e)
    {
        Button TempButton = (Button)sender;
        TempButton.FlatAppearance.BorderSize = 1;
    }

    private void btnNext_Leave(object sender, EventArgs e)
    {
        Button TempButton = (Button)sender;
        TempButton.FlatAppearance.BorderSize = 0;
    }

    private void Search_In_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Search_In must have a SelectedValue; a null one throws here.
        DisplayControlType1(Search_In.SelectedValue.ToString());
    }

    /// <summary>
    /// Each known kind shows one value input and hides the others. An unknown kind leaves
    /// visibility unchanged.
    /// </summary>
    public void DisplayControlType1(string sControlType)
    {
        switch (sControlType)
        {
            case "TextboxNumeric":
                Search_Condition.Visible = true;
                Search_For.Visible = true;
                Search_For_DTP.Visible = false;
                Search_ForCombo.Visible = false;
                // The chained assignment sets all three numeric flags to true at once.
                Search_For.zIsNumeric = Search_For.zAllowNegitive = Search_For.zAllowDecimal = true;
                Search_For.TextAlign = HorizontalAlignment.Right;
                Search_For.Text = "";
                break;
            case "Textbox":
                Search_Condition.Visible = true;
                Search_For.Visible = true;
                Search_For_DTP.Visible = false;
                Search_ForCombo.Visible = false;
                Search_For.zIsNumeric = Search_For.zAllowNegitive = Search_For.zAllowDecimal = false;
                Search_For.TextAlign = HorizontalAlignment.Left;
                Search_For.Text = "";
                break;
            case "Combobox":
                Search_Condition.Visible = false;
                Search_For.Visible = false;
                Search_For_DTP.Visible = false;
                Search_ForCombo.Visible = true;
                // Only direct children of top-level panels other than pnlSearch are scanned. A
                // combo box matches when its zDataValueMember equals the Search_In text with
                // spaces turned into underscores, compared case-insensitively: "User Name" matches
                // "user_name".
                foreach (Control TempControl in this.Controls)
                {
                    if (TempControl is Panel && TempControl.Name != "pnlSearch")
                    {
                        foreach (Control TempChildControl in TempControl.Controls)
                        {
                            if (TempChildControl is ELVAROComboBox)
                            {
                                ELVAROComboBox TempComboBox = (ELVAROComboBox)TempChildControl;
                                if (TempComboBox.zDataValueMember.ToLower() == Search_In.Text.Replace(" ", "_").ToLower())
                                {
                                    if (!String.IsNullOrEmpty(TempComboBox.zDataSource) && !String.IsNullOrEmpty(TempComboBox.zValueMember) && !String.IsNullOrEmpty(TempComboBox.zDisplayMember))
                                        BindComboBox(ref Search_ForCombo, TempComboBox.zDisplayMember, TempComboBox.zValueMember, TempComboBox.zDataSource);
                                    else
                                    {
                                        DataTable dtt = new DataTable();
                                        dtt.Columns.Add("First");
                                        dtt.Columns.Add("Second");
                                        // Items are cast to DataRowView, so the source combo must
                                        // hold bound rows. Column 0 becomes the value and column 1
                                        // the display text.
                                        foreach (DataRowView dr in TempComboBox.Items)
                                        {
                                            DataRow dd = dtt.NewRow();
                                            dd[0] = dr.Row[0];
                                            dd[1] = dr.Row[1];
                                            dtt.Rows.Add(dd);
                                            dtt.AcceptChanges();
                                        }
                                        Search_ForCombo.DataSource = dtt;
                                        Search_ForCombo.ValueMember = "First";
                                        Search_ForCombo.DisplayMember = "Second";
                                    }
                                }
                            }
                        }
                    }
                }
                break;
            case "Datetime":
                Search_Condition.Visible = false;
                Search_For.Visible = false;
                Search_For_DTP.Visible = true;
                Search_ForCombo.Visible = false;
                break;
            case "Checkbox":
                Search_Condition.Visible = false;
                Search_For.Visible = false;
                Search_For_DTP.Visible = false;
                Search_ForCombo.Visible = true;
                // The Checkbox kind offers four fixed choices whose value equals their display
                // text. btnFind_Click matches on that Text.
                DataTable dt = new DataTable();
                dt.Columns.Add("First");
                dt.Columns.Add("Second");
                DataRow dr1;
                dr1 = dt.NewRow();
                dr1[0] = "NULL";
                dr1[1] = "NULL";
                dt.Rows.Add(dr1);
                dt.AcceptChanges();
                dr1 = dt.NewRow();
                dr1[0] = "NOT NULL";
                dr1[1] = "NOT NULL";
                dt.Rows.Add(dr1);
                dt.AcceptChanges();
                dr1 = dt.NewRow();
                dr1[0] = "Yes";
                dr1[1] = "Yes";
                dt.Rows.Add(dr1);
                dt.AcceptChanges();
                dr1 = dt.NewRow();
                dr1[0] = "No";
                dr1[1] = "No";
                dt.Rows.Add(dr1);
                dt.AcceptChanges();
                Search_ForCombo.DataSource = dt;
                Search_ForCombo.ValueMember = "First";
                Search_ForCombo.DisplayMember = "Second";
                break;
        }
    }

    private void btnFind_Click(object sender, EventArgs e)
    {

        Button TempButton = (Button)sender;
        // Button names without "btn" give "Find", "FindNext", "FindPrvus", "FindLast" and
        // "FindCancel".
        switch (TempButton.Name.Substring(3))
        {
            case "Find":
                // Find starts a new filter from scratch; only the first branch that matches adds a
                // clause.
                SQLCondition = "";
                // The column name is the shown Search_In text with underscores for spaces: "User
                // Name" becomes User_Name.
                string searchColumn = Search_In.GetItemText(Search_In.SelectedItem).Replace(" ", "_");
                // Style 103 formats the date as dd/mm/yyyy before it is compared with the picker's
                // text.
                if (Search_In.SelectedValue.ToString() == "Datetime" && Search_For_DTP.Visible)
                    SQLCondition = SQLCondition + " AND Convert(VARCHAR," + zTableName + "." + searchColumn + ",103) = '" + Search_For_DTP.Text + "'";
                else if (Search_In.SelectedValue.ToString() == "Combobox" && Search_ForCombo.Visible && Search_ForCombo.Text != "--Select--" && Search_ForCombo.Text != "" && Search_ForCombo.SelectedValue != null)
                    SQLCondition = SQLCondition + " AND " + zTableName + "." + searchColumn + " = '" + Search_ForCombo.SelectedValue.ToString().Replace("'", "''") + "'";
                else if (Search_In.SelectedValue.ToString() == "Combobox" && Search_ForCombo.Visible && Search_ForCombo.Text != "--Select--" && Search_ForCombo.Text != "")
                    SQLCondition = SQLCondition + " AND " + zTableName + "." + searchColumn + " = '" + Search_ForCombo.SelectedItem.ToString().Replace("'", "''") + "'";
                else if (Search_In.SelectedValue.ToString() == "Checkbox" && Search_ForCombo.Visible)
                {
                    // The NULL and NOT NULL choices test for presence; Yes and No compare with
                    // 'True' and 'False'.
                    if (Search_ForCombo.Text == "NULL")
                        SQLCondition = SQLCondition + " AND " + zTableName + "." + searchColumn + " IS NULL ";
                    if (Search_ForCombo.Text == "NOT NULL")
                        SQLCondition = SQLCondition + " AND " + zTableName + "." + searchColumn + " IS NOT NULL ";
                    if (Search_ForCombo.Text == "Yes")
                        SQLCondition = SQLCondition + " AND " + zTableName + "." + searchColumn + " = 'True' ";
                    if (Search_ForCombo.Text == "No")
                        SQLCondition = SQLCondition + " AND " + zTableName + "." + searchColumn + " = 'False'";
                }
                else if (!String.IsNullOrEmpty(Search_For.Text))
                {
                    // Search_Condition accepts typed text, so anything other than its five listed
                    // operators is rejected here.
                    if (!Search_Condition.Items.Contains(Search_Condition.Text))
                    {
                        DisplayError("Please select a valid search condition.");
                        Search_Condition.Focus();
                        return;
                    }
                    // The operator is written straight after the column: User_Name, "=" and ABC
                    // give " AND User_Master.User_Name='ABC'". Single quotes are removed from the
                    // search text, and LIKE wraps it in % on both sides.
                    SQLCondition = SQLCondition + " AND " + zTableName + "." + searchColumn;
                    if (Search_Condition.Text == "LIKE")
                        SQLCondition = SQLCondition + " LIKE '%" + Search_For.Text.Replace("'", "").Trim() + "%'";
                    else
                        SQLCondition = SQLCondition + Search_Condition.Text + "'" + Search_For.Text.Replace("'", "").Trim() + "'";
                }
                // A new search starts at its first position. If no branch added a clause, the
                // condition is empty and the query runs unfiltered.
                currentPosition = 1;
                GetData(SQLCondition);
                if (dtMain.Rows.Count > 0)
                    this.DisplayData();
                else
                    MessageBox.Show("0 record(s) founds!!");
                break;
            case "FindNext":
                // The position is advanced first. If the step returns no row, it is moved back so
                // it stays on the last valid match.
                currentPosition = currentPosition + 1;
                if (!String.IsNullOrEmpty(SQLCondition))
                {
                    GetData(SQLCondition);
                    if (dtMain.Rows.Count > 0)
                        this.DisplayData();
                    else
                        currentPosition -= 1;
                }
                // The highest row_number over the filtered rows is the match count: three matches
                // give 1 to 3, so MaximumPosition is 3. No matches give a null maximum, and
                // MaximumPosition becomes 0.
                dtTemp = ELVAROSqlServerDALObj.GetDataTable("SELECT Max(row_no) FROM (SELECT row_number() OVER (ORDER BY " + zOrderBy + ") as Row_No FROM " + zTableName + " WHERE 1 = 1 " + SQLCondition + ") as " + zTableName);
                if (dtTemp.Rows[0][0].ToString() == System.DBNull.Value.ToString())
                {
                    MaximumPosition = 0;
                    return;
                }
                MaximumPosition = Convert.ToInt32(dtTemp.Rows[0][0].ToString());
                if (currentPosition == MaximumPosition)
                    btnFindPrvus.Focus();
                break;
            case "FindPrvus":
                // At position 1 the position stays put and focus moves to btnFindNext.
                if (currentPosition > 1)
                    currentPosition -= 1;
                else if (currentPosition == 1)
                    btnFindNext.Focus();
                if (!String.IsNullOrEmpty(SQLCondition))
                {
                    GetData(SQLCondition);
                    if (dtMain.Rows.Count > 0)
                        this.DisplayData();
                    else
                        currentPosition += 1;
                }
                break;
            case "FindLast":
                // Uses the same count query as FindNext and jumps straight to the last matching
                // position.
                dtTemp = ELVAROSqlServerDALObj.GetDataTable("SELECT Max(row_no) FROM (SELECT row_number() OVER (ORDER BY " + zOrderBy + ") as Row_No FROM " + zTableName + " WHERE 1 = 1 " + SQLCondition + ") as " + zTableName);
                if (dtTemp.Rows[0][0].ToString() == System.DBNull.Value.ToString())
                {
                    MaximumPosition = 0;
                    return;
                }
                currentPosition = Convert.ToInt32(dtTemp.Rows[0][0].ToString());
                GetData(SQLCondition);
                this.DisplayData();
                break;
            case "FindCancel":
                // Matches the Escape handling for search mode; SQLCondition is kept.
                pnlSearch.Visible = false;
                pnlCmdButtons.Visible = true;
                btnEdit.Focus();
                isSearching = false;
                break;
        }
    }

    private void elvaroComboBox1_KeyPress(object sender, KeyPressEventArgs e)
    {

    }

    private void User_Master_KeyDown(object sender, KeyEventArgs e)
    {
        // Alt followed by C runs Cancel. Any other key after Alt clears both flags.
        if (e.Alt)
        {
            isAltKeyPressed = true;
            // Also set here, so a leave of the name box caused by an Alt key press skips its
            // checks.
            isFormKeyPressed = true;
        }
        else if (isAltKeyPressed && e.KeyCode == Keys.C)
        {
            isFormKeyPressed = true;
            isAltKeyPressed = false;
            this.ButtonCommand("Cancel");
        }
        else if (isAltKeyPressed)
            isFormKeyPressed = isAltKeyPressed = false;
    }

    private void User_Name_Leave(object sender, EventArgs e)
    {
        // Moving from the name box to Cancel during add or edit asks for confirmation first.
        // Answering No returns without clearing isFormKeyPressed.
        if (ActiveControl == btnCancel)
        {
            if (isAdding || isEditing)
            {
                DialogResult MsgResult = MessageBox.Show("Are you sure want to cancel?", RenlaBex.Program.SoftwareName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (MsgResult == DialogResult.Yes)
                {
                    isFormKeyPressed = false;
                    this.ButtonCommand("Cancel");
                    return;
                }
                return;
            }
        }
        else if (isFormKeyPressed == false)
        {
            // Precedence groups this as ((adding with a non-empty name) or editing) and the name
            // already exists; in that case the box takes the focus back.
            if ((isAdding && !String.IsNullOrEmpty(User_Name.SQLText) || isEditing) && isRecordExist("User_Name = '" + User_Name.SQLText + "'"))
                User_Name.Focus();
            else if (String.IsNullOrEmpty(User_Name.Text.Trim()))
            {
                DisplayError("User name can not be left blank.");
                User_Name.Focus();
            }
        }
        // The suppression flag covers one leave only; it is cleared once this leave has been
        // handled.
        isFormKeyPressed = false;
    }

    private void User_Master_FormClosing(object sender, FormClosingEventArgs e)
    {
        // Set so that the name box losing focus while the form closes does not run its validation.
        isFormKeyPressed = true;
    }

    private void elvaroTextBox1_TextChanged(object sender, EventArgs e)
    {

    }
}
