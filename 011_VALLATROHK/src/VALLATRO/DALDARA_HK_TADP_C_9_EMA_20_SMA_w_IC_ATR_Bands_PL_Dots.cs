/*
 * Computes chart series from bar prices each time Run is called: ATR-scaled bands around a doubly
 * smoothed typical price, Ichimoku lines with shaded fills, a short pivot corridor, and price bars
 * recoloured by one of several scoring views. Run builds everything as whole-series expressions in
 * dependency order. Smoothed typical price and ATR feed the bands. Tenkan and Kijun feed the
 * Senkou spans, and the close plus those four lines are ranked into the TotalIC score. Separately,
 * 9- and 20-bar closing averages give the phase score Total, which joins the 3-bar pivot corridor
 * in Con1 and Con2. Fifty price-bar overlays then each test DALDARA against a single view number,
 * and the public parameter fields are the class state that Run reads.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;// FormulaData, REF


namespace VALLATRO
{
    namespace LANDERA
    {
        /// <summary>
        /// Indicator class. Run builds ATR bands around a smoothed typical price, an Ichimoku-style
        /// cloud, pivot dots, two trend scores (TotalIC and Total), and bar colourings chosen by
        /// the DALDARA parameter.
        /// </summary>
        [UserCategory("LANDERA")]
        public class DALDARA_HK_TADP_C_9_EMA_20_SMA_w_IC_ATR_Bands_PL_Dots : FormulaBase
        {
            /// <summary>
            /// Window of the moving average of typical price (H + L + C) / 3 that gives MID, so it
            /// sets how smooth Base and every band are. Base and TR add their own fixed 60-bar
            /// averages on top, so a band follows a price move only after both averages have caught
            /// up.
            /// </summary>
            public double BBN;
            public double PZ1;
            public double PZ2;
            /// <summary>
            /// Lookback of the highest-high/lowest-low midpoint that is Tenkan. Through Tenkan it
            /// also moves SenkouA, the Tenkan/Kijun fills, the TotalIC ranking (where Tenkan is
            /// SMA2) and view 5.
            /// </summary>
            public double TENKANPERIOD;
            /// <summary>
            /// Plays three roles in Run: the Kijun lookback, the shift that shows both Senkou spans
            /// KIJUNPERIOD bars after the bar they were computed on, and the Chikou shift. SenkouB
            /// also doubles it for its own lookback, so with 26 it takes the 52-bar high/low
            /// midpoint and shows it 26 bars later.
            /// </summary>
            public double KIJUNPERIOD;
            /// <summary>
            /// Run only compares this with 0: exactly 0 makes every Chikou value NaN, and any other
            /// value, such as 1, plots each close KIJUNPERIOD bars earlier.
            /// </summary>
            public double CHIKOU_PLT;
            /// <summary>
            /// View selector read only by the AA conditions, each of which compares it with a
            /// single integer from 1 to 6. A value outside that set, such as 0 or 2.5, matches no
            /// AA series, so no price bar is recoloured while the bands, lines and fills still
            /// draw.
            /// </summary>
            public double DALDARA;
            /// <summary>
            /// Registers seven parameters by name, each with three numeric strings; construction
            /// does nothing else, and all series work happens in Run.
            /// </summary>
            public DALDARA_HK_TADP_C_9_EMA_20_SMA_w_IC_ATR_Bands_PL_Dots()
            {
         	   AddParam("BBN", "60", "10", "100", "", FormulaParamType.Default);
		       AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.Default);
		       AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.Default);
		       AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Default);
	           AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Default);
               AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Default);
               // DALDARA picks one of six bar-colouring views (1 to 6). Every AA series tests DALDARA for
               // a single value, so only one group of bars is coloured at a time.
               AddParam("DALDARA", "1", "0", "6", "", FormulaParamType.Default);
            }

            /// <summary>
            /// Builds every series as a whole-series expression, with no loops and no per-bar
            /// state, so each statement depends only on series assigned above it. Intermediate
            /// series such as MID, Base, TR, TotalIC, Total, Con1 and Con2 feed later expressions
            /// but are left out of the returned package.
            /// </summary>
            public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
            {
                // Assigned before any series is built; every later expression that reads H, L, C,
                // CLOSE or STOCK comes after this line.
                DataProvider = DP;
                // All series are declared here and assigned below in dependency order. C# rejects
                // reading a local before it is assigned, so a reordering that uses a series too
                // early fails to compile.
                FormulaData MID;
                FormulaData Base;
                FormulaData A;
                FormulaData TR ;
                FormulaData UB4;
                FormulaData UB3;
                FormulaData UB2;
                FormulaData UB1;
                FormulaData Cen;
                FormulaData LB1;
                FormulaData LB2;
                FormulaData LB3;
                FormulaData LB4;
                FormulaData TENKAN;
                FormulaData KIJUN;
                FormulaData CHIKOU;
                FormulaData MNTK;
                FormulaData MXTK;
                FormulaData BLTK;
                FormulaData BRTK;
                FormulaData SENKOUA;
                FormulaData MNSAB;
                FormulaData MXSAB;

                FormulaData BLSAB;
                FormulaData BRSAB;
                FormulaData TKAboveCloud;
                FormulaData TKBelowCloud;
                FormulaData CloudBull;
                FormulaData CloudBear;
                FormulaData TKBull;
                FormulaData TKBear;

                FormulaData SENKOUB;

                FormulaData P10;
                FormulaData Con9A;
                FormulaData Con9B;
                FormulaData Con9C;
                FormulaData Con9D;

                FormulaData P9;
                FormulaData P8;
                FormulaData Con8A;
                FormulaData Con8B;
                FormulaData Con8C;
                FormulaData Con7A;
                FormulaData Con7B;
                FormulaData Con7C;
                FormulaData Con7D;
                FormulaData Con7E;
                FormulaData Con7F;

                FormulaData P7;

                FormulaData Con6A;
                FormulaData Con6B;
                FormulaData Con6C;
                FormulaData Con6D;
                FormulaData Con6E;
                FormulaData Con6F;
                FormulaData Con6G;
                FormulaData P6;
                FormulaData Con5A;
                FormulaData Con5B;
                FormulaData Con5C;
                FormulaData Con5D;
                FormulaData Con5E;
                FormulaData Con5F;

                FormulaData P5;
                FormulaData Con4A;
                FormulaData Con4B;
                FormulaData Con4C;
                FormulaData Con4D;
                FormulaData P4;
                FormulaData Con3A;
                FormulaData Con3B;
                FormulaData Con3C;
                FormulaData Con3D;
                FormulaData Con3E;
                FormulaData Con3F;
                FormulaData Con3G;
                FormulaData Con3H;
                FormulaData Con3I;
                FormulaData Con3J;
                FormulaData P3;

                FormulaData Con2A;
                FormulaData Con2B;
                FormulaData Con2C;
                FormulaData Con2D;
                FormulaData Con2E;
                FormulaData Con2F;
                FormulaData P2;
                FormulaData Con1A;
                FormulaData Con1B;
                FormulaData Con1C;
                FormulaData Con1D;
                FormulaData Con1E;
                FormulaData Con1F;
                FormulaData Con1G;
                FormulaData Con1H;
                FormulaData Con1I;
                FormulaData Con1J;
                FormulaData P1;

                FormulaData ConM1A;
                FormulaData ConM1B;
                FormulaData ConM1C;
                FormulaData ConM1D;
                FormulaData ConM1E;
                FormulaData ConM1F;
                FormulaData ConM1G;
                FormulaData ConM1H;
                FormulaData ConM1I;
                FormulaData ConM1J;
                FormulaData M1;
                FormulaData ConM2A;
                FormulaData ConM2B;
                FormulaData ConM2C;
                FormulaData ConM2D;
                FormulaData ConM2E;
                FormulaData ConM2F;

                FormulaData M2;
                FormulaData ConM3A;
                FormulaData ConM3B;
                FormulaData ConM3C;
                FormulaData ConM3D;
                FormulaData ConM3E;
                FormulaData ConM3F;
                FormulaData ConM3G;
                FormulaData ConM3H;
                FormulaData ConM3I;
                FormulaData ConM3J;

                FormulaData M3;
                FormulaData ConM4A;
                FormulaData ConM4B;
                FormulaData ConM4C;
                FormulaData ConM4D;
                FormulaData M4;

                FormulaData ConM5A;
                FormulaData ConM5B;
                FormulaData ConM5C;
                FormulaData ConM5D;
                FormulaData ConM5E;
                FormulaData ConM5F;
                FormulaData M5;

                FormulaData ConM6A;
                FormulaData ConM6B;
                FormulaData ConM6C;
                FormulaData ConM6D;
                FormulaData ConM6E;
                FormulaData ConM6F;
                FormulaData ConM6G;
                FormulaData M6;

                FormulaData ConM7A;
                FormulaData ConM7B;
                FormulaData ConM7C;
                FormulaData ConM7D;
                FormulaData ConM7E;
                FormulaData ConM7F;
                FormulaData M7;

                FormulaData ConM8A;
                FormulaData ConM8B;
                FormulaData ConM8C;
                FormulaData M8;

                FormulaData ConM9A;
                FormulaData ConM9B;
                FormulaData ConM9C;
                FormulaData ConM9D;
                FormulaData M9;

                FormulaData M10;
                FormulaData TotalIC;
                FormulaData RT ;
                FormulaData DD ;
                FormulaData DD1 ;
                FormulaData WD ;
                FormulaData PLmx ;
                FormulaData PLmn ;
                FormulaData DDBull ;
                FormulaData DDBear ;
                FormulaData ML1 ;
                FormulaData ML2 ;
                FormulaData RecP ;
                FormulaData WarnP ;
                FormulaData AcumP ;
                FormulaData DispP ;
                FormulaData BullP ;
                FormulaData BearP ;
                FormulaData Total ;
                FormulaData Con1 ;
                FormulaData Con2 ;
                
                FormulaData Closeup ;
                FormulaData CloseDn ;
                FormulaData AA1;
                FormulaData AA2;
                FormulaData AA3;
                FormulaData AA4;
                FormulaData AA5;
                FormulaData AA6;
                FormulaData AA7;
                FormulaData AA8;
                FormulaData AA9;
                FormulaData AA10;
                FormulaData AA11;
                FormulaData AA12;
                FormulaData AA13;
                FormulaData AA14;
                FormulaData AA15;
                FormulaData AA16;
                FormulaData AA17;
                FormulaData AA18;
                FormulaData AA19;
                FormulaData AA20;
                FormulaData AA21;
                FormulaData AA22;
                FormulaData AA23;
                FormulaData AA24;
                FormulaData AA25;
                FormulaData AA26;
                FormulaData AA27;
                FormulaData AA28;
                FormulaData AA29;
                FormulaData AA30;
                FormulaData AA31;
                FormulaData AA32;
                FormulaData AA33;
                FormulaData AA34;
                FormulaData AA35;
                FormulaData AA36;
                FormulaData AA37;
                FormulaData AA38;
                FormulaData AA39;
                FormulaData AA40;
                FormulaData AA41;
                FormulaData AA42;
                FormulaData AA43;
                FormulaData AA44;
                FormulaData AA45;
                FormulaData AA46;
                FormulaData AA47;
                FormulaData AA48;
                FormulaData AA49;
                FormulaData AA50;


                // Typical price averaged over BBN bars, then taken one bar back with REF, so MID
                // at a bar ends at the previous bar and the current bar's own high, low and close
                // do not move it. MID only feeds Base.
                MID = REF(MA((H + L + C) / 3, BBN), 1); 
                MID.Name = "MID";
                MID.SetAttrs("Width3,ColorBlue");

                // Second smoothing: a fixed 60-bar average of MID, independent of BBN. With BBN at
                // 60, a price change has to pass through two 60-bar windows before Base fully
                // reflects it. Base is the centre that every band is offset from.
                Base = MA(MID, 60);
                Base.Name = "Base";

                // Ten-bar average true range; the factor of 1 leaves it unscaled.
                A = 1 * ATR(10);
                A.Name = "A";

                // Fixed 60-bar average of that ATR. Every band multiplies this single width unit,
                // not the raw ATR, so band width changes slowly.
                TR = MA(A, 60);
                TR.Name = "TR";

                // Bands sit at Base plus or minus 1.618, 2.618, 4.25 and 6.85 times TR, symmetric
                // about Base. For Base 100 and TR 2: UB1 103.236, UB2 105.236, UB3 108.5, UB4
                // 113.7, and LB1 96.764, LB2 94.764, LB3 91.5, LB4 86.3. Gray and orange alternate
                // by level.
                UB4 = Base + 6.85 * TR;
                UB4.Name = "UB4";
                UB4.SetAttrs("width2,colorGray");
                SETTEXTVISIBLE(UB4, false);

                UB3 = Base + 4.25 * TR;
                UB3.Name = "UB3";
                UB3.SetAttrs("width2,ColorOrange");
                SETTEXTVISIBLE(UB3, false);


                UB2 = Base + 2.618*TR;
                UB2.Name = "UB2";
                UB2.SetAttrs("width2,ColorGray");
                SETTEXTVISIBLE(UB2, false);


                UB1 = Base + 1.618*TR;
                UB1.Name = "UB1";
                UB1.SetAttrs("width2,ColorOrange");
                SETTEXTVISIBLE(UB1, false);


                // Cen plots Base's values under its own name and style. Base itself is not
                // returned, so Cen is the visible centre line.
                Cen = Base.Clone();
                Cen.Name = "Cen";
                Cen.SetAttrs("Width3,ColorBlue");
                SETTEXTVISIBLE(Cen, false);

                LB1 = Base - 1.618*TR;
                LB1.Name = "LB1";
                LB1.SetAttrs("width2,ColorOrange");
                SETTEXTVISIBLE(LB1, false);


                LB2 = Base - 2.618*TR;
                LB2.Name = "LB2";
                LB2.SetAttrs("width2,ColorGray");
                SETTEXTVISIBLE(LB2, false);

                LB3 = Base - 4.25 * TR;
                LB3.Name = "LB3";
                LB3.SetAttrs("width2,ColorOrange");
                SETTEXTVISIBLE(LB3, false);


                LB4 = Base - 6.85 *TR;
                LB4.Name = "LB4";
                LB4.SetAttrs("width2,ColorGray");
                SETTEXTVISIBLE(LB4, false);



                // Midpoint of the highest high and lowest low over TENKANPERIOD bars; with a 9-bar
                // high of 110 and low of 100 it is 105.
                TENKAN = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
                TENKAN.Name = "Tenkan";
                TENKAN.SetAttrs("ColorCyan");
                
                // Same midpoint over KIJUNPERIOD bars. With the longer window it changes less
                // often than Tenkan; it is SMA3 in the ranking below.
                KIJUN = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
                KIJUN.Name = "Kijun";
                KIJUN.SetAttrs("ColorMagenta");
                
                // REF with a negative count reads later bars, so with CHIKOU_PLT non-zero and
                // KIJUNPERIOD 26, the value at bar 100 is the close of bar 126.
                CHIKOU = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
                CHIKOU.Name = "Chikou";
                CHIKOU.SetAttrs("ColorBlack");

                // MnTK and MxTK are the lower and upper edges of the Tenkan/Kijun pair. They are
                // used for the cloud fills and for DALDARA view 5.
                MNTK = MIN(TENKAN, KIJUN);
                MNTK.Name = "MnTK";
                
                MXTK = MAX(TENKAN, KIJUN);
                MXTK.Name = "MxTK";

                // BLTK and BRTK split bars by Tenkan >= Kijun versus Tenkan < Kijun, so on bars
                // where both are defined exactly one is true. BLSAB and BRSAB below split the two
                // Senkou spans the same way. None of the four is in the returned package.
                BLTK = TENKAN >= KIJUN;
                BLTK.Name = "BLTK";

                BRTK = TENKAN < KIJUN;
                BRTK.Name = "BRTK";

                // Midpoint of Tenkan and Kijun taken KIJUNPERIOD bars back, so at bar t it shows
                // the value computed at bar t minus KIJUNPERIOD.
                SENKOUA = REF((TENKAN + KIJUN) / 2, KIJUNPERIOD);
                SENKOUA.Name = "SenkouA";
                SENKOUA.SetAttrs("colorBlue");
               
                // Midpoint of the 2 * KIJUNPERIOD high/low range, shifted like SenkouA. It has the
                // longest window here, which makes it the slowest of the five ranked lines; it is
                // SMA5.
                SENKOUB = REF((HHV(H, 2*KIJUNPERIOD) + LLV(L, 2*KIJUNPERIOD)) / 2, KIJUNPERIOD);
                SENKOUB.Name = "SenkouB";
                SENKOUB.SetAttrs("Colorred");

                // MnSAB and MxSAB are the bottom and top of the cloud, whichever span is higher.
                // The two TK-versus-cloud fills below compare against them.
                MNSAB = MIN(SENKOUA, SENKOUB);
                MNSAB.Name = "MnSAB";
                 
                MXSAB = MAX(SENKOUA, SENKOUB);
                MXSAB.Name = "MxSAB";
                
                BLSAB = SENKOUA >= SENKOUB;
                BLSAB.Name = "BLSAB";

                BRSAB = SENKOUA < SENKOUB;
                BRSAB.Name = "BRSAB";


                // Filled only where the lower of Tenkan and Kijun is above the cloud top, so the
                // whole pair clears the cloud; TKBelowCloud is the mirror case. Where the pair
                // overlaps the cloud, neither fill draws. Each fill spans the region between its
                // last two series.
                TKAboveCloud = FILLRGN(MNTK > MXSAB, MNTK, MXSAB);
                TKAboveCloud.SetAttrs("Brush#307FFF00");
                TKBelowCloud = FILLRGN(MXTK < MNSAB, MXTK, MNSAB);
                TKBelowCloud.SetAttrs("Brush#30F4A460");
                // The cloud and TK fills use strict comparisons, so on a bar where the two lines
                // are equal, neither the bull nor the bear fill of that pair draws.
                CloudBull = FILLRGN(SENKOUA > SENKOUB, SENKOUA, SENKOUB);
                CloudBull.SetAttrs("Brush#300000FF");
                CloudBear = FILLRGN(SENKOUB > SENKOUA, SENKOUA, SENKOUB);
                CloudBear.SetAttrs("Brush#30FF0000");
                // Shades between Tenkan and Kijun by which is higher; these are the same two lines
                // that SenkouA averages.
                TKBull = FILLRGN(TENKAN > KIJUN, TENKAN, KIJUN);
                TKBull.SetAttrs("Brush#3500FFFF");
                TKBear = FILLRGN(KIJUN > TENKAN, TENKAN, KIJUN);
                TKBear.SetAttrs("Brush#30FF00FF");



                // Text display is switched off for the five Ichimoku lines; the bands had it
                // switched off as each was built.
                SETTEXTVISIBLE(TENKAN, false);
                SETTEXTVISIBLE(KIJUN, false);
                SETTEXTVISIBLE(CHIKOU, false);
                SETTEXTVISIBLE(SENKOUA, false);
                SETTEXTVISIBLE(SENKOUB, false);



                // SMA1 to SMA5 are, in order, the close, Tenkan, Kijun, SenkouA and SenkouB. The
                // terms below score each strict top-to-bottom order of these five series. These
                // comments write an order as the SMA numbers from highest to lowest, so 1,2,3,4,5
                // means close above Tenkan above Kijun above SenkouA above SenkouB.
                FormulaData SMA1 = CLOSE;
                SMA1.Name = "SMA1";
                
                FormulaData SMA2 = TENKAN.Clone();
                SMA2.Name = "SMA2";
                
                FormulaData SMA3 = KIJUN.Clone();
                SMA3.Name = "SMA3";
                
                FormulaData SMA4 = SENKOUA.Clone();
                SMA4.Name = "SMA4";
                
                FormulaData SMA5 = SENKOUB.Clone();
                SMA5.Name = "SMA5";

                // Order 1,2,3,4,5 scores 10: close highest, spans lowest, and each faster line
                // above each slower one. Every test is a strict >, so a tie between any two of the
                // five makes the term 0.
                P10 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 10, 0);
                P10.Name = "P10";
                

                // The four 9-point orders are P10's order with one neighbouring pair swapped:
                // 1,2,3,5,4 here, then 1,3,2,4,5, then 2,1,3,4,5, then 1,2,4,3,5. Example: close
                // 105, Tenkan 104, Kijun 103, SenkouA 101 and SenkouB 102 form 1,2,3,5,4 and score
                // 9.
                Con9A = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 9, 0);
                Con9A.Name = "Con9A";
                
                Con9B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5,  9, 0);
                Con9B.Name = "Con9B";
                
                Con9C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 9, 0);
                Con9C.Name = "Con9C";
                
                Con9D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 &  SMA3 > SMA5,  9, 0);
                Con9D.Name = "Con9D";
                 
                // A bar's five values fall into at most one strict order, and the orders in a
                // group all differ, so at most one term in each group total is non-zero.
                P9 = Con9A + Con9B + Con9C + Con9D;
                P9.Name = "P9";
                
                // The 8-point orders 1,3,2,5,4, 2,1,3,5,4 and 2,1,4,3,5 each swap two separate
                // neighbouring pairs of 1,2,3,4,5.
                Con8A = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 8, 0);
                Con8A.Name = "Con8A";
                
                Con8B = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4,8, 0);
                Con8B.Name = "Con8B";
                
                Con8C = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 8, 0);
                Con8C.Name = "Con8C";


                P8 = Con8A + Con8B + Con8C;
                P8.Name = "P8";
                
              
                Con7A = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 7, 0);
                Con7A.Name = "Con7A";
                Con7B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 7, 0);
                Con7B.Name = "Con7B";
                // Con7C is 3,1,2,4,5: Kijun on top, the close and Tenkan below it, and both spans
                // lowest.
                Con7C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 7, 0);
                Con7C.Name = "Con7C";
                Con7D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 7, 0);
                Con7D.Name = "Con7D";
                Con7E = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 7, 0);
                Con7E.Name = "Con7E";
                Con7F = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 7, 0);
                Con7F.Name = "Con7F";
                P7 = Con7A + Con7B + Con7C + Con7D + Con7E + Con7F;
                P7.Name = "P7";


                Con6A = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 6, 0);
                Con6A.Name = "Con6A";
                Con6B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 6, 0);
                Con6B.Name = "Con6B";
                Con6C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 6, 0);
                Con6C.Name = "Con6C";
                // Con6D is 3,2,1,4,5: Kijun over Tenkan over the close, all three above both
                // spans.
                Con6D = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 6, 0);
                Con6D.Name = "Con6D";
                Con6E = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 6, 0);
                Con6E.Name = "Con6E";
                Con6F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 6, 0);
                Con6F.Name = "Con6F";
                Con6G = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 6, 0);
                Con6G.Name = "Con6G";
                P6 = Con6A + Con6B + Con6C + Con6D + Con6E + Con6F + Con6G;
                P6.Name = "P6";


                Con5A = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 5, 0);
                Con5A.Name = "Con5A";
                Con5B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4,  5, 0);
                Con5B.Name = "Con5B";
                Con5C = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 5, 0);
                Con5C.Name = "Con5C";
                Con5D = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 5, 0);
                Con5D.Name = "Con5D";
                Con5E = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 5, 0);
                Con5E.Name = "Con5E";
                // Con5F is 2,4,1,3,5: Tenkan highest, SenkouA between Tenkan and the close, Kijun
                // below the close, and SenkouB lowest.
                Con5F = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 5, 0);
                Con5F.Name = "Con5F";
                P5 = Con5A + Con5B + Con5C + Con5D + Con5E + Con5F;
                P5.Name = "P5";

                

                // Con4A is 1,5,2,3,4. The close is still on top, but SenkouB comes second, which
                // brings the score down to 4.
                Con4A = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 4, 0);
                Con4A.Name = "Con4A";
                Con4B = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5 &  SMA5 > SMA2, 4, 0);
                Con4B.Name = "Con4B";
                Con4C = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5,  4, 0);
                Con4C.Name = "Con4C";
                Con4D = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 4, 0);
                Con4D.Name = "Con4D";
                P4 = Con4A + Con4B + Con4C + Con4D;
                P4.Name = "P4";

                Con3A = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 3, 0);
                Con3A.Name = "Con3A";
                // Con3B is 3,1,5,2,4: Kijun first, the close second, and SenkouB between the close
                // and Tenkan. Ten orders score 3.
                Con3B = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4,  3, 0);
                Con3B.Name = "Con3B";
                Con3C = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 3, 0);
                Con3C.Name = "Con3C";
                Con3D = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 3, 0);
                Con3D.Name = "Con3D";
                Con3E = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 3, 0);
                Con3E.Name = "Con3E";
                Con3F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2, 3, 0);
                Con3F.Name = "Con3F";
                Con3G = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 3, 0);
                Con3G.Name = "Con3G";
                Con3H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 3, 0);
                Con3H.Name = "Con3H";
                Con3I = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 3, 0);
                Con3I.Name = "Con3I";
                Con3J = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 3, 0);
                Con3J.Name = "Con3J";


                P3 = Con3A + Con3B + Con3C + Con3D +Con3E +Con3F +Con3G +Con3H +Con3I +Con3J;
                P3.Name = "P3";

                Con2A = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 2, 0);
                Con2A.Name = "Con2A";
                Con2B = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 2, 0);
                Con2B.Name = "Con2B";
                Con2C = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 2, 0);
                Con2C.Name = "Con2C";
                Con2D = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, 2, 0);
                Con2D.Name = "Con2D";
                Con2E = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 2, 0);
                Con2E.Name = "Con2E";
                Con2F = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 2, 0);
                Con2F.Name = "Con2F";
                P2 = Con2A + Con2B+ Con2C + Con2D + Con2E + Con2F;
                P2.Name = "P2";

                // Con1A is 3,2,5,1,4: Kijun over Tenkan, with SenkouB above the close and only
                // SenkouA below it.
                Con1A = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 1, 0);
                Con1A.Name = "Con1A";
                Con1B = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 1, 0);
                Con1B.Name = "Con1B";
                Con1C = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 1, 0);
                Con1C.Name = "Con1C";
                Con1D = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 1, 0);
                Con1D.Name = "Con1D";
                Con1E = IF(SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 &  SMA2 > SMA3, 1, 0);
                Con1E.Name = "Con1E";
                Con1F = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, 1, 0);
                Con1F.Name = "Con1F";
                Con1G = IF(SMA3 > SMA4 & SMA4 > SMA2 &  SMA2 > SMA1 & SMA1 > SMA5, 1, 0);
                Con1G.Name = "Con1G";
                Con1H = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 1, 0);
                Con1H.Name = "Con1H";
                Con1I = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 1, 0);
                Con1I.Name = "Con1I";
                Con1J = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 1, 0);
                Con1J.Name = "Con1J";
                P1 = Con1A + Con1B + Con1C + Con1D + Con1E + Con1F + Con1G + Con1H + Con1I + Con1J;
                P1.Name = "P1";

            


                // Negative terms score orders in the same way with the sign flipped. ConM1A is
                // 5,1,3,2,4: SenkouB above everything, the close second.
                ConM1A = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, -1, 0);
                ConM1A.Name = "ConM1A";
                ConM1B = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, -1, 0);
                ConM1B.Name = "ConM1B";
                ConM1C = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4,  -1, 0);
                ConM1C.Name = "ConM1C";
                ConM1D = IF(SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, -1, 0);
                ConM1D.Name = "ConM1D";
                ConM1E = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 &  SMA4 > SMA1, -1, 0);
                ConM1E.Name = "ConM1E";
                ConM1F = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1, -1, 0);
                ConM1F.Name = "ConM1F";
                ConM1G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -1, 0);
                ConM1G.Name = "ConM1G";
                ConM1H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -1, 0);
                ConM1H.Name = "ConM1H";
                ConM1I = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -1, 0);
                ConM1I.Name = "ConM1I";
                ConM1J = IF(SMA4 > SMA1 & SMA1 > SMA5 &  SMA5 > SMA2 & SMA2 > SMA3,-1, 0);
                ConM1J.Name = "ConM1J";
                M1 = ConM1A + ConM1B + ConM1C + ConM1D + ConM1E + ConM1F + ConM1G + ConM1H + ConM1I + ConM1J;
                M1.Name = "M1";


                // ConM2A is 5,2,1,4,3: SenkouB on top, then Tenkan and the close, with SenkouA
                // above Kijun at the bottom.
                ConM2A = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, -2, 0);
                ConM2A.Name = "ConM2A";
                ConM2B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4,  -2, 0);
                ConM2B.Name = "ConM2B";
                ConM2C = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -2, 0);
                ConM2C.Name = "ConM2C";
                ConM2D = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -2, 0);
                ConM2D.Name = "ConM2D";
                ConM2E = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, -2, 0);
                ConM2E.Name = "ConM2E";
                ConM2F = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -2, 0);
                ConM2F.Name = "ConM2F";

                M2 = ConM2A + ConM2B + ConM2C + ConM2D + ConM2E + ConM2F;
                M2.Name = "M2";
                


                ConM3A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, -3, 0);
                ConM3A.Name = "ConM3A";
                ConM3B = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4,  -3, 0);
                ConM3B.Name = "ConM3B";
                ConM3C = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, -3, 0);
                ConM3C.Name = "ConM3C";
                ConM3D = IF(SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1,  -3, 0);
                ConM3D.Name = "ConM3D";
                ConM3E = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -3, 0);
                ConM3E.Name = "ConM3E";
                ConM3F = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, -3, 0);
                ConM3F.Name = "ConM3F";
                ConM3G = IF(SMA2 > SMA4 & SMA4 > SMA5 &  SMA5 > SMA3 & SMA3 > SMA1, -3, 0);
                ConM3G.Name = "ConM3G";
                ConM3H = IF(SMA3 > SMA4 & SMA4 > SMA2 &  SMA2 > SMA5 & SMA5 > SMA1, -3, 0);
                ConM3H.Name = "ConM3H";
                ConM3I = IF(SMA4 > SMA2 & SMA2 > SMA5 &  SMA5 > SMA1 & SMA1 > SMA3, -3, 0);
                ConM3I.Name = "ConM3I";
                ConM3J = IF(SMA4 > SMA2 & SMA2 > SMA3 &  SMA3 > SMA5 &  SMA5 > SMA1,-3, 0);
                ConM3J.Name = "ConM3J";

                M3 = ConM3A + ConM3B + ConM3C + ConM3D + ConM3E + ConM3F + ConM3G + ConM3H + ConM3I + ConM3J;
                M3.Name = "M3";

                // ConM4A is 5,3,2,1,4: SenkouB above Kijun above Tenkan above the close, with
                // SenkouA lowest.
                ConM4A = IF(SMA5 > SMA3 & SMA3 > SMA2 &  SMA2 > SMA1 &  SMA1 > SMA4,-4, 0);
                ConM4A.Name = "ConM4A";
                ConM4B = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2,-4, 0);
                ConM4B.Name = "ConM4B";
                ConM4C = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1,-4, 0);
                ConM4C.Name = "ConM4C";
                ConM4D = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 &  SMA5 > SMA1, -4, 0);
                ConM4D.Name = "ConM4D";
                M4 = ConM4A + ConM4B + ConM4C + ConM4D;
                M4.Name = "M4";



                ConM5A = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -5, 0);
                ConM5A.Name = "ConM5A";
                ConM5B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 &  SMA4 > SMA1,  -5, 0);
                ConM5B.Name = "ConM5B";
                ConM5C = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -5, 0);
                ConM5C.Name = "ConM5C";
                ConM5D = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 &  SMA1 > SMA2,-5, 0);
                ConM5D.Name = "ConM5D";
                ConM5E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 &  SMA2 > SMA3,-5, 0);
                ConM5E.Name = "ConM5E";
                ConM5F = IF(SMA4 > SMA2 & SMA2 > SMA5 &  SMA5 > SMA3 & SMA3 > SMA1, -5, 0);
                ConM5F.Name = "ConM5F";
                M5 = ConM5A + ConM5B + ConM5C + ConM5D + ConM5E + ConM5F;
                M5.Name = "M5";


                // ConM6A is 5,2,3,4,1, which is Con6F's order 1,4,3,2,5 read from bottom to top.
                ConM6A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1,-6, 0);
                ConM6A.Name = "ConM6A";
                ConM6B = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2,  -6, 0);
                ConM6B.Name = "ConM6B";
                ConM6C = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -6, 0);
                ConM6C.Name = "ConM6C";
                ConM6D = IF(SMA5 > SMA4 & SMA4 > SMA1 &  SMA1 > SMA2 & SMA2 > SMA3, -6, 0);
                ConM6D.Name = "ConM6D";
                ConM6E = IF(SMA4 > SMA5 & SMA5 > SMA1 &  SMA1 > SMA3 & SMA3 > SMA2, -6, 0);
                ConM6E.Name = "ConM6E";
                ConM6F = IF(SMA4 > SMA3 & SMA3 > SMA5 &  SMA5 > SMA1 & SMA1 > SMA2, -6, 0);
                ConM6F.Name = "ConM6F";
                ConM6G = IF(SMA4 > SMA5 & SMA5 > SMA2 &  SMA2 > SMA1 & SMA1 > SMA3, -6, 0);
                ConM6G.Name = "ConM6G";

                M6 = ConM6A + ConM6B + ConM6C + ConM6D + ConM6E + ConM6F + ConM6G;
                M6.Name = "M6";
               

                ConM7A = IF(SMA5 > SMA3 & SMA3 > SMA2 &  SMA2 > SMA4 &  SMA4 > SMA1,  -7, 0);
                ConM7A.Name = "ConM7A";
                ConM7B = IF(SMA5 > SMA2 & SMA2 > SMA4 &  SMA4 > SMA3 &  SMA3 > SMA1,-7, 0);
                ConM7B.Name = "ConM7B";
                ConM7C = IF(SMA3 > SMA5 & SMA5 > SMA4 &  SMA4 > SMA2 &  SMA2 > SMA1,  -7, 0);
                ConM7C.Name = "ConM7C";
                ConM7D = IF(SMA5 > SMA4 & SMA4 > SMA1 &  SMA1 > SMA3 &  SMA3 > SMA2,-7, 0);
                ConM7D.Name = "ConM7D";
                ConM7E = IF(SMA5 > SMA4 & SMA4 > SMA2 &  SMA2 > SMA1 &  SMA1 > SMA3,  -7, 0);
                ConM7E.Name = "ConM7E";
                ConM7F = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -7, 0);
                ConM7F.Name = "ConM7F";

                M7 = ConM7A + ConM7B +ConM7C +ConM7D +ConM7E +ConM7F;
                M7.Name = "M7";

                // ConM8A is 5,3,4,1,2: SenkouB first, Kijun above SenkouA, then the close above
                // Tenkan at the bottom.
                ConM8A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 &  SMA1 > SMA2,  -8, 0);
                ConM8A.Name = "ConM8A";
                ConM8B = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 &  SMA3 > SMA1,  -8, 0);
                ConM8B.Name = "ConM8B";
                ConM8C = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1 &  SMA1 > SMA2,  -8, 0);
                ConM8C.Name = "ConM8C";


                M8 = ConM8A + ConM8B + ConM8C;
                M8.Name = "M8";

                // The four -9 orders are M10's order with one neighbouring pair swapped, mirroring
                // the +9 group. ConM9D, 4,5,3,2,1, is Con9A's order read from bottom to top.
                ConM9A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -9,0);
                ConM9A.Name = "ConM9A";
                ConM9B = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1,-9,0);
                ConM9B.Name = "ConM9B";
                ConM9C = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2,-9,0);
                ConM9C.Name = "ConM9C";
                ConM9D = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -9, 0);
                ConM9D.Name = "ConM9D";

                
                M9 = ConM9A + ConM9B + ConM9C + ConM9D;
                M9.Name = "M9";

                // Full reverse of P10: SenkouB highest and the close lowest, scoring -10.
                M10 =  IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1  , -10,0);
                M10.Name = "M10";

                // Sum of all twenty group totals. The 114 scored orders are all different, so on
                // any bar at most one term is non-zero and TotalIC is 0 or lies between -10 and
                // 10. A tie, or one of the six orders that no term covers (such as 5,1,2,3,4 or
                // 1,5,4,3,2), gives 0, which view 6 counts as bullish.
                TotalIC = P10 + P9 + P8 + P7 + P6 + P5 + P4 + P3 + P2 + P1 + M10 + M9 + M8 + M7 + M6 + M5 + M4 + M3 + M2 + M1;
                TotalIC.Name = "TotalIC";
                TotalIC.SetAttrs("Width2,ColorBlack");

                // TotalIC one bar back; it is not in the returned package.
                RT = REF(TotalIC, 1);
                RT.Name = "RT";
                RT.SetAttrs("width2,ColorBlue");

                // Three-bar average of typical price, taken one bar back like MID, so the current
                // bar's prices do not affect it. If the three bars before the current one have
                // typical prices 99, 100 and 101, DD is 100.
                DD = REF(MA((H + L + C) / 3, 3), 1);
                DD.Name = "DD";
                DD.SetAttrs("Width2,ColorDarkGreen");

                // DD one more bar back, so DD and DD1 are the same average at two neighbouring
                // bars, and their order shows whether it is rising.
                DD1 = REF(DD, 1);
                DD1.Name = "DD1";
                DD1.SetAttrs("Width2,ColorDarkGreen");

                // Fifteen-bar typical-price average, also one bar back, drawn wider than the DD
                // pair as a slower reference.
                WD   = REF(MA((H + L + C) / 3 ,15),1);
                WD.Name = "WD";
                WD.SetAttrs("Width3,ColorRed");




                // PLmx and PLmn are the higher and lower of DD and DD1, the corridor that Con1 and
                // view 4 test. With DD 101 and DD1 100, a close of 101.5 gives Con1 = 1, 100.5
                // gives 0, and 99 gives -1. A close of exactly 100 counts as inside, and exactly
                // 101 as above.
                PLmx = MAX(DD, DD1);
                PLmx.Name = "PLmx";
                PLmn = MIN(DD, DD1);
                PLmn.Name = "PLmn";
                SETTEXTVISIBLE(DD, false);
                SETTEXTVISIBLE(DD1, false);
                SETTEXTVISIBLE(WD, false);
                // Fills between DD and DD1 with a brush that depends on direction: DDBull where DD
                // is above DD1 (the average rose), DDBear where it is below. Equal values fill
                // neither.
                DDBull = FILLRGN(DD > DD1, DD, DD1);
                DDBull.SetAttrs("Brush#5000FF00");
                DDBear = FILLRGN(DD < DD1, DD, DD1);
                DDBear.SetAttrs("Brush#80008000");

                // ML1 and ML2 are 9- and 20-bar closing averages without the one-bar shift used
                // elsewhere, so the current close counts in them. The six phase scores below test
                // the order of the two averages and where the close stands against both.
                ML1 = MA(CLOSE, 9);
                ML1.Name = "ML1";
                ML2 = MA(CLOSE, 20);
                ML2.Name = "ML2";

                
                // All tests are strict, so the six phase conditions never overlap. When ML1 < ML2,
                // the close can only be below both (BearP), between them (RecP) or above both
                // (AcumP). Example: with ML1 50 and ML2 52, a close of 51 gives RecP 1, a close of
                // 53 gives AcumP 2, and a close of 49 gives BearP -3.
                RecP = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE > ML1, 1, 0);
                RecP.Name = "RecP";
                RecP.SetAttrs("ColorLightGreen");  //light green
                
                // Mirror of RecP for ML1 above ML2: the close sits between them, below ML1 and
                // above ML2, and scores -1.
                WarnP = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE < ML1, -1, 0);
                WarnP.Name = "WarnP";
                WarnP.SetAttrs("ColorOrange");    //orange
                
               

                AcumP = IF(ML1 < ML2 & CLOSE > ML2 & CLOSE > ML1, 2, 0);
                AcumP.Name = "AcumP";
                AcumP.SetAttrs("ColorGreen");    //green

                DispP = IF(ML1 > ML2 & CLOSE < ML2 & CLOSE < ML1, -2, 0);
                DispP.Name = "DispP";
                DispP.SetAttrs("ColorRed");    //red
                

                // BullP and BearP are the two fully stacked cases: close, ML1 and ML2 ordered from
                // top to bottom, or from bottom to top.
                BullP = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE > ML1, 3, 0);
                BullP.Name = "BullP";
                BullP.SetAttrs("ColorDarkGreen");    //darkgreen
                
                BearP = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE < ML1, -3, 0);
                BearP.Name = "BearP";
                BearP.SetAttrs("ColorDarkRed"); //darkred
                
                // At most one phase is non-zero, so Total equals the active phase code, from -3 to
                // 3. Any equality among ML1, ML2 and the close leaves every phase at 0, and Total
                // at 0.
                Total = RecP + WarnP + AcumP + DispP + BullP + BearP;
                Total.Name = "Total";

                Total.SetAttrs("Width2,ColorBlack"); //black
 
                // The nested IF checks the upper bound first, so a close at or above PLmx gives 1
                // even when PLmx equals PLmn; only a close strictly below PLmn gives -1.
                Con1 = IF(CLOSE >= PLmx, 1, IF(CLOSE < PLmn, -1, 0));
                Con1.Name = "Con1";
 
                // Sign of Total: 1 for phases 1 to 3, -1 for -1 to -3, and 0 only when no phase is
                // active.
                Con2 = IF(Total > 0, 1, IF(Total < 0, -1, 0));
                Con2.Name = "Con2";
 
                // Closeup and CloseDn compare each close with the previous one, and an unchanged
                // close counts as up. They choose the body style in every view, while the view
                // chooses the colour.
                Closeup = CLOSE >= REF(CLOSE, 1);
                Closeup.Name = "Closeup";
                 
                CloseDn = CLOSE < REF(CLOSE, 1);
                CloseDn.Name = "CloseDn";
                 
                // Colouring pattern: every AA series plots the price bar (STOCK) only when its DALDARA
                // view and condition hold, and is NaN otherwise. Up bars get a white brush (hollow
                // body) and down bars a filled body of the outline colour. View 1 splits on the
                // sign of Total, with 0 counted as bullish.
                AA1 = IF(DALDARA == 1 & Total >= 0 & Closeup, STOCK, double.NaN);
                AA1.Name = "AA1";
                AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
  
                AA2 = IF(DALDARA == 1 & Total >= 0 & CloseDn, STOCK, double.NaN);
                AA2.Name = "AA2";
                AA2.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
 
                AA3 = IF(DALDARA == 1 & Total < 0 & Closeup, STOCK, double.NaN);
                AA3.Name = "AA3"; 
                AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
  
                AA4 = IF(DALDARA == 1 & Total < 0 & CloseDn, STOCK, double.NaN);
                AA4.Name = "AA4";
                AA4.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
 
                // View 2 colours each bar by its single active phase: light green for RecP, orange
                // for WarnP, green for AcumP, red for DispP, dark green for BullP and dark red for
                // BearP. Bars with Total 0 match none of its twelve series and get no overlay in
                // this view.
                AA5 = IF(DALDARA == 2 & RecP == 1 & Closeup, STOCK, double.NaN);
                AA5.Name = "AA5";
                AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORLightGreen");
 
                AA6 = IF(DALDARA == 2 & RecP == 1 & CloseDn, STOCK, double.NaN);
                AA6.Name = "AA6";
                AA6.SetAttrs("width2,MONOSTOCK,BRUSHLightGreen,COLORLightGreen");
 
                AA7 = IF(DALDARA == 2 & WarnP == -1 & Closeup, STOCK, double.NaN);
                AA7.Name = "AA7";
                AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLOROrange");
 
                AA8 = IF(DALDARA == 2 & WarnP == -1 & CloseDn, STOCK, double.NaN);
                AA8.Name = "AA8";
                AA8.SetAttrs("width2,MONOSTOCK,BRUSHOrange,COLOROrange");
 
                AA9 = IF(DALDARA == 2 & AcumP == 2 & Closeup, STOCK, double.NaN);
                AA9.Name = "AA9";
                AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGreen");
 
                AA10 = IF(DALDARA == 2 & AcumP == 2 & CloseDn, STOCK, double.NaN);
                AA10.Name = "AA10";
                AA10.SetAttrs("width2,MONOSTOCK,BRUSHGreen,COLORGreen");
 
                AA11 = IF(DALDARA == 2 & DispP == -2 & Closeup, STOCK, double.NaN);
                AA11.Name = "AA11";
                AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
 
                AA12 = IF(DALDARA == 2 & DispP == -2 & CloseDn, STOCK, double.NaN);
                AA12.Name = "AA12";
                AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
 
                AA13 = IF(DALDARA == 2 & BullP == 3 & Closeup, STOCK, double.NaN);
                AA13.Name = "AA13";
                AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkGreen");
 
                AA14 = IF(DALDARA == 2 & BullP == 3 & CloseDn, STOCK, double.NaN);
                AA14.Name = "AA14";
                AA14.SetAttrs("width2,MONOSTOCK,BRUSHDarkGreen,COLORDarkGreen");
 
                AA15 = IF(DALDARA == 2 & BearP == -3 & Closeup, STOCK, double.NaN);
                AA15.Name = "AA15";
                AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
  
                AA16 = IF(DALDARA == 2 & BearP == -3 & CloseDn, STOCK, double.NaN);
                AA16.Name = "AA16";
                AA16.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
 
                // View 3 crosses Con1 (the pivot corridor) with Con2 (the sign of Total) and
                // covers all nine pairs. When both agree, the bar is dark red for -1/-1 and dark
                // blue for 1/1. When one is neutral, it is red, magenta, blue or cyan, and 0/0 is
                // gold.
                AA17 = IF(DALDARA == 3 & Con1 == -1 & Con2 == -1 & Closeup, STOCK, double.NaN);
                AA17.Name = "AA17";
                AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
 
                AA18 = IF(DALDARA == 3 & Con1 == -1 & Con2 == -1 & CloseDn, STOCK, double.NaN);
                AA18.Name = "AA18";
                AA18.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
 
                AA19 = IF(DALDARA == 3 & Con1 == 1 & Con2 == 1 & Closeup, STOCK, double.NaN);
                AA19.Name = "AA19";
                AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkBlue");
 
                AA20 = IF(DALDARA == 3 & Con1 == 1 & Con2 == 1 & CloseDn, STOCK, double.NaN);
                AA20.Name = "AA20";
                AA20.SetAttrs("width2,MONOSTOCK,BRUSHDarkBlue,COLORDarkBlue");
 
                AA21 = IF(DALDARA == 3 & Con1 == -1 & Con2 == 0 & Closeup, STOCK, double.NaN);
                AA21.Name = "AA21";
                AA21.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
 
                AA22 = IF(DALDARA == 3 & Con1 == -1 & Con2 == 0 & CloseDn, STOCK, double.NaN);
                AA22.Name = "AA22";
                AA22.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
 
                AA23 = IF(DALDARA == 3 & Con1 == 0 & Con2 == -1 & Closeup, STOCK, double.NaN);
                AA23.Name = "AA23";
                AA23.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORMagenta");
 
                AA24 = IF(DALDARA == 3 & Con1 == 0 & Con2 == -1 & CloseDn, STOCK, double.NaN);
                AA24.Name = "AA24";
                AA24.SetAttrs("width2,MONOSTOCK,BRUSHMagenta,COLORMagenta");
 
                AA25 = IF(DALDARA == 3 & Con1 == 1 & Con2 == 0 & Closeup, STOCK, double.NaN);
                AA25.Name = "AA25";
                AA25.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
 
                AA26 = IF(DALDARA == 3 & Con1 == 1 & Con2 == 0 & CloseDn, STOCK, double.NaN);
                AA26.Name = "AA26";
                AA26.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
 
                AA27 = IF(DALDARA == 3 & Con1 == 0 & Con2 == 1 & Closeup, STOCK, double.NaN);
                AA27.Name = "AA27";
                AA27.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORCyan");
 
                AA28 = IF(DALDARA == 3 & Con1 == 0 & Con2 == 1 & CloseDn, STOCK, double.NaN);
                AA28.Name = "AA28";
                AA28.SetAttrs("width2,MONOSTOCK,BRUSHCyan,COLORCyan");
 
                // The two conflicting pairs reuse colours: Con1 1 with Con2 -1 draws cyan like
                // 0/1, and Con1 -1 with Con2 1 (AA33, AA34) draws magenta like 0/-1.
                AA29 = IF(DALDARA == 3 & Con1 == 1 & Con2 == -1 & Closeup, STOCK, double.NaN);
                AA29.Name = "AA29";
                AA29.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORCyan");
 
                AA30 = IF(DALDARA == 3 & Con1 == 1 & Con2 == -1 & CloseDn, STOCK, double.NaN);
                AA30.Name = "AA30";
                AA30.SetAttrs("width2,MONOSTOCK,BRUSHCyan,COLORCyan");
 
                AA31 = IF(DALDARA == 3 & Con1 == 0 & Con2 == 0 & Closeup, STOCK, double.NaN);
                AA31.Name = "AA31";
                AA31.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");  //gold
 
                AA32 = IF(DALDARA == 3 & Con1 == 0 & Con2 == 0 & CloseDn, STOCK, double.NaN);
                AA32.Name = "AA32";
                AA32.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");  //gold
 
                AA33 = IF(DALDARA == 3 & Con1 == -1 & Con2 == 1 & Closeup, STOCK, double.NaN);
                AA33.Name = "AA33";
                AA33.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORMagenta");

                AA34 = IF(DALDARA == 3 & Con1 == -1 & Con2 == 1 & CloseDn, STOCK, double.NaN);
                AA34.Name = "AA34";
                AA34.SetAttrs("width2,MONOSTOCK,BRUSHMagenta,COLORMagenta");
 
                // View 4 uses the pivot corridor alone. It uses the same bounds as Con1: below
                // PLmn, at or above PLmx, and in between (or on PLmn).
                AA35 = IF(DALDARA == 4 & CLOSE < PLmn & Closeup, STOCK, double.NaN);
                AA35.Name = "AA35";
                AA35.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
 
                AA36 = IF(DALDARA == 4 & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
                AA36.Name = "AA36";
                AA36.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
 
                AA37 = IF(DALDARA == 4 & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
                AA37.Name = "AA37";
                AA37.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
 
                AA38 = IF(DALDARA == 4 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
                AA38.Name = "AA38";
                AA38.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
 
                // When DD equals DD1, PLmn equals PLmx and this middle range is empty, so every
                // bar in view 4 is red or blue.
                AA39 = IF(DALDARA == 4 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);
                AA39.Name = "AA39";
                AA39.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold"); //gold
 
                AA40 = IF(DALDARA == 4 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
                AA40.Name = "AA40";
                AA40.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold"); //gold
 
                // View 5 places the close against the Tenkan/Kijun pair: below MnTK, at or above
                // MxTK, and in between (or on MnTK).
                AA41 = IF(DALDARA == 5 & CLOSE < MNTK & Closeup, STOCK, double.NaN);
                AA41.Name = "AA41";
                AA41.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
 
                AA42 = IF(DALDARA == 5 & CLOSE < MNTK & CloseDn, STOCK, double.NaN);
                AA42.Name = "AA42";
                AA42.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
 
                AA43 = IF(DALDARA == 5 & CLOSE >= MXTK & Closeup, STOCK, double.NaN);
                AA43.Name = "AA43";
                AA43.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
 
                AA44 = IF(DALDARA == 5 & CLOSE >= MXTK & CloseDn, STOCK, double.NaN);
                AA44.Name = "AA44";
                AA44.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
 
                // When Tenkan equals Kijun, this range is empty, so each bar in view 5 is either
                // red (below) or blue (at or above).
                AA45 = IF(DALDARA == 5 & CLOSE >= MNTK & CLOSE < MXTK & Closeup, STOCK, double.NaN);
                AA45.Name = "AA45";
                AA45.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
  
                AA46 = IF(DALDARA == 5 & CLOSE >= MNTK & CLOSE < MXTK & CloseDn, STOCK, double.NaN);
                AA46.Name = "AA46";
                AA46.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
 
                // View 6 splits on the sign of TotalIC. A tie or an unscored order gives 0 and
                // falls in the blue group.
                AA47 = IF(DALDARA == 6 & TotalIC >= 0 & Closeup, STOCK, double.NaN);
                AA47.Name = "AA47";
                AA47.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
 
                AA48 = IF(DALDARA == 6 & TotalIC >= 0 & CloseDn, STOCK, double.NaN);
                AA48.Name = "AA48";
                AA48.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
 
                AA49 = IF(DALDARA == 6 & TotalIC < 0 & Closeup, STOCK, double.NaN);
                AA49.Name = "AA49";
                AA49.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
 
                AA50 = IF(DALDARA == 6 & TotalIC < 0 & CloseDn, STOCK, double.NaN);
                AA50.Name = "AA50";
                AA50.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
 
                // Text display is switched off for all fifty overlays.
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
                SETTEXTVISIBLE(AA29, false);
                SETTEXTVISIBLE(AA30, false);
                SETTEXTVISIBLE(AA31, false);
                SETTEXTVISIBLE(AA32, false);
                SETTEXTVISIBLE(AA33, false);
                SETTEXTVISIBLE(AA34, false);
                SETTEXTVISIBLE(AA35, false);
                SETTEXTVISIBLE(AA36, false);
                SETTEXTVISIBLE(AA37, false);
                SETTEXTVISIBLE(AA38, false);
                SETTEXTVISIBLE(AA39, false);
                SETTEXTVISIBLE(AA40, false);
                SETTEXTVISIBLE(AA41, false);
                SETTEXTVISIBLE(AA42, false);
                SETTEXTVISIBLE(AA43, false);
                SETTEXTVISIBLE(AA44, false);
                SETTEXTVISIBLE(AA45, false);
                SETTEXTVISIBLE(AA46, false);
                SETTEXTVISIBLE(AA47, false);
                SETTEXTVISIBLE(AA48, false);
                SETTEXTVISIBLE(AA49, false);
                SETTEXTVISIBLE(AA50, false);
                
                // The returned array holds the nine band lines, the five Ichimoku lines, six
                // fills, the DD, DD1 and WD lines with their two fills, and the fifty overlays.
                // Series not listed here serve only as inputs to these.
                return new FormulaPackage(new FormulaData[] 
                {UB4,UB3,UB2,UB1,Cen,LB1,LB2,LB3,LB4,
                TENKAN,KIJUN,CHIKOU,SENKOUA,SENKOUB,
                TKAboveCloud,TKBelowCloud,CloudBull,CloudBear,TKBull,TKBear,
                DD,DD1,WD,DDBull,DDBear,
                AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16,AA17,AA18,AA19,AA20,
                AA21,AA22,AA23,AA24,AA25,AA26,AA27,AA28,AA29,AA30,AA31,AA32,AA33,AA34,AA35,AA36,AA37,AA38,AA39,AA40,AA41,AA42,AA43,AA44,AA45,AA46,
                AA47,AA48,AA49,AA50
                }, "");
            }


            /// <summary>
            /// Short display name of the indicator.
            /// </summary>
            public override string LongName
            {
                get { return "Bands";}
            }

            /// <summary>
            /// Each line of this text, separated by \n, pairs a DALDARA value with the view it
            /// selects.
            /// </summary>
            public override string Description
            {
                // This text lists views 1 to 5. Run also handles DALDARA 6.
                get { return "DALDARA = 1 : Total Bullish Bearish\nDALDARA = 2 : Phases\nDALDARA = 3 PL Dot & Total Bull Bear\nDALDARA = 4 : PL Dot\nDALDARA = 5 : Tenkan Cloud"; }
            }
        }

    }
}
