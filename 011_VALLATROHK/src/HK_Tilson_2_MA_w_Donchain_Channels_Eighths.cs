using System.Drawing;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;
namespace VALLATRO.HK {
	/// <summary>
	/// Draws both averages with shaded fills between them, plus a channel over the prior PER bars
	/// cut into eighths.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Tilson_2_MA_w_Donchain_Channels_Eighths : FormulaBase {
																	// N1 and N2 convert to strings in the Constructor below
		public double        N1;    /// Length of First Tilson  (i.e. Fast Length)
		public double        N2;    /// Length of Second Tilson (i.e. Slow Length)
		/// <summary>
		/// PER is the lookback for the highest high and the lowest low. It defaults to 21 and can
		/// range from 0 to 500.
		/// </summary>
		public double        PER;   /// Donchian period. Can go higher for historical simulations but choose wisely then.

		// --------------------- Formula Constructor ---------------------
		public HK_Tilson_2_MA_w_Donchain_Channels_Eighths() {
			// --- Add N for the Tilson1 ---
			AddParam("n1","3","0","200",""); /// Length of First Tilson  (i.e. Fast Length)
			AddParam("n2","4","0","300",""); /// Length of Second Tilson (i.e. Slow Length)
			//--- Add Period of the Donchian Channel as Default
			AddParam("Per","21","0","500",""); /// Donchian period. Can go higher for historical simulations but choose wisely then.
		}
					
