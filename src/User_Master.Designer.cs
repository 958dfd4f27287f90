using RenlaBex;
using RenlaBex.Wins;

partial class User_Master
{
    private System.ComponentModel.IContainer components = null;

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
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(User_Master));
        this.panel1 = new System.Windows.Forms.Panel();
        this.elvaroLabelType24 = new ELVAROLabelType2();
        this.Can_View_User_Master = new ELVAROCheckBox();
        this.elvaroLabelType22 = new ELVAROLabelType2();
        this.Can_View_User_Log = new ELVAROCheckBox();
        this.elvaroLabelType21 = new ELVAROLabelType2();
        this.Can_Truncate_Data = new ELVAROCheckBox();
        this.elvaroLabelType213 = new ELVAROLabelType2();
        this.Can_Import_Data = new ELVAROCheckBox();
        this.User_Name = new ELVAROTextBox();
        this.ELVAROLabelType23 = new ELVAROLabelType2();
        this.UniqueId = new ELVAROLabelType2();
        this.pnlSearch = new System.Windows.Forms.Panel();
        this.btnFindPrvus = new System.Windows.Forms.Button();
        this.btnFindLast = new System.Windows.Forms.Button();
        this.label3 = new System.Windows.Forms.Label();
        this.label4 = new System.Windows.Forms.Label();
        this.btnFindNext = new System.Windows.Forms.Button();
        this.Search_Condition = new ELVAROComboBox();
        this.Search_In = new ELVAROComboBox();
        this.btnFindCancel = new System.Windows.Forms.Button();
        this.btnFind = new System.Windows.Forms.Button();
        this.Search_ForCombo = new ELVAROComboBox();
        this.Search_For_DTP = new ELVARODateTimePicker();
        this.Search_For = new ELVAROTextBox();
        this.pnlCmdButtons = new System.Windows.Forms.Panel();
        this.btnSearch = new System.Windows.Forms.Button();
        this.btnLast = new System.Windows.Forms.Button();
        this.btnSave = new System.Windows.Forms.Button();
        this.btnCancel = new System.Windows.Forms.Button();
        this.btnPrevious = new System.Windows.Forms.Button();
        this.btnEdit = new System.Windows.Forms.Button();
        this.btnDelete = new System.Windows.Forms.Button();
        this.btnNext = new System.Windows.Forms.Button();
        this.btnFirst = new System.Windows.Forms.Button();
        this.btnNew = new System.Windows.Forms.Button();
        ((System.ComponentModel.ISupportInitialize)(this.dtMain)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.dtTemp)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.dtSearch)).BeginInit();
        this.panel1.SuspendLayout();
        this.pnlSearch.SuspendLayout();
        this.pnlCmdButtons.SuspendLayout();
        this.SuspendLayout();
        // 
        // panel1
        // 
        this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.panel1.Controls.Add(this.elvaroLabelType24);
        this.panel1.Controls.Add(this.Can_View_User_Master);
        this.panel1.Controls.Add(this.elvaroLabelType22);
        this.panel1.Controls.Add(this.Can_View_User_Log);
        this.panel1.Controls.Add(this.elvaroLabelType21);
        this.panel1.Controls.Add(this.Can_Truncate_Data);
        this.panel1.Controls.Add(this.elvaroLabelType213);
        this.panel1.Controls.Add(this.Can_Import_Data);
        this.panel1.Controls.Add(this.User_Name);
        this.panel1.Controls.Add(this.ELVAROLabelType23);
        this.panel1.Controls.Add(this.UniqueId);
        this.panel1.Location = new System.Drawing.Point(2, 43);
        this.panel1.Name = "panel1";
        this.panel1.Size = new System.Drawing.Size(433, 90);
        this.panel1.TabIndex = 0;
        // 
        // elvaroLabelType24
        // 
        this.elvaroLabelType24.AutoSize = true;
        this.elvaroLabelType24.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.elvaroLabelType24.ForeColor = System.Drawing.Color.Black;
        this.elvaroLabelType24.Location = new System.Drawing.Point(225, 56);
        this.elvaroLabelType24.Name = "elvaroLabelType24";
        this.elvaroLabelType24.Size = new System.Drawing.Size(112, 13);
        this.elvaroLabelType24.TabIndex = 75;
        this.elvaroLabelType24.Text = "Can View User Master";
        this.elvaroLabelType24.zDataValueMember = "";
        this.elvaroLabelType24.zDataValueMemberType = "C";
        // 
        // Can_View_User_Master
        // 
        this.Can_View_User_Master.AutoSize = true;
        this.Can_View_User_Master.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.Can_View_User_Master.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.Can_View_User_Master.ForeColor = System.Drawing.Color.Black;
        this.Can_View_User_Master.Location = new System.Drawing.Point(339, 54);
        this.Can_View_User_Master.Name = "Can_View_User_Master";
        this.Can_View_User_Master.Size = new System.Drawing.Size(43, 17);
        this.Can_View_User_Master.TabIndex = 74;
        this.Can_View_User_Master.Text = "Yes";
        this.Can_View_User_Master.UseVisualStyleBackColor = true;
        this.Can_View_User_Master.zDataValueMember = "Can_View_User_Master";
        this.Can_View_User_Master.zDataValueMemberType = "C";
        this.Can_View_User_Master.zValue = false;
        // 
        // elvaroLabelType22
        // 
        this.elvaroLabelType22.AutoSize = true;
        this.elvaroLabelType22.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.elvaroLabelType22.ForeColor = System.Drawing.Color.Black;
        this.elvaroLabelType22.Location = new System.Drawing.Point(69, 54);
        this.elvaroLabelType22.Name = "elvaroLabelType22";
        this.elvaroLabelType22.Size = new System.Drawing.Size(98, 13);
        this.elvaroLabelType22.TabIndex = 73;
        this.elvaroLabelType22.Text = "Can View User Log";
        this.elvaroLabelType22.zDataValueMember = "";
        this.elvaroLabelType22.zDataValueMemberType = "C";
        // 
        // Can_View_User_Log
        // 
        this.Can_View_User_Log.AutoSize = true;
        this.Can_View_User_Log.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.Can_View_User_Log.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.Can_View_User_Log.ForeColor = System.Drawing.Color.Black;
        this.Can_View_User_Log.Location = new System.Drawing.Point(176, 52);
        this.Can_View_User_Log.Name = "Can_View_User_Log";
        this.Can_View_User_Log.Size = new System.Drawing.Size(43, 17);
        this.Can_View_User_Log.TabIndex = 72;
        this.Can_View_User_Log.Text = "Yes";
        this.Can_View_User_Log.UseVisualStyleBackColor = true;
        this.Can_View_User_Log.zDataValueMember = "Can_View_User_Log";
        this.Can_View_User_Log.zDataValueMemberType = "C";
        this.Can_View_User_Log.zValue = false;
        // 
        // elvaroLabelType21
        // 
        this.elvaroLabelType21.AutoSize = true;
        this.elvaroLabelType21.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.elvaroLabelType21.ForeColor = System.Drawing.Color.Black;
        this.elvaroLabelType21.Location = new System.Drawing.Point(225, 36);
        this.elvaroLabelType21.Name = "elvaroLabelType21";
        this.elvaroLabelType21.Size = new System.Drawing.Size(98, 13);
        this.elvaroLabelType21.TabIndex = 71;
        this.elvaroLabelType21.Text = "Can Truncate Data";
        this.elvaroLabelType21.zDataValueMember = "";
        this.elvaroLabelType21.zDataValueMemberType = "C";
        // 
        // Can_Truncate_Data
        // 
        this.Can_Truncate_Data.AutoSize = true;
        this.Can_Truncate_Data.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.Can_Truncate_Data.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.Can_Truncate_Data.ForeColor = System.Drawing.Color.Black;
        this.Can_Truncate_Data.Location = new System.Drawing.Point(339, 34);
        this.Can_Truncate_Data.Name = "Can_Truncate_Data";
        this.Can_Truncate_Data.Size = new System.Drawing.Size(43, 17);
        this.Can_Truncate_Data.TabIndex = 70;
        this.Can_Truncate_Data.Text = "Yes";
        this.Can_Truncate_Data.UseVisualStyleBackColor = true;
        this.Can_Truncate_Data.zDataValueMember = "Can_Truncate_Data";
        this.Can_Truncate_Data.zDataValueMemberType = "C";
        this.Can_Truncate_Data.zValue = false;
        // 
        // elvaroLabelType213
        // 
        this.elvaroLabelType213.AutoSize = true;
        this.elvaroLabelType213.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.elvaroLabelType213.ForeColor = System.Drawing.Color.Black;
        this.elvaroLabelType213.Location = new System.Drawing.Point(69, 34);
        this.elvaroLabelType213.Name = "elvaroLabelType213";
        this.elvaroLabelType213.Size = new System.Drawing.Size(84, 13);
        this.elvaroLabelType213.TabIndex = 69;
        this.elvaroLabelType213.Text = "Can Import Data";
        this.elvaroLabelType213.zDataValueMember = "";
        this.elvaroLabelType213.zDataValueMemberType = "C";
        // 
        // Can_Import_Data
        // 
        this.Can_Import_Data.AutoSize = true;
        this.Can_Import_Data.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.Can_Import_Data.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.Can_Import_Data.ForeColor = System.Drawing.Color.Black;
        this.Can_Import_Data.Location = new System.Drawing.Point(176, 32);
        this.Can_Import_Data.Name = "Can_Import_Data";
        this.Can_Import_Data.Size = new System.Drawing.Size(43, 17);
        this.Can_Import_Data.TabIndex = 68;
        this.Can_Import_Data.Text = "Yes";
        this.Can_Import_Data.UseVisualStyleBackColor = true;
        this.Can_Import_Data.zDataValueMember = "Can_Import_Data";
        this.Can_Import_Data.zDataValueMemberType = "C";
        this.Can_Import_Data.zValue = false;
        // 
        // User_Name
        // 
        this.User_Name.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.User_Name.Location = new System.Drawing.Point(174, 8);
        this.User_Name.Name = "User_Name";
        this.User_Name.Size = new System.Drawing.Size(208, 20);
        this.User_Name.TabIndex = 1;
        this.User_Name.zAllowDecimal = false;
        this.User_Name.zAllowNegitive = false;
        this.User_Name.zAllowSpace = true;
        this.User_Name.zAllUpper = true;
        this.User_Name.zDataValueMember = "User_Name";
        this.User_Name.zDataValueMemberType = "C";
        this.User_Name.zDecimalLength = 2;
        this.User_Name.zIsNumeric = false;
        this.User_Name.Leave += new System.EventHandler(this.User_Name_Leave);
        // 
        // ELVAROLabelType23
        // 
        this.ELVAROLabelType23.AutoSize = true;
        this.ELVAROLabelType23.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.ELVAROLabelType23.ForeColor = System.Drawing.Color.Black;
        this.ELVAROLabelType23.Location = new System.Drawing.Point(69, 15);
        this.ELVAROLabelType23.Name = "ELVAROLabelType23";
        this.ELVAROLabelType23.Size = new System.Drawing.Size(60, 13);
        this.ELVAROLabelType23.TabIndex = 45;
        this.ELVAROLabelType23.Text = "User Name";
        this.ELVAROLabelType23.zDataValueMember = "";
        this.ELVAROLabelType23.zDataValueMemberType = "C";
        // 
        // UniqueId
        // 
        this.UniqueId.AutoSize = true;
        this.UniqueId.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.UniqueId.ForeColor = System.Drawing.Color.Black;
        this.UniqueId.Location = new System.Drawing.Point(18, 12);
        this.UniqueId.Name = "UniqueId";
        this.UniqueId.Size = new System.Drawing.Size(41, 13);
        this.UniqueId.TabIndex = 43;
        this.UniqueId.Text = "User Id";
        this.UniqueId.Visible = false;
        this.UniqueId.zDataValueMember = "";
        this.UniqueId.zDataValueMemberType = "";
        // 
        // pnlSearch
        // 
        this.pnlSearch.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlSearch.BackgroundImage")));
        this.pnlSearch.Controls.Add(this.btnFindPrvus);
        this.pnlSearch.Controls.Add(this.btnFindLast);
        this.pnlSearch.Controls.Add(this.label3);
        this.pnlSearch.Controls.Add(this.label4);
        this.pnlSearch.Controls.Add(this.btnFindNext);
        this.pnlSearch.Controls.Add(this.Search_Condition);
        this.pnlSearch.Controls.Add(this.Search_In);
        this.pnlSearch.Controls.Add(this.btnFindCancel);
        this.pnlSearch.Controls.Add(this.btnFind);
        this.pnlSearch.Controls.Add(this.Search_ForCombo);
        this.pnlSearch.Controls.Add(this.Search_For_DTP);
        this.pnlSearch.Controls.Add(this.Search_For);
        this.pnlSearch.Location = new System.Drawing.Point(3, 137);
        this.pnlSearch.Name = "pnlSearch";
        this.pnlSearch.Size = new System.Drawing.Size(438, 41);
        this.pnlSearch.TabIndex = 1;
        this.pnlSearch.Visible = false;
        // 
        // btnFindPrvus
        // 
        this.btnFindPrvus.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnFindPrvus.BackgroundImage")));
        this.btnFindPrvus.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
        this.btnFindPrvus.Font = new System.Drawing.Font("Arial", 6.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.btnFindPrvus.Image = ((System.Drawing.Image)(resources.GetObject("btnFindPrvus.Image")));
        this.btnFindPrvus.Location = new System.Drawing.Point(302, 0);
        this.btnFindPrvus.Name = "btnFindPrvus";
        this.btnFindPrvus.Size = new System.Drawing.Size(44, 39);
        this.btnFindPrvus.TabIndex = 5;
        this.btnFindPrvus.Text = "&Prvus";
        this.btnFindPrvus.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
        this.btnFindPrvus.UseVisualStyleBackColor = true;
        this.btnFindPrvus.Click += new System.EventHandler(this.btnFind_Click);
        // 
        // btnFindLast
        // 
        this.btnFindLast.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnFindLast.BackgroundImage")));
        this.btnFindLast.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
        this.btnFindLast.Font = new System.Drawing.Font("Arial", 6.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.btnFindLast.Image = ((System.Drawing.Image)(resources.GetObject("btnFindLast.Image")));
        this.btnFindLast.Location = new System.Drawing.Point(346, 0);
        this.btnFindLast.Name = "btnFindLast";
        this.btnFindLast.Size = new System.Drawing.Size(44, 39);
        this.btnFindLast.TabIndex = 6;
        this.btnFindLast.Text = "&Last";
        this.btnFindLast.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
        this.btnFindLast.UseVisualStyleBackColor = true;
        this.btnFindLast.Click += new System.EventHandler(this.btnFind_Click);
        // 
        // label3
        // 
        this.label3.AutoSize = true;
        this.label3.BackColor = System.Drawing.Color.Transparent;
        this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label3.Location = new System.Drawing.Point(139, 1);
        this.label3.Name = "label3";
        this.label3.Size = new System.Drawing.Size(59, 13);
        this.label3.TabIndex = 53;
        this.label3.Text = "Search For";
        // 
        // label4
        // 
        this.label4.AutoSize = true;
        this.label4.BackColor = System.Drawing.Color.Transparent;
        this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label4.Location = new System.Drawing.Point(30, 1);
        this.label4.Name = "label4";
        this.label4.Size = new System.Drawing.Size(53, 13);
        this.label4.TabIndex = 52;
        this.label4.Text = "Search In";
        // 
        // btnFindNext
        // 
        this.btnFindNext.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnFindNext.BackgroundImage")));
        this.btnFindNext.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
        this.btnFindNext.Font = new System.Drawing.Font("Arial", 6.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.btnFindNext.Image = ((System.Drawing.Image)(resources.GetObject("btnFindNext.Image")));
        this.btnFindNext.Location = new System.Drawing.Point(258, 0);
        this.btnFindNext.Name = "btnFindNext";
        this.btnFindNext.Size = new System.Drawing.Size(44, 39);
        this.btnFindNext.TabIndex = 4;
        this.btnFindNext.Text = "&Next";
        this.btnFindNext.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
        this.btnFindNext.UseVisualStyleBackColor = true;
        this.btnFindNext.Click += new System.EventHandler(this.btnFind_Click);
        // 
        // Search_Condition
        // 
        this.Search_Condition.FormattingEnabled = true;
        this.Search_Condition.Items.AddRange(new object[] {
        "=",
        "!=",
        ">=",
        "<=",
        "LIKE"});
        this.Search_Condition.Location = new System.Drawing.Point(89, 16);
        this.Search_Condition.Name = "Search_Condition";
        this.Search_Condition.Size = new System.Drawing.Size(41, 21);
        this.Search_Condition.TabIndex = 1;
        this.Search_Condition.Text = "=";
        this.Search_Condition.zDataSource = "";
        this.Search_Condition.zDataValueMember = "";
        this.Search_Condition.zDataValueMemberType = "C";
        this.Search_Condition.zDisplayMember = "";
        this.Search_Condition.zParentControlName = null;
        this.Search_Condition.zValueMember = "";
        // 
        // Search_In
        // 
        this.Search_In.FormattingEnabled = true;
        this.Search_In.Location = new System.Drawing.Point(4, 16);
        this.Search_In.Name = "Search_In";
        this.Search_In.Size = new System.Drawing.Size(86, 21);
        this.Search_In.TabIndex = 0;
        this.Search_In.zDataSource = "";
        this.Search_In.zDataValueMember = "";
        this.Search_In.zDataValueMemberType = "C";
        this.Search_In.zDisplayMember = "";
        this.Search_In.zParentControlName = null;
        this.Search_In.zValueMember = "";
        this.Search_In.SelectedIndexChanged += new System.EventHandler(this.Search_In_SelectedIndexChanged);
        // 
        // btnFindCancel
        // 
        this.btnFindCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnFindCancel.BackgroundImage")));
        this.btnFindCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
        this.btnFindCancel.Font = new System.Drawing.Font("Arial", 6.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.btnFindCancel.Image = ((System.Drawing.Image)(resources.GetObject("btnFindCancel.Image")));
        this.btnFindCancel.Location = new System.Drawing.Point(389, 0);
        this.btnFindCancel.Name = "btnFindCancel";
        this.btnFindCancel.Size = new System.Drawing.Size(44, 39);
        this.btnFindCancel.TabIndex = 7;
        this.btnFindCancel.Text = "&Cancel";
        this.btnFindCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
        this.btnFindCancel.UseVisualStyleBackColor = true;
        this.btnFindCancel.Click += new System.EventHandler(this.btnFind_Click);
        // 
        // btnFind
        // 
        this.btnFind.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnFind.BackgroundImage")));
        this.btnFind.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
        this.btnFind.Font = new System.Drawing.Font("Arial", 6.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.btnFind.Image = ((System.Drawing.Image)(resources.GetObject("btnFind.Image")));
        this.btnFind.Location = new System.Drawing.Point(214, 0);
        this.btnFind.Name = "btnFind";
        this.btnFind.Size = new System.Drawing.Size(44, 39);
        this.btnFind.TabIndex = 3;
        this.btnFind.Text = "&Find";
        this.btnFind.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
        this.btnFind.UseVisualStyleBackColor = true;
        this.btnFind.Click += new System.EventHandler(this.btnFind_Click);
        // 
        // Search_ForCombo
        // 
        this.Search_ForCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.Search_ForCombo.FormattingEnabled = true;
        this.Search_ForCombo.Location = new System.Drawing.Point(130, 16);
        this.Search_ForCombo.Name = "Search_ForCombo";
        this.Search_ForCombo.Size = new System.Drawing.Size(81, 21);
        this.Search_ForCombo.TabIndex = 2;
        this.Search_ForCombo.Visible = false;
        this.Search_ForCombo.zDataSource = "";
        this.Search_ForCombo.zDataValueMember = "";
        this.Search_ForCombo.zDataValueMemberType = "C";
        this.Search_ForCombo.zDisplayMember = "";
        this.Search_ForCombo.zParentControlName = null;
        this.Search_ForCombo.zValueMember = "";
        // 
        // Search_For_DTP
        // 
        this.Search_For_DTP.Location = new System.Drawing.Point(136, 17);
        this.Search_For_DTP.MDYText = "";
        this.Search_For_DTP.Name = "Search_For_DTP";
        this.Search_For_DTP.Size = new System.Drawing.Size(72, 18);
        this.Search_For_DTP.TabIndex = 54;
        this.Search_For_DTP.Visible = false;
        this.Search_For_DTP.zDataValueMember = null;
        this.Search_For_DTP.zDataValueMemberType = null;
        this.Search_For_DTP.zValue = "";
        // 
        // Search_For
        // 
        this.Search_For.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.Search_For.Location = new System.Drawing.Point(95, 17);
        this.Search_For.Name = "Search_For";
        this.Search_For.Size = new System.Drawing.Size(89, 20);
        this.Search_For.TabIndex = 2;
        this.Search_For.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        this.Search_For.zAllowDecimal = false;
        this.Search_For.zAllowNegitive = false;
        this.Search_For.zAllowSpace = true;
        this.Search_For.zAllUpper = true;
        this.Search_For.zDataValueMember = "";
        this.Search_For.zDataValueMemberType = "D";
        this.Search_For.zDecimalLength = 0;
        this.Search_For.zIsNumeric = false;
        // 
        // pnlCmdButtons
        // 
        this.pnlCmdButtons.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlCmdButtons.BackgroundImage")));
        this.pnlCmdButtons.Controls.Add(this.btnSearch);
        this.pnlCmdButtons.Controls.Add(this.btnLast);
        this.pnlCmdButtons.Controls.Add(this.btnSave);
        this.pnlCmdButtons.Controls.Add(this.btnCancel);
        this.pnlCmdButtons.Controls.Add(this.btnPrevious);
        this.pnlCmdButtons.Controls.Add(this.btnEdit);
        this.pnlCmdButtons.Controls.Add(this.btnDelete);
        this.pnlCmdButtons.Controls.Add(this.btnNext);
        this.pnlCmdButtons.Controls.Add(this.btnFirst);
        this.pnlCmdButtons.Controls.Add(this.btnNew);
        this.pnlCmdButtons.Dock = System.Windows.Forms.DockStyle.Top;
        this.pnlCmdButtons.Location = new System.Drawing.Point(0, 0);
        this.pnlCmdButtons.Name = "pnlCmdButtons";
        this.pnlCmdButtons.Size = new System.Drawing.Size(437, 40);
        this.pnlCmdButtons.TabIndex = 0;
        // 
        // btnSearch
        // 
        this.btnSearch.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnSearch.BackgroundImage")));
        this.btnSearch.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
        this.btnSearch.Font = new System.Drawing.Font("Arial", 6.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.btnSearch.Image = ((System.Drawing.Image)(resources.GetObject("btnSearch.Image")));
        this.btnSearch.Location = new System.Drawing.Point(354, 1);
        this.btnSearch.Name = "btnSearch";
        this.btnSearch.Size = new System.Drawing.Size(44, 39);
        this.btnSearch.TabIndex = 46;
        this.btnSearch.Text = "Searc&h";
        this.btnSearch.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
        this.btnSearch.UseVisualStyleBackColor = true;
        this.btnSearch.Click += new System.EventHandler(this.btnCommand_Click);
        // 
        // btnLast
        // 
        this.btnLast.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnLast.BackgroundImage")));
        this.btnLast.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
        this.btnLast.Font = new System.Drawing.Font("Arial", 6.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.btnLast.Image = ((System.Drawing.Image)(resources.GetObject("btnLast.Image")));
        this.btnLast.Location = new System.Drawing.Point(316, 1);
        this.btnLast.Name = "btnLast";
        this.btnLast.Size = new System.Drawing.Size(38, 39);
        this.btnLast.TabIndex = 8;
        this.btnLast.Text = "Las&t";
        this.btnLast.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
        this.btnLast.UseVisualStyleBackColor = true;
        this.btnLast.Click += new System.EventHandler(this.btnCommand_Click);
        this.btnLast.Enter += new System.EventHandler(this.btnNext_Enter);
        this.btnLast.Leave += new System.EventHandler(this.btnNext_Leave);
        // 
        // btnSave
        // 
        this.btnSave.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnSave.BackgroundImage")));
        this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
        this.btnSave.Font = new System.Drawing.Font("Arial", 6.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.btnSave.Image = ((System.Drawing.Image)(resources.GetObject("btnSave.Image")));
        this.btnSave.Location = new System.Drawing.Point(77, 1);
        this.btnSave.Name = "btnSave";
        this.btnSave.Size = new System.Drawing.Size(38, 39);
        this.btnSave.TabIndex = 2;
        this.btnSave.Text = "&Save";
        this.btnSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
        this.btnSave.UseVisualStyleBackColor = true;
        this.btnSave.Click += new System.EventHandler(this.btnCommand_Click);
        this.btnSave.Enter += new System.EventHandler(this.btnNext_Enter);
        this.btnSave.Leave += new System.EventHandler(this.btnNext_Leave);
        // 
        // btnCancel
        // 
        this.btnCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCancel.BackgroundImage")));
        this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
        this.btnCancel.Font = new System.Drawing.Font("Arial", 6.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.btnCancel.Image = ((System.Drawing.Image)(resources.GetObject("btnCancel.Image")));
        this.btnCancel.Location = new System.Drawing.Point(115, 1);
        this.btnCancel.Name = "btnCancel";
        this.btnCancel.Size = new System.Drawing.Size(44, 39);
        this.btnCancel.TabIndex = 3;
        this.btnCancel.Text = "&Cancel";
        this.btnCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
        this.btnCancel.UseVisualStyleBackColor = true;
        this.btnCancel.Click += new System.EventHandler(this.btnCommand_Click);
        this.btnCancel.Enter += new System.EventHandler(this.btnNext_Enter);
        this.btnCancel.Leave += new System.EventHandler(this.btnNext_Leave);
        // 
        // btnPrevious
        // 
        this.btnPrevious.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnPrevious.BackgroundImage")));
        this.btnPrevious.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
        this.btnPrevious.Font = new System.Drawing.Font("Arial", 6.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.btnPrevious.Image = ((System.Drawing.Image)(resources.GetObject("btnPrevious.Image")));
        this.btnPrevious.Location = new System.Drawing.Point(277, 1);
        this.btnPrevious.Name = "btnPrevious";
        this.btnPrevious.Size = new System.Drawing.Size(39, 39);
        this.btnPrevious.TabIndex = 7;
        this.btnPrevious.Text = "Pre&us";
        this.btnPrevious.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
        this.btnPrevious.UseVisualStyleBackColor = true;
        this.btnPrevious.Click += new System.EventHandler(this.btnCommand_Click);
        this.btnPrevious.Enter += new System.EventHandler(this.btnNext_Enter);
        this.btnPrevious.Leave += new System.EventHandler(this.btnNext_Leave);
        // 
        // btnEdit
        // 
        this.btnEdit.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnEdit.BackgroundImage")));
        this.btnEdit.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
        this.btnEdit.Font = new System.Drawing.Font("Arial", 6.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.btnEdit.Image = ((System.Drawing.Image)(resources.GetObject("btnEdit.Image")));
        this.btnEdit.Location = new System.Drawing.Point(39, 1);
        this.btnEdit.Name = "btnEdit";
        this.btnEdit.Size = new System.Drawing.Size(38, 39);
        this.btnEdit.TabIndex = 1;
        this.btnEdit.Text = "&Edit";
        this.btnEdit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
        this.btnEdit.UseVisualStyleBackColor = true;
        this.btnEdit.Click += new System.EventHandler(this.btnCommand_Click);
        this.btnEdit.Enter += new System.EventHandler(this.btnNext_Enter);
        this.btnEdit.Leave += new System.EventHandler(this.btnNext_Leave);
        // 
        // btnDelete
        // 
        this.btnDelete.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnDelete.BackgroundImage")));
        this.btnDelete.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
        this.btnDelete.Font = new System.Drawing.Font("Arial", 6.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.btnDelete.Image = ((System.Drawing.Image)(resources.GetObject("btnDelete.Image")));
        this.btnDelete.Location = new System.Drawing.Point(159, 1);
        this.btnDelete.Name = "btnDelete";
        this.btnDelete.Size = new System.Drawing.Size(42, 39);
        this.btnDelete.TabIndex = 4;
        this.btnDelete.Text = "&Delete";
        this.btnDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
        this.btnDelete.UseVisualStyleBackColor = true;
        this.btnDelete.Click += new System.EventHandler(this.btnCommand_Click);
        this.btnDelete.Enter += new System.EventHandler(this.btnNext_Enter);
        this.btnDelete.Leave += new System.EventHandler(this.btnNext_Leave);
        // 
        // btnNext
        // 
        this.btnNext.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnNext.BackgroundImage")));
        this.btnNext.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
        this.btnNext.Font = new System.Drawing.Font("Arial", 6.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.btnNext.Image = ((System.Drawing.Image)(resources.GetObject("btnNext.Image")));
        this.btnNext.Location = new System.Drawing.Point(239, 1);
        this.btnNext.Name = "btnNext";
        this.btnNext.Size = new System.Drawing.Size(38, 39);
        this.btnNext.TabIndex = 6;
        this.btnNext.Text = "&Next";
        this.btnNext.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
        this.btnNext.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
        this.btnNext.UseVisualStyleBackColor = true;
        this.btnNext.Click += new System.EventHandler(this.btnCommand_Click);
        this.btnNext.Enter += new System.EventHandler(this.btnNext_Enter);
        this.btnNext.Leave += new System.EventHandler(this.btnNext_Leave);
        // 
        // btnFirst
        // 
        this.btnFirst.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnFirst.BackgroundImage")));
        this.btnFirst.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
        this.btnFirst.Font = new System.Drawing.Font("Arial", 6.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.btnFirst.Image = ((System.Drawing.Image)(resources.GetObject("btnFirst.Image")));
        this.btnFirst.Location = new System.Drawing.Point(201, 1);
        this.btnFirst.Name = "btnFirst";
        this.btnFirst.Size = new System.Drawing.Size(38, 39);
        this.btnFirst.TabIndex = 5;
        this.btnFirst.Text = "&First";
        this.btnFirst.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
        this.btnFirst.UseVisualStyleBackColor = true;
        this.btnFirst.Click += new System.EventHandler(this.btnCommand_Click);
        this.btnFirst.Enter += new System.EventHandler(this.btnNext_Enter);
        this.btnFirst.Leave += new System.EventHandler(this.btnNext_Leave);
        // 
        // btnNew
        // 
        this.btnNew.BackColor = System.Drawing.Color.Transparent;
        this.btnNew.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnNew.BackgroundImage")));
        this.btnNew.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
        this.btnNew.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
        this.btnNew.Font = new System.Drawing.Font("Arial", 6.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.btnNew.ForeColor = System.Drawing.SystemColors.ControlText;
        this.btnNew.Image = ((System.Drawing.Image)(resources.GetObject("btnNew.Image")));
        this.btnNew.Location = new System.Drawing.Point(1, 1);
        this.btnNew.Name = "btnNew";
        this.btnNew.Size = new System.Drawing.Size(38, 39);
        this.btnNew.TabIndex = 0;
        this.btnNew.Text = "&Add";
        this.btnNew.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
        this.btnNew.UseVisualStyleBackColor = false;
        this.btnNew.Click += new System.EventHandler(this.btnCommand_Click);
        this.btnNew.Enter += new System.EventHandler(this.btnNext_Enter);
        this.btnNew.Leave += new System.EventHandler(this.btnNext_Leave);
        // 
        // User_Master
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(437, 135);
        this.Controls.Add(this.panel1);
        this.Controls.Add(this.pnlSearch);
        this.Controls.Add(this.pnlCmdButtons);
        this.Name = "User_Master";
        this.ShowIcon = false;
        this.Text = "User Master";
        this.zOrderBy = "User_Name";
        this.zPrimaryKeyName = "User_Id";
        this.zPrimaryKeyType = "D";
        this.zRightsAdd = true;
        this.zRightsDelete = true;
        this.zRightsEdit = true;
        this.zTableName = "User_Master";
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.User_Master_FormClosing);
        this.Load += new System.EventHandler(this.User_Master_Load);
        this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.User_Master_KeyDown);
        this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.User_Master_KeyPress);
        ((System.ComponentModel.ISupportInitialize)(this.dtMain)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.dtTemp)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.dtSearch)).EndInit();
        this.panel1.ResumeLayout(false);
        this.panel1.PerformLayout();
        this.pnlSearch.ResumeLayout(false);
        this.pnlSearch.PerformLayout();
        this.pnlCmdButtons.ResumeLayout(false);
        this.ResumeLayout(false);
    }

    private System.Windows.Forms.Panel pnlSearch;
    private System.Windows.Forms.Button btnFindPrvus;
    private System.Windows.Forms.Button btnFindLast;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.Button btnFindNext;
    private ELVAROTextBox Search_For;
    private ELVAROComboBox Search_Condition;
    private ELVAROComboBox Search_In;
    private System.Windows.Forms.Button btnFindCancel;
    private System.Windows.Forms.Button btnFind;
    private System.Windows.Forms.Button btnNew;
    private System.Windows.Forms.Button btnFirst;
    private System.Windows.Forms.Button btnNext;
    private System.Windows.Forms.Button btnDelete;
    private System.Windows.Forms.Button btnEdit;
    private System.Windows.Forms.Button btnPrevious;
    private System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.Button btnSave;
    private System.Windows.Forms.Button btnLast;
    private System.Windows.Forms.Button btnSearch;
    private System.Windows.Forms.Panel panel1;
    private ELVAROTextBox User_Name;
    private ELVAROLabelType2 ELVAROLabelType23;
    private ELVAROLabelType2 UniqueId;
    private System.Windows.Forms.Panel pnlCmdButtons;
    private ELVAROComboBox Search_ForCombo;
    private ELVARODateTimePicker Search_For_DTP;
    private ELVAROLabelType2 elvaroLabelType213;
    private ELVAROCheckBox Can_Import_Data;
    private ELVAROLabelType2 elvaroLabelType22;
    private ELVAROCheckBox Can_View_User_Log;
    private ELVAROLabelType2 elvaroLabelType21;
    private ELVAROCheckBox Can_Truncate_Data;
    private ELVAROLabelType2 elvaroLabelType24;
    private ELVAROCheckBox Can_View_User_Master;
}
