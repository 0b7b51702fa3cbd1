/*
 * Powers a Monte Carlo results report. In report mode it adds three buttons to the "Values" sheet:
 * fetch underlying results, fetch ATM straddle results, and sort. A fetch fills the result columns
 * by querying a summary workbook, set a title from "Props.xlsx". The summary workbook is found
 * through an id-to-file table in "DataLookup.xlsx" under the deployment folder. A left click on
 * one data cell loads that cell's summary row, plus the matching trade list rows when a report
 * file exists for the column's id. These go into a separate details viewer, created when first
 * needed. The deployment folder comes from ER_DEPLOYMENT on the active worksheet, so the file
 * helpers depend on which sheet is active.
 */
using System;
using System.Linq;
using System.IO;
using DevExpress.XtraBars;
using JalveVel.Business;
using JalveVel.Edge;
using JalveVel.Edge.DataProviders;
using JalveVel.Reports;
using SpreadsheetGear;
using SpreadsheetGear.Advanced.Cells;
using SpreadsheetGear.Shapes;
using SpreadsheetGear.Windows.Forms;
using System.Windows.Forms;

namespace JalveVel.Controls
{
	class ExcelLEventToMonteCarloResultWorkbookBehavior : WorkbookBehavior
	{
		protected override void initialize()
		{
			// Base setup runs first; buttons are only added in report mode.
			base.initialize();

			if (IsReportMode)
			{
				createShapes();
			}
		}

		private void createShapes()
		{
			this.workbookView.GetLock();
			try
			{
				IWorksheet infoworksheet = this.workbookView.ActiveWorkbook.Worksheets["Values"];
				if (infoworksheet != null)
				{
					IWorksheetWindowInfo windowinfo = infoworksheet.WindowInfo;

					bool foundFetchUnderlyingButton = false;
					foreach (SpreadsheetGear.Shapes.IShape s in infoworksheet.Shapes)
					{
						if (s.Name == "FetchDataUnderlying")
						{
							foundFetchUnderlyingButton = true;
						}
					}
					// Only the fetch-underlying button is checked; when it is missing, all three
					// buttons are added.
					if (!foundFetchUnderlyingButton)
					{
						IRange namedrange = ExcelReportsHelper.TryGetNamedRange(infoworksheet, "ER_BUTTON_FETCHDATA_UNDERLYING");
						if (namedrange != null)
						{
							// Fetch buttons span three columns, ending 2 pt short. With 48 pt
							// columns starting at 0, the button runs from 0 to 142 pt, so it is
							// 142 pt wide.
							double horizontalpadding = 2.0;
							double verticalpadding = 0.0;
							double left = windowinfo.ColumnToPoints(namedrange.Column);
							double top = windowinfo.RowToPoints(namedrange.Row) + verticalpadding;
							double right = windowinfo.ColumnToPoints(namedrange.Column + 3) - horizontalpadding;
							double bottom = windowinfo.RowToPoints(namedrange.Row + 1) + verticalpadding;
							double width = right - left;
							double height = bottom - top;
							SpreadsheetGear.Shapes.IShape shape = infoworksheet.Shapes.AddFormControl(SpreadsheetGear.Shapes.FormControlType.PushButton, left, top, width, height);
							shape.Name = "FetchDataUnderlying";
							shape.TextFrame.Characters.Text = "Fetch Underlying Results";
						}
						namedrange = ExcelReportsHelper.TryGetNamedRange(infoworksheet, "ER_BUTTON_FETCHDATA_ATMSTRADDLE");
						if (namedrange != null)
						{
							double horizontalpadding = 2.0;
							double verticalpadding = 0.0;
							double left = windowinfo.ColumnToPoints(namedrange.Column);
							double top = windowinfo.RowToPoints(namedrange.Row) + verticalpadding;
							double right = windowinfo.ColumnToPoints(namedrange.Column + 3) - horizontalpadding;
							double bottom = windowinfo.RowToPoints(namedrange.Row + 1) + verticalpadding;
							double width = right - left;
							double height = bottom - top;
							SpreadsheetGear.Shapes.IShape shape = infoworksheet.Shapes.AddFormControl(SpreadsheetGear.Shapes.FormControlType.PushButton, left, top, width, height);
							shape.Name = "FetchDataATMStraddle";
							shape.TextFrame.Characters.Text = "Fetch ATM Straddle Results";
						}
						namedrange = ExcelReportsHelper.TryGetNamedRange(infoworksheet, "ER_BUTTON_SORT");
						if (namedrange != null)
						{
							double horizontalpadding = 2.0;
							double verticalpadding = 0.0;
							double left = windowinfo.ColumnToPoints(namedrange.Column);
							double top = windowinfo.RowToPoints(namedrange.Row) + verticalpadding;
							// The sort button spans a single column, also ending 2 pt short.
							double right = windowinfo.ColumnToPoints(namedrange.Column + 1) - horizontalpadding;
							double bottom = windowinfo.RowToPoints(namedrange.Row + 1) + verticalpadding;
							double width = right - left;
							double height = bottom - top;
							SpreadsheetGear.Shapes.IShape shape = infoworksheet.Shapes.AddFormControl(SpreadsheetGear.Shapes.FormControlType.PushButton, left, top, width, height);
							shape.Name = "Sort";
							shape.TextFrame.Characters.Text = "Sort";
						}
					}
				}
			}
			finally
			{
				this.workbookView.ReleaseLock();
			}
		}

