/*
 * Drives the UIJ050020 form through its train and truck tabs against the in-memory server store.
 * Each test checks both the form's data sets and the plans' STATUS in the store. The form's
 * private fields and handlers are reached by name through reflection, so renaming them in the form
 * breaks these tests at run time, not at build. Most tests follow a user's order of steps: query,
 * tick, save, then confirm, return or print.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Core.RallaNex.Client.UIJ;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Xunit;

// Each test opens the form on fresh seed data and works it as a user does: toolbar keys,
// ticks clicked with the mouse, its handlers called as their controls call them, and its
// Yes/No boxes answered.
public class FormTests : IDisposable
{
	private readonly UIJ050020 form = new UIJ050020();

	public FormTests()
	{
		// Store is static and shared by every test, so it is reloaded before Show raises the
		// form's Load, which reads the units. Without the reload, a plan saved by one test would
		// stay saved for the next.
		UIJ.Store.Load();
		form.Show();
		Application.DoEvents();
	}

	/// <summary>
	/// xUnit builds a new instance for each test and calls Dispose after it, so each form lives for
	/// one test only.
	/// </summary>
	public void Dispose()
	{
		form.Dispose();
	}

	private T Get<T>(string field)
	{
		// A wrong field name makes GetField return null, and the call then throws.
		return (T)typeof(UIJ050020).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
	}

	private void Handler(string name, object args = null)
	{
		typeof(UIJ050020).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, args ?? EventArgs.Empty });
	}

	private void Tab(int index)
	{
		Get<TabControl>("tabControl1").SelectedIndex = index;
		// Query works on whichever tab is open, so the tab switch is processed before the next
		// step.
		Application.DoEvents();
	}

	// Clicks the CHK box of a grid row.
	private void Tick(string grid, int row)
	{
		DataGridView view = Get<UltraGrid>(grid);
		// Column 0 is CHK, which NewDataSet adds first. For a row off screen the rectangle is
		// empty, and the click would land at the grid's corner.
		Rectangle cell = view.GetCellDisplayRectangle(0, row, false);
		MouseEventArgs click = new MouseEventArgs(MouseButtons.Left, 1, cell.X + cell.Width / 2, cell.Y + cell.Height / 2, 0);
		// Down, click and up arrive in the order a real click raises them. The grid toggles the
		// box on release, and UltraGrid then raises CellChange while the tick is still pending.
		foreach (string name in new[] { "OnMouseDown", "OnMouseClick", "OnMouseUp" })
			typeof(DataGridView).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[] { click });
	}

	// Runs the action, answering each message box with the result; returns their texts.
	private static List<string> Answer(DialogResult result, Action action)
	{
		List<string> texts = new List<string>();
		// A WinForms timer ticks on the UI thread, which a modal box keeps pumping, so the boxes
		// that action shows are answered from inside it.
		Timer timer = new Timer { Interval = 50 };
		timer.Tick += (sender, e) =>
		{
			foreach (Form box in Application.OpenForms)
				if (box.GetType().Name == "MessageBoxForm")
				{
					// The box is found by its type name and its text is read from its private
					// field msgbox_text. Setting DialogResult closes the box and hands that result
					// back to the caller. Only one box is answered per tick, so texts keeps the
					// order in which the boxes appeared.
					texts.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
					box.DialogResult = result;
					break;
				}
		};
		timer.Start();
		action();
		// Boxes shown after action returns go unanswered, and an action that shows none gives an
		// empty list.
		timer.Dispose();
		return texts;
	}

	private string Column(string dataSet, string column)
	{
		List<string> values = new List<string>();
		foreach (DataRow row in Get<DataSet>(dataSet).Tables[0].Rows)
			values.Add(row[column].ToString());
		// Booleans join as True or False and empty cells as nothing. For example, three rows with
		// a value only in the first give "value,,".
		return string.Join(",", values);
	}

	private static string Status(string dlivDirNo)
	{
		// Takes the first plan with that DLIV_DIRNO. A number that is not in the store throws.
		return ((DataRow)UIJ.Store.Find(UIJ.Store.Plans, "DLIV_DIRNO", dlivDirNo)[0])["STATUS"].ToString();
	}

	// Queries the train tab, ticks the plan rows and saves them.
	private void ArrangeTrains(params int[] rows)
	{
		// Query fills the train tab unless Tab has switched away from it, so the row indexes count
		// the unarranged plans listed there.
		form.ToolBar_Click(null, "Query");
		foreach (int row in rows)
			Tick("ultraGrid1", row);
		form.ToolBar_Click(null, "Save");
	}

	[Fact]
	public void ToolbarExitClosesTheForm()
	{
		// Closing a form shown without ShowDialog disposes it.
		form.ToolBar_Click(null, "Exit");
		Assert.True(form.IsDisposed);
	}

	[Fact]
	public void OpeningFillsTheTransportUnits()
	{
		UltraComboEditor units = Get<UltraComboEditor>("ultraComboEditor1");
		// The Load handler added one item per seeded unit.
		Assert.Equal(2, units.Items.Count);
		units.SelectedIndex = 1;
		Assert.Equal("U2", units.SelectedItem.DataValue);
	}

	[Fact]
	public void QueryListsUnarrangedPlansOfTheOpenTabNarrowedByUnit()
	{
		form.ToolBar_Click(null, "Query");
		Assert.Equal("T001,T002,T003", Column("dataSet1", "DLIV_DIRNO"));
		Assert.Equal("False,False,False", Column("dataSet1", "CHK"));
		Tab(1);
		// The first unit narrows the three truck plans to two.
		Get<UltraComboEditor>("ultraComboEditor1").SelectedIndex = 0;
		form.ToolBar_Click(null, "Query");
		Assert.Equal("C001,C003", Column("dataSet2", "DLIV_DIRNO"));
	}

	[Fact]
	public void SaveMakesTickedTrainPlansInstructions()
	{
		ArrangeTrains(0, 1);
		// Rows 0 and 1 are T001 and T002, and T003, left unticked, stays at 03.
		Assert.Equal("04,04,03", Status("T001") + "," + Status("T002") + "," + Status("T003"));
		// T001 has three coils and T002 has two.
		Assert.Equal("K1001,K1002,K1003,K1004,K1005", Column("dataSet3", "COIL_NO"));
		form.ToolBar_Click(null, "Query");
		Assert.Equal("T003", Column("dataSet1", "DLIV_DIRNO"));
	}

	[Fact]
	public void TruckNumbersComeFromRegisteredPlatesAndSaveNeedsThem()
	{
		Tab(1);
		form.ToolBar_Click(null, "Query");
		Tick("ultraGrid4", 0);
		Tick("ultraGrid4", 1);
		// Only C001 has a registered truck, so C002 stays empty.
		Handler("button1_Click");
		Assert.Equal("辽A12345,,", Column("dataSet2", "TRANS_CAR_NO"));
		// C002's empty number stops the whole save with one box naming it, so C001 is not saved
		// either.
		List<string> texts = Answer(DialogResult.OK, () => form.ToolBar_Click(null, "Save"));
		Assert.Contains("C002", Assert.Single(texts));
		Assert.Equal("03", Status("C001"));
		// A second tick clears C002, so the save then goes through for C001 alone.
		Tick("ultraGrid4", 1);
		form.ToolBar_Click(null, "Save");
		Assert.Equal("04,03", Status("C001") + "," + Status("C002"));
		Assert.Equal("K2001,K2002", Column("dataSet4", "COIL_NO"));
	}

	[Fact]
	public void ConfirmNeedsEveryInstructionRowTicked()
	{
		ArrangeTrains(0);
		// With no instruction row ticked, two boxes appear and T001 stays at 04.
		List<string> texts = Answer(DialogResult.Yes, () => form.ToolBar_Click(null, "Comfirm"));
		Assert.Equal(2, texts.Count);
		Assert.StartsWith("第1行", texts[1]);
		Assert.Equal("04", Status("T001"));
		// T001's three coil rows share one instruction, so a single tick marks all three.
		Tick("ultraGrid2", 0);
		Assert.Equal("True,True,True", Column("dataSet3", "CHK"));
		Answer(DialogResult.Yes, () => form.ToolBar_Click(null, "Comfirm"));
		Assert.Equal("05", Status("T001"));
		Assert.Equal(Environment.UserName, UIJ.Store.Plans.Rows[0]["CFM_USER"]);
		Assert.Equal("", Column("dataSet3", "COIL_NO"));
	}

	[Fact]
	public void ReturnSendsTickedInstructionsBack()
	{
		ArrangeTrains(0, 1);
		// Rows 0 to 2 are T001's coils, so row 3 belongs to T002.
		Tick("ultraGrid2", 3);
		Answer(DialogResult.Yes, () => Handler("label7_Click"));
		Assert.Equal("04,03", Status("T001") + "," + Status("T002"));
		Assert.Equal("", Column("dataSet3", "COIL_NO"));
		Assert.Equal("T002,T003", Column("dataSet1", "DLIV_DIRNO"));
	}

	[Fact]
	public void QueryArrangedShowsThemTickedAndLocked()
	{
		ArrangeTrains(0, 1);
		Get<UltraDateTimeEditor>("ultraDateTimeEditor1").Value = new DateTime(2026, 12, 1);
		Get<UltraDateTimeEditor>("ultraDateTimeEditor2").Value = new DateTime(2026, 12, 31);
		Handler("label10_Click");
		Assert.Equal("T001,T002", Column("dataSet1", "DLIV_DIRNO"));
		Assert.Equal("True,True", Column("dataSet1", "CHK"));
		// Arranged plans come back ticked, with CHK locked.
		Assert.Equal(Activation.Disabled, Get<UltraGrid>("ultraGrid1").Rows[0].Cells[0].Column.CellActivation);
		Assert.Equal(5, Get<DataSet>("dataSet3").Tables[0].Rows.Count);
	}

	[Fact]
	public void DoubleClickedInstructionShowsItsCoils()
	{
		ArrangeTrains(0, 1);
		// The handler reads the active row, so the current cell is set first, on row 4, which is a
		// T002 coil.
		Get<UltraGrid>("ultraGrid2").CurrentCell = Get<UltraGrid>("ultraGrid2")[1, 4];
		Handler("ultraGrid2_DoubleClickRow", new DoubleClickRowEventArgs());
		Assert.Equal("K1004,K1005", Column("dataSet5", "COIL_NO"));
	}

	[Fact]
	public void TickingATruckInstructionSelectsItAlone()
	{
		Tab(1);
		form.ToolBar_Click(null, "Query");
		Tick("ultraGrid4", 0);
		Tick("ultraGrid4", 2);
		Handler("button1_Click");
		form.ToolBar_Click(null, "Save");
		Assert.Equal("C001,C001,C003,C003", Column("dataSet4", "DLIV_DIRNO"));
		Tick("ultraGrid6", 0);
		// A tick marks every row of the same instruction and colours them blue.
		Assert.Equal("True,True,False,False", Column("dataSet4", "CHK"));
		Assert.Equal(Color.Blue, Get<UltraGrid>("ultraGrid6").Rows[1].Appearance.ForeColor);
		// Ticking another instruction moves the marks to it and turns the first instruction's rows
		// back to black.
		Tick("ultraGrid6", 3);
		Assert.Equal("False,False,True,True", Column("dataSet4", "CHK"));
		Assert.Equal(Color.Black, Get<UltraGrid>("ultraGrid6").Rows[1].Appearance.ForeColor);
		// Ticking a row that is already ticked clears all the marks.
		Tick("ultraGrid6", 2);
		Assert.Equal("False,False,False,False", Column("dataSet4", "CHK"));
	}

	[Fact]
	public void PrintWritesASheetPerTickedVehicle()
	{
		string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
		Directory.CreateDirectory(folder);
		string before = Environment.CurrentDirectory;
		Environment.CurrentDirectory = folder;
		try
		{
			form.ToolBar_Click(null, "Query");
			Tick("ultraGrid1", 0);
			Tick("ultraGrid1", 2);
			Assert.Empty(Answer(DialogResult.OK, () => form.ToolBar_Click(null, "Print")));
			string[] sheets = Directory.GetFiles("print");
			// Sheets are numbered from 1 in the order they are written, so sorting puts T001's
			// sheet first.
			Array.Sort(sheets);
			Assert.Equal(2, sheets.Length);
			string first = File.ReadAllText(sheets[0]), second = File.ReadAllText(sheets[1]);
			// Each value is escaped into its own element of the template, so the angle brackets
			// match a whole value.
			foreach (string value in new[] { ">JC01<", ">3<", ">36.5<", ">B103<", ">Q235B<", ">3.0*1250<", ">13000<", ">A01-03<" })
				Assert.Contains(value, first);
			foreach (string value in new[] { ">JC03<", ">1<", ">18<", ">B106<" })
				Assert.Contains(value, second);
			// Every slot in the second sheet was filled.
			Assert.DoesNotContain("{", second);
		}
		finally
		{
			Environment.CurrentDirectory = before;
		}
	}
}
