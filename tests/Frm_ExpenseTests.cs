/*
 * Drives the expense form end to end: each test builds a fresh database from schema.sql plus
 * seeded rows, queues UI steps, then checks message box texts, control texts and the stored rows
 * read over a separate SQLite connection. Tests share one data file and the program's single
 * message loop, so MaxParallelThreads = 1 keeps them from running at once.
 */
[assembly: Xunit.CollectionBehavior(MaxParallelThreads = 1)]

namespace RENVIMEX.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Forms;
    using Mono.Data.Sqlite;
    using Xunit;

    // Each test runs the real form in the program's own message loop (Application.Run, where
    // ProcessCmdKey sees keys) on a fresh data file in the program's folder: one timer takes a step
    // a tick, another closes each message box and keeps what it said.
    public class Frm_ExpenseTests
    {
        /// <summary>
        /// Same path the form's connection class builds, so the form opens exactly the file each
        /// test seeds.
        /// </summary>
        private static readonly string Db = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Expense.db");
        /// <summary>
        /// Seeded rows are dated by this month and year, read once when the class loads.
        /// </summary>
        private static readonly int Month = DateTime.Now.Month;
        private static readonly int Year = DateTime.Now.Year;
        /// <summary>
        /// Message box texts, in the order the boxes were closed.
        /// </summary>
        private readonly List<string> said = new List<string>();
        private Form form;

        /// <summary>
        /// Opens its own connection per call and returns the first column of the first row; Run
        /// hands it the whole schema script and inserts as one text.
        /// </summary>
        private static object Sql(string q)
        {
            using (SqliteConnection con = new SqliteConnection("Data Source=" + Db))
            {
                con.Open();
                return new SqliteCommand(q, con).ExecuteScalar();
            }
        }

        /// <summary>
        /// Row(2, "FOOD", 30, 5) gives insert into TBL_EXPENSE
        /// values(2,'FOOD',30,'r2','d',1,5,&lt;Year&gt;); the remark is always 'r' plus the id.
        /// </summary>
        private static string Row(int id, string name, double amount, int month)
        {
            return string.Format("insert into TBL_EXPENSE values({0},'{1}',{2},'r{0}','d',1,{3},{4});", id, name, amount, month, Year);
        }

        private void Run(string rows, params Action[] steps)
        {
            // Starts every run from an empty file.
            File.Delete(Db);
            Sql(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "schema.sql")) + rows);
            Queue<Action> queue = new Queue<Action>(steps);
            Exception error = null;
            // Created only after the data is written, since the first step already reads what the
            // form lists.
            this.form = new Frm_Expense();
            // A timer does not tick again while its own handler waits on a message box, so a second
            // one closes the boxes.
            using (Timer boxes = new Timer { Interval = 100 }, next = new Timer { Interval = 100 })
            {
                boxes.Tick += (s, e) =>
                {
                    // Any open form other than the tested one is taken as a message box; ToList
                    // copies the set so closing boxes does not change what is being enumerated.
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f != this.form).ToList())
                    {
                        // The text is read from the box's non-public msgbox_text field.
                        this.said.Add((string) box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                        box.Close();
                    }
                };
                next.Tick += (s, e) =>
                {
                    try
                    {
                        (queue.Count > 0 ? queue.Dequeue() : this.form.Close)();
                    }
                    catch (Exception ex)
                    {
                        // A failing step closes the form at once, and the exception fails the test
                        // after the loop returns.
                        error = ex;
                        this.form.Close();
                    }
                };
                boxes.Start();
                next.Start();
                Application.Run(this.form);
            }
            // Reached only after Application.Run returns, once the form has closed.
            Assert.Null(error);
        }

        private T Get<T>(string name) where T : Control
        {
            // Searches all nested controls and takes the first match by name.
            return (T) this.form.Controls.Find(name, true)[0];
        }

        private void Keys(string control, string keys)
        {
            this.Get<Control>(control).Focus();
            // Real key events go to the focused control through the form's own key handling;
            // waiting for xdotool to exit keeps the step from ending before the keys are sent.
            Process.Start("xdotool", "key " + keys).WaitForExit();
        }

        private string Text(params string[] controls)
        {
            // Joined with single spaces, so empty texts leave runs of spaces, e.g. three leading
            // spaces when three cleared fields come first.
            return string.Join(" ", controls.Select(name => this.Get<Control>(name).Text));
        }

        [Fact]
        public void Open_ListsThisMonthsExpensesWithCountAndTotal()
        {
            string[] names = null, headers = null, ids = null;
            string labels = null;
            bool fits = false;
            // Row 3 is dated next month (Month % 12 + 1 turns 12 into 1) and row 4 is moved to
            // last year by rewriting its year, so only rows 1 and 2 belong to this month.
            this.Run(
                "insert into TBL_MASTER values('RENT');insert into TBL_MASTER values('FOOD');" + Row(1, "RENT", 1200.5, Month) + Row(2, "FOOD", 30, Month) + Row(3, "FOOD", 99, Month % 12 + 1) + Row(4, "FOOD", 7, Month).Replace(Year + ")", Year - 1 + ")"),
                () =>
                {
                    DataGridView grid = this.Get<DataGridView>("DGW_DAILYEXPENSE");
                    names = this.Get<ComboBox>("cmb_name").Items.Cast<string>().ToArray();
                    headers = grid.Columns.Cast<DataGridViewColumn>().Select(c => c is DataGridViewCheckBoxColumn ? "[x]" : c.HeaderText).ToArray();
                    ids = grid.Rows.Cast<DataGridViewRow>().Select(row => row.Cells[1].Value.ToString()).ToArray();
                    labels = this.Text("lbl_no", "LBL_TOTAL");
                    // The form's region must cover exactly the form's size.
                    fits = this.form.Region.GetBounds(this.form.CreateGraphics()).Size == this.form.Size;
                });
            Assert.Equal(new[] { "RENT", "FOOD" }, names);
            Assert.Equal(new[] { "[x]", "ID", "NAME", "AMOUNT", "REMARK", "DATE" }, headers);
            Assert.Equal(new[] { "1", "2" }, ids);
            // 1200.5 + 30 = 1230.5; concatenating the number keeps the expected text in the
            // current culture's format.
            Assert.Equal("No. of Record : 2 Total Amount : " + 1230.5, labels);
            Assert.True(fits);
        }

        [Fact]
        public void Save_StoresUpperCasedNameWithNextIdAndReloads()
        {
            DateTime date = DateTime.Now;
            string after = null;
            // The picker's date is read in the first step and later compared with the stored day,
            // month and year.
            List<Action> steps = new List<Action> { () => date = this.Get<DateTimePicker>("dtp_date").Value };
            // Lower-case names, an apostrophe in one remark and an empty remark in the other.
            foreach (string[] entry in new[] { new[] { "food", "12.5", "it's" }, new[] { "rent", "7.25", "" } })
            {
                steps.Add(() =>
                {
                    this.Get<ComboBox>("cmb_name").Text = entry[0];
                    this.Get<TextBox>("txt_amount").Text = entry[1];
                    this.Get<TextBox>("txt_remark").Text = entry[2];
                    this.Get<Button>("btn_save").PerformClick();
                });
            }
            steps.Add(() => after = this.Text("cmb_name", "txt_amount", "txt_remark", "lbl_no", "LBL_TOTAL"));
            this.Run("", steps.ToArray());
            Assert.Equal(new[] { "Save Data Successfully", "Save Data Successfully" }, this.said);
            string when = date.Day + "/" + date.Month + "/" + date.Year;
            // Ids 1 and 2 come in save order, names are stored upper-cased, and the apostrophe
            // survives intact.
            Assert.Equal("1 FOOD 12.5 it's " + when + ";2 RENT 7.25  " + when, Sql("select group_concat(F_ID||' '||F_NAME||' '||F_AMOUNT||' '||F_REMARK||' '||F_DAY||'/'||F_MONTH||'/'||F_YEAR, ';') from TBL_EXPENSE"));
            // After saving, name, amount and remark are empty, and the total is 12.5 + 7.25 =
            // 19.75.
            Assert.Equal("   No. of Record : 2 Total Amount : " + 19.75, after);
        }

        [Fact]
        public void Save_RefusesBlankOrInvalidAmount()
        {
            // The first click has every field empty; the second has a non-numeric amount.
            this.Run(
                "",
                () => this.Get<Button>("btn_save").PerformClick(),
                () => this.Get<TextBox>("txt_amount").Text = "12abc",
                () => this.Get<Button>("btn_save").PerformClick());
            Assert.Equal(new[] { "Blank is Not Allowed", "Invalid Amount" }, this.said);
            // Neither refused save may write a row.
            Assert.Equal(0L, Sql("select count(*) from TBL_EXPENSE"));
        }

        [Fact]
        public void Edit_UpdatesTheEnteredRecordOnly()
        {
            string read = null, after = null;
            // Selecting a cell in row index 1 picks FOOD, id 2; Edit loads its values and relabels
            // Save to Update, and the next save returns it to Save.
            this.Run(
                Row(1, "RENT", 100, Month) + Row(2, "FOOD", 30, Month),
                () => this.Get<DataGridView>("DGW_DAILYEXPENSE").CurrentCell = this.Get<DataGridView>("DGW_DAILYEXPENSE").Rows[1].Cells[2],
                () => this.Get<Button>("btn_edit").PerformClick(),
                () => read = this.Text("cmb_name", "txt_amount", "txt_remark", "btn_save"),
                () => this.Get<TextBox>("txt_amount").Text = "45",
                () => this.Get<Button>("btn_save").PerformClick(),
                () => after = this.Get<Button>("btn_save").Text);
            Assert.Equal("FOOD 30 r2 &Update", read);
            Assert.Equal("&Save", after);
            Assert.Equal("1 RENT 100.0;2 FOOD 45.0", Sql("select group_concat(F_ID||' '||F_NAME||' '||F_AMOUNT, ';') from TBL_EXPENSE"));
            // With no rows listed there is nothing to edit, and Edit must not fail.
            this.Run("", () => this.Get<Button>("btn_edit").PerformClick());
        }

        [Fact]
        public void Remove_DeletesOnlyRowsTickedNow()
        {
            List<Action> steps = new List<Action>();
            // Row 1 gets two spaces, so it ends unticked; only rows 0 and 2 (ids 1 and 3) stay
            // ticked, leaving id 2 as the one record.
            foreach (int row in new[] { 0, 1, 1, 2 })
            {
                steps.Add(() => this.Get<DataGridView>("DGW_DAILYEXPENSE").CurrentCell = this.Get<DataGridView>("DGW_DAILYEXPENSE").Rows[row].Cells[0]);
                steps.Add(() => this.Keys("DGW_DAILYEXPENSE", "space"));
            }
            string count = null;
            // Focus moves to Remove before the click, as it would when a user clicks it.
            steps.Add(() => this.Get<Button>("btn_remove").Focus());
            steps.Add(() => this.Get<Button>("btn_remove").PerformClick());
            steps.Add(() => count = this.Text("lbl_no"));
            this.Run(Row(1, "A", 1, Month) + Row(2, "B", 2, Month) + Row(3, "C", 3, Month), steps.ToArray());
            Assert.Equal(new[] { "2 Record deleted." }, this.said);
            Assert.Equal("2", Sql("select group_concat(F_ID) from TBL_EXPENSE"));
            Assert.Equal("No. of Record : 1", count);
        }

        [Fact]
        public void Close_ByCloseButtonTitleButtonOrEsc()
        {
            // Each way of closing must end the message loop before the next tick, or the following
            // step throws.
            foreach (Action close in new Action[] { () => this.Get<Button>("btn_close").PerformClick(), () => this.Get<Button>("btn_close1").PerformClick(), () => this.Keys("txt_amount", "Escape") })
            {
                this.Run("", close, () => { throw new Exception("the window stayed open"); });
            }
        }

        [Fact]
        public void Keyboard_AmountFilterEnterAsTabAndRemarkLeave()
        {
            List<string> focused = new List<string>();
            string amount = null;
            List<Action> steps = new List<Action>();
            foreach (string control in new[] { "cmb_name", "txt_amount", "dtp_date" })
            {
                // In the amount box only digits and one period should get through, so "a1.b2-"
                // leaves "1.2"; Return in each of the three controls should move focus to the next
                // one.
                steps.Add(() => this.Keys(control, control == "txt_amount" ? "a 1 period b 2 minus Return" : "Return"));
                steps.Add(() => focused.Add(this.form.ActiveControl.Name));
            }
            steps.Add(() => amount = this.Text("txt_amount"));
            steps.Add(() => this.Get<TextBox>("txt_remark").Focus());
            // Leaving the remark box sends focus to Save, even though the name box was the one
            // asked for.
            steps.Add(() => this.Get<ComboBox>("cmb_name").Focus());
            steps.Add(() => focused.Add(this.form.ActiveControl.Name));
            this.Run("", steps.ToArray());
            Assert.Equal("1.2", amount);
            Assert.Equal(new[] { "txt_amount", "dtp_date", "txt_remark", "btn_save" }, focused);
        }
    }
}
