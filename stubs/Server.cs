// Replacement for the application server behind CoreClientParam, which cannot be had: the
// classes and methods that UIJ050020 calls by name, working for real on a small in-memory
// store loaded once from seed.xml. A plan's STATUS is "03" not arranged, "04" arranged and
// "05" confirmed; its coils share its DLIV_DIRNO.
using System.Collections;
using System.Data;

namespace UIJ
{
	public static class Store
	{
		public static DataSet Data;

		static Store() { Load(); }

		// Reads the seed data afresh.
		public static void Load()
		{
			Data = new DataSet();
			Data.ReadXml(typeof(Store).Assembly.GetManifestResourceStream("seed.xml"));
		}

		public static DataTable Plans { get { return Data.Tables["PLAN"]; } }
		public static DataTable Coils { get { return Data.Tables["COIL"]; } }

		// The rows of the table whose column holds the value.
		public static ArrayList Find(DataTable table, string column, string value)
		{
			ArrayList found = new ArrayList();
			foreach (DataRow row in table.Rows)
				if (row[column].ToString() == value) found.Add(row);
			return found;
		}
	}
}

namespace UIJ.UIJ04
{
	public class UIJ040020
	{
		public ArrayList queryTransUnits()
		{
			ArrayList units = new ArrayList();
			foreach (DataRow row in Store.Data.Tables["UNIT"].Rows)
			{
				Hashtable unit = new Hashtable();
				unit["VALUE"] = row["VALUE"];
				unit["LABEL"] = row["LABEL"];
				units.Add(unit);
			}
			return units;
		}
	}
}

namespace UIJ.UIJ03
{
	public class UIJ030020
	{
		// PLAT_NO is in the reply only where a truck is registered for the order.
		public Hashtable GetCarNo(string dlivDirNo, string ordNo, string ordSeq)
		{
			Hashtable reply = new Hashtable();
			foreach (DataRow plan in Store.Find(Store.Plans, "DLIV_DIRNO", dlivDirNo))
				if (plan["ORD_NO"].ToString() == ordNo && plan["ORD_SEQ"].ToString() == ordSeq && plan["PLAT_NO"].ToString() != "")
					reply["PLAT_NO"] = plan["PLAT_NO"];
			return reply;
		}
	}
}

namespace UIJ.UIJ05
{
	public class UIJ050010
	{
		// The last value narrows the unit too: label10_Click sends its unit text there.
		public DataTable queryTransPlanLt(string mode, string dateFrom, string dateTo, string plateNo, string shipPlace, string unit, string dlivTp, string shipDirNo, string unitText)
		{
			DataTable result = Store.Plans.Clone();
			foreach (DataRow plan in Store.Plans.Rows)
			{
				string date = plan["HC_DATE"].ToString();
				if (plan["STATUS"].ToString() == mode
					&& (dateFrom == "" || string.CompareOrdinal(date, dateFrom) >= 0)
					&& (dateTo == "" || string.CompareOrdinal(date, dateTo) <= 0)
					&& (plateNo == "" || HasPlate(plan, plateNo))
					&& Narrows(plan, "SHIP_PLACE", shipPlace) && Narrows(plan, "UNIT", unit) && Narrows(plan, "DLIV_TP", dlivTp)
					&& Narrows(plan, "SHIP_DIRNO", shipDirNo) && Narrows(plan, "UNIT", unitText))
					result.ImportRow(plan);
			}
			return result;
		}

		// Rows: ALLOC_SEQ, TRANS_CAR_NO, LANE_TP, ENTERANCE_SEQ, DLIV_DIRNO, SHIP_DIRNO.
		public void saveSHIPDIRTRAINLt(ArrayList list)
		{
			foreach (string[] p in list)
			{
				DataRow plan = Plan(p[4], p[5], "03");
				if (plan == null) continue;
				plan["ALLOC_SEQ"] = p[0];
				plan["TRANS_CAR_NO"] = p[1];
				plan["LANE_TP"] = p[2];
				plan["ENTERANCE_SEQ"] = p[3];
				plan["STATUS"] = "04";
			}
		}

