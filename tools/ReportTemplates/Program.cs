using System;
using System.IO;
using SpreadsheetGear;

namespace ReportTemplates
{
    /// <summary>
    /// Writes the report templates in their plainest working form into
    /// 002_JalveVel/AppData/LocalAppData/Templates (the folder PathResolver.SystemExcelTemplatesDir
    /// names once DeploymentHelper has deployed AppData). Run once from the repository root:
    /// dotnet run --project tools/ReportTemplates
    /// </summary>
    internal static class Program
    {
        private static void Main(string[] args)
        {
            string folder = args.Length > 0 ? args[0] : Path.Combine("002_JalveVel", "AppData", "LocalAppData", "Templates");
            Directory.CreateDirectory(folder);
            writeLastBarValues(Path.Combine(folder, "Last Bar Values.xlsx"));
            foreach (string type in lastBarEventsVariants)
                writeLastBarValues(Path.Combine(folder, type + ".xlsx"), type);
            writeLastBarValues(Path.Combine(folder, "Good Bad Ugly V2.xlsx"), "GoodBadUglyV2");
            writeGroupRotationV2(Path.Combine(folder, "Group Rotation.xlsx"));
            writeChange(Path.Combine(folder, "Percent Change.xlsx"), "PctChange", "% Change");
            writeChange(Path.Combine(folder, "Value Change.xlsx"), "ValChange", "Value Change");
            writeRelativeStrength(Path.Combine(folder, "Relative Strength.xlsx"));
            writeHindenburgOmen(Path.Combine(folder, "Hindenburg Omen.xlsx"));
            writeExportToCSV(Path.Combine(folder, "Export To CSV.xlsx"));
            writeGroupRotation(Path.Combine(folder, "Group Rotation Ranks.xlsx"));
            writeChartStatistics(Path.Combine(folder, "Chart Statistics.xlsx"));
            writeCorrelationMatrix(Path.Combine(folder, "Correlation Matrix.xlsx"));
            writeSelfContainedTradeSim(Path.Combine(folder, "Trade Simulation Batch.xlsx"));
            writePricePredictor(Path.Combine(folder, "Price Predictor.xlsx"));
            writeScriptParamCombo(Path.Combine(folder, "Script Param Combo.xlsx"));
            writeGroupHistoryAnalysis(Path.Combine(folder, "Group History Analysis.xlsx"));
            writeExtractSimulationIndexes(Path.Combine(folder, "Extract Simulation Indexes.xlsx"));
            writeGIRRanker(Path.Combine(folder, "GIR Ranker.xlsx"));
            object[] from = { "From Date", DateTime.Today.AddYears(-5).ToOADate(), "ER_SETTING_FROM", "To Date", DateTime.Today.ToOADate(), "ER_SETTING_TO" };
            object[] simulations = { "Entry Script", "Scan.CGTMA(20)", "ER_SETTING_SCRIPT", "Hold To", 20, "ER_SETTING_HOLD_TO", "Hold Increment", 5, "ER_SETTING_HOLD_INCREMENT" };
            object[] oneSymbol = { "Hold From", 5, "ER_SETTING_HOLD_FROM", "Symbol", "SPY", "ER_SETTING_SYMBOL" };
            writeProbability(Path.Combine(folder, "Probability Of Touching Or Bouncing.xlsx"), "ProbabilityOfTouchingOrBouncing", new[] { "POT" }, from, simulations, oneSymbol);
            writeProbability(Path.Combine(folder, "Probability Of Exceeding.xlsx"), "ProbabilityOfExceeding", new[] { "POE" }, from, simulations, oneSymbol);
            writeProbability(Path.Combine(folder, "Probability Of Touching Or Exceeding.xlsx"), "ProbOfTouchingOrExceedingAllInOneTemplate", new[] { "POT", "POE" }, from, simulations);
            writeProbability(Path.Combine(folder, "Probability Of Touching XLE.xlsx"), "ProbabilityOfTouching", new[] { "POT", "POE" });
            writeProbability(Path.Combine(folder, "Probability Of Touching From Trade List.xlsx"), "ProbabilityOfTouchingOrBouncingFromTradeList", new[] { "POT" }, from,
                new object[] { "Simulation Workbook", "", "ER_SETTING_FILENAME" });
            writeProbability(Path.Combine(folder, "Probability Of Touching From Trade List Folder.xlsx"), "ProbabilityOfTouchingOrBouncingFromTradeListFolder", new[] { "POT" },
                new object[] { "Simulation Workbooks Folder", "", "ER_SETTING_FOLDERNAME" });
            writeMonteCarlo(Path.Combine(folder, "MonteCarlo.xlsx"));
            writeTradeSimulationBatch(Path.Combine(folder, "TradeSimulationBatch.xlsx"));
            writeTradeSimulationBatchConfig(Path.Combine(folder, "TradeSimulationBatchConfig.xlsx"));
            writeBasketTradeSim(Path.Combine(folder, "Basket Trade Simulation.xlsx"));
            writeMonteCarloBatch(Path.Combine(folder, "Monte Carlo Batch.xlsx"));
            writeWalkForward(Path.Combine(folder, "Walk Forward Test.xlsx"));
            writeMultiFactorAnalysis(Path.Combine(folder, "MultiFactorAnalysis.xlsx"), Path.Combine(folder, "..", "..", "Documents", "Tagging", "Symbol Tags.xlsx"));
            writeOptionsPerformance(Path.Combine(folder, "Options Performance.xlsx"));
            writePELRATRAWarehouseIndexes(Path.Combine(folder, "PELRATRA Warehouse Indexes.xlsx"));
            writeIndex(Path.Combine(folder, "..", "ApplicationTemplates", "Index.xlsx"));
            writeFavorites(Path.Combine(folder, "..", "ApplicationTemplates", "Favorites.xlsx"));
            writeWarehouseFieldExtractor(Path.Combine(folder, "Warehouse Field Extractor.xlsx"));
            writeWarehouseMaster(Path.Combine(folder, "Warehouse Master.xlsx"));
            writeWarehouseReturns(Path.Combine(folder, "Warehouse Returns.xlsx"));
            addAIScreenTemplate(Path.Combine(folder, "Warehouse Dashboard.xlsx"));
            writeCreatePctBBuckets(Path.Combine(folder, "Create PctB Buckets Report.xlsx"));
            writePctBMigration(Path.Combine(folder, "PctB Migration.xlsx"));
            writeSecurityDataSeries(Path.Combine(folder, "..", "ApplicationTemplates", "SecurityDataSeries.xlsx"));
        }

        // The template types the page runs with ExcelLastBarEventsTask on a template of the Last
        // Bar Values shape, each its own template.
        private static readonly string[] lastBarEventsVariants =
        {
            "LastBarEventsV2", "LastBarEventsTrimmedScript", "LastBarEventsV2TrimmedScript", "LastBarEventsV2Extreme",
            "LastBarEventsV3", "LastBarEventsV3Extreme", "LastBarEventsV3PctB", "LastBarEventsV3PctBSkew",
            "LastBarEventsV3PctBMRGLSMA", "LastBarEventsV3PctBMRPctCOLSME", "LastBarEventsV3PctBMRGLQC",
            "LastBarEventsCompactDailyMinGLS", "StanEqLongProbabilityTemplate", "LastBarEventsCompactMinGLS",
            "LastBarEventsCompactAutoScriptSelector", "LastBarEventsCompactDailyAutoScriptSelector",
            "DashboardMultiScriptComboTemplate",
        };

        // ExcelLastBarEventsTask: a Values sheet with one row a symbol under header cells that name
        // scripts (ERF_1, ERF_2), the first data row (ER_DATA) giving every row its formats and
        // formulas; Template Info holds the type and the lookback.
        private static void writeLastBarValues(string filename, string type = "LastBarEvents")
        {
            IWorkbook workbook = Factory.GetWorkbook();
            IWorksheet values = workbook.Worksheets[0];
            values.Name = "Values";
            values.Cells["A1"].Value = "Last Bar Values";
            values.Cells["A3"].Value = "Symbol";
            values.Cells["B3"].Value = "CLOSE";
            values.Cells["C3"].Value = "MA(3)";
            values.Cells["D3"].Value = "Above MA";
            values.Cells["A3:D3"].Font.Bold = true;
            values.Cells["D4"].Formula = "=IF(B4>C4,\"Yes\",\"No\")";
            values.Cells["B4:C4"].NumberFormat = "0.00";
            workbook.Names.Add("ER_HEADER_ROW", "=Values!$A$3:$D$3");
            workbook.Names.Add("ERF_1", "=Values!$B$3");
            workbook.Names.Add("ERF_2", "=Values!$C$3");
            workbook.Names.Add("ER_DATA", "=Values!$A$4:$D$4");
            workbook.Names.Add("ER_SYMBOL_COL", "=Values!$A$4");

            IWorksheet info = workbook.Worksheets.Add();
            info.Name = "Template Info";
            info.Cells["A1"].Value = "Template Type";
            info.Cells["B1"].Value = type;
            info.Cells["A2"].Value = "Lookback Bars";
            info.Cells["B2"].Value = 3;
            workbook.Names.Add("ER_TEMPLATE_TYPE", "='Template Info'!$B$1");
            workbook.Names.Add("ER_SETTING_MAXLOOKBACK", "='Template Info'!$B$2");
            // ExcelGoodBadUglyV2Task: the histogram of each ERF_2 column, five rows a column, its
            // values a change (0.05 for 5 %) that the task buckets by 0.01.
            if (type == "GoodBadUglyV2")
            {
                workbook.Worksheets.Add().Name = "Histogram Data";
                values.Cells["C3:D3"].Value = new object[,] { { "TMPL_PctChgPeriod(3,0)", "Rising" } };
                values.Cells["C4"].NumberFormat = "0.00%";
                values.Cells["D4"].Formula = "=IF(C4>0,\"Yes\",\"No\")";
            }
            workbook.SaveAs(filename, FileFormat.OpenXMLWorkbook);
            Console.WriteLine(filename);
        }

        // ExcelGroupRotationV2Task and ExcelGroupRotationV2Behavior: the scripts and settings on
        // Template Info (with the anchors of the two Choose Script buttons), the Indexes sheet
        // (symbol column, date row, data block) and the Index Charts sheet (symbol, value, rank,
        // include, and the chart named "Chart"). Each sheet's ER_ names are its own.
        private static void writeGroupRotationV2(string filename)
        {
            IWorkbook workbook = Factory.GetWorkbook();
            IWorksheet charts = workbook.Worksheets[0];
            charts.Name = "Index Charts";
            charts.Cells["A1"].Value = "Group Rotation";
            string[] headers = { "Symbol", "Value", "Rank", "Include" };
            for (int c = 0; c < headers.Length; c++)
                charts.Cells[2, c].Value = headers[c];
            charts.Cells["A3:D3"].Font.Bold = true;
            charts.Cells["B4"].NumberFormat = "0.00";
            charts.Names.Add("ER_HEADER_ROW", "='Index Charts'!$A$3:$D$3");
            charts.Names.Add("ER_DATA", "='Index Charts'!$A$4:$D$4");
            charts.Names.Add("ER_SYMBOL_COL", "='Index Charts'!$A$4");
            charts.Names.Add("ER_INCLUDEINCHARTS_COL", "='Index Charts'!$D$4");
            var chart = charts.Shapes.AddChart(300, 30, 480, 300);
            chart.Name = "Chart";

            IWorksheet indexes = workbook.Worksheets.Add();
            indexes.Name = "Indexes";
            indexes.Cells["A1"].Value = "Closes rebased to 100";
            indexes.Cells["A3"].Value = "Symbol";
            indexes.Cells["B4"].NumberFormat = "0.00";
            indexes.Cells["B3"].NumberFormat = "yyyy-mm-dd";
            indexes.Names.Add("ER_DATE_ROW", "=Indexes!$B$3");
            indexes.Names.Add("ER_SYMBOL_COL", "=Indexes!$A$4");
            indexes.Names.Add("ER_DATA", "=Indexes!$B$4");

            IWorksheet info = workbook.Worksheets.Add();
            info.Name = "Template Info";
            string[,] settings =
            {
                { "Template Type", "GroupRotationV2", null },
                { "Rank Script", "PctChg(C, 20)", "ER_SETTING_SCRIPT" },
                { "Filter Script", "", "ER_SETTING_FILTERSCRIPT" },
                { "Index Bars", "60", "ER_SETTING_BARS" },
                { "Groups Charted", "5", "ER_SETTING_TOPN" },
                { "Lookback Bars", "20", "ER_SETTING_MAXLOOKBACK" },
            };
            for (int r = 0; r < settings.GetLength(0); r++)
            {
                info.Cells[r, 0].Value = settings[r, 0];
                if (int.TryParse(settings[r, 1], out int number))
                    info.Cells[r, 1].Value = number;
                else
                    info.Cells[r, 1].Value = settings[r, 1];
                if (settings[r, 2] != null)
                    workbook.Names.Add(settings[r, 2], "='Template Info'!$B$" + (r + 1));
            }
            workbook.Names.Add("ER_TEMPLATE_TYPE", "='Template Info'!$B$1");
            workbook.Names.Add("ER_BUTTON_CHOOSE_RSSCRIPT", "='Template Info'!$C$2");
            workbook.Names.Add("ER_BUTTON_CHOOSE_FILTERSCRIPT", "='Template Info'!$C$3");
            workbook.SaveAs(filename, FileFormat.OpenXMLWorkbook);
            Console.WriteLine(filename);
        }

        // The settings of a template on its Template Info sheet, one a row: label, value and the
        // workbook name that reads it, under the template type.
        private static IWorksheet addTemplateInfo(IWorkbook workbook, string type, params object[] settings)
        {
            IWorksheet info = workbook.Worksheets.Add();
            info.Name = "Template Info";
            info.Cells["A1"].Value = "Template Type";
            info.Cells["B1"].Value = type;
            // The type is also the name's comment, which the report keeps when the task removes
            // Template Info, so the viewer still gives it its behaviour.
            workbook.Names.Add("ER_TEMPLATE_TYPE", "='Template Info'!$B$1").Comment = type;
            for (int i = 0; i < settings.Length; i += 3)
            {
                int row = i / 3 + 1;
                info.Cells[row, 0].Value = settings[i];
                info.Cells[row, 1].Value = settings[i + 1];
                workbook.Names.Add((string)settings[i + 2], "='Template Info'!$B$" + (row + 1));
            }
            return info;
        }

