/*
 * Builds five chart formulas for the JalveVel scripting engine. Each class registers its
 * parameters in the constructor. Its Run method then binds the data provider, derives series from
 * the bar prices, and returns the ones to draw in a FormulaPackage. The first class overlays price
 * with lagged moving averages of typical price (H+L+C)/3, shaded regions between them and a band
 * around the 3-bar average split into tenths. Three oscillator classes measure where the close
 * sits inside a band around a 50-, 18- or 3-bar average. The last class shades between two
 * displaced copies of a filtered open/close midpoint.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    //category is HK
    [UserCategory("HK")]
    public class HK_PL_Dot_w_ATR_Bands_in_Tenths_3 : FormulaBase
    {
        /// <summary>
        /// Number of bars every average is shifted back by REF. The same lag is reused to decide
        /// whether an average is rising.
        /// </summary>
        public double LB;
        public HK_PL_Dot_w_ATR_Bands_in_Tenths_3()
        {
            // Registers LB under the same name as the field that Run reads. The lower bound of 0
            // is allowed here but not in the oscillator classes.
            AddParam("LB", "1", "0", "100", "", FormulaParamType.DEFAULT);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Must come first, because H, L, C and every function below read their bars through
            // DataProvider. Each D series is a moving average of typical price, shifted back LB
            // bars. For example, a bar with H=12, L=8, C=10 has a typical price of 10.
            DataProvider = DP;
            //indicators
            FormulaData D50 = REF(MA(((H + L + C) / 3), 50), LB);
            D50.Name = "D50";
            D50.SetAttrs("width2,ColorBlue");
            FormulaData D18 = REF(MA(((H + L + C) / 3), 18), LB);
            D18.Name = "D18";
            D18.SetAttrs("Width2,ColorBlue");
            FormulaData D6 = REF(MA(((H + L + C) / 3), 6), LB);
            D6.Name = "D6";
            D6.SetAttrs("Width2,ColorBlue");
            FormulaData D3 = REF(MA(((H + L + C) / 3), 3), LB);
            D3.Name = "D3";
            D3.SetAttrs("Width2,ColorBlue");
            // Compares each average with its own value LB bars earlier, so the raw comparison
            // spans 2*LB bars. A rising-or-flat bar goes to the up series, and every other bar
            // goes to the down series. The series left out gets NaN, so each one plots as a broken
            // line. With LB 0, D50 >= D50 holds on every non-NaN bar, so only D50up gets values.
            FormulaData D50up = IF((D50 >= REF(D50, LB)), D50, double.NaN);
            D50up.Name = "D50up";
            D50up.SetAttrs("colorCyan,partline,width3");
            FormulaData D50dn = IF((D50 < REF(D50, LB)), D50, double.NaN);
            D50dn.Name = "D50dn";
            D50dn.SetAttrs("colorBlue,partline,width3");
            FormulaData D18up = IF((D18 >= REF(D18, LB)), D18, double.NaN);
            D18up.Name = "D18up";
            D18up.SetAttrs("colorRed,partline,width3");
            FormulaData D18dn = IF((D18 < REF(D18, LB)), D18, double.NaN);
            D18dn.Name = "D18dn";
            D18dn.SetAttrs("colorDarkRed,partline,width3");
            FormulaData D6up = IF((D6 >= REF(D6, LB)), D6, double.NaN);
            D6up.Name = "D6up";
            D6up.SetAttrs("colorGreen,partline,width3");
            FormulaData D6dn = IF((D6 < REF(D6, LB)), D6, double.NaN);
            D6dn.Name = "D6dn";
            D6dn.SetAttrs("colorDarkGreen,partline,width3");
            FormulaData D3up = IF((D3 >= REF(D3, LB)), D3, double.NaN);
            D3up.Name = "D3up";
            D3up.SetAttrs("colorGreen,partline,width3");
            FormulaData D3dn = IF((D3 < REF(D3, LB)), D3, double.NaN);
            D3dn.Name = "D3dn";
            D3dn.SetAttrs("colorDarkGreen,partline,width3");
            // Upper and lower edge of each adjacent pair of averages. Bg3 to Bg6 fill from the
            // edge nearest the slower line rather than from either average.
            FormulaData Mx3 = MAX(D3, D6);
            Mx3.Name = "Mx3";
            FormulaData Mn3 = MIN(D3, D6);
            Mn3.Name = "Mn3";

            FormulaData Mx6 = MAX(D6, D18);
            Mx6.Name = "Mx6";
            FormulaData Mn6 = MIN(D6, D18);
            Mn6.Name = "Mn6";

            FormulaData Mx18 = MAX(D18, D50);
            Mx18.Name = "Mx18";
            FormulaData Mn18 = MIN(D18, D50);
            Mn18.Name = "Mn18";
            // The conditions are complementary, so each bar between D3 and D6 is shaded once, in a
            // color chosen by which of the two is on top.
            FormulaData Bg1 = FILLRGN((D3 >= D6), D3, D6);
            Bg1.SetAttrs("Brush#8000FFFF");
            FormulaData Bg2 = FILLRGN((D3 < D6), D3, D6);
            Bg2.SetAttrs("Brush#80FF00FF");
            // Shades only when both D3 and D6 are above D18 (Bg3) or both are below it (Bg4). For
            // example, D3=105, D6=103, D18=100 gives Mn3=103 > 100, so Bg3 fills from 103 down to
            // 100. When D18 lies between D3 and D6, neither fills.
            FormulaData Bg3 = FILLRGN((Mn3 > D18), Mn3, D18);
            Bg3.SetAttrs("Brush#15FF0000");
            FormulaData Bg4 = FILLRGN((Mx3 < D18), Mx3, D18);
            Bg4.SetAttrs("Brush#45FF0000");
            // Same test one level slower: the D6/D18 pair against D50.
            FormulaData Bg5 = FILLRGN((Mn6 > D50), Mn6, D50);
            Bg5.SetAttrs("Brush#150000FF");
            FormulaData Bg6 = FILLRGN((Mx6 < D50), Mx6, D50);
            Bg6.SetAttrs("Brush#450000FF");
            // ATR over 6 bars, then smoothed by a 3-bar average into TR, which sets the band
            // width.
            FormulaData A = (1 * ATR(6));
            A.Name = "A";
            FormulaData TR = MA(A, 3);
            TR.Name = "TR";
            // Band of 1.618*TR on each side of D3. With D3=100 and TR=2, UB4=103.236 and
            // LB4=96.764.
            FormulaData UB4 = D3 + 1.618 * TR;
            UB4.Name = "UB4";
            UB4.SetAttrs("colorViolet");
            SETTEXTVISIBLE(false);
            FormulaData LB4 = D3 - 1.618 * TR;
            LB4.Name = "LB4";
            LB4.SetAttrs("ColorViolet");
            SETTEXTVISIBLE(false);
            // Each BBk sits k tenths of the way from LB4 up to UB4. BB5 works out to (UB4+LB4)/2,
            // which is exactly D3. Continuing the example, the width is 6.472, so BB9=102.5888 and
            // BB5=100.
            FormulaData BB9 = ((UB4 - LB4) * 0.9) + LB4;
            BB9.Name = "BB9";
            FormulaData BB8 = ((UB4 - LB4) * 0.8) + LB4;
            BB8.Name = "BB8";
            FormulaData BB7 = ((UB4 - LB4) * 0.7) + LB4;
            BB7.Name = "BB7";
            FormulaData BB6 = ((UB4 - LB4) * 0.6) + LB4;
            BB6.Name = "BB6";
            FormulaData BB5 = ((UB4 - LB4) * 0.5) + LB4;
            BB5.Name = "BB5";
            // BB5 is the only tenth line returned, drawn as dots on the band's midpoint.
            BB5.SetAttrs("CrossDot,ColorBlue");
            FormulaData BB4 = ((UB4 - LB4) * 0.4) + LB4;
            BB4.Name = "BB4";
            FormulaData BB3 = ((UB4 - LB4) * 0.3) + LB4;
            BB3.Name = "BB3";
            FormulaData BB2 = ((UB4 - LB4) * 0.2) + LB4;
            BB2.Name = "BB2";
            FormulaData BB1 = ((UB4 - LB4) * 0.1) + LB4;
            BB1.Name = "BB1";
            // A constant condition of 1 fills every bar. The ten strips run contiguously from UB4
            // down to LB4, each between two adjacent tenth lines.
            FormulaData BB9a = FILLRGN(1,UB4,BB9);
            BB9a.SetAttrs("ExtendLR,Brush#3000FFFF");
            FormulaData BB8a = FILLRGN(1, BB9, BB8);
            BB8a.SetAttrs("ExtendLR,Brush#35FFFF00");
            FormulaData BB7a = FILLRGN(1, BB8, BB7);
            BB7a.SetAttrs("ExtendLR,Brush#15FF0000");
            FormulaData BB6a = FILLRGN(1, BB7, BB6);
            BB6a.SetAttrs("ExtendLR,Brush#6598FB98");
            FormulaData BB5a = FILLRGN(1, BB6, BB5);
            BB5a.SetAttrs("ExtendLR,Brush#3000FFFF");
            FormulaData BB4a = FILLRGN(1, BB5, BB4);
            BB4a.SetAttrs("ExtendLR,Brush#3000FFFF");
            FormulaData BB3a = FILLRGN(1, BB4, BB3);
            BB3a.SetAttrs("ExtendLR,Brush#6598FB98");
            FormulaData BB2a = FILLRGN(1, BB3, BB2);
            BB2a.SetAttrs("ExtendLR,Brush#15FF0000");
            FormulaData BB1a = FILLRGN(1, BB2, BB1);
            BB1a.SetAttrs("ExtendLR,Brush#35FFFF00");
            FormulaData BB0a = FILLRGN(1, BB1, LB4);
            BB0a.SetAttrs("ExtendLR,Brush#3000FFFF");
            // Only these series are handed back for drawing. The plain averages, the Mx and Mn
            // edges, A, TR and the tenth lines other than BB5 serve only as inputs.
            return new FormulaPackage(new FormulaData[] {
            D50up, D50dn, D18up, D18dn, D6up, D6dn, D3up, D3dn, Bg1,Bg2, Bg3, Bg4, Bg5, Bg6,
            UB4,LB4,BB5,BB9a,BB8a,BB7a,BB6a,BB5a,BB4a,BB3a,BB2a,BB1a, BB0a
            });
        }

        public override string LongName
        {
            get
            {
                return "Pllot on Price"; //Name shown in UI
            }
        }

        public override string Description
        {
            get
            {
                return ""; //Shown in a tooltip
            }
        }

    }
    /// <summary>
    /// Oscillator giving the close's position inside a wide band around the 50-bar typical-price
    /// average.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Pct_PL_Dot_ATR_Band_50 : FormulaBase
    {
        /// <summary>
        /// LN1 and LN2 are the lengths of the two averages of B, M1 and M2.
        /// </summary>
        public double LN1;
        public double LN2;
        /// <summary>
        /// LB has a lower bound of 1 here, so the average is always shifted back at least one bar.
        /// </summary>
        public double LB;
        public HK_Pct_PL_Dot_ATR_Band_50()
        {
            AddParam("LN1", "3", "2", "100", "", FormulaParamType.DEFAULT);
            AddParam("LN2", "5", "4", "150", "", FormulaParamType.DEFAULT);
            AddParam("LB", "1", "1", "100", "", FormulaParamType.DEFAULT);
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData D50 = REF(MA(((H + L + C) / 3), 50), LB);
            D50.Name = "D50";
            D50.SetAttrs("width2,ColorBlue");
            // ATR over 10 bars, averaged over 50 bars, with a band of 6.85*TR on each side of D50.
            FormulaData A = (1 * ATR(10));
            A.Name = "A";
            FormulaData TR = MA(A, 50);
            TR.Name = "TR";
            FormulaData UB4 = D50 + 6.85 * TR;
            UB4.Name = "UB4";
            UB4.SetAttrs("colorViolet");
            FormulaData LB4 = D50 - 6.85 * TR;
            LB4.Name = "LB4";
            LB4.SetAttrs("ColorViolet");
            // B is 0 at LB4, 1 at UB4 and 0.5 at D50, and goes outside 0..1 when the close leaves
            // the band. For example, D50=100 and TR=1 give LB4=93.15, UB4=106.85 and a width of
            // 13.7. A close of 110 then gives B = 16.85/13.7 ≈ 1.23.
            FormulaData B = (C - LB4) / (UB4 - LB4);
            B.Name = "B";
            B.SetAttrs("width2,ColorBlue");
            // Clamping B to 0..1 keeps the Bg3 and Bg4 shading between 0.5 and the band edges. Bg1
            // and Bg2 cover only the part beyond them. With B=1.23, Bg3 fills 0.5..1 and Bg1 fills
            // 1..1.23.
            FormulaData MinB = MIN(1, B);
            MinB.Name = "MinB";
            FormulaData MaxB = MAX(0, B);
            MaxB.Name = "MaxB";
            // Horizontal reference lines at the band edges (0 and 1) and at 0.3 and 0.7.
            SETHLINE(1, 0.7, 0.3, 0);
            FormulaData Bg1 = FILLRGN((B > 1), B, 1);
            Bg1.SetAttrs("Brush#80008000");
            // Bg3 and Bg4 use complementary conditions on 0.5, so every bar is shaded on one side
            // of the midline.
            FormulaData Bg2 = FILLRGN((B < 0), B, 0);
            Bg2.SetAttrs("Brush#80800000");
            FormulaData Bg3 = FILLRGN((B > 0.5), MinB, 0.5);
            Bg3.SetAttrs("Brush#300000FF");
            FormulaData Bg4 = FILLRGN((B <= 0.5), MaxB, 0.5);
            Bg4.SetAttrs("Brush#30FF7F50");
            // Both averages smooth B itself, so they share its 0..1 scale. With defaults of 3 and
            // 5, M1 follows B more closely than M2.
            FormulaData M1 = MA(B, LN1);
            M1.Name = "M1";
            M1.SetAttrs("Width2,ColorGreen");
            FormulaData M2 = MA(B, LN2);
            M2.Name = "M2";
            M2.SetAttrs("Width2,ColorRed");
            return new FormulaPackage(new FormulaData[] {
            B, Bg1, Bg2, Bg3, Bg4, M1, M2
            });
        }

        public override string LongName
        {
            get
            {
                return "Osc"; //Name shown in UI
            }
        }

        public override string Description
        {
            get
            {
                return ""; //Shown in a tooltip
            }
        }

    }
    /// <summary>
    /// Same oscillator as the 50-bar class, built on the 18-bar average. TR averages ATR(10) over
    /// 18 bars and the band is 2.618*TR on each side.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Pct_PL_Dot_ATR_Band_18 : FormulaBase
    {
        public double LN1;
        public double LN2;
        public double LB;
        public HK_Pct_PL_Dot_ATR_Band_18()
        {
            AddParam("LN1", "3", "2", "100", "", FormulaParamType.DEFAULT);
            AddParam("LN2", "5", "4", "150", "", FormulaParamType.DEFAULT);
            AddParam("LB", "1", "1", "100", "", FormulaParamType.DEFAULT);
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData D18 = REF(MA(((H + L + C) / 3), 18), LB);
            D18.Name = "D18";
            D18.SetAttrs("width2,ColorBlue");
            FormulaData A = (1 * ATR(10));
            A.Name = "A";
            FormulaData TR = MA(A, 18);
            TR.Name = "TR";
            FormulaData UB4 = D18 + 2.618 * TR;
            UB4.Name = "UB4";
            UB4.SetAttrs("colorViolet");
            FormulaData LB4 = D18 - 2.618 * TR;
            LB4.Name = "LB4";
            LB4.SetAttrs("ColorViolet");
            // With D18=100 and TR=1, the band runs 97.382 to 102.618. A close of 101 gives B =
            // 3.618/5.236 ≈ 0.69.
            FormulaData B = (C - LB4) / (UB4 - LB4);
            B.Name = "B";
            B.SetAttrs("width2,ColorBlue");
            FormulaData MinB = MIN(1, B);
            MinB.Name = "MinB";
            FormulaData MaxB = MAX(0, B);
            MaxB.Name = "MaxB";
            SETHLINE(1, 0.7, 0.3, 0);
            FormulaData Bg1 = FILLRGN((B > 1), B, 1);
            Bg1.SetAttrs("Brush#80008000");
            FormulaData Bg2 = FILLRGN((B < 0), B, 0);
            Bg2.SetAttrs("Brush#80800000");
            FormulaData Bg3 = FILLRGN((B > 0.5), MinB, 0.5);
            Bg3.SetAttrs("Brush#300000FF");
            FormulaData Bg4 = FILLRGN((B <= 0.5), MaxB, 0.5);
            Bg4.SetAttrs("Brush#30FF7F50");
            FormulaData M1 = MA(B, LN1);
            M1.Name = "M1";
            M1.SetAttrs("Width2,ColorGreen");
            FormulaData M2 = MA(B, LN2);
            M2.Name = "M2";
            M2.SetAttrs("Width2,ColorRed");
            return new FormulaPackage(new FormulaData[] {
            B, Bg1, Bg2, Bg3, Bg4, M1, M2
            });
        }

        public override string LongName
        {
            get
            {
                return "Osc"; //Name shown in UI
            }
        }

        public override string Description
        {
            get
            {
                return ""; //Shown in a tooltip
            }
        }

    }
    /// <summary>
    /// Same oscillator on the 3-bar average. It uses the band the first class draws: ATR(6)
    /// averaged over 3 bars, times 1.618. Given the same LB, B here is 0 at LB4, 1 at UB4 and 0.5
    /// at BB5, and each 0.1 step matches one of that class's tenth strips.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Pct_PL_Dot_ATR_Band_3 : FormulaBase
    {
        public double LN1;
        public double LN2;
        public double LB;
        public HK_Pct_PL_Dot_ATR_Band_3()
        {
            AddParam("LN1", "3", "2", "100", "", FormulaParamType.DEFAULT);
            AddParam("LN2", "5", "4", "150", "", FormulaParamType.DEFAULT);
            AddParam("LB", "1", "1", "100", "", FormulaParamType.DEFAULT);
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData D3 = REF(MA(((H + L + C) / 3), 3), LB);
            D3.Name = "D3";
            D3.SetAttrs("width2,ColorBlue");
            FormulaData A = (1 * ATR(6));
            A.Name = "A";
            FormulaData TR = MA(A, 3);
            TR.Name = "TR";
            FormulaData UB4 = D3 + 1.618 * TR;
            UB4.Name = "UB4";
            UB4.SetAttrs("colorViolet");
            FormulaData LB4 = D3 - 1.618 * TR;
            LB4.Name = "LB4";
            LB4.SetAttrs("ColorViolet");
            // Continuing the first class's example (LB4=96.764, width 6.472), a close of 102 gives
            // B ≈ 0.81, inside the strip between BB8 and BB9.
            FormulaData B = (C - LB4) / (UB4 - LB4);
            B.Name = "B";
            B.SetAttrs("width2,ColorBlue");
            FormulaData MinB = MIN(1, B);
            MinB.Name = "MinB";
            FormulaData MaxB = MAX(0, B);
            MaxB.Name = "MaxB";
            SETHLINE(1, 0.7, 0.3, 0);
            FormulaData Bg1 = FILLRGN((B > 1), B, 1);
            Bg1.SetAttrs("Brush#80008000");
            FormulaData Bg2 = FILLRGN((B < 0), B, 0);
            Bg2.SetAttrs("Brush#80800000");
            FormulaData Bg3 = FILLRGN((B > 0.5), MinB, 0.5);
            Bg3.SetAttrs("Brush#300000FF");
            FormulaData Bg4 = FILLRGN((B <= 0.5), MaxB, 0.5);
            Bg4.SetAttrs("Brush#30FF7F50");
            FormulaData M1 = MA(B, LN1);
            M1.Name = "M1";
            M1.SetAttrs("Width2,ColorGreen");
            FormulaData M2 = MA(B, LN2);
            M2.Name = "M2";
            M2.SetAttrs("Width2,ColorRed");
            return new FormulaPackage(new FormulaData[] {
            B, Bg1, Bg2, Bg3, Bg4, M1, M2
            });
        }

        public override string LongName
        {
            get
            {
                return "Osc"; //Name shown in UI
            }
        }

        public override string Description
        {
            get
            {
                return ""; //Shown in a tooltip
            }
        }

    }

    /// <summary>
    /// Plots two displaced copies of the same filtered open/close midpoint and shades between them.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Buttered_OC2_Dot : FormulaBase
    {
        /// <summary>
        /// N1 is the length passed to the filter. DISPLACE1 and DISPLACE2 are how many bars each
        /// copy is shifted back.
        /// </summary>
        public double N1;
        public double DISPLACE1;
        public double DISPLACE2;
        public HK_Buttered_OC2_Dot()
        {
            AddParam("N1", "3","2", "100", "", FormulaParamType.DEFAULT);
            AddParam("Displace1", "1", "0", "100", "", FormulaParamType.DEFAULT);
            AddParam("Displace2", "3", "1", "100", "", FormulaParamType.DEFAULT);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // Filters the midpoint (OPEN+CLOSE)/2 and shifts it DISPLACE1 bars. A2 repeats the
            // same filter with DISPLACE2. With the defaults 1 and 3, A2 on each bar is the value
            // A1 had two bars earlier.
            FormulaData A1BB = REF(BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), N1), DISPLACE1);
            A1BB.Name = "A1";
            A1BB.SetAttrs("width3,ColorCyan");
            FormulaData A2BB = REF(BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), N1), DISPLACE2);
            A2BB.Name = "A2";
            A2BB.SetAttrs("width3,ColorMagenta");
            // Complementary conditions: cyan where the less-shifted copy is at or above the other,
            // magenta where it is below.
            FormulaData A1adA2 = FILLRGN((A1BB >= A2BB), A1BB, A2BB);
            A1adA2.SetAttrs("Brush#4000FFFF");
            FormulaData A2adA1 = FILLRGN((A1BB < A2BB), A1BB, A2BB);
            A2adA1.SetAttrs("Brush#40FF00FF");
            // Both lines and both fills are returned, so nothing computed here is input-only.
            return new FormulaPackage(new FormulaData[] {
            A1BB, A2BB, A1adA2, A2adA1
            });
        }

        public override string LongName
        {
            get
            {
                return ""; //Name shown in UI
            }
        }

        public override string Description
        {
            get
            {
                return ""; //Shown in a tooltip
            }
        }

    }
}
