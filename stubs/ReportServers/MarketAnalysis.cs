// Stand-in for the AI market analysis server of the warehouse dashboard. The real server writes
// its analysis with a language model that can't be had here; this one writes a short plain
// narrative from the figures of the request and proposes no screens.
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
        /// {"narrative": ..., "screens": []}, or {"error": ...} for a payload it can't read.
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
                if (root.TryGetProperty("MarketStats", out JsonElement stats) && stats.ValueKind == JsonValueKind.String)
                {
                    int lines = stats.GetString().Split('\n').Count(l => l.Trim().Length > 0);
                    narrative.Append(" Fields reviewed: ").Append(System.Math.Max(0, lines - 2)).Append('.');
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
                    ["screens"] = new object[0]
                });
            }
        }
    }
}
