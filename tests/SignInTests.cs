/*
 * Drives the Login window, the change-password child window and MainFrom's private permission
 * check through Driver, then compares the message box texts each action raised. The tests also
 * check the user id and super-admin flag that sign-in leaves in Program. Rows the tests need come
 * from Db, which points Program.ConnectionString at the saved settings before each query. Db
 * inserts users whose password is their own name, so a test can sign in as a user it has just
 * created.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using NUnit.Framework;

namespace RenlaBex.Tests
{
    /// <summary>Sign-in, change password and permissions against the SQL Server stand-in.</summary>
    [TestFixture]
    public class SignInTests
    {
        [SetUp]
        public void Settings()
        {
            // Runs before each test, so the settings that the first test rewrites with a wrong
            // database password are restored before the next test runs.
            Driver.SaveSettings("127.0.0.1", "RenlaBex", "renlabex", "renlabex", "Main_File", "No");
        }

        [Test, Timeout(60000)]
        public void AdminSignsInAgainstUserMasterAndAWrongPasswordOrDatabaseLoginIsRefused()
        {
            var main = Driver.Start("admin", "ADMIN");
            // ADMIN is an ordinary row in User_Master, not the super admin, and its User_Id
            // becomes Program.iUserId.
            Assert.IsFalse(Program.isSuperAdmin);
            Assert.AreEqual(Db.UserId("ADMIN"), Program.iUserId);
            main.Dispose();

            // 'admin' against the stored 'ADMIN' fails, so the password comparison is
            // case-sensitive. An unknown user name gets the very same message, so the two failures
            // look alike.
            Assert.AreEqual(new[] { "Invalid user name or password." }, SignIn("ADMIN", "admin"));
            Assert.AreEqual(new[] { "Invalid user name or password." }, SignIn("nobody", "ADMIN"));

            // With a wrong database password, sign-in shows SQL Server's own login error. Only the
            // start of that message is checked.
            Driver.SaveSettings("127.0.0.1", "RenlaBex", "renlabex", "wrong", "Main_File", "No");
            List<string> texts = SignIn("ADMIN", "ADMIN");
            Assert.AreEqual(1, texts.Count);
            StringAssert.StartsWith("Login failed for user 'renlabex'.", texts[0]);
        }

        [Test, Timeout(60000)]
        public void ChangePasswordStoresTheNewPasswordOnlyWhenTheOldOneAndTheConfirmationFit()
        {
            // Ticks give a name that is new on each run, and AddUser stores that name as the
            // password too.
            string user = Db.AddUser("pw" + DateTime.Now.Ticks, false);
            var main = Driver.Start(user, user);
            Assert.AreEqual(Db.UserId(user), Program.iUserId);

            // Each call has exactly one problem, so each message belongs to one check. Signing in
            // with 'secret' afterwards is still refused, which shows that none of the three failed
            // saves changed the stored password.
            Assert.AreEqual(new[] { "New password and confirm password do not match." }, Change(main, user, "secret", "other"));
            Assert.AreEqual(new[] { "Old password is not correct." }, Change(main, "wrong", "secret", "secret"));
            Assert.AreEqual(new[] { "New password can not be left blank." }, Change(main, user, "", ""));
            Assert.AreEqual(new[] { "Invalid user name or password." }, SignIn(user, "secret"));

            // 'Secret' differs from 'secret' only in case. The sign-ins below show that the old
            // password stops working, the lower-case form is refused, and only the exact new text
            // is accepted.
            Assert.AreEqual(new[] { "Password changed successfully." }, Change(main, user, "Secret", "Secret"));
            Assert.AreEqual(new[] { "Invalid user name or password." }, SignIn(user, user));
            Assert.AreEqual(new[] { "Invalid user name or password." }, SignIn(user, "secret"));
            // An empty list means sign-in went through without any message box.
            Assert.AreEqual(new string[0], SignIn(user, "Secret"));
            main.Dispose();
        }

        [Test, Timeout(60000)]
        public void PermissionsFollowTheUsersFlagsAndAdminGetsAllButSettings()
        {
            var main = Driver.Start("ADMIN", "ADMIN");
            // ADMIN passes these four checks with no message, yet Settings is refused with one
            // box.
            foreach (string form in new[] { "UserMaster", "ImportData", "TruncateData", "UserLog" })
                Assert.IsTrue(Authenticate(main, form, 0), form);
            Assert.IsFalse(Authenticate(main, "Settings", 1));
            main.Dispose();

            // A user created without the import flag is refused both ImportData and UserLog.
            string plain = Db.AddUser("noimport" + DateTime.Now.Ticks, false);
            main = Driver.Start(plain, plain);
            Assert.IsFalse(Authenticate(main, "ImportData", 1));
            Assert.IsFalse(Authenticate(main, "UserLog", 1));
            main.Dispose();

            // Only Can_Import_Data is set, so ImportData passes while TruncateData is still
            // refused.
            string importer = Db.AddUser("import" + DateTime.Now.Ticks, true);
            main = Driver.Start(importer, importer);
            Assert.IsTrue(Authenticate(main, "ImportData", 0));
            Assert.IsFalse(Authenticate(main, "TruncateData", 1));
            main.Dispose();
        }

        /// <summary>
        /// Invokes MainFrom's non-public AuthenticateUser(form) by reflection inside Driver.Run and
        /// captures its bool through the closure. When messages is 0, no box may appear; otherwise
        /// exactly one 'not authorize' box must appear.
        /// </summary>
        static bool Authenticate(MainFrom main, string form, int messages)
        {
            bool allowed = false;
            var texts = Driver.Run(() => allowed = (bool)typeof(MainFrom).GetMethod("AuthenticateUser", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, new object[] { form }));
            Assert.AreEqual(messages == 0 ? new string[0] : new[] { "You are not authorize." }, texts);
            return allowed;
        }

        /// <summary>
        /// Types the credentials into a fresh Login window, clicks OK and returns the box texts.
        /// The window is disposed afterwards whether sign-in worked or not.
        /// </summary>
        static List<string> SignIn(string user, string password)
        {
            var login = new Login();
            login.Show();
            Driver.Set(login, "User_Name", user);
            Driver.Set(login, "Password", password);
            var texts = Driver.Run(() => Driver.Click(login, "btnOK"));
            login.Dispose();
            return texts;
        }

        static List<string> Change(MainFrom main, string old, string password, string confirm)
        {
            Driver.Menu(main, "changePasswordToolStripMenuItem");
            // The menu opens the form as an MDI child. When no child is active, the last entry in
            // MdiChildren is taken as the one just opened.
            Form form = main.ActiveMdiChild ?? main.MdiChildren[main.MdiChildren.Length - 1];
            Driver.Set(form, "Old_Password", old);
            Driver.Set(form, "New_Password", password);
            Driver.Set(form, "Confirm_Password", confirm);
            var texts = Driver.Run(() => Driver.Click(form, "btnSave"));
            form.Dispose();
            return texts;
        }
    }

    /// <summary>Rows the tests need, written with the program's own DAL and SQL.</summary>
    static class Db
    {
        /// <summary>
        /// Shared by all helpers. Each helper sets Program.ConnectionString from the saved settings
        /// before using it.
        /// </summary>
        static readonly ELVAROSqlServerDAL Dal = new ELVAROSqlServerDAL();

        public static int UserId(string user)
        {
            Program.ConnectionString = Connection();
            return Dal.GetInteger("SELECT User_Id FROM User_Master WHERE User_Name = '" + user + "'");
        }

        /// <summary>A new user whose password is its name, as User Master makes them.</summary>
        public static string AddUser(string user, bool canImport)
        {
            Program.ConnectionString = Connection();
            // The password is encrypted on the server with EncryptByPassPhrase from the user's own
            // name. canImport enters the SQL as 'True' or 'False', which is bool's text form.
            Dal.RunSqlCommand("INSERT INTO User_Master (User_Name,Password,Can_Import_Data) Values('" + user + "',EncryptByPassPhrase('PASSPHRASE_PLACEHOLDER','" + user + "'),'" + canImport + "')");
            return user;
        }

        public static string Connection()
        {
            string error;
            // The error text SettingsDAL reports is ignored here.
            return SettingsDAL.ConnectionString(out error);
        }
    }
}
