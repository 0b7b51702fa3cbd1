/*
 * Builds one chart study from price and volume: ATR bands around a twice-smoothed typical-price
 * centre, Tenkan, Kijun, Senkou and Chikou lines with shaded fills between them, a short pivot
 * pair, twenty force-index sign flags, and sixteen bar-colour series. The constructor registers
 * the parameters, and Run reads their values from the public fields. Run builds every series in
 * one pass, each from series defined above it. The DALDARA mode decides which bar-colour series
 * can hold values; the rest stay NaN and draw nothing.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
	public class DALDARA_HK_OB20_Force_Index_5_Thru_100_IC_ATR_Bands_PL_Dots: FormulaBase
	{
        /// <summary>
        /// Period of the typical-price average behind MID.
        /// </summary>
        public double BBN;
        public double P1;
        public double P2;
        /// <summary>
        /// Window for the Tenkan high-low midpoint.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Window for the Kijun midpoint. It is also the shift applied to SenkouA, SenkouB and
        /// Chikou, and half the SenkouB window.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// Zero hides the Chikou line. Any other value draws it.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Mode selector read by AA1 to AA16. It is compared with whole numbers only, so a
        /// fractional value matches no mode and leaves every bar-colour series at NaN.
        /// </summary>
        public double DALDARA;
		public DALDARA_HK_OB20_Force_Index_5_Thru_100_IC_ATR_Bands_PL_Dots() : base()
		{
            // Each parameter gets three numeric strings. For DALDARA these are 2, 0 and 23, which
            // match its 0-to-23 mode range.
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.Normal);
            AddParam("P1", "1", ".8", "3", "", FormulaParamType.Normal);
            AddParam("P2", "2", "1.8", "4", "", FormulaParamType.Normal);
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Normal);
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Normal);
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Normal);
            // DALDARA picks the bar-colour mode. 1 to 21 use the force readings, 22 uses the pivot
            // lines, 23 uses Tenkan and Kijun, and 0 colours nothing.
            AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Normal);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned first so the price and volume series read below come from this provider.
            DataProvider = DP;
            
            // Average of typical price (H+L+C)/3 over BBN bars, taken from the previous bar. With
            // BBN = 60, the value on bar t is the mean of bars t-60 to t-1.
            FormulaData MID = REF(MA((H + L + C) / 3, BBN), 1
            );
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");
            // The 60 here is fixed and does not follow BBN, so the band centre is a 60-bar average
            // of an already averaged series.
            var Base = MA(MID, 60);
            Base.Name = "Base";
            FormulaData A = 1 * ATR(10);
            A.Name = "A";
            // TR smooths the 10-bar ATR over 60 bars. Every band offset below is a multiple of it.
            FormulaData TR = MA(A, 60);
            TR.Name = "TR";
            // Bands sit at Base plus or minus 1.618, 2.618, 4.25 and 6.85 times TR. With Base =
            // 100 and TR = 2, UB1 = 103.236, UB2 = 105.236, UB3 = 108.5 and UB4 = 113.7, and LB1
            // to LB4 mirror these below 100.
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
            // Cen gives the centre line its own name and style. Base itself is not in the returned
            // package.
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
            // Midpoint of the highest high and lowest low over TENKANPERIOD bars. A 9-bar high of
            // 110 and low of 100 give 105.
            FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD))/2;
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");
            FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD))/2;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");
            // When CHIKOU_PLT is 0 the whole series is NaN. Otherwise it is the close shifted by
            // -KIJUNPERIOD, the opposite sign to the Senkou shifts.
            FormulaData Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD)); 
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");
            // MnTK and MxTK are the lower and upper edges of the Tenkan/Kijun pair. They feed
            // CLOUD1, CLOUD2 and the mode 23 colouring.
            FormulaData MnTK = MIN(Tenkan, Kijun);
            MnTK.Name = "MnTK";
            FormulaData MxTK = MAX(Tenkan, Kijun);
            MxTK.Name = "MxTK";
            var BLTK= Tenkan >= Kijun;
            BLTK.Name = "BLTK";
            var BRTK = Tenkan < Kijun;
            BRTK.Name = "BRTK";
            // Average of Tenkan and Kijun, moved KIJUNPERIOD bars by REF.
            FormulaData SenkouA = REF((Tenkan + Kijun)/2, KIJUNPERIOD); 
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");
            // Midpoint over twice the Kijun window, then shifted like SenkouA. The default of 26
            // gives a 52-bar window.
            FormulaData SenkouB = REF((HHV(H, 2*KIJUNPERIOD) + LLV(L, 2*KIJUNPERIOD))/2, KIJUNPERIOD); 
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");
            FormulaData MnSAB = MIN(SenkouA, SenkouB);
            MnSAB.Name = "MnSAB";
            FormulaData MxSAB = MAX(SenkouA, SenkouB);
            MxSAB.Name = "MxSAB";
            var BLSAB= SenkouA >= SenkouB;
            BLSAB.Name = "BLSAB";
            var BRSAB = SenkouA < SenkouB;
            BRSAB.Name = "BRSAB";
            // Fills only where both Tenkan and Kijun lie above both Senkou spans, from the lower
            // of the pair to the higher span.
            FormulaData CLOUD1 = FILLRGN(MnTK> MxSAB, MnTK,  MxSAB); 
            CLOUD1.SetAttrs("Brush#307FFF00"); 
            // Mirror of CLOUD1: fills where both Tenkan and Kijun lie below both spans.
            FormulaData CLOUD2 = FILLRGN(MxTK< MnSAB, MxTK,  MnSAB); 
            CLOUD2.SetAttrs("Brush#30F4A460"); 
            // CLOUD3 and CLOUD4 shade between the spans with a different brush depending on which
            // span is higher. Where the spans are equal, neither fills.
            FormulaData CLOUD3 = FILLRGN(SenkouA > SenkouB, SenkouA,  SenkouB); 
            CLOUD3.SetAttrs("Brush#300000FF");
            FormulaData CLOUD4 = FILLRGN(SenkouB > SenkouA, SenkouA,  SenkouB); 
            CLOUD4.SetAttrs("Brush#30FF0000");
            // CLOUD5 and CLOUD6 shade between Tenkan and Kijun in the same way, split on which
            // line is higher.
            FormulaData CLOUD5 = FILLRGN(Tenkan > Kijun, Tenkan,  Kijun); 
            CLOUD5.SetAttrs("Brush#3500FFFF"); 
            FormulaData CLOUD6 = FILLRGN(Kijun > Tenkan, Tenkan,  Kijun); 
            CLOUD6.SetAttrs("Brush#30FF00FF"); 
            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);
            // 3-bar typical-price average as of the previous bar. DD1 is the same value one bar
            // earlier, so the pair compares two consecutive readings.
            FormulaData DD = REF(MA((H+L+C)/3, 3), 1);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            FormulaData DD1 = REF(DD, 1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");
            // 15-bar typical-price average as of the previous bar.
            FormulaData WD = REF(MA((H+L+C)/3, 15), 1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");
            // PLmx and PLmn bound the DD/DD1 pair and set the gold zone for mode 22.
            FormulaData PLmx = MAX(DD, DD1);
            PLmx.Name = "PLmx";
            FormulaData PLmn = MIN(DD, DD1);
            PLmn.Name = "PLmn";
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);
            // Circle1 fills the DD/DD1 gap while DD is rising and Circle2 while it is falling.
            // Equal values fill neither.
            FormulaData Circle1 = FILLRGN(DD > DD1, DD,  DD1); 
            Circle1.SetAttrs("Brush#5000FF00"); 
            FormulaData Circle2 = FILLRGN(DD < DD1, DD,  DD1); 
            Circle2.SetAttrs("Brush#80008000"); 

            // Force reading: volume times the change in close. V = 1000 with a close moving from
            // 50 to 50.5 gives 500.
            FormulaData RAW = V * (C - REF(C, 1));
            RAW.Name = "RAW"; 
            // A1 to A20 are 1 when the EMA of RAW over 5, 10, ... 100 bars is zero or above, and 0
            // when it is negative.
            FormulaData A1 = IF(EMA(RAW, 5) >= 0, 1, 0);
            A1.Name = "A1";
            FormulaData A2 = IF(EMA(RAW, 10) >= 0, 1, 0);
            A2.Name = "A2";
            FormulaData A3 = IF(EMA(RAW, 15) >= 0, 1, 0);
            A3.Name = "A3";
            FormulaData A4 = IF(EMA(RAW, 20) >= 0, 1, 0); 
            A4.Name = "A4"; 
            FormulaData A5 = IF(EMA(RAW, 25) >= 0, 1, 0);
            A5.Name = "A5";
            FormulaData A6 = IF(EMA(RAW, 30) >= 0, 1, 0); 
            A6.Name = "A6"; 
            FormulaData A7 = IF(EMA(RAW, 35) >= 0, 1, 0); 
            A7.Name = "A7";
            FormulaData A8 = IF(EMA(RAW, 40) >= 0, 1, 0); 
            A8.Name = "A8";
            FormulaData A9 = IF(EMA(RAW, 45) >= 0, 1, 0); 
            A9.Name = "A9";
            FormulaData A10 = IF(EMA(RAW, 50) >= 0, 1, 0); 
            A10.Name = "A10";
            FormulaData A11 = IF(EMA(RAW, 55) >= 0, 1, 0); 
            A11.Name = "A11";
            FormulaData A12 = IF(EMA(RAW, 60) >= 0, 1, 0); 
            A12.Name = "A12";
            FormulaData A13 = IF(EMA(RAW, 65) >= 0, 1, 0); 
            A13.Name = "A13";
            FormulaData A14 = IF(EMA(RAW, 70) >= 0, 1, 0);
            A14.Name = "A14";
            FormulaData A15 = IF(EMA(RAW, 75) >= 0, 1, 0); 
            A15.Name = "A15"; 
            FormulaData A16 = IF(EMA(RAW, 80) >= 0, 1, 0); 
            A16.Name = "A16";
            FormulaData A17 = IF(EMA(RAW, 85) >= 0, 1, 0); 
            A17.Name = "A17";
            FormulaData A18 = IF(EMA(RAW, 90) >= 0, 1, 0);
            A18.Name = "A18";
            FormulaData A19 = IF(EMA(RAW, 95) >= 0, 1, 0);
            A19.Name = "A19";
            FormulaData A20 = IF(EMA(RAW, 100) >= 0, 1, 0);
            A20.Name = "A20";
            // Number of non-negative force averages, from 0 to 20. If the EMAs for 5 through 40
            // bars are non-negative and the rest negative, Total is 8.
            FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");
            FormulaData TotalA = MA(Total, 5);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");
            // Closeup and CloseDn are complementary. An unchanged close counts as up.
            var Closeup = CLOSE >= REF(CLOSE, 1);
            Closeup.Name = "Closeup";
            var CloseDn = CLOSE < REF(CLOSE, 1);
            CloseDn.Name = "CloseDn";

            // Only one DALDARA value can hold at a time, so at most one branch of this chain fires and
            // branch order does not matter. Mode n from 2 to 21 tests A(n-1): DALDARA = 2 reads A1
            // (5-bar EMA), DALDARA = 21 reads A20 (100-bar EMA). Mode 1 instead compares Total with
            // the previous bar. DALDARA of 0, 22 or 23 leaves all four of AA1 to AA4 at NaN, so they
            // draw nothing.
            FormulaData AA1 = IF(DALDARA == 1 & Total < REF(Total, 1) & Closeup, STOCK, 
            IF(DALDARA == 2 & A1 == 0 & Closeup, STOCK,
            IF(DALDARA == 3 & A2 == 0 & Closeup, STOCK,
            IF(DALDARA == 4 & A3 == 0 & Closeup, STOCK,
            IF(DALDARA ==5 & A4 == 0 & Closeup, STOCK,
            IF(DALDARA ==6 & A5 == 0 & Closeup, STOCK,
            IF(DALDARA ==7 & A6 == 0 & Closeup, STOCK,
            IF(DALDARA ==8 & A7 == 0 & Closeup, STOCK,
            IF(DALDARA ==9 & A8 == 0 & Closeup, STOCK,
            IF(DALDARA ==10 & A9 == 0 & Closeup, STOCK,
            IF(DALDARA ==11 & A10 == 0 & Closeup, STOCK,
            IF(DALDARA ==12 & A11 == 0 & Closeup, STOCK,
            IF(DALDARA ==13 & A12 == 0 & Closeup, STOCK,
            IF(DALDARA ==14 & A13 == 0 & Closeup, STOCK,
            IF(DALDARA ==15 & A14 == 0 & Closeup, STOCK,
            IF(DALDARA ==16 & A15 == 0 & Closeup, STOCK,
            IF(DALDARA ==17 & A16 == 0 & Closeup, STOCK,
            IF(DALDARA ==18 & A17 == 0 & Closeup, STOCK,
            IF(DALDARA ==19 & A18 == 0 & Closeup, STOCK,
            IF(DALDARA ==20 & A19 == 0 & Closeup, STOCK,
            IF(DALDARA ==21 & A20 == 0 & Closeup, STOCK, double.NaN
            )))))))))))))))))))));
            AA1.Name = "AA1";
            // AA1 paints bars dark red when the selected force reading is 0 or Total fell. A white
            // brush marks an up close, and AA2 uses the filled brush for a down close.
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            FormulaData AA2 = IF(DALDARA == 1 & Total < REF(Total, 1) & CloseDn, STOCK, 
            IF(DALDARA == 2 & A1 == 0 & CloseDn, STOCK,
            IF(DALDARA == 3 & A2 == 0 & CloseDn, STOCK,
            IF(DALDARA == 4 & A3 == 0 & CloseDn, STOCK,
            IF(DALDARA ==5 & A4 == 0 & CloseDn, STOCK,
            IF(DALDARA ==6 & A5 == 0 & CloseDn, STOCK,
            IF(DALDARA ==7 & A6 == 0 & CloseDn, STOCK,
            IF(DALDARA ==8 & A7 == 0 & CloseDn, STOCK,
            IF(DALDARA ==9 & A8 == 0 & CloseDn, STOCK,
            IF(DALDARA ==10 & A9 == 0 & CloseDn, STOCK,
            IF(DALDARA ==11 & A10 == 0 & CloseDn, STOCK,
            IF(DALDARA ==12 & A11 == 0 & CloseDn, STOCK,
            IF(DALDARA ==13 & A12 == 0 & CloseDn, STOCK,
            IF(DALDARA ==14 & A13 == 0 & CloseDn, STOCK,
            IF(DALDARA ==15 & A14 == 0 & CloseDn, STOCK,
            IF(DALDARA ==16 & A15 == 0 & CloseDn, STOCK,
            IF(DALDARA ==17 & A16 == 0 & CloseDn, STOCK,
            IF(DALDARA ==18 & A17 == 0 & CloseDn, STOCK,
            IF(DALDARA ==19 & A18 == 0 & CloseDn, STOCK,
            IF(DALDARA ==20 & A19 == 0 & CloseDn, STOCK,
            IF(DALDARA ==21 & A20 == 0 & CloseDn, STOCK, double.NaN
            )))))))))))))))))))));
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            // Mirror of AA1 with the force reading at 1 or Total not falling. Mode 1 splits Total
            // on "<" versus ">=", so AA1 to AA4 cover each bar where DALDARA = 1 at most once.
            FormulaData AA3 = IF(DALDARA == 1 & Total >= REF(Total, 1) & Closeup, STOCK, 
            IF(DALDARA == 2 & A1 == 1 & Closeup, STOCK,
            IF(DALDARA == 3 & A2 == 1 & Closeup, STOCK,
            IF(DALDARA == 4 & A3 == 1 & Closeup, STOCK,
            IF(DALDARA ==5 & A4 == 1 & Closeup, STOCK,
            IF(DALDARA ==6 & A5 == 1 & Closeup, STOCK,
            IF(DALDARA ==7 & A6 == 1 & Closeup, STOCK,
            IF(DALDARA ==8 & A7 == 1 & Closeup, STOCK,
            IF(DALDARA ==9 & A8 == 1 & Closeup, STOCK,
            IF(DALDARA ==10 & A9 == 1 & Closeup, STOCK,
            IF(DALDARA ==11 & A10 == 1 & Closeup, STOCK,
            IF(DALDARA ==12 & A11 == 1 & Closeup, STOCK,
            IF(DALDARA ==13 & A12 == 1 & Closeup, STOCK,
            IF(DALDARA ==14 & A13 == 1 & Closeup, STOCK,
            IF(DALDARA ==15 & A14 == 1 & Closeup, STOCK,
            IF(DALDARA ==16 & A15 == 1 & Closeup, STOCK,
            IF(DALDARA ==17 & A16 == 1 & Closeup, STOCK,
            IF(DALDARA ==18 & A17 == 1 & Closeup, STOCK,
            IF(DALDARA ==19 & A18 == 1 & Closeup, STOCK,
            IF(DALDARA ==20 & A19 == 1 & Closeup, STOCK,
            IF(DALDARA ==21 & A20 == 1 & Closeup, STOCK, double.NaN
            )))))))))))))))))))));
            AA3.Name = "AA3";
            // The blue counterparts: a white brush for an up close here, and a filled blue brush
            // in AA4 for a down close.
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA4 = IF(DALDARA == 1 & Total >= REF(Total, 1) & CloseDn, STOCK,
            IF(DALDARA == 2 & A1 == 1 & CloseDn, STOCK, 
            IF(DALDARA == 3 & A2 == 1 & CloseDn, STOCK,
            IF(DALDARA == 4 & A3 == 1 & CloseDn, STOCK,
            IF(DALDARA ==5 & A4 == 1 & CloseDn, STOCK,
            IF(DALDARA ==6 & A5 == 1 & CloseDn, STOCK,
            IF(DALDARA ==7 & A6 == 1 & CloseDn, STOCK,
            IF(DALDARA ==8 & A7 == 1 & CloseDn, STOCK,
            IF(DALDARA ==9 & A8 == 1 & CloseDn, STOCK,
            IF(DALDARA ==10 & A9 == 1 & CloseDn, STOCK,
            IF(DALDARA ==11 & A10 == 1 & CloseDn, STOCK,
            IF(DALDARA ==12 & A11 == 1 & CloseDn, STOCK,
            IF(DALDARA ==13 & A12 == 1 & CloseDn, STOCK,
            IF(DALDARA ==14 & A13 == 1 & CloseDn, STOCK,
            IF(DALDARA ==15 & A14 == 1 & CloseDn, STOCK,
            IF(DALDARA ==16 & A15 == 1 & CloseDn, STOCK,
            IF(DALDARA ==17 & A16 == 1 & CloseDn, STOCK,
            IF(DALDARA ==18 & A17 == 1 & CloseDn, STOCK,
            IF(DALDARA ==19 & A18 == 1 & CloseDn, STOCK,
            IF(DALDARA ==20 & A19 == 1 & CloseDn, STOCK,
            IF(DALDARA ==21 & A20 == 1 & CloseDn, STOCK, double.NaN
            )))))))))))))))))))));
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // Mode 22 colours against the 3-bar pivot pair. Below the lower of DD and DD1 is red,
            // at or above the higher is blue, and between (or on PLmn) is gold. A white brush
            // marks an up close and a filled brush marks a down close.
            FormulaData AA5 = IF(DALDARA ==22 & CLOSE < PLmn & Closeup, STOCK, double.NaN);
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            FormulaData AA6 = IF(DALDARA ==22 & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            FormulaData AA7 = IF(DALDARA ==22 & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA8 = IF(DALDARA ==22 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // Example: DD = 50 and DD1 = 52 give PLmn 50 and PLmx 52. A close of 49 falls in AA5
            // or AA6, 51 in AA9 or AA10, and 52 in AA7 or AA8. When DD equals DD1, the gold range
            // is empty.
            FormulaData AA9 = IF(DALDARA ==22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            FormulaData AA10 = IF(DALDARA ==22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");            

            // Mode 23 repeats the mode 22 scheme with MnTK and MxTK as the edges. With Tenkan 101
            // and Kijun 99, a close of 98.5 is red, 100 is gold and 101 is blue.
            FormulaData AA11 = IF(DALDARA ==23 & CLOSE < MnTK & Closeup, STOCK, double.NaN);
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            FormulaData AA12 = IF(DALDARA ==23 & CLOSE < MnTK & CloseDn, STOCK, double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            FormulaData AA13 = IF(DALDARA ==23 & CLOSE >= MxTK & Closeup, STOCK, double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA14 = IF(DALDARA ==23 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            FormulaData AA15 = IF(DALDARA ==23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            FormulaData AA16 = IF(DALDARA ==23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Turns off the text display for each bar-colour series.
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

            // Only the series in this array are returned. Intermediates such as TR, MnTK, PLmn and
            // Total serve only to build them.
            return new FormulaPackage(new FormulaData[] {UB4, UB3, UB2, UB1, Cen, LB1, LB2, LB3, LB4, Tenkan, Kijun, Chikou, SenkouA, SenkouB, CLOUD1, CLOUD2, CLOUD3, CLOUD4, CLOUD5,  CLOUD6, DD, DD1, WD, Circle1, Circle2, 
            A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, A13, A14, A15, A16, A17, A18, A19, A20, 
            AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16
            }, "");
            
        }

        private string _LongName = "Clouds";
        /// <summary>
        /// Returns the fixed display name "Clouds".
        /// </summary>
        public override string LongName
        {
            get
            {
                return _LongName;
            }
        }

        private string _Description = "";

        public override string Description
        {
            get
            {
                return _Description;
            }
        }

    }
}
