using System.Data;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;

namespace Core.RallaNex.Client.UIJ
{
	partial class UIJ050020
	{
		private TabControl tabControl1;
		private TabPage tabPage1;
		private TabPage tabPage2;
		private UltraGrid ultraGrid1;
		private UltraGrid ultraGrid2;
		private UltraGrid ultraGrid3;
		private UltraGrid ultraGrid4;
		private UltraGrid ultraGrid6;
		private Label label1;
		private Label label2;
		private Label label3;
		private Label label4;
		private Label label5;
		private Label label7;
		private Label label10;
		private Label label13;
		private Label label15;
		private Button button1;
		private UltraDateTimeEditor ultraDateTimeEditor1;
		private UltraDateTimeEditor ultraDateTimeEditor2;
		private TextBox textBox1;
		private TextBox textBox2;
		private UltraComboEditor ultraComboEditor1;
		private DataSet dataSet1;
		private DataSet dataSet2;
		private DataSet dataSet3;
		private DataSet dataSet4;
		private DataSet dataSet5;
		private DataSet dataSet6;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		// A data set of one table: CHK (Boolean), then the named text columns.
		private static DataSet NewDataSet(params string[] columns)
		{
			DataSet dataSet = new DataSet();
			DataTable table = dataSet.Tables.Add("Table");
			table.Columns.Add("CHK", typeof(bool));
			foreach (string column in columns)
				table.Columns.Add(column);
			return dataSet;
		}

