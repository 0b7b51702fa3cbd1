// Stand-in for the AI market analysis server of the warehouse dashboard. The real server writes
// its analysis with a language model that can't be had here; this one writes a short plain
// narrative from the figures of the request and proposes one screen a field of its market
// statistics: the stocks at or above the field's median.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.Json;

namespace JalveVel.ReportServers
{
    public static class MarketAnalysis
    {
        /// <summary>
        /// The answer to a request body: the program posts its payload as one JSON string, taken
        /// here as it comes (quotes around the payload's own JSON). Gives
        /// {"narrative": ..., "screens": [...]}, or {"error": ...} for a payload it can't read.
        /// </summary>
        public static string Answer(string body, bool fullTier)
        {
            string payload = (body ?? "").Trim();
            if (payload.Length >= 2 && payload[0] == '"' && payload[payload.Length - 1] == '"')
                payload = payload.Substring(1, payload.Length - 2);
            JsonDocument doc;
            try
            {
                doc = JsonDocument.Parse(payload);
            }
            catch (JsonException)
            {
                return JsonSerializer.Serialize(new Dictionary<string, object> { ["error"] = "unreadable request" });
            }
            using (doc)
            {
                JsonElement root = doc.RootElement;
                StringBuilder narrative = new StringBuilder();
                narrative.Append(fullTier ? "Full market analysis" : "Market analysis");
                if (root.TryGetProperty("WarehouseDate", out JsonElement date) && date.ValueKind == JsonValueKind.String)
                    narrative.Append(" for ").Append(date.GetString());
                narrative.Append('.');
                // The statistics come as a text table: a header line, a rule, one line a field.
                var screens = new List<object>();
                if (root.TryGetProperty("MarketStats", out JsonElement stats) && stats.ValueKind == JsonValueKind.String)
                {
                    string[] lines = stats.GetString().Split('\n').Where(l => l.Trim().Length > 0).ToArray();
                    narrative.Append(" Fields reviewed: ").Append(System.Math.Max(0, lines.Length - 2)).Append('.');
                    int median = lines.Length > 0 ? System.Array.FindIndex(lines[0].Split('|'), h => h.Trim() == "Median") : -1;
                    foreach (string[] cells in lines.Skip(2).Select(l => l.Split('|')))
                    {
                        if (median > 0 && median < cells.Length && double.TryParse(cells[median].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out double value))
                            screens.Add(new Dictionary<string, object>
                            {
                                ["name"] = "Above Median " + cells[0].Trim(),
                                ["description"] = cells[0].Trim() + " at or above the median " + cells[median].Trim(),
                                ["risk_level"] = "Moderate",
                                ["criteria"] = new[] { new Dictionary<string, object> { ["field"] = cells[0].Trim(), ["operator"] = ">=", ["value"] = value } }
                            });
                    }
                }
                if (root.TryGetProperty("TodayMetrics", out JsonElement metrics) && metrics.ValueKind == JsonValueKind.Object)
                {
                    foreach (JsonProperty metric in metrics.EnumerateObject().OrderBy(p => p.Name, System.StringComparer.Ordinal))
                    {
                        if (metric.Value.ValueKind == JsonValueKind.Number)
                            narrative.Append(' ').Append(metric.Name).Append(": ")
                                .Append(metric.Value.GetDouble().ToString("0.##", CultureInfo.InvariantCulture)).Append('.');
                    }
                }
                if (root.TryGetProperty("GroupBreakdowns", out JsonElement groups) && groups.ValueKind == JsonValueKind.Object)
                    narrative.Append(" Groups reviewed: ").Append(groups.EnumerateObject().Count()).Append('.');
                return JsonSerializer.Serialize(new Dictionary<string, object>
                {
                    ["narrative"] = narrative.ToString(),
                    ["screens"] = screens
                });
            }
        }
    }
}
