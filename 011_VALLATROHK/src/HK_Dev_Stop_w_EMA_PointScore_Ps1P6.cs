/*
 * Scores how four exponential averages of the bar's mean price are ordered, from +5 for
 * fastest-above-slowest to -5 for the reverse. The sign of that score picks long-side or
 * short-side trailing levels, built from a 20-bar average and standard deviation of the two-bar
 * range. The close is then graded against six such levels, and a single series, Event, is
 * returned. Run must assign DataProvider before any price series such as O, H, L or C is read.
 */
namespace VALLATRO.HK
{
    using JalveVel.Edge;
	using JalveVel.Edge.Scripting;
	using JalveVel.Edge.Scripting.DataProvider;

	[UserCategory("HK")]
	public class HK_Dev_Stop_w_EMA_PointScore_Ps1P6 : FormulaBase
	{
		/// <summary>
		/// These four fields hold the averaging periods and share their names with the parameters
		/// registered in the constructor.
		/// </summary>
		public double N1;
		public double N2;
		public double N3;
		public double N4;
		public HK_Dev_Stop_w_EMA_PointScore_Ps1P6()
		{
			AddParam("N1","18","5","100","", FormulaParamType.Int);
			AddParam("N2","50","20","150","", FormulaParamType.Int);
			AddParam("N3","100","60","200","", FormulaParamType.Int);
			AddParam("N4","200","120","300","", FormulaParamType.Int);
		}
		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;

			//--- formula start.
//------------------------------------------------
			FormulaData Price = (O + H + L + C) / 4;
			Price.Name="Price";

			// Every average is an EMA even though the names say SMA; with the default periods SMA1
			// is the fastest and SMA4 the slowest.
			FormulaData SMA1 = EMA(Price,N1);
			SMA1.Name="SMA1";

			FormulaData SMA2 = EMA(Price,N2);
			SMA2.Name="SMA2";
			

			FormulaData SMA3 = EMA(Price,N3);
			SMA3.Name="SMA3";
			

			FormulaData SMA4 = EMA(Price,N4);
			SMA4.Name="SMA4";


			//<Up sort>

			FormulaData P5 = IF((SMA1 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA4), 5, 0);
			// Each score condition fixes one strict ordering of all four averages, so at most one
			// condition holds on a bar, and any tie scores 0.
			P5.Name = "P5";
			P5.SetAttrs("Width2,PointDot,ColorGreen");

			FormulaData Con4A = IF((SMA1 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA3), 4, 0);
			Con4A.Name = "Con4A";

			FormulaData Con4B = IF((SMA1 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA4), 4, 0);
			Con4B.Name = "Con4B";

			FormulaData Con4C = IF((SMA2 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA4), 4, 0);
			Con4C.Name = "Con4C";

			// The three orderings are mutually exclusive, so this sum is only ever 4 or 0, never 8
			// or 12.
			FormulaData P4 = Con4A + Con4B + Con4C;
			P4.Name = "P4";
			P4.SetAttrs("Width2,PointDot,ColorGreen");

			FormulaData P3 = IF((SMA2 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA3), 3, 0);
			P3.Name = "P3";
			P3.SetAttrs("Width2,PointDot,ColorGreen");

			FormulaData Con2A = IF((SMA1 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA2), 2, 0);
			Con2A.Name = "Con2A";

			FormulaData Con2B = IF((SMA1 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA3), 2, 0);
			Con2B.Name = "Con2B";

			FormulaData Con2C = IF((SMA2 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA4), 2, 0);
			Con2C.Name = "Con2C";

			FormulaData Con2D = IF((SMA3 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA4), 2, 0);
			Con2D.Name = "Con2D";

			FormulaData P2 = Con2A + Con2B + Con2C + Con2D;
			P2.Name = "P2";
			P2.SetAttrs("Width2,PointDot,ColorGreen");

			FormulaData Con1A = IF((SMA1 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA2), 1, 0);
			Con1A.Name = "Con1A";

			FormulaData Con1B = IF((SMA3 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA4), 1, 0);
			Con1B.Name = "Con1B";

			FormulaData P1 = Con1A + Con1B;
			P1.Name = "P1";
			P1.SetAttrs("Width2,PointDot,ColorGreen");
			//</Up sort>

			//<Down sort>
			FormulaData M5 = IF((SMA4 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA1), -5, 0);
			M5.Name = "M5";
			M5.SetAttrs("Width2,PointDot,ColorRed");

			FormulaData ConM4A = IF((SMA3 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA1), -4, 0);
			ConM4A.Name = "ConM4A";

			FormulaData ConM4B = IF((SMA4 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA1), -4, 0);
			ConM4B.Name = "ConM4B";

			FormulaData ConM4C = IF((SMA4 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA2), -4, 0);
			ConM4C.Name = "ConM4C";

			FormulaData M4 = ConM4A + ConM4B + ConM4C;
			M4.Name = "M4";
			M4.SetAttrs("Width2,PointDot,ColorRed");

