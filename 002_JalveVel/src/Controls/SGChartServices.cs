/*
 * Wraps a SpreadsheetGear WorkbookView so that symbol selections on a report sheet are shared with
 * the rest of the application through SymbolChangedObservable. The constructor detaches the view's
 * context menu, turns off editing, wires the view's events and subscribes to the observable.
 * Initialization is lazy: clicks, double-clicks, copying or InitializeWorkbook pick a
 * WorkbookBehavior and build the per-sheet lookups. Until that happens, selection changes are
 * ignored. Selections are published to local listeners and to the observable, and notifications
 * from other sources select and filter rows here. Intraday data updates are merged into one
 * recalculation run on the UI thread, and nearly every step runs between workbookView.GetLock and
 * ReleaseLock.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using JalveVel.Business;
using JalveVel.ExceptionHandling;
using JalveVel.Reports;
using JalveVel.UI;
using Serilog;
using SpreadsheetGear;
using SpreadsheetGear.Charting;
using SpreadsheetGear.Windows.Forms;

namespace JalveVel.Controls
{
	/// <summary>
	/// Observes the application-wide symbol stream and owns that subscription, which Dispose
	/// releases along with the intraday handler and the behavior.
	/// </summary>
	internal class SGChartServices : IObserver<SymbolChangedObservable>, IDisposable
	{
		/// <summary>
		/// May be null; AttachEvents and DetachEvents check it before wiring SymbolChanged.
		/// </summary>
		ActiveSymbols activeSymbolsControl;
		/// <summary>
		/// Holds 0 or 1 and is only changed with Interlocked; 1 means a Calculate has been started
		/// or posted and has not yet cleared the flag.
		/// </summary>
		int recalcQueued;
		public event EventHandler<SymbolClickedEventArgs> SymbolClicked;
		public event EventHandler<SymbolClickedEventArgs> SymbolDoubleClicked;
		public event EventHandler<SymbolSelectionChangedEventArgs> SymbolSelectionChanged;

		/// <summary>
		/// The token returned by Subscribe in the constructor; disposing it stops OnNext calls.
		/// </summary>
		IDisposable unsubscribeSymbolChangedObservable;
		private WorkbookView workbookView;
		/// <summary>
		/// True only while OnNext applies an incoming symbol, so a selection change raised during
		/// that work is not published back to the observable.
		/// </summary>
		public bool ProcessingOnNext { get; set; }

		/// <summary>
		/// Does nothing until initialization, because workbookBehavior stays null until then; the
		/// same holds for the other raise methods.
		/// </summary>
		private void raiseMouseClicked(object sender, MouseEventArgs e)
		{
			if (workbookBehavior != null)
				{ workbookBehavior.MouseClick(sender, e); }
		}

		/// <summary>
		/// External subscribers are notified before the behavior.
		/// </summary>
		private void raiseSymbolClicked(SymbolClickedEventArgs e)
		{
			SymbolClicked?.Invoke(this, e);

			if (workbookBehavior != null)
				{ workbookBehavior.HandleWorkbookSymbolClicked(e); }
		}

		private void raiseSymbolDoubleClicked(SymbolClickedEventArgs e)
		{
			SymbolDoubleClicked?.Invoke(this, e);

			if (workbookBehavior != null)
				{ workbookBehavior.HandleWorkbookSymbolDoubleClicked(e); }
		}

		private void raiseSymbolSelectionChanged(SymbolSelectionChangedEventArgs e)
		{
			SymbolSelectionChanged?.Invoke(this, e);

			if (workbookBehavior != null)
				{ workbookBehavior.HandleWorkbookSymbolSelectionChanged(e); }
		}

		/// <summary>
		/// Notifications this instance published itself are ignored. Only the first symbol of a
		/// non-empty selection is applied: with three selected symbols, the sheet is filtered and
		/// scrolled for the first one. The finally block releases the lock and then clears
		/// ProcessingOnNext. A disposed view is only logged.
		/// </summary>
		void IObserver<SymbolChangedObservable>.OnNext(SymbolChangedObservable value)
		{
			if (value.Source == this)
				{
					return;
				}
			
			if (!WorkbookView.IsDisposed)
			{
				workbookView.GetLock();
				try 
				{
					ProcessingOnNext = true;
					if (value.GetNewSymbol().SymbolSelection.Count > 0) 
					{
						setFilterForSymbol(value);
						SetActiveSymbol(value.GetNewSymbol().SymbolSelection[0]);
					}
				}
				finally 
				{
					workbookView.ReleaseLock();
					ProcessingOnNext = false;
				}
			}
			else
			{
				Log.Error("Workbook Disposed");
			}
		}

		/// <summary>
		/// Needs a header cell whose whole text is "Industry" (case-insensitive) and a sheet
		/// AutoFilter. Existing filters are cleared first. The incoming symbol is then looked up
		/// among the Industry values of the data rows, and the filter is set only on a match, so an
		/// unmatched symbol leaves every row shown.
		/// </summary>
		void setFilterForSymbol(SymbolChangedObservable sco)
		{
			IRange headerRange = ExcelReportsHelper.GetHeaderRange(workbookView.ActiveWorksheet);
			if (headerRange != null)
			{
				IRange industryRange = headerRange.Find("Industry", null, FindLookIn.Values, LookAt.Whole, SearchOrder.ByRows, SearchDirection.Next, false);
				if (industryRange != null && workbookView.ActiveWorksheet.AutoFilter != null)
				{
					//clear any existing filters
					WorkbookView.ActiveWorksheet.AutoFilter.ShowAllData();
		
					IRange iDataRange = ExcelReportsHelper.GetWorksheetDataRange(workbookView.ActiveWorksheet);
					IRange iIndustryRange = industryRange.EntireColumn.Intersect(iDataRange);
					string symbol = sco.GetNewSymbol().SymbolSelection[0].Symbol;
					IRange symbolRange = iIndustryRange.Find(symbol, null, FindLookIn.Values, LookAt.Whole, SearchOrder.ByColumns, SearchDirection.Next, false);
					if (symbolRange != null)
					{
						// The AutoFilter field is the Industry column's offset inside the filter
						// range: a filter range starting at column 2 with Industry in column 5
						// gives field 3.
						int col = industryRange.Column - workbookView.ActiveWorksheet.AutoFilter.Range.Column;
						industryRange.AutoFilter(col, symbol, AutoFilterOperator.Equal, null, true);
					}
				}
			}
		}

		/// <summary>
		/// Searches only where the symbol column overlaps the data fill range and selects the first
		/// whole-text match. The behavior is told about the symbol whether or not a cell was found.
		/// OnNext calls this while it already holds the lock, so each GetLock here must stay paired
		/// with its ReleaseLock.
		/// </summary>
		public void SetActiveSymbol(SymbolClickedEventArgs symbolClickedArgs)
		{
			workbookView.GetLock();
			try
			{
				IWorksheet sheet = workbookView.ActiveWorksheet;
				
				IRange symbolRange = ExcelReportsHelper.GetWorksheetSymbolColRange(sheet);
				IRange dataFillRange = ExcelReportsHelper.GetDataFillRange(sheet);

				if (symbolRange != null && dataFillRange != null)
				{
					string symbol = symbolClickedArgs.Symbol;

					if (symbolRange.Intersect(dataFillRange) != null)
					{
						IRange foundSymbolCell = symbolRange.Intersect(dataFillRange).Find(symbol, null, FindLookIn.Values, LookAt.Whole, SearchOrder.ByColumns, SearchDirection.Next, false);
						if (foundSymbolCell != null)
							{
								// When this runs from OnNext, ProcessingOnNext is true, so any
								// selection change handled meanwhile is not republished.
								foundSymbolCell.Select();
								// Making the found row the scroll row puts it at the top of the
								// visible area.
								sheet.WindowInfo.ScrollRow = foundSymbolCell.Row;
							}
					}
	            }

				if (workbookBehavior != null)
				{
					workbookBehavior.SetActiveSymbol(symbolClickedArgs);
				}
			}
			finally
			{
				workbookView.ReleaseLock();
			}
		}

		public void SetActiveDate(DateTime date)
		{
			
		}

		void IObserver<SymbolChangedObservable>.OnError(Exception error)
		{
		}

		void IObserver<SymbolChangedObservable>.OnCompleted()
		{
			//no action
		}

		/// <summary>
		/// When set before initialization it replaces the factory-made behavior; setting it later
		/// takes effect only at the next InitializeWorkbook.
		/// </summary>
		private WorkbookBehavior workbookBehaviorSpecial = null;
		private WorkbookBehavior    workbookBehavior;
		/// <summary>
		/// The menu prepared in the constructor, kept while the view shows no menu and put back
		/// when AllowEditing becomes true.
		/// </summary>
		private ContextMenuStrip    contextMenuStripSaved;
		private ToolStripItem       tsiAddIndustry;

		public void SetSpecialWorkbookBehavior(WorkbookBehavior behavior)
		{
			workbookBehaviorSpecial = behavior;
		}

		/// <summary>
		/// A null menu gets no items and no Opening handler. Items whose text starts with
		/// "SpreadsheetGear" (any case) are removed before the custom items are added.
		/// </summary>
		private void configureContextMenuStrip(ContextMenuStrip cms)
		{
			if (cms == null)
				{ return; }

			// Walking backwards keeps the indexes that remain to be visited valid after a removal.
			for (int i = cms.Items.Count-1; i >= 0; i--)
			{
				if (cms.Items[i].Text.StartsWith("SpreadsheetGear", StringComparison.OrdinalIgnoreCase))
					{ cms.Items.Remove(cms.Items[i]); }
			}

			addPELRATRAContextMenuItems(cms);
			addExtraContextMenuItems(cms);
			
		   cms.Opening += new System.ComponentModel.CancelEventHandler(contextMenuStrip_Opening);
		}

		void addPELRATRAContextMenuItems(ContextMenuStrip contextMenuStrip)
		{
			// Adds to the view's current menu, which during construction is the same menu passed
			// in.
			tsiAddIndustry = workbookView.ContextMenuStrip.Items.Add("Insert Warehouse Industry Column");
			tsiAddIndustry.Click += new EventHandler(tsiAddIndustry_Click);
		}

		void addExtraContextMenuItems(ContextMenuStrip cms)
		{
		}

		/// <summary>
		/// Inserts a column at the active cell, titles it "Industry" in the header row and, for
		/// each symbol cell in the data fill range, writes that symbol's industry from the
		/// warehouse workbook. Symbols missing from the dictionary, or mapped to an empty string,
		/// leave their cell blank. An empty filename does nothing, and any exception is shown in a
		/// message box.
		/// </summary>
		void tsiAddIndustry_Click(object sender, EventArgs e)
		{
			workbookView.GetLock();
			try 
			{
				string fullName = WarehouseLibrary.GetWarehouseWorkbookFilename();

				if (!string.IsNullOrEmpty(fullName))
				{
					Dictionary<string, string>  symbolToIndustryDictionary = ExcelReportsHelper.GetSymbolToIndustryGroupDictionary(fullName);

					IWorkbook wb = workbookView.ActiveWorkbook;
					IRange activeCell = workbookView.ActiveCell;

					IRange iRange = activeCell.EntireColumn;
					iRange.Insert(InsertShiftDirection.Right);

					IRange headerRange=ExcelReportsHelper.GetHeaderRange(iRange.Worksheet);
					iRange.Intersect(headerRange).Value="Industry";

					IRange iSymbolRange = ExcelReportsHelper.GetWorksheetSymbolColRange(iRange.Worksheet);
					IRange iWorksheetDataRange = ExcelReportsHelper.GetDataFillRange(iRange.Worksheet);
					
					IRange symbolCol = iSymbolRange.Intersect(iWorksheetDataRange);
					foreach(IRange cell in symbolCol)
					{
						string industry = string.Empty;

						if (symbolToIndustryDictionary.ContainsKey(cell.Text))
							{ industry = symbolToIndustryDictionary[cell.Text]; }
							
						if (!string.IsNullOrEmpty(industry))
							{ iRange[cell.Row, 0].Value = industry; }
					}	
				}
			}
			catch (Exception exc)
			{
				MessageBox.Show(exc.Message);
			}
			finally 
			{
				workbookView.ReleaseLock();
			}
		}

		void contextMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			workbookView.GetLock();
			try 
			{
				IRange rangeSelection = workbookView.RangeSelection;
				// The item appears only when the warehouse configuration exists and whole columns
				// are selected, matching the column insert done on click.
				tsiAddIndustry.Visible = WarehouseLibrary.ConfigExists() && rangeSelection.IsEntireColumns;
			}
			finally 
			{
				workbookView.ReleaseLock();
			}
		}

		/// <summary>
		/// Empty until initialization; initialzeChartLayouts replaces the list, and leaves it empty
		/// when there is no "Chart Layouts" sheet.
		/// </summary>
		private List<ChartLayoutSettingsRangeLookup> chartLayoutRangeLookups = new List<ChartLayoutSettingsRangeLookup>();

		/// <summary>
		/// The menu is configured while it is still attached, then saved and detached. allowEditing
		/// is set on the field, not the property, so the menu stays off until AllowEditing is set
		/// true. DetachEvents runs before AttachEvents so each handler ends up registered once, and
		/// the subscription is made only after the handlers are wired.
		/// </summary>
		public SGChartServices(WorkbookView workbookView, ActiveSymbols activeSymbols)
		{
			this.workbookView = workbookView;
			
			activeSymbolsControl = activeSymbols;
			configureContextMenuStrip(this.workbookView.ContextMenuStrip);
			
			contextMenuStripSaved = this.workbookView.ContextMenuStrip;
			
			this.workbookView.ContextMenuStrip = null;
		   
			allowEditing = false;

			AllowPopupChart = false;

			this.workbookView.AllowWorkbookDesigner = false;
			     
			DetachEvents();

			AttachEvents();

			unsubscribeSymbolChangedObservable = SymbolChangedObservable.Instance.Subscribe(this);
		}

		/// <summary>
		/// Must be paired with AttachEvents: calling AttachEvents twice without this in between
		/// registers every handler twice.
		/// </summary>
		public void DetachEvents()
		{
			if (activeSymbolsControl != null)
				{ activeSymbolsControl.SymbolChanged -= new EventHandler<SymbolChangedEventArgs>(activeSymbolsControl_SymbolChanged); }

			workbookView.RangeSelectionChanged -= new RangeSelectionChangedEventHandler(workbookView_RangeSelectionChanged);
	
			workbookView.CellBeginEdit -= new CellBeginEditEventHandler(workbookView1_CellBeginEdit);
			workbookView.MouseDoubleClick -= new MouseEventHandler(workbookView1_MouseDoubleClick);

			workbookView.MouseClick -= new MouseEventHandler(workbookView_MouseClick);
					
			workbookView.ShapeAction -= new ShapeActionEventHandler(workbookView_ShapeAction);
			workbookView.ShapeSelectionChanged -= new ShapeSelectionChangedEventHandler(workbookView_ShapeSelectionChanged);
			workbookView.ShapeSelectionChanging -= new ShapeSelectionChangingEventHandler(workbookView_ShapeSelectionChanging);
			
			workbookView.ActiveTabChanged -= new ActiveTabChangedEventHandler(workbookView_ActiveTabChanged);

			workbookView.GotFocus -= WorkbookView_GotFocus;
		}

		public void AttachEvents()
		{
			if (activeSymbolsControl != null)
				{ activeSymbolsControl.SymbolChanged += new EventHandler<SymbolChangedEventArgs>(activeSymbolsControl_SymbolChanged); }

			workbookView.RangeSelectionChanged += new RangeSelectionChangedEventHandler(workbookView_RangeSelectionChanged);
				
			workbookView.CellBeginEdit += new CellBeginEditEventHandler(workbookView1_CellBeginEdit);
			workbookView.MouseDoubleClick += new MouseEventHandler(workbookView1_MouseDoubleClick);
			
			workbookView.MouseClick += new MouseEventHandler(workbookView_MouseClick);
				
			workbookView.ShapeAction += new ShapeActionEventHandler(workbookView_ShapeAction);
			workbookView.ShapeSelectionChanged += new ShapeSelectionChangedEventHandler(workbookView_ShapeSelectionChanged);
			workbookView.ShapeSelectionChanging += new ShapeSelectionChangingEventHandler(workbookView_ShapeSelectionChanging);
			
			workbookView.ActiveTabChanged += new ActiveTabChangedEventHandler(workbookView_ActiveTabChanged);

			workbookView.GotFocus += WorkbookView_GotFocus;
		}

		private void WorkbookView_GotFocus(object sender, EventArgs e)
		{
			// Whichever view last got focus becomes the one DataManagerFactory holds.
			Edge.Scripting.DataProvider.DataManagerFactory.Instance.WorkbookView = workbookView;
		}

		void workbookView_ShapeSelectionChanging(object sender, ShapeSelectionChangingEventArgs e)
		{
		}

		void workbookView_ShapeSelectionChanged(object sender, ShapeSelectionChangedEventArgs e)
		{		
		}

		void workbookView_ActiveTabChanged(object sender, ActiveTabChangedEventArgs e)
		{
		}

		void activeSymbolsControl_SymbolChanged(object sender, SymbolChangedEventArgs e)
		{		
			// Forwarded only after initialization has created a behavior.
			if (workbookBehavior != null)
			{
				workbookBehavior.HandleSymbolChanged(e);
			}
		}

		#region Public Properties
		public WorkbookView WorkbookView
		{
			get { return workbookView; }
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Shows the popup chart, then publishes the current selection so the chart receives a
		/// symbol.
		/// </summary>
		public void ViewPopupChart()
		{
			SecurityChartPopupManager.Instance.ViewChart();
			BroadcastActiveSymbol();
		}

		public void ViewDockedChart()
		{
			// Read once, because ReportsViewer walks the parent chain on every access.
			var reportsViewer = ReportsViewer;
			if (reportsViewer != null)
				{ reportsViewer.ViewChart(true); }
			
			BroadcastActiveSymbol();
		}

		/// <summary>
		/// Publishes the current selection to the observable only when it yields at least one
		/// symbol. Unlike RangeSelectionChanged, it raises no local events and does not check
		/// ProcessingOnNext.
		/// </summary>
		public void BroadcastActiveSymbol()
		{
			workbookView.GetLock();
			try 
			{
				IRange rangeSelection = workbookView.RangeSelection;
				var symbolClickedArgsList = workbookBehavior.GetSymbolClickedArgsListFromRange(rangeSelection, chartLayoutRangeLookups);

				var symbolSelectionChangedEventArgs = new SymbolSelectionChangedEventArgs();
				symbolSelectionChangedEventArgs.Source = this;
				symbolSelectionChangedEventArgs.SymbolSelection = symbolClickedArgsList;
				symbolSelectionChangedEventArgs.SourceWorkbook = WorkbookView.ActiveWorkbook;

				if (symbolSelectionChangedEventArgs.SymbolSelection.Count > 0)
				{
					SymbolChangedObservable.Instance.SetNewSymbol(this, symbolSelectionChangedEventArgs);
				}
			}
			finally
			{
				workbookView.ReleaseLock();
			}
		}

		public void DetachChart()
		{
			SecurityChartPopupManager.Instance.DetachChart();
		}

		/// <summary>
		/// Opens an independent copy in a new viewer form that keeps this view's popup-chart
		/// setting; nothing happens if no copy is produced.
		/// </summary>
		public void OpenStandalone()
		{
			IWorkbook iWorkbook = GetDetachedWorkbookCopy();
			if (iWorkbook == null)
			{
				return;
			}

			WorkbookViewerForm wbForm = new WorkbookViewerForm(iWorkbook);

			wbForm.SGChartServices.AllowPopupChart = AllowPopupChart;

			wbForm.Show();
		}

		/// <summary>
		/// An empty workbook is added when the view has none, and initialization is forced. The
		/// workbook is saved to a stream and reopened in a new workbook set, so the copy shares
		/// neither calculation nor locking with the original. It keeps the original FullName and
		/// starts unmodified.
		/// </summary>
		public IWorkbook GetDetachedWorkbookCopy()
		{
			workbookView.GetLock();
			if (workbookView.ActiveWorkbook == null)
				{ workbookView.ActiveWorkbook = workbookView.ActiveWorkbookSet.Workbooks.Add(); }
			
			IWorkbook iWorkbook = workbookView.ActiveWorkbook;

			try 
			{
				ensureInit(workbookView.ActiveWorkbook);

				Stream stream = iWorkbook.SaveToStream(FileFormat.ExcelLatest);
				IWorkbook wbClone = SpreadsheetGear.Factory.GetWorkbookSet().Workbooks.OpenFromStream(stream);

				wbClone.WindowInfo.DisplayWorkbookTabs = true;
				wbClone.FullName = workbookView.ActiveWorkbook.FullName;
				wbClone.IsModified = false;

				return wbClone;
			}
			finally
			{
				workbookView.ReleaseLock();
			}
		}

		public void OpenLinkedSheet()
		{
			workbookBehavior.OpenLinkedDocument();
		}

		public void CreateSymbolList()
		{
			workbookBehavior.CreateSymbolList();
		}
		#endregion

		public bool AllowPopupChart {get;set;}

		/// <summary>
		/// Runs initialization once; InitializeWorkbook resets the flag. A null workbook is
		/// skipped.
		/// </summary>
		private void ensureInit(IWorkbook workbook)
		{
			if (!initialized && workbook != null)
			{
				InitializeWorkbook(workbook);
			}
		}

		/// <summary>
		/// Exceptions from the behavior are logged at Debug level and not rethrown, so a failing
		/// shape action never reaches the view's event loop.
		/// </summary>
		void workbookView_ShapeAction(object sender, ShapeActionEventArgs e)
		{
			try 
			{
				if (workbookBehavior != null)
				{
					workbookBehavior.HandleShapeAction(e);
				}
			}
			catch (Exception exc)
			{
				Log.Debug(exc, "Error handling shape action");
			}
		}

		/// <summary>
		/// The range is read under the lock but returned after release.
		/// </summary>
		public IRange GetRangeSelection()
		{
			IRange rangeSelection = null;
			
			workbookView.GetLock();
			try 
			{
				rangeSelection = workbookView.RangeSelection;
			}
			finally 
			{
				workbookView.ReleaseLock();
			}

			return rangeSelection;
		}

		/// <summary>
		/// Returns at once until something has initialized the workbook. After that, listeners
		/// always get the selection, and the observable gets it unless OnNext is running. A click
		/// is also raised for exactly one symbol: selecting three symbol rows raises the selection
		/// event but no SymbolClicked.
		/// </summary>
		void workbookView_RangeSelectionChanged(object sender, RangeSelectionChangedEventArgs e)
		{
			if (!initialized)
				{ return; }

			workbookView.GetLock();
			try 
			{
				ensureInit(workbookView.ActiveWorkbook);

				var symbolClickedArgsList = GetSymbolClickedArgsListFromRange(e.RangeSelection, chartLayoutRangeLookups);
				
				var symbolSelectionChangedEventArgs = new SymbolSelectionChangedEventArgs();
				symbolSelectionChangedEventArgs.Source = this;
				symbolSelectionChangedEventArgs.SymbolSelection = symbolClickedArgsList;
				symbolSelectionChangedEventArgs.SourceWorkbook = WorkbookView.ActiveWorkbook;

				raiseSymbolSelectionChanged(symbolSelectionChangedEventArgs);

				if (!ProcessingOnNext)
				{
					SymbolChangedObservable.Instance.SetNewSymbol(this, symbolSelectionChangedEventArgs);
				}

				if (symbolClickedArgsList.Count == 1)
				{
					raiseSymbolClicked(symbolClickedArgsList[0]);
				}
			}
			finally
			{
				workbookView.ReleaseLock();
			}
		}

		/// <summary>
		/// Delegates to the behavior under the lock; the behavior is given this instance's chart
		/// layout lookups.
		/// </summary>
		public List<SymbolClickedEventArgs> GetSymbolClickedArgsListFromRange(IRange range, List<ChartLayoutSettingsRangeLookup> chartLayoutRangeLookups = null)
		{
			List<SymbolClickedEventArgs> symbolArgs = new List<SymbolClickedEventArgs> ();
			workbookView.GetLock();
			try 
			{
				symbolArgs = workbookBehavior.GetSymbolClickedArgsListFromRange(range, this.chartLayoutRangeLookups);
			}
			finally 
			{
				workbookView.ReleaseLock();
			}

			return symbolArgs;
		}

		/// <summary>
		/// A click is enough to initialize, which then lets RangeSelectionChanged take effect.
		/// </summary>
		void workbookView_MouseClick(object sender, MouseEventArgs e)
		{
			ensureInit(workbookView.ActiveWorkbook);
			raiseMouseClicked(sender, e);
		}

		/// <summary>
		/// Double-click shows the popup chart when allowed. Otherwise it shows the docked chart,
		/// but only when the view is hosted in a reports viewer and editing is off.
		/// </summary>
		private void workbookView1_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			workbookView.GetLock();
			try
			{
				ensureInit(workbookView.ActiveWorkbook);

				if (AllowPopupChart)
				{
					ViewPopupChart();
				}
				else if (ReportsViewer != null && !AllowEditing)
                {
					ViewDockedChart();
                }
			}
			catch(InvalidOperationException)
			{
				; // cannot display chart because there is no selectable security chart
			}
			finally
			{
				workbookView.ReleaseLock();
			}
		}

		/// <summary>
		/// Clears the flag first, so if initialization throws, the instance stays uninitialized and
		/// selection changes remain ignored.
		/// </summary>
		public void InitializeWorkbook(IWorkbook workbook)
		{
			initialized = false;

			initializeFromWorkbook(workbook);
		}

		private bool isSymbolCell(IRange cell)
		{
			bool retVal = false;

			if (symbolCells != null)
			{
				retVal = symbolCells.Contains(cell);
			}

			return retVal;
		}

		private bool initialized = false;
		/// <summary>
		/// Every cell covered by a workbook name starting with "ERS_".
		/// </summary>
		private HashSet<IRange> symbolCells;
		/// <summary>
		/// Per worksheet, maps a column index to the text of an ERS_ cell in that column; when two
		/// such cells share a column, the last one visited wins.
		/// </summary>
		private Dictionary<IWorksheet, Dictionary<int, string>> worksheetColLookup;
		/// <summary>
		/// Per worksheet, maps a row index to the date the helper reads for that row.
		/// </summary>
		private Dictionary<IWorksheet, Dictionary<int, DateTime>> worksheetRowLookup;

		/// <summary>
		/// Picks the special or factory behavior, rebuilds all lookups from scratch and converts
		/// RTD formulas. The intraday handler is hooked only when custom functions are present, and
		/// chart layouts load before the flag is set.
		/// </summary>
		private void initializeFromWorkbook(IWorkbook workbook)
		{
			workbookView.GetLock();
			try
			{
				if (workbookBehaviorSpecial != null)
				{
					workbookBehavior = workbookBehaviorSpecial;
				}
				else
				{
					workbookBehavior =	WorkbookBehaviorFactory.CreateWorkbookBehavior(workbookView, this);
				}
				
				symbolCells = new HashSet<IRange>();
				worksheetColLookup = new Dictionary<IWorksheet, Dictionary<int, string>>();
				worksheetRowLookup = new Dictionary<IWorksheet, Dictionary<int, DateTime>>();

				foreach (IName name in workbook.Names)
				{
					// The prefix test is case-sensitive.
					if (name.Name.StartsWith("ERS_"))
					{
						IRange range = name.RefersToRange;
						if (range != null)
						{
							foreach (IRange cell in range)
							{
								Dictionary<int, string> worksheetCols = null;
								if (worksheetColLookup.ContainsKey(cell.Worksheet))
								{
									worksheetCols = worksheetColLookup[cell.Worksheet];
								}
								else
								{
									worksheetCols = new Dictionary<int,string>();
									worksheetColLookup[cell.Worksheet] = worksheetCols;
								}

								symbolCells.Add(cell);
								worksheetCols[cell.Column] = cell.Text;
							}
						}
					}
				}

				foreach (IWorksheet worksheet in workbook.Worksheets)
				{
					var rowDates = ExcelReportsHelper.GetWorksheetRowDates(worksheet);
					worksheetRowLookup[worksheet] = rowDates;
				}

				// Conversion runs before the custom-function check, so formulas it converts count
				// toward hooking intraday updates.
				ExcelReportsHelper.ConvertTosRtdToJalveVelCustomFunctions(workbook);

				if (ExcelReportsHelper.ContainsJalveVelCustomFunction(workbook))
				{
					Edge.DataProviders.IntradayDataProviders.Instance.DataUpdated += this.IntradayData_Updated;
				}

				initialzeChartLayouts(workbook);
					
				initialized = true;
			}
			finally
			{
				workbookView.ReleaseLock();
			}
		}

		/// <summary>
		/// Exchange returns the old value; if it was already 1, a recalculation is pending and this
		/// update is dropped. Five updates arriving before the UI thread runs lead to a single
		/// Calculate.
		/// </summary>
		private void IntradayData_Updated(object sender, EventArgs e)
		{
			if (Interlocked.Exchange(ref recalcQueued, 1) == 1)
				{ return; }

			Calculate();
		}

		/// <summary>
		/// May be called from any thread. Off the UI thread it posts itself with BeginInvoke and
		/// returns, leaving the flag at 1. If the handle is missing, the view is disposed or
		/// posting fails, the flag is cleared so a later update can queue again.
		/// </summary>
		public void Calculate()
		{
			if (workbookView.InvokeRequired)
			{
				if (!workbookView.IsHandleCreated || workbookView.IsDisposed)
				{
					Interlocked.Exchange(ref recalcQueued, 0);
					return;
				}

				try
				{
					workbookView.BeginInvoke((Action)Calculate);
				}
				catch (InvalidOperationException)
				{
					Interlocked.Exchange(ref recalcQueued, 0);
				}
				return;
			}

			// Cleared before calculating, so updates that arrive during the calculation queue
			// another pass.
			Interlocked.Exchange(ref recalcQueued, 0);

			// While a modal or popup window is up, the calculation is skipped; the flag is already
			// clear, so the next data update tries again.
			if (userIsInModalOrPopupUI())
				{ return; }

			workbookView.GetLock();
			try 
			{
				workbookView.ActiveWorkbookSet.Calculate();
				if (ReSortAfterCalculate)
				{
					this.ReSort(workbookView.ActiveWorksheet);
				}
				if (ReFilterAfterCalculate)
				{
					this.ReFilter(workbookView.ActiveWorksheet);
				}
			}
			finally 
			{
				workbookView.ReleaseLock();
			}
		}

		/// <summary>
		/// An active form of this application answers with its Modal flag. When no form of it is
		/// active, a foreground window (from GetForegroundWindow) owned by this process, such as a
		/// non-form popup, counts as popup UI.
		/// </summary>
		static bool userIsInModalOrPopupUI()
		{
			var activeForm = Form.ActiveForm;
			if (activeForm != null)
				{ return activeForm.Modal; }

			var hwnd = W32.GetForegroundWindow();
			if (hwnd == IntPtr.Zero)
				{ return false; }

			W32.GetWindowThreadProcessId(hwnd, out var pid);
			return (int)pid == System.Diagnostics.Process.GetCurrentProcess().Id;
		}

		/// <summary>
		/// Checked after every calculation; when set, the behavior re-sorts or re-filters the
		/// active sheet.
		/// </summary>
		public bool ReSortAfterCalculate { get; set; }
		public bool ReFilterAfterCalculate { get; set; }

		/// <summary>
		/// The list is reset first, so a workbook without a "Chart Layouts" sheet clears any
		/// earlier lookups.
		/// </summary>
		private void initialzeChartLayouts(IWorkbook workbook)
		{
			chartLayoutRangeLookups = new List<ChartLayoutSettingsRangeLookup>();

			IWorksheet configWorksheet = workbook.Worksheets["Chart Layouts"];
			if (configWorksheet == null)
				{ return; }

			chartLayoutRangeLookups = ExcelReportsHelper.GetChartLayoutSettingsRangeLookup(configWorksheet);
		}

		public void RefreshChartLayouts()
		{
			initialzeChartLayouts(workbookView.ActiveWorkbook);
		}

		private string getSymbolForColumn(IWorksheet worksheet, int col)
		{
			// since many worksheets will contain the same columns, have to use worksheet
			// to make sure we're getting the column of interest (can always override)
			string symbol = string.Empty;

			// Returns an empty string when the worksheet or column is unknown.
			if (worksheetColLookup.ContainsKey(worksheet))
			{
				Dictionary<int, string> worksheetCols = worksheetColLookup[worksheet];
				if (worksheetCols.ContainsKey(col))
				{
					symbol = worksheetCols[col];
				}
			}

			return symbol;
		}

		/// <summary>
		/// Null when the worksheet or row has no date in the lookup.
		/// </summary>
		private DateTime? getDateForRow(IWorksheet worksheet, int row)
		{
			DateTime? date = null;
			if (worksheetRowLookup.ContainsKey(worksheet))
			{
				if (worksheetRowLookup[worksheet].ContainsKey(row))
				{
					date = worksheetRowLookup[worksheet][row];
				}
			}

			return date;
		}

		private bool worksheetContainsSymbolCol(IWorksheet worksheet)
		{
			return true;
		}

		private SymbolClickedEventArgs getSymbolClickedEventArgs(IRange range)
		{
			SymbolClickedEventArgs symbolClickedEventArgs = new SymbolClickedEventArgs();
			IRange activeCellDataRange = ExcelReportsHelper.GetDataFillRange(getConfigSheet(range));
			
			return symbolClickedEventArgs;
		}

		/// <summary>
		/// Looks up the sheet named after the range's sheet plus "Config": a range on "Prices"
		/// gives "PricesConfig".
		/// </summary>
		private IWorksheet getConfigSheet(IRange range)
		{
			IWorksheet iWorksheet = range.Worksheet;
			IWorkbook iWb = iWorksheet.Workbook;
			return iWb.Worksheets[iWorksheet.Name + "Config"];
		}

		internal string GetSymbolForRow(IWorksheet worksheet, int row)
		{
			return workbookBehavior.GetSymbolForRow(worksheet,row);
		}

		/// <summary>
		/// Scans the first row, columns 0 to 15, comparing text case-insensitively, and returns the
		/// first match. For a "Symbol" header in column 2, the caption "symbol" gives 2; a header
		/// in column 16 or beyond gives -1.
		/// </summary>
		internal static int GetColWithHeaderCaption(IWorksheet worksheet, string caption)
		{
			int col = -1;
			for (int i = 0; i <= 15; i++)
			{
				if (string.Compare(worksheet.Cells[0,i].Text, caption, true) == 0)
				{
					col = i;
					break;
				}
			}
					
			return col;
		}

		/// <summary>
		/// Delegates to the behavior, which works on its own view of the sheet; the lock keeps the
		/// sort from overlapping other workbook access.
		/// </summary>
		internal void ReSort(IWorksheet worksheet)
		{
			workbookView.GetLock();
			try
			{
				workbookBehavior.ReSort();
			}
			finally
			{
				workbookView.ReleaseLock();
			}
		}

		internal void ReFilter(IWorksheet worksheet)
		{
			workbookView.GetLock();
			try
			{
				workbookBehavior.ReFilter();
			}
			finally
			{
				workbookView.ReleaseLock();
			}
		}

		#region Editing Members
		/// <summary>
		/// Also decides whether cell edits are cancelled outside the "Template Info" sheet.
		/// </summary>
		private bool allowEditing;
		public bool AllowEditing
		{
			get { return allowEditing; }
			// Editing and the context menu go together: the saved menu is shown only while editing
			// is allowed.
			set 
			{ 
				allowEditing = value;
				if (allowEditing)
					{ workbookView.ContextMenuStrip = contextMenuStripSaved; }
				else
					{ workbookView.ContextMenuStrip = null; }
			}
		}

		/// <summary>
		/// Edits on a sheet named "Template Info" (any case) are always allowed; on other sheets
		/// they are cancelled unless editing is enabled.
		/// </summary>
		private void workbookView1_CellBeginEdit(object sender, CellBeginEditEventArgs e)
		{
			bool editTemplate = string.Compare ("Template Info", workbookView.ActiveWorksheet.Name, true) == 0;
			e.Cancel = !editTemplate && !allowEditing;
		}
		#endregion

		#region Linked Document Methods
		public LinkedDocumentInfo GetLinkForActiveCell()
		{
			return workbookBehavior.GetLinkInfoForActiveCell();
		}
		#endregion

		#region IDisposable Support
		private bool disposedValue = false;

		/// <summary>
		/// Runs its cleanup once. The behavior is disposed only when initialization created one.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (!disposedValue)
			{
				if (disposing)
				{
					UnsubscribeSymbolChanged();
					
					Edge.DataProviders.IntradayDataProviders.Instance.DataUpdated -= this.IntradayData_Updated;
					
					// workbookBehavior exists only after initialization, so it is disposed only
					// when the workbook has been initialized.
					if (workbookBehavior != null)
						{ workbookBehavior.Dispose (); }
				}

				disposedValue = true;
			}
		}

		/// <summary>
		/// Can be called more than once; the token is cleared after disposal.
		/// </summary>
		public void UnsubscribeSymbolChanged()
		{
			if (unsubscribeSymbolChangedObservable != null)
				{ unsubscribeSymbolChangedObservable.Dispose(); }

			unsubscribeSymbolChangedObservable = null;
		}

		public void Dispose()
		{
			Dispose(true);
		}

		/// <summary>
		/// Recomputed on each access from the view's current parents.
		/// </summary>
		public IReportsViewer ReportsViewer => GetReportsViewer(workbookView);

		/// <summary>
		/// Expects the view inside a WorkbookViewerUserControl. If that control sits in a
		/// WorkbookViewerForm, the form-level singleton is returned when its document manager knows
		/// the form; otherwise the user-control singleton is returned when it knows the control.
		/// Any other case gives null.
		/// </summary>
		public static IReportsViewer GetReportsViewer(WorkbookView wbview)
		{
			IReportsViewer retValue = null;

			if (wbview.Parent is WorkbookViewerUserControl)
			{
				if (wbview.Parent.Parent is WorkbookViewerForm)
				{
					if (ReportsViewerForm.Instance.documentManager1.GetDocument(wbview.Parent.Parent) != null)
					{
						retValue = ReportsViewerForm.Instance;
					}
				}
				else if (ReportsViewerUserControl.Instance.documentManager1.GetDocument(wbview.Parent) != null)
				{
					retValue = ReportsViewerUserControl.Instance;
				}
			}

			return retValue;
		}
		#endregion
	}
}
