/*
 * Builds every folder and file path the program uses from two roots: one under the user's local
 * application data folder and one under the user's documents folder, each ending in the product
 * folder. Every path property is computed again on each read from LocalAppDataRoot or
 * UserDocumentsRoot, so a call to UseRoots moves all derived paths at once, with no cache to
 * clear. Nothing here creates folders or checks that files exist; code that writes a file must
 * create its folder first. ResolveFolderPath turns a path typed in a template into a full path
 * under the same documents root.
 */
using System;
using System.IO;

namespace JalveVel.Core
{
    /// <summary>
    /// Where the program keeps its files: application data (state, system templates and scripts,
    /// compiled scripts, configuration) under the user's local application data folder, and the
    /// user's own files (reports, logs, symbol lists, selectors, snapshots, watch lists, chart
    /// scripts, templates) under the user's documents folder.
    /// </summary>
    public static class PathResolver
    {
        /// <summary>
        /// Last folder of both default roots, so application data and user documents each sit in a
        /// folder of this name.
        /// </summary>
        private const string ProductFolderName = "JalveVel";

        /// <summary>
        /// Overrides set by UseRoots; while null, the matching property falls back to the system
        /// folder on every read.
        /// </summary>
        private static string localAppDataRoot;
        private static string userDocumentsRoot;

        /// <summary>
        /// Points both roots at other folders (a portable copy, or a test's temporary folder);
        /// null restores the default for that root.
        /// </summary>
        internal static void UseRoots(string localAppDataRootFolder, string userDocumentsRootFolder)
        {
            // Both roots are replaced together, so a call that sets only one must pass null for
            // the other to keep its default.
            localAppDataRoot = localAppDataRootFolder;
            userDocumentsRoot = userDocumentsRootFolder;
        }

        #region Roots

