[assembly: Xunit.CollectionBehavior(MaxParallelThreads = 1)]

namespace RENVIMEX.Tests
{
    using System;
    using System.Collections.Generic;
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
        private static readonly string Db = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Expense.db");
        private static readonly int Month = DateTime.Now.Month;
        private readonly List<string> said = new List<string>();
        private Form form;

        private static object Sql(string q)
        {
            using (SqliteConnection con = new SqliteConnection("Data Source=" + Db))
            {
                con.Open();
                return new SqliteCommand(q, con).ExecuteScalar();
            }
        }

        private static string Row(int id, string name, double amount, int month)
        {
            return string.Format("insert into TBL_EXPENSE values({0},'{1}',{2},'r{0}','d',1,{3},2026);", id, name, amount, month);
        }

        private void Run(string rows, params Action[] steps)
        {
            File.Delete(Db);
            Sql(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "schema.sql")) + rows);
            Queue<Action> queue = new Queue<Action>(steps);
            Exception error = null;
            this.form = new Frm_Expense();
            // A timer does not tick again while its own handler waits on a message box, so a second
            // one closes the boxes.
            using (Timer boxes = new Timer { Interval = 100 }, next = new Timer { Interval = 100 })
            {
                boxes.Tick += (s, e) =>
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f != this.form).ToList())
                    {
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
                        error = ex;
                        this.form.Close();
                    }
                };
                boxes.Start();
                next.Start();
                Application.Run(this.form);
            }
            Assert.Null(error);
        }

        private T Get<T>(string name) where T : Control
        {
            return (T) this.form.Controls.Find(name, true)[0];
        }

        private string Text(params string[] controls)
        {
            return string.Join(" ", controls.Select(name => this.Get<Control>(name).Text));
        }

        [Fact]
        public void Open_ListsThisMonthsExpensesWithCountAndTotal()
        {
            string[] names = null, headers = null, ids = null;
            string labels = null;
            bool fits = false;
            this.Run(
                "insert into TBL_MASTER values('RENT');insert into TBL_MASTER values('FOOD');" + Row(1, "RENT", 1200.5, Month) + Row(2, "FOOD", 30, Month) + Row(3, "FOOD", 99, Month % 12 + 1),
                () =>
                {
                    DataGridView grid = this.Get<DataGridView>("DGW_DAILYEXPENSE");
                    names = this.Get<ComboBox>("cmb_name").Items.Cast<string>().ToArray();
                    headers = grid.Columns.Cast<DataGridViewColumn>().Select(c => c is DataGridViewCheckBoxColumn ? "[x]" : c.HeaderText).ToArray();
                    ids = grid.Rows.Cast<DataGridViewRow>().Select(row => row.Cells[1].Value.ToString()).ToArray();
                    labels = this.Text("lbl_no", "LBL_TOTAL");
                    fits = this.form.Region.GetBounds(this.form.CreateGraphics()).Size == this.form.Size;
                });
            Assert.Equal(new[] { "RENT", "FOOD" }, names);
            Assert.Equal(new[] { "[x]", "ID", "NAME", "AMOUNT", "REMARK", "DATE" }, headers);
            Assert.Equal(new[] { "1", "2" }, ids);
            Assert.Equal("No. of Record : 2 Total Amount : " + 1230.5, labels);
            Assert.True(fits);
        }
    }
}
