/*
 * A dialog that adds one officer to a police call. The caller passes the call and officer lists,
 * and Load binds them to the two drop-downs. On a click, the handler fetches the call's current
 * officers string through DbSearch and checks the chosen name against its comma-separated parts.
 * If the name is new, it writes back the old string plus a comma and the name with a parameterized
 * UPDATE. dbClass.SetNeededDb is set to true around that write.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Media;
using System.Timers;
using WMPLib;
using MySql;
using MySql.Data;
using MySql.Data.MySqlClient;

namespace DAT_Control_System
{
    public class AddOfficerToCall : Form
    {
        private ComboBox officerCombo;
        private ComboBox callCombo;
        private Label label1;
        private Label label2;
        private Label label3;
        private Button button1;
        private IContainer components = null;

        public AddOfficerToCall(List<string> callList, List<string> officerList)
        {
            // The lists are only stored here; they are bound to the combo boxes in the Load
            // handler.
            _callList = callList;
            _officerList = officerList;
            InitializeComponent();
        }
        dbClass db = new dbClass();
        List<string> _callList = new List<string>();
        List<string> _officerList = new List<string>();

        private void AddOfficerToCall_Load(object sender, EventArgs e)
        {
            callCombo.DataSource = _callList;
            officerCombo.DataSource = _officerList;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // The leading comma separates the new name from those already stored: "A1" plus ",B2"
            // gives "A1,B2". If the stored string is empty, the result starts with a comma, ",B2".
            string officer = "," + officerCombo.Text;
            string callID = callCombo.Text;
            string officersDb = db.DbSearch("police_calls", "ID", callID, "officers");
            // This is built before the duplicate check but used only when the officer is not
            // already on the call.
            string currentOfficers = officersDb + officer;
            
            // The duplicate check compares whole names, so an officer already on the call is not
            // written twice, and A1 is not taken for A12.
            if(officersDb.Split(',').Contains(officerCombo.Text) == true)
            {
                MessageBox.Show("Denne betjent er allerede på kaldet");
                    }
                    else
                    {
                string updateOfficers = "UPDATE police_calls SET officers = @officers WHERE ID = @callID";
                MySqlCommand cmd = new MySqlCommand(updateOfficers, db.connectDb);
                cmd.Parameters.AddWithValue("@officers", currentOfficers);
                cmd.Parameters.AddWithValue("@callID", callID);
                // The catch does not rethrow, so the flag is reset to false below after a success
                // or a failure.
                dbClass.SetNeededDb = true;
                try
                {
                    db.DbOpen();
                    cmd.ExecuteNonQuery();
                    db.DbClose();
                    MessageBox.Show("Betjenten blev tilføjet til kaldet!");
                    // The form closes only after a successful update; on an error it stays open
                    // with the same choices.
                    this.Close();
                }
                catch (Exception ex)
                {
                    MessageBox.Show("ERROR\n" + ex);
                }
                dbClass.SetNeededDb = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.officerCombo = new ComboBox();
            this.callCombo = new ComboBox();
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.button1 = new Button();
            this.SuspendLayout();
            // 
            // officerCombo
            // 
            this.officerCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.officerCombo.FormattingEnabled = true;
            this.officerCombo.Location = new Point(15, 26);
            this.officerCombo.Name = "officerCombo";
            this.officerCombo.Size = new Size(121, 21);
            this.officerCombo.TabIndex = 0;
            // 
            // callCombo
            // 
            this.callCombo.BackColor = Color.White;
            this.callCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.callCombo.FormattingEnabled = true;
            this.callCombo.Location = new Point(164, 26);
            this.callCombo.Name = "callCombo";
            this.callCombo.Size = new Size(121, 21);
            this.callCombo.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(142, 29);
            this.label1.Name = "label1";
            this.label1.Size = new Size(16, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "->";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(12, 10);
            this.label2.Name = "label2";
            this.label2.Size = new Size(40, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Betjent";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(161, 10);
            this.label3.Name = "label3";
            this.label3.Size = new Size(28, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Kald";
            // 
            // button1
            // 
            this.button1.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.button1.Location = new Point(15, 53);
            this.button1.Name = "button1";
            this.button1.Size = new Size(270, 36);
            this.button1.TabIndex = 5;
            this.button1.Text = "Tilføj";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // AddOfficerToCall
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(299, 105);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.callCombo);
            this.Controls.Add(this.officerCombo);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddOfficerToCall";
            this.ShowIcon = false;
            this.Text = "Tilføj Betjent Til Kald";
            this.Load += new EventHandler(this.AddOfficerToCall_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
