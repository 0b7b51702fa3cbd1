/*
 * Five chart indicators built from four moving averages of each bar's mean price (O+H+L+C)/4. Each
 * class registers its lengths as parameters in its constructor. Its Run sets DataProvider from the
 * argument before building any series, then returns a FormulaPackage of the series to plot. One
 * class scores the ordering of four simple averages from -5 to +5 and shades bars where that score
 * agrees with the latest TRIX acceleration signal. Two sum the gaps between adjacent averages into
 * an oscillator with bands, and two draw weighted averages as a ribbon or as stacked oscillator
 * fills.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;


namespace VALLATRO.HK {
	//4 MA with rank in color TRIX
	[UserCategory("HK")]
	public class HK_4_MA_Rank_w_Trix_Mo : FormulaBase {
		/// <summary>
		/// Four average lengths and the two TRIX inputs; the constructor registers a parameter for
		/// each, with defaults 5, 20, 60 and 120 ordering the averages from fastest to slowest.
		/// </summary>
		public double N1 = 0;
		public double N2 = 0;
		public double N3 = 0;
		public double N4 = 0;
		public double X1 = 0;
		public double X2 = 0;
		public HK_4_MA_Rank_w_Trix_Mo() {
			AddParam("N1",	"5", "2", "200", "", FormulaParamType.Integer); 
			AddParam("N2",	"20", "4", "250", "", FormulaParamType.Integer); 
			AddParam("N3",	"60", "8", "300", "", FormulaParamType.Integer); 
			AddParam("N4",	"120", "10", "350", "", FormulaParamType.Integer); 
			AddParam("x1",	"12", "2", "100", "", FormulaParamType.Integer); 
			AddParam("x2",	"20", "2", "100", "", FormulaParamType.Integer); 
		}
		
	public override FormulaPackage Run( JalveVel.Edge.Scripting.DataProvider.IDataProvider DP ) {
		DataProvider = DP;
		// The bar's mean of open, high, low and close; for O=10, H=12, L=9, C=11 it is 42/4 =
		// 10.5.
		var Price = (O+H+L+C)/4; Price.Name="Price";
		var SMA1 = MA( Price, N1 ); SMA1.Name = "SMA1";
		var SMA2 = MA( Price, N2 ); SMA2.Name = "SMA2";
		var SMA3 = MA( Price, N3 ); SMA3.Name = "SMA3";
		var SMA4 = MA( Price, N4 ); SMA4.Name = "SMA4";
		// Each strict ordering of the four averages gets a fixed score, from +5 for
		// SMA1>SMA2>SMA3>SMA4 down to -5 for the reverse. Each IF yields 0 unless its exact
		// ordering holds, and no two orderings can hold at once. So summing the sub-conditions, as
		// P4, P2 and the rest do, gives just the score of the one ordering that matched.
		var P5 =  IF(SMA1>SMA2 & SMA2>SMA3 & SMA3>SMA4, 5, 0); P5.Name = "P5";P5.SetAttrs("Width2,PointDot,ColorGreen");
		var Con4A = IF(SMA1>SMA2 & SMA2>SMA4 & SMA4>SMA3, 4, 0); Con4A.Name = "Con4A";
		var Con4B = IF(SMA1>SMA3 & SMA3>SMA2 & SMA2>SMA4, 4, 0); Con4B.Name = "Con4B";
		var Con4C = IF(SMA2>SMA1 & SMA1>SMA3 & SMA3>SMA4, 4, 0); Con4C.Name = "Con4C";
		var P4 =  Con4A+Con4B+Con4C; P4.Name = "P4";P4.SetAttrs("Width2,PointDot,ColorGreen");
		var P3 =  IF(SMA2>SMA1 & SMA1>SMA4 & SMA4>SMA3, 3, 0); P3.Name = "P3";P3.SetAttrs("Width2,PointDot,ColorGreen");
		var Con2A = IF(SMA1>SMA3 & SMA3>SMA4 & SMA4>SMA2, 2, 0); Con2A.Name = "Con2A";
		var Con2B = IF(SMA1>SMA4 & SMA4>SMA2 & SMA2>SMA3, 2, 0); Con2B.Name = "Con2B";
		var Con2C = IF(SMA2>SMA3 & SMA3>SMA1 & SMA1>SMA4, 2, 0); Con2C.Name = "Con2C";
		var Con2D = IF(SMA3>SMA1 & SMA1>SMA2 & SMA2>SMA4, 2, 0); Con2D.Name = "Con2D";
		var P2 =  Con2A+Con2B+Con2C+Con2D; P2.Name = "P2";P2.SetAttrs("Width2,PointDot,ColorGreen");
		var Con1A = IF(SMA1>SMA4 & SMA4>SMA3 & SMA3>SMA2, 1, 0); Con1A.Name = "Con1A";
		var Con1B = IF(SMA3>SMA2 & SMA2>SMA1 & SMA1>SMA4, 1, 0); Con1B.Name = "Con1B";
		var P1 =  Con1A+Con1B; P1.Name = "P1";P1.SetAttrs("Width2,PointDot,ColorGreen");
		var M5 =  IF(SMA4>SMA3 & SMA3>SMA2 & SMA2>SMA1, -5, 0); M5.Name = "M5";M5.SetAttrs("Width2,PointDot,ColorRed");
		var ConM4A = IF(SMA3>SMA4 & SMA4>SMA2 & SMA2>SMA1, -4, 0); ConM4A.Name = "ConM4A";
		var ConM4B = IF(SMA4>SMA2 & SMA2>SMA3 & SMA3>SMA1, -4, 0); ConM4B.Name = "ConM4B";
		var ConM4C = IF(SMA4>SMA3 & SMA3>SMA1 & SMA1>SMA2, -4, 0); ConM4C.Name = "ConM4C";
		var M4 =  ConM4A+ConM4B+ConM4C; M4.Name = "M4";M4.SetAttrs("Width2,PointDot,ColorRed");
		var M3 =  IF(SMA3>SMA4 & SMA4>SMA1 & SMA1>SMA2, -3, 0); M3.Name = "M3";M3.SetAttrs("Width2,PointDot,ColorRed");
		var ConM2A = IF(SMA2>SMA4 & SMA4>SMA3 & SMA3>SMA1, -2, 0); ConM2A.Name = "ConM2A";
		var ConM2B = IF(SMA3>SMA2 & SMA2>SMA4 & SMA4>SMA1, -2, 0); ConM2B.Name = "ConM2B";
		var ConM2C = IF(SMA4>SMA1 & SMA1>SMA3 & SMA3>SMA2, -2, 0); ConM2C.Name = "ConM2C";
		var ConM2D = IF(SMA4>SMA2 & SMA2>SMA1 & SMA1>SMA3, -2, 0); ConM2D.Name = "ConM2D";
		var M2 =  ConM2A+ConM2B+ConM2C+ConM2D; M2.Name = "M2";M2.SetAttrs("Width2,PointDot,ColorRed");
		var ConM1A = IF(SMA2>SMA3 & SMA3>SMA4 & SMA4>SMA1, -1, 0); ConM1A.Name = "ConM1A";
		var ConM1B = IF(SMA4>SMA1 & SMA1>SMA2 & SMA2>SMA3, -1, 0); ConM1B.Name = "ConM1B";
		var M1 =  ConM1A+ConM1B; M1.Name = "M1";M1.SetAttrs("Width2,PointDot,ColorRed");
		// Total lies between -5 and +5. The orders SMA2>SMA4>SMA1>SMA3 and SMA3>SMA1>SMA4>SMA2
		// match no condition, and any tie fails every strict comparison, so Total is 0 in those
		// cases.
		var Total = P5+P4+P3+P2+P1+M5+M4+M3+M2+M1; Total.Name="Total";Total.SetAttrs("ColorBlack");
		// A is the TRIX output of the TRIX formula, evaluated with the x1 and x2 parameters.
		var A = FML(DP, "TRIX(x1,x2)[TRIX]"); A.Name="A";
		// The bar's change in A must be negative and also below its own 3-bar average, meaning the
		// fall is quickening. Buy uses the mirror rule for a rise.
		var Sell = (A-REF(A,1)<0 & MA(A-REF(A,1),3)>A-REF(A,1)); Sell.Name ="Sell";
		var Buy = (A-REF(A,1)>0 & MA(A-REF(A,1),3)<A-REF(A,1)); Buy.Name ="Buy";
		// BARSSINCE counts bars back to the last true value, so the smaller count marks the more
		// recent signal. If Buy fired 2 bars ago and Sell 7 bars ago, D is 1; equal counts give 0.
		var D = IF((BARSSINCE(Buy)<BARSSINCE(Sell)),1,IF((BARSSINCE(Buy)>BARSSINCE(Sell)),-1,0)); D.Name ="D";D.SetAttrs("Colorstick");
		// A bar is long only when the rank score and the latest TRIX signal agree; Short mirrors
		// this with a negative score and D of -1.
		var Long = (Total>0&D==1); Long.Name = "Long";Long.SetAttrs("ColorGreen");
		var Short = (Total<0&D==-1); Short.Name = "Short";Short.SetAttrs("ColorRed");
		// Each fill shades the band between 0 and 1 on bars where its condition holds, so the two
		// regions mark long and short stretches.
		var PlotUp = FILLRGN((Long>0),0,1); PlotUp.Name = "PlotUp"; PlotUp.SetAttrs("ExtendLR,Brush#80006400");
		var PlotDn = FILLRGN((Short>0),1,0); PlotDn.Name = "PlotDn"; PlotDn.SetAttrs("ExtendLR,Brush#908B008B");
		// Only the two signals and their fills are returned; Total, D and the averages are
		// intermediates and are not plotted.
		return new FormulaPackage( new[] { Long,Short,PlotUp,PlotDn },"");
	}

	public override string LongName => "Rank";
	public override string Description => "";
			
	}
	
	
	//4 MA Oscillator
	[UserCategory("HK")]
	public class HK_4_MA_Spread : FormulaBase {
		/// <summary>
		/// Four average lengths with defaults 5, 10, 20 and 30, each registered as a parameter by
		/// the constructor.
		/// </summary>
		public double P1 = 0;
		public double P2 = 0;
		public double P3 = 0;
		public double P4 = 0;
		public HK_4_MA_Spread() {
			AddParam("P1",	"5", "0", "300", "", FormulaParamType.Integer); 
			AddParam("P2",	"10", "0", "300", "", FormulaParamType.Integer); 
			AddParam("P3",	"20", "0", "300", "", FormulaParamType.Integer); 
			AddParam("P4",	"30", "0", "300", "", FormulaParamType.Integer); 
		}
		
	public override FormulaPackage Run( JalveVel.Edge.Scripting.DataProvider.IDataProvider DP ) {
		DataProvider = DP;
		var Price = (O+H+L+C)/4; Price.Name="Price";
		var SMA1 = MA( Price, P1 ); SMA1.Name = "SMA1";
		var SMA2 = MA( Price, P2 ); SMA2.Name = "SMA2";
		var SMA3 = MA( Price, P3 ); SMA3.Name = "SMA3";
		var SMA4 = MA( Price, P4 ); SMA4.Name = "SMA4";
		// The adjacent gaps cancel out pairwise, so Spread equals SMA1-SMA4; with averages 105,
		// 104, 102 and 101 it is 1+2+1 = 4 = 105-101.
		var Spread = SMA1-SMA2+(SMA2-SMA3)+(SMA3-SMA4); Spread.Name="Spread"; Spread.SetAttrs("Width2,ColorBlack");
		// The bands sit 1.3185 standard deviations above and below Spread's own 30-bar mean. The
		// 30-bar window is fixed and does not follow the parameters.
		var UZ = MA(Spread,30)+1.3185*STD(Spread,30); UZ.Name="UZ";UZ.SetAttrs("Width2,ColorViolet");
		var LZ = MA(Spread,30)-1.3185*STD(Spread,30); LZ.Name="LZ";LZ.SetAttrs("Width2,ColorViolet");
		// Plus shades between zero and Spread on positive bars and Minus on negative bars, so a
		// bar at exactly zero gets neither.
		var Plus = FILLRGN((Spread>0),0,Spread); Plus.SetAttrs("Brush#50008000");
		var Minus = FILLRGN((Spread<0),0,Spread); Minus.SetAttrs("Brush#50800000");
		

		return new FormulaPackage( new[] {Spread,UZ,LZ,Plus,Minus},"");
		}

		public override string LongName => "Osc Spread";
		public override string Description => "";
	
	}
	
	//4 MA Oscillator Spread Weighted
	[UserCategory("HK")]
	public class HK_4_MA_Spread_Weighted : FormulaBase {
		public double P1 = 0;
		public double P2 = 0;
		public double P3 = 0;
		public double P4 = 0;
		public HK_4_MA_Spread_Weighted() {
			AddParam("P1",	"5", "0", "300", "", FormulaParamType.Integer); 
			AddParam("P2",	"10", "0", "300", "", FormulaParamType.Integer); 
			AddParam("P3",	"20", "0", "300", "", FormulaParamType.Integer); 
			AddParam("P4",	"30", "0", "300", "", FormulaParamType.Integer); 
		}
		
	/// <summary>
	/// Only the Spread formula differs from HK_4_MA_Spread; the bands, fills and outputs are built
	/// the same way.
	/// </summary>
	public override FormulaPackage Run( JalveVel.Edge.Scripting.DataProvider.IDataProvider DP ) {
		DataProvider = DP;
		var Price = (O+H+L+C)/4; Price.Name="Price";
		var SMA1 = MA( Price, P1 ); SMA1.Name = "SMA1";
		var SMA2 = MA( Price, P2 ); SMA2.Name = "SMA2";
		var SMA3 = MA( Price, P3 ); SMA3.Name = "SMA3";
		var SMA4 = MA( Price, P4 ); SMA4.Name = "SMA4";
		// The division applies to the whole sum, so the weights 1, 2 and 3 are normalised by 6. With averages
		// 105, 104, 102 and 101 this gives (1+4+3)/6 = 8/6.
		var Spread = (SMA1-SMA2+2*(SMA2-SMA3)+3*(SMA3-SMA4))/6; Spread.Name="Spread"; Spread.SetAttrs("Width2,ColorBlack");
		// The bands are taken from the weighted Spread, so they follow its scaled values rather
		// than the plain gap sum.
		var UZ = MA(Spread,30)+1.3185*STD(Spread,30); UZ.Name="UZ";UZ.SetAttrs("Width2,ColorViolet");
		var LZ = MA(Spread,30)-1.3185*STD(Spread,30); LZ.Name="LZ";LZ.SetAttrs("Width2,ColorViolet");
		var Plus = FILLRGN((Spread>0),0,Spread); Plus.SetAttrs("Brush#50008000");
		var Minus = FILLRGN((Spread<0),0,Spread); Minus.SetAttrs("Brush#50800000");
		

		return new FormulaPackage( new[] {Spread,UZ,LZ,Plus,Minus},"");
		}

		public override string LongName => "Osc Spread";
		public override string Description => "";
	
	}

	/// <summary>
	/// Plots four weighted averages of the mean price and shades the gap between each adjacent
	/// pair. The colour of each gap depends on which average of the pair is higher.
	/// </summary>
	[UserCategory("HK")]
	public class HK_4_Weighted_MA_Lines_OHLC : FormulaBase {
		public double P1 = 0;
		public double P2 = 0;
		public double P3 = 0;
		public double P4 = 0;
		public HK_4_Weighted_MA_Lines_OHLC() {
			AddParam("P1",	"5", "0", "300", "", FormulaParamType.Integer); 
			AddParam("P2",	"10", "0", "300", "", FormulaParamType.Integer); 
			AddParam("P3",	"20", "0", "300", "", FormulaParamType.Integer); 
			AddParam("P4",	"30", "0", "300", "", FormulaParamType.Integer); 
		}
		
		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP) {
			DataProvider = DP;
			var Price = (O+H+L+C)/4; Price.Name="Price";
			// The lengths P1 to P4 set the four weighted averages, drawn from fastest to slowest
			// with defaults 5, 10, 20 and 30.
			var MA1 = WEIGHTEDMA(Price,P1); MA1.Name="MA1";MA1.SetAttrs("width2,ColorGreen");
			var MA2 = WEIGHTEDMA(Price,P2); MA2.Name="MA2";MA2.SetAttrs("width2,ColorRed");
			var MA3 = WEIGHTEDMA(Price,P3); MA3.Name="MA3";MA3.SetAttrs("width2,ColorBlue");
			var MA4 = WEIGHTEDMA(Price,P4); MA4.Name="MA4";MA4.SetAttrs("width2,ColorBlack");
			
			//When MA1 is higher than MA2, it's Up and the differences is the Buff area
			var RibUp1 = FILLRGN((MA1>MA2),MA1,MA2); RibUp1.Name = "RibUp1"; RibUp1.SetAttrs("ExtendLR,Brush#3000FF00");
			// For each pair, the up and down conditions are strict opposites, so on any bar at
			// most one fill is drawn, and neither is drawn when the two averages are equal.
			var RibDn1 = FILLRGN((MA2>MA1),MA2,MA1); RibDn1.Name = "RibDn1"; RibDn1.SetAttrs("ExtendLR,Brush#50008000");
			var RibUp2 = FILLRGN((MA2>MA3),MA2,MA3); RibUp2.Name = "RibUp2"; RibUp2.SetAttrs("ExtendLR,Brush#30FA8072");
			var RibDn2 = FILLRGN((MA2<MA3),MA3,MA2); RibDn2.Name = "RibDn2"; RibDn2.SetAttrs("ExtendLR,Brush#50FF0000");
			var RibUp3 = FILLRGN((MA3>MA4),MA3,MA4); RibUp3.Name = "RibUp3"; RibUp3.SetAttrs("ExtendLR,Brush#3000FFFF");
			var RibDn3 = FILLRGN((MA3<MA4),MA4,MA3); RibDn3.Name = "RibDn3"; RibDn3.SetAttrs("ExtendLR,Brush#504169E1");
			
			// The four lines come before the six fills in the returned array.
			return new FormulaPackage( new[] { MA1,MA2,MA3,MA4,RibUp1,RibDn1,RibUp2,RibDn2,RibUp3,RibDn3}, "");
		}
		
		public override string LongName => "Moving Averages";
		public override string Description => "A ribbon of 4 moving averages";
		
	}
	
	/// <summary>
	/// Turns the four weighted averages into the three gaps between adjacent averages plus their
	/// total. The total, OSC4, equals MA1-MA4, and the fills are layered so that each band starts
	/// where the earlier ones end.
	/// </summary>
	[UserCategory("HK")]
	public class HK_4_Weighted_MA_Lines_OHLC_HighJump : FormulaBase {
		public double P1 = 0;
		public double P2 = 0;
		public double P3 = 0;
		public double P4 = 0;
		public HK_4_Weighted_MA_Lines_OHLC_HighJump() {
			AddParam("P1",	"5", "0", "300", "", FormulaParamType.Integer); 
			AddParam("P2",	"10", "0", "300", "", FormulaParamType.Integer); 
			AddParam("P3",	"20", "0", "300", "", FormulaParamType.Integer); 
			AddParam("P4",	"30", "0", "300", "", FormulaParamType.Integer); 
		}
		
		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP) {
			DataProvider = DP;
			var Price = (O+H+L+C)/4; Price.Name="Price";
			var MA1 = WEIGHTEDMA(Price,P1); MA1.Name="MA1";MA1.SetAttrs("width2,ColorGreen");
			var MA2 = WEIGHTEDMA(Price,P2); MA2.Name="MA2";MA2.SetAttrs("width2,ColorRed");
			var MA3 = WEIGHTEDMA(Price,P3); MA3.Name="MA3";MA3.SetAttrs("width2,ColorBlue");
			var MA4 = WEIGHTEDMA(Price,P4); MA4.Name="MA4";MA4.SetAttrs("width2,ColorBlack");
			
			var OSC1=MA1-MA2;OSC1.Name="OSC1";OSC1.SetAttrs("Width2,ColorGreen");
			var OSC2=MA2-MA3;OSC2.Name="OSC2";OSC2.SetAttrs("Width2,ColorRed");
			var OSC3=MA3-MA4;OSC3.Name="OSC3";OSC3.SetAttrs("Width2,ColorBlue");
			var OSC4=OSC1+OSC2+OSC3;OSC4.Name="OSC4";OSC4.SetAttrs("Width2,ColorBlack");
			
			// The constant 0 is converted to a flat series so that it can be named, styled and
			// returned as a reference line.
			FormulaData ZeroLine=0;ZeroLine.Name="ZeroLine";ZeroLine.SetAttrs("ColorBlack");
			
			//Color graph
			var Up1 = FILLRGN((OSC1 >0),OSC1,0); Up1.Name="Up1"; Up1.SetAttrs("Brush#30FFFF00");
			var Dn1 = FILLRGN((OSC1 <0),OSC1,0); Dn1.Name="Dn1"; Dn1.SetAttrs("Brush#50FFD700");
			// Each later band starts from the outermost edge of the earlier gaps on the same side
			// of zero. With OSC1 = 3 and OSC2 = 5, Up2 spans 3 to 5 while Up1 covers 0 to 3.
			var Up2 = FILLRGN((OSC2>0),OSC2,MAX(0,OSC1)); Up2.Name = "Up2"; Up2.SetAttrs("Brush#3000FF00");
			var Dn2 = FILLRGN((OSC2<0),OSC2,MIN(0,OSC1)); Dn2.Name = "Dn2"; Dn2.SetAttrs("Brush#50008000");
			var Up3 = FILLRGN((OSC3>0),OSC3,MAX(0,MAX(OSC1,OSC2))); Up3.Name = "Up3"; Up3.SetAttrs("Brush#30FA8072");
			var Dn3 = FILLRGN((OSC3<0),OSC3,MIN(0,MIN(OSC1,OSC2))); Dn3.Name = "Dn3"; Dn3.SetAttrs("Brush#50FF0000");
			// With OSC1, OSC2 and OSC3 of 1, 2 and 1, OSC4 is 4 and its lower edge is max(0, 1, 2,
			// 1) = 2, so Up4 spans 2 to 4.
			var Up4 = FILLRGN((OSC4>0),OSC4,MAX(0,MAX(OSC1,MAX(OSC2,OSC3)))); Up4.Name = "Up4"; Up4.SetAttrs("Brush#3000FFFF");
			var Dn4 = FILLRGN((OSC4<0),OSC4,MIN(0,MIN(OSC1,MIN(OSC2,OSC3)))); Dn4.Name = "Dn4"; Dn4.SetAttrs("Brush#504169E1");
			
			
			
			// The four averages are only intermediates here; the oscillators, the zero line and
			// the eight fills are what gets plotted.
			return new FormulaPackage( new[] { OSC1,OSC2,OSC3,OSC4,ZeroLine,Up1,Dn1,Up2,Dn2,Up3,Dn3,Up4,Dn4}, "");
		}
		
		public override string LongName => "Moving Averages_Osc";
		public override string Description => "A ribbon of 4 moving averages";
		
	}


}