        /// <summary>
        /// The system folder is looked up on each read rather than stored, which is why clearing
        /// the override takes effect at once.
        /// </summary>
        public static string LocalAppDataRoot =>
            localAppDataRoot ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), ProductFolderName);

        public static string UserDocumentsRoot =>
            userDocumentsRoot ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), ProductFolderName);

        /// <summary>
        /// The folder of the running program; the build places the system script libraries in its
        /// Scripts folder.
        /// </summary>
        public static string ProgramDir => AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>
        /// Sits beside the executable and differs from ChartScriptCompiledDir, which is under the
        /// local application data root.
        /// </summary>
        public static string ProgramScriptsDir => Path.Combine(ProgramDir, "Scripts");

        #endregion

        #region Application data

        /// <summary>
        /// Version file, settings and licence state.
        /// </summary>
        public static string ApplicationStateDir => Path.Combine(LocalAppDataRoot, "State");

        public static string ApplicationConfigDir => Path.Combine(LocalAppDataRoot, "Config");

        public static string ApplicationLayoutsDir => Path.Combine(LocalAppDataRoot, "Layouts");

        /// <summary>
        /// Nested two levels, giving LocalAppDataRoot\Scripts\Compiled; the Scripts folder here is
        /// not ProgramScriptsDir.
        /// </summary>
        public static string ChartScriptCompiledDir => Path.Combine(LocalAppDataRoot, "Scripts", "Compiled");

        /// <summary>
        /// Shares the folder name "Templates" with ExcelTemplatesDir, but this one is under the
        /// application data root and that one under the documents root.
        /// </summary>
        public static string SystemExcelTemplatesDir => Path.Combine(LocalAppDataRoot, "Templates");

        public static string ApplicationTemplatesDir => Path.Combine(LocalAppDataRoot, "ApplicationTemplates");

        /// <summary>
        /// The layout files all sit in ApplicationLayoutsDir, so moving that folder moves every one
        /// of them.
        /// </summary>
        public static string AppEdgeClubActiveSymbolsLayoutXmlFilename => Path.Combine(ApplicationLayoutsDir, "ActiveSymbolsLayout.xml");
        public static string AppEntriesAndExitsDockLayoutXmlFilename => Path.Combine(ApplicationLayoutsDir, "EntriesAndExitsDockLayout.xml");
        public static string AppReportsViewerUserControlDockLayoutXmlFilename => Path.Combine(ApplicationLayoutsDir, "ReportsViewerDockLayout.xml");
        public static string AppScriptLibraryGridLayoutXmlFilename => Path.Combine(ApplicationLayoutsDir, "ScriptLibraryGridLayout.xml");
        public static string AppSecurityChartDockLayoutXmlFilename => Path.Combine(ApplicationLayoutsDir, "SecurityChartDockLayout.xml");
        public static string AppTemplatesDockLayoutXmlFilename => Path.Combine(ApplicationLayoutsDir, "TemplatesDockLayout.xml");
        public static string AppTradeSimulationDockLayoutXmlFilename => Path.Combine(ApplicationLayoutsDir, "TradeSimulationDockLayout.xml");

        /// <summary>
        /// Both files sit in the application Config folder, not in UserConfigDir, which has the
        /// same folder name under the documents root.
        /// </summary>
        public static string ApplicationChartLayoutsXmlFilename => Path.Combine(ApplicationConfigDir, "ChartLayouts.xml");
        public static string ApplicationReportViewInformation => Path.Combine(ApplicationConfigDir, "ReportViewInformation.rtf");

        public static string ApplicationTemplateDataSeries => Path.Combine(ApplicationTemplatesDir, "DataSeries.xlsx");
        public static string ApplicationTemplateEntriesExitsGridView => Path.Combine(ApplicationTemplatesDir, "EntriesExitsGridView.xlsx");
        public static string ApplicationTemplateEntriesExitsListView => Path.Combine(ApplicationTemplatesDir, "EntriesExitsListView.xlsx");
        public static string ApplicationTemplateFavorites => Path.Combine(ApplicationTemplatesDir, "Favorites.xlsx");
        public static string ApplicationTemplateIndex => Path.Combine(ApplicationTemplatesDir, "Index.xlsx");
        public static string ApplicationTemplateSecurityDataSeries => Path.Combine(ApplicationTemplatesDir, "SecurityDataSeries.xlsx");
        public static string ApplicationTemplateTradeSummary => Path.Combine(ApplicationTemplatesDir, "TradeSummary.xlsx");

        /// <summary>
        /// System category and template files are read from the application data Templates folder,
        /// apart from the user's Templates folder.
        /// </summary>
        public static string SystemCategoryFavoritesFilename => Path.Combine(SystemExcelTemplatesDir, "Favorites.category.xml");
        public static string SystemCategoryMyTemplatesFilename => Path.Combine(SystemExcelTemplatesDir, "MyTemplates.category.xml");
        public static string SystemCategoryWhatsNewFilename => Path.Combine(SystemExcelTemplatesDir, "WhatsNew.category.xml");
        public static string SystemTagLookupSeasonalFilename => Path.Combine(SystemExcelTemplatesDir, "TagLookupSeasonal.xlsx");
        public static string SystemTemplateMonteCarlo => Path.Combine(SystemExcelTemplatesDir, "MonteCarlo.xlsx");
        public static string SystemTemplateMultiFactorAnalysis => Path.Combine(SystemExcelTemplatesDir, "MultiFactorAnalysis.xlsx");
        public static string SystemTemplateOptionsPBD => Path.Combine(SystemExcelTemplatesDir, "OptionsPerformanceByDelta.xlsx");
        public static string SystemTemplateTradeSimulationBatch => Path.Combine(SystemExcelTemplatesDir, "TradeSimulationBatch.xlsx");
        public static string SystemTradeSimulationBatchConfigTemplate => Path.Combine(SystemExcelTemplatesDir, "TradeSimulationBatchConfig.xlsx");

        #endregion

        #region User documents

        /// <summary>
        /// From here on every path hangs off UserDocumentsRoot, so a portable or test root set
        /// through UseRoots moves all of them.
        /// </summary>
        public static string UserReportsDir => Path.Combine(UserDocumentsRoot, "Reports");
        public static string UserLogDir => Path.Combine(UserDocumentsRoot, "Logs");
        public static string UserSnapshotsDir => Path.Combine(UserDocumentsRoot, "Snapshots");
        public static string UserSymbolListsDir => Path.Combine(UserDocumentsRoot, "SymbolLists");
        /// <summary>
        /// Event and series selectors share a Selectors parent folder, for example
        /// UserDocumentsRoot\Selectors\Events.
        /// </summary>
        public static string UserSelectorsEventDir => Path.Combine(UserDocumentsRoot, "Selectors", "Events");
        public static string UserSelectorsSeriesDir => Path.Combine(UserDocumentsRoot, "Selectors", "Series");
        public static string UserWatchListsDir => Path.Combine(UserDocumentsRoot, "WatchLists");
        public static string UserWatchListsFavoritesFilename => Path.Combine(UserWatchListsDir, "Favorites.xlsx");
        public static string UserChartScriptsDir => Path.Combine(UserDocumentsRoot, "ChartScripts");
        public static string MyScriptsXml => Path.Combine(UserChartScriptsDir, "MyScripts.xml");
        public static string UserChartLayoutsConfigDir => Path.Combine(UserDocumentsRoot, "ChartLayouts");
        public static string MyLayoutsXml => Path.Combine(UserChartLayoutsConfigDir, "MyLayouts.xml");
        /// <summary>
        /// The user's templates folder; the name differs from SystemExcelTemplatesDir, but the last
        /// folder name is the same.
        /// </summary>
        public static string ExcelTemplatesDir => Path.Combine(UserDocumentsRoot, "Templates");
        public static string UserConfigDir => Path.Combine(UserDocumentsRoot, "Config");
        public static string UserCategoryConfigXmlFilename => Path.Combine(UserConfigDir, "TemplateCategories.xml");
        public static string UserConfigExportToCSVConfigurationXml => Path.Combine(UserConfigDir, "ExportToCSVConfiguration.xml");
        public static string UserConfigGroupHistoryAnalysisConfigurationXml => Path.Combine(UserConfigDir, "GroupHistoryAnalysisConfiguration.xml");
        public static string UserConfigPELRATRAWarehouseIndexesConfigurationXml => Path.Combine(UserConfigDir, "PELRATRAWarehouseIndexesConfiguration.xml");

        #endregion

        /// <summary>
        /// Resolves a folder or file path typed in a template: environment variables are expanded
        /// and a relative path is taken from the user's documents root. Empty text stays empty, and
        /// a placeholder prompt (text containing '{') is returned as it is.
        /// </summary>
        public static string ResolveFolderPath(string path)
        {
            // Null, empty and whitespace-only input all give an empty string, never null, so
            // callers can test with string.IsNullOrEmpty.
            if (string.IsNullOrWhiteSpace(path))
                return string.Empty;

            string trimmed = path.Trim();
            // Text such as "{ReportFolder}" is a prompt still to be filled in, so it is returned
            // trimmed without expansion or combining.
            if (trimmed.IndexOf('{') >= 0)
                return trimmed;

            // Variables are expanded before the rooted test, so "%TEMP%\out" counts as rooted once
            // it becomes a full path.
            string expanded = Environment.ExpandEnvironmentVariables(trimmed);

            // A rooted path is kept as it is; "Reports\Q1" becomes UserDocumentsRoot\Reports\Q1.
            return Path.IsPathRooted(expanded) ? expanded : Path.Combine(UserDocumentsRoot, expanded);
        }
    }
}