		// Rows: ALLOC_SEQ, TRANS_CAR_NO, DLIV_DIRNO, SHIP_DIRNO, ORD_NO, ORD_SEQ.
		public void saveSHIPDIRCARLt(ArrayList list)
		{
			foreach (string[] p in list)
			{
				DataRow plan = Plan(p[2], p[3], "03");
				if (plan == null) continue;
				plan["ALLOC_SEQ"] = p[0];
				plan["TRANS_CAR_NO"] = p[1];
				plan["STATUS"] = "04";
			}
		}

		// One row per coil of each arranged plan of the delivery type.
		public DataTable queryShipDir(string dlivTp)
		{
			DataTable result = new DataTable("SHIP_DIR");
			foreach (string column in new string[] { "ALLOC_SEQ", "TRANS_CAR_NO", "DLIV_DIRNO", "SHIP_DIRNO", "OLD_SAMPL_NO", "COIL_NO", "ACT_WGT", "CUR_LOAD_LOC" })
				result.Columns.Add(column);
			foreach (DataRow plan in Store.Plans.Rows)
			{
				if (plan["DLIV_TP"].ToString() != dlivTp || plan["STATUS"].ToString() != "04") continue;
				foreach (DataRow coil in Store.Find(Store.Coils, "DLIV_DIRNO", plan["DLIV_DIRNO"].ToString()))
					result.Rows.Add(plan["ALLOC_SEQ"], plan["TRANS_CAR_NO"], plan["DLIV_DIRNO"], plan["SHIP_DIRNO"], coil["OLD_SAMPL_NO"], coil["COIL_NO"], coil["ACT_WGT"], coil["CUR_LOAD_LOC"]);
			}
			return result;
		}

		// Rows: ALLOC_SEQ, TRANS_CAR_NO, DLIV_DIRNO, SHIP_DIRNO, then coil values.
		public void saveDLIVDIRCAR(string user, string userOrder, string userGroup, ArrayList list)
		{
			foreach (string[] p in list)
			{
				DataRow plan = Plan(p[2], p[3], "04");
				if (plan == null) continue;
				plan["STATUS"] = "05";
				plan["CFM_USER"] = user;
			}
		}

		// Rows: DLIV_DIRNO, SHIP_DIRNO.
		public void returnSHIPDIRCARLt(ArrayList list)
		{
			foreach (string[] p in list)
			{
				DataRow plan = Plan(p[0], p[1], "04");
				if (plan != null) plan["STATUS"] = "03";
			}
		}

		public DataTable queryPlanCoilLt(string dlivDirNo)
		{
			DataTable result = Store.Coils.Clone();
			foreach (DataRow coil in Store.Find(Store.Coils, "DLIV_DIRNO", dlivDirNo))
				result.ImportRow(coil);
			return result;
		}

		// ACT_WGT comes as a Hashtable whose "value" holds the weight text.
		public ArrayList queryTransCoils(string dlivDirNo)
		{
			ArrayList coils = new ArrayList();
			foreach (DataRow coil in Store.Find(Store.Coils, "DLIV_DIRNO", dlivDirNo))
			{
				Hashtable weight = new Hashtable();
				weight["value"] = coil["ACT_WGT"];
				Hashtable ht = new Hashtable();
				foreach (string column in new string[] { "OLD_SAMPL_NO", "SPEC_STL_GRD", "ORD_SIZE", "CUR_LOAD_LOC" })
					ht[column] = coil[column];
				ht["ACT_WGT"] = weight;
				coils.Add(ht);
			}
			return coils;
		}

		private static bool Narrows(DataRow row, string column, string value)
		{
			return value == "" || row[column].ToString() == value;
		}

		private static bool HasPlate(DataRow plan, string plateNo)
		{
			foreach (DataRow coil in Store.Find(Store.Coils, "DLIV_DIRNO", plan["DLIV_DIRNO"].ToString()))
				if (coil["OLD_SAMPL_NO"].ToString() == plateNo) return true;
			return false;
		}

		private static DataRow Plan(string dlivDirNo, string shipDirNo, string status)
		{
			foreach (DataRow plan in Store.Find(Store.Plans, "DLIV_DIRNO", dlivDirNo))
				if (plan["SHIP_DIRNO"].ToString() == shipDirNo && plan["STATUS"].ToString() == status) return plan;
			return null;
		}
	}
}
