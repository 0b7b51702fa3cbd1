/*
 * Draws nine price bands around a long average of each bar's (OPEN + CLOSE) / 2, three two-line
 * ribbons with shaded fills, zones where whole ribbons sit apart, and optionally recolours the
 * price bars. Run sets DataProvider first and then builds everything from that provider's bars.
 * The band width comes from TR, a 60-bar average of a 30-bar ATR. Each ribbon's MAX/MIN envelope
 * feeds both the zone fills and the eighteen bar-colour series. The constructor registers five
 * parameters whose names match the fields Run reads.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
    /// <summary>
    /// Each ribbon is a midpoint average with a smoothing of that average over N2 bars. N1, N3 and
    /// N4 set the short, medium and long ribbon lengths, and N4 also sets the band centre. DALDARA
    /// picks which ribbon colours the bars.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_BF_Trends_w_ATR_Bands: FormulaBase
    {

        public double N1;
        public double N2;
        public double N3;
        public double N4;
        public double DALDARA;
        public DALDARA_HK_BF_Trends_w_ATR_Bands()
        {

            // Each call gives the name, then the default, minimum and maximum as strings. Nothing
            // keeps N1 < N3 < N4, so the short, medium and long roles hold only while the lengths
            // stay in that order, as with the defaults 3, 10 and 40.
            AddParam("N1", "3", "0", "100", "", FormulaParamType.Normal);
            AddParam("N2", "5", "0", "100", "", FormulaParamType.Normal);
            AddParam("N3", "10", "0", "100", "", FormulaParamType.Normal);
            AddParam("N4", "40", "0", "100", "", FormulaParamType.Normal);
            AddParam("DALDARA", "1", "0", "3", "", FormulaParamType.Normal);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {

            // This is set before any series is built, because every series below is derived from
            // the bars this provider supplies.
            base.DataProvider = DP;


            // Mid, Base, Cen and MA3 all hold the same N4-bar average of (OPEN + CLOSE) / 2. With
            // the default N4 that is a 40-bar average, so the band centre line and the long
            // ribbon's main line coincide.
            FormulaData Mid = SMA((OPEN + CLOSE)/2, N4);
            Mid.Name = "MID";
            Mid.SetAttrs("Width3,ColorBlue");

            FormulaData Base = (Mid).Clone();
            Base.Name = "Base";



            FormulaData A = 1 * ATR(30);
            A.Name = "A";
            FormulaData TR = MA(A,60);
            TR.Name = "TR";

            // Each band is Base plus or minus a fixed multiple of TR, mirrored about Cen. With
            // Base 100 and TR 2, UB1 to UB4 are 103.236, 105.236, 108.5 and 113.7, and LB1 to LB4
            // are 96.764, 94.764, 91.5 and 86.3.
            FormulaData UB4 = Base + 6.85 * TR;
            UB4.Name = "UB4";
            UB4.SetAttrs("width2,colorGray");
            SETTEXTVISIBLE(UB4, false);

            FormulaData UB3 = Base + 4.25 * TR;
            UB3.Name = "UB3";
            UB3.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(UB3, false);

            FormulaData UB2 = Base + 2.618 * TR;
            UB2.Name = "UB2";
            UB2.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(UB2, false);

            FormulaData UB1 = Base + 1.618 * TR;
            UB1.Name = "UB1";
            UB1.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(UB1, false);

            FormulaData Cen = (Base).Clone();
            Cen.Name = "Cen";
            Cen.SetAttrs("Width3,ColorBlue");
            SETTEXTVISIBLE(Cen, false);

            FormulaData LB1 = Base - 1.618 * TR;
            LB1.Name = "LB1";
            LB1.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(LB1, false);

            FormulaData LB2 = Base - 2.618 * TR;
            LB2.Name = "LB2";
            LB2.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(LB2, false);

            FormulaData LB3 = Base - 4.25 * TR;
            LB3.Name = "LB3";
            LB3.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(LB3, false);

            FormulaData LB4 = Base - 6.85 * TR;
            LB4.Name = "LB4";
            LB4.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(LB4, false);



            // MA3A smooths MA3 over N2 bars, and the two fills shade the gap between the lines,
            // one where MA3 is above MA3A and the other where it is below.
            FormulaData MA3 = SMA((OPEN + CLOSE) / 2, N4);
            MA3.Name = "MA3";
            MA3.SetAttrs("Width2,ColorBlue");

            FormulaData MA3A = SMA(MA3, N2);
            MA3A.Name = "MA3A";
            MA3A.SetAttrs("width2,ColorRed");

            // Both fills use strict comparisons, so a bar where MA3 equals MA3A gets neither fill.
            FormulaData MA3U = FILLRGN(MA3 > MA3A, MA3, MA3A);
            MA3U.SetAttrs("Brush#150000FF");

            FormulaData MA3D = FILLRGN(MA3A > MA3, MA3A, MA3);
            MA3D.SetAttrs("Brush#15FF0000");

            // The medium and short ribbons repeat the long ribbon's pattern with N3 and N1. Only
            // the length and the fill strings change.
            FormulaData MA2 = SMA((OPEN + CLOSE) / 2, N3);
            MA2.Name = "MA2";
            MA2.SetAttrs("Width2,ColorBlue");

            FormulaData MA2A = SMA(MA2, N2);
            MA2A.Name = "MA2A";
            MA2A.SetAttrs("width2,ColorRed");

            FormulaData MA2U = FILLRGN(MA2 > MA2A, MA2, MA2A);
            MA2U.SetAttrs("Brush#300000FF");

            FormulaData MA2D = FILLRGN(MA2A > MA2, MA2A, MA2);
            MA2D.SetAttrs("Brush#30FF0000");

            FormulaData MA1 = SMA((OPEN + CLOSE) / 2, N1);
            MA1.Name = "MA1";
            MA1.SetAttrs("Width2,ColorBlue");

            FormulaData MA1A = SMA(MA1, N2);
            MA1A.Name = "MA1A";
            MA1A.SetAttrs("width2,ColorRed");

            FormulaData MA1U = FILLRGN(MA1 > MA1A, MA1, MA1A);
            MA1U.SetAttrs("Brush#600000FF");

            FormulaData MA1D = FILLRGN(MA1A > MA1, MA1A, MA1);
            MA1D.SetAttrs("Brush#60FF0000");

            SETTEXTVISIBLE(MA1, false);
            SETTEXTVISIBLE(MA1A, false);
            SETTEXTVISIBLE(MA2, false);
            SETTEXTVISIBLE(MA2A, false);
            SETTEXTVISIBLE(MA3, false);
            SETTEXTVISIBLE(MA3A, false);

            // MAX and MIN take the top and bottom of each ribbon on every bar, whichever line is
            // higher. That lets ribbons be compared by position without regard to their direction.
            FormulaData MAX1 = MAX(MA1, MA1A);
            MAX1.Name = "MX1";

            FormulaData MIN1 = MIN(MA1, MA1A);
            MIN1.Name = "MN1";

            FormulaData MAX2 = MAX(MA2, MA2A);
            MAX2.Name = "MX2";

            FormulaData MIN2 = MIN(MA2, MA2A);
            MIN2.Name = "MN2";

            FormulaData MAX3 = MAX(MA3, MA3A);
            MAX3.Name = "MX3";

            FormulaData MIN3 = MIN(MA3, MA3A);
            MIN3.Name = "MN3";

            // BGU0 fills where the whole short ribbon sits above the whole medium ribbon, and BGD0
            // where the medium ribbon sits above the long one. For example, with MA1 11, MA1A
            // 10.5, MA2 10.2 and MA2A 10, MIN1 10.5 exceeds MAX2 10.2, so the gap from 10.2 to
            // 10.5 is filled.
            FormulaData BGU0 = FILLRGN(MIN1 > MAX2, MIN1, MAX2);
            BGU0.SetAttrs("Brush#20008000");

            FormulaData BGD0 = FILLRGN(MIN2 > MAX3, MIN2, MAX3);
            BGD0.SetAttrs("Brush#20008000");

            // GU0 and GD0 are the mirror cases, where a ribbon lies wholly below the next longer
            // one. A pair of ribbons that overlap on a bar gets neither fill of that pair.
            FormulaData GU0 = FILLRGN(MAX1 < MIN2, MAX1, MIN2);
            GU0.SetAttrs("Brush#20FFA500");

            FormulaData GD0 = FILLRGN(MAX2 < MIN3, MAX2, MIN3);
            GD0.SetAttrs("Brush#20FFA500");

            // Because of >=, an unchanged close counts as up. So on any bar with both closes
            // present, exactly one of Closeup and CloseDn holds.
            FormulaData Closeup = (CLOSE >= REF(CLOSE, 1));
            Closeup.Name = "Closeup";

            FormulaData CloseDn = (CLOSE < REF(CLOSE, 1));
            CloseDn.Name = "CloseDn";

            // Each DALDARA value selects a block of six conditions, and only the block whose value
            // matches can produce data. Any other DALDARA value, including the default range minimum
            // of 0, leaves all eighteen series as NaN and no bars are recoloured.
            FormulaData AA1 = IF(DALDARA == 1 & CLOSE < MIN1 & Closeup, STOCK, double.NaN);
            AA1.Name = "AA1";
            // Up closes get a white brush and down closes a filled brush. DarkRed, Blue and Gold
            // mark a close below, at or above, and inside the ribbon.
            AA1.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            // The three price tests cover every close once, and Closeup/CloseDn split each of
            // them, so at most one of a block's six series has data on a bar. With MIN1 10 and
            // MAX1 12: a close of 12 after 11.8 goes to AA3, 11.5 after 11.8 goes to AA6, and 9.9
            // after 9.5 goes to AA1.
            FormulaData AA2 = IF(DALDARA == 1 & CLOSE < MIN1 & CloseDn, STOCK, double.NaN);
            AA2.Name = "AA2";
            AA2.SetAttrs("width3,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            // With the ">=" here and ">= MIN" in the gold pair, a close exactly equal to MIN,
            // below MAX, is gold.
            FormulaData AA3 = IF(DALDARA == 1 & CLOSE >= MAX1 & Closeup, STOCK, double.NaN);
            AA3.Name = "AA3";
            AA3.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA4 = IF(DALDARA == 1 & CLOSE >= MAX1 & CloseDn, STOCK, double.NaN);
            AA4.Name = "AA4";
            AA4.SetAttrs("width3,MONOSTOCK,BRUSHBLUE,COLORBlue");

            FormulaData AA5 = IF(DALDARA == 1 & CLOSE < MAX1 & CLOSE >= MIN1 & Closeup, STOCK, double.NaN);
            AA5.Name = "AA5";
            AA5.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORGold");

            FormulaData AA6 = IF(DALDARA == 1 & CLOSE < MAX1 & CLOSE >= MIN1 & CloseDn, STOCK, double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width3,MONOSTOCK,BRUSHGold,COLORGold");


            // This block repeats the DALDARA 1 logic against the medium ribbon.
            FormulaData AA7 = IF(DALDARA == 2 & CLOSE < MIN2 & Closeup, STOCK, double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            FormulaData AA8 = IF(DALDARA == 2 & CLOSE < MIN2 & CloseDn, STOCK, double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width3,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            FormulaData AA9 = IF(DALDARA == 2 & CLOSE >= MAX2 & Closeup, STOCK, double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA10 = IF(DALDARA == 2 & CLOSE >= MAX2 & CloseDn, STOCK, double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width3,MONOSTOCK,BRUSHBLUE,COLORBlue");

            FormulaData AA11 = IF(DALDARA == 2 & CLOSE < MAX2 & CLOSE >= MIN2 & Closeup, STOCK, double.NaN);
            AA11.Name = "AA11";
            AA11.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORGold");

            FormulaData AA12 = IF(DALDARA == 2 & CLOSE < MAX2 & CLOSE >= MIN2 & CloseDn, STOCK, double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width3,MONOSTOCK,BRUSHGold,COLORGold");


            // This block repeats the DALDARA 1 logic against the long ribbon.
            FormulaData AA13 = IF(DALDARA == 3 & CLOSE < MIN3 & Closeup, STOCK, double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            FormulaData AA14 = IF(DALDARA == 3 & CLOSE < MIN3 & CloseDn, STOCK, double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width3,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            FormulaData AA15 = IF(DALDARA == 3 & CLOSE >= MAX3 & Closeup, STOCK, double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA16 = IF(DALDARA == 3 & CLOSE >= MAX3 & CloseDn, STOCK, double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width3,MONOSTOCK,BRUSHBLUE,COLORBlue");

            FormulaData AA17 = IF(DALDARA == 3 & CLOSE < MAX3 & CLOSE >= MIN3 & Closeup, STOCK, double.NaN);
            AA17.Name = "AA17";
            AA17.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORGold");

            FormulaData AA18 = IF(DALDARA == 3 & CLOSE < MAX3 & CLOSE >= MIN3 & CloseDn, STOCK, double.NaN);
            AA18.Name = "AA18";
            AA18.SetAttrs("width3,MONOSTOCK,BRUSHGold,COLORGold");


            SETTEXTVISIBLE(AA1, false);
            SETTEXTVISIBLE(AA2, false);
            SETTEXTVISIBLE(AA3, false);
            SETTEXTVISIBLE(AA4, false);
            SETTEXTVISIBLE(AA5, false);
            SETTEXTVISIBLE(AA6, false);
            SETTEXTVISIBLE(AA7, false);
            SETTEXTVISIBLE(AA8, false);
            SETTEXTVISIBLE(AA9, false);
            SETTEXTVISIBLE(AA10, false);
            SETTEXTVISIBLE(AA11, false);
            SETTEXTVISIBLE(AA12, false);
            SETTEXTVISIBLE(AA13, false);
            SETTEXTVISIBLE(AA14, false);
            SETTEXTVISIBLE(AA15, false);
            SETTEXTVISIBLE(AA16, false);
            SETTEXTVISIBLE(AA17, false);
            SETTEXTVISIBLE(AA18, false);

            

            // The package lists the bands, the ribbon lines and fills, the four zone fills and the
            // eighteen bar series. Mid, Base, A, TR, the MAX/MIN envelopes and Closeup/CloseDn are
            // computed but not listed.
            return new FormulaPackage(new[] { UB4,UB3,UB2,UB1,Cen,LB1,LB2,LB3,LB4,
                                              MA3,MA3A,MA3U,MA3D,MA2,MA2A,MA2U,MA2D,MA1,
                                              MA1A,MA1U,MA1D,BGU0,BGD0,GU0,GD0,
                                              AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,
                                              AA11,AA12,AA13,AA14,AA15,AA16,AA17,AA18}, "");

        }
        public override string LongName
        {
            get
            {
                // HK_BF_Trends returns this same LongName.
                return "MA";
            }
        }
        public override string Description
        {
            get
            {
                return @"DALDARA = 1 , BF Trend Short
DALDARA = 2 , BF Trend Medium
DALDARA = e , BF Trend Long
Hollow bars are up bars, Solid Bars are down bars
Blue bars are bullish Trend, Dark Red bars are bearish Trend, Yellow bars are neutral Trend";
            }
        }

    }
}
