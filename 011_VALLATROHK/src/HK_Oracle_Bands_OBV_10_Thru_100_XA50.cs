/*
 * Builds an on-balance volume line and compares it with ten simple moving averages of itself,
 * taken over 10 to 100 bars. It counts how many averages the line sits at or above and scales that
 * count into a 0 to 100 score. The single returned series flags bars where the score rises through
 * the fixed level 50. Each series reads only ones built before it, so their order must hold.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
	/// <summary>Custom Script: HK_Oracle_Bands_OBV_10_Thru_100_XA50</summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_OBV_10_Thru_100_XA50 : FormulaBase
	{

		public HK_Oracle_Bands_OBV_10_Thru_100_XA50() : base()
		{
		}

		///<summary>
		///called by internal of jalvevel
		///</summary>
		public override FormulaPackage Run(IDataProvider DP)
		{

			// Setup the data
			base.DataProvider = DP;


			//{ON BALANCE VOLUME INDICATOR}

			FormulaData OBVC;
			// Volume counts positive on an up close, negative on a down close and zero on an
			// unchanged close against the previous bar. The 0 period makes SUM keep a running
			// total. Up, flat and down closes on volume 100 each step by +100, 0 and -100.
			OBVC = SUM(IF(CLOSE > REF(CLOSE, 1), VOL, IF(CLOSE < REF(CLOSE, 1), -VOL, 0)), 0);
			OBVC.Name = "OBV";
			OBVC.SetAttrs("Width2");
			FormulaData L5M;
			// Periods rise from 10 to 100 in steps of 10. The names M5 to M50 are kept as given.
			L5M = MA(OBVC,10);
			L5M.Name = "M5";
			FormulaData L10M;
			L10M = MA(OBVC,20);
			L10M.Name = "M10";
			FormulaData L15M;
			L15M = MA(OBVC,30);
			L15M.Name = "M15";
			FormulaData L20M;
			L20M = MA(OBVC,40);
			L20M.Name = "M20";
			FormulaData L25M;
			L25M = MA(OBVC,50);
			L25M.Name = "M25";
			FormulaData L30M;
			L30M = MA(OBVC,60);
			L30M.Name = "M30";
			FormulaData L35M;
			L35M = MA(OBVC,70);
			L35M.Name = "M35";
			FormulaData L40M;
			L40M = MA(OBVC,80);
			L40M.Name = "M40";
			FormulaData L45M;
			L45M = MA(OBVC,90);
			L45M.Name = "M45";
			FormulaData L50M;
			L50M = MA(OBVC,100);
			L50M.Name = "M50";
			FormulaData W5A;
			// The flag is 1 when OBV is at or above the average, so a tie counts as above.
			W5A = IF(OBVC >= L5M,1,0);
			W5A.Name = "A5";
			FormulaData W10A;
			W10A = IF(OBVC >= L10M,1,0);
			W10A.Name = "A10";
			FormulaData W15A;
			W15A = IF(OBVC >= L15M,1,0);
			W15A.Name = "A15";
			FormulaData W20A;
			W20A = IF(OBVC >= L20M,1,0);
			W20A.Name = "A20";
			FormulaData W25A;
			W25A = IF(OBVC >= L25M,1,0);
			W25A.Name = "A25";
			FormulaData W30A;
			W30A = IF(OBVC >= L30M,1,0);
			W30A.Name = "A30";
			FormulaData W35A;
			W35A = IF(OBVC >= L35M,1,0);
			W35A.Name = "A35";
			FormulaData W40A;
			W40A = IF(OBVC >= L40M,1,0);
			W40A.Name = "A40";
			FormulaData W45A;
			W45A = IF(OBVC >= L45M,1,0);
			W45A.Name = "A45";
			FormulaData W50A;
			W50A = IF(OBVC >= L50M,1,0);
			W50A.Name = "A50";
			FormulaData L50T;
			// Ten 0/1 flags times 10 give 0 to 100 in steps of 10. Five flags set gives exactly
			// 50.
			L50T = (W5A + W10A + W15A + W20A + W25A + W30A + W35A + W40A + W45A + W50A) * 10;
			L50T.Name = "Total";
			L50T.SetAttrs("Width2,ColorBlack");
			FormulaData Z10A;
			Z10A = MA(L50T,3);
			Z10A.Name = "TotalA";
			Z10A.SetAttrs("Width2,ColorRed");
			FormulaData PDR;
			// Total only takes multiples of 10, so crossing above 50 means reaching 60 or more.
			// Moving from 40 to 60 sets Event.
			PDR = CROSSABOVE(L50T,50);
			PDR.Name = "Event";
			PDR.SetAttrs("width2,colorGreen");

			// Only Event is returned, with an empty second argument.
			return new FormulaPackage(new FormulaData[] {PDR},"");
		}

		//public PLUGIN LONG OVERRIDE: LONG NAME, displayed if ( this plugin is a formula any edge formua
		public override string LongName { get { return "Event"; } }

		//public PLUGIN OVERRIDE: DESCRIPTION used as a tool tip
		public override string Description { get { return "" ; } }
	}
}
