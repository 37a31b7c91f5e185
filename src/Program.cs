/*
 * Runs the UIJ050020 form on a single-threaded apartment thread until the form closes.
 */
using System.Windows.Forms;

namespace Core.RallaNex.Client.UIJ
{
	static class Program
	{
		[System.STAThread]
		static void Main()
		{
			Application.Run(new UIJ050020());
		}
	}
}