        // A sheet of one row a symbol (column A from row 4) and one column a date (row 3 from
        // column B), its names the sheet's own.
        private static IWorksheet addSymbolByDateSheet(IWorkbook workbook, string name, string title)
        {
            IWorksheet sheet = workbook.Worksheets.Add();
            sheet.Name = name;
            sheet.Cells["A1"].Value = title;
            sheet.Cells["A3"].Value = "Symbol";
            sheet.Cells["B3"].NumberFormat = "yyyy-mm-dd";
            sheet.Cells["B4"].NumberFormat = "0.00";
            sheet.Names.Add("ER_DATE_ROW", "='" + name + "'!$3:$3");
            sheet.Names.Add("ER_SYMBOL_COL", "='" + name + "'!$A:$A");
            sheet.Names.Add("ER_DATA", "='" + name + "'!$B$4");
            return sheet;
        }

        // ExcelPctChangeTask and ExcelValChangeTask (ExcelChangeTask) with their behaviours: the
        // closes between the two dates on Close, the change from the first date on Change, and on
        // Chart the symbols with their include flags, the chart named "Chart" and the scroll bar's
        // place.
        private static void writeChange(string filename, string type, string title)
        {
            IWorkbook workbook = Factory.GetWorkbook();
            IWorksheet chart = workbook.Worksheets[0];
            chart.Name = "Chart";
            chart.Cells["A1"].Value = title;
            chart.Cells["A3"].Value = "Symbol";
            chart.Cells["B3"].Value = "Include";
            chart.Cells["A3:B3"].Font.Bold = true;
            chart.Names.Add("ER_DATA", "=Chart!$A$4:$B$4");
            chart.Names.Add("ER_SYMBOL_COL", "=Chart!$A:$A");
            chart.Names.Add("ER_INCLUDEINCHART_COL", "=Chart!$B:$B");
            chart.Names.Add("ER_CHART_SHEET_TITLE", "=Chart!$D$1");
            chart.Names.Add("ER_SCROLLBAR_SETTINGS", "=Chart!$D$24:$D$25");
            chart.Shapes.AddChart(160, 30, 560, 300).Name = "Chart";
            addSymbolByDateSheet(workbook, "Close", "Closes");
            addSymbolByDateSheet(workbook, "Change", title);
            IWorksheet parameters = workbook.Worksheets.Add();
            parameters.Name = "Parameters";
            parameters.Cells["A1"].Value = "From Date";
            parameters.Cells["B1"].Value = workbook.DateTimeToNumber(DateTime.Today.AddYears(-1));
            parameters.Cells["A2"].Value = "To Date";
            parameters.Cells["B2"].Value = workbook.DateTimeToNumber(DateTime.Today);
            parameters.Cells["B1:B2"].NumberFormat = "yyyy-mm-dd";
            workbook.Names.Add("ER_SETTING_FROMDATE", "=Parameters!$B$1");
            workbook.Names.Add("ER_SETTING_TODATE", "=Parameters!$B$2");
            addTemplateInfo(workbook, type);
            workbook.SaveAs(filename, FileFormat.OpenXMLWorkbook);
            Console.WriteLine(filename);
        }

        // ExcelRelativeStrengthTask and its behaviour: the rank script on Parameters, each day's
        // rank of every symbol on Rank and its close on Close, and on Chart the chart with the
        // series "Rank" and "Close".
        private static void writeRelativeStrength(string filename)
        {
            IWorkbook workbook = Factory.GetWorkbook();
            IWorksheet chart = workbook.Worksheets[0];
            chart.Name = "Chart";
            chart.Cells["A1"].Value = "Relative Strength";
            var shape = chart.Shapes.AddChart(10, 30, 640, 320);
            shape.Name = "Chart";
            shape.Chart.SeriesCollection.Add().Name = "Rank";
            shape.Chart.SeriesCollection.Add().Name = "Close";
            addSymbolByDateSheet(workbook, "Rank", "Rank");
            addSymbolByDateSheet(workbook, "Close", "Closes");
            IWorksheet parameters = workbook.Worksheets.Add();
            parameters.Name = "Parameters";
            parameters.Cells["A1"].Value = "Rank Script";
            parameters.Cells["B1"].Value = "PctChg(C, 20)";
            parameters.Names.Add("ER_SETTING_RANK_FUNCTION", "=Parameters!$B$1");
            addTemplateInfo(workbook, "RelativeStrength");
            workbook.SaveAs(filename, FileFormat.OpenXMLWorkbook);
            Console.WriteLine(filename);
        }

        // ExcelHindenburgOmenTask: on Data, one row a day from the date column (ER_DATE_COL), the
        // task writing the symbols counted, new highs and lows, advances and declines 7, 8, 9, 12
        // and 13 columns right of the date; the other columns are formulas of those, filled down
        // from the second row. Parameters holds the days reported (lookback) and the future bars.
        private static void writeHindenburgOmen(string filename)
        {
            IWorkbook workbook = Factory.GetWorkbook();
            IWorksheet data = workbook.Worksheets[0];
            data.Name = "Data";
            data.Cells["A1"].Value = "Hindenburg Omen";
            string[] headers = { "Date", "Net Advances", "Omen", "", "", "", "", "Symbols", "New Highs", "New Lows", "New Highs %", "New Lows %", "Advances", "Declines" };
            for (int c = 0; c < headers.Length; c++)
                data.Cells[2, c].Value = headers[c];
            data.Cells["A3:N3"].Font.Bold = true;
            for (int row = 4; row <= 5; row++)
            {
                data.Cells["B" + row].Formula = $"=M{row}-N{row}";
                data.Cells["C" + row].Formula = $"=IF(AND(K{row}>=0.022,L{row}>=0.022,I{row}<=2*J{row}),1,0)";
                data.Cells["K" + row].Formula = $"=IF(H{row}>0,I{row}/H{row},0)";
                data.Cells["L" + row].Formula = $"=IF(H{row}>0,J{row}/H{row},0)";
            }
            data.Cells["A4:A5"].NumberFormat = "yyyy-mm-dd";
            data.Cells["K4:L5"].NumberFormat = "0.0%";
            data.Names.Add("ER_DATE_COL", "=Data!$A$4");
            workbook.Names.Add("ER_DATA", "=Data!$A$4:$N$5");
            IWorksheet parameters = workbook.Worksheets.Add();
            parameters.Name = "Parameters";
            parameters.Cells["A1"].Value = "Lookback Bars";
            parameters.Cells["B1"].Value = 252;
            parameters.Cells["A2"].Value = "Future Bars";
            parameters.Cells["B2"].Value = 0;
            parameters.Names.Add("ER_SETTING_MAXLOOKBACK", "=Parameters!$B$1");
            parameters.Names.Add("ER_SETTING_FUTUREBARS", "=Parameters!$B$2");
            addTemplateInfo(workbook, "HindenburgOmen");
            workbook.SaveAs(filename, FileFormat.OpenXMLWorkbook);
            Console.WriteLine(filename);
        }

        // ExcelExportToCSVTask and its behaviour: the settings on Template Info, the first sheet,
        // where the behaviour puts the Select Folder button and the reports folder; on Report the
        // symbol list's figures and one row a symbol written (symbol, name, first and last date,
        // bars, file).
        private static void writeExportToCSV(string filename)
        {
            IWorkbook workbook = Factory.GetWorkbook();
            IWorksheet info = workbook.Worksheets[0];
            info.Name = "Template Info";
            object[,] settings =
            {
                { "Template Type", "ExportToCSV", "ER_TEMPLATE_TYPE" },
                { "Output Folder", "", "ER_SETTING_OUTPUTFOLDER" },
                { "Include Header Row", "Yes", "ER_SETTING_INCLUDEHEADERROW" },
                { "Sort Direction", "Ascending", "ER_SETTING_SORTDIRECTION" },
            };
            for (int r = 0; r < settings.GetLength(0); r++)
            {
                info.Cells[r, 0].Value = settings[r, 0];
                info.Cells[r, 1].Value = settings[r, 1];
                workbook.Names.Add((string)settings[r, 2], "='Template Info'!$B$" + (r + 1));
            }
            workbook.Names["ER_TEMPLATE_TYPE"].Comment = "ExportToCSV";
            workbook.Names.Add("ER_BUTTON_SELECTFOLDER", "='Template Info'!$C$2");

            IWorksheet report = workbook.Worksheets.Add();
            report.Name = "Report";
            report.Cells["A1"].Value = "Export To CSV";
            string[] labels = { "Symbol List", "Last Update", "Total Symbols", "Selected Symbols" };
            string[] names = { "ER_SYMBOLLIST_NAME", "ER_SYMBOLLIST_LASTUPDATE", "ER_SYMBOLLIST_TOTALSYMBOLS", "ER_SYMBOLLIST_SELECTEDSYMBOLS" };
            for (int i = 0; i < labels.Length; i++)
            {
                report.Cells[i + 1, 0].Value = labels[i];
                report.Names.Add(names[i], "=Report!$B$" + (i + 2));
            }
            string[] headers = { "Symbol", "Name", "First Date", "Last Date", "Bars", "File" };
            for (int c = 0; c < headers.Length; c++)
                report.Cells[5, c].Value = headers[c];
            report.Cells["A6:F6"].Font.Bold = true;
            report.Cells["C7:D7"].NumberFormat = "yyyy-mm-dd";
            report.Names.Add("ER_HEADER_ROW", "=Report!$A$6:$F$6");
            report.Names.Add("ER_SYMBOL_COL", "=Report!$A:$A");
            report.Names.Add("ER_DATA", "=Report!$A$7:$F$7");
            workbook.SaveAs(filename, FileFormat.OpenXMLWorkbook);
            Console.WriteLine(filename);
        }

        // ExcelGroupRotationTask: on Values, PercentRank, AverageRank, RankChange and
        // RankAcceleration one row a symbol (symbol, name, then one column a date, newest first,
        // under the date row) and a title cell; on Dashboard the title and the first cells of the
        // top and bottom ten, the biggest rank changes and accelerations; the two periods on
        // Parameters.
        private static void writeGroupRotation(string filename)
        {
            IWorkbook workbook = Factory.GetWorkbook();
            IWorksheet dashboard = workbook.Worksheets[0];
            dashboard.Name = "Dashboard";
            dashboard.Names.Add("ER_WORKSHEET_TITLE", "=Dashboard!$A$1");
            string[] blocks = { "Top 10 Ranked", "ER_DASH_TOP10", "Bottom 10 Ranked", "ER_DASH_BOTTOM10", "Top Rank Change Up", "ER_DASH_TOPCHANGEUP",
                "Top Rank Change Down", "ER_DASH_TOPCHANGEDOWN", "Top Acceleration Up", "ER_DASH_TOPACCELUP", "Top Acceleration Down", "ER_DASH_TOPACCELDOWN" };
            string[] columns = { "Symbol", "Name", "Rank", "Prior Rank", "Change", "Prior Change", "Acceleration" };
            for (int b = 0; b < blocks.Length / 2; b++)
            {
                int row = 3 + b * 13;
                dashboard.Cells[row, 0].Value = blocks[b * 2];
                dashboard.Cells[row, 0].Font.Bold = true;
                for (int c = 0; c < (b < 2 ? 3 : b < 4 ? 5 : 7); c++)
                    dashboard.Cells[row + 1, c].Value = columns[c];
                dashboard.Names.Add(blocks[b * 2 + 1], "=Dashboard!$A$" + (row + 3));
            }
            string[] sheets = { "Values", "PercentRank", "AverageRank", "RankChange", "RankAcceleration" };
            foreach (string name in sheets)
            {
                IWorksheet sheet = workbook.Worksheets.Add();
                sheet.Name = name;
                sheet.Names.Add("ER_WORKSHEET_TITLE", "='" + name + "'!$A$1");
                sheet.Cells["A3"].Value = "Symbol";
                sheet.Cells["B3"].Value = "Name";
                sheet.Cells["C3"].NumberFormat = "yyyy-mm-dd";
                sheet.Cells["C4"].NumberFormat = "0.00";
                sheet.Names.Add("ER_DATE_ROW", "='" + name + "'!$3:$3");
                sheet.Names.Add("ER_SYMBOL_COL", "='" + name + "'!$A:$A");
                sheet.Names.Add("ER_DATA", "='" + name + "'!$A$4:$C$4");
            }
            IWorksheet parameters = workbook.Worksheets.Add();
            parameters.Name = "Parameters";
            parameters.Cells["A1"].Value = "% Change Period";
            parameters.Cells["B1"].Value = 20;
            parameters.Cells["A2"].Value = "Rank Average Period";
            parameters.Cells["B2"].Value = 5;
            workbook.Names.Add("ER_SETTING_PCTCHG_PERIOD", "=Parameters!$B$1");
            workbook.Names.Add("ER_SETTING_RANKAVG_PERIOD", "=Parameters!$B$2");
            addTemplateInfo(workbook, "GroupRotation");
            workbook.SaveAs(filename, FileFormat.OpenXMLWorkbook);
            Console.WriteLine(filename);
        }

        // ExcelChartStatisticsTask and its behaviour: a date range clicked on the chart makes
        // Statistics anew from Template, with the symbol, the dates and the bar count, one row a
        // bar (date, close, % change) from ER_DATE_START, and two histograms whose second column
        // holds each bucket's middle (the behaviour writes the counts, and those of a normal
        // curve, in the third and fourth).
        private static void writeChartStatistics(string filename)
        {
            IWorkbook workbook = Factory.GetWorkbook();
            IWorksheet template = workbook.Worksheets[0];
            template.Name = "Template";
            template.Cells["A1"].Value = "Chart Statistics: click and drag a date range on the chart";
            string[,] fields = { { "Symbol", "ER_SYMBOL" }, { "From", "ER_DATE_FROM" }, { "To", "ER_DATE_TO" }, { "Bars", "ER_BAR_COUNT" } };
            for (int i = 0; i < fields.GetLength(0); i++)
            {
                template.Cells[i + 2, 0].Value = fields[i, 0];
                template.Names.Add(fields[i, 1], "=Template!$B$" + (i + 3));
            }
            template.Cells["B4:B5"].NumberFormat = "yyyy-mm-dd";
            template.Cells["D3"].Value = "Average % Change";
            template.Cells["E3"].Formula = "=IF(COUNT(C10:C5000)>0,AVERAGE(C10:C5000),0)";
            template.Cells["D4"].Value = "Highest Close";
            template.Cells["E4"].Formula = "=MAX(B10:B5000)";
            template.Cells["D5"].Value = "Lowest Close";
            template.Cells["E5"].Formula = "=MIN(B10:B5000)";
            string[] headers = { "Date", "Close", "% Change" };
            for (int c = 0; c < headers.Length; c++)
                template.Cells[8, c].Value = headers[c];
            template.Cells["A10"].NumberFormat = "yyyy-mm-dd";
            template.Names.Add("ER_DATE_START", "=Template!$A$10");
            template.Cells["G9"].Value = "Close Histogram";
            template.Cells["L9"].Value = "% Change Histogram";
            for (int i = 0; i <= 10; i++)
            {
                int row = 10 + i;
                template.Cells["G" + row].Value = "Bucket " + (i + 1);
                template.Cells["H" + row].Formula = $"=$E$5+{i}*($E$4-$E$5)/10";
                template.Cells["L" + row].Value = "Bucket " + (i + 1);
                template.Cells["M" + row].Value = i - 5;
            }
            template.Names.Add("ER_HISTOGRAM_PRICE", "=Template!$G$10:$J$20");
            template.Names.Add("ER_HISTOGRAM_PCTCHG", "=Template!$L$10:$O$20");
            IWorksheet statistics = (IWorksheet)template.CopyBefore(template);
            statistics.Name = "Statistics";
            addTemplateInfo(workbook, "ChartStatistics");
            workbook.SaveAs(filename, FileFormat.OpenXMLWorkbook);
            Console.WriteLine(filename);
        }

