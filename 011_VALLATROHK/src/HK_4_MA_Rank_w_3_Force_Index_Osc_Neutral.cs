using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	// Formula Definition
	[UserCategory("HK")]
	public class HK_4_MA_Rank_w_3_Force_Index_Osc_Neutral : FormulaBase
	{
		public double N1;
		public double N2;
		public double N3;
		public double N4;

		public HK_4_MA_Rank_w_3_Force_Index_Osc_Neutral()
		{
			// Parameter Setting
			AddParam("N1", "5", "2", "200", "", FormulaParamType.any);
			AddParam("N2", "20", "4", "250", "", FormulaParamType.any);
			AddParam("N3", "60", "8", "300", "", FormulaParamType.any);
			AddParam("N4", "120", "10", "350", "", FormulaParamType.any);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			
			FormulaData Price = (O+H+L+C)/4;  // Price;
			Price.Name = "Price";
			FormulaData SMA1 = MA(Price, N1);  // SMA1;
			SMA1.Name = "SMA1";
			FormulaData SMA2 = MA(Price, N2);  // SMA2;
			SMA2.Name = "SMA2";
			FormulaData SMA3 = MA(Price, N3);  // SMA3;
			SMA3.Name = "SMA3";
			FormulaData SMA4 = MA(Price, N4);  // SMA4;
			SMA4.Name = "SMA4";
			// Each condition requires one strict order of all four averages, so at most one of the
			// 22 conditions holds on a bar. A sum such as P4 is therefore either its score or 0.
			FormulaData P5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5, 0);  // P5;
			P5.Name = "P5";
			P5.SetAttrs("Width2,PointDot,ColorGreen");
			FormulaData Con4A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4, 0);  // Con4A;
			Con4A.Name = "Con4A";
			FormulaData Con4B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4, 0);  // Con4B;
			Con4B.Name = "Con4B";
			FormulaData Con4C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4, 0);  // Con4C;
			Con4C.Name = "Con4C";
			FormulaData P4 = Con4A+Con4B+Con4C;  // P4;
			P4.Name = "P4";
			P4.SetAttrs("Width2,PointDot,ColorGreen");
			FormulaData P3 = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 3, 0);  // P3;
			P3.Name = "P3";
			P3.SetAttrs("Width2,PointDot,ColorGreen");
			FormulaData Con2A = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 2, 0);  // Con2A;
			Con2A.Name = "Con2A";
			FormulaData Con2B = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 2, 0);  // Con2B;
			Con2B.Name = "Con2B";
			FormulaData Con2C = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, 2, 0);  // Con2C;
			Con2C.Name = "Con2C";
			FormulaData Con2D = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, 2, 0);  // Con2D;
			Con2D.Name = "Con2D";
			FormulaData P2 = Con2A+Con2B+Con2C+Con2D;  // P2;
			P2.Name = "P2";
			P2.SetAttrs("Width2,PointDot,ColorGreen");
			FormulaData Con1A = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, 1, 0);  // Con1A;
			Con1A.Name = "Con1A";
			FormulaData Con1B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, 1, 0);  // Con1B;
			Con1B.Name = "Con1B";
			FormulaData P1 = Con1A+Con1B;  // P1;
			P1.Name = "P1";
			P1.SetAttrs("Width2,PointDot,ColorGreen");
			FormulaData M5 = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -5, 0);  // M5;
			M5.Name = "M5";
			M5.SetAttrs("Width2,PointDot,ColorRed");
			FormulaData ConM4A = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -4, 0);  // ConM4A;
			ConM4A.Name = "ConM4A";
			FormulaData ConM4B = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -4, 0);  // ConM4B;
			ConM4B.Name = "ConM4B";
			FormulaData ConM4C = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -4, 0);  // ConM4C;
			ConM4C.Name = "ConM4C";
			FormulaData M4 = ConM4A+ConM4B+ConM4C;  // M4;
			M4.Name = "M4";
			M4.SetAttrs("Width2,PointDot,ColorRed");
			FormulaData M3 = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -3, 0);  // M3;
			M3.Name = "M3";
			M3.SetAttrs("Width2,PointDot,ColorRed");
			FormulaData ConM2A = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -2, 0);  // ConM2A;
			ConM2A.Name = "ConM2A";
			FormulaData ConM2B = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -2, 0);  // ConM2B;
			ConM2B.Name = "ConM2B";
			FormulaData ConM2C = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -2, 0);  // ConM2C;
			ConM2C.Name = "ConM2C";
			FormulaData ConM2D = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -2, 0);  // ConM2D;
			ConM2D.Name = "ConM2D";
			FormulaData M2 = ConM2A+ConM2B+ConM2C+ConM2D;  // M2;
			M2.Name = "M2";
			M2.SetAttrs("Width2,PointDot,ColorRed");
			FormulaData ConM1A = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -1, 0);  // ConM1A;
			ConM1A.Name = "ConM1A";
			FormulaData ConM1B = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -1, 0);  // ConM1B;
			ConM1B.Name = "ConM1B";
			FormulaData M1 = ConM1A+ConM1B;  // M1;
			M1.Name = "M1";
			M1.SetAttrs("Width2,PointDot,ColorRed");
			// Total is the single matching score, in the range -5 to 5. The orders
			// SMA2>SMA4>SMA1>SMA3 and SMA3>SMA1>SMA4>SMA2 match no condition. A tie between any
			// two averages fails every strict comparison. Both cases give 0, and a bar with Total
			// 0 always ends up Neutral.
			FormulaData Total = P5+P4+P3+P2+P1+M5+M4+M3+M2+M1;  // Total;
			Total.Name = "Total";
			Total.SetAttrs("ColorBlack");
			// The raw force index is volume times the close-to-close change. Example: V=1000 and C
			// moving from 50 to 50.2 gives about 200.
			FormulaData RAW = V * (C-REF(C, 1));  // RAW;
			RAW.Name = "RAW";
			FormulaData FI1 = EMA(RAW, 3);  // FI1;
			FI1.Name = "FI1";
			FI1.SetAttrs("ColorGreen");
			FormulaData FI2 = EMA(RAW, 5);  // FI2;
			FI2.Name = "FI2";
			FI2.SetAttrs("ColorRed");
			FormulaData FI3 = EMA(RAW, 8);  // FI3;
			FI3.Name = "FI3";
			FI3.SetAttrs("ColorBlue");
			// A zero EMA counts as -1, so Z can only be -3, -1, 1 or 3, and the vote never ties.
			FormulaData Con1 = IF(FI1 > 0, 1, -1);  // Con1;
			Con1.Name = "Con1";
			FormulaData Con2 = IF(FI2 > 0, 1, -1);  // Con2;
			Con2.Name = "Con2";
			FormulaData Con3 = IF(FI3 > 0, 1, -1);  // Con3;
			Con3.Name = "Con3";
			FormulaData Z = Con1+Con2+Con3;  // Z;
			Z.Name = "Z";
			FormulaData Long = Total > 0 & Z > 0;  // Long;
			Long.Name = "Long";
			Long.SetAttrs("Width2,ColorBlack");
			FormulaData Short = Total < 0 & Z < 0;  // Short;
			Short.Name = "Short";
			Short.SetAttrs("Width2,ColorBlack");
			// Neutral is true exactly when neither Long nor Short holds, which includes every bar
			// where Total and Z disagree in sign. Example: Total=-2 with Z=3 is Neutral.
			FormulaData Neutral = NOT(Long) & NOT(Short);  // Neutral;
			Neutral.Name = "Neutral";
			Neutral.SetAttrs("Width2,ColorBlack");
			// Comparing Neutral against 0.5 marks the bar where it turns from 0 to 1, whether that
			// follows a Long or a Short bar. It does not fire again while the bar stays Neutral.
			FormulaData Event = CROSSABOVE(Neutral, 0.5);  // Event;
			Event.Name = "Event";
			Event.SetAttrs("ColorBlue");
			return new FormulaPackage(new[] { Event }, "");
		}
		
		/// <summary>
		/// This label matches the name of the one series the formula returns.
		/// </summary>
		public override string LongName
		{
			get
			{
				return "Event";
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
