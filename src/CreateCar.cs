/*
 * Small window that adds one row to carReg from four text boxes when its button is pressed. The
 * click binds the boxes as parameters of one INSERT, runs it between DbOpen and DbClose on this
 * form's own connection, and closes the window only after the insert returns; any exception is
 * shown in a message box instead, leaving the window open with the typed text intact.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using DAT_Control_System;

namespace SCAD
{
    public class CreateCar : Form
    {
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private TextBox plateTxt;
        private TextBox brandTxt;
        private TextBox modelTxt;
        private TextBox ownerCprTxt;
        private Button button1;
        private IContainer components = null;

        public CreateCar()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Each form has its own dbClass and so its own connection; field initializers run before
        /// the constructor body, so it exists before any click.
        /// </summary>
        dbClass db = new dbClass();

        private void button1_Click(object sender, EventArgs e)
        {
            string insertCar = "INSERT INTO carReg (plate, brand, model, ownerCPR) VALUES (@plate, @brand, @model, @ownerCPR)";
            MySqlCommand cmd = new MySqlCommand(insertCar, db.connectDb);
            cmd.Parameters.AddWithValue("@plate", plateTxt.Text);
            cmd.Parameters.AddWithValue("@brand", brandTxt.Text);
            cmd.Parameters.AddWithValue("@model", modelTxt.Text);
            // Nothing is checked here: empty boxes go in as empty strings, and what is accepted is
            // left to the table.
            cmd.Parameters.AddWithValue("@ownerCPR", ownerCprTxt.Text);
            try
            {
                db.DbOpen();
                cmd.ExecuteNonQuery();
                db.DbClose();
                MessageBox.Show("Bilen blev oprettet!");
                this.Close();
            }
            catch (Exception ex)
            {
                // The box shows the whole exception text, stack trace included, after "ERROR" and
                // a newline.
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
            this.plateTxt = new TextBox();
            this.brandTxt = new TextBox();
            this.modelTxt = new TextBox();
            this.ownerCprTxt = new TextBox();
            this.button1 = new Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Text = "Nummerplade";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(12, 41);
            this.label2.Name = "label2";
            this.label2.Text = "Mærke";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(12, 67);
            this.label3.Name = "label3";
            this.label3.Text = "Model";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(12, 93);
            this.label4.Name = "label4";
            this.label4.Text = "Ejers CPR";
            // 
            // plateTxt
            // 
            this.plateTxt.Location = new Point(90, 12);
            this.plateTxt.Name = "plateTxt";
            this.plateTxt.Size = new Size(150, 20);
            this.plateTxt.TabIndex = 0;
            // 
            // brandTxt
            // 
            this.brandTxt.Location = new Point(90, 38);
            this.brandTxt.Name = "brandTxt";
            this.brandTxt.Size = new Size(150, 20);
            this.brandTxt.TabIndex = 1;
            // 
            // modelTxt
            // 
            this.modelTxt.Location = new Point(90, 64);
            this.modelTxt.Name = "modelTxt";
            this.modelTxt.Size = new Size(150, 20);
            this.modelTxt.TabIndex = 2;
            // 
            // ownerCprTxt
            // 
            this.ownerCprTxt.Location = new Point(90, 90);
            this.ownerCprTxt.Name = "ownerCprTxt";
            this.ownerCprTxt.Size = new Size(150, 20);
            this.ownerCprTxt.TabIndex = 3;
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
            // CreateCar
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(254, 170);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.ownerCprTxt);
            this.Controls.Add(this.modelTxt);
            this.Controls.Add(this.brandTxt);
            this.Controls.Add(this.plateTxt);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.MaximizeBox = false;
            this.Name = "CreateCar";
            this.ShowIcon = false;
            this.Text = "Opret Bil";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
