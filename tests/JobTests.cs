/*
 * xUnit tests that drive the forms as a user would: opening them through Program.StartForm or
 * through buttons on a civilian page, typing into controls found by name, pressing buttons, then
 * checking the message boxes and database rows that result. The assembly attribute makes the tests
 * run one at a time, since they share one connection, the database and Application.OpenForms. Exec
 * prepares rows, DbSearch reads results back, and Click captures modal message boxes with a timer
 * so no test waits on one.
 */
using System.Linq;
using System.Windows.Forms;
using DAT_Control_System;
using MySql.Data.MySqlClient;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Runs against the database of db/schema.sql on this machine; each test makes the rows it changes.
public class JobTests
{
    /// <summary>
    /// One dbClass shared by every test; running tests one at a time keeps two of them from using
    /// its connection at once.
    /// </summary>
    static readonly dbClass db = new dbClass();

    // Runs one statement with @v as its value and returns the new row's ID.
    static string Exec(string sql, string v)
    {
        MySqlCommand cmd = new MySqlCommand(sql, db.connectDb);
        cmd.Parameters.AddWithValue("@v", v);
        db.DbOpen();
        cmd.ExecuteNonQuery();
        db.DbClose();
        // The command keeps LastInsertedId after running, so it can be read after DbClose; tests
        // that only DELETE ignore it.
        return cmd.LastInsertedId.ToString();
    }

    static T Open<T>(T form) where T : Form
    {
        // Show raises Load, so handlers such as the one that binds a combo's list have run before
        // a test types into the form.
        form.Show();
        Application.DoEvents();
        return form;
    }

    static void Type(Form form, string control, string text)
    {
        Control c = form.Controls[control];
        // A ComboBox gets SelectedItem, picking an item from its list, because the drop-down-list
        // combos take no free text.
        if (c is ComboBox combo) combo.SelectedItem = text; else c.Text = text;
    }

    // Clicks the button and returns the text of the MessageBox that the click shows, closing it, or null.
    static string Click(Form form, string button)
    {
        string shown = null;
        // PerformClick does not return while a modal MessageBox is open, but that box's own
        // message loop still delivers timer ticks, so every 100 ms the tick reads each open box's
        // text from a private field and closes it, letting the click return; if several boxes
        // appear, shown keeps the last one's text.
        Timer timer = new Timer { Interval = 100 };
        timer.Tick += (s, e) =>
        {
            // ToList copies the forms first, because closing a box changes Application.OpenForms
            // while it is being walked.
            foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
            {
                shown = (string)box.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(box);
                box.Close();
            }
        };
        timer.Start();
        ((Button)form.Controls[button]).PerformClick();
        timer.Stop();
        // Handles pending messages from the click, such as a form closing, before the test
        // inspects it.
        Application.DoEvents();
        return shown;
    }

    [Fact]
    public void CivPageListsOnlyItsUsersPersons()
    {
        Exec("INSERT IGNORE INTO civilUsers (username) VALUES (@v)", "anden");
        // The subquery looks up the owner ID of user anden, so this person belongs to another user
        // and must stay out of borger's list.
        Exec("INSERT IGNORE INTO personReg VALUES ('9999999999', 'Anne', 'Andersen', '01-01-2000', (SELECT ID FROM civilUsers WHERE username = @v))", "anden");
        CivPage civ = Open((CivPage)Program.StartForm(new[] { "civ", "borger" }));
        Assert.Equal("Velkommen borger", civ.Controls["label1"].Text);
        string list = civ.Controls["citizenListTxt"].Text;
        Assert.StartsWith("DINE PERSONER", list);
        Assert.Contains("Navn:  Jens Hansen", list);
        Assert.Contains("CPR:  1505855678", list);
        Assert.DoesNotContain("9999999999", list);
        civ.Close();
    }

