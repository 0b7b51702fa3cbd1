/*
 * Builds a chart overlay from one data provider in a single Run call. It draws price bands around
 * a one-bar-lagged moving average of (H+L+C)/3, Tenkan, Kijun and Senkou lines with shaded fills,
 * and a lagged three-bar average pair with its own fills. It also builds a KST value from four
 * smoothed ROR series. The constructor registers the numeric parameters, and Run reads their
 * values from the public fields of the same names. Run derives each series from earlier ones,
 * hides their text and returns the drawn set in one FormulaPackage, while DALDARA selects which
 * rule, if any, repaints each price bar.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{

    [UserCategory("HK")]
    public class DALDARA_HK_Pring_KST_50_65_75_100_w_IC_BB60_PL_Dots : FormulaBase
    {
        public double N1;
        public double N2;
        public double N3;
        public double TYPE1;
        /// <summary>
        /// Window for both the moving average behind MID and the STDP of CLOSE that sets the band
        /// widths.
        /// </summary>
        public double BBN;
        /// <summary>
        /// Band multipliers in STDP units: PZ1 gives the inner pair HL/LL, PZ2 the outer pair
        /// HL2/LL2.
        /// </summary>
        public double PZ1;
        public double PZ2;
        public double TENKANPERIOD;
        /// <summary>
        /// Besides the Kijun lookback, this sets the Senkou shift and half of the SenkouB range.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// Any value other than 0 turns on the Chikou series.
        /// </summary>
        public double CHIKOU_PLT;
        public double DALDARA;

        /// <summary>
        /// Each parameter is registered by name with its settings given as strings, all typed
        /// FPT_NUMERIC; for example, BBN gets 60, 10 and 100.
        /// </summary>
        public DALDARA_HK_Pring_KST_50_65_75_100_w_IC_BB60_PL_Dots()
        {
            this.AddParam("N1", "5", "2", "200", "", FormulaParamType.FPT_NUMERIC);
            this.AddParam("N2", "17", "3", "400", "", FormulaParamType.FPT_NUMERIC);
            this.AddParam("N3", "5", "2", "200", "", FormulaParamType.FPT_NUMERIC);
            this.AddParam("Type1", "5", "1", "8", "", FormulaParamType.FPT_NUMERIC);
            this.AddParam("BBN", "60", "10", "100", "", FormulaParamType.FPT_NUMERIC);
            this.AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.FPT_NUMERIC);
            this.AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.FPT_NUMERIC);
            this.AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.FPT_NUMERIC);
            this.AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.FPT_NUMERIC);
            this.AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.FPT_NUMERIC);
            this.AddParam("DALDARA", "1", "0", "3", "", FormulaParamType.FPT_NUMERIC);
        }


        public override string LongName
        {
            get
            {
                return "Bands";
            }
        }


        /// <summary>
        /// Fixed help text whose \n breaks separate a price formula line from a list of N1/N2/N3
        /// combos.
        /// </summary>
        public override string Description
        {
            get
            {
                return "Price:=If(Type1==1,Open,If(Type1==2,High,If(Type1==3,Low,If(Type1==4,Close,If(Type1==5,(Open+Close)/2,If(Type1==6,(High+Low)/2,If(Type1==7,(High+Low+Close)/3,(Open+High+Low+Close)/4)))))));\nPossible combos:\n5/17/5_\n5/35/5\n_10/70/10_\n4/34/4_\n25/85/25\n_25/175/25";
            }
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stores the provider for this run before any price series below is built.
            DataProvider = DP;

            // Each bar holds the BBN-bar average of typical price as of the previous bar, since
            // REF(..., 1) shifts it back one bar.
            FormulaData MID = REF(MA((H + L + C) / 3, BBN), 1);
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");

            // Unlike MID, the deviation is not lagged. For example, MID 100, STDP 2, PZ1 1 and PZ2
            // 2 give HL 102, LL 98, HL2 104 and LL2 96.
            FormulaData HL = MID + PZ1 * STDP(CLOSE, BBN);
            HL.Name = "HL";
            HL.SetAttrs("Width2,ColorBlack");

            FormulaData LL = MID - PZ1 * STDP(CLOSE, BBN);
            LL.Name = "LL";
            LL.SetAttrs("Width2,ColorBlack");

            FormulaData HL2 = MID + PZ2 * STDP(CLOSE, BBN);
            HL2.Name = "HL2";
            HL2.SetAttrs("Width2,ColorBlack");

            FormulaData LL2 = MID - PZ2 * STDP(CLOSE, BBN);
            LL2.Name = "LL2";
            LL2.SetAttrs("Width2,ColorBlack");

            // Turns off the text of the band lines; the lines themselves are still returned below.
            SETTEXTVISIBLE(MID, false);
            SETTEXTVISIBLE(HL, false);
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(HL2, false);
            SETTEXTVISIBLE(LL2, false);

            // Midpoint of the highest high and lowest low over TENKANPERIOD bars; a high of 110
            // and a low of 100 give 105.
            FormulaData TK = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            TK.Name = "Tenkan";
            TK.SetAttrs("ColorCyan");

            FormulaData KJ = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            KJ.Name = "Kijun";
            KJ.SetAttrs("ColorMagenta");

            // When CHIKOU_PLT is 0, every bar is NaN and nothing is drawn. Otherwise the negative
            // REF count gives each bar the close from KIJUNPERIOD bars later.
            FormulaData CKou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
            CKou.Name = "Chikou";
            CKou.SetAttrs("ColorBlack");

            // Lower and upper of the Tenkan/Kijun pair, used by the FL1/FL2 fills and by colouring
            // mode 3.
            FormulaData MnTK = MIN(TK, KJ);
            MnTK.Name = "MnTK";

            FormulaData MxTK = MAX(TK, KJ);
            MxTK.Name = "MxTK";

            FormulaData BLTK = TK >= KJ;
            BLTK.Name = "BLTK";

            FormulaData BRTK = TK < KJ;
            BRTK.Name = "BRTK";

            // Each bar carries the Tenkan/Kijun average from KIJUNPERIOD bars earlier.
            FormulaData Kjt = REF((TK + KJ) / 2, KIJUNPERIOD);
            Kjt.Name = "SenkouA";
            Kjt.SetAttrs("colorBlue");

            // With KIJUNPERIOD 26, this is the midpoint of a 52-bar high/low range, taken from 26
            // bars earlier.
            FormulaData Knt = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
            Knt.Name = "SenkouB";
            Knt.SetAttrs("Colorred");

            FormulaData MnSAB = MIN(Kjt, Knt);
            MnSAB.Name = "MnSAB";

            FormulaData MxSAB = MAX(Kjt, Knt);
            MxSAB.Name = "MxSAB";

            FormulaData BLSAB = Kjt >= Knt;
            BLSAB.Name = "BLSAB";

            FormulaData BRSAB = Kjt < Knt;
            BRSAB.Name = "BRSAB";

            // FL1 shades only where both Tenkan and Kijun sit above both Senkou lines. FL2 shades
            // only where both sit below them. When the pair overlaps the Senkou band, neither fill
            // is drawn.
            FormulaData FL1 = FILLRGN(MnTK > MxSAB, MnTK, MxSAB);
            FL1.SetAttrs("Brush#307FFF00");

            FormulaData FL2 = FILLRGN(MxTK < MnSAB, MxTK, MnSAB);
            FL2.SetAttrs("Brush#30F4A460");

            // The Senkou band is blue where SenkouA is higher and red where SenkouB is higher; on
            // bars where they are equal, neither fill applies.
            FormulaData FL3 = FILLRGN(Kjt > Knt, Kjt, Knt);
            FL3.SetAttrs("Brush#300000FF");

            FormulaData FL4 = FILLRGN(Knt > Kjt, Kjt, Knt);
            FL4.SetAttrs("Brush#30FF0000");

            // The same split applies to the Tenkan/Kijun gap, cyan when Tenkan leads and magenta
            // when Kijun leads.
            FormulaData FL5 = FILLRGN(TK > KJ, TK, KJ);
            FL5.SetAttrs("Brush#3500FFFF");

            FormulaData FL6 = FILLRGN(KJ > TK, TK, KJ);
            FL6.SetAttrs("Brush#30FF00FF");

            SETTEXTVISIBLE(TK, false);
            SETTEXTVISIBLE(KJ, false);
            SETTEXTVISIBLE(CKou, false);
            SETTEXTVISIBLE(Kjt, false);
            SETTEXTVISIBLE(Knt, false);

            // A three-bar typical-price average lagged one bar, so DD1 below holds the same
            // average lagged two bars.
            FormulaData AID = REF(MA((H + L + C) / 3, 3), 1);
            AID.Name = "DD";
            AID.SetAttrs("Width2,ColorDarkGreen");

            FormulaData DD1 = REF(AID, 1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");

            // A 15-bar typical-price average, also lagged one bar.
            FormulaData WDD = REF(MA((H + L + C) / 3, 15), 1);
            WDD.Name = "WD";
            WDD.SetAttrs("Width3,ColorRed");

            // Upper and lower of the AID/DD1 pair, used by colouring mode 2.
            FormulaData PLmx = MAX(AID, DD1);
            PLmx.Name = "PLmx";

            FormulaData PLmn = MIN(AID, DD1);
            PLmn.Name = "PLmn";

            SETTEXTVISIBLE(AID, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WDD, false);

            // Shading follows whether the short average rose or fell against the bar before; if
            // they are equal, neither fill is drawn.
            FormulaData FL7 = FILLRGN(AID > DD1, AID, DD1);
            FL7.SetAttrs("Brush#5000FF00");

            FormulaData FL8 = FILLRGN(AID < DD1, AID, DD1);
            FL8.SetAttrs("Brush#80008000");


            // Weights 1, 2, 3 and 4 sum to 10, so the result is a weighted mean. Smoothed values
            // of 2, 1, 0 and -1 give (2 + 2 + 0 - 4) / 10 = 0, which counts as bullish through >=
            // 0.
            FormulaData EMAMC1 = EMA(ROR(C, 50), 50);
            FormulaData EMAMC2 = EMA(ROR(C, 65), 65);
            FormulaData EMAMC3 = EMA(ROR(C, 75), 75);
            FormulaData EMAMC4 = EMA(ROR(C, 100), 100);
            FormulaData MACD4NR = (EMAMC1 + 2 * EMAMC2 + 3 * EMAMC3 + 4 * EMAMC4) / 10;
            MACD4NR.Name = "KST";

            FormulaData BLKST = MACD4NR >= 0;
            BLKST.Name = "Con1";
            FormulaData BRKST = MACD4NR < 0;
            BRKST.Name = "Con2";
            // When KST equals its previous value, neither Con3 nor Con4 holds. All four flags
            // below are then 0, and mode 1 leaves that bar unpainted.
            FormulaData BUKST = MACD4NR > REF(MACD4NR, 1);
            BUKST.Name = "Con3";
            FormulaData BDKST = MACD4NR < REF(MACD4NR, 1);
            BDKST.Name = "Con4";

            // Sign and direction combine into four 1/0 flags, and at most one of them is 1 on any
            // bar.
            FormulaData BullRise = IF(BLKST & BUKST, 1, 0);
            BullRise.Name = "BullRise";
            BullRise.SetAttrs(" Width2,ColorLime");

            FormulaData BullFall = IF(BLKST & BDKST, 1, 0);
            BullFall.Name = "BullFall";
            BullFall.SetAttrs(" Width2,ColorGreen");

            FormulaData BearFall = IF(BRKST & BDKST, 1, 0);
            BearFall.Name = "BearFall";
            BearFall.SetAttrs(" Width2,ColorRed");

            FormulaData BearRise = IF(BRKST & BUKST, 1, 0);
            BearRise.Name = "BearRise";
            BearRise.SetAttrs(" Width2,ColorDarkRed");

            // An unchanged close counts as up, so on a bar with a previous close exactly one of
            // Closeup and CloseDn holds.
            FormulaData Closeup = CLOSE >= REF(CLOSE, 1);
            Closeup.Name = "Closeup";
            FormulaData CloseDn = CLOSE < REF(CLOSE, 1);
            CloseDn.Name = "CloseDn";

            // DALDARA picks the colouring scheme. 1 uses KST, 2 uses the pivot pair and 3 uses
            // Tenkan/Kijun. With 0 every AA series is NaN and no bars are repainted. Within one
            // mode, the close and level tests make the series mutually exclusive per bar.
            FormulaData AA1 = IF(DALDARA == 1 & BullFall == 1 & Closeup, STOCK, double.NaN);
            AA1.Name = "AA1";
            // Up-close bars get a white brush, while down-close bars use their outline colour as
            // the brush; the same pairing runs through AA1 to AA20.
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkGreen");

            FormulaData AA2 = IF(DALDARA == 1 & BullFall == 1 & CloseDn, STOCK, double.NaN);
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkGreen,COLORDarkGreen");

            FormulaData AA3 = IF(DALDARA == 1 & BullRise == 1 & Closeup, STOCK, double.NaN);
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORLime");

            FormulaData AA4 = IF(DALDARA == 1 & BullRise == 1 & CloseDn, STOCK, double.NaN);
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHLime,COLORLime");

            FormulaData AA5 = IF(DALDARA == 1 & BearFall == 1 & Closeup, STOCK, double.NaN);
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            FormulaData AA6 = IF(DALDARA == 1 & BearFall == 1 & CloseDn, STOCK, double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            FormulaData AA7 = IF(DALDARA == 1 & BearRise == 1 & Closeup, STOCK, double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            FormulaData AA8 = IF(DALDARA == 1 & BearRise == 1 & CloseDn, STOCK, double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            // For example, with PLmn 50 and PLmx 52, a close of 49 is red, 51 is gold and 52 is
            // blue.
            FormulaData AA9 = IF(DALDARA == 2 & CLOSE < PLmn & Closeup, STOCK, double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            FormulaData AA10 = IF(DALDARA == 2 & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            FormulaData AA11 = IF(DALDARA == 2 & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA12 = IF(DALDARA == 2 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // A close exactly on PLmn, below PLmx, is gold. When PLmn equals PLmx, the >=
            // PLmx test still catches a close at that value.
            FormulaData AA13 = IF(DALDARA == 2 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            FormulaData AA14 = IF(DALDARA == 2 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Mode 3 uses the Tenkan/Kijun pair the same way: with MnTK 10 and MxTK 12, closes of
            // 9, 11 and 12 are red, gold and blue.
            FormulaData AA15 = IF(DALDARA == 3 & CLOSE < MnTK & Closeup, STOCK, double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            FormulaData AA16 = IF(DALDARA == 3 & CLOSE < MnTK & CloseDn, STOCK, double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            FormulaData AA17 = IF(DALDARA == 3 & CLOSE >= MxTK & Closeup, STOCK, double.NaN);
            AA17.Name = "AA17";
            AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA18 = IF(DALDARA == 3 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN);
            AA18.Name = "AA18";
            AA18.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // A close exactly on MnTK, below MxTK, is gold.
            FormulaData AA19 = IF(DALDARA == 3 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN);
            AA19.Name = "AA19";
            AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            FormulaData AA20 = IF(DALDARA == 3 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN);
            AA20.Name = "AA20";
            AA20.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // The AA overlays are hidden from the text display but still drawn from the returned
            // package.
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
            SETTEXTVISIBLE(AA19, false);
            SETTEXTVISIBLE(AA20, false);

            // Only these series are returned, in this order, so each fill follows the lines it
            // shades; the helper series above stay internal.
            return new FormulaPackage(new FormulaData[] {
                MID, HL, LL, HL2, LL2, TK, KJ, CKou, Kjt, Knt,
                FL1, FL2, FL3, FL4, FL5, FL6,
                AID, DD1, WDD, FL7, FL8,
               AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16, AA17, AA18, AA19, AA20 }, "");
        }
    }
}
