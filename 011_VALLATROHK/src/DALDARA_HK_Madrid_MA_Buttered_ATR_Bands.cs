/*
 * Builds a chart overlay from twenty filtered averages of the bar midpoint (OPEN+CLOSE)/2, whose
 * periods grow from BL in steps of INC and which are all shifted back LB bars. Each pair of
 * neighbouring averages is filled as a ribbon, with one brush where the faster average is at or
 * above the slower and another where it is below, and DALDARA picks one pair to draw more densely.
 * B20 becomes the centre of eight band lines set at fixed multiples of TR above and below it. Each
 * average is also classed on every bar by its own direction and by B1 against B20, and that class,
 * or for DALDARA=1 the change in how many averages rose, colours the price bars. Run builds all of
 * this in one pass and returns the drawn series in a single FormulaPackage.
 */
using System;
using System.Linq; // Must Include for LINQ
using System.ComponentModel;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using VALLATRO.HK;

namespace VALLATRO.HK
{
    /// <summary>
    /// Formula class in the HK user category. The constructor declares four numeric parameters, and
    /// Run turns the chart's price data into the fills, lines and bar overlays it returns.
    /// </summary>
    [UserCategory("HK")]
    
    public class DALDARA_HK_Madrid_MA_Buttered_ATR_Bands: FormulaBase
    {
        //Specify default formula parameters here...
        public double BL;
        /// <summary>
        /// Step between the periods of successive averages: Bk uses period BL+(k-1)*INC. With BL=3
        /// and INC=3 the periods run 3, 6, 9 and on up to 60 for B20.
        /// </summary>
        public double INC;
        /// <summary>
        /// Bar count passed to REF for each of B1 to B20, so every ribbon, band and class is
        /// computed from averages shifted LB bars. It is unrelated to the local band lines LB1 to
        /// LB4 in Run, which only share its prefix.
        /// </summary>
        public double LB;
        /// <summary>
        /// Selector held as a double and compared with whole numbers in Run. 1 switches bar
        /// colouring to BSL, 2 to 20 also highlight a ribbon, and 2 to 21 pick a C series for the
        /// bar overlays. Any other value, including a fraction such as 2.5, matches none of the
        /// tests.
        /// </summary>
        public double DALDARA;
        
        
        /// <summary>
        /// Registers the four numeric parameters that Run depends on. No series is built here, so
        /// everything drawn is rebuilt on each call of Run.
        /// </summary>
        public DALDARA_HK_Madrid_MA_Buttered_ATR_Bands() : base()
        {
            // BL is the period of the fastest average B1 and the base from which every longer
            // period is counted.
            AddParam("BL", "3", "2", "100", "", FormulaParamType.FORMULA_PARAM_NUMERIC);
            // Inc feeds the period step. With it at 3 and BL at 3, B20's period is 3+19*3=60.
            AddParam("Inc", "3", "2", "100", "", FormulaParamType.FORMULA_PARAM_NUMERIC);
            // LB is the number of bars every average is shifted back. The DALDARA values used in Run
            // go from 0 to 21.
            AddParam("LB", "0", "0", "100", "", FormulaParamType.FORMULA_PARAM_NUMERIC);
            AddParam("DALDARA", "2", "0", "21", "", FormulaParamType.FORMULA_PARAM_NUMERIC);
            

        }