        // ExcelCorrelationMatrixTask and its behaviour: a Values sheet as Last Bar Values, one row
        // a symbol, whose column E (ER_REPEAT_COLS) the task repeats for every symbol, writing the
        // symbol over the header (ER_REPEAT_SYM); the header then names the correlation script of
        // that symbol over the bars set on Template Info.
        private static void writeCorrelationMatrix(string filename)
        {
            IWorkbook workbook = Factory.GetWorkbook();
            IWorksheet values = workbook.Worksheets[0];
            values.Name = "Values";
            values.Cells["A4"].Value = "Symbol";
            values.Cells["B4"].Value = "CLOSE";
            values.Cells["C4"].Value = "PctChg(C, 1)";
            values.Cells["D4"].Value = "Description";
            values.Cells["E4"].Formula = "=\"CorrelationPrice(\"&E3&\", \"&ER_SETTING_BARS&\")\"";
            values.Cells["A4:E4"].Font.Bold = true;
            values.Cells["B5:C5"].NumberFormat = "0.00";
            values.Cells["E5"].NumberFormat = "0.00";
            workbook.Names.Add("ER_HEADER_ROW", "=Values!$A$4:$E$4");
            workbook.Names.Add("ERF_1", "=Values!$B$4");
            workbook.Names.Add("ERF_2", "=Values!$C$4");
            workbook.Names.Add("ER_DATA", "=Values!$A$5:$E$5");
            workbook.Names.Add("ER_SYMBOL_COL", "=Values!$A$5");
            values.Names.Add("ER_REPEAT_COLS", "=Values!$E:$E");
            values.Names.Add("ER_REPEAT_SYM", "=Values!$E$3");
            addTemplateInfo(workbook, "CorrelationMatrix", "Correlation Bars", 20, "ER_SETTING_BARS", "Lookback Bars", 30, "ER_SETTING_MAXLOOKBACK");
            workbook.SaveAs(filename, FileFormat.OpenXMLWorkbook);
            Console.WriteLine(filename);
        }

        // TSSelfContainedTemplate: the scripts it compiles on Scripts ("Template.Rise"), one
        // simulation a row on Simulation Settings under their setting names, the dates on Template
        // Info, and on Performance Report one row a simulation under the header cells its figures
        // are named by.
        private static void writeSelfContainedTradeSim(string filename)
        {
            IWorkbook workbook = Factory.GetWorkbook();
            IWorksheet report = workbook.Worksheets[0];
            report.Name = "Performance Report";
            report.Cells["A1"].Value = "Trade Simulation Batch";
            string[,] columns = { { "Strategy", "STRATEGY_NAME" }, { "Trades", "NUM_T" }, { "Average %", "AVG_T_PCT" }, { "% Winners", "PCT_W" }, { "Average Bars", "AVG_COL_LENGTH" },
                { "Average MFE %", "AVG_COL_MFEP" }, { "Average MAE %", "AVG_COL_MAEP" } };
            for (int c = 0; c < columns.GetLength(0); c++)
            {
                report.Cells[2, c].Value = columns[c, 0];
                report.Names.Add(columns[c, 1], "='Performance Report'!$" + (char)('A' + c) + "$3");
            }
            report.Cells["A3:G3"].Font.Bold = true;
            report.Cells["C4:G4"].NumberFormat = "0.00";
            workbook.Names.Add("ER_DATA", "='Performance Report'!$A$4:$G$4");

            IWorksheet settings = workbook.Worksheets.Add();
            settings.Name = "Simulation Settings";
            object[,] rows =
            {
                { "Tag", "EntryScript", "Side", "EntryBar", "UseFixedHoldPeriod", "HoldPeriod", "ExitBar", "ExitOnLastBar", "UseDollarsPerTrade", "DollarsPerTrade" },
                { "Rise", "Template.Rise", "Long", "NextBarOpen", true, 5, "ThisBarClose", true, true, 10000 },
            };
            for (int r = 0; r < rows.GetLength(0); r++)
                for (int c = 0; c < rows.GetLength(1); c++)
                    settings.Cells[r, c].Value = rows[r, c];
            settings.Cells["A1:J1"].Font.Bold = true;

            IWorksheet scripts = workbook.Worksheets.Add();
            scripts.Name = "Scripts";
            scripts.Cells["A1"].Value = "Name";
            scripts.Cells["B1"].Value = "Script";
            scripts.Cells["A2"].Value = "Rise";
            scripts.Cells["B2"].Value = "Event : C > REF(C, 1);";
            addTemplateInfo(workbook, "ESTradeSim", "From", workbook.DateTimeToNumber(DateTime.Today.AddYears(-1)), "ER_SETTING_FROM",
                "To", workbook.DateTimeToNumber(DateTime.Today), "ER_SETTING_TO");
            workbook.Worksheets["Template Info"].Cells["B2:B3"].NumberFormat = "yyyy-mm-dd";
            workbook.SaveAs(filename, FileFormat.OpenXMLWorkbook);
            Console.WriteLine(filename);
        }

        // ExcelPricePredictorTask and its behaviour: on % Returns one row a symbol (symbol, name)
        // and one column group a hold period (its label above, the average profit % below); on
        // Links the symbol, column and link of each simulation's report; the simulation settings
        // and the Choose Script button's place on Template Info.
        private static void writePricePredictor(string filename)
        {
            IWorkbook workbook = Factory.GetWorkbook();
            IWorksheet returns = workbook.Worksheets[0];
            returns.Name = "% Returns";
            returns.Cells["B2"].Value = "Hold Period";
            returns.Cells["A3"].Value = "Symbol";
            returns.Cells["B3"].Value = "Name";
            returns.Cells["C3"].Value = "Avg Profit %";
            returns.Cells["A3:C3"].Font.Bold = true;
            returns.Cells["C4"].NumberFormat = "0.00%";
            returns.Names.Add("ER_WORKSHEET_TITLE", "='% Returns'!$A$1");
            returns.Names.Add("ER_HOLD_PERIOD", "='% Returns'!$C$2");
            returns.Names.Add("ER_DATA", "='% Returns'!$A$4:$C$4");
            returns.Names.Add("ER_FIELD_AVGPROFITPCT_ALL", "='% Returns'!$C$4");
            workbook.Names.Add("ER_REPEAT_COLS", "='% Returns'!$C:$C");
            IWorksheet links = workbook.Worksheets.Add();
            links.Name = "Links";
            links.Cells["A3"].Value = "Symbol";
            links.Cells["B3"].Value = "Column";
            links.Cells["C3"].Value = "Link";
            links.Names.Add("ER_HEADER_ROW", "=Links!$A$3:$C$3");
            links.Names.Add("ER_SYMBOL_COL", "=Links!$A$4");
            links.Names.Add("ER_DATA", "=Links!$A$4:$C$4");
            IWorksheet info = addTemplateInfo(workbook, "PricePredictor",
                "From Date", workbook.DateTimeToNumber(DateTime.Today.AddYears(-1)), "ER_SETTING_FROM",
                "To Date", workbook.DateTimeToNumber(DateTime.Today), "ER_SETTING_TO",
                "Entry Script", "Scan.CGTMA(20)", "ER_SETTING_SCRIPT",
                "Side", "Long", "ER_SETTING_SIDE",
                "Entry", "Enter Next Open", "ER_SETTING_ENTRYBAR",
                "Exit", "Exit Next Open", "ER_SETTING_EXITBAR",
                "Hold From", 5, "ER_SETTING_HOLD_FROM",
                "Hold To", 20, "ER_SETTING_HOLD_TO",
                "Hold Increment", 5, "ER_SETTING_HOLD_INCREMENT");
            info.Cells["B2:B3"].NumberFormat = "yyyy-mm-dd";
            workbook.Names.Add("ER_BUTTON_CHOOSESCRIPT", "='Template Info'!$C$4");
            workbook.SaveAs(filename, FileFormat.OpenXMLWorkbook);
            Console.WriteLine(filename);
        }

        // ExcelScriptParamComboTask: on Script the script (ERF_1) and each of its three parameters'
        // values (ER_PARAMS_DISTINCT_n); on Stocks Per Setup one row a combination (script, event
        // count); on Setups one row a symbol (symbol, last date, four levels under the last close)
        // and from column G one column a combination, its parameters on row 3.
        private static void writeScriptParamCombo(string filename)
        {
            IWorkbook workbook = Factory.GetWorkbook();
            IWorksheet setups = workbook.Worksheets[0];
            setups.Name = "Setups";
            string[] headers = { "Symbol", "Date", "-4%", "-6%", "-8%", "-10%" };
            for (int c = 0; c < headers.Length; c++)
                setups.Cells[2, c].Value = headers[c];
            setups.Cells["A3:F3"].Font.Bold = true;
            setups.Cells["B4"].NumberFormat = "yyyy-mm-dd";
            setups.Cells["C4:F4"].NumberFormat = "0.00";
            setups.Names.Add("ER_DATA", "=Setups!$A$4:$F$4");
            setups.Names.Add("ER_DATE_EOD", "=Setups!$B$4");
            IWorksheet perSetup = workbook.Worksheets.Add();
            perSetup.Name = "Stocks Per Setup";
            perSetup.Cells["A3"].Value = "Script";
            perSetup.Cells["B3"].Value = "Events";
            perSetup.Cells["A3:B3"].Font.Bold = true;
            perSetup.Names.Add("ER_DATA", "='Stocks Per Setup'!$A$4:$B$4");
            IWorksheet script = workbook.Worksheets.Add();
            script.Name = "Script";
            object[,] rows = { { "Script", "KAMA_AMA_CROSSUP", "ERF_1" }, { "N", "10,20", "ER_PARAMS_DISTINCT_1" },
                { "Fast Period", "2", "ER_PARAMS_DISTINCT_2" }, { "Slow Period", "30", "ER_PARAMS_DISTINCT_3" } };
            for (int r = 0; r < rows.GetLength(0); r++)
            {
                script.Cells[r, 0].Value = rows[r, 0];
                script.Cells[r, 1].NumberFormat = "@";
                script.Cells[r, 1].Value = rows[r, 1];
                script.Names.Add((string)rows[r, 2], "=Script!$B$" + (r + 1));
            }
            IWorksheet parameters = workbook.Worksheets.Add();
            parameters.Name = "Parameters";
            parameters.Cells["A1"].Value = "Lookback Bars";
            parameters.Cells["B1"].Value = 100;
            parameters.Names.Add("ER_SETTING_MAXLOOKBACK", "=Parameters!$B$1");
            addTemplateInfo(workbook, "ExcelScriptParamCombo");
            workbook.SaveAs(filename, FileFormat.OpenXMLWorkbook);
            Console.WriteLine(filename);
        }

        // A Values sheet of one row a symbol (symbol, description) and one column a date from
        // column C, the dates on row 3 above the first data row; its names the sheet's own.
        private static IWorksheet addValuesByDateSheet(IWorkbook workbook, string title)
        {
            IWorksheet values = workbook.Worksheets[0];
            values.Name = "Values";
            values.Cells["A1"].Value = title;
            values.Cells["A3"].Value = "Symbol";
            values.Cells["B3"].Value = "Description";
            values.Cells["A3:B3"].Font.Bold = true;
            values.Cells["C3"].NumberFormat = "yyyy-mm-dd";
            values.Names.Add("ER_HEADER_ROW", "=Values!$A$3:$C$3");
            values.Names.Add("ER_DATE_ROW", "=Values!$3:$3");
            values.Names.Add("ER_DATE_START_COL", "=Values!$C:$C");
            values.Names.Add("ER_SYMBOL_COL", "=Values!$A$4");
            values.Names.Add("ER_DESCRIPTION_COL", "=Values!$B$4");
            values.Names.Add("ER_DATA", "=Values!$A$4:$C$4");
            return values;
        }

        // ExcelGroupHistoryAnalysisTask and its behaviour: on Values a 1 under each date a symbol's
        // dated group list holds it; the folder of the lists, the top N and the name filters on
        // Template Info with the Settings button's place.
        private static void writeGroupHistoryAnalysis(string filename)
        {
            IWorkbook workbook = Factory.GetWorkbook();
            addValuesByDateSheet(workbook, "Group History Analysis").Cells["C4"].NumberFormat = "0";
            const string unset = "<Press Change Settings Button to Set>";
            IWorksheet info = addTemplateInfo(workbook, "GroupHistoryAnalysis",
                "Group Lists Folder", unset, "ER_SETTING_GROUPLISTS_FOLDER",
                "Top N", unset, "ER_SETTING_TOP_N",
                "Names Containing", unset, "ER_SETTING_FILTER_INCLUDENAMESCONTAINING",
                "Names Not Containing", unset, "ER_SETTING_FILTER_EXCLUDENAMESCONTAINING");
            workbook.Names.Add("ER_BUTTON_SETTINGS", "='Template Info'!$D$2");
            info.Select();
            workbook.SaveAs(filename, FileFormat.OpenXMLWorkbook);
            Console.WriteLine(filename);
        }

        // ExcelExtractSimulationIndexesTask: on Values one row an index (a simulation workbook of
        // the folder on Template Info, then SPY's summed daily change) and one column a date.
        private static void writeExtractSimulationIndexes(string filename)
        {
            IWorkbook workbook = Factory.GetWorkbook();
            addValuesByDateSheet(workbook, "Simulation Indexes").Cells["C4"].NumberFormat = "0.00%";
            addTemplateInfo(workbook, "ExtractSimulationIndexes", "Simulations Folder", "", "ER_SETTING_FOLDERNAME");
            workbook.SaveAs(filename, FileFormat.OpenXMLWorkbook);
            Console.WriteLine(filename);
        }

