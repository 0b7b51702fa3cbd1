/*
 * Ranks four moving averages of each bar's mean price with a score from +5 to -5, and flags bars
 * where that score has just risen to exactly -4. Run smooths the OHLC mean with EMA over N1 to N4
 * and scores 22 strict orderings, +5 for fast-over-slow down to -5 for the reverse. It adds them
 * into Total and compares Total with the prior bar. Only the Event series is returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	///Total等於負4 而且 Total的前一天的值 小於負4
	/// </summary>
	[UserCategory("HK")]
	public class HK_4_EMA_Rank_Rising_M4 : FormulaBase
	{
		/// <summary>
		/// These are the EMA periods read in Run; they carry the same names as the parameters added
		/// in the constructor.
		/// </summary>
		public double N1, N2, N3, N4;

		public HK_4_EMA_Rank_Rising_M4()
		{
			this.AddParam("N1", "5", "2", "200", "");
			this.AddParam("N2", "20", "4", "250", "");
			this.AddParam("N3", "60", "8", "300", "");
			this.AddParam("N4", "120", "10", "350", "");
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			base.DataProvider = DP;

			//---------------------------------------
		    FormulaData Price = (O + H + L + C) / 4.0;
		    Price.Name = "Price";

		    // These series are computed with EMA, not a simple average, whatever the SMA names
		    // suggest; Total depends only on how they rank against each other.
		    FormulaData SMAFast = EMA(Price, N1);
		    SMAFast.Name = "SMA1";

		    FormulaData SMASlow = EMA(Price, N2);
		    SMASlow.Name = "SMA2";

			FormulaData SMASlow2 = EMA(Price, N3);
		    SMASlow2.Name = "SMA3";

		    FormulaData SMASlow3 = EMA(Price, N4);
		    SMASlow3.Name = "SMA4";

			
			
			//P5
		    FormulaData P5 = IF(SMAFast > SMASlow & SMASlow > SMASlow2 & SMASlow2 > SMASlow3, 5, 0);
			P5.Name = "P5";
			P5.SetAttrs("Width2,PointDot,ColorGreen");

		    //p4
		    FormulaData Con4A = IF(SMAFast > SMASlow & SMASlow > SMASlow3 & SMASlow3 > SMASlow2, 4, 0);
			Con4A.Name="Con4A";
		    FormulaData Con4B = IF(SMAFast > SMASlow2 & SMASlow2 > SMASlow & SMASlow > SMASlow3, 4, 0);
			Con4B.Name="Con4B";
		    FormulaData Con4C = IF(SMASlow > SMAFast & SMAFast > SMASlow2 & SMASlow2 > SMASlow3, 4, 0);
			Con4C.Name="Con4C";
		    FormulaData P4 = Con4A + Con4B + Con4C;
			P4.Name = "P4";
			P4.SetAttrs("Width2,PointDot,ColorGreen");
			
			//p3
		    FormulaData P3 = IF(SMASlow > SMAFast & SMAFast > SMASlow3 & SMASlow3 > SMASlow2, 3, 0);
			P3.Name = "P3";
			P3.SetAttrs("Width2,PointDot,ColorGreen");

		    //p2
		    FormulaData Con2A = IF(SMAFast > SMASlow2 & SMASlow2 > SMASlow3 & SMASlow3 > SMASlow, 2, 0);
			Con2A.Name="Con2A";
		    FormulaData Con2B = IF(SMAFast > SMASlow3 & SMASlow3 > SMASlow & SMASlow > SMASlow2, 2, 0);
			Con2B.Name="Con2B";
		    FormulaData Con2C = IF(SMASlow > SMASlow2 & SMASlow2 > SMAFast & SMAFast > SMASlow3, 2, 0);
			Con2C.Name="Con2C";
		    FormulaData Con2D = IF(SMASlow2 > SMAFast & SMAFast > SMASlow & SMASlow > SMASlow3, 2, 0);
			Con2D.Name="Con2D";
		    FormulaData P2 = Con2A + Con2B + Con2C + Con2D;
			P2.Name = "P2";
			P2.SetAttrs("Width2,PointDot,ColorGreen");

		    //p1		
		    FormulaData Con1A = IF(SMAFast > SMASlow3 & SMASlow3 > SMASlow2 & SMASlow2 > SMASlow, 1, 0);
			Con1A.Name="Con1A";
		    FormulaData Con1B = IF(SMASlow2 > SMASlow & SMASlow > SMAFast & SMAFast > SMASlow3, 1, 0);
			Con1B.Name="Con1B";
		    FormulaData P1 = Con1A + Con1B;
			P1.Name = "P1";
			P1.SetAttrs("Width2,PointDot,ColorGreen");

		    //M5
		    FormulaData M5 = IF(SMASlow3 > SMASlow2 & SMASlow2 > SMASlow & SMASlow > SMAFast, -5, 0);
			M5.Name = "M5";
			M5.SetAttrs("Width2,PointDot,ColorRed");

		    //M4
		    FormulaData ConM4A = IF(SMASlow2 > SMASlow3 & SMASlow3 > SMASlow & SMASlow > SMAFast, -4, 0);
			ConM4A.Name="ConM4A";
		    FormulaData ConM4B = IF(SMASlow3 > SMASlow & SMASlow > SMASlow2 & SMASlow2 > SMAFast, -4, 0);
			ConM4B.Name="ConM4B";
		    FormulaData ConM4C = IF(SMASlow3 > SMASlow2 & SMASlow2 > SMAFast & SMAFast > SMASlow, -4, 0);
			ConM4C.Name="ConM4C";
		    // Because ConM4A, ConM4B and ConM4C exclude one another, M4 is -4 or 0.
		    FormulaData M4 = ConM4A + ConM4B + ConM4C;
			M4.Name = "M4";
			M4.SetAttrs("Width2,PointDot,ColorRed");
		
		    //M3
		    FormulaData M3 = IF(SMASlow2 > SMASlow3 & SMASlow3 > SMAFast & SMAFast > SMASlow, -3, 0);
			M3.Name = "M3";
			M3.SetAttrs("Width2,PointDot,ColorRed");

		    //M2四个模块
		    FormulaData ConM2A = IF(SMASlow > SMASlow3 & SMASlow3 > SMASlow2 & SMASlow2 > SMAFast, -2, 0);
			ConM2A.Name="ConM2A";
		    FormulaData ConM2B = IF(SMASlow2 > SMASlow & SMASlow > SMASlow3 & SMASlow3 > SMAFast, -2, 0);
			ConM2B.Name="ConM2B";
		    FormulaData ConM2C = IF(SMASlow3 > SMAFast & SMAFast > SMASlow2 & SMASlow2 > SMASlow, -2, 0);
			ConM2C.Name="ConM2C";
		    FormulaData ConM2D = IF(SMASlow3 > SMASlow & SMASlow > SMAFast & SMAFast > SMASlow2, -2, 0);
			ConM2D.Name="ConM2D";
		    FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D;
			M2.Name = "M2";
			M2.SetAttrs("Width2,PointDot,ColorRed");

		    //M1
		    FormulaData ConM1A = IF(SMASlow > SMASlow2 & SMASlow2 > SMASlow3 & SMASlow3 > SMAFast, -1, 0);
			ConM1A.Name="ConM1A";
		    FormulaData ConM1B = IF(SMASlow3 > SMAFast & SMAFast > SMASlow & SMASlow > SMASlow2, -1, 0);
			ConM1B.Name="ConM1B";
		    FormulaData M1 = ConM1A + ConM1B;
			M1.Name = "M1";
			M1.SetAttrs("Width2,PointDot,ColorRed");

			//Total
		    FormulaData Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1;
		    Total.Name = "Total";
			Total.SetAttrs("ColorBlack");

		    // The only value below -4 is -5, so this fires where Total steps from -5 to exactly
		    // -4; a repeated -4 or a fall from higher scores to -4 stays false.
		    FormulaData Event = Total == -4 & REF(Total, 1) < -4;
		    Event.Name = "Event";

			// Only Event is packaged; the other named series with their display attributes serve
			// only as inputs to it.
			return new FormulaPackage(new FormulaData[] { Event });
		}

		public override string LongName
		{
			get
			{
				// This is the same text as the name of the returned Event series.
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