		public override void HandleShapeAction(ShapeActionEventArgs e)
		{
			base.HandleShapeAction(e);
			this.workbookView.GetLock();
			try
			{
				if (e.ShapeActionType == ShapeActionType.Click)
				{
					if (e.Shape.Name.Equals("FetchDataATMStraddle"))
					{
						fetchDataATMStraddle();
					}
					else if (e.Shape.Name.Equals("FetchDataUnderlying"))
					{
						fetchDataUnderlying();
					}
					else if (e.Shape.Name.Equals("Sort")) {
						// Sorting always targets the "Values" sheet, whichever sheet is active.
						ExcelReportsHelper.SortBySortRanges(this.workbookView.ActiveWorkbook.Worksheets["Values"]);
					}
				}
			}
			catch (System.Exception ex)
			{
				// Errors from fetching or sorting are shown to the user. A failed click may leave
				// the sheet partly filled.
				MessageBox.Show(ex.Message);
			}
			finally
			{
				this.workbookView.ReleaseLock();
			}
		}
		private void fetchDataATMStraddle()
		{
			fetchDataForStrategy("ATM Straddle");
			workbookView.ActiveWorkbook.Worksheets["Values"].Names["ER_FETCHRESULT_TITLE"].RefersToRange.Value = getGroupResultsTitle("ATM Straddle");
		}

		private void fetchDataUnderlying()
		{
			fetchDataForStrategy("Underlying");
			IRange range = workbookView.ActiveWorkbook.Worksheets["Values"].Names["ER_FETCHRESULT_TITLE"].RefersToRange;
			range.Value = getGroupResultsTitle("Underlying");
			range.Value = "Last 10 Results of 5 Day Hold of Long Underlying";
		}

