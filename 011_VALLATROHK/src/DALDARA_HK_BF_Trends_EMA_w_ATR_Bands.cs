/*
 * Draws a price overlay in one Run pass. The center is an EMA of each bar's (open+close)/2
 * midpoint, with four upper and four lower bands offset by multiples of a smoothed ATR. Three
 * EMA/signal pairs are shaded between each line and its signal and between neighboring pairs. Bars
 * that fall in one trend zone are recolored, with the DALDARA parameter picking which of the three
 * pairs classifies each close. The constructor registers the five parameters, and Run reads them
 * with the price series to build every series. Only the series placed in the returned package are
 * drawn; the rest are intermediates.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Price overlay: volatility bands around an EMA of the bar midpoint, three EMA/signal pairs
    /// with shaded trend zones, and bars recolored by the trend picked with DALDARA.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_BF_Trends_EMA_w_ATR_Bands : FormulaBase
    {
        /// <summary>
        /// N1, N3 and N4 (defaults 3, 10 and 40) are the short, medium and long EMA lengths of the
        /// bar midpoint, and N4 also sets the band center. N2 is the signal length shared by all
        /// three pairs. The field names match the names registered with AddParam in the
        /// constructor.
        /// </summary>
        public double N1;
        public double N2;
        public double N3;
        public double N4;
        /// <summary>
        /// Picks which pair's envelope classifies bars: 1 short, 2 medium, 3 long. It is compared
        /// with exact equality, so a fractional value such as 1.5 recolors nothing.
        /// </summary>
        public double DALDARA;
        /// <summary>
        /// Parameter ranges are 0 to 100 for the EMA lengths and 0 to 3 for DALDARA. DALDARA 0 matches none
        /// of the bar conditions below, so no bars are recolored.
        /// </summary>
        public DALDARA_HK_BF_Trends_EMA_w_ATR_Bands()
        {
            // The arguments are name, default, minimum and maximum. With the defaults, N1 < N3 <
            // N4, so the pairs run from fastest to slowest, and N2 = 5 smooths each of them.
            AddParam("N1", "3", "0", "100", "", FormulaParamType.FormulaUndefineParam);
            AddParam("N2", "5", "0", "100", "", FormulaParamType.FormulaUndefineParam);
            AddParam("N3", "10", "0", "100", "", FormulaParamType.FormulaUndefineParam);
            AddParam("N4", "40", "0", "100", "", FormulaParamType.FormulaUndefineParam);
            AddParam("DALDARA", "1", "0", "3", "", FormulaParamType.FormulaUndefineParam);
        }

        /// <summary>
        /// DataProvider is assigned first, ahead of every read of OPEN, CLOSE and ATR below.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData MID = EMA((OPEN + CLOSE) / 2, N4);
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");
            // Base is MID under another name, and Cen clones it again to draw the center line. MID
            // itself is not in the returned package.
            FormulaData Base = MID.Clone();
            Base.Name = "Base";
            // TR, the band unit, is the 60-bar average of the 30-bar ATR. Each band is Base plus
            // or minus a fixed multiple of TR, so the bands are symmetric. With Base 100 and TR 2,
            // UB1 is 103.236, UB2 105.236, UB3 108.5 and UB4 113.7, and LB1 to LB4 mirror these
            // below 100.
            FormulaData A = 1 * ATR(30);
            A.Name = "A";
            FormulaData TR = MA(A, 60);
            TR.Name = "TR";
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
            FormulaData Cen = Base.Clone();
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
            // MA3 repeats the MID computation (same midpoint, same N4), so the long pair's line
            // coincides with the band center.
            FormulaData MA3 = EMA((OPEN + CLOSE) / 2, N4);
            MA3.Name = "MA3";
            MA3.SetAttrs("Width2,ColorBlue");
            // Each signal is an EMA of its pair's own EMA with length N2. The two fills split on
            // strict comparisons: blue where the line is above its signal, red where the signal is
            // above. Bars where the two are equal get neither fill. The three pairs differ only in
            // their brush strings.
            FormulaData MA3A = EMA(MA3, N2);
            MA3A.Name = "MA3A";
            MA3A.SetAttrs("width2,ColorRed");
            FormulaData FILLRGNMA3 = FILLRGN(MA3 > MA3A, MA3, MA3A);
            FILLRGNMA3.SetAttrs("Brush#150000FF");
            FormulaData FILLRGNMA3RED = FILLRGN(MA3A > MA3, MA3A, MA3);
            FILLRGNMA3RED.SetAttrs("Brush#15FF0000");
            FormulaData MA2 = EMA((OPEN + CLOSE) / 2, N3);
            MA2.Name = "MA2";
            MA2.SetAttrs("Width2,ColorBlue");
            FormulaData MA2A = EMA(MA2, N2);
            MA2A.Name = "MA2A";
            MA2A.SetAttrs("width2,ColorRed");
            FormulaData FILLRGNMA2 = FILLRGN(MA2 > MA2A, MA2, MA2A);
            FILLRGNMA2.SetAttrs("Brush#300000FF");
            FormulaData FILLRGNMA2RED = FILLRGN(MA2A > MA2, MA2A, MA2);
            FILLRGNMA2RED.SetAttrs("Brush#30FF0000");
            FormulaData MA1 = EMA((OPEN + CLOSE) / 2, N1);
            MA1.Name = "MA1";
            MA1.SetAttrs("Width2,ColorBlue");
            FormulaData MA1A = EMA(MA1, N2);
            MA1A.Name = "MA1A";
            MA1A.SetAttrs("width2,ColorRed");
            FormulaData FILLRGNMA1 = FILLRGN(MA1 > MA1A, MA1, MA1A);
            FILLRGNMA1.SetAttrs("Brush#600000FF");
            FormulaData FILLRGNMA1RED = FILLRGN(MA1A > MA1, MA1A, MA1);
            FILLRGNMA1RED.SetAttrs("Brush#60FF0000");
            SETTEXTVISIBLE(MA1, false);
            SETTEXTVISIBLE(MA1A, false);
            SETTEXTVISIBLE(MA2, false);
            SETTEXTVISIBLE(MA2A, false);
            SETTEXTVISIBLE(MA3, false);
            SETTEXTVISIBLE(MA3A, false);
            // MX and MN are the upper and lower of each line/signal pair, giving each pair an
            // envelope that the band fills and bar rules compare against.
            FormulaData MX1 = MAX(MA1, MA1A);
            MX1.Name = "MX1";
            FormulaData MN1 = MIN(MA1, MA1A);
            MN1.Name = "MN1";

            FormulaData MX2 = MAX(MA2, MA2A);
            MX2.Name = "MX2";
            FormulaData MN2 = MIN(MA2, MA2A);
            MN2.Name = "MN2";

            FormulaData MX3 = MAX(MA3, MA3A);
            MX3.Name = "MX3";
            FormulaData MN3 = MIN(MA3, MA3A);
            MN3.Name = "MN3";

            // Green fills the gap where a faster pair lies wholly above the next slower one, and
            // orange where it lies wholly below. When the two envelopes overlap, neither fills.
            // For example, MN1 102 with MX2 100 fills green between 100 and 102.
            FormulaData FILLGREENBAND1 = FILLRGN(MN1 > MX2, MN1, MX2);
            FILLGREENBAND1.SetAttrs("Brush#20008000");
            FormulaData FILLGREENBAND2 = FILLRGN(MN2 > MX3, MN2, MX3);
            FILLGREENBAND2.SetAttrs("Brush#20008000");
            FormulaData FILLREDBAND1 = FILLRGN(MX1 < MN2, MX1, MN2);
            FILLREDBAND1.SetAttrs("Brush#20FFA500");
            FormulaData FILLREDBAND2 = FILLRGN(MX2 < MN3, MX2, MN3);
            FILLREDBAND2.SetAttrs("Brush#20FFA500");

            // A close equal to the previous close counts as up (>=), so on a bar where both closes
            // are defined exactly one of CupClose and CdnClose holds.
            FormulaData CupClose = CLOSE >= REF(CLOSE, 1);
            CupClose.Name = "Closeup";
            FormulaData CdnClose = CLOSE < REF(CLOSE, 1);
            CdnClose.Name = "CloseDn";
            // Each bar condition returns STOCK or NaN, so a series draws only on the bars it
            // matches. Within one DALDARA value, "below MN", "at or above MX" and "between" are built
            // not to overlap, and the up/down split halves each zone. A close exactly equal to MN
            // and below MX matches none of the three.
            FormulaData AA1 = IF((double.Parse(DALDARA.ToString()) == 1) & (CLOSE < MN1) & CupClose, STOCK, (FormulaData)double.NaN);
            AA1.Name = "AA1";
            AA1.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA2 = IF((double.Parse(DALDARA.ToString()) == 1) & (CLOSE < MN1) & CdnClose, STOCK, (FormulaData)double.NaN);
            AA2.Name = "AA2";
            AA2.SetAttrs("width3,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            FormulaData AA3 = IF((double.Parse(DALDARA.ToString()) == 1) & (CLOSE >= MX1) & CupClose, STOCK, (FormulaData)double.NaN);
            AA3.Name = "AA3";
            AA3.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA4 = IF((double.Parse(DALDARA.ToString()) == 1) & (CLOSE >= MX1) & CdnClose, STOCK, (FormulaData)double.NaN);
            AA4.Name = "AA4";
            AA4.SetAttrs("width3,MONOSTOCK,BRUSHBLUE,COLORBlue");
            FormulaData AA5 = IF((double.Parse(DALDARA.ToString()) == 1) & (CLOSE < MX1) & (CLOSE > MN1) & CupClose, STOCK, (FormulaData)double.NaN);
            AA5.Name = "AA5";
            AA5.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA6 = IF((double.Parse(DALDARA.ToString()) == 1) & (CLOSE < MX1) & (CLOSE > MN1) & CdnClose, STOCK, (FormulaData)double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width3,MONOSTOCK,BRUSHGold,COLORGold");
            // DALDARA 2 repeats the rules above against the medium pair (MN2/MX2).
            FormulaData AA7 = IF((double.Parse(DALDARA.ToString()) == 2) & (CLOSE < MN2) & CupClose, STOCK, (FormulaData)double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA8 = IF((double.Parse(DALDARA.ToString()) == 2) & (CLOSE < MN2) & CdnClose, STOCK, (FormulaData)double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width3,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            FormulaData AA9 = IF((double.Parse(DALDARA.ToString()) == 2) & (CLOSE >= MX2) & CupClose, STOCK, (FormulaData)double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA10 = IF((double.Parse(DALDARA.ToString()) == 2) & (CLOSE >= MX2) & CdnClose, STOCK, (FormulaData)double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width3,MONOSTOCK,BRUSHBLUE,COLORBlue");
            FormulaData AA11 = IF((double.Parse(DALDARA.ToString()) == 2) & (CLOSE < MX2) & (CLOSE > MN2) & CupClose, STOCK, (FormulaData)double.NaN);
            AA11.Name = "AA11";
            AA11.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA12 = IF((double.Parse(DALDARA.ToString()) == 2) & (CLOSE < MX2) & (CLOSE > MN2) & CdnClose, STOCK, (FormulaData)double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width3,MONOSTOCK,BRUSHGold,COLORGold");
            // DALDARA 3 repeats the rules against the long pair (MN3/MX3).
            FormulaData AA13 = IF((double.Parse(DALDARA.ToString()) == 3) & (CLOSE < MN3) & CupClose, STOCK, (FormulaData)double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA14 = IF((double.Parse(DALDARA.ToString()) == 3) & (CLOSE < MN3) & CdnClose, STOCK, (FormulaData)double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width3,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            FormulaData AA15 = IF((double.Parse(DALDARA.ToString()) == 3) & (CLOSE >= MX3) & CupClose, STOCK, (FormulaData)double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA16 = IF((double.Parse(DALDARA.ToString()) == 3) & (CLOSE >= MX3) & CdnClose, STOCK, (FormulaData)double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width3,MONOSTOCK,BRUSHBLUE,COLORBlue");
            FormulaData AA17 = IF((double.Parse(DALDARA.ToString()) == 3) & (CLOSE < MX3) & (CLOSE > MN3) & CupClose, STOCK, (FormulaData)double.NaN);
            AA17.Name = "AA17";
            AA17.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA18 = IF((double.Parse(DALDARA.ToString()) == 3) & (CLOSE < MX3) & (CLOSE > MN3) & CdnClose, STOCK, (FormulaData)double.NaN);
            AA18.Name = "AA18";
            AA18.SetAttrs("width3,MONOSTOCK,BRUSHGold,COLORGold");
            // All 18 recolor series are built on every run whatever DALDARA is, and the twelve
            // tied to the other two values are NaN on every bar.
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
            // The array holds the bands, then the long, medium and short pairs with their fills,
            // then the green and orange gap fills, then the 18 bar series. A, TR, MX/MN and the
            // close flags stay intermediates.
            return new FormulaPackage(new FormulaData[] { UB4, UB3, UB2, UB1, Cen, LB1, LB2, LB3, LB4,
            MA3, MA3A, FILLRGNMA3, FILLRGNMA3RED,
            MA2, MA2A, FILLRGNMA2, FILLRGNMA2RED,
            MA1, MA1A, FILLRGNMA1, FILLRGNMA1RED,
            FILLGREENBAND1, FILLGREENBAND2, FILLREDBAND1, FILLREDBAND2,
            AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16, AA17, AA18 }, "");
        }

        public override string LongName
        {
            get
            {
                return "MA";
            }
        }

        public override string Description
        {
            get
            {
                // Explains the DALDARA values and bar colors to the user; the bar colors it names
                // match the attributes set on AA1 to AA18.
                return "DALDARA = 1 , BF Trend Short\nDALDARA = 2 , BF Trend Medium\nDALDARA = e , BF Trend Long"
                       + "\nHollow bars are up bars, Solid Bars are down bars"
                       + "\nBlue bars are bullish Trend, Dark Red bars are bearish Trend, Yellow bars are neutral Trend";
            }
        }
    }
}
