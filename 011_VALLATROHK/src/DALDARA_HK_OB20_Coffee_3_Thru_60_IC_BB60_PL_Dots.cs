/*
 * Builds a chart overlay from one data provider: a one-bar-lagged typical-price band with two
 * standard-deviation envelopes, Tenkan/Kijun/Senkou lines with shaded regions, two short price
 * lines, and coloured price-bar markers. The constructor registers the user parameters, and Run
 * reads them to compute every series in one pass. Helper series such as the min/max pairs, the
 * Coffee oscillator, its twenty trend flags and their Total only feed the fills and marker
 * conditions; the visible lines, fills and markers are returned in a FormulaPackage. DALDARA picks
 * which of the three marker schemes can fire. Each scheme splits bars into up and down closes,
 * giving a hollow and a filled variant.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_Coffee_3_Thru_60_IC_BB60_PL_Dots : FormulaBase
    {
        // These are the parameters (place any user-definable input values here)...
        public double BBN;
        /// <summary>
        /// Standard-deviation multiplier for the inner pair HL/LL.
        /// </summary>
        public double P1;
        /// <summary>
        /// Multiplier for the outer pair HL2/LL2; with the defaults P1 1 and P2 2, the outer lines
        /// sit twice as far from MID as the inner ones.
        /// </summary>
        public double P2;
        /// <summary>
        /// Bars in the Tenkan high/low midpoint window.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Bars in the Kijun window; also the shift applied to both Senkou lines and to Chikou, and
        /// half of SenkouB's window.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// 0 sets Chikou to NaN on every bar; any other value plots the shifted close.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Selects which marker set in Run can fire; it is compared by exact equality, so a
        /// fractional value such as 2.5 matches no branch and leaves every marker NaN.
        /// </summary>
        public double DALDARA;

        /// <summary>
        /// The defaults and ranges are passed as strings. DALDARA 0 shows no markers, 1 to 21 use the
        /// trend count, 22 uses the price lines and 23 uses Tenkan/Kijun.
        /// </summary>
        public DALDARA_HK_OB20_Coffee_3_Thru_60_IC_BB60_PL_Dots()
        {
            // Set the default value and input range for each parameter - with increment...
            AddParam("BBN", "60", "10", "100", "");
            AddParam("P1", "1", ".8", "3", "");
            AddParam("P2", "2", "1.8", "4", "");
            AddParam("TenkanPeriod", "9", "0", "100", "");
            AddParam("KijunPeriod", "26", "0", "100", "");
            AddParam("Chikou_Plt", "0", "0", "1", "");
            // Default 2 selects A1, the flag built from the 3-bar weighted average of Coffee.
            AddParam("DALDARA", "2", "0", "23", "");

        }

        /// <summary>
        /// Each FormulaData here is a series, so IF, REF, MIN, MAX and the comparison and &amp;
        /// operators below are evaluated bar by bar rather than once.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Binds the provider passed in before any price series (H, L, C, CLOSE, HIGH, LOW) is
            // read below.
            this.DataProvider = DP;

            //BBand
            FormulaData MID = REF(MA((H + L + C) / 3.0, BBN), 1);
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");
            // The deviation is of CLOSE over the current BBN-bar window and is not lagged like
            // MID. Example: MID 100, deviation 2 and P1 1 give HL 102 and LL 98; with P2 2, HL2 is
            // 104 and LL2 is 96.
            FormulaData HL = MID + P1 * STDP(CLOSE, BBN);
            HL.Name = "HL";
            HL.SetAttrs("Width2,ColorBlack");
            FormulaData LL = MID - P1 * STDP(CLOSE, BBN);
            LL.Name = "LL";
            LL.SetAttrs("Width2,ColorBlack");
            FormulaData HL2 = MID + P2 * STDP(CLOSE, BBN);
            HL2.Name = "HL2";
            HL2.SetAttrs("Width2,ColorBlack");
            FormulaData LL2 = MID - P2 * STDP(CLOSE, BBN);
            LL2.Name = "LL2";
            LL2.SetAttrs("Width2,ColorBlack");
            // Hides the value labels of the band lines; the lines themselves are still returned.
            SETTEXTVISIBLE(MID, false);
            SETTEXTVISIBLE(HL, false);
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(HL2, false);
            SETTEXTVISIBLE(LL2, false);

            //Ichimoku
            FormulaData TENKAN = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            TENKAN.Name = "Tenkan";
            TENKAN.SetAttrs("ColorCyan");
            FormulaData KIJUN = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            KIJUN.Name = "Kijun";
            KIJUN.SetAttrs("ColorMagenta");
            // The negative REF offset reads the close KIJUNPERIOD bars in the opposite direction
            // to the positive offsets used elsewhere; CHIKOU_PLT 0 blanks the whole series
            // instead.
            FormulaData CHIKOU = IF(CHIKOU_PLT == 0, NaN, REF(C, -KIJUNPERIOD));
            CHIKOU.Name = "Chikou";
            CHIKOU.SetAttrs("ColorBlack");
            // Lower and upper of the Tenkan/Kijun pair, used by the gap fills and by the DALDARA
            // 23 markers.
            FormulaData MnTK = MIN(TENKAN, KIJUN); MnTK.Name = "MnTK";
            FormulaData MxTK = MAX(TENKAN, KIJUN); MxTK.Name = "MxTK";
            (TENKAN >= KIJUN).Name = "BLTK";
            (TENKAN < KIJUN).Name = "BRTK";

            // Average of Tenkan and Kijun, taken from KIJUNPERIOD bars back.
            FormulaData SenkouA = REF((TENKAN + KIJUN) / 2, KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");
            // Midpoint over a window twice the Kijun length, also shifted by KIJUNPERIOD; with the
            // default 26 that is a 52-bar window read from 26 bars back.
            FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");
            // Bottom and top of the SenkouA/SenkouB cloud, used only by the gap fills.
            FormulaData MnSAB = MIN(SenkouA, SenkouB); MnSAB.Name = "MnSAB";
            FormulaData MxSAB = MAX(SenkouA, SenkouB); MxSAB.Name = "MxSAB";
            (SenkouA >= SenkouB).Name = "BLSAB";
            (SenkouA < SenkouB).Name = "BRSAB";

            // Shades between the cloud bottom and the higher Tenkan/Kijun line only where both
            // lines lie wholly below the cloud. Example: SenkouA 110, SenkouB 108, Tenkan 105,
            // Kijun 103 give MnSAB 108 > MxTK 105, so 105 to 108 is filled.
            FormulaData FILLGNCOLORPt2a1SenA1 = FILLRGN(MnSAB > MxTK, MnSAB, MxTK); FILLGNCOLORPt2a1SenA1.SetAttrs("Brush#307FFF00");
            // Mirror case: shades between the cloud top and the lower line where Tenkan and Kijun
            // both lie wholly above the cloud.
            FormulaData FILLGNCOLORPt2b1SenB = FILLRGN(MxSAB < MnTK, MxSAB, MnTK); FILLGNCOLORPt2b1SenB.SetAttrs("Brush#30F4A460");
            // The cloud fills and the Tenkan/Kijun fills each use two strict comparisons, so on a
            // bar where the two lines are equal neither brush is drawn.
            FormulaData FILLGNCOLORP2a1SenA = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB); FILLGNCOLORP2a1SenA.SetAttrs("Brush#300000FF");
            FormulaData FILLGNCOLORP2b1SenB = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB); FILLGNCOLORP2b1SenB.SetAttrs("Brush#30FF0000");
            FormulaData FILLGNCOLORp1a1Tenk1 = FILLRGN(TENKAN > KIJUN, TENKAN, KIJUN); FILLGNCOLORp1a1Tenk1.SetAttrs("Brush#3500FFFF");
            FormulaData FILLGNCOLORp1b1Tenk = FILLRGN(KIJUN > TENKAN, TENKAN, KIJUN); FILLGNCOLORp1b1Tenk.SetAttrs("Brush#30FF00FF");
            SETTEXTVISIBLE(TENKAN, false);
            SETTEXTVISIBLE(KIJUN, false);
            SETTEXTVISIBLE(CHIKOU, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);

            //Price Line
            FormulaData DD = REF(MA((H + L + C) / 3, 3), 1);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            FormulaData DD1 = REF(DD, 1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");
            // Fifteen-bar counterpart of DD, also lagged one bar; it is plotted only, and no
            // condition depends on it.
            FormulaData WD = REF(MA((H + L + C) / 3, 15), 1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");

            // Upper and lower edges of the DD/DD1 band that the DALDARA 22 markers test the close
            // against.
            FormulaData PLmx = MAX(DD, DD1); PLmx.Name = "PLmx";
            FormulaData PLmn = MIN(DD, DD1); PLmn.Name = "PLmn";

            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);

            // Shades between DD and DD1 with one brush while DD rises and another while it falls;
            // equal values get no fill.
            FormulaData PL0a = FILLRGN(DD > DD1, DD, DD1);
            PL0a.SetAttrs("Brush#5000FF00");
            FormulaData PL0b = FILLRGN(DD < DD1, DD, DD1);
            PL0b.SetAttrs("Brush#80008000");

            // The current bar's high and low are widened to include the close ten bars back, so
            // for a close inside its own bar's range MinLow <= CLOSE <= MaxHigh.
            FormulaData MaxHigh = MAX(REF(CLOSE, 10), HIGH); MaxHigh.Name = "MaxHigh";
            FormulaData MinLow = MIN(REF(CLOSE, 10), LOW); MinLow.Name = "MinLow";
            FormulaData Range = MaxHigh - MinLow; Range.Name = "Range";
            // For such a close, a zero range means high, low and both closes are equal, so the
            // numerator is zero too and Coffee becomes 0 rather than dividing by zero.
            FormulaData Divisor = IF(Range == 0, 0.0001, Range); Divisor.Name = "Divisor";
            // Equals (2*CLOSE - MaxHigh - MinLow)/Range, from -1 to +1. Example: close ten bars
            // back 95, high 105, low 100, close 104 give MaxHigh 105, MinLow 95, Range 10 and
            // Coffee (9 - 1)/10 = 0.8.
            FormulaData Coffee = (CLOSE - MinLow - (MaxHigh - CLOSE)) / Divisor; Coffee.Name = "Coffee";

            // Each flag is 1 when the weighted average of Coffee over its window is strictly
            // positive and 0 otherwise, zero included; windows step by 3 from 3 for A1 to 60 for
            // A20, so A_k uses 3k bars.
            FormulaData A1 = IF(WMA(Coffee, 3) > 0, 1, 0); A1.Name = "A1";
            FormulaData A2 = IF(WMA(Coffee, 6) > 0, 1, 0); A2.Name = "A2";
            FormulaData A3 = IF(WMA(Coffee, 9) > 0, 1, 0); A3.Name = "A3";
            FormulaData A4 = IF(WMA(Coffee, 12) > 0, 1, 0); A4.Name = "A4";
            FormulaData A5 = IF(WMA(Coffee, 15) > 0, 1, 0); A5.Name = "A5";
            FormulaData A6 = IF(WMA(Coffee, 18) > 0, 1, 0); A6.Name = "A6";
            FormulaData A7 = IF(WMA(Coffee, 21) > 0, 1, 0); A7.Name = "A7";
            FormulaData A8 = IF(WMA(Coffee, 24) > 0, 1, 0); A8.Name = "A8";
            FormulaData A9 = IF(WMA(Coffee, 27) > 0, 1, 0); A9.Name = "A9";
            FormulaData A10 = IF(WMA(Coffee, 30) > 0, 1, 0); A10.Name = "A10";
            FormulaData A11 = IF(WMA(Coffee, 33) > 0, 1, 0); A11.Name = "A11";
            FormulaData A12 = IF(WMA(Coffee, 36) > 0, 1, 0); A12.Name = "A12";
            FormulaData A13 = IF(WMA(Coffee, 39) > 0, 1, 0); A13.Name = "A13";
            FormulaData A14 = IF(WMA(Coffee, 42) > 0, 1, 0); A14.Name = "A14";
            FormulaData A15 = IF(WMA(Coffee, 45) > 0, 1, 0); A15.Name = "A15";
            FormulaData A16 = IF(WMA(Coffee, 48) > 0, 1, 0); A16.Name = "A16";
            FormulaData A17 = IF(WMA(Coffee, 51) > 0, 1, 0); A17.Name = "A17";
            FormulaData A18 = IF(WMA(Coffee, 54) > 0, 1, 0); A18.Name = "A18";
            FormulaData A19 = IF(WMA(Coffee, 57) > 0, 1, 0); A19.Name = "A19";
            FormulaData A20 = IF(WMA(Coffee, 60) > 0, 1, 0); A20.Name = "A20";

            // Number of positive windows, from 0 to 20; DALDARA 1 only compares it with its own
            // value on the previous bar.
            FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20; Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");
            FormulaData TotalA = MA(Total, 5); TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");


            // An unchanged close counts as up, and CloseDn is the strict opposite, so on a bar at
            // most one of each up/down marker pair can fire.
            FormulaData Closeup = CLOSE >= REF(CLOSE, 1); Closeup.Name = "Closeup";
            FormulaData CloseDn = CLOSE < REF(CLOSE, 1); CloseDn.Name = "CloseDn";

            // Markers for DALDARA 1 to 21 follow; exactly one branch of each chain can match, and DALDARA
            // 0 or any other unlisted value gives NaN on every bar, so no marker is drawn.
            FormulaData AA1 = IF(DALDARA == 1 & Total < REF(Total, 1) & Closeup, STOCK,
                IF(DALDARA == 2 & A1 == 0 & Closeup, STOCK,
                IF(DALDARA == 3 & A2 == 0 & Closeup, STOCK,
                IF(DALDARA == 4 & A3 == 0 & Closeup, STOCK,
                IF(DALDARA == 5 & A4 == 0 & Closeup, STOCK,
                IF(DALDARA == 6 & A5 == 0 & Closeup, STOCK,
                IF(DALDARA == 7 & A6 == 0 & Closeup, STOCK,
                IF(DALDARA == 8 & A7 == 0 & Closeup, STOCK,
                IF(DALDARA == 9 & A8 == 0 & Closeup, STOCK,
                IF(DALDARA == 10 & A9 == 0 & Closeup, STOCK,
                IF(DALDARA == 11 & A10 == 0 & Closeup, STOCK,
                IF(DALDARA == 12 & A11 == 0 & Closeup, STOCK,
                IF(DALDARA == 13 & A12 == 0 & Closeup, STOCK,
                IF(DALDARA == 14 & A13 == 0 & Closeup, STOCK,
                IF(DALDARA == 15 & A14 == 0 & Closeup, STOCK,
                IF(DALDARA == 16 & A15 == 0 & Closeup, STOCK,
                IF(DALDARA == 17 & A16 == 0 & Closeup, STOCK,
                IF(DALDARA == 18 & A17 == 0 & Closeup, STOCK,
                IF(DALDARA == 19 & A18 == 0 & Closeup, STOCK,
                IF(DALDARA == 20 & A19 == 0 & Closeup, STOCK,
                IF(DALDARA == 21 & A20 == 0 & Closeup, STOCK,
                NaN)))))))))))))))))))));

            // Hollow white body with a dark red outline on up closes. Example: DALDARA 5 with A4
            // at 0 on an up close shows AA1.
            AA1.Name = "AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            // Same tests as AA1 but on down closes, drawn as a filled dark red body.
            FormulaData AA2 = IF(DALDARA == 1 & Total < REF(Total, 1) & CloseDn, STOCK,
                IF(DALDARA == 2 & A1 == 0 & CloseDn, STOCK,
                IF(DALDARA == 3 & A2 == 0 & CloseDn, STOCK,
                IF(DALDARA == 4 & A3 == 0 & CloseDn, STOCK,
                IF(DALDARA == 5 & A4 == 0 & CloseDn, STOCK,
                IF(DALDARA == 6 & A5 == 0 & CloseDn, STOCK,
                IF(DALDARA == 7 & A6 == 0 & CloseDn, STOCK,
                IF(DALDARA == 8 & A7 == 0 & CloseDn, STOCK,
                IF(DALDARA == 9 & A8 == 0 & CloseDn, STOCK,
                IF(DALDARA == 10 & A9 == 0 & CloseDn, STOCK,
                IF(DALDARA == 11 & A10 == 0 & CloseDn, STOCK,
                IF(DALDARA == 12 & A11 == 0 & CloseDn, STOCK,
                IF(DALDARA == 13 & A12 == 0 & CloseDn, STOCK,
                IF(DALDARA == 14 & A13 == 0 & CloseDn, STOCK,
                IF(DALDARA == 15 & A14 == 0 & CloseDn, STOCK,
                IF(DALDARA == 16 & A15 == 0 & CloseDn, STOCK,
                IF(DALDARA == 17 & A16 == 0 & CloseDn, STOCK,
                IF(DALDARA == 18 & A17 == 0 & CloseDn, STOCK,
                IF(DALDARA == 19 & A18 == 0 & CloseDn, STOCK,
                IF(DALDARA == 20 & A19 == 0 & CloseDn, STOCK,
                IF(DALDARA == 21 & A20 == 0 & CloseDn, STOCK,
                NaN)))))))))))))))))))));

            AA2.Name = "AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            // Bullish counterpart of AA1: Total holding or rising for DALDARA 1, or the chosen flag at
            // 1 for DALDARA 2 to 21, drawn hollow blue on up closes.
            FormulaData AA3 = IF(DALDARA == 1 & Total >= REF(Total, 1) & Closeup, STOCK,
                IF(DALDARA == 2 & A1 == 1 & Closeup, STOCK,
                IF(DALDARA == 3 & A2 == 1 & Closeup, STOCK,
                IF(DALDARA == 4 & A3 == 1 & Closeup, STOCK,
                IF(DALDARA == 5 & A4 == 1 & Closeup, STOCK,
                IF(DALDARA == 6 & A5 == 1 & Closeup, STOCK,
                IF(DALDARA == 7 & A6 == 1 & Closeup, STOCK,
                IF(DALDARA == 8 & A7 == 1 & Closeup, STOCK,
                IF(DALDARA == 9 & A8 == 1 & Closeup, STOCK,
                IF(DALDARA == 10 & A9 == 1 & Closeup, STOCK,
                IF(DALDARA == 11 & A10 == 1 & Closeup, STOCK,
                IF(DALDARA == 12 & A11 == 1 & Closeup, STOCK,
                IF(DALDARA == 13 & A12 == 1 & Closeup, STOCK,
                IF(DALDARA == 14 & A13 == 1 & Closeup, STOCK,
                IF(DALDARA == 15 & A14 == 1 & Closeup, STOCK,
                IF(DALDARA == 16 & A15 == 1 & Closeup, STOCK,
                IF(DALDARA == 17 & A16 == 1 & Closeup, STOCK,
                IF(DALDARA == 18 & A17 == 1 & Closeup, STOCK,
                IF(DALDARA == 19 & A18 == 1 & Closeup, STOCK,
                IF(DALDARA == 20 & A19 == 1 & Closeup, STOCK,
                IF(DALDARA == 21 & A20 == 1 & Closeup, STOCK,
                NaN)))))))))))))))))))));

            AA3.Name = "AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA4 = IF(DALDARA == 1 & Total >= REF(Total, 1) & CloseDn, STOCK,
                IF(DALDARA == 2 & A1 == 1 & CloseDn, STOCK,
                IF(DALDARA == 3 & A2 == 1 & CloseDn, STOCK,
                IF(DALDARA == 4 & A3 == 1 & CloseDn, STOCK,
                IF(DALDARA == 5 & A4 == 1 & CloseDn, STOCK,
                IF(DALDARA == 6 & A5 == 1 & CloseDn, STOCK,
                IF(DALDARA == 7 & A6 == 1 & CloseDn, STOCK,
                IF(DALDARA == 8 & A7 == 1 & CloseDn, STOCK,
                IF(DALDARA == 9 & A8 == 1 & CloseDn, STOCK,
                IF(DALDARA == 10 & A9 == 1 & CloseDn, STOCK,
                IF(DALDARA == 11 & A10 == 1 & CloseDn, STOCK,
                IF(DALDARA == 12 & A11 == 1 & CloseDn, STOCK,
                IF(DALDARA == 13 & A12 == 1 & CloseDn, STOCK,
                IF(DALDARA == 14 & A13 == 1 & CloseDn, STOCK,
                IF(DALDARA == 15 & A14 == 1 & CloseDn, STOCK,
                IF(DALDARA == 16 & A15 == 1 & CloseDn, STOCK,
                IF(DALDARA == 17 & A16 == 1 & CloseDn, STOCK,
                IF(DALDARA == 18 & A17 == 1 & CloseDn, STOCK,
                IF(DALDARA == 19 & A18 == 1 & CloseDn, STOCK,
                IF(DALDARA == 20 & A19 == 1 & CloseDn, STOCK,
                IF(DALDARA == 21 & A20 == 1 & CloseDn, STOCK,
                NaN)))))))))))))))))))));

            // Filled blue for down closes; of AA1 to AA4 at most one is non-NaN on a bar, because
            // both the flag test and the close direction split two ways.
            AA4.Name = "AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // DALDARA 22 colours by position against the band between the two short price lines: below
            // PLmn is red, at or above PLmx is blue, between (or on PLmn) is gold.
            FormulaData AA5 = IF(DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, NaN); // PLs 
            AA5.Name = "AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA6 = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, NaN); // PLs 
            AA6.Name = "AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA7 = IF(DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK, NaN); // PLs 
            AA7.Name = "AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA8 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, NaN); // PLs 
            AA8.Name = "AA8"; AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // A close exactly on PLmn, below PLmx, is gold. When DD equals DD1 the band has no
            // width, so gold never shows and a close equal to both lines is blue.
            FormulaData AA9 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, NaN); // PLs 
            AA9.Name = "AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA10 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, NaN); // PLs 
            AA10.Name = "AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // DALDARA 23 tests the close against the Tenkan/Kijun pair (MnTK, MxTK), not against
            // SenkouA/SenkouB; the same rule in the boundaries as for DALDARA 22 applies at a
            // close equal to MnTK.
            FormulaData AA11 = IF(DALDARA == 23 & CLOSE < MnTK & Closeup, STOCK, NaN); // Kumo
            AA11.Name = "AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA12 = IF(DALDARA == 23 & CLOSE < MnTK & CloseDn, STOCK, NaN); // Kumo
            AA12.Name = "AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA13 = IF(DALDARA == 23 & CLOSE >= MxTK & Closeup, STOCK, NaN); // Kumo
            AA13.Name = "AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA14 = IF(DALDARA == 23 & CLOSE >= MxTK & CloseDn, STOCK, NaN); // Kumo
            AA14.Name = "AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA15 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, NaN); // Kumo
            AA15.Name = "AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA16 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, NaN); // Kumo
            AA16.Name = "AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Hides the value labels of all sixteen marker series.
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

            // These 37 series are returned; helpers such as MnTK, MxSAB, PLmx, Coffee, the A flags
            // and Total are computed only to feed them.
            return new FormulaPackage(new FormulaData[] { MID, HL, LL, HL2, LL2, TENKAN, KIJUN, CHIKOU, SenkouA, SenkouB, FILLGNCOLORPt2a1SenA1, FILLGNCOLORPt2b1SenB, FILLGNCOLORP2a1SenA, FILLGNCOLORP2b1SenB, FILLGNCOLORp1a1Tenk1, FILLGNCOLORp1b1Tenk,
            DD, DD1, WD, PL0a, PL0b, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16 }, ""
            );
        }

        /// <summary>
        /// Name returned through LongName; Description is left empty.
        /// </summary>
        public override string LongName => "Clouds";
        public override string Description => "";
    }
}
