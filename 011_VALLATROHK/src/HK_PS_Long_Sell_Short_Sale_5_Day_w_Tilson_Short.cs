/*
 * Scores how four Tilson-style smoothed averages of the bar's mean price are stacked, and combines
 * that score with a five-bar range position test to mark long and short states. The mean price
 * feeds four six-deep EMA chains (periods 3, 5, 8, 13). Each chain yields one weighted line. The
 * ordering of those lines gives a score from -5 to 5. Long and Short need both the score's sign
 * and which of two range conditions fired more recently, and Event marks the bar where Short
 * switches on.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using VALLATRO;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_PS_Long_Sell_Short_Sale_5_Day_w_Tilson_Short : FormulaBase
	{
		/// <summary>
		///  constructor
		/// </summary>
		public HK_PS_Long_Sell_Short_Sale_5_Day_w_Tilson_Short()
		{
		}

		/// <summary>
		///  Run is the main formula script body.
		/// </summary>
		/// <param name = "DP">the DataProvider with the data to process</param>
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;


		#region Formula Code

		// Mean of open, high, low and close for each bar; for example O=10, H=12, L=8, C=10 gives
		// 10.
		FormulaData A1 = (O + H + L + C) / 4F;
		A1.Name = "A1";

		// Each EMA smooths the one before it, so e6 is the input smoothed six times over. Only e3
		// to e6 enter the weighted sum below; e1 and e2 exist only to feed the chain.
		FormulaData e1 = FormulaBase.EMA(A1,3);
		e1.Name = "e1";
		FormulaData e2 = FormulaBase.EMA(e1,3);
		e2.Name = "e2";
		FormulaData e3 = FormulaBase.EMA(e2,3);
		e3.Name = "e3";
		FormulaData e4 = FormulaBase.EMA(e3,3);
		e4.Name = "e4";
		FormulaData e5 = FormulaBase.EMA(e4,3);
		e5.Name = "e5";
		FormulaData e6 = FormulaBase.EMA(e5,3);
		e6.Name = "e6";
		
		// The same six-step chain is repeated with periods 5, 8 and 13 (suffixes a, b, c), all
		// starting from A1.
		FormulaData e1a = FormulaBase.EMA(A1,5);
		e1a.Name = "e1a";
		FormulaData e2a = FormulaBase.EMA(e1a,5);
		e2a.Name = "e2a";
		FormulaData e3a = FormulaBase.EMA(e2a,5);
		e3a.Name = "e3a";
		FormulaData e4a = FormulaBase.EMA(e3a,5);
		e4a.Name = "e4a";
		FormulaData e5a = FormulaBase.EMA(e4a,5);
		e5a.Name = "e5a";
		FormulaData e6a = FormulaBase.EMA(e5a,5);
		e6a.Name = "e6a";
		
		FormulaData e1b = FormulaBase.EMA(A1,8);
		e1b.Name = "e1b";
		FormulaData e2b = FormulaBase.EMA(e1b,8);
		e2b.Name = "e2b";
		FormulaData e3b = FormulaBase.EMA(e2b,8);
		e3b.Name = "e3b";
		FormulaData e4b = FormulaBase.EMA(e3b,8);
		e4b.Name = "e4b";
		FormulaData e5b = FormulaBase.EMA(e4b,8);
		e5b.Name = "e5b";
		FormulaData e6b = FormulaBase.EMA(e5b,8);
		e6b.Name = "e6b";
		
		FormulaData e1c = FormulaBase.EMA(A1,13);
		e1c.Name = "e1c";
		FormulaData e2c = FormulaBase.EMA(e1c,13);
		e2c.Name = "e2c";
		FormulaData e3c = FormulaBase.EMA(e2c,13);
		e3c.Name = "e3c";
		FormulaData e4c = FormulaBase.EMA(e3c,13);
		e4c.Name = "e4c";
		FormulaData e5c = FormulaBase.EMA(e4c,13);
		e5c.Name = "e5c";
		FormulaData e6c = FormulaBase.EMA(e5c,13);
		e6c.Name = "e6c";
		
		// The four weights sum to exactly 1 (-0.236029032 + 1.853859096 - 4.853631096 +
		// 4.235801032 = 1). On a flat series, where every EMA equals the price, each T line
		// therefore equals that price.
		FormulaData c1 = -0.236029032;
		c1.Name = "c1";
		FormulaData c2 = 1.8538590959999999;
		c2.Name = "c2";
		FormulaData c3 = -4.853631096;
		c3.Name = "c3";
		FormulaData c4 = 4.2358010319999995;
		c4.Name = "c4";
		
		// Weighted blend of the 3rd to 6th EMAs of the 13-period chain, making this the slowest of
		// the four lines.
		FormulaData T13 = c1*e6c+c2*e5c+c3*e4c+c4*e3c; // blue
		T13.Name = "T13";
		T13.SetAttrs("Width2,ColorBlue");
		
		FormulaData T8 = c1*e6b+c2*e5b+c3*e4b+c4*e3b; // cyan
		T8.Name = "T8";
		T8.SetAttrs("Width2,ColorCyan");
		
		FormulaData T5 = c1*e6a+c2*e5a+c3*e4a+c4*e3a; // red
		T5.Name = "T5";
		T5.SetAttrs("Width2,ColorRed");
		
		FormulaData T3 = c1*e6+c2*e5+c3*e4+c4*e3; // green
		T3.Name = "T3";
		T3.SetAttrs("Width2,ColorGreen");
		
		// SMA1 to SMA4 are T3, T5, T8 and T13, ordered from fastest to slowest. So SMA1 > SMA2 >
		// SMA3 > SMA4 means each faster line sits above every slower one.
		FormulaData SMA1 = T3.Clone();
		SMA1.Name = "SMA1";
		FormulaData SMA2 = T5.Clone();
		SMA2.Name = "SMA2";
		FormulaData SMA3 = T8.Clone();
		SMA3.Name = "SMA3";
		FormulaData SMA4 = T13.Clone();
		SMA4.Name = "SMA4";
		
		// Every test is a strict ordering of all four lines, so a tie anywhere makes it false. No
		// two orderings can hold on the same bar, so at most one term below is non-zero.
		FormulaData P5 = FormulaBase.IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4,5,0);
		P5.Name = "P5";
		P5.SetAttrs("Width2,PointDot,ColorGreen");
		
		FormulaData Con4A = FormulaBase.IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3,4,0);
		Con4A.Name = "Con4A";
		FormulaData Con4B = FormulaBase.IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4,4,0);
		Con4B.Name = "Con4B";
		FormulaData Con4C = FormulaBase.IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4,4,0);
		Con4C.Name = "Con4C";
		// Because its three parts are mutually exclusive, P4 is either 4 or 0, never 8 or 12. The
		// same holds for P2, P1 and the negative sums.
		FormulaData P4 = Con4A+Con4B+Con4C;
		P4.Name = "P4";
		P4.SetAttrs("Width2,PointDot,ColorGreen");
		
		FormulaData P3 = FormulaBase.IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3,3,0);
		P3.Name = "P3";
		P3.SetAttrs("Width2,PointDot,ColorGreen");
		
		FormulaData Con2A = FormulaBase.IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2,2,0);
		Con2A.Name = "Con2A";
		FormulaData Con2B = FormulaBase.IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3,2,0);
		Con2B.Name = "Con2B";
		FormulaData Con2C = FormulaBase.IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4,2,0);
		Con2C.Name = "Con2C";
		FormulaData Con2D = FormulaBase.IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4,2,0);
		Con2D.Name = "Con2D";
		FormulaData P2 = Con2A+Con2B+Con2C+Con2D;
		P2.Name = "P2";
		P2.SetAttrs("Width2,PointDot,ColorGreen");
		
		FormulaData Con1A = FormulaBase.IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2,1,0);
		Con1A.Name = "Con1A";
		FormulaData Con1B = FormulaBase.IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4,1,0);
		Con1B.Name = "Con1B";
		FormulaData P1 = Con1A+Con1B;
		P1.Name = "P1";
		P1.SetAttrs("Width2,PointDot,ColorGreen");
		
		// The negative terms mirror the positive ones: the fully reversed stack, with the slowest
		// line on top, scores -5.
		FormulaData M5 = FormulaBase.IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1,-5,0);
		M5.Name = "M5";
		M5.SetAttrs("Width2,PointDot,ColorRed");
		
		FormulaData ConM4A = FormulaBase.IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1,-4,0);
		ConM4A.Name = "ConM4A";
		FormulaData ConM4B = FormulaBase.IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1,-4,0);
		ConM4B.Name = "ConM4B";
		FormulaData ConM4C = FormulaBase.IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2,-4,0);
		ConM4C.Name = "ConM4C";
		FormulaData M4 = ConM4A+ConM4B+ConM4C;
		M4.Name = "M4";
		M4.SetAttrs("Width2,PointDot,ColorRed");
		
		FormulaData M3 = FormulaBase.IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2,-3,0);
		M3.Name = "M3";
		M3.SetAttrs("Width2,PointDot,ColorRed");
		
		FormulaData ConM2A = FormulaBase.IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1,-2,0);
		ConM2A.Name = "ConM2A";
		FormulaData ConM2B = FormulaBase.IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1,-2,0);
		ConM2B.Name = "ConM2B";
		FormulaData ConM2C = FormulaBase.IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2,-2,0);
		ConM2C.Name = "ConM2C";
		FormulaData ConM2D = FormulaBase.IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3,-2,0);
		ConM2D.Name = "ConM2D";
		FormulaData M2 = ConM2A+ConM2B+ConM2C+ConM2D;
		M2.Name = "M2";
		M2.SetAttrs("Width2,PointDot,ColorRed");
		
		FormulaData ConM1A = FormulaBase.IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1,-1,0);
		ConM1A.Name = "ConM1A";
		FormulaData ConM1B = FormulaBase.IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3,-1,0);
		ConM1B.Name = "ConM1B";
		FormulaData M1 = ConM1A+ConM1B;
		M1.Name = "M1";
		M1.SetAttrs("Width2,PointDot,ColorRed");
		
		// TD ranges from -5 to 5. Orderings that no term lists score 0, as do ties. Example: SMA1
		// > SMA2 > SMA4 > SMA3 makes only Con4A true, so TD = 4.
		FormulaData TD = P5+P4+P3+P2+P1+M5+M4+M3+M2+M1;
		TD.Name = "TD";
		TD.SetAttrs("ColorBlack");
		
		// Places the close and the open of four bars back within the five-bar range. Example:
		// HHV=110, LLV=90, open four bars back=108, C=92 gives (2 + 2) / 40 = 0.1, so a is true.
		// When all five bars share one price the denominator is zero.
		FormulaData a = (FormulaBase.HHV(H,5) - FormulaBase.REF(O,4) + (C - FormulaBase.LLV(L,5))) / (2 * (FormulaBase.HHV(H,5) - FormulaBase.LLV(L,5))) < 0.3;
		a.Name = "a";
		// Same expression as a, tested at the other end. For example, open four bars back=92 and
		// C=108 gives 36 / 40 = 0.9.
		FormulaData b = (FormulaBase.HHV(H,5) - FormulaBase.REF(O,4) + (C - FormulaBase.LLV(L,5))) / (2 * (FormulaBase.HHV(H,5) - FormulaBase.LLV(L,5))) > 0.7;
		b.Name = "b";
		
		// Long holds when b has fired more recently than a and the stack score is positive.
		FormulaData Long = FormulaBase.BARSSINCE(a) > FormulaBase.BARSSINCE(b) & TD > 0;
		Long.Name = "Long";
		Long.SetAttrs("ColorGreen");
		// Short is the mirror case: a has fired more recently than b and the score is negative.
		FormulaData Short = FormulaBase.BARSSINCE(a) < FormulaBase.BARSSINCE(b) & TD < 0;
		Short.Name = "Short";
		Short.SetAttrs("ColorRed");
		
		// Shades the area between zero and the 0/1 Long and Short series on bars where each is on.
		FormulaData FillGreen = FILLRGN(Long > 0,0,Long);
    		FillGreen.SetAttrs("Brush#50008000");
    		FormulaData FillRed = FILLRGN(Short > 0,0,Short);
    		FillRed.SetAttrs("Brush#50800000");
		
		// Short is 0 or 1, so crossing 0.5 marks the bar where Short turns on.
		FormulaData Event = FormulaBase.CROSS(Short,0.5F);
    		Event.Name = "Event";
		#endregion
		   // Only the two fills and Event are returned. The T lines, the P/M terms, TD, Long and
		   // Short carry attributes but are not part of the package.
		   return new FormulaPackage (new FormulaData[] { FillGreen, FillRed, Event }, "");

		}

		

	#region Customized Formula Properties

	/// <summary>
	/// LongName matches the one series this formula names, Event.
	/// </summary>
	public override string LongName
	{
        get { return "Event"; }
	}
	
	public override string Description
	{
        get { return ""; }
	}
	
	#endregion



	}
}
