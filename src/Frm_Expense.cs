/*
 * A Windows Forms window for entering, editing, deleting and listing expense records in
 * TBL_EXPENSE through cls_connectivity. Load fills the name combo from TBL_MASTER, inserts a
 * checkbox column at grid index 0 and calls funshow, which lists the date picker's month and year
 * and then refreshes the totals. Edit loads one record and sets the Save button's text to
 * "&Update"; savedata reads that text as its mode flag and then either updates by r_id or inserts
 * with a new id from max(). Remove deletes every ticked row and relists.
 */
namespace RENVIMEX
{
    using name_connectivity;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Data.OleDb;
    using System.Drawing;
    using System.Globalization;
    using System.Windows.Forms;

    public class Frm_Expense : Form
    {
        /// <summary>
        /// Shared helper that runs every query, command and scalar lookup in this form, and shapes
        /// the window in Paint.
        /// </summary>
        private cls_connectivity _cls_connectivity = new cls_connectivity();
        private IContainer components = null;
        private ComboBox cmb_name;
        private Button btn_close;
        private Button btn_close1;
        private Button btn_edit;
        private Button btn_remove;
        private Button btn_save;
        private DateTimePicker dtp_date;
        private DataGridView DGW_DAILYEXPENSE;
        private Label label1;
        private Label LBL_TOTAL;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label7;
        private Label lbl_no;
        /// <summary>
        /// Last id produced by max(); it is reset on each call, so it holds no state between saves.
        /// </summary>
        private long MAXID = 1L;
        private Panel panel1;
        private Panel panel2;
        private Panel panel3;
        private Panel panel4;
        private PictureBox pictureBox1;
        /// <summary>
        /// Grid row index last entered, set by RowEnter; it starts at 0, so Edit targets the first
        /// row if no row was entered.
        /// </summary>
        private int r;
        /// <summary>
        /// F_ID of the record loaded by Edit, used as the key of the next update.
        /// </summary>
        private int r_id;
        private TextBox txt_amount;
        private TextBox txt_remark;

        public Frm_Expense()
        {
            this.InitializeComponent();
        }

        private void btn_close1_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btn_close_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btn_edit_Click(object sender, EventArgs e)
        {
            // r is the row last entered in the grid. The edit loads the record by its F_ID rather
            // than using the grid cells, and keeps that id in r_id for the update. With no such row
            // listed (an empty month) there is nothing to edit.
            if (this.r >= this.DGW_DAILYEXPENSE.RowCount)
            {
                return;
            }
            // Column 1 holds F_ID because the checkbox column sits at index 0 in front of the
            // bound columns.
            this.r_id = int.Parse(this.DGW_DAILYEXPENSE.Rows[this.r].Cells[1].Value.ToString());
            string q = "select F_NAME,F_AMOUNT,F_REMARK from TBL_EXPENSE where F_ID=" + this.r_id;
            OleDbDataReader reader = this._cls_connectivity.selection(q);
            reader.Read();
            this.cmb_name.Text = reader[0].ToString();
            this.txt_amount.Text = reader[1].ToString();
            this.txt_remark.Text = reader[2].ToString();
            reader.Close();
            // The button caption doubles as the edit-mode flag that savedata checks before
            // choosing update or insert.
            this.btn_save.Text = "&Update";
            this.cmb_name.Focus();
        }

        private void btn_remove_Click(object sender, EventArgs e)
        {
            // The prefix gets each ticked row's F_ID appended, one delete statement per row.
            this.del_section("Delete from TBL_EXPENSE where F_ID=");
            this.txt_amount.Focus();
        }

        private void btn_save_Click(object sender, EventArgs e)
        {
            this.savedata();
        }

        /// <summary>
        /// Leaves the date picker and the Save/Update caption as they are.
        /// </summary>
        private void CLEARALL()
        {
            this.cmb_name.Text = "";
            this.txt_amount.Text = "";
            this.txt_remark.Text = "";
            this.cmb_name.Focus();
        }

        private void DGW_DAILYEXPENSE_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            this.r = e.RowIndex;
        }

