/*
 * Builds one chart overlay from the bar prices: ATR bands around a twice-smoothed typical-price
 * average lagged by one bar, an Ichimoku set with shaded clouds, two short lagged typical-price
 * averages with a fill between them, and recoloured candles. The constructor registers the user
 * parameters. Run then builds each series from the provider's high, low and close, or from series
 * made before it, and returns the plotted ones in one package. The DALDARA parameter picks the
 * candle colouring rule: KST state in mode 1, the close against the two-bar DD range in mode 2,
 * and the close against Tenkan and Kijun in mode 3.
 */
using System.Drawing;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
    /// <summary>
    /// Indicator script that plots ATR bands around a lagged typical-price average, an Ichimoku
    /// cloud, short typical-price average fills and bar colouring chosen by DALDARA.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_Pring_KST_9_12_18_24_w_IC_ATR_Bands_PL_Dots : FormulaBase
    {
/*
Possible combos:
5/17/5_
5/35/5
_10/70/10_
4/34/4_
25/85/25
_25/175/25
*/
        public double N1, N2, N3, TYPE1, BBN, PZ1, PZ2, TENKANPERIOD, KIJUNPERIOD, CHIKOU_PLT, DALDARA;
        /// <summary>
        /// Registers each parameter by name. The three numeric strings read as default, lower and
        /// upper bound, so BBN defaults to 60 within 10 to 100.
        /// </summary>
        public DALDARA_HK_Pring_KST_9_12_18_24_w_IC_ATR_Bands_PL_Dots() 
        {
            AddParam("N1", "5", "2", "200", "", FormulaParamType.FloatNumber);
            AddParam("N2", "17", "3", "400", "", FormulaParamType.FloatNumber);
            AddParam("N3", "5", "2", "200", "", FormulaParamType.FloatNumber);
            AddParam("Type1", "5", "1", "8", "", FormulaParamType.FloatNumber); //Open, High, Low, Close, 
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.FloatNumber); //Bollinger Base period, default 60
            AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.FloatNumber); //ATR * kSL for the 1st time
            AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.FloatNumber); //ATR * kSL for the Nth period
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.FloatNumber);
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.FloatNumber);
            // Chikou_Plt works as a switch: 0 hides the Chikou line and 1 shows it.
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.FloatNumber);
            // DALDARA 1, 2 or 3 picks a colouring mode; 0 matches no AA condition, so no candle is
            // recoloured.
            AddParam("DALDARA", "1", "0", "3", "", FormulaParamType.FloatNumber);//Plot Option
        }
        
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // Typical price, (H + L + C) / 3; for a bar with H 12, L 9 and C 9 it is 10.
            FormulaData P = H + L + C;
            FormulaData PRICE = (P) / 3;
            // BBN sets only this first average's length; the averages in Base and TR below keep a
            // fixed 60.
            FormulaData MIDbb = MA(PRICE, BBN);
            // Lagged one bar, so with BBN 60 the value on bar t averages typical prices from t-60
            // to t-1 and never includes the current bar.
            FormulaData MID = REF(MIDbb, 1); MID.Name = "MID"; MID.SetAttrs("Width3,ColorBlue");
            FormulaData Q = MID;
            // Base smooths the lagged average a second time over 60 bars, which makes the band
            // centre slower than MID.
            FormulaData Base = MA( Q,60); Base.Name = "Base";
            FormulaData A = 1.0 * ATR(10); A.Name = "A";
            // TR is the 60-bar mean of the 10-bar ATR, so band width changes slowly too.
            FormulaData TR = MA(A, 60); TR.Name ="TR";

            // The bands sit at fixed multiples of TR on each side of Base; with Base 100 and TR 2,
            // UB1 is 103.236, UB2 105.236, UB3 108.5 and UB4 113.7, mirrored below as 96.764,
            // 94.764, 91.5 and 86.3.
            FormulaData UB4 = Base + 6.85 * TR; UB4.Name = "UB4";
            UB4.SetAttrs("width2,colorGray");
            SETTEXTVISIBLE(UB4, false);
            FormulaData UB3 = Base + 4.25 * TR; UB3.Name = "UB3";
            UB3.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(UB3, false);
            FormulaData UB2 = Base + 2.618 * TR; UB2.Name = "UB2";
            UB2.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(UB2, false);
            FormulaData UB1 = Base + 1.618 * TR; UB1.Name = "UB1";
            UB1.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(UB1, false);
            // Cen plots the same values as Base as the blue centre line between the bands.
            FormulaData Cen = Base.Clone();  Cen.Name = "Cen";
            Cen.SetAttrs("Width3,ColorBlue");
            SETTEXTVISIBLE(Cen, false);
            FormulaData LB1 = Base - 1.618 * TR; LB1.Name = "LB1";
            LB1.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(LB1, false);
            FormulaData LB2 = Base - 2.618 * TR; LB2.Name = "LB2";
            LB2.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(LB2, false);
            FormulaData LB3 = Base - 4.25 * TR; LB3.Name = "LB3";
            LB3.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(LB3, false);
            FormulaData LB4 = Base - 6.85 * TR; LB4.Name = "LB4";
            LB4.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(LB4, false);
            
            // Each line is the midpoint of the highest high and lowest low over its period; if the
            // last 9 highs peak at 110 and the lows bottom at 100, Tenkan is 105.
            FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2.0; Tenkan.Name = "Tenkan"; Tenkan.SetAttrs("ColorCyan");
            FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2.0; Kijun.Name = "Kijun"; Kijun.SetAttrs("ColorMagenta");
            // With CHIKOU_PLT at 0 every value is NaN and nothing draws; otherwise the close is
            // read with KIJUNPERIOD negated, the opposite direction of the Senkou shift.
            FormulaData Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD)); Chikou.Name = "Chikou"; Chikou.SetAttrs("ColorBlack");
            // MnTK and MxTK order the Tenkan-Kijun pair so the cloud fills and mode 3 can test
            // against the lower and upper of the two.
            FormulaData MnTK = MIN(new[] { Tenkan, Kijun }); MnTK.Name = "MnTK";
            FormulaData MxTK = MAX(new[] { Tenkan, Kijun }); MxTK.Name = "MxTK";
            (Tenkan >= Kijun).Name = "BLTK";
            (Tenkan < Kijun).Name = "BRTK";
            // Senkou A averages Tenkan and Kijun and takes that value from KIJUNPERIOD bars back,
            // 26 by default.
            FormulaData SenkouA = REF((Tenkan + Kijun) / 2.0, KIJUNPERIOD); SenkouA.Name = "SenkouA"; SenkouA.SetAttrs("colorBlue");
            // Senkou B uses the high-low midpoint over twice KIJUNPERIOD, 52 bars by default,
            // lagged the same 26.
            FormulaData SenkouB = REF((HHV(H, 2.0 * KIJUNPERIOD) + LLV(L, 2.0 * KIJUNPERIOD)) / 2.0, KIJUNPERIOD); SenkouB.Name = "SenkouB"; SenkouB.SetAttrs("Colorred");
            FormulaData MnSAB = MIN(new[] { SenkouA, SenkouB }); MnSAB.Name = "MnSAB";
            FormulaData MxSAB = MAX(new[] { SenkouA, SenkouB }); MxSAB.Name = "MxSAB";
            (SenkouA >= SenkouB).Name = "BLSAB";
            (SenkouA < SenkouB).Name = "BRSAB";
            // These two fills only appear when the whole Tenkan-Kijun pair clears the whole cloud;
            // if either line sits inside the Senkou range, neither fills.
            FormulaData BullCloud_Over2LongTerm = FILLRGN(MnTK > MxSAB, MnTK, MxSAB); BullCloud_Over2LongTerm.SetAttrs("Brush#307FFF00"); // Trend reso chartreuse @rgba(127, 255, 0, 0.2);
            FormulaData BearCloud_Below2LongTerm = FILLRGN(MxTK < MnSAB, MxTK, MnSAB); BearCloud_Below2LongTerm.SetAttrs("Brush#30F4A460"); //Chop sandy brown @rgba(244, 164, 96, 0.2);
            // The strict comparisons mean that on a bar where the two lines are equal, neither
            // fill of a pair is drawn.
            FormulaData longbull = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB); longbull.SetAttrs("Brush#300000FF"); //bull/Trend blue @rgba(0, 0, 255, 0.2) ;
            FormulaData longbear = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB); longbear.SetAttrs("Brush#30FF0000"); //bear/chop red @rgba(255, 0, 0, 0.2);
            FormulaData shortbull = FILLRGN(Tenkan > Kijun, Tenkan, Kijun); shortbull.SetAttrs("Brush#3500FFFF"); //short term bull Aqua @rgba(0, 255, 255, 0.2);
            FormulaData shortbear = FILLRGN(Kijun > Tenkan, Tenkan, Kijun); shortbear.SetAttrs("Brush#30FF00FF"); //short term bear Magenta @rgba(255, 0, 255, 0.2);
            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);
            // DD is the 3-bar typical-price average taken from the previous bar, so it uses bars
            // t-3 to t-1.
            FormulaData DD = REF(MA(( H+L+C)/3, 3), 1 ); DD.Name = "DD"; DD.SetAttrs("Width2,ColorDarkGreen");
            // DD1 shifts DD one bar further back, so the pair compares this bar's DD with the last
            // one.
            FormulaData DD1 = REF(DD, 1); DD1.Name = "DD1"; DD1.SetAttrs("Width2,ColorDarkGreen");
            // WD is the same construction over 15 bars, a slower reference line.
            FormulaData WD = REF(MA((H + L + C) / 3, 15), 1); WD.Name = "WD"; WD.SetAttrs("Width3,ColorRed");
            // PLmx and PLmn order the DD pair; with DD 101 and DD1 99 they are 101 and 99, which
            // frame mode 2.
            FormulaData PLmx = MAX(new[] { DD, DD1 }); PLmx.Name = "PLmx";
            FormulaData PLmn = MIN(new[] { DD, DD1 }); PLmn.Name = "PLmn";
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);
            // Lime fill while DD rises over DD1 and dark green while it falls; no fill when they
            // are equal.
            FormulaData DMA5UP10 = FILLRGN(DD > DD1, DD, DD1); DMA5UP10.SetAttrs("Brush#5000FF00"); // LimeGreen
            FormulaData DMA5BE10 = FILLRGN(DD < DD1, DD, DD1); DMA5BE10.SetAttrs("Brush#80008000"); // DarkGreen

            //KST
            FormulaData KST = (EMA(ROR(C, 9), 6)*1 + 
            EMA(ROR(C, 12), 6)*2 + 
            EMA(ROR(C, 18), 6)*3 + 
            EMA(ROR(C, 24), 9)*4) / 10;
            // The weights 1 to 4 add to 10, so KST is a weighted mean of the four smoothed ROR
            // terms; if all four are 2, KST is (2 + 4 + 6 + 8) / 10 = 2.
            KST.Name = "KST";
            // KST exactly 0 counts as bullish through the >= test.
            FormulaData Con1 = KST >= 0; Con1.Name = "Con1";
            FormulaData Con2 = KST < 0; Con2.Name = "Con2";
            // Both tests are strict, so a bar where KST equals its previous value sets neither
            // Con3 nor Con4; no Bull or Bear flag is then 1 and mode 1 leaves that candle
            // uncoloured.
            FormulaData Con3 = KST > REF(KST, 1); Con3.Name = "Con3";
            FormulaData Con4 = KST < REF(KST, 1); Con4.Name = "Con4";
            // Each flag is 1 or 0, combining sign (Con1 or Con2) with direction (Con3 or Con4); at
            // most one of the four is 1 on a bar.
            FormulaData BullRise = IF(Con1 & Con3, 1, 0); BullRise.Name = "BullRise"; BullRise.SetAttrs(" Width2,ColorLime");
            FormulaData BullFall = IF(Con1 & Con4, 1, 0); BullFall.Name = "BullFall"; BullFall.SetAttrs(" Width2,ColorGreen");
            FormulaData BearFall = IF(Con2 & Con4, 1, 0); BearFall.Name = "BearFall"; BearFall.SetAttrs(" Width2,ColorRed");
            FormulaData BearRise = IF(Con2 & Con3, 1, 0); BearRise.Name = "BearRise"; BearRise.SetAttrs(" Width2,ColorDarkRed");
            // An unchanged close counts as up, so Closeup and CloseDn split every bar that has a
            // previous close.
            FormulaData Closeup = CLOSE >= REF(CLOSE, 1); Closeup.Name="Closeup";
            FormulaData CloseDn = CLOSE < REF(CLOSE, 1); CloseDn.Name = "CloseDn";
            // Within one DALDARA mode the conditions do not overlap, so at most one AA series holds
            // STOCK on a bar; the rest are NaN and draw nothing.
            FormulaData AA1 = IF(DALDARA == 1 & BullFall == 1 & Closeup, STOCK, double.NaN); 
            // Where the condition holds, the series carries the bar's STOCK value so that bar
            // draws as a candle with the attributes below; elsewhere NaN leaves it blank.
            AA1.Name = "AA1";