		private void fetchDataForStrategy(string strategyQuery)
		{
			IWorksheet worksheet = this.workbookView.ActiveWorkbook.Worksheets["Values"];
			if (worksheet != null)
			{
				// When ER_QUERY_FULLFETCH is 1, every source cell is queried. Otherwise only cells
				// holding a positive number are queried, and the rest have their result cleared.
				bool fullFetch = Convert.ToInt32(ExcelReportsHelper.GetDefinedName(worksheet, "ER_QUERY_FULLFETCH").RefersToRange.Value) == 1;

				// The summary workbook is opened again on each fetch, from the path listed under
				// MFSUMMARY.
				MonteCarloSummaryWrapper eventdata = new MonteCarloSummaryWrapper(SpreadsheetGear.Factory.GetWorkbook(getMFReportFilename()));

				IRange symbolrange = ExcelReportsHelper.GetWorksheetSymbolColRange(worksheet);
				IRange fillrange = ExcelReportsHelper.GetWorksheetDataRange(worksheet);
				IRange headerrange = worksheet.Range["ER_HEADER_SOURCE"];

				IValues values = (IValues)worksheet;
				// This is the distance from the source columns to the result columns. If
				// ER_HEADER_SOURCE starts in column E and ER_HEADER_RESULTS in column K, the
				// offset is 6. A source cell in E7 then writes its result to K7.
				int columnoffset = worksheet.Range["ER_HEADER_RESULTS"].Column - headerrange.Column;
				for (int r = fillrange.Row; r < fillrange.Row + fillrange.RowCount; r++)
				{
					// A row with an empty symbol cell is queried with an empty symbol.
					string symbol = values[r, symbolrange.Column] != null ? values[r, symbolrange.Column].Text : string.Empty;

					for (int c = headerrange.Column; c < headerrange.Column + headerrange.ColumnCount; c++)
					{
						IValue val = values[r, c];
						if (fullFetch || (val != null && val.Number > 0))
						{
							// The header text of this column is an id, which maps through
							// "DataLookup.xlsx" to a file and then to its bracketed tag.
							string id = values[headerrange.Row, c].Text;
							string strategy = getFileTagFromID(id);

							// The four column names pair in order with the four values: file tag,
							// strategy, symbol and the "1-10" row.
							double val1 = eventdata.QueryFE50("ID", "Spread Name", "SYMBOL", "LAST10", strategy, strategyQuery, symbol, "1-10");
							worksheet.Range[r, c + columnoffset].Value = val1;
							// A NaN result is shown as "-" text, so misses stand out from numbers.
							if (!double.IsNaN(val1))
							{
								values.SetNumber(r, c + columnoffset, val1);
							}
							else
							{
								values.SetText(r, c + columnoffset, "-");
							}
						}
						else
						{
							values.Clear(r, c + columnoffset);
						}
					}
				}
			}
		}

