/*
 * Builds one chart study from price bars: a volatility band around a lagged typical-price average,
 * an Ichimoku-style cloud, a pair of short lagged averages with fills, and 28 candle series that
 * recolour bars by a trend state. Run derives every series from the provider's high, low and
 * close. The parameter fields shape the bands and the cloud periods, decide whether Chikou is
 * drawn, and through DALDARA choose which colouring mode is active. Each candle series is NaN
 * wherever its condition fails, so on a bar only the candles of the active mode whose test holds
 * are drawn.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;



namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class DALDARA_HK_SyneVo_3_8_20_w_IC_BB60_PL_Dots : FormulaBase
    {
        /// <summary>
        /// BBN is the window for both the band average and its deviation, and PZ1 and PZ2 are the
        /// multipliers for the inner and outer bands.
        /// </summary>
        public double BBN;
        public double PZ1;
        public double PZ2;
        /// <summary>
        /// TENKANPERIOD and KIJUNPERIOD set the cloud lookbacks. KIJUNPERIOD also sets how far the
        /// spans and Chikou are shifted, and its double is the SenkouB window.
        /// </summary>
        public double TENKANPERIOD;
        public double KIJUNPERIOD;
        /// <summary>
        /// When CHIKOU_PLT is 0, the Chikou line is blank. DALDARA picks colouring mode 1 to 4, and
        /// any other value leaves every candle series NaN.
        /// </summary>
        public double CHIKOU_PLT;
        public double DALDARA;
       

        /// <summary>
        /// Registers seven parameters, one for each field above, in the same order as the fields.
        /// </summary>
        public DALDARA_HK_SyneVo_3_8_20_w_IC_BB60_PL_Dots()
        {
            // In each call the first number lies between the next two, so they read as a default
            // followed by a lower and an upper bound.
            AddParam("BBN", "60", "10", "100");
            AddParam("Pz1", "1", ".8", "3");
            AddParam("Pz2", "2", "1.8", "4");
            AddParam("TenkanPeriod", "9", "0", "100");
            AddParam("KijunPeriod", "26", "0", "100");
            AddParam("Chikou_Plt", "0", "0", "1");
            AddParam("DALDARA", "1", "0", "4");
            

            
        }

        /// <summary>
        /// Rebuilds every series from scratch on each call and keeps no state besides the stored
        /// provider.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stored before any series is built, because H, L, C and CLOSE below are read through
            // the inherited data source.
            DataProvider = DP;
            // Averages the typical price (H+L+C)/3 over BBN bars, then shifts it one bar with REF,
            // so the band centre on a bar uses only earlier bars.
            FormulaData MID = REF(MA((H + L + C) / 3, BBN), 1);
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");


            // The deviation is taken on CLOSE over BBN bars and, unlike MID, is not shifted. With
            // MID 100, STDP 3 and PZ1 1, HL is 103 and LL is 97.
            FormulaData HL = MID + PZ1*STDP(CLOSE, BBN);
            HL.Name = "HL";
            HL.SetAttrs("Width2,ColorBlack");

            FormulaData LL = MID - PZ1 * STDP(CLOSE, BBN);
            LL.Name = "LL";
            LL.SetAttrs("Width2,ColorBlack");

            // The outer band uses PZ2. With the default of 2 and the numbers above, HL2 is 106 and
            // LL2 is 94.
            FormulaData HL2 = MID + PZ2 * STDP(CLOSE, BBN);
            HL2.Name = "HL2";
            HL2.SetAttrs("Width2,ColorBlack");

            FormulaData LL2 = MID - PZ2 * STDP(CLOSE, BBN);
            LL2.Name = "LL2";
            LL2.SetAttrs("Width2,ColorBlack");

            // Turns off text output for each band line. The cloud, PL and candle series get the
            // same treatment further down.
            SETTEXTVISIBLE(MID, false);
            SETTEXTVISIBLE(HL, false);
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(HL2, false);
            SETTEXTVISIBLE(LL2, false);

            //Ichi
            FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");

            // Tenkan and Kijun are each the midpoint of the highest high and the lowest low over
            // their period. A 26-bar high of 110 and low of 90 give a Kijun of 100.
            FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");

            // With the default CHIKOU_PLT of 0 every value is NaN and nothing is drawn. Otherwise
            // the close is referenced with the negated Kijun period, which runs opposite to the
            // spans' shift.
            FormulaData Chikou = IF(CHIKOU_PLT == 0, NaN, REF(C, -KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");

            // MnTK and MxTK are the lower and the upper of Tenkan and Kijun, and they are the
            // thresholds of colouring mode 4.
            FormulaData MnTK = MIN(Tenkan, Kijun);
            MnTK.Name = "MnTK";

            FormulaData MxTK = MAX(Tenkan, Kijun);
            MxTK.Name = "MxTK";

            FormulaData BLTK = (Tenkan >= Kijun);
            BLTK.Name = "BLTK";

            FormulaData BRTK = (Tenkan < Kijun);
            BRTK.Name = "BRTK";

            // SenkouA averages Tenkan and Kijun. Like SenkouB, it is shifted by KIJUNPERIOD bars,
            // so both spans on a bar come from the same earlier bar.
            FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");

            // Takes the high/low midpoint over twice the Kijun period, which is 52 bars with the
            // default of 26.
            FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");

            FormulaData MnSAB = MIN(SenkouA, SenkouB);
            MnSAB.Name = "MnSAB";

            FormulaData MxSAB = MAX(SenkouA, SenkouB);
            MxSAB.Name = "MxSAB";

            FormulaData BLSAB = (SenkouA >= SenkouB);
            BLSAB.Name = "BLSAB";

            FormulaData BRSAB = (SenkouA < SenkouB);
            BRSAB.Name = "BRSAB";

            // Two fills with opposite strict tests colour the cloud by which span is on top. Where
            // the spans are equal, neither fill applies.
            FormulaData FillAA = FILLRGN((SenkouA > SenkouB), SenkouA, SenkouB);
            FillAA.SetAttrs("Brush#300000FF");

            FormulaData FillAB = FILLRGN((SenkouB > SenkouA), SenkouA, SenkouB);
            FillAB.SetAttrs("Brush#30FF0000");

            // Uses the same scheme between Tenkan and Kijun, with its own pair of brushes.
            FormulaData FillTK = FILLRGN((Tenkan > Kijun), Tenkan, Kijun);
            FillTK.SetAttrs("Brush#3500FFFF");

            FormulaData FillBK = FILLRGN((Kijun > Tenkan), Tenkan, Kijun);
            FillBK.SetAttrs("Brush#30FF00FF");

            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);

            // DD is the 3-bar typical-price average shifted one bar. DD1 shifts it one bar more,
            // so the pair compares the same average on consecutive bars.
            FormulaData DD = REF(MA((H + L + C) / 3, 3), 1);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");

            FormulaData DD1 = REF(DD, 1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");  

            // Uses a 15-bar window with the same one-bar shift as DD and MID.
            FormulaData WD = REF(MA((H + L + C) / 3, 15), 1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");

            // PLmx and PLmn are the upper and the lower of DD and DD1, and they are the thresholds
            // of colouring mode 3.
            FormulaData PLmx = MAX(DD, DD1);
            PLmx.Name = "PLmx";

            FormulaData PLmn = MIN(DD, DD1);
            PLmn.Name = "PLmn";

            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);

            // The fill colour follows whether DD is above or below DD1, and equal values get
            // neither fill.
            FormulaData FillPLAA = FILLRGN((DD > DD1), DD, DD1);
            FillPLAA.SetAttrs("Brush#5000FF00");

            FormulaData FillPLAB = FILLRGN((DD < DD1), DD, DD1);
            FillPLAB.SetAttrs("Brush#80008000");

            // ML1 (an 8-bar EMA), ML2 (a 20-bar SMA) and a 3-bar EMA of the close form the six
            // states below, each a strict ordering of the three lines.
            FormulaData ML1 = EMA(CLOSE, 8);
            ML1.Name = "ML1";

            FormulaData ML2 = SMA(CLOSE, 20);
            ML2.Name = "ML2";

            // The six tests cover the six possible orderings. The other two sign patterns cannot
            // occur: for example, ML1<ML2 with EMA3>ML2 and EMA3<ML1 would need ML1>ML2. So at
            // most one state is nonzero, and RecP flags ML1 < EMA3 < ML2 with 1.
            FormulaData RecP = IF(ML1 < ML2 & EMA(CLOSE,3) < ML2 & EMA(CLOSE, 3) > ML1, 1, 0);
            RecP.Name = "RecP";
            RecP.SetAttrs("ColorLightGreen");

            FormulaData WarnP = IF(ML1 > ML2 & EMA(CLOSE, 3) > ML2 & EMA(CLOSE, 3) < ML1, -1, 0);
            WarnP.Name = "WarnP";
            WarnP.SetAttrs("ColorOrange");

            FormulaData AcumP = IF(ML1 < ML2 & EMA(CLOSE, 3) > ML2 & EMA(CLOSE, 3) > ML1, 2, 0);
            AcumP.Name = "AcumP";
            AcumP.SetAttrs("ColorGreen");

            FormulaData DispP = IF(ML1 > ML2 & EMA(CLOSE, 3) < ML2 & EMA(CLOSE, 3) < ML1, -2, 0);
            DispP.Name = "DispP";
            DispP.SetAttrs("ColorRed");

            FormulaData BullP = IF(ML1 > ML2 & EMA(CLOSE, 3) > ML2 & EMA(CLOSE, 3) > ML1, 3, 0);
            BullP.Name = "BullP";
            BullP.SetAttrs("ColorDarkGreen");

            FormulaData BearP = IF(ML1 < ML2 & EMA(CLOSE, 3) < ML2 & EMA(CLOSE, 3) < ML1, -3, 0);
            BearP.Name = "BearP";
            BearP.SetAttrs("ColorDarkRed");

            // Total is the value of the one active state: ±1, ±2 or ±3. A tie between any two
            // lines fails every strict test and leaves Total at 0. For example, ML1 11, ML2 10 and
            // EMA3 12 give BullP 3 and a Total of 3.
            FormulaData Total = RecP + WarnP + AcumP + DispP + BullP + BearP;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            // Closeup uses >=, so an unchanged close counts as up. Since Closeup and CloseDn are
            // complements, each colour pair below draws at most one of its two candles on a bar.
            FormulaData Closeup = (CLOSE >= REF(CLOSE, 1));
            Closeup.Name = "Closeup";

            FormulaData CloseDn = (CLOSE < REF(CLOSE, 1));
            CloseDn.Name = "CloseDn";

            // Mode 1 splits on the sign of Total, and a Total of 0, including the tie case, falls
            // on the blue side. Up closes get a white body and down closes a body filled in the
            // line colour, and every pair below repeats this pattern.
            FormulaData AA1 = IF(DALDARA == 1 & Total >= 0 & Closeup, STOCK, NaN);
            AA1.Name = "AA1";
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA2 = IF(DALDARA == 1 & Total >= 0 & CloseDn, STOCK, NaN);
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            FormulaData AA3 = IF(DALDARA == 1 & Total < 0 & Closeup, STOCK, NaN);
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            FormulaData AA4 = IF(DALDARA == 1 & Total < 0 & CloseDn, STOCK, NaN);
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            // Mode 2 gives each trend state its own colour. On a tie bar no state matches, so this
            // mode draws no candle there.
            FormulaData AA5 = IF(DALDARA == 2 & RecP == 1 & Closeup, STOCK, NaN);
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORLightGreen");

            FormulaData AA6 = IF(DALDARA == 2 & RecP == 1 & CloseDn, STOCK, NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHLightGreen,COLORLightGreen");

            FormulaData AA7 = IF(DALDARA == 2 & WarnP == -1 & Closeup, STOCK, NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLOROrange");

            FormulaData AA8 = IF(DALDARA == 2 & WarnP == -1 & CloseDn, STOCK, NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHOrange,COLOROrange");

            FormulaData AA9 = IF(DALDARA == 2 & AcumP == 2 & Closeup, STOCK, NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGreen");

            FormulaData AA10 = IF(DALDARA == 2 & AcumP == 2 & CloseDn, STOCK, NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGreen,COLORGreen");

            FormulaData AA11 = IF(DALDARA == 2 & DispP == -2 & Closeup, STOCK, NaN);
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            FormulaData AA12 = IF(DALDARA == 2 & DispP == -2 & CloseDn, STOCK, NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            FormulaData AA13 = IF(DALDARA == 2 & BullP == 3 & Closeup, STOCK, NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkGreen");

            FormulaData AA14 = IF(DALDARA == 2 & BullP == 3 & CloseDn, STOCK, NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHDarkGreen,COLORDarkGreen");

            FormulaData AA15 = IF(DALDARA == 2 & BearP == -3 & Closeup, STOCK, NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            FormulaData AA16 = IF(DALDARA == 2 & BearP == -3 & CloseDn, STOCK, NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            // Mode 3 compares the close with the PL lines. A close exactly on PLmn, below PLmx,
            // is gold. If PLmn equals PLmx, a close at that level falls into the blue case.
            FormulaData AA17 = IF(DALDARA == 3 & CLOSE < PLmn & Closeup, STOCK, NaN);
            AA17.Name = "AA17";
            AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            FormulaData AA18 = IF(DALDARA == 3 & CLOSE < PLmn & CloseDn, STOCK, NaN);
            AA18.Name = "AA18";
            AA18.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            FormulaData AA19 = IF(DALDARA == 3 & CLOSE >= PLmx & Closeup, STOCK, NaN);
            AA19.Name = "AA19";
            AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA20 = IF(DALDARA == 3 & CLOSE >= PLmx & CloseDn, STOCK, NaN);
            AA20.Name = "AA20";
            AA20.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            FormulaData AA21 = IF(DALDARA == 3 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, NaN);
            AA21.Name = "AA21";
            AA21.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            FormulaData AA22 = IF(DALDARA == 3 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, NaN);
            AA22.Name = "AA22";
            AA22.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Mode 4 repeats the layout of mode 3 against MnTK and MxTK: a close below the lower
            // line is red, and a close at or above the upper line is blue.
            FormulaData AA23 = IF(DALDARA == 4 & CLOSE < MnTK & Closeup, STOCK, NaN);
            AA23.Name = "AA23";
            AA23.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            FormulaData AA24 = IF(DALDARA == 4 & CLOSE < MnTK & CloseDn, STOCK, NaN);
            AA24.Name = "AA24";
            AA24.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            FormulaData AA25 = IF(DALDARA == 4 & CLOSE >= MxTK & Closeup, STOCK, NaN);
            AA25.Name = "AA25";
            AA25.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA26 = IF(DALDARA == 4 & CLOSE >= MxTK & CloseDn, STOCK, NaN);
            AA26.Name = "AA26";
            AA26.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // The gold range runs from MnTK inclusive up to MxTK exclusive. When Tenkan equals
            // Kijun the range is empty, and a close at that level is blue.
            FormulaData AA27 = IF(DALDARA == 4 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, NaN);
            AA27.Name = "AA27";
            AA27.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            FormulaData AA28 = IF(DALDARA == 4 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, NaN);
            AA28.Name = "AA28";
            AA28.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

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

            // Returns only the listed series, in this order. MnTK, MxTK, PLmx, PLmn, Total,
            // Closeup and the six states are not returned and serve only to build the conditions
            // above.
            return new FormulaPackage(new[] { 
                //BB
                MID,HL,LL,HL2,LL2,
                //Ichi
                Tenkan,Kijun,Chikou,SenkouA,SenkouB,FillAA,FillAB,FillTK,FillBK,
                DD,DD1,WD,FillPLAA,FillPLAB,
                //Dots
                AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16,AA17,AA18,AA19,AA20,AA21,AA22,AA23,AA24,
                AA25,AA26,AA27,AA28

                
                
                
            }, "");
        }

        /// <summary>
        /// Returns a fixed display name.
        /// </summary>
        public override string LongName
        {
            get { return "Bands"; }
        }

        public override string Description
        {
            // Returns a fixed text as is, and Run reads neither it nor the combinations it lists.
            get { return "Price:=If(Type1==1,Open,If(Type1==2,High,If(Type1==3,Low,If(Type1==4,Close,If(Type1==5,(Open+Close)/2,If(Type1==6,(High+Low)/2,If(Type1==7,(High+Low+Close)/3,(Open+High+Low+Close)/4)))))));\nPossible combos:\n5/17/5_\n5/35/5\n_10/70/10_\n4/34/4_\n25/85/25\n_25/175/25"; }
        }
    }
}
