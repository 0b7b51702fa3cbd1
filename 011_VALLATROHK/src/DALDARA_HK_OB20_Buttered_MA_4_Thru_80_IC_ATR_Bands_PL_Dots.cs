/*
 * Builds a chart overlay from price bars: eight ATR-scaled bands around a twice-smoothed
 * typical-price average, Tenkan, Kijun, Chikou and Senkou lines with shaded regions, a short
 * three-bar average with its lagged copy, and recoloured price bars. The constructor registers the
 * parameters, and Run reads the fields BBN, TENKANPERIOD, KIJUNPERIOD, CHIKOU_PLT and DALDARA. Run
 * first stores the data provider and then builds each series from earlier ones in order. Twenty
 * Butterworth filters give rising flags and a tally, and DALDARA decides which of sixteen marker
 * series can show bars. Every marker series is NaN on bars its test rejects, so only one mode's
 * markers can appear at a time.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// All computation happens in Run, which derives every series from the bars; the constructor
    /// only declares parameters.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_Buttered_MA_4_Thru_80_IC_ATR_Bands_PL_Dots: FormulaBase
    {
		/// <summary>
		/// Length of the typical-price average behind MID, and so behind Base and every ATR band.
		/// </summary>
		public double BBN;
		public double P1;
		public double P2;
		/// <summary>
		/// Window for the Tenkan midpoint of the highest high and lowest low.
		/// </summary>
		public double TENKANPERIOD;
		/// <summary>
		/// Drives the Kijun window, the Senkou and Chikou shifts, and, doubled, the Senkou B
		/// window.
		/// </summary>
		public double KIJUNPERIOD;
		/// <summary>
		/// Run only compares this with 0: 0 makes Chikou NaN on every bar, and any other value
		/// plots it.
		/// </summary>
		public double CHIKOU_PLT;
		/// <summary>
		/// Marker mode, matched by exact equality against 1 through 23; a fractional value such as
		/// 2.5 matches no branch and draws no markers.
		/// </summary>
		public double DALDARA;
        /// <summary>
        /// Only declares parameters; nothing is computed until Run.
        /// </summary>
        public DALDARA_HK_OB20_Buttered_MA_4_Thru_80_IC_ATR_Bands_PL_Dots()
        {
			// 20
			AddParam("BBN",     "60",  "10" , "100",  "",  FormulaParamType.Normal);
			
			// DALDARA
			AddParam("P1",   "1",  ".8" , "3",  "",  FormulaParamType.Normal);
			AddParam("P2",   "2", "1.8" , "4",  "",  FormulaParamType.Normal);
			
			// Ichimoku
			AddParam("TenkanPeriod",   "9",   "0" , "100",  "",  FormulaParamType.Normal);
			AddParam("KijunPeriod",   "26",   "0" , "100",  "",  FormulaParamType.Normal);
			AddParam("Chikou_Plt",     "0",   "0" , "1" ,  "",  FormulaParamType.Normal);
			// DALDARA selects the marker mode. 1 to 21 use the filter tally or a single filter, 22
			// uses the DD band and 23 uses Tenkan/Kijun. 0 draws no markers.
			AddParam("DALDARA",     "2",  "0" , "23",  "",  FormulaParamType.Normal);
        }

        /// <summary>
        /// Builds each plotted series by composing whole-series operations and returns a chosen
        /// subset. REF(x, n) below takes x from n bars earlier, and a negative n takes it from
        /// later bars.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP) {
            // Stored before any price series such as H, L, C, OPEN or CLOSE is used below, because
            // those are read through the base class.
            DataProvider = DP;
            
			// MA
			FormulaData MIDi0 = REF(MA((H+L+C)/3 , BBN), 1);
			// MID is the BBN-bar average of the typical price (H+L+C)/3 taken one bar back, so bar
			// i carries the average ending at bar i-1.
			MIDi0.Name = "MID";
			MIDi0.SetAttrs("Width3,ColorBlue");
			
			// Base smooths MID again over a fixed 60 bars, independent of BBN, and is the centre
			// of all eight ATR bands.
			FormulaData Basei0 = MA(MIDi0, 60);
			Basei0.Name = "Base";
			
			
			// ATR bands (Buttered_MA)
			FormulaData Ai0 = 1 * ATR(10);
			// A is the 10-bar ATR; the factor 1 leaves it unscaled.
			Ai0.Name = "A";
			
			// TR averages A over 60 bars, so band width reacts slowly to changes in volatility.
			FormulaData TRi0 = MA(Ai0, 60);
			TRi0.Name = "TR";


            // Bands sit symmetrically at 1.618, 2.618, 4.25 and 6.85 times TR from Base. With Base
            // 100 and TR 2, UB1 to UB4 are 103.236, 105.236, 108.5 and 113.7, and LB1 to LB4
            // mirror them at 96.764, 94.764, 91.5 and 86.3.
            FormulaData UB4i0 = Basei0 + 6.85 * TRi0;
            UB4i0.Name = "UB4";
            UB4i0.SetAttrs("width2,colorGray"); 
            SETTEXTVISIBLE(UB4i0, false ); 

            FormulaData UB3i0 = Basei0 + 4.25 * TRi0;
			UB3i0.Name = "UB3";
			UB3i0.SetAttrs("width2,ColorOrange"); 
			SETTEXTVISIBLE(UB3i0, false ); 

            FormulaData UB2i0 = Basei0 + 2.618 * TRi0;
            UB2i0.Name = "UB2";
            UB2i0.SetAttrs("width2,ColorGray"); 
            SETTEXTVISIBLE(UB2i0, false ); 

			FormulaData UB1i0 = Basei0 + 1.618 * TRi0;
			UB1i0.Name = "UB1";
			UB1i0.SetAttrs("width2,ColorOrange"); 
			SETTEXTVISIBLE(UB1i0, false ); 

			// Cen plots the band centre from a clone of Base, styled wider than the bands.
			FormulaData Centeri0 = Basei0.Clone();
			Centeri0.Name = "Cen";
			Centeri0.SetAttrs("Width3,ColorBlue");
			SETTEXTVISIBLE(Centeri0, false ); 

			// Lower bands subtract the same multiples that the upper bands add, so each LB mirrors
			// the UB of the same number about Base.
			FormulaData LB1i0 = Basei0 - 1.618 * TRi0;
			LB1i0.Name = "LB1";
			LB1i0.SetAttrs("width2,ColorOrange"); 
			SETTEXTVISIBLE(LB1i0, false ); 

            FormulaData LB2i0 = Basei0 - 2.618 * TRi0;
            LB2i0.Name = "LB2";
            LB2i0.SetAttrs("width2,ColorGray"); 
            SETTEXTVISIBLE(LB2i0, false ); 

			FormulaData LB3i0 = Basei0 - 4.25 * TRi0;
			LB3i0.Name = "LB3";
			LB3i0.SetAttrs("width2,ColorOrange"); 
			SETTEXTVISIBLE(LB3i0, false ); 

            FormulaData LB4i0 = Basei0 - 6.85 * TRi0;
            LB4i0.Name = "LB4";
            LB4i0.SetAttrs("width2,ColorGray"); 
            SETTEXTVISIBLE(LB4i0, false ); 
			
			
			// Ichimoku
			FormulaData Tenkani0 = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
			Tenkani0.Name = "Tenkan";
			Tenkani0.SetAttrs("ColorCyan");
			
			// Kijun takes the same midpoint over KIJUNPERIOD bars, so with the registered 9 and 26
			// it moves more slowly than Tenkan.
			FormulaData Kijuni0 = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
			Kijuni0.Name = "Kijun";
			Kijuni0.SetAttrs("ColorMagenta");
			
			// CHIKOU_PLT is one number for the whole run, so the IF makes the whole series NaN
			// when it is 0. Otherwise each bar shows the close from KIJUNPERIOD bars later; with a
			// period of 26, bar 100 shows the close of bar 126.
			FormulaData Chikoui0 = IF(CHIKOU_PLT == 0, Double.NaN, REF(C, -KIJUNPERIOD));
			Chikoui0.Name = "Chikou";
			Chikoui0.SetAttrs("ColorBlack");
			
			// MnTK and MxTK are the lower and upper of Tenkan and Kijun on each bar; the first two
			// fills and mode 23 compare against them.
			FormulaData MnTki0 = MIN( Tenkani0 , Kijuni0); 
			MnTki0.Name = "MnTK";

			FormulaData MxTki0  = MAX( Tenkani0 , Kijuni0);
			MxTki0.Name = "MxTK";

			// BLTK and BRTK split bars by Tenkan against Kijun, and ties go to BLTK.
			FormulaData BLTKi0= (Tenkani0 >= Kijuni0);
			BLTKi0.Name = "BLTK";

			FormulaData BRTKi0= (Tenkani0 < Kijuni0);
			BRTKi0.Name = "BRTK";

			// SenkouA is the average of Tenkan and Kijun as they stood KIJUNPERIOD bars earlier.
			FormulaData SenkouAi0 = REF((Tenkani0 + Kijuni0) / 2, KIJUNPERIOD);
			SenkouAi0.Name = "SenkouA";
			SenkouAi0.SetAttrs("colorBlue");
			
			// SenkouB takes the high-low midpoint over twice KIJUNPERIOD bars (52 with a period of
			// 26) and shifts it back KIJUNPERIOD bars, like SenkouA.
			FormulaData SenkouBi0 = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
			SenkouBi0.Name = "SenkouB";
			SenkouBi0.SetAttrs("Colorred");
			
			// Lower and upper edge of the Senkou pair on each bar, used by the FILLRGNG and
			// FILLRGNR tests.
			FormulaData MnSABi0  = MIN( SenkouAi0 , SenkouBi0); 
			MnSABi0.Name = "MnSAB";

			FormulaData MxSABi0  = MAX( SenkouAi0 , SenkouBi0);
			MxSABi0.Name = "MxSAB";

			// Same tie rule as BLTK: equal Senkou values count toward BLSAB.
			FormulaData BLSABi0= (SenkouAi0 >= SenkouBi0);
			BLSABi0.Name = "BLSAB";

			FormulaData BRSABi0= (SenkouAi0 < SenkouBi0);
			BRSABi0.Name = "BRSAB";
			
			// FILLRGN shades between its two series on bars where the condition holds. This fill
			// covers bars where even the lower of Tenkan and Kijun is above the upper Senkou line,
			// and it shades between MnTK and MxSAB.
			FormulaData FILLRGNGi0 = FILLRGN( MnTki0 > MxSABi0 ,MnTki0 , MxSABi0);
            FILLRGNGi0.SetAttrs("Brush#307FFF00");
			
			// Mirror of the fill above: both Tenkan and Kijun are under the lower Senkou line,
			// shaded between MxTK and MnSAB. Bars where the pair overlaps the Senkou range get
			// neither fill.
			FormulaData FILLRGNRi0 = FILLRGN( MxTki0 < MnSABi0 ,MxTki0 , MnSABi0);
            FILLRGNRi0.SetAttrs("Brush#30F4A460");

            // FILLRGNB and FILLRGNM shade the Senkou gap according to which line is on top. The
            // strict comparisons leave bars with equal Senkou values unshaded.
            FormulaData FILLRGNBi0 = FILLRGN( SenkouAi0 > SenkouBi0 ,SenkouAi0 , SenkouBi0);
            FILLRGNBi0.SetAttrs("Brush#300000FF");

            FormulaData FILLRGNMi0 = FILLRGN( SenkouBi0 > SenkouAi0 ,SenkouAi0 , SenkouBi0);
            FILLRGNMi0.SetAttrs("Brush#30FF0000");

            // Same split for Tenkan against Kijun. Equal values get neither fill, unlike the >=
            // tie rule of BLTK.
            FormulaData FILLRGNCi0 = FILLRGN( Tenkani0 > Kijuni0 ,Tenkani0 , Kijuni0);
            FILLRGNCi0.SetAttrs("Brush#3500FFFF");

            FormulaData FILLRGNYi0 = FILLRGN( Kijuni0 > Tenkani0 ,Tenkani0 , Kijuni0);
		    FILLRGNYi0.SetAttrs("Brush#30FF00FF");

            SETTEXTVISIBLE(Tenkani0, false);
            SETTEXTVISIBLE(Kijuni0, false);
            SETTEXTVISIBLE(Chikoui0, false);
            SETTEXTVISIBLE(SenkouAi0, false);
            SETTEXTVISIBLE(SenkouBi0, false);

            // 4-MAs
            
            FormulaData DDi0 = REF(MA((H+L+C)/3 , 3), 1);
            DDi0.Name = "DD";
            DDi0.SetAttrs("Width2,ColorDarkGreen");
			
            FormulaData DD1i0 = REF(DDi0, 1);
            DD1i0.Name = "DD1";
            DD1i0.SetAttrs("Width2,ColorDarkGreen");

            // WD is the 15-bar counterpart, also one bar back; it is plotted, and no marker test
            // reads it.
            FormulaData WDi0 = REF(MA((H+L+C)/3 , 15), 1);
            WDi0.Name = "WD";
            WDi0.SetAttrs("Width3,ColorRed");

            // PLmx and PLmn bound the DD/DD1 pair and are the thresholds of mode 22. With DD 101
            // and DD1 99, PLmx is 101 and PLmn is 99.
            FormulaData PLmxi0 = MAX( DDi0 , DD1i0); 
			PLmxi0.Name = "PLmx";

			FormulaData PLmni0 = MIN( DDi0 , DD1i0); 
			PLmni0.Name = "PLmn";

            SETTEXTVISIBLE(DDi0, false);
            SETTEXTVISIBLE(DD1i0, false);
            SETTEXTVISIBLE(WDi0, false);
			
			// Shades DD against DD1 by direction; the strict comparisons leave bars where DD
			// equals DD1 unshaded.
			FormulaData FILLRGN4Ai0 = FILLRGN( DDi0 > DD1i0 ,DDi0 ,DD1i0);
            FILLRGN4Ai0.SetAttrs("Brush#5000FF00");

            FormulaData FILLRGN4Bi0 = FILLRGN( DDi0 < DD1i0 ,DDi0 ,DD1i0);
		    FILLRGN4Bi0.SetAttrs("Brush#80008000");

		    // 20-Butter
            FormulaData B1i0 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,4); 
            B1i0.Name =  "B1";  

            FormulaData B2i0 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,8); 
            B2i0.Name =  "B2";  

            FormulaData B3i0 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,12); 
            B3i0.Name =  "B3";    

            FormulaData B4i0 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,16); 
            B4i0.Name =  "B4";    

            FormulaData B5i0 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,20); 
            B5i0.Name =  "B5";    

            FormulaData B6i0 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,24); 
            B6i0.Name =  "B6";    

            FormulaData B7i0 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,28); 
            B7i0.Name =  "B7";    

            FormulaData B8i0 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,32); 
            B8i0.Name =  "B8";    

            FormulaData B9i0 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,36); 
            B9i0.Name =  "B9";    

            FormulaData B10i0 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,40); 
            B10i0.Name =  "B10";    

            FormulaData B11i0 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,44); 
            B11i0.Name =  "B11";    

            FormulaData B12i0 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,48); 
            B12i0.Name =  "B12";    

            FormulaData B13i0 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,52); 
            B13i0.Name =  "B13";    

            FormulaData B14i0 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,56); 
            B14i0.Name =  "B14";    

            FormulaData B15i0 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,60); 
            B15i0.Name =  "B15";    

            FormulaData B16i0 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,64); 
            B16i0.Name =  "B16";    

            FormulaData B17i0 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,68); 
            B17i0.Name =  "B17";    

            FormulaData B18i0 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,72); 
            B18i0.Name =  "B18";   

            FormulaData B19i0 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,76); 
            B19i0.Name =  "B19";    

            FormulaData B20i0 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,80); 
            B20i0.Name =  "B20";    
       

            // Ak is 1 when Bk did not fall from the prior bar and 0 when it fell, so a flat filter
            // counts as rising.
            FormulaData A1i0 = IF(B1i0 >= REF(B1i0, 1) , 1, 0);
            A1i0.Name = "A1";

            FormulaData A2i0 = IF(B2i0 >= REF(B2i0, 1) , 1, 0);
            A2i0.Name = "A2";

            FormulaData A3i0 = IF(B3i0 >= REF(B3i0, 1) , 1, 0);
            A3i0.Name = "A3";

            FormulaData A4i0 = IF(B4i0 >= REF(B4i0, 1) , 1, 0);
            A4i0.Name = "A4";

            FormulaData A5i0 = IF(B5i0 >= REF(B5i0, 1) , 1, 0);
            A5i0.Name = "A5";

            FormulaData A6i0 = IF(B6i0 >= REF(B6i0, 1) , 1, 0);
            A6i0.Name = "A6";

            FormulaData A7i0 = IF(B7i0 >= REF(B7i0, 1) , 1, 0);
            A7i0.Name = "A7";

            FormulaData A8i0 = IF(B8i0 >= REF(B8i0, 1) , 1, 0);
            A8i0.Name = "A8";

            FormulaData A9i0 = IF(B9i0 >= REF(B9i0, 1) , 1, 0);
            A9i0.Name = "A9";

            FormulaData A10i0 = IF(B10i0 >= REF(B10i0, 1) , 1, 0);
            A10i0.Name = "A10";

            FormulaData A11i0 = IF(B11i0 >= REF(B11i0, 1) , 1, 0);
            A11i0.Name = "A11";

            FormulaData A12i0 = IF(B12i0 >= REF(B12i0, 1) , 1, 0);
            A12i0.Name = "A12";

            FormulaData A13i0 = IF(B13i0 >= REF(B13i0, 1) , 1, 0);
            A13i0.Name = "A13";

            FormulaData A14i0 = IF(B14i0 >= REF(B14i0, 1) , 1, 0);
            A14i0.Name = "A14";

            FormulaData A15i0 = IF(B15i0 >= REF(B15i0, 1) , 1, 0);
            A15i0.Name = "A15";

            FormulaData A16i0 = IF(B16i0 >= REF(B16i0, 1) , 1, 0);
            A16i0.Name = "A16";

            FormulaData A17i0 = IF(B17i0 >= REF(B17i0, 1) , 1, 0);
            A17i0.Name = "A17";

            FormulaData A18i0 = IF(B18i0 >= REF(B18i0, 1) , 1, 0);
            A18i0.Name = "A18";

            FormulaData A19i0 = IF(B19i0 >= REF(B19i0, 1) , 1, 0);
            A19i0.Name = "A19";

            FormulaData A20i0 = IF(B20i0 >= REF(B20i0, 1) , 1, 0);
            A20i0.Name = "A20";

            // Total counts the filters that did not fall, from 0 to 20. If 14 filters rose or
            // held, Total is 14; a drop to 12 on the next bar sends mode 1 to the AA1/AA2 pair.
            FormulaData Totali0 =   A1i0 +  A2i0 +  A3i0 +  A4i0 +  A5i0 +  A6i0 +  A7i0 +  A8i0 +  A9i0 +  A10i0 +  A11i0 +  A12i0 +  A13i0 +  A14i0 +  A15i0 +  A16i0 +  A17i0 +  A18i0 +  A19i0 +  A20i0;
            Totali0.Name  =   "Total";
            Totali0.SetAttrs("Width3,ColorBlack");
            
            FormulaData TotalAi0 =    MA(Totali0,5);
            TotalAi0.Name  =   "TotalA";
            TotalAi0.SetAttrs("Width3,ColorRed");
            
            // Closeup and CloseDn are complementary, and an unchanged close counts as up.
            FormulaData Closeupi0 = (CLOSE >= REF(CLOSE, 1));
			Closeupi0.Name = "Closeup";
			
			FormulaData CloseDni0 = (CLOSE <  REF(CLOSE, 1));
			CloseDni0.Name = "CloseDn";
			

            // Bar colouring for modes 1 to 21. Mode 1 tests whether the tally of rising filters
            // fell from the prior bar. Modes 2 to 21 each test a single filter, A(DALDARA-1). So DALDARA 5
            // reads A4, which is the 16-period filter. Any other DALDARA value, including 0, 22 and
            // 23, falls through to NaN and draws no bar here.
            FormulaData AA1i0 = IF( DALDARA == 1 & Totali0 < REF(Totali0, 1) & Closeupi0 , STOCK,
                                IF( DALDARA == 2 & A1i0 == (0) & Closeupi0 , STOCK, 
                                IF( DALDARA == 3 & A2i0 == (0) & Closeupi0 , STOCK,
                                IF( DALDARA == 4 & A3i0 == (0) & Closeupi0 , STOCK,
                                IF( DALDARA == 5 & A4i0 == (0) & Closeupi0 , STOCK,
                                IF( DALDARA == 6 & A5i0 == (0) & Closeupi0 , STOCK,
                                IF( DALDARA == 7 & A6i0 == (0) & Closeupi0 , STOCK,
                                IF( DALDARA == 8 & A7i0 == (0) & Closeupi0 , STOCK,
                                IF( DALDARA == 9 & A8i0 == (0) & Closeupi0 , STOCK,
                                IF( DALDARA == 10 & A9i0 == (0) & Closeupi0 , STOCK, 
                                IF( DALDARA == 11 & A10i0 == (0) & Closeupi0 , STOCK,
                                IF( DALDARA == 12 & A11i0 == (0) & Closeupi0 , STOCK,
                                IF( DALDARA == 13 & A12i0 == (0) & Closeupi0 , STOCK,
                                IF( DALDARA == 14 & A13i0 == (0) & Closeupi0 , STOCK,
                                IF( DALDARA == 15 & A14i0 == (0) & Closeupi0 , STOCK,
                                IF( DALDARA == 16 & A15i0 == (0) & Closeupi0 , STOCK,
                                IF( DALDARA == 17 & A16i0 == (0) & Closeupi0 , STOCK,
                                IF( DALDARA == 18 & A17i0 == (0) & Closeupi0 , STOCK,
                                IF( DALDARA == 19 & A18i0 == (0) & Closeupi0 , STOCK,
                                IF( DALDARA == 20 & A19i0 == (0) & Closeupi0 , STOCK,
                                IF( DALDARA == 21 & A20i0 == (0) & Closeupi0 , STOCK, 
                                                                            Double.NaN)))))))))))))))))))));
            // AA1 to AA4 form a grid. AA1/AA2 take bars where the chosen test reads falling (tally
            // down, or flag 0), and AA3/AA4 take bars where it reads rising (tally held or up, or
            // flag 1); each pair is split by close direction. DALDARA == n is a plain bool, so a
            // mismatched mode makes its branch false on every bar.
            AA1i0.Name ="AA1";
            // Up-close marker series use a white brush, and down-close ones use a brush in their
            // line colour; the same pattern holds for every marker series below.
            AA1i0.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed"); 
            
			// Same branches as AA1 but with CloseDn, so a bar can land in AA1 or AA2, never both.
			FormulaData AA2i0 = IF( DALDARA == 1 & Totali0 < REF(Totali0, 1) & CloseDni0 , STOCK,
                                IF( DALDARA == 2 & A1i0 == (0) & CloseDni0 , STOCK, 
                                IF( DALDARA == 3 & A2i0 == (0) & CloseDni0 , STOCK,
                                IF( DALDARA == 4 & A3i0 == (0) & CloseDni0 , STOCK,
                                IF( DALDARA == 5 & A4i0 == (0) & CloseDni0 , STOCK,
                                IF( DALDARA == 6 & A5i0 == (0) & CloseDni0 , STOCK,
                                IF( DALDARA == 7 & A6i0 == (0) & CloseDni0 , STOCK,
                                IF( DALDARA == 8 & A7i0 == (0) & CloseDni0 , STOCK,
                                IF( DALDARA == 9 & A8i0 == (0) & CloseDni0 , STOCK,
                                IF( DALDARA == 10 & A9i0 == (0) & CloseDni0 , STOCK, 
                                IF( DALDARA == 11 & A10i0 == (0) & CloseDni0 , STOCK,
                                IF( DALDARA == 12 & A11i0 == (0) & CloseDni0 , STOCK,
                                IF( DALDARA == 13 & A12i0 == (0) & CloseDni0 , STOCK,
                                IF( DALDARA == 14 & A13i0 == (0) & CloseDni0 , STOCK,
                                IF( DALDARA == 15 & A14i0 == (0) & CloseDni0 , STOCK,
                                IF( DALDARA == 16 & A15i0 == (0) & CloseDni0 , STOCK,
                                IF( DALDARA == 17 & A16i0 == (0) & CloseDni0 , STOCK,
                                IF( DALDARA == 18 & A17i0 == (0) & CloseDni0 , STOCK,
                                IF( DALDARA == 19 & A18i0 == (0) & CloseDni0 , STOCK,
                                IF( DALDARA == 20 & A19i0 == (0) & CloseDni0 , STOCK,
                                IF( DALDARA == 21 & A20i0 == (0) & CloseDni0 , STOCK, 
                                                                            Double.NaN)))))))))))))))))))));
            AA2i0.Name ="AA2";
            AA2i0.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed"); 
            
            // Complement of AA1's tests: mode 1 needs Total at or above its prior value, and modes
            // 2 to 21 need the chosen flag to be 1. With DALDARA 5 and A4 = 1 on an up close, the
            // bar goes here.
            FormulaData AA3i0 = IF( DALDARA == 1 & Totali0 >= REF(Totali0, 1) & Closeupi0 , STOCK,
                                IF( DALDARA == 2 & A1i0 == (1) & Closeupi0 , STOCK, 
                                IF( DALDARA == 3 & A2i0 == (1) & Closeupi0 , STOCK,
                                IF( DALDARA == 4 & A3i0 == (1) & Closeupi0 , STOCK,
                                IF( DALDARA == 5 & A4i0 == (1) & Closeupi0 , STOCK,
                                IF( DALDARA == 6 & A5i0 == (1) & Closeupi0 , STOCK,
                                IF( DALDARA == 7 & A6i0 == (1) & Closeupi0 , STOCK,
                                IF( DALDARA == 8 & A7i0 == (1) & Closeupi0 , STOCK,
                                IF( DALDARA == 9 & A8i0 == (1) & Closeupi0 , STOCK,
                                IF( DALDARA == 10 & A9i0 == (1) & Closeupi0 , STOCK, 
                                IF( DALDARA == 11 & A10i0 == (1) & Closeupi0 , STOCK,
                                IF( DALDARA == 12 & A11i0 == (1) & Closeupi0 , STOCK,
                                IF( DALDARA == 13 & A12i0 == (1) & Closeupi0 , STOCK,
                                IF( DALDARA == 14 & A13i0 == (1) & Closeupi0 , STOCK,
                                IF( DALDARA == 15 & A14i0 == (1) & Closeupi0 , STOCK,
                                IF( DALDARA == 16 & A15i0 == (1) & Closeupi0 , STOCK,
                                IF( DALDARA == 17 & A16i0 == (1) & Closeupi0 , STOCK,
                                IF( DALDARA == 18 & A17i0 == (1) & Closeupi0 , STOCK,
                                IF( DALDARA == 19 & A18i0 == (1) & Closeupi0 , STOCK,
                                IF( DALDARA == 20 & A19i0 == (1) & Closeupi0 , STOCK,
                                IF( DALDARA == 21 & A20i0 == (1) & Closeupi0 , STOCK, 
                                                                            Double.NaN)))))))))))))))))))));
            AA3i0.Name ="AA3";
            AA3i0.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue"); 
            
            // Down-close twin of AA3, completing the four combinations.
            FormulaData AA4i0 = IF( DALDARA == 1 & Totali0 >= REF(Totali0, 1) & CloseDni0 , STOCK,
                                IF( DALDARA == 2 & A1i0 == (1) & CloseDni0 , STOCK,
                                IF( DALDARA == 3 & A2i0 == (1) & CloseDni0 , STOCK,
                                IF( DALDARA == 4 & A3i0 == (1) & CloseDni0 , STOCK,
                                IF( DALDARA == 5 & A4i0 == (1) & CloseDni0 , STOCK,
                                IF( DALDARA == 6 & A5i0 == (1) & CloseDni0 , STOCK,
                                IF( DALDARA == 7 & A6i0 == (1) & CloseDni0 , STOCK,
                                IF( DALDARA == 8 & A7i0 == (1) & CloseDni0 , STOCK,
                                IF( DALDARA == 9 & A8i0 == (1) & CloseDni0 , STOCK,
                                IF( DALDARA == 10 & A9i0 == (1) & CloseDni0 , STOCK,
                                IF( DALDARA == 11 & A10i0 == (1) & CloseDni0 , STOCK,
                                IF( DALDARA == 12 & A11i0 == (1) & CloseDni0 , STOCK,
                                IF( DALDARA == 13 & A12i0 == (1) & CloseDni0 , STOCK,
                                IF( DALDARA == 14 & A13i0 == (1) & CloseDni0 , STOCK,
                                IF( DALDARA == 15 & A14i0 == (1) & CloseDni0 , STOCK,
                                IF( DALDARA == 16 & A15i0 == (1) & CloseDni0 , STOCK,
                                IF( DALDARA == 17 & A16i0 == (1) & CloseDni0 , STOCK,
                                IF( DALDARA == 18 & A17i0 == (1) & CloseDni0 , STOCK,
                                IF( DALDARA == 19 & A18i0 == (1) & CloseDni0 , STOCK,
                                IF( DALDARA == 20 & A19i0 == (1) & CloseDni0 , STOCK,
                                IF( DALDARA == 21 & A20i0 == (1) & CloseDni0 , STOCK, 
                                                                            Double.NaN)))))))))))))))))))));
            AA4i0.Name ="AA4";
            AA4i0.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue"); 
            
            // Mode 22 splits the close three ways against the DD band: below PLmn in AA5/AA6, at
            // or above PLmx in AA7/AA8, and in between in AA9/AA10. With PLmn 99 and PLmx 101, a
            // close of 98 is red, 101 is blue and 100 is gold.
            FormulaData AA5i0 = IF( DALDARA == 22 & CLOSE < PLmni0 & Closeupi0 , STOCK, Double.NaN);
            AA5i0.Name ="AA5";
            AA5i0.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed"); 
            
            FormulaData AA6i0 = IF( DALDARA == 22 & CLOSE < PLmni0 & CloseDni0 , STOCK, Double.NaN);
            AA6i0.Name ="AA6";
            AA6i0.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed"); 
            
            // Equality with PLmx counts as blue, because this test uses >=.
            FormulaData AA7i0 = IF( DALDARA == 22 & CLOSE >= PLmxi0 & Closeupi0 , STOCK, Double.NaN);
            AA7i0.Name ="AA7";
            AA7i0.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue"); 
            
			FormulaData AA8i0 = IF( DALDARA == 22 & CLOSE >= PLmxi0 & CloseDni0 , STOCK, Double.NaN);
            AA8i0.Name ="AA8";
            AA8i0.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue"); 
            
            // A close exactly on PLmn, below PLmx, is gold.
            FormulaData AA9i0 = IF( DALDARA == 22 & CLOSE >= PLmni0 & CLOSE < PLmxi0 & Closeupi0 , STOCK, Double.NaN);
            AA9i0.Name ="AA9";
            AA9i0.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold"); 
            
			FormulaData AA10i0 = IF( DALDARA == 22 & CLOSE >= PLmni0 & CLOSE < PLmxi0 & CloseDni0 , STOCK, Double.NaN);
            AA10i0.Name ="AA10";
            AA10i0.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold"); 
            
            // Mode 23 uses the same three-way split as mode 22, but against the lower and upper of
            // Tenkan and Kijun. A close equal to MnTK, below MxTK, is gold here too.
            FormulaData AA11i0 = IF( DALDARA == 23 & CLOSE < MnTki0 & Closeupi0 , STOCK, Double.NaN);
            AA11i0.Name ="AA11";
            AA11i0.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed"); 
            
            FormulaData AA12i0 = IF( DALDARA == 23 & CLOSE < MnTki0 & CloseDni0 , STOCK, Double.NaN);
            AA12i0.Name ="AA12";
            AA12i0.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed"); 
            
            // As in mode 22, a close equal to MxTK goes to the blue pair.
            FormulaData AA13i0 = IF( DALDARA == 23 & CLOSE >= MxTki0 & Closeupi0 , STOCK, Double.NaN);
            AA13i0.Name ="AA13";
            AA13i0.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue"); 
            
			FormulaData AA14i0 = IF( DALDARA == 23 & CLOSE >= MxTki0 & CloseDni0 , STOCK, Double.NaN);
            AA14i0.Name ="AA14";
            AA14i0.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue"); 
            
            FormulaData AA15i0 = IF( DALDARA == 23 & CLOSE >= MnTki0 & CLOSE < MxTki0 & Closeupi0 , STOCK, Double.NaN);
            AA15i0.Name ="AA15";
            AA15i0.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold"); 
            
			FormulaData AA16i0 = IF( DALDARA == 23 & CLOSE >= MnTki0 & CLOSE < MxTki0 & CloseDni0 , STOCK, Double.NaN);
            AA16i0.Name ="AA16";
            AA16i0.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold"); 


            // All sixteen marker series get the same SETTEXTVISIBLE(false) treatment as the bands
            // and lines above.
            SETTEXTVISIBLE(AA1i0, false ); 
            SETTEXTVISIBLE(AA2i0, false ); 
            SETTEXTVISIBLE(AA3i0, false ); 
            SETTEXTVISIBLE(AA4i0, false ); 
            SETTEXTVISIBLE(AA5i0, false ); 
            SETTEXTVISIBLE(AA6i0, false ); 
            SETTEXTVISIBLE(AA7i0, false ); 
            SETTEXTVISIBLE(AA8i0, false ); 
            SETTEXTVISIBLE(AA9i0, false ); 
            SETTEXTVISIBLE(AA10i0, false ); 
            SETTEXTVISIBLE(AA11i0, false ); 
            SETTEXTVISIBLE(AA12i0, false ); 
            SETTEXTVISIBLE(AA13i0, false ); 
            SETTEXTVISIBLE(AA14i0, false ); 
            SETTEXTVISIBLE(AA15i0, false ); 
            SETTEXTVISIBLE(AA16i0, false ); 

			// Only these series are returned. Base, TR, the Butterworth filters, the flags and
			// Total reach the chart only through the series built on them.
			return new FormulaPackage(new FormulaData[] {
				UB4i0, UB3i0, UB2i0, UB1i0, Centeri0, LB1i0, LB2i0, LB3i0, LB4i0,
				Tenkani0, Kijuni0, Chikoui0, SenkouAi0, SenkouBi0,
				FILLRGNGi0, FILLRGNRi0, FILLRGNBi0, FILLRGNMi0, FILLRGNCi0, FILLRGNYi0,
				DDi0, DD1i0, WDi0, FILLRGN4Ai0, FILLRGN4Bi0,
				AA1i0, AA2i0, AA3i0, AA4i0, AA5i0, AA6i0, AA7i0, AA8i0,
				AA9i0, AA10i0, AA11i0, AA12i0, AA13i0, AA14i0, AA15i0, AA16i0 }, "");
		}
		
		/// <summary>
		/// Fixed name that does not change with any parameter.
		/// </summary>
		public override string LongName
        {
            get
            {
                return "Clouds";
            }
        }

        public override string Description
        {
            get
            {
			    return "";
            }
        }
    }
    
    
}