			FormulaData M3 = IF((SMA3 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA2), -3, 0);
			M3.Name = "M3";
			M3.SetAttrs("Width2,PointDot,ColorRed");

			FormulaData ConM2A = IF((SMA2 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA1), -2, 0);
			ConM2A.Name = "ConM2A";

			FormulaData ConM2B = IF((SMA3 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA1), -2, 0);
			ConM2B.Name = "ConM2B";

			FormulaData ConM2C = IF((SMA4 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA2), -2, 0);
			ConM2C.Name = "ConM2C";

			FormulaData ConM2D = IF((SMA4 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA3), -2, 0);
			ConM2D.Name = "ConM2D";

			FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D;
			M2.Name = "M2";
			M2.SetAttrs("Width2,PointDot,ColorRed");

			FormulaData ConM1A = IF((SMA2 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA1), -1, 0);
			ConM1A.Name = "ConM1A";

			FormulaData ConM1B = IF((SMA4 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA3), -1, 0);
			ConM1B.Name = "ConM1B";

			FormulaData M1 = ConM1A + ConM1B;
			M1.Name = "M1";
			M1.SetAttrs("Width2,PointDot,ColorRed");
			//</Down sort>

			FormulaData Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1;
			// Only one term is nonzero on any bar, so Total is a single score between -5 and 5
			// rather than a real sum; orderings matched by no condition give 0.
			Total.Name="Total";
			Total.SetAttrs("ColorStick,ColorBlack");




			//<Stop loss>

	FormulaData AVTR = MA(HHV(H,2)-LLV(L,2), 20);
	// The true range here is the highest high minus the lowest low over the last two bars,
	// averaged across 20 bars.
	AVTR.Name = "AVTR";

	FormulaData SD = STD(HHV(H,2)-LLV(L,2), 20);
	SD.Name = "SD";

	// A Total of 0 falls into the short branch, since only Total > 0 selects the long side.
	FormulaData SL6 = IF(Total > 0, HHV(H-AVTR-4*SD,20), LLV(L+AVTR+4*SD,20));
	SL6.Name="Val6";
	SL6.SetAttrs("crossdot");

	FormulaData SL5 = IF(Total > 0, HHV(H-AVTR-3*SD,20), LLV(L+AVTR+3*SD,20));
	SL5.Name="Val5";
	SL5.SetAttrs("crossdot");

	FormulaData SL4 = IF(Total > 0, HHV(H-AVTR-2*SD,20), LLV(L+AVTR+2*SD,20));
	SL4.Name="Val4";
	SL4.SetAttrs("crossdot");

	FormulaData SL3 = IF(Total > 0, HHV(H-AVTR-SD,20), LLV(L+AVTR+SD,20));
	SL3.Name="Val3";
	SL3.SetAttrs("crossdot");

	FormulaData SL2 = IF(Total > 0, HHV(H-AVTR,20), LLV(L+AVTR,20));
	SL2.Name="Val2";
	SL2.SetAttrs("crossdot");

	// This is the tightest level, so SL1 sits nearest the price. With H=110, AVTR=3 and SD=1 on a
	// long bar, the candidates are 108 for SL1, 107 for SL2 and 103 for SL6. With L=100 on a short
	// bar, SL1 is 102 and SL6 is 107.
	FormulaData SL1 = IF(Total > 0, HHV(H-AVTR+SD,20), LLV(L+AVTR-SD,20));
	SL1.Name="Val1";
	SL1.SetAttrs("crossdot");

			// PS1 is 6 or -6 only when the close is beyond SL1 in the direction of Total, and 0
			// whenever Total is 0.
			FormulaData PS1 = IF((Total>0) & (C > SL1), 6, IF((Total<0) & (C < SL1), -6, 0));
			PS1.Name = "PS1";

			FormulaData PS2 = IF((Total>0) & (C > SL2), 5, IF((Total<0) & (C < SL2), -5, 0));
			PS2.Name = "PS2";

			FormulaData PS3 = IF((Total>0) & (C > SL3), 4, IF((Total<0) & (C < SL3), -4, 0));
			PS3.Name = "PS3";

			FormulaData PS4 = IF((Total>0) & (C > SL4), 3, IF((Total<0) & (C < SL4), -3, 0));
			PS4.Name = "PS4";

			FormulaData PS5 = IF((Total>0) & (C > SL5), 2, IF((Total<0) & (C < SL5), -2, 0));
			PS5.Name = "PS5";

			FormulaData PS6 = IF((Total>0) & (C > SL6), 1, IF((Total<0) & (C < SL6), -1, 0));
			PS6.Name = "PS6";

			//</Stop loss>

			FormulaData Event = (PS1 == 6) & NOT(REF(PS1,1) == 6);
			// Event is true only on the first bar of a run where PS1 equals 6, because REF
			// compares it with the previous bar's value.
			Event.Name = "Event";
			//--- formula end.

			FormulaData[] exitFD = { Event };
			// Event is the only output series, so none of the scores or stop levels are plotted by
			// this package.
			return new FormulaPackage(exitFD, "");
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
