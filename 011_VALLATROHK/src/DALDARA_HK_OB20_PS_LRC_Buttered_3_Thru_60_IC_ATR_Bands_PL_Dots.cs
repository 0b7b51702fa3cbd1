/*
 * Draws a price-chart study in four layers: ATR bands around a twice-averaged typical price,
 * Ichimoku lines with cloud fills, short moving-average lines with fills, and bar colouring chosen
 * by the DALDARA mode. Run builds every series from the bar data as one chain of series
 * expressions, each from ones declared above it. Twenty Butterworth-filter and LRC comparisons, at
 * lengths 3 to 60, are each held in an up or down state. Their count, the DD pair and the
 * Tenkan–Kijun band decide which coloured bar series shows a bar. The input fields are Run's only
 * inputs, and only the series in the returned package leave the method.
 */
using JalveVel.Edge;
using VALLATRO;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// Holds only the input fields; Run keeps no other state between calls besides storing the data
	/// provider.
	/// </summary>
	[UserCategory("HK")]
	public class DALDARA_HK_OB20_PS_LRC_Buttered_3_Thru_60_IC_ATR_Bands_PL_Dots : FormulaBase
	{
		/// <summary>
		/// Averaging length of the typical-price line MID, which the ATR bands are centred on after
		/// a further 60-bar average; default 60.
		/// </summary>
		public double BBN;
		public double P1;
		public double P2;
		/// <summary>
		/// Lookback of Tenkan's high–low midpoint; default 9.
		/// </summary>
		public double TENKANPERIOD;
		/// <summary>
		/// Lookback of Kijun, also the shift of both Senkou lines and of Chikou; SenkouB's range
		/// uses twice this, 52 bars at the default 26.
		/// </summary>
		public double KIJUNPERIOD;
		/// <summary>
		/// 0 makes Chikou all NAN and any other value draws it; the parameter range is 0 to 1.
		/// </summary>
		public double CHIKOU_PLT;
		/// <summary>
		/// Matched only by equality against 1 to 23, so values above 23 or with a fraction leave
		/// all sixteen AA series NAN, as 0 does.
		/// </summary>
		public double DALDARA;

		/// <summary>
		/// Registers the seven inputs in the order they are listed.
		/// </summary>
		public DALDARA_HK_OB20_PS_LRC_Buttered_3_Thru_60_IC_ATR_Bands_PL_Dots()
		{
			// Each AddParam gives a name, a default, a minimum and a maximum. DALDARA's range of 0 to
			// 23 matches the modes handled in the AA chains.
			AddParam("BBN", "60", "10", "100", "", FormulaParamType.INT);
			AddParam("P1", "1", ".8", "3", "", FormulaParamType.INT);
			AddParam("P2", "2", "1.8", "4", "", FormulaParamType.INT);
			AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.INT);
			AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.INT);
			AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.INT);
			AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.INT);
		}

		/// <summary>
		/// Each expression uses only series declared above it, so moving a line above one of its
		/// inputs will not compile.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Stored first, before any series is built from the price data.
			DataProvider = DP;

			// Typical price (H+L+C)/3 averaged over BBN bars and shifted back one bar, so bar t
			// uses the average that ends at t-1.
			FormulaData MID      = REF(MA((H+L+C)/3,BBN),1);                            MID.Name     = "MID";
			MID.SetAttrs("Width3,ColorBlue");
			// A fixed 60-bar average of MID forms the band centre; with BBN at 60 it spans 60+60-1
			// = 119 bars of typical price, ending one bar back.
			FormulaData Base     = MA(MID,60);                              Base.Name    = "Base";
			FormulaData A        = 1*ATR(10);                               A.Name       = "A";
			// TR smooths the 10-bar ATR over 60 bars and sets the band spacing, so every band
			// widens and narrows with volatility.
			FormulaData TR       = MA(A,60);                              TR.Name      = "TR";
			// Bands sit at plus and minus 1.618, 2.618, 4.25 and 6.85 times TR from Base. Example:
			// Base 100 and TR 2 give UB1 103.236, UB2 105.236, UB3 108.5, UB4 113.7, and LB1
			// 96.764 down to LB4 86.3.
			FormulaData UB4      = Base + 6.85*TR;                                   UB4.Name     = "UB4";
			UB4.SetAttrs("width2,colorGray");
			SETTEXTVISIBLE(UB4,false);
			FormulaData UB3      = Base + 4.25*TR;                                  UB3.Name     = "UB3";
			UB3.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(UB3,false);
			FormulaData UB2      = Base + 2.618*TR;                                   UB2.Name     = "UB2";
			UB2.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(UB2,false);
			FormulaData UB1      = Base + 1.618*TR;                                  UB1.Name     = "UB1";
			UB1.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(UB1,false);
			// Cen is the drawn centre line, carrying Base's values under its own name and style;
			// Base itself is not in the returned list.
			FormulaData Cen      = Base.Clone();                               Cen.Name     = "Cen";
			Cen.SetAttrs("Width3,ColorBlue");
			SETTEXTVISIBLE(Cen,false);
			FormulaData LB1      = Base - 1.618*TR;                                 LB1.Name     = "LB1";
			LB1.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(LB1,false);
			FormulaData LB2      = Base - 2.618*TR;                                  LB2.Name     = "LB2";
			LB2.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(LB2,false);
			FormulaData LB3      = Base - 4.25*TR;                                  LB3.Name     = "LB3";
			LB3.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(LB3,false);
			FormulaData LB4      = Base - 6.85*TR;                                   LB4.Name     = "LB4";
			LB4.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(LB4,false);
			// Tenkan and Kijun are midpoints of the highest high and lowest low over their
			// lookbacks; with a 110 high and a 100 low in the last 9 bars, Tenkan is 105.
			FormulaData Tenkan   = (HHV(H,TENKANPERIOD) + LLV(L,TENKANPERIOD))/2;           Tenkan.Name  = "Tenkan";
			Tenkan.SetAttrs("ColorCyan");
			FormulaData Kijun    = (HHV(H,KIJUNPERIOD) + LLV(L,KIJUNPERIOD))/2;              Kijun.Name   = "Kijun";
			Kijun.SetAttrs("ColorMagenta");
			// REF(x,1) is the previous bar elsewhere in this method, so this negative shift reads
			// ahead: bar t shows the close of bar t+KIJUNPERIOD, 26 bars later at the default.
			FormulaData Chikou   = IF(CHIKOU_PLT == 0, NAN, REF(C,-KIJUNPERIOD));                    Chikou.Name  = "Chikou";
			Chikou.SetAttrs("ColorBlack");
			// MnTK and MxTK bound the Tenkan–Kijun band that the fills below and mode 23 compare
			// against.
			FormulaData MnTK     = MIN(Tenkan,Kijun);                                    MnTK.Name    = "MnTK";
			FormulaData MxTK     = MAX(Tenkan,Kijun);                                    MxTK.Name    = "MxTK";
			FormulaData BLTK     = (Tenkan >= Kijun);                                    BLTK.Name    = "BLTK";
			FormulaData BRTK     = (Tenkan < Kijun);                                     BRTK.Name    = "BRTK";
			// Both Senkou lines are shifted by KIJUNPERIOD, so with the defaults the cloud at bar
			// t is built from values computed at bar t-26.
			FormulaData SenkouA  = REF((Tenkan + Kijun)/2, KIJUNPERIOD);                 SenkouA.Name = "SenkouA";
			SenkouA.SetAttrs("colorBlue");
			// SenkouB's midpoint covers 2*KIJUNPERIOD bars, 52 at the default, before the same
			// shift.
			FormulaData SenkouB  = REF((HHV(H,2*KIJUNPERIOD) + LLV(L,2*KIJUNPERIOD))/2, KIJUNPERIOD); SenkouB.Name = "SenkouB";
			SenkouB.SetAttrs("Colorred");
			// MnSAB and MxSAB bound the cloud for the two fills that compare it with the whole
			// Tenkan–Kijun band.
			FormulaData MnSAB    = MIN(SenkouA,SenkouB);                                 MnSAB.Name   = "MnSAB";
			FormulaData MxSAB    = MAX(SenkouA,SenkouB);                                 MxSAB.Name   = "MxSAB";
			FormulaData BLSAB    = (SenkouA >= SenkouB);                                 BLSAB.Name   = "BLSAB";
			FormulaData BRSAB    = (SenkouA < SenkouB);                                  BRSAB.Name   = "BRSAB";
			// Filled only while both Tenkan and Kijun are above the whole cloud, the lower of the
			// two over the cloud's top; the region runs from MnTK down to MxSAB.
			FormulaData FCT_SKO  = FILLRGN((MnTK > MxSAB),MnTK,MxSAB);          FCT_SKO.SetAttrs("Brush#307FFF00");
			// Mirror case: both lines below the cloud, filled from MxTK up to MnSAB. Where band
			// and cloud overlap, neither of these two fills appears.
			FormulaData FKC_SKC  = FILLRGN((MxTK < MnSAB),MxTK,MnSAB);          FKC_SKC.SetAttrs("Brush#30F4A460");
			// These four fills use strict comparisons, so on a bar where the two lines are equal
			// no fill of either colour is drawn.
			FormulaData FSU      = FILLRGN((SenkouA > SenkouB),SenkouA,SenkouB); FSU.SetAttrs("Brush#300000FF");
			FormulaData FSD      = FILLRGN((SenkouB > SenkouA),SenkouA,SenkouB); FSD.SetAttrs("Brush#30FF0000");
			FormulaData FTU      = FILLRGN((Tenkan > Kijun),Tenkan,Kijun);       FTU.SetAttrs("Brush#3500FFFF");
			FormulaData FTD      = FILLRGN((Kijun > Tenkan),Tenkan,Kijun);       FTD.SetAttrs("Brush#30FF00FF");
			
			SETTEXTVISIBLE(Tenkan,false);
			SETTEXTVISIBLE(Kijun,false);
			SETTEXTVISIBLE(Chikou,false);
			SETTEXTVISIBLE(SenkouA,false);
			SETTEXTVISIBLE(SenkouB,false);
					
			//=========================================================================
			//	price plot MA and weekly MA
			//=========================================================================

			FormulaData DD       = REF(MA((H+L+C)/3,3 ),1);                               DD.Name      = "DD";
			DD.SetAttrs("Width2,ColorDarkGreen");
			// DD is the 3-bar typical-price average shifted back one bar, and DD1 is DD one more
			// bar back, so the pair compares the average ending at t-1 with the one ending at t-2.
			FormulaData DD1       = REF(DD,1);                                            DD1.Name     = "DD1";
			DD1.SetAttrs("Width2,ColorDarkGreen");
			// WD uses a 15-bar average with the same one-bar shift.
			FormulaData WD       = REF(MA((H+L+C)/3,15),1);                               WD.Name      = "WD"; 
			WD.SetAttrs("Width3,ColorRed");
			// PLmx and PLmn order the two DD values into a band for mode 22; DD 101 and DD1 99
			// give PLmn 99 and PLmx 101.
			FormulaData PLmx     = MAX(DD,DD1);                                           PLmx.Name    = "PLmx";
			FormulaData PLmn     = MIN(DD,DD1);                                           PLmn.Name    = "PLmn";
			SETTEXTVISIBLE(DD,false);			
			SETTEXTVISIBLE(DD1,false);			
			SETTEXTVISIBLE(WD,false);			
			// UPT fills between the pair while DD is above DD1 and DNT while it is below; equal
			// values get neither.
			FormulaData UPT      = FILLRGN((DD  > DD1) ,DD,DD1);                         UPT.SetAttrs("Brush#5000FF00");
			FormulaData DNT      = FILLRGN((DD1 > DD),DD,DD1);                          DNT.SetAttrs("Brush#80008000");

			// Twenty 2-pole Butterworth filters of the bar midpoint (OPEN+CLOSE)/2; the k-th uses
			// length 3k, from 3 up to 60.
			FormulaData B1       = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,3);            B1.Name      = "B1";
			FormulaData B2       = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,6);            B2.Name      = "B2";
			FormulaData B3       = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,9);            B3.Name      = "B3";
			FormulaData B4       = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,12);           B4.Name      = "B4";
			FormulaData B5       = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,15);           B5.Name      = "B5";
			FormulaData B6       = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,18);           B6.Name      = "B6";
			FormulaData B7       = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,21);           B7.Name      = "B7";
			FormulaData B8       = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,24);           B8.Name      = "B8";
			FormulaData B9       = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,27);           B9.Name      = "B9";
			FormulaData B10       = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,30);          B10.Name      = "B10";
			FormulaData B11       = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,33);          B11.Name      = "B11";
			FormulaData B12       = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,36);          B12.Name      = "B12";
			FormulaData B13       = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,39);          B13.Name      = "B13";
			FormulaData B14       = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,42);          B14.Name      = "B14";
			FormulaData B15       = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,45);          B15.Name      = "B15";
			FormulaData B16       = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,48);          B16.Name      = "B16";
			FormulaData B17       = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,51);          B17.Name      = "B17";
			FormulaData B18       = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,54);          B18.Name      = "B18";
			FormulaData B19       = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,57);          B19.Name      = "B19";
			FormulaData B20       = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,60);          B20.Name      = "B20";
			
			
			// Each D/E pair compares LRC of the close with the filter of the same length: D is
			// true when above, E when below, and both are false when the two are exactly equal.
			FormulaData D1        = (LRC(C,3) > B1);                                    D1.Name      = "D1";
			FormulaData E1        = (LRC(C,3) < B1);                                    E1.Name      = "E1";
			FormulaData D2        = (LRC(C,6) > B2);                                    D2.Name      = "D2";
			FormulaData E2        = (LRC(C,6) < B2);                                    E2.Name      = "E2";
			FormulaData D3        = (LRC(C,9) > B3);                                    D3.Name      = "D3";
			FormulaData E3        = (LRC(C,9) < B3);                                    E3.Name      = "E3";
			FormulaData D4        = (LRC(C,12) > B4);                                   D4.Name      = "D4";
			FormulaData E4        = (LRC(C,12) < B4);                                   E4.Name      = "E4";
			FormulaData D5        = (LRC(C,15) > B5);                                   D5.Name      = "D5";
			FormulaData E5        = (LRC(C,15) < B5);                                   E5.Name      = "E5";
			FormulaData D6        = (LRC(C,18) > B6);                                   D6.Name      = "D6";
			FormulaData E6        = (LRC(C,18) < B6);                                   E6.Name      = "E6";
			FormulaData D7        = (LRC(C,21) > B7);                                   D7.Name      = "D7";
			FormulaData E7        = (LRC(C,21) < B7);                                   E7.Name      = "E7";
			FormulaData D8        = (LRC(C,24) > B8);                                   D8.Name      = "D8";
			FormulaData E8        = (LRC(C,24) < B8);                                   E8.Name      = "E8";
			FormulaData D9        = (LRC(C,27) > B9);                                   D9.Name      = "D9";
			FormulaData E9        = (LRC(C,27) < B9);                                    E9.Name      = "E9";
		    FormulaData D10        = (LRC(C,30) > B10);                                 D10.Name      = "D10";
		    FormulaData E10        = (LRC(C,30) < B10);                                  E10.Name     = "E10";
		    FormulaData D11        = (LRC(C,33) > B11);                                  D11.Name     = "D11";
		    FormulaData E11        = (LRC(C,33) < B11);                                  E11.Name     = "E11";
			FormulaData D12        = (LRC(C,36) > B12);                                  D12.Name     = "D12";
			FormulaData E12        = (LRC(C,36) < B12);                                  E12.Name     = "E12";
			FormulaData D13        = (LRC(C,39) > B13);                                  D13.Name     = "D13";
			FormulaData E13        = (LRC(C,39) < B13);                                  E13.Name     = "E13";
			FormulaData D14        = (LRC(C,42) > B14);                                  D14.Name     = "D14";
			FormulaData E14        = (LRC(C,42) < B14);                                  E14.Name     = "E14";
			FormulaData D15        = (LRC(C,45) > B15);                                  D15.Name     = "D15";
			FormulaData E15        = (LRC(C,45) < B15);                                  E15.Name     = "E15";
			FormulaData D16        = (LRC(C,48) > B16);                                  D16.Name     = "D16";
			FormulaData E16        = (LRC(C,48) < B16);                                  E16.Name     = "E16";
			FormulaData D17        = (LRC(C,51) > B17);                                  D17.Name     = "D17";
			FormulaData E17        = (LRC(C,51) < B17);                                  E17.Name     = "E17";
			FormulaData D18        = (LRC(C,54) > B18);                                  D18.Name     = "D18";
			FormulaData E18        = (LRC(C,54) < B18);                                  E18.Name     = "E18";
			FormulaData D19        = (LRC(C,57) > B19);                                  D19.Name     = "D19";
			FormulaData E19        = (LRC(C,57) < B19);                                  E19.Name     = "E19";
			FormulaData D20        = (LRC(C,60) > B20);                                  D20.Name     = "D20";
			FormulaData E20        = (LRC(C,60) < B20);                                  E20.Name     = "E20";
			
			
			// A_k is 1 when D_k was true more recently than E_k, else 0. The comparison keeps the
			// last strict state: D_k true 2 bars ago and E_k 5 bars ago give 2 < 5, so 1, and a
			// bar where LRC equals the filter raises both counts by one and keeps that value.
			FormulaData A1                = IF(BARSSINCE(D1) < BARSSINCE(E1),1,0);      A1.Name      = "A1";
			FormulaData A2                = IF(BARSSINCE(D2) < BARSSINCE(E2),1,0);      A2.Name      = "A2";
			FormulaData A3                = IF(BARSSINCE(D3) < BARSSINCE(E3),1,0);      A3.Name      = "A3";
			FormulaData A4                = IF(BARSSINCE(D4) < BARSSINCE(E4),1,0);      A4.Name      = "A4";
			FormulaData A5                = IF(BARSSINCE(D5) < BARSSINCE(E5),1,0);      A5.Name      = "A5";
			FormulaData A6                = IF(BARSSINCE(D6) < BARSSINCE(E6),1,0);      A6.Name      = "A6";
			FormulaData A7                = IF(BARSSINCE(D7) < BARSSINCE(E7),1,0);      A7.Name      = "A7";
			FormulaData A8                = IF(BARSSINCE(D8) < BARSSINCE(E8),1,0);      A8.Name      = "A8";
			FormulaData A9                = IF(BARSSINCE(D9) < BARSSINCE(E9),1,0);      A9.Name      = "A9";
			FormulaData A10               = IF(BARSSINCE(D10) < BARSSINCE(E10),1,0);    A10.Name     = "A10";
			FormulaData A11               = IF(BARSSINCE(D11) < BARSSINCE(E11),1,0);    A11.Name     = "A11";
			FormulaData A12               = IF(BARSSINCE(D12) < BARSSINCE(E12),1,0);    A12.Name     = "A12";
			FormulaData A13               = IF(BARSSINCE(D13) < BARSSINCE(E13),1,0);    A13.Name     = "A13";
			FormulaData A14               = IF(BARSSINCE(D14) < BARSSINCE(E14),1,0);    A14.Name     = "A14";
			FormulaData A15               = IF(BARSSINCE(D15) < BARSSINCE(E15),1,0);    A15.Name     = "A15";
			FormulaData A16               = IF(BARSSINCE(D16) < BARSSINCE(E16),1,0);    A16.Name     = "A16";
			FormulaData A17               = IF(BARSSINCE(D17) < BARSSINCE(E17),1,0);    A17.Name     = "A17";
			FormulaData A18               = IF(BARSSINCE(D18) < BARSSINCE(E18),1,0);    A18.Name     = "A18";
			FormulaData A19               = IF(BARSSINCE(D19) < BARSSINCE(E19),1,0);    A19.Name     = "A19";
			FormulaData A20               = IF(BARSSINCE(D20) < BARSSINCE(E20),1,0);    A20.Name     = "A20";
			
			// Total counts how many of the twenty lengths are in the above state, from 0 to 20; 14
			// lengths up and 6 down give 14.
			FormulaData Total    = A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20; Total.Name = "Total";
			Total.SetAttrs("Width3,ColorBlack");
			FormulaData TotalA   = MA(Total,5);                                    TotalA.Name  = "TotalA";
			TotalA.SetAttrs("Width3,ColorRed");
			// Closeup includes an unchanged close and CloseDn needs a strictly lower one, so on
			// every bar with a previous close exactly one holds, and each colour pair splits bars
			// without overlap.
			FormulaData Closeup          = (CLOSE >= REF(CLOSE,1));                        Closeup.Name = "Closeup";
			FormulaData CloseDn          = (CLOSE < REF(CLOSE,1));                         CloseDn.Name = "CloseDn";
			
			// DALDARA picks the colouring mode. 1 compares Total with the previous bar, 2 to 21 use
			// the single series A(DALDARA-1), 22 and 23 are handled by AA5 to AA16, and 0 leaves every
			// AA series NAN. In modes 1 to 21 the result is NAN (not drawn) unless the bar is in
			// the down state, where AA1 takes rising bars and AA2 falling ones.
			FormulaData AA1       = IF(DALDARA == 1 & Total < REF(Total,1) & Closeup,STOCK,IF(DALDARA==2 & A1==0 & Closeup,STOCK,IF(DALDARA == 3 & A2==0 & Closeup,STOCK,IF(DALDARA == 4 & A3==0 & Closeup,STOCK, IF(DALDARA == 5 & A4==0 & Closeup,STOCK, IF(DALDARA == 6 & A5==0 & Closeup,STOCK, IF(DALDARA == 7 & A6==0 & Closeup,STOCK,IF(DALDARA == 8 & A7==0 & Closeup,STOCK,IF(DALDARA == 9 & A8==0 & Closeup,STOCK,IF(DALDARA==10 & A9==0 & Closeup,STOCK,IF(DALDARA == 11 & A10==0 & Closeup,STOCK,IF(DALDARA==12 & A11==0 & Closeup,STOCK,IF(DALDARA==13 & A12==0 & Closeup,STOCK, IF(DALDARA == 14 & A13==0 & Closeup,STOCK,IF(DALDARA == 15 & A14==0 & Closeup,STOCK,IF(DALDARA==16 & A15==0 & Closeup,STOCK,IF(DALDARA == 17 & A16==0 & Closeup,STOCK,IF(DALDARA==18 & A17==0 & Closeup,STOCK,IF(DALDARA == 19 & A18==0 & Closeup,STOCK,IF(DALDARA == 20 & A19==0 & Closeup,STOCK,IF(DALDARA == 21 & A20==0 & Closeup,STOCK,NAN))))))))))))))))))))); AA1.Name    = "AA1";
            // Mode m from 2 to 21 reads A(m-1), whose length is 3(m-1): mode 5 uses A4, the 12-bar
            // LRC and filter pair, and mode 21 uses the 60-bar pair. AA1 draws matching bars with
            // a white brush and dark red outline.
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            // In mode 1 a Total equal to the previous bar's does not count as falling, so Total 12
            // after 12 goes to AA3 or AA4, not to AA1 or AA2.
            FormulaData   AA2      = IF(DALDARA == 1 & Total < REF(Total,1) & CloseDn,STOCK,IF(DALDARA==2 & A1==0 & CloseDn,STOCK,IF(DALDARA == 3 & A2==0 & CloseDn,STOCK,IF(DALDARA == 4 & A3==0 & CloseDn, STOCK,IF(DALDARA == 5 & A4==0 & CloseDn, STOCK, IF(DALDARA == 6 & A5==0 & CloseDn, STOCK,IF(DALDARA == 7 & A6==0 & CloseDn, STOCK, IF(DALDARA==8  & A7==0 & CloseDn, STOCK, IF(DALDARA == 9 & A8==0 & CloseDn, STOCK,IF(DALDARA == 10 & A9==0 & CloseDn, STOCK, IF(DALDARA == 11 & A10==0 & CloseDn, STOCK, IF(DALDARA == 12 & A11==0 & CloseDn, STOCK, IF(DALDARA==13 & A12==0 & CloseDn,STOCK, IF(DALDARA == 14 & A13==0 & CloseDn, STOCK,IF(DALDARA == 15 & A14==0 & CloseDn, STOCK, IF(DALDARA == 16 & A15==0 & CloseDn, STOCK,IF(DALDARA == 17 & A16==0 & CloseDn, STOCK, IF(DALDARA==18 & A17==0 & CloseDn, STOCK, IF(DALDARA == 19 & A18==0 & CloseDn, STOCK,IF(DALDARA == 20 & A19==0 & CloseDn,STOCK, IF(DALDARA == 21 & A20==0 & CloseDn, STOCK, NAN)))))))))))))))))))));AA2.Name    = "AA2";  
        	AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
        	// AA3 and AA4 are the up-state counterparts: Total at or above its previous value in
        	// mode 1, or A(m-1) equal to 1 in modes 2 to 21. AA3 takes rising bars, with a white
        	// brush and blue outline.
        	FormulaData   AA3      = IF(DALDARA == 1 & Total >= REF(Total,1) & Closeup,STOCK,IF(DALDARA == 2 & A1==1 & Closeup, STOCK, IF(DALDARA == 3 & A2==1 & Closeup, STOCK,IF(DALDARA==4 & A3==1 & Closeup,STOCK, IF(DALDARA == 5 & A4==1 & Closeup, STOCK, IF(DALDARA == 6 & A5==1 & Closeup, STOCK,IF(DALDARA == 7 & A6==1 & Closeup, STOCK, IF(DALDARA == 8 & A7==1 & Closeup, STOCK, IF(DALDARA == 9 & A8==1 & Closeup, STOCK, IF(DALDARA == 10 & A9==1 & Closeup, STOCK,IF(DALDARA == 11 & A10==1 & Closeup, STOCK,IF(DALDARA == 12 & A11==1 & Closeup, STOCK, IF(DALDARA == 13 & A12==1 & Closeup, STOCK, IF(DALDARA == 14 & A13==1 & Closeup, STOCK,IF(DALDARA == 15 & A14==1 & Closeup, STOCK,IF(DALDARA==16 & A15==1 & Closeup,STOCK, IF(DALDARA == 17 & A16==1 & Closeup, STOCK,IF(DALDARA == 18 & A17==1 & Closeup,STOCK, IF(DALDARA==19 & A18==1 & Closeup,STOCK,IF(DALDARA == 20 & A19==1 & Closeup, STOCK,IF(DALDARA == 21 & A20==1 & Closeup, STOCK, NAN)))))))))))))))))))));AA3.Name    = "AA3";
	        AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
	        // AA4 takes falling bars in the up state, filled blue. In modes 1 to 21, once a
	        // previous close and Total exist, exactly one of AA1 to AA4 is non-NAN on each bar.
	        FormulaData   AA4      = IF(DALDARA == 1 & Total >= REF(Total,1) & CloseDn,STOCK,IF(DALDARA == 2 & A1==1 & CloseDn,STOCK,IF(DALDARA == 3 & A2==1 & CloseDn, STOCK,IF(DALDARA == 4 & A3==1 & CloseDn, STOCK,IF(DALDARA == 5 & A4==1 & CloseDn, STOCK,IF(DALDARA == 6 & A5==1 & CloseDn, STOCK,IF(DALDARA == 7 & A6==1 & CloseDn, STOCK,IF(DALDARA == 8 & A7==1 & CloseDn, STOCK, IF(DALDARA == 9 & A8==1 & CloseDn, STOCK, IF(DALDARA == 10 & A9==1 & CloseDn, STOCK,IF(DALDARA == 11 & A10==1 & CloseDn,STOCK,IF(DALDARA == 12 & A11==1 & CloseDn, STOCK, IF(DALDARA == 13 & A12==1 & CloseDn, STOCK, IF(DALDARA == 14 & A13==1 & CloseDn, STOCK,IF(DALDARA == 15 & A14==1 & CloseDn, STOCK, IF(DALDARA == 16 & A15==1 & CloseDn,STOCK, IF(DALDARA == 17 & A16==1 & CloseDn, STOCK,IF(DALDARA == 18 & A17==1 & CloseDn, STOCK, IF(DALDARA == 19 & A18==1 & CloseDn, STOCK,IF(DALDARA == 20 & A19==1 & CloseDn, STOCK,IF(DALDARA == 21 & A20==1 & CloseDn, STOCK, NAN)))))))))))))))))))));AA4.Name    = "AA4";
	        AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue"); 
	        // In mode 22, the close is placed against the band PLmn..PLmx of the two latest DD
	        // values. A close exactly on PLmn, below PLmx, is gold.
	        FormulaData   AA5      = IF(DALDARA == 22 & CLOSE < PLmn & Closeup,STOCK, NAN);  AA5.Name    = "AA5";
	        // A close below PLmn is red, white-brushed here for a rising close and red-filled in
	        // AA6 for a falling one. With PLmn 99 and PLmx 101, a close of 98.5 is red, 100 gold
	        // and 101 blue.
	        AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
	        FormulaData   AA6      = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn,STOCK, NAN); AA6.Name    = "AA6";
	        AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
	        FormulaData   AA7      = IF(DALDARA == 22 & CLOSE >= PLmx & Closeup,STOCK, NAN); AA7.Name    = "AA7";
	        AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue"); 
	        FormulaData   AA8      = IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn,STOCK,NAN);  AA8.Name    = "AA8";
	        AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue"); 
	        // When DD equals DD1 the gold range, at or above PLmn and below PLmx, is empty, so
	        // every mode 22 bar is red or blue.
	        FormulaData   AA9      = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup,STOCK, NAN); AA9.Name    = "AA9";
	        AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold"); 
			FormulaData   AA10      = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn,STOCK, NAN); AA10.Name   = "AA10";
			AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			// Mode 23 repeats the mode 22 split against the Tenkan–Kijun band: below MnTK red, at
			// or above MxTK blue, in between gold. With Tenkan 50 and Kijun 48, closes of 47, 49
			// and 50 are red, gold and blue.
			FormulaData   AA11      = IF(DALDARA == 23 & CLOSE < MnTK & Closeup,STOCK,NAN); AA11.Name    = "AA11";
			AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");	
			FormulaData   AA12      = IF(DALDARA == 23 & CLOSE < MnTK & CloseDn,STOCK,NAN); AA12.Name    = "AA12";
			AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed"); 
			FormulaData   AA13      = IF(DALDARA == 23 & CLOSE >= MxTK & Closeup,STOCK,NAN); AA13.Name    = "AA13";
			AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");	
			FormulaData   AA14      = IF(DALDARA == 23 & CLOSE >= MxTK & CloseDn,STOCK,NAN);AA14.Name    = "AA14";
			AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue"); 
			// A close equal to MnTK but under MxTK is gold; when Tenkan equals Kijun the gold
			// range is empty.
			FormulaData   AA15      = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup,STOCK,NAN); AA15.Name    = "AA15";
			AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData   AA16      = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn,STOCK,NAN); AA16.Name    = "AA16";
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

			
			// Only these 41 series are returned. MID, Base, TR, the B, D, E and A series, Total
			// and the close flags feed them but are not among them.
			return new FormulaPackage(new FormulaData[]
			{
				UB4,UB3,UB2,UB1,Cen,LB1, LB2, LB3, LB4,
				Tenkan, Kijun, Chikou, SenkouA, SenkouB, FCT_SKO, FKC_SKC, FSU, FSD, FTU, FTD, DD, DD1, WD, UPT, DNT, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16
			}, "");
		}

		/// <summary>
		/// Reported name, which differs from the class name.
		/// </summary>
		public override string LongName
		{
			get { return "Clouds"; }
		}

		public override string Description
		{
			get { return ""; }
		}
	}
}