        // ExcelGIRRankerTask: the events workbook it ranks and the ranking's settings on Template
        // Info.
        private static void writeGIRRanker(string filename)
        {
            IWorkbook workbook = Factory.GetWorkbook();
            workbook.Worksheets[0].Name = "GIR Ranker";
            workbook.Worksheets[0].Cells["A1"].Value = "GIR Ranker";
            addTemplateInfo(workbook, "GIRRanker",
                "Events Workbook", "", "ER_SETTING_FILENAME",
                "Bars", 5, "ER_SETTING_N",
                "Heat Period", 20, "ER_SETTING_HEATPERIOD",
                "Chill Period", 5, "ER_SETTING_CHILLPERIOD",
                "Weight", 0.5, "ER_SETTING_WEIGHT");
            workbook.SaveAs(filename, FileFormat.OpenXMLWorkbook);
            Console.WriteLine(filename);
        }

        // ExcelPOTBOTTask, ExcelPOTPOEEventMultiSymbolsTask and ExcelProbabilityOfTouchingTask: on
        // each of the POT / POE sheets the last date, last close and event count above the table,
        // each threshold (column A) against each hold period (from column B, its trade count and
        // hold period on the two rows above); on Links the symbol, column and link of each
        // simulation's report; on Template Info the granularity and what each report reads: the
        // dates, the script and hold periods, the symbol, the simulation workbook or its folder.
        private static void writeProbability(string filename, string type, string[] sheets, params object[][] settingGroups)
        {
            IWorkbook workbook = Factory.GetWorkbook();
            foreach (string name in sheets)
            {
                IWorksheet sheet = name == sheets[0] ? workbook.Worksheets[0] : workbook.Worksheets.Add();
                sheet.Name = name;
                sheet.Cells["A1"].Value = name == "POT" ? "Probability of Touching" : "Probability of Exceeding";
                sheet.Cells["A2"].Value = "Last Date";
                sheet.Cells["C2"].Value = "Last Close";
                sheet.Cells["E2"].Value = "Events";
                sheet.Cells["B2"].NumberFormat = "yyyy-mm-dd";
                sheet.Cells["A4"].Value = "Trades";
                sheet.Cells["A5"].Value = "Hold Period";
                sheet.Cells["A4:B5"].Font.Bold = true;
                sheet.Cells["A6:B6"].NumberFormat = "0.00%";
                string at = "='" + name + "'!";
                sheet.Names.Add("ER_LAST_DATE", at + "$B$2");
                sheet.Names.Add("ER_LAST_CLOSE", at + "$D$2");
                sheet.Names.Add("ER_NUM_EVENTS", at + "$F$2");
                sheet.Names.Add("ER_HEADER_ROW", at + "$A$5:$B$5");
                sheet.Names.Add("ER_START_DATA_COL", at + "$B$6");
                sheet.Names.Add("ER_DATA", at + "$A$6:$B$6");
            }
            IWorksheet links = workbook.Worksheets.Add();
            links.Name = "Links";
            links.Cells["A3"].Value = "Symbol";
            links.Cells["B3"].Value = "Column";
            links.Cells["C3"].Value = "Link";
            links.Names.Add("ER_HEADER_ROW", "=Links!$A$3:$C$3");
            links.Names.Add("ER_SYMBOL_COL", "=Links!$A$4");
            links.Names.Add("ER_DATA", "=Links!$A$4:$C$4");
            var settings = new System.Collections.Generic.List<object> { "Granularity", 0.01, "ER_SETTING_GRANULARITY" };
            foreach (object[] group in settingGroups)
                settings.AddRange(group);
            addTemplateInfo(workbook, type, settings.ToArray()).Cells["B3:B4"].NumberFormat = settingGroups.Length > 0 && settingGroups[0][2].Equals("ER_SETTING_FROM") ? "yyyy-mm-dd" : "General";
            workbook.SaveAs(filename, FileFormat.OpenXMLWorkbook);
            Console.WriteLine(filename);
        }

        // The Monte Carlo figures a summary row takes from a Monte Carlo result, by the names of
        // its header cells (the sheet's own names), from the cell named first.
        private static readonly string[,] monteCarloFields =
        {
            { "Fixed Fraction", "ER_FIELD_FF" }, { "Final Equity 5%", "ER_FIELD_FE5" }, { "Final Equity 50%", "ER_FIELD_FE50" }, { "Final Equity 95%", "ER_FIELD_FE95" },
            { "Max DD 5%", "ER_FIELD_MD5" }, { "Max DD 50%", "ER_FIELD_MD50" }, { "Max DD 95%", "ER_FIELD_MD95" },
        };

        // Header cells in row (1-based) from column col (0-based), each given its sheet name.
        private static void addNamedHeaders(IWorksheet sheet, int row, int col, string[,] headers)
        {
            for (int i = 0; i < headers.GetLength(0); i++)
            {
                IRange cell = sheet.Cells[row - 1, col + i];
                cell.Value = headers[i, 0];
                cell.Font.Bold = true;
                if (headers[i, 1] != null)
                    sheet.Names.Add(headers[i, 1], "=" + cell.GetAddress(true, true, ReferenceStyle.A1, true, null));
            }
        }

        // MCTask (and the Monte Carlo of the batch, multi-factor and post-simulation runs): the
        // trade list's returns copied to ER_ORIGINAL_RETURNS; the first row of ER_MCDATA, copied to
        // one row a trade, walks the returns in turn with the equity they give, charted on
        // EquityChart; one Distribution Template copy a fixed fraction with its sorted final
        // equities and drawdowns (ER_CUMULATIVEDATA), its two charts and its percentiles in E:K
        // (ER_CUMULATIVESUMMARY), a row of which goes under the named headers of the summary.
        private static void writeMonteCarlo(string filename)
        {
            IWorkbook workbook = Factory.GetWorkbook();
            IWorksheet mc = workbook.Worksheets[0];
            mc.Name = "Monte Carlo";
            mc.Cells["A1"].Value = "Monte Carlo Analysis";
            addNamedHeaders(mc, 3, 0, new string[,] { { "Trade Returns", null }, { "", null }, { "Trade", null }, { "Return", null }, { "Relative Equity", "ER_COL_RELEQUITY" } });
            mc.Names.Add("ER_ORIGINAL_RETURNS", "='Monte Carlo'!$A$4:$A$2003");
            mc.Cells["C4"].Formula = "=ROW()-3";
            mc.Cells["D4"].Formula = "=INDEX($A$4:$A$2003,MOD(C4-1,MAX(1,COUNT($A$4:$A$2003)))+1)";
            mc.Cells["E4"].Formula = "=IF(C4=1,1,E3)*(1+D4)";
            mc.Cells["A4"].NumberFormat = "0.00%";
            mc.Cells["D4"].NumberFormat = "0.00%";
            mc.Cells["E4"].NumberFormat = "0.000";
            mc.Names.Add("ER_MCDATA", "='Monte Carlo'!$C$4:$E$1003");
            var equity = mc.Shapes.AddChart(620, 200, 420, 260);
            equity.Name = "EquityChart";
            equity.Chart.SeriesCollection.Add().Name = "Relative Equity";
            addNamedHeaders(mc, 3, 6, monteCarloFields);
            mc.Names.Add("ER_FIELDS_MONTECARLO", "='Monte Carlo'!$G$3:$M$3");
            mc.Cells["G4"].NumberFormat = "0.00";
            mc.Cells["H4:J4"].NumberFormat = "0.000";
            mc.Cells["K4:M4"].NumberFormat = "0.00%";
            mc.Names.Add("ER_DISTRIBUTION_SUMMARY_DATA", "='Monte Carlo'!$G$4:$M$4");

            IWorksheet dist = workbook.Worksheets.Add();
            dist.Name = "Distribution Template";
            dist.Cells["A1"].Value = "Fixed Fraction";
            dist.Names.Add("ER_WORKSHEET_TITLE", "='Distribution Template'!$A$1");
            addNamedHeaders(dist, 3, 0, new string[,] { { "Cumulative Probability", null }, { "Final Equity", null }, { "Max Drawdown", null } });
            dist.Cells["A4"].NumberFormat = "0.000";
            dist.Cells["B4"].NumberFormat = "0.000";
            dist.Cells["C4"].NumberFormat = "0.00%";
            dist.Names.Add("ER_CUMULATIVEDATA", "='Distribution Template'!$A$4:$C$4");
            addNamedHeaders(dist, 3, 4, new string[,] { { "Fixed Fraction", null }, { "Final Equity 5%", null }, { "Final Equity 50%", null }, { "Final Equity 95%", null },
                { "Max DD 5%", null }, { "Max DD 50%", null }, { "Max DD 95%", null } });
            dist.Names.Add("ER_CUMULATIVESUMMARY", "='Distribution Template'!$E$4:$K$4");
            foreach (string name in new[] { "FinalEquityChart", "FinalMaxDDChart" })
            {
                var chart = dist.Shapes.AddChart(280, name == "FinalEquityChart" ? 80 : 360, 420, 260);
                chart.Name = name;
                chart.Chart.SeriesCollection.Add().Name = name == "FinalEquityChart" ? "Final Equity" : "Max Drawdown";
                chart.Chart.SeriesCollection.Add().Name = "Median";
            }

            IWorksheet info = addTemplateInfo(workbook, "MonteCarloSim", "Trade Simulation File", "", "ER_SETTING_FILENAME", "Trades Per Simulation", 100,
                "ER_SETTING_MC_TRADESPERSIMULATION", "Number Of Runs", 1000, "ER_SETTING_MC_NUMBEROFRUNS", "Vary Fixed Fraction", false, "ER_SETTING_MC_VARYFIXEDFRACTION");
            info.Cells["A6"].Value = "Title";
            info.Names.Add("ER_TEMPLATE_TITLE", "='Template Info'!$B$6");
            mc.Select();
            workbook.SaveAs(filename, FileFormat.OpenXMLWorkbook);
            Console.WriteLine(filename);
        }

        // TSBatchTask: the configuration workbook, the output folder, the date and symbol list
        // overrides and the Monte Carlo settings on Template Info; on Summary one row a Monte Carlo
        // record of each simulation, its trade simulation figures taken by the Trade Summary names
        // of their headers (ER_FIELDS_TRADESIMULATION), the Monte Carlo ones likewise, and links
        // to both workbooks.
        private static void writeTradeSimulationBatch(string filename)
        {
            IWorkbook workbook = Factory.GetWorkbook();
            IWorksheet summary = workbook.Worksheets[0];
            summary.Name = "Summary";
            summary.Cells["A1"].Value = "Trade Simulation Batch Summary";
            summary.Cells["A2"].Value = "Configuration";
            summary.Names.Add("ER_REPORT_INPUTFILEPATH", "=Summary!$B$2");
            summary.Cells["A3"].Value = "Output Folder";
            summary.Names.Add("ER_REPORT_OUTPUTFOLDERPATH", "=Summary!$B$3");
            addNamedHeaders(summary, 5, 0, new string[,] { { "Tag", "ER_FIELD_FILETAG" }, { "Symbol List", "ER_FIELD_SYMBOLLIST" }, { "From", "ER_FIELD_DATEFROM" }, { "To", "ER_FIELD_DATETO" },
                { "Trades", "TS_TRADE_COUNT_ALL" }, { "Average %", "TS_AVG_PROFIT_PCT_ALL" }, { "% Winners", "TS_TRADE_PCT_WIN" }, { "Average Bars", "TS_TRADE_LENGTH_AVG" } });
            addNamedHeaders(summary, 5, 8, monteCarloFields);
            addNamedHeaders(summary, 5, 15, new string[,] { { "Trade Simulation", "ER_FIELD_FILELINK_TS" }, { "Monte Carlo", "ER_FIELD_FILELINK_MC" } });
            summary.Names.Add("ER_FIELDS_TRADESIMULATION", "=Summary!$E$5:$H$5");
            summary.Names.Add("ER_FIELDS_MONTECARLO", "=Summary!$I$5:$O$5");
            summary.Names.Add("ER_HEADER_ROW", "=Summary!$A$5:$Q$5");
            summary.Names.Add("ER_DATA", "=Summary!$A$6:$Q$6");
            summary.Cells["C6:D6"].NumberFormat = "yyyy-mm-dd";
            summary.Cells["F6:G6"].NumberFormat = "0.00%";
            summary.Cells["H6:L6"].NumberFormat = "0.00";
            summary.Cells["M6:O6"].NumberFormat = "0.00%";
            addTemplateInfo(workbook, "TradeSim", "Configuration File", "", "ER_SETTING_FILE", "Output Folder", Path.Combine("Reports", "Trade Simulation Batch"), "ER_SETTING_FOLDER",
                "Override Dates", 0, "ER_SETTING_OVERRIDEDATES", "From", workbook.DateTimeToNumber(DateTime.Today.AddYears(-1)), "ER_SETTING_FROM",
                "To", workbook.DateTimeToNumber(DateTime.Today), "ER_SETTING_TO", "Override Symbol List", 1, "ER_SETTING_OVERRIDESYMBOLLIST",
                "Trades Per Simulation", 100, "ER_SETTING_MC_TRADESPERSIMULATION", "Number Of Runs", 1000, "ER_SETTING_MC_NUMBEROFRUNS",
                "Vary Fixed Fraction", false, "ER_SETTING_MC_VARYFIXEDFRACTION");
            workbook.Worksheets["Template Info"].Cells["B5:B6"].NumberFormat = "yyyy-mm-dd";
            // TSBatchBehavior's Choose File and Choose Folder buttons beside the two settings they
            // fill, which the choosers find on the sheet shown when the template opens.
            workbook.Names.Add("ER_BUTTON_CHOOSEFILE", "='Template Info'!$C$2");
            workbook.Names.Add("ER_BUTTON_CHOOSEFOLDER", "='Template Info'!$C$3");
            workbook.Worksheets["Template Info"].Select();
            workbook.SaveAs(filename, FileFormat.OpenXMLWorkbook);
            Console.WriteLine(filename);
        }

