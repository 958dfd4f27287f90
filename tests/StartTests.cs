/*
 * Covers three areas: super-admin sign-in, which needs no user row, the round trip of settings
 * through the current user's registry and SettingsDAL, and the main window's lifecycle. The
 * lifecycle tests cover the login shown by an unstarted MainFrom, the Exit command and the About
 * box. Driver.Run returns the message box texts an action raised. It also takes a callback that
 * receives a form, and the Cancel and About tests use that callback to work modal windows.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using NUnit.Framework;

namespace RenlaBex.Tests
{
    [TestFixture]
    public class StartTests
    {
        [Test, Timeout(60000)]
        public void SuperAdminSignsInWithoutTheDatabaseAndAWrongPasswordIsRefused()
        {
            // Cleared first, so the assertions below can't pass on a flag or id left set by an
            // earlier test.
            Program.isSuperAdmin = false;
            Program.iUserId = 0;
            var login = new Login();
            login.Show();
            // The super-admin name with a wrong password is refused and leaves isSuperAdmin false.
            // The login window stays visible for another try.
            Driver.Set(login, "User_Name", Program.SuperAdminUserName);
            Driver.Set(login, "Password", "wrong");
            var texts = Driver.Run(() => Driver.Click(login, "btnOK"));
            CollectionAssert.AreEqual(new[] { "Invalid user name or password." }, texts);
            Assert.IsFalse(Program.isSuperAdmin);
            Assert.IsTrue(login.Visible);

            // A blank name gets its own message even while a password is still typed.
            Driver.Set(login, "User_Name", "");
            texts = Driver.Run(() => Driver.Click(login, "btnOK"));
            CollectionAssert.AreEqual(new[] { "User name can not be left blank." }, texts);
            login.Dispose();

            // The right super-admin password sets isSuperAdmin and user id 1000 and leaves no
            // Login window open.
            var main = Driver.Start(Program.SuperAdminUserName, Program.SuperAdminPassword);
            Assert.IsTrue(Program.isSuperAdmin);
            Assert.AreEqual(1000, Program.iUserId);
            Assert.IsFalse(Application.OpenForms.OfType<Login>().Any());
            main.Dispose();
        }

        [Test, Timeout(60000)]
        public void SettingsAreStoredEncodedAndReadBackBySettingsDAL()
        {
            var texts = Driver.SaveSettings("127.0.0.1", "RenlaBex", "renlabex", "renlabex", "Main_File", "Yes");
            CollectionAssert.AreEqual(new[] { "Settings saved successfully." }, texts);

            RegistryKey key = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\ELVAROCcs\DatabaseConfig");
            Assert.AreEqual(SettingsDAL.EncryptString("127.0.0.1"), key.GetValue("Database_Server"));
            Assert.AreNotEqual("127.0.0.1", key.GetValue("Database_Server"));
            key.Close();

            string error;
            // ConnectionString decodes the stored values back into this exact string with an empty
            // error, and it equals Program.ConnectionString.
            Assert.AreEqual("Server=127.0.0.1;Database=RenlaBex;User Id=renlabex;Password =renlabex", SettingsDAL.ConnectionString(out error));
            Assert.AreEqual("", error);
            Assert.AreEqual(Program.ConnectionString, SettingsDAL.ConnectionString(out error));
            Assert.AreEqual("Main_File", SettingsDAL.TableName(out error));
            Assert.IsTrue(SettingsDAL.DataDatewise());

            var settings = new Settings();
            settings.Show();
            // The Settings form shows the decoded password and the saved 'Yes'.
            Assert.AreEqual("renlabex", Driver.Get<Control>(settings, "Password").Text);
            Assert.AreEqual("Yes", Driver.Get<Control>(settings, "Data_Datewise").Text);
            settings.Close();

            // This save is refused for the blank table name, yet DataDatewise reads false
            // afterwards, so the 'No' has still taken effect.
            texts = Driver.SaveSettings("127.0.0.1", "RenlaBex", "renlabex", "renlabex", "", "No");
            CollectionAssert.AreEqual(new[] { "Invalid setting!!Table name is blank." }, texts);
            Assert.IsFalse(SettingsDAL.DataDatewise());
            // A blank user id gets its own refusal.
            texts = Driver.SaveSettings("127.0.0.1", "RenlaBex", "", "renlabex", "Main_File", "No");
            CollectionAssert.AreEqual(new[] { "Invalid setting!!User id is blank." }, texts);
        }

        [Test, Timeout(60000)]
        public void CancelOnLoginEndsTheProgramsMessageLoop()
        {
            // Running the real message loop on an unstarted MainFrom brings up Login. The callback
            // first clicks OK with the name blank, which raises the one message, then clicks
            // Cancel. That ends Application.Run and disposes the main window.
            var main = new MainFrom();
            var texts = Driver.Run(() => Application.Run(main), form =>
            {
                if (form is Login)
                {
                    Driver.Click(form, "btnOK");
                    Driver.Click(form, "btnCancel");
                }
            });
            CollectionAssert.AreEqual(new[] { "User name can not be left blank." }, texts);
            Assert.IsTrue(main.IsDisposed);
        }

        [Test, Timeout(60000)]
        public void ExitClosesTheMainWindow()
        {
            var main = Driver.Start(Program.SuperAdminUserName, Program.SuperAdminPassword);
            // Exit hides the main window and removes it from Application.OpenForms.
            Driver.Run(() => Driver.Menu(main, "exitToolStripMenuItem"));
            Assert.IsFalse(main.Visible);
            Assert.IsFalse(Application.OpenForms.OfType<MainFrom>().Contains(main));
        }

        [Test, Timeout(60000)]
        public void AboutShowsTheAssemblysProductAndVersion()
        {
            var main = Driver.Start(Program.SuperAdminUserName, Program.SuperAdminPassword);
            string product = null, version = null;
            // The About box is modal, so its labels are read and OK is clicked from inside the
            // callback before Run returns.
            Driver.Run(() => Driver.Menu(main, "aboutELVAROCcsToolStripMenuItem"), form =>
            {
                product = Driver.Get<Label>(form, "labelProductName").Text;
                version = Driver.Get<Label>(form, "labelVersion").Text;
                Driver.Click(form, "okButton");
            });
            Assert.AreEqual("RenlaBex", product);
            Assert.AreEqual("Version 1.0.0.0", version);
            main.Dispose();
        }
    }
}
