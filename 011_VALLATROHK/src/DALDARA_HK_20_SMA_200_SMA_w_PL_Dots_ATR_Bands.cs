/*
 * Draws a price overlay from bar data. It shows a 20-bar and a 200-bar average of the open/close
 * midpoint with shading between them, four ATR-scaled bands around the 200-bar average, lagged
 * typical-price averages, and 28 bar-colouring series. Run first builds intermediate series: six
 * trend-zone flags from close-based averages, a Tenkan/Kijun envelope, and the DD/DD1 pair. These
 * then serve as conditions for the colouring series. The DALDARA parameter picks which group of
 * colouring series can produce values; the others stay NaN on every bar.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;



namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class DALDARA_HK_20_SMA_200_SMA_w_PL_Dots_ATR_Bands : FormulaBase
    {
        /// <summary>
        /// Window for the Tenkan highest-high/lowest-low midpoint; it is used nowhere else.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Window for the Kijun midpoint. It is also the backward shift of both Senkou spans and,
        /// doubled, the Senkou B window.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// Compared against 1, 2, 3 and 4 in the colouring conditions. Any other value leaves every
        /// AA series NaN.
        /// </summary>
        public double DALDARA;
        public DALDARA_HK_20_SMA_200_SMA_w_PL_Dots_ATR_Bands() : base()
        {
            // The parameter names match the public fields. DALDARA selects the bar colour mode from 1
            // to 4, and 0 leaves the bars uncoloured.
            AddParam("Tenkanperiod", "9", "0", "100", "", FormulaParamType.Integer);
            // With the default of 26, the Senkou B window is 52 bars and both spans are shifted
            // back 26 bars.
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Integer);
            AddParam("DALDARA", "1", "0", "4", "", FormulaParamType.Integer);
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
                        // Set before any price series is read, so the series below come from this
                        // call's data.
                        DataProvider = DP;
            //*****************************************************          Moving Averages start     
            FormulaData Price = (O + C) / 2.0;
            Price.Name = "Price";
            FormulaData MA1 = MA(Price, 20);
            MA1.Name = "MA1";
            MA1.SetAttrs("Width2,ColorCyan");
            FormulaData MA2 = MA(Price, 200);
            MA2.Name = "MA2";
            MA2.SetAttrs("Width2,ColorMagenta");
            // The two fills use strict opposite conditions, so bars where MA1 equals MA2 get
            // neither shade.
            FormulaData AC1 = FILLRGN(MA1 > MA2, MA1, MA2);
            AC1.SetAttrs("Brush#1500FFFF");
            FormulaData AC2 = FILLRGN(MA1 < MA2, MA1, MA2);
            AC2.SetAttrs("Brush#15FF00FF");
            SETTEXTVISIBLE(MA1, false);
            SETTEXTVISIBLE(MA2, false);
            //******************************************************         Moving Averages end            
            //******************************************************        PL ACC/DIST  Indicator start
            FormulaData ML1 = MA(CLOSE, 20);
            ML1.Name = "ML1";
            FormulaData ML2 = MA(CLOSE, 200);
            ML2.Name = "ML2";
            // Every zone needs strict inequalities. When ML1 < ML2, only Rec, Acum or Bear can
            // hold, because a close above ML2 but below ML1 is impossible. When ML1 > ML2, only
            // Warn, Disp or Bull can hold. So at most one flag is nonzero on a bar, and any tie
            // zeroes them all.
            FormulaData RecP = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE > ML1, 1, 0);
            RecP.Name = "RecP";
            RecP.SetAttrs("ColorLightGreen");
            FormulaData WarnP = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE < ML1, -1, 0);
            WarnP.Name = "WarnP";
            WarnP.SetAttrs("ColorOrange");
            FormulaData AcumP = IF(ML1 < ML2 & CLOSE > ML2 & CLOSE > ML1, 2, 0);
            AcumP.Name = "AcumP";
            AcumP.SetAttrs("ColorGreen");
            FormulaData DispP = IF(ML1 > ML2 & CLOSE < ML2 & CLOSE < ML1, -2, 0);
            DispP.Name = "DispP";
            DispP.SetAttrs("ColorRed");
            FormulaData BullP = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE > ML1, 3, 0);
            BullP.Name = "BullP";
            BullP.SetAttrs("ColorDarkGreen");
            FormulaData BearP = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE < ML1, -3, 0);
            BearP.Name = "BearP";
            BearP.SetAttrs("ColorDarkRed");
            // Since at most one flag is set, Total is that zone's code (1, -1, 2, -2, 3 or -3), or
            // 0 when any of the compared values are equal.
            FormulaData Total = RecP + WarnP + AcumP + DispP + BullP + BearP;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            //****************************************************    PL ACC/DIST  Indicator end            
            //***************************************************   Senkou Span start
            FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2.0;
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");
            FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2.0;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");
            // MnTK and MxTK bound the range between Tenkan and Kijun that mode 4 tests the close
            // against.
            FormulaData MnTK = MIN(Tenkan, Kijun);
            MnTK.Name = "MnTK";
            FormulaData MxTK = MAX(Tenkan, Kijun);
            MxTK.Name = "MxTK";
            (Tenkan >= Kijun).Name = "BLTK";
            (Tenkan < Kijun).Name = "BRTK";
            // REF looks back, so each bar holds the Tenkan/Kijun average from KIJUNPERIOD bars
            // earlier.
            FormulaData SenkouA = REF((Tenkan + Kijun) / 2.0, KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");
            // Uses a window twice the Kijun period and is shifted back by the same KIJUNPERIOD as
            // Senkou A.
            FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2.0, KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");
            MIN(SenkouA, SenkouB).Name = "MnSAB";
            MAX(SenkouA, SenkouB).Name = "MxSAB";
            (SenkouA >= SenkouB).Name = "BLSAB";
            (SenkouA < SenkouB).Name = "BRSAB";
            //*****************************************      Senkou Span end  
            FormulaData Base = MA(Price, 200);
            Base.Name = "Base";
            // The 10-bar ATR is scaled by 1.3, then smoothed over 200 bars into TR, which every
            // band offset multiplies.
            FormulaData A = 1.3 * ATR(10);
            A.Name = "A";
            FormulaData TR = MA(A, 200);
            TR.Name = "TR";
            // With Base 100 and TR 2, UB1 through UB4 come out as 103.236, 105.236, 108.5 and
            // 113.7.
            FormulaData UB4 = Base + 6.85 * TR;
            UB4.Name = "UB4";
            UB4.SetAttrs("crossdot,colorViolet");
            FormulaData UB3 = Base + 4.25 * TR;
            UB3.Name = "UB3";
            UB3.SetAttrs("ColorOrange");
            FormulaData UB2 = Base + 2.618 * TR;
            UB2.Name = "UB2";
            UB2.SetAttrs("crossdot,ColorViolet");
            FormulaData UB1 = Base + 1.618 * TR;
            UB1.Name = "UB1";
            UB1.SetAttrs("ColorOrange");
            //***************************************  ATR Bands Indicator  start  
            FormulaData Cen = Base.Clone();     // Base(price , 200 ma) = Cen 
            Cen.Name = "Cen";
            Cen.SetAttrs("Width2,ColorBlack");
            // The lower bands mirror the upper ones with the same four multipliers, subtracted
            // from Base.
            FormulaData LB1 = Base - 1.618 * TR;
            LB1.Name = "LB1";
            LB1.SetAttrs("ColorOrange");
            FormulaData LB2 = Base - 2.618 * TR;
            LB2.Name = "LB2";
            LB2.SetAttrs("crossdot,ColorViolet");
            FormulaData LB3 = Base - 4.25 * TR;
            LB3.Name = "LB3";
            LB3.SetAttrs("ColorOrange");
            FormulaData LB4 = Base - 6.85 * TR;
            LB4.Name = "LB4";
            LB4.SetAttrs("Crossdot,ColorViolet");

            // SUM over 2 bars counts how many of the current and previous closes meet the test, so
            // "> 1" needs both. Two closes at or above Base pick the upper band, and two closes
            // below pick the lower band. A mixed pair gives NaN and leaves a gap. For example,
            // closes of 99 then 101 with Base 100 give NaN.
            FormulaData B1 = IF((SUM(CLOSE >= Base, 2) > 1), UB1, IF((SUM(CLOSE < Base, 2) > 1), LB1, double.NaN));
            B1.Name = "B1";
            B1.SetAttrs("Width2,ColorBlack");
            // Same two-bar side rule as B1, applied to the second band pair.
            FormulaData B2 = IF((SUM(CLOSE >= Base, 2) > 1), UB2, IF((SUM(CLOSE < Base, 2) > 1), LB2, double.NaN));
            B2.Name = "B2";
            B2.SetAttrs("Width2,ColorBlack");
            FormulaData B3 = IF((SUM(CLOSE >= Base, 2) > 1), UB3, IF((SUM(CLOSE < Base, 2) > 1), LB3, double.NaN));
            B3.Name = "B3";
            B3.SetAttrs("Width2,ColorBlack");
            FormulaData B4 = IF((SUM(CLOSE >= Base, 2) > 1), UB4, IF((SUM(CLOSE < Base, 2) > 1), LB4, double.NaN));
            B4.Name = "B4";
            B4.SetAttrs("Width2,ColorBlack");

            SETTEXTVISIBLE(B1, false);
            SETTEXTVISIBLE(B2, false);
            SETTEXTVISIBLE(B3, false);
            SETTEXTVISIBLE(B4, false);
            //******************************** ATR Bands Indicator  end
            FormulaData DD = REF(MA((H + L + C) / 3.0, 3), 1);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            // DD1 is DD one bar further back. Comparing the two shows whether the short average
            // rose or fell.
            FormulaData DD1 = REF(DD, 1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");
            // The same one-bar-lagged typical price, averaged over 15 bars instead of 3.
            FormulaData WD = REF(MA((H + L + C) / 3.0, 15), 1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorDarkRed");
            // Upper and lower edges of the DD/DD1 pair, which mode 3 tests the close against.
            FormulaData PLmx = MAX(DD, DD1);
            PLmx.Name = "PLmx";
            FormulaData PLmn = MIN(DD, DD1);
            PLmn.Name = "PLmn";
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);
            //************************************** PL Dots start        
            FormulaData r = FILLRGN(DD > DD1, DD, DD1);
            r.SetAttrs("Brush#5000FF00");
            FormulaData r1 = FILLRGN(DD < DD1, DD, DD1);
            r1.SetAttrs("Brush#80008000");
            // Closeup and CloseDn are opposite tests against the prior close, with an unchanged
            // close counting as up. In every mode, up bars are drawn with a white body and down
            // bars are filled with the mode's colour.
            FormulaData Closeup = CLOSE >= REF(CLOSE, 1);
            Closeup.Name = "Closeup";
            FormulaData CloseDn = CLOSE < REF(CLOSE, 1);
            CloseDn.Name = "CloseDn";
            //************************************** PL Dots end
            FormulaData AA1 = IF(DALDARA == 1 & Total >= 0 & Closeup , STOCK, double.NaN);
            AA1.Name = "AA1";
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA2 = IF(DALDARA == 1 & Total >= 0 & CloseDn , STOCK, double.NaN);
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA3 = IF(DALDARA == 1 & Total < 0 & Closeup , STOCK, double.NaN);
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA4 = IF(DALDARA == 1 & Total < 0 & CloseDn , STOCK, double.NaN);
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // Mode 2 gives each of the six zones its own colour. Bars whose Total is 0 match no
            // zone and get no colouring series.
            FormulaData AA5 = IF(DALDARA == 2 & RecP == 1 & Closeup , STOCK, double.NaN);
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORLightGreen");
            FormulaData AA6 = IF(DALDARA == 2 & RecP == 1 & CloseDn , STOCK, double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHLightGreen,COLORLightGreen");
            FormulaData AA7 = IF(DALDARA == 2 & WarnP == -1 & Closeup , STOCK, double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLOROrange");
            FormulaData AA8 = IF(DALDARA == 2 & WarnP == -1 & CloseDn , STOCK, double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHOrange,COLOROrange");
            FormulaData AA9 = IF(DALDARA == 2 & AcumP == 2 & Closeup , STOCK, double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGreen");
            FormulaData AA10 = IF(DALDARA == 2 & AcumP == 2 & CloseDn , STOCK, double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGreen,COLORGreen");
            FormulaData AA11 = IF(DALDARA == 2 & DispP == -2 & Closeup , STOCK, double.NaN);
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA12 = IF(DALDARA == 2 & DispP == -2 & CloseDn , STOCK, double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA13 = IF(DALDARA == 2 & BullP == 3 & Closeup , STOCK, double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkGreen");
            FormulaData AA14 = IF(DALDARA == 2 & BullP == 3 & CloseDn , STOCK, double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHDarkGreen,COLORDarkGreen");
            FormulaData AA15 = IF(DALDARA == 2 & BearP == -3 & Closeup , STOCK, double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA16 = IF(DALDARA == 2 & BearP == -3 & CloseDn , STOCK, double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // Mode 3 compares the close with the pair of pivot averages. Below both is dark red,
            // at or above both is blue, and between them (or on PLmn) is gold.
            FormulaData AA17 = IF(DALDARA == 3 & CLOSE < PLmn & Closeup , STOCK, double.NaN);
            AA17.Name = "AA17";
            AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA18 = IF(DALDARA == 3 & CLOSE < PLmn & CloseDn , STOCK, double.NaN);
            AA18.Name = "AA18";
            AA18.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            FormulaData AA19 = IF(DALDARA == 3 & CLOSE >= PLmx & Closeup , STOCK, double.NaN);
            AA19.Name = "AA19";
            AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA20 = IF(DALDARA == 3 & CLOSE >= PLmx & CloseDn , STOCK, double.NaN);
            AA20.Name = "AA20";
            AA20.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // When DD equals DD1, PLmn equals PLmx and this middle range is empty, so such bars
            // are only ever blue or dark red.
            FormulaData AA21 = IF(DALDARA == 3 & CLOSE >= PLmn & CLOSE < PLmx & Closeup , STOCK, double.NaN);
            AA21.Name = "AA21";
            AA21.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA22 = IF(DALDARA == 3 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn , STOCK, double.NaN);
            AA22.Name = "AA22";
            AA22.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Mode 4 repeats the mode 3 layout against the Tenkan/Kijun envelope instead of the DD
            // pair.
            FormulaData AA23 = IF(DALDARA == 4 & CLOSE < MnTK & Closeup , STOCK, double.NaN);
            AA23.Name = "AA23";
            AA23.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA24 = IF(DALDARA == 4 & CLOSE < MnTK & CloseDn , STOCK, double.NaN);
            AA24.Name = "AA24";
            AA24.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            FormulaData AA25 = IF(DALDARA == 4 & CLOSE >= MxTK & Closeup , STOCK, double.NaN);
            AA25.Name = "AA25";
            AA25.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA26 = IF(DALDARA == 4 & CLOSE >= MxTK & CloseDn , STOCK, double.NaN);
            AA26.Name = "AA26";
            AA26.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // As in mode 3, this middle range is empty on bars where Tenkan equals Kijun.
            FormulaData AA27 = IF(DALDARA == 4 & CLOSE >= MnTK & CLOSE < MxTK & Closeup , STOCK, double.NaN);
            AA27.Name = "AA27";
            AA27.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA28 = IF(DALDARA == 4 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn , STOCK, double.NaN);
            AA28.Name = "AA28";
            AA28.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Hides the value text for each colouring series, as is done above for the averages,
            // bands and DD lines.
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
            SETTEXTVISIBLE(AA21, false);
            SETTEXTVISIBLE(AA22, false);
            SETTEXTVISIBLE(AA23, false);
            SETTEXTVISIBLE(AA24, false);
            SETTEXTVISIBLE(AA25, false);
            SETTEXTVISIBLE(AA26, false);
            SETTEXTVISIBLE(AA27, false);
            SETTEXTVISIBLE(AA28, false);
            // Only the series in this array are output. The intermediate series such as the zone
            // flags, Total and the envelopes serve only as conditions for the ones listed.
            return (new FormulaPackage(new FormulaData[] {MA1, MA2, AC1, AC2, B1, B2, B3, B4, DD,
DD1, WD, r, r1,
AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16,AA17,AA18,AA19,AA20,AA21,AA22,AA23,AA24,AA25,AA26,AA27,AA28}
            , ""));
        }
        /// <summary>
        /// Display name of the formula; the description is left empty.
        /// </summary>
        public override string LongName { get { return "Bands"; } }
        public override string Description { get { return ""; } }
    }
}
