/*
 * Builds a chart overlay from twenty Butterworth-smoothed averages of each bar's open-close
 * midpoint, whose lengths grow by a fixed step, and returns every drawn series together from Run.
 * Run shades the gaps between neighbouring averages by which one is on top. The DALDARA parameter
 * picks one gap for a stronger fill and one average whose state recolours the price bars. Four
 * ATR-scaled bands on each side are hung around the slowest average. Each average is split into
 * five coloured segments by its own slope and by whether the fastest average sits above the
 * slowest, and a count of rising averages drives the alternative bar colouring used when DALDARA
 * is 1.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

/*
Revision:		1.07 added AA1 - AA12 for buys and sells

Revision 		1.06 HK fixes .. chameged pivot to constant

Revision:		1.02 added direction lines for each trend band

Revision:		1.01 moved to trendline comparison against openclose
Revision:		1.00 Relases for new madrid trend bands. Comparision vs. open, and display red/blue bars

Notes:            You MUST have the correct value for BL and Inc for each product, otherwise 
                  this indicator will not work.
				
*/


namespace VALLATRO.HK
    {
    //Do not use # signs in description  
    // - Replace with the word NUM as # is reserved for images


    /***********************************************************
    * BEGIN : Madrid Moving Averages with Buttered ATR Bands
    **********************************************************/


    // ----------------------------------------------------------
    // DALDARA_HK_Madrid_MA_Buttered_ATR_Bands_Blue_Red

    // ----------------------------------------------------------

    // Apply to Price
    // Plots 20 averages at fixed distance on trendplot, and atr bands at +- 1.618, 2.618, 4.25, 6.85

    // Revision:		1.07 replaced pivot with DALDARA
    //                  1.08 added CloseDn/Closeup, for TWB

    [JalveVel.Edge.UserCategoryAttribute("HK")]
    public class DALDARA_HK_Madrid_MA_Buttered_ATR_Bands_Blue_Red : FormulaBase
    {
        /// <summary>
        /// Base filter length. B1 uses BL as is, and every later average adds INC to it. Run passes
        /// it straight into the Butterworth call as the length, together with the INC multiples.
        /// </summary>
        public double BL;
        /// <summary>
        /// Step between successive filter lengths. Average Bk uses BL + (k-1)*INC, so with BL=3 and
        /// INC=3 the lengths run 3, 6, 9 and so on up to 60, and B20 is the slowest average
        /// whenever INC is positive.
        /// </summary>
        public double INC;
        /// <summary>
        /// Bars of shift applied through REF to all twenty averages at once, so they stay aligned
        /// with each other. 0 leaves them on the current bar, and 2 shows on each bar the values
        /// they had two bars earlier. Base, the bands and every state derived from the averages
        /// inherit the same shift.
        /// </summary>
        public double LB;
        /// <summary>
        /// Selector for both the confirmation fill and the bar marking. Every use is an exact ==
        /// test against whole numbers, so a value such as 2.5 selects nothing and leaves both the
        /// confirmation fills and the bar marks empty.
        /// </summary>
        public double DALDARA;

        /// <summary>
        /// Registers the four user parameters. Run reads the matching public fields and never
        /// touches the parameter list itself. The three string arguments give default, lower and
        /// upper values, in line with the 0 to 21 range stated for DALDARA.
        /// </summary>
        public DALDARA_HK_Madrid_MA_Buttered_ATR_Bands_Blue_Red()
        {
        // Length of B1, the fastest average. It defaults to 3, with 2 as the lowest allowed value.
        AddParam("BL", "3", "2","100","",FormulaParamType.Decimal); // lenght
        // Spacing between averages, also defaulting to 3. With both defaults B20 gets length 3 +
        // 19*3 = 60.
        AddParam("Inc", "3", "2","100","",FormulaParamType.Decimal); //increment
        // Shift of every average, defaulting to 0 so the averages line up with the current bar.
        AddParam("LB", "0", "0","100","",FormulaParamType.Decimal); //lookback
        // DALDARA picks the average that drives the bar colouring and the confirmation cloud. A value
        // of 1 switches bar colouring to the rising-count direction instead. Values from 2 to 21
        // select B1 to B20.
        AddParam("DALDARA", "2", "0", "21", "", FormulaParamType.Decimal);
        }
        

        /// <summary>
        /// Builds every series for the chart in one pass and returns them together. Statement order
        /// follows dependencies. The averages come first, and the fills, bands and state series
        /// read them. The rising count reads the A flags, and the bar marks read the states, the
        /// count direction and the close flags. Everything is held in locals, so each call
        /// recomputes all series from the provider's bars.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned first, so that every series computed below is built after the provider
            // passed to this call is in place.
            DataProvider = DP;
                     
                        // Fastest average. The bar midpoint (OPEN+CLOSE)/2 goes through a two-pole
                        // Butterworth filter of length BL, and REF then shifts the result by LB
                        // bars. For a bar with open 100 and close 102 the filter input is 101.
                        // Each average gets a short name, B1 to B20, whose number matches the A
                        // and C series derived from it further down.
                        FormulaData LINED1 = REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,BL),LB);
						LINED1.Name="B1";
			           // Same input and shift as B1. Only the length grows by one INC step per
			           // average, here BL+INC, which is 6 with the defaults.
			           FormulaData LINED2 = REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,BL+1*INC),LB);
						LINED2.Name="B2";
			          FormulaData LINED3 = REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,BL+2*INC),LB);
						LINED3.Name="B3";
			          FormulaData LINED4 = REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,BL+3*INC),LB);
						LINED4.Name="B4";
			          FormulaData LINED5 = REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,BL+4*INC),LB);
						LINED5.Name="B5";
			          // B6 uses BL+5*INC, 18 with the defaults. The multiplier of INC is always
			          // one less than the average's number.
			          FormulaData LINED6 = REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,BL+5*INC),LB);
						LINED6.Name="B6";
			          FormulaData LINED7 = REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,BL+6*INC),LB);
						LINED7.Name="B7";
			          FormulaData LINED8 = REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,BL+7*INC),LB);
						LINED8.Name="B8";
			          FormulaData LINED9 = REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,BL+8*INC),LB);
						LINED9.Name="B9";
			          FormulaData LINED10 = REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,BL+9*INC),LB);
						LINED10.Name="B10";
			          // B11 uses BL+10*INC, 33 with the defaults, roughly the middle of the
			          // ribbon.
			          FormulaData LINED11 = REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,BL+10*INC),LB);
						LINED11.Name="B11";
			          FormulaData LINED12 = REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,BL+11*INC),LB);
						LINED12.Name="B12";
			          FormulaData LINED13 = REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,BL+12*INC),LB);
						LINED13.Name="B13";
			          FormulaData LINED14 = REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,BL+13*INC),LB);
						LINED14.Name="B14";
			          FormulaData LINED15 = REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,BL+14*INC),LB);
						LINED15.Name="B15";
			          FormulaData LINED16 = REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,BL+15*INC),LB);
						LINED16.Name="B16";
			          FormulaData LINED17 = REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,BL+16*INC),LB);
						LINED17.Name="B17";
			          FormulaData LINED18 = REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,BL+17*INC),LB);
						LINED18.Name="B18";
			          FormulaData LINED19 = REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,BL+18*INC),LB);
						LINED19.Name="B19";
			          // Slowest average, length BL+19*INC (60 with the defaults). It is also the
			          // band centre through Base, the reference in the B1-versus-B20 test behind
			          // every state C1 to C20, and the last line of the shaded ribbon.
			          FormulaData LINED20 = REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,BL+19*INC),LB);
						LINED20.Name="B20";



                        // First of the neighbour fills. The gap between B1 and B2 is shaded with
                        // this brush on bars where B1 >= B2, and with the other brush, by the next
                        // FILLRGN, where B1 < B2. With B1 at 101.4 and B2 at 100.9 the first
                        // condition holds, so only CLOUD1 shades that bar.
                        FormulaData CLOUD1 = FILLRGN((LINED1 >= LINED2),LINED1,LINED2);
						   CLOUD1.SetAttrs("ExtendLR,Brush#200000FF");
			            // Exact complement of the condition above, so on any bar with both values
			            // present just one of the two fills is drawn. Ties go to the >= side.
			            FormulaData CLOUD2 = FILLRGN((LINED1 < LINED2),LINED1,LINED2);
						   CLOUD2.SetAttrs("ExtendLR,Brush#20FF0000");

                        // Same pattern for B2 against B3. The odd-numbered CLOUD always carries
                        // the >= case and the even-numbered one the < case, and the returned array
                        // keeps that pairing.
                        FormulaData CLOUD3 = FILLRGN((LINED2 >= LINED3),LINED2,LINED3);
						   CLOUD3.SetAttrs("ExtendLR,Brush#200000FF");
			            FormulaData CLOUD4 = FILLRGN((LINED2 < LINED3),LINED2,LINED3);
						   CLOUD4.SetAttrs("ExtendLR,Brush#20FF0000");

                        // B3 against B4. Each comparison is made fresh on every bar, so a gap can
                        // switch brush from one bar to the next as the two averages cross.
                        FormulaData CLOUD5 = FILLRGN((LINED3 >= LINED4),LINED3,LINED4);
						   CLOUD5.SetAttrs("ExtendLR,Brush#200000FF");
			            FormulaData CLOUD6 = FILLRGN((LINED3 < LINED4),LINED3,LINED4);
						   CLOUD6.SetAttrs("ExtendLR,Brush#20FF0000");

                        FormulaData CLOUD7 = FILLRGN((LINED4 >= LINED5),LINED4,LINED5);
						   CLOUD7.SetAttrs("ExtendLR,Brush#200000FF");
			            FormulaData CLOUD8 = FILLRGN((LINED4 < LINED5),LINED4,LINED5);
						   CLOUD8.SetAttrs("ExtendLR,Brush#20FF0000");

                        FormulaData CLOUD9 = FILLRGN((LINED5 >= LINED6),LINED5,LINED6);
						   CLOUD9.SetAttrs("ExtendLR,Brush#200000FF");
			            FormulaData CLOUD10= FILLRGN((LINED5 < LINED6),LINED5,LINED6);
						   CLOUD10.SetAttrs("ExtendLR,Brush#20FF0000");

                        // The pairs keep stepping by one average. CLOUD11 and CLOUD12 compare B6
                        // with B7, so CLOUD(2k-1) and CLOUD(2k) always belong to Bk and B(k+1).
                        FormulaData CLOUD11 = FILLRGN((LINED6 >= LINED7),LINED6,LINED7);
						   CLOUD11.SetAttrs("ExtendLR,Brush#200000FF");
			            FormulaData CLOUD12= FILLRGN((LINED6 < LINED7),LINED6,LINED7);
						   CLOUD12.SetAttrs("ExtendLR,Brush#20FF0000");

                        FormulaData CLOUD13 = FILLRGN((LINED7 >= LINED8),LINED7,LINED8);
						   CLOUD13.SetAttrs("ExtendLR,Brush#200000FF");
			            FormulaData CLOUD14= FILLRGN((LINED7 < LINED8),LINED7,LINED8);
						   CLOUD14.SetAttrs("ExtendLR,Brush#20FF0000");

                        FormulaData CLOUD15 = FILLRGN((LINED8 >= LINED9),LINED8,LINED9);
						   CLOUD15.SetAttrs("ExtendLR,Brush#200000FF");
			            FormulaData CLOUD16= FILLRGN((LINED8 < LINED9),LINED8,LINED9);
						   CLOUD16.SetAttrs("ExtendLR,Brush#20FF0000");

                        FormulaData CLOUD17 = FILLRGN((LINED9 >= LINED10),LINED9,LINED10);
						   CLOUD17.SetAttrs("ExtendLR,Brush#200000FF");
			            FormulaData CLOUD18= FILLRGN((LINED9 < LINED10),LINED9,LINED10);
						   CLOUD18.SetAttrs("ExtendLR,Brush#20FF0000");

                        // B10 against B11, the middle of the ribbon. Only adjacent averages are
                        // compared, so no fill ever spans averages two or more steps apart.
                        FormulaData CLOUD19 = FILLRGN((LINED10 >= LINED11),LINED10,LINED11);
						   CLOUD19.SetAttrs("ExtendLR,Brush#200000FF");
			            FormulaData CLOUD20= FILLRGN((LINED10 < LINED11),LINED10,LINED11);
						   CLOUD20.SetAttrs("ExtendLR,Brush#20FF0000");

                        FormulaData CLOUD21 = FILLRGN((LINED11 >= LINED12),LINED11,LINED12);
						   CLOUD21.SetAttrs("ExtendLR,Brush#200000FF");
			            FormulaData CLOUD22= FILLRGN((LINED11 < LINED12),LINED11,LINED12);
						   CLOUD22.SetAttrs("ExtendLR,Brush#20FF0000");

                        FormulaData CLOUD23 = FILLRGN((LINED12 >= LINED13),LINED12,LINED13);
						   CLOUD23.SetAttrs("ExtendLR,Brush#200000FF");
			            FormulaData CLOUD24= FILLRGN((LINED12 < LINED13),LINED12,LINED13);
						   CLOUD24.SetAttrs("ExtendLR,Brush#20FF0000");

                        FormulaData CLOUD25 = FILLRGN((LINED13 >= LINED14),LINED13,LINED14);
						   CLOUD25.SetAttrs("ExtendLR,Brush#200000FF");
			            FormulaData CLOUD26= FILLRGN((LINED13 < LINED14),LINED13,LINED14);
						   CLOUD26.SetAttrs("ExtendLR,Brush#20FF0000");

                        FormulaData CLOUD27 = FILLRGN((LINED14 >= LINED15),LINED14,LINED15);
						   CLOUD27.SetAttrs("ExtendLR,Brush#200000FF");
			            FormulaData CLOUD28= FILLRGN((LINED14 < LINED15),LINED14,LINED15);
						   CLOUD28.SetAttrs("ExtendLR,Brush#20FF0000");

                        // B15 against B16. Lengths here are BL+14*INC and BL+15*INC, 45 and 48
                        // with the defaults.
                        FormulaData CLOUD29 = FILLRGN((LINED15 >= LINED16),LINED15,LINED16);
						   CLOUD29.SetAttrs("ExtendLR,Brush#200000FF");
			            FormulaData CLOUD30= FILLRGN((LINED15 < LINED16),LINED15,LINED16);
						   CLOUD30.SetAttrs("ExtendLR,Brush#20FF0000");

                        FormulaData CLOUD31 = FILLRGN((LINED16 >= LINED17),LINED16,LINED17);
						   CLOUD31.SetAttrs("ExtendLR,Brush#200000FF");
			            FormulaData CLOUD32= FILLRGN((LINED16 < LINED17),LINED16,LINED17);
						   CLOUD32.SetAttrs("ExtendLR,Brush#20FF0000");

                        FormulaData CLOUD33 = FILLRGN((LINED17 >= LINED18),LINED17,LINED18);
						   CLOUD33.SetAttrs("ExtendLR,Brush#200000FF");
			            FormulaData CLOUD34= FILLRGN((LINED17 < LINED18),LINED17,LINED18);
						   CLOUD34.SetAttrs("ExtendLR,Brush#20FF0000");

                        FormulaData CLOUD35 = FILLRGN((LINED18 >= LINED19),LINED18,LINED19);
						   CLOUD35.SetAttrs("ExtendLR,Brush#200000FF");
			            FormulaData CLOUD36= FILLRGN((LINED18 < LINED19),LINED18,LINED19);
						   CLOUD36.SetAttrs("ExtendLR,Brush#20FF0000");

                        // Last pair, B19 against B20, giving 38 fills for the 19 gaps between
                        // twenty averages.
                        FormulaData CLOUD37 = FILLRGN((LINED19 >= LINED20),LINED19,LINED20);
						   CLOUD37.SetAttrs("ExtendLR,Brush#200000FF");
			            FormulaData CLOUD38= FILLRGN((LINED19 < LINED20),LINED19,LINED20);
						   CLOUD38.SetAttrs("ExtendLR,Brush#20FF0000");




            // The confirmation clouds repeat the neighbour fills with a more opaque brush, but
            // only for the one pair chosen by DALDARA. DALDARA=n highlights the gap between B(n-1) and
            // B(n). For example, DALDARA=5 highlights B4 against B5.
            FormulaData CLOUDC1 = FILLRGN((DALDARA==2 & LINED1>=LINED2),LINED1,LINED2);
						   CLOUDC1.SetAttrs("ExtendLR,Brush#600000FF");
			            // Same pair and DALDARA test as the line above, with the opposite ordering of
			            // the two lines, so the highlighted gap always has exactly one colour.
			            FormulaData CLOUDCC1 = FILLRGN((DALDARA==2 & LINED1<LINED2),LINED1,LINED2);
						   CLOUDCC1.SetAttrs("ExtendLR,Brush#60FF0000");

                        // DALDARA=3 lights up the B2 to B3 gap. With that setting every other
                        // confirmation condition is false on every bar, so only this pair of fills
                        // can draw.
                        FormulaData CLOUDC2 = FILLRGN((DALDARA==3 & LINED2>=LINED3),LINED2,LINED3);
						   CLOUDC2.SetAttrs("ExtendLR,Brush#600000FF");
			            FormulaData CLOUDCC2= FILLRGN((DALDARA==3 & LINED2<LINED3),LINED2,LINED3);
						   CLOUDCC2.SetAttrs("ExtendLR,Brush#60FF0000");

                        FormulaData CLOUDC3= FILLRGN((DALDARA==4 & LINED3>=LINED4),LINED3,LINED4);
						   CLOUDC3.SetAttrs("ExtendLR,Brush#600000FF");
			            FormulaData CLOUDCC3= FILLRGN((DALDARA==4 & LINED3<LINED4),LINED3,LINED4);
						   CLOUDCC3.SetAttrs("ExtendLR,Brush#60FF0000");

                        // DALDARA=5 selects B4 against B5, whose lengths are 12 and 15 with the
                        // defaults.
                        FormulaData CLOUDC4= FILLRGN((DALDARA==5 & LINED4>=LINED5),LINED4,LINED5);
						   CLOUDC4.SetAttrs("ExtendLR,Brush#600000FF");
			            FormulaData CLOUDCC4= FILLRGN((DALDARA==5 & LINED4<LINED5),LINED4,LINED5);
						   CLOUDCC4.SetAttrs("ExtendLR,Brush#60FF0000");

                        FormulaData CLOUDC5= FILLRGN((DALDARA==6 & LINED5>=LINED6),LINED5,LINED6);
						   CLOUDC5.SetAttrs("ExtendLR,Brush#600000FF");
			            FormulaData CLOUDCC5= FILLRGN((DALDARA==6 & LINED5<LINED6),LINED5,LINED6);
						   CLOUDCC5.SetAttrs("ExtendLR,Brush#60FF0000");

                        FormulaData CLOUDC6= FILLRGN((DALDARA==7 & LINED6>=LINED7),LINED6,LINED7);
						   CLOUDC6.SetAttrs("ExtendLR,Brush#600000FF");
			            FormulaData CLOUDCC6= FILLRGN((DALDARA==7 & LINED6<LINED7),LINED6,LINED7);
						   CLOUDCC6.SetAttrs("ExtendLR,Brush#60FF0000");

                        FormulaData CLOUDC7= FILLRGN((DALDARA==8 & LINED7>=LINED8),LINED7,LINED8);
						   CLOUDC7.SetAttrs("ExtendLR,Brush#600000FF");
			            FormulaData CLOUDCC7= FILLRGN((DALDARA==8 & LINED7<LINED8),LINED7,LINED8);
						   CLOUDCC7.SetAttrs("ExtendLR,Brush#60FF0000");

                        FormulaData CLOUDC8= FILLRGN((DALDARA==9 & LINED8>=LINED9),LINED8,LINED9);
						   CLOUDC8.SetAttrs("ExtendLR,Brush#600000FF");
			            FormulaData CLOUDCC8= FILLRGN((DALDARA==9 & LINED8<LINED9),LINED8,LINED9);
						   CLOUDCC8.SetAttrs("ExtendLR,Brush#60FF0000");

                        FormulaData CLOUDC9= FILLRGN((DALDARA==10 & LINED9>=LINED10),LINED9,LINED10);
						   CLOUDC9.SetAttrs("ExtendLR,Brush#600000FF");
			            FormulaData CLOUDCC9= FILLRGN((DALDARA==10 & LINED9<LINED10),LINED9,LINED10);
						   CLOUDCC9.SetAttrs("ExtendLR,Brush#60FF0000");

                        // DALDARA=11 selects B10 against B11. The number in each CLOUDC and
                        // CLOUDCC name is always DALDARA minus one.
                        FormulaData CLOUDC10= FILLRGN((DALDARA==11 & LINED10>=LINED11),LINED10,LINED11);
						   CLOUDC10.SetAttrs("ExtendLR,Brush#600000FF");
			            FormulaData CLOUDCC10= FILLRGN((DALDARA==11 & LINED10<LINED11),LINED10,LINED11);
						   CLOUDCC10.SetAttrs("ExtendLR,Brush#60FF0000");

                        FormulaData CLOUDC11= FILLRGN((DALDARA==12 & LINED11>=LINED12),LINED11,LINED12);
						   CLOUDC11.SetAttrs("ExtendLR,Brush#600000FF");
			            FormulaData CLOUDCC11= FILLRGN((DALDARA==12 & LINED11<LINED12),LINED11,LINED12);
						   CLOUDCC11.SetAttrs("ExtendLR,Brush#60FF0000");

                        FormulaData CLOUDC12= FILLRGN((DALDARA==13 & LINED12>=LINED13),LINED12,LINED13);
						   CLOUDC12.SetAttrs("ExtendLR,Brush#600000FF");
			            FormulaData CLOUDCC12= FILLRGN((DALDARA==13 & LINED12<LINED13),LINED12,LINED13);
						   CLOUDCC12.SetAttrs("ExtendLR,Brush#60FF0000");

                        FormulaData CLOUDC13= FILLRGN((DALDARA==14 &  LINED13>=LINED14),LINED13,LINED14);
						   CLOUDC13.SetAttrs("ExtendLR,Brush#600000FF");
			            FormulaData CLOUDCC13= FILLRGN((DALDARA==14 & LINED13<LINED14),LINED13,LINED14);
						   CLOUDCC13.SetAttrs("ExtendLR,Brush#60FF0000");

                        // DALDARA=15 selects B14 against B15. The pairs above and below differ
                        // only in these indices, so a change to the test has to be repeated in
                        // every pair.
                        FormulaData CLOUDC14= FILLRGN((DALDARA==15 &  LINED14>=LINED15),LINED14,LINED15);
						   CLOUDC14.SetAttrs("ExtendLR,Brush#600000FF");
			            FormulaData CLOUDCC14= FILLRGN((DALDARA==15 &  LINED14<LINED15),LINED14,LINED15);
						   CLOUDCC14.SetAttrs("ExtendLR,Brush#60FF0000");

                        FormulaData CLOUDC15= FILLRGN((DALDARA==16 &  LINED15>=LINED16),LINED15,LINED16);
						   CLOUDC15.SetAttrs("ExtendLR,Brush#600000FF");
			            FormulaData CLOUDCC15= FILLRGN((DALDARA==16 & LINED15<LINED16),LINED15,LINED16);
						   CLOUDCC15.SetAttrs("ExtendLR,Brush#60FF0000");

                        FormulaData CLOUDC16= FILLRGN((DALDARA==17 & LINED16>=LINED17),LINED16,LINED17);
						   CLOUDC16.SetAttrs("ExtendLR,Brush#600000FF");
			            FormulaData CLOUDCC16= FILLRGN((DALDARA==17 & LINED16<LINED17),LINED16,LINED17);
						   CLOUDCC16.SetAttrs("ExtendLR,Brush#60FF0000");

                        FormulaData CLOUDC17= FILLRGN((DALDARA==18 & LINED17>=LINED18),LINED17,LINED18);
						   CLOUDC17.SetAttrs("ExtendLR,Brush#600000FF");
			            FormulaData CLOUDCC17= FILLRGN((DALDARA==18 & LINED17<LINED18),LINED17,LINED18);
						   CLOUDCC17.SetAttrs("ExtendLR,Brush#60FF0000");

                        // DALDARA=19 selects B18 against B19.
                        FormulaData CLOUDC18= FILLRGN((DALDARA==19 & LINED18>=LINED19),LINED18,LINED19);
						   CLOUDC18.SetAttrs("ExtendLR,Brush#600000FF");
			            FormulaData CLOUDCC18= FILLRGN((DALDARA==19 & LINED18<LINED19),LINED18,LINED19);
						   CLOUDCC18.SetAttrs("ExtendLR,Brush#60FF0000");

                        // DALDARA values 2 to 20 each have a pair here. DALDARA values 0, 1 and 21 match
                        // no clause, so with those values no confirmation fill is drawn.
                        FormulaData CLOUDC19= FILLRGN((DALDARA==20 & LINED19>=LINED20),LINED19,LINED20);
						   CLOUDC19.SetAttrs("ExtendLR,Brush#600000FF");
			            FormulaData CLOUDCC19= FILLRGN((DALDARA==20 & LINED19<LINED20),LINED19,LINED20);
						   CLOUDCC19.SetAttrs("ExtendLR,Brush#60FF0000");





             
           					// Base is a clone of B20, so the ATR bands are centred on the slowest
           					// average and move with the LB shift just as it does.
           					FormulaData BASE = LINED20.Clone() ; BASE.Name="Base";
                         // Thirty-bar average true range, scaled by 1. Its series name is A, while
                         // the slope flags further down are named A1 to A20, so the two names do
                         // not collide.
                         FormulaData A1 = 1*ATR(30);  A1.Name="A";
			             // Sixty-bar moving average of that ATR, the unit width for every band.
			             // Averaging again over 60 bars smooths the width further, so band spacing
			             // changes gradually from bar to bar.
			             FormulaData TR = MA(A1,60);  TR.Name="TR";


						// Outermost upper band. The multipliers 1.618, 2.618, 4.25 and 6.85 apply
						// the same way above and below Base. With TR = 2, the upper levels sit
						// 3.236, 5.236, 8.5 and 13.7 above Base.
						FormulaData UB4 = BASE+6.85*TR; 
						   // Value label hidden, like every band line. The lines alternate orange
						   // and gray moving outward from Cen: UB1 orange, UB2 gray, UB3 orange,
						   // UB4 gray.
						   UB4.Name="UB4";UB4.SetAttrs("width2,colorGray");SETTEXTVISIBLE(UB4,false);    
						FormulaData UB3 = BASE+4.25*TR;
						   UB3.Name="UB3";UB3.SetAttrs("width2,ColorOrange");SETTEXTVISIBLE(UB3,false);
						FormulaData UB2 = BASE+2.618*TR;
						   UB2.Name="UB2";UB2.SetAttrs("width2,ColorGray");SETTEXTVISIBLE(UB2,false);
			             FormulaData UB1 = BASE+1.618*TR;
						   UB1.Name="UB1";UB1.SetAttrs("width2,ColorOrange");SETTEXTVISIBLE(UB1,false);
			             // Cen repeats Base under its own name with a wider blue line, so the band
			             // centre has its own style apart from the C20 segments that also trace
			             // B20.
			             FormulaData CEN = BASE.Clone() ; 
						   CEN.Name="Cen"; CEN.SetAttrs("Width3,ColorBlue");SETTEXTVISIBLE(CEN,false);
						// The lower bands mirror the upper ones. LB1 = Base - 1.618*TR, so with
						// Base at 100 and TR at 2 it sits at 96.764.
						FormulaData LB1 = BASE-1.618*TR;
						   LB1.Name="LB1";LB1.SetAttrs("width2,ColorOrange");SETTEXTVISIBLE(LB1,false);
						FormulaData LB2 = BASE-2.618*TR;
						   LB2.Name="LB2";LB2.SetAttrs("width2,ColorGray");SETTEXTVISIBLE(LB2,false);
			             FormulaData LB3 = BASE-4.25*TR;
						   LB3.Name="LB3";LB3.SetAttrs("width2,ColorOrange");SETTEXTVISIBLE(LB3,false);
						// With the same numbers, LB4 is 100 - 13.7 = 86.3, the mirror of UB4 at
						// 113.7.
						FormulaData LB4 = BASE-6.85*TR;
						   LB4.Name="LB4";LB4.SetAttrs("width2,ColorGray");SETTEXTVISIBLE(LB4,false);

						   // Strip between Cen and UB1. Unlike the ribbon fills, the first
						   // argument here is a series rather than a comparison. Each strip pairs
						   // two adjacent levels, working outward to the UB3 to UB4 strip.
						   FormulaData ABAND1 = FILLRGN(CEN,CEN,UB1); 
						   ABAND1.SetAttrs("ExtendLR,Brush#1598FB98");
						   FormulaData ABAND2 = FILLRGN(UB1,UB1,UB2); 
						   ABAND2.SetAttrs("ExtendLR,Brush#20FA8072");
						   FormulaData ABAND3 = FILLRGN(UB2,UB2,UB3); 
						   ABAND3.SetAttrs("ExtendLR,Brush#15EEE8AA");
						   FormulaData ABAND4 = FILLRGN(UB3,UB3,UB4); 
						   ABAND4.SetAttrs("ExtendLR,Brush#2587CEFA");

						   // The lower strips reuse the four upper brushes in the same order, so
						   // each strip below Cen matches the colour of its mirror above.
						   FormulaData BBAND1 = FILLRGN(CEN,CEN,LB1); 
						   BBAND1.SetAttrs("ExtendLR,Brush#1598FB98");
						   FormulaData BBAND2 = FILLRGN(LB1,LB1,LB2); 
						   BBAND2.SetAttrs("ExtendLR,Brush#20FA8072");
						   FormulaData BBAND3 = FILLRGN(LB2,LB2,LB3); 
						   BBAND3.SetAttrs("ExtendLR,Brush#15EEE8AA");
						   FormulaData BBAND4 = FILLRGN(LB3,LB3,LB4); 
						   BBAND4.SetAttrs("ExtendLR,Brush#2587CEFA");






                    // Rising flag for B1: 1 when B1 is at or above its value one bar back, else 0,
                    // so a flat bar counts as rising. The twenty flags A1 to A20 are summed into
                    // Total below.
                    FormulaData A1A = IF(LINED1>=REF(LINED1,1),1,0); 
						  A1A.Name="A1";
			        // Four-way state for B1 from two tests: its slope against the previous bar,
			        // and whether B1 is at or above B20. Rising above gives 2, rising below gives
			        // 1, falling above gives -1 and falling below gives -2. The four cases cover
			        // every ordering of two numbers, so 0 is left only for bars where none of the
			        // comparisons holds. Example: B1 goes from 101.2 to 101.5 while B20 is 100.0,
			        // so C1 = 2.
			        FormulaData C1V = IF(LINED1>=REF(LINED1,1) & LINED1>=LINED20,2,IF(LINED1>=REF(LINED1,1) & LINED1<LINED20,1,
			                          IF(LINED1<REF(LINED1,1) & LINED1>=LINED20,-1,IF(LINED1<REF(LINED1,1) & LINED1<LINED20,-2,0)))); 
						  C1V.Name="C1";

						 // Splits B1 into five series, one per state. Each carries B1's value on
						 // bars with its state and NaN on all others, so on a bar where C1 has a
						 // value exactly one of the five carries B1. Cyan, magenta, blue, red and
						 // dark gray stand for 2, -2, 1, -1 and 0.
						 FormulaData C1VP2 = IF(C1V==2,LINED1,double.NaN);
						     // B1 and B20 use width 3, B10 width 2 and the rest width 1, so the
						     // fastest, middle and slowest averages stand out in the ribbon.
						     C1VP2.Name="C1P2"; C1VP2.SetAttrs("ColorCyan,PartLine,Width3");
 						 FormulaData C1VM2 = IF(C1V==-2,LINED1,double.NaN);
						     C1VM2.Name="C1M2"; C1VM2.SetAttrs("ColorMagenta,PartLine,Width3");
						 FormulaData C1VP1 = IF(C1V==1,LINED1,double.NaN);
						     C1VP1.Name="C1P1"; C1VP1.SetAttrs("ColorBlue,PartLine,Width3");
 						 FormulaData C1VM1 = IF(C1V==-1,LINED1,double.NaN);
						     C1VM1.Name="C1M1"; C1VM1.SetAttrs("ColorRed,PartLine,Width3");
						 FormulaData C1VZ = IF(C1V==0,LINED1,double.NaN);
						     C1VZ.Name="C1Z"; C1VZ.SetAttrs("ColorDarkGray,partline,Width3");
   
						        // Hides the value labels of the five segments. The same five calls
						        // follow every average.
						        SETTEXTVISIBLE(C1VZ,false);
						        SETTEXTVISIBLE(C1VP2,false);
						        SETTEXTVISIBLE(C1VP1,false);
						        SETTEXTVISIBLE(C1VM1,false);
						        SETTEXTVISIBLE(C1VM2,false);

                    // Rising flag for B2, built the same way as A1.
                    FormulaData A2A = IF(LINED2>=REF(LINED2,1),1,0); 
						  A2A.Name="A2";
			        // C2 takes its slope from B2 but its position from B1 against B20, not from
			        // B2. Every state C1 to C20 uses that same position test, so on any bar the
			        // states agree on position. Either all of them are 2 or -1, or all are 1 or
			        // -2, apart from any 0.
			        FormulaData C2V = IF(LINED2>=REF(LINED2,1) & LINED1>=LINED20,2,IF(LINED2>=REF(LINED2,1) & LINED1<LINED20,1,
			                          IF(LINED2<REF(LINED2,1) & LINED1>=LINED20,-1,IF(LINED2<REF(LINED2,1) & LINED1<LINED20,-2,0)))); 
						  C2V.Name="C2";

						 FormulaData C2VP2 = IF(C2V==2,LINED2,double.NaN);
						     C2VP2.Name="C2P2"; C2VP2.SetAttrs("ColorCyan,PartLine,Width1");
 						 FormulaData C2VM2 = IF(C2V==-2,LINED2,double.NaN);
						     C2VM2.Name="C2M2"; C2VM2.SetAttrs("ColorMagenta,PartLine,Width1");
						 FormulaData C2VP1 = IF(C2V==1,LINED2,double.NaN);
						     C2VP1.Name="C2P1"; C2VP1.SetAttrs("ColorBlue,PartLine,Width1");
 						 FormulaData C2VM1 = IF(C2V==-1,LINED2,double.NaN);
						     C2VM1.Name="C2M1"; C2VM1.SetAttrs("ColorRed,PartLine,Width1");
						 FormulaData C2VZ = IF(C2V==0,LINED2,double.NaN);
						     C2VZ.Name="C2Z"; C2VZ.SetAttrs("ColorDarkGray,partline,Width1");
   
						        SETTEXTVISIBLE(C2VZ,false);
						        SETTEXTVISIBLE(C2VP2,false);
						        SETTEXTVISIBLE(C2VP1,false);
						        SETTEXTVISIBLE(C2VM1,false);
						        SETTEXTVISIBLE(C2VM2,false);

                    FormulaData A3A = IF(LINED3>=REF(LINED3,1),1,0); 
						  A3A.Name="A3";
			        
					// C3 follows the same table with B3's slope. Example: B3 falls from 100.6 to
					// 100.4 while B1 is below B20, so C3 = -2.
					FormulaData C3V = IF(LINED3>=REF(LINED3,1) & LINED1>=LINED20,2,IF(LINED3>=REF(LINED3,1) & LINED1<LINED20,1,
			                          IF(LINED3<REF(LINED3,1) & LINED1>=LINED20,-1,IF(LINED3<REF(LINED3,1) & LINED1<LINED20,-2,0)))); 
						  C3V.Name="C3";

						 FormulaData C3VP2 = IF(C3V==2,LINED3,double.NaN);
						     C3VP2.Name="C3P2"; C3VP2.SetAttrs("ColorCyan,PartLine,Width1");
 						 FormulaData C3VM2 = IF(C3V==-2,LINED3,double.NaN);
						     C3VM2.Name="C3M2"; C3VM2.SetAttrs("ColorMagenta,PartLine,Width1");
						 FormulaData C3VP1 = IF(C3V==1,LINED3,double.NaN);
						     C3VP1.Name="C3P1"; C3VP1.SetAttrs("ColorBlue,PartLine,Width1");
 						 FormulaData C3VM1 = IF(C3V==-1,LINED3,double.NaN);
						     C3VM1.Name="C3M1"; C3VM1.SetAttrs("ColorRed,PartLine,Width1");
						 FormulaData C3VZ = IF(C3V==0,LINED3,double.NaN);
						     C3VZ.Name="C3Z"; C3VZ.SetAttrs("ColorDarkGray,partline,Width1");
   
						        SETTEXTVISIBLE(C3VZ,false);
						        SETTEXTVISIBLE(C3VP2,false);
						        SETTEXTVISIBLE(C3VP1,false);
						        SETTEXTVISIBLE(C3VM1,false);
						        SETTEXTVISIBLE(C3VM2,false);


                    // Rising flag for B4. Like every A flag it compares the shifted average with
                    // itself one bar earlier, so LB moves the flags along with the averages.
                    FormulaData A4A = IF(LINED4>=REF(LINED4,1),1,0); 
						  A4A.Name="A4";
			        FormulaData C4V = IF(LINED4>=REF(LINED4,1) & LINED1>=LINED20,2,IF(LINED4>=REF(LINED4,1) & LINED1<LINED20,1,
			                          IF(LINED4<REF(LINED4,1) & LINED1>=LINED20,-1,IF(LINED4<REF(LINED4,1) & LINED1<LINED20,-2,0)))); 
						  C4V.Name="C4";

						 FormulaData C4VP2 = IF(C4V==2,LINED4,double.NaN);
						     C4VP2.Name="C4P2"; C4VP2.SetAttrs("ColorCyan,PartLine,Width1");
 						 FormulaData C4VM2 = IF(C4V==-2,LINED4,double.NaN);
						     C4VM2.Name="C4M2"; C4VM2.SetAttrs("ColorMagenta,PartLine,Width1");
						 FormulaData C4VP1 = IF(C4V==1,LINED4,double.NaN);
						     C4VP1.Name="C4P1"; C4VP1.SetAttrs("ColorBlue,PartLine,Width1");
 						 FormulaData C4VM1 = IF(C4V==-1,LINED4,double.NaN);
						     C4VM1.Name="C4M1"; C4VM1.SetAttrs("ColorRed,PartLine,Width1");
						 FormulaData C4VZ = IF(C4V==0,LINED4,double.NaN);
						     C4VZ.Name="C4Z"; C4VZ.SetAttrs("ColorDarkGray,partline,Width1");
   
						        SETTEXTVISIBLE(C4VZ,false);
						        SETTEXTVISIBLE(C4VP2,false);
						        SETTEXTVISIBLE(C4VP1,false);
						        SETTEXTVISIBLE(C4VM1,false);
						        SETTEXTVISIBLE(C4VM2,false);


                    // Rising flag for B5, length 15 with the defaults.
                    FormulaData A5A = IF(LINED5>=REF(LINED5,1),1,0); 
						  A5A.Name="A5";
			        FormulaData C5V = IF(LINED5>=REF(LINED5,1) & LINED1>=LINED20,2,IF(LINED5>=REF(LINED5,1) & LINED1<LINED20,1,
			                          IF(LINED5<REF(LINED5,1) & LINED1>=LINED20,-1,IF(LINED5<REF(LINED5,1) & LINED1<LINED20,-2,0)))); 
						  C5V.Name="C5";

						 FormulaData C5VP2 = IF(C5V==2,LINED5,double.NaN);
						     C5VP2.Name="C5P2"; C5VP2.SetAttrs("ColorCyan,PartLine,Width1");
 						 FormulaData C5VM2 = IF(C5V==-2,LINED5,double.NaN);
						     C5VM2.Name="C5M2"; C5VM2.SetAttrs("ColorMagenta,PartLine,Width1");
						 FormulaData C5VP1 = IF(C5V==1,LINED5,double.NaN);
						     C5VP1.Name="C5P1"; C5VP1.SetAttrs("ColorBlue,PartLine,Width1");
 						 FormulaData C5VM1 = IF(C5V==-1,LINED5,double.NaN);
						     C5VM1.Name="C5M1"; C5VM1.SetAttrs("ColorRed,PartLine,Width1");
						 FormulaData C5VZ = IF(C5V==0,LINED5,double.NaN);
						     C5VZ.Name="C5Z"; C5VZ.SetAttrs("ColorDarkGray,partline,Width1");
   
						        SETTEXTVISIBLE(C5VZ,false);
						        SETTEXTVISIBLE(C5VP2,false);
						        SETTEXTVISIBLE(C5VP1,false);
						        SETTEXTVISIBLE(C5VM1,false);
						        SETTEXTVISIBLE(C5VM2,false);


                    FormulaData A6A = IF(LINED6>=REF(LINED6,1),1,0); 
						  A6A.Name="A6";
			        FormulaData C6V = IF(LINED6>=REF(LINED6,1) & LINED1>=LINED20,2,IF(LINED6>=REF(LINED6,1) & LINED1<LINED20,1,
			                          IF(LINED6<REF(LINED6,1) & LINED1>=LINED20,-1,IF(LINED6<REF(LINED6,1) & LINED1<LINED20,-2,0)))); 
						  C6V.Name="C6";

						 FormulaData C6VP2 = IF(C6V==2,LINED6,double.NaN);
						     C6VP2.Name="C6P2"; C6VP2.SetAttrs("ColorCyan,PartLine,Width1");
 						 FormulaData C6VM2 = IF(C6V==-2,LINED6,double.NaN);
						     C6VM2.Name="C6M2"; C6VM2.SetAttrs("ColorMagenta,PartLine,Width1");
						 FormulaData C6VP1 = IF(C6V==1,LINED6,double.NaN);
						     C6VP1.Name="C6P1"; C6VP1.SetAttrs("ColorBlue,PartLine,Width1");
 						 FormulaData C6VM1 = IF(C6V==-1,LINED6,double.NaN);
						     C6VM1.Name="C6M1"; C6VM1.SetAttrs("ColorRed,PartLine,Width1");
						 FormulaData C6VZ = IF(C6V==0,LINED6,double.NaN);
						     C6VZ.Name="C6Z"; C6VZ.SetAttrs("ColorDarkGray,partline,Width1");
   
						        SETTEXTVISIBLE(C6VZ,false);
						        SETTEXTVISIBLE(C6VP2,false);
						        SETTEXTVISIBLE(C6VP1,false);
						        SETTEXTVISIBLE(C6VM1,false);
						        SETTEXTVISIBLE(C6VM2,false);

                    FormulaData A7A = IF(LINED7>=REF(LINED7,1),1,0); 
						  A7A.Name="A7";
			        FormulaData C7V = IF(LINED7>=REF(LINED7,1) & LINED1>=LINED20,2,IF(LINED7>=REF(LINED7,1) & LINED1<LINED20,1,
			                          IF(LINED7<REF(LINED7,1) & LINED1>=LINED20,-1,IF(LINED7<REF(LINED7,1) & LINED1<LINED20,-2,0)))); 
						  C7V.Name="C7";

						 FormulaData C7VP2 = IF(C7V==2,LINED7,double.NaN);
						     C7VP2.Name="C7P2"; C7VP2.SetAttrs("ColorCyan,PartLine,Width1");
 						 FormulaData C7VM2 = IF(C7V==-2,LINED7,double.NaN);
						     C7VM2.Name="C7M2"; C7VM2.SetAttrs("ColorMagenta,PartLine,Width1");
						 FormulaData C7VP1 = IF(C7V==1,LINED7,double.NaN);
						     C7VP1.Name="C7P1"; C7VP1.SetAttrs("ColorBlue,PartLine,Width1");
 						 FormulaData C7VM1 = IF(C7V==-1,LINED7,double.NaN);
						     C7VM1.Name="C7M1"; C7VM1.SetAttrs("ColorRed,PartLine,Width1");
						 FormulaData C7VZ = IF(C7V==0,LINED7,double.NaN);
						     C7VZ.Name="C7Z"; C7VZ.SetAttrs("ColorDarkGray,partline,Width1");
   
						        SETTEXTVISIBLE(C7VZ,false);
						        SETTEXTVISIBLE(C7VP2,false);
						        SETTEXTVISIBLE(C7VP1,false);
						        SETTEXTVISIBLE(C7VM1,false);
						        SETTEXTVISIBLE(C7VM2,false);

			        FormulaData A8A = IF(LINED8>=REF(LINED8,1),1,0); 
						  A8A.Name="A8";
			        FormulaData C8V = IF(LINED8>=REF(LINED8,1) & LINED1>=LINED20,2,IF(LINED8>=REF(LINED8,1) & LINED1<LINED20,1,
			                          IF(LINED8<REF(LINED8,1) & LINED1>=LINED20,-1,IF(LINED8<REF(LINED8,1) & LINED1<LINED20,-2,0)))); 
						  C8V.Name="C8";

						 FormulaData C8VP2 = IF(C8V==2,LINED8,double.NaN);
						     C8VP2.Name="C8P2"; C8VP2.SetAttrs("ColorCyan,PartLine,Width1");
 						 FormulaData C8VM2 = IF(C8V==-2,LINED8,double.NaN);
						     C8VM2.Name="C8M2"; C8VM2.SetAttrs("ColorMagenta,PartLine,Width1");
						 FormulaData C8VP1 = IF(C8V==1,LINED8,double.NaN);
						     C8VP1.Name="C8P1"; C8VP1.SetAttrs("ColorBlue,PartLine,Width1");
 						 FormulaData C8VM1 = IF(C8V==-1,LINED8,double.NaN);
						     C8VM1.Name="C8M1"; C8VM1.SetAttrs("ColorRed,PartLine,Width1");
						 FormulaData C8VZ = IF(C8V==0,LINED8,double.NaN);
						     C8VZ.Name="C8Z"; C8VZ.SetAttrs("ColorDarkGray,partline,Width1");
   
						        SETTEXTVISIBLE(C8VZ,false);
						        SETTEXTVISIBLE(C8VP2,false);
						        SETTEXTVISIBLE(C8VP1,false);
						        SETTEXTVISIBLE(C8VM1,false);
						        SETTEXTVISIBLE(C8VM2,false);



			        FormulaData A9A = IF(LINED9>=REF(LINED9,1),1,0); 
						  A9A.Name="A9";

			        FormulaData C9V = IF(LINED9>=REF(LINED9,1) & LINED1>=LINED20,2,IF(LINED9>=REF(LINED9,1) & LINED1<LINED20,1,
			                          IF(LINED9<REF(LINED9,1) & LINED1>=LINED20,-1,IF(LINED9<REF(LINED9,1) & LINED1<LINED20,-2,0)))); 
						  C9V.Name="C9";

						 FormulaData C9VP2 = IF(C9V==2,LINED9,double.NaN);
						     C9VP2.Name="C9P2"; C9VP2.SetAttrs("ColorCyan,PartLine,Width1");
 						 FormulaData C9VM2 = IF(C9V==-2,LINED9,double.NaN);
						     C9VM2.Name="C9M2"; C9VM2.SetAttrs("ColorMagenta,PartLine,Width1");
						 FormulaData C9VP1 = IF(C9V==1,LINED9,double.NaN);
						     C9VP1.Name="C9P1"; C9VP1.SetAttrs("ColorBlue,PartLine,Width1");
 						 FormulaData C9VM1 = IF(C9V==-1,LINED9,double.NaN);
						     C9VM1.Name="C9M1"; C9VM1.SetAttrs("ColorRed,PartLine,Width1");
						 FormulaData C9VZ = IF(C9V==0,LINED9,double.NaN);
						     C9VZ.Name="C9Z"; C9VZ.SetAttrs("ColorDarkGray,partline,Width1");
   
						        SETTEXTVISIBLE(C9VZ,false);
						        SETTEXTVISIBLE(C9VP2,false);
						        SETTEXTVISIBLE(C9VP1,false);
						        SETTEXTVISIBLE(C9VM1,false);
						        SETTEXTVISIBLE(C9VM2,false);


			        FormulaData A10A = IF(LINED10>=REF(LINED10,1),1,0); 
						  A10A.Name="A10";

			        FormulaData C10V = IF(LINED10>=REF(LINED10,1) & LINED1>=LINED20,2,IF(LINED10>=REF(LINED10,1) & LINED1<LINED20,1,
			                          IF(LINED10<REF(LINED10,1) & LINED1>=LINED20,-1,IF(LINED10<REF(LINED10,1) & LINED1<LINED20,-2,0)))); 
						  C10V.Name="C10";

						 // B10's five segments use width 2, between the width 3 of B1 and B20 and
						 // the width 1 of the others.
						 FormulaData C10VP2 = IF(C10V==2,LINED10,double.NaN);
						     C10VP2.Name="C10P2"; C10VP2.SetAttrs("ColorCyan,PartLine,Width2");
 						 FormulaData C10VM2 = IF(C10V==-2,LINED10,double.NaN);
						     C10VM2.Name="C10M2"; C10VM2.SetAttrs("ColorMagenta,PartLine,Width2");
						 FormulaData C10VP1 = IF(C10V==1,LINED10,double.NaN);
						     C10VP1.Name="C10P1"; C10VP1.SetAttrs("ColorBlue,PartLine,Width2");
 						 FormulaData C10VM1 = IF(C10V==-1,LINED10,double.NaN);
						     C10VM1.Name="C10M1"; C10VM1.SetAttrs("ColorRed,PartLine,Width2");
						 FormulaData C10VZ = IF(C10V==0,LINED10,double.NaN);
						     C10VZ.Name="C10Z"; C10VZ.SetAttrs("ColorDarkGray,partline,Width2");
   
						        SETTEXTVISIBLE(C10VZ,false);
						        SETTEXTVISIBLE(C10VP2,false);
						        SETTEXTVISIBLE(C10VP1,false);
						        SETTEXTVISIBLE(C10VM1,false);
						        SETTEXTVISIBLE(C10VM2,false);



			        FormulaData A11A = IF(LINED11>=REF(LINED11,1),1,0); 
						  A11A.Name="A11";

			        FormulaData C11V = IF(LINED11>=REF(LINED11,1) & LINED1>=LINED20,2,IF(LINED11>=REF(LINED11,1) & LINED1<LINED20,1,
			                          IF(LINED11<REF(LINED11,1) & LINED1>=LINED20,-1,IF(LINED11<REF(LINED11,1) & LINED1<LINED20,-2,0)))); 
						  C11V.Name="C11";

						 FormulaData C11VP2 = IF(C11V==2,LINED11,double.NaN);
						     C11VP2.Name="C11P2"; C11VP2.SetAttrs("ColorCyan,PartLine,Width1");
 						 FormulaData C11VM2 = IF(C11V==-2,LINED11,double.NaN);
						     C11VM2.Name="C11M2"; C11VM2.SetAttrs("ColorMagenta,PartLine,Width1");
						 FormulaData C11VP1 = IF(C11V==1,LINED11,double.NaN);
						     C11VP1.Name="C11P1"; C11VP1.SetAttrs("ColorBlue,PartLine,Width1");
 						 FormulaData C11VM1 = IF(C11V==-1,LINED11,double.NaN);
						     C11VM1.Name="C11M1"; C11VM1.SetAttrs("ColorRed,PartLine,Width1");
						 FormulaData C11VZ = IF(C11V==0,LINED11,double.NaN);
						     C11VZ.Name="C11Z"; C11VZ.SetAttrs("ColorDarkGray,partline,Width1");
   
						        SETTEXTVISIBLE(C11VZ,false);
						        SETTEXTVISIBLE(C11VP2,false);
						        SETTEXTVISIBLE(C11VP1,false);
						        SETTEXTVISIBLE(C11VM1,false);
						        SETTEXTVISIBLE(C11VM2,false);


			        FormulaData A12A = IF(LINED12>=REF(LINED12,1),1,0); 
						  A12A.Name="A12";

			        FormulaData C12V = IF(LINED12>=REF(LINED12,1) & LINED1>=LINED20,2,IF(LINED12>=REF(LINED12,1) & LINED1<LINED20,1,
			                          IF(LINED12<REF(LINED12,1) & LINED1>=LINED20,-1,IF(LINED12<REF(LINED12,1) & LINED1<LINED20,-2,0)))); 
						  C12V.Name="C12";

						 FormulaData C12VP2 = IF(C12V==2,LINED12,double.NaN);
						     C12VP2.Name="C12P2"; C12VP2.SetAttrs("ColorCyan,PartLine,Width1");
 						 FormulaData C12VM2 = IF(C12V==-2,LINED12,double.NaN);
						     C12VM2.Name="C12M2"; C12VM2.SetAttrs("ColorMagenta,PartLine,Width1");
						 FormulaData C12VP1 = IF(C12V==1,LINED12,double.NaN);
						     C12VP1.Name="C12P1"; C12VP1.SetAttrs("ColorBlue,PartLine,Width1");
 						 FormulaData C12VM1 = IF(C12V==-1,LINED12,double.NaN);
						     C12VM1.Name="C12M1"; C12VM1.SetAttrs("ColorRed,PartLine,Width1");
						 FormulaData C12VZ = IF(C12V==0,LINED12,double.NaN);
						     C12VZ.Name="C12Z"; C12VZ.SetAttrs("ColorDarkGray,partline,Width1");
   
						        SETTEXTVISIBLE(C12VZ,false);
						        SETTEXTVISIBLE(C12VP2,false);
						        SETTEXTVISIBLE(C12VP1,false);
						        SETTEXTVISIBLE(C12VM1,false);
						        SETTEXTVISIBLE(C12VM2,false);


			        FormulaData A13A = IF(LINED13>=REF(LINED13,1),1,0); 
						  A13A.Name="A13";

			        FormulaData C13V = IF(LINED13>=REF(LINED13,1) & LINED1>=LINED20,2,IF(LINED13>=REF(LINED13,1) & LINED1<LINED20,1,
			                          IF(LINED13<REF(LINED13,1) & LINED1>=LINED20,-1,IF(LINED13<REF(LINED13,1) & LINED1<LINED20,-2,0)))); 
						  C13V.Name="C13";

						 FormulaData C13VP2 = IF(C13V==2,LINED13,double.NaN);
						     C13VP2.Name="C13P2"; C13VP2.SetAttrs("ColorCyan,PartLine,Width1");
 						 FormulaData C13VM2 = IF(C13V==-2,LINED13,double.NaN);
						     C13VM2.Name="C13M2"; C13VM2.SetAttrs("ColorMagenta,PartLine,Width1");
						 FormulaData C13VP1 = IF(C13V==1,LINED13,double.NaN);
						     C13VP1.Name="C13P1"; C13VP1.SetAttrs("ColorBlue,PartLine,Width1");
 						 FormulaData C13VM1 = IF(C13V==-1,LINED13,double.NaN);
						     C13VM1.Name="C13M1"; C13VM1.SetAttrs("ColorRed,PartLine,Width1");
						 FormulaData C13VZ = IF(C13V==0,LINED13,double.NaN);
						     C13VZ.Name="C13Z"; C13VZ.SetAttrs("ColorDarkGray,partline,Width1");
   
						        SETTEXTVISIBLE(C13VZ,false);
						        SETTEXTVISIBLE(C13VP2,false);
						        SETTEXTVISIBLE(C13VP1,false);
						        SETTEXTVISIBLE(C13VM1,false);
						        SETTEXTVISIBLE(C13VM2,false);



			        FormulaData A14A = IF(LINED14>=REF(LINED14,1),1,0); 
						  A14A.Name="A14";

			        FormulaData C14V = IF(LINED14>=REF(LINED14,1) & LINED1>=LINED20,2,IF(LINED14>=REF(LINED14,1) & LINED1<LINED20,1,
			                          IF(LINED14<REF(LINED14,1) & LINED1>=LINED20,-1,IF(LINED14<REF(LINED14,1) & LINED1<LINED20,-2,0)))); 
						  C14V.Name="C14";

						 FormulaData C14VP2 = IF(C14V==2,LINED14,double.NaN);
						     C14VP2.Name="C14P2"; C14VP2.SetAttrs("ColorCyan,PartLine,Width1");
 						 FormulaData C14VM2 = IF(C14V==-2,LINED14,double.NaN);
						     C14VM2.Name="C14M2"; C14VM2.SetAttrs("ColorMagenta,PartLine,Width1");
						 FormulaData C14VP1 = IF(C14V==1,LINED14,double.NaN);
						     C14VP1.Name="C14P1"; C14VP1.SetAttrs("ColorBlue,PartLine,Width1");
 						 FormulaData C14VM1 = IF(C14V==-1,LINED14,double.NaN);
						     C14VM1.Name="C14M1"; C14VM1.SetAttrs("ColorRed,PartLine,Width1");
						 FormulaData C14VZ = IF(C14V==0,LINED14,double.NaN);
						     C14VZ.Name="C14Z"; C14VZ.SetAttrs("ColorDarkGray,partline,Width1");
   
						        SETTEXTVISIBLE(C14VZ,false);
						        SETTEXTVISIBLE(C14VP2,false);
						        SETTEXTVISIBLE(C14VP1,false);
						        SETTEXTVISIBLE(C14VM1,false);
						        SETTEXTVISIBLE(C14VM2,false);


			        FormulaData A15A = IF(LINED15>=REF(LINED15,1),1,0); 
						  A15A.Name="A15";

			        // From here to C19 the blocks differ only in the average index and series
			        // names. A change to the state table must be made in each of the twenty
			        // copies, and in the bar-mark chains that read them, to keep C1 to C20
			        // consistent.
			        FormulaData C15V = IF(LINED15>=REF(LINED15,1) & LINED1>=LINED20,2,IF(LINED15>=REF(LINED15,1) & LINED1<LINED20,1,
			                          IF(LINED15<REF(LINED15,1) & LINED1>=LINED20,-1,IF(LINED15<REF(LINED15,1) & LINED1<LINED20,-2,0)))); 
						  C15V.Name="C15";

						 FormulaData C15VP2 = IF(C15V==2,LINED15,double.NaN);
						     C15VP2.Name="C15P2"; C15VP2.SetAttrs("ColorCyan,PartLine,Width1");
 						 FormulaData C15VM2 = IF(C15V==-2,LINED15,double.NaN);
						     C15VM2.Name="C15M2"; C15VM2.SetAttrs("ColorMagenta,PartLine,Width1");
						 FormulaData C15VP1 = IF(C15V==1,LINED15,double.NaN);
						     C15VP1.Name="C15P1"; C15VP1.SetAttrs("ColorBlue,PartLine,Width1");
 						 FormulaData C15VM1 = IF(C15V==-1,LINED15,double.NaN);
						     C15VM1.Name="C15M1"; C15VM1.SetAttrs("ColorRed,PartLine,Width1");
						 FormulaData C15VZ = IF(C15V==0,LINED15,double.NaN);
						     C15VZ.Name="C15Z"; C15VZ.SetAttrs("ColorDarkGray,partline,Width1");
   
						        SETTEXTVISIBLE(C15VZ,false);
						        SETTEXTVISIBLE(C15VP2,false);
						        SETTEXTVISIBLE(C15VP1,false);
						        SETTEXTVISIBLE(C15VM1,false);
						        SETTEXTVISIBLE(C15VM2,false);



			        FormulaData A16A = IF(LINED16>=REF(LINED16,1),1,0); 
						  A16A.Name="A16";

			        FormulaData C16V = IF(LINED16>=REF(LINED16,1) & LINED1>=LINED20,2,IF(LINED16>=REF(LINED16,1) & LINED1<LINED20,1,
			                          IF(LINED16<REF(LINED16,1) & LINED1>=LINED20,-1,IF(LINED16<REF(LINED16,1) & LINED1<LINED20,-2,0)))); 
						  C16V.Name="C16";

						 FormulaData C16VP2 = IF(C16V==2,LINED16,double.NaN);
						     C16VP2.Name="C16P2"; C16VP2.SetAttrs("ColorCyan,PartLine,Width1");
 						 FormulaData C16VM2 = IF(C16V==-2,LINED16,double.NaN);
						     C16VM2.Name="C16M2"; C16VM2.SetAttrs("ColorMagenta,PartLine,Width1");
						 FormulaData C16VP1 = IF(C16V==1,LINED16,double.NaN);
						     C16VP1.Name="C16P1"; C16VP1.SetAttrs("ColorBlue,PartLine,Width1");
 						 FormulaData C16VM1 = IF(C16V==-1,LINED16,double.NaN);
						     C16VM1.Name="C16M1"; C16VM1.SetAttrs("ColorRed,PartLine,Width1");
						 FormulaData C16VZ = IF(C16V==0,LINED16,double.NaN);
						     C16VZ.Name="C16Z"; C16VZ.SetAttrs("ColorDarkGray,partline,Width1");
   
						        SETTEXTVISIBLE(C16VZ,false);
						        SETTEXTVISIBLE(C16VP2,false);
						        SETTEXTVISIBLE(C16VP1,false);
						        SETTEXTVISIBLE(C16VM1,false);
						        SETTEXTVISIBLE(C16VM2,false);


			        FormulaData A17A = IF(LINED17>=REF(LINED17,1),1,0); 
						  A17A.Name="A17";

			        FormulaData C17V = IF(LINED17>=REF(LINED17,1) & LINED1>=LINED20,2,IF(LINED17>=REF(LINED17,1) & LINED1<LINED20,1,
			                          IF(LINED17<REF(LINED17,1) & LINED1>=LINED20,-1,IF(LINED17<REF(LINED17,1) & LINED1<LINED20,-2,0)))); 
						  C17V.Name="C17";

						 FormulaData C17VP2 = IF(C17V==2,LINED17,double.NaN);
						     C17VP2.Name="C17P2"; C17VP2.SetAttrs("ColorCyan,PartLine,Width1");
 						 FormulaData C17VM2 = IF(C17V==-2,LINED17,double.NaN);
						     C17VM2.Name="C17M2"; C17VM2.SetAttrs("ColorMagenta,PartLine,Width1");
						 FormulaData C17VP1 = IF(C17V==1,LINED17,double.NaN);
						     C17VP1.Name="C17P1"; C17VP1.SetAttrs("ColorBlue,PartLine,Width1");
 						 FormulaData C17VM1 = IF(C17V==-1,LINED17,double.NaN);
						     C17VM1.Name="C17M1"; C17VM1.SetAttrs("ColorRed,PartLine,Width1");
						 FormulaData C17VZ = IF(C17V==0,LINED17,double.NaN);
						     C17VZ.Name="C17Z"; C17VZ.SetAttrs("ColorDarkGray,partline,Width1");
   
						        SETTEXTVISIBLE(C17VZ,false);
						        SETTEXTVISIBLE(C17VP2,false);
						        SETTEXTVISIBLE(C17VP1,false);
						        SETTEXTVISIBLE(C17VM1,false);
						        SETTEXTVISIBLE(C17VM2,false);


			        // Rising flag for B18, length 54 with the defaults.
			        FormulaData A18A = IF(LINED18>=REF(LINED18,1),1,0); 
						  A18A.Name="A18";

			        FormulaData C18V = IF(LINED18>=REF(LINED18,1) & LINED1>=LINED20,2,IF(LINED18>=REF(LINED18,1) & LINED1<LINED20,1,
			                          IF(LINED18<REF(LINED18,1) & LINED1>=LINED20,-1,IF(LINED18<REF(LINED18,1) & LINED1<LINED20,-2,0)))); 
						  C18V.Name="C18";

						 FormulaData C18VP2 = IF(C18V==2,LINED18,double.NaN);
						     C18VP2.Name="C18P2"; C18VP2.SetAttrs("ColorCyan,PartLine,Width1");
 						 FormulaData C18VM2 = IF(C18V==-2,LINED18,double.NaN);
						     C18VM2.Name="C18M2"; C18VM2.SetAttrs("ColorMagenta,PartLine,Width1");
						 FormulaData C18VP1 = IF(C18V==1,LINED18,double.NaN);
						     C18VP1.Name="C18P1"; C18VP1.SetAttrs("ColorBlue,PartLine,Width1");
 						 FormulaData C18VM1 = IF(C18V==-1,LINED18,double.NaN);
						     C18VM1.Name="C18M1"; C18VM1.SetAttrs("ColorRed,PartLine,Width1");
						 FormulaData C18VZ = IF(C18V==0,LINED18,double.NaN);
						     C18VZ.Name="C18Z"; C18VZ.SetAttrs("ColorDarkGray,partline,Width1");
   
						        SETTEXTVISIBLE(C18VZ,false);
						        SETTEXTVISIBLE(C18VP2,false);
						        SETTEXTVISIBLE(C18VP1,false);
						        SETTEXTVISIBLE(C18VM1,false);
						        SETTEXTVISIBLE(C18VM2,false);


			        FormulaData A19A = IF(LINED19>=REF(LINED19,1),1,0); 
						  A19A.Name="A19";

			        FormulaData C19V = IF(LINED19>=REF(LINED19,1) & LINED1>=LINED20,2,IF(LINED19>=REF(LINED19,1) & LINED1<LINED20,1,
			                          IF(LINED19<REF(LINED19,1) & LINED1>=LINED20,-1,IF(LINED19<REF(LINED19,1) & LINED1<LINED20,-2,0)))); 
						  C19V.Name="C19";

						 FormulaData C19VP2 = IF(C19V==2,LINED19,double.NaN);
						     C19VP2.Name="C19P2"; C19VP2.SetAttrs("ColorCyan,PartLine,Width1");
 						 FormulaData C19VM2 = IF(C19V==-2,LINED19,double.NaN);
						     C19VM2.Name="C19M2"; C19VM2.SetAttrs("ColorMagenta,PartLine,Width1");
						 FormulaData C19VP1 = IF(C19V==1,LINED19,double.NaN);
						     C19VP1.Name="C19P1"; C19VP1.SetAttrs("ColorBlue,PartLine,Width1");
 						 FormulaData C19VM1 = IF(C19V==-1,LINED19,double.NaN);
						     C19VM1.Name="C19M1"; C19VM1.SetAttrs("ColorRed,PartLine,Width1");
						 FormulaData C19VZ = IF(C19V==0,LINED19,double.NaN);
						     C19VZ.Name="C19Z"; C19VZ.SetAttrs("ColorDarkGray,partline,Width1");
   
						        SETTEXTVISIBLE(C19VZ,false);
						        SETTEXTVISIBLE(C19VP2,false);
						        SETTEXTVISIBLE(C19VP1,false);
						        SETTEXTVISIBLE(C19VM1,false);
						        SETTEXTVISIBLE(C19VM2,false);


			        FormulaData A20A = IF(LINED20>=REF(LINED20,1),1,0); 
						  A20A.Name="A20";

			        // For B20 the position test compares B1 with B20 itself. C20 is therefore 2 or
			        // -1 while the fastest average is at or above the slowest, and 1 or -2
			        // otherwise.
			        FormulaData C20V = IF(LINED20>=REF(LINED20,1) & LINED1>=LINED20,2,IF(LINED20>=REF(LINED20,1) & LINED1<LINED20,1,
			                          IF(LINED20<REF(LINED20,1) & LINED1>=LINED20,-1,IF(LINED20<REF(LINED20,1) & LINED1<LINED20,-2,0)))); 
						  C20V.Name="C20";

						 FormulaData C20VP2 = IF(C20V==2,LINED20,double.NaN);
						     C20VP2.Name="C20P2"; C20VP2.SetAttrs("ColorCyan,PartLine,Width3");
 						 FormulaData C20VM2 = IF(C20V==-2,LINED20,double.NaN);
						     C20VM2.Name="C20M2"; C20VM2.SetAttrs("ColorMagenta,PartLine,Width3");
						 FormulaData C20VP1 = IF(C20V==1,LINED20,double.NaN);
						     C20VP1.Name="C20P1"; C20VP1.SetAttrs("ColorBlue,PartLine,Width3");
 						 FormulaData C20VM1 = IF(C20V==-1,LINED20,double.NaN);
						     C20VM1.Name="C20M1"; C20VM1.SetAttrs("ColorRed,PartLine,Width3");
						 FormulaData C20VZ = IF(C20V==0,LINED20,double.NaN);
						     C20VZ.Name="C20Z"; C20VZ.SetAttrs("ColorDarkGray,partline,Width3");
   
						        SETTEXTVISIBLE(C20VZ,false);
						        SETTEXTVISIBLE(C20VP2,false);
						        SETTEXTVISIBLE(C20VP1,false);
						        SETTEXTVISIBLE(C20VM1,false);
						        SETTEXTVISIBLE(C20VM2,false);




						      // Number of averages whose rising flag is 1 on this bar, from 0 to
						      // 20. Example: if thirteen of the twenty are at or above their
						      // previous value, Total is 13.
						      FormulaData RESULT = A1A+A2A+A3A+A4A+A5A+A6A+A7A+A8A+A9A+A10A+A11A+A12A+A13A+A14A+A15A+A16A+A17A+A18A+A19A+A20A; 
						          RESULT.Name="Total"; RESULT.SetAttrs("Width3,ColorBlack");
						        // Five-bar moving average of Total, named TotalA.
						        FormulaData RESULTAV = MA(RESULT,5); 
						          RESULTAV.Name="TotalA"; RESULTAV.SetAttrs("Width3,ColorRed");
						        // Direction of Total from the previous bar: 1 when more averages
						        // are rising than a bar ago, -1 when fewer, and 0 when the count
						        // is unchanged. Example: Total 12 then 14 gives 1, and 14 then 14
						        // gives 0.
						        FormulaData PP = IF(RESULT>REF(RESULT,1),1,IF(RESULT<REF(RESULT,1),-1,0));
						          PP.Name="BSL";
					
						          // A close at or above the previous close counts as up, so an
						          // unchanged close goes with Closeup. CloseDn is the strict
						          // opposite, so every bar with both closes present falls in
						          // exactly one of the two.
						          FormulaData CLOSEUP = CLOSE>=REF(CLOSE,1); CLOSEUP.Name="Closeup";
						          FormulaData CLOSEDN = CLOSE<REF(CLOSE,1);  CLOSEDN.Name="CloseDn";

						       // AA1 to AA4 apply only when DALDARA is 1. They mark bars by BSL
						       // direction instead of by a single average's state. A BSL of 0
						       // matches none of the four, so those bars stay unmarked.
						       FormulaData AA1 =IF(DALDARA==1 & PP==-1 & CLOSEUP,STOCK,double.NaN);
						           // Each mark has its outline in the series colour. The up-close
						           // member of each pair uses a white brush and the down-close
						           // member a brush in the same colour, so hollow and solid bars
						           // show close direction. AA1 is a falling count with an up
						           // close, in dark red.
						           AA1.Name="AA1";AA1.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORDarkRed");
						       FormulaData AA2 =IF(DALDARA==1 & PP==-1 & CLOSEDN,STOCK,double.NaN);
						           AA2.Name="AA2";AA2.SetAttrs("width3,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
						       // AA3 and AA4 are the rising-count pair, in green.
						       FormulaData AA3 =IF(DALDARA==1 & PP==1 & CLOSEUP,STOCK,double.NaN);
						           AA3.Name="AA3";AA3.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORGreen");
						       FormulaData AA4 =IF(DALDARA==1 & PP==1 & CLOSEDN,STOCK,double.NaN);
						           AA4.Name="AA4";AA4.SetAttrs("width3,MONOSTOCK,BRUSHGreen,COLORGreen");

						       // For DALDARA from 2 to 21, the price bar is marked by the state of
						       // average DALDARA-1. For example, DALDARA=2 reads C1 and DALDARA=21 reads C20.
						       // Only one clause can match, because DALDARA holds a single value per
						       // run.
						       FormulaData AA5 =IF(DALDARA==2 & C1V==-2 & CLOSEUP,STOCK,
							                IF(DALDARA==3 & C2V==-2 & CLOSEUP,STOCK,
							                    IF(DALDARA==4 & C3V==-2 & CLOSEUP,STOCK,
                                                    IF(DALDARA==5 & C4V==-2 & CLOSEUP,STOCK,
							                            IF(DALDARA==6 & C5V==-2 & CLOSEUP,STOCK,
							                                IF(DALDARA==7 & C6V==-2 & CLOSEUP,STOCK,
							                                    IF(DALDARA==8 & C7V==-2 & CLOSEUP,STOCK,
							                                        IF(DALDARA==9 & C8V==-2 & CLOSEUP,STOCK,
							                                            IF(DALDARA==10 & C9V==-2 & CLOSEUP,STOCK,
							                                                IF(DALDARA==11 & C10V==-2 & CLOSEUP,STOCK,
							                                                    IF(DALDARA==12 & C11V==-2 & CLOSEUP,STOCK,
							                                                        IF(DALDARA==13 & C12V==-2 & CLOSEUP,STOCK,
							                                                            IF(DALDARA==14 & C13V==-2 & CLOSEUP,STOCK,
							                                                                IF(DALDARA==15 & C14V==-2 & CLOSEUP,STOCK,
							                                                                    IF(DALDARA==16 & C15V==-2 & CLOSEUP,STOCK,
							                                                                        IF(DALDARA==17 & C16V==-2 & CLOSEUP,STOCK,
							                                                                            IF(DALDARA==18 & C17V==-2 & CLOSEUP,STOCK,
							                                                                                   IF(DALDARA==19 & C18V==-2 & CLOSEUP,STOCK,
							                                                                                        IF(DALDARA==20 & C19V==-2 & CLOSEUP,STOCK,
							                                                                                            IF(DALDARA==21 & C20V==-2 & CLOSEUP,STOCK,double.NaN))))))))))))))))))));
						          // AA5 marks bars whose chosen state is -2 (falling, B1 below
						          // B20) with an up close, in magenta, the colour of the -2
						          // segments on the average lines. The chain is tested top down,
						          // but the DALDARA tests rule out all clauses but one.
						          AA5.Name="AA5";AA5.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORMagenta");

			               // AA6 is the down-close counterpart of AA5, with a solid magenta brush.
			               // Unlike the confirmation fills, this chain and the others reach
			               // DALDARA=21, where they read C20.
			               FormulaData AA6 =IF(DALDARA==2 & C1V==-2 & CLOSEDN,STOCK,
							                IF(DALDARA==3 & C2V==-2 & CLOSEDN,STOCK,
							                    IF(DALDARA==4 & C3V==-2 & CLOSEDN,STOCK,
                                                    IF(DALDARA==5 & C4V==-2 & CLOSEDN,STOCK,
							                            IF(DALDARA==6 & C5V==-2 & CLOSEDN,STOCK,
							                                IF(DALDARA==7 & C6V==-2 & CLOSEDN,STOCK,
							                                    IF(DALDARA==8 & C7V==-2 & CLOSEDN,STOCK,
							                                        IF(DALDARA==9 & C8V==-2 & CLOSEDN,STOCK,
							                                            IF(DALDARA==10 & C9V==-2 & CLOSEDN,STOCK,
							                                                IF(DALDARA==11 & C10V==-2 & CLOSEDN,STOCK,
							                                                    IF(DALDARA==12 & C11V==-2 & CLOSEDN,STOCK,
							                                                        IF(DALDARA==13 & C12V==-2 & CLOSEDN,STOCK,
							                                                            IF(DALDARA==14 & C13V==-2 & CLOSEDN,STOCK,
							                                                                IF(DALDARA==15 & C14V==-2 & CLOSEDN,STOCK,
							                                                                    IF(DALDARA==16 & C15V==-2 & CLOSEDN,STOCK,
							                                                                        IF(DALDARA==17 & C16V==-2 & CLOSEDN,STOCK,
							                                                                            IF(DALDARA==18 & C17V==-2 & CLOSEDN,STOCK,
							                                                                                   IF(DALDARA==19 & C18V==-2 & CLOSEDN,STOCK,
							                                                                                        IF(DALDARA==20 & C19V==-2 & CLOSEDN,STOCK,
							                                                                                            IF(DALDARA==21 & C20V==-2 & CLOSEDN,STOCK,double.NaN))))))))))))))))))));
						          AA6.Name="AA6";AA6.SetAttrs("width3,MONOSTOCK,BRUSHMagenta,COLORMagenta");
						       // AA7 marks state 2, rising with B1 at or above B20, on up closes,
						       // in dodger blue.
						       FormulaData AA7 =IF(DALDARA==2 & C1V==2 & CLOSEUP,STOCK,
							                IF(DALDARA==3 & C2V==2 & CLOSEUP,STOCK,
							                    IF(DALDARA==4 & C3V==2 & CLOSEUP,STOCK,
                                                    IF(DALDARA==5 & C4V==2 & CLOSEUP,STOCK,
							                            IF(DALDARA==6 & C5V==2 & CLOSEUP,STOCK,
							                                IF(DALDARA==7 & C6V==2 & CLOSEUP,STOCK,
							                                    IF(DALDARA==8 & C7V==2 & CLOSEUP,STOCK,
							                                        IF(DALDARA==9 & C8V==2 & CLOSEUP,STOCK,
							                                            IF(DALDARA==10 & C9V==2 & CLOSEUP,STOCK,
							                                                IF(DALDARA==11 & C10V==2 & CLOSEUP,STOCK,
							                                                    IF(DALDARA==12 & C11V==2 & CLOSEUP,STOCK,
							                                                        IF(DALDARA==13 & C12V==2 & CLOSEUP,STOCK,
							                                                            IF(DALDARA==14 & C13V==2 & CLOSEUP,STOCK,
							                                                                IF(DALDARA==15 & C14V==2 & CLOSEUP,STOCK,
							                                                                    IF(DALDARA==16 & C15V==2 & CLOSEUP,STOCK,
							                                                                        IF(DALDARA==17 & C16V==2 & CLOSEUP,STOCK,
							                                                                            IF(DALDARA==18 & C17V==2 & CLOSEUP,STOCK,
							                                                                                   IF(DALDARA==19 & C18V==2 & CLOSEUP,STOCK,
							                                                                                        IF(DALDARA==20 & C19V==2 & CLOSEUP,STOCK,
							                                                                                            IF(DALDARA==21 & C20V==2 & CLOSEUP,STOCK,double.NaN))))))))))))))))))));
						          AA7.Name="AA7";AA7.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORDodgerBlue");
			               // AA8 is the down-close counterpart of AA7, solid dodger blue.
			               FormulaData AA8 =IF(DALDARA==2 & C1V==2 & CLOSEDN,STOCK,
							                IF(DALDARA==3 & C2V==2 & CLOSEDN,STOCK,
							                    IF(DALDARA==4 & C3V==2 & CLOSEDN,STOCK,
                                                    IF(DALDARA==5 & C4V==2 & CLOSEDN,STOCK,
							                            IF(DALDARA==6 & C5V==2 & CLOSEDN,STOCK,
							                                IF(DALDARA==7 & C6V==2 & CLOSEDN,STOCK,
							                                    IF(DALDARA==8 & C7V==2 & CLOSEDN,STOCK,
							                                        IF(DALDARA==9 & C8V==2 & CLOSEDN,STOCK,
							                                            IF(DALDARA==10 & C9V==2 & CLOSEDN,STOCK,
							                                                IF(DALDARA==11 & C10V==2 & CLOSEDN,STOCK,
							                                                    IF(DALDARA==12 & C11V==2 & CLOSEDN,STOCK,
							                                                        IF(DALDARA==13 & C12V==2 & CLOSEDN,STOCK,
							                                                            IF(DALDARA==14 & C13V==2 & CLOSEDN,STOCK,
							                                                                IF(DALDARA==15 & C14V==2 & CLOSEDN,STOCK,
							                                                                    IF(DALDARA==16 & C15V==2 & CLOSEDN,STOCK,
							                                                                        IF(DALDARA==17 & C16V==2 & CLOSEDN,STOCK,
							                                                                            IF(DALDARA==18 & C17V==2 & CLOSEDN,STOCK,
							                                                                                   IF(DALDARA==19 & C18V==2 & CLOSEDN,STOCK,
							                                                                                        IF(DALDARA==20 & C19V==2 & CLOSEDN,STOCK,
							                                                                                            IF(DALDARA==21 & C20V==2 & CLOSEDN,STOCK,double.NaN))))))))))))))))))));
						          AA8.Name="AA8";AA8.SetAttrs("width3,MONOSTOCK,BRUSHDodgerBlue,COLORDodgerBlue");


						       // AA9 marks state -1, falling while B1 is at or above B20, on up
						       // closes, in red, the colour of the -1 segments.
						       FormulaData AA9 =IF(DALDARA==2 & C1V==-1 & CLOSEUP,STOCK,
							                IF(DALDARA==3 & C2V==-1 & CLOSEUP,STOCK,
							                    IF(DALDARA==4 & C3V==-1 & CLOSEUP,STOCK,
                                                    IF(DALDARA==5 & C4V==-1 & CLOSEUP,STOCK,
							                            IF(DALDARA==6 & C5V==-1 & CLOSEUP,STOCK,
							                                IF(DALDARA==7 & C6V==-1 & CLOSEUP,STOCK,
							                                    IF(DALDARA==8 & C7V==-1 & CLOSEUP,STOCK,
							                                        IF(DALDARA==9 & C8V==-1 & CLOSEUP,STOCK,
							                                            IF(DALDARA==10 & C9V==-1 & CLOSEUP,STOCK,
							                                                IF(DALDARA==11 & C10V==-1 & CLOSEUP,STOCK,
							                                                    IF(DALDARA==12 & C11V==-1 & CLOSEUP,STOCK,
							                                                        IF(DALDARA==13 & C12V==-1 & CLOSEUP,STOCK,
							                                                            IF(DALDARA==14 & C13V==-1 & CLOSEUP,STOCK,
							                                                                IF(DALDARA==15 & C14V==-1 & CLOSEUP,STOCK,
							                                                                    IF(DALDARA==16 & C15V==-1 & CLOSEUP,STOCK,
							                                                                        IF(DALDARA==17 & C16V==-1 & CLOSEUP,STOCK,
							                                                                            IF(DALDARA==18 & C17V==-1 & CLOSEUP,STOCK,
							                                                                                   IF(DALDARA==19 & C18V==-1 & CLOSEUP,STOCK,
							                                                                                        IF(DALDARA==20 & C19V==-1 & CLOSEUP,STOCK,
							                                                                                            IF(DALDARA==21 & C20V==-1 & CLOSEUP,STOCK,double.NaN))))))))))))))))))));
						          AA9.Name="AA9";AA9.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORRed");
			               // AA10 is the down-close counterpart of AA9.
			               FormulaData AA10 =IF(DALDARA==2 & C1V==-1 & CLOSEDN,STOCK,
							                IF(DALDARA==3 & C2V==-1 & CLOSEDN,STOCK,
							                    IF(DALDARA==4 & C3V==-1 & CLOSEDN,STOCK,
                                                    IF(DALDARA==5 & C4V==-1 & CLOSEDN,STOCK,
							                            IF(DALDARA==6 & C5V==-1 & CLOSEDN,STOCK,
							                                IF(DALDARA==7 & C6V==-1 & CLOSEDN,STOCK,
							                                    IF(DALDARA==8 & C7V==-1 & CLOSEDN,STOCK,
							                                        IF(DALDARA==9 & C8V==-1 & CLOSEDN,STOCK,
							                                            IF(DALDARA==10 & C9V==-1 & CLOSEDN,STOCK,
							                                                IF(DALDARA==11 & C10V==-1 & CLOSEDN,STOCK,
							                                                    IF(DALDARA==12 & C11V==-1 & CLOSEDN,STOCK,
							                                                        IF(DALDARA==13 & C12V==-1 & CLOSEDN,STOCK,
							                                                            IF(DALDARA==14 & C13V==-1 & CLOSEDN,STOCK,
							                                                                IF(DALDARA==15 & C14V==-1 & CLOSEDN,STOCK,
							                                                                    IF(DALDARA==16 & C15V==-1 & CLOSEDN,STOCK,
							                                                                        IF(DALDARA==17 & C16V==-1 & CLOSEDN,STOCK,
							                                                                            IF(DALDARA==18 & C17V==-1 & CLOSEDN,STOCK,
							                                                                                   IF(DALDARA==19 & C18V==-1 & CLOSEDN,STOCK,
							                                                                                        IF(DALDARA==20 & C19V==-1 & CLOSEDN,STOCK,
							                                                                                            IF(DALDARA==21 & C20V==-1 & CLOSEDN,STOCK,double.NaN))))))))))))))))))));
   
						          // Solid red body for state -1 on down closes.
						          AA10.Name="AA10";AA10.SetAttrs("width3,MONOSTOCK,BRUSHRed,COLORRed");




			               // AA11 and AA12 cover state 1 (rising while B1 is below B20). With AA5
			               // to AA10 this gives one series per state and close direction. A state
			               // of 0 on the chosen average leaves the bar unmarked. DALDARA of 0 marks no
			               // bars at all.
			               FormulaData AA11 =IF(DALDARA==2 & C1V==1 & CLOSEUP,STOCK,
							                IF(DALDARA==3 & C2V==1 & CLOSEUP,STOCK,
							                    IF(DALDARA==4 & C3V==1 & CLOSEUP,STOCK,
                                                    IF(DALDARA==5 & C4V==1 & CLOSEUP,STOCK,
							                            IF(DALDARA==6 & C5V==1 & CLOSEUP,STOCK,
							                                IF(DALDARA==7 & C6V==1 & CLOSEUP,STOCK,
							                                    IF(DALDARA==8 & C7V==1 & CLOSEUP,STOCK,
							                                        IF(DALDARA==9 & C8V==1 & CLOSEUP,STOCK,
							                                            IF(DALDARA==10 & C9V==1 & CLOSEUP,STOCK,
							                                                IF(DALDARA==11 & C10V==1 & CLOSEUP,STOCK,
							                                                    IF(DALDARA==12 & C11V==1 & CLOSEUP,STOCK,
							                                                        IF(DALDARA==13 & C12V==1 & CLOSEUP,STOCK,
							                                                            IF(DALDARA==14 & C13V==1 & CLOSEUP,STOCK,
							                                                                IF(DALDARA==15 & C14V==1 & CLOSEUP,STOCK,
							                                                                    IF(DALDARA==16 & C15V==1 & CLOSEUP,STOCK,
							                                                                        IF(DALDARA==17 & C16V==1 & CLOSEUP,STOCK,
							                                                                            IF(DALDARA==18 & C17V==1 & CLOSEUP,STOCK,
							                                                                                   IF(DALDARA==19 & C18V==1 & CLOSEUP,STOCK,
							                                                                                        IF(DALDARA==20 & C19V==1 & CLOSEUP,STOCK,
							                                                                                            IF(DALDARA==21 & C20V==1 & CLOSEUP,STOCK,double.NaN))))))))))))))))))));
						          // AA11 draws state 1 on up closes with a blue outline and white
						          // brush, matching the blue of the state 1 segments.
						          AA11.Name="AA11";AA11.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORBlue");
			               // AA12 is the down-close counterpart, solid blue. Taken over DALDARA,
			               // state and close direction, the conditions of AA1 to AA12 exclude one
			               // another, so a bar carries at most one mark.
			               FormulaData AA12 =IF(DALDARA==2 & C1V==1 & CLOSEDN,STOCK,
							                IF(DALDARA==3 & C2V==1 & CLOSEDN,STOCK,
							                    IF(DALDARA==4 & C3V==1 & CLOSEDN,STOCK,
                                                    IF(DALDARA==5 & C4V==1 & CLOSEDN,STOCK,
							                            IF(DALDARA==6 & C5V==1 & CLOSEDN,STOCK,
							                                IF(DALDARA==7 & C6V==1 & CLOSEDN,STOCK,
							                                    IF(DALDARA==8 & C7V==1 & CLOSEDN,STOCK,
							                                        IF(DALDARA==9 & C8V==1 & CLOSEDN,STOCK,
							                                            IF(DALDARA==10 & C9V==1 & CLOSEDN,STOCK,
							                                                IF(DALDARA==11 & C10V==1 & CLOSEDN,STOCK,
							                                                    IF(DALDARA==12 & C11V==1 & CLOSEDN,STOCK,
							                                                        IF(DALDARA==13 & C12V==1 & CLOSEDN,STOCK,
							                                                            IF(DALDARA==14 & C13V==1 & CLOSEDN,STOCK,
							                                                                IF(DALDARA==15 & C14V==1 & CLOSEDN,STOCK,
							                                                                    IF(DALDARA==16 & C15V==1 & CLOSEDN,STOCK,
							                                                                        IF(DALDARA==17 & C16V==1 & CLOSEDN,STOCK,
							                                                                            IF(DALDARA==18 & C17V==1 & CLOSEDN,STOCK,
							                                                                                   IF(DALDARA==19 & C18V==1 & CLOSEDN,STOCK,
							                                                                                        IF(DALDARA==20 & C19V==1 & CLOSEDN,STOCK,
							                                                                                            IF(DALDARA==21 & C20V==1 & CLOSEDN,STOCK,double.NaN))))))))))))))))))));
						          AA12.Name="AA12";AA12.SetAttrs("width3,MONOSTOCK,BRUSHBlue,COLORBlue");

                                  // Hides the value labels of all twelve mark series, as done for
                                  // the segment lines.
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

   
                                  // Returns the drawn series together: 38 ribbon fills, 38
                                  // confirmation fills, nine band lines, eight band strips, 100
                                  // coloured segments and twelve bar marks. The averages, flags,
                                  // states and counts are not listed themselves; those the chart
                                  // needs reach it through the series built from them. A new
                                  // visible series has to be added to this array as well.
                                  return new FormulaPackage(new FormulaData[] {
                                      // cloud
 						              CLOUD1,
						              CLOUD2,
						              CLOUD3,
						              CLOUD4,
						              CLOUD5,
						              CLOUD6,
						              CLOUD7,
						              CLOUD8,
						              CLOUD9,
						              CLOUD10,
						              CLOUD11,
						              CLOUD12,
						              CLOUD13,
						              CLOUD14,
						              CLOUD15,
						              CLOUD16,
						              CLOUD17,
						              CLOUD18,
						              CLOUD19,
						              CLOUD20,
						              CLOUD21,
						              CLOUD22,
						              CLOUD23,
						              CLOUD24,
						              CLOUD25,
						              CLOUD26,
						              CLOUD27,
						              CLOUD28,
						              CLOUD29,
						              CLOUD30,
						              CLOUD31,
						              CLOUD32,
						              CLOUD33,
						              CLOUD34,
						              CLOUD35,
						              CLOUD36,
						              CLOUD37,
						              CLOUD38,
                                     // confirmation cloud
 						              CLOUDC1,
						              CLOUDCC1,
						              CLOUDC2,
						              CLOUDCC2,
						              CLOUDC3,
						              CLOUDCC3,
						              CLOUDC4,
						              CLOUDCC4,
						              CLOUDC5,
						              CLOUDCC5,
						              CLOUDC6,
						              CLOUDCC6,
						              CLOUDC7,
						              CLOUDCC7,
						              CLOUDC8,
						              CLOUDCC8,
						              CLOUDC9,
						              CLOUDCC9,
						              CLOUDC10,
						              CLOUDCC10,
						              CLOUDC11,
						              CLOUDCC11,
						              CLOUDC12,
						              CLOUDCC12,
						              CLOUDC13,
						              CLOUDCC13,
						              CLOUDC14,
						              CLOUDCC14,
						              CLOUDC15,
						              CLOUDCC15,
						              CLOUDC16,
						              CLOUDCC16,
						              CLOUDC17,
						              CLOUDCC17,
						              CLOUDC18,
						              CLOUDCC18,
						              CLOUDC19,
						              CLOUDCC19,
                                     
                                     // ATR bands
						              UB4,
						              UB3,
						              UB2,
						              UB1,
						              CEN,
						              LB1,
						              LB2,
						              LB3,
						              LB4,
						              ABAND1,
						              ABAND2,
						              ABAND3,
						              ABAND4,
						              BBAND1,
						              BBAND2,
						              BBAND3,
						              BBAND4,

                                       // cloud colored results
						              C1VP2,
						              C1VM2,
						              C1VP1,
						              C1VM1,
						              C1VZ,

						              C2VP2,
						              C2VM2,
						              C2VP1,
						              C2VM1,
						              C2VZ,

						              C3VP2,
						              C3VM2,
						              C3VP1,
						              C3VM1,
						              C3VZ,

						              C4VP2,
						              C4VM2,
						              C4VP1,
						              C4VM1,
						              C4VZ,

						              C5VP2,
						              C5VM2,
						              C5VP1,
						              C5VM1,
						              C5VZ,

						              C6VP2,
						              C6VM2,
						              C6VP1,
						              C6VM1,
						              C6VZ,

						              C7VP2,
						              C7VM2,
						              C7VP1,
						              C7VM1,
						              C7VZ,

						              C8VP2,
						              C8VM2,
						              C8VP1,
						              C8VM1,
						              C8VZ,

						              C9VP2,
						              C9VM2,
						              C9VP1,
						              C9VM1,
						              C9VZ,


						              C10VP2,
						              C10VM2,
						              C10VP1,
						              C10VM1,
						              C10VZ,

						              C11VP2,
						              C11VM2,
						              C11VP1,
						              C11VM1,
						              C11VZ,

						              C12VP2,
						              C12VM2,
						              C12VP1,
						              C12VM1,
						              C12VZ,

						              C13VP2,
						              C13VM2,
						              C13VP1,
						              C13VM1,
						              C13VZ,

						              C14VP2,
						              C14VM2,
						              C14VP1,
						              C14VM1,
						              C14VZ,

						              C15VP2,
						              C15VM2,
						              C15VP1,
						              C15VM1,
						              C15VZ,

						              C16VP2,
						              C16VM2,
						              C16VP1,
						              C16VM1,
						              C16VZ,

						              C17VP2,
						              C17VM2,
						              C17VP1,
						              C17VM1,
						              C17VZ,

						              C18VP2,
						              C18VM2,
						              C18VP1,
						              C18VM1,
						              C18VZ,

						              C19VP2,
						              C19VM2,
						              C19VP1,
						              C19VM1,
						              C19VZ,

						              C20VP2,
						              C20VM2,
						              C20VP1,
						              C20VM1,
						              C20VZ,

						              //confirmation signals that use band results        
						              AA1,
						              AA2,
						              AA3,
						              AA4,
						              AA5,
						              AA6,
						              AA7,
						              AA8, 
                                      AA9, AA10, AA11, AA12 
                                  }, 
                              "");

                               
        }

        /// <summary>
        /// Short name reported for the formula, which differs from the class name.
        /// </summary>
        public override string LongName
        {
            get { return "Clouds"; }
        }

        /// <summary>
        /// Empty description. Any text put here falls under the rule on # signs noted at the
        /// namespace.
        /// </summary>
        public override string Description
        {
            get { return "";  }
        }
    }

  

     
}
