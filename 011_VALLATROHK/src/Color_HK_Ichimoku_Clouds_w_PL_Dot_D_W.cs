/*
 * Overlays on the price chart a band set around a lagged moving average of typical price, the
 * Ichimoku Tenkan, Kijun, Chikou and two Senkou spans with shaded clouds, and short and longer
 * lagged typical-price averages that colour each price bar. Run first assigns the data provider,
 * before any series is built from H, L, C and CLOSE. The parameter fields supply the window
 * lengths and band multipliers. Every series is then built, named, styled and returned together in
 * a single FormulaPackage.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class Color_HK_Ichimoku_Clouds_w_PL_Dot_D_W : FormulaBase 
    {
        /// <summary>
        /// Each field matches by name a parameter registered in the constructor and is read in Run
        /// as a bar count or multiplier.
        /// </summary>
        public double TENKANPERIOD;
        public double KIJUNPERIOD;
        public double CHIKOU_PLT;
        public double BBN;
        public double P1;
        public double P2;
        
        public Color_HK_Ichimoku_Clouds_w_PL_Dot_D_W()
        {
            // Arguments run name, default, minimum, maximum; Chikou_Plt only switches the Chikou
            // line between hidden at 0 and shown.
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.INTEGER);
            AddParam("KijunPeriod", "26", "0", "200", "", FormulaParamType.INTEGER);
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.INTEGER);
            AddParam("BBN", "60", "20", "100", "", FormulaParamType.INTEGER);
            AddParam("P1", "1", ".8", "2", "", FormulaParamType.INTEGER);
            AddParam("P2", "2", "1.8", "3", "", FormulaParamType.INTEGER);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            
            // MID is the BBN-bar average of typical price (H+L+C)/3 taken one bar back, so the
            // current bar never moves its own centre line.
            var MID = REF(MA((H + L + C) / (FormulaData) 3, BBN), 1);
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");

            // Bands sit P1 and P2 population standard deviations of the close away from MID; with
            // MID 100, a deviation of 2, P1 1 and P2 2, HL/LL are 102/98 and HL2/LL2 are 104/96.
            var HL = MID + P1 * STDP(CLOSE, BBN);
            HL.Name = "HL";
            HL.SetAttrs("Width2,ColorBlack");

            var LL = MID - P1 * STDP(CLOSE, BBN);
            LL.Name = "LL";
            LL.SetAttrs("Width2,ColorBlack");

            var HL2 = MID + P2 * STDP(CLOSE, BBN);
            HL2.Name = "HL2";
            HL2.SetAttrs("Width2,ColorBlack");

            var LL2 = MID - P2 * STDP(CLOSE, BBN);
            LL2.Name = "LL2";
            LL2.SetAttrs("Width2,ColorBlack");

            SETTEXTVISIBLE(MID, false);
            SETTEXTVISIBLE(HL, false);
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(HL2, false);
            SETTEXTVISIBLE(LL2, false);

            //Ichimoku
            var Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / (FormulaData) 2;
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");

            // Tenkan and Kijun are each the midpoint of the highest high and lowest low over their
            // window; a 9-bar high of 110 and low of 100 give a Tenkan of 105.
            var Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / (FormulaData) 2;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");

            // With Chikou_Plt at 0 the series is all NaN, so nothing is plotted; otherwise the
            // close is shifted by KIJUNPERIOD bars in the direction opposite to the Senkou spans'
            // shift.
            var Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, - KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");

            var m = MIN(Tenkan, Kijun);
            m.Name = "MnTK";
            var n = MAX(Tenkan, Kijun);
            n.Name = "MxTK";
            var BLTK = (Tenkan >= Kijun);
            BLTK.Name = "BLTK";
            var BRTK = (Tenkan < Kijun);
            BRTK.Name = "BRTK";
            // SenkouA averages Tenkan and Kijun, and SenkouB is the midpoint over twice the Kijun
            // window (52 bars by default); both are read KIJUNPERIOD bars back to form the cloud.
            var SenkouA = REF((Tenkan + Kijun) / (FormulaData) 2, KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");
            var SenkouB = (REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / (FormulaData) 2, KIJUNPERIOD));
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");
            // p and q are the cloud's lower and upper edges whichever span leads, so the fill
            // tests below need not know which span is on top.
            var p = MIN(SenkouA, SenkouB);
            p.Name = "MnSAB";
            var q = MAX(SenkouA, SenkouB);
            q.Name = "MxSAB";
            var BLSAB = (SenkouA >= SenkouB);
            BLSAB.Name = "BLSAB";
            var BRSAB = (SenkouA < SenkouB);
            BRSAB.Name = "BRSAB";
            // G1 shades where the whole Tenkan/Kijun range sits above the cloud, its lower line
            // over the cloud top, and R1 where its upper line is below the cloud bottom.
            var G1 = FILLRGN((m > q), m, q);
            G1.SetAttrs("Brush#307FFF00");
            var R1 = FILLRGN((n < p), n, p);
            R1.SetAttrs("Brush#30F4A460");
            // BL1 and RE1 colour the cloud by which span is higher; equal spans match neither test
            // and leave no fill.
            var BL1 = FILLRGN((SenkouA > SenkouB), SenkouA, SenkouB);
            BL1.SetAttrs("Brush#300000FF");
            var RE1 = FILLRGN((SenkouB > SenkouA), SenkouA, SenkouB);
            RE1.SetAttrs("Brush#30FF0000");
            // The same strict split shades the gap between Tenkan and Kijun, so bars where they
            // are equal stay unshaded.
            var BL = FILLRGN((Tenkan > Kijun), Tenkan, Kijun);
            BL.SetAttrs("Brush#3500FFFF");
            var RE = FILLRGN((Kijun > Tenkan), Tenkan, Kijun);
            RE.SetAttrs("Brush#30FF00FF");

            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);

            // DD is the 3-bar typical-price average one bar back, DD1 is DD a further bar back,
            // and WD uses 15 bars, giving a fast and a slower reference for the bar colouring.
            var DD = REF(MA((H + L + C) / (FormulaData) 3, 3), 1);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");

            var DD1 = REF(DD, 1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");

            var WD = REF(MA((H + L + C) / (FormulaData) 3, 15), 1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");

            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);

            // Swing shades the DD/DD1 gap while DD is rising and Sw2 while it is falling.
            var Swing = FILLRGN((DD > DD1), DD, DD1);
            Swing.SetAttrs("Brush#5000FF00");
            var Sw2 = FILLRGN((DD < DD1), DD, DD1);
            Sw2.SetAttrs("Brush#80008000");

            // An unchanged close counts as up, so Closeup and CloseDn divide every bar between
            // them.
            var Closeup = (CLOSE >= REF(CLOSE, 1));
            Closeup.Name = "Closeup";
            var CloseDn = (CLOSE < REF(CLOSE, 1));
            CloseDn.Name = "CloseDn";

            // Each AA series copies the STOCK bar where its condition holds and is NaN elsewhere,
            // so only matching bars are drawn in that style; the four DD conditions are
            // complementary, giving each bar one style: red below DD, blue at or above, white fill
            // on an up close, filled in the outline colour on a down close.
            var AA1 = IF((CLOSE < DD) & Closeup, STOCK, double.NaN);
            AA1.Name = "AA1";
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            var AA2 = IF((CLOSE < DD) & CloseDn, STOCK, double.NaN);
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            var AA3 = IF((CLOSE >= DD) & Closeup, STOCK, double.NaN);
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA4 = IF((CLOSE >= DD) & CloseDn, STOCK, double.NaN);
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // AA5 to AA8 repeat the same four-way scheme against the slower WD average, giving a
            // second set of bar styles.
            var AA5 = IF((CLOSE < WD) & Closeup, STOCK, double.NaN);
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            var AA6 = IF((CLOSE < WD) & CloseDn, STOCK, double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            var AA7 = IF((CLOSE >= WD) & Closeup, STOCK, double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA8 = IF((CLOSE >= WD) & CloseDn, STOCK, double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            SETTEXTVISIBLE(AA1, false);
            SETTEXTVISIBLE(AA2, false);
            SETTEXTVISIBLE(AA3, false);
            SETTEXTVISIBLE(AA4, false);
            SETTEXTVISIBLE(AA5, false);
            SETTEXTVISIBLE(AA6, false);
            SETTEXTVISIBLE(AA7, false);
            SETTEXTVISIBLE(AA8, false);

            // m, n, p and q reach the chart only through the fills built from them.
            return new FormulaPackage(new FormulaData[]{MID, HL, LL, HL2, LL2, Tenkan, Kijun, Chikou, SenkouA, SenkouB, G1, R1, BL1, RE1, BL, RE, DD, DD1, WD, Swing, Sw2, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8}, "");
        }

        public override string LongName
        {
            get
            {
                return @"Clouds";
            }
        }
        
        public override string Description
        {
            get
            {
                return "Indicator developed in the late 1930s by Goichi Hosoda who used to be known as Ichimoku Sanjin. He spent 30 years perfecting the technique before releasing his findings to the public in the late 1960s.\n\nIchimoku Kinko Hyo translates to 'one glance equilibrium chart' and is sometimes referred to as 'one glance cloud chart'.";
            }
        }
    }
}