		private void InitializeComponent()
		{
			this.dataSet1 = NewDataSet("DLIV_DIRNO", "SHIP_DIRNO", "ALLOC_SEQ", "TRANS_CAR_NO", "LANE_TP", "ENTERANCE_SEQ");
			this.dataSet2 = NewDataSet("DLIV_DIRNO", "SHIP_DIRNO", "ALLOC_SEQ", "TRANS_CAR_NO", "ORD_NO", "ORD_SEQ");
			this.dataSet3 = NewDataSet("DLIV_DIRNO", "SHIP_DIRNO", "ALLOC_SEQ", "TRANS_CAR_NO", "OLD_SAMPL_NO", "COIL_NO", "ACT_WGT", "CUR_LOAD_LOC");
			this.dataSet4 = NewDataSet("DLIV_DIRNO", "SHIP_DIRNO", "ALLOC_SEQ", "TRANS_CAR_NO", "OLD_SAMPL_NO", "COIL_NO", "ACT_WGT", "CUR_LOAD_LOC");
			this.dataSet5 = NewDataSet("COIL_NO", "OLD_SAMPL_NO", "SPEC_STL_GRD", "ORD_SIZE", "ACT_WGT", "CUR_LOAD_LOC");
			this.dataSet6 = NewDataSet("COIL_NO", "OLD_SAMPL_NO", "SPEC_STL_GRD", "ORD_SIZE", "ACT_WGT", "CUR_LOAD_LOC");
			this.tabControl1 = new TabControl();
			this.tabPage1 = new TabPage("火车");
			this.tabPage2 = new TabPage("汽车");
			this.ultraGrid1 = new UltraGrid();
			this.ultraGrid2 = new UltraGrid();
			this.ultraGrid3 = new UltraGrid();
			this.ultraGrid4 = new UltraGrid();
			this.ultraGrid6 = new UltraGrid();
			this.label1 = new Label();
			this.label2 = new Label();
			this.label3 = new Label();
			this.label4 = new Label();
			this.label5 = new Label();
			this.label7 = new Label();
			this.label10 = new Label();
			this.label13 = new Label();
			this.label15 = new Label();
			this.button1 = new Button();
			this.ultraDateTimeEditor1 = new UltraDateTimeEditor();
			this.ultraDateTimeEditor2 = new UltraDateTimeEditor();
			this.textBox1 = new TextBox();
			this.textBox2 = new TextBox();
			this.ultraComboEditor1 = new UltraComboEditor();
			//
			// above the tabs
			//
			this.label1.Text = "日期";
			this.label1.SetBounds(8, 35, 40, 20);
			this.ultraDateTimeEditor1.SetBounds(50, 32, 130, 22);
			this.label2.Text = "至";
			this.label2.SetBounds(185, 35, 20, 20);
			this.ultraDateTimeEditor2.SetBounds(205, 32, 130, 22);
			this.label3.Text = "板号";
			this.label3.SetBounds(345, 35, 40, 20);
			this.textBox1.SetBounds(385, 32, 100, 22);
			this.label4.Text = "单位";
			this.label4.SetBounds(495, 35, 40, 20);
			this.textBox2.SetBounds(535, 32, 80, 22);
			this.textBox2.TextChanged += new System.EventHandler(this.textBox2_TextChanged);
			this.label5.Text = "运输单位";
			this.label5.SetBounds(625, 35, 65, 20);
			this.ultraComboEditor1.SetBounds(690, 32, 120, 22);
			//
			// tabPage1: train plans, their instructions and an instruction's coils
			//
			this.ultraGrid1.DataSource = this.dataSet1.Tables[0];
			this.ultraGrid1.SetBounds(0, 0, 990, 250);
			this.ultraGrid1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.label10.Text = "已排查询";
			this.label10.SetBounds(8, 256, 80, 20);
			this.label10.Click += new System.EventHandler(this.label10_Click);
			this.label7.Text = "退回";
			this.label7.SetBounds(100, 256, 60, 20);
			this.label7.Click += new System.EventHandler(this.label7_Click);
			this.ultraGrid2.DataSource = this.dataSet3.Tables[0];
			this.ultraGrid2.SetBounds(0, 278, 990, 190);
			this.ultraGrid2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.ultraGrid2.CellChange += new CellEventHandler(this.ultraGrid2_CellChange);
			this.ultraGrid2.DoubleClickRow += new DoubleClickRowEventHandler(this.ultraGrid2_DoubleClickRow);
			this.ultraGrid3.DataSource = this.dataSet5.Tables[0];
			this.ultraGrid3.SetBounds(0, 472, 990, 155);
			this.ultraGrid3.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.tabPage1.Controls.AddRange(new Control[] { this.ultraGrid1, this.label10, this.label7, this.ultraGrid2, this.ultraGrid3 });
			//
			// tabPage2: truck plans and their instructions
			//
			this.ultraGrid4.DataSource = this.dataSet2.Tables[0];
			this.ultraGrid4.SetBounds(0, 0, 990, 300);
			this.ultraGrid4.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.ultraGrid4.CellChange += new CellEventHandler(this.ultraGrid4_CellChange);
			this.label13.Text = "已排查询";
			this.label13.SetBounds(8, 306, 80, 20);
			this.label13.Click += new System.EventHandler(this.label13_Click);
			this.label15.Text = "退回";
			this.label15.SetBounds(100, 306, 60, 20);
			this.label15.Click += new System.EventHandler(this.label15_Click);
			this.button1.Text = "取车号";
			this.button1.SetBounds(190, 302, 80, 24);
			this.button1.Click += new System.EventHandler(this.button1_Click);
			this.ultraGrid6.DataSource = this.dataSet4.Tables[0];
			this.ultraGrid6.SetBounds(0, 330, 990, 297);
			this.ultraGrid6.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.ultraGrid6.CellChange += new CellEventHandler(this.ultraGrid6_CellChange);
			this.tabPage2.Controls.AddRange(new Control[] { this.ultraGrid4, this.label13, this.label15, this.button1, this.ultraGrid6 });
			//
			// UIJ050020
			//
			this.tabControl1.TabPages.AddRange(new TabPage[] { this.tabPage1, this.tabPage2 });
			this.tabControl1.SetBounds(0, 62, 1000, 658);
			this.tabControl1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.ClientSize = new System.Drawing.Size(1000, 720);
			this.Controls.AddRange(new Control[] { this.label1, this.ultraDateTimeEditor1, this.label2, this.ultraDateTimeEditor2, this.label3, this.textBox1,
				this.label4, this.textBox2, this.label5, this.ultraComboEditor1, this.tabControl1 });
			this.Text = "运输排车";
			this.Load += new System.EventHandler(this.UIJ050020_Load);
		}
	}
}
