/*
 * Fetches a stock screener results page by HTTP POST, rewrites its icon cells into text labels,
 * trims the stock table to five columns and saves it as an HTML file in the user reports folder.
 * DoExcelTask calls createExcelWorkbook, which runs getwebpicks and does all the string and node
 * rewriting. It then saves the HTML, saves the template workbook as the report and returns that
 * path for ReportFilename. Any exception is logged and yields a null path.
 */
using JalveVel.Core;
using HtmlAgilityPack;
using SpreadsheetGear;
using System.Net;
using HtmlDocument = HtmlAgilityPack.HtmlDocument;

namespace JalveVel.Reports
{
    internal class ExcelWebPicksTask : ExcelTask
    {
        internal ExcelWebPicksTask(IWorkbook templateWorkbook)
            : base(templateWorkbook)
        {
        }
        protected override string DisplayName
        {
            get { return "Web Picks"; }
        }

        public override Version MinRequiredTemplateLicense => new Version(2015, 6);
        protected override bool DoExcelTask()
        {
            ReportFilename = createExcelWorkbook(templateWorkbook);
            return false;
        }

        private string createExcelWorkbook(IWorkbook templateWorkbook)
        {
            try
            {
                ReportProgress(0, "Creating Spreadsheet");
                string html = getwebpicks();
                // Swaps icon cells for labelled cells by exact text match. This pattern has two
                // spaces before the closing slash and matches the segment icons L, F, D, C, I, G
                // and M. The next group's pattern has one space and matches the rating icons 5
                // down to 1. A cell whose markup differs in any character stays unchanged.
                string legendFormat = @"<td align=""center""><img src=""/09/img/icons/{0}.gif"" width=""14"" height=""16"" alt=""{0}""  /> </td>";
                string replaceFormat = @"<td align=""center"">{0}</td>";
                string legend = string.Format(legendFormat, "L");
                string replace = string.Format(replaceFormat, "Lightning Round");
                html = html.Replace(legend, replace);
                legend = string.Format(legendFormat, "F");
                replace = string.Format(replaceFormat, "Featured Stock");
                html = html.Replace(legend, replace);
                legend = string.Format(legendFormat, "D");
                replace = string.Format(replaceFormat, "Discussed Stock");
                html = html.Replace(legend, replace);
                legend = string.Format(legendFormat, "C");
                replace = string.Format(replaceFormat, "Caller's Stock");
                html = html.Replace(legend, replace);
                legend = string.Format(legendFormat, "I");
                replace = string.Format(replaceFormat, "Guest Interview");
                html = html.Replace(legend, replace);
                legend = string.Format(legendFormat, "G");
                replace = string.Format(replaceFormat, "Game Plan");
                html = html.Replace(legend, replace);
                legend = string.Format(legendFormat, "M");
                replace = string.Format(replaceFormat, "Mail Bag");
                html = html.Replace(legend, replace);


                legendFormat = @"<td align=""center""><img src=""/09/img/icons/{0}.gif"" width=""14"" height=""16"" alt=""{0}"" /> </td>";
                replaceFormat = @"<td align=""center"">{0}</td>";
                legend = string.Format(legendFormat, "5");
                replace = string.Format(replaceFormat, "Buy");
                html = html.Replace(legend, replace);
                legend = string.Format(legendFormat, "4");
                replace = string.Format(replaceFormat, "Positive Mention");
                html = html.Replace(legend, replace);
                legend = string.Format(legendFormat, "3");
                replace = string.Format(replaceFormat, "Hold");
                html = html.Replace(legend, replace);
                legend = string.Format(legendFormat, "2");
                replace = string.Format(replaceFormat, "Negative Mention");
                html = html.Replace(legend, replace);
                legend = string.Format(legendFormat, "1");
                replace = string.Format(replaceFormat, "Sell");
                html = html.Replace(legend, replace);

                HtmlDocument myHtml = new HtmlDocument();
                myHtml.LoadHtml(html);

                HtmlNode stockTable = myHtml.DocumentNode.SelectSingleNode("//table[@id='stockTable']");
                // In XPath, a path starting with // searches from the document root even when run
                // on a child node. Copying the table into its own document makes the later //
                // queries touch only the table's rows.
                HtmlDocument htmlDoc = new HtmlDocument();
                htmlDoc.LoadHtml(stockTable.OuterHtml);
                stockTable = htmlDoc.DocumentNode.SelectSingleNode("//table[@id='stockTable']");

                // Replaces each cell holding a link with a plain cell containing just the link's
                // text.
                foreach (HtmlNode myNode in stockTable.SelectNodes("//td/a"))
                {
                    HtmlNode pNode = myNode.ParentNode;
                    HtmlNode newNode = HtmlNode.CreateNode(string.Format("<td>{0}</td>", myNode.InnerText));
                    myNode.ParentNode.ParentNode.ReplaceChild(newNode, myNode.ParentNode);
                }


                // Swaps the table's first row for a five-column header: Symbol, Date, Segment,
                // Call, Price.
                HtmlNode trNode = stockTable.SelectSingleNode("//tr");
                HtmlNode newtrNode = HtmlNode.CreateNode("<tr><th>Symbol</th><th>Date</th><th>Segment</th><th>Call</th><th>Price</th></tr>");
                trNode.ParentNode.ReplaceChild(newtrNode, trNode);

                // Drops the sixth cell of every row and, below, any full-width cell spanning six
                // columns, leaving five cells to match the header.
                foreach (HtmlNode myNode in stockTable.SelectNodes("//tr/td[6]"))
                {
                    myNode.Remove();
                }
                foreach (HtmlNode myNode in stockTable.SelectNodes(@"//tr/td[@colspan='6']"))
                {
                    myNode.Remove();
                }

                DateTime dateParse;
                // A date parsed without a year takes the current year, so one later than today is
                // moved back a year. For example, month 12, day 5, parsed earlier in the year,
                // becomes month 12, day 5 of the previous year. In both branches the time part is
                // dropped and the cell is rewritten in short date form.
                foreach (HtmlNode myNode in stockTable.SelectNodes("//tr/td[2]"))
                {
                    if (DateTime.TryParse(myNode.InnerText, out dateParse))
                    {
                        if (dateParse.Date > DateTime.Now.Date)
                        {
                            dateParse = new DateTime(dateParse.Year - 1, dateParse.Month, dateParse.Day);
                        }
                        else
                        {
                            dateParse = new DateTime(dateParse.Year, dateParse.Month, dateParse.Day);
                        }
                        HtmlNode newNode = HtmlNode.CreateNode(string.Format("<td>{0}</td>", dateParse.ToShortDateString()));
                        myNode.ParentNode.ReplaceChild(newNode, myNode);

                    }

                }


                htmlDoc.Save(Path.Combine(PathResolver.UserReportsDir, "CramerPicks.html"));


                // The report saved is the template workbook itself; the rewritten table is kept
                // only in the HTML file.
                return ExcelReportsHelper.SaveExcelReport(templateWorkbook);

            }
            catch (Exception ex)
            {
                Logger.Log(ex.ToString());
                return null;
            }
        }



