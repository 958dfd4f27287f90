using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace RenlaBex.Tests
{
    /// <summary>
    /// Drives the real forms: finds controls by name, clicks them, and answers every modal dialog
    /// that opens meanwhile, so that no test waits on one.
    /// </summary>
    static class Driver
    {
        public static T Get<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true).Single();
        }

        public static void Set(Control root, string name, string text)
        {
            Get<Control>(root, name).Text = text;
        }

        public static void Click(Control root, string name)
        {
            Get<Button>(root, name).PerformClick();
        }

        public static void Menu(Form main, string name)
        {
            ((ToolStripMenuItem)main.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(main)).PerformClick();
        }

        /// <summary>Opens an MDI child through its menu item; returns it and the messages shown.</summary>
        public static Form Child(MainFrom main, string menu, List<string> messages = null)
        {
            var texts = Run(() => Menu(main, menu));
            if (messages != null)
                messages.AddRange(texts);
            return main.MdiChildren.Last();
        }

        /// <summary>
        /// Runs the action; each message box shown meanwhile is answered in turn with the answers
        /// (OK once they run out) and its text returned; each other modal form is handed to onForm,
        /// from the form's message loop (Mono does not tick a timer again while its tick runs).
        /// </summary>
        public static List<string> Run(Action action, Action<Form> onForm, params DialogResult[] answers)
        {
            var texts = new List<string>();
            var seen = new HashSet<Form>();
            Exception failure = null;
            var timer = new Timer { Interval = 30 };
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (!form.Modal || !form.Visible || !seen.Add(form))
                        continue;
                    FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    if (text != null)
                    {
                        texts.Add((string)text.GetValue(form));
                        form.DialogResult = texts.Count <= answers.Length ? answers[texts.Count - 1] : DialogResult.OK;
                    }
                    else if (onForm != null)
                        form.BeginInvoke((MethodInvoker)delegate
                        {
                            try
                            {
                                onForm(form);
                            }
                            catch (Exception e)
                            {
                                failure = e;
                                form.Close();
                            }
                        });
                }
            };
            timer.Start();
            try
            {
                action();
                Pump();
                if (failure != null)
                    throw new Exception("answering a dialog failed", failure);
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
            }
            return texts;
        }

        public static List<string> Run(Action action, params DialogResult[] answers)
        {
            return Run(action, null, answers);
        }

        public static void Pump()
        {
            for (int i = 0; i < 5; i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Starts the program's main window and signs in through its Login dialog.
        /// </summary>
        public static MainFrom Start(string user, string password, List<string> messages = null)
        {
            var main = new MainFrom();
            var texts = Run(() => main.Show(), form =>
            {
                if (form is Login)
                {
                    Set(form, "User_Name", user);
                    Set(form, "Password", password);
                    Click(form, "btnOK");
                }
            });
            if (messages != null)
                messages.AddRange(texts);
            return main;
        }

        /// <summary>
        /// Enters the settings through the Settings form as the super admin does.
        /// </summary>
        public static List<string> SaveSettings(string server, string database, string user, string password, string table, string datewise)
        {
            var settings = new Settings();
            settings.Show();
            Set(settings, "Database_Server", server);
            Set(settings, "Database_Name", database);
            Set(settings, "User_Id", user);
            Set(settings, "Password", password);
            Set(settings, "Table_Name", table);
            Set(settings, "Data_Datewise", datewise);
            var texts = Run(() => Click(settings, "btnSave"));
            settings.Close();
            return texts;
        }
    }
}
