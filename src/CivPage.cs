/*
 * A start page for a civilian user. Load greets the user, looks up their ID by username with
 * DbSearch, lists the persons whose ownerID matches that ID, and plays a sound file. loadPersons
 * rebuilds both the text box and _cprList. The refresh button reruns it. The create buttons open
 * new forms, and the citizen-info form receives the current CPR list. button3 is disabled and has
 * no click handler.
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
    public class CivPage : Form
    {
        private Label label1;
        private TextBox citizenListTxt;
        private Label label2;
        private Button button1;
        private Button button2;
        private Button button3;
        private Button button4;
        private Button button5;
        private IContainer components = null;

        public CivPage(string username)
        {
            _username = username;
            InitializeComponent();
        }
        string _username;
        /// <summary>
        /// This stays null until Load sets it. CreateCitizen and the refresh button rely on Load
        /// having run first.
        /// </summary>
        string _userID;
        /// <summary>
        /// loadPersons replaces this list with a new one on every call, in the same order as the
        /// persons shown.
        /// </summary>
        List<string> _cprList = new List<string>();
        dbClass db = new dbClass();

        private void CivPage_Load(object sender, EventArgs e)
        {
            label1.Text = "Velkommen " + _username;
            _userID = db.DbSearch("civilUsers", "username", _username, "ID");
            loadPersons(_userID);
            WindowsMediaPlayer player = new WindowsMediaPlayer();
            player.URL = @"lib/Bad Boys.wav";
            player.controls.play();
        }

        void loadPersons(string ID)
        {
            // The header comes first, then five lines per person: separator, CPR, name, birth date
            // and a blank line. Two persons give 1 + 2 × 5 = 11 lines.
            List<string> persons = new List<string>() { "DINE PERSONER" };
            List<string> cprs = new List<string>();
            MySqlCommand cmd = new MySqlCommand("SELECT * FROM personReg WHERE ownerID = @ownerID", db.connectDb);
            cmd.Parameters.AddWithValue("@ownerID", ID);
            db.DbOpen();
            MySqlDataReader reader = cmd.ExecuteReader();
            while (reader.Read())
            {
                persons.Add("-----------");
                persons.Add("CPR:  " + reader["CPR"]);
                cprs.Add(reader["CPR"].ToString());
                persons.Add("Navn:  " + reader["firstname"] + " " + reader["lastname"]);
                persons.Add("Fødselsdato:  " + reader["DOB"]);
                persons.Add("");
            }
            db.DbClose();
            string printPersons = string.Join(Environment.NewLine, persons);
            // The list is swapped in only after the reader has finished, so a reload drops the
            // CPRs of persons no longer returned.
            _cprList = cprs;
            // Invoke runs the delegate on the thread that owns the text box, which needs the
            // control's handle to exist.
            MethodInvoker updatePersonBox = delegate {
                citizenListTxt.Text = printPersons + "\n";
            };
            //Code som behøver Invoke 
            citizenListTxt.Invoke(updatePersonBox);
        }

        private void button1_Click(object sender, EventArgs e)
        {
            loadPersons(_userID);
        }

        private void button2_Click(object sender, EventArgs e)
        {
            CreateCitizen createCitizen = new CreateCitizen(_userID);
            createCitizen.Show();
        }



        private void button4_Click(object sender, EventArgs e)
        {
            // The form gets the list object current at this moment. A later reload assigns a new
            // list instead of changing this one, so the open form keeps its snapshot.
            SCAD.GetCitizenInfo resultForm = new SCAD.GetCitizenInfo(_cprList);
            resultForm.Show();
        }

        private void button5_Click(object sender, EventArgs e)
        {
            SCAD.CreateCar createCar = new SCAD.CreateCar();
            createCar.Show();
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
            this.citizenListTxt = new TextBox();
            this.label2 = new Label();
            this.button1 = new Button();
            this.button2 = new Button();
            this.button3 = new Button();
            this.button4 = new Button();
            this.button5 = new Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Square Block", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new Point(21, 21);
            this.label1.Name = "label1";
            this.label1.Size = new Size(62, 27);
            this.label1.TabIndex = 0;
            this.label1.Text = "label1";
            // 
            // citizenListTxt
            // 
            this.citizenListTxt.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left));
            this.citizenListTxt.BackColor = Color.White;
            this.citizenListTxt.Location = new Point(26, 118);
            this.citizenListTxt.Multiline = true;
            this.citizenListTxt.Name = "citizenListTxt";
            this.citizenListTxt.ReadOnly = true;
            this.citizenListTxt.ScrollBars = ScrollBars.Vertical;
            this.citizenListTxt.Size = new Size(217, 401);
            this.citizenListTxt.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new Font("Square Block", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new Point(21, 88);
            this.label2.Name = "label2";
            this.label2.Size = new Size(126, 27);
            this.label2.TabIndex = 2;
            this.label2.Text = "Dine borgere";
            // 
            // button1
            // 
            this.button1.Location = new Point(153, 93);
            this.button1.Name = "button1";
            this.button1.Size = new Size(90, 23);
            this.button1.TabIndex = 3;
            this.button1.Text = "Opdater";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.button2.Location = new Point(249, 174);
            this.button2.Name = "button2";
            this.button2.Size = new Size(106, 50);
            this.button2.TabIndex = 4;
            this.button2.Text = "Opret Borger";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new EventHandler(this.button2_Click);
            // 
            // button3
            // 
            this.button3.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.button3.Enabled = false;
            this.button3.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.button3.Location = new Point(419, 12);
            this.button3.Name = "button3";
            this.button3.Size = new Size(147, 63);
            this.button3.TabIndex = 5;
            this.button3.Text = "Opret Kald";
            this.button3.UseVisualStyleBackColor = true;
            // 
            // button4
            // 
            this.button4.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.button4.Location = new Point(249, 118);
            this.button4.Name = "button4";
            this.button4.Size = new Size(106, 50);
            this.button4.TabIndex = 6;
            this.button4.Text = "Check Borger";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new EventHandler(this.button4_Click);
            // 
            // button5
            // 
            this.button5.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.button5.Location = new Point(249, 230);
            this.button5.Name = "button5";
            this.button5.Size = new Size(106, 50);
            this.button5.TabIndex = 7;
            this.button5.Text = "Opret Bil";
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Click += new EventHandler(this.button5_Click);
            // 
            // CivPage
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(578, 531);
            this.Controls.Add(this.button5);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.citizenListTxt);
            this.Controls.Add(this.label1);
            this.Name = "CivPage";
            this.ShowIcon = false;
            this.Text = "Civil";
            this.Load += new EventHandler(this.CivPage_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
