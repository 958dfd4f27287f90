using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace RenlaBex
{
    public class AboutBox1 : Form
    {
        private Label labelProductName;
        private Label labelVersion;
        private Label labelCopyright;
        private Label labelCompanyName;
        private TextBox textBoxDescription;
        private Button okButton;

        private IContainer components = null;

        public AboutBox1()
        {
            InitializeComponent();
            Assembly assembly = Assembly.GetExecutingAssembly();
            this.Text = "About " + AssemblyAttribute<AssemblyTitleAttribute>(assembly).Title;
            this.labelProductName.Text = AssemblyAttribute<AssemblyProductAttribute>(assembly).Product;
            this.labelVersion.Text = "Version " + assembly.GetName().Version;
            this.labelCopyright.Text = AssemblyAttribute<AssemblyCopyrightAttribute>(assembly).Copyright;
            this.labelCompanyName.Text = AssemblyAttribute<AssemblyCompanyAttribute>(assembly).Company;
            this.textBoxDescription.Text = AssemblyAttribute<AssemblyDescriptionAttribute>(assembly).Description;
        }

        /// <summary>
        /// Returns the assembly's attribute of type T, or null when it isn't declared. The
        /// constructor reads a property of each result directly, so a missing attribute throws
        /// NullReferenceException there.
        /// </summary>
        private static T AssemblyAttribute<T>(Assembly assembly) where T : Attribute
        {
            return (T)Attribute.GetCustomAttribute(assembly, typeof(T));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.labelProductName = new Label();
            this.labelVersion = new Label();
            this.labelCopyright = new Label();
            this.labelCompanyName = new Label();
            this.textBoxDescription = new TextBox();
            this.okButton = new Button();
            this.SuspendLayout();
            // 
            // labels, one row each
            // 
            this.labelProductName.Location = new Point(12, 12);
            this.labelProductName.Name = "labelProductName";
            this.labelProductName.Size = new Size(300, 17);
            this.labelVersion.Location = new Point(12, 36);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Size = new Size(300, 17);
            this.labelCopyright.Location = new Point(12, 60);
            this.labelCopyright.Name = "labelCopyright";
            this.labelCopyright.Size = new Size(300, 17);
            this.labelCompanyName.Location = new Point(12, 84);
            this.labelCompanyName.Name = "labelCompanyName";
            this.labelCompanyName.Size = new Size(300, 17);
            // 
            // textBoxDescription
            // 
            this.textBoxDescription.Location = new Point(12, 108);
            this.textBoxDescription.Multiline = true;
            this.textBoxDescription.Name = "textBoxDescription";
            this.textBoxDescription.ReadOnly = true;
            this.textBoxDescription.ScrollBars = ScrollBars.Both;
            this.textBoxDescription.Size = new Size(300, 80);
            this.textBoxDescription.TabStop = false;
            // 
            // okButton
            // 
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Location = new Point(237, 198);
            this.okButton.Name = "okButton";
            this.okButton.Size = new Size(75, 23);
            this.okButton.TabIndex = 0;
            this.okButton.Text = "&OK";
            // 
            // AboutBox1
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.okButton;
            this.ClientSize = new Size(324, 232);
            this.Controls.Add(this.labelProductName);
            this.Controls.Add(this.labelVersion);
            this.Controls.Add(this.labelCopyright);
            this.Controls.Add(this.labelCompanyName);
            this.Controls.Add(this.textBoxDescription);
            this.Controls.Add(this.okButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutBox1";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
