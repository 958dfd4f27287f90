/*
 * Before each test this fixture signs in as ADMIN, opens File > User Master as a child form and
 * requires that no message appears; the main window is disposed after each test. Click presses a
 * button through Driver.Run, hands any given answers to its prompts and returns the box texts.
 * Shown reads the User_Name box, which tells which row the form is on. Count and Logged query
 * User_Master and User_Log directly through the program's DAL, so each test checks what a save,
 * edit or delete actually wrote. Names built from a 'zz' prefix and ticks sort after the other
 * users, so btnLast reaches them, while ADMIN sorts first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using NUnit.Framework;

namespace RenlaBex.Tests
{
    /// <summary>File > User Master against the SQL Server stand-in.</summary>
    [TestFixture]
    public class UserMasterTests
    {
        /// <summary>
        /// The delete test replaces this with a window signed in as another user, and TearDown
        /// disposes whichever window is current.
        /// </summary>
        MainFrom main;
        Form form;
        static readonly ELVAROSqlServerDAL Dal = new ELVAROSqlServerDAL();

        [SetUp]
        public void Open()
        {
            Driver.SaveSettings("127.0.0.1", "RenlaBex", "renlabex", "renlabex", "Main_File", "No");
            main = Driver.Start("ADMIN", "ADMIN");
            var messages = new List<string>();
            form = Driver.Child(main, "userMasterToolStripMenuItem", messages);
            CollectionAssert.IsEmpty(messages);
        }

        [TearDown]
        public void Close()
        {
            main.Dispose();
        }

        /// <summary>
        /// answers go to Driver.Run for the Yes/No prompts the click raises, for example No to keep
        /// a row when deleting.
        /// </summary>
        List<string> Click(string button, params DialogResult[] answers)
        {
            return Driver.Run(() => Driver.Click(form, button), answers);
        }

        string Shown { get { return Driver.Get<Control>(form, "User_Name").Text; } }

        static int Count(string sql)
        {
            return Dal.GetInteger("SELECT Count(1) FROM " + sql);
        }

        static int Logged(string text)
        {
            // A log row counts only if its text matches exactly and its User_Id is the signed-in
            // user's id.
            return Count("User_Log WHERE Log_Desc = '" + text + "' AND User_Id = " + Program.iUserId);
        }

        [Test, Timeout(60000)]
        public void AddSavesTheUserWithItsNameAsPasswordAndRefusesBlankOrExistingNames()
        {
            // With the name blank, Save refuses first. With ADMIN stored, 'admin' is reported as
            // existing, so the duplicate check ignores case.
            Assert.AreEqual(new[] { "User Name can not be left blank." }, Click("btnSave"));
            Driver.Set(form, "User_Name", "admin");
            Assert.AreEqual(new[] { "Record already exists." }, Click("btnSave"));

            string user = "new" + DateTime.Now.Ticks;
            Driver.Set(form, "User_Name", user);
            Driver.Get<CheckBox>(form, "Can_Import_Data").Checked = true;
            Driver.Get<CheckBox>(form, "Can_View_User_Log").Checked = true;
            // The form opens ready to add, so this Save inserts. The two checked boxes are stored
            // as 'True' and the untouched truncate box as 'False'.
            Assert.AreEqual(new[] { "Record saved successfully." }, Click("btnSave"));

            int id = Db.UserId(user);
            // CheckPassword with the name as password returns the new id, which shows Save stored
            // the name as the password.
            Assert.AreEqual(id, Login.CheckPassword("User_Name", user, user));
            Assert.AreEqual(1, Count("User_Master WHERE User_Id = " + id + " AND Can_Import_Data = 'True' AND Can_View_User_Log = 'True' AND Can_Truncate_Data = 'False'"));
            Assert.AreEqual(1, Logged("User " + user + " Added"));
            // After the insert the name box is emptied and Save stays enabled for the next entry.
            Assert.AreEqual("", Shown);
            Assert.IsTrue(Driver.Get<Button>(form, "btnSave").Enabled);
        }

        [Test, Timeout(60000)]
        public void CancelTakenFromTheNameBoxAsksAndNoKeepsTheTypedName()
        {
            // Moving focus to Cancel with Select, without any click, already raises the prompt.
            // Yes leaves add mode and shows the first row, ADMIN.
            Assert.IsTrue(Driver.Get<Control>(form, "User_Name").Focused);
            Assert.AreEqual(new[] { "Are you sure want to cancel?" }, Driver.Run(() => Driver.Get<Button>(form, "btnCancel").Select(), DialogResult.Yes));
            Assert.AreEqual("ADMIN", Shown);

            Click("btnNew");
            Driver.Set(form, "User_Name", "zed");
            // No keeps the typed 'zed' and leaves the form editable.
            Assert.AreEqual(new[] { "Are you sure want to cancel?" }, Driver.Run(() => Driver.Get<Button>(form, "btnCancel").Select(), DialogResult.No));
            Assert.AreEqual("zed", Shown);
            Assert.IsTrue(Driver.Get<Button>(form, "btnSave").Enabled);
        }

        [Test, Timeout(60000)]
        public void NavigationFollowsTheNamesAndEditUpdatesOnlyAnUntouchedRowThatIsNotAdmin()
        {
            string user = "zz" + DateTime.Now.Ticks + "edit";
            Db.AddUser(user, false);
            // The expected order is read straight from User_Master by name. The navigation buttons
            // must follow it, so First shows names[0] and Previous from Last shows the
            // second-to-last name.
            List<string> names = Dal.GetDataTable("SELECT User_Name FROM User_Master ORDER BY User_Name").Rows
                .Cast<System.Data.DataRow>().Select(row => row[0].ToString()).ToList();
            Click("btnCancel");
            Assert.AreEqual(names[0], Shown);
            Click("btnNext");
            Assert.AreEqual(names[1], Shown);
            Click("btnLast");
            Assert.AreEqual(names[names.Count - 1], Shown);
            Click("btnPrevious");
            Assert.AreEqual(names[names.Count - 2], Shown);
            Click("btnFirst");
            Assert.AreEqual("ADMIN", Shown);

            // ADMIN can enter edit mode, but Save refuses it.
            Click("btnEdit");
            Assert.AreEqual(new[] { "Admin user can not be edited." }, Click("btnSave"));
            Click("btnCancel");

            Click("btnLast");
            Assert.AreEqual(user, Shown);
            Click("btnEdit");
            Driver.Get<CheckBox>(form, "Can_Truncate_Data").Checked = true;
            // Only the truncate flag changes here, and the update is logged under ADMIN's id.
            Assert.AreEqual(new[] { "Record saved successfully." }, Click("btnSave"));
            Assert.AreEqual(1, Count("User_Master WHERE User_Name = '" + Shown + "' AND Can_Truncate_Data = 'True'"));
            Assert.AreEqual(1, Logged("User " + Shown + " Updated"));

            Click("btnEdit");
            // The row is changed in the database between Edit and Save. Save then refuses with the
            // 'edited by some other users' message, and the truncate flag stays 'True' from the
            // previous save.
            Dal.RunSqlCommand("UPDATE User_Master SET Can_View_User_Log = 'True' WHERE User_Name = '" + Shown + "'");
            Driver.Get<CheckBox>(form, "Can_Truncate_Data").Checked = false;
            Assert.AreEqual(new[] { "It seems record has been deleted or edited by some other users!!" }, Click("btnSave"));
            Assert.AreEqual(1, Count("User_Master WHERE User_Name = '" + Shown + "' AND Can_Truncate_Data = 'True'"));
        }

        [Test, Timeout(60000)]
        public void DeleteAsksAndSparesAdminAndTheSignedInUser()
        {
            string user = "zz" + DateTime.Now.Ticks + "del";
            Db.AddUser(user, false);
            Click("btnCancel");
            Click("btnLast");
            Assert.AreEqual(user, Shown);
            // Delete always asks first. No keeps the row; Yes removes it and logs 'Deleted'.
            Assert.AreEqual(new[] { "Are you sure you want to delete this record?" }, Click("btnDelete", DialogResult.No));
            Assert.AreEqual(1, Count("User_Master WHERE User_Name = '" + user + "'"));
            Assert.AreEqual(new[] { "Are you sure you want to delete this record?" }, Click("btnDelete", DialogResult.Yes));
            Assert.AreEqual(0, Count("User_Master WHERE User_Name = '" + user + "'"));
            Assert.AreEqual(1, Logged("User " + user + " Deleted"));

            Click("btnFirst");
            Assert.AreEqual("ADMIN", Shown);
            // For ADMIN the prompt still comes first, and the refusal follows only after Yes.
            Assert.AreEqual(new[] { "Are you sure you want to delete this record?", "Admin user can not be deleted." }, Click("btnDelete", DialogResult.Yes));
            Assert.AreEqual(1, Count("User_Master WHERE User_Name = 'ADMIN'"));

            main.Dispose();
            string self = "zz" + DateTime.Now.Ticks + "self";
            Db.AddUser(self, false);
            // The new user gets User Master rights so it can open the form and land on its own
            // row, which sorts last.
            Dal.RunSqlCommand("UPDATE User_Master SET Can_View_User_Master = 'True' WHERE User_Name = '" + self + "'");
            main = Driver.Start(self, self);
            form = Driver.Child(main, "userMasterToolStripMenuItem");
            Click("btnCancel");
            Click("btnLast");
            Assert.AreEqual(new[] { "Are you sure you want to delete this record?", "You can not delete your own user name." }, Click("btnDelete", DialogResult.Yes));
            Assert.AreEqual(1, Count("User_Master WHERE User_Name = '" + self + "'"));
        }

        [Test, Timeout(60000)]
        public void SearchFindsByNameWithEachConditionAndByPermission()
        {
            string user = Db.AddUser("search" + DateTime.Now.Ticks, true);
            Click("btnCancel");
            // Search shows the search panel; btnFindCancel hides it again.
            Click("btnSearch");
            Assert.IsTrue(Driver.Get<Panel>(form, "pnlSearch").Visible);

            // '=' and '>=' with the name both land on the user. For LIKE, 'search638…' becomes
            // 'RCH638…', which still matches, so LIKE matches inside the name and ignores case.
            Assert.AreEqual(user, Find("User Name", "=", user));
            Assert.AreEqual(user, Find("User Name", "LIKE", user.Substring(3).ToUpper()));
            Assert.AreEqual(user, Find("User Name", ">=", user));
            // '<=' with 'ADMIN' and '!=' with the user both land on ADMIN, the first name in
            // order.
            Assert.AreEqual("ADMIN", Find("User Name", "<=", "ADMIN"));
            Assert.AreEqual("ADMIN", Find("User Name", "!=", user));
            Assert.AreNotEqual(user, Find("User Name", "!=", user));
            // A search with no match reports a count of 0 in a message box.
            Assert.AreEqual(new[] { "0 record(s) founds!!" }, Driver.Run(() => Find("User Name", "=", "nobody" + user)));

            // Flag columns take Yes, No, NULL or NOT NULL from the combo instead of a condition
            // and text. FindLast keeps to rows with the flag set.
            Find("Can Import Data", null, "Yes");
            Assert.IsTrue(Driver.Get<CheckBox>(form, "Can_Import_Data").Checked);
            Click("btnFindLast");
            Assert.IsTrue(Driver.Get<CheckBox>(form, "Can_Import_Data").Checked);
            Find("Can Import Data", null, "No");
            Assert.IsFalse(Driver.Get<CheckBox>(form, "Can_Import_Data").Checked);
            // Users added through Db never set Can_Truncate_Data, so several rows are NULL.
            // FindNext moves to another NULL row, and FindPrvus returns to the first.
            Find("Can Truncate Data", null, "NULL");
            string first = Shown;
            Click("btnFindNext");
            Assert.AreNotEqual(first, Shown);
            Assert.AreEqual(1, Count("User_Master WHERE Can_Truncate_Data IS NULL AND User_Name = '" + Shown + "'"));
            Click("btnFindPrvus");
            Assert.AreEqual(first, Shown);
            // ADMIN is the first row in name order whose import flag isn't NULL.
            Find("Can Import Data", null, "NOT NULL");
            Assert.AreEqual("ADMIN", Shown);

            Click("btnFindCancel");
            Assert.IsFalse(Driver.Get<Panel>(form, "pnlSearch").Visible);
        }

        /// <summary>
        /// Picks the search column by its exact caption. Text columns get a condition and value,
        /// and flag columns, marked by a null condition, get a combo item. Clicks Find and returns
        /// the name the form then shows.
        /// </summary>
        string Find(string column, string condition, string value)
        {
            ComboBox searchIn = Driver.Get<ComboBox>(form, "Search_In");
            searchIn.SelectedIndex = searchIn.FindStringExact(column);
            if (condition != null)
            {
                Driver.Set(form, "Search_Condition", condition);
                Driver.Set(form, "Search_For", value);
            }
            else
            {
                ComboBox combo = Driver.Get<ComboBox>(form, "Search_ForCombo");
                // If value isn't an item, FindStringExact gives -1 and the combo is left with no
                // selection.
                combo.SelectedIndex = combo.FindStringExact(value);
            }
            Driver.Click(form, "btnFind");
            return Shown;
        }
    }
}
