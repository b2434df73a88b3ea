/*
 * A dialog that closes one police call. The caller supplies the call IDs, and Load binds them to
 * the drop-down. On a click, a parameterized UPDATE sets active to 0 and clears officers for the
 * chosen ID. The number of affected rows decides which message is shown and whether the dialog
 * closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MySql;
using MySql.Data;
using MySql.Data.MySqlClient;


namespace DAT_Control_System
{
    public class CloseCall : Form
    {
        private Button button1;
        private Label label1;
        private ComboBox callListBox;
        private IContainer components = null;

        public CloseCall(List<string> callIds)
        {
            InitializeComponent();
            // This replaces the empty list from the field initializer; the combo box binds to it
            // later, in Load.
            _callIds = callIds;

        }
        string _callId;

        private void button1_Click(object sender, EventArgs e)
        {
            _callId = callListBox.Text;
            dbClass db = new dbClass();
            string SqlQuery = "UPDATE police_calls SET active = 0, officers = '' WHERE ID = @callId";
            MySqlCommand cmd = new MySqlCommand(SqlQuery, db.connectDb);
            cmd.Parameters.AddWithValue("@callId", _callId);
            // This is assigned only inside try. If the update throws, the exception leaves the
            // method after finally, so closed is never read unset.
            int closed;
            try
            {
                db.DbOpen();
                closed = cmd.ExecuteNonQuery();
            }
            finally
            {
                // The finally block closes the connection and disposes the command whether the
                // update succeeds or throws. With no catch, the exception still reaches the
                // caller.
                db.DbClose();
                cmd.Dispose();
            }
            // With no call picked the update matches no row, and nothing was closed.
            if (closed == 0)
            {
                MessageBox.Show("Der er ingen sag at lukke");
                return;
            }
            // At least one row was updated here, so the dialog closes.
            MessageBox.Show("Sagen er lukket!");
            this.Close();
        }
        List<string> _callIds = new List<string>();
        private void CloseCall_Load(object sender, EventArgs e)
        {
            callListBox.DataSource = _callIds;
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
            this.button1 = new Button();
            this.label1 = new Label();
            this.callListBox = new ComboBox();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.button1.Location = new Point(12, 41);
            this.button1.Name = "button1";
            this.button1.Size = new Size(196, 51);
            this.button1.TabIndex = 0;
            this.button1.Text = "Afslut Kald";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new Size(69, 24);
            this.label1.TabIndex = 2;
            this.label1.Text = "Kald ID";
            // 
            // callListBox
            // 
            this.callListBox.BackColor = Color.White;
            this.callListBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.callListBox.FormattingEnabled = true;
            this.callListBox.Location = new Point(87, 9);
            this.callListBox.Name = "callListBox";
            this.callListBox.Size = new Size(121, 21);
            this.callListBox.TabIndex = 3;
            // 
            // CloseCall
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(220, 104);
            this.Controls.Add(this.callListBox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.button1);
            this.MaximizeBox = false;
            this.Name = "CloseCall";
            this.ShowIcon = false;
            this.Text = "Close Call";
            this.Load += new EventHandler(this.CloseCall_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