        /// <summary>
        /// POSTs a form-encoded query with % in every filter field, a 0 to 10000 price range, a
        /// symbol sort, the stocks view and up to 5000 rows. It returns the whole response body as
        /// one string. The relative path is resolved against ReportServersAddress.BaseAddress by
        /// Uri rules, so a base without a trailing slash loses its last path segment.
        /// </summary>
        private string getwebpicks()
        {
            HttpWebRequest webRequest = (HttpWebRequest)HttpWebRequest.Create(new Uri(new Uri(ReportServersAddress.BaseAddress), "screener/index.cfm"));

            string sWebData = "airdate=%";
            sWebData += "&called=%";
            sWebData += "&industry=%";
            sWebData += "&sector=%";
            sWebData += "&segment=%";
            sWebData += "&pricelow=0";
            sWebData += "&pricehigh=10000";
            sWebData += "&sortby=symbol";
            sWebData += "&showview=stocks";
            sWebData += "&showrows=5000";
            // ASCII covers every character in this body, and ContentLength must equal this byte
            // count.
            byte[] byteArray = System.Text.Encoding.ASCII.GetBytes(sWebData);


            webRequest.Method = "POST";
            webRequest.ContentType = "application/x-www-form-urlencoded";
            webRequest.ContentLength = byteArray.Length;
            using (Stream newStream = webRequest.GetRequestStream())
            {
                newStream.Write(byteArray, 0, byteArray.Length);
            }

            // GetResponse throws WebException for error status codes, which is then caught in
            // createExcelWorkbook.
            HttpWebResponse webResponse = (HttpWebResponse)webRequest.GetResponse();
            using (StreamReader reader = new StreamReader(webResponse.GetResponseStream()))
            {
                return reader.ReadToEnd();
            }
        }


    }
}