    [Fact]
    public void CreateCitizenShowsAfterOpdaterAndRefusesItsCprTwice()
    {
        // Removing the CPR first lets the first insert succeed however often the test runs.
        Exec("DELETE FROM personReg WHERE CPR = @v", "2002021111");
        CivPage civ = Open((CivPage)Program.StartForm(new[] { "civ", "borger" }));
        // Each call presses button2 on the civilian page and fills the single new CreateCitizen
        // window.
        CreateCitizen Fill()
        {
            Click(civ, "button2");
            CreateCitizen create = Application.OpenForms.OfType<CreateCitizen>().Single();
            Type(create, "cprTxt", "2002021111");
            Type(create, "firstnameTxt", "Ole");
            Type(create, "lastnameTxt", "Olsen");
            Type(create, "dobTxt", "02-02-2002");
            return create;
        }
        CreateCitizen first = Fill();
        Assert.Equal("Borgeren blev oprettet!", Click(first, "button1"));
        Assert.False(first.Visible);
        // button1 refreshes the list; the new person shows as a CPR line directly followed by the
        // name line.
        Click(civ, "button1");
        Assert.Contains("CPR:  2002021111" + System.Environment.NewLine + "Navn:  Ole Olsen", civ.Controls["citizenListTxt"].Text);
        CreateCitizen again = Fill();
        Assert.StartsWith("ERROR\n", Click(again, "button1"));
        Assert.True(again.Visible);
        // With COUNT(*) as the result column, DbSearch returns the row count, so "1" shows the
        // failed second insert added nothing.
        Assert.Equal("1", db.DbSearch("personReg", "CPR", "2002021111", "COUNT(*)"));
        again.Close();
        civ.Close();
    }

    [Fact]
    public void CreateCarShowsInGetCitizenInfoForItsOwner()
    {
        Exec("DELETE FROM carReg WHERE plate = @v", "XY12345");
        CivPage civ = Open((CivPage)Program.StartForm(new[] { "civ", "borger" }));
        Click(civ, "button5");
        SCAD.CreateCar create = Application.OpenForms.OfType<SCAD.CreateCar>().Single();
        Type(create, "plateTxt", "XY12345");
        Type(create, "brandTxt", "Volvo");
        Type(create, "modelTxt", "V70");
        Type(create, "ownerCprTxt", "1505855678");
        Assert.Equal("Bilen blev oprettet!", Click(create, "button1"));
        // button4 opens GetCitizenInfo with the page's CPR list, which must contain the owner's
        // CPR.
        Click(civ, "button4");
        SCAD.GetCitizenInfo info = Application.OpenForms.OfType<SCAD.GetCitizenInfo>().Single();
        Type(info, "cprCombo", "1505855678");
        Click(info, "button1");
        string text = info.Controls["infoTxt"].Text;
        Assert.Contains("Navn:  Mette Jensen", text);
        Assert.Contains("Fødselsdato:  15-05-1985", text);
        Assert.Contains("XY12345  Volvo V70", text);
        info.Close();
        civ.Close();
    }

    [Fact]
    public void AddOfficerAppendsWholeNamesOnce()
    {
        string call = Exec("INSERT INTO police_calls (officers) VALUES (@v)", ",A12");
        string[] shown = new string[2];
        for (int i = 0; i < 2; i++)
        {
            Form add = Open(Program.StartForm(new[] { "addofficer" }));
            Type(add, "callCombo", call);
            // "A1" is a prefix of "A12", already on the call, so this checks that whole names are
            // compared: the first add succeeds and the second is refused.
            Type(add, "officerCombo", "A1");
            shown[i] = Click(add, "button1");
            add.Close();
        }
        Assert.Equal(new[] { "Betjenten blev tilføjet til kaldet!", "Denne betjent er allerede på kaldet" }, shown);
        // ",A12" plus ",A1" gives ",A12,A1", with each name led by a comma.
        Assert.Equal(",A12,A1", db.DbSearch("police_calls", "ID", call, "officers"));
    }

    [Fact]
    public void CloseCallMakesTheCallInactiveAndClearsItsOfficers()
    {
        string call = Exec("INSERT INTO police_calls (officers) VALUES (@v)", ",A1");
        Form close = Open(Program.StartForm(new[] { "closecall" }));
        Type(close, "callListBox", call);
        Assert.Equal("Sagen er lukket!", Click(close, "button1"));
        // DbSearch turns the active column into text, here "False".
        Assert.Equal("False", db.DbSearch("police_calls", "ID", call, "active"));
        Assert.Equal("", db.DbSearch("police_calls", "ID", call, "officers"));
        Form again = Open(Program.StartForm(new[] { "closecall" }));
        // A new CloseCall reads the active calls again, so the closed one must be missing from its
        // list.
        Assert.DoesNotContain(call, ((ComboBox)again.Controls["callListBox"]).Items.Cast<string>());
        again.Close();
    }
}
