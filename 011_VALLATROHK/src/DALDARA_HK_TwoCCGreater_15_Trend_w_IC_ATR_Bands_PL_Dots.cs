/*
 * Builds a price-chart overlay from the bar data in one pass of Run. It draws ATR-scaled bands
 * around a twice-smoothed typical price, Ichimoku-style Tenkan, Kijun, Chikou and Senkou lines
 * with shaded fills, and short pivot lines with their own fills. It also recolours the candles.
 * The constructor registers the user parameters and Run reads their values from the upper-case
 * fields. Each series is built from earlier ones, and only those placed in the returned package
 * reach the chart. DALDARA picks which of three rules colours the candles.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class DALDARA_HK_TwoCCGreater_15_Trend_w_IC_ATR_Bands_PL_Dots
        : FormulaBase
    {
        /// <summary>
        /// The first number after each name is the default, such as Type1 5 and DALDARA 1, and the
        /// next two bound the range, so Type1 runs 1 to 8 and DALDARA 0 to 3.
        /// </summary>
        public DALDARA_HK_TwoCCGreater_15_Trend_w_IC_ATR_Bands_PL_Dots()
        {
            AddParam("N1", "5", "2", "200", "", FormulaParamType.NORMAL);
            AddParam("N2", "17", "3", "400", "", FormulaParamType.NORMAL);
            AddParam("N3", "5", "2", "200", "", FormulaParamType.NORMAL);
            AddParam("Type1", "5", "1", "8", "", FormulaParamType.NORMAL);
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.NORMAL);
            AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.NORMAL);
            AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.NORMAL);
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.NORMAL);
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.NORMAL);
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.NORMAL);
            AddParam("DALDARA", "1", "0", "3", "", FormulaParamType.NORMAL);

        }
        /// <summary>
        /// Run tests TYPE1 and DALDARA with exact equality, so only whole values select a branch. A
        /// Type1 outside 1 to 7 falls through to (O+H+L+C)/4, and a DALDARA outside 1 to 3 colours
        /// no candle.
        /// </summary>
        public double N1;
        public double N2;
        public double N3;
        public double TYPE1;
        public double BBN;
        public double PZ1;
        public double PZ2;
        public double TENKANPERIOD;
        public double KIJUNPERIOD;
        public double CHIKOU_PLT;
        public double DALDARA;
        

        /// <summary>
        /// DataProvider is stored before any series is built, since the series below are computed
        /// from its bars.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // MID averages the typical price (H+L+C)/3 over BBN bars and shifts it back one bar.
            // With BBN 60, the value on a bar is the average of the 60 bars ending one bar
            // earlier.
            FormulaData MID = REF(MA((H+L+C)/3.0, BBN), 1.0);
            MID.Name = "MID"; MID.SetAttrs("Width3,ColorBlue");
            // Base smooths MID again over a fixed 60 bars, so the band centre lags by both
            // windows.
            FormulaData Base = MA(MID, 60.0);
            Base.Name = "Base";

            FormulaData A = 1.0 * ATR(10.0);
            A.Name = "A";
    
            // TR averages the 10-bar ATR over 60 bars and is the unit for every band width.
            // Multiplying by 1.0 leaves A equal to ATR(10).
            FormulaData TR = MA(A, 60.0);
            TR.Name = "TR";

            // Each band is Base plus or minus a fixed multiple of TR: 1.618, 2.618, 4.25 or 6.85.
            // For Base 100 and TR 2, UB1 is 103.236, UB2 105.236, UB3 108.5 and UB4 113.7, and the
            // lower bands mirror these, from LB1 96.764 down to LB4 86.3.
            FormulaData UB4 = Base + 6.85 * TR;
            UB4.Name = "UB4"; UB4.SetAttrs("width2,colorGray"); SETTEXTVISIBLE(UB4, false);
    
            FormulaData UB3 = Base + 4.25 * TR;
            UB3.Name = "UB3"; UB3.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(UB3, false);
    
            FormulaData UB2 = Base + 2.618 * TR;
            UB2.Name = "UB2"; UB2.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(UB2, false);
    
            FormulaData UB1 = Base + 1.618 * TR;
            UB1.Name = "UB1"; UB1.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(UB1, false);
    
            // Cen plots Base's values under its own name and style, because Base itself is not
            // returned.
            FormulaData Cen = (Base.Clone());
            Cen.Name = "Cen"; Cen.SetAttrs("Width3,ColorBlue"); SETTEXTVISIBLE(Cen, false);
    
            FormulaData LB1 = Base - 1.618 * TR;
            LB1.Name = "LB1"; LB1.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(LB1, false);
    
            FormulaData LB2 = Base - 2.618 * TR;
            LB2.Name = "LB2"; LB2.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(LB2, false);
    
            FormulaData LB3 = Base - 4.25 * TR;
            LB3.Name = "LB3"; LB3.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(LB3, false);
    
            FormulaData LB4 = Base - 6.85 * TR;
            LB4.Name = "LB4"; LB4.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(LB4, false);

            // Tenkan and Kijun are midpoints of the highest high and lowest low over their
            // periods. A 9-bar window with high 110 and low 100 gives Tenkan 105.
            FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2.0;
            Tenkan.Name = "Tenkan"; Tenkan.SetAttrs("ColorCyan");

            FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2.0;
            Kijun.Name = "Kijun"; Kijun.SetAttrs("ColorMagenta");

            // CHIKOU_PLT is a plain number, so the condition is the same on every bar: 0 hides the
            // line and any other value shows it. A negative REF offset reads forward, so with
            // KIJUNPERIOD 26 each bar shows the close 26 bars after it.
            FormulaData Chikou = IF(CHIKOU_PLT == 0.0, double.NaN, REF(C, -KIJUNPERIOD));
            Chikou.Name = "Chikou"; Chikou.SetAttrs("ColorBlack");

            // MnTK and MxTK order Tenkan and Kijun so later tests need not know which is higher.
            // They bound the above-cloud and below-cloud fills and the DALDARA 3 candle zones.
            FormulaData MnTK = MIN(Tenkan, Kijun);
            MnTK.Name = "MnTK";

            FormulaData MxTK = MAX(Tenkan, Kijun);
            MxTK.Name = "MxTK";

            FormulaData BLTK = Tenkan >= Kijun;
            BLTK.Name = "BLTK";

            FormulaData BRTK = Tenkan < Kijun;
            BRTK.Name = "BRTK";

            // Both Senkou lines take their value from KIJUNPERIOD bars ago, so at default the
            // cloud on a bar reflects data 26 bars earlier. SenkouB's window is twice KIJUNPERIOD,
            // which is 52 bars at default.
            FormulaData SenkouA = REF((Tenkan + Kijun)/2.0, KIJUNPERIOD);
            SenkouA.Name = "SenkouA"; SenkouA.SetAttrs("colorBlue");

            FormulaData SenkouB = REF((HHV(H, 2.0 * KIJUNPERIOD) + LLV(L, 2.0 * KIJUNPERIOD)) / 2.0, KIJUNPERIOD);
            SenkouB.Name = "SenkouB"; SenkouB.SetAttrs("Colorred");

            FormulaData MnSAB = MIN(SenkouA, SenkouB);
            MnSAB.Name = "MnSAB";

            FormulaData MxSAB = MAX(SenkouA, SenkouB);
            MxSAB.Name = "MxSAB";

            FormulaData BLSAB = SenkouA >= SenkouB;
            BLSAB.Name = "BLSAB";

            FormulaData BRSAB = SenkouA < SenkouB;
            BRSAB.Name = "BRSAB";

            // FL1 shades from the cloud top up to the lower of Tenkan and Kijun only when both
            // lines sit above the whole cloud. FL2 shades the mirror case with both lines below.
            // When either line is inside the cloud, neither fill shows.
            FormulaData FL1 = FILLRGN(MnTK > MxSAB, MnTK, MxSAB);
            FL1.SetAttrs("Brush#307FFF00"); // Chartreuse

            FormulaData FL2 = FILLRGN(MxTK < MnSAB, MxTK, MnSAB);
            FL2.SetAttrs("Brush#30F4A460"); // Sandy Brown

            // FL3 and FL4 shade the cloud according to which Senkou line is higher. Where the two
            // are equal, neither fill draws.
            FormulaData FL3 = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);
            FL3.SetAttrs("Brush#300000FF"); // Blue

            FormulaData FL4 = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);
            FL4.SetAttrs("Brush#30FF0000"); // Red

            // FL5 and FL6 shade the gap between Tenkan and Kijun in the same way, by which line is
            // higher.
            FormulaData FL5 = FILLRGN(Tenkan > Kijun, Tenkan, Kijun);
            FL5.SetAttrs("Brush#3500FFFF"); // Aqua

            FormulaData FL6 = FILLRGN(Kijun > Tenkan, Tenkan, Kijun);
            FL6.SetAttrs("Brush#30FF00FF"); // Fuchsia

            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);

            // DD is a 3-bar typical-price average lagged one bar, and DD1 is DD one bar earlier,
            // so the two cross when the short average turns.
            FormulaData DD = REF(MA((H+L+C)/3.0, 3.0), 1.0);
            DD.Name = "DD"; DD.SetAttrs("Width2,ColorDarkGreen");
            FormulaData DD1 = REF(DD, 1.0);
            DD1.Name = "DD1"; DD1.SetAttrs("Width2,ColorDarkGreen");

            // WD is the 15-bar version of the same lagged average. It is plotted but not used in
            // any candle test.
            FormulaData WD = REF(MA((H+L+C)/3.0, 15.0), 1.0);
            WD.Name = "WD"; WD.SetAttrs("Width3,ColorRed");

            // PLmx and PLmn are the upper and lower of DD and DD1 and bound the gold zone for
            // DALDARA 2. When DD equals DD1 that zone is empty.
            FormulaData PLmx = MAX(DD, DD1);
            PLmx.Name = "PLmx";

            FormulaData PLmn = MIN(DD, DD1);
            PLmn.Name = "PLmn";

            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);

            // FL7 shades while DD is rising and FL8 while it is falling. Equal values shade
            // nothing.
            FormulaData FL7 = FILLRGN(DD > DD1, DD, DD1);
            FL7.SetAttrs("Brush#5000FF00"); // Lime

            FormulaData FL8 = FILLRGN(DD < DD1, DD, DD1);
            FL8.SetAttrs("Brush#80008000"); // Green

            // Price is chosen by Type1 as in the Description; the default 5 is (O+C)/2.
            FormulaData Price = IF(TYPE1 == 1, O, IF(TYPE1 == 2, H, IF(TYPE1 == 3, L, IF(TYPE1 == 4, C, IF(TYPE1 == 5, (O + C) / 2, IF(TYPE1 == 6, (H + L) / 2, IF(TYPE1 == 7, (H + L + C) / 3, (O + H + L + C) / 4))))))); Price.Name = "Price";

            // SUM over 2 bars exceeds 1 only when the comparison holds on both this bar and the
            // one before, so Trend needs two closes in a row on the same side of the 15-bar
            // average of Price. If the close is below now but was above one bar ago, both sums are
            // 1 and Trend is 0. A close equal to the average also counts toward neither side.
            FormulaData Trend = IF(SUM((C < MA(Price, 15.0)), 2.0) > 1.0, -1.0, IF(SUM((C > MA(Price, 15.0)), 2.0) > 1.0, 1.0, 0.0)); Trend.Name = "Trend"; Trend.SetAttrs("colorstick");
            
            // A close equal to the previous close counts as up. Closeup and CloseDn therefore put
            // every bar that has a prior close into exactly one of the two.
            FormulaData Closeup = CLOSE >= REF(CLOSE, 1.0); Closeup.Name = "Closeup";
            
            FormulaData CloseDn = CLOSE < REF(CLOSE, 1.0); CloseDn.Name = "CloseDn";
            
            // Each AA series shows the bar only when DALDARA, the position test and the close
            // direction all match, and is NaN otherwise. DALDARA 1 colours by Trend, 2 by the pivot
            // lines and 3 by Tenkan/Kijun, and DALDARA 0 colours nothing.
            FormulaData AA1 = IF(DALDARA == 1.0 & Trend == 1.0 & Closeup, STOCK, double.NaN); AA1.Name = "AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkGreen");
            
            // Within each colour, the up-close series paints the body white with the colour as
            // outline, while the down-close series fills the body with the colour.
            FormulaData AA2 = IF(DALDARA == 1.0 & Trend == 1.0 & CloseDn, STOCK, double.NaN); AA2.Name = "AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkGreen,COLORDarkGreen");
            
            FormulaData AA3 = IF(DALDARA == 1.0 & Trend == -1.0 & Closeup, STOCK, double.NaN); AA3.Name = "AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            
            FormulaData AA4 = IF(DALDARA == 1.0 & Trend == -1.0 & CloseDn, STOCK, double.NaN); AA4.Name = "AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            
            FormulaData AA5 = IF(DALDARA == 1.0 & Trend == 0.0 & Closeup, STOCK, double.NaN); AA5.Name = "AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            
            FormulaData AA6 = IF(DALDARA == 1.0 & Trend == 0.0 & CloseDn, STOCK, double.NaN); AA6.Name = "AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            
            // The three DALDARA 2 zones (below PLmn, at or above PLmx, and between them) do not
            // overlap, so each bar falls into one of AA7 to AA12. For example, DD 101 and DD1 99
            // give PLmn 99 and PLmx 101. A close of 100.5 above the last close then shows as AA11,
            // white with a gold outline.
            FormulaData AA7 = IF(DALDARA == 2.0 & CLOSE < PLmn & Closeup, STOCK, double.NaN); AA7.Name = "AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            
            FormulaData AA8 = IF(DALDARA == 2.0 & CLOSE < PLmn & CloseDn, STOCK, double.NaN); AA8.Name = "AA8"; AA8.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            
            FormulaData AA9 = IF(DALDARA == 2.0 & CLOSE >= PLmx & Closeup, STOCK, double.NaN); AA9.Name = "AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            
            FormulaData AA10 = IF(DALDARA == 2.0 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN); AA10.Name = "AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            
            // A close exactly on PLmn, below PLmx, is gold. The same holds for a close equal to MnTK
            // in DALDARA 3.
            FormulaData AA11 = IF(DALDARA == 2.0 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN); AA11.Name = "AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            
            FormulaData AA12 = IF(DALDARA == 2.0 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN); AA12.Name = "AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            
            // DALDARA 3 repeats the same three zones against MnTK and MxTK. A close at or above
            // the higher of Tenkan and Kijun is blue, and one below the lower is red.
            FormulaData AA13 = IF(DALDARA == 3.0 & CLOSE < MnTK & Closeup, STOCK, double.NaN); AA13.Name = "AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            
            FormulaData AA14 = IF(DALDARA == 3.0 & CLOSE < MnTK & CloseDn, STOCK, double.NaN); AA14.Name = "AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            
            FormulaData AA15 = IF(DALDARA == 3.0 & CLOSE >= MxTK & Closeup, STOCK, double.NaN); AA15.Name = "AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            
            FormulaData AA16 = IF(DALDARA == 3.0 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN); AA16.Name = "AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            
            FormulaData AA17 = IF(DALDARA == 3.0 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN); AA17.Name = "AA17"; AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            
            FormulaData AA18 = IF(DALDARA == 3.0 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN); AA18.Name = "AA18"; AA18.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            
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
            // Only these 43 series reach the chart. MID, Base, TR, Price, Trend and the helper
            // conditions serve only as inputs to them.
            return new FormulaPackage(new FormulaData[]
                                      { UB4, UB3, UB2, UB1, Cen, LB1, LB2, LB3, LB4, Tenkan, Kijun, Chikou,
                                          SenkouA, SenkouB, FL1, FL2, FL3, FL4, FL5, FL6, DD, DD1, WD, FL7,
                                          FL8, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12,
                                          AA13, AA14, AA15, AA16, AA17, AA18 }, "");
        }
        public override string LongName { get { return "Bands"; } }
        /// <summary>
        /// The Price line here matches the Type1 selection coded in Run. The first combo, 5/17/5,
        /// equals the defaults of N1, N2 and N3.
        /// </summary>
        public override string Description { get { return "Price:=If(Type1==1,Open,If(Type1==2,High,If(Type1==3,Low,If(Type1==4,Close,If(Type1==5,(Open+Close)/2,If(Type1==6,(High+Low)/2,If(Type1==7,(High+Low+Close)/3,(Open+High+Low+Close)/4)))))));\nPossible combos:\n5/17/5_\n5/35/5\n_10/70/10_\n4/34/4_\n25/85/25\n_25/175/25"; } }
    }
}
