/*
 * For checked rows in ultraGrid4 on the second tab, these methods send each row's DLIV_DIRNO,
 * ORD_NO and ORD_SEQ to the GetCarNo method of the UIJ.UIJ03.UIJ030020 server and read a Hashtable
 * reply. Checkdriv only tests the reply's RET_CODE and reports "0" or "1", while GetCarNo writes
 * the reply's PLAT_NO into the row's TRANS_CAR_NO cell. Both share this order: move focus off the
 * grid, then scan the rows, then make one server call per checked row.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using Infragistics.Win.UltraWinGrid;
using CoreFS.CA06;
using Infragistics.Win;
using Infragistics.Shared;


namespace Core.RallaNex.Client.UIJ
{
    public partial class UIJ050020 : CoreFS.CA06.FrmBase
    {
        private void textBox2_TextChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Returns "0" as soon as one checked row's reply has RET_CODE "0". Otherwise, or on any
        /// tab other than the second, it returns "1".
        /// </summary>
        private string Checkdriv()
        {
            RowsCollection rows = null;

            string DLIV_DIRNO = null;
            string ORD_NO = null;
            string ORD_SEQ = null;

            CoreClientParam param = new CoreClientParam();
            param.ServerName = "UIJ.UIJ03.UIJ030020";
            // Only tab index 1 queries the server. On index 0 or any other index, the method
            // returns "1" at once.
            switch (this.tabControl1.SelectedIndex)
            {
                case 0:
                    return "1";
                case 1:
                    // Focus goes to label13 before the rows are read, so the grid is not the
                    // focused control while the CHK cells are scanned.
                    label13.Focus(); this.ultraGrid4.Update();
                    rows = this.ultraGrid4.Rows;

                    for (int i = 0; i < rows.Count; i++)
                    {

                        // A checkbox cell whose text is "True" becomes "TRUE" and matches, so the
                        // test does not depend on case.
                        if ("TRUE".Equals(rows[i].Cells["CHK"].Text.ToUpperInvariant()))
                        {
                            DLIV_DIRNO = rows[i].Cells["DLIV_DIRNO"].Value.ToString().Trim();
                            ORD_NO = rows[i].Cells["ORD_NO"].Value.ToString().Trim();
                            ORD_SEQ = rows[i].Cells["ORD_SEQ"].Value.ToString().Trim();

                            param.MethodName = "GetCarNo";
                            param.ServerParams = new object[] { DLIV_DIRNO, ORD_NO, ORD_SEQ };

                            this.ExecuteNonQuery(param, CoreInvokeType.Insert);

                            if (param.ReturnObject != null)
                            {
                                // The reply is a hashtable, as GetCarNo reads it, whose RET_CODE
                                // holds the code.
                                Hashtable data = (Hashtable)param.ReturnObject;

                                if (data["RET_CODE"].ToString() == "0")
                                {
                                    // Later checked rows are not queried once one reply passes.
                                    return "0";
                                }
                            }

                        }
                    }


                    // Reached when no row is checked or when no reply carried RET_CODE "0".
                    return "1";
                default:

                    return "1";
            }

        }

        private void GetCarNo()
        {
            RowsCollection rows = null;

            string DLIV_DIRNO = null;
            string ORD_NO = null;
            string ORD_SEQ = null;

            CoreClientParam param = new CoreClientParam();
            param.ServerName = "UIJ.UIJ03.UIJ030020";
            switch (this.tabControl1.SelectedIndex)
            {
                case 0:

                    break;
                case 1:
                    label13.Focus(); this.ultraGrid4.Update();
                    rows = this.ultraGrid4.Rows;

                    // One server call is made per checked row. The same param object is refilled
                    // each time and its reply is read straight after the call.
                    for (int i = 0; i < rows.Count; i++)
                    {
                        if ("TRUE".Equals(rows[i].Cells["CHK"].Text.ToUpperInvariant()))
                        {
                            DLIV_DIRNO = rows[i].Cells["DLIV_DIRNO"].Value.ToString().Trim();
                            ORD_NO = rows[i].Cells["ORD_NO"].Value.ToString().Trim();
                            ORD_SEQ = rows[i].Cells["ORD_SEQ"].Value.ToString().Trim();

                            param.MethodName = "GetCarNo";
                            param.ServerParams = new object[] { DLIV_DIRNO, ORD_NO, ORD_SEQ };

                            this.ExecuteNonQuery(param, CoreInvokeType.Insert);

                            if (param.ReturnObject != null)
                            {
                                Hashtable data = (Hashtable)param.ReturnObject;

                                // A reply without PLAT_NO leaves that row's TRANS_CAR_NO
                                // unchanged.
                                if (data.Contains("PLAT_NO"))
                                {
                                    rows[i].Cells["TRANS_CAR_NO"].Value = data["PLAT_NO"].ToString();
                                }
                            }

                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Clicking button1 fills the car numbers for the checked rows of the current tab.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            GetCarNo();
        }

      
    }
}
