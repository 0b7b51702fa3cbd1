/*
 * Draws a chart overlay made of five parts: a band around a moving average of typical price that
 * is lagged by one bar, Tenkan and Kijun midpoint lines with two back-shifted spans and shaded
 * regions, a short DD/DD1 ribbon, and bars coloured by a rule that DALDARA selects. Run does all
 * the work in one pass. The public parameter fields drive the bands and lines first. Then twenty
 * StochRSI oscillators, with periods 5 to 100, are each turned into a 0/1 vote, and the votes are
 * summed into Total. The colouring stage reads the votes, the DD pair or the Tenkan/Kijun pair,
 * together with whether the close rose, and copies each bar's STOCK value into one of sixteen AA
 * series, leaving NaN in the others.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
		[UserCategoryAttribute("HK")]
	public class DALDARA_HK_OB20_StochRSI_5_Thru_100_IC_BB60_PL_Dots : FormulaBase
	{
		/// <summary>
		/// Window length in bars for two things: the average behind MID, and the population
		/// standard deviation of CLOSE that sets the band width.
		/// </summary>
		public double BBN;
		/// <summary>
		/// Multiplier on the standard deviation for the inner band HL/LL.
		/// </summary>
		public double P1;
		/// <summary>
		/// Multiplier for the outer band HL2/LL2. Its allowed range overlaps the range of P1, so
		/// the inner band can be set wider than the outer one.
		/// </summary>
		public double P2;
		public double TENKANPERIOD;
		/// <summary>
		/// Besides the Kijun window, this sets three more things: how far back both spans are read,
		/// half of the SenkouB window, and how far forward Chikou reads.
		/// </summary>
		public double KIJUNPERIOD;
		/// <summary>
		/// Zero makes Chikou NaN on every bar, and any other value plots it.
		/// </summary>
		public double CHIKOU_PLT;		
		public double DALDARA;
		
		/// <summary>
		/// Registers the seven tunable parameters. Each call gives the name, the default, and then
		/// the lower and upper bounds.
		/// </summary>
		public DALDARA_HK_OB20_StochRSI_5_Thru_100_IC_BB60_PL_Dots()
		{
			// BBN defaults to 60 bars and may range from 10 to 100.
			AddParam("BBN", "60", "10", "100", "", FormulaParamType.Optimizable);
	        AddParam("P1", "1", ".8", "3", "", FormulaParamType.Optimizable);
	        AddParam("P2", "2", "1.8", "4", "", FormulaParamType.Optimizable);
	        AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Optimizable);
	        AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Optimizable);
	        // With the default of 0, Chikou is not drawn.
	        AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Optimizable);
	        // DALDARA runs from 0 to 23. Values 1 to 21 select the vote modes, 22 the DD band mode and
	        // 23 the Tenkan/Kijun mode, and 0 leaves every bar uncoloured.
	        AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Optimizable);	        
		}

		/// <summary>
		/// Builds every series anew from the given provider on each call, in dependency order, and
		/// returns only the series listed at the end.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
   			// Assigned before any series is built, because H, L, C and CLOSE below are read
   			// through the base class.
   			DataProvider = DP;
// Mean of typical price over BBN bars, taken from the previous bar, so the current bar never moves
// the centre line. With BBN 60, bar t holds the average of bars t-60 to t-1.
FormulaData MID=REF (MA ((H+L+C)/3,BBN ), 1) ;MID.Name="MID";MID .SetAttrs ("Width3,ColorBlue");
// The deviation term is not shifted, so it includes the current close. Example: MID 100, STDP 2
// and P1 1 give HL 102 and LL 98. With P2 2, the outer pair is 104 and 96.
FormulaData HL=MID+(FormulaData)P1*STDP (CLOSE,BBN ) ;HL.Name="HL";HL .SetAttrs ("Width2,ColorBlack");
FormulaData LL=MID-(FormulaData)P1*STDP (CLOSE,BBN ) ;LL.Name="LL";LL .SetAttrs ("Width2,ColorBlack");
FormulaData HL2=MID+(FormulaData)P2*STDP (CLOSE,BBN ) ;HL2.Name="HL2";HL2 .SetAttrs ("Width2,ColorBlack");
FormulaData LL2=MID-(FormulaData)P2*STDP (CLOSE,BBN ) ;LL2.Name="LL2";LL2 .SetAttrs ("Width2,ColorBlack");
SETTEXTVISIBLE (MID,false )  ;SETTEXTVISIBLE (HL,false )  ;SETTEXTVISIBLE (LL,false )  ;SETTEXTVISIBLE (HL2,false )  ;SETTEXTVISIBLE (LL2,false )  ;

// Midpoint of the highest high and the lowest low over the window. A 9-bar high of 110 and low of
// 100 give 105.
FormulaData Tenkan =(HHV (H ,TENKANPERIOD)+LLV (L ,TENKANPERIOD))/2;Tenkan.Name="Tenkan";Tenkan.SetAttrs("ColorCyan");
FormulaData Kijun =(HHV (H ,KIJUNPERIOD)+LLV (L ,KIJUNPERIOD))/2;Kijun.Name="Kijun";Kijun.SetAttrs("ColorMagenta");
// The scalar test is cast to a series so that IF can select per bar. The negative shift reads the
// close KIJUNPERIOD bars later than the current bar.
FormulaData Chikou =IF ((FormulaData)(CHIKOU_PLT ==0), double.NaN, REF (C ,-KIJUNPERIOD));Chikou.Name="Chikou";Chikou.SetAttrs("ColorBlack");
// Lower and upper of the Tenkan/Kijun pair on each bar. The fills and mode 23 use these instead of
// asking which line is on top.
FormulaData MnTK=MIN (Tenkan, Kijun );MnTK.Name="MnTK";
FormulaData MxTK=MAX (Tenkan, Kijun );MxTK.Name="MxTK";
(Tenkan >= Kijun).Name="BLTK";
(Tenkan <  Kijun).Name="BRTK";

				// The positive shift means bar t shows the midpoint of Tenkan and Kijun as it
				// stood KIJUNPERIOD bars earlier. With 26, bar 100 shows the value from bar 74.
				FormulaData SenkouA=REF ( (Tenkan + Kijun)/2  ,KIJUNPERIOD); SenkouA.Name ="SenkouA";SenkouA .SetAttrs ("colorBlue");
				// Midpoint over twice the Kijun window, 52 bars by default, shifted back by the
				// same KIJUNPERIOD as SenkouA.
				FormulaData SenkouB=REF ( (HHV (H ,2 *KIJUNPERIOD)+LLV (L, 2 *KIJUNPERIOD))/ 2   ,KIJUNPERIOD); SenkouB.Name ="SenkouB";SenkouB .SetAttrs ("Colorred");
// Cloud bounds per bar. The two fills that test whether the whole Tenkan/Kijun pair sits above or
// below the cloud use them.
FormulaData MnSAB=MIN (SenkouA,SenkouB );MnSAB.Name="MnSAB";
FormulaData MxSAB=MAX (SenkouA,SenkouB );MxSAB.Name="MxSAB";
(SenkouA >= SenkouB  ).Name="BLSAB";
(SenkouA <  SenkouB ).Name="BRSAB";

		// Shades between the pair and the cloud only when the lower of Tenkan and Kijun is above
		// the upper span. A bar where the pair straddles or touches the cloud gets neither this
		// fill nor the next one.
		FormulaData FillTkAbove=FILLRGN ((MnTK>MxSAB ), MnTK, MxSAB  ) ; FillTkAbove .SetAttrs("Brush#307FFF00");
		FormulaData FillTkBelow=FILLRGN ((MxTK<MnSAB ), MxTK, MnSAB  ) ; FillTkBelow .SetAttrs("Brush#30F4A460");
		// The two cloud fills use strict comparisons, so bars where SenkouA equals SenkouB are
		// left unshaded. The same holds for the two Tenkan/Kijun fills below.
		FormulaData FillCloudUp=FILLRGN ((SenkouA>SenkouB ), SenkouA, SenkouB  ) ; FillCloudUp .SetAttrs("Brush#300000FF");
		FormulaData FillCloudDn=FILLRGN ((SenkouB>SenkouA ), SenkouA, SenkouB  ) ; FillCloudDn .SetAttrs("Brush#30FF0000");
		FormulaData FillTenkanUp=FILLRGN ((Tenkan>Kijun ), Tenkan, Kijun  ) ; FillTenkanUp .SetAttrs("Brush#3500FFFF");
		FormulaData FillKijunUp=FILLRGN ((Kijun>Tenkan ), Tenkan, Kijun  ) ; FillKijunUp .SetAttrs("Brush#30FF00FF");
SETTEXTVISIBLE (Tenkan,false )  ;SETTEXTVISIBLE (Kijun,false )  ;SETTEXTVISIBLE (Chikou,false )  ;SETTEXTVISIBLE (SenkouA,false )  ;SETTEXTVISIBLE (SenkouB,false )  ;

// Three-bar mean of typical price from the previous bar. DD1 is that value one bar further back,
// so on bar t, DD covers bars t-3 to t-1 and DD1 covers bars t-4 to t-2.
FormulaData DD=REF(MA ((H+L+C)/3,3 ), 1)  ;DD .Name="DD";DD .SetAttrs ("Width2,ColorDarkGreen");
FormulaData DD1=REF ((DD ), 1)  ;DD1.Name="DD1"; DD1.SetAttrs ("Width2,ColorDarkGreen");
// Fifteen-bar mean of typical price, also lagged by one bar.
FormulaData WD=REF(MA ((H+L+C)/3,15 ), 1)  ;WD .Name="WD";WD .SetAttrs ("Width3,ColorRed");
// Ribbon bounds for mode 22. With DD 101 and DD1 99, PLmx is 101 and PLmn is 99.
FormulaData PLmx=MAX (DD , DD1  ) ;PLmx.Name ="PLmx";
FormulaData PLmn=MIN (DD , DD1  ) ;PLmn.Name ="PLmn";
SETTEXTVISIBLE (DD,false )  ;SETTEXTVISIBLE (DD1,false )  ;SETTEXTVISIBLE (WD,false )  ;

		// Shaded where DD is above DD1. FPlotmy2 covers the reverse, and bars with DD equal to DD1
		// get neither fill.
		FormulaData FPlotmy1=FILLRGN ((DD>DD1 ), DD, DD1  ) ; FPlotmy1 .SetAttrs("Brush#5000FF00");

		FormulaData FPlotmy2=FILLRGN ((DD<DD1 ), DD, DD1  ) ; FPlotmy2 .SetAttrs("Brush#80008000");

		// Twenty RSI/StochRSI pairs follow, with RSI periods 5, 10 and so on up to 100. Each pair
		// reuses its RSI period as the window for its own high and low.
		FormulaData WRSI1=RSI (CLOSE,5  ) ; WRSI1.Name="WRSI1";
// Position of the RSI within its recent range, from 0 at the window low to 1 at the window high.
// An RSI of 60 with a window low of 40 and a high of 80 gives (60-40)/(80-40) = 0.5.
FormulaData STOCHRSI1 = (WRSI1  -  LLV (WRSI1 ,5 ))  / (HHV (WRSI1 ,5 )-  LLV (WRSI1  ,5 )) ;STOCHRSI1.Name ="STOCHRSI1";
		FormulaData WRSI2=RSI (CLOSE,10  ) ; WRSI2.Name="WRSI2";
FormulaData STOCHRSI2 = (WRSI2  -  LLV (WRSI2 ,10 ))  / (HHV (WRSI2 ,10 )-  LLV (WRSI2  ,10 )) ;STOCHRSI2.Name ="STOCHRSI2";
		FormulaData WRSI3=RSI (CLOSE,15  ) ; WRSI3.Name="WRSI3";
FormulaData STOCHRSI3 = (WRSI3  -  LLV (WRSI3 ,15 ))  / (HHV (WRSI3 ,15 )-  LLV (WRSI3  ,15 )) ;STOCHRSI3.Name ="STOCHRSI3";
		FormulaData WRSI4=RSI (CLOSE,20  ) ; WRSI4.Name="WRSI4";
FormulaData STOCHRSI4 = (WRSI4  -  LLV (WRSI4 ,20 ))  / (HHV (WRSI4 ,20 )-  LLV (WRSI4  ,20 )) ;STOCHRSI4.Name ="STOCHRSI4";
		FormulaData WRSI5=RSI (CLOSE,25  ) ; WRSI5.Name="WRSI5";
FormulaData STOCHRSI5 = (WRSI5  -  LLV (WRSI5 ,25 ))  / (HHV (WRSI5 ,25 )-  LLV (WRSI5  ,25 )) ;STOCHRSI5.Name ="STOCHRSI5";
		FormulaData WRSI6=RSI (CLOSE,30  ) ; WRSI6.Name="WRSI6";
FormulaData STOCHRSI6 = (WRSI6  -  LLV (WRSI6 ,30 ))  / (HHV (WRSI6 ,30 )-  LLV (WRSI6  ,30 )) ;STOCHRSI6.Name ="STOCHRSI6";
		FormulaData WRSI7=RSI (CLOSE,35  ) ; WRSI7.Name="WRSI7";
FormulaData STOCHRSI7 = (WRSI7  -  LLV (WRSI7 ,35 ))  / (HHV (WRSI7 ,35 )-  LLV (WRSI7  ,35 )) ;STOCHRSI7.Name ="STOCHRSI7";
		FormulaData WRSI8=RSI (CLOSE,40  ) ; WRSI8.Name="WRSI8";
FormulaData STOCHRSI8 = (WRSI8  -  LLV (WRSI8 ,40 ))  / (HHV (WRSI8 ,40 )-  LLV (WRSI8  ,40 )) ;STOCHRSI8.Name ="STOCHRSI8";
		FormulaData WRSI9=RSI (CLOSE,45  ) ; WRSI9.Name="WRSI9";
FormulaData STOCHRSI9 = (WRSI9  -  LLV (WRSI9 ,45 ))  / (HHV (WRSI9 ,45 )-  LLV (WRSI9  ,45 )) ;STOCHRSI9.Name ="STOCHRSI9";
		FormulaData WRSI10=RSI (CLOSE,50  ) ; WRSI10.Name="WRSI10";
FormulaData STOCHRSI10 = (WRSI10  -  LLV (WRSI10 ,50 ))  / (HHV (WRSI10 ,50 )-  LLV (WRSI10  ,50 )) ;STOCHRSI10.Name ="STOCHRSI10";
		FormulaData WRSI11=RSI (CLOSE,55  ) ; WRSI11.Name="WRSI11";
FormulaData STOCHRSI11 = (WRSI11  -  LLV (WRSI11 ,55 ))  / (HHV (WRSI11 ,55 )-  LLV (WRSI11  ,55 )) ;STOCHRSI11.Name ="STOCHRSI11";
		FormulaData WRSI12=RSI (CLOSE,60  ) ; WRSI12.Name="WRSI12";
FormulaData STOCHRSI12 = (WRSI12  -  LLV (WRSI12 ,60 ))  / (HHV (WRSI12 ,60 )-  LLV (WRSI12  ,60 )) ;STOCHRSI12.Name ="STOCHRSI12";
		FormulaData WRSI13=RSI (CLOSE,65  ) ; WRSI13.Name="WRSI13";
FormulaData STOCHRSI13 = (WRSI13  -  LLV (WRSI13 ,65 ))  / (HHV (WRSI13 ,65 )-  LLV (WRSI13  ,65 )) ;STOCHRSI13.Name ="STOCHRSI13";
		FormulaData WRSI14=RSI (CLOSE,70  ) ; WRSI14.Name="WRSI14";
FormulaData STOCHRSI14 = (WRSI14  -  LLV (WRSI14 ,70 ))  / (HHV (WRSI14 ,70 )-  LLV (WRSI14  ,70 )) ;STOCHRSI14.Name ="STOCHRSI14";
		FormulaData WRSI15=RSI (CLOSE,75  ) ; WRSI15.Name="WRSI15";
FormulaData STOCHRSI15 = (WRSI15  -  LLV (WRSI15 ,75 ))  / (HHV (WRSI15 ,75 )-  LLV (WRSI15  ,75 )) ;STOCHRSI15.Name ="STOCHRSI15";
		FormulaData WRSI16=RSI (CLOSE,80  ) ; WRSI16.Name="WRSI16";
FormulaData STOCHRSI16 = (WRSI16  -  LLV (WRSI16 ,80 ))  / (HHV (WRSI16 ,80 )-  LLV (WRSI16  ,80 )) ;STOCHRSI16.Name ="STOCHRSI16";
		FormulaData WRSI17=RSI (CLOSE,85  ) ; WRSI17.Name="WRSI17";
FormulaData STOCHRSI17 = (WRSI17  -  LLV (WRSI17 ,85 ))  / (HHV (WRSI17 ,85 )-  LLV (WRSI17  ,85 )) ;STOCHRSI17.Name ="STOCHRSI17";
		FormulaData WRSI18=RSI (CLOSE,90  ) ; WRSI18.Name="WRSI18";
FormulaData STOCHRSI18 = (WRSI18  -  LLV (WRSI18 ,90 ))  / (HHV (WRSI18 ,90 )-  LLV (WRSI18  ,90 )) ;STOCHRSI18.Name ="STOCHRSI18";
		FormulaData WRSI19=RSI (CLOSE,95  ) ; WRSI19.Name="WRSI19";
FormulaData STOCHRSI19 = (WRSI19  -  LLV (WRSI19 ,95 ))  / (HHV (WRSI19 ,95 )-  LLV (WRSI19  ,95 )) ;STOCHRSI19.Name ="STOCHRSI19";
		FormulaData WRSI20=RSI (CLOSE,100  ) ; WRSI20.Name="WRSI20";
FormulaData STOCHRSI20 = (WRSI20  -  LLV (WRSI20 ,100 ))  / (HHV (WRSI20 ,100 )-  LLV (WRSI20  ,100 )) ;STOCHRSI20.Name ="STOCHRSI20";

// The threshold is inclusive, so a StochRSI of exactly 0.5, as in the example above, votes 1.
// Anything below it, and any comparison that fails, gives 0.
FormulaData A1=IF ((STOCHRSI1 >=.5)  , 1 , 0 ) ;A1.Name ="A1";
FormulaData A2=IF ((STOCHRSI2 >=.5)  , 1 , 0 ) ;A2.Name ="A2";
FormulaData A3=IF ((STOCHRSI3 >=.5)  , 1 , 0 ) ;A3.Name ="A3";
FormulaData A4=IF ((STOCHRSI4 >=.5)  , 1 , 0 ) ;A4.Name ="A4";
FormulaData A5=IF ((STOCHRSI5 >=.5)  , 1 , 0 ) ;A5.Name ="A5";
FormulaData A6=IF ((STOCHRSI6 >=.5)  , 1 , 0 ) ;A6.Name ="A6";
FormulaData A7=IF ((STOCHRSI7 >=.5)  , 1 , 0 ) ;A7.Name ="A7";
FormulaData A8=IF ((STOCHRSI8 >=.5)  , 1 , 0 ) ;A8.Name ="A8";
FormulaData A9=IF ((STOCHRSI9 >=.5)  , 1 , 0 ) ;A9.Name ="A9";
FormulaData A10=IF ((STOCHRSI10 >=.5)  , 1 , 0 ) ;A10.Name ="A10";
FormulaData A11=IF ((STOCHRSI11 >=.5)  , 1 , 0 ) ;A11.Name ="A11";
FormulaData A12=IF ((STOCHRSI12 >=.5)  , 1 , 0 ) ;A12.Name ="A12";
FormulaData A13=IF ((STOCHRSI13 >=.5)  , 1 , 0 ) ;A13.Name ="A13";
FormulaData A14=IF ((STOCHRSI14 >=.5)  , 1 , 0 ) ;A14.Name ="A14";
FormulaData A15=IF ((STOCHRSI15 >=.5)  , 1 , 0 ) ;A15.Name ="A15";
FormulaData A16=IF ((STOCHRSI16 >=.5)  , 1 , 0 ) ;A16.Name ="A16";
FormulaData A17=IF ((STOCHRSI17 >=.5)  , 1 , 0 ) ;A17.Name ="A17";
FormulaData A18=IF ((STOCHRSI18 >=.5)  , 1 , 0 ) ;A18.Name ="A18";
FormulaData A19=IF ((STOCHRSI19 >=.5)  , 1 , 0 ) ;A19.Name ="A19";
FormulaData A20=IF ((STOCHRSI20 >=.5)  , 1 , 0 ) ;A20.Name ="A20";
// Counts the votes, so it runs from 0 to 20. Thirteen oscillators at or above 0.5 give 13.
FormulaData Total =A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20 ; Total.Name ="Total";Total.SetAttrs ("Width3,ColorBlack"); 
FormulaData TotalA=MA (Total,5 ) ;TotalA.Name ="TotalA";TotalA.SetAttrs ("Width3,ColorRed");

			// Ties with the previous close count as up, and closedn is the strict complement of
			// closeup. The pair therefore puts every bar whose close and previous close both exist
			// into exactly one of the two groups.
			FormulaData closeup=(CLOSE>=REF (CLOSE,1));closeup.Name="Closeup";
			FormulaData closedn=(CLOSE< REF (CLOSE,1));closedn.Name="CloseDn";

		// DALDARA picks the colouring rule. Mode 1 compares Total with the previous bar. Mode N from 2
		// to 21 reads the single flag A(N-1), so mode 2 uses the 5-period oscillator and mode 21
		// the 100-period one. For any other DALDARA value this series is NaN on every bar. AA1 to AA4
		// together split the bars by vote direction (down for AA1/AA2, up for AA3/AA4) and by
		// close direction.
		FormulaData AA1 =IF ((FormulaData)(DALDARA ==1) & Total < REF (Total ,1) & closeup, STOCK,
			IF ((FormulaData)(DALDARA ==2) & A1 ==0 & closeup, STOCK,
			IF ((FormulaData)(DALDARA ==3) & A2 ==0 & closeup, STOCK,
			IF ((FormulaData)(DALDARA ==4) & A3 ==0 & closeup, STOCK,
			IF ((FormulaData)(DALDARA ==5) & A4 ==0 & closeup, STOCK,
			IF ((FormulaData)(DALDARA ==6) & A5 ==0 & closeup, STOCK,
			IF ((FormulaData)(DALDARA ==7) & A6 ==0 & closeup, STOCK,
			IF ((FormulaData)(DALDARA ==8) & A7 ==0 & closeup, STOCK,
			IF ((FormulaData)(DALDARA ==9) & A8 ==0 & closeup, STOCK,
			IF ((FormulaData)(DALDARA ==10) & A9 ==0 & closeup, STOCK,
			IF ((FormulaData)(DALDARA ==11) & A10 ==0 & closeup, STOCK,
			IF ((FormulaData)(DALDARA ==12) & A11 ==0 & closeup, STOCK,
			IF ((FormulaData)(DALDARA ==13) & A12 ==0 & closeup, STOCK,
			IF ((FormulaData)(DALDARA ==14) & A13 ==0 & closeup, STOCK,
			IF ((FormulaData)(DALDARA ==15) & A14 ==0 & closeup, STOCK,
			IF ((FormulaData)(DALDARA ==16) & A15 ==0 & closeup, STOCK,
			IF ((FormulaData)(DALDARA ==17) & A16 ==0 & closeup, STOCK,
			IF ((FormulaData)(DALDARA ==18) & A17 ==0 & closeup, STOCK,
			IF ((FormulaData)(DALDARA ==19) & A18 ==0 & closeup, STOCK,
			IF ((FormulaData)(DALDARA ==20) & A19 ==0 & closeup, STOCK,
			IF ((FormulaData)(DALDARA ==21) & A20 ==0 & closeup, STOCK, double.NaN)))))))))))))))))))));AA1 .Name ="AA1";
 // AA1 and AA2 share the DarkRed colour and differ only in brush: White on rising closes, DarkRed
 // on falling ones. The colour therefore carries the vote direction and the fill carries the close
 // direction, and AA3/AA4 repeat this pattern in Blue. In mode 1, Total falling from 14 to 12 on a
 // rising close lands here.
 AA1.SetAttrs ("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed" );
		// Same chain as AA1, with closedn in place of closeup. Every branch tests a different
		// DALDARA value, so at most one branch can be true on a bar and the nesting order does not
		// matter.
		FormulaData AA2 =IF ((FormulaData)(DALDARA ==1) & Total < REF (Total ,1) & closedn, STOCK,
			IF ((FormulaData)(DALDARA ==2) & A1 ==0 & closedn, STOCK,
			IF ((FormulaData)(DALDARA ==3) & A2 ==0 & closedn, STOCK,
			IF ((FormulaData)(DALDARA ==4) & A3 ==0 & closedn, STOCK,
			IF ((FormulaData)(DALDARA ==5) & A4 ==0 & closedn, STOCK,
			IF ((FormulaData)(DALDARA ==6) & A5 ==0 & closedn, STOCK,
			IF ((FormulaData)(DALDARA ==7) & A6 ==0 & closedn, STOCK,
			IF ((FormulaData)(DALDARA ==8) & A7 ==0 & closedn, STOCK,
			IF ((FormulaData)(DALDARA ==9) & A8 ==0 & closedn, STOCK,
			IF ((FormulaData)(DALDARA ==10) & A9 ==0 & closedn, STOCK,
			IF ((FormulaData)(DALDARA ==11) & A10 ==0 & closedn, STOCK,
			IF ((FormulaData)(DALDARA ==12) & A11 ==0 & closedn, STOCK,
			IF ((FormulaData)(DALDARA ==13) & A12 ==0 & closedn, STOCK,
			IF ((FormulaData)(DALDARA ==14) & A13 ==0 & closedn, STOCK,
			IF ((FormulaData)(DALDARA ==15) & A14 ==0 & closedn, STOCK,
			IF ((FormulaData)(DALDARA ==16) & A15 ==0 & closedn, STOCK,
			IF ((FormulaData)(DALDARA ==17) & A16 ==0 & closedn, STOCK,
			IF ((FormulaData)(DALDARA ==18) & A17 ==0 & closedn, STOCK,
			IF ((FormulaData)(DALDARA ==19) & A18 ==0 & closedn, STOCK,
			IF ((FormulaData)(DALDARA ==20) & A19 ==0 & closedn, STOCK,
			IF ((FormulaData)(DALDARA ==21) & A20 ==0 & closedn, STOCK, double.NaN)))))))))))))))))))));AA2 .Name ="AA2";
 AA2.SetAttrs ("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed" );
		// Uses >= where AA1/AA2 use <, and ==1 where they use ==0. In modes 1 to 21, a bar with
		// valid inputs therefore lands in exactly one of AA1 to AA4. A Total equal to the previous
		// bar's counts as up, so 14 after 14 goes here or to AA4. Mode 3 example: STOCHRSI2 at 0.3
		// gives A2 = 0, so a rising close goes to AA1 instead.
		FormulaData AA3 =IF ((FormulaData)(DALDARA ==1) & Total >= REF (Total ,1) & closeup, STOCK,
			IF ((FormulaData)(DALDARA ==2) & A1 ==1 & closeup, STOCK,
			IF ((FormulaData)(DALDARA ==3) & A2 ==1 & closeup, STOCK,
			IF ((FormulaData)(DALDARA ==4) & A3 ==1 & closeup, STOCK,
			IF ((FormulaData)(DALDARA ==5) & A4 ==1 & closeup, STOCK,
			IF ((FormulaData)(DALDARA ==6) & A5 ==1 & closeup, STOCK,
			IF ((FormulaData)(DALDARA ==7) & A6 ==1 & closeup, STOCK,
			IF ((FormulaData)(DALDARA ==8) & A7 ==1 & closeup, STOCK,
			IF ((FormulaData)(DALDARA ==9) & A8 ==1 & closeup, STOCK,
			IF ((FormulaData)(DALDARA ==10) & A9 ==1 & closeup, STOCK,
			IF ((FormulaData)(DALDARA ==11) & A10 ==1 & closeup, STOCK,
			IF ((FormulaData)(DALDARA ==12) & A11 ==1 & closeup, STOCK,
			IF ((FormulaData)(DALDARA ==13) & A12 ==1 & closeup, STOCK,
			IF ((FormulaData)(DALDARA ==14) & A13 ==1 & closeup, STOCK,
			IF ((FormulaData)(DALDARA ==15) & A14 ==1 & closeup, STOCK,
			IF ((FormulaData)(DALDARA ==16) & A15 ==1 & closeup, STOCK,
			IF ((FormulaData)(DALDARA ==17) & A16 ==1 & closeup, STOCK,
			IF ((FormulaData)(DALDARA ==18) & A17 ==1 & closeup, STOCK,
			IF ((FormulaData)(DALDARA ==19) & A18 ==1 & closeup, STOCK,
			IF ((FormulaData)(DALDARA ==20) & A19 ==1 & closeup, STOCK,
			IF ((FormulaData)(DALDARA ==21) & A20 ==1 & closeup, STOCK, double.NaN)))))))))))))))))))));AA3 .Name ="AA3";
 AA3.SetAttrs ("width2,MONOSTOCK,BRUSHWhite,COLORBlue" );
		// Filled Blue counterpart of AA3, for bars whose close fell.
		FormulaData AA4 =IF ((FormulaData)(DALDARA ==1) & Total >= REF (Total ,1) & closedn, STOCK,
			IF ((FormulaData)(DALDARA ==2) & A1 ==1 & closedn, STOCK,
			IF ((FormulaData)(DALDARA ==3) & A2 ==1 & closedn, STOCK,
			IF ((FormulaData)(DALDARA ==4) & A3 ==1 & closedn, STOCK,
			IF ((FormulaData)(DALDARA ==5) & A4 ==1 & closedn, STOCK,
			IF ((FormulaData)(DALDARA ==6) & A5 ==1 & closedn, STOCK,
			IF ((FormulaData)(DALDARA ==7) & A6 ==1 & closedn, STOCK,
			IF ((FormulaData)(DALDARA ==8) & A7 ==1 & closedn, STOCK,
			IF ((FormulaData)(DALDARA ==9) & A8 ==1 & closedn, STOCK,
			IF ((FormulaData)(DALDARA ==10) & A9 ==1 & closedn, STOCK,
			IF ((FormulaData)(DALDARA ==11) & A10 ==1 & closedn, STOCK,
			IF ((FormulaData)(DALDARA ==12) & A11 ==1 & closedn, STOCK,
			IF ((FormulaData)(DALDARA ==13) & A12 ==1 & closedn, STOCK,
			IF ((FormulaData)(DALDARA ==14) & A13 ==1 & closedn, STOCK,
			IF ((FormulaData)(DALDARA ==15) & A14 ==1 & closedn, STOCK,
			IF ((FormulaData)(DALDARA ==16) & A15 ==1 & closedn, STOCK,
			IF ((FormulaData)(DALDARA ==17) & A16 ==1 & closedn, STOCK,
			IF ((FormulaData)(DALDARA ==18) & A17 ==1 & closedn, STOCK,
			IF ((FormulaData)(DALDARA ==19) & A18 ==1 & closedn, STOCK,
			IF ((FormulaData)(DALDARA ==20) & A19 ==1 & closedn, STOCK,
			IF ((FormulaData)(DALDARA ==21) & A20 ==1 & closedn, STOCK, double.NaN)))))))))))))))))))));AA4 .Name ="AA4";
 AA4.SetAttrs ("width2,MONOSTOCK,BRUSHBlue,COLORBlue" );

		// Mode 22 sorts the close against the DD ribbon: below PLmn is red, at or above PLmx is
		// blue, and in between is gold. A white fill again marks rising closes. With PLmn 99 and
		// PLmx 101, a close of 98 is red, 100 is gold and 101 is blue.
		FormulaData AA5 =IF ( (FormulaData)(DALDARA ==22) & CLOSE < PLmn & closeup,STOCK, double.NaN) ;AA5.Name ="AA5";
 AA5.SetAttrs ("width2,MONOSTOCK,BRUSHWhite,COLORRed" );
		FormulaData AA6 =IF ( (FormulaData)(DALDARA ==22) & CLOSE < PLmn & closedn,STOCK, double.NaN) ;AA6.Name ="AA6";
 AA6.SetAttrs ("width2,MONOSTOCK,BRUSHRed,COLORRed" );
		// When DD equals DD1, PLmn equals PLmx and the gold range is empty, so every close is
		// either red or blue.
		FormulaData AA7 =IF ( (FormulaData)(DALDARA ==22) & CLOSE >= PLmx & closeup,STOCK, double.NaN) ;AA7.Name ="AA7";
 AA7.SetAttrs ("width2,MONOSTOCK,BRUSHWhite,COLORBlue" );
		FormulaData AA8 =IF ( (FormulaData)(DALDARA ==22) & CLOSE >= PLmx & closedn,STOCK, double.NaN) ;AA8.Name ="AA8";
 AA8.SetAttrs ("width2,MONOSTOCK,BRUSHBlue,COLORBlue" );
		// The middle case uses >= PLmn, while the low case uses < PLmn. A close exactly on PLmn,
		// below PLmx, is gold.
		FormulaData AA9 =IF ( (FormulaData)(DALDARA ==22) & CLOSE >= PLmn & CLOSE < PLmx & closeup,STOCK, double.NaN) ;AA9.Name ="AA9";
 AA9.SetAttrs ("width2,MONOSTOCK,BRUSHWhite,COLORGold" );
		FormulaData AA10 =IF ( (FormulaData)(DALDARA ==22) & CLOSE >= PLmn & CLOSE < PLmx & closedn,STOCK, double.NaN) ;AA10.Name ="AA10";
 AA10.SetAttrs ("width2,MONOSTOCK,BRUSHGold,COLORGold" );

		// Mode 23 does the same test against the Tenkan/Kijun pair. A close exactly on MnTK,
		// below MxTK, is gold.
		FormulaData AA11 =IF ( (FormulaData)(DALDARA ==23) & CLOSE < MnTK & closeup,STOCK, double.NaN) ;AA11.Name ="AA11";
 AA11.SetAttrs ("width2,MONOSTOCK,BRUSHWhite,COLORRed" );
		FormulaData AA12 =IF ( (FormulaData)(DALDARA ==23) & CLOSE < MnTK & closedn,STOCK, double.NaN) ;AA12.Name ="AA12";
 AA12.SetAttrs ("width2,MONOSTOCK,BRUSHRed,COLORRed" );
		FormulaData AA13 =IF ( (FormulaData)(DALDARA ==23) & CLOSE >= MxTK & closeup,STOCK, double.NaN) ;AA13.Name ="AA13";
 AA13.SetAttrs ("width2,MONOSTOCK,BRUSHWhite,COLORBlue" );
		FormulaData AA14 =IF ( (FormulaData)(DALDARA ==23) & CLOSE >= MxTK & closedn,STOCK, double.NaN) ;AA14.Name ="AA14";
 AA14.SetAttrs ("width2,MONOSTOCK,BRUSHBlue,COLORBlue" );
		// Likewise, when Tenkan equals Kijun, MnTK equals MxTK, the gold range is empty and each
		// close is either red or blue.
		FormulaData AA15 =IF ( (FormulaData)(DALDARA ==23) & CLOSE >= MnTK & CLOSE < MxTK & closeup,STOCK, double.NaN) ;AA15.Name ="AA15";
 AA15.SetAttrs ("width2,MONOSTOCK,BRUSHWhite,COLORGold" );
		FormulaData AA16 =IF ( (FormulaData)(DALDARA ==23) & CLOSE >= MnTK & CLOSE < MxTK & closedn,STOCK, double.NaN) ;AA16.Name ="AA16";
 AA16.SetAttrs ("width2,MONOSTOCK,BRUSHGold,COLORGold" );
SETTEXTVISIBLE (AA1,false )  ;SETTEXTVISIBLE (AA2,false )  ;SETTEXTVISIBLE (AA3,false )  ;SETTEXTVISIBLE (AA4,false )  ;SETTEXTVISIBLE (AA5,false )  ;SETTEXTVISIBLE (AA6,false )  ;SETTEXTVISIBLE (AA7,false )  ;SETTEXTVISIBLE (AA8,false )  ;SETTEXTVISIBLE (AA9,false )  ;SETTEXTVISIBLE (AA10,false )  ;SETTEXTVISIBLE (AA11,false )  ;SETTEXTVISIBLE (AA12,false )  ;SETTEXTVISIBLE (AA13,false )  ;SETTEXTVISIBLE (AA14,false )  ;SETTEXTVISIBLE (AA15,false )  ;SETTEXTVISIBLE (AA16,false )  ;	

            // Total, TotalA, the StochRSI series, the A votes and the band min/max helpers are not
            // in this list. Only the listed series reach the chart.
            return new FormulaPackage(new FormulaData[]{MID,HL,LL,HL2,LL2,Tenkan,Kijun,Chikou,SenkouA,SenkouB,FillTkAbove,FillTkBelow,FillCloudUp,FillCloudDn,FillTenkanUp,FillKijunUp,DD,DD1,WD,FPlotmy1,FPlotmy2,AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16}, "");
            
		}
			/// <summary>
			/// Fixed text that depends on neither the parameters nor the data.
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
