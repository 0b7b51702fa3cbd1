namespace JalveVel.Edge.Scripting.DataProvider
{
    /// <summary>
    /// The intraday facts of an exchange the chart needs to place intraday bars: its time zone as
    /// hours from UTC (-5 for New York in winter).
    /// </summary>
    public class ExchangeIntraday
    {
        public double TimeZone { get; set; }
    }
}
