/*
 * Five chart indicators, each a formula class that registers integer parameters in its constructor
 * and builds plotted series in Run. Run first stores the data provider, then derives series from
 * price data (open, close) using the base class's MA, EMA, REF, cross and FML helpers. FILLRGN
 * calls shade the area between two series wherever a condition series holds, and SetAttrs strings
 * choose line width, colour, brush or dot style. Only the series placed in the returned
 * FormulaPackage array are output; the others exist as inputs or as fill boundaries.
 */
namespace VALLATRO.HK
{
    using JalveVel.Edge;
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;

    [UserCategory("HK")]
    public class HK_EMA_Bollinger_Bands_w_8OC_vs_40OC : FormulaBase
    {
        /// <summary>
        /// The fields are read in Run but never assigned in this code; each shares its name with a
        /// parameter registered in the constructor.
        /// </summary>
        public double BBD;
        public double BBL;
        public double LB;
        public double N1;
        public double N2;

        public HK_EMA_Bollinger_Bands_w_8OC_vs_40OC()
        {
            // All five parameters are integers; the two averages' lengths (N1, N2), the lag (LB)
            // and the band settings (BBL, BBD) all come from here.
            base.AddParam("BBD", "2", "0", "5", "", FormulaParamType.FP_Integer);
            base.AddParam("BBL", "20", "0", "100", "", FormulaParamType.FP_Integer);
            base.AddParam("LB", "1", "0", "50", "", FormulaParamType.FP_Integer);
            base.AddParam("N1", "8", "0", "100", "", FormulaParamType.FP_Integer);
            base.AddParam("N2", "40", "0", "500", "", FormulaParamType.FP_Integer);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Must come first, because the price series and every helper below read from the
            // provider.
            base.DataProvider = DP;
            // Average of the bar midpoint, (open+close)/2, over N1 bars.
            FormulaData data = MA(((base.O + base.C) / 2.0), N1);
            data.Name = "OC1";
            data.SetAttrs("Width2,ColorTeal");
            // Copy of OC1 shifted back LB bars, so with LB=1 each bar holds the previous bar's
            // OC1.
            FormulaData data2 = REF(data, LB);
            data2.Name = "OC1R";
            data2.SetAttrs("Width2,ColorRed");
            FormulaData data3 = MA(((base.O + base.C) / 2.0), N2);
            data3.Name = "OC2";
            data3.SetAttrs("Width2,ColorDarkBlue");
            // Where OC1 is above OC2, shade from OC2 up to the lower of OC1 and OC1R; e.g. OC1=10,
            // OC1R=9.5, OC2=9 shades 9 to 9.5.
            FormulaData data4 = FILLRGN( (data > data3), MIN(new FormulaData[] { data, data2 }), data3);
            data4.SetAttrs("Brush#5000FFFF");
            // Mirror case for OC1 below OC2: shade from OC2 down to the higher of OC1 and OC1R.
            FormulaData data5 = FILLRGN( (data < data3), MAX(new FormulaData[] { data2, data }), data3);
            data5.SetAttrs("Brush#504169E1");
            // These two fills colour the gap between OC1 and its lagged copy blue when it rose and
            // red when it fell.
            FormulaData data6 = FILLRGN( (data > data2), data, data2);
            data6.SetAttrs("Brush#FF0000FF");
            FormulaData data7 = FILLRGN( (data < data2), data, data2);
            data7.SetAttrs("Brush#FFFF0000");
            // Upper and lower Bollinger bands come from evaluating a formula expression that takes
            // the BBL length and BBD width.
            FormulaData data8 = FML(DP, "BB(BBL,BBD)[UPPER]");
            data8.Name = "BBH";
            data8.SetAttrs("Width2,ColorBlue");
            FormulaData data9 = FML(DP, "BB(BBL,BBD)[LOWER]");
            data9.Name = "BBL";
            data9.SetAttrs("Width2,ColorBlue");
            // Levels BB9 down to BB1 divide the band into tenths: lower + k*(upper-lower), so
            // upper 110 and lower 90 give BB9=108 and BB5=100.
            FormulaData data10 = (( (data8 - data9)) * (FormulaData) 0.9) + data9;
            data10.Name = "BB9";
            FormulaData data11 = (( (data8 - data9)) * (FormulaData) 0.8) + data9;
            data11.Name = "BB8";
            FormulaData data12 = (( (data8 - data9)) * (FormulaData) 0.7) + data9;
            data12.Name = "BB7";
            FormulaData data13 = (( (data8 - data9)) * (FormulaData) 0.6) + data9;
            data13.Name = "BB6";
            FormulaData data14 = (( (data8 - data9)) * (FormulaData) 0.5) + data9;
            data14.Name = "BB5";
            data14.SetAttrs("CrossDot,ColorBlue");
            FormulaData data15 = (( (data8 - data9)) * (FormulaData) 0.4) + data9;
            data15.Name = "BB4";
            FormulaData data16 = (( (data8 - data9)) * (FormulaData) 0.3) + data9;
            data16.Name = "BB3";
            FormulaData data17 = (( (data8 - data9)) * (FormulaData) 0.2) + data9;
            data17.Name = "BB2";
            FormulaData data18 = (( (data8 - data9)) * (FormulaData) 0.1) + data9;
            data18.Name = "BB1";
            // A constant 1.0 condition makes each fill hold on every bar, so ten stacked stripes
            // cover upper to lower.
            FormulaData data19 = FILLRGN(1.0, data8, data10);
            data19.SetAttrs("ExtendLR,Brush#3000FFFF");
            FormulaData data20 = FILLRGN(1.0, data10, data11);
            data20.SetAttrs("ExtendLR,Brush#35FFFF00");
            FormulaData data21 = FILLRGN(1.0, data11, data12);
            data21.SetAttrs("ExtendLR,Brush#15FF0000");
            FormulaData data22 = FILLRGN(1.0, data12, data13);
            data22.SetAttrs("ExtendLR,Brush#6598FB98");
            FormulaData data23 = FILLRGN(1.0, data13, data14);
            data23.SetAttrs("ExtendLR,Brush#3000FFFF");
            FormulaData data24 = FILLRGN(1.0, data14, data15);
            data24.SetAttrs("ExtendLR,Brush#3000FFFF");
            FormulaData data25 = FILLRGN(1.0, data15, data16);
            data25.SetAttrs("ExtendLR,Brush#6598FB98");
            FormulaData data26 = FILLRGN(1.0, data16, data17);
            data26.SetAttrs("ExtendLR,Brush#15FF0000");
            FormulaData data27 = FILLRGN(1.0, data17, data18);
            data27.SetAttrs("ExtendLR,Brush#35FFFF00");
            FormulaData data28 = FILLRGN(1.0, data18, data9);
            data28.SetAttrs("ExtendLR,Brush#3000FFFF");
            // BB5 is the only tenth level plotted as its own series; the other levels serve only
            // as stripe edges.
            return new FormulaPackage(new FormulaData[] { data, data2, data3, data4, data5, data6, data7, data8, data9, data14, data19, data20, data21, data22, data23, data24, data25, data26, data27, data28 }, "");
        }