		public override void MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			base.MouseClick(sender, e);
			this.workbookView.GetLock();
			try
			{
				// Only left clicks on a single cell inside the clicked sheet's ER_DATA open
				// details.
				if (e.Button == System.Windows.Forms.MouseButtons.Left)
				{
					IRange target = this.workbookView.LocationToRange(e.Location);

					if (target == null)
						return;

					IName dataName = target.Worksheet.Names["ER_DATA"];
					if (dataName == null || null == target.Intersect(dataName.RefersToRange))
						return;

					// Disallow muliple selections
					if (target.CellCount > 1)
						return;

					IRange symbolrange = ExcelReportsHelper.GetWorksheetSymbolColRange(target.Worksheet);

					IValues values = (IValues)target.Worksheet;

					IRange headerrange = target.Worksheet.Range["ER_HEADER_SOURCE"];

					IWorksheet worksheet = target.Worksheet;
					string spreadName = "ATM Straddle";
					// The spread follows the last fetch: any title containing "Underlying" selects
					// it, and anything else selects "ATM Straddle".
					string fetchresulttitle = target.Worksheet.Names["ER_FETCHRESULT_TITLE"].RefersToRange.Text;
					if (fetchresulttitle.Contains("Underlying"))
					{
						spreadName = "Underlying";
					}
					string idcolname = "ID";
					string namecolname = "Spread Name";
					string symbolcolname = "SYMBOL";
					string last10colname = "LAST10";
					string last10rowname = "1-10";

					string symbol = values[target.Row, symbolrange.Column] != null ? values[target.Row, symbolrange.Column].Text : string.Empty;

					IValue headerval = values[headerrange.Row, target.Column];
					if (headerval == null)
						return;

					string id = headerval.Text;
					string filetag = getFileTagFromID(id);

					// The details viewer has its own lock, taken inside the view lock. Each lock
					// is released in its own finally block, even on the early returns below.
					AttachedDetailsWorkbookViewer.WorkbookView.GetLock();
					try
					{
						MonteCarloSummaryWrapper monteCarloSummary = new MonteCarloSummaryWrapper(SpreadsheetGear.Factory.GetWorkbook(getMFReportFilename()));
						IRange detailedrange = monteCarloSummary.QueryRowRange(idcolname, namecolname, symbolcolname, last10colname, filetag, spreadName, symbol, last10rowname);
						if (null == detailedrange)
							return;

						IRange headerrowqr = monteCarloSummary.GetHeaderRange();

						IWorksheet sheet = AttachedDetailsWorkbookViewer.Workbook.Worksheets[0];
						// Layout of the details sheet: summary headers in row 1, the summary row
						// in row 2, and the trade list from A4.
						sheet.Range.Clear();

						headerrowqr.Copy(sheet.Range["A1"], PasteType.All, PasteOperation.None, false, false);

						detailedrange.Copy(sheet.Range["A2"], PasteType.All, PasteOperation.None, false, false);

						// Match up ID of result to ID of report (the file)
						string filename = getReportFilenameForId(id);
						// Trade rows are added only when "DataLookup.xlsx" lists a file for this
						// column's id.
						if (!string.IsNullOrEmpty(filename))
						{
							TradeListOptionStrategiesReadWrapper t = new TradeListOptionStrategiesReadWrapper(filename);

							// The trade list is narrowed to the clicked symbol and the "1-10" row
							// before copying.
							t.setFilter("Symbol", symbol);
							t.setFilter(last10colname, last10rowname);

							// Insert as values so all references resolve
							t.ResultRange.Copy(sheet.Range["A4"], PasteType.Values, PasteOperation.None, false, false);

							// Values and formats are pasted in two passes onto the same target.
							t.ResultRange.Copy(sheet.Range["A4"], PasteType.Formats, PasteOperation.None, false, false);

							// Each visible name is recreated on the details sheet at the same
							// absolute address as in the source. For example, "Sheet1!Total" on
							// $C$5 becomes "Total" on $C$5.
							foreach (IName name in t.DefinedNames)
							{
								if (name.Visible)
								{
									IRange range = name.RefersToRange;
									if (range != null)
									{
										IRange newrange = sheet.Range[range.GetAddress(true, true, ReferenceStyle.A1, false, null)];
										// Strip off the worksheet name
										string nameMinusSheetname = name.Name.Substring(name.Name.IndexOf('!') + 1);
										sheet.Names.Add(nameMinusSheetname, "=" + newrange, ReferenceStyle.A1);
									}
								}
							}

							AttachedDetailsWorkbookViewer.SetTitle("Last 10 Results: " + symbol + ", " + spreadName + ", " + filetag);
						}
					}
					finally
					{
						AttachedDetailsWorkbookViewer.WorkbookView.ReleaseLock();
					}
				}
			}
			finally
			{
				this.workbookView.ReleaseLock();
			}
		}

		private string getMFReportFilename()
		{
			// The summary workbook is the file listed under the id "MFSUMMARY".
			return getReportFilenameForId("MFSUMMARY");
		}

