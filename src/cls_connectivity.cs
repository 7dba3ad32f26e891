/*
 * Keeps one database connection to Expense.db in the program's base folder and runs whole SQL
 * strings against it. Callers can get a reader for row-by-row reads, an adapter for filling a
 * DataSet, a single value parsed as a long, or run a statement without results. The connection
 * opens in the constructor, so every method needs an instance whose constructor succeeded.
 */
namespace name_connectivity
{
    using System;
    using System.Data.OleDb;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;

    public class cls_connectivity
    {
        // One connection serves every call.
        private OleDbConnection con;

        public cls_connectivity()
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Expense.db");
            this.con = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + path);
            this.con.Open();
        }

        public OleDbDataReader selection(string q)
        {
            return new OleDbCommand(q, this.con).ExecuteReader();
        }

        public OleDbDataAdapter selection1(string q)
        {
            return new OleDbDataAdapter(q, this.con);
        }

        public long selectionscalar(string q)
        {
            // A NULL result (max() of an empty table) reads as "" and throws FormatException.
            return long.Parse(new OleDbCommand(q, this.con).ExecuteScalar().ToString());
        }

        public void insertion(string q)
        {
            new OleDbCommand(q, this.con).ExecuteNonQuery();
        }

        /// <summary>
        /// Gives a rectangle from the origin covering the whole form; a 400 by 300 form yields (0,
        /// 0, 400, 300).
        /// </summary>
        public Rectangle FRM_Paint(object sender, PaintEventArgs e, Form frm)
        {
            return new Rectangle(0, 0, frm.Width, frm.Height);
        }
    }
}
