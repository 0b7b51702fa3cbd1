/*
 * Two chart formulas are defined here, each extending FormulaBase, registering its parameters in
 * its constructor and building every plotted series in Run from the DataProvider it is handed. The
 * first draws three moving averages of the open–close midpoint, two standard-deviation bands and
 * shaded fills, and recolours price bars by one of four modes chosen with DALDARA. That mode
 * colouring rests on a six-way trend state built from a fast EMA against fixed 8- and 20-bar
 * averages. The second takes the high and low over the last N bars and draws retracement levels
 * with shaded bands between them.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    #region TelbenorFormulas

    #region DALDARA_HK_SyneVo_3_8__20_w_DualBB
    /// <summary>
    /// Run reads the public fields P1, P2, P3 and DALDARA, which share their names with the
    /// parameters registered in the constructor.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_SyneVo_3_8__20_w_DualBB : FormulaBase
    {
        /// <summary>
        /// Each parameter is registered with its name and three numeric strings, in the same order
        /// for all four.
        /// </summary>
        public DALDARA_HK_SyneVo_3_8__20_w_DualBB()
        {
            AddParam("P1", "3", "2", "100");
            AddParam("P2", "8", "3", "100");
            AddParam("P3", "20", "10", "100");
            AddParam("DALDARA", "1", "0", "4");
        }

        /// <summary>
        /// P1 and P2 set the EMA lengths of MA1 and MA2, and P3 sets both the SMA length of MA3 and
        /// the deviation window of the HH/LL band.
        /// </summary>
        public double P1;
        public double P2;
        public double P3;
        public double DALDARA;

        /// <summary>
        /// Run must set DataProvider before any series is built, because every later expression
        /// reads OPEN and CLOSE through it.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;

            // Every average and deviation below is taken from this midpoint of open and close, not
            // from the close alone.
            FormulaData Price = (this.OPEN + this.CLOSE) / 2;
            Price.Name = "Price";            
            FormulaData MA1 = EMA(Price, P1);
            FormulaData MA2 = EMA(Price, P2);
            FormulaData MA3 = SMA(Price, P3);            
            MA1.Name = "MA1";
            MA2.Name = "MA2";
            MA3.Name = "MA3";
            MA1.SetAttrs("width3,ColorCyan");
            MA2.SetAttrs("width3,ColorRed");
            MA3.SetAttrs("width4,ColorBlue");

            // Mx1/Mn1 bound the band between MA1 and MA2, and Mx2/Mn2 the band between MA2 and
            // MA3. Taking the max and min gives the upper and lower edge whichever average is on
            // top; modes 3 and 4 test closes against these edges.
            FormulaData Mx1 = MAX(MA1, MA2);
            Mx1.Name = "Mx1";
            FormulaData Mn1 = MIN(MA1, MA2);
            Mn1.Name = "Mn1";
            FormulaData Mx2 = MAX(MA2, MA3);
            Mx2.Name = "Mx2";
            FormulaData Mn2 = MIN(MA2, MA3);
            Mn2.Name = "Mn2";

            // HH and LL sit two population deviations of the midpoint over P3 bars either side of
            // MID, which equals MA3. For example, with MID at 100 and a deviation of 3, HH is 106
            // and LL is 94.
            FormulaData MID = MA3.Clone();
            MID.Name= "MID";
            FormulaData HH = MID + 2 * STDP((this.OPEN + this.CLOSE)/2, P3);
            HH.Name = "HH";
            HH.SetAttrs("width3,colorBlack");

            FormulaData LL = MID - 2 * STDP((this.OPEN + this.CLOSE) / 2, P3);
            LL.Name = "LL";
            LL.SetAttrs("width3,colorBlack");
            
            // The second band uses a fixed 60-bar window that P1 to P3 do not change.
            FormulaData MID2 = MA((this.OPEN + this.CLOSE)/2 ,60);
            MID2.Name = "MID2";
            MID2.SetAttrs("Width2,ColorRed");
            FormulaData UPPER2 = MID2 + 2 * STDP((this.OPEN + this.CLOSE) / 2, 60);
            UPPER2.Name = "UPPER2";
            UPPER2.SetAttrs("ColorBlue");

            FormulaData LOWER2 = MID2 - 2 * STDP((this.OPEN + this.CLOSE) / 2, 60);
            LOWER2.Name = "LOWER2";
            LOWER2.SetAttrs("ColorBlue");

            // RR1 shades only the bars where the P3 band's top pokes above the 60-bar band's top,
            // and RR2 only the bars where its bottom drops below the 60-bar bottom.
            FormulaData RR1 = FILLRGN (HH > UPPER2 , HH  ,UPPER2 );
            RR1.SetAttrs("Brush#95A9A9A9"); //A9A9A9

            FormulaData RR2 = FILLRGN (LL < LOWER2 ,LL , LOWER2);
            RR2.SetAttrs("Brush#95A9A9A9"); //A9A9A9

            // Each pair of averages gets two fills with opposite conditions, so the brush shows
            // which average is on top. On a bar where the two are equal, neither fill's condition
            // holds.
            FormulaData RRR1 = FILLRGN(MA1 > MA2, MA1, MA2);
            RRR1.SetAttrs(",Brush#3000FFFF");

            FormulaData RRR2 = FILLRGN(MA2 > MA1, MA2, MA1);
            RRR2.SetAttrs(",Brush#30FF00FF");

            FormulaData RRR3 = FILLRGN(MA2 > MA3, MA2, MA3);
            RRR3.SetAttrs(",Brush#200000FF");

            FormulaData RRR4 = FILLRGN(MA3 > MA2, MA3, MA2);
            RRR4.SetAttrs(",Brush#20FF0000");

            SETTEXTVISIBLE(MA1, false);
            SETTEXTVISIBLE(MA2, false);
            SETTEXTVISIBLE(MA3, false);



            // ML1 and ML2 use fixed lengths of 8 and 20, so P2 and P3 never change the trend
            // state. At the defaults they match MA2 and MA3.
            FormulaData ML1   = EMA((this.OPEN + this.CLOSE) / 2, 8);
            ML1.Name = "ML1";
            FormulaData ML2   = SMA((this.OPEN + this.CLOSE) / 2, 20);
            ML2.Name = "ML2";

            
            // The six state series compare the P1 EMA (call it E) with ML1 and ML2, and at most
            // one of them is non-zero on any bar. With ML1 < ML2, E < ML1 gives BearP, E between
            // them gives RecP and E > ML2 gives AcumP. With ML1 > ML2 the matching cases are
            // DispP, WarnP and BullP. For example, ML1 10, ML2 12 and E 11 give RecP 1. Any tie
            // leaves all six at 0, and if P1 is set to 8 then E equals ML1, so every bar gets 0.
            FormulaData RecP  = IF(ML1<ML2 & EMA((this.OPEN + this.CLOSE) / 2,P1)<ML2 & EMA((this.OPEN + this.CLOSE) / 2,P1)>ML1,1,0) ;
            RecP.Name = "RecP";
            RecP.SetAttrs("ColorLightGreen");


            FormulaData WarnP = IF(ML1>ML2 & EMA((this.OPEN + this.CLOSE) / 2,P1)>ML2 & EMA((this.OPEN + this.CLOSE) / 2,P1)<ML1,-1,0) ;
            WarnP.Name = "WarnP";
            WarnP.SetAttrs("ColorOrange");

            FormulaData AcumP = IF(ML1<ML2 & EMA((this.OPEN + this.CLOSE) / 2,P1)>ML2 & EMA((this.OPEN + this.CLOSE) / 2,P1)>ML1,2,0) ;
            AcumP.Name = "AcumP";
            AcumP.SetAttrs("ColorGreen");

            FormulaData DispP = IF(ML1>ML2 & EMA((this.OPEN + this.CLOSE) / 2,P1)<ML2 & EMA((this.OPEN + this.CLOSE) / 2,P1)<ML1,-2,0) ;
            DispP.Name = "DispP";
            DispP.SetAttrs("ColorRed");

            FormulaData BullP = IF(ML1>ML2 & EMA((this.OPEN + this.CLOSE) / 2,P1)>ML2 & EMA((this.OPEN + this.CLOSE) / 2,P1)>ML1,3,0) ;
            BullP.Name = "BullP";
            BullP.SetAttrs("ColorDarkGreen");

            FormulaData BearP = IF(ML1<ML2 & EMA((this.OPEN + this.CLOSE) / 2,P1)<ML2 & EMA((this.OPEN + this.CLOSE) / 2,P1)<ML1,-3,0) ;
            BearP.Name = "BearP";
            BearP.SetAttrs("ColorDarkRed");



            //Total = RecP+WarnP+AcumP+DispP+BullP+BearP  ; Width=2;Color=Black
            FormulaData Total = RecP+WarnP+AcumP+DispP+BullP+BearP ;
            // Because at most one state fires, Total is simply that state's value, from -3 to 3.
            // It is 0 on tied bars, which mode 1 then treats as non-negative.
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            // A close equal to the previous close counts as up. CloseDn is the strict opposite, so
            // the two split the bars between them.
            FormulaData Closeup = (CLOSE >= REF(CLOSE, 1));
            Closeup.Name = "Closeup";

            FormulaData CloseDn = (CLOSE < REF(CLOSE, 1));
            CloseDn.Name = "CloseDn";

            // Modes 1 to 4 of DALDARA each switch on only their own AA series; every other series
            // stays NaN, so no bars are recoloured for that mode. With DALDARA 0 no AA series draws at
            // all.
            FormulaData AA1  = IF(DALDARA==1 & Total >= 0 & Closeup, STOCK, double.NaN);
            // In mode 1, bars are blue while Total is 0 or above and dark red while it is below 0.
            // Up bars get a white brush and down bars a brush in the line colour; the other modes
            // pair their brushes and colours the same way.
            AA1.Name = "AA1";
            AA1.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA2  = IF(DALDARA==1 & Total >= 0 & CloseDn, STOCK, double.NaN);
            AA2.Name = "AA2";
            AA2.SetAttrs("width3,MONOSTOCK,BRUSHBlue,COLORBlue");

            FormulaData AA3  = IF(DALDARA==1 & Total < 0 & Closeup, STOCK, double.NaN);
            AA3.Name = "AA3";
            AA3.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            FormulaData AA4 = IF(DALDARA==1 & Total < 0 & CloseDn, STOCK, double.NaN);
            AA4.Name = "AA4";
            AA4.SetAttrs("width3,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            // Mode 2 gives each of the six trend states its own colour by testing each state
            // series against its single non-zero value. Tied bars, where all six are 0, match no
            // AA series and keep their normal look.
            FormulaData AA5  = IF(DALDARA==2 & RecP==1 & Closeup, STOCK, double.NaN);
            AA5.Name = "AA5";
            AA5.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORLightGreen");

            FormulaData AA6  = IF(DALDARA==2 & RecP==1 & CloseDn, STOCK, double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width3,MONOSTOCK,BRUSHLightGreen,COLORLightGreen");

            FormulaData AA7  = IF(DALDARA==2 & WarnP==-1 & Closeup, STOCK, double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLOROrange");

            FormulaData AA8 = IF(DALDARA==2 & WarnP==-1 & CloseDn, STOCK, double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width3,MONOSTOCK,BRUSHOrange,COLOROrange");

            FormulaData AA9 = IF(DALDARA==2 & AcumP==2 & Closeup, STOCK, double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORGreen");

            FormulaData AA10 = IF(DALDARA==2 & AcumP==2 & CloseDn, STOCK, double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width3,MONOSTOCK,BRUSHGreen,COLORGreen");

            FormulaData AA11  = IF(DALDARA==2 & DispP==-2 & Closeup, STOCK, double.NaN);
            AA11.Name = "AA11";
            AA11.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORRed");

            FormulaData AA12  = IF(DALDARA==2 & DispP==-2 & CloseDn, STOCK, double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width3,MONOSTOCK,BRUSHRed,COLORRed");

            FormulaData AA13 = IF(DALDARA==2 & BullP==3 & Closeup, STOCK, double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORDarkGreen");

            FormulaData AA14 = IF(DALDARA==2 & BullP==3 & CloseDn, STOCK, double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width3,MONOSTOCK,BRUSHDarkGreen,COLORDarkGreen");

            FormulaData AA15 = IF(DALDARA==2 & BearP==-3 & Closeup, STOCK, double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            FormulaData AA16 = IF(DALDARA==2 & BearP==-3 & CloseDn, STOCK, double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width3,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");




            // Mode 3 sorts each close against the band between MA1 and MA2. Below Mn1 gives dark
            // red, at or above Mx1 gives blue, and between them (or on Mn1) gives gold. A close
            // exactly on Mn1, below Mx1, is gold.
            FormulaData AA17 = IF(DALDARA==3 & CLOSE < Mn1 & Closeup, STOCK, double.NaN);
            AA17.Name = "AA17";
            AA17.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            FormulaData AA18 = IF(DALDARA==3 & CLOSE < Mn1 & CloseDn, STOCK, double.NaN);
            AA18.Name = "AA18";
            AA18.SetAttrs("width3,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            FormulaData AA19 = IF(DALDARA==3 & CLOSE >= Mx1 & Closeup, STOCK, double.NaN);
            AA19.Name = "AA19";
            AA19.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA20 = IF(DALDARA==3 & CLOSE >= Mx1 & CloseDn, STOCK, double.NaN);
            AA20.Name = "AA20";
            AA20.SetAttrs("width3,MONOSTOCK,BRUSHBLUE,COLORBlue");

            FormulaData AA21 = IF(DALDARA==3 & CLOSE < Mx1 & CLOSE >= Mn1 & Closeup, STOCK, double.NaN);
            AA21.Name = "AA21";
            AA21.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORGold");

            FormulaData AA22 = IF(DALDARA==3 & CLOSE < Mx1 & CLOSE >= Mn1 & CloseDn, STOCK, double.NaN);
            AA22.Name = "AA22";
            AA22.SetAttrs("width3,MONOSTOCK,BRUSHGold,COLORGold");


            // Mode 4 uses the same three-way split as mode 3 against the band between MA2 and MA3,
            // with the same rule when a close exactly equals Mn2.
            FormulaData AA23 = IF(DALDARA==4 & CLOSE < Mn2 & Closeup, STOCK, double.NaN);
            AA23.Name = "AA23";
            AA23.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            FormulaData AA24 = IF(DALDARA==4 & CLOSE < Mn2 & CloseDn, STOCK, double.NaN);
            AA24.Name = "AA24";
            AA24.SetAttrs("width3,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            FormulaData AA25 = IF(DALDARA==4 & CLOSE >= Mx2 & Closeup, STOCK, double.NaN);
            AA25.Name = "AA25";
            AA25.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA26 = IF(DALDARA==4 & CLOSE >= Mx2 & CloseDn, STOCK, double.NaN);
            AA26.Name = "AA26";
            AA26.SetAttrs("width3,MONOSTOCK,BRUSHBLUE,COLORBlue");

            FormulaData AA27 = IF(DALDARA==4 & CLOSE < Mx2 & CLOSE >= Mn2 & Closeup, STOCK, double.NaN);
            AA27.Name = "AA27";
            AA27.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORGold");

            FormulaData AA28 = IF(DALDARA==4 & CLOSE < Mx2 & CLOSE >= Mn2 & CloseDn, STOCK, double.NaN);
            AA28.Name = "AA28";
            AA28.SetAttrs("width3,MONOSTOCK,BRUSHGold,COLORGold");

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


            // Only the averages, bands, fills and AA series go into the package. Price, the band
            // edges, ML1/ML2, the six states, Total and the up/down flags only feed those series
            // and are not returned.
            FormulaPackage NDelta = new FormulaPackage(
                                                        new FormulaData[]
                                                            {
                                                                MA1,MA2,MA3,
                                                                HH,LL,MID2,UPPER2,LOWER2,
                                                                RR1,RR2,RRR1,RRR2,RRR3,RRR4,
                                                                AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16,
                                                                AA17,AA18,AA19,AA20,AA21,AA22,AA23,AA24,AA25,AA26,AA27,AA28
                                                            },
                                                        "" // OutputString 
                                                       );
            return NDelta;
        }

        /// <summary>
        /// The name reported here differs from the class name.
        /// </summary>
        public override string LongName { get { return "MAs"; } }
        public override string Description { get { return ""; } }
    }
    #endregion

    #region  HK_Auto_Fib
    /// <summary>
    /// This formula fixes one high and one low from the last bar's N-bar window and splits the
    /// range between them at 0.236, 0.382 and 0.5 from each end.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Auto_Fib : FormulaBase
    {
        public HK_Auto_Fib()
        {
            // N is used both as the lookback for the high and low and as the span given to
            // BACKSET.
            AddParam("N", "265", "0", "600");
        }

        public double N;

        /// <summary>
        /// DataProvider must be set first, as in the other formula, because HHV and LLV read H and
        /// L through it.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;

            // A and B are rolling N-bar extremes. Only their last-bar values are used below,
            // through LASTDATA.
            FormulaData A = HHV(H, N);
            A.Name="A";
            FormulaData B = LLV(L, N);
            B.Name="B";

            // Multiplying by A.LASTDATA makes HH one fixed level instead of a rolling one, and the
            // BACKSET(ISLASTBAR, N) factor scales it bar by bar. LL is built the same way from B.
            FormulaData HH = BACKSET(ISLASTBAR, N) * A.LASTDATA ;
            HH.Name = "HH";
            HH.SetAttrs("Width3,ColorBlack"); ;
            FormulaData LL = BACKSET(ISLASTBAR, N) * B.LASTDATA;
            LL.Name = "LL";
            LL.SetAttrs("Width3,ColorBlack"); ; 
             
            // Levels are measured down from HH and up from LL, so L7 mirrors L2 and L6 mirrors L3
            // around L5. For example, HH 120 and LL 100 give Rng 20, L7 115.28, L6 112.36, L5 110,
            // L3 107.64 and L2 104.72.
            FormulaData Rng = HH - LL;
            Rng.Name = "Rng";

            FormulaData L7 = HH - 0.236 * Rng;
            L7.Name = "L7";
            L7.SetAttrs("Width1,ColorBlack");
            
            FormulaData L6 = HH - 0.382 * Rng;
            L6.Name = "L6";
            L6.SetAttrs("Width1,ColorBlack");
            
            FormulaData L5 = HH - 0.5 * Rng;
            L5.Name = "L5";
            L5.SetAttrs("Width3,ColorBlack");
            
            FormulaData L3 = LL + 0.382 * Rng;
            L3.Name = "L3";
            L3.SetAttrs("Width1,ColorBlack");
            
            FormulaData L2 = LL + 0.236 * Rng;
            L2.Name = "L2";
            L2.SetAttrs("Width1,ColorBlack");

            // A constant condition of 1 fills each band on every bar. The outer two bands share
            // one brush and the next two inward share another, so the shading is symmetric around
            // the centre band.
            FormulaData RR1 = FILLRGN(1, HH, L7);
            RR1.SetAttrs("Brush#10FF0000");
            FormulaData RR2 = FILLRGN(1, L7, L6);
            RR2.SetAttrs("Brush#100000FF");
            FormulaData RR3 = FILLRGN(1, L6, L3);
            RR3.SetAttrs("Brush#10008000");
            FormulaData RR4 = FILLRGN(1, L3, L2);
            RR4.SetAttrs("Brush#100000FF");
            FormulaData RR5 = FILLRGN(1, L2, LL);
            RR5.SetAttrs("Brush#10FF0000");



            // Rng and the rolling A and B are not returned; only the levels and fills are drawn.
            FormulaPackage NDelta = new FormulaPackage(
                                                        new FormulaData[]
                                                            {
                                                            HH,LL,L7,L6,L5,L3,L2,RR1,RR2,RR3,RR4,RR5
                                                            },
                                                        "" // OutputString 
                                                       );
            return NDelta;
        }

        /// <summary>
        /// The name reported here differs from the class name.
        /// </summary>
        public override string LongName { get { return "Price"; } }
        public override string Description { get { return ""; } }
    }
    #endregion

    #endregion

    }                