		private string getReportFilenameForId(string id)
		{
			string result = string.Empty;
			// With no ER_DEPLOYMENT cell, the root is empty, so "DataLookup.xlsx" is looked up as
			// a relative path. The workbook is closed before returning.
			IWorkbook wb = SpreadsheetGear.Factory.GetWorkbook(Path.Combine(getDeploymentRootFolder(), "DataLookup.xlsx"));
			IWorksheet ws = wb.Worksheets[0];
			
			int idindex = 0;
			int valueindex = 1;

			// Row 0 is skipped as a header. Column 0 holds ids and column 1 holds file names. The
			// first exact, case-sensitive match wins, and no match returns an empty string.
			for (int i = 1; i < ws.UsedRange.RowCount; i++)
			{
				if (string.Compare(ws.UsedRange[i, idindex].Text, id) == 0)
				{
					string filename = ws.UsedRange[i, valueindex].Text;
					if (!Path.IsPathRooted(filename))
					{
						// Relative names resolve against the lookup workbook's folder, so
						// "..\r.xlsx" means the folder above it.
						filename = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(wb.FullName), filename));
					}
					result = filename;
					break;
				}
			}
			wb.Close();
			return result;
		}

		private string getGroupResultsTitle(string group)
		{
			string result = string.Empty;
			string rangename = group + " Group Results Title";

			string deploymentroot = this.getDeploymentRootFolder();
			string filename = Path.Combine(deploymentroot, "Props.xlsx");

			IWorkbook wb = SpreadsheetGear.Factory.GetWorkbook(filename);
			IWorksheet ws = wb.Worksheets[0];

			// Column A is searched without A1 for a whole-cell match. For "Underlying", it looks
			// for "Underlying Group Results Title"; if that is in A5, the title is the text of B5.
			IRange columnARange = ws.Range["A:A"].Subtract(ws.Range["A1"]);

			IRange validrange = columnARange.Find(rangename, columnARange, FindLookIn.Formulas, LookAt.Whole, SearchOrder.ByColumns, SearchDirection.Next, false);
			if (validrange != null)
			{
				result = validrange[0, 1].Text;
			}
			return result;
		}

		private string getDeploymentRootFolder()
		{
			string deploymentroot = string.Empty;
			IRange reportnamerangetemp = ExcelReportsHelper.TryGetNamedRange(this.workbookView.ActiveWorksheet, "ER_DEPLOYMENT");
			if (reportnamerangetemp != null)
			{
				string deployfoldername = reportnamerangetemp.Text;
				string slot = "1DH1DTE";
				// Gives LocalAppDataRoot\Reports\<deploy folder>\1DH1DTE\Deploy, with a fixed slot
				// folder.
				deploymentroot = Path.Combine(Core.PathResolver.LocalAppDataRoot, "Reports", deployfoldername, slot, "Deploy");
			}
			return deploymentroot;
		}

		private string getFileTagFromID(string id)
		{
			string filename = getReportFilenameForId(id);
			return getFileTagFromFilename(filename);
		}

		private string getFileTagFromFilename(string filename)
		{
			string filetag = string.Empty;
			string filenametemp = Path.GetFileNameWithoutExtension(filename);
			// The tag is the text between the first '[' and the first ']'. For "C:\r\Report
			// [ABC].xlsx", the length is 3 and the tag is "ABC". A name without both brackets
			// yields an empty tag.
			if (filenametemp.IndexOf('[') != -1 && filenametemp.IndexOf(']') != -1)
			{
				int length = filenametemp.IndexOf(']') - filenametemp.IndexOf('[') - 1;
				filetag = filename.Substring(filename.IndexOf('[') + 1, length);
			}
			return filetag;
		}

		private OpenFileDialog openTradeListFilesDlg = new OpenFileDialog();
		private OpenFileDialog openTagFileDlg = new OpenFileDialog();

		private IWorkbookViewer attachedDetailsWorkbookViewer;
		/// <summary>
		/// The viewer is created on first use, and again if the user has closed it. Each new one
		/// holds an empty workbook added through the configured reports viewer.
		/// </summary>
		public IWorkbookViewer AttachedDetailsWorkbookViewer
		{
			get
			{
				if (attachedDetailsWorkbookViewer == null || attachedDetailsWorkbookViewer.IsDisposed)
				{
					IWorkbook wb = SpreadsheetGear.Factory.GetWorkbook();
					IReportsViewer rImpl = ReportsViewerImpl.GetConfiguredReportsViewer();
					attachedDetailsWorkbookViewer = rImpl.AddDocument(wb);
					attachedDetailsWorkbookViewer.SetTitle("Trade Details");
					attachedDetailsWorkbookViewer.SetCaption("Details");
				}

				return attachedDetailsWorkbookViewer;
			}
		}
	}
}
