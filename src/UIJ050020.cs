/*
 * Runs a two-tab dispatch-planning screen: tab 0 works with delivery type "T" through
 * dataSet1/ultraGrid1, dataSet3/ultraGrid2 and dataSet5, and tab 1 with type "C" through
 * dataSet2/ultraGrid4, dataSet4/ultraGrid6 and dataSet6. Query fills the upper plan grid, and Save
 * sends the ticked plan rows to the server and then reloads the lower grid through
 * queryDlivDirCoil. Comfirm sends every lower-grid row, and the label handlers either return
 * ticked lower rows or reload the plan grid with a different query mode. Print builds one template
 * printout per ticked plan row. Each action reads tabControl1.SelectedIndex, so all of them act on
 * whichever tab is showing.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using CoreFS.CA06;
using PrintSolution;

namespace Core.RallaNex.Client.UIJ
{
	public partial class UIJ050020 : CoreFS.CA06.FrmBase
	{
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public UIJ050020()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}


		private void UIJ050020_Load(object sender, System.EventArgs e)
		{
			this.initParam();
		}

		/// <summary>
		/// Fills ultraComboEditor1 once at load from the server's unit list, where each item is a
		/// Hashtable whose VALUE becomes the item's data value and whose LABEL becomes its display
		/// text; any failure is shown as a message box and leaves the combo empty.
		/// </summary>
		private void initParam()
		{
			try
			{
				CoreClientParam cp=new CoreClientParam();
				cp.ServerName = "UIJ.UIJ04.UIJ040020";
				cp.MethodName ="queryTransUnits";
				cp = this.ExecuteQuery (cp,CoreInvokeType.UI);
			
				ArrayList ar_value=(ArrayList)cp.ReturnObject;	

				int count=ar_value.Count;
				ValueListItem[] item = new ValueListItem[count];		
				for(int i=0;i<count;i++)
				{
					ValueListItem vitem = new ValueListItem();
					Hashtable ht = (Hashtable)ar_value[i];
					vitem.DataValue =ht["VALUE"].ToString();
					vitem.DisplayText=ht["LABEL"].ToString();
					item[i] = vitem;
				}
				this.ultraComboEditor1.Items.AddRange(item);
			}
			catch (Exception err)
			{
				MessageBox.Show(err.Message);
			}
		}


		/// <summary>
		/// Keys not listed here are ignored; the "Comfirm" spelling must match the toolbar key
		/// exactly for confirmation to run.
		/// </summary>
		public override void  ToolBar_Click(object sender, string ToolbarKey)
		{
			switch( ToolbarKey)
			{
				case "Query":
					this.DoQuery();
					break;
				case "Save":
					this.DoSave();
					break;
				case "Comfirm":
					this.DoComfirm();
					break;
				case "Print":
					this.DoPrint();
					break;
				case "Exit":
					this.Close();
					break;
			}
		}

		/// <summary>
		/// Query mode "03" loads the plan list for the current tab; the same server method is
		/// reached from label10_Click and label13_Click with mode "04".
		/// </summary>
		private void DoQuery()
		{
			string as_queryModeType="03";
			// An empty date editor sends an empty string, and a filled one sends an eight-digit
			// year-month-day string, so the server receives either no bound or a yyyyMMdd bound.
			string as_hcDateF=this.ultraDateTimeEditor1.Value!=null?this.ultraDateTimeEditor1.DateTime.ToString("yyyyMMdd"):"";
			string as_hcDateT=this.ultraDateTimeEditor2.Value!=null?this.ultraDateTimeEditor2.DateTime.ToString("yyyyMMdd"):"";
			string as_onlyPlateNo=this.textBox1.Text.Trim();
			string as_shipPlace="DFB";
			string as_shipDirNo="";
			// SelectedIndex below zero means no unit is picked, and an empty unit is sent;
			// otherwise the item's DataValue, which initParam took from VALUE, is sent.
			string as_unit=this.ultraComboEditor1.SelectedIndex<0?"":this.ultraComboEditor1.SelectedItem.DataValue.ToString();
			string as_demSpecDesc="";
			CoreClientParam cp=new CoreClientParam();
			cp.ServerName = "UIJ.UIJ05.UIJ050010";
			cp.MethodName ="queryTransPlanLt";

			DataRowCollection rows=null;
			string dlivTp="";
			// Any tab index other than 0 or 1 runs no query.
			switch(this.tabControl1.SelectedIndex)
			{
				case 0:
					dlivTp="T";this.dataSet1.Tables[0].Clear();
					cp.SourceDataTable=this.dataSet1.Tables[0];
					// The nine positional slots must stay in this order for the server call; the
					// sixth carries the unit and the seventh the delivery type that this case
					// selects.
					cp.ServerParams=new object[9]{as_queryModeType,as_hcDateF,as_hcDateT,as_onlyPlateNo,as_shipPlace,as_unit,dlivTp,as_shipDirNo,as_demSpecDesc};	
					this.ExecuteQueryToDataTable (cp,CoreInvokeType.UI);
					rows = this.dataSet1.Tables[0].Rows;
					// Every fetched plan row starts unticked and editable, so the user chooses
					// what Save sends.
					for(int i=0;i<rows.Count;i++)
					{
						this.ultraGrid1.Rows[i].Cells[0].Value=false;
						this.ultraGrid1.Rows[i].Cells[0].Column.CellActivation = Activation.AllowEdit;
					}
					// The lower grids of this tab are emptied so they never show details that
					// belong to an earlier plan list.
					this.dataSet5.Tables[0].Clear();
					this.dataSet3.Tables[0].Clear();
					break;
				case 1:
					dlivTp="C";this.dataSet2.Tables[0].Clear();
					cp.SourceDataTable=this.dataSet2.Tables[0];
					cp.ServerParams=new object[9]{as_queryModeType,as_hcDateF,as_hcDateT,as_onlyPlateNo,as_shipPlace,as_unit,dlivTp,as_shipDirNo,as_demSpecDesc};	
					this.ExecuteQueryToDataTable (cp,CoreInvokeType.UI);
					rows = this.dataSet2.Tables[0].Rows;
					for(int i=0;i<rows.Count;i++)
					{
						this.ultraGrid4.Rows[i].Cells[0].Value=false;
						this.ultraGrid4.Rows[i].Cells[0].Column.CellActivation = Activation.AllowEdit;
					}
					this.dataSet4.Tables[0].Clear();
					this.dataSet6.Tables[0].Clear();
					break;
			}
		}

		private void DoSave()
		{
			RowsCollection rows=null;
			ArrayList ar_param=new ArrayList();

			string[] array_param=null;
			
			CoreClientParam cp=new CoreClientParam();
			cp.ServerName="UIJ.UIJ05.UIJ050010";

			switch (this.tabControl1.SelectedIndex)
			{
				// Focus leaves the grid and Update is called before the CHK cells are read, so the
				// loop sees the user's last tick.
				case 0:this.label10.Focus();
					this.ultraGrid1.Update();
					rows=this.ultraGrid1.Rows;
					for(int i=0;i<rows.Count;i++)
					{
						// A row counts as ticked only when its CHK text reads TRUE in any letter
						// case.
						if("TRUE".Equals(rows[i].Cells["CHK"].Text.ToUpperInvariant()))
						{
							// The train tab sends six fields per row, including LANE_TP and
							// ENTERANCE_SEQ, and it reads cell Value rather than Text.
							array_param=new string[] {
														 rows[i].Cells["ALLOC_SEQ"].Value.ToString().Trim(),//分配顺序
														 rows[i].Cells["TRANS_CAR_NO"].Value.ToString().Trim(),//拖卷机车号
														 rows[i].Cells["LANE_TP"].Value.ToString().Trim(),//轧线
														 rows[i].Cells["ENTERANCE_SEQ"].Value.ToString().Trim(),//入炉顺序
														 rows[i].Cells["DLIV_DIRNO"].Value.ToString().Trim(),//车发指示号
														 rows[i].Cells["SHIP_DIRNO"].Value.ToString().Trim()//火车发指示号
													 };
							ar_param.Add(array_param);
						}
					}
					cp.MethodName="saveSHIPDIRTRAINLt";
					cp.ServerParams=new object[1]{ar_param};
					// The call is made even when nothing is ticked, in which case it sends an
					// empty list.
					this.ExecuteNonQuery (cp,CoreInvokeType.UI);
					for(int i=0;i<rows.Count;i++)
					{
						if("TRUE".Equals(rows[i].Cells["CHK"].Text.ToUpperInvariant()))
						{
							// CellActivation belongs to the column, so after the save the CHK
							// column is disabled and no row can be ticked until a query makes it
							// editable again.
							rows[i].Cells["CHK"].Column.CellActivation = Activation.Disabled;
						}
					}
					this.queryDlivDirCoil("T");
					break;
				case 1:this.label13.Focus();
					this.ultraGrid4.Update();
					rows=this.ultraGrid4.Rows;
					for(int i=0;i<rows.Count;i++)
					{
						if("TRUE".Equals(rows[i].Cells["CHK"].Text.ToUpperInvariant()))
						{
							// On the car tab, one ticked row without a car number stops the whole
							// save before any server call, and nothing is sent for the rows that
							// were already checked.
							if("".Equals(rows[i].Cells["TRANS_CAR_NO"].Text.ToString()))
							{
								MessageBox.Show(string.Format(" 运送指示号:'{0}'车辆号为空,",rows[i].Cells["DLIV_DIRNO"].Text.ToString()));
								return;
							}
							array_param=new string[] {
														 rows[i].Cells["ALLOC_SEQ"].Text.ToString().Trim(),//分配顺序
														 rows[i].Cells["TRANS_CAR_NO"].Text.ToString().Trim(),//拖卷机车号
														 rows[i].Cells["DLIV_DIRNO"].Text.ToString().Trim(),//车发指示号
														 rows[i].Cells["SHIP_DIRNO"].Text.ToString().Trim(),//火车发指示号
														 rows[i].Cells["ORD_NO"].Text.ToString().Trim(),//订单号
														 rows[i].Cells["ORD_SEQ"].Text.ToString().Trim()//订货顺序
													 };
							ar_param.Add(array_param);
						}
					}
					cp.MethodName="saveSHIPDIRCARLt";
					cp.ServerParams=new object[1]{ar_param};
					this.ExecuteNonQuery (cp,CoreInvokeType.UI);
					for(int i=0;i<rows.Count;i++)
					{
						if("TRUE".Equals(rows[i].Cells["CHK"].Text.ToUpperInvariant()))
						{
							rows[i].Cells["CHK"].Column.CellActivation = Activation.Disabled;
						}
					}
					this.queryDlivDirCoil("C");
					break;
			}
		}

		private void DoComfirm()
		{
			// Declining the prompt leaves every grid and the server untouched.
			if(System.Windows.Forms.DialogResult.Yes!=MessageBox.Show("确认后不能进行排车操作，是否排车完毕？","提示",MessageBoxButtons.YesNo))
			{
				return ;
			}

			string as_user=base.UserInfo.GetUserID();
			RowsCollection rows=null;
			ArrayList ar_param=new ArrayList();
			string[] array_param=null;
			CoreClientParam cp=new CoreClientParam();
			cp.ServerName="UIJ.UIJ05.UIJ050010";
			
			switch (this.tabControl1.SelectedIndex)
			{
				case 0:
					rows=this.ultraGrid2.Rows;
					for(int i=0;i<rows.Count;i++)
					{
						// Confirmation covers the whole lower grid: an unticked row aborts the
						// call, and the message gives its 1-based position, so the third row is
						// reported as 3.
						if(!"TRUE".Equals(rows[i].Cells["CHK"].Text.ToUpperInvariant()))
						{
							MessageBox.Show("第"+(i+1)+"行的选择项没有选择，作为同一批次的车不同出现为空的现象！");
							return;
						}
						array_param=new string[] {
														  rows[i].Cells["ALLOC_SEQ"].Text.Trim(),//分配顺序
														  rows[i].Cells["TRANS_CAR_NO"].Text.Trim(),//拖卷机车号
														  rows[i].Cells["DLIV_DIRNO"].Text.Trim(),//车发指示号
														  rows[i].Cells["SHIP_DIRNO"].Text.Trim(),//火车发指示号
														  rows[i].Cells["OLD_SAMPL_NO"].Text.Trim(),//原钢板号
														  rows[i].Cells["COIL_NO"].Text.Trim(),//钢卷号
														  rows[i].Cells["ACT_WGT"].Text.Trim(),//实绩重量
														  rows[i].Cells["CUR_LOAD_LOC"].Text.Trim()//目前装载位置
													 };
						ar_param.Add(array_param);
					}
					cp.MethodName="saveDLIVDIRCAR";
					// The user id, order and group go ahead of the row list, so the server
					// receives four parameters.
					cp.ServerParams= new object[4]{as_user,base.UserInfo.GetUserOrder(),base.UserInfo.GetUserGroup(),ar_param};
					this.ExecuteNonQuery (cp,CoreInvokeType.UI);
					this.queryDlivDirCoil("T");
					break;
				case 1:
					rows=this.ultraGrid6.Rows;
					for(int i=0;i<rows.Count;i++)
					{
						if(!"TRUE".Equals(rows[i].Cells["CHK"].Text.ToUpperInvariant()))
						{
							MessageBox.Show("第"+(i+1)+"行的选择项没有选择，作为同一批次的车不同出现为空的现象！");
							return;
						}
						array_param=new string[] {
														 rows[i].Cells["ALLOC_SEQ"].Text.Trim(),//分配顺序
														 rows[i].Cells["TRANS_CAR_NO"].Text.Trim(),//拖卷机车号
														 rows[i].Cells["DLIV_DIRNO"].Text.Trim(),//车发指示号
														 rows[i].Cells["SHIP_DIRNO"].Text.Trim(),//火车发指示号
														 rows[i].Cells["OLD_SAMPL_NO"].Text.Trim(),//原钢板号
														 rows[i].Cells["COIL_NO"].Text.Trim(),//钢卷号
														 rows[i].Cells["ACT_WGT"].Text.Trim(),//实绩重量
														 rows[i].Cells["CUR_LOAD_LOC"].Text.Trim()//目前装载位置
													 };
						ar_param.Add(array_param);
					}
					cp.MethodName="saveDLIVDIRCAR";
					cp.ServerParams= new object[4]{as_user,base.UserInfo.GetUserOrder(),base.UserInfo.GetUserGroup(),ar_param};
					this.ExecuteNonQuery (cp,CoreInvokeType.UI);
					this.queryDlivDirCoil("C");
					break;
				// Only tab 0 or tab 1 reaches the final DoQuery; any other index returns with
				// nothing done.
				default:return;
			}
			
			// After confirming, the plan list is reloaded as well, so both grids of the tab show
			// the server's new state.
			this.DoQuery();
		}

		/// <summary>
		/// Reloads the lower grid of a tab: "T", in any case, targets dataSet3/ultraGrid2, and any
		/// other value targets dataSet4/ultraGrid6; only the type is sent, and every returned row
		/// starts unticked.
		/// </summary>
		private void queryDlivDirCoil(string dlivTp)
		{
			CoreClientParam cp=null;
			DataRowCollection rows=null;
			if("T".Equals(dlivTp.ToUpperInvariant()))
			{
				this.dataSet3.Tables[0].Clear();
				cp=new CoreClientParam();
				cp.ServerName = "UIJ.UIJ05.UIJ050010";
				cp.MethodName="queryShipDir";
				cp.SourceDataTable=this.dataSet3.Tables[0];
				cp.ServerParams = new object[1]{dlivTp};
				this.ExecuteQueryToDataTable (cp,CoreInvokeType.UI);
				rows=this.dataSet3.Tables[0].Rows;
				for(int i=0;i<rows.Count;i++)
				{
					this.ultraGrid2.Rows[i].Cells[0].Value=false;
				}
			}
			else
			{
				this.dataSet4.Tables[0].Clear();
				cp=new CoreClientParam();
				cp.ServerName="UIJ.UIJ05.UIJ050010";
				cp.MethodName="queryShipDir";
				cp.SourceDataTable=this.dataSet4.Tables[0];
				cp.ServerParams=new object[1]{dlivTp};
				this.ExecuteQueryToDataTable (cp,CoreInvokeType.UI);
				rows=this.dataSet4.Tables[0].Rows;
				for(int i=0;i<rows.Count;i++)
				{
					this.ultraGrid6.Rows[i].Cells[0].Value=false;
				}
			}
		}

		/// <summary>
		/// Collects the distinct DLIV_DIRNO/SHIP_DIRNO pairs among the ticked rows of ultraGrid2,
		/// asks the user to confirm, and sends them to returnSHIPDIRCARLt. Ticked rows with pairs
		/// (A,X), (A,X) and (B,X) give two entries.
		/// </summary>
		private void label7_Click(object sender, System.EventArgs e)
		{
			RowsCollection rows = this.ultraGrid2.Rows;
			ArrayList ar_param = new ArrayList();
			string[] param=null;
			for(int i=0;i<rows.Count;i++)
			{
				if("TRUE".Equals(rows[i].Cells["CHK"].Text.ToUpperInvariant()))
				{
					param=new string[2]{
										   rows[i].Cells["DLIV_DIRNO"].Value.ToString().Trim(),
										   rows[i].Cells["SHIP_DIRNO"].Value.ToString().Trim()
									   };
					bool found=false;
					// Duplicates are found by a linear scan of the pairs already gathered, and
					// both fields must match for a pair to be skipped.
					foreach(string[] ps in ar_param)
					{
						if(param[0].Equals(ps[0]) && param[1].Equals(ps[1]))
						{
							found=true;
							break;
						}
					}
					if(!found)
						ar_param.Add(param);
				}
			}
			// The prompt appears even when nothing is ticked; answering Yes then sends an empty
			// list.
			if(DialogResult.Yes==MessageBox.Show("是否确认同一运输指示号（计划号）下的钢卷全部选择上？","提示",MessageBoxButtons.YesNo))
			{
				CoreClientParam cp=new CoreClientParam();
				cp.ServerName="UIJ.UIJ05.UIJ050010";
				cp.MethodName="returnSHIPDIRCARLt";
				cp.ServerParams=new object[1]{ar_param};
				this.ExecuteNonQuery (cp,CoreInvokeType.UI);
				// The coil detail table is cleared along with the ship-direction table, because
				// the rows it described may no longer exist.
				this.dataSet3.Tables[0].Clear();
				this.dataSet5.Tables[0].Clear();
				this.DoQuery();
			}
		}

		/// <summary>
		/// Mode "04" reload of the train plan list; unlike DoQuery it reads the date editors
		/// without checking for empty values, and afterwards every row is ticked and locked.
		/// </summary>
		private void label10_Click(object sender, System.EventArgs e)
		{
			string as_queryModeType="04";
			string as_hcDateF=this.ultraDateTimeEditor1.DateTime.ToString("yyyyMMdd");
			string as_hcDateT=this.ultraDateTimeEditor2.DateTime.ToString("yyyyMMdd");
			string as_onlyPlateNo=this.textBox1.Text.Trim();
			string as_shipPlace="DFB";
			string as_shipDirNo="";
			string as_unitText=this.textBox2.Text.Trim();
			string as_unit=this.ultraComboEditor1.SelectedIndex<0?"":this.ultraComboEditor1.SelectedItem.DataValue.ToString();
			string as_dlivTp="T";
			this.dataSet1.Tables[0].Clear();
			CoreClientParam cp=new CoreClientParam();
			cp.ServerName="UIJ.UIJ05.UIJ050010";
			cp.MethodName="queryTransPlanLt";
			cp.SourceDataTable=this.dataSet1.Tables[0];
			// Same nine-slot call as DoQuery, but the unit text goes last, where DoQuery sends an
			// empty as_demSpecDesc.
			cp.ServerParams=new object[9]{as_queryModeType,as_hcDateF,as_hcDateT,as_onlyPlateNo,as_shipPlace,as_unit,as_dlivTp,as_shipDirNo,as_unitText};	
			this.ExecuteQueryToDataTable (cp,CoreInvokeType.UI);
			DataRowCollection rows=this.dataSet1.Tables[0].Rows;
			for(int i=0;i<rows.Count;i++)
			{
				// Rows from this mode cannot be unticked, so a following Save would send all of
				// them.
				this.ultraGrid1.Rows[i].Cells[0].Value=true;
				this.ultraGrid1.Rows[i].Cells[0].Column.CellActivation = Activation.Disabled;
			}
			// The lower grid is refreshed too, keeping both train grids in step.
			this.queryDlivDirCoil(as_dlivTp);	
		}

		/// <summary>
		/// Loads the coils of one delivery direction number into dataSet5; the number comes from
		/// the grid's ActiveRow, which the double-click has made current.
		/// </summary>
		private void ultraGrid2_DoubleClickRow(object sender, Infragistics.Win.UltraWinGrid.DoubleClickRowEventArgs e)
		{
			UltraGridRow row = this.ultraGrid2.ActiveRow ;
			string as_dlivDirNo=row.Cells["DLIV_DIRNO"].Text.ToString().Trim();
			this.dataSet5.Tables[0].Clear();
			CoreClientParam cp=new CoreClientParam() ;
			cp.ServerName="UIJ.UIJ05.UIJ050010";
			cp.MethodName="queryPlanCoilLt";
			cp.SourceDataTable=this.dataSet5.Tables[0];
			cp.ServerParams=new object[1]{as_dlivDirNo};
			this.ExecuteQueryToDataTable (cp,CoreInvokeType.UI);
		}

		/// <summary>
		/// Car-tab counterpart of label10_Click; the ninth slot is always empty here, because
		/// textBox2 is not read.
		/// </summary>
		private void label13_Click(object sender, System.EventArgs e)
		{
			string as_queryModeType="04";
			string as_hcDateF=this.ultraDateTimeEditor1.DateTime.ToString("yyyyMMdd");
			string as_hcDateT=this.ultraDateTimeEditor2.DateTime.ToString("yyyyMMdd");
			string as_onlyPlateNo=this.textBox1.Text.Trim();
			string as_shipPlace="DFB";
			string as_shipDirNo="";
			string as_unitText="";
			string as_unit=this.ultraComboEditor1.SelectedIndex<0?"":this.ultraComboEditor1.SelectedItem.DataValue.ToString();
			string as_dlivTp="C";
			
			this.dataSet2.Tables[0].Clear();
			CoreClientParam cp=new CoreClientParam();
			cp.ServerName="UIJ.UIJ05.UIJ050010";
			cp.MethodName="queryTransPlanLt";
			cp.SourceDataTable=this.dataSet2.Tables[0];
			cp.ServerParams=new object[9]{as_queryModeType,as_hcDateF,as_hcDateT,as_onlyPlateNo,as_shipPlace,as_unit,as_dlivTp,as_shipDirNo,as_unitText};	
			this.ExecuteQueryToDataTable (cp,CoreInvokeType.UI);
			DataRowCollection rows=this.dataSet2.Tables[0].Rows;
			for(int i=0;i<rows.Count;i++)
			{
				this.ultraGrid4.Rows[i].Cells[0].Value=true;
				this.ultraGrid4.Rows[i].Cells[0].Column.CellActivation = Activation.Disabled;
			}
			this.queryDlivDirCoil(as_dlivTp);	
		}

		/// <summary>
		/// Car-tab counterpart of label7_Click, acting on ultraGrid6 and clearing dataSet4 and
		/// dataSet6 after the return.
		/// </summary>
		private void label15_Click(object sender, System.EventArgs e)
		{
			RowsCollection rows = this.ultraGrid6.Rows;
			ArrayList ar_param = new ArrayList();
			string[] param=null;
			for(int i=0;i<rows.Count;i++)
			{
				if("TRUE".Equals(rows[i].Cells["CHK"].Text.ToUpperInvariant()))
				{
					param=new string[2]{
										   rows[i].Cells["DLIV_DIRNO"].Value.ToString().Trim(),
										   rows[i].Cells["SHIP_DIRNO"].Value.ToString().Trim()
									   };
					bool found=false;
					foreach(string[] ps in ar_param)
					{
						if(param[0].Equals(ps[0]) && param[1].Equals(ps[1]))
						{
							found=true;
							break;
						}
					}
					if(!found)
						ar_param.Add(param);
				}
			}
			if(DialogResult.Yes==MessageBox.Show("是否确认同一运输指示号（计划号）下的钢卷全部选择上？","提示",MessageBoxButtons.YesNo))
			{
				CoreClientParam cp=new CoreClientParam();
				cp.ServerName="UIJ.UIJ05.UIJ050010";
				cp.MethodName="returnSHIPDIRCARLt";
				cp.ServerParams=new object[1]{ar_param};	
				this.ExecuteNonQuery (cp,CoreInvokeType.UI);
				this.dataSet4.Tables[0].Clear();
				this.dataSet6.Tables[0].Clear();
				this.DoQuery();
			}
		}

		/// <summary>
		/// Prints one sheet per ticked row of the current tab's plan grid, using the trans1.xml
		/// template and a list of values filled in template order.
		/// </summary>
		private void DoPrint()
		{
			try
			{
				UltraGrid uG = null;
				// Only this exact tab caption selects ultraGrid1; any other caption prints from
				// ultraGrid4.
				if(this.tabControl1.SelectedTab.Text == "火车")
				{
					uG=this.ultraGrid1;
				}
				else
				{
					uG=this.ultraGrid4;
				}
				foreach(UltraGridRow row in uG.Rows)
				{
					// As elsewhere, a row counts as ticked only when its CHK text reads TRUE in any
					// case; a blank cell is unticked.
					if("TRUE".Equals(row.Cells["CHK"].Text.ToUpperInvariant()))
					{
						try
						{
							System.Collections.ArrayList values = new System.Collections.ArrayList();
							// Value order: car number, coil count, total weight, then ten
							// five-field coil slots, which gives 53 entries in all.
							values.Add(row.Cells["TRANS_CAR_NO"].Value.ToString());
							//盘数
							string dlivDirNo=row.Cells["DLIV_DIRNO"].Text.ToString().Trim();
							CoreClientParam  cp = new CoreClientParam();
							cp.ServerName = "UIJ.UIJ05.UIJ050010";
							cp.MethodName = "queryTransCoils";
							cp.ServerParams = new object[1]{dlivDirNo};
							cp = this.ExecuteQuery(cp,CoreInvokeType.UI);
							// Each coil is a Hashtable whose ACT_WGT entry is itself a Hashtable,
							// and the weight is read from its "value" key.
							ArrayList coilList=(ArrayList) cp.ReturnObject;
							
							values.Add(coilList.Count);

							//总重量
							double sumWeight=0;
							foreach(Hashtable coilHt in coilList)
							{
								sumWeight=sumWeight+Convert.ToDouble(((Hashtable)coilHt["ACT_WGT"])["value"].ToString().Trim());
							}

							// The sum is divided by 1000 before printing: two coils of 12000 and
							// 8000 give 20000, and 20 is printed.
							values.Add(sumWeight/1000);
							// The template has room for ten coils; the count and the weight still
							// include coils past the tenth, but only the first ten are listed, and
							// blank slots fill the rest.
							for(int i=0;i<10;i++)
							{
								if(i<coilList.Count)
								{
									Hashtable coilHt=(Hashtable) coilList[i];
									values.Add(coilHt["OLD_SAMPL_NO"].ToString());
									values.Add(coilHt["SPEC_STL_GRD"].ToString());
									values.Add(coilHt["ORD_SIZE"].ToString());
									
									values.Add(((Hashtable)coilHt["ACT_WGT"])["value"].ToString().Trim());
									values.Add(coilHt["CUR_LOAD_LOC"].ToString());
								}
								else
								{
									values.Add("");
									values.Add("");
									values.Add("");
									values.Add("");
									values.Add("");
								}
							}

							ExcelPrinter ep = new ExcelPrinter("trans1.xml",values);
							ep.PageSetup.IsCustom=true;
							// The printer receives a custom page setup and orientation value 1
							// before printExcel is called.
							ep.Orientation = 1;
							ep.printExcel ();
						}
						catch(Exception)
						{
							// A failure on any row stops printing the rows after it and skips the
							// final DoQuery.
							MessageBox.Show("打印失败,请关闭程序后重新操作！");
							return;
						}
					}
				}
				// The plan list is re-queried once, after every ticked row is printed.
				DoQuery();
			}
			catch(Exception)
			{
			}
		}

		private void ultraGrid1_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
		{
		}

		private void ultraCheckEditor1_CheckedChanged(object sender, System.EventArgs e)
		{
		}

		private void ultraCheckEditor2_CheckedChanged(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Ticking CHK in ultraGrid6 ticks every row sharing that DLIV_DIRNO, colors those rows
		/// blue, and unticks and blackens every other row, so only one direction number stays
		/// selected; unticking clears only that number's rows.
		/// </summary>
		private void ultraGrid6_CellChange(object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e)
		{
			try
			{
				if(e.Cell.Column.Key=="CHK")
				{
					// The row edit is committed first, so Value already holds the new tick state.
					e.Cell.Row.Update();
					if(e.Cell.Value.ToString().ToUpper()=="TRUE")
					{
						string as_DlivDirNo=e.Cell.Row.Cells["DLIV_DIRNO"].Text;

						RowsCollection rows = this.ultraGrid6.Rows;
						for(int i=0;i<rows.Count;i++)
						{
							if(rows[i].Cells["DLIV_DIRNO"].Text==as_DlivDirNo)
							{
								rows[i].Cells["CHK"].Value=true;
								rows[i].Appearance.ForeColor=System.Drawing.Color.Blue;
							}
							else
							{
								rows[i].Cells["CHK"].Value=false;
								rows[i].Appearance.ForeColor=System.Drawing.Color.Black;
							}
						}	
					}
					else
					{
						string as_DlivDirNo=e.Cell.Row.Cells["DLIV_DIRNO"].Text;
						RowsCollection rows = this.ultraGrid6.Rows;
						for(int i=0;i<rows.Count;i++)
						{
							if(rows[i].Cells["DLIV_DIRNO"].Text==as_DlivDirNo)
							{
								rows[i].Cells["CHK"].Value=false;
								rows[i].Appearance.ForeColor=System.Drawing.Color.Black;
							}
						}	
					}
				}
				
			}
			catch(Exception ex)
			{
				// Errors are written only to debug output, and the grid keeps whatever ticks were
				// applied before the failure.
				System.Diagnostics.Debug.WriteLine(ex.ToString());
			}
		}


		/// <summary>
		/// On the car plan grid, a tick only recolors its own row and leaves the other rows alone.
		/// </summary>
		private void ultraGrid4_CellChange(object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e)
		{
			if(e.Cell.Column.Key=="CHK")
			{
				e.Cell.Row.Update();
				if(e.Cell.Value.ToString().ToUpper()=="TRUE")
				{
					e.Cell.Row.Appearance.ForeColor = System.Drawing.Color.Blue;
				}
				else
				{
					e.Cell.Row.Appearance.ForeColor = System.Drawing.Color.Black;
				}
			}
		}
		

		/// <summary>
		/// Ticking in ultraGrid2 ticks the whole group that shares the DLIV_DIRNO but keeps ticks
		/// in other groups, unlike ultraGrid6, so several train direction numbers can be selected
		/// together.
		/// </summary>
		private void ultraGrid2_CellChange(object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e)
		{
			try
			{
				if(e.Cell.Column.Key=="CHK")
				{
					e.Cell.Row.Update();
					if(e.Cell.Value.ToString().ToUpper()=="TRUE")
					{
						string as_DlivDirNo=e.Cell.Row.Cells["DLIV_DIRNO"].Text;

						RowsCollection rows = this.ultraGrid2.Rows;
						for(int i=0;i<rows.Count;i++)
						{
							if(rows[i].Cells["DLIV_DIRNO"].Text==as_DlivDirNo)
							{
								rows[i].Cells["CHK"].Value=true;
								rows[i].Appearance.ForeColor=System.Drawing.Color.Blue;
							}
						}	
					}
					else
					{
						string as_DlivDirNo=e.Cell.Row.Cells["DLIV_DIRNO"].Text;
						RowsCollection rows = this.ultraGrid2.Rows;
						for(int i=0;i<rows.Count;i++)
						{
							if(rows[i].Cells["DLIV_DIRNO"].Text==as_DlivDirNo)
							{
								rows[i].Cells["CHK"].Value=false;
								rows[i].Appearance.ForeColor=System.Drawing.Color.Black;
							}
						}	
					}
				}
				
			}
			catch(Exception ex)
			{
				System.Diagnostics.Debug.WriteLine(ex.ToString());
			}
		}
	
	}
}
