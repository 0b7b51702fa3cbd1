/*
 * Scores how four exponential averages of each bar's mean price are stacked and, on bars where
 * that score is negative, flags a close crossing above a volatility stop that sits over recent
 * lows. Run builds everything in one pass: the averages, a score for each ordering pattern, their
 * sum Total, a range-based spread, six stop lines, then Event, the only series returned. The
 * period fields N1 to N4 set the four average lengths.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;


using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
  [UserCategory("HK")]

public class HK_Dev_Stop_w_EMA_Rank_XAV5_Bear_Trend:FormulaBase
	{

	  /// <summary>
	  /// Period of the first average; N2, N3 and N4 set the other three, defaulting to 5, 20, 60
	  /// and 120 bars.
	  /// </summary>
	  public double N1;

	  public double N2;

	  public double N3;

	  public double N4;

		public HK_Dev_Stop_w_EMA_Rank_XAV5_Bear_Trend()
		{
			// The string arguments read as default, lower bound and upper bound, so N1 defaults to
			// 5 within 2 to 200.
			AddParam("N1", "5", "2", "200", "", FormulaParamType.Integer);
			AddParam("N2", "20", "4", "250", "", FormulaParamType.Integer);
			AddParam("N3", "60", "8", "300", "", FormulaParamType.Integer);
			AddParam("N4", "120", "16", "350", "", FormulaParamType.Integer);
		}
		public override FormulaPackage Run(IDataProvider DP)
		{
						// Assigned before O, H, L and C are read so every series below comes from
						// this provider's bars.
						DataProvider = DP;
		// Mean of open, high, low and close, e.g. (10+12+9+11)/4 = 10.5.
		FormulaData Price=(O+H+L+C)/4;
		Price.Name="Price";
		// Despite the SMA names, all four lines are exponential averages of Price.
		FormulaData SMA1= EMA(Price,N1);
		SMA1.Name="SMA1";
		FormulaData SMA2= EMA(Price,N2);
		SMA2.Name="SMA2";
		FormulaData SMA3= EMA(Price,N3);
		SMA3.Name="SMA3";
		FormulaData SMA4= EMA(Price,N4);
		SMA4.Name="SMA4";
		// Each IF tests one strict descending order of the four averages, so at most one pattern
		// holds on a bar, and two equal averages fail every test.
		FormulaData P5= IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4,5,0);
		P5.Name="P5";
		P5.SetAttrs("Width2,PointDot,ColorGreen");
		FormulaData Con4A= IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3,4,0);
		Con4A.Name="Con4A";
		FormulaData Con4B= IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4,4,0);
		Con4B.Name="Con4B";
		FormulaData Con4C= IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4,4,0);
		Con4C.Name="Con4C";
		// The orderings that share a score exclude one another, so the sum is either that score or
		// 0.
		FormulaData P4= Con4A + Con4B + Con4C;
		P4.Name="P4";
		P4.SetAttrs("Width2,PointDot,ColorGreen");
		FormulaData P3= IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3,3,0);
		P3.Name="P3";
		P3.SetAttrs("Width2,PointDot,ColorGreen");
		FormulaData Con2A= IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2,2,0);
		Con2A.Name="Con2A";
		FormulaData Con2B= IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3,2,0);
		Con2B.Name="Con2B";
		FormulaData Con2C= IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4,2,0);
		Con2C.Name="Con2C";
		FormulaData Con2D= IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4,2,0);
		Con2D.Name="Con2D";
		FormulaData P2= Con2A + Con2B + Con2C + Con2D;
		P2.Name="P2";
		P2.SetAttrs("Width2,PointDot,ColorGreen");
		FormulaData Con1A= IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2,1,0);
		Con1A.Name="Con1A";
		FormulaData Con1B= IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4,1,0);
		Con1B.Name="Con1B";
		FormulaData P1= Con1A + Con1B;
		P1.Name="P1";
		P1.SetAttrs("Width2,PointDot,ColorGreen");
		// Negative scores mirror the positive ones; the fully reversed order, SMA4 down to SMA1,
		// scores -5.
		FormulaData M5= IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1,-5,0);
		M5.Name="M5";
		M5.SetAttrs("Width2,PointDot,ColorRed");
		FormulaData ConM4A= IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1,-4,0);
		ConM4A.Name="ConM4A";
		FormulaData ConM4B= IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1,-4,0);
		ConM4B.Name="ConM4B";
		FormulaData ConM4C= IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2,-4,0);
		ConM4C.Name="ConM4C";
		FormulaData M4= ConM4A + ConM4B + ConM4C;
		M4.Name="M4";
		M4.SetAttrs("Width2,PointDot,ColorRed");
		FormulaData M3= IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2,-3,0);
		M3.Name="M3";
		M3.SetAttrs("Width2,PointDot,ColorRed");
		FormulaData ConM2A= IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1,-2,0);
		ConM2A.Name="ConM2A";
		FormulaData ConM2B= IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1,-2,0);
		ConM2B.Name="ConM2B";
		FormulaData ConM2C= IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2,-2,0);
		ConM2C.Name="ConM2C";
		FormulaData ConM2D= IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3,-2,0);
		ConM2D.Name="ConM2D";
		FormulaData M2= ConM2A + ConM2B + ConM2C + ConM2D;
		M2.Name="M2";
		M2.SetAttrs("Width2,PointDot,ColorRed");
		FormulaData ConM1A= IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1,-1,0);
		ConM1A.Name="ConM1A";
		FormulaData ConM1B= IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3,-1,0);
		ConM1B.Name="ConM1B";
		FormulaData M1= ConM1A + ConM1B;
		M1.Name="M1";
		M1.SetAttrs("Width2,PointDot,ColorRed");
		// Total lies in -5 to 5: 22 of the 24 orderings carry a score, while SMA2>SMA4>SMA1>SMA3
		// and SMA3>SMA1>SMA4>SMA2 leave it at 0.
		FormulaData Total= P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1;
		Total.Name="Total";
		Total.SetAttrs("ColorStick,ColorBlack");
		// 20-bar average of the two-bar range, the highest high of the current and previous bar
		// minus their lowest low; SD is its 20-bar standard deviation.
		FormulaData AVTR= MA(HHV(H,2)-LLV(L,2),20);
		AVTR.Name="AVTR";
		FormulaData SD= STD(HHV(H,2)-LLV(L,2),20);
		SD.Name="SD";
		// A positive Total picks a line under the highs, the 20-bar highest of H minus AVTR minus
		// a multiple of SD; otherwise, including a Total of 0, it picks a line over the lows, the
		// 20-bar lowest of L plus the same offset. Val6 to Val1 use multiples 4, 3, 2, 1, 0 and
		// -1.
		FormulaData Val6= IF((Total > 0), HHV(H - AVTR - 4 * SD, 20), LLV(L + AVTR + 4 * SD, 20));
		Val6.Name="Val6";
		Val6.SetAttrs("crossdot");
		// Bearish example: L 90, AVTR 2 and SD 0.5 give 90 + 2 + 1.5 = 93.5 on that bar, and Val5
		// is the lowest such value across 20 bars.
		FormulaData Val5= IF((Total > 0), HHV(H - AVTR - 3 * SD, 20), LLV(L + AVTR + 3 * SD, 20));
		Val5.Name="Val5";
		Val5.SetAttrs("crossdot");
		FormulaData Val4= IF((Total > 0), HHV(H - AVTR - 2 * SD, 20), LLV(L + AVTR + 2 * SD, 20));
		Val4.Name="Val4";
		Val4.SetAttrs("crossdot");
		FormulaData Val3= IF((Total > 0), HHV(H - AVTR - SD, 20), LLV(L + AVTR + SD, 20));
		Val3.Name="Val3";
		Val3.SetAttrs("crossdot");
		FormulaData Val2= IF((Total > 0), HHV(H - AVTR, 20), LLV(L + AVTR, 20));
		Val2.Name="Val2";
		Val2.SetAttrs("crossdot");
		FormulaData Val1= IF((Total > 0), HHV(H - AVTR + SD, 20), LLV(L + AVTR - SD, 20));
		Val1.Name="Val1";
		Val1.SetAttrs("crossdot");
		// With a negative score Val5 is the upper line built from lows, so this fires when the
		// close crosses above that line.
		FormulaData Event= Total < 0 & CROSSABOVE(C,Val5);
		Event.Name="Event";
		Event.SetAttrs("ColorGreen");
		
			  // Only Event is handed back to the caller.
			  return new FormulaPackage(new FormulaData[] { Event }, "");
		}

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
