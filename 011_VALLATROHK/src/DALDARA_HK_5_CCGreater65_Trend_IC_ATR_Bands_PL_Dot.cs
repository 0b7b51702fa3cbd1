/*
 * Builds a chart overlay from price data. It draws a moving-average centre line with four bands
 * above and below at multiples of a smoothed ATR, and Ichimoku-style Tenkan, Kijun, Chikou and
 * Senkou lines with shaded clouds. It also draws short and medium typical-price averages with
 * their own fill, plus coloured price bars. The constructor registers seven tunable parameters,
 * and Run reads them from the upper-case fields of the same names. Run derives every series from
 * the high, low and close series, names and styles it, hides its text label, and returns the
 * selected series in one FormulaPackage.
 */
namespace VALLATRO.HK {
 using JalveVel.Edge;

 using JalveVel.Edge.Scripting;
 using JalveVel.Edge.Scripting.DataProvider;

	
	

    /// <summary>
    /// UserCategory = "HK"
    /// </summary> 
    [UserCategory("HK")]
    public class DALDARA_HK_5_CCGreater65_Trend_IC_ATR_Bands_PL_Dot: FormulaBase
    {
        /// <summary>
        /// Length of the typical-price average that sets the centre line, so every band moves with
        /// it.
        /// </summary>
        public double BBN;
        public double PZ1;
        public double PZ2;
        /// <summary>
        /// Bar window for the Tenkan high/low midpoint.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Bar window for Kijun, and also the lag applied to both Senkou lines, half of SenkouB's
        /// window, and the shift of Chikou.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// Zero leaves Chikou as NaN on every bar, and any other value plots the shifted close.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Selects the bar-colouring group. Any value other than 1, 2 or 3 leaves all eighteen
        /// colour series NaN.
        /// </summary>
        public double DALDARA;



