// Stand-in for the printing library PrintSolution, which cannot be had: in place of the
// printer, each sheet is the template (beside the program) with its slots {0}, {1}, ...
// filled by the values in order, written to a new file in the folder "print" under the
// working directory.
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Security;
using System.Text.RegularExpressions;

namespace PrintSolution
{
	public class PageSetup
	{
		public bool IsCustom;
	}

	public class ExcelPrinter
	{
		private string template;
		private ArrayList values;
		public PageSetup PageSetup = new PageSetup();
		public int Orientation;

		public ExcelPrinter(string template, ArrayList values)
		{
			this.template = template;
			this.values = values;
		}

		public void printExcel()
		{
			string sheet = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, template));
			sheet = Regex.Replace(sheet, @"\{(\d+)\}", m => SecurityElement.Escape(Convert.ToString(values[int.Parse(m.Groups[1].Value)], CultureInfo.InvariantCulture)));
			Directory.CreateDirectory("print");
			int n = 1;
			while (File.Exists(SheetPath(n))) n++;
			File.WriteAllText(SheetPath(n), sheet);
		}

		private string SheetPath(int n)
		{
			return Path.Combine("print", Path.GetFileNameWithoutExtension(template) + "-" + n + ".xml");
		}
	}
}