		public override FormulaPackage Run(IDataProvider DP) {
			DataProvider = DP;
		
		
		//--- Begin Inserted Tilson Function ----
		FormulaData A1 = (O + C)/2;
		A1.Name = "A1";
		FormulaData e1 = EMA(A1, N1);
		e1.Name = "e1";
		FormulaData e2 = EMA(e1, N1);
		e2.Name = "e2";
		FormulaData e3 = EMA(e2, N1);
		e3.Name = "e3";
		FormulaData e4 = EMA(e3, N1);
		e4.Name = "e4";
		FormulaData e5 = EMA(e4, N1);
		e5.Name = "e5";
		FormulaData e6 = EMA(e5, N1);
		e6.Name = "e6";
		
		FormulaData e1a = EMA(A1, N2);
		e1a.Name = "e1a";
		FormulaData e2a = EMA(e1a, N2);
		e2a.Name = "e2a";
		FormulaData e3a = EMA(e2a, N2);
		e3a.Name = "e3a";
		FormulaData e4a = EMA(e3a, N2);
		e4a.Name = "e4a";
		FormulaData e5a = EMA(e4a, N2);
		e5a.Name = "e5a";
		FormulaData e6a = EMA(e5a, N2);
		e6a.Name = "e6a";
		
		// --- Begin Insert of Tilson Defaults
		FormulaData c1 = -0.236029032; 
		c1.Name = "c1";
		FormulaData c2=	1.853859096;
		c2.Name = "c2";
		FormulaData c3=	-4.853631096;
		c3.Name = "c3";
		FormulaData c4=	4.235801032;
		c4.Name = "c4";
		// --- End Insert Tilson Defaults
		
		FormulaData T2=	c1*e6a+c2*e5a+c3*e4a+c4*e3a;
		T2.Name = "T2";
		T2.SetAttrs("Width2,ColorRed");
		
		FormulaData T1=	c1*e6+c2*e5+c3*e4+c4*e3;
		T1.Name = "T1";
		T1.SetAttrs("Width2,ColorBlue");
				
		// Filled only on bars where T1 is above T2. Bot covers the opposite case, so the two never
		// shade the same bar. Equal values get no fill.
		FormulaData Top = FILLRGN(T1>T2,T1,T2);
		Top.SetAttrs("ExtendLR,Brush#800000FF");
		
		FormulaData Bot = FILLRGN(T1<T2,T2,T1);
		Bot.SetAttrs("ExtendLR,Brush#80FF0000"); 
		
		// -------------------------------------------------------
		
		FormulaData HH = HHV( REF(HIGH,1) , PER );
		HH.Name = "hh";
		HH.SetAttrs("Width2,ColorBlue");
				
		FormulaData LL = LLV( REF(LOW,1) , PER );
		LL.Name = "ll";
		LL.SetAttrs("Width2,ColorBlue");
		
		// Channel height. When HH equals LL, every band collapses onto one line. Example: HH 110,
		// LL 100 gives H 10.
		FormulaData H = HH-LL;
		H.Name = "Height";
		
		// Bands sit at multiples of 1/8 of the height. With LL 100 and H 10 they fall at 101.25,
		// 102.5, and so on up to 108.75.
		FormulaData Band_A1 = LL + ( H * .125 );
		Band_A1.Name = "A1";
		Band_A1.SetAttrs("Width2,ColorGold");
		
		FormulaData Band_A2 = LL + ( H * .250 );
		Band_A2.Name = "A2";
		Band_A2.SetAttrs("Width2,ColorRed");
		
		FormulaData Band_A3 = LL + ( H * .375 );
		Band_A3.Name = "A3";
		Band_A3.SetAttrs("Width2,ColorGreen");
		
		// The midline at 4/8 is the only band returned for drawing. The others appear only as the
		// edges of the fills.
		FormulaData Band_A4 = LL + ( H * .500 );
		Band_A4.Name = "A4";
		Band_A4.SetAttrs("CrossDot,ColorBlack");
		
		FormulaData Band_A5 = LL + ( H * .625 );
		Band_A5.Name = "A5";
		Band_A5.SetAttrs("Width2,ColorGreen");
		
		FormulaData Band_A6 = LL + ( H * .750 );
		Band_A6.Name = "A6";
		Band_A6.SetAttrs("Width2,ColorRed");
		
		FormulaData Band_A7 = LL + ( H * .875 );
		Band_A7.Name = "A7";
		Band_A7.SetAttrs("Width2,ColorGold");
		
		// A condition of 1 fills every bar. The fills are listed from top to bottom and reuse
		// colors symmetrically around the midline.
		FormulaData F7 = FILLRGN(1,HH,Band_A7);
		F7.SetAttrs("ExtendLR,Brush#30FFD700");
		
		FormulaData F6 = FILLRGN(1,Band_A7,Band_A6);
		F6.SetAttrs("ExtendLR,Brush#15FF0000");
		
		FormulaData F5 = FILLRGN(1,Band_A6,Band_A5);
		F5.SetAttrs("ExtendLR,Brush#4098FB98");
		
		FormulaData F4 = FILLRGN(1,Band_A5,Band_A4);
		F4.SetAttrs("ExtendLR,Brush#2500FFFF");
		
		FormulaData F3 = FILLRGN(1,Band_A4,Band_A3);
		F3.SetAttrs("ExtendLR,Brush#2500FFFF");
		
		FormulaData F2 = FILLRGN(1,Band_A3,Band_A2);
		F2.SetAttrs("ExtendLR,Brush#4098FB98");
		
		FormulaData F1 = FILLRGN(1,Band_A2,Band_A1);
		F1.SetAttrs("ExtendLR,Brush#15FF0000");
		
		FormulaData F0 = FILLRGN(1,Band_A1,LL);
		F0.SetAttrs("ExtendLR,Brush#30FFD700");

		// hide band text
		SETTEXTVISIBLE(HH, false);
		SETTEXTVISIBLE(LL, false);
	    SETTEXTVISIBLE(Band_A1, false);
	    SETTEXTVISIBLE(Band_A2, false);
	    SETTEXTVISIBLE(Band_A3, false);
	    SETTEXTVISIBLE(Band_A4, false);
	    SETTEXTVISIBLE(Band_A5, false);
	    SETTEXTVISIBLE(Band_A6, false);
	    SETTEXTVISIBLE(Band_A7, false);
		

		// The array order is the order the plots are output in. Bands A1 to A3 and A5 to A7 are
		// left out on purpose and appear only as the fill boundaries.
		return new FormulaPackage(new FormulaData [] {T2,T1,Top,Bot,HH,LL,Band_A4,F7,F6,F5,F4,F3,F2,F1,F0},"");
		}
		
		public override string LongName {
			get { return "MA's"; }
		}
		
		public override string Description {
			get { return ""; }
		}						
	}
}
