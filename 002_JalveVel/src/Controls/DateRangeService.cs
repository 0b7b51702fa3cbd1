/*
 * Keeps a table of named date ranges loaded from the PredefinedDates setting as XML, and answers
 * lookups by ID or by title. The constructor fixes the column layout and loads once. Callers later
 * call ReloadPredefinedDates, which rebuilds the rows only when the setting's text differs from
 * the text last loaded. Each row's ID comes from the row count at the moment it is inserted, so
 * IDs follow row order from zero. Lookups convert the stored From and To values through strings
 * and fall back to 1 January 1950 and today when a value cannot be parsed.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using JalveVel.Properties;

namespace JalveVel.Controls
{
	public class DateRangeService
	{
        /// <summary>
        /// The same instance is kept for the life of the service and only its rows change, so a
        /// caller holding PredefinedDates sees reloads without fetching the property again.
        /// </summary>
        private DataTable _dateTable;
        /// <summary>
        /// Setting text from the last reload, compared by value to detect a change.
        /// </summary>
        private string _lastLoadedXml;

        public event EventHandler<EventArgs>? DateRangeChanged;


        public DateRangeService()
        {
            // Initialize empty table with same structure every time
            _dateTable = new DataTable("PredefinedDate");
            _dateTable.Columns.Add("Title", typeof(string));
            _dateTable.Columns.Add("Description", typeof(string));
            _dateTable.Columns.Add("From", typeof(DateTime));
            _dateTable.Columns.Add("To", typeof(DateTime));
            _dateTable.Columns.Add("ID", typeof(int));

            _lastLoadedXml = string.Empty;
            ReloadPredefinedDates();
        }

        /// <summary>
        /// Exposes the underlying DataTable
        /// </summary>
        public DataTable PredefinedDates
        {
            get { return _dateTable; }
        }

        /// <summary>
        /// Reloads predefined dates from the configuration file only if changed.
        /// </summary>
        public bool ReloadPredefinedDates()
        {
            string current = PredefinedDatesSettings.Default.PredefinedDates;
            if (current == _lastLoadedXml)
            {
                return false; // Nothing changed, skip reload
            }

            _lastLoadedXml = current;
            // Clearing happens before parsing, so rows added with AddCustomDateRange are dropped
            // by every reload that finds changed text.
            _dateTable.Clear();

            if (!string.IsNullOrEmpty(current))
            {
                using (StringReader sr = new StringReader(current))
                {
                    // Reading into a clone gives the XML the same columns without touching the
                    // live table, and any ID in the XML is replaced below.
                    DataTable tempTbl = _dateTable.Clone();
                    tempTbl.ReadXml(sr);

                    foreach (DataRow row in tempTbl.Rows)
                    {
                        DataRow newRow = _dateTable.NewRow();
                        newRow["Title"] = row["Title"];
                        newRow["Description"] = row["Description"];
                        newRow["From"] = row["From"];
                        newRow["To"] = row["To"];
                        // The row count before adding equals this row's zero-based position, so
                        // the third row copied gets ID 2.
                        newRow["ID"] = _dateTable.Rows.Count;
                        _dateTable.Rows.Add(newRow);
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Adds a custom/overridden date range to the internal DataTable.
        /// </summary>
        public void AddCustomDateRange(string title, string description, DateTime from, DateTime to)
        {
            DataRow row = _dateTable.NewRow();
            row["Title"] = title;
            row["Description"] = description;
            row["From"] = from;
            row["To"] = to;
            // Uses the same numbering as a reload, so a custom row appended after three loaded
            // rows gets ID 3.
            row["ID"] = _dateTable.Rows.Count;
            _dateTable.Rows.Add(row);
        }

        /// <summary>
        /// Returns the From/To DateTime pair from the internal table by matching ID.
        /// </summary>
        public (DateTime FromDate, DateTime ToDate) GetDateRangeById(int id)
        {
            var row = _dateTable.Rows
                .Cast<DataRow>()
                .FirstOrDefault(row => Convert.ToInt32(row["ID"]) == id);

            if (row == null)
            {
                return (new DateTime(1950, 1, 1), DateTime.Today);
            }

            DateTime from = new DateTime(1950, 1, 1);
            DateTime to = DateTime.Today;

            // Values go through ToString and TryParse, so a DBNull cell, whose text is empty,
            // fails to parse and takes the fallback.
            if (!DateTime.TryParse(row["From"]?.ToString(), out from))
                from = new DateTime(1950, 1, 1);

            if (!DateTime.TryParse(row["To"]?.ToString(), out to))
                to = DateTime.Today;

            return (from, to);
        }

        public (DateTime from, DateTime to, int rowID)? GetDateRangeByTitle(string title)
        {
            // The title must match exactly, case included, and with duplicate titles the first row
            // wins.
            var row = _dateTable.Rows
                .Cast<DataRow>()
                .FirstOrDefault(r => r["Title"]?.ToString() == title);
            if (row == null)
            {
                return null;
            }

            DateTime from = DateTime.TryParse(row["From"]?.ToString(), out var f)
                ? f
                : new DateTime(1950, 1, 1);
            DateTime to = DateTime.TryParse(row["To"]?.ToString(), out var t)
                ? t
                : DateTime.Today;
            int id = Convert.ToInt32(row["ID"]);

            return (from, to, id);
        }


        /// <summary>
        /// Invokes any subscribers with the caller's sender and arguments.
        /// </summary>
        public void RaiseDateRangeChanged(object? sender, EventArgs e)
        {
            DateRangeChanged?.Invoke(sender, e);
        }
    }
}
