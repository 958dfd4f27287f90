using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
namespace RenlaBex
{
    partial class MainFrom
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem settingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem userMasterToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem transactionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem importFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem truncateDatabaseToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem systemToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutELVAROCcsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem reportToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem userLogToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem changePasswordToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainFrom));

            this.menuStrip = new MenuStrip();
            this.fileToolStripMenuItem = new ToolStripMenuItem();
            this.settingsToolStripMenuItem = new ToolStripMenuItem();
            this.userMasterToolStripMenuItem = new ToolStripMenuItem();
            this.changePasswordToolStripMenuItem = new ToolStripMenuItem();
            this.exitToolStripMenuItem = new ToolStripMenuItem();
            this.transactionToolStripMenuItem = new ToolStripMenuItem();
            this.importFileToolStripMenuItem = new ToolStripMenuItem();
            this.truncateDatabaseToolStripMenuItem = new ToolStripMenuItem();
            this.reportToolStripMenuItem = new ToolStripMenuItem();
            this.userLogToolStripMenuItem = new ToolStripMenuItem();
            this.systemToolStripMenuItem = new ToolStripMenuItem();
            this.aboutELVAROCcsToolStripMenuItem = new ToolStripMenuItem();
            this.statusStrip = new StatusStrip();
            this.toolStripStatusLabel = new ToolStripStatusLabel();
            this.toolTip = new ToolTip(this.components);
            menuStrip.SuspendLayout();
            statusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.transactionToolStripMenuItem,
            this.reportToolStripMenuItem,
            this.systemToolStripMenuItem});
            this.menuStrip.Location = new Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new Size(632, 24);
            this.menuStrip.TabIndex = 0;
            this.menuStrip.Text = "MenuStrip";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.settingsToolStripMenuItem,
            this.userMasterToolStripMenuItem,
            this.changePasswordToolStripMenuItem,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new Size(35, 20);
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // settingsToolStripMenuItem
            // 
            this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            this.settingsToolStripMenuItem.Size = new Size(160, 22);
            this.settingsToolStripMenuItem.Text = "&Settings";
            this.settingsToolStripMenuItem.Click += new EventHandler(this.settingsToolStripMenuItem_Click);
            // 
            // userMasterToolStripMenuItem
            // 
            this.userMasterToolStripMenuItem.Name = "userMasterToolStripMenuItem";
            this.userMasterToolStripMenuItem.Size = new Size(160, 22);
            this.userMasterToolStripMenuItem.Text = "&User Master";
            this.userMasterToolStripMenuItem.Click += new EventHandler(this.userMasterToolStripMenuItem_Click);
            // 
            // changePasswordToolStripMenuItem
            // 
            this.changePasswordToolStripMenuItem.Name = "changePasswordToolStripMenuItem";
            this.changePasswordToolStripMenuItem.Size = new Size(160, 22);
            this.changePasswordToolStripMenuItem.Text = "Change &Password";
            this.changePasswordToolStripMenuItem.Click += new EventHandler(this.changePasswordToolStripMenuItem_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new Size(160, 22);
            this.exitToolStripMenuItem.Text = "&Exit";
            this.exitToolStripMenuItem.Click += new EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // transactionToolStripMenuItem
            // 
            this.transactionToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.importFileToolStripMenuItem,
            this.truncateDatabaseToolStripMenuItem});
            this.transactionToolStripMenuItem.Name = "transactionToolStripMenuItem";
            this.transactionToolStripMenuItem.Size = new Size(75, 20);
            this.transactionToolStripMenuItem.Text = "&Transaction";
            // 
            // importFileToolStripMenuItem
            // 
            this.importFileToolStripMenuItem.Name = "importFileToolStripMenuItem";
            this.importFileToolStripMenuItem.Size = new Size(166, 22);
            this.importFileToolStripMenuItem.Text = "&Import File";
            this.importFileToolStripMenuItem.Click += new EventHandler(this.importFileToolStripMenuItem_Click);
            // 
            // truncateDatabaseToolStripMenuItem
            // 
            this.truncateDatabaseToolStripMenuItem.Name = "truncateDatabaseToolStripMenuItem";
            this.truncateDatabaseToolStripMenuItem.Size = new Size(166, 22);
            this.truncateDatabaseToolStripMenuItem.Text = "&Truncate Database";
            this.truncateDatabaseToolStripMenuItem.Click += new EventHandler(this.truncateDatabaseToolStripMenuItem_Click);
            // 
            // reportToolStripMenuItem
            // 
            this.reportToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.userLogToolStripMenuItem});
            this.reportToolStripMenuItem.Name = "reportToolStripMenuItem";
            this.reportToolStripMenuItem.Size = new Size(52, 20);
            this.reportToolStripMenuItem.Text = "&Report";
            // 
            // userLogToolStripMenuItem
            // 
            this.userLogToolStripMenuItem.Name = "userLogToolStripMenuItem";
            this.userLogToolStripMenuItem.Size = new Size(116, 22);
            this.userLogToolStripMenuItem.Text = "&User Log";
            this.userLogToolStripMenuItem.Click += new EventHandler(this.userLogToolStripMenuItem_Click);
            // 
            // systemToolStripMenuItem
            // 
            this.systemToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.aboutELVAROCcsToolStripMenuItem});
            this.systemToolStripMenuItem.Name = "systemToolStripMenuItem";
            this.systemToolStripMenuItem.Size = new Size(54, 20);
            this.systemToolStripMenuItem.Text = "&System";
            // 
            // aboutELVAROCcsToolStripMenuItem
            // 
            this.aboutELVAROCcsToolStripMenuItem.Name = "aboutELVAROCcsToolStripMenuItem";
            this.aboutELVAROCcsToolStripMenuItem.Size = new Size(152, 22);
            this.aboutELVAROCcsToolStripMenuItem.Text = "About ELVAROCcs";
            this.aboutELVAROCcsToolStripMenuItem.Click += new EventHandler(this.aboutELVAROCcsToolStripMenuItem_Click);
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new ToolStripItem[] {
            this.toolStripStatusLabel});
            this.statusStrip.Location = new Point(0, 431);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new Size(632, 22);
            this.statusStrip.TabIndex = 2;
            this.statusStrip.Text = "StatusStrip";
            // 
            // toolStripStatusLabel
            // 
            this.toolStripStatusLabel.Name = "toolStripStatusLabel";
            this.toolStripStatusLabel.Size = new Size(38, 17);
            this.toolStripStatusLabel.Text = "Status";
            // 
            // MainFrom
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackgroundImage = global::RenlaBex.Properties.Resources.ELVAROSoftwares;
            this.BackgroundImageLayout = ImageLayout.Center;
            this.ClientSize = new Size(632, 453);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.menuStrip);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.menuStrip;
            this.Name = "MainFrom";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "RenlaBex";
            this.WindowState = FormWindowState.Maximized;
            this.Load += new EventHandler(this.MainFrom_Load);
            menuStrip.ResumeLayout(false);
            menuStrip.PerformLayout();
            statusStrip.ResumeLayout(false);
            statusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion




    }
}
