/*
 * Builds a long/short state indicator from price bars. Each bar's open, high, low and close are
 * averaged and passed through four chains of six EMAs, with lengths 3, 5, 8 and 13. The last four
 * stages of each chain are blended into one weighted line, and the rank order of the four lines is
 * scored from -5 to +5. Two smoothed AroonOsc series then decide which direction crossed most
 * recently. Run returns long and short entry series plus three shaded regions, the last covering
 * bars where neither entry holds.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
	public class HK_Dual_Aroon_Osc_System_w_Tilson : FormulaBase
	{
		public HK_Dual_Aroon_Osc_System_w_Tilson()
		{
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			// Set first, ahead of every expression below that reads bar data.
			DataProvider = DP;

			// Per-bar average price, e.g. O=10, H=12, L=9, C=11 gives 42/4 = 10.5.
			FormulaData TO = (O + H + L + C) / 4;
			TO.Name = "A1";
			// Each chain feeds every EMA into the next, so E6 has been smoothed six times at
			// length 3; the chains at 40, 58 and 76 repeat this at lengths 5, 8 and 13.
			FormulaData E1 = FormulaBase.EMA(TO, 3);
			E1.Name = "e1";

			FormulaData E2 = FormulaBase.EMA(E1, 3);
			E2.Name = "e2";

			FormulaData E3 = FormulaBase.EMA(E2, 3);
			E3.Name = "e3";

			FormulaData E4 = FormulaBase.EMA(E3, 3);
			E4.Name = "e4";

			FormulaData E5 = FormulaBase.EMA(E4, 3);
			E5.Name = "e5";

			FormulaData E6 = FormulaBase.EMA(E5, 3);
			E6.Name = "e6";

			FormulaData E1A = FormulaBase.EMA(TO, 5);
			E1A.Name = "e1a";

			FormulaData E2A = FormulaBase.EMA(E1A, 5);
			E2A.Name = "e2a";

			FormulaData E3A = FormulaBase.EMA(E2A, 5);
			E3A.Name = "e3a";

			FormulaData E4A = FormulaBase.EMA(E3A, 5);
			E4A.Name = "e4a";

			FormulaData E5A = FormulaBase.EMA(E4A, 5);
			E5A.Name = "e5a";

			FormulaData E6A = FormulaBase.EMA(E5A, 5);
			E6A.Name = "e6a";

			FormulaData E1B = FormulaBase.EMA(TO, 8);
			E1B.Name = "e1b";

			FormulaData E2B = FormulaBase.EMA(E1B, 8);
			E2B.Name = "e2b";

			FormulaData E3B = FormulaBase.EMA(E2B, 8);
			E3B.Name = "e3b";

			FormulaData E4B = FormulaBase.EMA(E3B, 8);
			E4B.Name = "e4b";

			FormulaData E5B = FormulaBase.EMA(E4B, 8);
			E5B.Name = "e5b";

			FormulaData E6B = FormulaBase.EMA(E5B, 8);
			E6B.Name = "e6b";

			FormulaData E1C = FormulaBase.EMA(TO, 13);
			E1C.Name = "e1c";

			FormulaData E2C = FormulaBase.EMA(E1C, 13);
			E2C.Name = "e2c";

			FormulaData E3C = FormulaBase.EMA(E2C, 13);
			E3C.Name = "e3c";

			FormulaData E4C = FormulaBase.EMA(E3C, 13);
			E4C.Name = "e4c";
			FormulaData E5C = FormulaBase.EMA(E4C, 13);
			E5C.Name = "e5c";

			FormulaData E6C = FormulaBase.EMA(E5C, 13);
			E6C.Name = "e6c";

			// The four weights sum to 1 (-0.236029032 + 1.853859096 - 4.853631096 + 4.235801032 =
			// 1), so a flat input of value v yields v on each weighted line.
			FormulaData C1 = -0.236029032;
			C1.Name = "c1";

			FormulaData C2 = 1.8538590959999999;
			C2.Name = "c2";

			FormulaData C3 = -4.853631096;
			C3.Name = "c3";

			FormulaData C4 = 4.2358010319999995;
			C4.Name = "c4";

			// Uses stages 3 to 6 only, with C1 on the deepest stage; the same weights are applied
			// to all four chains so the lines differ only in EMA length.
			FormulaData T13 = C1 * E6C + C2 * E5C + C3 * E4C + C4 * E3C;
			T13.Name = "T13";
            T13.SetAttrs("Width2,ColorBlue");
            

			FormulaData T8 = C1 * E6B + C2 * E5B + C3 * E4B + C4 * E3B;
			T8.Name = "T8";
            T8.SetAttrs("Width2,ColorCyan");



			FormulaData T5 = C1 * E6A + C2 * E5A + C3 * E4A + C4 * E3A;
			T5.Name = "T5";
            T5.SetAttrs("Width2,ColorRed");
            

			FormulaData T3 = C1 * E6 + C2 * E5 + C3 * E4 + C4 * E3;
			T3.Name = "T3";
            T3.SetAttrs("Width2,ColorGreen");

			// SMA1 to SMA4 stand for the length 3, 5, 8 and 13 lines in the ranking below.
			FormulaData SMA1 = T3.Clone();
			SMA1.Name = "SMA1";

			FormulaData SMA2 = T5.Clone();
			SMA2.Name = "SMA2";

			FormulaData SMA3 = T8.Clone();
			SMA3.Name = "SMA3";

			FormulaData SMA4 = T13.Clone();
			SMA4.Name = "SMA4";


			// Each score compares the four lines with strict greater-than, so ties fall through to
			// 0. Fastest above slower all the way down scores +5, and the reverse order at 199
			// scores -5.
			FormulaData P5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5, 0);
			P5.Name = "P5";
            P5.SetAttrs("Width2,PointDot,ColorGreen");
            

			FormulaData Con4a = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4, 0);
			Con4a.Name = "Con4A";


			FormulaData Con4b = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4, 0);
			Con4b.Name = "Con4B";


			FormulaData Con4c = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4, 0);
			Con4c.Name = "Con4C";


			// The three orders summed here are mutually exclusive, so P4 is either 4 or 0; P2, P1,
			// M4, M2 and M1 work the same way.
			FormulaData P4 = Con4a + Con4b + Con4c;
			P4.Name = "P4";
            P4.SetAttrs("Width2,PointDot,ColorGreen");
            

			FormulaData P3 = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 3, 0);
			P3.Name = "P3";
            P3.SetAttrs("Width2,PointDot,ColorGreen");
            

			FormulaData Con2a = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 2, 0);
			Con2a.Name = "Con2A";


			FormulaData Con2b = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 2, 0);
			Con2b.Name = "Con2B";


			FormulaData Con2c = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, 2, 0);
			Con2c.Name = "Con2C";


			FormulaData Con2d = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, 2, 0);
			Con2d.Name = "Con2D";


			FormulaData P2 = Con2a + Con2b + Con2c + Con2d;
			P2.Name = "P2";
            P2.SetAttrs("Width2,PointDot,ColorGreen");
            

			FormulaData Con1a = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, 1, 0);
			Con1a.Name = "Con1A";


			FormulaData Con1b = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, 1, 0);
			Con1b.Name = "Con1B";


			FormulaData P1 = Con1a + Con1b;
			P1.Name = "P1";
            P1.SetAttrs("Width2,PointDot,ColorGreen");
            

			FormulaData M5 = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -5, 0);
			M5.Name = "M5";
            M5.SetAttrs("Width2,PointDot,ColorRed");
            

			FormulaData Conm4a = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -4, 0);
			Conm4a.Name = "ConM4A";


			FormulaData Conm4b = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -4, 0);
			Conm4b.Name = "ConM4B";


			FormulaData Conm4c = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -4, 0);
			Conm4c.Name = "ConM4C";


			FormulaData M4 = Conm4a + Conm4b + Conm4c;
			M4.Name = "M4";
            M4.SetAttrs("Width2,PointDot,ColorRed");
            

			FormulaData M3 = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -3, 0);
			M3.Name = "M3";
            M3.SetAttrs("Width2,PointDot,ColorRed");
            

			FormulaData Conm2a = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -2, 0);
			Conm2a.Name = "ConM2A";


			FormulaData Conm2b = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -2, 0);
			Conm2b.Name = "ConM2B";


			FormulaData Conm2c = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -2, 0);
			Conm2c.Name = "ConM2C";


			FormulaData Conm2d = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -2, 0);
			Conm2d.Name = "ConM2D";


			FormulaData M2 = Conm2a + Conm2b + Conm2c + Conm2d;
			M2.Name = "M2";
            M2.SetAttrs("Width2,PointDot,ColorRed");
            

			FormulaData Conm1a = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -1, 0);
			Conm1a.Name = "ConM1A";


			FormulaData Conm1b = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -1, 0);
			Conm1b.Name = "ConM1B";


			FormulaData M1 = Conm1a + Conm1b;
			M1.Name = "M1";
            M1.SetAttrs("Width2,PointDot,ColorRed");
            

			// At most one term is non-zero, so TD stays within -5..5. For example SMA1 > SMA3 >
			// SMA2 > SMA4 matches only Con4b and gives 4. The orders SMA2 > SMA4 > SMA1 > SMA3 and
			// SMA3 > SMA1 > SMA4 > SMA2 match no term and give 0.
			FormulaData TD = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1;
			TD.Name = "TD";
            TD.SetAttrs("ColorBlack");

			// The period-10 oscillator passes through a 2-bar MA three times in a row; the
			// period-20 one at 267 is smoothed the same way.
			FormulaData aroon10Osc = FormulaBase.MA(FormulaBase.MA(FormulaBase.MA(FML(DP, "AroonOsc(10)[Oscillator]"), 2), 2), 2);
			aroon10Osc.Name = "A1";

			FormulaData aroon20Osc = FormulaBase.MA(FormulaBase.MA(FormulaBase.MA(FML(DP, "AroonOsc(20)[Oscillator]"), 2), 2), 2);
			aroon20Osc.Name = "A2";

			// UP needs the shorter oscillator above both the longer one and zero; DOWN mirrors
			// this, and bars meeting neither are counted by neither.
			FormulaData UP = aroon10Osc > aroon20Osc & aroon10Osc > 0;
			UP.Name = "Up";

			FormulaData DOWN = aroon10Osc < aroon20Osc & aroon10Osc < 0;
			DOWN.Name = "Down";

			// Long when the last UP bar is more recent than the last DOWN bar and the score is
			// positive. For example, UP 2 bars ago, DOWN 7 bars ago and TD = 3 give LE true.
			FormulaData LE = FormulaBase.BARSSINCE(UP) < FormulaBase.BARSSINCE(DOWN) & TD > 0;
			LE.Name = "LE";
			LE.SetAttrs("ColorGreen");
           

			FormulaData SE = FormulaBase.BARSSINCE(DOWN) < FormulaBase.BARSSINCE(UP) & TD < 0;
			SE.Name = "SE";
            SE.SetAttrs("ColorRed");
            
            
			// Shades between 0 and LE on bars where LE holds; SR does the same for SE.
			FormulaData LR = FILLRGN(LE > 0, 0, LE);
			LR.SetAttrs("Brush#50008000");

			FormulaData SR = FILLRGN(SE > 0, 0, SE);
			SR.SetAttrs("Brush#50800000");

			// Shades the 0..1 band on bars where neither entry signal holds.
			FormulaData NULLR = FILLRGN(LE == 0 & SE == 0, 0, 1);
			NULLR.SetAttrs("Brush#501E90FF");


			// Only the two entry series and the three regions are returned, in this order.
			return new FormulaPackage(new FormulaData[]
			{
				LE, SE, LR, SR, NULLR
			}, "");
		}

		public override string LongName
		{
			get
			{
				return "System";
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
