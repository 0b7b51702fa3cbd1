/*
 * Defines three chart formulas that share one pipeline. Each picks a price series per line from a
 * Type code, takes an EMA of it scaled by a Pct factor, and takes a second EMA of the same series
 * shifted through REF by an RB bar count. The first class draws both EMA pairs and shaded regions
 * between and across them. The other two run the same setup but return only the event series where
 * MA1 crosses above or below MA2. Every Run assigns DataProvider first, before any price series is
 * used.
 */
using System.Collections.Generic;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    /// <summary>
    /// Draws two scaled EMA lines, each with a REF-shifted twin, and shades the gap inside each
    /// pair and the gap between the two pairs when they do not overlap.
    /// </summary>
    [UserCategory("HK")]
    public class HK_2_EMA_w_Ref_w_Pct_Painted_V2 : FormulaBase
    {
        /// <summary>
        /// EMA lengths in bars for the first and second line, used for both the plain and the
        /// shifted EMA of each line.
        /// </summary>
        public double N1;
        public double N2;
        /// <summary>
        /// Multipliers applied after the EMA, so a Pct of 1.2 turns an EMA of 50 into 60.
        /// </summary>
        public double PCT1;
        public double PCT2;
        /// <summary>
        /// Bar counts passed to REF to build the shifted twin of each EMA.
        /// </summary>
        public double RB1;
        public double RB2;
        /// <summary>
        /// Price-source codes read by the nested IF chains in Run.
        /// </summary>
        public double TYPE1;
        public double TYPE2;
        public HK_2_EMA_w_Ref_w_Pct_Painted_V2()
            : base()
        {
            // The string arguments read as default, lower and upper bound, so lengths default to 4
            // and 34 bars and may go up to 500.
            AddParam("N1", "4", "2", "500", "", FormulaParamType.Short);
            AddParam("N2", "34", "2", "500", "", FormulaParamType.Short);
            // Pct is limited to 0.8 through 1.2 around a default of 1, so scaling moves a line by
            // at most 20 percent either way.
            AddParam("Pct1", "1", ".8", "1.2", "", FormulaParamType.Short);
            AddParam("Pct2", "1", ".8", "1.2", "", FormulaParamType.Short);
            // RB accepts negative values down to -10; at the default of 0 the REF shift is zero,
            // each twin matches its EMA, and the fills inside each pair stay empty.
            AddParam("RB1", "0", "-10", "10", "", FormulaParamType.Short);
            AddParam("RB2", "0", "-10", "10", "", FormulaParamType.Short);
            // Type runs 1 to 8 and defaults to 5, the open/close midpoint.
            AddParam("Type1", "5", "1", "8", "", FormulaParamType.Short);
            AddParam("Type2", "5", "1", "8", "", FormulaParamType.Short);
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // Codes 1 to 4 pick open, high, low or close, 5 to 7 pick the listed averages, and
            // every other value, including 8, falls through to the four-price average; with Type1
            // = 5, open 100 and close 104 give 102.
            FormulaData data1 = IF(TYPE1 == 1, OPEN,
                IF(TYPE1 == 2, HIGH,
                IF(TYPE1 == 3, LOW,
                IF(TYPE1 == 4, CLOSE,
                IF(TYPE1 == 5, (OPEN + CLOSE) / 2,
                IF(TYPE1 == 6, (HIGH + LOW) / 2,
                IF(TYPE1 == 7, (HIGH + LOW + CLOSE) / 3, (OPEN + HIGH + LOW + CLOSE) / 4))))))); data1.Name = "Data1";
            // Same mapping as data1, driven by TYPE2 so the two lines can use different sources.
            FormulaData data2 = IF(TYPE2 == 1, OPEN,
                IF(TYPE2 == 2, HIGH,
                IF(TYPE2 == 3, LOW,
                IF(TYPE2 == 4, CLOSE,
                IF(TYPE2 == 5, (OPEN + CLOSE) / 2,
                IF(TYPE2 == 6, (HIGH + LOW) / 2,
                IF(TYPE2 == 7, (HIGH + LOW + CLOSE) / 3, (OPEN + HIGH + LOW + CLOSE) / 4))))))); data2.Name = "Data2";
            // Scaling comes after the EMA, so PCT1 moves the whole line proportionally; with EMA
            // 102 and PCT1 0.9 the plotted value is 91.8.
            FormulaData MA1 = EMA(data1, N1) * (FormulaData)PCT1; MA1.Name = "MA1"; MA1.SetAttrs("Width2,ColorBlue");
            // Same EMA length and scale as MA1 but over data1 shifted by RB1 bars, so the two
            // lines differ only by that shift.
            FormulaData MA1R = EMA(REF(data1, RB1), N1) * (FormulaData)PCT1; MA1R.Name = "MA1R"; MA1R.SetAttrs("Width2,ColorOrange");
            FormulaData MA2 = EMA(data2, N2) * (FormulaData)PCT2; MA2.Name = "MA2"; MA2.SetAttrs("Width2,ColorBlue");
            FormulaData MA2R = EMA(REF(data2, RB2), N2) * (FormulaData)PCT2; MA2R.Name = "MA2R"; MA2R.SetAttrs("Width2,ColorOrange");
            // Upper and lower edges of each pair; these are not returned and exist only to test
            // whether the two pairs overlap.
            FormulaData MX1 = MAX(MA1, MA1R); MX1.Name = "MX1";
            FormulaData MN1 = MIN(MA1, MA1R); MN1.Name = "MN1";
            FormulaData MX2 = MAX(MA2, MA2R); MX2.Name = "MX2";
            FormulaData MN2 = MIN(MA2, MA2R); MN2.Name = "MN2";
            // Each fill is active only on bars where its condition holds, so F1 and F2 split the
            // pair by which line is higher, and bars where the lines are equal get neither.
            FormulaData F1 = FILLRGN(MA1 > MA1R, MA1, MA1R); F1.SetAttrs(@"Brush#650000FF");
            FormulaData F2 = FILLRGN(MA1R > MA1, MA1R, MA1); F2.SetAttrs(@"Brush#FFFF8C00");
            FormulaData F3 = FILLRGN(MA2 > MA2R, MA2, MA2R); F3.SetAttrs(@"Brush#650000FF");
            FormulaData F4 = FILLRGN(MA2R > MA2, MA2R, MA2); F4.SetAttrs(@"Brush#70FF8C00");
            // F5 shades only when the lower edge of pair 1 is above the upper edge of pair 2,
            // meaning pair 1 sits wholly above pair 2; F6 is the mirror case with pair 1 wholly
            // below.
            FormulaData F5 = FILLRGN(MN1 > MX2, MN1, MX2); F5.SetAttrs(@"Brush#4500BFFF");
            FormulaData F6 = FILLRGN(MX1 < MN2, MX1, MN2); F6.SetAttrs(@"Brush#45FFB6C1");
            // The package holds the four lines followed by the six fills; data1, data2 and the
            // band edges are not included.
            return new FormulaPackage(new List<FormulaData>() { 
                MA1,MA1R,MA2,MA2R, 
                F1,F2,F3,F4,F5,F6 }, "");
        }
        public override string LongName { get { return "Ma's V2"; } }

        public override string Description
        {
            get
            {
                // The returned text restates the data1 and data2 selection in formula syntax, so
                // it must be edited by hand whenever the Type mapping in Run changes.
                return "Data1:=If(Type1==1,Open,If(Type1==2,High,If(Type1==3,Low,If(Type1==4,Close,If(Type1==5,(Open+Close)/2,If(Type1==6,(High+Low)/2,If(Type1==7,(High+Low+Close)/3,(Open+High+Low+Close)/4)))))));\nData2:=If(Type2==1,Open,If(Type2==2,High,If(Type2==3,Low,If(Type2==4,Close,If(Type2==5,(Open+Close)/2,If(Type2==6,(High+Low)/2,If(Type2==7,(High+Low+Close)/3,(Open+High+Low+Close)/4)))))));";
            }
        }
    }
    /// <summary>
    /// Uses the same parameters and lines as the painted class but outputs only a long-side event
    /// series.
    /// </summary>
    [UserCategory("HK")]
    public class HK_2_EMA_w_Ref_w_Pct_Painted_V2_Long_MA1XAMA2 : FormulaBase
    {
        public double N1;
        public double N2;
        public double PCT1;
        public double PCT2;
        public double RB1;
        public double RB2;
        public double TYPE1;
        public double TYPE2;
        public HK_2_EMA_w_Ref_w_Pct_Painted_V2_Long_MA1XAMA2()
            : base()
        {
            AddParam("N1", "4", "2", "500", "", FormulaParamType.Short);
            AddParam("N2", "34", "2", "500", "", FormulaParamType.Short);
            AddParam("Pct1", "1", ".8", "1.2", "", FormulaParamType.Short);
            AddParam("Pct2", "1", ".8", "1.2", "", FormulaParamType.Short);
            AddParam("RB1", "0", "-10", "10", "", FormulaParamType.Short);
            AddParam("RB2", "0", "-10", "10", "", FormulaParamType.Short);
            AddParam("Type1", "5", "1", "8", "", FormulaParamType.Short);
            AddParam("Type2", "5", "1", "8", "", FormulaParamType.Short);
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData data1 = IF(TYPE1 == 1, OPEN,
                IF(TYPE1 == 2, HIGH,
                IF(TYPE1 == 3, LOW,
                IF(TYPE1 == 4, CLOSE,
                IF(TYPE1 == 5, (OPEN + CLOSE) / 2,
                IF(TYPE1 == 6, (HIGH + LOW) / 2,
                IF(TYPE1 == 7, (HIGH + LOW + CLOSE) / 3, (OPEN + HIGH + LOW + CLOSE) / 4))))))); data1.Name = "Data1";
            FormulaData data2 = IF(TYPE2 == 1, OPEN,
                IF(TYPE2 == 2, HIGH,
                IF(TYPE2 == 3, LOW,
                IF(TYPE2 == 4, CLOSE,
                IF(TYPE2 == 5, (OPEN + CLOSE) / 2,
                IF(TYPE2 == 6, (HIGH + LOW) / 2,
                IF(TYPE2 == 7, (HIGH + LOW + CLOSE) / 3, (OPEN + HIGH + LOW + CLOSE) / 4))))))); data2.Name = "Data2";
            FormulaData MA1 = EMA(data1, N1) * (FormulaData)PCT1; MA1.Name = "MA1"; MA1.SetAttrs("Width2,ColorBlue");
            FormulaData MA1R = EMA(REF(data1, RB1), N1) * (FormulaData)PCT1; MA1R.Name = "MA1R"; MA1R.SetAttrs("Width2,ColorOrange");
            FormulaData MA2 = EMA(data2, N2) * (FormulaData)PCT2; MA2.Name = "MA2"; MA2.SetAttrs("Width2,ColorBlue");
            FormulaData MA2R = EMA(REF(data2, RB2), N2) * (FormulaData)PCT2; MA2R.Name = "MA2R"; MA2R.SetAttrs("Width2,ColorOrange");
            // CROSSABOVE marks the bars where MA1 moves from at or below MA2 to above it; this
            // event is the only series in the package.
            FormulaData Event = CROSSABOVE(MA1, MA2);
            Event.Name = "Event";
            Event.SetAttrs("Width2,ColorGreen");
            return new FormulaPackage(new List<FormulaData>() { Event }, "");
        }
        public override string LongName { get { return "Event"; } }
        public override string Description
        {
            get
            {
                return "Data1:=If(Type1==1,Open,If(Type1==2,High,If(Type1==3,Low,If(Type1==4,Close,If(Type1==5,(Open+Close)/2,If(Type1==6,(High+Low)/2,If(Type1==7,(High+Low+Close)/3,(Open+High+Low+Close)/4)))))));\nData2:=If(Type2==1,Open,If(Type2==2,High,If(Type2==3,Low,If(Type2==4,Close,If(Type2==5,(Open+Close)/2,If(Type2==6,(High+Low)/2,If(Type2==7,(High+Low+Close)/3,(Open+High+Low+Close)/4)))))));";
            }
        }
    }
    /// <summary>
    /// Mirror of the long variant that outputs the event where MA1 falls below MA2.
    /// </summary>
    [UserCategory("HK")]
    public class HK_2_EMA_w_Ref_w_Pct_Painted_V2_Short_MA1XBMA2 : FormulaBase
    {
        public double N1;
        public double N2;
        public double PCT1;
        public double PCT2;
        public double RB1;
        public double RB2;
        public double TYPE1;
        public double TYPE2;
        public HK_2_EMA_w_Ref_w_Pct_Painted_V2_Short_MA1XBMA2()
            : base()
        {
            AddParam("N1", "4", "2", "500", "", FormulaParamType.Short);
            AddParam("N2", "34", "2", "500", "", FormulaParamType.Short);
            AddParam("Pct1", "1", ".8", "1.2", "", FormulaParamType.Short);
            AddParam("Pct2", "1", ".8", "1.2", "", FormulaParamType.Short);
            AddParam("RB1", "0", "-10", "10", "", FormulaParamType.Short);
            AddParam("RB2", "0", "-10", "10", "", FormulaParamType.Short);
            AddParam("Type1", "5", "1", "8", "", FormulaParamType.Short);
            AddParam("Type2", "5", "1", "8", "", FormulaParamType.Short);
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData data1 = IF(TYPE1 == 1, OPEN,
                IF(TYPE1 == 2, HIGH,
                IF(TYPE1 == 3, LOW,
                IF(TYPE1 == 4, CLOSE,
                IF(TYPE1 == 5, (OPEN + CLOSE) / 2,
                IF(TYPE1 == 6, (HIGH + LOW) / 2,
                IF(TYPE1 == 7, (HIGH + LOW + CLOSE) / 3, (OPEN + HIGH + LOW + CLOSE) / 4))))))); data1.Name = "Data1";
            FormulaData data2 = IF(TYPE2 == 1, OPEN,
                IF(TYPE2 == 2, HIGH,
                IF(TYPE2 == 3, LOW,
                IF(TYPE2 == 4, CLOSE,
                IF(TYPE2 == 5, (OPEN + CLOSE) / 2,
                IF(TYPE2 == 6, (HIGH + LOW) / 2,
                IF(TYPE2 == 7, (HIGH + LOW + CLOSE) / 3, (OPEN + HIGH + LOW + CLOSE) / 4))))))); data2.Name = "Data2";
            FormulaData MA1 = EMA(data1, N1) * (FormulaData)PCT1; MA1.Name = "MA1"; MA1.SetAttrs("Width2,ColorBlue");
            FormulaData MA1R = EMA(REF(data1, RB1), N1) * (FormulaData)PCT1; MA1R.Name = "MA1R"; MA1R.SetAttrs("Width2,ColorOrange");
            FormulaData MA2 = EMA(data2, N2) * (FormulaData)PCT2; MA2.Name = "MA2"; MA2.SetAttrs("Width2,ColorBlue");
            FormulaData MA2R = EMA(REF(data2, RB2), N2) * (FormulaData)PCT2; MA2R.Name = "MA2R"; MA2R.SetAttrs("Width2,ColorOrange");
            // CROSSBELOW marks the bars where MA1 crosses under MA2 and is the only series
            // returned.
            FormulaData Event = CROSSBELOW(MA1, MA2);
            Event.Name = "Event";
            Event.SetAttrs("Width2,ColorRed");
            return new FormulaPackage(new List<FormulaData>() { Event }, "");
        }
        public override string LongName { get { return "Event"; } }
        public override string Description
        {
            get
            {
                return "Data1:=If(Type1==1,Open,If(Type1==2,High,If(Type1==3,Low,If(Type1==4,Close,If(Type1==5,(Open+Close)/2,If(Type1==6,(High+Low)/2,If(Type1==7,(High+Low+Close)/3,(Open+High+Low+Close)/4)))))));\nData2:=If(Type2==1,Open,If(Type2==2,High,If(Type2==3,Low,If(Type2==4,Close,If(Type2==5,(Open+Close)/2,If(Type2==6,(High+Low)/2,If(Type2==7,(High+Low+Close)/3,(Open+High+Low+Close)/4)))))));";
            }
        }
    }
}
