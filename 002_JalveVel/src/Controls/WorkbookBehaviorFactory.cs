/*
 * Picks the WorkbookBehavior subclass that matches the template type of a WorkbookView's active
 * workbook, then initializes it with the view and chart services. The template type is read while
 * the view's lock is held, and the lock is released in a finally block before any initialization
 * happens. Most template types map to a directly constructed subclass, and several share one
 * subclass. One type is created by reflection from a plug-in assembly in the application
 * directory. A template type that matches no case falls back to a plain WorkbookBehavior.
 */
namespace JalveVel.Controls
{
    using DevExpress.Data;
    using DevExpress.XtraEditors.Filtering;
    using JalveVel.Reports;
    using Serilog;
    using SpreadsheetGear.Windows.Forms;
    using System;

    /// <summary>
    /// Holds only static methods and keeps no state of its own.
    /// </summary>
    class WorkbookBehaviorFactory
    {
        //Object that controls a workbook using WorkbookView
        public static WorkbookBehavior CreateWorkbookBehavior(WorkbookView workbookView, SGChartServices sgChartServices)
        {
            // This is the default result: if the template type matches none of the cases below,
            // this base WorkbookBehavior is the one that gets initialized and returned.
            WorkbookBehavior behavior = new WorkbookBehavior();
            // The lock covers reading the template type and building the behavior. The try/finally
            // makes sure ReleaseLock runs even if GetTemplateType, a constructor or the plug-in
            // load throws.
            workbookView.GetLock();
            try
            {
                // Determine the template type of the workbook
                switch (ExcelReportsHelper.GetTemplateType(workbookView.ActiveWorkbook))
                {
                    case EdgeXcelTemplateType.EdgeEventsGridView:
                        behavior = new ExcelEdgeEventsGridViewWorkbookBehavior();
                        break;
                    case EdgeXcelTemplateType.EdgeEventsListView:
                        behavior = new ExcelEdgeEventsListViewWorkbookBehavior();
                        break;
                    // These fifteen template types cover trade simulation, batch summary and
                    // optimization, and sampling variants. All of them share the same
                    // last-bar-values behavior.
                    case EdgeXcelTemplateType.TradesSimulation:
                    case EdgeXcelTemplateType.ParameterSweepSummary:
                    case EdgeXcelTemplateType.MCBatchSummary:
                    case EdgeXcelTemplateType.MCBatchOptimization:
                    case EdgeXcelTemplateType.TradesSimulationOptions:
                    case EdgeXcelTemplateType.MCBatchSummaryOptionsPBD:
                    case EdgeXcelTemplateType.MCBatchOptimizationOptionsPBD:
                    case EdgeXcelTemplateType.MCBatchSummaryOptionsPBDTimeSeries:
                    case EdgeXcelTemplateType.MCBatchOptimizationOptionsPBDTimeSeries:
                    case EdgeXcelTemplateType.MCBatchSummaryMulti:
                    case EdgeXcelTemplateType.MCBatchOptimizationMulti:
                    case EdgeXcelTemplateType.TradesSimulationMulti:
                    case EdgeXcelTemplateType.PbDCloseToCloseSampling:
                    case EdgeXcelTemplateType.PbDIntraDaySampling:
                    case EdgeXcelTemplateType.PbDMultiSymbolSampling:
                        behavior = new ExcelLastBarValuesWorkbookBehavior();
                        break;
                    case EdgeXcelTemplateType.PctBBuckets:
                        behavior = new PctBBucketsBehavior();
                        break;
                    case EdgeXcelTemplateType.RelativeStrength:
                        behavior = new ExcelRelativeStrengthWorkbookBehavior();
                        break;
                    // The warehouse presentation and master templates share WarehouseBehavior,
                    // while the returns-related warehouse templates below use
                    // WarehouseReturnsBehavior.
                    case EdgeXcelTemplateType.WarehousePresentation:
                    case EdgeXcelTemplateType.WarehouseMaster:
                        behavior = new WarehouseBehavior();
                        break;
                    case EdgeXcelTemplateType.WarehouseReturnsPresentation:
                    case EdgeXcelTemplateType.WarehouseReturns:
                    case EdgeXcelTemplateType.WarehouseReturnsPresentationPlusMC:
                    case EdgeXcelTemplateType.WarehouseDashboard:
                        behavior = new WarehouseReturnsBehavior();
                        break;
                    case EdgeXcelTemplateType.PctChange:
                        behavior = new ExcelPctChangeWorkbookBehavior();
                        break;
                    case EdgeXcelTemplateType.ValChange:
                        behavior = new ExcelValChangeWorkbookBehavior();
                        break;
                    case EdgeXcelTemplateType.GroupRotation:
                        behavior = new ExcelGroupRotationBehavior();
                        break;
                    case EdgeXcelTemplateType.GroupRotationV2:
                        behavior = new ExcelGroupRotationV2Behavior();
                        break;
                    case EdgeXcelTemplateType.WarehouseIndexesPresentation:
                        behavior = new WarehouseIndexesBehavior();
                        break;
                    case EdgeXcelTemplateType.WarehouseConvertPresentation:
                        behavior = new WarehouseConvertBehavior();
                        break;
                    case EdgeXcelTemplateType.GroupHistoryAnalysis:
                        behavior = new GroupHistoryAnalysisBehavior();
                        break;
                    case EdgeXcelTemplateType.Correlation:
                        behavior = new CorrelationMatrixBehavior();
                        break;
                    case EdgeXcelTemplateType.WatchList:
                        behavior = new ExcelWatchListWorkbookBehavior();
                        break;
                    case EdgeXcelTemplateType.POTPBOTSampling:
                    case EdgeXcelTemplateType.POTPBOTRecords:
                        behavior = new ExcelPOTBOTWorkbookBehavior();
                        break;
                    case EdgeXcelTemplateType.POTPOEMultiSymbols:
                        behavior = new ExcelPOTPOEEventMultiSymbolsWorkbookBehavior();
                        break;
                    case EdgeXcelTemplateType.PricePredictor:
                        behavior = new ExcelPricePredictorWorkbookBehavior();
                        break;
                    case EdgeXcelTemplateType.ExtractSimulationIndexes:
                        behavior = new ExcelExtractSimulationIndexesWorkbookBehavior();
                        break;
                    case EdgeXcelTemplateType.PerformanceBetweenDates:
                        behavior = new ExcelPerformanceBetweenDatesBehavior();
                        break;
                    case EdgeXcelTemplateType.ExportToCSV:
                        behavior = new ExcelExportToCSVWorkbookBehavior();
                        break;
                    case EdgeXcelTemplateType.PctBMigrationBuckets:
                        behavior = new PctBMigrationBehavior();
                        break;
                    case EdgeXcelTemplateType.ChartStatistics:
                        behavior = new ExcelChartStatisticsWorkbookBehavior();
                        break;
                    // This template's behavior is not built directly; its type is loaded by
                    // reflection from a separate plug-in assembly in the application directory.
                    case EdgeXcelTemplateType.OptionsPerformanceTables:
                        // If the plug-in cannot be loaded or its type cannot be found, the
                        // exception propagates out of CreateWorkbookBehavior after the finally
                        // block has released the view's lock.
                        behavior = GetBehaviorFromAssembly();
                        break;
                    case EdgeXcelTemplateType.OptionsPBDPerformanceTables:
                        behavior = new ExcelOptionsPBDWorkbookBehavior();
                        break;
                    case EdgeXcelTemplateType.MeanReversionStatistics:
                        behavior = new MCBehavior();
                        break;
                    // The trade simulation batch template the page runs with TSBatchTask.
                    case EdgeXcelTemplateType.TSBatch:
                    case EdgeXcelTemplateType.TradeSim:
                        behavior = new TSBatchBehavior();
                        break;
                    // Each of these pairs (MCBatch/MonteCarlo, WalkForwardTest/WalkForward,
                    // MFSummary/MonteSimCheck) is two template types that resolve to the same
                    // behavior class.
                    case EdgeXcelTemplateType.MCBatch:
                    case EdgeXcelTemplateType.MonteCarlo:
                        behavior = new MCBatchBehavior();
                        break;
                    case EdgeXcelTemplateType.WalkForwardTest:
                    case EdgeXcelTemplateType.WalkForward:
                        behavior = new WalkForwardTestBehavior();
                        break;
                    case EdgeXcelTemplateType.MFSummary:
                    case EdgeXcelTemplateType.MonteSimCheck:
                        behavior = new MFBehavior();
                        break;
                    case EdgeXcelTemplateType.EdgeEventsMonteCarlo:
                        behavior = new ExcelLEventToMonteCarloResultWorkbookBehavior();
                        break;
                }
            }
            finally
            {
                workbookView.ReleaseLock();
            }
            // Initialize runs after the lock is released, on whichever behavior was chosen,
            // including the default base instance when no case matched.
            behavior.Initialize(workbookView, sgChartServices);
            return behavior;
        }

