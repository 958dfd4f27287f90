/*
 * Maps the bound controls on a data form to and from a table row. GetSQLQuery reads each supported
 * control's column name, type code and current value, and builds either an UPDATE keyed on the
 * form's primary key or an INSERT. DisplayData does the reverse, filling those controls from the
 * first row of a DataTable or clearing them. Both walk frmPara.Controls and use each control's
 * zDataValueMember as the column name, so that column must exist in the table for the control to
 * load.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Windows.Forms;
using RenlaBex;
using RenlaBex.Wins;

namespace ZallaRio
{
    class ELVAROWindowsDAL
    {        
        public static string GetSQLQuery(bool isEditMode, ELVARODataFormTemplate frmPara, string keyField)
        {
            string sDataValueMember = string.Empty;
            string sDataValueMemberType = string.Empty;
            string sValue = string.Empty;
            string sQuery = string.Empty;
            string tVal = string.Empty;
            string tCols = string.Empty;
            string tVals = string.Empty;

            // Only direct children of the form are visited; controls inside containers such as
            // panels are not.
            foreach (Control c in frmPara.Controls)
            {
                if (c is ELVAROTextBox || c is ELVAROComboBox || c is ELVARODateTimePicker || c is ELVAROLabel || c is ELVAROCheckBox)
                {
                    if (c is ELVAROTextBox)
                    {
                        ELVAROTextBox tText = (ELVAROTextBox)c;
                        sDataValueMember = tText.zDataValueMember;
                        sDataValueMemberType = tText.zDataValueMemberType;
                        sValue = tText.SQLText;
                    }
                    else if (c is ELVAROLabel)
                    {
                        ELVAROLabel tText = (ELVAROLabel)c;
                        sDataValueMember = tText.zDataValueMember;
                        sDataValueMemberType = tText.zDataValueMemberType;
                        sValue = tText.SQLText;
                    }
                    else if (c is ELVAROComboBox)
                    {
                        ELVAROComboBox tCombo = (ELVAROComboBox)c;
                        sDataValueMember = tCombo.zDataValueMember;
                        sDataValueMemberType = tCombo.zDataValueMemberType;
                        // A combo box with no zValueMember and no selection saves its typed text;
                        // otherwise it saves SelectedValue as a string, where null becomes an
                        // empty string.
                        if (String.IsNullOrEmpty(tCombo.zValueMember) && tCombo.SelectedValue == null)
                        {
                            sValue = tCombo.Text.Trim();
                        }
                        else
                            sValue = Convert.ToString(tCombo.SelectedValue).Trim();
                    }
                    else if (c is ELVARODateTimePicker)
                    {
                        ELVARODateTimePicker tDate = (ELVARODateTimePicker)c;
                        sDataValueMember = tDate.zDataValueMember;
                        sDataValueMemberType = tDate.zDataValueMemberType;
                        sValue = tDate.MDYText;
                    }
                    else if (c is ELVAROCheckBox)
                    {
                        ELVAROCheckBox tBool = (ELVAROCheckBox)c;
                        sDataValueMember = tBool.zDataValueMember;
                        sDataValueMemberType = tBool.zDataValueMemberType;
                        // Check boxes save the strings "True" or "False", which DisplayData later
                        // parses with Convert.ToBoolean.
                        if (tBool.Checked)
                            sValue = "True";
                        else
                            sValue = "False";
                    }
                    // Single quotes are doubled before the value is placed inside quotes; for
                    // example, O'Neil becomes 'O''Neil'.
                    sValue = sValue.Replace("'", "''");

                    // Controls without a column name or a type code are left out of the statement.
                    if (!string.IsNullOrEmpty(sDataValueMember) && !string.IsNullOrEmpty(sDataValueMemberType))
                    {
                        // N and C values are always quoted, so an empty value becomes ''; a D
                        // value is quoted when it is non-empty and becomes NULL otherwise; any
                        // other code writes NULL.
                        if (sDataValueMemberType == "N" || sDataValueMemberType == "C")
                            tVal = "'" + sValue + "'";
                        else if (sDataValueMemberType == "D" && !string.IsNullOrEmpty(sValue))
                            tVal = "'" + sValue + "'";
                        else
                            tVal = "NULL";
                        // Edit mode builds [Col] = value pairs; insert mode builds matching column
                        // and value lists in the same order, so Name (C, Ann) and Dob (D, empty)
                        // give ([Name],[Dob]) Values('Ann',NULL).
                        if (isEditMode)
                            sQuery += (string.IsNullOrEmpty(sQuery) ? "[" + sDataValueMember + "] = " + tVal : ",[" + sDataValueMember + "] = " + tVal);
                        else
                        {
                            tCols += (string.IsNullOrEmpty(tCols) ? "[" + sDataValueMember + "]" : ",[" + sDataValueMember + "]");
                            tVals += (string.IsNullOrEmpty(tVals) ? tVal : "," + tVal);
                        }
                    }
                }
            }

            if (isEditMode)
            {
                // The key value is quoted with its quotes doubled, and a null key is compared
                // against ''.
                return "UPDATE " + frmPara.zTableName + " SET " + sQuery + " WHERE " + frmPara.zPrimaryKeyName + " = '" + (keyField ?? string.Empty).Replace("'", "''") + "'";
            }
            else
                return "INSERT INTO " + frmPara.zTableName + " (" + tCols + ") Values(" + tVals + ")";
        }

        /// <summary>
        /// In clear mode, dtPara is never read because each || short-circuits, so it may be null;
        /// otherwise row 0 must exist and hold each control's column.
        /// </summary>
        public static void DisplayData(bool isClearMode, ELVARODataFormTemplate frmPara, DataTable dtPara)
        {
            foreach (Control c in frmPara.Controls)
            {
                if ((c is ELVAROTextBox) || (c is ELVAROComboBox) || (c is ELVARODateTimePicker) || (c is ELVAROLabel) || (c is ELVAROCheckBox))
                {
                    if (c is ELVAROTextBox)
                    {
                        ELVAROTextBox tText = (ELVAROTextBox)c;
                        // Outside clear mode, text boxes and labels with no column name keep their
                        // current text.
                        if (isClearMode)
                            tText.Text = "";
                        else if (!string.IsNullOrEmpty(tText.zDataValueMember))
                            tText.Text = dtPara.Rows[0][tText.zDataValueMember].ToString();
                    }
                    else if (c is ELVAROLabel)
                    {
                        ELVAROLabel tText = (ELVAROLabel)c;
                        if (isClearMode)
                            tText.Text = "";
                        else if (!string.IsNullOrEmpty(tText.zDataValueMember))
                            tText.Text = dtPara.Rows[0][tText.zDataValueMember].ToString();
                    }
                    else if (c is ELVAROComboBox)
                    {
                        ELVAROComboBox tCombo = (ELVAROComboBox)c;
                        // Clear mode or an empty stored value selects the first item; otherwise
                        // the stored string is matched against the list's ValueMember values.
                        if (isClearMode || string.IsNullOrEmpty(dtPara.Rows[0][tCombo.zDataValueMember].ToString()))
                            tCombo.SelectedIndex = 0;
                        else
                            tCombo.SelectedValue = dtPara.Rows[0][tCombo.zDataValueMember].ToString();
                    }
                    else if (c is ELVARODateTimePicker)
                    {
                        ELVARODateTimePicker tDate = (ELVARODateTimePicker)c;
                        if (isClearMode || string.IsNullOrEmpty(dtPara.Rows[0][tDate.zDataValueMember].ToString()))
                            tDate.MDYText = null;
                        else
                            tDate.MDYText = dtPara.Rows[0][tDate.zDataValueMember].ToString();
                    }
                    else if (c is ELVAROCheckBox)
                    {
                        ELVAROCheckBox tChk = (ELVAROCheckBox)c;
                        // A non-empty value must read True or False, in any letter case, or
                        // Convert.ToBoolean throws a FormatException.
                        if (isClearMode || string.IsNullOrEmpty(dtPara.Rows[0][tChk.zDataValueMember].ToString()))
                            tChk.Checked = false;
                        else
                            tChk.Checked = Convert.ToBoolean(dtPara.Rows[0][tChk.zDataValueMember].ToString());
                    }
                }
            }
        }
    }
}
