/*
 * Draws a chart overlay from one data provider. It has a lagged typical-price average with two
 * pairs of deviation bands, and seven volatility stop lines whose side is picked by a score of how
 * the close, Tenkan, Kijun and the two Senkou lines are ranked. It also has two short lagged
 * averages with fills between them, and sixteen bar-colour series. Run does all the work in one
 * pass, and the constructor only registers the seven parameters. Each series is built from earlier
 * ones, so statement order in Run matters, above all around Total, which is rebound to a second,
 * different score. A bar-colour series returns STOCK only where DALDARA selects its mode and NaN
 * elsewhere.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// Indicator with volatility bands around a lagged typical-price average, a cloud-ordering
	/// score and volatility stop zones. It also colours bars by one of 23 modes, selected through
	/// DALDARA.
	/// </summary>
	[UserCategory("HK")]
	public class DALDARA_HK_OB20_MINOZO_Slope_4_Thru_80_ICDevStop_BB60_PL_Dots: FormulaBase
	{
	
		/// <summary>
		/// Window length for the middle band and for the close's deviation. Only the average is
		/// shifted, so at 60 the deviation covers the 60 bars ending on the current bar and the
		/// average the 60 ending one bar earlier.
		/// </summary>
		public double BBN;
		/// <summary>
		/// Multiplier for the inner bands HL and LL. At its default of 1 they sit one STDP of the
		/// close away from MID.
		/// </summary>
		public double PZ1;
		/// <summary>
		/// Multiplier for the outer bands HL2 and LL2. Its default of 2 puts them twice as far from
		/// MID as the inner pair at their defaults.
		/// </summary>
		public double PZ2;
		/// <summary>
		/// Lookback for the Tenkan midpoint of highest high and lowest low.
		/// </summary>
		public double TENKANPERIOD;
		/// <summary>
		/// Lookback for Kijun, and also the shift applied to both Senkou lines. SenkouB's high/low
		/// window is twice this, 52 bars at the default 26.
		/// </summary>
		public double KIJUNPERIOD;
		public double CHIKOU_PLT;
		/// <summary>
		/// Compared with == in every mode test, so only whole values from 1 to 23 select a mode. A
		/// value such as 2.5 matches no branch and leaves every colour series NaN.
		/// </summary>
		public double DALDARA;

		/// <summary>
		/// Each AddParam call passes a name, a default and two bounds as strings, for example BBN
		/// with default 60 between 10 and 100. The defaults give MID over 60 bars, bands at 1 and 2
		/// deviations, and colouring by the slope of the 4-bar EMA, since DALDARA 2 reads A1.
		/// </summary>
		public DALDARA_HK_OB20_MINOZO_Slope_4_Thru_80_ICDevStop_BB60_PL_Dots()
		{
			AddParam("BBN", "60", "10", "100");
			AddParam("Pz1", "1", ".8", "3");
			AddParam("Pz2", "2", "1.8", "4");
			AddParam("TenkanPeriod", "9", "0", "100");
			AddParam("KijunPeriod", "26", "0", "100");
			AddParam("Chikou_Plt", "0", "0", "1");
			// DALDARA chooses the bar-colouring mode. 0 matches no branch below, so every bar series
			// is NaN and no bars are coloured. 1 compares the slope count with its previous bar, 2
			// to 21 test one EMA slope each, 22 uses the short pivot lines and 23 uses
			// Tenkan/Kijun.
			AddParam("DALDARA", "2", "0", "23");
			}

		/// <summary>
		/// Builds every series for the whole data set at once and returns the subset to draw. The
		/// steps run in dependency order: bands, then the Tenkan, Kijun and Senkou lines, then the
		/// ranking score and the stop zones that read it. After those come the short averages, the
		/// EMA slope count, and last the colour series that test DALDARA.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
		    DataProvider = DP;

			// MID is the BBN-bar average of typical price (H+L+C)/3, shifted one bar, so a bar's
			// own prices never enter its own MID. With highs, lows and closes of 102, 98 and 100
			// on every bar, MID is 100.
			FormulaData PBands = REF(MA((H+L+C)/3, (BBN)),1);
			PBands.Name= "MID";
			PBands.SetAttrs("Width3,ColorBlue");
			
			// Band offsets are PZ1 or PZ2 times STDP of CLOSE over BBN bars, and this term is not
			// shifted. So the current close moves its own bands while MID stays on the previous
			// bar. With MID 100, STDP 2 and the defaults, HL is 102, LL 98, HL2 104 and LL2 96.
			FormulaData PBandsTop1 = PBands + (PZ1*STDP(CLOSE, BBN));
			PBandsTop1.Name= "HL";
			PBandsTop1.SetAttrs("Width2,ColorBlack");
	
			FormulaData PBandsbottom1 = PBands - (PZ1*STDP(CLOSE, BBN));
			PBandsbottom1.Name= "LL";
			PBandsbottom1.SetAttrs("Width2,ColorBlack");
	
			FormulaData PBandsTop2 = PBands + (PZ2*STDP(CLOSE, BBN));
			PBandsTop2.Name= "HL2";
			PBandsTop2.SetAttrs("Width2,ColorBlack");
	
			FormulaData PBandsbottom2 = PBands - (PZ2*STDP(CLOSE, BBN));
			PBandsbottom2.Name= "LL2";
			PBandsbottom2.SetAttrs("Width2,ColorBlack");
			
			SETTEXTVISIBLE(PBands, false);
		    SETTEXTVISIBLE(PBandsTop1, false);
		    SETTEXTVISIBLE(PBandsbottom1, false);
		    SETTEXTVISIBLE(PBandsTop2, false);
		    SETTEXTVISIBLE(PBandsbottom2, false);
	
			// Midpoint of the highest high and lowest low over TENKANPERIOD bars. With a 9-bar
			// high of 110 and low of 100, Tenkan is 105. Kijun below is the same rule over
			// KIJUNPERIOD bars.
			FormulaData TenKanSen = (HHV(H,TENKANPERIOD)+LLV(L,TENKANPERIOD))/2;
			TenKanSen.Name= "Tenkan";
			TenKanSen.SetAttrs("ColorCyan");
			
			// Tenkan and Kijun are not in the returned package. They are read by the ranking score
			// and by the mode 23 channel.
			FormulaData KijunSen = (HHV(H,KIJUNPERIOD)+LLV(L,KIJUNPERIOD))/2;
			KijunSen.Name = "Kijun";
			KijunSen.SetAttrs("ColorMagenta");
			
			FormulaData Chikou = IF(CHIKOU_PLT == 0, NaN, REF(C, -KIJUNPERIOD));
			Chikou.Name= "Chikou";
			Chikou.SetAttrs("ColorBlack");
			//Kumo 'Cloud'
			FormulaData SenkouA = REF((TenKanSen+KijunSen)/2, KIJUNPERIOD);
			SenkouA.Name= "SenkouA";
			SenkouA.SetAttrs("colorBlue");
			
			// Midpoint of the 2*KIJUNPERIOD-bar high and low, 52 bars at the default, then shifted
			// by KIJUNPERIOD the same way as SenkouA.
			FormulaData SenkouB = REF((HHV(H,2*KIJUNPERIOD)+LLV(L,2*KIJUNPERIOD))/2, KIJUNPERIOD);
			SenkouB.Name= "SenkouB";
			SenkouB.SetAttrs("Colorred");
		
			// Lower and upper of Tenkan and Kijun on each bar. Mode 23 colours bars by where the
			// close sits relative to this channel.
			FormulaData Mintk = MIN(TenKanSen,KijunSen);
			Mintk.Name= "MnTK";
			FormulaData Maxtk = MAX(TenKanSen,KijunSen);
			Maxtk.Name= "MxTK";
			(TenKanSen >= KijunSen).Name= "BLTK";
			(TenKanSen < KijunSen).Name= "BRTK";
			
			// The five inputs of the ranking score are fixed here as close, Tenkan, Kijun, SenkouA
			// and SenkouB, numbered 1 to 5. Every Con test below refers to them by number, so
			// changing these assignments changes which arrangement each score stands for.
			FormulaData SMA1 = CLOSE;
			SMA1.Name = "SMA1";
			FormulaData SMA2 =  TenKanSen.Clone();
			SMA2.Name = "SMA2";
			FormulaData SMA3 = KijunSen.Clone();
			SMA3.Name = "SMA3";
			FormulaData SMA4 = SenkouA.Clone();
			SMA4.Name = "SMA4";
			FormulaData SMA5 = SenkouB.Clone();
			SMA5.Name = "SMA5";
			
			// Each condition tests one full strict ranking of all five values and yields its
			// points or 0. P10 is close above Tenkan above Kijun above SenkouA above SenkouB, so
			// for 105, 104, 103, 102 and 101 it gives 10. Every test uses strict >, so a tie
			// between any two of the five fails every test.
			FormulaData P10 = IF(SMA1>SMA2 & SMA2>SMA3 & SMA3>SMA4 & SMA4>SMA5, 10,0);
			P10.Name = "P10";
			// The 9-point group lists four distinct rankings. Two different full rankings cannot
			// both hold on one bar, so at most one Con here is nonzero and P9 is either 9 or 0.
			FormulaData Con9A = IF(SMA1>SMA2 & SMA2>SMA3 & SMA3>SMA5 & SMA5>SMA4, 9,0);
			Con9A.Name = "Con9A";
			FormulaData Con9B = IF(SMA1>SMA3 & SMA3>SMA2 & SMA2>SMA4 & SMA4>SMA5, 9,0);
			Con9B.Name = "Con9B";
			FormulaData Con9C = IF(SMA2>SMA1 & SMA1>SMA3 & SMA3>SMA4 & SMA4>SMA5, 9,0);
			Con9C.Name = "Con9C";
			FormulaData Con9D = IF(SMA1>SMA2 & SMA2>SMA4 & SMA4>SMA3 & SMA3>SMA5, 9,0);
			Con9D.Name = "Con9D";
			FormulaData P9 				= Con9A + Con9B + Con9C + Con9D;
			P9.Name = "P9";
			
			FormulaData Con8A = IF(SMA1>SMA3 & SMA3>SMA2 & SMA2>SMA5 & SMA5>SMA4, 8,0);
			Con8A.Name = "Con8A";
			FormulaData Con8B = IF(SMA2>SMA1 & SMA1>SMA3 & SMA3>SMA5 & SMA5>SMA4, 8,0);
			Con8B.Name = "Con8B";
			FormulaData Con8C = IF(SMA2>SMA1 & SMA1>SMA4 & SMA4>SMA3 & SMA3>SMA5, 8,0);	
			Con8C.Name = "Con8C";
		
			FormulaData P8 				= Con8A + Con8B + Con8C;
			P8.Name = "P8";
//Con7  ,Rdiv + Gdiv + Bdiv,
			FormulaData Con7A = IF(SMA1>SMA2 & SMA2>SMA5 & SMA5>SMA3 & SMA3>SMA4, 7,0);
			Con7A.Name = "Con7A";
			FormulaData Con7B = IF(SMA2>SMA3 & SMA3>SMA1 & SMA1>SMA4 & SMA4>SMA5, 7,0);
			Con7B.Name = "Con7B";
			FormulaData Con7C = IF(SMA3>SMA1 & SMA1>SMA2 & SMA2>SMA4 & SMA4>SMA5, 7,0);
			Con7C.Name = "Con7C";
			FormulaData Con7D = IF(SMA1>SMA2 & SMA2>SMA4 & SMA4>SMA5 & SMA5>SMA3, 7,0);
			Con7D.Name = "Con7D";
			FormulaData Con7E = IF(SMA1>SMA3 & SMA3>SMA4 & SMA4>SMA2 & SMA2>SMA5, 7,0);
			Con7E.Name = "Con7E";
			FormulaData Con7F = IF(SMA1>SMA4 & SMA4>SMA2 & SMA2>SMA3 & SMA3>SMA5, 7,0);	
			Con7F.Name = "Con7F";
			
			FormulaData P7 				= Con7A + Con7B + Con7C + Con7D + Con7E + Con7F;
			P7.Name = "P7";
//Con6,Rdiv ,Div + Bdiv,					
			FormulaData Con6A = IF(SMA2>SMA1 & SMA1>SMA5 & SMA5>SMA3 & SMA3>SMA4, 6,0);
			Con6A.Name = "Con6A";
			FormulaData Con6B = IF(SMA2>SMA3 & SMA3>SMA1 & SMA1>SMA5 & SMA5>SMA4, 6,0);
			Con6B.Name = "Con6B";
			FormulaData Con6C = IF(SMA3>SMA1 & SMA1>SMA2 & SMA2>SMA5 & SMA5>SMA4, 6,0);	
			Con6C.Name = "Con6C";
			FormulaData Con6D = IF(SMA3>SMA2 & SMA2>SMA1 & SMA1>SMA4 & SMA4>SMA5, 6,0);	
			Con6D.Name = "Con6D";
			FormulaData Con6E = IF(SMA1>SMA2 & SMA2>SMA5 & SMA5>SMA4 & SMA4>SMA3, 6,0);	
			Con6E.Name = "Con6E";
			FormulaData Con6F = IF(SMA1>SMA4 & SMA4>SMA3 & SMA3>SMA2 & SMA2>SMA5, 6,0);	
			Con6F.Name = "Con6F";
			FormulaData Con6G = IF(SMA2>SMA1 & SMA1>SMA4 & SMA4>SMA5 & SMA5>SMA3, 6,0);	
			Con6G.Name = "Con6G";
			
			FormulaData P6 				= Con6A + Con6B + Con6C + Con6D + Con6E + Con6F + Con6G;
			P6.Name = "P6";
//Con5,Rdiv + Gdiv,
			FormulaData Con5A = IF(SMA1>SMA3 & SMA3>SMA5 & SMA5>SMA2 & SMA2>SMA4, 5,0);
			Con5A.Name = "Con5A";
			FormulaData Con5B = IF(SMA3>SMA2 & SMA2>SMA1 & SMA1>SMA5 & SMA5>SMA4, 5,0);
			Con5B.Name = "Con5B";
			FormulaData Con5C = IF(SMA2>SMA1 & SMA1>SMA5 & SMA5>SMA4 & SMA4>SMA3, 5,0);
			Con5C.Name = "Con5C";
			FormulaData Con5D = IF(SMA3>SMA1 & SMA1>SMA4 & SMA4>SMA2 & SMA2>SMA5, 5,0);			
			Con5D.Name = "Con5D";
			FormulaData Con5E = IF(SMA1>SMA4 & SMA4>SMA2 & SMA2>SMA5 & SMA5>SMA3, 5,0);
			Con5E.Name = "Con5E";
			FormulaData Con5F = IF(SMA2>SMA4 & SMA4>SMA1 & SMA1>SMA3 & SMA3>SMA5, 5,0);			
			Con5F.Name = "Con5F";
			
			FormulaData P5 				= Con5A + Con5B + Con5C + Con5D + Con5E + Con5F;
			P5.Name = "P5";
//Con4,Rdiv + Gdiv + Sdiv,
			FormulaData Con4A = IF(SMA1>SMA5 & SMA5>SMA2 & SMA2>SMA3 & SMA3>SMA4, 4,0);
			Con4A.Name = "Con4A";
			FormulaData Con4B = IF(SMA1>SMA3 & SMA3>SMA4 & SMA4>SMA5 & SMA5>SMA2, 4,0);
			Con4B.Name = "Con4B";
			FormulaData Con4C = IF(SMA2>SMA3 & SMA3>SMA4 & SMA4>SMA1 & SMA1>SMA5, 4,0);
			Con4C.Name = "Con4C";
			FormulaData Con4D = IF(SMA4>SMA1 & SMA1>SMA2 & SMA2>SMA3 & SMA3>SMA5, 4,0);
			Con4D.Name = "Con4D";
					
			FormulaData P4 				= Con4A + Con4B + Con4C + Con4D;
			P4.Name = "P4";
//Con3 ,Rdiv + Gdiv + Bdiv,
			FormulaData Con3A = IF(SMA1>SMA5 & SMA5>SMA3 & SMA3>SMA2 & SMA2>SMA4, 3,0);
			Con3A.Name = "Con3A";
			FormulaData Con3B = IF(SMA3>SMA1 & SMA1>SMA5 & SMA5>SMA2 & SMA2>SMA4, 3,0);
			Con3B.Name = "Con3B";
			FormulaData Con3C = IF(SMA1>SMA5 & SMA5>SMA2 & SMA2>SMA4 & SMA4>SMA3, 3,0);
			Con3C.Name = "Con3C";
			FormulaData Con3D = IF(SMA1>SMA3 & SMA3>SMA5 & SMA5>SMA4 & SMA4>SMA2, 3,0);
			Con3D.Name = "Con3D";
			FormulaData Con3E = IF(SMA3>SMA2 & SMA2>SMA4 & SMA4>SMA1 & SMA1>SMA5, 3,0);
			Con3E.Name = "Con3E";
			FormulaData Con3F = IF(SMA1>SMA4 & SMA4>SMA3 & SMA3>SMA5 & SMA5>SMA2, 3,0);			
			Con3F.Name = "Con3F";
			FormulaData Con3G = IF(SMA2>SMA4 & SMA4>SMA1 & SMA1>SMA5 & SMA5>SMA3, 3,0);	
			Con3G.Name = "Con3G";
			FormulaData Con3H = IF(SMA2>SMA4 & SMA4>SMA3 & SMA3>SMA1 & SMA1>SMA5, 3,0);	
			Con3H.Name = "Con3H";
			FormulaData Con3I = IF(SMA4>SMA1 & SMA1>SMA3 & SMA3>SMA2 & SMA2>SMA5, 3,0);
			Con3I.Name = "Con3I";	
			FormulaData Con3J = IF(SMA4>SMA2 & SMA2>SMA1 & SMA1>SMA3 & SMA3>SMA5, 3,0);			
			Con3J.Name = "Con3J";
		
			FormulaData P3 				= Con3A + Con3B + Con3C + Con3D + Con3E + Con3F + Con3G + Con3H + Con3I + Con3J;
			P3.Name = "P3";
//Con2 ,RDIV + GDIV,
			FormulaData Con2A = IF(SMA2>SMA5 & SMA5>SMA1 & SMA1>SMA3 & SMA3>SMA4, 2,0);
			Con2A.Name = "Con2A";
			FormulaData Con2B = IF(SMA2>SMA3 & SMA3>SMA5 & SMA5>SMA1 & SMA1>SMA4, 2,0);
			Con2B.Name = "Con2B";
			FormulaData Con2C = IF(SMA3>SMA1 & SMA1>SMA4 & SMA4>SMA5 & SMA5>SMA2, 2,0);
			Con2C.Name = "Con2C";
			FormulaData Con2D = IF(SMA1>SMA4 & SMA4>SMA5 & SMA5>SMA2 & SMA2>SMA3, 2,0);
			Con2D.Name = "Con2D";
			FormulaData Con2E = IF(SMA3>SMA4 & SMA4>SMA1 & SMA1>SMA2 & SMA2>SMA5, 2,0);			
			Con2E.Name = "Con2E";
			FormulaData Con2F = IF(SMA4>SMA1 & SMA1>SMA2 & SMA2>SMA5 & SMA5>SMA3, 2,0);			
			Con2F.Name = "Con2F";
			
			FormulaData P2 				= Con2A + Con2B + Con2C + Con2D + Con2E + Con2F;
			P2.Name = "P2";
//Con1 ,rdiv,
			FormulaData Con1A = IF(SMA3>SMA2 & SMA2>SMA5 & SMA5>SMA1 & SMA1>SMA4, 1,0);
			Con1A.Name = "Con1A";	
			FormulaData Con1B = IF(SMA1>SMA5 & SMA5>SMA3 & SMA3>SMA4 & SMA4>SMA2, 1,0);
			Con1B.Name = "Con1B";	
			FormulaData Con1C = IF(SMA2>SMA5 & SMA5>SMA1 & SMA1>SMA4 & SMA4>SMA3, 1,0);
			Con1C.Name = "Con1C";	
			FormulaData Con1D = IF(SMA3>SMA1 & SMA1>SMA5 & SMA5>SMA4 & SMA4>SMA2, 1,0);
			Con1D.Name = "Con1D";	
			FormulaData Con1E = IF(SMA1>SMA5 & SMA5>SMA4 & SMA4>SMA2 & SMA2>SMA3, 1,0);
			Con1E.Name = "Con1E";	
			FormulaData Con1F = IF(SMA1>SMA4 & SMA4>SMA5 & SMA5>SMA3 & SMA3>SMA2, 1,0);
			Con1F.Name = "Con1F";
			FormulaData Con1G = IF(SMA3>SMA4 & SMA4>SMA2 & SMA2>SMA1 & SMA1>SMA5, 1,0);
			Con1G.Name = "Con1G";	
			FormulaData Con1H = IF(SMA4>SMA2 & SMA2>SMA1 & SMA1>SMA5 & SMA5>SMA3, 1,0);
			Con1H.Name = "Con1H";
			FormulaData Con1I = IF(SMA4>SMA2 & SMA2>SMA3 & SMA3>SMA1 & SMA1>SMA5, 1,0);
			Con1I.Name = "Con1I";
			FormulaData Con1J = IF(SMA4>SMA3 & SMA3>SMA1 & SMA1>SMA2 & SMA2>SMA5, 1,0);
			Con1J.Name = "Con1J";
						
			FormulaData P1 				= Con1A + Con1B + Con1C + Con1D + Con1E + Con1F + Con1G + Con1H + Con1I + Con1J;
			P1.Name = "P1";
//ConM1 ,rdiv,
			FormulaData ConM1A = IF(SMA5>SMA1 & SMA1>SMA3 & SMA3>SMA2 & SMA2>SMA4, -1,0);
			ConM1A.Name = "ConM1A";		
			FormulaData ConM1B = IF(SMA5>SMA2 & SMA2>SMA1 & SMA1>SMA3 & SMA3>SMA4, -1,0);
			ConM1B.Name = "ConM1B";		
			FormulaData ConM1C = IF(SMA3>SMA5 & SMA5>SMA1 & SMA1>SMA2 & SMA2>SMA4, -1,0);
			ConM1C.Name = "ConM1C";		
			FormulaData ConM1D = IF(SMA5>SMA1 & SMA1>SMA2 & SMA2>SMA4 & SMA4>SMA3, -1,0);
			ConM1D.Name = "ConM1D";		
			FormulaData ConM1E = IF(SMA2>SMA3 & SMA3>SMA5 & SMA5>SMA4 & SMA4>SMA1, -1,0);
			ConM1E.Name = "ConM1E";		
			FormulaData ConM1F = IF(SMA3>SMA2 & SMA2>SMA4 & SMA4>SMA5 & SMA5>SMA1, -1,0);
			ConM1F.Name = "ConM1F";
			FormulaData ConM1G = IF(SMA2>SMA4 & SMA4>SMA5 & SMA5>SMA1 & SMA1>SMA3, -1,0);
			ConM1G.Name = "ConM1G";		
			FormulaData ConM1H = IF(SMA2>SMA4 & SMA4>SMA3 & SMA3>SMA5 & SMA5>SMA1, -1,0);
			ConM1H.Name = "ConM1H";
			FormulaData ConM1I = IF(SMA3>SMA4 & SMA4>SMA1 & SMA1>SMA5 & SMA5>SMA2, -1,0);
			ConM1I.Name = "ConM1I";
			FormulaData ConM1J = IF(SMA4>SMA1 & SMA1>SMA5 & SMA5>SMA2 & SMA2>SMA3, -1,0);
			ConM1J.Name = "ConM1J";
		
			FormulaData M1 				= ConM1A + ConM1B + ConM1C + ConM1D + ConM1E + ConM1F + ConM1G + ConM1H + ConM1I + ConM1J;
			M1.Name = "M1";
//ConM2 ,rdiv,
			FormulaData ConM2A = IF(SMA5>SMA2 & SMA2>SMA1 & SMA1>SMA4 & SMA4>SMA3, -2,0);
			ConM2A.Name = "ConM2A";		
			FormulaData ConM2B = IF(SMA3>SMA5 & SMA5>SMA2 & SMA2>SMA1 & SMA1>SMA4, -2,0);
			ConM2B.Name = "ConM2B";		
			FormulaData ConM2C = IF(SMA3>SMA2 & SMA2>SMA5 & SMA5>SMA4 & SMA4>SMA1, -2,0);
			ConM2C.Name = "ConM2C";		
			FormulaData ConM2D = IF(SMA2>SMA5 & SMA5>SMA4 & SMA4>SMA1 & SMA1>SMA3, -2,0);
			ConM2D.Name = "ConM2D";		
			FormulaData ConM2E = IF(SMA4>SMA1 & SMA1>SMA5 & SMA5>SMA3 & SMA3>SMA2, -2,0);
			ConM2E.Name = "ConM2E";		
			FormulaData ConM2F = IF(SMA4>SMA3 & SMA3>SMA1 & SMA1>SMA5 & SMA5>SMA2, -2,0);
			ConM2F.Name = "ConM2F";
		
			FormulaData M2 				= ConM2A + ConM2B + ConM2C + ConM2D + ConM2E + ConM2F;
			M2.Name = "M2";
//ConM3 ,rdiv,
			FormulaData ConM3A = IF(SMA5>SMA2 & SMA2>SMA3 & SMA3>SMA1 & SMA1>SMA4, -3,0);
			ConM3A.Name = "ConM3A";
			FormulaData ConM3B = IF(SMA5>SMA3 & SMA3>SMA1 & SMA1>SMA2 & SMA2>SMA4, -3,0);
			ConM3B.Name = "ConM3B";
			FormulaData ConM3C = IF(SMA5>SMA1 & SMA1>SMA3 & SMA3>SMA4 & SMA4>SMA2, -3,0);
			ConM3C.Name = "ConM3C";
			FormulaData ConM3D = IF(SMA2>SMA5 & SMA5>SMA3 & SMA3>SMA4 & SMA4>SMA1, -3,0);
			ConM3D.Name = "ConM3D";
			FormulaData ConM3E = IF(SMA3>SMA5 & SMA5>SMA1 & SMA1>SMA4 & SMA4>SMA2, -3,0);
			ConM3E.Name = "ConM3E";
			FormulaData ConM3F = IF(SMA5>SMA1 & SMA1>SMA4 & SMA4>SMA2 & SMA2>SMA3, -3,0);
			ConM3F.Name = "ConM3F";
			FormulaData ConM3G = IF(SMA2>SMA4 & SMA4>SMA5 & SMA5>SMA3 & SMA3>SMA1, -3,0);			
			ConM3G.Name = "ConM3G";
			FormulaData ConM3H = IF(SMA3>SMA4 & SMA4>SMA2 & SMA2>SMA5 & SMA5>SMA1, -3,0);			
			ConM3H.Name = "ConM3H";
			FormulaData ConM3I = IF(SMA4>SMA2 & SMA2>SMA5 & SMA5>SMA1 & SMA1>SMA3, -3,0);
			ConM3I.Name = "ConM3I";
			FormulaData ConM3J = IF(SMA4>SMA2 & SMA2>SMA3 & SMA3>SMA5 & SMA5>SMA1, -3,0);
			ConM3J.Name = "ConM3J";
		
			FormulaData M3				= ConM3A + ConM3B + ConM3C + ConM3D + ConM3E + ConM3F + ConM3G + ConM3H + ConM3I + ConM3J;
			M3.Name = "M3";
//ConM4 ,rdiv,
			FormulaData ConM4A = IF(SMA5>SMA3 & SMA3>SMA2 & SMA2>SMA1 & SMA1>SMA4, -4,0);
			ConM4A.Name = "ConM4A";
			FormulaData ConM4B = IF(SMA5>SMA1 & SMA1>SMA4 & SMA4>SMA3 & SMA3>SMA2, -4,0);
			ConM4B.Name = "ConM4B";
			FormulaData ConM4C = IF(SMA2>SMA5 & SMA5>SMA4 & SMA4>SMA3 & SMA3>SMA1, -4,0);
			ConM4C.Name = "ConM4C";
			FormulaData ConM4D = IF(SMA4>SMA3 & SMA3>SMA2 & SMA2>SMA5 & SMA5>SMA1, -4,0);			
			ConM4D.Name = "ConM4D";
		
			FormulaData M4 				= ConM4A + ConM4B + ConM4C + ConM4D ;
			M4.Name = "M4";
//ConM5 ,rdiv,
			FormulaData ConM5A = IF(SMA5>SMA3 & SMA3>SMA1 & SMA1>SMA4 & SMA4>SMA2, -5,0);
			ConM5A.Name = "ConM5A";
			FormulaData ConM5B = IF(SMA3>SMA5 & SMA5>SMA2 & SMA2>SMA4 & SMA4>SMA1, -5,0);
			ConM5B.Name = "ConM5B";
			FormulaData ConM5C = IF(SMA5>SMA2 & SMA2>SMA4 & SMA4>SMA1 & SMA1>SMA3, -5,0);
			ConM5C.Name = "ConM5C";
			FormulaData ConM5D = IF(SMA3>SMA4 & SMA4>SMA5 & SMA5>SMA1 & SMA1>SMA2, -5,0);			
			ConM5D.Name = "ConM5D";
			FormulaData ConM5E = IF(SMA4>SMA5 & SMA5>SMA1 & SMA1>SMA2 & SMA2>SMA3, -5,0);		
			ConM5E.Name = "ConM5E";
			FormulaData ConM5F = IF(SMA4>SMA2 & SMA2>SMA5 & SMA5>SMA3 & SMA3>SMA1, -5,0);			
			ConM5F.Name = "ConM5F";
			
			FormulaData M5 				= ConM5A + ConM5B + ConM5C + ConM5D + ConM5E + ConM5F;
			M5.Name = "M5";
//ConM6 ,rdiv,
			FormulaData ConM6A = IF(SMA5>SMA2 & SMA2>SMA3 & SMA3>SMA4 & SMA4>SMA1, -6,0);
			ConM6A.Name = "ConM6A";
			FormulaData ConM6B = IF(SMA3>SMA5 & SMA5>SMA4 & SMA4>SMA1 & SMA1>SMA2, -6,0);
			ConM6B.Name = "ConM6B";
			FormulaData ConM6C = IF(SMA3>SMA4 & SMA4>SMA5 & SMA5>SMA2 & SMA2>SMA1, -6,0);
			ConM6C.Name = "ConM6C";
			FormulaData ConM6D = IF(SMA5>SMA4 & SMA4>SMA1 & SMA1>SMA2 & SMA2>SMA3, -6,0);			
			ConM6D.Name = "ConM6D";
			FormulaData ConM6E = IF(SMA4>SMA5 & SMA5>SMA1 & SMA1>SMA3 & SMA3>SMA2, -6,0);
			ConM6E.Name = "ConM6E";
			FormulaData ConM6F = IF(SMA4>SMA3 & SMA3>SMA5 & SMA5>SMA1 & SMA1>SMA2, -6,0);			
			ConM6F.Name = "ConM6F";
			FormulaData ConM6G = IF(SMA4>SMA5 & SMA5>SMA2 & SMA2>SMA1 & SMA1>SMA3, -6,0);			
			ConM6G.Name = "ConM6G";
			
			FormulaData M6 				= ConM6A + ConM6B + ConM6C + ConM6D + ConM6E + ConM6F + ConM6G;
			M6.Name = "M6";
//ConM7 ,rdiv,
			FormulaData ConM7A = IF(SMA5>SMA3 & SMA3>SMA2 & SMA2>SMA4 & SMA4>SMA1, -7,0);
			ConM7A.Name = "ConM7A";
			FormulaData ConM7B = IF(SMA5>SMA2 & SMA2>SMA4 & SMA4>SMA3 & SMA3>SMA1, -7,0);
			ConM7B.Name = "ConM7B";
			FormulaData ConM7C = IF(SMA3>SMA5 & SMA5>SMA4 & SMA4>SMA2 & SMA2>SMA1, -7,0);
			ConM7C.Name = "ConM7C";
			FormulaData ConM7D = IF(SMA5>SMA4 & SMA4>SMA1 & SMA1>SMA3 & SMA3>SMA2, -7,0);			
			ConM7D.Name = "ConM7D";
			FormulaData ConM7E = IF(SMA5>SMA4 & SMA4>SMA2 & SMA2>SMA1 & SMA1>SMA3, -7,0);
			ConM7E.Name = "ConM7E";
			FormulaData ConM7F = IF(SMA4>SMA3 & SMA3>SMA5 & SMA5>SMA2 & SMA2>SMA1, -7,0);			
			ConM7F.Name = "ConM7F";
			
			FormulaData M7 				= ConM7A + ConM7B + ConM7C + ConM7D + ConM7E + ConM7F;
			M7.Name = "M7";
//ConM8 ,rdiv,
			FormulaData ConM8A = IF(SMA5>SMA3 & SMA3>SMA4 & SMA4>SMA1 & SMA1>SMA2, -8,0);
			ConM8A.Name = "ConM8A";
			FormulaData ConM8B = IF(SMA4>SMA5 & SMA5>SMA2 & SMA2>SMA3 & SMA3>SMA1, -8,0);
			ConM8B.Name = "ConM8B";
			FormulaData ConM8C = IF(SMA4>SMA5 & SMA5>SMA3 & SMA3>SMA1 & SMA1>SMA2, -8,0);			
			ConM8C.Name = "ConM8C";
						
			FormulaData M8 				= ConM8A + ConM8B + ConM8C ;
			M8.Name = "M8";
//ConM9 ,rdiv,
			FormulaData ConM9A = IF(SMA5>SMA3 & SMA3>SMA4 & SMA4>SMA2 & SMA2>SMA1, -9,0);
			ConM9A.Name = "ConM9A";
			FormulaData ConM9B = IF(SMA5>SMA4 & SMA4>SMA2 & SMA2>SMA3 & SMA3>SMA1, -9,0);			
			ConM9B.Name = "ConM9B";
			FormulaData ConM9C = IF(SMA5>SMA4 & SMA4>SMA3 & SMA3>SMA1 & SMA1>SMA2, -9,0);
			ConM9C.Name = "ConM9C";
			FormulaData ConM9D = IF(SMA4>SMA5 & SMA5>SMA3 & SMA3>SMA2 & SMA2>SMA1, -9,0);			
			ConM9D.Name = "ConM9D";
			
			FormulaData M9 				= ConM9A + ConM9B + ConM9C+ ConM9D ;
			M9.Name = "M9";
//ConM10 ,rdiv,
			FormulaData M10 			= IF(SMA5>SMA4 & SMA4>SMA3 & SMA3>SMA2 & SMA2>SMA1, -10,0);
			M10.Name = "M10";			
			
			// Sums every group into the ranking score. The ordered example above scores 10 and its
			// reverse -10. A tie among the five, or a ranking listed in no test, scores 0. Val1 to
			// Val7 below read this series.
			FormulaData Total 			= P10+P9+P8+P7+P6+P5+P4+P3+P2+P1+M10+M9+M8+M7+M6+M5+M4+M3+M2+M1;
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");
			FormulaData RT				= REF(Total, 1);
			RT.Name = "RT";
			RT.SetAttrs("width2,ColorBlue");
			
			// AVTR is the 20-bar average of the two-bar range, meaning the higher of the last two
			// highs minus the lower of the last two lows.
			FormulaData AVTR			= MA(HHV(H,2)-LLV(L,2),20);
			AVTR.Name = "AVTR";
			// 20-bar STD of that same range. The seven stop lines are spaced one SD apart.
			FormulaData SD 				= STD(HHV(H,2)-LLV(L,2),20);
			SD.Name = "SD";
			// Long-side lines take the 20-bar highest of H minus AVTR, with an SD offset running
			// from -3 for BLV7 to +3 for BLV1. On a bar with H 110, AVTR 4 and SD 1, the
			// candidates run from 103 for BLV7 to 109 for BLV1. Each line keeps the highest
			// candidate of the last 20 bars.
			FormulaData BLV7 			= HHV(H-AVTR-3*SD, 20);
			BLV7.Name = "BLV7";
			// Short-side lines mirror this with the 20-bar lowest of L plus AVTR, offset from +3
			// SD for BrV7 to -3 SD for BrV1. With L 100, AVTR 4 and SD 1, the candidates run from
			// 107 down to 101.
			FormulaData BrV7 			= LLV(L+AVTR+3*SD,20);
			BrV7.Name = "BrV7";
			FormulaData BLV6 			= HHV(H-AVTR-2*SD, 20);
			BLV6.Name = "BLV6";
			FormulaData BrV6 			= LLV(L+AVTR+2*SD,20);
			BrV6.Name = "BrV6";
			FormulaData BLV5 			= HHV(H-AVTR-1*SD, 20);
			BLV5.Name = "BLV5";
			FormulaData BrV5 			= LLV(L+AVTR+1*SD,20);
			BrV5.Name = "BrV5";
			// Index 4 has no SD term, so BLV4 and BrV4 sit one AVTR from the price extreme, with
			// three lines on each side of them.
			FormulaData BLV4 			= HHV(H-AVTR,20);
			BLV4.Name = "BLV4";
			FormulaData BrV4 			= LLV(L+AVTR,20);
			BrV4.Name = "BrV4";
			FormulaData BLV3 			= HHV(H-AVTR+1*SD, 20);
			BLV3.Name = "BLV3";
			FormulaData BrV3 			= LLV(L+AVTR-1*SD,20);
			BrV3.Name = "BrV3";
			FormulaData BLV2 			= HHV(H-AVTR+2*SD, 20);
			BLV2.Name = "BLV2";
			FormulaData BrV2 			= LLV(L+AVTR-2*SD,20);
			BrV2.Name = "BrV2";
			FormulaData BLV1 			= HHV(H-AVTR+3*SD, 20);
			BLV1.Name = "BLV1";
			FormulaData BrV1 			= LLV(L+AVTR-3*SD,20);
			BrV1.Name = "BrV1";
			
			// Each ValN picks the long or short line from the ranking score that Total holds at
			// this point. A score of exactly 0, which any tie gives, picks the long side. SD is
			// never negative, so on the long side Val7 is the lowest line and Val1 the highest,
			// and on the short side the order flips.
			FormulaData Val7			= IF(Total>=0, BLV7, BrV7);
			Val7.Name = "Val7";
			Val7.SetAttrs("ColorBlack");
			FormulaData Val6			= IF(Total>=0, BLV6, BrV6);
			Val6.Name = "Val6";
			Val6.SetAttrs("ColorBlue");
			FormulaData Val5			= IF(Total>=0, BLV5, BrV5);
			Val5.Name = "Val5";
			Val5.SetAttrs("ColorCyan");
			FormulaData Val4			= IF(Total>=0, BLV4, BrV4);
			Val4.Name = "Val4";
			Val4.SetAttrs("ColorRed");
			FormulaData Val3			= IF(Total>=0, BLV3, BrV3);
			Val3.Name = "Val3";
			Val3.SetAttrs("ColorGreen");
			FormulaData Val2			= IF(Total>=0, BLV2, BrV2);
			Val2.Name = "Val2";
			Val2.SetAttrs("ColorLime");
			FormulaData Val1			= IF(Total>=0, BLV1, BrV1);
			Val1.Name = "Val1";
			Val1.SetAttrs("ColorGold");
			
			// Each fill covers the space between two adjacent Val lines on every bar, since its
			// condition is the constant 1. This gives six zones from Val1/Val2 out to Val6/Val7.
			FormulaData FR1 			= FILLRGN(1,Val1,Val2);
			FR1.SetAttrs("Brush#45FFD700");
			FormulaData FR2				= FILLRGN(1,Val2,Val3);
			FR2.SetAttrs("Brush#55ADFF2F");
			FormulaData FR3				= FILLRGN(1,Val3,Val4);
			FR3.SetAttrs("Brush#35008000");
			FormulaData FR4				= FILLRGN(1,Val4,Val5);
			FR4.SetAttrs("Brush#30FF0000");
			FormulaData FR5				= FILLRGN(1,Val5,Val6);
			FR5.SetAttrs("Brush#2000FFFF");
			FormulaData FR6				= FILLRGN(1,Val6,Val7);
			FR6.SetAttrs("Brush#30D3D3D3");
			
			SETTEXTVISIBLE(Val7, false);
		    SETTEXTVISIBLE(Val6, false);
		    SETTEXTVISIBLE(Val5, false);
		    SETTEXTVISIBLE(Val4, false);
		    SETTEXTVISIBLE(Val3, false);
		    SETTEXTVISIBLE(Val2, false);
		    SETTEXTVISIBLE(Val1, false);

			// 3-bar average of typical price shifted one bar. DD1 takes DD one more bar back, so
			// the pair shows the direction of this short average.
			FormulaData DD				= REF(MA((H+L+C)/3, 3),1);
			DD.Name= "DD";
			DD.SetAttrs("Width2,ColorDarkGreen");
			FormulaData DD1				= REF(DD,1);
			DD1.Name= "DD1";
			DD1.SetAttrs("Width2,ColorDarkGreen");
			
			// Same typical-price average over 15 bars with the same one-bar shift. It is drawn,
			// but no colour mode reads it.
			FormulaData WD				= REF(MA((H+L+C)/3, 15),1);
			WD.Name= "WD";
			WD.SetAttrs("Width3,ColorRed");
			
			// PLmx and PLmn order the pair whatever its direction. With DD 101 and DD1 100, PLmx
			// is 101 and PLmn 100.
			FormulaData PLmx				= MAX(DD,DD1);
			PLmx.Name= "PLmx";
			FormulaData PLmn				= MIN(DD,DD1);
			PLmn.Name= "PLmn";
			
			SETTEXTVISIBLE(DD, false);
		    SETTEXTVISIBLE(DD1, false);
		    SETTEXTVISIBLE(WD, false);

			// R fills between DD and DD1 where DD is above DD1, and G where it is below. On a bar
			// where they are equal, neither fill applies.
			FormulaData R				= FILLRGN(DD>DD1,DD,DD1);
			R.SetAttrs("Brush#5000FF00");
			FormulaData G				= FILLRGN(DD<DD1,DD,DD1);
			G.SetAttrs("Brush#80008000");
			
			// Twenty EMAs of the close with periods 4, 8 and so on up to 80. EMAn uses period 4n,
			// so EMA7 is 28 bars and EMA20 is 80.
			FormulaData EMA1		= EMA(C,4);
			EMA1.Name= "EMA1";
			// Each SLOPE is ROR of its EMA with argument 2. Only its sign is used below, through
			// A1 to A20.
			FormulaData SLOPE1	 	= ROR(EMA1,2);
			SLOPE1.Name= "SLOPE1";
			FormulaData EMA2 		= EMA(C,8);
			EMA2.Name= "EMA2";
			FormulaData SLOPE2	 	= ROR(EMA2,2);
			SLOPE2.Name= "SLOPE2";
			FormulaData EMA3 		= EMA(C,12);
			EMA3.Name= "EMA3";
			FormulaData SLOPE3	 	= ROR(EMA3,2);
			SLOPE3.Name= "SLOPE3";
			FormulaData EMA4 		= EMA(C,16);
			EMA4.Name= "EMA4";
			FormulaData SLOPE4	 	= ROR(EMA4,2);
			SLOPE4.Name= "SLOPE4";
			FormulaData EMA5 		= EMA(C,20);
			EMA5.Name= "EMA5";
			FormulaData SLOPE5	 	= ROR(EMA5,2);
			SLOPE5.Name= "SLOPE5";
			FormulaData EMA6 		= EMA(C,24);
			EMA6.Name= "EMA6";
			FormulaData SLOPE6	 	= ROR(EMA6,2);
			SLOPE6.Name= "SLOPE6";
			FormulaData EMA7 		= EMA(C,28);
			EMA7.Name= "EMA7";
			FormulaData SLOPE7	 	= ROR(EMA7,2);
			SLOPE7.Name= "SLOPE7";
			FormulaData EMA8 		= EMA(C,32);
			EMA8.Name= "EMA8";
			FormulaData SLOPE8	 	= ROR(EMA8,2);
			SLOPE8.Name= "SLOPE8";
			FormulaData EMA9 		= EMA(C,36);
			EMA9.Name= "EMA9";
			FormulaData SLOPE9	 	= ROR(EMA9,2);
			SLOPE9.Name= "SLOPE9";
			FormulaData EMA10		  = EMA(C,40);
			EMA10.Name= "EMA10";
			FormulaData SLOPE10	 	= ROR(EMA10,2);
			SLOPE10.Name= "SLOPE10";
			FormulaData EMA11 		= EMA(C,44);
			EMA11.Name= "EMA11";
			FormulaData SLOPE11	 	= ROR(EMA11,2);
			SLOPE11.Name= "SLOPE11";
			FormulaData EMA12 		= EMA(C,48);
			EMA12.Name= "EMA12";
			FormulaData SLOPE12 	= ROR(EMA12,2);
			SLOPE12.Name= "SLOPE12";
			FormulaData EMA13 		= EMA(C,52);
			EMA13.Name= "EMA13";
			FormulaData SLOPE13 	= ROR(EMA13,2);
			SLOPE13.Name= "SLOPE13";
			FormulaData EMA14 		= EMA(C,56);
			EMA14.Name= "EMA14";
			FormulaData SLOPE14 	= ROR(EMA14,2);
			SLOPE14.Name= "SLOPE14";
			FormulaData EMA15 		= EMA(C,60);
			EMA15.Name= "EMA15";
			FormulaData SLOPE15 	= ROR(EMA15,2);
			SLOPE15.Name= "SLOPE15";
			FormulaData EMA16 		= EMA(C,64);
			EMA16.Name= "EMA16";
			FormulaData SLOPE16 	= ROR(EMA16,2);
			SLOPE16.Name= "SLOPE16";
			FormulaData EMA17 		= EMA(C,68);
			EMA17.Name= "EMA17";
			FormulaData SLOPE17 	= ROR(EMA17,2);
			SLOPE17.Name= "SLOPE17";
			FormulaData EMA18 		= EMA(C,72);
			EMA18.Name= "EMA18";
			FormulaData SLOPE18 	= ROR(EMA18,2);
			SLOPE18.Name= "SLOPE18";
			FormulaData EMA19 		= EMA(C,76);
			EMA19.Name= "EMA19";
			FormulaData SLOPE19 	= ROR(EMA19,2);
			SLOPE19.Name= "SLOPE19";
			FormulaData EMA20 		= EMA(C,80);
			EMA20.Name= "EMA20";
			FormulaData SLOPE20 	= ROR(EMA20,2);
			SLOPE20.Name= "SLOPE20";
			
			// An is 1 when SLOPEn is zero or above and 0 otherwise, so a flat EMA counts as
			// rising.
			FormulaData A1 				= IF(SLOPE1>=0, 1,0);
			A1.Name= "A1";
			FormulaData A2 				= IF(SLOPE2>=0, 1,0);
			A2.Name= "A2";
			FormulaData A3 				= IF(SLOPE3>=0, 1,0);
			A3.Name= "A3";
			FormulaData A4 				= IF(SLOPE4>=0, 1,0);
			A4.Name= "A4";
			FormulaData A5 				= IF(SLOPE5>=0, 1,0);
			A5.Name= "A5";
			FormulaData A6 				= IF(SLOPE6>=0, 1,0);
			A6.Name= "A6";
			FormulaData A7 				= IF(SLOPE7>=0, 1,0);
			A7.Name= "A7";
			FormulaData A8 				= IF(SLOPE8>=0, 1,0);
			A8.Name= "A8";
			FormulaData A9 				= IF(SLOPE9>=0, 1,0);
			A9.Name= "A9";
			FormulaData A10 			= IF(SLOPE10>=0, 1,0);
			A10.Name= "A10";
			FormulaData A11 			= IF(SLOPE11>=0, 1,0);
			A11.Name= "A11";
			FormulaData A12 			= IF(SLOPE12>=0, 1,0);
			A12.Name= "A12";
			FormulaData A13 			= IF(SLOPE13>=0, 1,0);
			A13.Name= "A13";
			FormulaData A14 			= IF(SLOPE14>=0, 1,0);
			A14.Name= "A14";
			FormulaData A15 			= IF(SLOPE15>=0, 1,0);
			A15.Name= "A15";
			FormulaData A16 			= IF(SLOPE16>=0, 1,0);
			A16.Name= "A16";
			FormulaData A17 			= IF(SLOPE17>=0, 1,0);
			A17.Name= "A17";
			FormulaData A18 			= IF(SLOPE18>=0, 1,0);
			A18.Name= "A18";
			FormulaData A19 			= IF(SLOPE19>=0, 1,0);
			A19.Name= "A19";
			FormulaData A20 			= IF(SLOPE20>=0, 1,0);
			A20.Name= "A20";
			
			// Total is rebound here to the count of rising EMA slopes, 0 to 20. Val1 to Val7 were
			// already built from the ranking score and keep it, and only the mode 1 tests below
			// see this count. Moving this line above the Val lines would make them switch side on
			// the slope count instead.
			Total			= A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20;
			Total.Name= "Total";
			Total.SetAttrs("Width3,ColorBlack");
			
			FormulaData TotalA			= MA(Total,5);
			TotalA.Name= "TotalA";
			TotalA.SetAttrs("Width3,ColorRed");
			
			// PA4 marks a close at or above the previous close and PB4 a close below it. Where
			// both closes compare normally, exactly one holds, and the colour series use them to
			// split every mode into up-close and down-close bars.
			FormulaData PA4 			= CLOSE>=REF(CLOSE,1);
			PA4.Name= "Closeup";
			FormulaData PB4				= CLOSE<REF(CLOSE,1);
			PB4.Name= "CloseDn";
			
			
			// In the nested IF only the branch whose DALDARA matches can be true, so the order of the
			// branches does not matter. Mode n from 2 to 21 tests A(n-1). For example, DALDARA 2 tests
			// the 4-bar EMA and DALDARA 21 the 80-bar EMA. Bars not selected are NaN and keep their
			// normal look.
			FormulaData AA211			= IF(DALDARA==1 & Total<REF(Total,1) &  PA4, STOCK, 
										  IF(DALDARA==2 & A1==0 &  PA4, STOCK,
									      IF(DALDARA==3 & A2==0 &  PA4, STOCK,
									      IF(DALDARA==4 & A3==0 &  PA4, STOCK,
									      IF(DALDARA==5 & A4==0 &  PA4, STOCK,
									      IF(DALDARA==6 & A5==0 &  PA4, STOCK,
									      IF(DALDARA==7 & A6==0 &  PA4, STOCK,
									      IF(DALDARA==8 & A7==0 &  PA4, STOCK,
									      IF(DALDARA==9 & A8==0 &  PA4, STOCK,
									      IF(DALDARA==10 & A9==0 &  PA4, STOCK,
									      IF(DALDARA==11 & A10==0 &  PA4, STOCK,
									      IF(DALDARA==12 & A11==0 &  PA4, STOCK,
									      IF(DALDARA==13 & A12==0 &  PA4, STOCK,
									      IF(DALDARA==14 & A13==0 &  PA4, STOCK,
									      IF(DALDARA==15 & A14==0 &  PA4, STOCK,
									      IF(DALDARA==16 & A15==0 &  PA4, STOCK,
									      IF(DALDARA==17 & A16==0 &  PA4, STOCK,
									      IF(DALDARA==18 & A17==0 &  PA4, STOCK,
									      IF(DALDARA==19 & A18==0 &  PA4, STOCK,
									      IF(DALDARA==20 & A19==0 &  PA4, STOCK,
									      IF(DALDARA==21 & A20==0 &  PA4, STOCK,  NaN)))))))))))))))))))));
			// AA1 marks bars whose mode test shows falling. In mode 1 that is a slope count below
			// the previous bar's, for example 12 after 14, and in modes 2 to 21 a selected slope
			// below zero, in both cases only on up closes.
			AA211.Name="AA1";
			AA211.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			// Same tests as AA1 but gated by PB4, so on any bar at most one of the pair is
			// non-NaN. The two differ only in brush.
			FormulaData AA212			= IF(DALDARA==1 & Total<REF(Total,1) &  PB4, STOCK,
										  IF(DALDARA==2 & A1==0 &  PB4, STOCK,
									      IF(DALDARA==3 & A2==0 &  PB4, STOCK,
									      IF(DALDARA==4 & A3==0 &  PB4, STOCK,
									      IF(DALDARA==5 & A4==0 &  PB4, STOCK,
									      IF(DALDARA==6 & A5==0 &  PB4, STOCK,
									      IF(DALDARA==7 & A6==0 &  PB4, STOCK,
									      IF(DALDARA==8 & A7==0 &  PB4, STOCK,
									      IF(DALDARA==9 & A8==0 &  PB4, STOCK,
									      IF(DALDARA==10 & A9==0 &  PB4, STOCK,
									      IF(DALDARA==11 & A10==0 &  PB4, STOCK,
									      IF(DALDARA==12 & A11==0 &  PB4, STOCK,
									      IF(DALDARA==13 & A12==0 &  PB4, STOCK,
									      IF(DALDARA==14 & A13==0 &  PB4, STOCK,
									      IF(DALDARA==15 & A14==0 &  PB4, STOCK,
									      IF(DALDARA==16 & A15==0 &  PB4, STOCK,
									      IF(DALDARA==17 & A16==0 &  PB4, STOCK,
									      IF(DALDARA==18 & A17==0 &  PB4, STOCK,
									      IF(DALDARA==19 & A18==0 &  PB4, STOCK,
									      IF(DALDARA==20 & A19==0 &  PB4, STOCK,
									      IF(DALDARA==21 & A20==0 &  PB4, STOCK,  NaN)))))))))))))))))))));
			AA212.Name="AA2";
			AA212.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			// Rising counterpart of AA1. Mode 1 uses >=, so an unchanged slope count colours the
			// bar blue. With DALDARA 7 the test reads A6, the 24-bar EMA, and a non-negative slope
			// on an up close lands here.
			FormulaData AA413			= IF(DALDARA==1 & Total>=REF(Total,1) &  PA4, STOCK,
										  IF(DALDARA==2 & A1==1 & PA4, STOCK,
									      IF(DALDARA==3 & A2==1 &  PA4, STOCK,
									      IF(DALDARA==4 & A3==1 &  PA4, STOCK,
									      IF(DALDARA==5 & A4==1 &  PA4, STOCK,
									      IF(DALDARA==6 & A5==1 &  PA4, STOCK,
									      IF(DALDARA==7 & A6==1 &  PA4, STOCK,
									      IF(DALDARA==8 & A7==1 &  PA4, STOCK,
									      IF(DALDARA==9 & A8==1 &  PA4, STOCK,
									      IF(DALDARA==10 & A9==1 &  PA4, STOCK,
									      IF(DALDARA==11 & A10==1 &  PA4, STOCK,
									      IF(DALDARA==12 & A11==1 &  PA4, STOCK,
									      IF(DALDARA==13 & A12==1 &  PA4, STOCK,
									      IF(DALDARA==14 & A13==1 &  PA4, STOCK,
									      IF(DALDARA==15 & A14==1 &  PA4, STOCK,
									      IF(DALDARA==16 & A15==1 &  PA4, STOCK,
									      IF(DALDARA==17 & A16==1 &  PA4, STOCK,
									      IF(DALDARA==18 & A17==1 &  PA4, STOCK,
									      IF(DALDARA==19 & A18==1 &  PA4, STOCK,
									      IF(DALDARA==20 & A19==1 &  PA4, STOCK,
									      IF(DALDARA==21 & A20==1 &  PA4, STOCK,  NaN)))))))))))))))))))));
			AA413.Name="AA3";
			AA413.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			// Down-close counterpart of AA3. In modes 1 to 21, each bar where these comparisons
			// are defined falls in exactly one of AA1 to AA4.
			FormulaData AA414			= IF(DALDARA==1 & Total>=REF(Total,1) &  PB4, STOCK,
										  IF(DALDARA==2 & A1==1 & PB4, STOCK,
									      IF(DALDARA==3 & A2==1 &  PB4, STOCK,
									      IF(DALDARA==4 & A3==1 &  PB4, STOCK,
									      IF(DALDARA==5 & A4==1 &  PB4, STOCK,
									      IF(DALDARA==6 & A5==1 &  PB4, STOCK,
									      IF(DALDARA==7 & A6==1 &  PB4, STOCK,
									      IF(DALDARA==8 & A7==1 &  PB4, STOCK,
									      IF(DALDARA==9 & A8==1 &  PB4, STOCK,
									      IF(DALDARA==10 & A9==1 &  PB4, STOCK,
									      IF(DALDARA==11 & A10==1 &  PB4, STOCK,
									      IF(DALDARA==12 & A11==1 &  PB4, STOCK,
									      IF(DALDARA==13 & A12==1 &  PB4, STOCK,
									      IF(DALDARA==14 & A13==1 &  PB4, STOCK,
									      IF(DALDARA==15 & A14==1 &  PB4, STOCK,
									      IF(DALDARA==16 & A15==1 &  PB4, STOCK,
									      IF(DALDARA==17 & A16==1 &  PB4, STOCK,
									      IF(DALDARA==18 & A17==1 &  PB4, STOCK,
									      IF(DALDARA==19 & A18==1 &  PB4, STOCK,
									      IF(DALDARA==20 & A19==1 &  PB4, STOCK,
									      IF(DALDARA==21 & A20==1 &  PB4, STOCK,  NaN)))))))))))))))))))));
			AA414.Name="AA4";
			AA414.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			
			// Mode 22 compares the close with the pivot lines. Below PLmn is red, at or above PLmx
			// is blue, and between (or on PLmn) is gold. A close exactly on PLmn, below PLmx, is
			// gold.
			FormulaData AA215			= IF((DALDARA==22) & CLOSE<PLmn &  PA4, STOCK, NaN);
			// The display names AA5 to AA16 continue from AA4 and do not match the variable names.
			// In each pair the up-close series uses a white brush and the down-close series a
			// solid one.
			AA215.Name="AA5";
			AA215.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA216			= IF((DALDARA==22) & CLOSE<PLmn &  PB4, STOCK, NaN);
			AA216.Name="AA6";
			AA216.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			// PLmx is never below PLmn, so the ranges below PLmn, at or above PLmx, and between
			// them do not overlap. With PLmn 100 and PLmx 101, a close of 99 is red, 101 is blue
			// and 100 is gold.
			FormulaData AA417			= IF((DALDARA==22) & CLOSE>=PLmx &  PA4, STOCK, NaN);
			AA417.Name="AA7";
			AA417.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA418			= IF((DALDARA==22) & CLOSE>=PLmx & PB4, STOCK, NaN);
			AA418.Name="AA8";
			AA418.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// When DD equals DD1, PLmn equals PLmx and this range is empty, so every mode 22 bar
			// on such a bar is red or blue.
			FormulaData AA219			= IF((DALDARA==22) & CLOSE>=PLmn & CLOSE<PLmx &  PA4, STOCK, NaN);
			AA219.Name="AA9";
			AA219.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA2110			= IF((DALDARA==22) & CLOSE>=PLmn & CLOSE<PLmx & PB4, STOCK, NaN);
			AA2110.Name="AA10";
			AA2110.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			
			// Mode 23 applies the same three-way split to the Tenkan/Kijun channel. It has the
			// same rule for a close exactly equal to MnTK.
			FormulaData AA221			= IF((DALDARA==23) & CLOSE<Mintk &  PA4, STOCK, NaN);
			AA221.Name="AA11";
			AA221.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA222			= IF((DALDARA==23) & CLOSE<Mintk & PB4, STOCK, NaN);
			AA222.Name="AA12";
			AA222.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			// With Tenkan 105 and Kijun 103, MnTK is 103 and MxTK 105, so a close of 102 is red,
			// 104 gold and 105 blue. When Tenkan equals Kijun the gold range is empty, as in mode
			// 22.
			FormulaData AA423			= IF((DALDARA==23) & CLOSE>=Maxtk &  PA4, STOCK, NaN);
			AA423.Name="AA13";
			AA423.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA424			= IF((DALDARA==23) & CLOSE>=Maxtk & PB4, STOCK, NaN);
			AA424.Name="AA14";
			AA424.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			FormulaData AA225			= IF((DALDARA==23) & CLOSE>=Mintk & CLOSE<Maxtk &  PA4, STOCK, NaN);
			AA225.Name="AA15";
			AA225.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA2210			= IF((DALDARA==23) & CLOSE>=Mintk & CLOSE<Maxtk & PB4, STOCK, NaN);
			AA2210.Name="AA16";
			AA2210.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			
			SETTEXTVISIBLE(AA211, false);
		    SETTEXTVISIBLE(AA212, false);
		    SETTEXTVISIBLE(AA413, false);
		    SETTEXTVISIBLE(AA414, false);
		    SETTEXTVISIBLE(AA215, false);
		    SETTEXTVISIBLE(AA216, false);
		    SETTEXTVISIBLE(AA417, false);
		    SETTEXTVISIBLE(AA418, false);
		    SETTEXTVISIBLE(AA219, false);
		    SETTEXTVISIBLE(AA2110, false);
			SETTEXTVISIBLE(AA221, false);
		    SETTEXTVISIBLE(AA222, false);
		    SETTEXTVISIBLE(AA423, false);
		    SETTEXTVISIBLE(AA424, false);
		    SETTEXTVISIBLE(AA225, false);
		    SETTEXTVISIBLE(AA2210, false);

			// The package holds the bands, the stop lines and their fills, the short averages with
			// their fills, then the sixteen colour series. Within any one mode the colour series
			// cover disjoint bars, and outside modes 1 to 23 all of them stay NaN.
			return new FormulaPackage(new FormulaData[]{PBands, PBandsTop1, PBandsbottom1, PBandsTop2, PBandsbottom2, 
					Val7, Val6, Val5, Val4, Val3, Val2, Val1, FR1, FR2, FR3, FR4, FR5, FR6, DD, DD1, WD, R, G, 
					AA211, AA212, AA413, AA414, AA215, AA216, AA417, AA418, AA219, AA2110, AA221, AA222, AA423, AA424, AA225, AA2210}, "");
		}

		/// <summary>
		/// Constant name "Clouds", the same for every parameter setting.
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
