/*
 * Converts an Aspose VBA module into the analysis model. It strips attribute lines from the code,
 * counts the remaining lines and maps the module kind, linking worksheet modules to their sheet by
 * code name.
 */
using Aspose.Cells;
using BellaTro.RiskFinder.Analysis.Model;
using System.Text;

namespace BellaTro.RiskFinder.Analysis.Utility
{
	public static class VbaModuleExtractor
	{
		public static VbaModule GetVbaModule(Aspose.Cells.Vba.VbaModule module, Workbook workbook)
		{
			var (codes, lineCount) = GetVbaCode(module);
			var type = GetModuleType(module);
			return new VbaModule
			{
				Code = codes,
				LineCount = lineCount,
				Name = module.Name,
				Type = type,
				Worksheet = type == VbaModuleType.Worksheet ? workbook.Worksheets.GetSheetByCodeName(module.Name)?.Name : null,
			};
		}

		static (string Code, int LineCount) GetVbaCode(Aspose.Cells.Vba.VbaModule module)
		{
			var stringReader = new StringReader(module.Codes);
			var codeBuilder = new StringBuilder();
			var lineCount = 0;
			// Lines starting with "Attribute " are dropped and not counted. Kept lines are
			// rejoined with '\n' and no trailing newline, so three kept lines give a count of 3.
			while (stringReader.ReadLine() is { } line)
			{
				if (line.StartsWith("Attribute "))
					continue;

				if (lineCount != 0)
					codeBuilder.Append('\n');
				codeBuilder.Append(line);
				lineCount++;
			}

			return (codeBuilder.ToString(), lineCount);
		}

		static VbaModuleType GetModuleType(Aspose.Cells.Vba.VbaModule module)
		{
			// A document module with that VB_Base attribute counts as the workbook module, and any
			// other document module as a worksheet. Unlisted kinds fall back to Module.
			return module.Type switch
			{
				Aspose.Cells.Vba.VbaModuleType.Procedural => VbaModuleType.Module,
				Aspose.Cells.Vba.VbaModuleType.Document => module.Codes.Contains("Attribute VB_Base = \"0{00020819-0000-0000-C000-000000000046}\"") ? VbaModuleType.Workbook : VbaModuleType.Worksheet,
				Aspose.Cells.Vba.VbaModuleType.Class => VbaModuleType.Class,
				Aspose.Cells.Vba.VbaModuleType.Designer => VbaModuleType.UserForm,
				_ => VbaModuleType.Module
			};
		}
	}
}
