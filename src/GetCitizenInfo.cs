/*
 * Window that shows a person's name, birth date and cars for a CPR picked from a list supplied by
 * its creator. Load binds that list to a drop-down that takes no free typing, so only listed CPRs
 * can be looked up. The button runs two parameterized queries, one after the other, on one open
 * connection, collecting text lines in a list that is finally joined with newlines into the
 * read-only box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using DAT_Control_System;

namespace SCAD
{
    public class GetCitizenInfo : Form
    {
        private ComboBox cprCombo;
        private Button button1;
        private TextBox infoTxt;
        private IContainer components = null;

        public GetCitizenInfo(List<string> cprList)
        {
            _cprList = cprList;
            InitializeComponent();
        }
        /// <summary>
        /// The empty list from the initializer is replaced by the constructor's argument, so the
        /// combo shows exactly the caller's list.
        /// </summary>
        List<string> _cprList = new List<string>();
        dbClass db = new dbClass();

        private void GetCitizenInfo_Load(object sender, EventArgs e)
        {
            cprCombo.DataSource = _cprList;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            string cpr = cprCombo.Text;
            List<string> info = new List<string>();
            MySqlCommand person = new MySqlCommand("SELECT * FROM personReg WHERE CPR = @cpr", db.connectDb);
            person.Parameters.AddWithValue("@cpr", cpr);
            MySqlCommand cars = new MySqlCommand("SELECT * FROM carReg WHERE ownerCPR = @cpr", db.connectDb);
            cars.Parameters.AddWithValue("@cpr", cpr);
            db.DbOpen();
            MySqlDataReader reader = person.ExecuteReader();
            // A CPR with no personReg row adds no name lines; one matched by several rows adds a
            // name and birth-date pair for each.
            while (reader.Read())
            {
                info.Add("Navn:  " + reader["firstname"] + " " + reader["lastname"]);
                info.Add("Fødselsdato:  " + reader["DOB"]);
            }
            // The first reader is closed before the second query, since one MySqlConnection can
            // have only one open reader at a time.
            reader.Close();
            // The heading is always added, so a person without cars shows it with nothing under
            // it.
            info.Add("Biler:");
            reader = cars.ExecuteReader();
            while (reader.Read())
            {
                // Each car is indented, e.g. plate XY12345, brand Volvo, model V70 gives "
                // XY12345  Volvo V70".
                info.Add("  " + reader["plate"] + "  " + reader["brand"] + " " + reader["model"]);
            }
            db.DbClose();
            infoTxt.Text = string.Join(Environment.NewLine, info);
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
            this.cprCombo = new ComboBox();
            this.button1 = new Button();
            this.infoTxt = new TextBox();
            this.SuspendLayout();
            // 
            // cprCombo
            // 
            this.cprCombo.BackColor = Color.White;
            this.cprCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cprCombo.FormattingEnabled = true;
            this.cprCombo.Location = new Point(12, 12);
            this.cprCombo.Name = "cprCombo";
            this.cprCombo.Size = new Size(140, 21);
            this.cprCombo.TabIndex = 0;
            // 
            // button1
            // 
            this.button1.Location = new Point(158, 11);
            this.button1.Name = "button1";
            this.button1.Size = new Size(90, 23);
            this.button1.TabIndex = 1;
            this.button1.Text = "Vis";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // infoTxt
            // 
            this.infoTxt.BackColor = Color.White;
            this.infoTxt.Location = new Point(12, 40);
            this.infoTxt.Multiline = true;
            this.infoTxt.Name = "infoTxt";
            this.infoTxt.ReadOnly = true;
            this.infoTxt.ScrollBars = ScrollBars.Vertical;
            this.infoTxt.Size = new Size(236, 200);
            this.infoTxt.TabIndex = 2;
            // 
            // GetCitizenInfo
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(260, 252);
            this.Controls.Add(this.infoTxt);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.cprCombo);
            this.MaximizeBox = false;
            this.Name = "GetCitizenInfo";
            this.ShowIcon = false;
            this.Text = "Check Borger";
            this.Load += new EventHandler(this.GetCitizenInfo_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
