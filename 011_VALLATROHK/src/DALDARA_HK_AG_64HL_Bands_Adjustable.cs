/*
 * Builds a chart overlay from price bars: bands from lagged highs and lows, an envelope of spreads
 * around a lagged average of typical price, a short ribbon of two moving-average values, and
 * recoloured candles. Run does all the work in one pass. It turns the parameter fields into series
 * and returns the drawable ones as one package. DALDARA picks what the candles are coloured
 * against: the lagged high/low bands (1), the ribbon (2) or the Tenkan/Kijun envelope (3). In each
 * mode a candle is red below the lower reference, blue at or above the upper one and gold between.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
using System.Drawing;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class DALDARA_HK_AG_64HL_Bands_Adjustable : FormulaBase
    {
        public double BBN;
        public double PZ1;
        public double PZ2;
        public double LB;
        public double N;
        public double TENKANPERIOD;
        public double KIJUNPERIOD;
        public double CHIKOU_PLT;
        public double DALDARA;

        public DALDARA_HK_AG_64HL_Bands_Adjustable()
        {
            // Parameter names match the fields ignoring case, for example TenkanPeriod for
            // TENKANPERIOD, and Run reads only the fields. All are doubles, and DALDARA is tested
            // with ==, so only an exact 1, 2 or 3 colours candles.
            AddParam("BBN", "60", "0", "100", "", FormulaParamType.DOUBLE);
            AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.DOUBLE);
            AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.DOUBLE);
            AddParam("LB", "4", "1", "100", "", FormulaParamType.DOUBLE);
            AddParam("N", "6", "2", "100", "", FormulaParamType.DOUBLE);
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.DOUBLE);
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.DOUBLE);
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.DOUBLE);
            AddParam("DALDARA", "1", "0", "3", "", FormulaParamType.DOUBLE);

        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set first, so that the series built below draw on the bars DP supplies.
            DataProvider = DP;

            // A positive REF count looks back: with LB 4, RH on bar t is the high of bar t-4.
            // HBand then averages N of those, so with N 6 it covers the highs of bars t-9 to t-4
            // and never the current bar.
            FormulaData RH = REF(HIGH, LB); RH.Name = "RH";
            FormulaData RL = REF(LOW, LB); RL.Name = "RL";
            FormulaData HBand = MA(RH, N); HBand.Name = "HBand"; HBand.SetAttrs("Width2,colorgreen");
            FormulaData LBand = MA(RL, N); LBand.Name = "LBand"; LBand.SetAttrs("Width2,colorred");
            // Close is tested against HBand first, so if the bands meet, a close on them scores 1.
            // Sys is 0 only strictly between the bands; with HBand 105 and LBand 95, a close of
            // 100 gives 0 and 95 gives -1.
            FormulaData Sys = IF(CLOSE >= HBand, 1, IF(CLOSE <= LBand, -1, 0)); Sys.Name = "Sys";
            // A constant condition of 1 fills the area between the bands on every bar.
            FormulaData rgn = FILLRGN(1, LBand, HBand); rgn.SetAttrs("Brush#200000C0");
            SETTEXTVISIBLE(HBand, false); SETTEXTVISIBLE(LBand, false);

            // MID averages typical price (H+L+C)/3 over BBN bars and lags it one bar, while the
            // STDP spread uses closes up to the current bar. With MID 100, STDP 2, PZ1 1 and PZ2
            // 2, HL/LL sit at 102/98 and HL2/LL2 at 104/96.
            FormulaData MID = REF(MA((H + L + C) / 3, BBN), 1); MID.Name = "MID"; MID.SetAttrs("Width3,ColorBlue");
            FormulaData HL = MID + PZ1 * STDP(CLOSE, BBN); HL.Name = "HL"; HL.SetAttrs("Width2,ColorBlack");
            FormulaData LL = MID - PZ1 * STDP(CLOSE, BBN); LL.Name = "LL"; LL.SetAttrs("Width2,ColorBlack");
            FormulaData HL2 = MID + PZ2 * STDP(CLOSE, BBN); HL2.Name = "HL2"; HL2.SetAttrs("Width2,ColorBlack");
            FormulaData LL2 = MID - PZ2 * STDP(CLOSE, BBN); LL2.Name = "LL2"; LL2.SetAttrs("Width2,ColorBlack");
            SETTEXTVISIBLE(MID, false); SETTEXTVISIBLE(HL, false); SETTEXTVISIBLE(LL, false); SETTEXTVISIBLE(HL2, false); SETTEXTVISIBLE(LL2, false);

            // Ichimoku
            FormulaData TenKAN = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2.0; TenKAN.Name = "Tenkan"; TenKAN.SetAttrs("ColorCyan");
            // Each line is the midpoint of the highest high and lowest low over its period; a
            // 26-bar high of 120 and low of 100 give a Kijun of 110.
            FormulaData KiJUN = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2.0; KiJUN.Name = "Kijun"; KiJUN.SetAttrs("ColorMagenta");
            FormulaData Chikou = IF((CHIKOU_PLT == 0), double.NaN, REF(C, -KIJUNPERIOD)); Chikou.Name = "Chikou"; Chikou.SetAttrs("ColorBlack");
            // The Tenkan/Kijun envelope used by the DALDARA 3 colouring; a close at or above the
            // higher line counts as bullish.
            FormulaData MnTK = MIN(new FormulaData[] { TenKAN, KiJUN }); MnTK.Name = "MnTK";
            FormulaData MxTK = MAX(new FormulaData[] { TenKAN, KiJUN }); MxTK.Name = "MxTK";
            FormulaData BLTK = TenKAN >= KiJUN; BLTK.Name = "BLTK";
            FormulaData BRTK = TenKAN < KiJUN; BRTK.Name = "BRTK";
            FormulaData SenKoU_a = REF((TenKAN + KiJUN) / 2.0, KIJUNPERIOD); SenKoU_a.Name = "SenkouA"; SenKoU_a.SetAttrs("colorBlue");
            FormulaData SenKoU_b = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2.0, KIJUNPERIOD); SenKoU_b.Name = "SenkouB"; SenKoU_b.SetAttrs("Colorred");
            FormulaData MnSAB = MIN(new FormulaData[] { SenKoU_a, SenKoU_b }); MnSAB.Name = "MnSAB";
            FormulaData MxSAB = MAX(new FormulaData[] { SenKoU_a, SenKoU_b }); MxSAB.Name = "MxSAB";
            FormulaData BLSAB = SenKoU_a >= SenKoU_b; BLSAB.Name = "BLSAB";
            FormulaData BRSAB = SenKoU_a < SenKoU_b; BRSAB.Name = "BRSAB";

            // >>> PLMA
            FormulaData DD = REF(MA((H + L + C) / 3, 3), 1); DD.Name = "DD"; DD.SetAttrs("Width2,ColorDarkGreen");
            // DD1 is DD one more bar back, so PLmx and PLmn bound the last two values of the
            // lagged 3-bar average; DD 10 and DD1 12 give PLmx 12 and PLmn 10.
            FormulaData DD1 = REF(DD, 1); DD1.Name = "DD1"; DD1.SetAttrs("Width2,ColorDarkGreen");
            // Lagged like DD but over 15 bars; it is drawn but takes no part in any candle
            // colouring.
            FormulaData WD = REF(MA((H + L + C) / 3, 15), 1); WD.Name = "WD"; WD.SetAttrs("Width3,ColorDarkRed");
            FormulaData PLmx = MAX(new FormulaData[] { DD, DD1 }); PLmx.Name = "PLmx";
            FormulaData PLmn = MIN(new FormulaData[] { DD, DD1 }); PLmn.Name = "PLmn";
            SETTEXTVISIBLE(DD, false); SETTEXTVISIBLE(DD1, false); SETTEXTVISIBLE(WD, false);
            // A rising DD (above DD1) takes the first brush and a falling one the second; bars
            // where DD equals DD1 get neither fill.
            FormulaData rgnPL1 = FILLRGN(DD > DD1, DD, DD1); rgnPL1.SetAttrs("Brush#5000FF00");
            FormulaData rgnPL2 = FILLRGN(DD < DD1, DD, DD1); rgnPL2.SetAttrs("Brush#80008000");

            // Candle color AA set
            FormulaData Closeup = CLOSE >= REF(CLOSE, 1); Closeup.Name = "Closeup";
            // A close equal to the previous one counts as up, so Closeup and CloseDn never hold
            // together.
            FormulaData CloseDn = CLOSE < REF(CLOSE, 1); CloseDn.Name = "CloseDn";
            // Each AA series is NaN except on bars matching one DALDARA value, one trend state and one
            // close direction, so for DALDARA 1 to 3 exactly one series draws each candle, apart from
            // the boundary gaps noted below. Any other DALDARA value draws no coloured candles.
            FormulaData AA1 = IF(DALDARA == 1 & Sys == -1 & Closeup, STOCK, double.NaN); AA1.Name = "AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA2 = IF(DALDARA == 1 & Sys == -1 & CloseDn, STOCK, double.NaN); AA2.Name = "AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA3 = IF(DALDARA == 1 & Sys == 1 & Closeup, STOCK, double.NaN); AA3.Name = "AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA4 = IF(DALDARA == 1 & Sys == 1 & CloseDn, STOCK, double.NaN); AA4.Name = "AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
            FormulaData AA5 = IF(DALDARA == 1 & Sys == 0 & Closeup, STOCK, double.NaN); AA5.Name = "AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA6 = IF(DALDARA == 1 & Sys == 0 & CloseDn, STOCK, double.NaN); AA6.Name = "AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // With PLmn 10 and PLmx 12, a close of 9 is red, 10 and 11 are gold, and 12 or more is
            // blue.
            FormulaData AA7 = IF(DALDARA == 2 & CLOSE < PLmn & Closeup, STOCK, double.NaN); AA7.Name = "AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA8 = IF(DALDARA == 2 & CLOSE < PLmn & CloseDn, STOCK, double.NaN); AA8.Name = "AA8"; AA8.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA9 = IF(DALDARA == 2 & CLOSE >= PLmx & Closeup, STOCK, double.NaN); AA9.Name = "AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA10 = IF(DALDARA == 2 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN); AA10.Name = "AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // A close exactly on PLmn, below PLmx, is gold; if PLmn equals PLmx, CLOSE >= PLmx
            // has already caught it.
            FormulaData AA11 = IF(DALDARA == 2 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN); AA11.Name = "AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA12 = IF(DALDARA == 2 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN); AA12.Name = "AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // With DALDARA 3, a close exactly on MnTK, below MxTK, is gold; the same rule exists at
            // PLmn for DALDARA 2.
            FormulaData AA13 = IF(DALDARA == 3 & CLOSE < MnTK & Closeup, STOCK, double.NaN); AA13.Name = "AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA14 = IF(DALDARA == 3 & CLOSE < MnTK & CloseDn, STOCK, double.NaN); AA14.Name = "AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // Which line is higher doesn't matter: with Tenkan 50 and Kijun 52, or the reverse, a
            // close of 52 or more is blue, 50 up to just below 52 is gold, and under 50 is red.
            FormulaData AA15 = IF(DALDARA == 3 & CLOSE >= MxTK & Closeup, STOCK, double.NaN); AA15.Name = "AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA16 = IF(DALDARA == 3 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN); AA16.Name = "AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA17 = IF(DALDARA == 3 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN); AA17.Name = "AA17"; AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA18 = IF(DALDARA == 3 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN); AA18.Name = "AA18"; AA18.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            SETTEXTVISIBLE(AA1, false); SETTEXTVISIBLE(AA2, false); SETTEXTVISIBLE(AA3, false); SETTEXTVISIBLE(AA4, false); SETTEXTVISIBLE(AA5, false);
            SETTEXTVISIBLE(AA6, false); SETTEXTVISIBLE(AA7, false); SETTEXTVISIBLE(AA8, false); SETTEXTVISIBLE(AA9, false); SETTEXTVISIBLE(AA10, false);
            SETTEXTVISIBLE(AA11, false); SETTEXTVISIBLE(AA12, false); SETTEXTVISIBLE(AA13, false); SETTEXTVISIBLE(AA14, false); SETTEXTVISIBLE(AA15, false);
            SETTEXTVISIBLE(AA16, false); SETTEXTVISIBLE(AA17, false); SETTEXTVISIBLE(AA18, false);
            // Sys and the Tenkan/Kijun envelope are not in the package, so they reach the chart
            // only through the candle colours of modes 1 and 3.
            return new FormulaPackage(new FormulaData[] { HBand, LBand, rgn, MID, HL, LL, HL2, LL2, DD, DD1, WD, rgnPL1, rgnPL2, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16, AA17, AA18}, "");
        }

        public override string LongName { get { return "64HL Bands"; } }
        public override string Description { get { return ""; } }
    }
}
