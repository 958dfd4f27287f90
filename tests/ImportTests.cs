/*
 * Imports CSV files through the Import File menu and checks what lands in Main_File. Import saves
 * the settings, writes the lines to a temporary file, signs in and empties the table. It then lets
 * Driver.Run open the import form, pick the file in the file dialog and upload it, and returns the
 * status text the form finally shows. Rows reads the table back in a fixed order for comparison.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NUnit.Framework;

namespace RenlaBex.Tests
{
    /// <summary>Transaction > Import File against the stand-in, with the file picked in the file dialog.</summary>
    [TestFixture]
    public class ImportTests
    {
        static readonly ELVAROSqlServerDAL Dal = new ELVAROSqlServerDAL();
        const string Header = "Service_Area_Code,Phone_Numbers,Preferences,Opstype,Phone_Type";

        static string Import(bool datewise, params string[] lines)
        {
            Driver.SaveSettings("127.0.0.1", "RenlaBex", "renlabex", "renlabex", "Main_File", datewise ? "Yes" : "No");
            // Ticks make the file name unique per run; the name is checked in the log and masked
            // in the returned status.
            string path = Path.Combine(Path.GetTempPath(), "import" + DateTime.Now.Ticks + ".csv");
            File.WriteAllLines(path, lines);
            MainFrom main = Driver.Start("ADMIN", "ADMIN");
            Dal.RunSqlCommand("Truncate Table Main_File");
            string status = null;
            // Two modal forms reach this handler: the import form, and the file dialog that
            // btnSelectFile opens from inside it. The first message box is answered Yes, any later
            // ones OK.
            Driver.Run(() => Driver.Menu(main, "importFileToolStripMenuItem"), form =>
            {
                if (form is ImportMainFile)
                {
                    Driver.Click(form, "btnSelectFile");
                    Driver.Click(form, "btnUpload");
                    TextBox label = Driver.Get<TextBox>(form, "lblStatus");
                    var poll = new System.Windows.Forms.Timer { Interval = 50 };
                    poll.Tick += delegate
                    {
                        // The upload is not awaited, so the status box is polled until it shows
                        // one of the three end texts. Closing the form then ends the menu's modal
                        // loop and lets Run return.
                        if (!new[] { "successfully!!", "not found!!", "Error :" }.Any(label.Text.Contains))
                            return;
                        poll.Stop();
                        status = label.Text;
                        form.Close();
                    };
                    poll.Start();
                }
                else
                {
                    // Any other modal form is taken as the file dialog. The path goes into its one
                    // empty ComboBox, matched by exact type so that derived combo boxes are passed
                    // over.
                    form.Controls.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.Text == "").Text = path;
                    form.Controls.OfType<Button>().First(b => b.Text == "Open").PerformClick();
                }
            }, DialogResult.Yes);
            main.Dispose();
            // lines.Length counts the header too, so three data lines are logged as '4 record(s)
            // found.Filename ...'. This row must exist even when a column is missing.
            Assert.AreEqual(1, Dal.GetInteger("SELECT Count(1) FROM User_Log WHERE Log_Desc = '" + lines.Length + " record(s) found.Filename " + Path.GetFileName(path) + "'"));
            return status.Replace(Path.GetFileName(path), "F");
        }

        /// <summary>
        /// Ordered by phone number and then by area code, with each row joined by commas in header
        /// order.
        /// </summary>
        static List<string> Rows()
        {
            return Dal.GetDataTable("SELECT Service_Area_Code,Phone_Numbers,Preferences,Opstype,Phone_Type FROM Main_File ORDER BY Phone_Numbers,Service_Area_Code")
                .Rows.Cast<DataRow>().Select(r => string.Join(",", r.ItemArray)).ToList();
        }

        [Test, Timeout(90000)]
        public void UpsertModeUpdatesARepeatedPhoneNumber()
        {
            // Without datewise, 5550001 appears twice. The later line, area 13, replaces the
            // earlier one, so two rows remain though three are reported processed.
            string status = Import(false, Header, "11,5550001,P1,A,1", "12,5550002,P2,B,2", "13,5550001,P3,C,3");
            Assert.AreEqual("3 Records(s) processed from file F successfully!!", status);
            CollectionAssert.AreEqual(new[] { "13,5550001,P3,C,3", "12,5550002,P2,B,2" }, Rows());
            Assert.AreEqual(0, Dal.GetInteger("SELECT Count(1) FROM Main_File WHERE Up_Date IS NULL"));
        }

        [Test, Timeout(90000)]
        public void DatewiseModeInsertsEveryLineAndANumberThatIsNoWholeNumberAsZero()
        {
            // In datewise mode both 5550001 lines are kept, and the non-integer values 1.5 and '-'
            // are stored as 0.
            string status = Import(true, Header, "11,5550001,P1,A,1", "13,5550001,P3,C,3", "1.5,5550004,P4,D,-");
            Assert.AreEqual("3 Records(s) processed from file F successfully!!", status);
            CollectionAssert.AreEqual(new[] { "11,5550001,P1,A,1", "13,5550001,P3,C,3", "0,5550004,P4,D,0" }, Rows());
        }

        [Test, Timeout(90000)]
        public void AMissingColumnImportsNothing()
        {
            // Opstype is absent from the header, so the import stops at that column and the table
            // stays empty.
            string status = Import(false, "Service_Area_Code,Phone_Numbers,Preferences,Phone_Type", "11,5550001,P1,1");
            Assert.AreEqual("Column Opstype not found!!", status);
            CollectionAssert.IsEmpty(Rows());
        }

        [Test, Timeout(90000)]
        public void ColumnsAreReadByTheirHeaderInAnyOrderCaseAndSpacing()
        {
            // Headers match columns in any order, in any letter case, and with a space in place of
            // an underscore.
            string status = Import(false, "phone numbers,OPSTYPE,Service Area Code,Phone_Type,preferences", "5550003,D,14,4,P4");
            Assert.AreEqual("1 Records(s) processed from file F successfully!!", status);
            CollectionAssert.AreEqual(new[] { "14,5550003,P4,D,4" }, Rows());
        }
    }
}
