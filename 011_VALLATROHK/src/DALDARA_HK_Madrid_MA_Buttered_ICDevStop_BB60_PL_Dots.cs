/*
 * Builds one chart overlay: bands around an average of the typical price, a seven-level ribbon
 * whose side is set by an Ichimoku ordering score, short typical-price averages with a fill
 * between them, and bar colourings chosen by the DALDARA parameter. The constructor registers the
 * float parameters. Run then reads the matching fields and derives every series in one
 * top-to-bottom pass, with each step built from series made above it. The variable Total holds two
 * different scores in turn. First it is the ordering score that steers the ribbon, and after it is
 * reassigned it is a count of rising Butterworth filters that drives mode 1 colouring.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[JalveVel.Edge.UserCategoryAttribute("HK")]
	public class DALDARA_HK_Madrid_MA_Buttered_ICDevStop_BB60_PL_Dots:JalveVel.Edge.Scripting.FormulaBase {

		/// <summary>
		/// Run reads these fields wherever it needs a setting. Each one carries, in capitals, the
		/// name of a parameter added in the constructor. TENKANPERIOD and KIJUNPERIOD size the
		/// Ichimoku windows, BBN, PZ1 and PZ2 shape the bands, BL, INC and LB set the Butterworth
		/// ladder, CHIKOU_PLT gates the Chikou series, and DALDARA picks the colouring mode.
		/// </summary>
		public double TENKANPERIOD, KIJUNPERIOD, CHIKOU_PLT, BBN, PZ1, PZ2, DALDARA, BL, INC, LB;


		/// <summary>
		/// All ten parameters are registered as FormulaParamType.Float. Whole-number settings such
		/// as periods and the DALDARA mode therefore reach Run as doubles and are compared as
		/// doubles.
		/// </summary>
		public DALDARA_HK_Madrid_MA_Buttered_ICDevStop_BB60_PL_Dots(){
			//	Local Variables and Settings
			AddParam("TenkanPeriod","9","0","100","",FormulaParamType.Float);
			// KijunPeriod also drives the Senkou lines. SenkouB's midpoint spans twice this many
			// bars, and both Senkou lines are displaced by this many bars.
			AddParam("KijunPeriod","26","0","200","",FormulaParamType.Float);
			// Chikou_Plt switches the Chikou series between all-NaN (when 0) and a shifted close
			// (for any nonzero value).
			AddParam("Chikou_Plt","0","0","1","",FormulaParamType.Float);
			// BBN is the window for both the typical-price average behind MID and the standard
			// deviation of the close that sets the band widths.
			AddParam("BBN","60","20","100","",FormulaParamType.Float);
			// Pz1 and Pz2 multiply that standard deviation to place the inner pair (HL/LL) and the
			// outer pair (HL2/LL2).
			AddParam("Pz1","1",".8","2","",FormulaParamType.Float);
			AddParam("Pz2","2","1.8","3","",FormulaParamType.Float);
			// DALDARA picks the bar-colouring mode. Mode 1 uses BSL. Modes 2 to 21 use C1 to C20. Mode
			// 22 uses the DD/DD1 band and mode 23 the Tenkan/Kijun band. Mode 0 colours no bars,
			// and so does any fractional value, because every check is an exact equality.
			AddParam("DALDARA","2","0","23","",FormulaParamType.Float);
			// BL is the period of the fastest Butterworth filter, B1. Each later filter adds Inc
			// to the period before it, so B20 uses BL + 19 * Inc.
			AddParam("BL","3","2","100","",FormulaParamType.Float);
			// With the defaults BL 3 and Inc 3, the twenty periods run 3, 6, 9 and on up to 3 + 19
			// * 3 = 60.
			AddParam("Inc","3","2","100","",FormulaParamType.Float);
			// LB shifts every Butterworth output back by LB bars through REF. At 0 each filter
			// value stays on its own bar.
			AddParam("LB","0","0","100","",FormulaParamType.Float);	
		}
		
		/// <summary>
		/// Every series is rebuilt on each call, and only the drawable ones are returned. Tenkan,
		/// the ordering score, the filters and the C grades stay internal. They reach the chart
		/// only through the lines, fills and bar colourings built from them.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			//	Data Provider Settings
			DataProvider = DP;
		// BBands
		FormulaData MID = REF(MA((H+L+C)/3,BBN),1) ; MID.Name = "MID"; MID.SetAttrs("Width3,ColorBlue");
		// HL and LL sit Pz1 population standard deviations of the close on either side of MID, and
		// HL2 and LL2 use Pz2. Example: MID 100 and STDP 2 with the defaults 1 and 2 give HL 102,
		// LL 98, HL2 104 and LL2 96. MID comes from the previous bar through REF, but the
		// deviation is the current bar's.
		FormulaData HL = MID + PZ1 * STDP(CLOSE,BBN) ; HL.Name = "HL"; HL.SetAttrs("Width2,ColorBlack");
		FormulaData LL = MID - PZ1 * STDP(CLOSE,BBN) ; LL.Name = "LL"; LL.SetAttrs("Width2,ColorBlack");
		FormulaData HL2 = MID + PZ2 * STDP(CLOSE,BBN) ; HL2.Name = "HL2"; HL2.SetAttrs("Width2,ColorBlack");
		FormulaData LL2 = MID - PZ2 * STDP(CLOSE,BBN) ; LL2.Name = "LL2"; LL2.SetAttrs("Width2,ColorBlack");
		SETTEXTVISIBLE(MID,false) ; SETTEXTVISIBLE(HL,false) ; SETTEXTVISIBLE(LL,false) ; SETTEXTVISIBLE(HL2,false) ; SETTEXTVISIBLE(LL2,false);
		// ichimokuCloud
		FormulaData Tenkan = (HHV(H,TENKANPERIOD) + LLV(L,TENKANPERIOD)) / 2; Tenkan.Name = "Tenkan"; Tenkan.SetAttrs("ColorCyan");
		// Tenkan (above) and Kijun are each the midpoint of the highest high and lowest low over
		// their window. For example, a 26-bar high of 120 and low of 100 give a Kijun of 110.
		FormulaData Kijun = (HHV(H,KIJUNPERIOD) + LLV(L,KIJUNPERIOD)) / 2; Kijun.Name = "Kijun"; Kijun.SetAttrs("ColorMagenta");
		// When CHIKOU_PLT is 0, every bar is NaN. Otherwise the close goes through REF with
		// KIJUNPERIOD negated, which is the opposite direction from every other REF call in this
		// method.
		FormulaData Chikou = IF(CHIKOU_PLT == 0,double.NaN,REF(C,-KIJUNPERIOD)) ; Chikou.Name = "Chikou"; Chikou.SetAttrs("ColorBlack");
		// Both Senkou lines use REF with a positive KIJUNPERIOD, so each bar holds the midpoint
		// computed KIJUNPERIOD bars earlier. SenkouB's midpoint spans 2 * KIJUNPERIOD bars, which
		// is 52 with the default.
		FormulaData SenkouA = REF((Tenkan + Kijun) / 2 , KIJUNPERIOD) ; SenkouA.Name = "SenkouA" ; SenkouA.SetAttrs("colorBlue");
    	FormulaData SenkouB = REF((HHV(H,2*KIJUNPERIOD) + LLV(L,2*KIJUNPERIOD)) / 2 , KIJUNPERIOD) ; SenkouB.Name = "SenkouB" ; SenkouB.SetAttrs("Colorred");
    	// MnTK and MxTK are the lower and the upper of Tenkan and Kijun on each bar. Mode 23
    	// colours bars by where the close falls against this pair.
    	FormulaData MnTK = MIN(new FormulaData[]{Tenkan,Kijun}); MnTK.Name = "MnTK";
		FormulaData MxTK = MAX(new FormulaData[]{Tenkan,Kijun}); MxTK.Name = "MxTK";
		FormulaData BLTK = Tenkan>=Kijun ; BLTK.Name = "BLTK"; FormulaData BRTK = Tenkan<Kijun ; BRTK.Name = "BRTK";
		// RainBowWorm	
		FormulaData SMA1 = CLOSE; SMA1.Name = "SMA1";                          
		FormulaData SMA2 = Tenkan.Clone(); SMA2.Name = "SMA2";                            
		FormulaData SMA3 = Kijun.Clone(); SMA3.Name = "SMA3";                              
		FormulaData SMA4 = SenkouA.Clone(); SMA4.Name = "SMA4";                            
		FormulaData SMA5 = SenkouB.Clone(); SMA5.Name = "SMA5";                            
		// Extra Customized Bears and bulls for BSL analysis		
		FormulaData P10 = IF(((SMA1 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA5)), 10, 0) ; P10.Name = "P10";
		FormulaData Con9A = IF(((SMA1 > SMA2) & (SMA2 > SMA3) &(SMA3 > SMA5) & (SMA5 > SMA4)), 9, 0) ; Con9A.Name = "Con9A";
		FormulaData Con9B = IF(((SMA1 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA5)), 9, 0) ; Con9B.Name = "Con9B"; // ichi	
		FormulaData Con9C = IF(((SMA2 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA5)), 9, 0) ; Con9C.Name = "Con9C"; // bft			
		FormulaData Con9D = IF(((SMA1 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA5)), 9, 0) ; Con9D.Name = "Con9D";
		// Con9A to Con9D name four different strict orders, and two different orders cannot both
		// hold on one bar. P9 is therefore either 9 or 0.
		FormulaData P9 = Con9A + Con9B + Con9C + Con9D; P9.Name = "P9";	// all	
		FormulaData Con8A = IF(((SMA1 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA4)), 8, 0) ; Con8A.Name = "Con8A";	
		FormulaData Con8B = IF(((SMA2 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA4)), 8, 0) ; Con8B.Name = "Con8B";
		FormulaData Con8C = IF(((SMA2 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA5)), 8, 0) ; Con8C.Name = "Con8C";	
		FormulaData P8=Con8A + Con8B + Con8C ; P8.Name = "P8";// all		
		FormulaData Con7A = IF(((SMA1 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA4)), 7, 0) ; Con7A.Name = "Con7A";// ichi		
		FormulaData Con7B = IF(((SMA2 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA5)), 7, 0) ; Con7B.Name = "Con7B";
		FormulaData Con7C = IF(((SMA3 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA5)), 7, 0) ; Con7C.Name = "Con7C";
		FormulaData Con7D = IF(((SMA1 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA3)), 7, 0) ; Con7D.Name = "Con7D";
		FormulaData Con7E = IF(((SMA1 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA5)), 7, 0) ; Con7E.Name = "Con7E";
		FormulaData Con7F = IF(((SMA1 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA5)), 7, 0) ; Con7F.Name = "Con7F";
		FormulaData P7=Con7A + Con7B + Con7C + Con7D + Con7E + Con7F ; P7.Name = "P7";// all		
		FormulaData Con6A = IF(((SMA2 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA4)), 6, 0) ; Con6A.Name = "Con6A";		
		FormulaData Con6B = IF(((SMA2 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA4)), 6, 0) ; Con6B.Name = "Con6B";
		FormulaData Con6C = IF(((SMA3 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA4)), 6, 0) ; Con6C.Name = "Con6C";
		FormulaData Con6D = IF(((SMA3 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA5)), 6, 0) ; Con6D.Name = "Con6D";
		FormulaData Con6E = IF(((SMA1 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA3)), 6, 0) ; Con6E.Name = "Con6E";
		FormulaData Con6F = IF(((SMA1 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA5)), 6, 0) ; Con6F.Name = "Con6F";
		FormulaData Con6G = IF(((SMA2 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA3)), 6, 0) ; Con6G.Name = "Con6G";		
		FormulaData P6= Con6A + Con6B + Con6C + Con6D + Con6E + Con6F + Con6G ; P6.Name = "P6";// all		
		FormulaData Con5A = IF(((SMA1 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA4)), 5, 0) ; Con5A.Name = "Con5A";	
		FormulaData Con5B = IF(((SMA3 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA4)), 5, 0) ; Con5B.Name = "Con5B";
		FormulaData Con5C = IF(((SMA2 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA3)), 5, 0) ; Con5C.Name = "Con5C";
		FormulaData Con5D = IF(((SMA3 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA5)), 5, 0) ; Con5D.Name = "Con5D";
		FormulaData Con5E = IF(((SMA1 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA3)), 5, 0) ; Con5E.Name = "Con5E";
		FormulaData Con5F = IF(((SMA2 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA5)), 5, 0) ; Con5F.Name = "Con5F";
		FormulaData P5= Con5A + Con5B + Con5C + Con5D + Con5E + Con5F ; P5.Name = "P5";// all		
		FormulaData Con4A = IF(((SMA1 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA4)), 4, 0) ; Con4A.Name = "Con4A";
		FormulaData Con4B = IF(((SMA1 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA2)), 4, 0) ; Con4B.Name = "Con4B";	
		FormulaData Con4C = IF(((SMA2 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA5)), 4, 0) ; Con4C.Name = "Con4C";
		FormulaData Con4D = IF(((SMA4 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA5)), 4, 0) ; Con4D.Name = "Con4D";
		FormulaData P4= Con4A + Con4B + Con4C + Con4D ; P4.Name = "P4";// all		
		FormulaData Con3A = IF(((SMA1 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA4)), 3, 0) ; Con3A.Name = "Con3A";// ichi	
		FormulaData Con3B = IF(((SMA3 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA4)), 3, 0) ; Con3B.Name = "Con3B";
		FormulaData Con3C = IF(((SMA1 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA3)), 3, 0) ; Con3C.Name = "Con3C";
		FormulaData Con3D = IF(((SMA1 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA2)), 3, 0) ; Con3D.Name = "Con3D";
		FormulaData Con3E = IF(((SMA3 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA5)), 3, 0) ; Con3E.Name = "Con3E";		
		FormulaData Con3F = IF(((SMA1 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA2)), 3, 0) ; Con3F.Name = "Con3F";
		FormulaData Con3G = IF(((SMA2 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA3)), 3, 0) ; Con3G.Name = "Con3G";
		FormulaData Con3H = IF(((SMA2 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA5)), 3, 0) ; Con3H.Name = "Con3H";
		FormulaData Con3I = IF(((SMA4 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA5)), 3, 0) ; Con3I.Name = "Con3I";
		FormulaData Con3J = IF(((SMA4 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA5)), 3, 0) ; Con3J.Name = "Con3J";	
		FormulaData P3= Con3A + Con3B + Con3C + Con3D + Con3E + Con3F +	Con3G + Con3H + Con3I + Con3J; P3.Name = "P3";// all	
		FormulaData Con2A = IF(((SMA2 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA4)), 2, 0) ; Con2A.Name = "Con2A";		
		FormulaData Con2B = IF(((SMA2 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA4)), 2, 0) ; Con2B.Name = "Con2B";
		FormulaData Con2C = IF(((SMA3 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA2)), 2, 0) ; Con2C.Name = "Con2C";
		FormulaData Con2D = IF(((SMA1 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA3)), 2, 0) ; Con2D.Name = "Con2D";
		FormulaData Con2E = IF(((SMA3 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA5)), 2, 0) ; Con2E.Name = "Con2E";
		FormulaData Con2F = IF(((SMA4 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA3)), 2, 0) ; Con2F.Name = "Con2F";	
		FormulaData P2= Con2A + Con2B + Con2C + Con2D + Con2E + Con2F ; P2.Name = "P2";// all			
		FormulaData Con1A = IF(((SMA3 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA4)), 1, 0) ; Con1A.Name = "Con1A";
		FormulaData Con1B = IF(((SMA1 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA2)), 1, 0) ; Con1B.Name = "Con1B";	
		FormulaData Con1C = IF(((SMA2 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA3)), 1, 0) ; Con1C.Name = "Con1C";
		FormulaData Con1D = IF(((SMA3 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA2)), 1, 0) ; Con1D.Name = "Con1D";
		FormulaData Con1E = IF(((SMA1 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA3)), 1, 0) ; Con1E.Name = "Con1E";
		FormulaData Con1F = IF(((SMA1 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA2)), 1, 0) ; Con1F.Name = "Con1F";
		FormulaData Con1G = IF(((SMA3 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA5)), 1, 0) ; Con1G.Name = "Con1G";
		FormulaData Con1H = IF(((SMA4 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA3)), 1, 0) ; Con1H.Name = "Con1H";	
		FormulaData Con1I = IF(((SMA4 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA5)), 1, 0) ; Con1I.Name = "Con1I";
		FormulaData Con1J = IF(((SMA4 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA5)), 1, 0) ; Con1J.Name = "Con1J";	
		FormulaData P1= Con1A +	Con1B + Con1C + Con1D + Con1E + Con1F + Con1G + Con1H + Con1I + Con1J; P1.Name = "P1";// all		
		FormulaData ConM1A = IF(((SMA5 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA4)), -1, 0) ; ConM1A.Name = "ConM1A";
		FormulaData ConM1B = IF(((SMA5 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA4)), -1, 0) ; ConM1B.Name = "ConM1B";	
		FormulaData ConM1C = IF(((SMA3 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA4)), -1, 0) ; ConM1C.Name = "ConM1C";
		FormulaData ConM1D = IF(((SMA5 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA3)), -1, 0) ; ConM1D.Name = "ConM1D";
		FormulaData ConM1E = IF(((SMA2 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA1)), -1, 0) ; ConM1E.Name = "ConM1E";
		FormulaData ConM1F = IF(((SMA3 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA1)), -1, 0) ; ConM1F.Name = "ConM1F";	
		FormulaData ConM1G = IF(((SMA2 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA3)), -1, 0) ; ConM1G.Name = "ConM1G";	
		FormulaData ConM1H = IF(((SMA2 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA1)), -1, 0) ; ConM1H.Name = "ConM1H";	
		FormulaData ConM1I = IF(((SMA3 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA2)), -1, 0) ; ConM1I.Name = "ConM1I";
		FormulaData ConM1J = IF(((SMA4 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA3)), -1, 0) ; ConM1J.Name = "ConM1J";	
		FormulaData M1= ConM1A + ConM1B + ConM1C + ConM1D + ConM1E + ConM1F + ConM1G + ConM1H + ConM1I + ConM1J; M1.Name = "M1";// all		
		FormulaData ConM2A = IF(((SMA5 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA3)), -2, 0) ; ConM2A.Name = "ConM2A";// ichi	
		FormulaData ConM2B = IF(((SMA3 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA4)), -2, 0) ; ConM2B.Name = "ConM2B";	
		FormulaData ConM2C = IF(((SMA3 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA1)), -2, 0) ; ConM2C.Name = "ConM2C";
		FormulaData ConM2D = IF(((SMA2 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA3)), -2, 0) ; ConM2D.Name = "ConM2D";
		FormulaData ConM2E = IF(((SMA4 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA2)), -2, 0) ; ConM2E.Name = "ConM2E";	
		FormulaData ConM2F = IF(((SMA4 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA2)), -2, 0) ; ConM2F.Name = "ConM2F";	
		FormulaData M2=ConM2A + ConM2B + ConM2C + ConM2D + ConM2E + ConM2F ; M2.Name = "M2";// all		
		FormulaData ConM3A = IF(((SMA5 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA4)), -3, 0) ; ConM3A.Name = "ConM3A";// ichi	
		FormulaData ConM3B = IF(((SMA5 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA4)), -3, 0) ; ConM3B.Name = "ConM3B";
		FormulaData ConM3C = IF(((SMA5 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA2)), -3, 0) ; ConM3C.Name = "ConM3C";	
		FormulaData ConM3D = IF(((SMA2 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA1)), -3, 0) ; ConM3D.Name = "ConM3D";
		FormulaData ConM3E = IF(((SMA3 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA2)), -3, 0) ; ConM3E.Name = "ConM3E";
		FormulaData ConM3F = IF(((SMA5 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA3)), -3, 0) ; ConM3F.Name = "ConM3F";
		FormulaData ConM3G = IF(((SMA2 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA1)), -3, 0) ; ConM3G.Name = "ConM3G";
		FormulaData ConM3H = IF(((SMA3 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA1)), -3, 0) ; ConM3H.Name = "ConM3H";	
		FormulaData ConM3I = IF(((SMA4 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA3)), -3, 0) ; ConM3I.Name = "ConM3I";
		FormulaData ConM3J = IF(((SMA4 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA1)), -3, 0) ; ConM3J.Name = "ConM3J";	
		FormulaData M3=ConM3A + ConM3B + ConM3C + ConM3D + ConM3E + ConM3F + ConM3G + ConM3H + ConM3I + ConM3J ; M3.Name = "M3";// all		
		FormulaData ConM4A = IF(((SMA5 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA4)), -4, 0) ; ConM4A.Name = "ConM4A";		
		FormulaData ConM4B = IF(((SMA5 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA2)), -4, 0) ; ConM4B.Name = "ConM4B";
		FormulaData ConM4C = IF(((SMA2 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA1)), -4, 0) ; ConM4C.Name = "ConM4C";	
		FormulaData ConM4D = IF(((SMA4 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA1)), -4, 0) ; ConM4D.Name = "ConM4D";
		FormulaData M4= ConM4A + ConM4B + ConM4C + ConM4D; M4.Name = "M4"; // all		
		FormulaData ConM5A = IF(((SMA5 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA2)), -5, 0) ; ConM5A.Name = "ConM5A";
		FormulaData ConM5B = IF(((SMA3 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA1)), -5, 0) ; ConM5B.Name = "ConM5B";	
		FormulaData ConM5C = IF(((SMA5 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA3)), -5, 0) ; ConM5C.Name = "ConM5C";
		FormulaData ConM5D = IF(((SMA3 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA2)), -5, 0) ; ConM5D.Name = "ConM5D";
		FormulaData ConM5E = IF(((SMA4 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA3)), -5, 0) ; ConM5E.Name = "ConM5E";
		FormulaData ConM5F = IF(((SMA4 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA1)), -5, 0) ; ConM5F.Name = "ConM5F";	
		FormulaData M5= ConM5A + ConM5B + ConM5C + ConM5D + ConM5E + ConM5F; M5.Name = "M5";// all		
		FormulaData ConM6A = IF(((SMA5 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA1)), -6, 0) ; ConM6A.Name = "ConM6A";	
		FormulaData ConM6B = IF(((SMA3 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA2)), -6, 0) ; ConM6B.Name = "ConM6B";
		FormulaData ConM6C = IF(((SMA3 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA1)), -6, 0) ; ConM6C.Name = "ConM6C";
		FormulaData ConM6D = IF(((SMA5 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA3)), -6, 0) ; ConM6D.Name = "ConM6D";
		FormulaData ConM6E = IF(((SMA4 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA2)), -6, 0) ; ConM6E.Name = "ConM6E";
		FormulaData ConM6F = IF(((SMA4 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA2)), -6, 0) ; ConM6F.Name = "ConM6F";
		FormulaData ConM6G = IF(((SMA4 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA3)), -6, 0) ; ConM6G.Name = "ConM6G";
		FormulaData M6= ConM6A + ConM6B + ConM6C + ConM6D + ConM6E + ConM6F + ConM6G; M6.Name = "M6";
		FormulaData ConM7A = IF(((SMA5 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA1)), -7, 0) ; ConM7A.Name = "ConM7A";
		FormulaData ConM7B = IF(((SMA5 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA1)), -7, 0) ; ConM7B.Name = "ConM7B";
		FormulaData ConM7C = IF(((SMA3 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA1)), -7, 0) ; ConM7C.Name = "ConM7C";	
		FormulaData ConM7D = IF(((SMA5 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA2)), -7, 0) ; ConM7D.Name = "ConM7D";
		FormulaData ConM7E = IF(((SMA5 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA3)), -7, 0) ; ConM7E.Name = "ConM7E";
		FormulaData ConM7F = IF(((SMA4 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA1)), -7, 0) ; ConM7F.Name = "ConM7F";	
		FormulaData M7= ConM7A + ConM7B + ConM7C + ConM7D + ConM7E + ConM7F; M7.Name = "M7";// all		
		FormulaData ConM8A = IF(((SMA5 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA2)), -8, 0) ; ConM8A.Name = "ConM8A";
		FormulaData ConM8B = IF(((SMA4 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA1)), -8, 0) ; ConM8B.Name = "ConM8B";	
		FormulaData ConM8C = IF(((SMA4 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA2)), -8, 0) ; ConM8C.Name = "ConM8C";
		FormulaData M8=ConM8A + ConM8B + ConM8C ; M8.Name = "M8";// all		
		FormulaData ConM9A = IF(((SMA5 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA1)), -9, 0) ; ConM9A.Name = "ConM9A";	
		FormulaData ConM9B = IF(((SMA5 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA1)), -9, 0) ; ConM9B.Name = "ConM9B";
		FormulaData ConM9C = IF(((SMA5 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA2)), -9, 0) ; ConM9C.Name = "ConM9C";
		FormulaData ConM9D = IF(((SMA4 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA1)), -9, 0) ; ConM9D.Name = "ConM9D";
		FormulaData M9=ConM9A + ConM9B + ConM9C + ConM9D ; M9.Name = "M9";// all		
		FormulaData M10 = IF(((SMA5 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA1)), -10, 0) ; M10.Name = "M10";	
		// Sums the twenty groups into one ordering score. The groups hold 57 positive and 57
		// negative conditions, 114 in all, against the 120 possible orders of five slots. At least
		// six orders therefore match no condition and score 0, just as ties do. This score feeds
		// only the ribbon lines built below, before Total is reassigned.
		FormulaData Total = P10 + P9 + P8 + P7 + P6 + P5 + P4 + P3 + P2 + P1 + M10 + M9 + M8 + M7 + M6 + M5 + M4 + M3 + M2 + M1 ; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");	
		// RT is taken before Total is reassigned, so it holds the ordering score one bar back, not
		// the filter count.
		FormulaData RT = REF(Total,1) ; RT.Name = "RT" ; RT.SetAttrs("width2,ColorBlue");	
		// verticle rainbow
		FormulaData AVTR = MA(HHV(H,2)-LLV(L,2),20); AVTR.Name = "AVTR";
		FormulaData SD = STD(HHV(H,2)-LLV(L,2),20); SD.Name = "SD";
		// Bullish levels take the 20-bar highest of the high minus AVTR, shifted by whole
		// multiples of SD. Bearish levels take the 20-bar lowest of the low plus AVTR, shifted the
		// opposite way. Example: high 110, AVTR 4 and SD 1 give BLV7 an input of 103, BLV4 106 and
		// BLV1 109.
		FormulaData BLV7 = HHV(H-AVTR-3*SD,20); BLV7.Name = "BLV7"; // black	
		FormulaData BrV7 = LLV(L+AVTR+3*SD,20); BrV7.Name = "BrV7";
		FormulaData BLV6 = HHV(H-AVTR-2*SD,20); BLV6.Name = "BLV6"; // blue	
		FormulaData BrV6 = LLV(L+AVTR+2*SD,20); BrV6.Name = "BrV6";
		FormulaData BLV5 = HHV(H-AVTR-1*SD,20); BLV5.Name = "BLV5"; // cyan	
		FormulaData BrV5 = LLV(L+AVTR+1*SD,20); BrV5.Name = "BrV5";
		FormulaData BLV4 = HHV(H-AVTR,20); BLV4.Name = "BLV4"; // red	
		FormulaData BrV4 = LLV(L+AVTR,20); BrV4.Name = "BrV4";
		FormulaData BLV3 = HHV(H-AVTR+1*SD,20); BLV3.Name = "BLV3";	// green
		FormulaData BrV3 = LLV(L+AVTR-1*SD,20); BrV3.Name = "BrV3";	
		FormulaData BLV2 = HHV(H-AVTR+2*SD,20); BLV2.Name = "BLV2"; // lime	
		FormulaData BrV2 = LLV(L+AVTR-2*SD,20); BrV2.Name = "BrV2";
		FormulaData BLV1 = HHV(H-AVTR+3*SD,20); BLV1.Name = "BLV1";	// gold
		FormulaData BrV1 = LLV(L+AVTR-3*SD,20); BrV1.Name = "BrV1";	
		// Each ribbon line switches side on the ordering score. A Total of 0 or more, which
		// includes every tie and every unlisted order, picks the high-based BLV level. A negative
		// score picks the low-based BrV level.
		FormulaData Val7 =  IF((Total >= 0), BLV7, BrV7); Val7.Name = "Val7"; Val7.SetAttrs("ColorBlack");		
		FormulaData Val6 =  IF((Total >= 0), BLV6, BrV6); Val6.Name = "Val6"; Val6.SetAttrs("ColorBlue");
		FormulaData Val5 =  IF((Total >= 0), BLV5, BrV5); Val5.Name = "Val5"; Val5.SetAttrs("ColorCyan");	
		FormulaData Val4 =  IF((Total >= 0), BLV4, BrV4); Val4.Name = "Val4"; Val4.SetAttrs("ColorRed");
		FormulaData Val3 =  IF((Total >= 0), BLV3, BrV3); Val3.Name = "Val3"; Val3.SetAttrs("ColorGreen");
		FormulaData Val2 =  IF((Total >= 0), BLV2, BrV2); Val2.Name = "Val2"; Val2.SetAttrs("ColorLime");
		FormulaData Val1 =  IF((Total >= 0), BLV1, BrV1); Val1.Name = "Val1"; Val1.SetAttrs("ColorGold");
		// The six fills shade between neighbouring Val lines. Their condition is the constant 1
		// rather than a per-bar test, so the shading is never switched off bar by bar.
		FormulaData FillG = FILLRGN(1,Val1,Val2);	FillG.SetAttrs("Brush#45FFD700"); // gold	   
		FormulaData FillL = FILLRGN(1,Val2,Val3);	FillL.SetAttrs("Brush#55ADFF2F"); // lime	
		FormulaData FillD = FILLRGN(1,Val3,Val4);	FillD.SetAttrs("Brush#35008000"); // green
		FormulaData FillR = FILLRGN(1,Val4,Val5);	FillR.SetAttrs("Brush#30FF0000"); // red
		FormulaData FillC =	FILLRGN(1,Val5,Val6); FillC.SetAttrs("Brush#2000FFFF"); // cyan
		FormulaData FillB =	FILLRGN(1,Val6,Val7); FillB.SetAttrs("Brush#30D3D3D3"); // lightgray
		SETTEXTVISIBLE(Val7,false);	SETTEXTVISIBLE(Val6,false);	SETTEXTVISIBLE(Val5,false);	SETTEXTVISIBLE(Val4,false);
		SETTEXTVISIBLE(Val3,false);	SETTEXTVISIBLE(Val2,false);	SETTEXTVISIBLE(Val1,false);
		// typical price averages
		FormulaData DD = REF(MA((H+L+C)/3,3),1) ; DD.Name = "DD" ; DD.SetAttrs("Width2,ColorDarkGreen");
		FormulaData DD1 = REF(DD,1) ; DD1.Name = "DD1" ; DD1.SetAttrs("Width2,ColorDarkGreen");
		FormulaData WD = REF(MA((H+L+C)/3,15),1) ; WD.Name = "WD" ; WD.SetAttrs("Width3,ColorRed");						
		// PLmx and PLmn put DD and DD1 in order as the top and bottom of the band used by mode 22.
		// The two fills that follow use one brush when DD is above DD1 and another when it is
		// below. A bar where DD equals DD1 gets neither fill.
		FormulaData PLmx = MAX(new FormulaData[]{DD,DD1}); PLmx.Name = "PLmx"; FormulaData PLmn = MIN(new FormulaData[]{DD,DD1}); PLmn.Name = "PLmn";
		SETTEXTVISIBLE(DD,false) ; SETTEXTVISIBLE(DD1,false) ; SETTEXTVISIBLE(WD,false);	
		// plot lines 
		FormulaData PLU1 = FILLRGN(DD>DD1,DD,DD1); PLU1.SetAttrs("Brush#5000FF00");	FormulaData PLD1 = FILLRGN(DD<DD1,DD,DD1); PLD1.SetAttrs("Brush#80008000"); 	
		// Butterworth   	
		FormulaData B1 = REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,BL),LB); B1.Name = "B1"; // bb		
		// B1 (the line above) and B2 to B20 run the same two-pole Butterworth filter over the
		// midpoint of open and close. Each filter's period is Inc longer than the one before, and
		// each output is shifted back LB bars. With the defaults, B2 uses period 6 and B10 uses 3
		// + 9 * 3 = 30.
		FormulaData B2 = REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,BL+1*INC),LB); B2.Name = "B2"; // p1										
		FormulaData B3 = REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,BL+2*INC),LB); B3.Name = "B3"; // p2	
		FormulaData B4 = REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,BL+3*INC),LB); B4.Name = "B4"; // p3		
		FormulaData B5 = REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,BL+4*INC),LB); B5.Name = "B5"; // p4	
		FormulaData B6 = REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,BL+5*INC),LB); B6.Name = "B6"; // p5	
		FormulaData B7 = REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,BL+6*INC),LB); B7.Name = "B7"; // p6	
		FormulaData B8 = REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,BL+7*INC),LB); B8.Name = "B8"; // p7	
		FormulaData B9 = REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,BL+8*INC),LB); B9.Name = "B9"; // p8	
		FormulaData B10 = REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,BL+9*INC),LB); B10.Name = "B10"; // p9	
		FormulaData B11 = REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,BL+10*INC),LB); B11.Name = "B11"; // p10	
		FormulaData B12 = REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,BL+11*INC),LB); B12.Name = "B12"; // p11	
		FormulaData B13 = REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,BL+12*INC),LB); B13.Name = "B13"; // p12	
		FormulaData B14 = REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,BL+13*INC),LB); B14.Name = "B14"; // p13	
		FormulaData B15 = REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,BL+14*INC),LB); B15.Name = "B15"; // p14	
		FormulaData B16 = REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,BL+15*INC),LB); B16.Name = "B16"; // p15 
		FormulaData B17 = REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,BL+16*INC),LB); B17.Name = "B17"; // p16	
		FormulaData B18 = REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,BL+17*INC),LB); B18.Name = "B18"; // p17	
		FormulaData B19 = REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,BL+18*INC),LB); B19.Name = "B19"; // p18	
		FormulaData B20 = REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,BL+19*INC),LB); B20.Name = "B20"; // p19		
		// Each An is 1 when filter Bn is level with or above its previous bar's value, and 0 when
		// it has fallen. The twenty An are summed into Total further down.
		FormulaData A1 = IF((B1 >= REF(B1,1)), 1, 0) ; A1.Name = "A1";
		// Each Cn grades filter Bn on two tests: its slope against the previous bar, and whether
		// the fastest filter B1 is at or above the slowest, B20. Rising or level with B1 >= B20
		// gives +2. Rising or level with B1 < B20 gives +1. Falling with B1 >= B20 gives -1, and
		// falling with B1 < B20 gives -2. The result is 0 only when no branch's comparisons hold.
		// Example: B5 moving from 100 to 101 while B1 is 99 and B20 is 100 gives C5 = +1.
		FormulaData C1 = IF(((B1 >= REF(B1,1)) &  (B1 >= B20)), +2, IF((B1 >= REF(B1,1)) &  (B1 <  B20), +1,
		IF((B1 <  REF(B1,1)) &  (B1 >= B20), -1,	IF((B1 <  REF(B1,1)) &  (B1 < B20), -2,	0)))) ; C1.Name = "C1";	
		FormulaData A2 = IF((B2 >= REF(B2,1)), 1, 0) ; A2.Name = "A2";
		// From C2 on, only the slope test uses the filter's own series. The position test in every
		// Cn stays B1 against B20, so all twenty grades share the same sign for the spread between
		// fastest and slowest.
		FormulaData C2 = IF(((B2 >= REF(B2,1)) &  (B1 >= B20)), +2, IF((B2 >= REF(B2,1)) &  (B1 <  B20), +1,
		IF((B2 <  REF(B2,1)) &  (B1 >= B20), -1,	IF((B2 <  REF(B2,1)) &  (B1 < B20), -2,	0)))) ; C2.Name = "C2";	
		FormulaData A3 = IF((B3 >= REF(B3,1)), 1, 0) ; A3.Name = "A3";
		FormulaData C3 = IF(((B3 >= REF(B3,1)) &  (B1 >= B20)), +2, IF((B3 >= REF(B3,1)) &  (B1 <  B20), +1,
		IF((B3 <  REF(B3,1)) &  (B1 >= B20), -1,	IF((B3 <  REF(B3,1)) &  (B1 < B20), -2,	0)))) ; C3.Name = "C3";	
		FormulaData A4 = IF((B4 >= REF(B4,1)), 1, 0) ; A4.Name = "A4";
		FormulaData C4 = IF(((B4 >= REF(B4,1)) &  (B1 >= B20)), +2, IF((B4 >= REF(B4,1)) &  (B1 <  B20), +1,
		IF((B4 <  REF(B4,1)) &  (B1 >= B20), -1,	IF((B4 <  REF(B4,1)) &  (B1 < B20), -2,	0)))) ; C4.Name = "C4";	
		FormulaData A5 = IF((B5 >= REF(B5,1)), 1, 0) ; A5.Name = "A5";
		FormulaData C5 = IF(((B5 >= REF(B5,1)) &  (B1 >= B20)), +2, IF((B5 >= REF(B5,1)) &  (B1 <  B20), +1,
		IF((B5 <  REF(B5,1)) &  (B1 >= B20), -1,	IF((B5 <  REF(B5,1)) &  (B1 < B20), -2,	0)))) ; C5.Name = "C5";	
		FormulaData A6 = IF((B6 >= REF(B6,1)), 1, 0) ; A6.Name = "A6";
		FormulaData C6 = IF(((B6 >= REF(B6,1)) &  (B1 >= B20)), +2, IF((B6 >= REF(B6,1)) &  (B1 <  B20), +1,
		IF((B6 <  REF(B6,1)) &  (B1 >= B20), -1,	IF((B6 <  REF(B6,1)) &  (B1 < B20), -2,	0)))) ; C6.Name = "C6";	
		FormulaData A7 = IF((B7 >= REF(B7,1)), 1, 0) ; A7.Name = "A7";
		FormulaData C7 = IF(((B7 >= REF(B7,1)) &  (B1 >= B20)), +2, IF((B7 >= REF(B7,1)) &  (B1 <  B20), +1,
		IF((B7 <  REF(B7,1)) &  (B1 >= B20), -1,	IF((B7 <  REF(B7,1)) &  (B1 < B20), -2,	0)))) ; C7.Name = "C7";	
		FormulaData A8 = IF((B8 >= REF(B8,1)), 1, 0) ; A8.Name = "A8";
		FormulaData C8 = IF(((B8 >= REF(B8,1)) &  (B1 >= B20)), +2, IF((B8 >= REF(B8,1)) &  (B1 <  B20), +1,
		IF((B8 <  REF(B8,1)) &  (B1 >= B20), -1,	IF((B8 <  REF(B8,1)) &  (B1 < B20), -2,	0)))) ; C8.Name = "C8";	
		FormulaData A9 = IF((B9 >= REF(B9,1)), 1, 0) ; A9.Name = "A9";
		FormulaData C9 = IF(((B9 >= REF(B9,1)) &  (B1 >= B20)), +2, IF((B9 >= REF(B9,1)) &  (B1 <  B20), +1,
		IF((B9 <  REF(B9,1)) &  (B1 >= B20), -1,	IF((B9 <  REF(B9,1)) &  (B1 < B20), -2,	0)))) ; C9.Name = "C9";	
		FormulaData A10 = IF((B10 >= REF(B10,1)), 1, 0) ; A10.Name = "A10";
		FormulaData C10 = IF(((B10 >= REF(B10,1)) &  (B1 >= B20)), +2, IF((B10 >= REF(B10,1)) &  (B1 <  B20), +1,
		IF((B10 <  REF(B10,1)) &  (B1 >= B20), -1,	IF((B10 <  REF(B10,1)) &  (B1 < B20), -2,	0)))) ; C10.Name = "C10";	
		FormulaData A11 = IF((B11 >= REF(B11,1)), 1, 0) ; A11.Name = "A11";
		FormulaData C11 = IF(((B11 >= REF(B11,1)) &  (B1 >= B20)), +2, IF((B11 >= REF(B11,1)) &  (B1 <  B20), +1,
		IF((B11 <  REF(B11,1)) &  (B1 >= B20), -1,	IF((B11 <  REF(B11,1)) &  (B1 < B20), -2,	0)))) ; C11.Name = "C11";	
		FormulaData A12 = IF((B12 >= REF(B12,1)), 1, 0) ; A12.Name = "A12";
		FormulaData C12 = IF(((B12 >= REF(B12,1)) &  (B1 >= B20)), +2, IF((B12 >= REF(B12,1)) &  (B1 <  B20), +1,
		IF((B12 <  REF(B12,1)) &  (B1 >= B20), -1,	IF((B12 <  REF(B12,1)) &  (B1 < B20), -2,	0)))) ; C12.Name = "C12";	
		FormulaData A13 = IF((B13 >= REF(B13,1)), 1, 0) ; A13.Name = "A13";
		FormulaData C13 = IF(((B13 >= REF(B13,1)) &  (B1 >= B20)), +2, IF((B13 >= REF(B13,1)) &  (B1 <  B20), +1,
		IF((B13 <  REF(B13,1)) &  (B1 >= B20), -1,	IF((B13 <  REF(B13,1)) &  (B1 < B20), -2,	0)))) ; C13.Name = "C13";	
		FormulaData A14 = IF((B14 >= REF(B14,1)), 1, 0) ; A14.Name = "A14";
		FormulaData C14 = IF(((B14 >= REF(B14,1)) &  (B1 >= B20)), +2, IF((B14 >= REF(B14,1)) &  (B1 <  B20), +1,
		IF((B14 <  REF(B14,1)) &  (B1 >= B20), -1,	IF((B14 <  REF(B14,1)) &  (B1 < B20), -2,	0)))) ; C14.Name = "C14";	
		FormulaData A15 = IF((B15 >= REF(B15,1)), 1, 0) ; A15.Name = "A15";
		FormulaData C15 = IF(((B15 >= REF(B15,1)) &  (B1 >= B20)), +2, IF((B15 >= REF(B15,1)) &  (B1 <  B20), +1,
		IF((B15 <  REF(B15,1)) &  (B1 >= B20), -1,	IF((B15 <  REF(B15,1)) &  (B1 < B20), -2,	0)))) ; C15.Name = "C15";	
		FormulaData A16 = IF((B16 >= REF(B16,1)), 1, 0) ; A16.Name = "A16";
		FormulaData C16 = IF(((B16 >= REF(B16,1)) &  (B1 >= B20)), +2, IF((B16 >= REF(B16,1)) &  (B1 <  B20), +1,
		IF((B16 <  REF(B16,1)) &  (B1 >= B20), -1,	IF((B16 <  REF(B16,1)) &  (B1 < B20), -2,	0)))) ; C16.Name = "C16";	
		FormulaData A17 = IF((B17 >= REF(B17,1)), 1, 0) ; A17.Name = "A17";
		FormulaData C17 = IF(((B17 >= REF(B17,1)) &  (B1 >= B20)), +2, IF((B17 >= REF(B17,1)) &  (B1 <  B20), +1,
		IF((B17 <  REF(B17,1)) &  (B1 >= B20), -1,	IF((B17 <  REF(B17,1)) &  (B1 < B20), -2,	0)))) ; C17.Name = "C17";	
		FormulaData A18 = IF((B18 >= REF(B18,1)), 1, 0) ; A18.Name = "A18";
		FormulaData C18 = IF(((B18 >= REF(B18,1)) &  (B1 >= B20)), +2, IF((B18 >= REF(B18,1)) &  (B1 <  B20), +1,
		IF((B18 <  REF(B18,1)) &  (B1 >= B20), -1,	IF((B18 <  REF(B18,1)) &  (B1 < B20), -2,	0)))) ; C18.Name = "C18";										
		FormulaData A19 = IF((B19 >= REF(B19,1)), 1, 0) ; A19.Name = "A19";
		FormulaData C19 = IF(((B19 >= REF(B19,1)) &  (B1 >= B20)), +2, IF((B19 >= REF(B19,1)) &  (B1 <  B20), +1,
		IF((B19 <  REF(B19,1)) &  (B1 >= B20), -1,	IF((B19 <  REF(B19,1)) &  (B1 < B20), -2,	0)))) ; C19.Name = "C19";	
		FormulaData A20 = IF((B20 >= REF(B20,1)), 1, 0) ; A20.Name = "A20";
		FormulaData C20 = IF(((B20 >= REF(B20,1)) &  (B1 >= B20)), +2, IF((B20 >= REF(B20,1)) &  (B1 <  B20), +1,
		IF((B20 <  REF(B20,1)) &  (B1 >= B20), -1,	IF((B20 <  REF(B20,1)) &  (B1 < B20), -2,	0)))) ; C20.Name = "C20";		
		// Total is reassigned to the number of filters that are level or rising, from 0 to 20. The
		// ribbon lines above were built from the earlier FormulaData, so they keep the ordering
		// score. Example: 14 filters level or rising give Total 14.
		Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 +	A11 + A12 + A13	+ A14 + A15 + A16 + A17 + A18 + A19 + A20 ; Total.Name = "Total" ; Total.SetAttrs("Width3,ColorBlack");
		// TotalA is the 5-bar simple average of the filter count.
		FormulaData TotalA = MA(Total,5); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width3,ColorRed");
		// trade emulators
		FormulaData BSL = IF((Total > REF(Total,1)),1 , IF((Total < REF(Total,1)), -1,0)) ; BSL.Name = "BSL";	
		// Closeup and CloseDn split every bar by its close against the prior close, with an equal
		// close counted as up. Each colour rule below comes as a Closeup and a CloseDn twin, drawn
		// with a white brush and a solid brush respectively.
		FormulaData Closeup = CLOSE >= REF(CLOSE,1); Closeup.Name = "Closeup";
		FormulaData CloseDn = CLOSE < REF(CLOSE,1); CloseDn.Name = "CloseDn";			
		// Mode 1 colours bars from BSL alone. A value of -1 gives the dark red pair and +1 gives
		// the green pair. A bar whose count did not change (BSL 0) is left uncoloured. Each rule
		// yields STOCK where it holds and NaN elsewhere.
		FormulaData AA1 = IF((DALDARA ==1) & BSL==-1  & Closeup,STOCK,double.NaN) ; AA1.Name = "AA1";AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
		FormulaData AA2 = IF((DALDARA ==1) & BSL==-1  & CloseDn,STOCK,double.NaN) ; AA2.Name = "AA2";AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
		FormulaData AA3 = IF((DALDARA ==1) & BSL==1  & Closeup,STOCK,double.NaN) ; AA3.Name = "AA3";AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGreen");
		FormulaData AA4 = IF((DALDARA ==1) & BSL==1  & CloseDn,STOCK,double.NaN) ; AA4.Name = "AA4";AA4.SetAttrs("width2,MONOSTOCK,BRUSHGreen,COLORGreen");
		// DALDARA n, for n from 2 to 21, reads C(n-1). DALDARA 2 reads C1 and DALDARA 21 reads C20. Any other
		// DALDARA value falls through to NaN, which draws nothing.
		FormulaData AA5 = 
		IF((DALDARA == 2)& C1==-2 & Closeup,STOCK,
		IF((DALDARA == 3)& C2==-2 & Closeup,STOCK,
		IF((DALDARA == 4)& C3==-2 & Closeup,STOCK,
		IF((DALDARA == 5)& C4==-2 & Closeup,STOCK,
		IF((DALDARA == 6)& C5==-2 & Closeup,STOCK,
		IF((DALDARA == 7)& C6==-2 & Closeup,STOCK,
		IF((DALDARA == 8)& C7==-2 & Closeup,STOCK,
		IF((DALDARA == 9)& C8==-2 & Closeup,STOCK,
		IF((DALDARA == 10)& C9==-2 & Closeup,STOCK,
		IF((DALDARA == 11)& C10==-2 & Closeup,STOCK,
		IF((DALDARA == 12)& C11==-2 & Closeup,STOCK,
		IF((DALDARA == 13)& C12==-2 & Closeup,STOCK,
		IF((DALDARA == 14)& C13==-2 & Closeup,STOCK,
		IF((DALDARA == 15)& C14==-2 & Closeup,STOCK,
		IF((DALDARA == 16)& C15==-2 & Closeup,STOCK,
		IF((DALDARA == 17)& C16==-2 & Closeup,STOCK,
		IF((DALDARA == 18)& C17==-2 & Closeup,STOCK,
		IF((DALDARA == 19)& C18==-2 & Closeup,STOCK,
		IF((DALDARA == 20)& C19==-2 & Closeup,STOCK,
		IF((DALDARA == 21)& C20==-2 & Closeup,STOCK,
		double.NaN
		))))))))))))))))))));AA5.Name = "AA5";AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
		// AA6 is the down-close twin of AA5. In mode n it fills a bar solid red when C(n-1) is -2,
		// meaning the chosen filter is falling while B1 is below B20.
		FormulaData AA6 = 
		IF((DALDARA == 2)& C1==-2 & CloseDn,STOCK,
		IF((DALDARA == 3)& C2==-2 & CloseDn,STOCK,
		IF((DALDARA == 4)& C3==-2 & CloseDn,STOCK,
		IF((DALDARA == 5)& C4==-2 & CloseDn,STOCK,
		IF((DALDARA == 6)& C5==-2 & CloseDn,STOCK,
		IF((DALDARA == 7)& C6==-2 & CloseDn,STOCK,
		IF((DALDARA == 8)& C7==-2 & CloseDn,STOCK,
		IF((DALDARA == 9)& C8==-2 & CloseDn,STOCK,
		IF((DALDARA == 10)& C9==-2 & CloseDn,STOCK,
		IF((DALDARA == 11)& C10==-2 & CloseDn,STOCK,
		IF((DALDARA == 12)& C11==-2 & CloseDn,STOCK,
		IF((DALDARA == 13)& C12==-2 & CloseDn,STOCK,
		IF((DALDARA == 14)& C13==-2 & CloseDn,STOCK,
		IF((DALDARA == 15)& C14==-2 & CloseDn,STOCK,
		IF((DALDARA == 16)& C15==-2 & CloseDn,STOCK,
		IF((DALDARA == 17)& C16==-2 & CloseDn,STOCK,
		IF((DALDARA == 18)& C17==-2 & CloseDn,STOCK,
		IF((DALDARA == 19)& C18==-2 & CloseDn,STOCK,
		IF((DALDARA == 20)& C19==-2 & CloseDn,STOCK,
		IF((DALDARA == 21)& C20==-2 & CloseDn,STOCK,
		double.NaN
		))))))))))))))))))));AA6.Name = "AA6";AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
		// AA7 and AA8 take the +2 grade, where the chosen filter is level or rising with B1 at or
		// above B20, and draw it in lime.
		FormulaData AA7 = 
		IF((DALDARA == 2)& C1==2 & Closeup,STOCK,
		IF((DALDARA == 3)& C2==2 & Closeup,STOCK,
		IF((DALDARA == 4)& C3==2 & Closeup,STOCK,
		IF((DALDARA == 5)& C4==2 & Closeup,STOCK,
		IF((DALDARA == 6)& C5==2 & Closeup,STOCK,
		IF((DALDARA == 7)& C6==2 & Closeup,STOCK,
		IF((DALDARA == 8)& C7==2 & Closeup,STOCK,
		IF((DALDARA == 9)& C8==2 & Closeup,STOCK,
		IF((DALDARA == 10)& C9==2 & Closeup,STOCK,
		IF((DALDARA == 11)& C10==2 & Closeup,STOCK,
		IF((DALDARA == 12)& C11==2 & Closeup,STOCK,
		IF((DALDARA == 13)& C12==2 & Closeup,STOCK,
		IF((DALDARA == 14)& C13==2 & Closeup,STOCK,
		IF((DALDARA == 15)& C14==2 & Closeup,STOCK,
		IF((DALDARA == 16)& C15==2 & Closeup,STOCK,
		IF((DALDARA == 17)& C16==2 & Closeup,STOCK,
		IF((DALDARA == 18)& C17==2 & Closeup,STOCK,
		IF((DALDARA == 19)& C18==2 & Closeup,STOCK,
		IF((DALDARA == 20)& C19==2 & Closeup,STOCK,
		IF((DALDARA == 21)& C20==2 & Closeup,STOCK,
		double.NaN
		))))))))))))))))))));AA7.Name = "AA7";AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORLime");
		// AA8 matches AA7 except that it needs CloseDn, so it draws a solid lime bar instead of a
		// white one.
		FormulaData AA8 = 

		IF((DALDARA == 2)& C1==2 & CloseDn,STOCK,
		IF((DALDARA == 3)& C2==2 & CloseDn,STOCK,
		IF((DALDARA == 4)& C3==2 & CloseDn,STOCK,
		IF((DALDARA == 5)& C4==2 & CloseDn,STOCK,
		IF((DALDARA == 6)& C5==2 & CloseDn,STOCK,
		IF((DALDARA == 7)& C6==2 & CloseDn,STOCK,
		IF((DALDARA == 8)& C7==2 & CloseDn,STOCK,
		IF((DALDARA == 9)& C8==2 & CloseDn,STOCK,
		IF((DALDARA == 10)& C9==2 & CloseDn,STOCK,
		IF((DALDARA == 11)& C10==2 & CloseDn,STOCK,
		IF((DALDARA == 12)& C11==2 & CloseDn,STOCK,
		IF((DALDARA == 13)& C12==2 & CloseDn,STOCK,
		IF((DALDARA == 14)& C13==2 & CloseDn,STOCK,
		IF((DALDARA == 15)& C14==2 & CloseDn,STOCK,
		IF((DALDARA == 16)& C15==2 & CloseDn,STOCK,
		IF((DALDARA == 17)& C16==2 & CloseDn,STOCK,
		IF((DALDARA == 18)& C17==2 & CloseDn,STOCK,
		IF((DALDARA == 19)& C18==2 & CloseDn,STOCK,
		IF((DALDARA == 20)& C19==2 & CloseDn,STOCK,
		IF((DALDARA == 21)& C20==2 & CloseDn,STOCK,
		double.NaN
		))))))))))))))))))));AA8.Name = "AA8";AA8.SetAttrs("width2,MONOSTOCK,BRUSHLime,COLORLime");
		// AA9 and AA10 take the -1 grade, where the chosen filter is falling while B1 is at or
		// above B20. They draw in dark red, the same colour mode 1 uses for a falling count.
		FormulaData AA9 = 
		IF((DALDARA == 2)& C1==-1 & Closeup,STOCK,
		IF((DALDARA == 3)& C2==-1 & Closeup,STOCK,
		IF((DALDARA == 4)& C3==-1 & Closeup,STOCK,
		IF((DALDARA == 5)& C4==-1 & Closeup,STOCK,
		IF((DALDARA == 6)& C5==-1 & Closeup,STOCK,
		IF((DALDARA == 7)& C6==-1 & Closeup,STOCK,
		IF((DALDARA == 8)& C7==-1 & Closeup,STOCK,
		IF((DALDARA == 9)& C8==-1 & Closeup,STOCK,
		IF((DALDARA == 10)& C9==-1 & Closeup,STOCK,
		IF((DALDARA == 11)& C10==-1 & Closeup,STOCK,
		IF((DALDARA == 12)& C11==-1 & Closeup,STOCK,
		IF((DALDARA == 13)& C12==-1 & Closeup,STOCK,
		IF((DALDARA == 14)& C13==-1 & Closeup,STOCK,
		IF((DALDARA == 15)& C14==-1 & Closeup,STOCK,
		IF((DALDARA == 16)& C15==-1 & Closeup,STOCK,
		IF((DALDARA == 17)& C16==-1 & Closeup,STOCK,
		IF((DALDARA == 18)& C17==-1 & Closeup,STOCK,
		IF((DALDARA == 19)& C18==-1 & Closeup,STOCK,
		IF((DALDARA == 20)& C19==-1 & Closeup,STOCK,
		IF((DALDARA == 21)& C20==-1 & Closeup,STOCK,
		double.NaN
		))))))))))))))))))));AA9.Name = "AA9";AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
		FormulaData AA10 = 
		IF((DALDARA == 2)& C1==-1 & CloseDn,STOCK,
		IF((DALDARA == 3)& C2==-1 & CloseDn,STOCK,
		IF((DALDARA == 4)& C3==-1 & CloseDn,STOCK,
		IF((DALDARA == 5)& C4==-1 & CloseDn,STOCK,
		IF((DALDARA == 6)& C5==-1 & CloseDn,STOCK,
		IF((DALDARA == 7)& C6==-1 & CloseDn,STOCK,
		IF((DALDARA == 8)& C7==-1 & CloseDn,STOCK,
		IF((DALDARA == 9)& C8==-1 & CloseDn,STOCK,
		IF((DALDARA == 10)& C9==-1 & CloseDn,STOCK,
		IF((DALDARA == 11)& C10==-1 & CloseDn,STOCK,
		IF((DALDARA == 12)& C11==-1 & CloseDn,STOCK,
		IF((DALDARA == 13)& C12==-1 & CloseDn,STOCK,
		IF((DALDARA == 14)& C13==-1 & CloseDn,STOCK,
		IF((DALDARA == 15)& C14==-1 & CloseDn,STOCK,
		IF((DALDARA == 16)& C15==-1 & CloseDn,STOCK,
		IF((DALDARA == 17)& C16==-1 & CloseDn,STOCK,
		IF((DALDARA == 18)& C17==-1 & CloseDn,STOCK,
		IF((DALDARA == 19)& C18==-1 & CloseDn,STOCK,
		IF((DALDARA == 20)& C19==-1 & CloseDn,STOCK,
		IF((DALDARA == 21)& C20==-1 & CloseDn,STOCK,
		double.NaN
		))))))))))))))))))));AA10.Name = "AA10";AA10.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
		// AA11 and AA12 take the +1 grade, where the chosen filter is level or rising while B1 is
		// below B20, and draw in dark green. The four grades are mutually exclusive, and so are
		// Closeup and CloseDn. A bar in modes 2 to 21 therefore gets at most one of AA5 to AA12,
		// and none when its grade is 0.
		FormulaData AA11 = 
		IF((DALDARA == 2)& C1==1 & Closeup,STOCK,
		IF((DALDARA == 3)& C2==1 & Closeup,STOCK,
		IF((DALDARA == 4)& C3==1 & Closeup,STOCK,
		IF((DALDARA == 5)& C4==1 & Closeup,STOCK,
		IF((DALDARA == 6)& C5==1 & Closeup,STOCK,
		IF((DALDARA == 7)& C6==1 & Closeup,STOCK,
		IF((DALDARA == 8)& C7==1 & Closeup,STOCK,
		IF((DALDARA == 9)& C8==1 & Closeup,STOCK,
		IF((DALDARA == 10)& C9==1 & Closeup,STOCK,
		IF((DALDARA == 11)& C10==1 & Closeup,STOCK,
		IF((DALDARA == 12)& C11==1 & Closeup,STOCK,
		IF((DALDARA == 13)& C12==1 & Closeup,STOCK,
		IF((DALDARA == 14)& C13==1 & Closeup,STOCK,
		IF((DALDARA == 15)& C14==1 & Closeup,STOCK,
		IF((DALDARA == 16)& C15==1 & Closeup,STOCK,
		IF((DALDARA == 17)& C16==1 & Closeup,STOCK,
		IF((DALDARA == 18)& C17==1 & Closeup,STOCK,
		IF((DALDARA == 19)& C18==1 & Closeup,STOCK,
		IF((DALDARA == 20)& C19==1 & Closeup,STOCK,
		IF((DALDARA == 21)& C20==1 & Closeup,STOCK,
		double.NaN
		))))))))))))))))))));AA11.Name = "AA11";AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkGreen");
		// AA12 is the down-close twin of AA11 and draws a solid dark green bar.
		FormulaData AA12 = 
		IF((DALDARA == 2)& C1==1 & CloseDn,STOCK,
		IF((DALDARA == 3)& C2==1 & CloseDn,STOCK,
		IF((DALDARA == 4)& C3==1 & CloseDn,STOCK,
		IF((DALDARA == 5)& C4==1 & CloseDn,STOCK,
		IF((DALDARA == 6)& C5==1 & CloseDn,STOCK,
		IF((DALDARA == 7)& C6==1 & CloseDn,STOCK,
		IF((DALDARA == 8)& C7==1 & CloseDn,STOCK,
		IF((DALDARA == 9)& C8==1 & CloseDn,STOCK,
		IF((DALDARA == 10)& C9==1 & CloseDn,STOCK,
		IF((DALDARA == 11)& C10==1 & CloseDn,STOCK,
		IF((DALDARA == 12)& C11==1 & CloseDn,STOCK,
		IF((DALDARA == 13)& C12==1 & CloseDn,STOCK,
		IF((DALDARA == 14)& C13==1 & CloseDn,STOCK,
		IF((DALDARA == 15)& C14==1 & CloseDn,STOCK,
		IF((DALDARA == 16)& C15==1 & CloseDn,STOCK,
		IF((DALDARA == 17)& C16==1 & CloseDn,STOCK,
		IF((DALDARA == 18)& C17==1 & CloseDn,STOCK,
		IF((DALDARA == 19)& C18==1 & CloseDn,STOCK,
		IF((DALDARA == 20)& C19==1 & CloseDn,STOCK,
		IF((DALDARA == 21)& C20==1 & CloseDn,STOCK,
		double.NaN
		))))))))))))))))))));AA12.Name = "AA12";AA12.SetAttrs("width2,MONOSTOCK,BRUSHDarkGreen,COLORDarkGreen");
		// Mode 22 sorts the close against the DD/DD1 band into below, at or above the top, and
		// inside (or on PLmn). A close exactly on PLmn, below PLmx, is gold.
		FormulaData AA13 = IF((DALDARA ==22)& CLOSE<PLmn & Closeup, STOCK, double.NaN) ; AA13.Name = "AA13";AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
		// AA13 and AA14 form the red pair for closes strictly below the lower edge of the band.
		FormulaData AA14 = IF((DALDARA ==22)& CLOSE<PLmn & CloseDn, STOCK, double.NaN) ; AA14.Name = "AA14";AA14.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
		FormulaData AA15 = IF((DALDARA ==22)& CLOSE>=PLmx & Closeup, STOCK, double.NaN) ; AA15.Name = "AA15";AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
		FormulaData AA16 = IF((DALDARA ==22)& CLOSE>=PLmx & CloseDn, STOCK, double.NaN) ; AA16.Name = "AA16";AA16.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
		// Example: DD 101 and DD1 99 make PLmn 99 and PLmx 101. A close of 99 or 100 is gold, 98
		// is red, and 101 or above is blue. When DD equals DD1, the gold range is empty and every
		// close is either red or blue.
		FormulaData AA17 = IF((DALDARA ==22)& CLOSE>=PLmn & CLOSE<PLmx & Closeup, STOCK, double.NaN) ; AA17.Name = "AA17";AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
		FormulaData AA18 = IF((DALDARA ==22)& CLOSE>=PLmn & CLOSE<PLmx & CloseDn, STOCK, double.NaN) ; AA18.Name = "AA18";AA18.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

		// Mode 23 uses the same three zones as mode 22, measured against the Tenkan/Kijun band,
		// and shares the same rule at an exact lower-edge close.
		FormulaData AA19 = IF((DALDARA ==23)& CLOSE<MnTK & Closeup, STOCK, double.NaN) ; AA19.Name = "AA19";AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
		// Example with Tenkan 50 and Kijun 52: MnTK is 50 and MxTK is 52. A close of 49 is red, 50
		// or 51 is gold, and 52 or above is blue.
		FormulaData AA20 = IF((DALDARA ==23)& CLOSE<MnTK & CloseDn, STOCK, double.NaN) ; AA20.Name = "AA20";AA20.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
		FormulaData AA21 = IF((DALDARA ==23)& CLOSE>=MxTK & Closeup, STOCK, double.NaN) ; AA21.Name = "AA21";AA21.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
		FormulaData AA22 = IF((DALDARA ==23)& CLOSE>=MxTK & CloseDn, STOCK, double.NaN) ; AA22.Name = "AA22";AA22.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
		// As in mode 22, the gold pair needs the close at or above MnTK and strictly below MxTK.
		// When Tenkan equals Kijun, no close is gold.
		FormulaData AA23 = IF((DALDARA ==23)& CLOSE>=MnTK & CLOSE<MxTK & Closeup, STOCK, double.NaN) ; AA23.Name = "AA23";AA23.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
		FormulaData AA24 = IF((DALDARA ==23)& CLOSE>=MnTK & CLOSE<MxTK & CloseDn, STOCK, double.NaN) ; AA24.Name = "AA24";AA24.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");	
		SETTEXTVISIBLE(AA1,false);	SETTEXTVISIBLE(AA2,false); SETTEXTVISIBLE(AA3,false); SETTEXTVISIBLE(AA4,false);	
		SETTEXTVISIBLE(AA5,false); SETTEXTVISIBLE(AA6,false); SETTEXTVISIBLE(AA7,false); SETTEXTVISIBLE(AA8,false);
		SETTEXTVISIBLE(AA9,false);	SETTEXTVISIBLE(AA10,false);	SETTEXTVISIBLE(AA11,false); SETTEXTVISIBLE(AA12,false);	
		SETTEXTVISIBLE(AA13,false); SETTEXTVISIBLE(AA14,false); SETTEXTVISIBLE(AA15,false); SETTEXTVISIBLE(AA16,false);	
		SETTEXTVISIBLE(AA17,false); SETTEXTVISIBLE(AA18,false); SETTEXTVISIBLE(AA19,false); SETTEXTVISIBLE(AA20,false);	
		SETTEXTVISIBLE(AA21,false);	SETTEXTVISIBLE(AA22,false); SETTEXTVISIBLE(AA23,false); SETTEXTVISIBLE(AA24,false);	
		// Returns forty-seven series in this order: the five bands, the seven ribbon lines, the
		// six ribbon fills, the three typical-price averages, the two average fills, then the
		// twenty-four colouring series AA1 to AA24.
		return new JalveVel.Edge.Scripting.FormulaPackage(new FormulaData[]{MID,HL,LL,HL2,LL2,Val7,Val6,Val5,Val4,Val3,Val2,Val1,
		FillG,FillL,FillD,FillR,FillC,FillB,DD,DD1,WD,PLU1,PLD1,AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,
		AA12,AA13,AA14,AA15,AA16,AA17,AA18,AA19,AA20,AA21,AA22,AA23,AA24}, "");
	
		}

		/// <summary>
		/// LongName and Description return fixed strings that do not depend on any parameter.
		/// </summary>
		public override string LongName { get { return "Clouds"; }}
		public override string Description { get { return "Indicator developed in the late 1930s by Goichi Hosoda who used to be known as Ichimoku Sanjin. He spent 30 years perfecting the technique before releasing his findings to the public in the late 1960s.\n\nIchimoku Kinko Hyo translates to 'one glance equilibrium chart' and is sometimes referred to as 'one glance cloud chart'."; }}
		
	}
}