        // The batch configuration (TSBatchConfigWorksheetWrapper, TradeSimSettingsBatchExporter):
        // on Simulation Settings every setting name the exporter writes and the batch reads down
        // column B (ER_SETTING_HEADER_RANGE) and one configuration a column from C, its scripts on
        // Scripts ("Template.Rise"); the sample's settings not given keep their defaults.
        private static void writeTradeSimulationBatchConfig(string filename)
        {
            IWorkbook workbook = Factory.GetWorkbook();
            IWorksheet settings = workbook.Worksheets[0];
            settings.Name = "Simulation Settings";
            object[,] rows =
            {
                { "Setting Name", "Rise" },
                { "Tag", "Rise" }, { "EntryScript", "Template.Rise" }, { "Side", "Long" }, { "EntryBar", "NextBarOpen" }, { "UseFixedHoldPeriod", true },
                { "HoldPeriod", 5 }, { "ExitBar", "ThisBarClose" }, { "ExitOnLastBar", true }, { "UseDollarsPerTrade", true }, { "DollarsPerTrade", 10000 },
                { "UseSimulationDates", false }, { "SimulationStartDate", "" }, { "SimulationEndDate", "" }, { "UseSymbolList", false }, { "SymbolListName", "" },
            };
            string[] more =
            {
                "UseScriptedEntryAndExitScript", "ScriptedEntryExitScript", "EntryCondRelativePrice", "EntryCondComponent", "EntryCondPct", "ExitScript",
                "UsePriceStopLoss", "PriceStop", "UsePercentageStopLoss", "PercentageStop", "UseTrailingHighStopLoss", "TrailingHighPercentageStop",
                "UseFirstUnprofitableOpenStop", "UseFirstUnprofitableCloseStop", "UseMaxHoldBarsStop", "MaxHoldBarsStop", "UseStopScript", "StopScript",
                "UseTargetScript", "TargetScript", "UseProfitPriceStop", "ProfitPriceStop", "UseProfitPercentageStop", "ProfitPercentageStop",
                "UseFirstProfitableOpenStop", "UseFirstProfitableCloseStop", "UseOnlyAvailableEquity", "UseSharesPerTrade", "SharesPerTrade",
                "UsePctEquityPerTrade", "PctEquityPerTrade", "UseEventWeight", "InitialEquity", "CommissionPerSide", "UseMaxOpenPositions", "MaxOpenPositions",
                "AllowDuplicates", "ScaleInDuplicates", "ScaleInPercentage1", "ScaleInPercentage2", "ScaleInPercentage3", "ScaleInPercentage4", "ScaleInPercentage5",
                "RiskFreeRate", "EntryRankSelector", "ExitRankSelector", "ComparisonSymbol", "UseMarketTimingModel", "MarketTimingScriptName", "MarketTimingSymbol",
                "MarketTimingExcludedSymbols", "MarketTimingReentryMode",
            };
            for (int r = 0; r < rows.GetLength(0); r++)
            {
                settings.Cells[r, 1].Value = rows[r, 0];
                settings.Cells[r, 2].Value = rows[r, 1];
            }
            for (int r = 0; r < more.Length; r++)
                settings.Cells[rows.GetLength(0) + r, 1].Value = more[r];
            // Column A keeps the sheet's used range from column A, where the reader counts columns.
            settings.Cells["A1"].Value = "Batch Configuration";
            settings.Cells["A1:C1"].Font.Bold = true;
            settings.Cells["C13:C14"].NumberFormat = "yyyy-mm-dd";
            settings.Names.Add("ER_SETTING_HEADER_RANGE", "='Simulation Settings'!$B$2:$B$" + (rows.GetLength(0) + more.Length));
            IWorksheet scripts = workbook.Worksheets.Add();
            scripts.Name = "Scripts";
            scripts.Cells["A1"].Value = "Name";
            scripts.Cells["B1"].Value = "Script";
            scripts.Cells["A2"].Value = "Rise";
            scripts.Cells["B2"].Value = "LongEntryEvent : C > REF(C, 1);";
            settings.Select();
            workbook.SaveAs(filename, FileFormat.OpenXMLWorkbook);
            Console.WriteLine(filename);
        }

        // ExcelHPETFTradeSimTask: the strategies as the batch configuration's Simulation Settings
        // (one a column), the dates on Template Info, and on BatchReport one row a strategy under
        // the cells named STRATEGY_NAME, NUM_T, AVG_T_PCT, AVG_COL_LENGTH and PCT_W.
        private static void writeBasketTradeSim(string filename)
        {
            writeTradeSimulationBatchConfig(filename);
            IWorkbook workbook = Factory.GetWorkbook(filename);
            workbook.Worksheets["Simulation Settings"].Name = "Strategies";
            IWorksheet report = workbook.Worksheets.Add();
            report.Name = "BatchReport";
            report.Cells["A1"].Value = "Basket Trade Simulation";
            string[] headers = { "Strategy", "Trades", "Average %", "Average Bars", "% Winners" };
            string[] names = { "STRATEGY_NAME", "NUM_T", "AVG_T_PCT", "AVG_COL_LENGTH", "PCT_W" };
            for (int c = 0; c < headers.Length; c++)
            {
                report.Cells[2, c].Value = headers[c];
                workbook.Names.Add(names[c], "=BatchReport!$" + (char)('A' + c) + "$4");
            }
            report.Cells["A3:E3"].Font.Bold = true;
            report.Cells["C4"].NumberFormat = "0.00%";
            report.Cells["D4"].NumberFormat = "0.00";
            report.Cells["E4"].NumberFormat = "0.00%";
            addTemplateInfo(workbook, "BasketTS", "From", workbook.DateTimeToNumber(DateTime.Today.AddYears(-1)), "ER_SETTING_FROM",
                "To", workbook.DateTimeToNumber(DateTime.Today), "ER_SETTING_TO");
            workbook.Worksheets["Template Info"].Cells["B2:B3"].NumberFormat = "yyyy-mm-dd";
            report.Select();
            workbook.SaveAs(filename, FileFormat.OpenXMLWorkbook);
            Console.WriteLine(filename);
        }

        // MFTask: the trade simulation files, the tag layout (deployed to Documents/Tagging), the
        // Monte Carlo settings and the grid of tag combinations (from ER_SETTING_TAGCOMBINATIONS_START)
        // on Template Info; on Summary one row a Monte Carlo of all trades and of each combination's
        // tag values, the tag columns from ER_FIELD_TAG_1, the last of ER_DATA. The layout tags each
        // trade with its symbol.
        private static void writeMultiFactorAnalysis(string filename, string tagLayout)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(tagLayout));
            IWorkbook tags = Factory.GetWorkbook();
            IWorksheet layout = tags.Worksheets[0];
            layout.Name = "Tags";
            string[] columns = { "Type", "Tagger", "TagName", "Format", "RangeConverter" };
            for (int c = 0; c < columns.Length; c++)
                layout.Cells[0, c].Value = columns[c];
            layout.Cells["A1:E1"].Font.Bold = true;
            tags.Names.Add("ER_HEADER_ROW", "=Tags!$A$1:$E$1");
            layout.Cells["A2"].Value = "ChartScript";
            layout.Cells["B2"].Value = "SYMBOL";
            layout.Cells["C2"].Value = "Symbol";
            tags.SaveAs(tagLayout, FileFormat.OpenXMLWorkbook);
            Console.WriteLine(tagLayout);

