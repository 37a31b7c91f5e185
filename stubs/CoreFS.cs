// Stand-in for the client framework CoreFS.CA06, which cannot be had: the form base with its
// toolbar, a plain sign-in stand-in, and calls handed in-process to the application server's
// replacement (Server.cs) instead of over the network.
using System;
using System.Configuration;
using System.Data;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;

namespace CoreFS.CA06
{
	public enum CoreInvokeType { UI, Insert }

	public class CoreClientParam
	{
		public string ServerName;
		public string MethodName;
		public object[] ServerParams;
		public object ReturnObject;
		public DataTable SourceDataTable;
	}

	// Sign-in stand-in: the operating system's user, order and group from the program's .config.
	public class UserInfo
	{
		public string GetUserID() { return Environment.UserName; }
		public string GetUserOrder() { return ConfigurationManager.AppSettings["UserOrder"]; }
		public string GetUserGroup() { return ConfigurationManager.AppSettings["UserGroup"]; }
	}

	public class FrmBase : Form
	{
		private readonly UserInfo userInfo = new UserInfo();
		public UserInfo UserInfo { get { return userInfo; } }

		public FrmBase()
		{
			ToolStrip toolBar = new ToolStrip();
			string[] keys = { "Query", "Save", "Comfirm", "Print", "Exit" };
			string[] captions = { "查询", "保存", "确认", "打印", "退出" };
			for (int i = 0; i < keys.Length; i++)
			{
				string key = keys[i];
				toolBar.Items.Add(captions[i]).Click += (sender, e) => ToolBar_Click(sender, key);
			}
			Controls.Add(toolBar);
		}

		public virtual void ToolBar_Click(object sender, string ToolbarKey) { }

		// Calls the method MethodName of the class ServerName with ServerParams in order.
		public CoreClientParam ExecuteQuery(CoreClientParam cp, CoreInvokeType type)
		{
			Type server = typeof(FrmBase).Assembly.GetType(cp.ServerName, true);
			try
			{
				cp.ReturnObject = server.GetMethod(cp.MethodName).Invoke(Activator.CreateInstance(server), cp.ServerParams);
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
			return cp;
		}

		public void ExecuteNonQuery(CoreClientParam cp, CoreInvokeType type)
		{
			ExecuteQuery(cp, type);
		}

		// Loads the returned rows into SourceDataTable, whose own columns (CHK) stay.
		public void ExecuteQueryToDataTable(CoreClientParam cp, CoreInvokeType type)
		{
			ExecuteQuery(cp, type);
			cp.SourceDataTable.Merge((DataTable)cp.ReturnObject, false, MissingSchemaAction.Ignore);
		}
	}
}