        /// <summary>
        /// Loads OptionsBehaviorLibrary.dll from the application's base directory and creates an
        /// instance of JalveVel.Controls.ExcelOptionsPerformanceWorkbookBehavior by its full type
        /// name. LoadFrom throws if the file cannot be found. GetType returns null for an unknown
        /// name, and Activator.CreateInstance then throws ArgumentNullException. The "as" cast
        /// yields null if the created object does not derive from WorkbookBehavior.
        /// </summary>
        public static WorkbookBehavior GetBehaviorFromAssembly()
        {
            WorkbookBehavior behavior = new WorkbookBehavior();

            string assemblyPath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "OptionsBehaviorLibrary.dll");
            var assembly = System.Reflection.Assembly.LoadFrom(assemblyPath);
            Type type = assembly.GetType("JalveVel.Controls.ExcelOptionsPerformanceWorkbookBehavior");

            // A ReflectionTypeLoadException from GetTypes is caught here, so a partial type-load
            // failure in the plug-in does not stop the method from going on to create the
            // instance.
            try
            {
                var types = assembly.GetTypes(); // This might throw
            }
            catch (System.Reflection.ReflectionTypeLoadException ex)
            {
                var loaderExceptions = ex.LoaderExceptions; // This will tell you what is wrong
            }

            // Activator.CreateInstance(Type) needs the type to have a public parameterless
            // constructor and throws if it has none.
            return Activator.CreateInstance(type) as WorkbookBehavior;
        }
    }
}
