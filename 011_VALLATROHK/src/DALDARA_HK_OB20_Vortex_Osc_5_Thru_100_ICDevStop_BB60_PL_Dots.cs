/*
 * Builds one chart overlay from price data in a single Run call. A band set is placed around a
 * lagged typical-price average, and seven volatility lines with shaded gaps flip between a
 * high-based and a low-based set according to a signed score from ranking the close against four
 * Ichimoku-style lines. A short pivot pair gets shaded crossings, and sixteen price-bar series are
 * coloured. Twenty Vortex oscillators over 5 to 100 bars become 0/1 flags, and the DALDARA
 * parameter chooses whether bars are coloured by their count, by one flag, by the pivot band or by
 * the Tenkan/Kijun band. Run builds each series in order from those above it and returns only the
 * drawn ones.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// Apart from the base class, the only state is the seven parameter fields below; Run rebuilds
	/// every series from them and the data provider on each call.
	/// </summary>
	[JalveVel.Edge.UserCategoryAttribute("HK")]
	public class DALDARA_HK_OB20_Vortex_Osc_5_Thru_100_ICDevStop_BB60_PL_Dots : FormulaBase
	{
		
		#region "Param"
		
		/// <summary>
		/// Window length in bars for both the lagged typical-price average MID and the population
		/// deviation of closes that sets the band widths.
		/// </summary>
		public double BBN;
		
		/// <summary>
		/// Multiplier on that deviation for the inner pair HL and LL; at the default 1 the inner
		/// lines sit one deviation either side of MID.
		/// </summary>
		public double PZ1; 

		/// <summary>
		/// Multiplier for the outer pair HL2 and LL2. Nothing in Run orders it against PZ1, so a
		/// value below PZ1 puts the outer pair inside the inner one.
		/// </summary>
		public double PZ2;
		
		/// <summary>
		/// Bar count for the highest-high/lowest-low midpoint called Tenkan, which feeds SenkouA,
		/// the ranking score and the DALDARA 23 band.
		/// </summary>
		public double TENKANPERIOD;            //conversion period
		
		/// <summary>
		/// Used three ways: as the Kijun window, as the bar lag on both Senkou lines, and doubled
		/// as the SenkouB window, so the default 26 gives a 52-bar SenkouB window shifted back 26
		/// bars.
		/// </summary>
		public double KIJUNPERIOD;            //medium-term trend period
		
		/// <summary>
		/// Zero makes Chikou NaN on every bar; any other value makes it the close KIJUNPERIOD bars
		/// later, through the negative REF shift.
		/// </summary>
		public double CHIKOU_PLT;              //panel 0: 0-in main panel 1-in new panel
		
		/// <summary>
		/// Chooses the single colouring rule TB0 to TB15 follow. A value of 1 compares the count of
		/// non-negative oscillators with the previous bar, and 2 to 21 pick one oscillator from the
		/// 5-bar to the 100-bar one. A value of 22 uses the DD/DD1 band and 23 the Tenkan/Kijun
		/// band.
		/// </summary>
		public double DALDARA;

		#endregion



		/// <summary>
		/// Registers the seven user parameters. Each call gives a name and its default, then two
		/// further strings that bracket the default, 10 and 100 for BBN.
		/// </summary>
		public DALDARA_HK_OB20_Vortex_Osc_5_Thru_100_ICDevStop_BB60_PL_Dots() : base()
		{
			
			
			//Param BB
			AddParam("BBN", "60", "10", "100", "");
			
			// The strings beside Pz1 include .8, so this multiplier and Pz2 take fractional
			// values, not only whole numbers.
			AddParam("Pz1", "1", ".8", "3", "");
			
			AddParam("Pz2", "2", "1.8", "4", "");
			
			// Param 
			AddParam("TenkanPeriod", "9", "0", "100", "");         
			
			// KijunPeriod defaults to 26. SenkouB looks back over twice that window after a 26-bar
			// lag, so at the defaults the Senkou inputs to the ranking reach 78 bars into the
			// past.
			AddParam("KijunPeriod", "26", "0", "100", "");          
			
			// Chikou_Plt only decides whether Chikou holds values or NaN.
			AddParam("Chikou_Plt",  "0", "0", "1", "");		
			
			// DALDARA defaults to 2, so the bars are coloured by the sign of the 5-bar Vortex
			// oscillator unless the user changes it.
			AddParam("DALDARA",  "2", "0", "23", "");
			
			
		}

		/// <summary>
		/// Builds every series top to bottom, and order matters: each FormulaData is made from ones
		/// defined above it, and the local Total is rebound partway down, so moving a block can
		/// change which Total a formula sees.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			
			#region "Init variables"
			
			// Assigned first, so every series built below is taken from the provider passed to
			// this call.
			DataProvider = DP;
			
			#endregion
			
			#region "BB"

			//Formula data
			
			FormulaData MID =REF(MA((H+L+C)/3, BBN),1);
			
				//Name 
				
				MID.Name="MID";
				
				//Style 
				
				MID.SetAttrs("Width3,ColorBlue");
				
					
			// MID is the BBN-bar mean of the typical price (H+L+C)/3 shifted back one bar, while
			// this deviation is STDP of closes over the BBN bars ending on the current bar,
			// without that shift. With MID 100, deviation 2, PZ1 1 and PZ2 2, HL is 102, LL 98,
			// HL2 104 and LL2 96.
			FormulaData HL =MID + PZ1 * STDP(CLOSE, BBN);
			
				//Name 
				
				HL.Name="HL";
				
				//Style 
				
				HL.SetAttrs("Width2,ColorBlack");
			
			// LL subtracts the same amount HL adds, so MID stays exactly halfway between each pair
			// of lines.
			FormulaData LL = MID - PZ1 * STDP(CLOSE, BBN);
			
				//Name 
				
				LL.Name="LL";
				
				//Style 
				
				LL.SetAttrs("Width2,ColorBlack");
			
			FormulaData HL2 =MID + PZ2 * STDP(CLOSE, BBN);
			
				//Name 
				
				HL2.Name="HL2";
				
				//Style 
				
				HL2.SetAttrs("Width2,ColorBlack");
			
			FormulaData LL2 = MID - PZ2 * STDP(CLOSE, BBN);
			
				//Name 
				
				LL2.Name="LL2";
				
				//Style 
				
				LL2.SetAttrs("Width2,ColorBlack");
			
					// Text for the five band lines is switched off; the series themselves are
					// still in the package returned at the end of Run.
					SETTEXTVISIBLE(MID, false);
				
					
					
					SETTEXTVISIBLE(HL,false);
					
					
					
					SETTEXTVISIBLE(LL,false);
					
					
					SETTEXTVISIBLE(HL2,false);
					
					
					
					SETTEXTVISIBLE(LL2,false);
					
					
			
			
			#endregion
			
			#region "Clouds"
			// Function declarations
			
			FormulaData Tenkan= (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
			
				//Name 
				
					Tenkan.Name="Tenkan";
				
				//Style
				
					Tenkan.SetAttrs("ColorCyan");


			// Tenkan and Kijun are each the midpoint between the highest high and lowest low of
			// their window; a 9-bar high of 110 and low of 100 gives Tenkan 105.
			FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
			
				//Name 
				
					Kijun.Name="Kijun";
				
				//Style
				
					Kijun.SetAttrs("ColorMagenta");

			FormulaData Chikou  = IF( CHIKOU_PLT == 0 , double.NaN, REF(C , -KIJUNPERIOD));
			
				//Name 
				
					Chikou.Name="Chikou";
				
				//Style
				
					Chikou.SetAttrs("ColorBlack");

			// SenkouA on a bar is the average of Tenkan and Kijun as they stood KIJUNPERIOD bars
			// earlier, so the current close is compared with a value fixed 26 bars ago at the
			// default.
			FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
			
				//Name 
				
					SenkouA.Name="SenkouA";
				
				//Style
				
					SenkouA.SetAttrs("colorBlue");
				

			// SenkouB takes the high/low midpoint over twice KIJUNPERIOD bars and applies the same
			// lag as SenkouA.
			FormulaData SenkouB = REF((HHV(H, 2*KIJUNPERIOD) + LLV(L, 2*KIJUNPERIOD)) / 2, KIJUNPERIOD);
			
				//Name 
				
					SenkouB.Name="SenkouB";
				
				//Style
				
					SenkouB.SetAttrs("Colorred");
			
			// MnTK and MxTK are the lower and upper edge of the Tenkan/Kijun band used by DALDARA
			// 23; when Tenkan equals Kijun the two edges coincide.
			FormulaData MnTK=MIN(Tenkan,Kijun);
			
				MnTK.Name="MnTK";
				
			FormulaData MxTK=MAX(Tenkan,Kijun);
			
				MxTK.Name="MxTK";
				
				(Tenkan>=Kijun).Name="BLTK";
				
				(Tenkan<Kijun).Name="BRTK";
				
				// SMA1 to SMA5 are the close, Tenkan, Kijun, SenkouA and SenkouB in that order,
				// and every ranking condition below compares just these five.
				FormulaData SMA1=CLOSE;
				
					SMA1.Name="SMA1";
				
				FormulaData SMA2=Tenkan.Clone();
				
					SMA2.Name="SMA2";
				
				FormulaData SMA3=Kijun.Clone();
				
					SMA3.Name="SMA3";
				
				FormulaData SMA4=SenkouA.Clone();
				
					SMA4.Name="SMA4";
				
				FormulaData SMA5=SenkouB.Clone();
				
					SMA5.Name="SMA5";
				
				
				
				// Each condition is a chain of four strict comparisons fixing one full ordering of
				// the five series and scoring it; P10 is close > Tenkan > Kijun > SenkouA >
				// SenkouB. A tie between any two series breaks every strict chain, so on such a
				// bar each condition gives 0.
				FormulaData P10 =IF(SMA1 > SMA2 &  SMA2 > SMA3 &  SMA3 > SMA4 &  SMA4 > SMA5,10,0); 
				
					P10.Name="P10";
					
				// The four 9-point orderings each differ from the P10 order by one adjacent swap.
				// This one swaps SenkouA and SenkouB, Con9B swaps Tenkan and Kijun, Con9C swaps
				// close and Tenkan, and Con9D swaps Kijun and SenkouA.
				FormulaData Con9A= IF(SMA1 > SMA2 &  SMA2 > SMA3 &  SMA3 > SMA5 &  SMA5 > SMA4,9,0); 
				
					Con9A.Name="Con9A";
					
				FormulaData Con9B= IF(SMA1 > SMA3 &  SMA3 > SMA2 &  SMA2 > SMA4 &  SMA4 > SMA5,9,0); 
				
					Con9B.Name="Con9B";
					
				FormulaData Con9C= IF(SMA2 > SMA1 &  SMA1 > SMA3 &  SMA3 > SMA4 &  SMA4 > SMA5,9,0); 
				
					Con9C.Name="Con9C";
					
				FormulaData Con9D= IF(SMA1 > SMA2 &  SMA2 > SMA4 &  SMA4 > SMA3 &  SMA3 > SMA5,9,0); 
				
					Con9D.Name="Con9D";
					
				// The four 9-point orderings are all different, and two different full orders
				// cannot hold on the same bar, so P9 is either 9 or 0.
				FormulaData P9 = Con9A + Con9B + Con9C + Con9D; 
				
					P9.Name="P9";
					
				// The three 8-point orderings each apply two non-overlapping adjacent swaps to the
				// P10 order. This one swaps Tenkan/Kijun and SenkouA/SenkouB, Con8B swaps
				// close/Tenkan and SenkouA/SenkouB, and Con8C swaps close/Tenkan and
				// Kijun/SenkouA.
				FormulaData Con8A= IF(SMA1 > SMA3 &  SMA3 > SMA2 &  SMA2 > SMA5 &  SMA5 > SMA4,8,0); 
				
					Con8A.Name="Con8A";
					
				FormulaData Con8B= IF(SMA2 > SMA1 &  SMA1 > SMA3 &  SMA3 > SMA5 &  SMA5 > SMA4,8,0); 
				
					Con8B.Name="Con8B";
					
				FormulaData Con8C= IF(SMA2 > SMA1 &  SMA1 > SMA4 &  SMA4 > SMA3 &  SMA3 > SMA5,8,0); 
				
					Con8C.Name="Con8C";
					
				FormulaData P8 = Con8A + Con8B + Con8C; 
				
					P8.Name="P8";
					
				FormulaData Con7A= IF(SMA1 > SMA2 &  SMA2 > SMA5 &  SMA5 > SMA3 &  SMA3 > SMA4,7,0); 
				
					Con7A.Name="Con7A";
					
				FormulaData Con7B= IF(SMA2 > SMA3 &  SMA3 > SMA1 &  SMA1 > SMA4 &  SMA4 > SMA5,7,0); 
				
					Con7B.Name="Con7B";
					
				FormulaData Con7C= IF(SMA3 > SMA1 &  SMA1 > SMA2 &  SMA2 > SMA4 &  SMA4 > SMA5,7,0); 
				
					Con7C.Name="Con7C";
					
				FormulaData Con7D= IF(SMA1 > SMA2 &  SMA2 > SMA4 &  SMA4 > SMA5 &  SMA5 > SMA3,7,0); 
				
					Con7D.Name="Con7D";
					
				FormulaData Con7E= IF(SMA1 > SMA3 &  SMA3 > SMA4 &  SMA4 > SMA2 &  SMA2 > SMA5,7,0); 
				
					Con7E.Name="Con7E";
					
				FormulaData Con7F= IF(SMA1 > SMA4 &  SMA4 > SMA2 &  SMA2 > SMA3 &  SMA3 > SMA5,7,0); 
				
					Con7F.Name="Con7F";
					
				FormulaData P7 = Con7A + Con7B + Con7C + Con7D + Con7E + Con7F; 
				
					P7.Name="P7";
					
				FormulaData Con6A= IF(SMA2 > SMA1 &  SMA1 > SMA5 &  SMA5 > SMA3 &  SMA3 > SMA4,6,0); 
				
					Con6A.Name="Con6A";
					
				FormulaData Con6B= IF(SMA2 > SMA3 &  SMA3 > SMA1 &  SMA1 > SMA5 &  SMA5 > SMA4,6,0); 
				
					Con6B.Name="Con6B";
					
				FormulaData Con6C= IF(SMA3 > SMA1 &  SMA1 > SMA2 &  SMA2 > SMA5 &  SMA5 > SMA4,6,0); 
				
					Con6C.Name="Con6C";
					
				FormulaData Con6D= IF(SMA3 > SMA2 &  SMA2 > SMA1 &  SMA1 > SMA4 &  SMA4 > SMA5,6,0); 
				
					Con6D.Name="Con6D";
					
				FormulaData Con6E= IF(SMA1 > SMA2 &  SMA2 > SMA5 &  SMA5 > SMA4 &  SMA4 > SMA3,6,0); 
				
					Con6E.Name="Con6E";
					
				FormulaData Con6F= IF(SMA1 > SMA4 &  SMA4 > SMA3 &  SMA3 > SMA2 &  SMA2 > SMA5,6,0); 
				
					Con6F.Name="Con6F";
					
				FormulaData Con6G= IF(SMA2 > SMA1 &  SMA1 > SMA4 &  SMA4 > SMA5 &  SMA5 > SMA3,6,0); 
				
					Con6G.Name="Con6G";
					
				FormulaData P6 = Con6A + Con6B + Con6C + Con6D + Con6E + Con6F + Con6G; 
				
					P6.Name="P6";
					
				FormulaData Con5A= IF(SMA1 > SMA3 &  SMA3 > SMA5 &  SMA5 > SMA2 &  SMA2 > SMA4,5,0); 
				
					Con5A.Name="Con5A";
					
				FormulaData Con5B= IF(SMA3 > SMA2 &  SMA2 > SMA1 &  SMA1 > SMA5 &  SMA5 > SMA4,5,0); 
				
					Con5B.Name="Con5B";
					
				FormulaData Con5C= IF(SMA2 > SMA1 &  SMA1 > SMA5 &  SMA5 > SMA4 &  SMA4 > SMA3,5,0); 
				
					Con5C.Name="Con5C";
					
				FormulaData Con5D= IF(SMA3 > SMA1 &  SMA1 > SMA4 &  SMA4 > SMA2 &  SMA2 > SMA5,5,0); 
				
					Con5D.Name="Con5D";
					
				FormulaData Con5E= IF(SMA1 > SMA4 &  SMA4 > SMA2 &  SMA2 > SMA5 &  SMA5 > SMA3,5,0); 
				
					Con5E.Name="Con5E";
					
				FormulaData Con5F= IF(SMA2 > SMA4 &  SMA4 > SMA1 &  SMA1 > SMA3 &  SMA3 > SMA5,5,0); 
				
					Con5F.Name="Con5F";
					
				FormulaData P5 = Con5A + Con5B + Con5C + Con5D + Con5E + Con5F; 
				
					P5.Name="P5";
					
				FormulaData Con4A= IF(SMA1 > SMA5 &  SMA5 > SMA2 &  SMA2 > SMA3 &  SMA3 > SMA4,4,0); 
				
					Con4A.Name="Con4A";
					
				FormulaData Con4B= IF(SMA1 > SMA3 &  SMA3 > SMA4 &  SMA4 > SMA5 &  SMA5 > SMA2,4,0); 
				
					Con4B.Name="Con4B";
					
				FormulaData Con4C= IF(SMA2 > SMA3 &  SMA3 > SMA4 &  SMA4 > SMA1 &  SMA1 > SMA5,4,0); 
				
					Con4C.Name="Con4C";
					
				FormulaData Con4D= IF(SMA4 > SMA1 &  SMA1 > SMA2 &  SMA2 > SMA3 &  SMA3 > SMA5,4,0); 
				
					Con4D.Name="Con4D";
					
				FormulaData P4 = Con4A + Con4B + Con4C + Con4D; 
				
					P4.Name="P4";
				
				FormulaData Con3A= IF(SMA1 > SMA5 &  SMA5 > SMA3 &  SMA3 > SMA2 &  SMA2 > SMA4,3,0); 
				
					Con3A.Name="Con3A";
					
				FormulaData Con3B= IF(SMA3 > SMA1 &  SMA1 > SMA5 &  SMA5 > SMA2 &  SMA2 > SMA4,3,0); 
				
					Con3B.Name="Con3B";
					
				FormulaData Con3C= IF(SMA1 > SMA5 &  SMA5 > SMA2 &  SMA2 > SMA4 &  SMA4 > SMA3,3,0); 
				
					Con3C.Name="Con3C";
					
				FormulaData Con3D= IF(SMA1 > SMA3 &  SMA3 > SMA5 &  SMA5 > SMA4 &  SMA4 > SMA2,3,0); 
				
					Con3D.Name="Con3D";
					
				FormulaData Con3E= IF(SMA3 > SMA2 &  SMA2 > SMA4 &  SMA4 > SMA1 &  SMA1 > SMA5,3,0); 
				
					Con3E.Name="Con3E";
					
				FormulaData Con3F= IF(SMA1 > SMA4 &  SMA4 > SMA3 &  SMA3 > SMA5 &  SMA5 > SMA2,3,0); 
				
					Con3F.Name="Con3F";
					
				FormulaData Con3G= IF(SMA2 > SMA4 &  SMA4 > SMA1 &  SMA1 > SMA5 &  SMA5 > SMA3,3,0); 
				
					Con3G.Name="Con3G";
					
				FormulaData Con3H= IF(SMA2 > SMA4 &  SMA4 > SMA3 &  SMA3 > SMA1 &  SMA1 > SMA5,3,0); 
				
					Con3H.Name="Con3H";
					
				FormulaData Con3I= IF(SMA4 > SMA1 &  SMA1 > SMA3 &  SMA3 > SMA2 &  SMA2 > SMA5,3,0); 
				
					Con3I.Name="Con3I";
					
				FormulaData Con3J= IF(SMA4 > SMA2 &  SMA2 > SMA1 &  SMA1 > SMA3 &  SMA3 > SMA5,3,0);	
				
					Con3J.Name="Con3J";
					
				FormulaData P3 = Con3A + Con3B + Con3C + Con3D + Con3E + Con3F + Con3G + Con3H + Con3I + Con3J; 
				
					P3.Name="P3";


				FormulaData Con2A= IF(SMA2 > SMA5 &  SMA5 > SMA1 &  SMA1 > SMA3 &  SMA3 > SMA4,2,0); 
				
					Con2A.Name="Con2A";
					
				FormulaData Con2B= IF(SMA2 > SMA3 &  SMA3 > SMA5 &  SMA5 > SMA1 &  SMA1 > SMA4,2,0); 
				
					Con2B.Name="Con2B";
					
				FormulaData Con2C= IF(SMA3 > SMA1 &  SMA1 > SMA4 &  SMA4 > SMA5 &  SMA5 > SMA2,2,0); 
				
					Con2C.Name="Con2C";
					
				FormulaData Con2D= IF(SMA1 > SMA4 &  SMA4 > SMA5 &  SMA5 > SMA2 &  SMA2 > SMA3,2,0); 
				
					Con2D.Name="Con2D";
					
				FormulaData Con2E= IF(SMA3 > SMA4 &  SMA4 > SMA1 &  SMA1 > SMA2 &  SMA2 > SMA5,2,0); 
				
					Con2E.Name="Con2E";
					
				FormulaData Con2F= IF(SMA4 > SMA1 &  SMA1 > SMA2 &  SMA2 > SMA5 &  SMA5 > SMA3,2,0); 
				
					Con2F.Name="Con2F";
					
				FormulaData P2 = Con2A + Con2B + Con2C + Con2D + Con2E + Con2F; 
				
					P2.Name="P2";
				
				FormulaData Con1A= IF(SMA3 > SMA2 &  SMA2 > SMA5 &  SMA5 > SMA1 &  SMA1 > SMA4,1,0); 
				
					Con1A.Name="Con1A";
					
				FormulaData Con1B= IF(SMA1 > SMA5 &  SMA5 > SMA3 &  SMA3 > SMA4 &  SMA4 > SMA2,1,0); 
				
					Con1B.Name="Con1B";
					
				FormulaData Con1C= IF(SMA2 > SMA5 &  SMA5 > SMA1 &  SMA1 > SMA4 &  SMA4 > SMA3,1,0); 
				
					Con1C.Name="Con1C";
					
				FormulaData Con1D= IF(SMA3 > SMA1 &  SMA1 > SMA5 &  SMA5 > SMA4 &  SMA4 > SMA2,1,0); 
				
					Con1D.Name="Con1D";
					
				FormulaData Con1E= IF(SMA1 > SMA5 &  SMA5 > SMA4 &  SMA4 > SMA2 &  SMA2 > SMA3,1,0); 
				
					Con1E.Name="Con1E";
					
				FormulaData Con1F= IF(SMA1 > SMA4 &  SMA4 > SMA5 &  SMA5 > SMA3 &  SMA3 > SMA2,1,0); 
				
					Con1F.Name="Con1F";
					
				FormulaData Con1G= IF(SMA3 > SMA4 &  SMA4 > SMA2 &  SMA2 > SMA1 &  SMA1 > SMA5,1,0); 
				
					Con1G.Name="Con1G";
					
				FormulaData Con1H= IF(SMA4 > SMA2 &  SMA2 > SMA1 &  SMA1 > SMA5 &  SMA5 > SMA3,1,0); 
				
					Con1H.Name="Con1H";
					
				FormulaData Con1I= IF(SMA4 > SMA2 &  SMA2 > SMA3 &  SMA3 > SMA1 &  SMA1 > SMA5,1,0); 
				
					Con1I.Name="Con1I";
					
				FormulaData Con1J= IF(SMA4 > SMA3 &  SMA3 > SMA1 &  SMA1 > SMA2 &  SMA2 > SMA5,1,0); 
				
					Con1J.Name="Con1J";
					
				FormulaData P1 = Con1A + Con1B + Con1C + Con1D + Con1E + Con1F + Con1G + Con1H + Con1I + Con1J; 
				
					P1.Name="P1";
					
				// From here each condition adds a negative score, down to -10. The ten -1
				// orderings in this group are all different, so M1 is either -1 or 0 on a bar.
				FormulaData ConM1A= IF(SMA5 > SMA1 &  SMA1 > SMA3 &  SMA3 > SMA2 &  SMA2 > SMA4,-1,0); 
				
					ConM1A.Name="ConM1A";
					
				FormulaData ConM1B= IF(SMA5 > SMA2 &  SMA2 > SMA1 &  SMA1 > SMA3 &  SMA3 > SMA4,-1,0); 
				
					ConM1B.Name="ConM1B";
					
				FormulaData ConM1C= IF(SMA3 > SMA5 &  SMA5 > SMA1 &  SMA1 > SMA2 &  SMA2 > SMA4,-1,0); 
				
					ConM1C.Name="ConM1C";
					
				FormulaData ConM1D= IF(SMA5 > SMA1 &  SMA1 > SMA2 &  SMA2 > SMA4 &  SMA4 > SMA3,-1,0); 
				
					ConM1D.Name="ConM1D";
					
				FormulaData ConM1E= IF(SMA2 > SMA3 &  SMA3 > SMA5 &  SMA5 > SMA4 &  SMA4 > SMA1,-1,0); 
				
					ConM1E.Name="ConM1E";
					
				FormulaData ConM1F= IF(SMA3 > SMA2 &  SMA2 > SMA4 &  SMA4 > SMA5 &  SMA5 > SMA1,-1,0); 
				
					ConM1F.Name="ConM1F";
					
				FormulaData ConM1G= IF(SMA2 > SMA4 &  SMA4 > SMA5 &  SMA5 > SMA1 &  SMA1 > SMA3,-1,0); 
				
					ConM1G.Name="ConM1G";
					
				FormulaData ConM1H= IF(SMA2 > SMA4 &  SMA4 > SMA3 &  SMA3 > SMA5 &  SMA5 > SMA1,-1,0); 
				
					ConM1H.Name="ConM1H";
					
				FormulaData ConM1I= IF(SMA3 > SMA4 &  SMA4 > SMA1 &  SMA1 > SMA5 &  SMA5 > SMA2,-1,0); 
				
					ConM1I.Name="ConM1I";
					
				FormulaData ConM1J= IF(SMA4 > SMA1 &  SMA1 > SMA5 &  SMA5 > SMA2 &  SMA2 > SMA3,-1,0); 
				
					ConM1J.Name="ConM1J";
					
				FormulaData M1 = ConM1A + ConM1B + ConM1C + ConM1D + ConM1E + ConM1F + ConM1G + ConM1H + ConM1I + ConM1J; 
				
					M1.Name="M1";
					
				FormulaData ConM2A= IF(SMA5 > SMA2 &  SMA2 > SMA1 &  SMA1 > SMA4 &  SMA4 > SMA3,-2,0); 
				
					ConM2A.Name="ConM2A";
					
				FormulaData ConM2B= IF(SMA3 > SMA5 &  SMA5 > SMA2 &  SMA2 > SMA1 &  SMA1 > SMA4,-2,0); 
				
					ConM2B.Name="ConM2B";
					
				FormulaData ConM2C= IF(SMA3 > SMA2 &  SMA2 > SMA5 &  SMA5 > SMA4 &  SMA4 > SMA1,-2,0); 
				
					ConM2C.Name="ConM2C";
					
				FormulaData ConM2D= IF(SMA2 > SMA5 &  SMA5 > SMA4 &  SMA4 > SMA1 &  SMA1 > SMA3,-2,0); 
				
					ConM2D.Name="ConM2D";
					
				FormulaData ConM2E= IF(SMA4 > SMA1 &  SMA1 > SMA5 &  SMA5 > SMA3 &  SMA3 > SMA2,-2,0); 
				
					ConM2E.Name="ConM2E";
					
				FormulaData ConM2F= IF(SMA4 > SMA3 &  SMA3 > SMA1 &  SMA1 > SMA5 &  SMA5 > SMA2,-2,0); 
				
					ConM2F.Name="ConM2F";
					
				FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D + ConM2E + ConM2F; 
				
					M2.Name="M2";
					
				FormulaData ConM3A= IF(SMA5 > SMA2 &  SMA2 > SMA3 &  SMA3 > SMA1 &  SMA1 > SMA4,-3,0); 
				
					ConM3A.Name="ConM3A";
					
				FormulaData ConM3B= IF(SMA5 > SMA3 &  SMA3 > SMA1 &  SMA1 > SMA2 &  SMA2 > SMA4,-3,0); 
				
					ConM3B.Name="ConM3B";
					
				FormulaData ConM3C= IF(SMA5 > SMA1 &  SMA1 > SMA3 &  SMA3 > SMA4 &  SMA4 > SMA2,-3,0); 
				
					ConM3C.Name="ConM3C";
					
				FormulaData ConM3D= IF(SMA2 > SMA5 &  SMA5 > SMA3 &  SMA3 > SMA4 &  SMA4 > SMA1,-3,0); 
				
					ConM3D.Name="ConM3D";
					
				FormulaData ConM3E= IF(SMA3 > SMA5 &  SMA5 > SMA1 &  SMA1 > SMA4 &  SMA4 > SMA2,-3,0); 
				
					ConM3E.Name="ConM3E";
					
				FormulaData ConM3F= IF(SMA5 > SMA1 &  SMA1 > SMA4 &  SMA4 > SMA2 &  SMA2 > SMA3,-3,0); 
				
					ConM3F.Name="ConM3F";
					
				FormulaData ConM3G= IF(SMA2 > SMA4 &  SMA4 > SMA5 &  SMA5 > SMA3 &  SMA3 > SMA1,-3,0); 
				
					ConM3G.Name="ConM3G";
					
				FormulaData ConM3H= IF(SMA3 > SMA4 &  SMA4 > SMA2 &  SMA2 > SMA5 &  SMA5 > SMA1,-3,0); 
				
					ConM3H.Name="ConM3H";
					
				FormulaData ConM3I= IF(SMA4 > SMA2 &  SMA2 > SMA5 &  SMA5 > SMA1 &  SMA1 > SMA3,-3,0); 
				
					ConM3I.Name="ConM3I";
					
				FormulaData ConM3J= IF(SMA4 > SMA2 &  SMA2 > SMA3 &  SMA3 > SMA5 &  SMA5 > SMA1,-3,0);

					ConM3J.Name="ConM3J";
					
				FormulaData M3 = ConM3A + ConM3B + ConM3C + ConM3D + ConM3E + ConM3F + ConM3G + ConM3H + ConM3I + ConM3J; 
				
					M3.Name="M3";
					
				FormulaData ConM4A= IF(SMA5 > SMA3 &  SMA3 > SMA2 &  SMA2 > SMA1 &  SMA1 > SMA4,-4,0); 
				
					ConM4A.Name="ConM4A";
					
				FormulaData ConM4B= IF(SMA5 > SMA1 &  SMA1 > SMA4 &  SMA4 > SMA3 &  SMA3 > SMA2,-4,0); 
				
					ConM4B.Name="ConM4B";
					
				FormulaData ConM4C= IF(SMA2 > SMA5 &  SMA5 > SMA4 &  SMA4 > SMA3 &  SMA3 > SMA1,-4,0); 
				
					ConM4C.Name="ConM4C";
					
				FormulaData ConM4D= IF(SMA4 > SMA3 &  SMA3 > SMA2 &  SMA2 > SMA5 &  SMA5 > SMA1,-4,0); 
				
					ConM4D.Name="ConM4D";
					
				FormulaData M4 = ConM4A + ConM4B + ConM4C + ConM4D; 
				
					M4.Name="M4";
					
				FormulaData ConM5A= IF(SMA5 > SMA3 &  SMA3 > SMA1 &  SMA1 > SMA4 &  SMA4 > SMA2,-5,0); 
				
					ConM5A.Name="ConM5A";
					
				FormulaData ConM5B= IF(SMA3 > SMA5 &  SMA5 > SMA2 &  SMA2 > SMA4 &  SMA4 > SMA1,-5,0); 
				
					ConM5B.Name="ConM5B";
					
				FormulaData ConM5C= IF(SMA5 > SMA2 &  SMA2 > SMA4 &  SMA4 > SMA1 &  SMA1 > SMA3,-5,0); 
				
					ConM5C.Name="ConM5C";
					
				FormulaData ConM5D= IF(SMA3 > SMA4 &  SMA4 > SMA5 &  SMA5 > SMA1 &  SMA1 > SMA2,-5,0); 
				
					ConM5D.Name="ConM5D";
					
				FormulaData ConM5E= IF(SMA4 > SMA5 &  SMA5 > SMA1 &  SMA1 > SMA2 &  SMA2 > SMA3,-5,0); 
				
					ConM5E.Name="ConM5E";
					
				FormulaData ConM5F= IF(SMA4 > SMA2 &  SMA2 > SMA5 &  SMA5 > SMA3 &  SMA3 > SMA1,-5,0); 
				
					ConM5F.Name="ConM5F";
					
				FormulaData M5 = ConM5A + ConM5B + ConM5C + ConM5D + ConM5E + ConM5F; 
				
					M5.Name="M5";
					
				FormulaData ConM6A= IF(SMA5 > SMA2 &  SMA2 > SMA3 &  SMA3 > SMA4 &  SMA4 > SMA1,-6,0); 
				
					ConM6A.Name="ConM6A";
					
				FormulaData ConM6B= IF(SMA3 > SMA5 &  SMA5 > SMA4 &  SMA4 > SMA1 &  SMA1 > SMA2,-6,0); 
				
					ConM6B.Name="ConM6B";
					
				FormulaData ConM6C= IF(SMA3 > SMA4 &  SMA4 > SMA5 &  SMA5 > SMA2 &  SMA2 > SMA1,-6,0); 
				
					ConM6C.Name="ConM6C";
					
				FormulaData ConM6D= IF(SMA5 > SMA4 &  SMA4 > SMA1 &  SMA1 > SMA2 &  SMA2 > SMA3,-6,0); 
				
					ConM6D.Name="ConM6D";
					
				FormulaData ConM6E= IF(SMA4 > SMA5 &  SMA5 > SMA1 &  SMA1 > SMA3 &  SMA3 > SMA2,-6,0); 
				
					ConM6E.Name="ConM6E";
					
				FormulaData ConM6F= IF(SMA4 > SMA3 &  SMA3 > SMA5 &  SMA5 > SMA1 &  SMA1 > SMA2,-6,0); 
				
					ConM6F.Name="ConM6F";
					
				FormulaData ConM6G= IF(SMA4 > SMA5 &  SMA5 > SMA2 &  SMA2 > SMA1 &  SMA1 > SMA3,-6,0); 
				
					ConM6G.Name="ConM6G";
				
				FormulaData M6 = ConM6A + ConM6B + ConM6C + ConM6D + ConM6E + ConM6F + ConM6G; 
				
					M6.Name="M6";
				
				FormulaData ConM7A= IF(SMA5 > SMA3 &  SMA3 > SMA2 &  SMA2 > SMA4 &  SMA4 > SMA1,-7,0); 
				
					ConM7A.Name="ConM7A";
					
				FormulaData ConM7B= IF(SMA5 > SMA2 &  SMA2 > SMA4 &  SMA4 > SMA3 &  SMA3 > SMA1,-7,0); 
				
					ConM7B.Name="ConM7B";
					
				FormulaData ConM7C= IF(SMA3 > SMA5 &  SMA5 > SMA4 &  SMA4 > SMA2 &  SMA2 > SMA1,-7,0); 
				
					ConM7C.Name="ConM7C";
					
				FormulaData ConM7D= IF(SMA5 > SMA4 &  SMA4 > SMA1 &  SMA1 > SMA3 &  SMA3 > SMA2,-7,0); 
				
					ConM7D.Name="ConM7D";
					
				FormulaData ConM7E= IF(SMA5 > SMA4 &  SMA4 > SMA2 &  SMA2 > SMA1 &  SMA1 > SMA3,-7,0); 
				
					ConM7E.Name="ConM7E";
					
				FormulaData ConM7F= IF(SMA4 > SMA3 &  SMA3 > SMA5 &  SMA5 > SMA2 &  SMA2 > SMA1,-7,0);
				
					ConM7F.Name="ConM7F";
					
				FormulaData M7 = ConM7A + ConM7B + ConM7C + ConM7D + ConM7E + ConM7F; 
				
					M7.Name="M7";
				
				FormulaData ConM8A= IF(SMA5 > SMA3 &  SMA3 > SMA4 &  SMA4 > SMA1 &  SMA1 > SMA2,-8,0); 
				
					ConM8A.Name="ConM8A";
					
				FormulaData ConM8B= IF(SMA4 > SMA5 &  SMA5 > SMA2 &  SMA2 > SMA3 &  SMA3 > SMA1,-8,0); 
				
					ConM8B.Name="ConM8B";
					
				FormulaData ConM8C= IF(SMA4 > SMA5 &  SMA5 > SMA3 &  SMA3 > SMA1 &  SMA1 > SMA2,-8,0); 
				
					ConM8C.Name="ConM8C";
					
				FormulaData M8 = ConM8A + ConM8B + ConM8C; 
				
					M8.Name="M8";
					
				// The -9 orderings are each one adjacent swap away from the full reverse order
				// that M10 tests. ConM9A swaps Kijun and SenkouA, ConM9B Tenkan and Kijun, ConM9C
				// close and Tenkan, and ConM9D SenkouA and SenkouB.
				FormulaData ConM9A= IF(SMA5 > SMA3 &  SMA3 > SMA4 &  SMA4 > SMA2 &  SMA2 > SMA1,-9,0); 
				
					ConM9A.Name="ConM9A";
					
				FormulaData ConM9B= IF(SMA5 > SMA4 &  SMA4 > SMA2 &  SMA2 > SMA3 &  SMA3 > SMA1,-9,0); 
				
					ConM9B.Name="ConM9B";
					
				FormulaData ConM9C= IF(SMA5 > SMA4 &  SMA4 > SMA3 &  SMA3 > SMA1 &  SMA1 > SMA2,-9,0); 
				
					ConM9C.Name="ConM9C";
					
				FormulaData ConM9D= IF(SMA4 > SMA5 &  SMA5 > SMA3 &  SMA3 > SMA2 &  SMA2 > SMA1,-9,0); 
				
					ConM9D.Name="ConM9D";
					
				FormulaData M9 = ConM9A + ConM9B + ConM9C + ConM9D; 
				
					M9.Name="M9";
					
				// M10 is the exact reverse of P10, SenkouB above SenkouA above Kijun above Tenkan
				// above close, and scores -10.
				FormulaData M10= IF(SMA5 > SMA4 &  SMA4 > SMA3 &  SMA3 > SMA2 &  SMA2 > SMA1,-10,0); 
				
					M10.Name="M10";
				
				// Total sums all twenty groups. With close 110, Tenkan 108, Kijun 105, SenkouA 103
				// and SenkouB 100, only the P10 chain holds and Total is 10. With Tenkan and Kijun
				// both 106 every chain fails and Total is 0, which the Total>=0 tests below treat
				// the same as a positive score.
				FormulaData Total = P10 + P9 + P8 + P7 + P6 + P5 + P4 + P3 + P2 + P1 + M1 + M2 + M3 + M4 + M5 + M6 + M7 + M8 + M9 + M10; 
				
					Total.Name="Total";
					
					Total.SetAttrs("Width2,ColorBlack");
					
				FormulaData RT=REF(Total,1);
				
					RT.Name="RT";
					
					RT.SetAttrs("width2,ColorBlue");
					
					
					
			// The two-bar range, highest high less lowest low over this bar and the one before, is
			// averaged over 20 bars here, and its 20-bar standard deviation is taken in SD; both
			// widths feed every BLV and BrV line.
			FormulaData AVTR = MA(HHV(H,2) - LLV(L,2),20);
			
				AVTR.Name="AVTR";
			
			FormulaData SD = STD(HHV(H,2) - LLV(L,2),20);
			
				SD.Name="SD";

			
				// Each BLV line is the 20-bar highest of the high less AVTR plus a deviation
				// offset, and each BrV line the 20-bar lowest of the low plus AVTR with the
				// opposite offset. Offsets run from -3 SD for BLV7 to +3 SD for BLV1. Because SD
				// is never negative, BLV7 is the lowest BLV line and BLV1 the highest, while BrV7
				// is the highest BrV line and BrV1 the lowest.
				FormulaData BLV7 =HHV(H-AVTR-3*SD,20);
				
					BLV7.Name="BLV7";
				
				FormulaData BrV7 = LLV(L+AVTR+3*SD,20);
				
					BrV7.Name="BrV7";
				
				

				FormulaData BLV6= HHV(H-AVTR-2*SD,20);
				
					BLV6.Name="BLV6";
				
				
				FormulaData BrV6 = LLV(L+AVTR+2*SD,20);
				
					BrV6.Name="BrV6";
				
				FormulaData BLV5= HHV(H-AVTR-SD,20);
				
					BLV5.Name="BLV5";
				
				FormulaData BrV5 = LLV(L+AVTR+SD,20);
				
					BrV5.Name="BrV5";
				
				
				// With AVTR 4 and SD 1 on every bar and a 20-bar high of 120, BLV4 is 116, BLV7
				// 113 and BLV1 119. With a 20-bar low of 100, BrV4 is 104, BrV7 107 and BrV1 101.
				FormulaData BLV4= HHV(H-AVTR,20);
				
					BLV4.Name="BLV4";
				
				FormulaData BrV4 = LLV(L+AVTR,20);
				
					BrV4.Name="BrV4";
				
				FormulaData BLV3= HHV(H-AVTR + SD,20);
				
					BLV3.Name="BLV3";
				
				FormulaData BrV3 = LLV(L+AVTR - SD,20);
				
					BrV3.Name="BrV3";
				
				FormulaData BLV2= HHV(H-AVTR+2*SD,20);
				
					BLV2.Name="BLV2";
				
				FormulaData BrV2 = LLV(L+AVTR-2*SD,20);
				
					BrV2.Name="BrV2";
				
				FormulaData BLV1 = HHV(H-AVTR+3*SD,20);
				
					BLV1.Name="BLV1";
				
				FormulaData BrV1 = LLV(L+AVTR-3*SD,20);
				
					BrV1.Name="BrV1";
				
				// Each Val line takes its BLV line when the ranking Total is zero or above and its
				// BrV line when it is negative, so all seven switch sides together on the bar
				// where the score changes sign. Val7 always carries the widest offset and Val1 the
				// narrowest.
				FormulaData Val7 = IF(Total>=0,BLV7,BrV7);
				
					Val7.Name="Val7"; 
					
					Val7.SetAttrs("ColorBlack");
				
				FormulaData Val6=IF(Total>=0,BLV6,BrV6);
				
					Val6.Name="Val6"; 
					
					Val6.SetAttrs("ColorBlue");
					
				FormulaData Val5=IF(Total>=0,BLV5,BrV5);
				
					Val5.Name="Val5"; 
					
					Val5.SetAttrs("ColorCyan");
					
				FormulaData Val4=IF(Total>=0,BLV4,BrV4);
				
					Val4.Name="Val4"; 
					
					Val4.SetAttrs("ColorRed");
					
				FormulaData Val3=IF(Total>=0,BLV3,BrV3);
				
					Val3.Name="Val3"; 
					
					Val3.SetAttrs("ColorGreen");
					
				FormulaData Val2	=IF(Total>=0,BLV2,BrV2);
				
					Val2.Name="Val2"; 
					
					Val2.SetAttrs("ColorLime");
					
				FormulaData Val1 	=IF(Total>=0,BLV1,BrV1);
				
					Val1.Name="Val1"; 
					
					Val1.SetAttrs("ColorGold");


// Six fills shade the gaps between neighbouring Val lines, from Val1/Val2 to Val6/Val7. Each
// passes a constant 1 as its first argument, unlike the DD fills below, which pass a comparison.
FormulaData P1B =	FILLRGN(1,Val1,Val2);

					P1B.SetAttrs("Brush#45FFD700");
				
FormulaData P2B 	=FILLRGN(1,Val2,Val3);

					P2B.SetAttrs("Brush#55ADFF2F");
				
FormulaData P3B	=FILLRGN(1,Val3,Val4);

					P3B.SetAttrs("Brush#35008000");
				
FormulaData P4B =FILLRGN(1,Val4,Val5);

					P4B.SetAttrs("Brush#30FF0000");
				
FormulaData P5B 	=FILLRGN(1,Val5,Val6);

					P5B.SetAttrs("Brush#2000FFFF");
				
FormulaData P6B 	=FILLRGN(1,Val6,Val7);

					P6B.SetAttrs("Brush#30D3D3D3");
					
					
					// Text for the seven Val lines is hidden, as for the bands.
					SETTEXTVISIBLE(Val7, false);
					
					
					SETTEXTVISIBLE(Val6, false);
					
					
					SETTEXTVISIBLE(Val5,false);
					
					SETTEXTVISIBLE(Val4,false);
					
					
					SETTEXTVISIBLE(Val3,false);
					
					
					SETTEXTVISIBLE(Val2,false);
					
					
					SETTEXTVISIBLE(Val1,false);
					
				// DD is the 3-bar mean of the typical price lagged one bar, and DD1 is DD one bar
				// further back, so on each bar they hold the averages ending one and two bars ago.
				FormulaData DD	=REF(MA((H+L+C)/3,3),1);

					DD.Name="DD";
					
					DD.SetAttrs("Width2,ColorDarkGreen");
					
				FormulaData DD1= REF(DD,1);

					DD1.Name="DD1";
					
					DD1.SetAttrs("Width2,ColorDarkGreen");
				
				// WD is the same lagged typical-price mean taken over 15 bars.
				FormulaData WD = REF(MA((H+L+C)/3,15),1);

					WD.Name="WD";			
					
					WD.SetAttrs("Width3,ColorRed");
					
				// PLmx and PLmn are the upper and lower of DD and DD1, the band DALDARA 22 uses;
				// they are equal whenever DD equals DD1.
				FormulaData PLmx =MAX(DD,DD1);

					PLmx.Name="PLmx";
					
				FormulaData PLmn =MIN(DD,DD1);

					PLmn.Name="PLmn";
					
					SETTEXTVISIBLE(DD, false);

					SETTEXTVISIBLE(DD1, false);
					
					SETTEXTVISIBLE(WD, false);
					
					
// Shading between DD and DD1 is split by direction: GRUPLT where DD is above DD1, REDPLT where it
// is below. When the two are equal neither condition holds and that bar gets no fill.
FormulaData GRUPLT=FILLRGN((DD>DD1),DD,DD1);

					GRUPLT.SetAttrs("Brush#5000FF00");
				
FormulaData REDPLT =FILLRGN((DD<DD1),DD,DD1);

					REDPLT.SetAttrs("Brush#80008000");
				
//Vortex		
			
				FormulaData trSum1 = SUM(ATR(1),5);

					trSum1.Name="trSum1";
			
// The trSum==0 guard covers the whole ratio, so on a bar where trSum is 0 the result is 0.
FormulaData VtxP1 = IF(trSum1==0, 0, SUM(ABS(HIGH - REF(LOW,1)), 5) / trSum1);

					VtxP1.Name="VtxP1";
					
					VtxP1.SetAttrs("ColorGreen");
					
				// VtxP1 sums the distance from each high to the previous low over 5 bars, and this
				// minus line sums the distance from each low to the previous high. Both are
				// divided by the 5-bar sum of ATR(1).
				FormulaData VtxM1	= IF(trSum1==0, 0, SUM(ABS(LOW - REF(HIGH,1)), 5) / trSum1);
				
					VtxM1.Name="VtxM1";
					
					VtxM1.SetAttrs("ColorRed");
					
				// With plus sum 12, minus sum 8 and trSum1 10, VtxP1 is 1.2, VtxM1 0.8 and OST1
				// 0.4, a positive value when upward movement dominates.
				FormulaData OST1	= VtxP1 - VtxM1;
				
					OST1.Name="OST1";
					
					OST1.SetAttrs("Colorstick");

				// The same three steps repeat for nineteen more windows from 10 to 100 bars in
				// steps of 5; only the window length changes, and OSTn always uses a window of 5n
				// bars.
				FormulaData trSum2 = SUM(ATR(1),10);

					trSum2.Name="trSum2";
				
FormulaData VtxP2 = IF(trSum2==0, 0, SUM(ABS(HIGH - REF(LOW,1)), 10) / trSum2);

					VtxP2.Name="VtxP2";
					
					VtxP2.SetAttrs("ColorGreen");
					
					
				FormulaData VtxM2	= IF(trSum2==0, 0, SUM(ABS(LOW - REF(HIGH,1)), 10) / trSum2);
				
					VtxM2.Name="VtxM2";
					
					VtxM2.SetAttrs("ColorRed");
					
				FormulaData OST2	= VtxP2 - VtxM2;
					
					OST2.Name="OST2";
					
					OST2.SetAttrs("Colorstick");

				FormulaData trSum3 = SUM(ATR(1),15);

					trSum3.Name="trSum3";
				
FormulaData VtxP3 = IF(trSum3==0, 0, SUM(ABS(HIGH - REF(LOW,1)), 15) / trSum3);

					VtxP3.Name="VtxP3";
					
					VtxP3.SetAttrs("ColorGreen");
					
				FormulaData VtxM3	= IF(trSum3==0, 0, SUM(ABS(LOW - REF(HIGH,1)), 15) / trSum3);
				
					VtxM3.Name="VtxM3";
					
					VtxM3.SetAttrs("ColorRed");
					
				FormulaData OST3	= VtxP3 - VtxM3;
				
					OST3.Name="OST3";
					
					OST3.SetAttrs("Colorstick");

				FormulaData trSum4 = SUM(ATR(1),20);

					trSum4.Name="trSum4";
				
FormulaData VtxP4 = IF(trSum4==0, 0, SUM(ABS(HIGH - REF(LOW,1)), 20) / trSum4);

					VtxP4.Name="VtxP4";
					
					VtxP4.SetAttrs("ColorGreen");
					
				FormulaData VtxM4	= IF(trSum4==0, 0, SUM(ABS(LOW - REF(HIGH,1)), 20) / trSum4);
				
					VtxM4.Name="VtxM4";
					
					VtxM4.SetAttrs("ColorRed");
					
				FormulaData OST4	= VtxP4 - VtxM4;
				
					OST4.Name="OST4";
					
					OST4.SetAttrs("Colorstick");

				FormulaData trSum5 = SUM(ATR(1),25);

					trSum5.Name="trSum5";
				
FormulaData VtxP5 = IF(trSum5==0, 0, SUM(ABS(HIGH - REF(LOW,1)), 25) / trSum5);

					VtxP5.Name="VtxP5";
					
					VtxP5.SetAttrs("ColorGreen");
					
				FormulaData VtxM5	= IF(trSum5==0, 0, SUM(ABS(LOW - REF(HIGH,1)), 25) / trSum5);
				
					VtxM5.Name="VtxM5";
					
					VtxM5.SetAttrs("ColorRed");
					
				FormulaData OST5	= VtxP5 - VtxM5;
				
					OST5.Name="OST5";
					
					OST5.SetAttrs("Colorstick");

				FormulaData trSum6 = SUM(ATR(1),30);

					trSum6.Name="trSum6";
				
FormulaData VtxP6 = IF(trSum6==0, 0, SUM(ABS(HIGH - REF(LOW,1)), 30) / trSum6);

					VtxP6.Name="VtxP6";
					
					VtxP6.SetAttrs("ColorGreen");
					
				FormulaData VtxM6	= IF(trSum6==0, 0, SUM(ABS(LOW - REF(HIGH,1)), 30) / trSum6);
				
					VtxM6.Name="VtxM6";
					
					VtxM6.SetAttrs("ColorRed");
					
				FormulaData OST6	= VtxP6 - VtxM6;
				
					OST6.Name="OST6";
					
					OST6.SetAttrs("Colorstick");

				FormulaData trSum7 = SUM(ATR(1),35);

					trSum7.Name="trSum7";
				
FormulaData VtxP7 = IF(trSum7==0, 0, SUM(ABS(HIGH - REF(LOW,1)), 35) / trSum7);

					VtxP7.Name="VtxP7";
					
					VtxP7.SetAttrs("ColorGreen");
					
				FormulaData VtxM7	= IF(trSum7==0, 0, SUM(ABS(LOW - REF(HIGH,1)), 35) / trSum7);
				
					VtxM7.Name="VtxM7";
					
					VtxM7.SetAttrs("ColorRed");
					
				FormulaData OST7	= VtxP7 - VtxM7;
				
					OST7.Name="OST7";
					
					OST7.SetAttrs("Colorstick");

				FormulaData trSum8 = SUM(ATR(1),40);

					trSum8.Name="trSum8";
				
FormulaData VtxP8 = IF(trSum8==0, 0, SUM(ABS(HIGH - REF(LOW,1)), 40) / trSum8);

					VtxP8.Name="VtxP8";
					
					VtxP8.SetAttrs("ColorGreen");
					
				FormulaData VtxM8	= IF(trSum8==0, 0, SUM(ABS(LOW - REF(HIGH,1)), 40) / trSum8);
				
					VtxM8.Name="VtxM8";
					
					VtxM8.SetAttrs("ColorRed");
					
				FormulaData OST8	= VtxP8 - VtxM8;
				
					OST8.Name="OST8";
					
					OST8.SetAttrs("Colorstick");

				FormulaData trSum9 = SUM(ATR(1),45);

					trSum9.Name="trSum9";
				
FormulaData VtxP9 = IF(trSum9==0, 0, SUM(ABS(HIGH - REF(LOW,1)), 45) / trSum9);

					VtxP9.Name="VtxP9";
					
					VtxP9.SetAttrs("ColorGreen");
					
				FormulaData VtxM9	= IF(trSum9==0, 0, SUM(ABS(LOW - REF(HIGH,1)), 45) / trSum9);
				
					VtxM9.Name="VtxM9";
					
					VtxM9.SetAttrs("ColorRed");
					
				FormulaData OST9	= VtxP9 - VtxM9;
				
					OST9.Name="OST9";
					
					OST9.SetAttrs("Colorstick");

				FormulaData trSum10 = SUM(ATR(1),50);

					trSum10.Name="trSum10";
				
FormulaData VtxP10 = IF(trSum10==0, 0, SUM(ABS(HIGH - REF(LOW,1)), 50) / trSum10);

					VtxP10.Name="VtxP10";
					
					VtxP10.SetAttrs("ColorGreen");
					
				FormulaData VtxM10	= IF(trSum10==0, 0, SUM(ABS(LOW - REF(HIGH,1)), 50) / trSum10);
				
					VtxM10.Name="VtxM10";
					
					VtxM10.SetAttrs("ColorRed");
					
				FormulaData OST10	= VtxP10 - VtxM10;
				
					OST10.Name="OST10";
					
					OST10.SetAttrs("Colorstick");

				FormulaData trSum11 = SUM(ATR(1),55);

					trSum11.Name="trSum11";
				
FormulaData VtxP11 = IF(trSum11==0, 0, SUM(ABS(HIGH - REF(LOW,1)), 55) / trSum11);

					VtxP11.Name="VtxP11";
					
					VtxP11.SetAttrs("ColorGreen");
					
				FormulaData VtxM11	= IF(trSum11==0, 0, SUM(ABS(LOW - REF(HIGH,1)), 55) / trSum11);
				
					VtxM11.Name="VtxM11";
					
					VtxM11.SetAttrs("ColorRed");
					
				FormulaData OST11	= VtxP11 - VtxM11;
				
					OST11.Name="OST11";
					
					OST11.SetAttrs("Colorstick");

				FormulaData trSum12 = SUM(ATR(1),60);

					trSum12.Name="trSum12";
				
FormulaData VtxP12 = IF(trSum12==0, 0, SUM(ABS(HIGH - REF(LOW,1)), 60) / trSum12);

					VtxP12.Name="VtxP12";
					
					VtxP12.SetAttrs("ColorGreen");
					
					
				FormulaData VtxM12	= IF(trSum12==0, 0, SUM(ABS(LOW - REF(HIGH,1)), 60) / trSum12);
				
					VtxM12.Name="VtxM12";
					
					VtxM12.SetAttrs("ColorRed");
					
				FormulaData OST12	= VtxP12 - VtxM12;
				
					OST12.Name="OST12";
					
					OST12.SetAttrs("Colorstick");

				FormulaData trSum13 = SUM(ATR(1),65);

					trSum13.Name="trSum13";
				
				FormulaData VtxP13 = IF(trSum13==0, 0, SUM(ABS(HIGH - REF(LOW,1)), 65) / trSum13);

					VtxP13.Name="VtxP13";
					
					VtxP13.SetAttrs("ColorGreen");
					
				FormulaData VtxM13 = IF(trSum13==0, 0, SUM(ABS(LOW - REF(HIGH,1)), 65) / trSum13);
				
					VtxM13.Name="VtxM13";
					
					VtxM13.SetAttrs("ColorRed");
					
				FormulaData OST13 = VtxP13 - VtxM13;
				
					OST13.Name="OST13";
					
					OST13.SetAttrs("Colorstick");

				FormulaData trSum14 = SUM(ATR(1),70);

					trSum14.Name="trSum14";
				
				FormulaData VtxP14  = IF(trSum14==0, 0, SUM(ABS(HIGH - REF(LOW,1)), 70) / trSum14);

					VtxP14.Name="VtxP14";
					
					VtxP14.SetAttrs("ColorGreen");
					
				FormulaData VtxM14	= IF(trSum14==0, 0, SUM(ABS(LOW - REF(HIGH,1)), 70) / trSum14);
				
					VtxM14.Name="VtxM14";
					
					VtxM14.SetAttrs("ColorRed");
					
				FormulaData OST14	= VtxP14 - VtxM14;
				
					OST14.Name="OST14";
					
					OST14.SetAttrs("Colorstick");

				FormulaData trSum15 = SUM(ATR(1),75);

					trSum15.Name="trSum15";
				
				FormulaData VtxP15  = IF(trSum15==0, 0, SUM(ABS(HIGH - REF(LOW,1)), 75) / trSum15);

					VtxP15.Name="VtxP15";
					
					VtxP15.SetAttrs("ColorGreen");
					
				FormulaData VtxM15	= IF(trSum15==0, 0, SUM(ABS(LOW - REF(HIGH,1)), 75) / trSum15);
				
					VtxM15.Name="VtxM15";
					
					VtxM15.SetAttrs("ColorRed");
					
				FormulaData OST15	= VtxP15 - VtxM15;
				
					OST15.Name="OST15";
					
					OST15.SetAttrs("Colorstick");

				FormulaData trSum16 = SUM(ATR(1),80);

					trSum16.Name="trSum16";
				
				FormulaData VtxP16  = IF(trSum16==0, 0, SUM(ABS(HIGH - REF(LOW,1)), 80) / trSum16);

					VtxP16.Name="VtxP16";
					
					VtxP16.SetAttrs("ColorGreen");
					
				FormulaData VtxM16	= IF(trSum16==0, 0, SUM(ABS(LOW - REF(HIGH,1)), 80) / trSum16);
				
					VtxM16.Name="VtxM16";
					
					VtxM16.SetAttrs("ColorRed");
					
				FormulaData OST16	= VtxP16 - VtxM16;
				
					OST16.Name="OST16";
					
					OST16.SetAttrs("Colorstick");

				FormulaData trSum17 = SUM(ATR(1),85);

					trSum17.Name="trSum17";
				
				FormulaData VtxP17  = IF(trSum17==0, 0, SUM(ABS(HIGH - REF(LOW,1)), 85) / trSum17);

					VtxP17.Name="VtxP17";
					
					VtxP17.SetAttrs("ColorGreen");
					
				FormulaData VtxM17	= IF(trSum17==0, 0, SUM(ABS(LOW - REF(HIGH,1)), 85) / trSum17);
				
					VtxM17.Name="VtxM17";
					
					VtxM17.SetAttrs("ColorRed");
					
				FormulaData OST17	= VtxP17 - VtxM17;
				
					OST17.Name="OST17";
					
					OST17.SetAttrs("Colorstick");

				FormulaData trSum18 = SUM(ATR(1),90);

					trSum18.Name="trSum18";
				
				FormulaData VtxP18  = IF(trSum18==0, 0, SUM(ABS(HIGH - REF(LOW,1)), 90) / trSum18);

					VtxP18.Name="VtxP18";
					
					VtxP18.SetAttrs("ColorGreen");
					
				FormulaData VtxM18	= IF(trSum18==0, 0, SUM(ABS(LOW - REF(HIGH,1)), 90) / trSum18);
				
					VtxM18.Name="VtxM18";
					
					VtxM18.SetAttrs("ColorRed");
					
				FormulaData OST18	= VtxP18 - VtxM18;
				
					OST18.Name="OST18";
					
					OST18.SetAttrs("Colorstick");

				FormulaData trSum19 = SUM(ATR(1),95);

					trSum19.Name="trSum19";
				
				FormulaData VtxP19  = IF(trSum19==0, 0, SUM(ABS(HIGH - REF(LOW,1)), 95) / trSum19);

					VtxP19.Name="VtxP19";
					
					VtxP19.SetAttrs("ColorGreen");
					
					
				FormulaData VtxM19	= IF(trSum19==0, 0, SUM(ABS(LOW - REF(HIGH,1)), 95) / trSum19);
				
					VtxM19.Name="VtxM19";
					
					VtxM19.SetAttrs("ColorRed");
					
				FormulaData OST19	= VtxP19 - VtxM19;
				
					OST19.Name="OST19";
					
					OST19.SetAttrs("Colorstick");

				// The 100-bar window here is the longest any oscillator uses; its plus and minus
				// sums also read one bar further back through REF.
				FormulaData trSum20 = SUM(ATR(1),100);

					trSum20.Name="trSum20";
				
				FormulaData VtxP20  = IF(trSum20==0, 0, SUM(ABS(HIGH - REF(LOW,1)), 100) / trSum20);

					VtxP20.Name="VtxP20";
					
					VtxP20.SetAttrs("ColorGreen");
					
				FormulaData VtxM20	= IF(trSum20==0, 0, SUM(ABS(LOW - REF(HIGH,1)), 100) / trSum20);
				
					VtxM20.Name="VtxM20";
					
					VtxM20.SetAttrs("ColorRed");
					
				FormulaData OST20	= VtxP20 - VtxM20;
				
					OST20.Name="OST20";
					
					OST20.SetAttrs("Colorstick");

				
// Each A flag is 1 when its oscillator is zero or above and 0 when below. A bar where plus and
// minus movement balance, or where the trSum guard made both parts 0, counts as up.
FormulaData A1	= IF(OST1 >=0, 1, 0);

	A1.Name="A1";
	
FormulaData A2	= IF(OST2 >=0, 1, 0);

	A2.Name="A2";
	
FormulaData A3	= IF(OST3 >=0, 1, 0);

	A3.Name="A3";
	
FormulaData A4	= IF(OST4 >=0, 1, 0);

	A4.Name="A4";

	
FormulaData A5	= IF(OST5 >=0, 1, 0);

	A5.Name="A5";
	
FormulaData A6	= IF(OST6 >=0, 1, 0);

	A6.Name="A6";
	
FormulaData A7	= IF(OST7 >=0, 1, 0);

	A7.Name="A7";
	
FormulaData A8	= IF(OST8 >=0, 1, 0);

	A8.Name="A8";
	
FormulaData A9	= IF(OST9 >=0, 1, 0);

	A9.Name="A9";
	
FormulaData A10	= IF(OST10 >=0, 1, 0);

	A10.Name="A10";
	
FormulaData A11	= IF(OST11 >=0, 1, 0);

	A11.Name="A11";
	
FormulaData A12	= IF(OST12 >=0, 1, 0);

	A12.Name="A12";
	
FormulaData A13	= IF(OST13 >=0, 1, 0);

	A13.Name="A13";
	
FormulaData A14		= IF(OST14 >=0, 1, 0);

	A14.Name="A14";

	
FormulaData A15		= IF(OST15 >=0, 1, 0);

	A15.Name="A15";
	
FormulaData A16		= IF(OST16 >=0, 1, 0);

	A16.Name="A16";
	
FormulaData A17		= IF(OST17 >=0, 1, 0);

	A17.Name="A17";
	
FormulaData A18		= IF(OST18 >=0, 1, 0);

	A18.Name="A18";
	
FormulaData A19		= IF(OST19 >=0, 1, 0);

	A19.Name="A19";
	
FormulaData A20		= IF(OST20 >=0, 1, 0);

	A20.Name="A20";

	
				// Total is rebound to the number of flags set, from 0 to 20. The Val lines above
				// were built from the ranking score and keep it; only formulas written after this
				// point, the DALDARA 1 tests, see the count.
				Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;

					// The name is set again because the local now refers to the new count series,
					// not the ranking one.
					Total.Name="Total";
				
					Total.SetAttrs("Width3,ColorBlack");
					
FormulaData TotalA = MA(Total,5);

	TotalA.Name="TotalA";

	TotalA.SetAttrs("Width3,ColorRed");
	
// Closeup and CloseDn split bars by the close against the previous close, and an unchanged close
// counts as up. Each colouring rule uses them to choose between a white-brush series and one whose
// brush matches its outline.
FormulaData Closeup=CLOSE >= REF(CLOSE,1);

	Closeup.Name="Closeup";
	
FormulaData CloseDn=CLOSE < REF(CLOSE,1);

	CloseDn.Name="CloseDn";
	
// DALDARA picks a single colouring rule, so at most one branch of this chain can match on a bar. DALDARA 1
// compares Total with the bar before, DALDARA 2 to 21 test A1 to A20 in turn, and any other value
// leaves the series NaN so nothing is drawn.
FormulaData TB0 = IF(DALDARA == 1 & Total < REF(Total,1) & Closeup , STOCK, IF(DALDARA == 2 & A1==0 & Closeup , STOCK, IF(DALDARA == 3 & A2==0 & Closeup , STOCK, IF(DALDARA == 4 & A3==0 & Closeup , STOCK, IF(DALDARA == 5 & A4==0 & Closeup , STOCK, IF(DALDARA == 6 & A5==0 & Closeup , STOCK, IF(DALDARA == 7 & A6==0 & Closeup , STOCK, IF(DALDARA == 8 & A7==0 & Closeup , STOCK, IF(DALDARA == 9 & A8==0 & Closeup , STOCK, IF(DALDARA == 10 & A9==0 & Closeup , STOCK, IF(DALDARA == 11 & A10==0 & Closeup , STOCK, IF(DALDARA == 12 & A11==0 & Closeup , STOCK, IF(DALDARA == 13 & A12==0 & Closeup , STOCK, IF(DALDARA == 14 & A13==0 & Closeup , STOCK, IF(DALDARA == 15 & A14==0 & Closeup , STOCK, IF(DALDARA == 16 & A15==0 & Closeup , STOCK, IF(DALDARA == 17 & A16==0 & Closeup , STOCK, IF(DALDARA == 18 & A17==0 & Closeup , STOCK, IF(DALDARA == 19 & A18==0 & Closeup , STOCK, IF(DALDARA == 20 & A19==0 & Closeup , STOCK, IF(DALDARA == 21 & A20==0 & Closeup , STOCK, double.NaN)))))))))))))))))))));

	// The series names do not follow the variable names; they run from AA1 for TB0 to AA16 for
	// TB15.
	TB0.Name="AA1";
	
	// A white brush with a dark red outline marks a rising or unchanged close on a red-rule bar;
	// TB1 uses a dark red brush for a falling close.
	TB0.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
	
// This is the same chain as TB0 with CloseDn in place of Closeup. TB0 to TB3 split each bar by two
// tests, oscillator sign and close direction, so for DALDARA 1 to 21 each bar lands in at most one of
// the four.
FormulaData TB1 = IF(DALDARA == 1 & Total < REF(Total,1) & CloseDn , STOCK, IF(DALDARA == 2 & A1==0 & CloseDn , STOCK, IF(DALDARA == 3 & A2==0 & CloseDn , STOCK, IF(DALDARA == 4 & A3==0 & CloseDn , STOCK, IF(DALDARA == 5 & A4==0 & CloseDn , STOCK, IF(DALDARA == 6 & A5==0 & CloseDn , STOCK, IF(DALDARA == 7 & A6==0 & CloseDn , STOCK, IF(DALDARA == 8 & A7==0 & CloseDn , STOCK, IF(DALDARA == 9 & A8==0 & CloseDn , STOCK, IF(DALDARA == 10 & A9==0 & CloseDn , STOCK, IF(DALDARA == 11 & A10==0 & CloseDn , STOCK, IF(DALDARA == 12 & A11==0 & CloseDn , STOCK, IF(DALDARA == 13 & A12==0 & CloseDn , STOCK, IF(DALDARA == 14 & A13==0 & CloseDn , STOCK, IF(DALDARA == 15 & A14==0 & CloseDn , STOCK, IF(DALDARA == 16 & A15==0 & CloseDn , STOCK, IF(DALDARA == 17 & A16==0 & CloseDn , STOCK, IF(DALDARA == 18 & A17==0 & CloseDn , STOCK, IF(DALDARA == 19 & A18==0 & CloseDn , STOCK, IF(DALDARA == 20 & A19==0 & CloseDn , STOCK, IF(DALDARA == 21 & A20==0 & CloseDn , STOCK, double.NaN)))))))))))))))))))));

	TB1.Name="AA2";
	
	TB1.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
	
// TB2 and TB3 take the opposite case of each rule. For DALDARA 1 that is Total holding or rising
// against the prior bar; for 2 to 21 it is the chosen flag equal to 1. A Total of 12 after 14 goes
// to TB0 or TB1, while 14 after 12, or 13 after 13, goes to TB2 or TB3.
FormulaData TB2 = IF(DALDARA == 1 & Total >= REF(Total,1) & Closeup , STOCK, IF(DALDARA == 2 & A1==1 & Closeup , STOCK, IF(DALDARA == 3 & A2==1 & Closeup , STOCK, IF(DALDARA == 4 & A3==1 & Closeup , STOCK, IF(DALDARA == 5 & A4==1 & Closeup , STOCK, IF(DALDARA == 6 & A5==1 & Closeup , STOCK, IF(DALDARA == 7 & A6==1 & Closeup , STOCK, IF(DALDARA == 8 & A7==1 & Closeup , STOCK, IF(DALDARA == 9 & A8==1 & Closeup , STOCK, IF(DALDARA == 10 & A9==1 & Closeup , STOCK, IF(DALDARA == 11 & A10==1 & Closeup , STOCK, IF(DALDARA == 12 & A11==1 & Closeup , STOCK, IF(DALDARA == 13 & A12==1 & Closeup , STOCK, IF(DALDARA == 14 & A13==1 & Closeup , STOCK, IF(DALDARA == 15 & A14==1 & Closeup , STOCK, IF(DALDARA == 16 & A15==1 & Closeup , STOCK, IF(DALDARA == 17 & A16==1 & Closeup , STOCK, IF(DALDARA == 18 & A17==1 & Closeup , STOCK, IF(DALDARA == 19 & A18==1 & Closeup , STOCK, IF(DALDARA == 20 & A19==1 & Closeup , STOCK, IF(DALDARA == 21 & A20==1 & Closeup , STOCK, double.NaN)))))))))))))))))))));

	TB2.Name="AA3";
	
	TB2.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
	
// A blue brush and blue outline mark a set flag or non-falling Total together with a lower close.
FormulaData TB3 = IF(DALDARA == 1 & Total >= REF(Total,1) & CloseDn , STOCK, IF(DALDARA == 2 & A1==1 & CloseDn , STOCK, IF(DALDARA == 3 & A2==1 & CloseDn , STOCK, IF(DALDARA == 4 & A3==1 & CloseDn , STOCK, IF(DALDARA == 5 & A4==1 & CloseDn , STOCK, IF(DALDARA == 6 & A5==1 & CloseDn , STOCK, IF(DALDARA == 7 & A6==1 & CloseDn , STOCK, IF(DALDARA == 8 & A7==1 & CloseDn , STOCK, IF(DALDARA == 9 & A8==1 & CloseDn , STOCK, IF(DALDARA == 10 & A9==1 & CloseDn , STOCK, IF(DALDARA == 11 & A10==1 & CloseDn , STOCK, IF(DALDARA == 12 & A11==1 & CloseDn , STOCK, IF(DALDARA == 13 & A12==1 & CloseDn , STOCK, IF(DALDARA == 14 & A13==1 & CloseDn , STOCK, IF(DALDARA == 15 & A14==1 & CloseDn , STOCK, IF(DALDARA == 16 & A15==1 & CloseDn , STOCK, IF(DALDARA == 17 & A16==1 & CloseDn , STOCK, IF(DALDARA == 18 & A17==1 & CloseDn , STOCK, IF(DALDARA == 19 & A18==1 & CloseDn , STOCK, IF(DALDARA == 20 & A19==1 & CloseDn , STOCK, IF(DALDARA == 21 & A20==1 & CloseDn , STOCK, double.NaN)))))))))))))))))))));

	TB3.Name="AA4";
	
	TB3.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
	
// DALDARA 22 colours by the pivot band between DD and DD1. A close exactly on PLmn, below PLmx, is
// gold.
FormulaData TB4 = IF(DALDARA==22 & CLOSE < PLmn & Closeup , STOCK, double.NaN);

	TB4.Name="AA5";
	
	TB4.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
	
FormulaData TB5 = IF(DALDARA ==22& CLOSE < PLmn & CloseDn , STOCK, double.NaN);

	TB5.Name="AA6";
	
	TB5.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
	
// With DD 101 and DD1 99, PLmn is 99 and PLmx 101. A close of 98 is red (TB4 or TB5), 100 is gold
// (TB8 or TB9), and 101 or more is blue (TB6 or TB7).
FormulaData TB6 = IF(DALDARA ==22& CLOSE>= PLmx & Closeup , STOCK, double.NaN);

	TB6.Name="AA7";
	
	TB6.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
	
FormulaData TB7 = IF(DALDARA ==22& CLOSE>= PLmx & CloseDn , STOCK, double.NaN);

	TB7.Name="AA8";
	
	TB7.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
	
// When DD equals DD1 the band has no width and no close can pass both tests, so under DALDARA 22
// every bar is then red or blue.
FormulaData TB8 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup , STOCK, double.NaN);

	TB8.Name="AA9";
	
	TB8.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
	
FormulaData TB9 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn , STOCK, double.NaN);

	TB9.Name="AA10";
	
	TB9.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
	
// DALDARA 23 uses the Tenkan/Kijun band the same way. A close exactly on MnTK, below MxTK, is gold.
FormulaData TB10 = IF(DALDARA ==23& CLOSE < MnTK & Closeup , STOCK, double.NaN);

	TB10.Name="AA11";
	
	TB10.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
	
FormulaData TB11 = IF(DALDARA ==23& CLOSE < MnTK & CloseDn , STOCK, double.NaN);

	TB11.Name="AA12";
	
	TB11.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
	
// Tenkan 105 and Kijun 108 give MnTK 105 and MxTK 108, so a close of 104 is red, 106 gold and 108
// blue.
FormulaData TB12 = IF(DALDARA ==23& CLOSE>= MxTK & Closeup , STOCK, double.NaN);

	TB12.Name="AA13";
	
	TB12.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
	
FormulaData TB13 = IF(DALDARA ==23& CLOSE>= MxTK & CloseDn , STOCK, double.NaN);

	TB13.Name="AA14";
	
	TB13.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
	
// Equal Tenkan and Kijun leave this gold pair empty, just as equal DD and DD1 do for DALDARA 22.
FormulaData TB14 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup , STOCK, double.NaN);

	TB14.Name="AA15";
	
	TB14.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
	
FormulaData TB15 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn , STOCK, double.NaN);

	TB15.Name="AA16";
	
	TB15.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
	
	

#endregion
			
			
			
					
				
				// Text for all sixteen bar series is hidden. A DALDARA value such as 0 or 2.5
				// matches no rule in any of them, so none of the sixteen has a value.
				SETTEXTVISIBLE(TB0, false);
				
				SETTEXTVISIBLE(TB1, false);
				
				SETTEXTVISIBLE(TB2, false);
				
				SETTEXTVISIBLE(TB3, false);
				
				SETTEXTVISIBLE(TB4, false);
				
				SETTEXTVISIBLE(TB5, false);
				
				SETTEXTVISIBLE(TB6, false);
				
				SETTEXTVISIBLE(TB7, false);
				
				SETTEXTVISIBLE(TB8, false);
				
				SETTEXTVISIBLE(TB9, false);
				
				SETTEXTVISIBLE(TB10, false);
				
				SETTEXTVISIBLE(TB11, false);
				
				SETTEXTVISIBLE(TB12, false);
				
				SETTEXTVISIBLE(TB13, false);
				
				SETTEXTVISIBLE(TB14, false);
				
				SETTEXTVISIBLE(TB15, false);
			

				
				// Only the series listed here are returned, in this order: the five bands, the
				// seven Val lines and their six fills, DD, DD1 and WD with their two fills, then
				// TB0 to TB15. The Ichimoku lines, ranking score, oscillators and flags serve only
				// as inputs and are not in the package.
				return new FormulaPackage(new FormulaData[]{MID,
										HL,
										LL,
										HL2,
										LL2,
										Val7,
										Val6,
										Val5,
										Val4,
										Val3,
										Val2,
										Val1,
										P1B,
										P2B,
										P3B,
										P4B,
										P5B,
										P6B,
										DD,
										DD1,
										WD,
										GRUPLT,
										REDPLT,
										TB0,
										TB1,
										TB2,
										TB3,
										TB4,
										TB5,
										TB6,
										TB7,
										TB8,
										TB9,
										TB10,
										TB11,
										TB12,
										TB13,
										TB14,
										TB15}, "");
		}

		
		/// <summary>
		/// Returns a fixed literal, the same whatever the parameters.
		/// </summary>
		public override string LongName
		{
			
			get { return "Clouds"; }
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