        public override string Description =>
            "";

        public override string LongName =>
            "Plot on Price";
    }

    /// <summary>
    /// Same logic as the CrossUP class below, but flags the bars where the fast average drops below
    /// the slow one.
    /// </summary>
    [UserCategory("HK")]
    public class HK_EMA_CrossDN : FormulaBase
    {
        public double N1;
        public double N2;

        public HK_EMA_CrossDN()
        {
            base.AddParam("N1", "13", "0", "100", "", FormulaParamType.FP_Integer);
            base.AddParam("N2", "48", "0", "200", "", FormulaParamType.FP_Integer);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            base.DataProvider = DP;
            FormulaData data = EMA(base.C, N1);
            data.Name = "A";
            FormulaData data2 = EMA(base.C, N2);
            data2.Name = "B";
            // Only this event series is returned; A and B are named but not plotted.
            FormulaData data3 = CROSSBELOW(data, data2);
            data3.Name = "Event";
            return new FormulaPackage(new FormulaData[] { data3 }, "");
        }

        public override string Description =>
            "";

        public override string LongName =>
            "Event";
    }

    [UserCategory("HK")]
    public class HK_EMA_CrossUP : FormulaBase
    {
        public double N1;
        public double N2;

        public HK_EMA_CrossUP()
        {
            base.AddParam("N1", "13", "0", "100", "", FormulaParamType.FP_Integer);
            base.AddParam("N2", "48", "0", "200", "", FormulaParamType.FP_Integer);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            base.DataProvider = DP;
            FormulaData data = EMA(base.C, N1);
            data.Name = "A";
            FormulaData data2 = EMA(base.C, N2);
            data2.Name = "B";
            // True on bars where the N1-bar EMA of close moves from below to above the N2-bar EMA.
            FormulaData data3 = CROSSABOVE(data, data2);
            data3.Name = "Event";
            return new FormulaPackage(new FormulaData[] { data3 }, "");
        }

        public override string Description =>
            "";

        public override string LongName =>
            "Event";
    }

    [UserCategory("HK")]
    public class HK_EMA_Divided_EMA : FormulaBase
    {
        public double N1;
        public double N2;

        public HK_EMA_Divided_EMA()
        {
            base.AddParam("N1", "10", "0", "200", "", FormulaParamType.FP_Integer);
            base.AddParam("N2", "20", "0", "400", "", FormulaParamType.FP_Integer);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            base.DataProvider = DP;
            // Ratio of fast to slow EMA of close: above 1 when the fast average is higher, e.g.
            // 105/100 gives 1.05.
            FormulaData data = EMA(base.CLOSE, N1) / EMA(base.CLOSE, N2);
            data.SetAttrs("width2,ColorBlue");
            return new FormulaPackage(new FormulaData[] { data }, "");
        }

        public override string Description =>
            "";

        public override string LongName =>
            "Osc";
    }

    [UserCategory("HK")]
    public class HK_EMA_Pct_Bands : FormulaBase
    {
        public double N1;
        public double N2;

        public HK_EMA_Pct_Bands()
        {
            base.AddParam("N1", "10", "0", "200", "", FormulaParamType.FP_Integer);
            base.AddParam("N2", "1", "0", "100", "", FormulaParamType.FP_Integer);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            base.DataProvider = DP;
            FormulaData data = EMA(base.CLOSE, N1);
            data.Name = "M1";
            // N2 is taken as a percentage, so the default 1 becomes a band half-width of 0.01.
            FormulaData data2 = N2 / 100.0;
            data2.Name = "PCT";
            // Bands sit a fixed fraction above and below M1; M1=200 with PCT=0.01 gives UB=202 and
            // LB=198.
            FormulaData data3 = data + (data * data2);
            data3.Name = "UB";
            data3.SetAttrs("Width2,ColorGreen");
            FormulaData data4 = data - (data * data2);
            data4.Name = "LB";
            data4.SetAttrs("Width2,ColorRed");
            // Always-true condition shades the whole space between the two bands on every bar.
            FormulaData data5 = FILLRGN(1.0, data3, data4);
            data5.SetAttrs("ExtendLR,Brush#80FFA500");
            return new FormulaPackage(new FormulaData[] { data3, data4, data5 }, "");
        }

        public override string Description =>
            "";

        public override string LongName =>
            "MA's";
    }
}