        private void del_section(string delq)
        {
            int count = 0;
            int index = 0;
            // AllowUserToAddRows is false, so RowCount counts only data rows and every row has an
            // F_ID in column 1.
            while (index < this.DGW_DAILYEXPENSE.RowCount)
            {
                // Only a box ticked now counts: a clicked cell holds true under Mono and the column's
                // TrueValue under .NET. A row that was never clicked holds null and is skipped.
                DataGridViewCheckBoxCell cell = (DataGridViewCheckBoxCell) this.DGW_DAILYEXPENSE.Rows[index].Cells[0];
                if (true.Equals(cell.Value) || cell.TrueValue.Equals(cell.Value))
                {
                    int id = int.Parse(this.DGW_DAILYEXPENSE.Rows[index].Cells[1].Value.ToString());
                    this._cls_connectivity.insertion(delq + id);
                    count++;
                }
                index++;
            }
            // The message appears even when no box was ticked, reporting 0.
            MessageBox.Show(count + " Record deleted.", "Successfull...", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            this.funshow();
            this.txt_amount.Focus();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void FILLCOMBO(ComboBox CMB, string QUERY)
        {
            // Clears first, so reloading never duplicates entries; only the first column of each
            // result row is added.
            CMB.Items.Clear();
            OleDbDataReader reader = this._cls_connectivity.selection(QUERY);
            while (reader.Read())
            {
                CMB.Items.Add(reader[0].ToString());
            }
            reader.Close();
        }

        private void Frm_Expense_KeyUp(object sender, KeyEventArgs e)
        {
            // KeyPreview is set on the form, so Escape closes it even while a child control has
            // focus.
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }

        private void Frm_Expense_Load(object sender, EventArgs e)
        {
            string q = "select F_NAME from TBL_MASTER";
            this.FILLCOMBO(this.cmb_name, q);
            this.txt_amount.Focus();
            // Inserted before the first funshow so that it stays at index 0; viewadjust,
            // del_section and totshow all index columns on that basis.
            this.DGW_DAILYEXPENSE.Columns.Insert(0, new DataGridViewCheckBoxColumn { HeaderText = "", FalseValue = "0", TrueValue = "1" });
            this.DGW_DAILYEXPENSE.Columns[0].Width = 30;
            this.DGW_DAILYEXPENSE.Columns[0].Resizable = DataGridViewTriState.False;
            this.funshow();
        }

        private void Frm_Expense_Paint(object sender, PaintEventArgs e)
        {
            // The window's region is reset on every paint, using the shape returned by FRM_Paint;
            // the region it replaces is released.
            using (Region old = this.Region)
            {
                this.Region = new Region(this._cls_connectivity.FRM_Paint(sender, e, this));
            }
        }

        private void funshow()
        {
            // The month and the year are matched, so only the chosen month of the chosen year is listed.
            string q = "Select F_ID,F_NAME,F_AMOUNT,F_REMARK,F_DATE from TBL_EXPENSE  WHERE F_MONTH=" + this.dtp_date.Value.Month + " AND F_YEAR=" + this.dtp_date.Value.Year;
            DataSet dataSet = new DataSet();
            // selection1 returns an adapter whose Fill puts the result in Tables[0], which is then
            // bound to the grid.
            this._cls_connectivity.selection1(q).Fill(dataSet);
            this.DGW_DAILYEXPENSE.DataSource = dataSet.Tables[0];
            this.viewadjust(this.DGW_DAILYEXPENSE);
            this.totshow();
        }

        /// <summary>
        /// Builds and lays out the controls and wires the handlers; the grid disallows user-added
        /// rows and hides row headers, and KeyPreview lets the form's KeyUp see keys first.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Frm_Expense));
            DataGridViewCellStyle alternatingStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle headerStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle cellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle rowHeaderStyle = new DataGridViewCellStyle();
            this.label2 = new Label();
            this.txt_remark = new TextBox();
            this.btn_remove = new Button();
            this.txt_amount = new TextBox();
            this.btn_edit = new Button();
            this.btn_save = new Button();
            this.label1 = new Label();
            this.panel3 = new Panel();
            this.pictureBox1 = new PictureBox();
            this.label7 = new Label();
            this.btn_close = new Button();
            this.panel4 = new Panel();
            this.btn_close1 = new Button();
            this.panel1 = new Panel();
            this.cmb_name = new ComboBox();
            this.label3 = new Label();
            this.dtp_date = new DateTimePicker();
            this.label4 = new Label();
            this.panel2 = new Panel();
            this.LBL_TOTAL = new Label();
            this.lbl_no = new Label();
            this.DGW_DAILYEXPENSE = new DataGridView();
            this.panel3.SuspendLayout();
            ((ISupportInitialize) this.pictureBox1).BeginInit();
            this.panel4.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((ISupportInitialize) this.DGW_DAILYEXPENSE).BeginInit();
            this.SuspendLayout();
            // label2
            this.label2.AutoSize = true;
            this.label2.Font = new Font("Tahoma", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label2.ForeColor = Color.Black;
            this.label2.Location = new Point(6, 147);
            this.label2.Name = "label2";
            this.label2.Size = new Size(57, 19);
            this.label2.TabIndex = 381;
            this.label2.Text = "Date  :";
            // txt_remark
            this.txt_remark.Location = new Point(513, 142);
            this.txt_remark.Multiline = true;
            this.txt_remark.Name = "txt_remark";
            this.txt_remark.ScrollBars = ScrollBars.Vertical;
            this.txt_remark.Size = new Size(306, 46);
            this.txt_remark.TabIndex = 4;
            this.txt_remark.Leave += new EventHandler(this.txt_remark_Leave);
            // btn_remove
            this.btn_remove.BackColor = Color.DodgerBlue;
            this.btn_remove.FlatAppearance.BorderColor = SystemColors.AppWorkspace;
            this.btn_remove.FlatAppearance.MouseDownBackColor = SystemColors.AppWorkspace;
            this.btn_remove.FlatAppearance.MouseOverBackColor = SystemColors.AppWorkspace;
            this.btn_remove.FlatStyle = FlatStyle.Flat;
            this.btn_remove.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.btn_remove.ForeColor = Color.White;
            this.btn_remove.Location = new Point(203, 3);
            this.btn_remove.Name = "btn_remove";
            this.btn_remove.Size = new Size(89, 29);
            this.btn_remove.TabIndex = 6;
            this.btn_remove.Text = "&Remove";
            this.btn_remove.UseVisualStyleBackColor = false;
            this.btn_remove.Click += new EventHandler(this.btn_remove_Click);
            // txt_amount
            this.txt_amount.Font = new Font("Microsoft Sans Serif", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.txt_amount.Location = new Point(513, 110);
            this.txt_amount.Multiline = true;
            this.txt_amount.Name = "txt_amount";
            this.txt_amount.Size = new Size(306, 26);
            this.txt_amount.TabIndex = 2;
            this.txt_amount.KeyPress += new KeyPressEventHandler(this.txt_amount_KeyPress);
            // btn_edit
            this.btn_edit.BackColor = Color.DodgerBlue;
            this.btn_edit.FlatAppearance.BorderColor = SystemColors.AppWorkspace;
            this.btn_edit.FlatAppearance.MouseDownBackColor = SystemColors.AppWorkspace;
            this.btn_edit.FlatAppearance.MouseOverBackColor = SystemColors.AppWorkspace;
            this.btn_edit.FlatStyle = FlatStyle.Flat;
            this.btn_edit.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.btn_edit.ForeColor = Color.White;
            this.btn_edit.Location = new Point(99, 3);
            this.btn_edit.Name = "btn_edit";
            this.btn_edit.Size = new Size(98, 29);
            this.btn_edit.TabIndex = 5;
            this.btn_edit.Text = "&Edit";
            this.btn_edit.UseVisualStyleBackColor = false;
            this.btn_edit.Click += new EventHandler(this.btn_edit_Click);
            // btn_save
            this.btn_save.BackColor = Color.DodgerBlue;
            this.btn_save.FlatAppearance.BorderColor = SystemColors.AppWorkspace;
            this.btn_save.FlatAppearance.MouseDownBackColor = SystemColors.AppWorkspace;
            this.btn_save.FlatAppearance.MouseOverBackColor = SystemColors.AppWorkspace;
            this.btn_save.FlatStyle = FlatStyle.Flat;
            this.btn_save.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.btn_save.ForeColor = Color.White;
            this.btn_save.Location = new Point(3, 3);
            this.btn_save.Name = "btn_save";
            this.btn_save.Size = new Size(90, 29);
            this.btn_save.TabIndex = 4;
            this.btn_save.Text = "&Save";
            this.btn_save.UseVisualStyleBackColor = false;
            this.btn_save.Click += new EventHandler(this.btn_save_Click);
            // label1
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Tahoma", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label1.ForeColor = Color.Black;
            this.label1.Location = new Point(6, 112);
            this.label1.Name = "label1";
            this.label1.Size = new Size(61, 19);
            this.label1.TabIndex = 378;
            this.label1.Text = "Name :";
            // panel3
            this.panel3.BackColor = Color.DodgerBlue;
            this.panel3.BackgroundImageLayout = ImageLayout.Stretch;
            this.panel3.Controls.Add(this.pictureBox1);
            this.panel3.Controls.Add(this.label7);
            this.panel3.Dock = DockStyle.Top;
            this.panel3.Location = new Point(0, 26);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(825, 72);
            this.panel3.TabIndex = 376;
            // pictureBox1
            this.pictureBox1.Image = (Image) resources.GetObject("pictureBox1.Image");
            this.pictureBox1.Location = new Point(3, 2);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(68, 69);
            this.pictureBox1.TabIndex = 3;
            this.pictureBox1.TabStop = false;
            // label7
            this.label7.AutoSize = true;
            this.label7.Font = new Font("Tahoma", 18f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label7.ForeColor = Color.White;
            this.label7.Location = new Point(69, 27);
            this.label7.Name = "label7";
            this.label7.Size = new Size(164, 29);
            this.label7.TabIndex = 4;
            this.label7.Text = "Expense Entry";
            // btn_close
            this.btn_close.BackColor = Color.DodgerBlue;
            this.btn_close.FlatAppearance.BorderColor = SystemColors.AppWorkspace;
            this.btn_close.FlatAppearance.MouseDownBackColor = SystemColors.AppWorkspace;
            this.btn_close.FlatAppearance.MouseOverBackColor = SystemColors.AppWorkspace;
            this.btn_close.FlatStyle = FlatStyle.Flat;
            this.btn_close.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.btn_close.ForeColor = Color.White;
            this.btn_close.Location = new Point(298, 3);
            this.btn_close.Name = "btn_close";
            this.btn_close.Size = new Size(97, 29);
            this.btn_close.TabIndex = 7;
            this.btn_close.Text = "&Close";
            this.btn_close.UseVisualStyleBackColor = false;
            this.btn_close.Click += new EventHandler(this.btn_close_Click);
            // panel4
            this.panel4.BackgroundImage = (Image) resources.GetObject("panel4.BackgroundImage");
            this.panel4.BackgroundImageLayout = ImageLayout.Stretch;
            this.panel4.Controls.Add(this.btn_close);
            this.panel4.Controls.Add(this.btn_remove);
            this.panel4.Controls.Add(this.btn_edit);
            this.panel4.Controls.Add(this.btn_save);
            this.panel4.Dock = DockStyle.Bottom;
            this.panel4.Location = new Point(0, 527);
            this.panel4.Name = "panel4";
            this.panel4.Size = new Size(825, 34);
            this.panel4.TabIndex = 377;
            // btn_close1
            this.btn_close1.BackColor = Color.Transparent;
            this.btn_close1.Dock = DockStyle.Right;
            this.btn_close1.FlatAppearance.BorderSize = 0;
            this.btn_close1.FlatAppearance.MouseDownBackColor = Color.DodgerBlue;
            this.btn_close1.FlatAppearance.MouseOverBackColor = Color.DodgerBlue;
            this.btn_close1.FlatStyle = FlatStyle.Flat;
            this.btn_close1.Image = (Image) resources.GetObject("btn_close1.Image");
            this.btn_close1.Location = new Point(796, 0);
            this.btn_close1.Name = "btn_close1";
            this.btn_close1.Size = new Size(29, 26);
            this.btn_close1.TabIndex = 3;
            this.btn_close1.UseVisualStyleBackColor = false;
            this.btn_close1.Click += new EventHandler(this.btn_close1_Click);
            // panel1
            this.panel1.BackgroundImage = (Image) resources.GetObject("panel1.BackgroundImage");
            this.panel1.BackgroundImageLayout = ImageLayout.Stretch;
            this.panel1.Controls.Add(this.btn_close1);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(825, 26);
            this.panel1.TabIndex = 375;
            // cmb_name
            this.cmb_name.Font = new Font("Tahoma", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.cmb_name.FormattingEnabled = true;
            this.cmb_name.Location = new Point(69, 110);
            this.cmb_name.Name = "cmb_name";
            this.cmb_name.Size = new Size(311, 26);
            this.cmb_name.TabIndex = 1;
            // label3
            this.label3.AutoSize = true;
            this.label3.Font = new Font("Tahoma", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label3.ForeColor = Color.Black;
            this.label3.Location = new Point(412, 112);
            this.label3.Name = "label3";
            this.label3.Size = new Size(77, 19);
            this.label3.TabIndex = 384;
            this.label3.Text = "Amount :";
            // dtp_date
            this.dtp_date.Font = new Font("MS Reference Sans Serif", 11.25f);
            this.dtp_date.Format = DateTimePickerFormat.Short;
            this.dtp_date.Location = new Point(69, 142);
            this.dtp_date.Name = "dtp_date";
            this.dtp_date.Size = new Size(311, 26);
            this.dtp_date.TabIndex = 3;
            // label4
            this.label4.AutoSize = true;
            this.label4.Font = new Font("Tahoma", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label4.ForeColor = Color.Black;
            this.label4.Location = new Point(412, 147);
            this.label4.Name = "label4";
            this.label4.Size = new Size(74, 19);
            this.label4.TabIndex = 386;
            this.label4.Text = "Remark :";
            // panel2
            this.panel2.BackColor = Color.White;
            this.panel2.Controls.Add(this.LBL_TOTAL);
            this.panel2.Controls.Add(this.lbl_no);
            this.panel2.Dock = DockStyle.Bottom;
            this.panel2.Location = new Point(0, 504);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(825, 23);
            this.panel2.TabIndex = 403;
            // LBL_TOTAL
            this.LBL_TOTAL.BackColor = Color.White;
            this.LBL_TOTAL.Dock = DockStyle.Right;
            this.LBL_TOTAL.Font = new Font("MS Reference Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.LBL_TOTAL.ForeColor = Color.DimGray;
            this.LBL_TOTAL.Location = new Point(487, 0);
            this.LBL_TOTAL.Name = "LBL_TOTAL";
            this.LBL_TOTAL.Size = new Size(338, 23);
            this.LBL_TOTAL.TabIndex = 159;
            this.LBL_TOTAL.Text = "No. of Record : ";
            this.LBL_TOTAL.TextAlign = ContentAlignment.MiddleRight;
            // lbl_no
            this.lbl_no.BackColor = Color.White;
            this.lbl_no.Dock = DockStyle.Left;
            this.lbl_no.Font = new Font("MS Reference Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lbl_no.ForeColor = Color.DimGray;
            this.lbl_no.Location = new Point(0, 0);
            this.lbl_no.Name = "lbl_no";
            this.lbl_no.Size = new Size(192, 23);
            this.lbl_no.TabIndex = 158;
            this.lbl_no.Text = "No. of Record : ";
            this.lbl_no.TextAlign = ContentAlignment.MiddleLeft;
            // DGW_DAILYEXPENSE
            this.DGW_DAILYEXPENSE.AllowUserToAddRows = false;
            this.DGW_DAILYEXPENSE.AllowUserToDeleteRows = false;
            alternatingStyle.Font = new Font("Arial", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.DGW_DAILYEXPENSE.AlternatingRowsDefaultCellStyle = alternatingStyle;
            this.DGW_DAILYEXPENSE.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.DGW_DAILYEXPENSE.BackgroundColor = Color.White;
            this.DGW_DAILYEXPENSE.BorderStyle = BorderStyle.Fixed3D;
            this.DGW_DAILYEXPENSE.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
            this.DGW_DAILYEXPENSE.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            headerStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            headerStyle.BackColor = SystemColors.ControlText;
            headerStyle.Font = new Font("MS Reference Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            headerStyle.ForeColor = SystemColors.WindowText;
            headerStyle.Padding = new Padding(2);
            headerStyle.SelectionBackColor = SystemColors.Highlight;
            headerStyle.SelectionForeColor = SystemColors.HighlightText;
            headerStyle.WrapMode = DataGridViewTriState.True;
            this.DGW_DAILYEXPENSE.ColumnHeadersDefaultCellStyle = headerStyle;
            this.DGW_DAILYEXPENSE.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            cellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            cellStyle.BackColor = SystemColors.HighlightText;
            cellStyle.Font = new Font("Arial", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            cellStyle.ForeColor = SystemColors.ControlText;
            cellStyle.SelectionBackColor = SystemColors.Highlight;
            cellStyle.SelectionForeColor = SystemColors.HighlightText;
            cellStyle.WrapMode = DataGridViewTriState.False;
            this.DGW_DAILYEXPENSE.DefaultCellStyle = cellStyle;
            this.DGW_DAILYEXPENSE.Dock = DockStyle.Bottom;
            this.DGW_DAILYEXPENSE.GridColor = Color.Gainsboro;
            this.DGW_DAILYEXPENSE.Location = new Point(0, 194);
            this.DGW_DAILYEXPENSE.Name = "DGW_DAILYEXPENSE";
            rowHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            rowHeaderStyle.BackColor = SystemColors.Control;
            rowHeaderStyle.Font = new Font("Arial", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            rowHeaderStyle.ForeColor = SystemColors.WindowText;
            rowHeaderStyle.SelectionBackColor = SystemColors.Highlight;
            rowHeaderStyle.SelectionForeColor = SystemColors.HighlightText;
            rowHeaderStyle.WrapMode = DataGridViewTriState.True;
            this.DGW_DAILYEXPENSE.RowHeadersDefaultCellStyle = rowHeaderStyle;
            this.DGW_DAILYEXPENSE.RowHeadersVisible = false;
            this.DGW_DAILYEXPENSE.ScrollBars = ScrollBars.Vertical;
            this.DGW_DAILYEXPENSE.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.DGW_DAILYEXPENSE.Size = new Size(825, 310);
            this.DGW_DAILYEXPENSE.TabIndex = 404;
            this.DGW_DAILYEXPENSE.RowEnter += new DataGridViewCellEventHandler(this.DGW_DAILYEXPENSE_RowEnter);
            // Frm_Expense
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.ControlLightLight;
            this.ClientSize = new Size(825, 561);
            this.ControlBox = false;
            this.Controls.Add(this.DGW_DAILYEXPENSE);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.dtp_date);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cmb_name);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txt_remark);
            this.Controls.Add(this.txt_amount);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.panel1);
            this.Cursor = Cursors.Hand;
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Icon = (Icon) resources.GetObject("$this.Icon");
            this.KeyPreview = true;
            this.Name = "Frm_Expense";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Load += new EventHandler(this.Frm_Expense_Load);
            this.Paint += new PaintEventHandler(this.Frm_Expense_Paint);
            this.KeyUp += new KeyEventHandler(this.Frm_Expense_KeyUp);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((ISupportInitialize) this.pictureBox1).EndInit();
            this.panel4.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((ISupportInitialize) this.DGW_DAILYEXPENSE).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private long max()
        {
            // Reset on each call so the result is always one more than the current maximum.
            this.MAXID = 1L;
            try
            {
                string q = "select max(F_ID) from TBL_EXPENSE";
                // For example, a largest F_ID of 41 gives 1 + 41 = 42 as the new id.
                this.MAXID = this.MAXID + this._cls_connectivity.selectionscalar(q);
            }
            catch (FormatException)
            {
                // Only a FormatException from the scalar lookup falls back to id 1; other
                // exceptions propagate.
                this.MAXID = 1L;
            }
            return this.MAXID;
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // In text, combo and date controls the Enter key moves focus to the next control the
            // way Tab does.
            if (msg.WParam.ToInt32() == (int) Keys.Enter)
            {
                // The check reads the key from msg.WParam; keys in buttons or the grid fall
                // through to the default handling.
                if (this.ActiveControl is TextBox)
                {
                    SendKeys.Send("{Tab}");
                    return true;
                }
                if (this.ActiveControl is ComboBox)
                {
                    SendKeys.Send("{Tab}");
                    return true;
                }
                if (this.ActiveControl is DateTimePicker)
                {
                    SendKeys.Send("{Tab}");
                    return true;
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private static string SqlText(string value)
        {
            // Doubles each single quote so the text stays inside a quoted SQL literal, e.g. O'Neil
            // becomes O''Neil; null becomes an empty string.
            return value == null ? "" : value.Replace("'", "''");
        }

        private void savedata()
        {
            // Day, month and year are stored in separate columns. funshow filters on F_MONTH
            // and F_YEAR.
            long day = this.dtp_date.Value.Day;
            long month = this.dtp_date.Value.Month;
            long year = this.dtp_date.Value.Year;
            if (this.txt_amount.Text != "")
            {
                double amount;
                // The parse only validates the amount, using the invariant culture; the statements
                // below embed txt_amount.Text itself.
                if (!double.TryParse(this.txt_amount.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out amount))
                {
                    MessageBox.Show("Invalid Amount", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    this.txt_amount.Focus();
                    return;
                }
                if (this.btn_save.Text == "&Update")
                {
                    // F_DATE stores the picker's short-format text, and the name is uppercased as
                    // it is on insert.
                    string build = "update TBL_EXPENSE set F_NAME='" + SqlText(this.cmb_name.Text.ToUpper()) + "',F_AMOUNT=" + this.txt_amount.Text + ", F_REMARK='" + SqlText(this.txt_remark.Text) + "',F_DATE='" + SqlText(this.dtp_date.Text) + "', F_DAY=" + day + ", F_MONTH=" + month + ", F_YEAR=" + year + " where F_ID=" + this.r_id;
                    this._cls_connectivity.insertion(build);
                    // Restores insert mode so the next save creates a new record.
                    this.btn_save.Text = "&Save";
                }
                else
                {
                    // A new id is computed from the table's maximum at save time.
                    string build = "insert into TBL_EXPENSE(F_ID,F_NAME,F_AMOUNT,F_REMARK,F_DATE,F_DAY,F_MONTH,F_YEAR) VALUES(" + this.max().ToString() + ",'" + SqlText(this.cmb_name.Text.ToUpper()) + "'," + this.txt_amount.Text + ",'" + SqlText(this.txt_remark.Text) + "','" + SqlText(this.dtp_date.Text) + "'," + day + "," + month + "," + year + ")";
                    this._cls_connectivity.insertion(build);
                }
                MessageBox.Show("Save Data Successfully", "Save", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.CLEARALL();
                // Relisting uses the picker's month and year, so a record saved for another month
                // leaves the list.
                this.funshow();
            }
            else
            {
                MessageBox.Show("Blank is Not Allowed", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                this.txt_amount.Focus();
            }
        }

        private void totshow()
        {
            int count = 0;
            double total = 0.0;
            try
            {
                for (int i = 0; i < this.DGW_DAILYEXPENSE.Rows.Count; i++)
                {
                    // The count goes up before the parse, so when a FormatException ends the loop,
                    // that row is counted but its amount and all later rows are left out of the
                    // total.
                    count++;
                    // Cells[3] is F_AMOUNT, shifted one place by the checkbox column; double.Parse
                    // uses the current culture.
                    total += double.Parse(this.DGW_DAILYEXPENSE.Rows[i].Cells[3].Value.ToString());
                }
            }
            catch (FormatException)
            {
            }
            catch (OleDbException)
            {
            }
            this.LBL_TOTAL.Text = "Total Amount : " + total.ToString();
            this.lbl_no.Text = "No. of Record : " + count;
        }

        private void txt_amount_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits, backspace and '.' reach the box; any other typed key is swallowed.
            e.Handled = (e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != '\b' && e.KeyChar != '.';
        }

        private void txt_remark_Leave(object sender, EventArgs e)
        {
            // Enter in the remark box is sent on as Tab, so leaving it puts focus on the Save
            // button.
            this.btn_save.Focus();
        }

        private void viewadjust(DataGridView DGW)
        {
            // Index 0 is the checkbox column; 1 to 5 are F_ID, F_NAME, F_AMOUNT, F_REMARK and
            // F_DATE in query order.
            DGW.Columns[0].Width = 40;
            DGW.Columns[1].Width = 40;
            DGW.Columns[5].Width = 90;
            DGW.Columns[3].Width = 110;
            DGW.Columns[1].HeaderText = "ID";
            DGW.Columns[2].HeaderText = "NAME";
            DGW.Columns[3].HeaderText = "AMOUNT";
            DGW.Columns[4].HeaderText = "REMARK";
            DGW.Columns[5].HeaderText = "DATE";
        }
    }
}
