/*
 * Exercises the User Log report and the Truncate Database command on a signed-in main window.
 * Before each test the settings name Main_File with datewise import off, and ADMIN signs in. The
 * window is disposed afterwards. Query clicks the report's query button, requires that no message
 * box appears, and flattens the grid to date|user|description strings.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using NUnit.Framework;

namespace RenlaBex.Tests
{
    /// <summary>Report > User Log and Transaction > Truncate Database against the stand-in.</summary>
    [TestFixture]
    public class ReportTests
    {
        static readonly ELVAROSqlServerDAL Dal = new ELVAROSqlServerDAL();
        MainFrom main;

        [SetUp]
        public void Start()
        {
            Driver.SaveSettings("127.0.0.1", "RenlaBex", "renlabex", "renlabex", "Main_File", "No");
            main = Driver.Start("ADMIN", "ADMIN");
        }

        [TearDown]
        public void Close()
        {
            main.Dispose();
        }

        [Test, Timeout(60000)]
        public void UserLogFiltersByDatesUserAndDescription()
        {
            // The tick-based mark keeps this run's log rows apart from those of earlier runs,
            // since every description filter below includes it.
            string mark = "mark" + DateTime.Now.Ticks;
            Dal.InsertUserLog("Today " + mark);
            // The SQL dates are month-first while the grid shows them day-first, so 01/15/2020
            // comes back as 15/01/2020.
            Dal.RunSqlCommand("INSERT INTO User_Log(Log_Date,User_Id,Log_Desc) Values('01/15/2020 10:30'," + Program.iUserId + ",'Old " + mark + "')");
            // User id 1000 shows a blank user name in the grid, yet selecting the list's
            // SuperAdmin entry finds this row.
            Dal.RunSqlCommand("INSERT INTO User_Log(Log_Date,User_Id,Log_Desc) Values('01/16/2020',1000,'Super " + mark + "')");
            Dal.RunSqlCommand("INSERT INTO User_Log(Log_Date,User_Id,Log_Desc) Values('02/03/2020 18:00'," + Program.iUserId + ",'Late " + mark + "')");

            Form form = Driver.Child(main, "userLogToolStripMenuItem");
            ComboBox users = Driver.Get<ComboBox>(form, "User_Id");
            Assert.AreEqual("--Select--", users.GetItemText(users.Items[0]));
            Assert.AreEqual("SuperAdmin", users.GetItemText(users.Items[1]));
            Assert.AreEqual("ADMIN", users.GetItemText(users.Items[2]));
            var from = Driver.Get<ELVARODateTimePicker>(form, "Log_Date");
            var to = Driver.Get<ELVARODateTimePicker>(form, "To_Log_Date");
            // The from-date starts at today, so the first query finds only the row InsertUserLog
            // just wrote.
            Assert.AreEqual(DateTime.Today.ToString("MM/dd/yyyy"), from.MDYText);

            // The upper-cased mark still matches, so the description filter ignores case.
            Driver.Set(form, "Log_Desc", mark.ToUpper());
            CollectionAssert.AreEqual(new[] { DateTime.Today.ToString("dd/MM/yyyy") + "|ADMIN|Today " + mark }, Query(form));

            // With only the from-date moved, just the 15 January row is returned.
            from.MDYText = "01/15/2020";
            CollectionAssert.AreEqual(new[] { "15/01/2020|ADMIN|Old " + mark }, Query(form));
            // The to-date takes in its whole day; rows come by date, not by their dd/mm/yyyy text.
            to.MDYText = "02/03/2020";
            CollectionAssert.AreEqual(new[] { "15/01/2020|ADMIN|Old " + mark, "16/01/2020||Super " + mark, "03/02/2020|ADMIN|Late " + mark }, Query(form));

            users.SelectedIndex = 1;
            CollectionAssert.AreEqual(new[] { "16/01/2020||Super " + mark }, Query(form));

            Driver.Set(form, "Log_Desc", "nothing" + mark);
            // No match gives a message box instead of rows, which Query would reject.
            Assert.AreEqual(new[] { "0 record(s) found!!" }, Driver.Run(() => Driver.Click(form, "btnQuery")));
        }

        static List<string> Query(Form form)
        {
            CollectionAssert.IsEmpty(Driver.Run(() => Driver.Click(form, "btnQuery")));
            return Driver.Get<DataGridView>(form, "dataGridView1").Rows.Cast<DataGridViewRow>()
                .Select(r => r.Cells["LogDate"].Value + "|" + r.Cells["UserName"].Value + "|" + r.Cells["LogDesc"].Value).ToList();
        }

        [Test, Timeout(60000)]
        public void TruncateEmptiesTheSettingsTableOnlyWhenConfirmed()
        {
            // Counted before and after, because the log keeps entries from earlier runs.
            const string logged = "SELECT Count(1) FROM User_Log WHERE Log_Desc = 'Main_File Truncated'";
            int before = Dal.GetInteger(logged);
            Dal.RunSqlCommand("INSERT INTO Main_File(Service_Area_Code,Phone_Numbers) Values(1,'555')");
            // Answering No to the confirmation must leave the inserted row in place.
            List<string> texts = Driver.Run(() => Driver.Menu(main, "truncateDatabaseToolStripMenuItem"), DialogResult.No);
            Assert.AreEqual(new[] { "Are you sure want to truncate database?" }, texts);
            Assert.AreNotEqual(0, Dal.GetInteger("SELECT Count(1) FROM Main_File"));

            texts = Driver.Run(() => Driver.Menu(main, "truncateDatabaseToolStripMenuItem"), DialogResult.Yes);
            Assert.AreEqual(new[] { "Are you sure want to truncate database?", "Database truncated successfully!!" }, texts);
            Assert.AreEqual(0, Dal.GetInteger("SELECT Count(1) FROM Main_File"));
            // A confirmed truncate writes exactly one log entry.
            Assert.AreEqual(before + 1, Dal.GetInteger(logged));

            Dal.RunSqlCommand("INSERT INTO Main_File(Service_Area_Code,Phone_Numbers) Values(1,'555')");
            // With the table name blank in the settings, a confirmed truncate reports an invalid
            // setting and the one inserted row survives.
            Driver.SaveSettings("127.0.0.1", "RenlaBex", "renlabex", "renlabex", "", "No");
            texts = Driver.Run(() => Driver.Menu(main, "truncateDatabaseToolStripMenuItem"), DialogResult.Yes);
            Assert.AreEqual(new[] { "Are you sure want to truncate database?", "Invalid setting!!Table name is blank." }, texts);
            Assert.AreEqual(1, Dal.GetInteger("SELECT Count(1) FROM Main_File"));
        }
    }
}
