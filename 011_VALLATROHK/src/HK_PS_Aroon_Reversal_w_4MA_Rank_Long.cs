/*
 * Marks long setups by combining a score for how four moving averages are ordered with the latest
 * Aroon extreme. In Run the averages feed exact ordering tests whose weights add into Total. Aroon
 * readings give the bars since the last up and down extremes, and Long needs the up extreme to be
 * the more recent while Total is above zero. The chart gets the shaded Long and Short regions plus
 * Event, the bar where Long switches on.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{

    [UserCategory("HK")]
    public class HK_PS_Aroon_Reversal_w_4MA_Rank_Long : FormulaBase
    {	
		/// <summary>
		/// N appears only by name inside the Aroon formula strings; N1 to N4 set the four average
		/// lengths.
		/// </summary>
		public double N;
		public double N1;
		public double N2;
		public double N3;
		public double N4;

        public HK_PS_Aroon_Reversal_w_4MA_Rank_Long()
        {
			AddParam("N", "14", "3", "100");
			AddParam("N1", "5", "2", "200");
			AddParam("N2", "20", "4", "250");
			AddParam("N3", "60", "8", "300");
			AddParam("N4", "120", "16", "350");
        }
        
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // Mean of open, high, low and close; e.g. 10, 12, 8 and 10 give 10.
            FormulaData A = (O + H + L + C)/4;
			A.Name = "Price";
			FormulaData SMA1 = MA(A, N1);
			SMA1.Name = "SMA1";
			FormulaData SMA2 = MA(A, N2);
			SMA2.Name = "SMA2";
			FormulaData SMA3 = MA(A, N3);
			SMA3.Name = "SMA3";
			FormulaData SMA4 = MA(A, N4);
			SMA4.Name = "SMA4";
			// Each test is a strict chain through all four averages, so it names one exact
			// ordering and no two tests hold on the same bar. With the default lengths this one is
			// the full up stack, with the fastest average on top.
			FormulaData P5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5.0, 0.0);
			P5.Name = "P5";
			P5.SetAttrs("Width2,PointDot,ColorGreen");
			FormulaData Con4A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4.0, 0.0);
			Con4A.Name = "Con4A";
			FormulaData Con4B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4.0, 0.0);
			Con4B.Name = "Con4B";
			FormulaData Con4C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4.0, 0.0);
			Con4C.Name = "Con4C";
			FormulaData P4 = Con4A + Con4B + Con4C;
			P4.Name = "P4";
			P4.SetAttrs("Width2,PointDot,ColorGreen");
			FormulaData P3 = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 3.0, 0.0);
			P3.Name = "P3";
			P3.SetAttrs("Width2,PointDot,ColorGreen");
			FormulaData Con2A = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 2.0, 0.0);
			Con2A.Name = "Con2A";
			FormulaData Con2B = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 2.0, 0.0);
			Con2B.Name = "Con2B";
			FormulaData Con2C = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, 2.0, 0.0);
			Con2C.Name = "Con2C";
			FormulaData Con2D = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, 2.0, 0.0);
			Con2D.Name = "Con2D";
			FormulaData P2 = Con2A + Con2B + Con2C + Con2D;
			P2.Name = "P2";
			P2.SetAttrs("Width2,PointDot,ColorGreen");
			FormulaData Con1A = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, 1.0, 0.0);
			Con1A.Name = "Con1A";
			FormulaData Con1B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, 1.0, 0.0);
			Con1B.Name = "Con1B";
			FormulaData P1 = Con1A + Con1B;
			P1.Name = "P1";
			P1.SetAttrs("Width2,PointDot,ColorGreen");
			FormulaData M5 = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -5.0, 0.0);
			M5.Name = "M5";
			M5.SetAttrs("Width2,PointDot,ColorRed");
			FormulaData ConM4A = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -4.0, 0.0);
			ConM4A.Name = "ConM4A";
			FormulaData ConM4B = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -4.0, 0.0);
			ConM4B.Name = "ConM4B";
			FormulaData ConM4C = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -4.0, 0.0);
			ConM4C.Name = "ConM4C";
			FormulaData M4 = ConM4A + ConM4B + ConM4C;
			M4.Name = "M4";
			M4.SetAttrs("Width2,PointDot,ColorRed");
			FormulaData M3 = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -3.0, 0.0);
			M3.Name = "M3";
			M3.SetAttrs("Width2,PointDot,ColorRed");
			FormulaData ConM2A = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -2.0, 0.0);
			ConM2A.Name = "ConM2A";
			FormulaData ConM2B = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -2.0, 0.0);
			ConM2B.Name = "ConM2B";
			FormulaData ConM2C = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -2.0, 0.0);
			ConM2C.Name = "ConM2C";
			FormulaData ConM2D = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -2.0, 0.0);
			ConM2D.Name = "ConM2D";
			FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D;
			M2.Name = "M2";
			M2.SetAttrs("Width2,PointDot,ColorRed");
			FormulaData ConM1A = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -1.0, 0.0);
			ConM1A.Name = "ConM1A";
			FormulaData ConM1B = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -1.0, 0.0);
			ConM1B.Name = "ConM1B";
			FormulaData M1 = ConM1A + ConM1B;
			M1.Name = "M1";
			M1.SetAttrs("Width2,PointDot,ColorRed");
			// At most one weight is nonzero on a bar, so Total lies in -5..5. For example, SMA2 >
			// SMA1 > SMA4 > SMA3 gives 3, while equal averages or an ordering that no test names
			// give 0.
			FormulaData Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1;
			Total.Name = "Total";
			Total.SetAttrs("ColorBlack");
			FormulaData A1 = FML(DP, "Aroon(N)[Up]");
			A1.Name = "A1";
			FormulaData A2 = FML(DP, "Aroon(N)[Down]");
			A2.Name = "A2";
			// Up cannot be 100 and 0 at once, so a and b never share a bar.
			FormulaData a = A1 == 100 & A2 == 0;
			a.Name = "a";
			FormulaData b = A1 == 0 & A2 == 100;
			b.Name = "b";
			// Whichever extreme came last wins: with a 2 bars ago and b 9 bars ago, Long holds
			// while Total > 0. A tie fails both strict comparisons.
			FormulaData Long = (BARSSINCE(a) < BARSSINCE(b)) & Total > 0;
			Long.Name = "Long";
			Long.SetAttrs("ColorGreen");
			FormulaData Short = (BARSSINCE(a) > BARSSINCE(b)) & Total < 0;
			Short.Name = "Short";
			Short.SetAttrs("ColorRed");
			FormulaData l = FILLRGN((Long > 0), 0, Long);
			l.SetAttrs("Brush#50008000");
			FormulaData s = FILLRGN((Short > 0), 0, Short);
			s.SetAttrs("Brush#50800000");
			// Crossing 0.5 picks out the bar where Long turns true, so each long run gets one mark
			// rather than one on every bar.
			FormulaData Event = CROSS(Long, 0.5);
			Event.Name = "Event";
			return new FormulaPackage(new FormulaData[] { l, s, Event });
        }

        public override string LongName
        {
            get { return "Event"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
