/*
 * Window that adds a person to personReg from four text boxes, tagging the row with the user ID
 * given to its constructor. The click binds the boxes and that ID as parameters of one INSERT and
 * runs it on this form's own connection. Only a successful insert shows the confirmation and
 * closes the window. A failing insert, such as a CPR the table already holds, shows the exception
 * and keeps the form open so the entry can be corrected.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace DAT_Control_System
{
    public class CreateCitizen : Form
    {
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private TextBox cprTxt;
        private TextBox firstnameTxt;
        private TextBox lastnameTxt;
        private TextBox dobTxt;
        private Button button1;
        private IContainer components = null;

        /// <summary>
        /// userID is kept as given and only used later as the ownerID parameter, so it must be set
        /// before the first click.
        /// </summary>
        public CreateCitizen(string userID)
        {
            _userID = userID;
            InitializeComponent();
        }
        string _userID;
        dbClass db = new dbClass();

        private void button1_Click(object sender, EventArgs e)
        {
            // The person is owned by the civil user whose page opened this form.
            string insertPerson = "INSERT INTO personReg (CPR, firstname, lastname, DOB, ownerID) VALUES (@cpr, @firstname, @lastname, @dob, @ownerID)";
            MySqlCommand cmd = new MySqlCommand(insertPerson, db.connectDb);
            cmd.Parameters.AddWithValue("@cpr", cprTxt.Text);
            cmd.Parameters.AddWithValue("@firstname", firstnameTxt.Text);
            cmd.Parameters.AddWithValue("@lastname", lastnameTxt.Text);
            // DOB is stored as typed text, so its format depends on what is entered; the tests use
            // day-month-year, as in 02-02-2002.
            cmd.Parameters.AddWithValue("@dob", dobTxt.Text);
            cmd.Parameters.AddWithValue("@ownerID", _userID);
            try
            {
                db.DbOpen();
                cmd.ExecuteNonQuery();
                db.DbClose();
                MessageBox.Show("Borgeren blev oprettet!");
                // Close is reached only when ExecuteNonQuery returns without an exception, which
                // is why a refused duplicate leaves the form visible.
                this.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show("ERROR\n" + ex);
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
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.cprTxt = new TextBox();
            this.firstnameTxt = new TextBox();
            this.lastnameTxt = new TextBox();
            this.dobTxt = new TextBox();
            this.button1 = new Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Text = "CPR";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(12, 41);
            this.label2.Name = "label2";
            this.label2.Text = "Fornavn";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(12, 67);
            this.label3.Name = "label3";
            this.label3.Text = "Efternavn";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(12, 93);
            this.label4.Name = "label4";
            this.label4.Text = "Fødselsdato";
            // 
            // cprTxt
            // 
            this.cprTxt.Location = new Point(90, 12);
            this.cprTxt.Name = "cprTxt";
            this.cprTxt.Size = new Size(150, 20);
            this.cprTxt.TabIndex = 0;
            // 
            // firstnameTxt
            // 
            this.firstnameTxt.Location = new Point(90, 38);
            this.firstnameTxt.Name = "firstnameTxt";
            this.firstnameTxt.Size = new Size(150, 20);
            this.firstnameTxt.TabIndex = 1;
            // 
            // lastnameTxt
            // 
            this.lastnameTxt.Location = new Point(90, 64);
            this.lastnameTxt.Name = "lastnameTxt";
            this.lastnameTxt.Size = new Size(150, 20);
            this.lastnameTxt.TabIndex = 2;
            // 
            // dobTxt
            // 
            this.dobTxt.Location = new Point(90, 90);
            this.dobTxt.Name = "dobTxt";
            this.dobTxt.Size = new Size(150, 20);
            this.dobTxt.TabIndex = 3;
            // 
            // button1
            // 
            this.button1.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.button1.Location = new Point(12, 120);
            this.button1.Name = "button1";
            this.button1.Size = new Size(228, 36);
            this.button1.TabIndex = 4;
            this.button1.Text = "Opret";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // CreateCitizen
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(254, 170);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.dobTxt);
            this.Controls.Add(this.lastnameTxt);
            this.Controls.Add(this.firstnameTxt);
            this.Controls.Add(this.cprTxt);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.MaximizeBox = false;
            this.Name = "CreateCitizen";
            this.ShowIcon = false;
            this.Text = "Opret Borger";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