// Each AA pair shares one outline colour; the up-close member uses a white brush and the
// down-close member a brush in that colour.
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

            // Mode 2 splits on the two-bar DD range: below PLmn red, at or above PLmx blue,
            // between (or on PLmn) gold.
            FormulaData AA9 = IF(DALDARA == 2 & CLOSE < PLmn & Closeup, STOCK, double.NaN); 
            AA9.Name = "AA9";
AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA10 = IF(DALDARA == 2 & CLOSE < PLmn & CloseDn, STOCK, double.NaN); 
            AA10.Name = "AA10";
AA10.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // When DD equals DD1, PLmn equals PLmx and the gold test is empty; a close exactly at
            // that value is blue and anything below it is red.
            FormulaData AA11 = IF(DALDARA == 2 & CLOSE >= PLmx & Closeup, STOCK, double.NaN); 
            AA11.Name = "AA11";
AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA12 = IF(DALDARA == 2 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN); 
            AA12.Name = "AA12";
AA12.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // A close exactly on PLmn, below PLmx, is gold.
            FormulaData AA13 = IF(DALDARA == 2 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN); 
            AA13.Name = "AA13";
AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA14 = IF(DALDARA == 2 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN); 
            AA14.Name = "AA14";
AA14.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Mode 3 repeats the mode 2 split with MnTK and MxTK in place of PLmn and PLmx; when
            // Tenkan equals Kijun there is no gold zone.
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
            
            // Only series in this array are output; Base, TR, KST, the Con series and the Bull or
            // Bear flags are returned only through the series built from them.
            return new FormulaPackage(new[] {UB4,UB3,UB2,UB1,Cen,LB1,LB2,LB3,LB4,
            Tenkan, Kijun, Chikou, SenkouA, SenkouB, BullCloud_Over2LongTerm, BearCloud_Below2LongTerm, longbull, longbear, shortbull, shortbear,
            DD,DD1,WD,DMA5UP10, DMA5BE10,
            AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,
            AA11,AA12,AA13,AA14,AA15,AA16,AA17,AA18,AA19,AA20
            }, "");
        }
        /// <summary>
        /// Short name shown for the indicator.
        /// </summary>
        public override string LongName => "Bands";
        /// <summary>
        /// Fixed description text: a Type1 price mapping from 1 for Open to 8 for the four-price
        /// average, plus the combos list repeated from the block comment.
        /// </summary>
        public override string Description => "Price:=If(Type1==1,Open,If(Type1==2,High,If(Type1==3,Low,If(Type1==4,Close,If(Type1==5,(Open+Close)/2,If(Type1==6,(High+Low)/2,If(Type1==7,(High+Low+Close)/3,(Open+High+Low+Close)/4)))))));\nPossible combos:\n5/17/5_\n5/35/5\n_10/70/10_\n4/34/4_\n25/85/25\n_25/175/25";

    }
}