            IWorkbook workbook = Factory.GetWorkbook();
            IWorksheet summary = workbook.Worksheets[0];
            summary.Name = "Summary";
            summary.Cells["A1"].Value = "Multi-Factor Analysis";
            addNamedHeaders(summary, 5, 0, new string[,] { { "Tag", "ER_FIELD_FILETAG" }, { "Combination", "ER_FIELD_TL_COMBONAME" }, { "Symbol List", "ER_FIELD_SYMBOLLIST" },
                { "From", "ER_FIELD_DATEFROM" }, { "To", "ER_FIELD_DATETO" }, { "Trades", "ER_FIELD_TL_COUNT" }, { "Average Days", "ER_FIELD_TL_AVGDAYS" }, { "Neutral", "ER_FIELD_TL_NEUTRAL" },
                { "% Positive", "ER_FIELD_TL_PCTPOS" }, { "% Negative", "ER_FIELD_TL_PCTNEG" }, { "Average Return", "ER_FIELD_TL_AVGRETURN" } });
            addNamedHeaders(summary, 5, 11, monteCarloFields);
            addNamedHeaders(summary, 5, 18, new string[,] { { "Monte Carlo", "ER_FIELD_FILELINK" }, { "Tag 1", "ER_FIELD_TAG_1" } });
            summary.Names.Add("ER_FIELDS_MONTECARLO", "=Summary!$L$5:$R$5");
            summary.Names.Add("ER_HEADER_ROW", "=Summary!$A$5:$T$5");
            summary.Names.Add("ER_DATA", "=Summary!$A$6:$T$6");
            summary.Cells["D6:E6"].NumberFormat = "yyyy-mm-dd";
            summary.Cells["G6"].NumberFormat = "0.00";
            summary.Cells["I6:K6"].NumberFormat = "0.00%";
            summary.Cells["L6:O6"].NumberFormat = "0.000";
            summary.Cells["P6:R6"].NumberFormat = "0.00%";
            IWorksheet info = addTemplateInfo(workbook, "MonteSimCheck", "Trade Simulation Files", Path.Combine("Reports", "Trade Simulation Batch") + Path.DirectorySeparatorChar, "ER_SETTING_TRADELIST_FILES", "Tag Layout File", Path.Combine("Tagging", "Symbol Tags.xlsx"),
                "ER_SETTING_TAGGING_FILE", "Trades Per Simulation", 100, "ER_SETTING_MC_TRADESPERSIMULATION", "Number Of Runs", 1000, "ER_SETTING_MC_NUMBEROFRUNS",
                "Vary Fixed Fraction", 0, "ER_SETTING_MC_VARYFIXEDFRACTION");
            info.Cells["A8"].Value = "Tag Combinations";
            info.Cells["A8"].Font.Bold = true;
            workbook.Names.Add("ER_SETTING_TAGCOMBINATIONS_START", "='Template Info'!$A$8");
            info.Cells["B9"].Value = "Symbol";
            info.Cells["A10"].Value = "Tag Combo 1";
            info.Cells["B10"].Value = 1;
            workbook.Names.Add("ER_SETTING_TAGCOMBINATIONS", "='Template Info'!$A$9:$B$10");
            // MFBehavior's trade list and tag layout buttons beside the settings they fill, which
            // the trade list chooser finds on the sheet shown when the template opens; its dialog
            // starts in the folder of the files setting, at first the batch's output folder.
            workbook.Names.Add("ER_BUTTON_CHOOSE_TRADELIST_FILES", "='Template Info'!$C$2");
            workbook.Names.Add("ER_BUTTON_CHOOSE_TAGGING_FILE", "='Template Info'!$C$3");
            info.Select();
            workbook.SaveAs(filename, FileFormat.OpenXMLWorkbook);
            Console.WriteLine(filename);
        }

        // WalkForwardTestTask: the batch configuration, output folder, date range, window lengths
        // (a number and D, W, M or Y), the tag layout, Monte Carlo settings and tag combinations on
        // Template Info; each window's trade simulation batch rows on TradeSimulationSummary and its
        // multi-factor rows on MultiFactorSummary, under their ER_FIELD_ names.
        private static void writeWalkForward(string filename)
        {
            IWorkbook workbook = Factory.GetWorkbook();
            IWorksheet mf = workbook.Worksheets[0];
            mf.Name = "MultiFactorSummary";
            mf.Cells["A1"].Value = "Walk Forward Test";
            addNamedHeaders(mf, 3, 0, new string[,] { { "Sample", "ER_FIELD_SAMPLENUM" }, { "In Sample", "ER_FIELD_INOUT" }, { "Start", "ER_FIELD_SAMPLESTART" }, { "End", "ER_FIELD_SAMPLEEND" },
                { "Tag", "ER_FIELD_FILETAG" }, { "Combination", "ER_FIELD_TL_COMBONAME" }, { "Trades", "ER_FIELD_TL_COUNT" }, { "Average Days", "ER_FIELD_TL_AVGDAYS" }, { "Neutral", "ER_FIELD_TL_NEUTRAL" },
                { "% Positive", "ER_FIELD_TL_PCTPOS" }, { "% Negative", "ER_FIELD_TL_PCTNEG" }, { "Average Return", "ER_FIELD_TL_AVGRETURN" } });
            addNamedHeaders(mf, 3, 12, monteCarloFields);
            addNamedHeaders(mf, 3, 19, new string[,] { { "Monte Carlo", "ER_FIELD_FILELINK" }, { "Tag 1", "ER_FIELD_TAG_1" } });
            mf.Names.Add("ER_HEADER_ROW", "=MultiFactorSummary!$A$3:$U$3");
            mf.Names.Add("ER_DATA", "=MultiFactorSummary!$A$4:$U$4");
            mf.Cells["C4:D4"].NumberFormat = "yyyy-mm-dd";
            mf.Cells["J4:L4"].NumberFormat = "0.00%";
            mf.Cells["M4:P4"].NumberFormat = "0.000";
            mf.Cells["Q4:S4"].NumberFormat = "0.00%";
            IWorksheet ts = workbook.Worksheets.Add();
            ts.Name = "TradeSimulationSummary";
            addNamedHeaders(ts, 3, 0, new string[,] { { "Sample", "ER_FIELD_SAMPLENUM" }, { "In Sample", "ER_FIELD_INOROUT" }, { "Start", "ER_FIELD_SAMPLESTART" }, { "End", "ER_FIELD_SAMPLEEND" },
                { "Tag", "ER_FIELD_FILETAG" }, { "Trades", "ER_FIELD_TL_COUNT" }, { "Average %", "ER_FIELD_TL_AVGRETURN" }, { "Average Bars", "ER_FIELD_TL_AVGDAYS" }, { "% Winners", "ER_FIELD_TL_PCTPOS" },
                { "Trade Simulation", "ER_FIELD_FILENAME" } });
            ts.Names.Add("ER_HEADER_ROW", "=TradeSimulationSummary!$A$3:$J$3");
            ts.Names.Add("ER_DATA", "=TradeSimulationSummary!$A$4:$J$4");
            ts.Cells["C4:D4"].NumberFormat = "yyyy-mm-dd";
            ts.Cells["G4"].NumberFormat = "0.00%";
            ts.Cells["I4"].NumberFormat = "0.00%";
            IWorksheet info = addTemplateInfo(workbook, "WalkForward", "Configuration File", "", "ER_SETTING_FILE", "Output Folder", Path.Combine("Reports", "Walk Forward Test"), "ER_SETTING_FOLDER",
                "From", workbook.DateTimeToNumber(DateTime.Today.AddYears(-3)), "ER_SETTING_FROM", "To", workbook.DateTimeToNumber(DateTime.Today), "ER_SETTING_TO",
                "In Sample Length", 12, "ER_SETTING_INSAMPLE_LENGTH", "In Sample Period", "M", "ER_SETTING_INSAMPLE_DWMY",
                "Out Of Sample Length", 3, "ER_SETTING_OUTSAMPLE_LENGTH", "Out Of Sample Period", "M", "ER_SETTING_OUTSAMPLE_DWMY",
                "Tag Layout File", Path.Combine("Tagging", "Symbol Tags.xlsx"), "ER_SETTING_TAGGING_FILE", "Trades Per Simulation", 100, "ER_SETTING_MC_TRADESPERSIMULATION",
                "Number Of Runs", 1000, "ER_SETTING_MC_NUMBEROFRUNS", "Vary Fixed Fraction", 0, "ER_SETTING_MC_VARYFIXEDFRACTION");
            info.Cells["B4:B5"].NumberFormat = "yyyy-mm-dd";
            info.Cells["A15"].Value = "Tag Combinations";
            info.Cells["A15"].Font.Bold = true;
            workbook.Names.Add("ER_SETTING_TAGCOMBINATIONS_START", "='Template Info'!$A$15");
            info.Cells["B16"].Value = "Symbol";
            info.Cells["A17"].Value = "Tag Combo 1";
            info.Cells["B17"].Value = 1;
            workbook.Names.Add("ER_SETTING_TAGCOMBINATIONS", "='Template Info'!$A$16:$B$17");
            // WalkForwardTestBehavior's file, folder and tag layout buttons beside the settings they
            // fill, which the file and folder choosers find on the sheet shown when the template opens.
            workbook.Names.Add("ER_BUTTON_CHOOSEFILE", "='Template Info'!$C$2");
            workbook.Names.Add("ER_BUTTON_CHOOSEFOLDER", "='Template Info'!$C$3");
            workbook.Names.Add("ER_BUTTON_CHOOSE_TAGGING_FILE", "='Template Info'!$C$10");
            info.Select();
            workbook.SaveAs(filename, FileFormat.OpenXMLWorkbook);
            Console.WriteLine(filename);
        }

        // MCBatchTask: the multi-factor reports whose rows it runs, the output folder and the Monte
        // Carlo settings on Template Info; on Summary one row a returns column of each row's Monte
        // Carlo workbook, the row's tags in columns from ER_FIELD_TAG_1.
        private static void writeMonteCarloBatch(string filename)
        {
            IWorkbook workbook = Factory.GetWorkbook();
            IWorksheet summary = workbook.Worksheets[0];
            summary.Name = "Summary";
            summary.Cells["A1"].Value = "Monte Carlo Batch Summary";
            addNamedHeaders(summary, 3, 0, new string[,] { { "Tag", "ER_FIELD_FILETAG" }, { "Combination", "ER_FIELD_TL_COMBONAME" }, { "Returns Group", "ER_FIELD_HEADER_MAJOR" },
                { "Returns", "ER_FIELD_HEADER_MINOR" }, { "Symbol List", "ER_FIELD_SYMBOLLIST" }, { "From", "ER_FIELD_DATEFROM" }, { "To", "ER_FIELD_DATETO" }, { "Trades", "ER_FIELD_TL_COUNT" },
                { "Average Days", "ER_FIELD_TL_AVGDAYS" }, { "Neutral", "ER_FIELD_TL_NEUTRAL" }, { "% Positive", "ER_FIELD_TL_PCTPOS" }, { "% Negative", "ER_FIELD_TL_PCTNEG" },
                { "Average Return", "ER_FIELD_TL_AVGRETURN" } });
            addNamedHeaders(summary, 3, 13, monteCarloFields);
            addNamedHeaders(summary, 3, 20, new string[,] { { "Monte Carlo", "ER_FIELD_FILELINK_MC" }, { "Tag 1", "ER_FIELD_TAG_1" } });
            summary.Names.Add("ER_FIELDS_MONTECARLO", "=Summary!$N$3:$T$3");
            summary.Names.Add("ER_HEADER_ROW", "=Summary!$A$3:$V$3");
            summary.Names.Add("ER_DATA", "=Summary!$A$4:$V$4");
            summary.Cells["F4:G4"].NumberFormat = "yyyy-mm-dd";
            summary.Cells["K4:M4"].NumberFormat = "0.00%";
            summary.Cells["O4:Q4"].NumberFormat = "0.000";
            summary.Cells["R4:T4"].NumberFormat = "0.00%";
            IWorksheet info = addTemplateInfo(workbook, "MonteCarlo", "Multi-Factor Reports", Path.Combine("Reports", "Trade Simulation Batch") + Path.DirectorySeparatorChar, "ER_SETTING_TRADELIST_FILES", "Output Folder", Path.Combine("Reports", "Monte Carlo Batch"), "ER_SETTING_FOLDER",
                "Trades Per Simulation", 100, "ER_SETTING_MC_TRADESPERSIMULATION", "Number Of Runs", 1000, "ER_SETTING_MC_NUMBEROFRUNS");
            // MCBatchBehavior's Choose Files button beside the setting it fills, which the chooser
            // finds on the sheet shown when the template opens; its dialog starts in the folder of
            // the setting, at first the batch's output folder, under which the multi-factor reports are.
            workbook.Names.Add("ER_BUTTON_CHOOSE_TRADELIST_FILES", "='Template Info'!$C$2");
            info.Select();
            workbook.SaveAs(filename, FileFormat.OpenXMLWorkbook);
            Console.WriteLine(filename);
        }

        // ExcelOptionsPerformanceTask: the Report sheet it saves as the report.
        private static void writeOptionsPerformance(string filename)
        {
            IWorkbook workbook = Factory.GetWorkbook();
            IWorksheet report = workbook.Worksheets[0];
            report.Name = "Report";
            report.Cells["A1"].Value = "Options Performance";
            report.Cells["A1"].Font.Bold = true;
            addTemplateInfo(workbook, "OptionsPerformance");
            workbook.SaveAs(filename, FileFormat.OpenXMLWorkbook);
            Console.WriteLine(filename);
        }

        // ExcelPELRATRAWarehouseIndexesTask: the warehouse HTML export on Template Info (with the
        // anchor of WarehouseIndexesBehavior's settings button) and on Completed the names of the
        // symbol lists it makes.
        private static void writePELRATRAWarehouseIndexes(string filename)
        {
            IWorkbook workbook = Factory.GetWorkbook();
            IWorksheet completed = workbook.Worksheets[0];
            completed.Name = "Completed";
            completed.Cells["A1"].Value = "Warehouse Indexes";
            completed.Cells["A:A"].ColumnWidth = 24;
            string[,] lists = { { "Warehouse", "ER_SETTING_WAREHOUSE_SYMBOLLISTNAME" }, { "Industry", "ER_SETTING_INDEXES_SYMBOLLISTNAME_INDUSTRY" },
                { "Major Industry", "ER_SETTING_INDEXES_SYMBOLLISTNAME_MAJORINDUSTRY" }, { "Sector", "ER_SETTING_INDEXES_SYMBOLLISTNAME_SECTOR" }, { "SIC", "ER_SETTING_INDEXES_SYMBOLLISTNAME_SIC" } };
            for (int r = 0; r < lists.GetLength(0); r++)
            {
                completed.Cells[r + 2, 0].Value = lists[r, 0] + " symbol list";
                completed.Names.Add(lists[r, 1], "=Completed!$B$" + (r + 3));
            }
            IWorksheet info = addTemplateInfo(workbook, "PELRATRAWarehouseIndexes", "Warehouse HTML export", "{warehouse.html}", "ER_SETTING_WAREHOUSE_FILENAME");
            info.Names.Add("ER_BUTTON_SETTINGS", "='Template Info'!$A$5");
            workbook.SaveAs(filename, FileFormat.OpenXMLWorkbook);
            Console.WriteLine(filename);
        }

        // The application template of ExcelCreateGroupIndexesTask: on Values one row an index
        // (symbol column A from row 4) and one column a date (row 3 from column B); on Components
        // one row an index, its component symbols from column B under the numbered header row.
        private static void writeIndex(string filename)
        {
            IWorkbook workbook = Factory.GetWorkbook();
            IWorksheet values = workbook.Worksheets[0];
            values.Name = "Values";
            values.Cells["A1"].Value = "Indexes";
            values.Cells["A3"].Value = "Index";
            values.Cells["B3"].NumberFormat = "yyyy-mm-dd";
            values.Cells["B4"].NumberFormat = "0.00";
            values.Names.Add("ER_DATE_ROW", "=Values!$A$3:$B$3");
            values.Names.Add("ER_DATE_START_COL", "=Values!$B$3");
            values.Names.Add("ER_SYMBOL_COL", "=Values!$A$4");
            values.Names.Add("ER_DATA", "=Values!$A$4:$B$4");
            IWorksheet components = workbook.Worksheets.Add();
            components.Name = "Components";
            components.Cells["A1"].Value = "Index Components";
            components.Cells["A3"].Value = "Index";
            components.Cells["A3:B3"].Font.Bold = true;
            components.Names.Add("ER_HEADER_ROW", "=Components!$A$3:$B$3");
            components.Names.Add("ER_DATA_START_COL", "=Components!$B$3");
            components.Names.Add("ER_SYMBOL_COL", "=Components!$A$4");
            components.Names.Add("ER_DATA", "=Components!$A$4:$B$4");
            workbook.SaveAs(filename, FileFormat.OpenXMLWorkbook);
            Console.WriteLine(filename);
        }

        // The favorites watch list (ReportsViewerUserControl.AddToFavorites and
        // ExcelWatchListWorkbookBehavior): one row a symbol under the header row, each field in the
        // column its ER_..._COL name gives (whole columns, read by worksheet row).
        private static void writeFavorites(string filename)
        {
            IWorkbook workbook = Factory.GetWorkbook();
            IWorksheet sheet = workbook.Worksheets[0];
            sheet.Name = "Favorites";
            sheet.Cells["A1"].Value = "Favorites";
            sheet.Names.Add("ER_WORKSHEET_TITLE", "=Favorites!$A$1");
            string[,] columns = { { "Symbol", "ER_SYMBOL_COL" }, { "Date", "ER_DATE_COL" }, { "Description", "ER_DESCRIPTION_COL" }, { "Close", "ER_CLOSE_COL" },
                { "Comment", "ER_COMMENT_COL" }, { "Date Inserted", "ER_DATE_INSERTED_COL" }, { "Source", "ER_SOURCE_COL" }, { "Linked Document", "ER_LINKED_DOCUMENT_COL" },
                { "Chart Settings", "ER_CHART_SETTINGS_COL" }, { "Chart Drawings", "ER_CHART_DRAWINGS_COL" } };
            for (int c = 0; c < columns.GetLength(0); c++)
            {
                sheet.Cells[2, c].Value = columns[c, 0];
                sheet.Names.Add(columns[c, 1], "=" + sheet.Cells[0, c].EntireColumn.GetAddress(true, true, ReferenceStyle.A1, true, null));
            }
            sheet.Cells["A3:J3"].Font.Bold = true;
            sheet.Cells["B4"].NumberFormat = "yyyy-mm-dd";
            sheet.Cells["D4"].NumberFormat = "0.00";
            sheet.Cells["F4"].NumberFormat = "yyyy-mm-dd hh:mm";
            sheet.Names.Add("ER_HEADER_ROW", "=Favorites!$A$3:$J$3");
            sheet.Names.Add("ER_DATA", "=Favorites!$A$4:$J$4");
            addTemplateInfo(workbook, "WatchList");
            sheet.Select();
            workbook.SaveAs(filename, FileFormat.OpenXMLWorkbook);
            Console.WriteLine(filename);
        }

        // The warehouse %Gains templates: the settings on Template Info; on %Gains the closes of the
        // two dates (ER_FORMULA_ROW under ER_DATE_ROW) and their % Chg before the warehouse columns
        // the task copies from D; the Dashboard title.
        private static IWorkbook writeWarehouseGains(string title, object[,] settings, string dashboardTitle, bool datesByTask)
        {
            IWorkbook workbook = Factory.GetWorkbook();
            IWorksheet info = workbook.Worksheets[0];
            info.Name = "Template Info";
            info.Cells["A1"].Value = title;
            info.Cells["A1"].Font.Bold = true;
            for (int r = 0; r < settings.GetLength(0); r++)
            {
                if (settings[r, 0] == null)
                    continue;
                info.Cells[r + 1, 0].Value = settings[r, 0];
                info.Cells[r + 1, 1].Value = settings[r, 1];
                if (settings[r, 1] is double)
                    info.Cells[r + 1, 1].NumberFormat = "m/d/yyyy";
                workbook.Names.Add((string)settings[r, 2], "='Template Info'!$B$" + (r + 2));
            }
            workbook.Worksheets.Add().Name = "Warehouse";
            workbook.Worksheets.Add().Name = "Missing Data";

            IWorksheet gains = workbook.Worksheets.Add();
            gains.Name = "%Gains";
            // WarehouseReturnsTask writes the warehouse's date and the end date itself.
            if (datesByTask)
            {
                gains.Names.Add("ER_DATEFROM", "='%Gains'!$A$1");
                gains.Names.Add("ER_DATETO", "='%Gains'!$B$1");
            }
            else
            {
                gains.Cells["A1"].Formula = "=ER_SETTING_FROMDATE";
                gains.Cells["B1"].Formula = "=ER_SETTING_TODATE";
            }
            gains.Cells["A1:B1"].NumberFormat = "m/d/yyyy";
            gains.Cells["A2:B2"].Value = new object[,] { { "Close", "Close" } };
            gains.Cells["A3:C3"].Value = new object[,] { { "From Close", "Close", "% Chg" } };
            gains.Cells["A3:C3"].Font.Bold = true;
            gains.Cells["C4"].Formula = "=IF(A4>0,B4/A4-1,0)";
            gains.Cells["C4"].NumberFormat = "0.00%";
            gains.Names.Add("ER_DATE_ROW", "='%Gains'!$A$1:$B$1");
            gains.Names.Add("ER_FORMULA_ROW", "='%Gains'!$A$2:$B$2");
            gains.Names.Add("ER_HEADER_ROW", "='%Gains'!$A$3:$AZ$3");
            gains.Names.Add("ER_DATA", "='%Gains'!$A$4:$D$4");

            IWorksheet dashboard = workbook.Worksheets.Add();
            dashboard.Name = "Dashboard";
            dashboard.Cells["A1"].Value = dashboardTitle;
            dashboard.Cells["A1"].Font.Bold = true;
            dashboard.Names.Add("ER_WORKSHEET_TITLE", "=Dashboard!$A$1");
            info.Select();
            return workbook;
        }

        // WarehouseReportTask: the warehouse file and dates (WarehouseBehavior's Change Settings
        // button beside them), and a sheet of buckets a warehouse field (ERG, EPS Rk, RS Rk, Grp
        // Rk, A-D Rk, HGS Boxes and the custom field sheet's ER_CUSTOM_FIELD) whose count and
        // average % Chg it fills, charted by the sheet's first shape and by a Dashboard chart.
        private static void writeWarehouseMaster(string filename)
        {
            IWorkbook workbook = writeWarehouseGains("Warehouse %Gains", new object[,]
            {
                { "Template Type", "WarehouseMaster", "ER_TEMPLATE_TYPE" }, { null, null, null }, { "Warehouse xlsx", "{warehouse.xlsx}", "ER_SETTING_WAREHOUSEFILENAME" },
                { "Max lookback", 0, "ER_SETTING_MAXLOOKBACK" }, { "From date", new DateTime(2026, 11, 16).ToOADate(), "ER_SETTING_FROMDATE" },
                { "To date", new DateTime(2026, 12, 4).ToOADate(), "ER_SETTING_TODATE" },
            }, "Summary of %Gain Reports", false);
            workbook.Names.Add("ER_BUTTON_SETTINGS", "='Template Info'!$D$2:$E$3");
            object[,] ranks = new object[5, 2];
            for (int b = 0; b < 5; b++)
            {
                ranks[b, 0] = b * 20;
                ranks[b, 1] = b == 4 ? 101 : b * 20 + 20;
            }
            foreach (string rank in new[] { "ERG", "EPS Rk", "RS Rk", "Grp Rk" })
                addGainBuckets(workbook, rank, ranks, ">= From", "< To");
            addGainBuckets(workbook, "A-D Rk", new object[,] { { "A" }, { "B" }, { "C" }, { "D" }, { "E" } }, "A/D Letter Rank");
            object[,] boxes = new object[10, 1];
            for (int b = 0; b < 10; b++)
                boxes[b, 0] = b;
            addGainBuckets(workbook, "HGS Boxes", boxes, "HGS Boxes");
            IWorksheet custom = addGainBuckets(workbook, "1M Change", new object[,] { { -100, -10 }, { -10, 0 }, { 0, 10 }, { 10, 100 } }, ">= From", "< To");
            custom.Cells["F1:G1"].Value = new object[,] { { "Field", "% Pr Ch 1M" } };
            custom.Names.Add("ER_CUSTOM_FIELD", "='1M Change'!$G$1");
            workbook.SaveAs(filename, FileFormat.OpenXMLWorkbook);
            Console.WriteLine(filename);
        }

        // A bucket sheet of WarehouseReportTask: its rows (bounds or labels) under the header, then
        // Count and Avg % Chg, charted on the sheet and on the Dashboard (the sixth chart there,
        // HGS Boxes', is the one the task scales).
        private static IWorksheet addGainBuckets(IWorkbook workbook, string name, object[,] rows, params string[] labels)
        {
            IWorksheet sheet = workbook.Worksheets.Add();
            sheet.Name = name;
            sheet.Cells["A1"].Value = name + " vs. %Gain";
            int count = rows.GetLength(0), last = labels.Length + 1;
            string q = "'" + name + "'!";
            string col(int c) => ((char)('A' + c)).ToString();
            for (int c = 0; c <= last; c++)
                sheet.Cells[2, c].Value = c < labels.Length ? labels[c] : c == last ? "Avg % Chg" : "Count";
            sheet.Cells[2, 0, 2, last].Font.Bold = true;
            sheet.Cells[3, 0, 2 + count, labels.Length - 1].Value = rows;
            sheet.Cells[3, last, 2 + count, last].NumberFormat = "0.00%";
            sheet.Names.Add("ER_HEADER_ROW", "=" + q + "$A$3:$" + col(last) + "$3");
            sheet.Names.Add("ER_DATA", "=" + q + "$A$4:$" + col(last) + "$" + (3 + count));
            IWorksheet dashboard = workbook.Worksheets["Dashboard"];
            int index = dashboard.Shapes.Count;
            foreach (var shape in new[] { sheet.Shapes.AddChart(300, 30, 480, 300), dashboard.Shapes.AddChart(index % 2 * 500, 40 + index / 2 * 320, 480, 300) })
            {
                var series = shape.Chart.SeriesCollection.Add();
                series.Name = "Avg % Chg";
                series.Values = "=" + q + "$" + col(last) + "$4:$" + col(last) + "$" + (3 + count);
                series.XValues = "=" + q + "$A$4:$A$" + (3 + count);
            }
            return sheet;
        }

        // WarehouseReturnsTask: from the warehouse's date to the end date (the dates and file
        // WarehouseReturnsBehavior's Change Settings button edits). Bucket Definitions gives a
        // field's buckets (a sheet copied from BucketSheet Template, charted in the Chart Style
        // named there where the template's Chart Placeholder stands, and on the Dashboard's chart
        // of its name) and ER_DATA_GROUPS the fields grouped on a copy of GroupSheet Template (its
        // Industry sheet shown first); each sheet lists a picked row's stocks in its detail table.
        private static void writeWarehouseReturns(string filename)
        {
            IWorkbook workbook = writeWarehouseGains("Warehouse Look Forward", new object[,]
            {
                { "Template Type", "WarehouseReturns", "ER_TEMPLATE_TYPE" }, { null, null, null }, { "Warehouse xlsx", "{warehouse.xlsx}", "ER_SETTING_WAREHOUSEFILENAME" },
                { "Max lookback", 0, "ER_SETTING_MAXLOOKBACK" }, { "From date", new DateTime(2026, 12, 4).ToOADate(), "ER_SETTING_FROMDATE" },
                { "To date", new DateTime(2026, 12, 11).ToOADate(), "ER_SETTING_TODATE" },
            }, "Look Forward", true);
            workbook.Names.Add("ER_BUTTON_SETTINGS", "='Template Info'!$D$2:$E$3");
            workbook.Worksheets.Add().Name = "Parameters";

            IWorksheet defs = workbook.Worksheets.Add();
            defs.Name = "Bucket Definitions";
            defs.Cells["A3:F4"].Value = new object[,] { { "Field Name", "Range", "# Buckets", "Include Below", "Include Above", "Chart Style" }, { "% Pr Ch 1D", "-2-2", 2, 1, 1, "Bars" } };
            defs.Cells["H3:H4"].Value = new object[,] { { "Group Sheets" }, { "Industry" } };
            defs.Cells["A3:H3"].Font.Bold = true;
            defs.Names.Add("ER_HEADER_ROW", "='Bucket Definitions'!$A$3:$F$3");
            defs.Names.Add("ER_DATA", "='Bucket Definitions'!$A$4:$F$4");
            defs.Names.Add("ER_DATA_GROUPS", "='Bucket Definitions'!$H$4");
            var style = defs.Shapes.AddChart(10, 100, 400, 250);
            style.Name = "Bars";
            style.Chart.SeriesCollection.Add().Name = "Avg % Chg";

            addAnalysisTemplate(workbook, "BucketSheet Template", ">= From", "< To", "Range", "Count", "Avg % Chg");
            addAnalysisTemplate(workbook, "GroupSheet Template", "Group", "Count", "Avg % Chg");
            workbook.Worksheets["Dashboard"].Shapes.AddChart(10, 40, 480, 300).Name = "% Pr Ch 1D";
            workbook.SaveAs(filename, FileFormat.OpenXMLWorkbook);
            Console.WriteLine(filename);
        }

        // The sheet a bucket or group sheet is copied from: the field (ER_FIELD_NAME), the header
        // and its one data row, and the detail table of the stocks of a picked row.
        private static void addAnalysisTemplate(IWorkbook workbook, string name, params string[] headers)
        {
            IWorksheet sheet = workbook.Worksheets.Add();
            sheet.Name = name;
            string q = "'" + name + "'!";
            int last = headers.Length - 1, detail = headers.Length + 1;
            string col(int c) => ((char)('A' + c)).ToString();
            sheet.Cells["A1"].Value = "Field";
            sheet.Names.Add("ER_FIELD_NAME", "=" + q + "$B$1");
            for (int c = 0; c < headers.Length; c++)
                sheet.Cells[2, c].Value = headers[c];
            // The columns' format holds for every row the task writes (it pastes formulas only).
            sheet.Cells[3, last].EntireColumn.NumberFormat = "0.00%";
            sheet.Names.Add("ER_HEADER_ROW", "=" + q + "$A$3:$" + col(last) + "$3");
            sheet.Names.Add("ER_DATA", "=" + q + "$A$4:$" + col(last) + "$4");
            sheet.Cells[2, detail, 2, detail + 2].Value = new object[,] { { "Symb", "Name", "% Chg" } };
            sheet.Cells[3, detail + 2].EntireColumn.NumberFormat = "0.00%";
            sheet.Cells[2, 0, 2, detail + 2].Font.Bold = true;
            sheet.Names.Add("ER_DETAIL_NAME", "=" + q + "$" + col(detail) + "$1");
            sheet.Names.Add("ER_HEADER_ROW_DETAIL", "=" + q + "$" + col(detail) + "$3:$" + col(detail + 2) + "$3");
            sheet.Names.Add("ER_DATA_DETAIL", "=" + q + "$" + col(detail) + "$4:$" + col(detail + 2) + "$4");
            if (headers[0] == ">= From")
                sheet.Shapes.AddChart(10, 100, 400, 250).Name = "Chart Placeholder";
        }

        // WarehouseDashboardTask.GenerateScreenWorksheets: the hidden sheet each AI screen is
        // copied from (its title, description and matches, the Data columns under the header row,
        // the screen's own fields at Extra Cols), added to the shipped dashboard template; and
        // AddScreenHyperlinks' list of the screens on AI Analysis (a link and description a row).
        private static void addAIScreenTemplate(string filename)
        {
            IWorkbook workbook = Factory.GetWorkbook(filename);
            IWorksheet analysis = workbook.Worksheets["AI Analysis"];
            if (analysis.Names["ER_HEADER_ROW"] == null)
            {
                analysis.Cells["A5:B5"].Value = new object[,] { { "Name", "Description" } };
                analysis.Cells["A5:B5"].Font.Bold = true;
                analysis.Names.Add("ER_HEADER_ROW", "='AI Analysis'!$A$5:$B$5");
                analysis.Names.Add("ER_DATA", "='AI Analysis'!$A$6:$B$6");
            }
            if (workbook.Worksheets["AI Screen Template"] == null)
                addScreenSheet(workbook);
            workbook.Worksheets["Template Info"].Select();
            workbook.SaveAs(filename, FileFormat.OpenXMLWorkbook);
            Console.WriteLine(filename);
        }

        private static void addScreenSheet(IWorkbook workbook)
        {
            IWorksheet screen = workbook.Worksheets.Add();
            screen.Name = "AI Screen Template";
            screen.Cells["A1"].Font.Bold = true;
            screen.Names.Add("ER_SCREEN_TITLE", "='AI Screen Template'!$A$1");
            screen.Names.Add("ER_SCREEN_DESCRIPTION", "='AI Screen Template'!$A$2");
            screen.Names.Add("ER_SCREEN_MATCHES", "='AI Screen Template'!$A$3");
            screen.Cells["A5:D5"].Value = new object[,] { { "Symb", "Name", "Sector", "Extra Cols" } };
            screen.Cells["A5:D5"].Font.Bold = true;
            screen.Names.Add("ER_HEADER_ROW", "='AI Screen Template'!$A$5:$D$5");
            screen.Names.Add("ER_DATA", "='AI Screen Template'!$A$6:$D$6");
            screen.Visible = SheetVisibility.Hidden;
        }

        // ExcelWarehouseFieldExtractorTask: the extract-fields file it reads from Template Info.
        private static void writeWarehouseFieldExtractor(string filename)
        {
            IWorkbook workbook = Factory.GetWorkbook();
            workbook.Worksheets[0].Name = "Values";
            addTemplateInfo(workbook, "WarehouseFieldExtractor", "Fields to extract", "{FieldsToExtractConfig.xlsx}", "ER_SETTING_EXTRACTFIELDS_FILE");
            workbook.SaveAs(filename, FileFormat.OpenXMLWorkbook);
            Console.WriteLine(filename);
        }
    

        // CreatePctBBucketsReportTask: the csv's bucket counts pasted on %B Bucket Data from row
        // 2, their shares (B:M), count (N) and the shares below and above .5 (O:P) on %B Buckets,
        // filled down from row 2; on Point Score (filled down from row 51) the counts above .5
        // (+Score), below (-Score), their shares, the index's close (ERF_1 on the index ERS_1),
        // its %B(20, 2) and that %B less .5; the Charts sheet's bucket and pie charts with the
        // cursor, date and title cells, and the chart sheets Point Score Chart and %B Overlay with
        // the series the task names. The template rows the task clears stand on Parameters.
        private static void writeCreatePctBBuckets(string filename)
        {
            IWorkbook workbook = Factory.GetWorkbook();
            IWorksheet charts = workbook.Worksheets[0];
            charts.Name = "Charts";
            charts.Cells["A1"].Value = "%B Buckets";
            charts.Cells["A3"].Value = "Date";
            charts.Cells["B3"].NumberFormat = "yyyy-mm-dd";
            charts.Cells["A4"].Value = "Row";
            workbook.Names.Add("ER_WORKSHEET_TITLE", "=Charts!$A$1");
            workbook.Names.Add("VIEWING_DATE", "=Charts!$B$3");
            workbook.Names.Add("ROW_CURSOR", "=Charts!$B$4");
            workbook.Names.Add("PREV_DATE", "=Charts!$D$3");
            workbook.Names.Add("NEXT_DATE", "=Charts!$F$3");
            workbook.Names.Add("SET_DATE", "=Charts!$H$3");
            var buckets = charts.Shapes.AddChart(10, 80, 480, 280);
            buckets.Name = "%B Buckets";
            buckets.Chart.SeriesCollection.Add().Name = "%";
            var pie = charts.Shapes.AddChart(500, 80, 300, 280);
            pie.Name = "%B Pie";
            pie.Chart.SeriesCollection.Add().Name = "Series1";

            string[] headers = { "<0", "0-10", "10-20", "20-30", "30-40", "40-50", "50-60", "60-70", "70-80", "80-90", "90-100", ">100" };
            IWorksheet data = workbook.Worksheets.Add();
            data.Name = "%B Bucket Data";
            data.Cells["A1"].Value = "Date";
            IWorksheet shares = workbook.Worksheets.Add();
            shares.Name = "%B Buckets";
            shares.Cells["A1"].Value = "Date";
            shares.Cells["A2"].Formula = "='%B Bucket Data'!A2";
            for (int i = 0; i < headers.Length; i++)
            {
                data.Cells[0, i + 1].Value = headers[i];
                shares.Cells[0, i + 1].Value = headers[i];
                string col = ((char)('B' + i)).ToString();
                shares.Cells[1, i + 1].Formula = $"=IF(SUM('%B Bucket Data'!$B2:$M2)>0,'%B Bucket Data'!{col}2/SUM('%B Bucket Data'!$B2:$M2),0)";
            }
            shares.Cells["N1"].Value = "Count";
            shares.Cells["N2"].Formula = "=SUM('%B Bucket Data'!B2:M2)";
            shares.Cells["O1"].Value = "Below .5";
            shares.Cells["O2"].Formula = "=SUM(B2:G2)";
            shares.Cells["P1"].Value = "Above .5";
            shares.Cells["P2"].Formula = "=SUM(H2:M2)";
            data.Cells["A2"].NumberFormat = shares.Cells["A2"].NumberFormat = "yyyy-mm-dd";
            data.Cells["B2:M2"].NumberFormat = "0";
            shares.Cells["B2:M2"].NumberFormat = shares.Cells["O2:P2"].NumberFormat = "0.0%";
            workbook.Names.Add("PBBD_TMPL_ROW", "='%B Bucket Data'!$A$2:$M$2");

            IWorksheet score = workbook.Worksheets.Add();
            score.Name = "Point Score";
            score.Cells["A1"].Value = "Date";
            score.Cells["B1"].Value = "SPY";
            score.Cells["N1"].Value = "Count";
            score.Cells["P1"].Value = "+Score";
            score.Cells["Q1"].Value = "-Score";
            score.Cells["R1"].Value = ">.5 %B";
            score.Cells["S1"].Value = "<.5 %B";
            score.Cells["U1"].Value = "CLOSE";
            score.Cells["W1"].Value = "%B";
            score.Cells["X1"].Value = "%B - .5";
            workbook.Names.Add("ERS_1", "='Point Score'!$B$1");
            score.Names.Add("ER_SYMBOL", "='Point Score'!$B$1");
            score.Names.Add("ER_DATE_COL", "='Point Score'!$A$2");
            score.Names.Add("ERF_1", "='Point Score'!$U$1");
            for (int row = 2; row <= 51; row++)
            {
                score.Cells["A" + row].Formula = $"='%B Buckets'!A{row}";
                score.Cells["N" + row].Formula = $"='%B Buckets'!N{row}";
                score.Cells["P" + row].Formula = $"=SUM('%B Bucket Data'!H{row}:M{row})";
                score.Cells["Q" + row].Formula = $"=-SUM('%B Bucket Data'!B{row}:G{row})";
                score.Cells["R" + row].Formula = $"='%B Buckets'!P{row}";
                score.Cells["S" + row].Formula = $"='%B Buckets'!O{row}";
                if (row < 21)
                    continue;
                string closes = $"U{row - 19}:U{row}";
                score.Cells["W" + row].Formula = $"=IF(STDEVP({closes})>0,(U{row}-AVERAGE({closes})+2*STDEVP({closes}))/(4*STDEVP({closes})),0)";
                score.Cells["X" + row].Formula = $"=W{row}-0.5";
            }
            score.Cells["A2:A51"].NumberFormat = "yyyy-mm-dd";
            score.Cells["R2:S51"].NumberFormat = "0.0%";
            score.Cells["U2:X51"].NumberFormat = "0.00";

            IWorksheet parameters = workbook.Worksheets.Add();
            parameters.Name = "Parameters";
            parameters.Cells["A1"].Value = "Symbol List";
            parameters.Names.Add("PARAM_LISTNAME", "=Parameters!$B$1");
            parameters.Cells["A3"].Value = "Row formats";
            workbook.Names.Add("PBB_TMPL_ROW", "=Parameters!$A$4:$P$4");
            workbook.Names.Add("PS_TMPL_ROW", "=Parameters!$A$5:$X$5");
            addTemplateInfo(workbook, "CreatePctBBucketsReport");
            workbook.SaveAs(filename, FileFormat.OpenXMLWorkbook);

            // The chart sheets, which the stand-in cannot add, through EPPlus itself.
            using (var package = new OfficeOpenXml.ExcelPackage(new FileInfo(filename)))
            {
                string[][] series = { new[] { "Point Score Chart", "Index", "Index %B", "+Score", "-Score" }, new[] { "%B Overlay", "Index", "Index %B", ">.5 %B", "<.5 %B" } };
                foreach (string[] sheet in series)
                {
                    var chart = package.Workbook.Worksheets.AddChart(sheet[0], OfficeOpenXml.Drawing.Chart.eChartType.Line).Chart;
                    for (int i = 1; i < sheet.Length; i++)
                        chart.Series.Add("'Point Score'!$U$51", "'Point Score'!$A$51").Header = sheet[i];
                }
                package.Save();
            }
            Console.WriteLine(filename);
        }
    

        // ExcelPctBMigrationTask (PctBMigrationTemplateWrapper): the twelve buckets on Settings
        // (title, number, lower and upper limit) with the dashboard chart model
        // InflowOutflowBuckets; %B Buckets (date, counts B:M, total N, below and above .5 O:P,
        // shares R:AC and AE:AF) and Inflow Outflow Buckets (date, counts B:M, total N, the
        // task's below/in/above sums O:Q and AE:AG, shares S:AD), each with a sample row the task
        // deletes and the formulas it copies to each row; the 12 by 12 migration grid with its
        // total at O47 on MigrationSummaryCount and MigrationSummary%, the dashboard's charts and
        // widget, and the count-or-percent switch and row cursor on Parameters.
        private static void writePctBMigration(string filename)
        {
            IWorkbook workbook = Factory.GetWorkbook();
            IWorksheet settings = workbook.Worksheets[0];
            settings.Name = "Settings";
            string[] titles = { "<0", ".1", ".2", ".3", ".4", ".5", ".6", ".7", ".8", ".9", "1", ">1" };
            string[] columns = { "Bucket", "Number", "Lower", "Upper" };
            for (int c = 0; c < columns.Length; c++)
                settings.Cells[0, c].Value = columns[c];
            for (int i = 0; i < 12; i++)
            {
                settings.Cells[i + 1, 0].Value = titles[i];
                settings.Cells[i + 1, 1].Value = i;
                if (i > 0)
                    settings.Cells[i + 1, 2].Value = i < 11 ? (i - 1) / 10.0 : 1.0;
                if (i < 11)
                    settings.Cells[i + 1, 3].Value = i / 10.0;
            }
            settings.Names.Add("ER_SETTING_BUCKETDEFINITION", "=Settings!$A$1:$D$13");
            var model = settings.Shapes.AddChart(300, 10, 400, 250);
            model.Name = "InflowOutflowBuckets";
            model.Chart.SeriesCollection.Add().Name = "Series1";

            foreach (string name in new[] { "%B Buckets", "Inflow Outflow Buckets" })
            {
                bool flows = name != "%B Buckets";
                IWorksheet sheet = workbook.Worksheets.Add();
                sheet.Name = name;
                sheet.Cells["A1"].Value = "Date";
                sheet.Cells["A2"].NumberFormat = "yyyy-mm-dd";
                sheet.Cells["B2:M2"].NumberFormat = "0";
                sheet.Cells["N1"].Value = "Total";
                sheet.Cells["N2"].Formula = "=SUM(B2:M2)";
                int shares = flows ? 18 : 17;
                for (int i = 0; i < 12; i++)
                {
                    sheet.Cells[0, shares + i].Formula = "=" + (char)('B' + i) + "$1";
                    sheet.Cells[1, shares + i].Formula = $"=IF($N2>0,{(char)('B' + i)}2/$N2,0)";
                    sheet.Cells[1, shares + i].NumberFormat = "0%";
                }
                string quote = "'" + name + "'!";
                sheet.Names.Add("ER_HEADER_ROW", "=" + quote + "$1:$1");
                sheet.Names.Add("ER_DATE_COL", "=" + quote + "$A:$A");
                sheet.Names.Add("ER_BUCKET_COL", "=" + quote + "$B:$B");
                sheet.Names.Add("ER_DATA", "=" + quote + "$A$2:$AG$2");
                if (flows)
                {
                    sheet.Cells["O1"].Value = "Below";
                    sheet.Cells["P1"].Value = "In";
                    sheet.Cells["Q1"].Value = "Above";
                    sheet.Cells["AE1"].Value = "Below %";
                    sheet.Cells["AF1"].Value = "In %";
                    sheet.Cells["AG1"].Value = "Above %";
                    sheet.Names.Add("ER_GTLTEQ_COUNT", "=" + quote + "$O$1:$Q$1");
                    sheet.Names.Add("ER_GTLTEQ_PCT", "=" + quote + "$AE$1:$AG$1");
                    sheet.Names.Add("ER_FORMULA_RANGE", "=" + quote + "$N$2:$AD$2");
                    continue;
                }
                sheet.Cells["O1"].Value = "Below .5";
                sheet.Cells["O2"].Formula = "=SUM(B2:G2)";
                sheet.Cells["P1"].Value = "Above .5";
                sheet.Cells["P2"].Formula = "=SUM(H2:M2)";
                sheet.Cells["AE1"].Value = "Below .5 %";
                sheet.Cells["AE2"].Formula = "=IF($N2>0,O2/$N2,0)";
                sheet.Cells["AF1"].Value = "Above .5 %";
                sheet.Cells["AF2"].Formula = "=IF($N2>0,P2/$N2,0)";
                sheet.Names.Add("ER_FORMULA_RANGE", "=" + quote + "$N$2:$AF$2");
            }

            // From bucket a row (B35:B46), to bucket a column (C34:N34); total at O47.
            foreach (string name in new[] { "MigrationSummaryCount", "MigrationSummary%" })
            {
                IWorksheet sheet = workbook.Worksheets.Add();
                sheet.Name = name;
                string quote = "'" + name + "'!";
                sheet.Cells["B33"].Value = name == "MigrationSummaryCount" ? "From / To (count)" : "From / To (%)";
                for (int i = 0; i < 12; i++)
                {
                    sheet.Cells[33, i + 2].Value = titles[i];
                    sheet.Cells[34 + i, 1].Value = titles[i];
                    sheet.Cells[34 + i, 14].Formula = $"=SUM(C{35 + i}:N{35 + i})";
                    sheet.Cells[46, i + 2].Formula = $"=SUM({(char)('C' + i)}35:{(char)('C' + i)}46)";
                }
                sheet.Cells["B47"].Value = "Total";
                sheet.Cells["O34"].Value = "Total";
                sheet.Cells["O47"].Formula = "=SUM(C35:N46)";
                sheet.Cells["C35:O47"].NumberFormat = name == "MigrationSummaryCount" ? "0" : "0%";
                sheet.Names.Add("MIGRATION_DATA", "=" + quote + "$C$35:$N$46");
                sheet.Names.Add("MIGRATION_WIDGET", "=" + quote + "$B$33:$O$47");
            }

            IWorksheet dashboard = workbook.Worksheets.Add();
            dashboard.Name = "Dashboard";
            dashboard.Cells["A1"].Value = "%B Migration";
            dashboard.Cells["A2"].Value = "Date";
            dashboard.Cells["B2"].NumberFormat = "yyyy-mm-dd";
            dashboard.Names.Add("VIEWING_DATE", "=Dashboard!$B$2");
            dashboard.Names.Add("MIGRATION_WIDGET", "=Dashboard!$B$40:$O$54");
            var buckets = dashboard.Shapes.AddChart(50, 40, 450, 300);
            buckets.Name = "%B Buckets";
            buckets.Chart.SeriesCollection.Add().Name = "Current";
            buckets.Chart.SeriesCollection.Add().Name = "Prior";
            var pie = dashboard.Shapes.AddChart(550, 40, 400, 300);
            pie.Name = "%B Pie";
            pie.Chart.SeriesCollection.Add().Name = "Series1";

            IWorksheet parameters = workbook.Worksheets.Add();
            parameters.Name = "Parameters";
            parameters.Cells["A1"].Value = "Show %";
            parameters.Cells["B1"].Value = false;
            parameters.Cells["A2"].Value = "Row";
            parameters.Names.Add("ER_SETTING_PCTORCOUNT", "=Parameters!$B$1");
            parameters.Names.Add("ROW_CURSOR", "=Parameters!$B$2");
            addTemplateInfo(workbook, "PctBMigration", "Lookback Bars", 252, "ER_SETTING_MAXLOOKBACK");
            // The report carries the template's name in this name's comment.
            workbook.Names.Add("ER_TEMPLATE_NAME", "='Template Info'!$A$1").Comment = "PctB Migration";
            workbook.SaveAs(filename, FileFormat.OpenXMLWorkbook);
            Console.WriteLine(filename);
        }
    

        // DataSeriesWorkbookWrapper's layout: on Data Series one row a symbol's data item (symbol
        // with the item in brackets, base symbol, item name, description), one column a date from
        // E, whose header 1901-01-01 marks the column the first date takes; on DataFormats the
        // number format of each item.
        private static void writeSecurityDataSeries(string filename)
        {
            IWorkbook workbook = Factory.GetWorkbook();
            IWorksheet series = workbook.Worksheets[0];
            series.Name = "Data Series";
            string[] headers = { "Symbol", "Base Symbol", "Data Name", "Description" };
            for (int c = 0; c < headers.Length; c++)
                series.Cells[0, c].Value = headers[c];
            series.Cells["E1"].Value = workbook.DateTimeToNumber(new DateTime(1901, 1, 1));
            series.Cells["E1"].NumberFormat = "yyyy-mm-dd";
            series.Names.Add("ER_HEADER_ROW", "='Data Series'!$A$1:$E$1");
            series.Names.Add("ER_DATE_ROW", "='Data Series'!$A$1:$E$1");
            series.Names.Add("ER_DATE_START_COL", "='Data Series'!$E:$E");
            series.Names.Add("ER_SYMBOL_COL", "='Data Series'!$A:$A");
            series.Names.Add("ER_BASESYMBOL_COL", "='Data Series'!$B:$B");
            series.Names.Add("ER_DATANAME_COL", "='Data Series'!$C:$C");
            series.Names.Add("ER_DESCRIPTION_COL", "='Data Series'!$D:$D");
            series.Names.Add("ER_DATA", "='Data Series'!$A$2:$E$2");
            IWorksheet formats = workbook.Worksheets.Add();
            formats.Name = "DataFormats";
            formats.Cells["A1"].Value = "Data Name";
            formats.Cells["B1"].Value = "Format";
            string[,] items = { { "BBPCTB", "0.000" }, { "BUCKETNAME", "@" }, { "BUCKETNUM", "0" } };
            for (int i = 0; i < items.GetLength(0); i++)
            {
                formats.Cells[i + 1, 0].Value = items[i, 0];
                formats.Cells[i + 1, 1].Value = items[i, 1];
                formats.Cells[i + 1, 1].NumberFormat = items[i, 1];
            }
            formats.Names.Add("ER_DATANAME_COL", "=DataFormats!$A:$A");
            formats.Names.Add("ER_DATAFORMAT_COL", "=DataFormats!$B:$B");
            formats.Names.Add("ER_DATA", "=DataFormats!$A$2:$B$4");
            workbook.SaveAs(filename, FileFormat.OpenXMLWorkbook);
            Console.WriteLine(filename);
        }
    }
}
