/*
 * Dialog for entering one server: in add mode when built with only the owner, in modify mode when
 * given a serverinfo, whose values it shows. OK checks the port, then writes the result into the
 * owner's servers_list and has the owner redraw it; Cancel closes through its DialogResult with no
 * handler.
 */
namespace Terraria_ServerSaver
{
    public class server_info_form : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label name_lbl;
        private System.Windows.Forms.Label address_lbl;
        private System.Windows.Forms.Label port_lbl;
        private System.Windows.Forms.Label password_lbl;
        private System.Windows.Forms.TextBox name_tb;
        private System.Windows.Forms.TextBox address_tb;
        private System.Windows.Forms.TextBox port_tb;
        private System.Windows.Forms.TextBox password_tb;
        private System.Windows.Forms.Button ok_btn;
        private System.Windows.Forms.Button cancel_btn;

        private void InitializeComponent()
        {
            this.name_lbl = new System.Windows.Forms.Label();
            this.address_lbl = new System.Windows.Forms.Label();
            this.port_lbl = new System.Windows.Forms.Label();
            this.password_lbl = new System.Windows.Forms.Label();
            this.name_tb = new System.Windows.Forms.TextBox();
            this.address_tb = new System.Windows.Forms.TextBox();
            this.port_tb = new System.Windows.Forms.TextBox();
            this.password_tb = new System.Windows.Forms.TextBox();
            this.ok_btn = new System.Windows.Forms.Button();
            this.cancel_btn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // name_lbl
            // 
            this.name_lbl.AutoSize = true;
            this.name_lbl.Location = new System.Drawing.Point(12, 15);
            this.name_lbl.Name = "name_lbl";
            this.name_lbl.Size = new System.Drawing.Size(38, 13);
            this.name_lbl.TabIndex = 0;
            this.name_lbl.Text = "Name:";
            // 
            // name_tb
            // 
            this.name_tb.Location = new System.Drawing.Point(80, 12);
            this.name_tb.Name = "name_tb";
            this.name_tb.Size = new System.Drawing.Size(220, 20);
            this.name_tb.TabIndex = 1;
            // 
            // address_lbl
            // 
            this.address_lbl.AutoSize = true;
            this.address_lbl.Location = new System.Drawing.Point(12, 41);
            this.address_lbl.Name = "address_lbl";
            this.address_lbl.Size = new System.Drawing.Size(48, 13);
            this.address_lbl.TabIndex = 2;
            this.address_lbl.Text = "Address:";
            // 
            // address_tb
            // 
            this.address_tb.Location = new System.Drawing.Point(80, 38);
            this.address_tb.Name = "address_tb";
            this.address_tb.Size = new System.Drawing.Size(220, 20);
            this.address_tb.TabIndex = 3;
            // 
            // port_lbl
            // 
            this.port_lbl.AutoSize = true;
            this.port_lbl.Location = new System.Drawing.Point(12, 67);
            this.port_lbl.Name = "port_lbl";
            this.port_lbl.Size = new System.Drawing.Size(29, 13);
            this.port_lbl.TabIndex = 4;
            this.port_lbl.Text = "Port:";
            // 
            // port_tb
            // 
            this.port_tb.Location = new System.Drawing.Point(80, 64);
            this.port_tb.Name = "port_tb";
            this.port_tb.Size = new System.Drawing.Size(80, 20);
            this.port_tb.TabIndex = 5;
            // 
            // password_lbl
            // 
            this.password_lbl.AutoSize = true;
            this.password_lbl.Location = new System.Drawing.Point(12, 93);
            this.password_lbl.Name = "password_lbl";
            this.password_lbl.Size = new System.Drawing.Size(56, 13);
            this.password_lbl.TabIndex = 6;
            this.password_lbl.Text = "Password:";
            // 
            // password_tb
            // 
            this.password_tb.Location = new System.Drawing.Point(80, 90);
            this.password_tb.Name = "password_tb";
            this.password_tb.Size = new System.Drawing.Size(220, 20);
            this.password_tb.TabIndex = 7;
            // 
            // ok_btn
            // 
            this.ok_btn.Location = new System.Drawing.Point(144, 124);
            this.ok_btn.Name = "ok_btn";
            this.ok_btn.Size = new System.Drawing.Size(75, 23);
            this.ok_btn.TabIndex = 8;
            this.ok_btn.Text = "OK";
            this.ok_btn.UseVisualStyleBackColor = true;
            this.ok_btn.Click += new System.EventHandler(this.ok_btn_Click);
            // 
            // cancel_btn
            // 
            this.cancel_btn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancel_btn.Location = new System.Drawing.Point(225, 124);
            this.cancel_btn.Name = "cancel_btn";
            this.cancel_btn.Size = new System.Drawing.Size(75, 23);
            this.cancel_btn.TabIndex = 9;
            this.cancel_btn.Text = "Cancel";
            this.cancel_btn.UseVisualStyleBackColor = true;
            // 
            // server_info_form
            // 
            this.AcceptButton = this.ok_btn;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancel_btn;
            this.ClientSize = new System.Drawing.Size(312, 159);
            this.Controls.Add(this.name_lbl);
            this.Controls.Add(this.name_tb);
            this.Controls.Add(this.address_lbl);
            this.Controls.Add(this.address_tb);
            this.Controls.Add(this.port_lbl);
            this.Controls.Add(this.port_tb);
            this.Controls.Add(this.password_lbl);
            this.Controls.Add(this.password_tb);
            this.Controls.Add(this.ok_btn);
            this.Controls.Add(this.cancel_btn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "server_info_form";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add new server";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private main_form owner_form;
        /// <summary>
        /// Null in add mode; otherwise the owner's own list object, which OK edits in place.
        /// </summary>
        private serverinfo server;

        public server_info_form(main_form owner)
        {
            InitializeComponent();
            owner_form = owner;
        }

        /// <summary>
        /// Chains to the first constructor so the controls exist before they are filled.
        /// </summary>
        public server_info_form(main_form owner, serverinfo server) : this(owner)
        {
            this.server = server;
            this.Text = "Modify server";
            name_tb.Text = server.Name;
            address_tb.Text = server.Address;
            port_tb.Text = server.Port.ToString();
            password_tb.Text = server.Password;
        }

        private void ok_btn_Click(object sender, System.EventArgs e)
        {
            int port;
            // Accepts any Int32 text, so "-5" and "70000" pass, while "abc" or an empty box shows
            // the warning and leaves the dialog open.
            if (!int.TryParse(port_tb.Text, out port))
            {
                System.Windows.Forms.MessageBox.Show("The port must be a whole number.\n" +
                    "Type the port of the server, for example 7777, and then" +
                    " click the \"OK\" button.", "Invalid port", System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Exclamation);
                return;
            }

            if (server == null)
            {
                owner_form.servers_list.Add(new serverinfo(name_tb.Text, address_tb.Text, port, password_tb.Text));
                owner_form.UpdateServerList();
                owner_form.SaveEntries();
            }
            else
            {
                // The object already sits in servers_list, so changing it and refreshing the
                // display is enough; only the add path calls SaveEntries here.
                server.Name = name_tb.Text;
                server.Address = address_tb.Text;
                server.Port = port;
                server.Password = password_tb.Text;
                owner_form.UpdateServerList();
            }

            // Makes ShowDialog return OK to the caller.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }
    }
}
