// Stand-in for the Infragistics grid and editors, which no registry serves: only the members
// that UIJ050020 calls, built on WinForms' own DataGridView, ComboBox and DateTimePicker.
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Shared
{
	public class KeyedSubObjectBase
	{
		public string Key { get; protected set; }
	}
}

namespace Infragistics.Win
{
	public class ValueListItem
	{
		public object DataValue { get; set; }
		public string DisplayText { get; set; }
		public override string ToString() { return DisplayText; }
	}
}

namespace Infragistics.Win.UltraWinEditors
{
	public class UltraComboEditor : ComboBox
	{
		public UltraComboEditor() { DropDownStyle = ComboBoxStyle.DropDownList; }
		public new ValueListItem SelectedItem { get { return (ValueListItem)base.SelectedItem; } }
	}

	public class UltraDateTimeEditor : DateTimePicker
	{
		public UltraDateTimeEditor() { Format = DateTimePickerFormat.Short; ShowCheckBox = true; Checked = false; }
		// The editor is empty (null) while its box is unticked.
		public new object Value
		{
			get { return Checked ? (object)base.Value : null; }
			set { Checked = value != null; if (value != null) base.Value = (DateTime)value; }
		}
		public DateTime DateTime { get { return base.Value; } }
	}
}

namespace Infragistics.Win.UltraWinGrid
{
	public enum Activation { AllowEdit, Disabled }
	public delegate void CellEventHandler(object sender, CellEventArgs e);
	public delegate void DoubleClickRowEventHandler(object sender, DoubleClickRowEventArgs e);

	public class CellEventArgs : EventArgs
	{
		public CellEventArgs(UltraGridCell cell) { Cell = cell; }
		public UltraGridCell Cell { get; private set; }
	}

	public class DoubleClickRowEventArgs : EventArgs { }

	public class InitializeLayoutEventArgs : EventArgs { }

	public class UltraGrid : DataGridView
	{
		// Raised when the user changes a cell, before the change is committed.
		public event CellEventHandler CellChange;
		public event DoubleClickRowEventHandler DoubleClickRow;

		public UltraGrid() { AllowUserToAddRows = false; }
		public new RowsCollection Rows { get { return new RowsCollection(base.Rows); } }
		public UltraGridRow ActiveRow { get { return CurrentRow == null ? null : new UltraGridRow(CurrentRow); } }

		// A pending edit is ended before the bound table is cleared: the grid loses the table's
		// later rows otherwise.
		protected override void OnDataSourceChanged(EventArgs e)
		{
			base.OnDataSourceChanged(e);
			((DataTable)DataSource).TableClearing += (sender, args) => EndEdit();
		}

		// A tick toggles when the mouse button is released, and is still pending then.
		protected override void OnCellMouseUp(DataGridViewCellMouseEventArgs e)
		{
			base.OnCellMouseUp(e);
			if (IsCurrentCellInEditMode && CurrentCell is DataGridViewCheckBoxCell && !Equals(CurrentCell.EditedFormattedValue, CurrentCell.FormattedValue) && CellChange != null)
				CellChange(this, new CellEventArgs(new UltraGridCell(CurrentCell)));
		}

		protected override void OnCellDoubleClick(DataGridViewCellEventArgs e)
		{
			base.OnCellDoubleClick(e);
			if (e.RowIndex >= 0 && DoubleClickRow != null) DoubleClickRow(this, new DoubleClickRowEventArgs());
		}
	}

	public class RowsCollection : IEnumerable
	{
		private DataGridViewRowCollection rows;
		internal RowsCollection(DataGridViewRowCollection rows) { this.rows = rows; }
		public int Count { get { return rows.Count; } }
		public UltraGridRow this[int index] { get { return new UltraGridRow(rows[index]); } }
		public IEnumerator GetEnumerator() { for (int i = 0; i < Count; i++) yield return this[i]; }
	}

	public class UltraGridRow
	{
		private DataGridViewRow row;
		internal UltraGridRow(DataGridViewRow row) { this.row = row; }
		public CellsCollection Cells { get { return new CellsCollection(row.Cells); } }
		public DataGridViewCellStyle Appearance { get { return row.DefaultCellStyle; } }
		// Commits the edit still pending in the grid.
		public void Update() { row.DataGridView.EndEdit(); }
	}

	public class CellsCollection
	{
		private DataGridViewCellCollection cells;
		internal CellsCollection(DataGridViewCellCollection cells) { this.cells = cells; }
		public UltraGridCell this[int index] { get { return new UltraGridCell(cells[index]); } }
		public UltraGridCell this[string key] { get { return new UltraGridCell(cells[key]); } }
	}

	public class UltraGridCell
	{
		private DataGridViewCell cell;
		internal UltraGridCell(DataGridViewCell cell) { this.cell = cell; }
		public object Value { get { return cell.Value; } set { cell.Value = value; } }
		// The text shown on screen, a tick still being edited included.
		public string Text { get { return Convert.ToString(cell.EditedFormattedValue); } }
		public UltraGridColumn Column { get { return new UltraGridColumn(cell.OwningColumn); } }
		public UltraGridRow Row { get { return new UltraGridRow(cell.OwningRow); } }
	}

	public class UltraGridColumn : KeyedSubObjectBase
	{
		private DataGridViewColumn column;
		internal UltraGridColumn(DataGridViewColumn column) { this.column = column; Key = column.Name; }
		public Activation CellActivation
		{
			get { return column.ReadOnly ? Activation.Disabled : Activation.AllowEdit; }
			set { column.ReadOnly = value == Activation.Disabled; }
		}
	}
}