        /// <summary>
        /// Builds every series in one pass and in dependency order: the averages first, then the
        /// ribbons and bands that read them, then the per-average classes, the breadth count and
        /// finally the bar overlays that read the classes. Each series is defined only from series
        /// built above it, so a statement cannot be moved above anything it reads.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before anything else, so that OPEN, CLOSE and STOCK read below come from
            // the provider given to this call.
            DataProvider = DP;

            

            
            // Each average filters the bar midpoint, so a bar opening at 10 and closing at 12
            // contributes 11. B1 uses period BL alone, the shortest of the twenty when INC is
            // positive. REF then shifts it back LB bars: with LB=0 it stays on the current bar,
            // and with LB=2 the current bar holds the filtered value from two bars earlier.
            FormulaData B1 = REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,BL),LB);
            B1.Name = "B1";
            
            // B2 adds one INC step to the period. Each following average adds one more step, so
            // the k-th average uses BL+(k-1)*INC.
            FormulaData B2 = REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,BL+1*INC),LB);
            B2.Name = "B2";
            
            // With BL=3 and INC=3, B3 uses period 3+2*3=9.
            FormulaData B3 = REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,BL+2*INC),LB);
            B3.Name = "B3";
            
            FormulaData B4 = REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,BL+3*INC),LB);
            B4.Name = "B4";
            
            FormulaData B5 = REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,BL+4*INC),LB);
            B5.Name = "B5";
            
            // B6 uses BL+5*INC, which is 3+5*3=18 with BL=3 and INC=3.
            FormulaData B6 = REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,BL+5*INC),LB);
            B6.Name = "B6";
            
            FormulaData B7 = REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,BL+6*INC),LB);
            B7.Name = "B7";
            
            FormulaData B8 = REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,BL+7*INC),LB);
            B8.Name = "B8";
            
            // B9 uses BL+8*INC, giving 27 with BL=3 and INC=3.
            FormulaData B9 = REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,BL+8*INC),LB);
            B9.Name = "B9";
            
            FormulaData B10 = REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,BL+9*INC),LB);
            B10.Name = "B10";
            
            FormulaData B11 = REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,BL+10*INC),LB);
            B11.Name = "B11";
            
            FormulaData B12 = REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,BL+11*INC),LB);
            B12.Name = "B12";
            
            // B13 uses BL+12*INC; with BL=3 and INC=3 that is 39.
            FormulaData B13 = REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,BL+12*INC),LB);
            B13.Name = "B13";
            
            FormulaData B14 = REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,BL+13*INC),LB);
            B14.Name = "B14";
            
            FormulaData B15 = REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,BL+14*INC),LB);
            B15.Name = "B15";
            
            // B16 uses BL+15*INC, which is 48 with BL=3 and INC=3.
            FormulaData B16 = REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,BL+15*INC),LB);
            B16.Name = "B16";
            
            FormulaData B17 = REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,BL+16*INC),LB);
            B17.Name = "B17";
            
            FormulaData B18 = REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,BL+17*INC),LB);
            B18.Name = "B18";
            
            FormulaData B19 = REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,BL+18*INC),LB);
            B19.Name = "B19";
            
            // B20 carries the largest multiple of INC, 19, so with a positive INC it is the
            // slowest average. It serves as the centre of the bands and as the reference that B1
            // is compared with in every C series.
            FormulaData B20 = REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,BL+19*INC),LB);
            B20.Name = "B20";
            
            // Each neighbouring pair Bk and Bk+1 gets two fills with complementary conditions, >=
            // and <. On a bar with ordinary values, exactly one of the two is drawn between the
            // same two lines. Nineteen pairs give FR1 to FR38.
            FormulaData FR1 = FILLRGN((B1>=B2),B1,B2);
             // The first hex byte of a brush is alpha, so 30 and 20 keep these base ribbons faint
             // under the stronger DALDARA highlights further down.
             FR1.SetAttrs("ExtendLR,Brush#307FFF00");

            // The < member of the B1/B2 pair. It shares its boundaries with FR1 and differs only
            // in condition and brush, so a change to one condition must be matched in the other to
            // keep every bar covered exactly once.
            FormulaData FR2 = FILLRGN((B1<B2),B1,B2);
             FR2.SetAttrs("ExtendLR,Brush#20FF0000");

            // Same pattern one step slower, B2 against B3. In general FR(2k-1) and FR(2k) cover Bk
            // and Bk+1.
            FormulaData FR3 = FILLRGN((B2>=B3),B2,B3);
             FR3.SetAttrs("ExtendLR,Brush#307FFF00");

            FormulaData FR4 = FILLRGN((B2<B3),B2,B3);
             FR4.SetAttrs("ExtendLR,Brush#20FF0000");

            FormulaData FR5 = FILLRGN((B3>=B4),B3,B4);
             FR5.SetAttrs("ExtendLR,Brush#307FFF00");

            FormulaData FR6 = FILLRGN((B3<B4),B3,B4);
             FR6.SetAttrs("ExtendLR,Brush#20FF0000");

            FormulaData FR7 = FILLRGN((B4>=B5),B4,B5);
             FR7.SetAttrs("ExtendLR,Brush#307FFF00");

            FormulaData FR8 = FILLRGN((B4<B5),B4,B5);
             FR8.SetAttrs("ExtendLR,Brush#20FF0000");

            FormulaData FR9 = FILLRGN((B5>=B6),B5,B6);
             FR9.SetAttrs("ExtendLR,Brush#307FFF00");

            FormulaData FR10 = FILLRGN((B5<B6),B5,B6);
             FR10.SetAttrs("ExtendLR,Brush#20FF0000");

            FormulaData FR11 = FILLRGN((B6>=B7),B6,B7);
             FR11.SetAttrs("ExtendLR,Brush#307FFF00");

            FormulaData FR12 = FILLRGN((B6<B7),B6,B7);
             FR12.SetAttrs("ExtendLR,Brush#20FF0000");

            FormulaData FR13 = FILLRGN((B7>=B8),B7,B8);
             FR13.SetAttrs("ExtendLR,Brush#307FFF00");

            FormulaData FR14 = FILLRGN((B7<B8),B7,B8);
             FR14.SetAttrs("ExtendLR,Brush#20FF0000");

            FormulaData FR15 = FILLRGN((B8>=B9),B8,B9);
             FR15.SetAttrs("ExtendLR,Brush#307FFF00");

            FormulaData FR16 = FILLRGN((B8<B9),B8,B9);
             FR16.SetAttrs("ExtendLR,Brush#20FF0000");

            // FR17 and FR18 compare B9 with B10. With BL=3 and INC=3, that is the 27-period
            // average against the 30-period one.
            FormulaData FR17 = FILLRGN((B9>=B10),B9,B10);
             FR17.SetAttrs("ExtendLR,Brush#307FFF00");

            FormulaData FR18 = FILLRGN((B9<B10),B9,B10);
             FR18.SetAttrs("ExtendLR,Brush#20FF0000");

            FormulaData FR19 = FILLRGN((B10>=B11),B10,B11);
             FR19.SetAttrs("ExtendLR,Brush#307FFF00");

            FormulaData FR20 = FILLRGN((B10<B11),B10,B11);
             FR20.SetAttrs("ExtendLR,Brush#20FF0000");

            FormulaData FR21 = FILLRGN((B11>=B12),B11,B12);
             FR21.SetAttrs("ExtendLR,Brush#307FFF00");

            FormulaData FR22 = FILLRGN((B11<B12),B11,B12);
             FR22.SetAttrs("ExtendLR,Brush#20FF0000");

            FormulaData FR23 = FILLRGN((B12>=B13),B12,B13);
             FR23.SetAttrs("ExtendLR,Brush#307FFF00");

            FormulaData FR24 = FILLRGN((B12<B13),B12,B13);
             FR24.SetAttrs("ExtendLR,Brush#20FF0000");

            FormulaData FR25 = FILLRGN((B13>=B14),B13,B14);
             FR25.SetAttrs("ExtendLR,Brush#307FFF00");

            FormulaData FR26 = FILLRGN((B13<B14),B13,B14);
             FR26.SetAttrs("ExtendLR,Brush#20FF0000");

            FormulaData FR27 = FILLRGN((B14>=B15),B14,B15);
             FR27.SetAttrs("ExtendLR,Brush#307FFF00");

            FormulaData FR28 = FILLRGN((B14<B15),B14,B15);
             FR28.SetAttrs("ExtendLR,Brush#20FF0000");

            FormulaData FR29 = FILLRGN((B15>=B16),B15,B16);
             FR29.SetAttrs("ExtendLR,Brush#307FFF00");

            FormulaData FR30 = FILLRGN((B15<B16),B15,B16);
             FR30.SetAttrs("ExtendLR,Brush#20FF0000");

            FormulaData FR31 = FILLRGN((B16>=B17),B16,B17);
             FR31.SetAttrs("ExtendLR,Brush#307FFF00");

            FormulaData FR32 = FILLRGN((B16<B17),B16,B17);
             FR32.SetAttrs("ExtendLR,Brush#20FF0000");

            FormulaData FR33 = FILLRGN((B17>=B18),B17,B18);
             FR33.SetAttrs("ExtendLR,Brush#307FFF00");

            FormulaData FR34 = FILLRGN((B17<B18),B17,B18);
             FR34.SetAttrs("ExtendLR,Brush#20FF0000");

            FormulaData FR35 = FILLRGN((B18>=B19),B18,B19);
             FR35.SetAttrs("ExtendLR,Brush#307FFF00");

            FormulaData FR36 = FILLRGN((B18<B19),B18,B19);
             FR36.SetAttrs("ExtendLR,Brush#20FF0000");

            // FR37 and FR38 are the last base pair, B19 against B20. No pair reaches beyond B20.
            FormulaData FR37 = FILLRGN((B19>=B20),B19,B20);
             FR37.SetAttrs("ExtendLR,Brush#307FFF00");

            FormulaData FR38 = FILLRGN((B19<B20),B19,B20);
             FR38.SetAttrs("ExtendLR,Brush#20FF0000");

            // FR39 to FR76 redraw one ribbon with denser alpha (60). DALDARA=k highlights the pair
            // B(k-1)/Bk, so DALDARA=2 marks B1/B2 and DALDARA=20 marks B19/B20. DALDARA values of 0, 1 and 21
            // match none of these tests and leave every ribbon at its base shade.
            FormulaData FR39 = FILLRGN(((DALDARA == 2) & (B1>=B2)),B1,B2);
             // FR39 only draws when DALDARA is 2 and B1>=B2. On such bars it sits over FR1, which
             // covers the same area under the same comparison.
             FR39.SetAttrs("ExtendLR,Brush#60008000");

            // FR40 is the < counterpart for the same pair. For any one DALDARA value, at most one
            // complementary pair of highlight series can draw at all.
            FormulaData FR40 = FILLRGN(((DALDARA == 2) & (B1<B2)),B1,B2);
             FR40.SetAttrs("ExtendLR,Brush#60FF0000");

            // DALDARA=3 moves the highlight to B2/B3. In general DALDARA=k+1 enables FR(2k+37) and
            // FR(2k+38) over Bk and Bk+1; k=1 gives FR39 and FR40.
            FormulaData FR41 = FILLRGN(((DALDARA == 3) & (B2>=B3)),B2,B3);
             FR41.SetAttrs("ExtendLR,Brush#60008000");

            FormulaData FR42 = FILLRGN(((DALDARA == 3) & (B2<B3)),B2,B3);
             FR42.SetAttrs("ExtendLR,Brush#60FF0000");

            FormulaData FR43 = FILLRGN(((DALDARA == 4) & (B3>=B4)),B3,B4);
             FR43.SetAttrs("ExtendLR,Brush#60008000");

            FormulaData FR44 = FILLRGN(((DALDARA == 4) & (B3<B4)),B3,B4);
             FR44.SetAttrs("ExtendLR,Brush#60FF0000");

            FormulaData FR45 = FILLRGN(((DALDARA == 5) & (B4>=B5)),B4,B5);
             FR45.SetAttrs("ExtendLR,Brush#60008000");

            FormulaData FR46 = FILLRGN(((DALDARA == 5) & (B4<B5)),B4,B5);
             FR46.SetAttrs("ExtendLR,Brush#60FF0000");

            FormulaData FR47 = FILLRGN(((DALDARA == 6) & (B5>=B6)),B5,B6);
             FR47.SetAttrs("ExtendLR,Brush#60008000");

            FormulaData FR48 = FILLRGN(((DALDARA == 6) & (B5<B6)),B5,B6);
             FR48.SetAttrs("ExtendLR,Brush#60FF0000");

            FormulaData FR49 = FILLRGN(((DALDARA == 7) & (B6>=B7)),B6,B7);
             FR49.SetAttrs("ExtendLR,Brush#60008000");

            FormulaData FR50 = FILLRGN(((DALDARA == 7) & (B6<B7)),B6,B7);
             FR50.SetAttrs("ExtendLR,Brush#60FF0000");

            FormulaData FR51 = FILLRGN(((DALDARA == 8) & (B7>=B8)),B7,B8);
             FR51.SetAttrs("ExtendLR,Brush#60008000");

            FormulaData FR52 = FILLRGN(((DALDARA == 8) & (B7<B8)),B7,B8);
             FR52.SetAttrs("ExtendLR,Brush#60FF0000");

            FormulaData FR53 = FILLRGN(((DALDARA == 9) & (B8>=B9)),B8,B9);
             FR53.SetAttrs("ExtendLR,Brush#60008000");

            FormulaData FR54 = FILLRGN(((DALDARA == 9) & (B8<B9)),B8,B9);
             FR54.SetAttrs("ExtendLR,Brush#60FF0000");

            // DALDARA=10 highlights B9/B10, which are the 27- and 30-period averages when BL=3 and
            // INC=3.
            FormulaData FR55 = FILLRGN(((DALDARA == 10) & (B9>=B10)),B9,B10);
             FR55.SetAttrs("ExtendLR,Brush#60008000");

            FormulaData FR56 = FILLRGN(((DALDARA == 10) & (B9<B10)),B9,B10);
             FR56.SetAttrs("ExtendLR,Brush#60FF0000");

            FormulaData FR57 = FILLRGN(((DALDARA == 11) & (B10>=B11)),B10,B11);
             FR57.SetAttrs("ExtendLR,Brush#60008000");

            FormulaData FR58 = FILLRGN(((DALDARA == 11) & (B10<B11)),B10,B11);
             FR58.SetAttrs("ExtendLR,Brush#60FF0000");

            FormulaData FR59 = FILLRGN(((DALDARA == 12) & (B11>=B12)),B11,B12);
             FR59.SetAttrs("ExtendLR,Brush#60008000");

            FormulaData FR60 = FILLRGN(((DALDARA == 12) & (B11<B12)),B11,B12);
             FR60.SetAttrs("ExtendLR,Brush#60FF0000");

            FormulaData FR61 = FILLRGN(((DALDARA == 13) & (B12>=B13)),B12,B13);
             FR61.SetAttrs("ExtendLR,Brush#60008000");

            FormulaData FR62 = FILLRGN(((DALDARA == 13) & (B12<B13)),B12,B13);
             FR62.SetAttrs("ExtendLR,Brush#60FF0000");

            FormulaData FR63 = FILLRGN(((DALDARA == 14) & (B13>=B14)),B13,B14);
             FR63.SetAttrs("ExtendLR,Brush#60008000");

            FormulaData FR64 = FILLRGN(((DALDARA == 14) & (B13<B14)),B13,B14);
             FR64.SetAttrs("ExtendLR,Brush#60FF0000");

            FormulaData FR65 = FILLRGN(((DALDARA == 15) & (B14>=B15)),B14,B15);
             FR65.SetAttrs("ExtendLR,Brush#60008000");

            FormulaData FR66 = FILLRGN(((DALDARA == 15) & (B14<B15)),B14,B15);
             FR66.SetAttrs("ExtendLR,Brush#60FF0000");

            FormulaData FR67 = FILLRGN(((DALDARA == 16) & (B15>=B16)),B15,B16);
             FR67.SetAttrs("ExtendLR,Brush#60008000");

            FormulaData FR68 = FILLRGN(((DALDARA == 16) & (B15<B16)),B15,B16);
             FR68.SetAttrs("ExtendLR,Brush#60FF0000");

            FormulaData FR69 = FILLRGN(((DALDARA == 17) & (B16>=B17)),B16,B17);
             FR69.SetAttrs("ExtendLR,Brush#60008000");

            FormulaData FR70 = FILLRGN(((DALDARA == 17) & (B16<B17)),B16,B17);
             FR70.SetAttrs("ExtendLR,Brush#60FF0000");

            FormulaData FR71 = FILLRGN(((DALDARA == 18) & (B17>=B18)),B17,B18);
             FR71.SetAttrs("ExtendLR,Brush#60008000");

            FormulaData FR72 = FILLRGN(((DALDARA == 18) & (B17<B18)),B17,B18);
             FR72.SetAttrs("ExtendLR,Brush#60FF0000");

            FormulaData FR73 = FILLRGN(((DALDARA == 19) & (B18>=B19)),B18,B19);
             FR73.SetAttrs("ExtendLR,Brush#60008000");

            FormulaData FR74 = FILLRGN(((DALDARA == 19) & (B18<B19)),B18,B19);
             FR74.SetAttrs("ExtendLR,Brush#60FF0000");

            // FR75 and FR76 cover B19/B20, the slowest pair, and close the highlight set.
            FormulaData FR75 = FILLRGN(((DALDARA == 20) & (B19>=B20)),B19,B20);
             FR75.SetAttrs("ExtendLR,Brush#60008000");

            FormulaData FR76 = FILLRGN(((DALDARA == 20) & (B19<B20)),B19,B20);
             FR76.SetAttrs("ExtendLR,Brush#60FF0000");
            // Base is taken from B20, so every band below inherits B20's period and its LB shift.
            FormulaData Base = B20.Clone();
            Base.Name = "Base";
            
            // A holds ATR over 30 bars and is the only input to TR.
            FormulaData A=1*ATR(30);
            A.Name = "A";
            
            // TR is MA of A over 60 bars. It is the single width unit for all eight band lines.
            FormulaData TR=MA(A,60);
            TR.Name = "TR";
            
            // Each band line is Base plus or minus a fixed multiple of TR, with the same multiples
            // 1.618, 2.618, 4.25 and 6.85 on both sides. With Base at 100 and TR at 2, UB4 is
            // 100+13.7=113.7.
            FormulaData UB4 = Base + 6.85*TR;
            UB4.Name = "UB4";
            UB4.SetAttrs("width2,colorGray");
            SETTEXTVISIBLE(UB4, false);
            
            // With the same numbers, UB3 is 100+8.5=108.5.
            FormulaData UB3 = Base + 4.25*TR;
            UB3.Name = "UB3";
            UB3.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(UB3, false);
            
            // UB2 is 100+5.236=105.236 in that example.
            FormulaData UB2 = Base + 2.618*TR;
            UB2.Name = "UB2";
            UB2.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(UB2, false);
            
            // UB1 is the innermost upper line, 100+3.236=103.236 in that example. Moving outward,
            // the upper lines alternate orange and gray.
            FormulaData UB1 = Base + 1.618*TR;
            UB1.Name = "UB1";
            UB1.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(UB1, false);
            
            // Cen repeats Base as its own series, so it can carry a Width3 blue style that is
            // wider than the width2 band lines.
            FormulaData Cen = Base.Clone();
            Cen.Name = "Cen";
            Cen.SetAttrs("Width3,ColorBlue");
            SETTEXTVISIBLE(Cen, false);
            
            // The lower lines mirror the upper ones: LB1 is 100-3.236=96.764 for Base 100 and TR
            // 2. These locals share a prefix with the LB field but have nothing to do with the REF
            // shift.
            FormulaData LB1 = Base - 1.618*TR;
            LB1.Name = "LB1";
            LB1.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(LB1, false);
            
            FormulaData LB2 = Base - 2.618*TR;
            LB2.Name = "LB2";
            LB2.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(LB2, false);
            
            FormulaData LB3 = Base - 4.25*TR;
            LB3.Name = "LB3";
            LB3.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(LB3, false);
            
            // LB4 is the outermost lower line, 100-13.7=86.3 in that example.
            FormulaData LB4 = Base - 6.85*TR;
            LB4.Name = "LB4";
            LB4.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(LB4, false);
            
            // The band fills pass a line itself as the condition argument instead of a comparison.
            // Each then fills between that line and the next one outward, here from Cen to UB1.
            FormulaData FRR1 = FILLRGN(Cen,Cen,UB1);
             FRR1.SetAttrs("ExtendLR,Brush#1598FB98");

            // FRR2 to FRR4 step outward through UB1/UB2, UB2/UB3 and UB3/UB4, each with its own
            // brush.
            FormulaData FRR2 = FILLRGN(UB1,UB1,UB2);
             FRR2.SetAttrs("ExtendLR,Brush#20FA8072");

            FormulaData FRR3 = FILLRGN(UB2,UB2,UB3);
             FRR3.SetAttrs("ExtendLR,Brush#15EEE8AA");

            FormulaData FRR4 = FILLRGN(UB3,UB3,UB4);
             FRR4.SetAttrs("ExtendLR,Brush#2587CEFA");

            // FRR5 to FRR8 repeat the upper fills below Cen with the same brushes in the same
            // order, so each upper zone and its mirror share a brush.
            FormulaData FRR5 = FILLRGN(Cen,Cen,LB1);
             FRR5.SetAttrs("ExtendLR,Brush#1598FB98");

            FormulaData FRR6 = FILLRGN(LB1,LB1,LB2);
             FRR6.SetAttrs("ExtendLR,Brush#20FA8072");

            FormulaData FRR7 = FILLRGN(LB2,LB2,LB3);
             FRR7.SetAttrs("ExtendLR,Brush#15EEE8AA");

            FormulaData FRR8 = FILLRGN(LB3,LB3,LB4);
             FRR8.SetAttrs("ExtendLR,Brush#2587CEFA");
            
            
            
            // A1 is 1 on a bar where B1 is at or above its value one bar earlier, and 0 otherwise.
            // A1 to A20 are later summed into Total.
            FormulaData A1 = IF(B1>=REF(B1,1),1,0);
             A1.Name = "A1";
            

            // C1 classes each bar into four states from two tests: whether B1 rose or held against
            // the prior bar, and whether B1 is at or above B20. Rising with B1>=B20 gives 2,
            // rising with B1<B20 gives 1, falling with B1>=B20 gives -1, and falling with B1<B20
            // gives -2. Each test is a complementary pair, so 0 is reached only on a bar where
            // none of the four conditions holds.
            FormulaData C1 = IF((B1 >= REF(B1,1)) & (B1 >= B20),2,IF((B1 >= REF(B1, 1)) & (B1<B20), 1,IF((B1<REF(B1, 1)) & (B1>=B20),-1,IF((B1<REF(B1,1))&(B1<B20),-2,0))));
             C1.Name = "C1";
            
            // Each C state gets its own series that holds B1 where C1 has that value and NaN
            // elsewhere. Because C1 takes one value per bar, at most one of C1P2, C1M2, C1P1, C1M1
            // and C1Z carries B1 on any bar. For example, if B1 rose and B1>=B20, C1 is 2 and only
            // C1P2 has a value.
            FormulaData C1P2 = IF((C1 == 2),B1,Double.NaN);
            C1P2.Name = "C1P2";
            C1P2.SetAttrs("ColorGreen,PartLine,Width3");
              
            FormulaData C1M2 = IF((C1 == -2),B1,Double.NaN);
            C1M2.Name = "C1M2";
            C1M2.SetAttrs("ColorRed,PartLine,Width3");
              
            FormulaData C1P1 = IF((C1 == 1),B1,Double.NaN);
            C1P1.Name = "C1P1";
            C1P1.SetAttrs("ColorDarkGreen,PartLine,Width3");
              
            FormulaData C1M1 = IF((C1 == -1),B1,Double.NaN);
            C1M1.Name = "C1M1";
            C1M1.SetAttrs("ColorDarkRed,PartLine,Width3");
              
            FormulaData C1Z = IF((C1 == 0),B1,Double.NaN);
            C1Z.Name = "C1Z";
            C1Z.SetAttrs("ColorDarkGray,partline,Width3");
            // The calls here and just below switch off text visibility for all five of C1's
            // series.
            SETTEXTVISIBLE(C1Z, false);

            SETTEXTVISIBLE(C1P2, false);

            SETTEXTVISIBLE(C1P1, false);

            SETTEXTVISIBLE(C1M1, false);

            SETTEXTVISIBLE(C1M2, false);

            
            // A2 applies A1's rule to B2.
            FormulaData A2 = IF(B2>=REF(B2,1),1,0);
             A2.Name = "A2";
            

            // As in C1, the position test compares B1 with B20, not B2 with B20. So on any bar
            // every Ck lies in {2,-1} when B1>=B20 and in {1,-2} otherwise, and only the direction
            // part changes from one series to the next.
            FormulaData C2 = IF((B2 >= REF(B2,1)) & (B1 >= B20),2,IF((B2 >= REF(B2, 1)) & (B1<B20), 1,IF((B2<REF(B2, 1)) & (B1>=B20),-1,IF((B2<REF(B2,1))&(B1<B20),-2,0))));
             C2.Name = "C2";
            
            FormulaData C2P2 = IF((C2 == 2),B2,Double.NaN);
            C2P2.Name = "C2P2";
            // The middle averages use Width1. Only the C1, C10 and C20 lines are drawn thicker, at
            // Width3, Width2 and Width3.
            C2P2.SetAttrs("ColorGreen,PartLine,Width1");
              
            FormulaData C2M2 = IF((C2 == -2),B2,Double.NaN);
            C2M2.Name = "C2M2";
            C2M2.SetAttrs("ColorRed,PartLine,Width1");
              
            FormulaData C2P1 = IF((C2 == 1),B2,Double.NaN);
            C2P1.Name = "C2P1";
            C2P1.SetAttrs("ColorDarkGreen,PartLine,Width1");
              
            FormulaData C2M1 = IF((C2 == -1),B2,Double.NaN);
            C2M1.Name = "C2M1";
            C2M1.SetAttrs("ColorDarkRed,PartLine,Width1");
              
            FormulaData C2Z = IF((C2 == 0),B2,Double.NaN);
            C2Z.Name = "C2Z";
            C2Z.SetAttrs("ColorDarkGray,partline,Width1");
            SETTEXTVISIBLE(C2Z, false);

            SETTEXTVISIBLE(C2P2, false);

            SETTEXTVISIBLE(C2P1, false);

            SETTEXTVISIBLE(C2M1, false);

            SETTEXTVISIBLE(C2M2, false);

            
            FormulaData A3 = IF(B3>=REF(B3,1),1,0);
             A3.Name = "A3";
            

            // For example, with B3 falling from 50 to 49 while B1 is below B20, C3 is -2 and only
            // C3M2 carries B3 on that bar.
            FormulaData C3 = IF((B3 >= REF(B3,1)) & (B1 >= B20),2,IF((B3 >= REF(B3, 1)) & (B1<B20), 1,IF((B3<REF(B3, 1)) & (B1>=B20),-1,IF((B3<REF(B3,1))&(B1<B20),-2,0))));
             C3.Name = "C3";
            
            FormulaData C3P2 = IF((C3 == 2),B3,Double.NaN);
            C3P2.Name = "C3P2";
            C3P2.SetAttrs("ColorGreen,PartLine,Width1");
              
            FormulaData C3M2 = IF((C3 == -2),B3,Double.NaN);
            C3M2.Name = "C3M2";
            C3M2.SetAttrs("ColorRed,PartLine,Width1");
              
            FormulaData C3P1 = IF((C3 == 1),B3,Double.NaN);
            C3P1.Name = "C3P1";
            C3P1.SetAttrs("ColorDarkGreen,PartLine,Width1");
              
            FormulaData C3M1 = IF((C3 == -1),B3,Double.NaN);
            C3M1.Name = "C3M1";
            C3M1.SetAttrs("ColorDarkRed,PartLine,Width1");
              
            FormulaData C3Z = IF((C3 == 0),B3,Double.NaN);
            C3Z.Name = "C3Z";
            C3Z.SetAttrs("ColorDarkGray,partline,Width1");
            SETTEXTVISIBLE(C3Z, false);

            SETTEXTVISIBLE(C3P2, false);

            SETTEXTVISIBLE(C3P1, false);

            SETTEXTVISIBLE(C3M1, false);

            SETTEXTVISIBLE(C3M2, false);

            
            FormulaData A4 = IF(B4>=REF(B4,1),1,0);
             A4.Name = "A4";
            

            FormulaData C4 = IF((B4 >= REF(B4,1)) & (B1 >= B20),2,IF((B4 >= REF(B4, 1)) & (B1<B20), 1,IF((B4<REF(B4, 1)) & (B1>=B20),-1,IF((B4<REF(B4,1))&(B1<B20),-2,0))));
             C4.Name = "C4";
            
            FormulaData C4P2 = IF((C4 == 2),B4,Double.NaN);
            C4P2.Name = "C4P2";
            C4P2.SetAttrs("ColorGreen,PartLine,Width1");
              
            FormulaData C4M2 = IF((C4 == -2),B4,Double.NaN);
            C4M2.Name = "C4M2";
            C4M2.SetAttrs("ColorRed,PartLine,Width1");
              
            FormulaData C4P1 = IF((C4 == 1),B4,Double.NaN);
            C4P1.Name = "C4P1";
            C4P1.SetAttrs("ColorDarkGreen,PartLine,Width1");
              
            FormulaData C4M1 = IF((C4 == -1),B4,Double.NaN);
            C4M1.Name = "C4M1";
            C4M1.SetAttrs("ColorDarkRed,PartLine,Width1");
              
            FormulaData C4Z = IF((C4 == 0),B4,Double.NaN);
            C4Z.Name = "C4Z";
            C4Z.SetAttrs("ColorDarkGray,partline,Width1");
            SETTEXTVISIBLE(C4Z, false);

            SETTEXTVISIBLE(C4P2, false);

            SETTEXTVISIBLE(C4P1, false);

            SETTEXTVISIBLE(C4M1, false);

            SETTEXTVISIBLE(C4M2, false);

            
            FormulaData A5 = IF(B5>=REF(B5,1),1,0);
             A5.Name = "A5";
            

            FormulaData C5 = IF((B5 >= REF(B5,1)) & (B1 >= B20),2,IF((B5 >= REF(B5, 1)) & (B1<B20), 1,IF((B5<REF(B5, 1)) & (B1>=B20),-1,IF((B5<REF(B5,1))&(B1<B20),-2,0))));
             C5.Name = "C5";
            
            FormulaData C5P2 = IF((C5 == 2),B5,Double.NaN);
            C5P2.Name = "C5P2";
            C5P2.SetAttrs("ColorGreen,PartLine,Width1");
              
            FormulaData C5M2 = IF((C5 == -2),B5,Double.NaN);
            C5M2.Name = "C5M2";
            C5M2.SetAttrs("ColorRed,PartLine,Width1");
              
            FormulaData C5P1 = IF((C5 == 1),B5,Double.NaN);
            C5P1.Name = "C5P1";
            C5P1.SetAttrs("ColorDarkGreen,PartLine,Width1");
              
            FormulaData C5M1 = IF((C5 == -1),B5,Double.NaN);
            C5M1.Name = "C5M1";
            C5M1.SetAttrs("ColorDarkRed,PartLine,Width1");
              
            FormulaData C5Z = IF((C5 == 0),B5,Double.NaN);
            C5Z.Name = "C5Z";
            C5Z.SetAttrs("ColorDarkGray,partline,Width1");
            SETTEXTVISIBLE(C5Z, false);

            SETTEXTVISIBLE(C5P2, false);

            SETTEXTVISIBLE(C5P1, false);

            SETTEXTVISIBLE(C5M1, false);

            SETTEXTVISIBLE(C5M2, false);

            
            FormulaData A6 = IF(B6>=REF(B6,1),1,0);
             A6.Name = "A6";
            

            // With B6 unchanged from the prior bar and B1 at or above B20, the >= test holds and
            // C6 is 2, so a flat average counts as rising.
            FormulaData C6 = IF((B6 >= REF(B6,1)) & (B1 >= B20),2,IF((B6 >= REF(B6, 1)) & (B1<B20), 1,IF((B6<REF(B6, 1)) & (B1>=B20),-1,IF((B6<REF(B6,1))&(B1<B20),-2,0))));
             C6.Name = "C6";
            
            FormulaData C6P2 = IF((C6 == 2),B6,Double.NaN);
            C6P2.Name = "C6P2";
            C6P2.SetAttrs("ColorGreen,PartLine,Width1");
              
            FormulaData C6M2 = IF((C6 == -2),B6,Double.NaN);
            C6M2.Name = "C6M2";
            C6M2.SetAttrs("ColorRed,PartLine,Width1");
              
            FormulaData C6P1 = IF((C6 == 1),B6,Double.NaN);
            C6P1.Name = "C6P1";
            C6P1.SetAttrs("ColorDarkGreen,PartLine,Width1");
              
            FormulaData C6M1 = IF((C6 == -1),B6,Double.NaN);
            C6M1.Name = "C6M1";
            C6M1.SetAttrs("ColorDarkRed,PartLine,Width1");
              
            FormulaData C6Z = IF((C6 == 0),B6,Double.NaN);
            C6Z.Name = "C6Z";
            C6Z.SetAttrs("ColorDarkGray,partline,Width1");
            SETTEXTVISIBLE(C6Z, false);

            SETTEXTVISIBLE(C6P2, false);

            SETTEXTVISIBLE(C6P1, false);

            SETTEXTVISIBLE(C6M1, false);

            SETTEXTVISIBLE(C6M2, false);

            
            FormulaData A7 = IF(B7>=REF(B7,1),1,0);
             A7.Name = "A7";
            

            FormulaData C7 = IF((B7 >= REF(B7,1)) & (B1 >= B20),2,IF((B7 >= REF(B7, 1)) & (B1<B20), 1,IF((B7<REF(B7, 1)) & (B1>=B20),-1,IF((B7<REF(B7,1))&(B1<B20),-2,0))));
             C7.Name = "C7";
            
            FormulaData C7P2 = IF((C7 == 2),B7,Double.NaN);
            C7P2.Name = "C7P2";
            C7P2.SetAttrs("ColorGreen,PartLine,Width1");
              
            FormulaData C7M2 = IF((C7 == -2),B7,Double.NaN);
            C7M2.Name = "C7M2";
            C7M2.SetAttrs("ColorRed,PartLine,Width1");
              
            FormulaData C7P1 = IF((C7 == 1),B7,Double.NaN);
            C7P1.Name = "C7P1";
            C7P1.SetAttrs("ColorDarkGreen,PartLine,Width1");
              
            FormulaData C7M1 = IF((C7 == -1),B7,Double.NaN);
            C7M1.Name = "C7M1";
            C7M1.SetAttrs("ColorDarkRed,PartLine,Width1");
              
            FormulaData C7Z = IF((C7 == 0),B7,Double.NaN);
            C7Z.Name = "C7Z";
            C7Z.SetAttrs("ColorDarkGray,partline,Width1");
            SETTEXTVISIBLE(C7Z, false);

            SETTEXTVISIBLE(C7P2, false);

            SETTEXTVISIBLE(C7P1, false);

            SETTEXTVISIBLE(C7M1, false);

            SETTEXTVISIBLE(C7M2, false);

            
            FormulaData A8 = IF(B8>=REF(B8,1),1,0);
             A8.Name = "A8";
            

            FormulaData C8 = IF((B8 >= REF(B8,1)) & (B1 >= B20),2,IF((B8 >= REF(B8, 1)) & (B1<B20), 1,IF((B8<REF(B8, 1)) & (B1>=B20),-1,IF((B8<REF(B8,1))&(B1<B20),-2,0))));
             C8.Name = "C8";
            
            FormulaData C8P2 = IF((C8 == 2),B8,Double.NaN);
            C8P2.Name = "C8P2";
            C8P2.SetAttrs("ColorGreen,PartLine,Width1");
              
            FormulaData C8M2 = IF((C8 == -2),B8,Double.NaN);
            C8M2.Name = "C8M2";
            C8M2.SetAttrs("ColorRed,PartLine,Width1");
              
            FormulaData C8P1 = IF((C8 == 1),B8,Double.NaN);
            C8P1.Name = "C8P1";
            C8P1.SetAttrs("ColorDarkGreen,PartLine,Width1");
              
            FormulaData C8M1 = IF((C8 == -1),B8,Double.NaN);
            C8M1.Name = "C8M1";
            C8M1.SetAttrs("ColorDarkRed,PartLine,Width1");
              
            FormulaData C8Z = IF((C8 == 0),B8,Double.NaN);
            C8Z.Name = "C8Z";
            C8Z.SetAttrs("ColorDarkGray,partline,Width1");
            SETTEXTVISIBLE(C8Z, false);

            SETTEXTVISIBLE(C8P2, false);

            SETTEXTVISIBLE(C8P1, false);

            SETTEXTVISIBLE(C8M1, false);

            SETTEXTVISIBLE(C8M2, false);

            
            FormulaData A9 = IF(B9>=REF(B9,1),1,0);
             A9.Name = "A9";
            

            FormulaData C9 = IF((B9 >= REF(B9,1)) & (B1 >= B20),2,IF((B9 >= REF(B9, 1)) & (B1<B20), 1,IF((B9<REF(B9, 1)) & (B1>=B20),-1,IF((B9<REF(B9,1))&(B1<B20),-2,0))));
             C9.Name = "C9";
            
            FormulaData C9P2 = IF((C9 == 2),B9,Double.NaN);
            C9P2.Name = "C9P2";
            C9P2.SetAttrs("ColorGreen,PartLine,Width1");
              
            FormulaData C9M2 = IF((C9 == -2),B9,Double.NaN);
            C9M2.Name = "C9M2";
            C9M2.SetAttrs("ColorRed,PartLine,Width1");
              
            FormulaData C9P1 = IF((C9 == 1),B9,Double.NaN);
            C9P1.Name = "C9P1";
            C9P1.SetAttrs("ColorDarkGreen,PartLine,Width1");
              
            FormulaData C9M1 = IF((C9 == -1),B9,Double.NaN);
            C9M1.Name = "C9M1";
            C9M1.SetAttrs("ColorDarkRed,PartLine,Width1");
              
            FormulaData C9Z = IF((C9 == 0),B9,Double.NaN);
            C9Z.Name = "C9Z";
            C9Z.SetAttrs("ColorDarkGray,partline,Width1");
            SETTEXTVISIBLE(C9Z, false);

            SETTEXTVISIBLE(C9P2, false);

            SETTEXTVISIBLE(C9P1, false);

            SETTEXTVISIBLE(C9M1, false);

            SETTEXTVISIBLE(C9M2, false);

            
            // A10 follows the same rule as the other A series. Changing the rule in one A alone
            // would make Total count its average differently from the rest.
            FormulaData A10 = IF(B10>=REF(B10,1),1,0);
             A10.Name = "A10";
            

            FormulaData C10 = IF((B10 >= REF(B10,1)) & (B1 >= B20),2,IF((B10 >= REF(B10, 1)) & (B1<B20), 1,IF((B10<REF(B10, 1)) & (B1>=B20),-1,IF((B10<REF(B10,1))&(B1<B20),-2,0))));
             C10.Name = "C10";
            
            FormulaData C10P2 = IF((C10 == 2),B10,Double.NaN);
            C10P2.Name = "C10P2";
            // C10's five series use Width2, between the Width1 of its neighbours and the Width3 of
            // C1 and C20.
            C10P2.SetAttrs("ColorGreen,PartLine,Width2");
              
            FormulaData C10M2 = IF((C10 == -2),B10,Double.NaN);
            C10M2.Name = "C10M2";
            C10M2.SetAttrs("ColorRed,PartLine,Width2");
              
            FormulaData C10P1 = IF((C10 == 1),B10,Double.NaN);
            C10P1.Name = "C10P1";
            C10P1.SetAttrs("ColorDarkGreen,PartLine,Width2");
              
            FormulaData C10M1 = IF((C10 == -1),B10,Double.NaN);
            C10M1.Name = "C10M1";
            C10M1.SetAttrs("ColorDarkRed,PartLine,Width2");
              
            FormulaData C10Z = IF((C10 == 0),B10,Double.NaN);
            C10Z.Name = "C10Z";
            C10Z.SetAttrs("ColorDarkGray,partline,Width2");
            SETTEXTVISIBLE(C10Z, false);

            SETTEXTVISIBLE(C10P2, false);

            SETTEXTVISIBLE(C10P1, false);

            SETTEXTVISIBLE(C10M1, false);

            SETTEXTVISIBLE(C10M2, false);

            
            FormulaData A11 = IF(B11>=REF(B11,1),1,0);
             A11.Name = "A11";
            

            FormulaData C11 = IF((B11 >= REF(B11,1)) & (B1 >= B20),2,IF((B11 >= REF(B11, 1)) & (B1<B20), 1,IF((B11<REF(B11, 1)) & (B1>=B20),-1,IF((B11<REF(B11,1))&(B1<B20),-2,0))));
             C11.Name = "C11";
            
            FormulaData C11P2 = IF((C11 == 2),B11,Double.NaN);
            C11P2.Name = "C11P2";
            C11P2.SetAttrs("ColorGreen,PartLine,Width1");
              
            FormulaData C11M2 = IF((C11 == -2),B11,Double.NaN);
            C11M2.Name = "C11M2";
            C11M2.SetAttrs("ColorRed,PartLine,Width1");
              
            FormulaData C11P1 = IF((C11 == 1),B11,Double.NaN);
            C11P1.Name = "C11P1";
            C11P1.SetAttrs("ColorDarkGreen,PartLine,Width1");
              
            FormulaData C11M1 = IF((C11 == -1),B11,Double.NaN);
            C11M1.Name = "C11M1";
            C11M1.SetAttrs("ColorDarkRed,PartLine,Width1");
              
            FormulaData C11Z = IF((C11 == 0),B11,Double.NaN);
            C11Z.Name = "C11Z";
            C11Z.SetAttrs("ColorDarkGray,partline,Width1");
            SETTEXTVISIBLE(C11Z, false);

            SETTEXTVISIBLE(C11P2, false);

            SETTEXTVISIBLE(C11P1, false);

            SETTEXTVISIBLE(C11M1, false);

            SETTEXTVISIBLE(C11M2, false);

            
            FormulaData A12 = IF(B12>=REF(B12,1),1,0);
             A12.Name = "A12";
            

            FormulaData C12 = IF((B12 >= REF(B12,1)) & (B1 >= B20),2,IF((B12 >= REF(B12, 1)) & (B1<B20), 1,IF((B12<REF(B12, 1)) & (B1>=B20),-1,IF((B12<REF(B12,1))&(B1<B20),-2,0))));
             C12.Name = "C12";
            
            FormulaData C12P2 = IF((C12 == 2),B12,Double.NaN);
            C12P2.Name = "C12P2";
            C12P2.SetAttrs("ColorGreen,PartLine,Width1");
              
            FormulaData C12M2 = IF((C12 == -2),B12,Double.NaN);
            C12M2.Name = "C12M2";
            C12M2.SetAttrs("ColorRed,PartLine,Width1");
              
            FormulaData C12P1 = IF((C12 == 1),B12,Double.NaN);
            C12P1.Name = "C12P1";
            C12P1.SetAttrs("ColorDarkGreen,PartLine,Width1");
              
            FormulaData C12M1 = IF((C12 == -1),B12,Double.NaN);
            C12M1.Name = "C12M1";
            C12M1.SetAttrs("ColorDarkRed,PartLine,Width1");
              
            FormulaData C12Z = IF((C12 == 0),B12,Double.NaN);
            C12Z.Name = "C12Z";
            C12Z.SetAttrs("ColorDarkGray,partline,Width1");
            SETTEXTVISIBLE(C12Z, false);

            SETTEXTVISIBLE(C12P2, false);

            SETTEXTVISIBLE(C12P1, false);

            SETTEXTVISIBLE(C12M1, false);

            SETTEXTVISIBLE(C12M2, false);

            
            FormulaData A13 = IF(B13>=REF(B13,1),1,0);
             A13.Name = "A13";
            

            // C13 shares B1>=B20 with every other C series, so when B1 crosses B20 all twenty
            // classes switch between the {2,-1} and {1,-2} sets on the same bar.
            FormulaData C13 = IF((B13 >= REF(B13,1)) & (B1 >= B20),2,IF((B13 >= REF(B13, 1)) & (B1<B20), 1,IF((B13<REF(B13, 1)) & (B1>=B20),-1,IF((B13<REF(B13,1))&(B1<B20),-2,0))));
             C13.Name = "C13";
            
            FormulaData C13P2 = IF((C13 == 2),B13,Double.NaN);
            C13P2.Name = "C13P2";
            C13P2.SetAttrs("ColorGreen,PartLine,Width1");
              
            FormulaData C13M2 = IF((C13 == -2),B13,Double.NaN);
            C13M2.Name = "C13M2";
            C13M2.SetAttrs("ColorRed,PartLine,Width1");
              
            FormulaData C13P1 = IF((C13 == 1),B13,Double.NaN);
            C13P1.Name = "C13P1";
            C13P1.SetAttrs("ColorDarkGreen,PartLine,Width1");
              
            FormulaData C13M1 = IF((C13 == -1),B13,Double.NaN);
            C13M1.Name = "C13M1";
            C13M1.SetAttrs("ColorDarkRed,PartLine,Width1");
              
            FormulaData C13Z = IF((C13 == 0),B13,Double.NaN);
            C13Z.Name = "C13Z";
            C13Z.SetAttrs("ColorDarkGray,partline,Width1");
            SETTEXTVISIBLE(C13Z, false);

            SETTEXTVISIBLE(C13P2, false);

            SETTEXTVISIBLE(C13P1, false);

            SETTEXTVISIBLE(C13M1, false);

            SETTEXTVISIBLE(C13M2, false);

            
            FormulaData A14 = IF(B14>=REF(B14,1),1,0);
             A14.Name = "A14";
            

            FormulaData C14 = IF((B14 >= REF(B14,1)) & (B1 >= B20),2,IF((B14 >= REF(B14, 1)) & (B1<B20), 1,IF((B14<REF(B14, 1)) & (B1>=B20),-1,IF((B14<REF(B14,1))&(B1<B20),-2,0))));
             C14.Name = "C14";
            
            FormulaData C14P2 = IF((C14 == 2),B14,Double.NaN);
            C14P2.Name = "C14P2";
            C14P2.SetAttrs("ColorGreen,PartLine,Width1");
              
            FormulaData C14M2 = IF((C14 == -2),B14,Double.NaN);
            C14M2.Name = "C14M2";
            C14M2.SetAttrs("ColorRed,PartLine,Width1");
              
            FormulaData C14P1 = IF((C14 == 1),B14,Double.NaN);
            C14P1.Name = "C14P1";
            C14P1.SetAttrs("ColorDarkGreen,PartLine,Width1");
              
            FormulaData C14M1 = IF((C14 == -1),B14,Double.NaN);
            C14M1.Name = "C14M1";
            C14M1.SetAttrs("ColorDarkRed,PartLine,Width1");
              
            FormulaData C14Z = IF((C14 == 0),B14,Double.NaN);
            C14Z.Name = "C14Z";
            C14Z.SetAttrs("ColorDarkGray,partline,Width1");
            SETTEXTVISIBLE(C14Z, false);

            SETTEXTVISIBLE(C14P2, false);

            SETTEXTVISIBLE(C14P1, false);

            SETTEXTVISIBLE(C14M1, false);

            SETTEXTVISIBLE(C14M2, false);

            
            FormulaData A15 = IF(B15>=REF(B15,1),1,0);
             A15.Name = "A15";
            

            FormulaData C15 = IF((B15 >= REF(B15,1)) & (B1 >= B20),2,IF((B15 >= REF(B15, 1)) & (B1<B20), 1,IF((B15<REF(B15, 1)) & (B1>=B20),-1,IF((B15<REF(B15,1))&(B1<B20),-2,0))));
             C15.Name = "C15";
            
            FormulaData C15P2 = IF((C15 == 2),B15,Double.NaN);
            C15P2.Name = "C15P2";
            C15P2.SetAttrs("ColorGreen,PartLine,Width1");
              
            FormulaData C15M2 = IF((C15 == -2),B15,Double.NaN);
            C15M2.Name = "C15M2";
            C15M2.SetAttrs("ColorRed,PartLine,Width1");
              
            FormulaData C15P1 = IF((C15 == 1),B15,Double.NaN);
            C15P1.Name = "C15P1";
            C15P1.SetAttrs("ColorDarkGreen,PartLine,Width1");
              
            FormulaData C15M1 = IF((C15 == -1),B15,Double.NaN);
            C15M1.Name = "C15M1";
            C15M1.SetAttrs("ColorDarkRed,PartLine,Width1");
              
            FormulaData C15Z = IF((C15 == 0),B15,Double.NaN);
            C15Z.Name = "C15Z";
            C15Z.SetAttrs("ColorDarkGray,partline,Width1");
            SETTEXTVISIBLE(C15Z, false);

            SETTEXTVISIBLE(C15P2, false);

            SETTEXTVISIBLE(C15P1, false);

            SETTEXTVISIBLE(C15M1, false);

            SETTEXTVISIBLE(C15M2, false);

            
            FormulaData A16 = IF(B16>=REF(B16,1),1,0);
             A16.Name = "A16";
            

            FormulaData C16 = IF((B16 >= REF(B16,1)) & (B1 >= B20),2,IF((B16 >= REF(B16, 1)) & (B1<B20), 1,IF((B16<REF(B16, 1)) & (B1>=B20),-1,IF((B16<REF(B16,1))&(B1<B20),-2,0))));
             C16.Name = "C16";
            
            FormulaData C16P2 = IF((C16 == 2),B16,Double.NaN);
            C16P2.Name = "C16P2";
            C16P2.SetAttrs("ColorGreen,PartLine,Width1");
              
            FormulaData C16M2 = IF((C16 == -2),B16,Double.NaN);
            C16M2.Name = "C16M2";
            C16M2.SetAttrs("ColorRed,PartLine,Width1");
              
            FormulaData C16P1 = IF((C16 == 1),B16,Double.NaN);
            C16P1.Name = "C16P1";
            C16P1.SetAttrs("ColorDarkGreen,PartLine,Width1");
              
            FormulaData C16M1 = IF((C16 == -1),B16,Double.NaN);
            C16M1.Name = "C16M1";
            C16M1.SetAttrs("ColorDarkRed,PartLine,Width1");
              
            FormulaData C16Z = IF((C16 == 0),B16,Double.NaN);
            C16Z.Name = "C16Z";
            C16Z.SetAttrs("ColorDarkGray,partline,Width1");
            SETTEXTVISIBLE(C16Z, false);

            SETTEXTVISIBLE(C16P2, false);

            SETTEXTVISIBLE(C16P1, false);

            SETTEXTVISIBLE(C16M1, false);

            SETTEXTVISIBLE(C16M2, false);

            
            FormulaData A17 = IF(B17>=REF(B17,1),1,0);
             A17.Name = "A17";
            

            FormulaData C17 = IF((B17 >= REF(B17,1)) & (B1 >= B20),2,IF((B17 >= REF(B17, 1)) & (B1<B20), 1,IF((B17<REF(B17, 1)) & (B1>=B20),-1,IF((B17<REF(B17,1))&(B1<B20),-2,0))));
             C17.Name = "C17";
            
            FormulaData C17P2 = IF((C17 == 2),B17,Double.NaN);
            C17P2.Name = "C17P2";
            C17P2.SetAttrs("ColorGreen,PartLine,Width1");
              
            FormulaData C17M2 = IF((C17 == -2),B17,Double.NaN);
            C17M2.Name = "C17M2";
            C17M2.SetAttrs("ColorRed,PartLine,Width1");
              
            FormulaData C17P1 = IF((C17 == 1),B17,Double.NaN);
            C17P1.Name = "C17P1";
            C17P1.SetAttrs("ColorDarkGreen,PartLine,Width1");
              
            FormulaData C17M1 = IF((C17 == -1),B17,Double.NaN);
            C17M1.Name = "C17M1";
            C17M1.SetAttrs("ColorDarkRed,PartLine,Width1");
              
            FormulaData C17Z = IF((C17 == 0),B17,Double.NaN);
            C17Z.Name = "C17Z";
            C17Z.SetAttrs("ColorDarkGray,partline,Width1");
            SETTEXTVISIBLE(C17Z, false);

            SETTEXTVISIBLE(C17P2, false);

            SETTEXTVISIBLE(C17P1, false);

            SETTEXTVISIBLE(C17M1, false);

            SETTEXTVISIBLE(C17M2, false);

            
            FormulaData A18 = IF(B18>=REF(B18,1),1,0);
             A18.Name = "A18";
            

            FormulaData C18 = IF((B18 >= REF(B18,1)) & (B1 >= B20),2,IF((B18 >= REF(B18, 1)) & (B1<B20), 1,IF((B18<REF(B18, 1)) & (B1>=B20),-1,IF((B18<REF(B18,1))&(B1<B20),-2,0))));
             C18.Name = "C18";
            
            FormulaData C18P2 = IF((C18 == 2),B18,Double.NaN);
            C18P2.Name = "C18P2";
            C18P2.SetAttrs("ColorGreen,PartLine,Width1");
              
            FormulaData C18M2 = IF((C18 == -2),B18,Double.NaN);
            C18M2.Name = "C18M2";
            C18M2.SetAttrs("ColorRed,PartLine,Width1");
              
            FormulaData C18P1 = IF((C18 == 1),B18,Double.NaN);
            C18P1.Name = "C18P1";
            C18P1.SetAttrs("ColorDarkGreen,PartLine,Width1");
              
            FormulaData C18M1 = IF((C18 == -1),B18,Double.NaN);
            C18M1.Name = "C18M1";
            C18M1.SetAttrs("ColorDarkRed,PartLine,Width1");
              
            FormulaData C18Z = IF((C18 == 0),B18,Double.NaN);
            C18Z.Name = "C18Z";
            C18Z.SetAttrs("ColorDarkGray,partline,Width1");
            SETTEXTVISIBLE(C18Z, false);

            SETTEXTVISIBLE(C18P2, false);

            SETTEXTVISIBLE(C18P1, false);

            SETTEXTVISIBLE(C18M1, false);

            SETTEXTVISIBLE(C18M2, false);

            
            FormulaData A19 = IF(B19>=REF(B19,1),1,0);
             A19.Name = "A19";
            

            FormulaData C19 = IF((B19 >= REF(B19,1)) & (B1 >= B20),2,IF((B19 >= REF(B19, 1)) & (B1<B20), 1,IF((B19<REF(B19, 1)) & (B1>=B20),-1,IF((B19<REF(B19,1))&(B1<B20),-2,0))));
             C19.Name = "C19";
            
            FormulaData C19P2 = IF((C19 == 2),B19,Double.NaN);
            C19P2.Name = "C19P2";
            C19P2.SetAttrs("ColorGreen,PartLine,Width1");
              
            FormulaData C19M2 = IF((C19 == -2),B19,Double.NaN);
            C19M2.Name = "C19M2";
            C19M2.SetAttrs("ColorRed,PartLine,Width1");
              
            FormulaData C19P1 = IF((C19 == 1),B19,Double.NaN);
            C19P1.Name = "C19P1";
            C19P1.SetAttrs("ColorDarkGreen,PartLine,Width1");
              
            FormulaData C19M1 = IF((C19 == -1),B19,Double.NaN);
            C19M1.Name = "C19M1";
            C19M1.SetAttrs("ColorDarkRed,PartLine,Width1");
              
            FormulaData C19Z = IF((C19 == 0),B19,Double.NaN);
            C19Z.Name = "C19Z";
            C19Z.SetAttrs("ColorDarkGray,partline,Width1");
            SETTEXTVISIBLE(C19Z, false);

            SETTEXTVISIBLE(C19P2, false);

            SETTEXTVISIBLE(C19P1, false);

            SETTEXTVISIBLE(C19M1, false);

            SETTEXTVISIBLE(C19M2, false);

            
            FormulaData A20 = IF(B20>=REF(B20,1),1,0);
             A20.Name = "A20";
            

            // For C20 the position test is B1 against B20 itself, so both of its tests involve
            // B20.
            FormulaData C20 = IF((B20 >= REF(B20,1)) & (B1 >= B20),2,IF((B20 >= REF(B20, 1)) & (B1<B20), 1,IF((B20<REF(B20, 1)) & (B1>=B20),-1,IF((B20<REF(B20,1))&(B1<B20),-2,0))));
             C20.Name = "C20";
            
            FormulaData C20P2 = IF((C20 == 2),B20,Double.NaN);
            C20P2.Name = "C20P2";
            // C20's lines use Width3 like C1's, so the fastest and slowest class lines are the
            // widest of the twenty.
            C20P2.SetAttrs("ColorGreen,PartLine,Width3");
              
            FormulaData C20M2 = IF((C20 == -2),B20,Double.NaN);
            C20M2.Name = "C20M2";
            C20M2.SetAttrs("ColorRed,PartLine,Width3");
              
            FormulaData C20P1 = IF((C20 == 1),B20,Double.NaN);
            C20P1.Name = "C20P1";
            C20P1.SetAttrs("ColorDarkGreen,PartLine,Width3");
              
            FormulaData C20M1 = IF((C20 == -1),B20,Double.NaN);
            C20M1.Name = "C20M1";
            C20M1.SetAttrs("ColorDarkRed,PartLine,Width3");
              
            FormulaData C20Z = IF((C20 == 0),B20,Double.NaN);
            C20Z.Name = "C20Z";
            C20Z.SetAttrs("ColorDarkGray,partline,Width3");
            SETTEXTVISIBLE(C20Z, false);

            SETTEXTVISIBLE(C20P2, false);

            SETTEXTVISIBLE(C20P1, false);

            SETTEXTVISIBLE(C20M1, false);

            SETTEXTVISIBLE(C20M2, false);

            
            // Total counts, per bar, how many of the twenty averages are at or above their
            // previous value, so it runs from 0 to 20. With 13 averages rising or flat, it is 13.
            FormulaData Total = A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20;
             Total.Name = "Total";
             Total.SetAttrs("Width3,ColorBlack");
            
            FormulaData TotalA = MA(Total,5);
             TotalA.Name = "TotalA";
             TotalA.SetAttrs("Width3,ColorRed");
            
            // BSL reduces Total's change to a sign: 1 when Total is higher than one bar earlier,
            // -1 when lower, and 0 when unchanged. Total going from 12 to 14 gives 1, and from 14
            // to 14 gives 0.
            FormulaData BSL = IF((Total>REF(Total,1)),1,IF((Total<REF(Total,1)),-1,0));
             BSL.Name = "BSL";
            
            // Closeup also holds for a close equal to the previous close, and CloseDn is its
            // strict complement, so on each bar with ordinary prices exactly one of them holds.
            // This pair splits every AA overlay into an up-close and a down-close variant.
            FormulaData Closeup = (CLOSE >= REF(CLOSE,1));
             Closeup.Name = "Closeup";
            
            FormulaData CloseDn = (CLOSE < REF(CLOSE,1));
             CloseDn.Name = "CloseDn";
            
            // DALDARA=1 colours bars from the breadth change BSL instead of any Ck. Bars where BSL is
            // 0 get no overlay in this mode.
            FormulaData AA1 = IF(((DALDARA == 1) & (BSL == -1) & Closeup),STOCK,Double.NaN);
             AA1.Name = "AA1";
             // AA1 to AA4 show STOCK only where their condition holds and NaN elsewhere. Within
             // each colour, the up-close member uses a white brush and the down-close member uses
             // its line colour as the brush.
             AA1.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            
            FormulaData AA2 = IF(((DALDARA == 1) & (BSL == -1) & CloseDn),STOCK,Double.NaN);
             AA2.Name = "AA2";
             AA2.SetAttrs("width3,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            
            FormulaData AA3 = IF(((DALDARA == 1) & (BSL == 1) & Closeup),STOCK,Double.NaN);
             AA3.Name = "AA3";
             // When Total rises, bars are drawn green, and when it falls, dark red. Since BSL and
             // the close direction each take one value per bar, at most one of AA1 to AA4 shows
             // STOCK on any bar.
             AA3.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORGreen");
            
            FormulaData AA4 = IF(((DALDARA == 1) & (BSL == 1) & CloseDn),STOCK,Double.NaN);
             AA4.Name = "AA4";
             AA4.SetAttrs("width3,MONOSTOCK,BRUSHGreen,COLORGreen");
            
            // For DALDARA from 2 to 21, DALDARA=k takes its state from C(k-1). So DALDARA=2 reads C1 and
            // DALDARA=21 reads C20. The nested IFs return STOCK on the first matching DALDARA branch, and
            // since DALDARA holds a single value, at most one branch can match.
            FormulaData AA5 = IF(((DALDARA == 2) & (C1 == -2) & Closeup),STOCK,IF(((DALDARA == 3) & (C2 == -2) & Closeup),STOCK,IF(((DALDARA == 4) & (C3 == -2) & Closeup),STOCK,IF(((DALDARA == 5) & (C4 == -2) & Closeup),STOCK,IF(((DALDARA == 6) & (C5 == -2) & Closeup),STOCK,IF(((DALDARA == 7) & (C6 == -2) & Closeup),STOCK,IF(((DALDARA == 8) & (C7 == -2) & Closeup),STOCK,IF(((DALDARA == 9) & (C8 == -2) & Closeup),STOCK,IF(((DALDARA == 10) & (C9 == -2) & Closeup),STOCK,IF(((DALDARA == 11) & (C10 == -2) & Closeup),STOCK,IF(((DALDARA == 12) & (C11 == -2) & Closeup),STOCK,IF(((DALDARA == 13) & (C12 == -2) & Closeup),STOCK,IF(((DALDARA == 14) & (C13 == -2) & Closeup),STOCK,IF(((DALDARA == 15) & (C14 == -2) & Closeup),STOCK,IF(((DALDARA == 16) & (C15 == -2) & Closeup),STOCK,IF(((DALDARA == 17) & (C16 == -2) & Closeup),STOCK,IF(((DALDARA == 18) & (C17 == -2) & Closeup),STOCK,IF(((DALDARA == 19) & (C18 == -2) & Closeup),STOCK,IF(((DALDARA == 20) & (C19 == -2) & Closeup),STOCK,IF(((DALDARA == 21) & (C20 == -2) & Closeup),STOCK,Double.NaN))))))))))))))))))));
             // AA5 to AA12 cover the four C states times the two close directions: -2 red, 2 lime,
             // -1 dark red and 1 dark green. With DALDARA=4 and C3 at 2 on an up-close bar, only
             // AA7 shows STOCK.
             AA5.Name = "AA5";
             AA5.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORRed");
            
            // AA6 is AA5's down-close twin. It uses the same DALDARA-to-C mapping and the same
            // state -2, but is gated by CloseDn and filled with its line colour.
            FormulaData AA6 = IF(((DALDARA == 2) & (C1 == -2) & CloseDn),STOCK,IF(((DALDARA == 3) & (C2 == -2) & CloseDn),STOCK,IF(((DALDARA == 4) & (C3 == -2) & CloseDn),STOCK,IF(((DALDARA == 5) & (C4 == -2) & CloseDn),STOCK,IF(((DALDARA == 6) & (C5 == -2) & CloseDn),STOCK,IF(((DALDARA == 7) & (C6 == -2) & CloseDn),STOCK,IF(((DALDARA == 8) & (C7 == -2) & CloseDn),STOCK,IF(((DALDARA == 9) & (C8 == -2) & CloseDn),STOCK,IF(((DALDARA == 10) & (C9 == -2) & CloseDn),STOCK,IF(((DALDARA == 11) & (C10 == -2) & CloseDn),STOCK,IF(((DALDARA == 12) & (C11 == -2) & CloseDn),STOCK,IF(((DALDARA == 13) & (C12 == -2) & CloseDn),STOCK,IF(((DALDARA == 14) & (C13 == -2) & CloseDn),STOCK,IF(((DALDARA == 15) & (C14 == -2) & CloseDn),STOCK,IF(((DALDARA == 16) & (C15 == -2) & CloseDn),STOCK,IF(((DALDARA == 17) & (C16 == -2) & CloseDn),STOCK,IF(((DALDARA == 18) & (C17 == -2) & CloseDn),STOCK,IF(((DALDARA == 19) & (C18 == -2) & CloseDn),STOCK,IF(((DALDARA == 20) & (C19 == -2) & CloseDn),STOCK,IF(((DALDARA == 21) & (C20 == -2) & CloseDn),STOCK,Double.NaN))))))))))))))))))));
             AA6.Name = "AA6";
             AA6.SetAttrs("width3,MONOSTOCK,BRUSHRed,COLORRed");
            
            // AA7 and AA8 take state 2, which occurs only when B1 is at or above B20 and the
            // selected average did not fall.
            FormulaData AA7 = IF(((DALDARA == 2) & (C1 == 2) & Closeup),STOCK,IF(((DALDARA == 3) & (C2 == 2) & Closeup),STOCK,IF(((DALDARA == 4) & (C3 == 2) & Closeup),STOCK,IF(((DALDARA == 5) & (C4 == 2) & Closeup),STOCK,IF(((DALDARA == 6) & (C5 == 2) & Closeup),STOCK,IF(((DALDARA == 7) & (C6 == 2) & Closeup),STOCK,IF(((DALDARA == 8) & (C7 == 2) & Closeup),STOCK,IF(((DALDARA == 9) & (C8 == 2) & Closeup),STOCK,IF(((DALDARA == 10) & (C9 == 2) & Closeup),STOCK,IF(((DALDARA == 11) & (C10 == 2) & Closeup),STOCK,IF(((DALDARA == 12) & (C11 == 2) & Closeup),STOCK,IF(((DALDARA == 13) & (C12 == 2) & Closeup),STOCK,IF(((DALDARA == 14) & (C13 == 2) & Closeup),STOCK,IF(((DALDARA == 15) & (C14 == 2) & Closeup),STOCK,IF(((DALDARA == 16) & (C15 == 2) & Closeup),STOCK,IF(((DALDARA == 17) & (C16 == 2) & Closeup),STOCK,IF(((DALDARA == 18) & (C17 == 2) & Closeup),STOCK,IF(((DALDARA == 19) & (C18 == 2) & Closeup),STOCK,IF(((DALDARA == 20) & (C19 == 2) & Closeup),STOCK,IF(((DALDARA == 21) & (C20 == 2) & Closeup),STOCK,Double.NaN))))))))))))))))))));
             AA7.Name = "AA7";
             AA7.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORLime");
            
            FormulaData AA8 = IF(((DALDARA == 2) & (C1 == 2) & CloseDn),STOCK,IF(((DALDARA == 3) & (C2 == 2) & CloseDn),STOCK,IF(((DALDARA == 4) & (C3 == 2) & CloseDn),STOCK,IF(((DALDARA == 5) & (C4 == 2) & CloseDn),STOCK,IF(((DALDARA == 6) & (C5 == 2) & CloseDn),STOCK,IF(((DALDARA == 7) & (C6 == 2) & CloseDn),STOCK,IF(((DALDARA == 8) & (C7 == 2) & CloseDn),STOCK,IF(((DALDARA == 9) & (C8 == 2) & CloseDn),STOCK,IF(((DALDARA == 10) & (C9 == 2) & CloseDn),STOCK,IF(((DALDARA == 11) & (C10 == 2) & CloseDn),STOCK,IF(((DALDARA == 12) & (C11 == 2) & CloseDn),STOCK,IF(((DALDARA == 13) & (C12 == 2) & CloseDn),STOCK,IF(((DALDARA == 14) & (C13 == 2) & CloseDn),STOCK,IF(((DALDARA == 15) & (C14 == 2) & CloseDn),STOCK,IF(((DALDARA == 16) & (C15 == 2) & CloseDn),STOCK,IF(((DALDARA == 17) & (C16 == 2) & CloseDn),STOCK,IF(((DALDARA == 18) & (C17 == 2) & CloseDn),STOCK,IF(((DALDARA == 19) & (C18 == 2) & CloseDn),STOCK,IF(((DALDARA == 20) & (C19 == 2) & CloseDn),STOCK,IF(((DALDARA == 21) & (C20 == 2) & CloseDn),STOCK,Double.NaN))))))))))))))))))));
             AA8.Name = "AA8";
             AA8.SetAttrs("width3,MONOSTOCK,BRUSHLime,COLORLime");
            
            // AA9 and AA10 take state -1: the selected average fell while B1 stayed at or above
            // B20.
            FormulaData AA9 = IF(((DALDARA == 2) & (C1 == -1) & Closeup),STOCK,IF(((DALDARA == 3) & (C2 == -1) & Closeup),STOCK,IF(((DALDARA == 4) & (C3 == -1) & Closeup),STOCK,IF(((DALDARA == 5) & (C4 == -1) & Closeup),STOCK,IF(((DALDARA == 6) & (C5 == -1) & Closeup),STOCK,IF(((DALDARA == 7) & (C6 == -1) & Closeup),STOCK,IF(((DALDARA == 8) & (C7 == -1) & Closeup),STOCK,IF(((DALDARA == 9) & (C8 == -1) & Closeup),STOCK,IF(((DALDARA == 10) & (C9 == -1) & Closeup),STOCK,IF(((DALDARA == 11) & (C10 == -1) & Closeup),STOCK,IF(((DALDARA == 12) & (C11 == -1) & Closeup),STOCK,IF(((DALDARA == 13) & (C12 == -1) & Closeup),STOCK,IF(((DALDARA == 14) & (C13 == -1) & Closeup),STOCK,IF(((DALDARA == 15) & (C14 == -1) & Closeup),STOCK,IF(((DALDARA == 16) & (C15 == -1) & Closeup),STOCK,IF(((DALDARA == 17) & (C16 == -1) & Closeup),STOCK,IF(((DALDARA == 18) & (C17 == -1) & Closeup),STOCK,IF(((DALDARA == 19) & (C18 == -1) & Closeup),STOCK,IF(((DALDARA == 20) & (C19 == -1) & Closeup),STOCK,IF(((DALDARA == 21) & (C20 == -1) & Closeup),STOCK,Double.NaN))))))))))))))))))));
             AA9.Name = "AA9";
             AA9.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            
            FormulaData AA10 = IF(((DALDARA == 2) & (C1 == -1) & CloseDn),STOCK,IF(((DALDARA == 3) & (C2 == -1) & CloseDn),STOCK,IF(((DALDARA == 4) & (C3 == -1) & CloseDn),STOCK,IF(((DALDARA == 5) & (C4 == -1) & CloseDn),STOCK,IF(((DALDARA == 6) & (C5 == -1) & CloseDn),STOCK,IF(((DALDARA == 7) & (C6 == -1) & CloseDn),STOCK,IF(((DALDARA == 8) & (C7 == -1) & CloseDn),STOCK,IF(((DALDARA == 9) & (C8 == -1) & CloseDn),STOCK,IF(((DALDARA == 10) & (C9 == -1) & CloseDn),STOCK,IF(((DALDARA == 11) & (C10 == -1) & CloseDn),STOCK,IF(((DALDARA == 12) & (C11 == -1) & CloseDn),STOCK,IF(((DALDARA == 13) & (C12 == -1) & CloseDn),STOCK,IF(((DALDARA == 14) & (C13 == -1) & CloseDn),STOCK,IF(((DALDARA == 15) & (C14 == -1) & CloseDn),STOCK,IF(((DALDARA == 16) & (C15 == -1) & CloseDn),STOCK,IF(((DALDARA == 17) & (C16 == -1) & CloseDn),STOCK,IF(((DALDARA == 18) & (C17 == -1) & CloseDn),STOCK,IF(((DALDARA == 19) & (C18 == -1) & CloseDn),STOCK,IF(((DALDARA == 20) & (C19 == -1) & CloseDn),STOCK,IF(((DALDARA == 21) & (C20 == -1) & CloseDn),STOCK,Double.NaN))))))))))))))))))));
             AA10.Name = "AA10";
             AA10.SetAttrs("width3,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            
            // AA11 and AA12 take state 1: the selected average rose or held while B1 was below
            // B20. A C state of 0 has no AA series, so such bars get no overlay.
            FormulaData AA11 = IF(((DALDARA == 2) & (C1 == 1) & Closeup),STOCK,IF(((DALDARA == 3) & (C2 == 1) & Closeup),STOCK,IF(((DALDARA == 4) & (C3 == 1) & Closeup),STOCK,IF(((DALDARA == 5) & (C4 == 1) & Closeup),STOCK,IF(((DALDARA == 6) & (C5 == 1) & Closeup),STOCK,IF(((DALDARA == 7) & (C6 == 1) & Closeup),STOCK,IF(((DALDARA == 8) & (C7 == 1) & Closeup),STOCK,IF(((DALDARA == 9) & (C8 == 1) & Closeup),STOCK,IF(((DALDARA == 10) & (C9 == 1) & Closeup),STOCK,IF(((DALDARA == 11) & (C10 == 1) & Closeup),STOCK,IF(((DALDARA == 12) & (C11 == 1) & Closeup),STOCK,IF(((DALDARA == 13) & (C12 == 1) & Closeup),STOCK,IF(((DALDARA == 14) & (C13 == 1) & Closeup),STOCK,IF(((DALDARA == 15) & (C14 == 1) & Closeup),STOCK,IF(((DALDARA == 16) & (C15 == 1) & Closeup),STOCK,IF(((DALDARA == 17) & (C16 == 1) & Closeup),STOCK,IF(((DALDARA == 18) & (C17 == 1) & Closeup),STOCK,IF(((DALDARA == 19) & (C18 == 1) & Closeup),STOCK,IF(((DALDARA == 20) & (C19 == 1) & Closeup),STOCK,IF(((DALDARA == 21) & (C20 == 1) & Closeup),STOCK,Double.NaN))))))))))))))))))));
             AA11.Name = "AA11";
             AA11.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORDarkGreen");
            
            // Together with AA5 to AA10, these put each bar whose selected C is not 0 into exactly
            // one of eight overlays, because the C value and the close direction each take one
            // value per bar.
            FormulaData AA12 = IF(((DALDARA == 2) & (C1 == 1) & CloseDn),STOCK,IF(((DALDARA == 3) & (C2 == 1) & CloseDn),STOCK,IF(((DALDARA == 4) & (C3 == 1) & CloseDn),STOCK,IF(((DALDARA == 5) & (C4 == 1) & CloseDn),STOCK,IF(((DALDARA == 6) & (C5 == 1) & CloseDn),STOCK,IF(((DALDARA == 7) & (C6 == 1) & CloseDn),STOCK,IF(((DALDARA == 8) & (C7 == 1) & CloseDn),STOCK,IF(((DALDARA == 9) & (C8 == 1) & CloseDn),STOCK,IF(((DALDARA == 10) & (C9 == 1) & CloseDn),STOCK,IF(((DALDARA == 11) & (C10 == 1) & CloseDn),STOCK,IF(((DALDARA == 12) & (C11 == 1) & CloseDn),STOCK,IF(((DALDARA == 13) & (C12 == 1) & CloseDn),STOCK,IF(((DALDARA == 14) & (C13 == 1) & CloseDn),STOCK,IF(((DALDARA == 15) & (C14 == 1) & CloseDn),STOCK,IF(((DALDARA == 16) & (C15 == 1) & CloseDn),STOCK,IF(((DALDARA == 17) & (C16 == 1) & CloseDn),STOCK,IF(((DALDARA == 18) & (C17 == 1) & CloseDn),STOCK,IF(((DALDARA == 19) & (C18 == 1) & CloseDn),STOCK,IF(((DALDARA == 20) & (C19 == 1) & CloseDn),STOCK,IF(((DALDARA == 21) & (C20 == 1) & CloseDn),STOCK,Double.NaN))))))))))))))))))));
             AA12.Name = "AA12";
             AA12.SetAttrs("width3,MONOSTOCK,BRUSHDarkGreen,COLORDarkGreen");

            // Text visibility is switched off for each of the twelve overlays in turn.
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

            // The array gives the package its 205 series: the 76 ribbon fills, the nine band
            // lines, the eight band fills, the five state series for each of C1 to C20, and the
            // twelve bar overlays. Fills come first and the bar overlays last, and an empty string
            // is passed as the second argument.
            return new FormulaPackage(new FormulaData[] { FR1,
FR2,
FR3,
FR4,
FR5,
FR6,
FR7,
FR8,
FR9,
FR10,
FR11,
FR12,
FR13,
FR14,
FR15,
FR16,
FR17,
FR18,
FR19,
FR20,
FR21,
FR22,
FR23,
FR24,
FR25,
FR26,
FR27,
FR28,
FR29,
FR30,
FR31,
FR32,
FR33,
FR34,
FR35,
FR36,
FR37,
FR38,
FR39,
FR40,
FR41,
FR42,
FR43,
FR44,
FR45,
FR46,
FR47,
FR48,
FR49,
FR50,
FR51,
FR52,
FR53,
FR54,
FR55,
FR56,
FR57,
FR58,
FR59,
FR60,
FR61,
FR62,
FR63,
FR64,
FR65,
FR66,
FR67,
FR68,
FR69,
FR70,
FR71,
FR72,
FR73,
FR74,
FR75,
FR76,
UB4,
UB3,
UB2,
UB1,
Cen,
LB1,
LB2,
LB3,
LB4,
FRR1,
FRR2,
FRR3,
FRR4,
FRR5,
FRR6,
FRR7,
FRR8,
C1P2,
C1M2,
C1P1,
C1M1,
C1Z,
C2P2,
C2M2,
C2P1,
C2M1,
C2Z,
C3P2,
C3M2,
C3P1,
C3M1,
C3Z,
C4P2,
C4M2,
C4P1,
C4M1,
C4Z,
C5P2,
C5M2,
C5P1,
C5M1,
C5Z,
C6P2,
C6M2,
C6P1,
C6M1,
C6Z,
C7P2,
C7M2,
C7P1,
C7M1,
C7Z,
C8P2,
C8M2,
C8P1,
C8M1,
C8Z,
C9P2,
C9M2,
C9P1,
C9M1,
C9Z,
C10P2,
C10M2,
C10P1,
C10M1,
C10Z,
C11P2,
C11M2,
C11P1,
C11M1,
C11Z,
C12P2,
C12M2,
C12P1,
C12M1,
C12Z,
C13P2,
C13M2,
C13P1,
C13M1,
C13Z,
C14P2,
C14M2,
C14P1,
C14M1,
C14Z,
C15P2,
C15M2,
C15P1,
C15M1,
C15Z,
C16P2,
C16M2,
C16P1,
C16M1,
C16Z,
C17P2,
C17M2,
C17P1,
C17M1,
C17Z,
C18P2,
C18M2,
C18P1,
C18M1,
C18Z,
C19P2,
C19M2,
C19P1,
C19M1,
C19Z,
C20P2,
C20M2,
C20P1,
C20M1,
C20Z,
AA1,
AA2,
AA3,
AA4,
AA5,
AA6,
AA7,
AA8,
AA9,
AA10,
AA11,
AA12}, "");
        }

        /// <summary>
        /// Overrides LongName with a fixed string that differs from the class name.
        /// </summary>
        public override string LongName
        {
            get { return "Clouds"; }
        }

        /// <summary>
        /// Description is overridden to return an empty string.
        /// </summary>
        public override string Description
        {
            get { return ""; }
        }

    }
}
