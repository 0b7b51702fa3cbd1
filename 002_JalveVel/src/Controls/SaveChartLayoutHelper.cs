using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using JalveVel.Controls.BarChart.Win;
using JalveVel.Core;
using JalveVel.Reports;
using Serilog;
using SpreadsheetGear;
using SpreadsheetGear.Windows.Forms;

namespace JalveVel.Controls
{
	/// <summary>
	/// Shared logic for capturing and persisting the current chart layout
	/// (area scripts, area percentages, and data cycle) to the report's
	/// Chart Layouts sheet and the source template.
	/// </summary>
	internal static class SaveChartLayoutHelper
	{
		/// <summary>
		/// Copies the first chart's scripts, area sizes and data cycle into the active report and,
		/// where possible, its user template.
		/// </summary>
		public static void Execute(IReportsViewer viewer)
		{
			List<BarSeriesChartPanels> panelsList = viewer.Chart?.GetCharts();
			// With no chart or no panels there is nothing to capture, so it returns silently
			// without a message.
			if (panelsList == null || panelsList.Count == 0)
				return;

			// Only the first chart's layout is saved; other panels are ignored.
			BarChartControl firstChart = panelsList[0].BarSeriesChart.BarChartControl;

			string areaScripts = firstChart.DefaultFormulas;
			string areaSizes = firstChart.AreaPercent;
			string dataCycle = firstChart.CurrentDataCycle.ToString();

			IWorkbookViewer wbViewer = viewer.GetActiveWorkbookViewer();
			if (wbViewer == null)
			{
				MessageBox.Show("No active workbook.", "Save Layout", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}

			IWorkbook workbook = wbViewer.Workbook;
			// The workbook set lock is held across both the sheet creation and the write, and is
			// released in finally even if either throws.
			workbook.WorkbookSet.GetLock();
			try
			{
				IWorksheet destSheet = ExcelReportsHelper.EnsureChartLayoutsWorksheet(workbook, areaScripts, areaSizes, dataCycle);
				bool saved = ExcelReportsHelper.WriteChartLayoutToWorksheet(destSheet, areaScripts, areaSizes, dataCycle);

				// False means the report defines its own advanced layout ranges, which are left
				// untouched.
				if (saved)
				{
					// Chart layouts are refreshed before the template update so the report
					// reflects the saved layout even if the template write fails.
					wbViewer.SGChartServices?.RefreshChartLayouts();
					bool templateUpdated = UpdateSourceTemplate(workbook, areaScripts, areaSizes, dataCycle);
					string msg = templateUpdated
						? "The current chart layout has been saved to the report and its template."
						: "The current chart layout has been saved to the report.";
					MessageBox.Show(msg, "Save Layout", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
				else
				{
					MessageBox.Show(
						"This report has advanced chart layout ranges already defined. The layout cannot be saved automatically.",
						"Save Layout", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
			finally
			{
				workbook.WorkbookSet.ReleaseLock();
			}
		}

		/// <summary>
		/// Updates the source template file on disk with the current chart layout.
		/// Look up source template file via ER_TEMPLATE_NAME; save layout to its Chart Layouts sheet.
		/// </summary>
		private static bool UpdateSourceTemplate(IWorkbook reportWorkbook, string areaScripts, string areaSizes, string dataCycle)
		{
			// The template name is stored in the comment of the ER_TEMPLATE_NAME defined name; a
			// report without it has no template to update.
			string templateName = reportWorkbook.Names["ER_TEMPLATE_NAME"]?.Comment;
			if (string.IsNullOrEmpty(templateName))
				return false;

			string templatesDir = PathResolver.ExcelTemplatesDir;
			if (!Directory.Exists(templatesDir))
				return false;

			// Subfolders are searched too; if several files share the name, the first match is
			// used.
			string[] matches = Directory.GetFiles(templatesDir, templateName + ".xlsx", SearchOption.AllDirectories);
			if (matches.Length == 0)
				return false;

			string templatePath = matches[0];

			// Never write back to system templates
			string systemTemplatesDir = PathResolver.SystemExcelTemplatesDir;
			// Templates under the system templates folder are skipped, so only user templates
			// receive the layout.
			if (templatePath.StartsWith(systemTemplatesDir, StringComparison.OrdinalIgnoreCase))
				return false;

			// Open the template file directly (separate from the report workbook)
			try
			{
				IWorkbook templateWorkbook = Factory.GetWorkbook(templatePath);
				try
				{
					// A template without a Chart Layouts sheet is not saved and is reported as not
					// updated.
					IWorksheet chartLayoutsSheet = templateWorkbook.Worksheets["Chart Layouts"];
					if (chartLayoutsSheet != null &&
						ExcelReportsHelper.WriteChartLayoutToWorksheet(chartLayoutsSheet, areaScripts, areaSizes, dataCycle))
					{
						templateWorkbook.Save();
						return true;
					}
				}
				finally
				{
					// The template workbook is closed whether or not it was saved, so the file is
					// not left open.
					templateWorkbook.Close();
				}
			}
			catch (Exception ex)
			{
				// Failure to update the template is only logged; the report save has already
				// succeeded.
				Log.Debug("Could not update source template chart layouts: {Message}", ex.Message);
			}

			return false;
		}
	}
}
