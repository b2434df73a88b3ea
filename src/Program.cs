/*
 * Entry point that picks one window from the command-line arguments and runs it, or prints a usage
 * line and exits with 1 when the arguments match no window. For the officer and call windows it
 * first reads their choice lists from the database, so those lists are fixed when the window
 * opens.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace DAT_Control_System
{
    static class Program
    {
        /// <summary>
        /// Shared by both call windows, so they offer the same active calls.
        /// </summary>
        const string ActiveCalls = "SELECT ID FROM police_calls WHERE active = 1";

        /// <summary>
        /// Windows Forms needs the UI thread in a single-threaded apartment.
        /// </summary>
        [STAThread]
        static int Main(string[] args)
        {
            Form form = StartForm(args);
            if (form == null)
            {
                Console.Error.WriteLine("Brug: DAT_Control_System.exe civ <brugernavn> | addofficer | closecall");
                return 1;
            }
            Application.EnableVisualStyles();
            Application.Run(form);
            return 0;
        }

        // The window that the arguments ask for, or null when they ask for none.
        internal static Form StartForm(string[] args)
        {
            // Arguments must match exactly: "civ" without a name, or any extra argument, gives
            // null.
            if (args.Length == 2 && args[0] == "civ")
                return new CivPage(args[1]);
            if (args.Length == 1 && args[0] == "addofficer")
                return new AddOfficerToCall(ReadColumn(ActiveCalls), ReadColumn("SELECT username FROM policeUsers"));
            if (args.Length == 1 && args[0] == "closecall")
                return new CloseCall(ReadColumn(ActiveCalls));
            return null;
        }

        // The first column of every row that the query returns, as strings.
        static List<string> ReadColumn(string query)
        {
            // A fresh dbClass per call gives every read its own connection.
            dbClass db = new dbClass();
            List<string> values = new List<string>();
            MySqlCommand cmd = new MySqlCommand(query, db.connectDb);
            db.DbOpen();
            MySqlDataReader reader = cmd.ExecuteReader();
            while (reader.Read())
                values.Add(reader[0].ToString());
            db.DbClose();
            return values;
        }
    }
}
