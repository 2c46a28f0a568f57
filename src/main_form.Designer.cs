namespace Terraria_ServerSaver
{
    public class main_form : System.Windows.Forms.Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Button about_btn;
        private System.Windows.Forms.Button join_btn;
        private System.Windows.Forms.Button delete_btn;
        private System.Windows.Forms.Button modify_btn;
        private System.Windows.Forms.Button addnew_btn;
        private System.Windows.Forms.ListBox savedservers_lb;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton launchdirect_rb;
        private System.Windows.Forms.RadioButton launchsteam_rb;
        private System.Windows.Forms.TextBox terrariaexepath_tb;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button browseexepath_btn;
        private System.Windows.Forms.Button addtosaved_btn;
        private System.Windows.Forms.Button refresh_btn;
        private System.Windows.Forms.ListView terrarianetservers_lv;
        private System.Windows.Forms.ColumnHeader name_lv_col;
        private System.Windows.Forms.ColumnHeader address_lv_col;
        private System.Windows.Forms.ColumnHeader port_lv_col;
        private System.Windows.Forms.ColumnHeader online_lv_col;
        private System.Windows.Forms.ColumnHeader players_lv_col;
        private System.Windows.Forms.ColumnHeader url_lv_col;
        private System.Windows.Forms.ColumnHeader description_lv_col;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel statusLabel1;
        private System.Windows.Forms.LinkLabel linkLabel1;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(main_form));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.browseexepath_btn = new System.Windows.Forms.Button();
            this.terrariaexepath_tb = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.launchdirect_rb = new System.Windows.Forms.RadioButton();
            this.launchsteam_rb = new System.Windows.Forms.RadioButton();
            this.about_btn = new System.Windows.Forms.Button();
            this.join_btn = new System.Windows.Forms.Button();
            this.delete_btn = new System.Windows.Forms.Button();
            this.modify_btn = new System.Windows.Forms.Button();
            this.addnew_btn = new System.Windows.Forms.Button();
            this.savedservers_lb = new System.Windows.Forms.ListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.addtosaved_btn = new System.Windows.Forms.Button();
            this.refresh_btn = new System.Windows.Forms.Button();
            this.terrarianetservers_lv = new System.Windows.Forms.ListView();
            this.name_lv_col = new System.Windows.Forms.ColumnHeader();
            this.address_lv_col = new System.Windows.Forms.ColumnHeader();
            this.port_lv_col = new System.Windows.Forms.ColumnHeader();
            this.online_lv_col = new System.Windows.Forms.ColumnHeader();
            this.players_lv_col = new System.Windows.Forms.ColumnHeader();
            this.url_lv_col = new System.Windows.Forms.ColumnHeader();
            this.description_lv_col = new System.Windows.Forms.ColumnHeader();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.statusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new System.Drawing.Point(13, 13);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(550, 345);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.groupBox1);
            this.tabPage1.Controls.Add(this.about_btn);
            this.tabPage1.Controls.Add(this.join_btn);
            this.tabPage1.Controls.Add(this.delete_btn);
            this.tabPage1.Controls.Add(this.modify_btn);
            this.tabPage1.Controls.Add(this.addnew_btn);
            this.tabPage1.Controls.Add(this.savedservers_lb);
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(542, 319);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Saved servers";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.browseexepath_btn);
            this.groupBox1.Controls.Add(this.terrariaexepath_tb);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.launchdirect_rb);
            this.groupBox1.Controls.Add(this.launchsteam_rb);
            this.groupBox1.Location = new System.Drawing.Point(10, 215);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(524, 98);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Launch options";
            // 
            // browseexepath_btn
            // 
            this.browseexepath_btn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.browseexepath_btn.Enabled = false;
            this.browseexepath_btn.Location = new System.Drawing.Point(420, 63);
            this.browseexepath_btn.Name = "browseexepath_btn";
            this.browseexepath_btn.Size = new System.Drawing.Size(98, 23);
            this.browseexepath_btn.TabIndex = 4;
            this.browseexepath_btn.Text = "Browse...";
            this.toolTip1.SetToolTip(this.browseexepath_btn, "Click to browse for the terraria.exe file. Not needed if launching the game throu" +
                    "gh Steam.");
            this.browseexepath_btn.UseVisualStyleBackColor = true;
            this.browseexepath_btn.Click += new System.EventHandler(this.browseexepath_btn_Click);
            // 
            // terrariaexepath_tb
            // 
            this.terrariaexepath_tb.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.terrariaexepath_tb.Enabled = false;
            this.terrariaexepath_tb.Location = new System.Drawing.Point(116, 65);
            this.terrariaexepath_tb.Name = "terrariaexepath_tb";
            this.terrariaexepath_tb.Size = new System.Drawing.Size(297, 20);
            this.terrariaexepath_tb.TabIndex = 3;
            this.toolTip1.SetToolTip(this.terrariaexepath_tb, "The path to the terraria.exe file. Not needed if launching the game through Steam" +
                    ".");
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(7, 68);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(106, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Terraria.exe location:";
            // 
            // launchdirect_rb
            // 
            this.launchdirect_rb.AutoSize = true;
            this.launchdirect_rb.Location = new System.Drawing.Point(7, 44);
            this.launchdirect_rb.Name = "launchdirect_rb";
            this.launchdirect_rb.Size = new System.Drawing.Size(209, 17);
            this.launchdirect_rb.TabIndex = 1;
            this.launchdirect_rb.Text = "Launch the Terraria executable directly";
            this.toolTip1.SetToolTip(this.launchdirect_rb, "Launches the Terraria executable directly. Only if Terraria wasn\'t installed thro" +
                    "ugh Steam. For advanced users only.");
            this.launchdirect_rb.UseVisualStyleBackColor = true;
            this.launchdirect_rb.CheckedChanged += new System.EventHandler(this.launch_rb_CheckedChanged);
            // 
            // launchsteam_rb
            // 
            this.launchsteam_rb.AutoSize = true;
            this.launchsteam_rb.Checked = true;
            this.launchsteam_rb.Location = new System.Drawing.Point(7, 20);
            this.launchsteam_rb.Name = "launchsteam_rb";
            this.launchsteam_rb.Size = new System.Drawing.Size(172, 17);
            this.launchsteam_rb.TabIndex = 0;
            this.launchsteam_rb.TabStop = true;
            this.launchsteam_rb.Text = "Launch Terraria through Steam";
            this.toolTip1.SetToolTip(this.launchsteam_rb, "Launches Terraria through the Steam application. This is the preferred action in " +
                    "most cases.");
            this.launchsteam_rb.UseVisualStyleBackColor = true;
            this.launchsteam_rb.CheckedChanged += new System.EventHandler(this.launch_rb_CheckedChanged);
            // 
            // about_btn
            // 
            this.about_btn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.about_btn.Location = new System.Drawing.Point(430, 184);
            this.about_btn.Name = "about_btn";
            this.about_btn.Size = new System.Drawing.Size(104, 23);
            this.about_btn.TabIndex = 6;
            this.about_btn.Text = "About...";
            this.toolTip1.SetToolTip(this.about_btn, "Display information about this tool.");
            this.about_btn.UseVisualStyleBackColor = true;
            this.about_btn.Click += new System.EventHandler(this.about_btn_Click);
            // 
            // join_btn
            // 
            this.join_btn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.join_btn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.join_btn.Location = new System.Drawing.Point(430, 155);
            this.join_btn.Name = "join_btn";
            this.join_btn.Size = new System.Drawing.Size(104, 23);
            this.join_btn.TabIndex = 5;
            this.join_btn.Text = "Join game!";
            this.toolTip1.SetToolTip(this.join_btn, "Launch Terraria and join the game on the selected server.");
            this.join_btn.UseVisualStyleBackColor = true;
            this.join_btn.Click += new System.EventHandler(this.join_btn_Click);
            // 
            // delete_btn
            // 
            this.delete_btn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.delete_btn.Location = new System.Drawing.Point(430, 82);
            this.delete_btn.Name = "delete_btn";
            this.delete_btn.Size = new System.Drawing.Size(104, 23);
            this.delete_btn.TabIndex = 4;
            this.delete_btn.Text = "Delete...";
            this.toolTip1.SetToolTip(this.delete_btn, "Delete the selected server entry.");
            this.delete_btn.UseVisualStyleBackColor = true;
            this.delete_btn.Click += new System.EventHandler(this.delete_btn_Click);
            // 
            // modify_btn
            // 
            this.modify_btn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.modify_btn.Location = new System.Drawing.Point(430, 53);
            this.modify_btn.Name = "modify_btn";
            this.modify_btn.Size = new System.Drawing.Size(104, 23);
            this.modify_btn.TabIndex = 3;
            this.modify_btn.Text = "Modify...";
            this.toolTip1.SetToolTip(this.modify_btn, "Modify the selected server entry.");
            this.modify_btn.UseVisualStyleBackColor = true;
            this.modify_btn.Click += new System.EventHandler(this.modify_btn_Click);
            // 
            // addnew_btn
            // 
            this.addnew_btn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.addnew_btn.Location = new System.Drawing.Point(430, 24);
            this.addnew_btn.Name = "addnew_btn";
            this.addnew_btn.Size = new System.Drawing.Size(104, 23);
            this.addnew_btn.TabIndex = 2;
            this.addnew_btn.Text = "Add new...";
            this.toolTip1.SetToolTip(this.addnew_btn, "Create a new server entry.");
            this.addnew_btn.UseVisualStyleBackColor = true;
            this.addnew_btn.Click += new System.EventHandler(this.addnew_btn_Click);
            // 
            // savedservers_lb
            // 
            this.savedservers_lb.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.savedservers_lb.FormattingEnabled = true;
            this.savedservers_lb.IntegralHeight = false;
            this.savedservers_lb.Location = new System.Drawing.Point(10, 24);
            this.savedservers_lb.Name = "savedservers_lb";
            this.savedservers_lb.Size = new System.Drawing.Size(413, 184);
            this.savedservers_lb.TabIndex = 1;
            this.savedservers_lb.DoubleClick += new System.EventHandler(this.modify_btn_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(93, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Saved servers list:";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.linkLabel1);
            this.tabPage2.Controls.Add(this.addtosaved_btn);
            this.tabPage2.Controls.Add(this.refresh_btn);
            this.tabPage2.Controls.Add(this.terrarianetservers_lv);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(542, 319);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Server finder";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(7, 12);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(244, 13);
            this.linkLabel1.TabIndex = 4;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "List of known servers (provided by terrarianet.com)";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // addtosaved_btn
            // 
            this.addtosaved_btn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.addtosaved_btn.Location = new System.Drawing.Point(91, 290);
            this.addtosaved_btn.Name = "addtosaved_btn";
            this.addtosaved_btn.Size = new System.Drawing.Size(199, 23);
            this.addtosaved_btn.TabIndex = 3;
            this.addtosaved_btn.Text = "Add selected to saved servers list";
            this.toolTip1.SetToolTip(this.addtosaved_btn, "Add the selected server to the saved servers list.");
            this.addtosaved_btn.UseVisualStyleBackColor = true;
            this.addtosaved_btn.Click += new System.EventHandler(this.addtosaved_btn_Click);
            // 
            // refresh_btn
            // 
            this.refresh_btn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.refresh_btn.Location = new System.Drawing.Point(10, 290);
            this.refresh_btn.Name = "refresh_btn";
            this.refresh_btn.Size = new System.Drawing.Size(75, 23);
            this.refresh_btn.TabIndex = 2;
            this.refresh_btn.Text = "Refresh list";
            this.toolTip1.SetToolTip(this.refresh_btn, "Reload servers list from Terrarianet.com.");
            this.refresh_btn.UseVisualStyleBackColor = true;
            this.refresh_btn.Click += new System.EventHandler(this.refresh_btn_Click);
            // 
            // terrarianetservers_lv
            // 
            this.terrarianetservers_lv.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.terrarianetservers_lv.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.name_lv_col,
            this.address_lv_col,
            this.port_lv_col,
            this.online_lv_col,
            this.players_lv_col,
            this.url_lv_col,
            this.description_lv_col});
            this.terrarianetservers_lv.FullRowSelect = true;
            this.terrarianetservers_lv.GridLines = true;
            this.terrarianetservers_lv.Location = new System.Drawing.Point(10, 38);
            this.terrarianetservers_lv.MultiSelect = false;
            this.terrarianetservers_lv.Name = "terrarianetservers_lv";
            this.terrarianetservers_lv.Size = new System.Drawing.Size(526, 246);
            this.terrarianetservers_lv.TabIndex = 1;
            this.terrarianetservers_lv.UseCompatibleStateImageBehavior = false;
            this.terrarianetservers_lv.View = System.Windows.Forms.View.Details;
            this.terrarianetservers_lv.Click += new System.EventHandler(this.terrarianetservers_lv_Click);
            this.terrarianetservers_lv.DoubleClick += new System.EventHandler(this.addtosaved_btn_Click);
            this.terrarianetservers_lv.MouseLeave += new System.EventHandler(this.terrarianetservers_lv_MouseLeave);
            this.terrarianetservers_lv.MouseMove += new System.Windows.Forms.MouseEventHandler(this.terrarianetservers_lv_MouseMove);
            // 
            // name_lv_col
            // 
            this.name_lv_col.Text = "Name";
            this.name_lv_col.Width = 132;
            // 
            // address_lv_col
            // 
            this.address_lv_col.Text = "Address";
            this.address_lv_col.Width = 144;
            // 
            // port_lv_col
            // 
            this.port_lv_col.Text = "Port";
            this.port_lv_col.Width = 43;
            // 
            // online_lv_col
            // 
            this.online_lv_col.Text = "Is online";
            this.online_lv_col.Width = 53;
            // 
            // players_lv_col
            // 
            this.players_lv_col.Text = "Players";
            this.players_lv_col.Width = 47;
            // 
            // url_lv_col
            // 
            this.url_lv_col.Text = "URL";
            this.url_lv_col.Width = 197;
            // 
            // description_lv_col
            // 
            this.description_lv_col.Text = "Description";
            this.description_lv_col.Width = 208;
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusLabel1});
            this.statusStrip.Location = new System.Drawing.Point(0, 361);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(575, 22);
            this.statusStrip.TabIndex = 1;
            this.statusStrip.Text = "statusStrip1";
            // 
            // statusLabel1
            // 
            this.statusLabel1.Name = "statusLabel1";
            this.statusLabel1.Size = new System.Drawing.Size(40, 17);
            this.statusLabel1.Text = "Whee!";
            // 
            // main_form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(575, 383);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.tabControl1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(500, 378);
            this.Name = "main_form";
            this.Text = "Terraria ServerSaver vX.X";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.main_form_FormClosing);
            this.Load += new System.EventHandler(this.main_form_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public System.Collections.Generic.List<serverinfo> servers_list = new System.Collections.Generic.List<serverinfo>();
        private string savefile_name = "TSS_config.dat";
        private string save_path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + "\\Terraria ServerSaver";
        private ServerLoader server_xml_list;
        private string major_version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Major.ToString();
        private string minor_version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Minor.ToString() + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.MinorRevision.ToString();

        public void UpdateServerList()
        {
            savedservers_lb.Items.Clear();
            foreach (serverinfo server in servers_list)
                savedservers_lb.Items.Add(server.ShowLabel);
        }

        public void SaveEntries()
        {
            save_entries sv = new save_entries();

            sv.terraria_exe_path = terrariaexepath_tb.Text;
            sv.number_of_entries = savedservers_lb.Items.Count;
            sv.TSS_version = major_version + "." + minor_version;
            sv.servers_list = servers_list;

            if (launchsteam_rb.Checked)
                sv.launchsteam = true;
            else
                sv.launchsteam = false;

            sv.main_form_x = this.Left;
            sv.main_form_y = this.Top;
            sv.main_form_width = this.Width;
            sv.main_form_height = this.Height;

            System.IO.FileStream s = new System.IO.FileStream(save_path + "\\" + savefile_name, System.IO.FileMode.Create);
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter f = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            f.Serialize(s, sv);
            s.Close();
        }

        public main_form()
        {
            InitializeComponent();
            backgroundWorker1.WorkerReportsProgress = true;
            backgroundWorker1.WorkerSupportsCancellation = true;
        }

        private void main_form_Load(object sender, System.EventArgs e)
        {
            this.Text = "Terraria ServerSaver v" + major_version + "." + minor_version;
            if (!System.IO.Directory.Exists(save_path))
                System.IO.Directory.CreateDirectory(save_path);

            System.IO.FileStream s = null;
            try
            {
                s = new System.IO.FileStream(save_path + "\\" + savefile_name, System.IO.FileMode.Open);
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter f = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                save_entries sv = (save_entries)f.Deserialize(s);
                s.Close();

                terrariaexepath_tb.Text = sv.terraria_exe_path;
                servers_list = sv.servers_list;
                if (sv.launchsteam)
                {
                    launchsteam_rb.Checked = true;
                    launchdirect_rb.Checked = false;
                }
                else
                {
                    launchsteam_rb.Checked = false;
                    launchdirect_rb.Checked = true;
                }
                if (sv.main_form_x > 0) this.Left = sv.main_form_x;
                if (sv.main_form_y > 0) this.Top = sv.main_form_y;
                if (sv.main_form_width > 0) this.Width = sv.main_form_width;
                if (sv.main_form_height > 0) this.Height = sv.main_form_height;

                UpdateServerList();
            }
            catch
            {
                if (s != null)
                {
                    s.Close();
                    System.IO.File.Copy(save_path + "\\" + savefile_name, save_path + "\\" + savefile_name + ".bak", true);
                    System.Windows.Forms.MessageBox.Show("The settings file couldn't be read, so the saved servers list starts empty.\n" +
                        "A copy of the file was kept as " + savefile_name + ".bak.", "Error reading settings", System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Exclamation);
                }
            }

            server_xml_list = new ServerLoader(this);
            StartXmlThread();
            linkLabel1.Links.Add(35, 15, "http://terrarianet.com");
        }

        private void about_btn_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.MessageBox.Show("Terraria ServerSaver version " + major_version + "." + minor_version +
                "\n" +
                "© 2011 by Alex Sample.\n\n" +
                "This program is released free of charge, under the terms\n" +
                "of the MIT license:\n" +
                "(http://www.opensource.org/licenses/mit-license.php)\n\n" +
                "The gold pickaxe icon is © 2011 by Chris Sample" +
                ".\n\n" +
                "Home page and contact: http://www.author.example", "About Terraria ServerSaver", System.Windows.Forms.MessageBoxButtons.OK,
                System.Windows.Forms.MessageBoxIcon.Information);
        }

        private void addnew_btn_Click(object sender, System.EventArgs e)
        {
            server_info_form new_form = new server_info_form(this);
            new_form.ShowDialog();
        }

        private void modify_btn_Click(object sender, System.EventArgs e)
        {
            if (savedservers_lb.SelectedItems.Count > 0)
            {
                server_info_form mod_form = new server_info_form(this, servers_list[savedservers_lb.SelectedIndex]);
                mod_form.ShowDialog();
                SaveEntries();
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("You must select an entry to modify it.\n" +
                    "Click on an entry on the list on the left and then" +
                    " click the \"Modify...\" button.", "Select an entry to modify", System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
        }

        private void delete_btn_Click(object sender, System.EventArgs e)
        {
            if (savedservers_lb.SelectedItems.Count > 0)
            {
                System.Windows.Forms.DialogResult res = System.Windows.Forms.MessageBox.Show("The currently selected server entry will be deleted.\n" +
                    "Are you sure?", "Confirm entry deletion", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Information,
                    System.Windows.Forms.MessageBoxDefaultButton.Button2);
                if (res == System.Windows.Forms.DialogResult.Yes)
                {
                    servers_list.RemoveAt(savedservers_lb.SelectedIndex);
                    UpdateServerList();
                    SaveEntries();
                }
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("You must select an entry to delete it.\n" +
                    "Click on an entry on the list on the left and then" +
                    " click the \"Delete...\" button.", "Select an entry to delete", System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
        }

        private void launch_rb_CheckedChanged(object sender, System.EventArgs e)
        {
            if (launchdirect_rb.Checked)
            {
                terrariaexepath_tb.Enabled = true;
                browseexepath_btn.Enabled = true;
            }
            else
            {
                terrariaexepath_tb.Enabled = false;
                browseexepath_btn.Enabled = false;
            }
            SaveEntries();
        }

        private void browseexepath_btn_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.OpenFileDialog ofd = new System.Windows.Forms.OpenFileDialog();
            ofd.Title = "Browse for file Terraria.exe";
            ofd.Filter = "Executable files (*.exe)|*.exe";
            if (ofd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                terrariaexepath_tb.Text = ofd.FileName;
                SaveEntries();
            }
        }

        private void join_btn_Click(object sender, System.EventArgs e)
        {
            if (savedservers_lb.SelectedItems.Count > 0)
            {
                string parameters = "-join " + QuoteArgument(servers_list[savedservers_lb.SelectedIndex].Address) + " -port " + servers_list[savedservers_lb.SelectedIndex].Port + " -pass " + QuoteArgument(servers_list[savedservers_lb.SelectedIndex].Password);

                if (launchsteam_rb.Checked)
                {
                    string steam_exe;
                    Microsoft.Win32.RegistryKey regKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\Valve\Steam");
                    if (regKey != null)
                    {
                        steam_exe = System.Convert.ToString(regKey.GetValue("SteamExe"));
                        regKey.Close();
                    }
                    else
                    {
                        statusLabel1.Text = "Error launching Steam.exe.";
                        System.Windows.Forms.MessageBox.Show("Couldn't launch Steam.exe.\n" +
                            "Check that Steam is correctly installed.", "Error launching Steam.exe", System.Windows.Forms.MessageBoxButtons.OK,
                            System.Windows.Forms.MessageBoxIcon.Warning);
                        return;
                    }

                    parameters = "-applaunch 105600 " + parameters;

                    try
                    {
                        statusLabel1.Text = "Launching Terraria.exe through Steam...";
                        System.Diagnostics.Process.Start(steam_exe, parameters);
                    }
                    catch
                    {
                        statusLabel1.Text = "Error launching Steam.exe.";
                        System.Windows.Forms.MessageBox.Show("Couldn't launch Steam.exe.\n" +
                            "Check that Steam is correctly installed.", "Error launching Steam.exe", System.Windows.Forms.MessageBoxButtons.OK,
                            System.Windows.Forms.MessageBoxIcon.Warning);
                    }
                }
                else
                {
                    try
                    {
                        statusLabel1.Text = "Directly launching Terraria.exe...";
                        System.Diagnostics.Process.Start(terrariaexepath_tb.Text, parameters);
                    }
                    catch
                    {
                        statusLabel1.Text = "Error launching Terraria.exe.";
                        System.Windows.Forms.MessageBox.Show("Couldn't launch Terraria.exe.\n" +
                            "Check that the path to the executable is correct.", "Error launching Terraria.exe", System.Windows.Forms.MessageBoxButtons.OK,
                            System.Windows.Forms.MessageBoxIcon.Warning);
                    }
                }
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("You must select an entry to launch it.\n" +
                    "Click on an entry on the list on the left and then" +
                    " click the \"Join game!\" button.", "Select an entry to launch", System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
        }

        // Quotes one command-line argument, so that the started program reads it whole, as it was typed.
        private static string QuoteArgument(string argument)
        {
            string escaped = System.Text.RegularExpressions.Regex.Replace(argument, "(\\\\*)\"", "$1$1\\\"");
            return "\"" + System.Text.RegularExpressions.Regex.Replace(escaped, "(\\\\+)$", "$1$1") + "\"";
        }

        private void StartXmlThread()
        {
            if (!backgroundWorker1.IsBusy)
            {
                refresh_btn.Enabled = false;
                statusLabel1.Text = "Retrieving servers list...";
                backgroundWorker1.RunWorkerAsync();
            }
        }

        public void LoadListView(System.Collections.Generic.List<xml_entry> entries)
        {
            terrarianetservers_lv.Items.Clear();
            string[] entry_fields = new string[7];
            System.Windows.Forms.ListViewItem new_entry;

            foreach (xml_entry entry in entries)
            {
                entry_fields[0] = entry.name;
                entry_fields[1] = entry.address;
                entry_fields[2] = entry.port;
                entry_fields[3] = entry.online;
                entry_fields[4] = entry.players;
                entry_fields[5] = entry.url;
                entry_fields[6] = entry.description;
                new_entry = new System.Windows.Forms.ListViewItem(entry_fields);
                new_entry.UseItemStyleForSubItems = false;
                new_entry.SubItems[5].ForeColor = System.Drawing.Color.Blue;
                new_entry.SubItems[5].Tag = "URL";
                new_entry.SubItems[6].Tag = "Description";
                terrarianetservers_lv.Items.Add(new_entry);
            }
        }

        private void refresh_btn_Click(object sender, System.EventArgs e)
        {
            StartXmlThread();
        }

        private void backgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            e.Result = server_xml_list.UpdateEntries();
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            refresh_btn.Enabled = true;

            if ((bool)e.Result)
                statusLabel1.Text = "There were errors trying to download the servers list, " + server_xml_list.ServersFound + " servers retrieved.";
            else
                statusLabel1.Text = "Server list downloaded successfully, " + server_xml_list.ServersFound + " servers retrieved.";

            LoadListView(server_xml_list.entries);
        }

        private void addtosaved_btn_Click(object sender, System.EventArgs e)
        {
            if (terrarianetservers_lv.SelectedItems.Count > 0)
            {
                int selected_index = terrarianetservers_lv.SelectedIndices[0];
                int port;
                int.TryParse(server_xml_list.entries[selected_index].port, out port);
                serverinfo new_server = new serverinfo(server_xml_list.entries[selected_index].name, server_xml_list.entries[selected_index].address,
                    port, "");
                servers_list.Add(new_server);
                UpdateServerList();
                tabControl1.SelectedTab = tabPage1;
                SaveEntries();
                statusLabel1.Text = "Server '" + server_xml_list.entries[selected_index].name + "' added to saved servers list. Remember to set the password!";
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("You must select an entry to add it to the saved servers list.\n" +
                    "Click on an entry on the list above and then" +
                    " click the \"Add selected to saved servers list\" button.", "Select an entry to save", System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
        }

        private void linkLabel1_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            linkLabel1.Links[linkLabel1.Links.IndexOf(e.Link)].Visited = true;
            System.Diagnostics.Process.Start(e.Link.LinkData.ToString());
        }

        private void terrarianetservers_lv_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            System.Windows.Forms.ListViewItem.ListViewSubItem hovered_subitem;
            hovered_subitem = terrarianetservers_lv.HitTest(terrarianetservers_lv.PointToClient(System.Windows.Forms.Cursor.Position)).SubItem;
            if (hovered_subitem != null)
            {
                if (hovered_subitem.Tag != null)
                {
                    if (hovered_subitem.Tag.ToString() == "URL")
                    {
                        this.Cursor = System.Windows.Forms.Cursors.Hand;
                        statusLabel1.Text = "Open '" + hovered_subitem.Text + "' in browser.";
                    }
                    else if (hovered_subitem.Tag.ToString() == "Description")
                    {
                        string tooltip = hovered_subitem.Text;
                        tooltip = tooltip.Replace("<br>", "\n");
                        if (toolTip1.GetToolTip(terrarianetservers_lv) != tooltip)
                            toolTip1.SetToolTip(terrarianetservers_lv, tooltip);
                    }
                    else
                    {
                        this.Cursor = System.Windows.Forms.Cursors.Default;
                        toolTip1.SetToolTip(terrarianetservers_lv, "");
                    }
                }
                else
                {
                    this.Cursor = System.Windows.Forms.Cursors.Default;
                    toolTip1.SetToolTip(terrarianetservers_lv, "");
                }
            }
        }

        private void terrarianetservers_lv_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.ListViewItem.ListViewSubItem clicked_subitem = terrarianetservers_lv.HitTest(terrarianetservers_lv.PointToClient(System.Windows.Forms.Cursor.Position)).SubItem;
            if (clicked_subitem != null)
                if (clicked_subitem.ForeColor == System.Drawing.Color.Blue)
                {
                    System.Uri web_uri;
                    if (TryGetWebUri(clicked_subitem.Text, out web_uri))
                        System.Diagnostics.Process.Start(web_uri.AbsoluteUri);
                }
        }

        private static bool TryGetWebUri(string text, out System.Uri uri)
        {
            text = (text ?? "").Trim();
            if (!System.Uri.TryCreate(text, System.UriKind.Absolute, out uri) && !text.Contains(":"))
                System.Uri.TryCreate("http://" + text, System.UriKind.Absolute, out uri);
            return uri != null && (uri.Scheme == System.Uri.UriSchemeHttp || uri.Scheme == System.Uri.UriSchemeHttps);
        }

        private void terrarianetservers_lv_MouseLeave(object sender, System.EventArgs e)
        {
            this.Cursor = System.Windows.Forms.Cursors.Default;
            if (statusLabel1.Text.StartsWith("Open '"))
                statusLabel1.Text = "";
        }

        private void main_form_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            SaveEntries();
        }
    }
}