        public  DALDARA_HK_5_CCGreater65_Trend_IC_ATR_Bands_PL_Dot()
        {
        // Each call gives a parameter name and then three numeric strings. For DALDARA these are
        // 1, 0 and 3, matching the values 0 to 3 that Run tests.
        AddParam("BBN", "60", "0", "100", "", FormulaParamType.Normal);
        AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.Normal);
        AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.Normal);
        AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Normal);
        AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Normal);
        AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Normal);
        AddParam("DALDARA", "1", "0", "3", "", FormulaParamType.Normal);
        
        
        }
 
       
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series is built, so the H, L, C and ATR series used below come
            // from this provider.
            DataProvider = DP;
            // Typical price (H+L+C)/3 is averaged over BBN bars, and REF(1) then lags it one bar.
            // With BBN = 60, bar t holds the mean typical price of the sixty bars before it.
            FormulaData MID = (((((H + L) + C)) / (3)).MA(BBN)).REF(1);
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");

            FormulaData Base = ((MID).Clone());
            Base.Name = "Base";

            // The band unit is a 30-bar ATR, smoothed again by a 60-bar average in TR so the bands
            // change slowly. Example: with TR = 2.0 and Base = 100, UB1 is 103.236 and LB1 is
            // 96.764.
            FormulaData A = (((1)) * ATR(30));
            A.Name = "A";
            FormulaData TR = ((A).MA(60));
            TR.Name = "TR";
            // The bands are symmetric: each UBn and LBn pair shares one multiplier, 1.618, 2.618,
            // 4.25 and 6.85 from inner to outer.
            FormulaData UB4 = Base + ((6.85) * TR);
            UB4.Name = "UB4";
            UB4.SetAttrs("width2,colorGray");
            SETTEXTVISIBLE(UB4, false);
            FormulaData UB3 = Base + ((4.25) * TR);
            UB3.Name = "UB3";
            UB3.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(UB3, false);
            FormulaData UB2 = Base + ((2.618) * TR);
            UB2.Name = "UB2";
            UB2.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(UB2, false);
            FormulaData UB1 = Base + ((1.618) * TR);
            UB1.Name = "UB1";
            UB1.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(UB1, false);
            // Cen copies Base so the centre line gets its own name and style in the package, since
            // MID itself is not returned.
            FormulaData Cen = ((Base).Clone());
            Cen.Name = "Cen";
            Cen.SetAttrs("Width3,ColorBlue");
            SETTEXTVISIBLE(Cen, false);
            FormulaData LB1 = Base - ((1.618) * TR);
            LB1.Name = "LB1";
            LB1.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(LB1, false);
            FormulaData LB2 = Base - ((2.618) * TR);
            LB2.Name = "LB2";
            LB2.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(LB2, false);
            FormulaData LB3 = Base - ((4.25) * TR);
            LB3.Name = "LB3";
            LB3.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(LB3, false);
            FormulaData LB4 = Base - ((6.85) * TR);
            LB4.Name = "LB4";
            LB4.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(LB4, false);

            // Midpoint of the highest high and lowest low over TENKANPERIOD bars. If highs peak at
            // 110 and lows bottom at 100 in that window, Tenkan is 105.
            FormulaData Tenkan = (((H).HHV(TENKANPERIOD)) + ((L).LLV(TENKANPERIOD))) / (2);
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");

            FormulaData Kijun = (((H).HHV(KIJUNPERIOD)) + ((L).LLV(KIJUNPERIOD))) / (2);
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");

            // REF with a negative count shifts the close the opposite way to the REF(KIJUNPERIOD)
            // lag on the Senkou lines. When Chikou_Plt is 0, every value is NaN and nothing draws.
            FormulaData Chikou = IF(CHIKOU_PLT == 0, double.NaN, (C.REF(-KIJUNPERIOD)));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");



            // These lower and upper bounds of Tenkan and Kijun are the limits read by the DALDARA
            // = 3 group.
            FormulaData MnTK = MIN(new []{Tenkan,Kijun});
            MnTK.Name = "MnTK";
            FormulaData MxTK = MAX(new []{Tenkan,Kijun});
            MxTK.Name = "MxTK";
            FormulaData BLTK = (Tenkan >= Kijun);
            BLTK.Name = "BLTK";
            FormulaData BRTK = (Tenkan < Kijun);
            BRTK.Name = "BRTK";
            // The Tenkan/Kijun average is lagged by KIJUNPERIOD bars.
            FormulaData SenkouA = ((((Tenkan) + (Kijun)) / (2))).REF(KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");
            // The high/low midpoint is taken over twice KIJUNPERIOD, so 52 bars with the default
            // of 26, and gets the same lag as SenkouA.
            FormulaData SenkouB = ((((((H).HHV(((2) * KIJUNPERIOD)))) + ((L).LLV(((2) * KIJUNPERIOD))))) / (2)).REF(KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");
            FormulaData MnSAB = MIN(new []{SenkouA,SenkouB});
            MnSAB.Name = "MnSAB";
            FormulaData MxSAB = MAX(new []{SenkouA,SenkouB});
            MxSAB.Name = "MxSAB";
            FormulaData BLSAB = (SenkouA >= SenkouB);
            BLSAB.Name = "BLSAB";
            FormulaData BRSAB = (SenkouA < SenkouB);
            BRSAB.Name = "BRSAB";
            // The two cloud fills split on which Senkou line is higher. On bars where they are
            // equal, neither condition holds and no fill draws. FILL3 and FILL4 do the same for
            // Tenkan and Kijun.
            FormulaData FILL1 = FILLRGN((SenkouA > SenkouB), SenkouA, SenkouB);
            FILL1.SetAttrs("Brush#300000FF");
            FormulaData FILL2 = FILLRGN((SenkouB > SenkouA), SenkouA, SenkouB);
            FILL2.SetAttrs("Brush#30FF0000");
            FormulaData FILL3 = FILLRGN((Tenkan > Kijun), Tenkan, Kijun);
            FILL3.SetAttrs("Brush#3500FFFF");
            FormulaData FILL4 = FILLRGN((Kijun > Tenkan), Tenkan, Kijun);
            FILL4.SetAttrs("Brush#30FF00FF");
            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);

            // DD is a 3-bar typical-price average lagged one bar, and DD1 lags it one more. PLmx
            // and PLmn are the upper and lower of these two lines, and they feed the DALDARA = 2
            // colouring.
            FormulaData DD = (((((H + L) + C)) / (3)).MA(3)).REF(1);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            FormulaData DD1 = DD.REF(1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");
            FormulaData WD = (((((H + L) + C)) / (3)).MA(15)).REF(1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorDarkRed");
            FormulaData PLmx = MAX(new []{DD,DD1});
            PLmx.Name = "PLmx";
            FormulaData PLmn = MIN(new []{DD,DD1});
            PLmn.Name = "PLmn";
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);
            // DD > DD1 means the short average rose from the prior bar. PLFILl1 shades those bars,
            // and PLFILl2 shades the falling ones.
            FormulaData PLFILl1 = FILLRGN((DD > DD1), DD, DD1);
            PLFILl1.SetAttrs("Brush#5000FF00");
            FormulaData PLFILl2 = FILLRGN((DD < DD1), DD, DD1);
            PLFILl2.SetAttrs("Brush#80008000");

            FormulaData Price = ((H + L)) / (2);
            Price.Name = "Price";
            // Sys counts, over the last five bars, how many closes sit below the 65-bar average of
            // the (H+L)/2 midpoint. All five below gives -1, all five above gives 1, and anything
            // mixed gives 0. For example, four closes below and one above gives 0.
            FormulaData Sys = IF((((C < ((Price).MA(65))).SUM(5)) > 4), -1, IF((((C > ((Price).MA(65))).SUM(5)) > 4), 1, 0));
            Sys.Name = "Sys";
            Sys.SetAttrs("Colorstick");
            // Closeup includes equal closes and CloseDn is strictly lower, so any bar with a prior
            // close is in exactly one of them.
            FormulaData Closeup = CLOSE >= (CLOSE).REF(1);
            Closeup.Name = "Closeup";
            FormulaData CloseDn = CLOSE < (CLOSE).REF(1);
            CloseDn.Name = "CloseDn";


            // DALDARA selects one rule set: 1 uses Sys, 2 uses the DD/DD1 pair, and 3 uses the
            // Tenkan/Kijun pair. Every series whose DALDARA test fails is NaN on all bars, so only one
            // group of six draws. With DALDARA = 0, no bars are coloured.
            FormulaData AA1 = IF(DALDARA == 1 & Sys == -1 & Closeup, STOCK, double.NaN);
            // Sys picks the colour: red for -1, blue for 1 and gold for 0. Close direction picks
            // the fill: up bars get a white brush, and down bars a brush in the line colour.
            // Because Sys takes only those three values and the direction tests are exclusive, a
            // bar meets at most one of these six tests.
            AA1.Name = "AA1";
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA2 = IF(DALDARA == 1 & Sys == -1 & CloseDn, STOCK, double.NaN);
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA3 = IF(DALDARA == 1 & Sys == 1 & Closeup, STOCK, double.NaN);
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA4 = IF(DALDARA == 1 & Sys == 1 & CloseDn, STOCK, double.NaN);
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
            FormulaData AA5 = IF(DALDARA == 1 & Sys == 0 & Closeup, STOCK, double.NaN);
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA6 = IF(DALDARA == 1 & Sys == 0 & CloseDn, STOCK, double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // C < PLmn means the close is below both DD and DD1, and C >= PLmx means at or above
            // both. The last pair covers closes in between. Example: with DD 101, DD1 99 and a
            // close of 100, the bar draws gold. When DD equals DD1, the middle range is empty.
            FormulaData AA7 = (IF(DALDARA == 2 & C < PLmn & Closeup, ((STOCK)), double.NaN));
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA8 = (IF(DALDARA == 2 & C < PLmn & CloseDn, ((STOCK)), double.NaN));
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA9 = (IF(DALDARA == 2 & C >= PLmx & Closeup, ((STOCK)), double.NaN));
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA10 = (IF(DALDARA == 2 & C >= PLmx & CloseDn, ((STOCK)), double.NaN));
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA11 = (IF(DALDARA == 2 & C >= PLmn & C < PLmx & Closeup, ((STOCK)), double.NaN));
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA12 = (IF(DALDARA == 2 & C >= PLmn & C < PLmx & CloseDn, ((STOCK)), double.NaN));
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // This group follows the same below, above and between pattern as DALDARA = 2, but uses
            // the lower and upper of Tenkan and Kijun instead.
            FormulaData AA13 = (IF(DALDARA == 3 & C < MnTK & Closeup, ((STOCK)), double.NaN));
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA14 = (IF(DALDARA == 3 & C < MnTK & CloseDn, ((STOCK)), double.NaN));
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA15 = (IF(DALDARA == 3 & C >= MxTK & Closeup, ((STOCK)), double.NaN));
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA16 = (IF(DALDARA == 3 & C >= MxTK & CloseDn, ((STOCK)), double.NaN));
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA17 = (IF(DALDARA == 3 & C >= MnTK & C < MxTK & Closeup, ((STOCK)), double.NaN));
            AA17.Name = "AA17";
            AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA18 = (IF(DALDARA == 3 & C >= MnTK & C < MxTK & CloseDn, ((STOCK)), double.NaN));
            AA18.Name = "AA18";
            AA18.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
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

            // Only the series listed here are returned. Helpers such as Base, A, TR, PLmx, PLmn,
            // Price, Sys and the close-direction flags feed these series but are not drawn
            // themselves.
            var package = new FormulaPackage(new[] { UB4, UB3, UB2, UB1, Cen, LB1, LB2, LB3, LB4, Tenkan, Kijun, Chikou, SenkouA, SenkouB, FILL1, FILL2, FILL3, FILL4,
                                                         DD, DD1, WD, PLFILl1, PLFILl2
                                                        ,AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12,AA13, AA14, AA15, AA16, AA17, AA18}, "");
               
            return package;
        }


        public override string LongName
        {
            get { return ("Bands"); }
        }


        public override string Description
        {
            get { return (""); }
        }
    }
}
