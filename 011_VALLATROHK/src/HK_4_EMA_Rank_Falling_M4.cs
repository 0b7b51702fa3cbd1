/*
 * Gives the same ordering score of four EMAs of the average bar price as the -3 variant and flags
 * the bars where the score first reaches -4. Run builds the price, the four EMAs and the
 * per-ordering terms. Each ordering is a strict chain of comparisons, so Total carries at most one
 * bucket's points. Orderings that appear in no condition, or equal averages, leave Total at 0. The
 * Event series is the only output.
 */
namespace VALLATRO.HK
{
	using System.ComponentModel;
	using JalveVel.Edge;
	using JalveVel.Edge.Scripting;
	using JalveVel.Edge.Scripting.DataProvider;
		
	[UserCategoryAttribute("HK")]
	public class HK_4_EMA_Rank_Falling_M4 : FormulaBase
	{
		/// <summary>
		/// Run reads these as the four EMA periods. The registered defaults give periods of 5, 20,
		/// 60 and 120.
		/// </summary>
		public double N1;
		public double N2;
		public double N3;
		public double N4;
		
		public HK_4_EMA_Rank_Falling_M4() : base()
		{
			// Name, default, minimum and maximum per period; the score assumes N1 < N2 < N3 < N4,
			// so SMA1 is fastest and SMA4 slowest.
			AddParam("N1", "5", "2",      "200", "", FormulaParamType.Integer);			
			AddParam("N2", "20", "4",     "250", "", FormulaParamType.Integer);			
			AddParam("N3", "60", "8",     "300", "", FormulaParamType.Integer);			
			AddParam("N4", "120", "10",   "350", "", FormulaParamType.Integer);			
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			// The provider is set first so the price series below read this call's bars.
			this.DataProvider = DP;
			
			// The typical price is the mean of the four bar values: for example, 20, 22, 18 and 20
			// give 20.
			FormulaData p = (O+H+L+C)/4; p.Name = "Price";

			FormulaData SMA1 = EMA(p, N1); SMA1.Name = "SMA1"; 
			FormulaData SMA2 = EMA(p, N2); SMA2.Name = "SMA2"; 
			FormulaData SMA3 = EMA(p, N3); SMA3.Name = "SMA3"; 
			FormulaData SMA4 = EMA(p, N4); SMA4.Name = "SMA4"; 
			
			// Strict > means any tie between averages yields 0 for this term and for every other
			// term.
			FormulaData P5 = IF(SMA1>SMA2&SMA2>SMA3&SMA3>SMA4,5,0);									P5.Name = "P5"; P5.SetAttrs("Width2,PointDot,ColorGreen");
			
			FormulaData Con4A = IF(SMA1>SMA2&SMA2>SMA4&SMA4>SMA3,4,0); 								Con4A.Name = "Con4A";
			FormulaData Con4B = IF(SMA1>SMA3&SMA3>SMA2&SMA2>SMA4,4,0); 								Con4B.Name = "Con4B";
			FormulaData Con4C = IF(SMA2>SMA1&SMA1>SMA3&SMA3>SMA4,4,0); 								Con4C.Name = "Con4C";
			// The sub-conditions cannot hold together, so P4 is either 4 or 0.
			FormulaData P4 = Con4A+Con4B+Con4C;										P4.Name = "P4"; P4.SetAttrs("Width2,PointDot,ColorGreen");
			
			FormulaData P3 = IF(SMA2>SMA1&SMA1>SMA4&SMA4>SMA3,3,0);									P3.Name = "P3"; P3.SetAttrs("Width2,PointDot,ColorGreen");
			
			FormulaData Con2A = IF(SMA1>SMA3&SMA3>SMA4&SMA4>SMA2,2,0); 								Con2A.Name = "Con2A";
			FormulaData Con2B = IF(SMA1>SMA4&SMA4>SMA2&SMA2>SMA3,2,0); 								Con2B.Name = "Con2B";
			FormulaData Con2C = IF(SMA2>SMA3&SMA3>SMA1&SMA1>SMA4,2,0); 								Con2C.Name = "Con2C";
			FormulaData Con2D = IF(SMA3>SMA1&SMA1>SMA2&SMA2>SMA4,2,0); 								Con2D.Name = "Con2D";
			FormulaData P2 = Con2A+Con2B+Con2C+Con2D;								P2.Name = "P2"; P2.SetAttrs("Width2,PointDot,ColorGreen");
			
			FormulaData Con1A = IF(SMA1>SMA4&SMA4>SMA3&SMA3>SMA2,1,0); 								Con1A.Name = "Con1A";
			FormulaData Con1B = IF(SMA3>SMA2&SMA2>SMA1&SMA1>SMA4,1,0); 								Con1B.Name = "Con1B";
			FormulaData P1 = Con1A+Con1B;											P1.Name = "P1"; P1.SetAttrs("Width2,PointDot,ColorGreen");
			
			FormulaData M5 = IF(SMA4>SMA3&SMA3>SMA2&SMA2>SMA1,-5,0);									M5.Name = "M5"; M5.SetAttrs("Width2,PointDot,ColorRed");
			
			FormulaData ConM4A = IF(SMA3>SMA4&SMA4>SMA2&SMA2>SMA1,-4,0);								ConM4A.Name = "ConM4A";
			FormulaData ConM4B = IF(SMA4>SMA2&SMA2>SMA3&SMA3>SMA1,-4,0);								ConM4B.Name = "ConM4B";
			FormulaData ConM4C = IF(SMA4>SMA3&SMA3>SMA1&SMA1>SMA2,-4,0);								ConM4C.Name = "ConM4C";
			// The three bearish orderings exclude one another, so M4 is -4 or 0. A bar in any of
			// them drives Total to exactly -4.
			FormulaData M4 = ConM4A+ConM4B+ConM4C;									M4.Name = "M4"; M4.SetAttrs("Width2,PointDot,ColorRed");
			
			FormulaData M3 = IF(SMA3>SMA4&SMA4>SMA1&SMA1>SMA2,-3,0);									M3.Name = "M3"; M3.SetAttrs("Width2,PointDot,ColorRed");

			FormulaData ConM2A = IF(SMA2>SMA4&SMA4>SMA3&SMA3>SMA1,-2,0);								ConM2A.Name = "ConM2A";
			FormulaData ConM2B = IF(SMA3>SMA2&SMA2>SMA4&SMA4>SMA1,-2,0);								ConM2B.Name = "ConM2B";
			FormulaData ConM2C = IF(SMA4>SMA1&SMA1>SMA3&SMA3>SMA2,-2,0);								ConM2C.Name = "ConM2C";
			FormulaData ConM2D = IF(SMA4>SMA2&SMA2>SMA1&SMA1>SMA3,-2,0);								ConM2D.Name = "ConM2D";
			FormulaData M2 = ConM2A+ConM2B+ConM2C+ConM2D;							M2.Name = "M2"; M2.SetAttrs("Width2,PointDot,ColorRed");
			
			FormulaData ConM1A = IF(SMA2>SMA3&SMA3>SMA4&SMA4>SMA1,-1,0);								ConM1A.Name = "ConM1A";
			FormulaData ConM1B = IF(SMA4>SMA1&SMA1>SMA2&SMA2>SMA3,-1,0);								ConM1B.Name = "ConM1B";
			FormulaData M1 = ConM1A+ConM1B;											M1.Name = "M1"; M1.SetAttrs("Width2,PointDot,ColorRed");
			
			// Total is the one matching score in the range -5 to 5.
			FormulaData Total = P5+P4+P3+P2+P1+M5+M4+M3+M2+M1;						Total.Name = "Total"; Total.SetAttrs("ColorBlack");

			// This is true only when the score reaches exactly -4 from above. A previous score of
			// -3 followed by -4 fires; -5 followed by -4, or -4 followed by -4, does not.
			FormulaData Event = Total == -4 & REF(Total, 1) > -4;					Event.Name = "Event"; 

			// The package carries Event alone.
			return new FormulaPackage(new FormulaData[]{Event}, "");
		}
		
		public override string LongName{get{ return "Event"; }}
		public override string Description{get{ return ""; }}
		
	}
}
