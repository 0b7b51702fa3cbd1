/*
 * Builds a chart overlay from price bars. It draws ATR-scaled bands around a twice-smoothed
 * typical price, Ichimoku-style lines with shaded clouds, short and fifteen-bar typical-price
 * averages, and recoloured price bars. Run reads the parameter fields and derives every series
 * from the provider's high, low and close. It names and styles each series and returns them
 * together in one package. The DALDARA value picks one of three colouring rules for the bars: a
 * ten-bar breakout switch, the close against the DD/DD1 range, or the close against the
 * Tenkan/Kijun range.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategoryAttribute("HK")]

    public class DALDARA_HK_PS_10_Day_Range_Switch_w_IC_ATR_Bands_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Run reads these fields for the periods, the Chikou switch and the bar-colouring mode;
        /// the constructor registers parameters under matching names.
        /// </summary>
        public double BBN;
        public double TENKANPERIOD;
        public double KIJUNPERIOD;
        public double CHIKOU_PLT;
        public double P1;
        public double P2;
        public double DALDARA;

        public DALDARA_HK_PS_10_Day_Range_Switch_w_IC_ATR_Bands_PL_Dots()
		{
         // Each AddParam passes a name and three numeric strings; the first value lies between the
         // other two, as 60 between 10 and 100 for BBN.
         AddParam("BBN","60","10","100");
         AddParam("TenkanPeriod","9","0","100");
         AddParam("KijunPeriod","26","0","100");
         AddParam("Chikou_Plt","0","0","100");
         AddParam("P1", "1", ".8", "3" );
         AddParam("P2", "2", "1.8", "4" );
         // DALDARA runs from 0 to 3, but only 1, 2 and 3 paint bars, so 0 or any fractional value
         // leaves every AA series empty.
         AddParam("DALDARA","1","0","3"); 
         }

        /// <summary>
        /// Builds the series in dependency order: bands, then Ichimoku lines and fills, then the
        /// short averages and the breakout switch, and last the AA bar series that draw on all of
        /// them.
        /// </summary>
        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Assigned first so that H, L, C and the functions below work on this provider's bars.
            DataProvider = DP;

            // Typical price (H+L+C)/3 is averaged over BBN bars and read from the previous bar, so
            // the current bar never feeds its own midline.
            FormulaData Middle = REF(MA((H+L+C)/3,BBN),1);
            Middle.Name="MID";
            Middle.SetAttrs("Width3,ColorBlue");
            // Base smooths Middle again over a fixed 60 bars, and TR smooths the 10-bar ATR over
            // 60 bars; neither window follows BBN.
            FormulaData Base = MA(Middle,60);
            Base.Name ="Base";
            FormulaData A = 1 * ATR(10);
            A.Name = "A";
            FormulaData TR = MA(A,60);
            TR.Name="TR";

            // Bands sit at Base plus or minus 1.618, 2.618, 4.25 and 6.85 times TR. With Base 100
            // and TR 2, UB1 to UB4 are 103.236, 105.236, 108.5 and 113.7, and LB1 to LB4 are
            // 96.764, 94.764, 91.5 and 86.3.
            FormulaData UB4 = Base + 6.85*TR;
            UB4.Name = "UB4";
            UB4.SetAttrs("width2,colorGray");
            SETTEXTVISIBLE(UB4,false);

            FormulaData UB3 = Base + 4.25*TR;
            UB3.Name="UB3";
            UB3.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(UB3,false);

            FormulaData UB2 = Base + 2.618*TR;
            UB2.Name="UB2";
            UB2.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(UB2,false);

            FormulaData UB1 = Base + 1.618*TR;
            UB1.Name ="UB1";
            UB1.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(UB1,false);

            // Cen plots the Base value as the thick blue centre line; Base itself is not returned.
            FormulaData Cen = Base.Clone();
            Cen.Name = "Cen";
            Cen.SetAttrs("Width3,ColorBlue");
            SETTEXTVISIBLE(Cen,false);

            FormulaData LB1 = Base - 1.618*TR;
            LB1.Name = "LB1";
            LB1.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(LB1,false);

            FormulaData LB2 = Base - 2.618*TR;
            LB2.Name = "LB2";
            LB2.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(LB2,false);

            FormulaData LB3 = Base - 4.25*TR;
            LB3.Name = "LB3";
            LB3.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(LB3,false);

            FormulaData LB4 = Base - 6.85*TR;
            LB4.Name = "LB4";
            LB4.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(LB4,false);

            // Tenkan and Kijun are midpoints of the highest high and lowest low over their
            // periods; a 9-bar high of 110 and low of 100 give Tenkan 105.
            FormulaData Tenkan = (HHV(H,TENKANPERIOD) + LLV(L,TENKANPERIOD))/2;
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");

            FormulaData Kijun = (HHV(H,KIJUNPERIOD) + LLV(L,KIJUNPERIOD))/2;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");

            // A negative REF offset reads the close KIJUNPERIOD bars ahead. With Chikou_Plt at its
            // default 0, the series is NaN on every bar and draws nothing.
            FormulaData Chikou = IF(CHIKOU_PLT == 0,Double.NaN,REF(C,-KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");

            FormulaData MnTK = MIN(Tenkan,Kijun);
            MnTK.Name = "MnTK";
            FormulaData MxTK = MAX(Tenkan,Kijun);
            MxTK.Name = "MxTK";

            FormulaData BLTK = (Tenkan >= Kijun);
            BLTK.Name = "BLTK";
            FormulaData BRTK = (Tenkan < Kijun);
            BRTK.Name = "BRTK";

            // SenkouA and SenkouB show values computed KIJUNPERIOD bars earlier. SenkouB uses the
            // midpoint over 2*KIJUNPERIOD bars, 52 with the defaults.
            FormulaData SenkouA = REF((Tenkan+Kijun)/2,KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");

            FormulaData SenkouB = REF((HHV(H,2*KIJUNPERIOD) + LLV(L,2*KIJUNPERIOD))/2,KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");

            FormulaData MnSAB = MIN(SenkouA,SenkouB);
            MnSAB.Name = "MnSAB";
            FormulaData MxSAB = MAX(SenkouA,SenkouB);
            MxSAB.Name = "MxSAB";

            FormulaData BLSAB = (SenkouA >= SenkouB);
            BLSAB.Name = "BLSAB";
            FormulaData BRSAB = (SenkouA < SenkouB);
            BRSAB.Name = "BRSAB";

            // LB2M shades only where both Tenkan and Kijun lie above the whole Senkou band, and
            // UB2M only where both lie below it. While either line is inside the band, neither
            // fill applies.
            FormulaData LB2M = FILLRGN(MnTK > MxSAB,MnTK,MxSAB);
            LB2M.SetAttrs("Brush#307FFF00");

            FormulaData UB2M = FILLRGN(MxTK < MnSAB,MxTK,MnSAB);
            UB2M.SetAttrs("Brush#30F4A460");

            // The comparisons are strict, so bars where the two lines are equal get neither
            // colour; the Tenkan/Kijun fills below work the same way.
            FormulaData SAABlue=FILLRGN(SenkouA>SenkouB,SenkouA,SenkouB);
            SAABlue.SetAttrs("Brush#300000FF");

            FormulaData SABRed=FILLRGN(SenkouB>SenkouA,SenkouA,SenkouB);
            SABRed.SetAttrs("Brush#30FF0000");

            FormulaData TKBlue=FILLRGN(Tenkan>Kijun,Tenkan,Kijun);
            TKBlue.SetAttrs("Brush#3500FFFF");

            FormulaData TKRed=FILLRGN(Kijun>Tenkan,Tenkan,Kijun);
            TKRed.SetAttrs("Brush#30FF00FF");

            SETTEXTVISIBLE(Tenkan,false);
            SETTEXTVISIBLE(Kijun,false);
            SETTEXTVISIBLE(Chikou,false);
            SETTEXTVISIBLE(SenkouA,false);
            SETTEXTVISIBLE(SenkouB,false);

            // DD is a 3-bar typical-price average shifted one bar back, and DD1 is the value one
            // bar before that. PLmx and PLmn bound the range between them for DALDARA mode 2.
            FormulaData DD = REF(MA((H+L+C)/3,3),1);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            FormulaData DD1 = REF(DD,1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");
            FormulaData WD = REF(MA((H+L+C)/3,15),1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");
            FormulaData PLmx = MAX(DD,DD1);
            PLmx.Name = "PLmx";
            FormulaData PLmn = MIN(DD,DD1);
            PLmn.Name = "PLmn";
            SETTEXTVISIBLE(DD,false);
            SETTEXTVISIBLE(DD1,false);
            SETTEXTVISIBLE(WD,false);

            // When DD equals DD1, neither PLPrc nor NLPrc shades the bar.
            FormulaData PLPrc = FILLRGN(DD > DD1,DD,DD1);
            PLPrc.SetAttrs("Brush#5000FF00");

            FormulaData NLPrc = FILLRGN(DD < DD1,DD,DD1);
            NLPrc.SetAttrs("Brush#80008000");

            // Wrapped in REF(...,1), the nested MAX gives the highest high of the ten bars before
            // the current one; the bare nests include the current bar. If the close breaks above
            // that prior high, D17 becomes the current ten-bar low; otherwise it is the current
            // ten-bar high, which the close cannot exceed. Example: prior highs peaking at 105, a
            // close of 106 and a ten-bar low of 95 give D17 = 95.
            FormulaData D17 = IF(C>REF(MAX(H,MAX(REF(H,1),MAX(REF(H,2),MAX(REF(H,3),MAX(REF(H,4),MAX(REF(H,5),MAX(REF(H,6),MAX(REF(H,7),MAX(REF(H,8),REF(H,9)))))))))),1),MIN(L,MIN(REF(L,1),MIN(REF(L,2),MIN(REF(L,3),MIN(REF(L,4),MIN(REF(L,5),MIN(REF(L,6),MIN(REF(L,7),MIN(REF(L,8),REF(L,9)))))))))),MAX(H,MAX(REF(H,1),MAX(REF(H,2),MAX(REF(H,3),MAX(REF(H,4),MAX(REF(H,5),MAX(REF(H,6),MAX(REF(H,7),MAX(REF(H,8),REF(H,9)))))))))));
            D17.Name="D17";
            // Mirrors D17. A close below the lowest low of the ten prior bars switches D18 to the
            // current ten-bar high; otherwise D18 holds the current ten-bar low, which the close
            // cannot go under.
            FormulaData D18 = IF(C<REF(MIN(L,MIN(REF(L,1),MIN(REF(L,2),MIN(REF(L,3),MIN(REF(L,4),MIN(REF(L,5),MIN(REF(L,6),MIN(REF(L,7),MIN(REF(L,8),REF(L,9)))))))))),1),MAX(H,MAX(REF(H,1),MAX(REF(H,2),MAX(REF(H,3),MAX(REF(H,4),MAX(REF(H,5),MAX(REF(H,6),MAX(REF(H,7),MAX(REF(H,8),REF(H,9)))))))))),MIN(L,MIN(REF(L,1),MIN(REF(L,2),MIN(REF(L,3),MIN(REF(L,4),MIN(REF(L,5),MIN(REF(L,6),MIN(REF(L,7),MIN(REF(L,8),REF(L,9)))))))))));
            D18.Name = "D18";

            // The close stays at or under D17 except on a breakout bar, so CROSS(C,D17) can mark
            // only breaks above the prior ten-bar high; B10 marks breaks below the prior low the
            // same way.
            FormulaData A10 = CROSS(C,D17);
            A10.Name = "A10";
            FormulaData B10 = CROSS(D18,C);
            B10.Name = "B10";
            // Long10 holds while the latest up-break is more recent than the latest down-break,
            // and Short10 holds in the reverse case. A close cannot be above the prior high and
            // below the prior low at once, so a tie, which leaves both flags unset, never comes
            // from both firing on one bar.
            FormulaData Long10 = BARSSINCE(A10) < BARSSINCE(B10);
            Long10.Name = "Long10";
            Long10.SetAttrs("ColorGreen");
            FormulaData Short10 = BARSSINCE(A10) > BARSSINCE(B10);
            Short10.Name = "Short10";
            Short10.SetAttrs("ColorRed");

            // An unchanged close counts as up, so each bar that has a prior close is exactly one
            // of Closeup or CloseDn.
            FormulaData Closeup = (CLOSE >= REF(CLOSE,1));
            Closeup.Name="Closeup";
            FormulaData CloseDn = (CLOSE < REF(CLOSE,1));
            CloseDn.Name="CloseDn";

            // Each AA series draws the bar only where its condition holds and NaN elsewhere. The
            // DALDARA value selects one group of six series (four for mode 1), so only that group ever
            // paints. Closeup or CloseDn then picks a hollow (white brush) or filled body.
            FormulaData AA1 = IF(DALDARA==1 & Short10 == 1 & Closeup,STOCK,Double.NaN);
            AA1.Name = "AA1";
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA2 = IF(DALDARA==1 & Short10 == 1 & CloseDn,STOCK,Double.NaN);
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            FormulaData AA3 = IF(DALDARA==1 & Long10 == 1 & Closeup,STOCK,Double.NaN);
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA4 = IF(DALDARA==1 & Long10 == 1 & CloseDn,STOCK,Double.NaN);
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");

            // In mode 2 a close exactly on PLmn, below PLmx, is gold.
            FormulaData AA5 = IF(DALDARA==2 & CLOSE<PLmn & Closeup,STOCK,Double.NaN);
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA6 = IF(DALDARA==2 & CLOSE<PLmn & CloseDn,STOCK,Double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            FormulaData AA7 = IF(DALDARA==2 & CLOSE>=PLmx & Closeup,STOCK,Double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA8 = IF(DALDARA==2 & CLOSE>=PLmx & CloseDn,STOCK,Double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            FormulaData AA9 = IF(DALDARA==2 & CLOSE>=PLmn & CLOSE<PLmx & Closeup,STOCK,Double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA10 = IF(DALDARA==2 & CLOSE>=PLmn & CLOSE<PLmx & CloseDn,STOCK,Double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // A close exactly on MnTK, below MxTK, is gold.
            FormulaData AA11 = IF(DALDARA==3 & CLOSE<MnTK & Closeup,STOCK,Double.NaN);
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA12 = IF(DALDARA==3 & CLOSE<MnTK & CloseDn,STOCK,Double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            // Likewise, when Tenkan equals Kijun no bar is gold: a close on that value is blue and
            // anything below it is red.
            FormulaData AA13 = IF(DALDARA==3 & CLOSE>=MxTK & Closeup,STOCK,Double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA14 = IF(DALDARA==3 & CLOSE>=MxTK & CloseDn,STOCK,Double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            FormulaData AA15 = IF(DALDARA==3 & CLOSE>=MnTK & CLOSE<MxTK & Closeup,STOCK,Double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA16 = IF(DALDARA==3 & CLOSE>=MnTK & CLOSE<MxTK & CloseDn,STOCK,Double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            SETTEXTVISIBLE(AA1,false);
            SETTEXTVISIBLE(AA2,false);
            SETTEXTVISIBLE(AA3,false);
            SETTEXTVISIBLE(AA4,false);
            SETTEXTVISIBLE(AA5,false);
            SETTEXTVISIBLE(AA6,false);
            SETTEXTVISIBLE(AA7,false);
            SETTEXTVISIBLE(AA8,false);
            SETTEXTVISIBLE(AA9,false);
            SETTEXTVISIBLE(AA10,false);
            SETTEXTVISIBLE(AA11,false);
            SETTEXTVISIBLE(AA12,false);
            SETTEXTVISIBLE(AA13,false);
            SETTEXTVISIBLE(AA14,false);
            SETTEXTVISIBLE(AA15,false);
            SETTEXTVISIBLE(AA16,false);

            // Middle, Base, A, TR, D17, D18, the min/max series and the flag series serve only as
            // inputs and are left out of the package.
            return new FormulaPackage(new FormulaData[]{UB4,UB3,UB2,UB1,Cen,LB1,LB2,LB3,LB4,
                                      Tenkan,Kijun,Chikou,SenkouA,SenkouB,
                                      LB2M,UB2M,SAABlue,SABRed,TKBlue,TKRed,
                                      DD,DD1,WD,PLPrc,NLPrc,
                                      AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16}, "");
        }

        /// <summary>
        /// Name reported to the host for this formula.
        /// </summary>
        public override string LongName
        {
            get { return "Bands"; }
        }

        public override string Description
        {
            get { return ""; }
        }

    }
}
