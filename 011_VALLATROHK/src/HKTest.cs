/*
 * Both classes build the same stack of ten Connors-style RSI blends from closing prices and differ
 * only in the event series they return. Each Run first binds the data provider. It then pairs a
 * price RSI with a streak RSI at ten periods and averages each pair with one shared 100-bar
 * percent rank of the one-bar percent change. Each blend becomes a 0/1 flag at the 50 level, the
 * flags are summed into a 0 to 100 score, and the score is averaged over 3 bars. Only a
 * cross-below series is packaged and returned.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;



namespace VALLATRO.HK
{
	//----------Oracle_Bands_Connors_RSI-3_Thru_30_XB50-------------//

	[UserCategory("HK")]
	public class HK_Oracle_Bands_Connors_RSI_3_Thru_30_XB50 : FormulaBase
	{

		/// <summary>
		/// The long name matches the single output series built in Run.
		/// </summary>
		public override string LongName
		{
			get { return "Event"; }
		}


		public override string Description
		{
			get { return ""; }
		}


		public HK_Oracle_Bands_Connors_RSI_3_Thru_30_XB50()
		{
		}


		public override FormulaPackage Run(IDataProvider DP)
		{
			// The provider is stored before any series is built, so every series below comes from
			// the bars passed in this call.
			this.DataProvider = DP;




			// Price RSI periods run 3 to 30 in steps of 3, and streak RSI periods run 2, 3, then 6
			// to 27 in steps of 3. Each price RSI is later paired with the streak RSI declared
			// right after it, not with the one whose name shares its number.
			FormulaData RSI5 = RSI(C, 3);
			RSI5.Name = "RSI5";

			FormulaData RSISTREAK3 = RSI(STREAK(C), 2);
			RSISTREAK3.Name = "RSISTREAK3";

			FormulaData RSI10 = RSI(C, 6);
			RSI10.Name = "RSI10";

			FormulaData RSISTREAK5 = RSI(STREAK(C), 3);
			RSISTREAK5.Name = "RSISTREAK5";

			FormulaData RSI15 = RSI(C, 9);
			RSI15.Name = "RSI15";

			FormulaData RSISTREAK10 = RSI(STREAK(C), 6);
			RSISTREAK10.Name = "RSISTREAK10";

			FormulaData RSI20 = RSI(C, 12);
			RSI20.Name = "RSI20";

			FormulaData RSISTREAK15 = RSI(STREAK(C), 9);
			RSISTREAK15.Name = "RSISTREAK15";

			FormulaData RSI25 = RSI(C, 15);
			RSI25.Name = "RSI25";

			FormulaData RSISTREAK20 = RSI(STREAK(C), 12);
			RSISTREAK20.Name = "RSISTREAK20";

			FormulaData RSI30 = RSI(C, 18);
			RSI30.Name = "RSI30";

			FormulaData RSISTREAK25 = RSI(STREAK(C), 15);
			RSISTREAK25.Name = "RSISTREAK25";

			FormulaData RSI35 = RSI(C, 21);
			RSI35.Name = "RSI35";

			FormulaData RSISTREAK30 = RSI(STREAK(C), 18);
			RSISTREAK30.Name = "RSISTREAK30";

			FormulaData RSI40 = RSI(C, 24);
			RSI40.Name = "RSI40";

			FormulaData RSISTREAK35 = RSI(STREAK(C), 21);
			RSISTREAK35.Name = "RSISTREAK35";

			FormulaData RSI45 = RSI(C, 27);
			RSI45.Name = "RSI45";

			FormulaData RSISTREAK40 = RSI(STREAK(C), 24);
			RSISTREAK40.Name = "RSISTREAK40";

			FormulaData RSI50 = RSI(C, 30);
			RSI50.Name = "RSI50";

			FormulaData RSISTREAK45 = RSI(STREAK(C), 27);
			RSISTREAK45.Name = "RSISTREAK45";

			// Percent change of the close against the previous bar; closes of 50 then 51 give 100
			// * 1 / 50 = 2.
			FormulaData PCTCHG = (100 * (C - REF(C, 1))) / REF(C, 1);
			PCTCHG.Name = "PCTCHG";

			// One rank series over a 100-bar window is shared by all ten blends, so changing this
			// window shifts every blend at once.
			FormulaData PRANK = PCTRANK(PCTCHG, 100);
			PRANK.Name = "PRANK";

			// Each blend is the plain mean of its three parts; parts of 70, 50 and 60 give 60.
			FormulaData CONNORSRSI5 = (RSI5 + RSISTREAK3 + PRANK) / 3;
			CONNORSRSI5.Name = "CONNORSRSI5";

			FormulaData CONNORSRSI10 = (RSI10 + RSISTREAK5 + PRANK) / 3;
			CONNORSRSI10.Name = "CONNORSRSI10";

			FormulaData CONNORSRSI15 = (RSI15 + RSISTREAK10 + PRANK) / 3;
			CONNORSRSI15.Name = "CONNORSRSI15";

			FormulaData CONNORSRSI20 = (RSI20 + RSISTREAK15 + PRANK) / 3;
			CONNORSRSI20.Name = "CONNORSRSI20";

			FormulaData CONNORSRSI25 = (RSI25 + RSISTREAK20 + PRANK) / 3;
			CONNORSRSI25.Name = "CONNORSRSI25";

			FormulaData CONNORSRSI30 = (RSI30 + RSISTREAK25 + PRANK) / 3;
			CONNORSRSI30.Name = "CONNORSRSI30";

			FormulaData CONNORSRSI35 = (RSI35 + RSISTREAK30 + PRANK) / 3;
			CONNORSRSI35.Name = "CONNORSRSI35";

			FormulaData CONNORSRSI40 = (RSI40 + RSISTREAK35 + PRANK) / 3;
			CONNORSRSI40.Name = "CONNORSRSI40";

			FormulaData CONNORSRSI45 = (RSI45 + RSISTREAK40 + PRANK) / 3;
			CONNORSRSI45.Name = "CONNORSRSI45";

			FormulaData CONNORSRSI50 = (RSI50 + RSISTREAK45 + PRANK) / 3;
			CONNORSRSI50.Name = "CONNORSRSI50";

			// The threshold is inclusive, so a blend of exactly 50 sets the flag to 1.
			FormulaData A5 = IF(CONNORSRSI5 >= 50, 1, 0);
			A5.Name = "A5";

			FormulaData A10 = IF(CONNORSRSI10 >= 50, 1, 0);
			A10.Name = "A10";

			FormulaData A15 = IF(CONNORSRSI15 >= 50, 1, 0);
			A15.Name = "A15";

			FormulaData A20 = IF(CONNORSRSI20 >= 50, 1, 0);
			A20.Name = "A20";

			FormulaData A25 = IF(CONNORSRSI25 >= 50, 1, 0);
			A25.Name = "A25";

			FormulaData A30 = IF(CONNORSRSI30 >= 50, 1, 0);
			A30.Name = "A30";

			FormulaData A35 = IF(CONNORSRSI35 >= 50, 1, 0);
			A35.Name = "A35";

			FormulaData A40 = IF(CONNORSRSI40 >= 50, 1, 0);
			A40.Name = "A40";

			FormulaData A45 = IF(CONNORSRSI45 >= 50, 1, 0);
			A45.Name = "A45";

			FormulaData A50 = IF(CONNORSRSI50 >= 50, 1, 0);
			A50.Name = "A50";

			// Ten 0/1 flags times 10 give a score from 0 to 100 in steps of 10; seven blends at or
			// above 50 give 70.
			FormulaData Total= (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
			Total.Name = "Total";
			Total.SetAttrs( "width2,ColorBlack");


			// The 3-bar average of the score; scores of 80, 70 and 60 average to 70.
			FormulaData TotalA = MA(Total, 3);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");

			// Event marks bars where the score crosses under the fixed 50 level.
			FormulaData Event = CROSSBELOW(Total,50);
			Event.Name = "Event";
			Event.SetAttrs("ColorRed");


			// Only the Event series goes into the returned package; the other series feed into it.
			return new FormulaPackage(new FormulaData[] { Event }, "");
		}
	}

	//----------Oracle_Bands_Connors_RSI-3_Thru_30_XBS-------------//

	[UserCategory("HK")]
	public class HK_Oracle_Bands_Connors_RSI_3_Thru_30_XBS : FormulaBase
	{

		public override string LongName
		{
			get { return "Event"; }
		}

		public override string Description
		{
			get { return ""; }
		}

		public HK_Oracle_Bands_Connors_RSI_3_Thru_30_XBS()
		{
		}

		/// <summary>
		/// The pipeline matches the class above step for step up to the score and its average.
		/// Edits to the blend stack have to be made in both classes to keep their scores equal.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;




			FormulaData RSI5 = RSI(C, 3);
			RSI5.Name = "RSI5";

			FormulaData RSISTREAK3 = RSI(STREAK(C), 2);
			RSISTREAK3.Name = "RSISTREAK3";

			FormulaData RSI10 = RSI(C, 6);
			RSI10.Name = "RSI10";

			FormulaData RSISTREAK5 = RSI(STREAK(C), 3);
			RSISTREAK5.Name = "RSISTREAK5";

			FormulaData RSI15 = RSI(C, 9);
			RSI15.Name = "RSI15";

			FormulaData RSISTREAK10 = RSI(STREAK(C), 6);
			RSISTREAK10.Name = "RSISTREAK10";

			FormulaData RSI20 = RSI(C, 12);
			RSI20.Name = "RSI20";

			FormulaData RSISTREAK15 = RSI(STREAK(C), 9);
			RSISTREAK15.Name = "RSISTREAK15";

			FormulaData RSI25 = RSI(C, 15);
			RSI25.Name = "RSI25";

			FormulaData RSISTREAK20 = RSI(STREAK(C), 12);
			RSISTREAK20.Name = "RSISTREAK20";

			FormulaData RSI30 = RSI(C, 18);
			RSI30.Name = "RSI30";

			FormulaData RSISTREAK25 = RSI(STREAK(C), 15);
			RSISTREAK25.Name = "RSISTREAK25";

			FormulaData RSI35 = RSI(C, 21);
			RSI35.Name = "RSI35";

			FormulaData RSISTREAK30 = RSI(STREAK(C), 18);
			RSISTREAK30.Name = "RSISTREAK30";

			FormulaData RSI40 = RSI(C, 24);
			RSI40.Name = "RSI40";

			FormulaData RSISTREAK35 = RSI(STREAK(C), 21);
			RSISTREAK35.Name = "RSISTREAK35";

			FormulaData RSI45 = RSI(C, 27);
			RSI45.Name = "RSI45";

			FormulaData RSISTREAK40 = RSI(STREAK(C), 24);
			RSISTREAK40.Name = "RSISTREAK40";

			FormulaData RSI50 = RSI(C, 30);
			RSI50.Name = "RSI50";

			FormulaData RSISTREAK45 = RSI(STREAK(C), 27);
			RSISTREAK45.Name = "RSISTREAK45";

			FormulaData PCTCHG = (100 * (C - REF(C, 1))) / REF(C, 1);
			PCTCHG.Name = "PCTCHG";

			FormulaData PRANK = PCTRANK(PCTCHG, 100);
			PRANK.Name = "PRANK";

			FormulaData CONNORSRSI5 = (RSI5 + RSISTREAK3 + PRANK) / 3;
			CONNORSRSI5.Name = "CONNORSRSI5";

			FormulaData CONNORSRSI10 = (RSI10 + RSISTREAK5 + PRANK) / 3;
			CONNORSRSI10.Name = "CONNORSRSI10";

			FormulaData CONNORSRSI15 = (RSI15 + RSISTREAK10 + PRANK) / 3;
			CONNORSRSI15.Name = "CONNORSRSI15";

			FormulaData CONNORSRSI20 = (RSI20 + RSISTREAK15 + PRANK) / 3;
			CONNORSRSI20.Name = "CONNORSRSI20";

			FormulaData CONNORSRSI25 = (RSI25 + RSISTREAK20 + PRANK) / 3;
			CONNORSRSI25.Name = "CONNORSRSI25";

			FormulaData CONNORSRSI30 = (RSI30 + RSISTREAK25 + PRANK) / 3;
			CONNORSRSI30.Name = "CONNORSRSI30";

			FormulaData CONNORSRSI35 = (RSI35 + RSISTREAK30 + PRANK) / 3;
			CONNORSRSI35.Name = "CONNORSRSI35";

			FormulaData CONNORSRSI40 = (RSI40 + RSISTREAK35 + PRANK) / 3;
			CONNORSRSI40.Name = "CONNORSRSI40";

			FormulaData CONNORSRSI45 = (RSI45 + RSISTREAK40 + PRANK) / 3;
			CONNORSRSI45.Name = "CONNORSRSI45";

			FormulaData CONNORSRSI50 = (RSI50 + RSISTREAK45 + PRANK) / 3;
			CONNORSRSI50.Name = "CONNORSRSI50";

			FormulaData A5 = IF(CONNORSRSI5 >= 50, 1, 0);
			A5.Name = "A5";

			FormulaData A10 = IF(CONNORSRSI10 >= 50, 1, 0);
			A10.Name = "A10";

			FormulaData A15 = IF(CONNORSRSI15 >= 50, 1, 0);
			A15.Name = "A15";

			FormulaData A20 = IF(CONNORSRSI20 >= 50, 1, 0);
			A20.Name = "A20";

			FormulaData A25 = IF(CONNORSRSI25 >= 50, 1, 0);
			A25.Name = "A25";

			FormulaData A30 = IF(CONNORSRSI30 >= 50, 1, 0);
			A30.Name = "A30";

			FormulaData A35 = IF(CONNORSRSI35 >= 50, 1, 0);
			A35.Name = "A35";

			FormulaData A40 = IF(CONNORSRSI40 >= 50, 1, 0);
			A40.Name = "A40";

			FormulaData A45 = IF(CONNORSRSI45 >= 50, 1, 0);
			A45.Name = "A45";

			FormulaData A50 = IF(CONNORSRSI50 >= 50, 1, 0);
			A50.Name = "A50";

			FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
			Total.Name = "Total";
			Total.SetAttrs( "width2,ColorBlack");


			FormulaData TotalA = MA(Total, 3);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");

			// Here the score is compared with its own 3-bar average rather than a fixed level. For
			// example, scores of 80, 60, 50 give an average near 63, which puts the score below
			// it.
			FormulaData Event = CROSSBELOW(Total,TotalA);
			Event.Name = "Event";
			Event.SetAttrs("ColorRed");





			// Same single-series package as the class above, with an empty string as the second
			// argument.
			return new FormulaPackage(new FormulaData[] { Event }, "");

		}
	}
}
