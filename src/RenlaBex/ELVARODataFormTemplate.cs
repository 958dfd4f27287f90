/*
 * Base Windows Forms screen that shows and edits one database record at a time, taken from a SQL
 * Server table or from a query. It keeps a 1-based position in currentPosition and fetches the row
 * numbered at that position into dtMain through ELVAROSqlServerDAL. It then copies each column
 * into the ELVARO controls that sit directly in Panels or tab pages, matching a control to a
 * column by the control's zDataValueMember. dataCommand handles navigation and mode changes by
 * setting currentPosition and calling GetData and then DisplayData. The same walk over the
 * controls builds search conditions, INSERT and UPDATE text and the search-field list. rowId, read
 * from the fetched row, drives the delete, isRecordUpdated and isRecordExist checks against rows
 * changed elsewhere.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using RenlaBex.Wins;
namespace RenlaBex {
    /// <summary>
    /// GetData, DisplayData, ClearData and ToggleEnable are virtual, so a derived form can replace
    /// any of these steps. ToggleEnable is empty here, so New, Edit and Cancel change no control
    /// state unless a derived form overrides it.
    /// </summary>
    public class ELVARODataFormTemplate : Form {
        #region Variable Declaration
        /// <summary>
        /// dtMain holds at most the one row whose Row_No (or Found_No) equals currentPosition.
        /// dtTemp is scratch space that dataCommand uses for MAX(row_no) and that each BindComboBox
        /// call reassigns before handing it to a combo. The constructor creates dtMain, dtTemp and
        /// dtSearch so that Rows.Count can be read before the first fetch.
        /// </summary>
        public DataTable dtMain, dtTemp, dtUserRights, dtSearch;
        /// <summary>
        /// The three rights flags start false. dataCommand checks them before New, Edit and
        /// Delete1, so a form that never sets them denies all three.
        /// </summary>
        private bool _RightsDelete;
        public bool zRightsDelete {
            get { return _RightsDelete; }
            set { _RightsDelete = value; }
        }
        private bool _RightsEdit;
        public bool zRightsEdit {
            get { return _RightsEdit; }
            set { _RightsEdit = value; }
        }
        private bool _RightsAdd;
        public bool zRightsAdd {
            get { return _RightsAdd; }
            set { _RightsAdd = value; }
        }


        /// <summary>
        /// 1-based position. In table mode it is matched against Row_No, which ROW_NUMBER assigns
        /// in zOrderBy order. In the filtered SqlString query it is matched against Found_No. The
        /// constructor sets it to 1, and Next can take it down to 0 when no rows exist.
        /// </summary>
        private int _CurrentPosition;
        public int currentPosition {
            get { return _CurrentPosition; }
            set { _CurrentPosition = value; }
        }
        /// <summary>
        /// Set only by the Next command, from MAX(row_no) of the unfiltered source. It is 0 when
        /// the source returns no rows.
        /// </summary>
        private int _MaximumPosition;
        public int MaximumPosition {
            get { return _MaximumPosition; }
            set { _MaximumPosition = value; }
        }
        private int _SearchCurrentPosition;
        public int SearchCurrentPosition {
            get { return _SearchCurrentPosition; }
            set { _SearchCurrentPosition = value; }
        }

        /// <summary>
        /// Integer taken from the row_id column of the fetched row, or 0 when no row came back.
        /// Delete1 compares it with the table's Row_Id column, and isRecordUpdated and
        /// isRecordExist compare it with CONVERT(Int, time_stamp).
        /// </summary>
        private int _RowId;
        public int rowId {
            get { return _RowId; }
            set { _RowId = value; }
        }
        /// <summary>
        /// New sets isAdding and Edit sets isEditing, and Cancel clears both. While isEditing is
        /// true, isRecordExist and isRecordExistWitoutMessage leave out the current row.
        /// </summary>
        private bool _IsAdding;
        public bool isAdding {
            get { return _IsAdding; }
            set { _IsAdding = value; }
        }
        private bool _IsEditing;
        public bool isEditing {
            get { return _IsEditing; }
            set { _IsEditing = value; }
        }
        private bool _IsSearching;
        public bool isSearching {
            get { return _IsSearching; }
            set { _IsSearching = value; }
        }
        /// <summary>
        /// The Cancel command sets isFormKeyPressed to true after reloading the record.
        /// </summary>
        public bool isFormKeyPressed = false;
        public bool isAltKeyPressed = false;

        private string _PrimaryKeyType;
        public string zPrimaryKeyType {
            get { return _PrimaryKeyType; }
            set { _PrimaryKeyType = value; }
        }
        /// <summary>
        /// Column name used to read the key from dtMain in DisplayData, and as the key column in
        /// the Delete1 count, the soft-delete UPDATE and GetUpdateSQLQuery's WHERE clause.
        /// </summary>
        private string _PrimaryKeyName;
        public string zPrimaryKeyName {
            get { return _PrimaryKeyName; }
            set { _PrimaryKeyName = value; }
        }
        /// <summary>
        /// Holds the key of the displayed row. DisplayData sets it from dtMain, and ClearData
        /// empties it, which also happens when New starts a blank record.
        /// </summary>
        private string _PrimaryKeyValue;
        public string zPrimaryKeyValue {
            get { return _PrimaryKeyValue; }
            set { _PrimaryKeyValue = value; }
        }
        /// <summary>
        /// Inserted as-is into ROW_NUMBER() OVER (ORDER BY ...), so it decides which record each
        /// position maps to. In table mode it must be non-empty, because an empty ORDER BY makes
        /// the SQL invalid.
        /// </summary>
        private string _OrderBy;
        public string zOrderBy {
            get { return _OrderBy; }
            set { _OrderBy = value; }
        }
        /// <summary>
        /// Table read in table mode and target of the INSERT, UPDATE and soft delete. It is also
        /// the alias of the derived table in every query and the prefix of columns in
        /// GetSQLSearchQuery conditions.
        /// </summary>
        private string _TableName;
        public string zTableName {
            get { return _TableName; }
            set { _TableName = value; }
        }
        /// <summary>
        /// When non-empty, GetData, Next and Last wrap this query as a derived table instead of
        /// reading zTableName. The query must itself produce Row_No and row_id columns, because the
        /// outer queries filter on the first and GetData reads the second.
        /// </summary>
        private string _SqlString;
        public string SqlString {
            get { return _SqlString; }
            set { _SqlString = value; }
        }
        #endregion
        private System.ComponentModel.IContainer components = null;

        #region Data Access Objects
        /// <summary>
        /// Every query and command in this class goes through this one DAL instance, which is
        /// created with the form.
        /// </summary>
        public ELVAROSqlServerDAL ELVAROSqlServerDALObj = new ELVAROSqlServerDAL();
        #endregion

        #region Designer
        /// <summary>
        /// Releases the designer's component container, if one was created, before the base form
        /// disposes its controls.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Fixed-size, non-maximisable window centred on screen. KeyPreview lets the form's own key
        /// handlers see keystrokes before the focused control does.
        /// </summary>
        private void InitializeComponent() {
            this.SuspendLayout();
            this.ClientSize = new Size(416, 273);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "ELVARODataFormTemplate";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }
        #endregion

        #region Constructor
        public ELVARODataFormTemplate() {
            InitializeComponent();
            dtMain = new DataTable(); dtTemp = new DataTable(); dtSearch = new DataTable();
            // Starting at position 1 makes the first GetData fetch the first row in zOrderBy
            // order.
            currentPosition = 1; isAdding = isEditing = false;
        }
        #endregion

        #region General Methods
        /// <summary>
        /// Fetches exactly one row into dtMain. In table mode, with zTableName "Items", zOrderBy
        /// "Name" and position 3, the text is SELECT * FROM (SELECT *,Convert(int, time_stamp)
        /// Row_Id, Row_Number() OVER (ORDER BY Name) Row_No FROM Items) AS Items WHERE Row_No = 3.
        /// If both SqlString and zTableName are empty, no query runs and dtMain keeps its previous
        /// rows.
        /// </summary>
        public virtual void GetData() {
            try {
                if (!string.IsNullOrEmpty(SqlString)) dtMain = ELVAROSqlServerDALObj.GetDataTable("SELECT * FROM (" + SqlString + ") as " + zTableName + " WHERE Row_No = " + currentPosition.ToString());
                else if (!string.IsNullOrEmpty(zTableName)) dtMain = ELVAROSqlServerDALObj.GetDataTable("SELECT * FROM (SELECT *,Convert(int, time_stamp) Row_Id, Row_Number() OVER (ORDER BY " + zOrderBy + ") Row_No FROM " + zTableName + ") AS " + zTableName + " WHERE Row_No = " + currentPosition.ToString());
            } catch (Exception ex1) {
                // On a query error the message is shown and dtMain keeps the table from the
                // previous fetch. The rowId step below then reads that older row.
                MessageBox.Show("Error: " + ex1.Message, "Errors", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // This line is outside the try. A row_id that is NULL gives an empty string, and
            // Convert.ToInt32 then throws to the caller; dataCommand catches it for its own
            // commands.
            if (dtMain.Rows.Count > 0) rowId = Convert.ToInt32(dtMain.Rows[0]["row_id"].ToString()); else rowId = 0;
        }
        /// <summary>
        /// Condition is appended after WHERE 1 = 1, so it must start with AND, as
        /// GetSQLSearchQuery's output does. In SqlString mode the matches are renumbered as
        /// Found_No in their Row_No order; for example, matches at Row_No 2, 5 and 9 become
        /// Found_No 1, 2 and 3, so position 2 fetches Row_No 5. In table mode ROW_NUMBER runs after
        /// the filter.
        /// </summary>
        public virtual void GetData(string Condition) {
            try {
                if (!string.IsNullOrEmpty(SqlString)) dtMain = ELVAROSqlServerDALObj.GetDataTable("SELECT * FROM (SELECT *, Row_Number() OVER (ORDER BY Row_No) Found_No FROM (" + SqlString + ") as " + zTableName + " WHERE 1 = 1 " + Condition + ") as " + zTableName + " WHERE Found_No = " + currentPosition.ToString());
                else if (!string.IsNullOrEmpty(zTableName)) dtMain = ELVAROSqlServerDALObj.GetDataTable("SELECT * FROM (SELECT *,Convert(int, time_stamp) Row_Id, Row_Number() OVER (ORDER BY " + zOrderBy + ") Row_No FROM " + zTableName + " WHERE 1 = 1 " + Condition + " ) AS " + zTableName + " WHERE Row_No = " + currentPosition.ToString());
            } catch (Exception ex1) {
                MessageBox.Show("Error: " + ex1.Message, "Errors", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Same rowId rule as the unfiltered overload: 0 when nothing matched.
            if (dtMain.Rows.Count > 0) rowId = Convert.ToInt32(dtMain.Rows[0]["row_id"].ToString()); else rowId = 0;
        }
        /// <summary>
        /// With a row, the key is recorded before the controls are filled. Without one, the form is
        /// blanked through ClearData, so an empty source or a position past the end shows empty
        /// controls. zPrimaryKeyName must be a column of dtMain.
        /// </summary>
        public virtual void DisplayData() {
            if (dtMain.Rows.Count > 0) {
                zPrimaryKeyValue = dtMain.Rows[0][zPrimaryKeyName].ToString();
                DisplayFormData(this);
            } else ClearData();
        }
        /// <summary>
        /// Walks two levels only: Panels placed directly on the form, and the children of each
        /// TabControl. TabPage derives from Panel, so every tab page passes the Panel test, while
        /// controls nested inside a further container are not reached. Every bound control's
        /// zDataValueMember must name a dtMain column. Otherwise the indexer throws, the catch
        /// shows the message, and the remaining controls keep their old values.
        /// </summary>
        public void DisplayFormData(Form frmDataForm) {
            try {
                foreach (Control ELVAROControl in frmDataForm.Controls) {
                    if (ELVAROControl is Panel && (ELVAROControl.Name != "pnlSearch")) {
                        foreach (Control ELVAROChildControl in ELVAROControl.Controls) {
                            if (ELVAROChildControl is ELVAROTextBox || ELVAROChildControl is ELVAROComboBox || ELVAROChildControl is ELVARODateTimePicker || ELVAROChildControl is ELVAROLabel || ELVAROChildControl is ELVAROCheckBox) {
                                if (ELVAROChildControl is ELVAROTextBox) ((ELVAROTextBox)ELVAROChildControl).Text = dtMain.Rows[0][((ELVAROTextBox)ELVAROChildControl).zDataValueMember].ToString();
                                else if (ELVAROChildControl is ELVAROLabel) ((ELVAROLabel)ELVAROChildControl).Text = dtMain.Rows[0][((ELVAROLabel)ELVAROChildControl).zDataValueMember].ToString();
                                else if (ELVAROChildControl is ELVAROComboBox) {
                                    if (!string.IsNullOrEmpty(((ELVAROComboBox)ELVAROChildControl).zParentControlName)) {
                                        Control[] cont = ELVAROControl.Controls.Find(((ELVAROComboBox)ELVAROChildControl).zParentControlName, true);
                                        if (cont.Length > 0) {
                                            ELVAROComboBox cmbParent = (ELVAROComboBox)cont[0];
                                            ELVAROComboBox cmbChild = (ELVAROComboBox)ELVAROChildControl;
                                        }
                                    }
                                    // An empty value selects index 0, which for a combo filled by
                                    // BindComboBox is the inserted "--Select--" row. Type "C"
                                    // combos are matched by their displayed Text, and all other
                                    // combos by SelectedValue.
                                    if (string.IsNullOrEmpty(dtMain.Rows[0][((ELVAROComboBox)ELVAROChildControl).zDataValueMember].ToString()))((ELVAROComboBox)ELVAROChildControl).SelectedIndex = 0;
                                    else if (((ELVAROComboBox)ELVAROChildControl).zDataValueMemberType == "C") ((ELVAROComboBox)ELVAROChildControl).Text = dtMain.Rows[0][((ELVAROComboBox)ELVAROChildControl).zDataValueMember].ToString();
                                    else ((ELVAROComboBox)ELVAROChildControl).SelectedValue = dtMain.Rows[0][((ELVAROComboBox)ELVAROChildControl).zDataValueMember].ToString();
                                } else if (ELVAROChildControl is ELVARODateTimePicker) {
                                    // An empty date column sets MDYText to "//", the same value
                                    // ClearFormData puts into date pickers on direct panels.
                                    if (string.IsNullOrEmpty(dtMain.Rows[0][((ELVARODateTimePicker)ELVAROChildControl).zDataValueMember].ToString())) ((ELVARODateTimePicker)ELVAROChildControl).MDYText = "//";
                                    else ((ELVARODateTimePicker)ELVAROChildControl).MDYText = dtMain.Rows[0][((ELVARODateTimePicker)ELVAROChildControl).zDataValueMember].ToString();
                                } else if (ELVAROChildControl is ELVAROCheckBox) {
                                    // An empty value clears the box. Otherwise Convert.ToBoolean
                                    // needs the text "True" or "False" in any case, which is how a
                                    // boolean column prints, and any other text throws into the
                                    // catch below.
                                    if (string.IsNullOrEmpty(dtMain.Rows[0][((ELVAROCheckBox)ELVAROChildControl).zDataValueMember].ToString())) ((ELVAROCheckBox)ELVAROChildControl).Checked = false;
                                    else ((ELVAROCheckBox)ELVAROChildControl).Checked = Convert.ToBoolean(dtMain.Rows[0][((ELVAROCheckBox)ELVAROChildControl).zDataValueMember].ToString());
                                }
                            }
                        }
                    }
                    if (ELVAROControl is TabControl) {
                        foreach (Control TabPage in ELVAROControl.Controls) {
                            if (TabPage is Panel && (TabPage.Name != "pnlSearch")) {
                                foreach (Control ELVAROChildControl in TabPage.Controls) {
                                    if (ELVAROChildControl is ELVAROTextBox || ELVAROChildControl is ELVAROComboBox || ELVAROChildControl is ELVARODateTimePicker || ELVAROChildControl is ELVAROLabel || ELVAROChildControl is ELVAROCheckBox) {
                                        if (ELVAROChildControl is ELVAROTextBox) ((ELVAROTextBox)ELVAROChildControl).Text = dtMain.Rows[0][((ELVAROTextBox)ELVAROChildControl).zDataValueMember].ToString();
                                        else if (ELVAROChildControl is ELVAROLabel) ((ELVAROLabel)ELVAROChildControl).Text = dtMain.Rows[0][((ELVAROLabel)ELVAROChildControl).zDataValueMember].ToString();
                                        else if (ELVAROChildControl is ELVAROComboBox) {
                                            // A combo with zParentControlName is rebound before
                                            // its own value is set, so that SelectedValue below
                                            // can find the item. Controls are handled in
                                            // collection order, so the parent must come earlier in
                                            // the tab page's Controls to have already taken this
                                            // record's value.
                                            if (!string.IsNullOrEmpty(((ELVAROComboBox)ELVAROChildControl).zParentControlName)) {
                                                Control[] cont = TabPage.Controls.Find(((ELVAROComboBox)ELVAROChildControl).zParentControlName, true);
                                                if (cont.Length > 0) {
                                                    ELVAROComboBox cmbParent = (ELVAROComboBox)cont[0];
                                                    ELVAROComboBox cmbChild = (ELVAROComboBox)ELVAROChildControl;
                                                    string Disp = cmbChild.zDisplayMember; string Value = cmbChild.zValueMember; string DataSource = cmbChild.zDataSource;
                                                    // Only items whose column named by the parent's
                                                    // zDataValueMember equals the parent's selected
                                                    // value, as an integer, are loaded. For example,
                                                    // parent column State_Id with selection "4" gives
                                                    // the condition " AND State_Id = 4".
                                                    BindComboBox(ref cmbChild, Disp, Value, DataSource, " AND " + cmbParent.zDataValueMember + " = " + ELVAROHelper.StringToInt(cmbParent.SelectedValue.ToString()));
                                                }
                                            }
                                            // On tab pages, every non-empty value is applied
                                            // through SelectedValue, whatever the combo's
                                            // zDataValueMemberType.
                                            if (string.IsNullOrEmpty(dtMain.Rows[0][((ELVAROComboBox)ELVAROChildControl).zDataValueMember].ToString())) ((ELVAROComboBox)ELVAROChildControl).SelectedIndex = 0;
                                            else ((ELVAROComboBox)ELVAROChildControl).SelectedValue = dtMain.Rows[0][((ELVAROComboBox)ELVAROChildControl).zDataValueMember].ToString();
                                        } else if (ELVAROChildControl is ELVARODateTimePicker) {
                                            if (string.IsNullOrEmpty(dtMain.Rows[0][((ELVARODateTimePicker)ELVAROChildControl).zDataValueMember].ToString())) ((ELVARODateTimePicker)ELVAROChildControl).MDYText = "//";
                                            else ((ELVARODateTimePicker)ELVAROChildControl).MDYText = dtMain.Rows[0][((ELVARODateTimePicker)ELVAROChildControl).zDataValueMember].ToString();
                                        } else if (ELVAROChildControl is ELVAROCheckBox) {
                                            if (string.IsNullOrEmpty(dtMain.Rows[0][((ELVAROCheckBox)ELVAROChildControl).zDataValueMember].ToString())) ((ELVAROCheckBox)ELVAROChildControl).Checked = false;
                                            else ((ELVAROCheckBox)ELVAROChildControl).Checked = Convert.ToBoolean(dtMain.Rows[0][((ELVAROCheckBox)ELVAROChildControl).zDataValueMember].ToString());
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            } catch (Exception ex) {
                // The catch covers the whole walk, so the first failing control ends the fill for
                // all controls after it.
                MessageBox.Show(ex.Message, Program.SoftwareName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Emptying zPrimaryKeyValue first means that code reading it afterwards sees no current
        /// record.
        /// </summary>
        public virtual void ClearData() {
            zPrimaryKeyValue = "";
            ClearFormData(this);
        }
        /// <summary>
        /// Uses the same two-level walk as DisplayFormData. Setting SelectedIndex to 0 needs at
        /// least one item in the combo; an empty combo throws, and the catch then stops the
        /// remaining resets.
        /// </summary>
        public void ClearFormData(Form frmDataForm) {
            try {
                foreach (Control ELVAROControl in frmDataForm.Controls) {
                    if (ELVAROControl is Panel && (ELVAROControl.Name != "pnlSearch")) {
                        foreach (Control ELVAROChildControl in ELVAROControl.Controls) {
                            if (ELVAROChildControl is ELVAROTextBox || ELVAROChildControl is ELVAROComboBox || ELVAROChildControl is ELVARODateTimePicker || ELVAROChildControl is ELVAROLabel || ELVAROChildControl is ELVAROCheckBox) {
                                if (ELVAROChildControl is ELVAROTextBox) ((ELVAROTextBox)ELVAROChildControl).Text = string.Empty;
                                else if (ELVAROChildControl is ELVAROLabel) ((ELVAROLabel)ELVAROChildControl).Text = string.Empty;
                                else if (ELVAROChildControl is ELVAROComboBox) ((ELVAROComboBox)ELVAROChildControl).SelectedIndex = 0;
                                else if (ELVAROChildControl is ELVARODateTimePicker) ((ELVARODateTimePicker)ELVAROChildControl).MDYText = "//";
                                else if (ELVAROChildControl is ELVAROCheckBox) ((ELVAROCheckBox)ELVAROChildControl).Checked = false;
                            }
                        }
                    }
                    if (ELVAROControl is TabControl) {
                        foreach (Control TabPage in ELVAROControl.Controls) {
                            if (TabPage is Panel && (TabPage.Name != "pnlSearch")) {
                                foreach (Control ELVAROChildControl in TabPage.Controls) {
                                    if (ELVAROChildControl is ELVAROTextBox || ELVAROChildControl is ELVAROComboBox || ELVAROChildControl is ELVARODateTimePicker || ELVAROChildControl is ELVAROLabel || ELVAROChildControl is ELVAROCheckBox) {
                                        if (ELVAROChildControl is ELVAROTextBox) ((ELVAROTextBox)ELVAROChildControl).Text = string.Empty;
                                        else if (ELVAROChildControl is ELVAROLabel) ((ELVAROLabel)ELVAROChildControl).Text = string.Empty;
                                        else if (ELVAROChildControl is ELVAROComboBox) ((ELVAROComboBox)ELVAROChildControl).SelectedIndex = 0;
                                        else if (ELVAROChildControl is ELVARODateTimePicker) ((ELVARODateTimePicker)ELVAROChildControl).MDYText = null;
                                        else if (ELVAROChildControl is ELVAROCheckBox) ((ELVAROCheckBox)ELVAROChildControl).Checked = false;
                                    }
                                }
                            }
                        }
                    }
                }
            } catch (Exception ex) {
                MessageBox.Show(ex.Message, Program.SoftwareName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Dispatches on the command text, and any exception from a handled command is shown in a
        /// plain message box. "Delete", "Save", "Print", "Search" and "List" match cases that only
        /// break. Any other name reaches the default message.
        /// </summary>
        public void dataCommand(string commandName) {
            try {
                switch (commandName) {
                    case "New":
                        // The rights check comes before any state change, so a denied request
                        // leaves the form's mode and controls untouched.
                        if (zRightsAdd == false) {
                            MessageBox.Show("Add New Record Access Denied!");
                            return;
                        }
                        // currentPosition is left as it is, so Cancel after New reloads the record
                        // that was shown before. ClearData also empties zPrimaryKeyValue for the
                        // new entry.
                        isAdding = true; ToggleEnable(true); ClearData();
                        break;
                    case "Edit":
                        // With no loaded row, Edit does nothing and shows no message.
                        if (dtMain.Rows.Count > 0) {
                            if (zRightsEdit == false) {
                                MessageBox.Show("Edit Permission Denied!");
                                return;
                            }
                            isEditing = true; ToggleEnable(true);
                        }
                        break;
                    case "Delete": break;
                    // Soft delete: the row gets IsDeleted = 1 and Deleted_On = GETDATE() instead
                    // of being removed. The table therefore needs IsDeleted, Deleted_On and Row_Id
                    // columns.
                    case "Delete1":
                        if (dtMain.Rows.Count > 0) {
                            if (zRightsDelete == false) {
                                MessageBox.Show("Delete Permission Denied!");
                                return;
                            }
                            if (MessageBox.Show("Are you sure you want to delete this record?", "Confirm Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes) {
                                if (dtMain.Rows.Count > 0) {
                                    // If no undeleted row still has Row_Id equal to rowId, the
                                    // record changed or was deleted since it was fetched, so the
                                    // command stops with a message.
                                    if (ELVAROSqlServerDALObj.GetInteger("SELECT Count(" + zPrimaryKeyName + ") FROM " + zTableName + " WHERE IsDeleted = 0 AND Row_Id = " + rowId) == 0) {
                                        MessageBox.Show("It seems record has been deleted or edited by some other users!"); return;
                                    }
                                    // The key value is taken from dtMain and quoted as a string.
                                    // dtMain is not refetched afterwards, so the deleted row stays
                                    // on screen until the next navigation command.
                                    ELVAROSqlServerDALObj.RunSqlCommand("UPDATE " + zTableName + " SET IsDeleted = 1,Deleted_On = GETDATE() WHERE " + zPrimaryKeyName + " = '" + dtMain.Rows[0][zPrimaryKeyName].ToString() + "'");
                                }
                            }
                        }
                        break;
                    case "Save": break;
                    // Leaves both modes, locks the controls, and rereads the current position from
                    // the database, so any values typed into the controls are discarded.
                    case "Cancel":
                        isAdding = false; isEditing = false; ToggleEnable(false);
                        GetData(); DisplayData(); isFormKeyPressed = true;
                        break;
                    case "First":
                        currentPosition = 1; GetData(); DisplayData();
                        break;
                    // Steps forward, and if no row exists there, walks back one position at a time
                    // until a row is found or position 0 is reached. With 10 rows at position 10,
                    // position 11 is empty, so it returns to 10 and shows that row. With no rows
                    // it ends at 0 and DisplayData clears the form.
                    case "Next":
                        currentPosition = currentPosition + 1; GetData();
                        while (dtMain.Rows.Count == 0 && currentPosition > 0) {
                            currentPosition = currentPosition - 1; GetData();
                        }
                        if (currentPosition < 0) currentPosition = 0; DisplayData();
                        // After moving, MAX(row_no) of the whole source, ignoring any search
                        // condition, is read to refresh MaximumPosition. Table mode recomputes
                        // ROW_NUMBER over zOrderBy for this.
                        if (!string.IsNullOrEmpty(SqlString)) dtTemp = ELVAROSqlServerDALObj.GetDataTable("SELECT Max(row_no) FROM (" + SqlString + ") as" + zTableName);
                        else dtTemp = ELVAROSqlServerDALObj.GetDataTable("SELECT Max(row_no) FROM (SELECT row_number() OVER (ORDER BY " + zOrderBy + ") as Row_No FROM " + zTableName + ") as " + zTableName);
                        // MAX over no rows yields NULL, which arrives as DBNull, and its ToString
                        // is the same empty text as DBNull.Value.ToString(). In that case
                        // MaximumPosition becomes 0 and the method returns.
                        if (dtTemp.Rows[0][0].ToString() == System.DBNull.Value.ToString()) {
                            MaximumPosition = 0; return;
                        }
                        MaximumPosition = Convert.ToInt32(dtTemp.Rows[0][0].ToString());
                        break;
                    // Steps back once, and if nothing is there, steps forward again and refetches.
                    // At position 1, position 0 has no row, so the form stays on row 1.
                    case "Previous":
                        currentPosition = currentPosition - 1; GetData();
                        if (dtMain.Rows.Count == 0) {
                            currentPosition = currentPosition + 1; GetData();
                        }
                        DisplayData();
                        break;
                    // Jumps to MAX(row_no) of the source. A NULL maximum, meaning an empty source,
                    // blanks the form and returns without changing currentPosition.
                    case "Last":
                        if (!string.IsNullOrEmpty(SqlString)) dtTemp = ELVAROSqlServerDALObj.GetDataTable("SELECT Max(row_no) FROM (" + SqlString + ") as" + zTableName);
                        else dtTemp = ELVAROSqlServerDALObj.GetDataTable("SELECT Max(row_no) FROM (SELECT row_number() OVER (ORDER BY " + zOrderBy + ") as Row_No FROM " + zTableName + ") as " + zTableName);
                        if (dtTemp.Rows[0][0].ToString() == System.DBNull.Value.ToString()) {
                            ClearData(); return;
                        }
                        currentPosition = Convert.ToInt32(dtTemp.Rows[0][0].ToString());
                        // The extra ClearData runs when the row at the maximum could not be
                        // fetched.
                        GetData(); DisplayData(); if (dtMain.Rows.Count == 0) ClearData();
                        break;
                    case "Print": break;
                    case "Search": break;
                    case "List": break;
                    default: MessageBox.Show("Command not Implemented yet.Contact Programmer"); break;
                }
            } catch (Exception ex) {
                MessageBox.Show(ex.Message);
            }
        }
        #endregion

        #region Helper Methods

        /// <summary>
        /// Hook called by New, Edit and Cancel with true to unlock and false to lock. A derived
        /// form overrides it to call ToggleEnableFormControls on its own panels or tab controls.
        /// </summary>
        public virtual void ToggleEnable(bool flag) { }
        /// <summary>
        /// Only the panel's direct children are changed. Text boxes switch ReadOnly rather than
        /// Enabled, so they stay selectable while locked. Combos, date pickers and check boxes
        /// switch Enabled, and labels are left alone.
        /// </summary>
        public void ToggleEnableFormControls(bool flag, Panel pnlDataForm) {
            try {
                foreach (Control ELVAROControl in pnlDataForm.Controls) {
                    if (ELVAROControl is ELVAROTextBox || ELVAROControl is ELVAROComboBox || ELVAROControl is ELVARODateTimePicker || ELVAROControl is ELVAROCheckBox) {
                        if (ELVAROControl is ELVAROTextBox) ((ELVAROTextBox)ELVAROControl).ReadOnly = !flag;
                        else if (ELVAROControl is ELVAROComboBox) ((ELVAROComboBox)ELVAROControl).Enabled = flag;
                        else if (ELVAROControl is ELVARODateTimePicker) ((ELVARODateTimePicker)ELVAROControl).Enabled = flag;
                        else if (ELVAROControl is ELVAROCheckBox) ((ELVAROCheckBox)ELVAROControl).Enabled = flag;
                    }
                }
            } catch (Exception ex) {
                MessageBox.Show(ex.Message, Program.SoftwareName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Applies the same rules to each tab page, since a TabPage is a Panel, except one named
        /// pnlSearch, one level deep.
        /// </summary>
        public void ToggleEnableFormControls(bool flag, TabControl pnlDataForm) {
            try {
                foreach (Control ELVAROControl in pnlDataForm.Controls) {
                    if (ELVAROControl is Panel && (ELVAROControl.Name != "pnlSearch")) {
                        foreach (Control ELVAROChildControl in ELVAROControl.Controls) {
                            if (ELVAROChildControl is ELVAROTextBox || ELVAROChildControl is ELVAROComboBox || ELVAROChildControl is ELVARODateTimePicker || ELVAROChildControl is ELVAROCheckBox) {
                                if (ELVAROChildControl is ELVAROTextBox) ((ELVAROTextBox)ELVAROChildControl).ReadOnly = !flag;
                                else if (ELVAROChildControl is ELVAROComboBox) ((ELVAROComboBox)ELVAROChildControl).Enabled = flag;
                                else if (ELVAROChildControl is ELVARODateTimePicker) ((ELVARODateTimePicker)ELVAROChildControl).Enabled = flag;
                                else if (ELVAROChildControl is ELVAROCheckBox) ((ELVAROCheckBox)ELVAROChildControl).Enabled = flag;
                            }
                        }
                    }
                }
            } catch (Exception ex) {
                MessageBox.Show(ex.Message, Program.SoftwareName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Builds an AND-prefixed filter for GetData(Condition) from the values entered in the
        /// controls. Empty controls add nothing, so a form with no entries returns an empty string
        /// and an unfiltered fetch. Labels and check boxes pass the type test but add no condition.
        /// </summary>
        public string GetSQLSearchQuery(Form frmDataForm) {
            ELVAROTextBox ELVAROTextBoxTemp; ELVAROComboBox ELVAROComboBoxTemp; ELVARODateTimePicker ELVARODateTimePickerTemp;
            string sCondition = "";
            foreach (Control ELVAROControl in frmDataForm.Controls) {
                if (ELVAROControl is Panel && (ELVAROControl.Name != "pnlSearch")) {
                    foreach (Control ELVAROChildControl in ELVAROControl.Controls) {
                        if (ELVAROChildControl is ELVAROTextBox || ELVAROChildControl is ELVAROComboBox || ELVAROChildControl is ELVARODateTimePicker || ELVAROChildControl is ELVAROLabel || ELVAROChildControl is ELVAROCheckBox) {
                            if (ELVAROChildControl is ELVAROTextBox) {
                                ELVAROTextBoxTemp = (ELVAROTextBox)ELVAROChildControl;
                                // Text boxes match anywhere in the column, with quotes doubled;
                                // for example, "O'Neil" on column Name gives " AND Items.Name LIKE
                                // '%O''Neil%'".
                                if (!string.IsNullOrEmpty(ELVAROTextBoxTemp.SQLText))
                                    sCondition = sCondition + " AND " + zTableName + "." + ELVAROTextBoxTemp.zDataValueMember + " LIKE '%" + ELVAROTextBoxTemp.SQLText.Replace("'", "''") + "%'";
                            } else if (ELVAROChildControl is ELVAROComboBox) {
                                ELVAROComboBoxTemp = (ELVAROComboBox)ELVAROChildControl;
                                // A combo adds an equality only when ELVAROHelper.StringToInt of
                                // its selected value is above 0. That skips the "0" value of the
                                // "--Select--" row that BindComboBox inserts.
                                if (ELVAROHelper.StringToInt(Convert.ToString(ELVAROComboBoxTemp.SelectedValue)) > 0)
                                    sCondition = sCondition + " AND " + zTableName + "." + ELVAROComboBoxTemp.zDataValueMember + "='" + ELVAROComboBoxTemp.SelectedValue.ToString().Trim() + "'";
                            } else if (ELVAROChildControl is ELVARODateTimePicker) {
                                ELVARODateTimePickerTemp = (ELVARODateTimePicker)ELVAROChildControl;
                                // A date picker adds an exact match on its MDYText whenever that
                                // text is non-empty.
                                if (!string.IsNullOrEmpty(Convert.ToString(ELVARODateTimePickerTemp.MDYText)))
                                    sCondition = sCondition + " AND " + zTableName + "." + ELVARODateTimePickerTemp.zDataValueMember + "='" + ELVARODateTimePickerTemp.MDYText.Replace("'", "''") + "'";
                            }
                        }
                    }
                }
                if (ELVAROControl is TabControl) {
                    foreach (Control TabPage in ELVAROControl.Controls) {
                        if (TabPage is Panel && (TabPage.Name != "pnlSearch")) {
                            foreach (Control ELVAROChildControl in TabPage.Controls) {
                                if (ELVAROChildControl is ELVAROTextBox || ELVAROChildControl is ELVAROComboBox || ELVAROChildControl is ELVARODateTimePicker || ELVAROChildControl is ELVAROLabel || ELVAROChildControl is ELVAROCheckBox) {
                                    if (ELVAROChildControl is ELVAROTextBox) {
                                        ELVAROTextBoxTemp = (ELVAROTextBox)ELVAROChildControl;
                                        if (!string.IsNullOrEmpty(ELVAROTextBoxTemp.SQLText))
                                            sCondition = sCondition + " AND " + zTableName + "." + ELVAROTextBoxTemp.zDataValueMember + " LIKE '%" + ELVAROTextBoxTemp.SQLText.Replace("'", "''") + "%'";
                                    } else if (ELVAROChildControl is ELVAROComboBox) {
                                        ELVAROComboBoxTemp = (ELVAROComboBox)ELVAROChildControl;
                                        if (ELVAROHelper.StringToInt(Convert.ToString(ELVAROComboBoxTemp.SelectedValue)) > 0)
                                            sCondition = sCondition + " AND " + zTableName + "." + ELVAROComboBoxTemp.zDataValueMember + "='" + ELVAROComboBoxTemp.SelectedValue.ToString().Trim() + "'";
                                    } else if (ELVAROChildControl is ELVARODateTimePicker) {
                                        ELVARODateTimePickerTemp = (ELVARODateTimePicker)ELVAROChildControl;
                                        if (!string.IsNullOrEmpty(Convert.ToString(ELVARODateTimePickerTemp.MDYText)))
                                            sCondition = sCondition + " AND " + zTableName + "." + ELVARODateTimePickerTemp.zDataValueMember + "='" + ELVARODateTimePickerTemp.MDYText.Replace("'", "''") + "'";
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return sCondition;
        }
        /// <summary>
        /// Builds one INSERT from every control that has both a zDataValueMember and a
        /// zDataValueMemberType, in control-walk order. For example, Name (type C) "Tea", Qty (type
        /// N) "5" and Bill_Date (type D) empty give INSERT INTO Items ([Name],[Qty],[Bill_Date])
        /// Values('Tea','5',NULL).
        /// </summary>
        public string GetInsertSQLQuery(Form frmDataForm) {
            string sDataValueMember = string.Empty, sDataValueMemberType = string.Empty, sSQLString = string.Empty;
            string sFieldNames = string.Empty, sValue = string.Empty, sValues = string.Empty, Parameter = string.Empty;
            ELVAROTextBox ELVAROTextBoxTemp; ELVAROComboBox ELVAROComboBoxTemp; ELVARODateTimePicker ELVARODateTimePickerTemp; ELVAROLabel ELVAROLabelTemp; ELVAROCheckBox ELVAROCheckBoxTemp;
            foreach (Control ELVAROControl in frmDataForm.Controls) {
                if (ELVAROControl is Panel && (ELVAROControl.Name != "pnlSearch")) {
                    foreach (Control ELVAROChildControl in ELVAROControl.Controls) {
                        if (ELVAROChildControl is ELVAROTextBox || ELVAROChildControl is ELVAROComboBox || ELVAROChildControl is ELVARODateTimePicker || ELVAROChildControl is ELVAROLabel || ELVAROChildControl is ELVAROCheckBox) {
                            if (ELVAROChildControl is ELVAROTextBox) {
                                ELVAROTextBoxTemp = (ELVAROTextBox)ELVAROChildControl;
                                sDataValueMember = ELVAROTextBoxTemp.zDataValueMember;
                                sDataValueMemberType = ELVAROTextBoxTemp.zDataValueMemberType;
                                // Text boxes and labels contribute their SQLText property, not
                                // Text.
                                Parameter = ELVAROTextBoxTemp.SQLText;
                            } else if (ELVAROChildControl is ELVAROLabel) {
                                ELVAROLabelTemp = (ELVAROLabel)ELVAROChildControl;
                                sDataValueMember = ELVAROLabelTemp.zDataValueMember;
                                sDataValueMemberType = ELVAROLabelTemp.zDataValueMemberType;
                                Parameter = ELVAROLabelTemp.SQLText;
                            } else if (ELVAROChildControl is ELVAROComboBox) {
                                ELVAROComboBoxTemp = (ELVAROComboBox)ELVAROChildControl;
                                sDataValueMember = ELVAROComboBoxTemp.zDataValueMember;
                                // A combo without zValueMember contributes its trimmed display
                                // text. Otherwise it contributes its selected value, or an empty
                                // string when nothing is selected, which an N or C column then
                                // stores as ''.
                                sDataValueMemberType = ELVAROComboBoxTemp.zDataValueMemberType;
                                if (string.IsNullOrEmpty(ELVAROComboBoxTemp.zValueMember)) Parameter = ELVAROComboBoxTemp.Text.Trim();
                                else if (!string.IsNullOrEmpty(Convert.ToString(ELVAROComboBoxTemp.SelectedValue))) Parameter = ELVAROComboBoxTemp.SelectedValue.ToString().Trim();
                                else Parameter = "";
                            } else if (ELVAROChildControl is ELVARODateTimePicker) {
                                ELVARODateTimePickerTemp = (ELVARODateTimePicker)ELVAROChildControl;
                                sDataValueMember = ELVARODateTimePickerTemp.zDataValueMember;
                                sDataValueMemberType = ELVARODateTimePickerTemp.zDataValueMemberType;
                                Parameter = ELVARODateTimePickerTemp.MDYText;
                            } else if (ELVAROChildControl is ELVAROCheckBox) {
                                ELVAROCheckBoxTemp = (ELVAROCheckBox)ELVAROChildControl;
                                sDataValueMember = ELVAROCheckBoxTemp.zDataValueMember;
                                sDataValueMemberType = ELVAROCheckBoxTemp.zDataValueMemberType;
                                // Check boxes contribute the literal words True or False, quoted
                                // like any other value.
                                if (ELVAROCheckBoxTemp.Checked) Parameter = "True"; else Parameter = "False";
                            }
                            // Single quotes are doubled so the value stays inside its literal. A
                            // null Parameter is skipped here and concatenates as empty text below.
                            if (Parameter != null) Parameter = Parameter.Replace("'", "''");
                            // Controls missing either the column name or the type are left out of
                            // the statement entirely, so display-only controls can stay unbound.
                            if (!string.IsNullOrEmpty(sDataValueMember) && !string.IsNullOrEmpty(sDataValueMemberType)) {
                                // N and C values are always quoted, even when empty. D values are
                                // quoted only when non-empty and otherwise become NULL. Any other
                                // type code always becomes NULL, whatever the control holds.
                                sValue = (((sDataValueMemberType == "N") || (sDataValueMemberType == "C")) ? "'" + Parameter + "'" : ((sDataValueMemberType == "D") && !string.IsNullOrEmpty(Parameter)) ? "'" + Parameter + "'" : "NULL");
                                // Column names are bracketed and the two lists are grown in step,
                                // so the nth column always lines up with the nth value.
                                sFieldNames += (string.IsNullOrEmpty(sFieldNames) ? "[" + sDataValueMember + "]" : ",[" + sDataValueMember + "]");
                                sValues += (string.IsNullOrEmpty(sValues) ? sValue : "," + sValue);
                            }
                        }
                    }
                }
                if (ELVAROControl is TabControl) {
                    foreach (Control TabPage in ELVAROControl.Controls) {
                        if (TabPage is Panel && (TabPage.Name != "pnlSearch")) {
                            foreach (Control ELVAROChildControl in TabPage.Controls) {
                                if (ELVAROChildControl is ELVAROTextBox || ELVAROChildControl is ELVAROComboBox || ELVAROChildControl is ELVARODateTimePicker || ELVAROChildControl is ELVAROLabel || ELVAROChildControl is ELVAROCheckBox) {
                                    if (ELVAROChildControl is ELVAROTextBox) {
                                        ELVAROTextBoxTemp = (ELVAROTextBox)ELVAROChildControl;
                                        sDataValueMember = ELVAROTextBoxTemp.zDataValueMember;
                                        sDataValueMemberType = ELVAROTextBoxTemp.zDataValueMemberType;
                                        Parameter = ELVAROTextBoxTemp.SQLText;
                                    } else if (ELVAROChildControl is ELVAROLabel) {
                                        ELVAROLabelTemp = (ELVAROLabel)ELVAROChildControl;
                                        sDataValueMember = ELVAROLabelTemp.zDataValueMember;
                                        sDataValueMemberType = ELVAROLabelTemp.zDataValueMemberType;
                                        Parameter = ELVAROLabelTemp.SQLText;
                                    } else if (ELVAROChildControl is ELVAROComboBox) {
                                        ELVAROComboBoxTemp = (ELVAROComboBox)ELVAROChildControl;
                                        sDataValueMember = ELVAROComboBoxTemp.zDataValueMember;
                                        sDataValueMemberType = ELVAROComboBoxTemp.zDataValueMemberType;
                                        if (string.IsNullOrEmpty(ELVAROComboBoxTemp.zValueMember)) Parameter = ELVAROComboBoxTemp.Text.Trim();
                                        else if (!string.IsNullOrEmpty(Convert.ToString(ELVAROComboBoxTemp.SelectedValue))) Parameter = ELVAROComboBoxTemp.SelectedValue.ToString().Trim();
                                        else Parameter = "";
                                    } else if (ELVAROChildControl is ELVARODateTimePicker) {
                                        ELVARODateTimePickerTemp = (ELVARODateTimePicker)ELVAROChildControl;
                                        sDataValueMember = ELVARODateTimePickerTemp.zDataValueMember;
                                        sDataValueMemberType = ELVARODateTimePickerTemp.zDataValueMemberType;
                                        Parameter = ELVARODateTimePickerTemp.MDYText;
                                    } else if (ELVAROChildControl is ELVAROCheckBox) {
                                        ELVAROCheckBoxTemp = (ELVAROCheckBox)ELVAROChildControl;
                                        sDataValueMember = ELVAROCheckBoxTemp.zDataValueMember;
                                        sDataValueMemberType = ELVAROCheckBoxTemp.zDataValueMemberType;
                                        if (ELVAROCheckBoxTemp.Checked) Parameter = "True"; else Parameter = "False";
                                    }
                                    if (Parameter != null) Parameter = Parameter.Replace("'", "''");
                                    if (!string.IsNullOrEmpty(sDataValueMember) && !string.IsNullOrEmpty(sDataValueMemberType)) {
                                        sValue = (((sDataValueMemberType == "N") || (sDataValueMemberType == "C")) ? "'" + Parameter + "'" : ((sDataValueMemberType == "D") && !string.IsNullOrEmpty(Parameter)) ? "'" + Parameter + "'" : "NULL");
                                        sFieldNames += (string.IsNullOrEmpty(sFieldNames) ? "[" + sDataValueMember + "]" : ",[" + sDataValueMember + "]");
                                        sValues += (string.IsNullOrEmpty(sValues) ? sValue : "," + sValue);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // If no control qualifies, both lists are empty and the statement reads INSERT INTO
            // table () Values().
            sSQLString = "INSERT INTO " + zTableName + " (" + sFieldNames + ") Values(" + sValues + ")";
            return sSQLString;
        }
        /// <summary>
        /// Builds [column] = value pairs with the same type and quoting rules as GetInsertSQLQuery,
        /// limited to the one row whose zPrimaryKeyName equals sKeyFieldValue. For example, it can
        /// produce UPDATE Items SET [Name] = 'Tea',[Qty] = '5' WHERE Item_Id = '12'.
        /// </summary>
        public string GetUpdateSQLQuery(Form frmDataForm, string sKeyFieldValue) {
            string sDataValueMember = string.Empty, sDataValueMemberType = string.Empty, sSQLString = string.Empty;
            string sValues = string.Empty, UpdateString = string.Empty, Parameter = string.Empty;
            ELVAROTextBox ELVAROTextBoxTemp; ELVAROComboBox ELVAROComboBoxTemp; ELVARODateTimePicker ELVARODateTimePickerTemp; ELVAROLabel ELVAROLabelTemp;
            ELVAROCheckBox ELVAROCheckBoxTemp;
            foreach (Control ELVAROControl in frmDataForm.Controls) {
                if (ELVAROControl is Panel && (ELVAROControl.Name != "pnlSearch")) {
                    foreach (Control ELVAROChildControl in ELVAROControl.Controls) {
                        if (ELVAROChildControl is ELVAROTextBox || ELVAROChildControl is ELVAROComboBox || ELVAROChildControl is ELVARODateTimePicker || ELVAROChildControl is ELVAROLabel || ELVAROChildControl is ELVAROCheckBox) {
                            if (ELVAROChildControl is ELVAROTextBox) {
                                ELVAROTextBoxTemp = (ELVAROTextBox)ELVAROChildControl;
                                sDataValueMember = ELVAROTextBoxTemp.zDataValueMember;
                                sDataValueMemberType = ELVAROTextBoxTemp.zDataValueMemberType;
                                Parameter = ELVAROTextBoxTemp.SQLText;
                            } else if (ELVAROChildControl is ELVAROLabel) {
                                ELVAROLabelTemp = (ELVAROLabel)ELVAROChildControl;
                                sDataValueMember = ELVAROLabelTemp.zDataValueMember;
                                sDataValueMemberType = ELVAROLabelTemp.zDataValueMemberType;
                                Parameter = ELVAROLabelTemp.SQLText;
                            } else if (ELVAROChildControl is ELVAROComboBox) {
                                ELVAROComboBoxTemp = (ELVAROComboBox)ELVAROChildControl;
                                sDataValueMember = ELVAROComboBoxTemp.zDataValueMember;
                                sDataValueMemberType = ELVAROComboBoxTemp.zDataValueMemberType;
                                // On direct panels, a type "C" combo saves its display text. Other
                                // combos save their selected value, and fall back to the text when
                                // the combo has no zValueMember or nothing is selected.
                                if (sDataValueMemberType == "C") Parameter = ELVAROComboBoxTemp.Text.Trim();
                                else if (string.IsNullOrEmpty(ELVAROComboBoxTemp.zValueMember)) Parameter = ELVAROComboBoxTemp.Text.Trim();
                                else if (string.IsNullOrEmpty(Convert.ToString(ELVAROComboBoxTemp.SelectedValue))) Parameter = ELVAROComboBoxTemp.Text.Trim();
                                else Parameter = ELVAROComboBoxTemp.SelectedValue.ToString().Trim();
                            } else if (ELVAROChildControl is ELVARODateTimePicker) {
                                ELVARODateTimePickerTemp = (ELVARODateTimePicker)ELVAROChildControl;
                                sDataValueMember = ELVARODateTimePickerTemp.zDataValueMember;
                                sDataValueMemberType = ELVARODateTimePickerTemp.zDataValueMemberType;
                                Parameter = ELVARODateTimePickerTemp.MDYText;
                            } else if (ELVAROChildControl is ELVAROCheckBox) {
                                ELVAROCheckBoxTemp = (ELVAROCheckBox)ELVAROChildControl;
                                sDataValueMember = ELVAROCheckBoxTemp.zDataValueMember;
                                sDataValueMemberType = ELVAROCheckBoxTemp.zDataValueMemberType;
                                if (ELVAROCheckBoxTemp.Checked) Parameter = "True"; else Parameter = "False";
                            }
                            if (Parameter != null) Parameter = Parameter.Replace("'", "''");
                            if (!string.IsNullOrEmpty(sDataValueMember) && !string.IsNullOrEmpty(sDataValueMemberType)) {
                                // sValues holds only the current control's literal; UpdateString
                                // accumulates the pairs.
                                sValues = (((sDataValueMemberType == "N") || (sDataValueMemberType == "C")) ? "'" + Parameter + "'" : ((sDataValueMemberType == "D") && !string.IsNullOrEmpty(Parameter)) ? "'" + Parameter + "'" : "NULL");
                                UpdateString += (string.IsNullOrEmpty(UpdateString) ? "[" + sDataValueMember + "] = " + sValues : ",[" + sDataValueMember + "] = " + sValues);
                            }
                        }
                    }
                }
                if (ELVAROControl is TabControl) {
                    foreach (Control TabPage in ELVAROControl.Controls) {
                        if (TabPage is Panel && (TabPage.Name != "pnlSearch")) {
                            foreach (Control ELVAROChildControl in TabPage.Controls) {
                                if (ELVAROChildControl is ELVAROTextBox || ELVAROChildControl is ELVAROComboBox || ELVAROChildControl is ELVARODateTimePicker || ELVAROChildControl is ELVAROLabel || ELVAROChildControl is ELVAROCheckBox) {
                                    if (ELVAROChildControl is ELVAROTextBox) {
                                        ELVAROTextBoxTemp = (ELVAROTextBox)ELVAROChildControl;
                                        sDataValueMember = ELVAROTextBoxTemp.zDataValueMember;
                                        sDataValueMemberType = ELVAROTextBoxTemp.zDataValueMemberType;
                                        Parameter = ELVAROTextBoxTemp.SQLText;
                                    } else if (ELVAROChildControl is ELVAROLabel) {
                                        ELVAROLabelTemp = (ELVAROLabel)ELVAROChildControl;
                                        sDataValueMember = ELVAROLabelTemp.zDataValueMember;
                                        sDataValueMemberType = ELVAROLabelTemp.zDataValueMemberType;
                                        Parameter = ELVAROLabelTemp.SQLText;
                                    } else if (ELVAROChildControl is ELVAROComboBox) {
                                        ELVAROComboBoxTemp = (ELVAROComboBox)ELVAROChildControl;
                                        sDataValueMember = ELVAROComboBoxTemp.zDataValueMember;
                                        sDataValueMemberType = ELVAROComboBoxTemp.zDataValueMemberType;
                                        // On tab pages there is no special case for type "C". The
                                        // text is used only when zValueMember or the selection is
                                        // empty, and the selected value otherwise.
                                        if (string.IsNullOrEmpty(ELVAROComboBoxTemp.zValueMember) || string.IsNullOrEmpty(Convert.ToString(ELVAROComboBoxTemp.SelectedValue)))
                                            Parameter = ELVAROComboBoxTemp.Text.Trim(); else Parameter = ELVAROComboBoxTemp.SelectedValue.ToString().Trim();
                                    } else if (ELVAROChildControl is ELVARODateTimePicker) {
                                        ELVARODateTimePickerTemp = (ELVARODateTimePicker)ELVAROChildControl;
                                        sDataValueMember = ELVARODateTimePickerTemp.zDataValueMember;
                                        sDataValueMemberType = ELVARODateTimePickerTemp.zDataValueMemberType;
                                        Parameter = ELVARODateTimePickerTemp.MDYText;
                                    } else if (ELVAROChildControl is ELVAROCheckBox) {
                                        ELVAROCheckBoxTemp = (ELVAROCheckBox)ELVAROChildControl;
                                        sDataValueMember = ELVAROCheckBoxTemp.zDataValueMember;
                                        sDataValueMemberType = ELVAROCheckBoxTemp.zDataValueMemberType;
                                        if (ELVAROCheckBoxTemp.Checked) Parameter = "True"; else Parameter = "False";
                                    }
                                    if (Parameter != null) Parameter = Parameter.Replace("'", "''");
                                    if (!string.IsNullOrEmpty(sDataValueMember) && !string.IsNullOrEmpty(sDataValueMemberType)) {
                                        sValues = (((sDataValueMemberType == "N") || (sDataValueMemberType == "C")) ? "'" + Parameter + "'" : ((sDataValueMemberType == "D") && !string.IsNullOrEmpty(Parameter)) ? "'" + Parameter + "'" : "NULL");
                                        UpdateString += (string.IsNullOrEmpty(UpdateString) ? "[" + sDataValueMember + "] = " + sValues : ",[" + sDataValueMember + "] = " + sValues);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // sKeyFieldValue is placed between single quotes exactly as passed.
            sSQLString = "UPDATE " + zTableName + " SET " + UpdateString + " WHERE " + zPrimaryKeyName + " = '" + sKeyFieldValue + "'";
            return sSQLString;
        }
        private void frmMyDataForm_Enter(object sender, EventArgs e) { }
        /// <summary>
        /// Returns true while some row's integer time_stamp still equals rowId. SQL Server changes
        /// a rowversion value on every update, so a count of 0 means the record was edited or
        /// deleted after GetData read it. rowId must come from a recent fetch.
        /// </summary>
        public bool isRecordUpdated() {
            if (ELVAROSqlServerDALObj.GetInteger("SELECT Count(1) FROM " + zTableName + " WHERE CONVERT(Int, time_stamp) = " + rowId) == 0) {
                DisplayError("It seems record has been deleted or edited by some other users!!"); return false;
            }
            return true;
        }
        /// <summary>
        /// condition follows WHERE directly, so unlike GetData's Condition it must not start with
        /// AND. While editing, the row being edited is excluded by its time_stamp, so it does not
        /// count as its own duplicate. For example, "Name = 'Tea'" becomes "... WHERE Name = 'Tea'
        /// AND CONVERT(Int,time_stamp) &lt;&gt; " followed by rowId.
        /// </summary>
        public bool isRecordExist(string condition) {
            string sSQLString = "SELECT Count(1) FROM " + zTableName + " WHERE " + condition;
            if (isEditing) sSQLString = sSQLString + " AND CONVERT(Int,time_stamp) <> " + rowId;
            if (ELVAROSqlServerDALObj.GetInteger(sSQLString) > 0) {
                MessageBox.Show("Record already exists.", "Record Exists", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Same query and editing rule as isRecordExist, without the message box.
        /// </summary>
        public bool isRecordExistWitoutMessage(string condition) {
            string sSQLString = "SELECT Count(1) FROM " + zTableName + " WHERE " + condition;
            if (isEditing) sSQLString = sSQLString + " AND CONVERT(Int,time_stamp) <> " + rowId;
            if (ELVAROSqlServerDALObj.GetInteger(sSQLString) > 0) {
                return true;
            }
            return false;
        }
        /// <summary>
        /// The three helpers share Program.SoftwareName as the caption.
        /// </summary>
        public void DisplayMessage(string msg) {
            MessageBox.Show(msg, Program.SoftwareName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        public void DisplayError(string msg) {
            MessageBox.Show(msg, Program.SoftwareName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        /// <summary>
        /// Shows the same OK-only information box as DisplayMessage, so the caller gets no answer
        /// back.
        /// </summary>
        public void DisplayQuestion(string msg) {
            MessageBox.Show(msg, Program.SoftwareName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        /// <summary>
        /// Loads the display and value columns sorted by display text. It then puts a "--Select--"
        /// row with value "0" first, which is the item that SelectedIndex = 0 picks in
        /// DisplayFormData and ClearFormData.
        /// </summary>
        public void BindComboBox(ref ELVAROComboBox ELVAROComboBoxTemp, string sDisplayMember, string sValueMember, string sDataSource) {
            dtTemp = ELVAROSqlServerDALObj.GetDataTable("SELECT " + sDisplayMember + " , " + sValueMember + " FROM " + sDataSource + " ORDER BY " + sDisplayMember);
            DataRow drow = dtTemp.NewRow();
            drow[sDisplayMember] = "--Select--";
            drow[sValueMember] = "0";
            dtTemp.Rows.InsertAt(drow, 0);
            // AcceptChanges marks the inserted row as unchanged, so the table looks the same as
            // freshly loaded data.
            dtTemp.AcceptChanges();
            // DataSource is assigned before DisplayMember and ValueMember.
            ELVAROComboBoxTemp.DataSource = dtTemp;
            ELVAROComboBoxTemp.DisplayMember = sDisplayMember;
            ELVAROComboBoxTemp.ValueMember = sValueMember;
        }
        /// <summary>
        /// Runs sSQLQuery as given; IsCustom only selects this overload. The query must return
        /// columns named sDisplayMember and sValueMember, or the placeholder row's indexers throw.
        /// </summary>
        public void BindComboBox(ref ELVAROComboBox ELVAROComboBoxTemp, string sDisplayMember, string sValueMember, string sSQLQuery, bool IsCustom) {
            dtTemp = ELVAROSqlServerDALObj.GetDataTable(sSQLQuery);
            DataRow drow = dtTemp.NewRow();
            drow[sDisplayMember] = "--Select--";
            drow[sValueMember] = "0";
            dtTemp.Rows.InsertAt(drow, 0);
            dtTemp.AcceptChanges();
            ELVAROComboBoxTemp.DataSource = dtTemp;
            ELVAROComboBoxTemp.DisplayMember = sDisplayMember;
            ELVAROComboBoxTemp.ValueMember = sValueMember;
        }
        /// <summary>
        /// sCondition follows WHERE 1 = 1, so it must start with AND. Results are sorted by the
        /// value column, not by the display text. DisplayFormData uses this overload to fill a
        /// dependent combo.
        /// </summary>
        public void BindComboBox(ref ELVAROComboBox ELVAROComboBoxTemp, string sDisplayMember, string sValueMember, string sDataSource, string sCondition) {
            dtTemp = ELVAROSqlServerDALObj.GetDataTable("SELECT " + sDisplayMember + " , " + sValueMember + " FROM " + sDataSource + " WHERE 1 = 1 " + sCondition + " ORDER BY " + sValueMember);
            DataRow drow = dtTemp.NewRow();
            drow[sDisplayMember] = "--Select--";
            drow[sValueMember] = "0";
            dtTemp.Rows.InsertAt(drow, 0);
            dtTemp.AcceptChanges();
            ELVAROComboBoxTemp.DataSource = dtTemp;
            ELVAROComboBoxTemp.DisplayMember = sDisplayMember;
            ELVAROComboBoxTemp.ValueMember = sValueMember;
        }
        /// <summary>
        /// Lists the form's bound controls as searchable fields and binds them to cmbSearch_In. The
        /// combo displays each column name with underscores shown as spaces, and its value is the
        /// control kind. The return value is the bracketed column list in TabIndex order, for
        /// example "[Item_Name],[Qty]".
        /// </summary>
        public string FillSearchCombobox(Form frmDataForm, ref ELVAROComboBox cmbSearch_In) {
            string sSQLString = "";
            DataRow drSearch;
            // This local table hides the dtTemp field, so building the search list leaves the
            // shared scratch table untouched.
            DataTable dtTemp = new DataTable();
            dtTemp.Columns.Add(new DataColumn("DbFieldName", typeof(string)));
            dtTemp.Columns.Add(new DataColumn("DbFieldType", typeof(string)));
            dtTemp.Columns.Add(new DataColumn("TabIndex", typeof(Int32)));
            foreach (Control ELVAROControl in frmDataForm.Controls) {
                if (ELVAROControl is Panel && (ELVAROControl.Name != "pnlSearch")) {
                    foreach (Control ELVAROChildControl in ELVAROControl.Controls) {
                        if (ELVAROChildControl is ELVAROTextBox || ELVAROChildControl is ELVAROComboBox || ELVAROChildControl is ELVARODateTimePicker || ELVAROChildControl is ELVAROLabel || ELVAROChildControl is ELVAROCheckBox) {
                            if (!string.IsNullOrEmpty(sSQLString)) sSQLString = sSQLString + ",";
                            drSearch = dtTemp.NewRow();
                            if (ELVAROChildControl is ELVAROTextBox) {
                                sSQLString = sSQLString + Convert.ToString(((ELVAROTextBox)ELVAROChildControl).zDataValueMember);
                                // The friendly name replaces underscores with spaces, and the list
                                // rebuilt below turns spaces back into underscores.
                                drSearch["DbFieldName"] = Convert.ToString(((ELVAROTextBox)ELVAROChildControl).zDataValueMember).Replace("_", " ");
                                // Text boxes and labels bound to numeric (N) columns are tagged
                                // TextboxNumeric, and all others Textbox. Combos, date pickers and
                                // check boxes get fixed tags.
                                if (Convert.ToString(((ELVAROTextBox)ELVAROChildControl).zDataValueMemberType) == "N")
                                    drSearch["DbFieldType"] = "TextboxNumeric";
                                else drSearch["DbFieldType"] = "Textbox";
                                drSearch["TabIndex"] = ((ELVAROTextBox)ELVAROChildControl).TabIndex;
                            } else if (ELVAROChildControl is ELVAROLabel) {
                                sSQLString = sSQLString + Convert.ToString(((ELVAROLabel)ELVAROChildControl).zDataValueMember);
                                drSearch["DbFieldName"] = Convert.ToString(((ELVAROLabel)ELVAROChildControl).zDataValueMember).Replace("_", " ");
                                if (Convert.ToString(((ELVAROLabel)ELVAROChildControl).zDataValueMemberType) == "N")
                                    drSearch["DbFieldType"] = "TextboxNumeric";
                                else drSearch["DbFieldType"] = "Textbox";
                                drSearch["TabIndex"] = ((ELVAROLabel)ELVAROChildControl).TabIndex;
                            } else if (ELVAROChildControl is ELVAROComboBox) {
                                sSQLString = sSQLString + Convert.ToString(((ELVAROComboBox)ELVAROChildControl).zDataValueMember);
                                drSearch["DbFieldName"] = Convert.ToString(((ELVAROComboBox)ELVAROChildControl).zDataValueMember).Replace("_", " ");
                                drSearch["DbFieldType"] = "Combobox";
                                drSearch["TabIndex"] = ((ELVAROComboBox)ELVAROChildControl).TabIndex;
                            } else if (ELVAROChildControl is ELVARODateTimePicker) {
                                sSQLString = sSQLString + Convert.ToString(((ELVARODateTimePicker)ELVAROChildControl).zDataValueMember);
                                drSearch["DbFieldName"] = Convert.ToString(((ELVARODateTimePicker)ELVAROChildControl).zDataValueMember).Replace("_", " ");
                                drSearch["DbFieldType"] = "Datetime";
                                drSearch["TabIndex"] = ((ELVARODateTimePicker)ELVAROChildControl).TabIndex;
                            } else if (ELVAROChildControl is ELVAROCheckBox) {
                                sSQLString = sSQLString + Convert.ToString(((ELVAROCheckBox)ELVAROChildControl).zDataValueMember);
                                drSearch["DbFieldName"] = Convert.ToString(((ELVAROCheckBox)ELVAROChildControl).zDataValueMember).Replace("_", " ");
                                drSearch["DbFieldType"] = "Checkbox";
                                drSearch["TabIndex"] = ((ELVAROCheckBox)ELVAROChildControl).TabIndex;
                            }
                            dtTemp.Rows.Add(drSearch);
                        }
                    }
                }
                if (ELVAROControl is TabControl) {
                    foreach (Control TabPage in ELVAROControl.Controls) {
                        if (TabPage is Panel) {
                            foreach (Control ELVAROChildControl in TabPage.Controls) {
                                if (ELVAROChildControl is ELVAROTextBox || ELVAROChildControl is ELVAROComboBox || ELVAROChildControl is ELVARODateTimePicker || ELVAROChildControl is ELVAROLabel || ELVAROChildControl is ELVAROCheckBox) {
                                    if (!string.IsNullOrEmpty(sSQLString)) sSQLString = sSQLString + ",";
                                    drSearch = dtTemp.NewRow();
                                    if (ELVAROChildControl is ELVAROTextBox) {
                                        sSQLString = sSQLString + Convert.ToString(((ELVAROTextBox)ELVAROChildControl).zDataValueMember);
                                        drSearch["DbFieldName"] = Convert.ToString(((ELVAROTextBox)ELVAROChildControl).zDataValueMember).Replace("_", " ");
                                        if (Convert.ToString(((ELVAROTextBox)ELVAROChildControl).zDataValueMemberType) == "N")
                                            drSearch["DbFieldType"] = "TextboxNumeric";
                                        else drSearch["DbFieldType"] = "Textbox";
                                        drSearch["TabIndex"] = ((ELVAROTextBox)ELVAROChildControl).TabIndex;
                                    } else if (ELVAROChildControl is ELVAROLabel) {
                                        sSQLString = sSQLString + Convert.ToString(((ELVAROLabel)ELVAROChildControl).zDataValueMember);
                                        drSearch["DbFieldName"] = Convert.ToString(((ELVAROLabel)ELVAROChildControl).zDataValueMember).Replace("_", " ");
                                        if (Convert.ToString(((ELVAROLabel)ELVAROChildControl).zDataValueMemberType) == "N")
                                            drSearch["DbFieldType"] = "TextboxNumeric";
                                        else drSearch["DbFieldType"] = "Textbox";
                                        drSearch["TabIndex"] = ((ELVAROLabel)ELVAROChildControl).TabIndex;
                                    } else if (ELVAROChildControl is ELVAROComboBox) {
                                        sSQLString = sSQLString + Convert.ToString(((ELVAROComboBox)ELVAROChildControl).zDataValueMember);
                                        drSearch["DbFieldName"] = Convert.ToString(((ELVAROComboBox)ELVAROChildControl).zDataValueMember).Replace("_", " ");
                                        drSearch["DbFieldType"] = "Combobox";
                                        drSearch["TabIndex"] = ((ELVAROComboBox)ELVAROChildControl).TabIndex;
                                    } else if (ELVAROChildControl is ELVARODateTimePicker) {
                                        sSQLString = sSQLString + Convert.ToString(((ELVARODateTimePicker)ELVAROChildControl).zDataValueMember);
                                        drSearch["DbFieldName"] = Convert.ToString(((ELVARODateTimePicker)ELVAROChildControl).zDataValueMember).Replace("_", " ");
                                        drSearch["DbFieldType"] = "Datetime";
                                        drSearch["TabIndex"] = ((ELVARODateTimePicker)ELVAROChildControl).TabIndex;
                                    } else if (ELVAROChildControl is ELVAROCheckBox) {
                                        sSQLString = sSQLString + Convert.ToString(((ELVAROCheckBox)ELVAROChildControl).zDataValueMember);
                                        drSearch["DbFieldName"] = Convert.ToString(((ELVAROCheckBox)ELVAROChildControl).zDataValueMember).Replace("_", " ");
                                        drSearch["DbFieldType"] = "Checkbox";
                                        drSearch["TabIndex"] = ((ELVAROCheckBox)ELVAROChildControl).TabIndex;
                                    }
                                    dtTemp.Rows.Add(drSearch);
                                }
                            }
                        }
                    }
                }
            }
            // SortDataTable is given the TabIndex column, and the returned table replaces the
            // unsorted one as the combo's source.
            dtTemp = ELVAROSqlServerDALObj.SortDataTable(dtTemp, "TabIndex");
            // The column list is rebuilt from the sorted rows, so the returned order matches the
            // order the combo shows.
            sSQLString = "";
            foreach (DataRow dRow in dtTemp.Rows) {
                if (!string.IsNullOrEmpty(sSQLString)) sSQLString = sSQLString + ",";
                sSQLString = sSQLString + "[" + dRow["DbFieldName"].ToString().Replace(" ", "_") + "]";
            }
            cmbSearch_In.DataSource = dtTemp;
            cmbSearch_In.DisplayMember = "DbFieldName";
            // The combo's SelectedValue is the control-kind tag, not the column name.
            cmbSearch_In.ValueMember = "DbFieldType";
            return sSQLString;
        }
        /// <summary>
        /// Accepts text of the form start-end, where both parts are numbers whose decimal form is
        /// four characters and end equals start plus one. For example, "1234-1235" returns true,
        /// while "1234-1236", "12-13" and text without exactly one hyphen return false.
        /// </summary>
        public bool CheckFinancialYear(string year) {
            string[] years = year.Split('-');
            if (years.Length == 2) {
                string fdate = years[0], ldate = years[1];
                if (ELVAROHelper.IsDecimal(fdate) && ELVAROHelper.IsDecimal(ldate) && ELVAROHelper.StringToDecimal(fdate).ToString().Length == 4 && ELVAROHelper.StringToDecimal(ldate).ToString().Length == 4)
                    if (Convert.ToInt32(fdate) + 1 == Convert.ToInt32(ldate)) return true;
            }
            return false;
        }
        /// <summary>
        /// Maps the behaviour name, case-insensitively, to a two-letter prefix; an unknown name
        /// gives an empty prefix. The next number is the highest value found in characters 3 to 7
        /// of the existing Group_Code values, plus one. For example, existing AS1, AS2 and AS10
        /// give "AS11", and with no codes the result is the prefix followed by 1.
        /// </summary>
        public string GetGroupCode(string strBehaviour) {
            string strheadingcode = string.Empty;
            if (strBehaviour.ToLower() == "assets") strheadingcode = "AS";
            else if (strBehaviour.ToLower() == "capital & liabilities") strheadingcode = "LI";
            else if (strBehaviour.ToLower() == "income(trading)") strheadingcode = "TI";
            else if (strBehaviour.ToLower() == "expense(trading)") strheadingcode = "TE";
            else if (strBehaviour.ToLower() == "income(p&l)") strheadingcode = "PI";
            else if (strBehaviour.ToLower() == "expense(p&l)") strheadingcode = "PE";
            // The lookup uses strBehaviour exactly as passed, while the prefix match above ignores
            // case.
            int intCode = ELVAROSqlServerDALObj.GetInteger("SELECT ISNULL(MAX(CONVERT(Int,(SUBSTRING(Group_Code,3,5)))),0) Group_Code FROM Group_Head WHERE Group_Behaviour = '" + strBehaviour + "'");
            if (intCode > 0) return strheadingcode + (intCode + 1);
            else return strheadingcode + "1";
        }
        /// <summary>
        /// Same numbering as GetGroupCode, read from Sub_Group_Code in Group_Sub_Head.
        /// </summary>
        public string GetSubGroupCode(string strBehaviour) {
            string strheadingcode = string.Empty;
            if (strBehaviour.ToLower() == "assets") strheadingcode = "AS";
            else if (strBehaviour.ToLower() == "capital & liabilities") strheadingcode = "LI";
            else if (strBehaviour.ToLower() == "income(trading)") strheadingcode = "TI";
            else if (strBehaviour.ToLower() == "expense(trading)") strheadingcode = "TE";
            else if (strBehaviour.ToLower() == "income(p&l)") strheadingcode = "PI";
            else if (strBehaviour.ToLower() == "expense(p&l)") strheadingcode = "PE";
            int intCode = ELVAROSqlServerDALObj.GetInteger("SELECT ISNULL(MAX(CONVERT(Int,(SUBSTRING(Sub_Group_Code,3,5)))),0) Sub_Group_Code FROM Group_Sub_Head WHERE Sub_Group_Behaviour = '" + strBehaviour + "'");
            if (intCode > 0) return strheadingcode + (intCode + 1);
            else return strheadingcode + "1";
        }
        /// <summary>
        /// Same numbering, read from the form's own zTableName, which must therefore have
        /// Ledger_Code and Ledger_Behaviour columns.
        /// </summary>
        public string GetLedgerCode(string strBehaviour) {
            string strheadingcode = string.Empty;
            if (strBehaviour.ToLower() == "assets") strheadingcode = "AS";
            else if (strBehaviour.ToLower() == "capital & liabilities") strheadingcode = "LI";
            else if (strBehaviour.ToLower() == "income(trading)") strheadingcode = "TI";
            else if (strBehaviour.ToLower() == "expense(trading)") strheadingcode = "TE";
            else if (strBehaviour.ToLower() == "income(p&l)") strheadingcode = "PI";
            else if (strBehaviour.ToLower() == "expense(p&l)") strheadingcode = "PE";
            int intCode = ELVAROSqlServerDALObj.GetInteger("SELECT ISNULL(MAX(CONVERT(Int,(SUBSTRING(Ledger_Code,3,5)))),0) Ledger_Code FROM " + zTableName + " WHERE Ledger_Behaviour = '" + strBehaviour + "'");
            if (intCode > 0) return strheadingcode + (intCode + 1);
            else return strheadingcode + "1";
        }
        /// <summary>
        /// Returns true only when FromDate is strictly earlier, so equal dates give false. Both
        /// strings are parsed with Convert.ToDateTime under the current culture, and text that
        /// cannot be parsed throws to the caller.
        /// </summary>
        public bool Compare_FromDate_ToDate(string FromDate, string ToDate) {
            DateTime dtFromDate = System.Convert.ToDateTime(FromDate);
            DateTime dtToDate = System.Convert.ToDateTime(ToDate);
            if (dtFromDate >= dtToDate)
                return false;
            else
                return true;
        }
        #endregion
    }
}
