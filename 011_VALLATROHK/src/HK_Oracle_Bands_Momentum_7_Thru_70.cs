/*
 * Measures the close against the closes 7, 14, 21 and so on up to 70 bars back. Each of the ten
 * results becomes a 1 or 0 flag, and the flags are summed into a score from 0 to 100 that is
 * plotted with its 3-bar average. Eleven fixed levels from 100 down to 0, spaced 10 apart, split
 * the pane into ten strips, one for each lookback. Each strip is shaded with one brush on bars
 * where its flag is 1 and with the other brush where it is 0. The longest lookback is in the top
 * strip and the shortest in the bottom strip.
 */
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
	[JalveVel.Edge.UserCategory("HK")]
	public class HK_Oracle_Bands_Momentum_7_Thru_70:FormulaBase
	{
		public HK_Oracle_Bands_Momentum_7_Thru_70()
		{
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			// The provider is assigned before any series is built, so CLOSE and everything derived
			// from it below are computed over the bars of DP.
			base.DataProvider = DP;

			// The number in each name is not the lookback: MTM5 looks back 7 bars and MTMn looks
			// back 7·n/5 bars, up to 70 for MTM50. For example, a close of 105 now against 100
			// seven bars ago gives MTM5 = 5.
			var MTM5 =CLOSE- REF(CLOSE,7);
			MTM5.Name="MTM5";
			var MTM10 =CLOSE- REF(CLOSE,14);
			MTM10.Name="MTM10";
			var MTM15 =CLOSE- REF(CLOSE,21);
			MTM15.Name="MTM15";
			var MTM20 =CLOSE- REF(CLOSE,28);
			MTM20.Name="MTM20";
			var MTM25 =CLOSE- REF(CLOSE,35);
			MTM25.Name="MTM25";
			var MTM30 =CLOSE- REF(CLOSE,42);
			MTM30.Name="MTM30";
			var MTM35 =CLOSE- REF(CLOSE,49);
			MTM35.Name="MTM35";
			var MTM40 =CLOSE- REF(CLOSE,56);
			MTM40.Name="MTM40";
			var MTM45 =CLOSE- REF(CLOSE,63);
			MTM45.Name="MTM45";
			var MTM50 =CLOSE- REF(CLOSE,70);
			MTM50.Name="MTM50";

			// The test is >= 0, so a close equal to the earlier close counts as up and gives 1.
			var A5 = IF((MTM5>=0), 1,0);
			A5.Name="A5";
			var A10 = IF((MTM10>=0), 1,0);
			A10.Name="A10";
			var A15 = IF((MTM15>=0), 1,0);
			A15.Name="A15";
			var A20 = IF((MTM20>=0), 1,0);
			A20.Name="A20";
			var A25 = IF((MTM25>=0), 1,0);
			A25.Name="A25";
			var A30 = IF((MTM30>=0), 1,0);
			A30.Name="A30";
			var A35 = IF((MTM35>= 0), 1,0);
			A35.Name="A35";
			var A40 = IF((MTM40>=0), 1,0);
			A40.Name="A40";
			var A45 = IF((MTM45>=0), 1,0);
			A45.Name="A45";
			var A50 = IF((MTM50>=0), 1,0);
			A50.Name="A50";
			// Each flag adds 10, so Total moves in steps of 10 from 0 to 100. For example, seven
			// up flags give 70.
			var Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10;
			Total.Name= "Total";
			Total.SetAttrs("Width2,ColorBlack");

			// Averaging Total over 3 bars gives a smoother line that trails Total.
			var TotalA = MA(Total,3);
			TotalA.Name="TotalA";
			TotalA.SetAttrs("Width2,ColorRed");

			// With the range 0 to 110 split into 11 parts, every band is 10 units apart.
			FormulaData width=11;
			width.Name="width";
			FormulaData LowestLevel=0;
			LowestLevel.Name="lowest";
			FormulaData HighestLevel=110;
			HighestLevel.Name="highest";

			// (110 − 0) / 11 = 10.
			var BandWidth=(HighestLevel-LowestLevel)/width;
			BandWidth.Name="BandWidth";

			// Each band is built from the one before it, so they must be computed in this order:
			// band1 = 100, band2 = 90, and so on down to band11 = 0.
			var band1=HighestLevel-BandWidth;
			band1.Name="band1";
			band1.SetAttrs("Width2,ColorBlack");

			var band2 =band1-BandWidth;
			band2.Name="band2";
			band2.SetAttrs("Width2,ColorBlack");

			var band3 =band2-BandWidth;
			band3.Name="band3";
			band3.SetAttrs("Width2,ColorBlack");

			var band4 =band3-BandWidth;
			band4.Name="band4";
			band4.SetAttrs("Width2,ColorBlack");

			var band5 =band4-BandWidth;
			band5.Name="band5";
			band5.SetAttrs("Width2,ColorBlack");

			var band6 =band5-BandWidth;
			band6.Name="band6";
			band6.SetAttrs("Width2,ColorBlack");

			var band7 =band6-BandWidth;
			band7.Name="band7";
			band7.SetAttrs("Width2,ColorBlack");

			var band8 =band7-BandWidth;
			band8.Name="band8";
			band8.SetAttrs("Width2,ColorBlack");

			var band9 =band8-BandWidth;
			band9.Name="band9";
			band9.SetAttrs("Width2,ColorBlack");

			var band10=band9-BandWidth;
			band10.Name="band10";
			band10.SetAttrs("Width2,ColorBlack");

			var band11=band10-BandWidth;
			band11.Name="band11";
			band11.SetAttrs("Width2,ColorBlack");

			// The two tracks always bound the same strip, here 90 to 100. The flag only decides
			// which track takes the upper edge: with A50 == 1, track1 is 100 and track2 is 90, and
			// with A50 == 0 they are swapped.
			var track1_AR50 = IF(A50==1, band1,band2);
			track1_AR50.Name="track1_AR50";
			track1_AR50.SetAttrs("width2,ColorBlack");

			var track2_AR50=IF(A50==1, band2,band1);
			track2_AR50.Name="track2_AR50";
			track2_AR50.SetAttrs("width2,ColorBlack");

			// This fill and the next use opposite conditions, so on each bar the strip is filled
			// by exactly one of the two brushes.
			var AR50 =FILLRGN(A50==1,track1_AR50,track2_AR50);

			AR50.SetAttrs("Brush#70008000");
			var AR50a =FILLRGN(A50==0,track1_AR50,track2_AR50);
			AR50a.SetAttrs("Brush#70800000");

			// The same pattern is repeated one strip lower for each shorter lookback. A45 uses 80
			// to 90, A40 uses 70 to 80, and so on.
			var track1_AR45=IF(A45==1, band2,band3);
			track1_AR45.Name="track1_AR45";
			track1_AR45.SetAttrs("width2,ColorBlack");

			var track2_AR45=IF(A45==1, band3,band2);
			track2_AR45.Name="track2_AR45";
			track2_AR45.SetAttrs("width2,ColorBlack");

			var AR45=FILLRGN(A45==1,track1_AR45,track2_AR45);
			AR45.SetAttrs("Brush#70008000");

			var AR45a=FILLRGN(A45==0,track1_AR45,track2_AR45);
			AR45a.SetAttrs("Brush#70800000");
			var track1_AR40=IF(A40==1, band3,band4);
			track1_AR40.Name="track1_AR40";
			track1_AR40.SetAttrs("width2,ColorBlack");

			var track2_AR40=IF(A40==1, band4,band3);
			track2_AR40.Name="track2_AR40";
			track2_AR40.SetAttrs("width2,ColorBlack");

			var AR40 =FILLRGN(A40==1,track1_AR40,track2_AR40);
			AR40.SetAttrs("Brush#70008000");

			var AR40a=FILLRGN(A40==0,track1_AR40,track2_AR40);
			AR40a.SetAttrs("Brush#70800000");

			var track1_AR35 =IF(A35==1, band4,band5);
			track1_AR35.Name="track1_AR35";
			track1_AR35.SetAttrs("width2,ColorBlack");

			var track2_AR35=IF(A35==1, band5,band4);
			track2_AR35.Name="track2_AR35";
			track2_AR35.SetAttrs("width2,ColorBlack");

			var AR35=FILLRGN(A35==1, track1_AR35,track2_AR35);
			AR35.SetAttrs("Brush#70008000");
			var AR35a=FILLRGN(A35==0, track1_AR35,track2_AR35);
			AR35a.SetAttrs("Brush#70800000");

			var track1_AR30=IF(A30==1, band5,band6);
			track1_AR30.Name="track1_AR30";
			track1_AR30.SetAttrs("width2,ColorBlack");

			var track2_AR30=IF(A30==1, band6,band5);
			track2_AR30.Name="track2_AR30";
			track2_AR30.SetAttrs("width2,ColorBlack");

			var AR30 =FILLRGN(A30==1,track1_AR30,track2_AR30);
			AR30.SetAttrs("Brush#70008000");
			var AR30a= FILLRGN(A30==0,track1_AR30,track2_AR30);
			AR30a.SetAttrs("Brush#70800000");

			var track1_AR25 =IF(A25==1, band6,band7);
			track1_AR25.Name="track1_AR25";
			track1_AR25.SetAttrs("width2,ColorBlack");

			var track2_AR25=IF(A25==1, band7,band6);
			track2_AR25.Name="track2_AR25";
			track2_AR25.SetAttrs("width2,ColorBlack");

			var AR25 =FILLRGN(A25==1,track1_AR25,track2_AR25);
			AR25.SetAttrs("Brush#70008000");
			var AR25a= FILLRGN(A25==0,track1_AR25,track2_AR25);
			AR25a.SetAttrs("Brush#70800000");

			var track1_AR20=IF(A20==1, band7,band8);
			track1_AR20.Name="track1_AR20";
			track1_AR20.SetAttrs("width2,ColorBlack");

			var track2_AR20=IF(A20==1, band8,band7);
			track2_AR20.Name="track2_AR20";
			track2_AR20.SetAttrs("width2,ColorBlack");

			var AR20=FILLRGN(A20==1,track1_AR20,track2_AR20);
			AR20.SetAttrs("Brush#70008000");
			var AR20a=FILLRGN(A20==0,track1_AR20,track2_AR20);
			AR20a.SetAttrs("Brush#70800000");

			var track1_AR15=IF(A15==1, band8,band9);
			track1_AR15.Name="track1_AR15";
			track1_AR15.SetAttrs("width2,ColorBlack");

			var track2_AR15=IF(A15==1, band9,band8);
			track2_AR15.Name="track2_AR15";
			track2_AR15.SetAttrs("width2,ColorBlack");

			var AR15=FILLRGN(A15==1,track1_AR15,track2_AR15);
			AR15.SetAttrs("Brush#70008000");
			var AR15a = FILLRGN(A15==0,track1_AR15,track2_AR15);
			AR15a.SetAttrs("Brush#70800000");

			var track1_AR10=IF(A10==1, band9,band10);
			track1_AR10.Name="track1_AR10";
			track1_AR10.SetAttrs("width2,ColorBlack");

			var track2_AR10=IF(A10==1, band10,band9);
			track2_AR10.Name="track2_AR10";
			track2_AR10.SetAttrs("width2,ColorBlack");

			var AR10=FILLRGN(A10==1,track1_AR10,track2_AR10);
			AR10.SetAttrs("Brush#70008000");

			var AR10a =FILLRGN(A10==0,track1_AR10,track2_AR10);
			AR10a.SetAttrs("Brush#70800000");

			// The shortest lookback uses the bottom strip, from band10 = 10 down to band11 = 0.
			var track1_AR5=IF(A5==1, band10,band11);
			track1_AR5.Name="track1_AR5";
			track1_AR5.SetAttrs("width2,ColorBlack");

			var track2_AR5=IF(A5==1, band11,band10);
			track2_AR5.Name="track2_AR5";
			track2_AR5.SetAttrs("width2,ColorBlack");

			var AR5 = FILLRGN(A5==1, track1_AR5,track2_AR5);
			AR5.SetAttrs("Brush#70008000");
			var AR5a= FILLRGN(A5==0,track1_AR5,track2_AR5);
			AR5a.SetAttrs("Brush#70800000");


			// Text is hidden for all twenty track series. They remain in the package so that their
			// lines and fills are still drawn.
			SETTEXTVISIBLE(track1_AR5,false);
			SETTEXTVISIBLE(track2_AR5,false);
			SETTEXTVISIBLE(track1_AR10,false);
			SETTEXTVISIBLE(track2_AR10,false);
			SETTEXTVISIBLE(track1_AR15,false);
			SETTEXTVISIBLE(track2_AR15,false);
			SETTEXTVISIBLE(track1_AR20,false);
			SETTEXTVISIBLE(track2_AR20,false);
			SETTEXTVISIBLE(track1_AR25,false);
			SETTEXTVISIBLE(track2_AR25,false);
			SETTEXTVISIBLE(track1_AR30,false);
			SETTEXTVISIBLE(track2_AR30,false);
			SETTEXTVISIBLE(track1_AR35,false);
			SETTEXTVISIBLE(track2_AR35,false);
			SETTEXTVISIBLE(track1_AR40,false);
			SETTEXTVISIBLE(track2_AR40,false);
			SETTEXTVISIBLE(track1_AR45,false);
			SETTEXTVISIBLE(track2_AR45,false);
			SETTEXTVISIBLE(track1_AR50,false);
			SETTEXTVISIBLE(track2_AR50,false);


			// Total and TotalA come first. After them, each lookback contributes its two tracks
			// and then its two fills, going from the top strip to the bottom strip.
			return new FormulaPackage(new[]
			{Total,TotalA,track1_AR50,track2_AR50,AR50,AR50a,track1_AR45,track2_AR45,AR45,AR45a,
				track1_AR40,track2_AR40,AR40,AR40a,track1_AR35,track2_AR35,AR35,AR35a,
				track1_AR30,track2_AR30,AR30,AR30a,track1_AR25,track2_AR25,AR25,AR25a,
				track1_AR20,track2_AR20,AR20,AR20a,track1_AR15,track2_AR15,AR15,AR15a,
				track1_AR10,track2_AR10,AR10,AR10a,track1_AR5,track2_AR5,AR5,AR5a
			},
			"");

		}
		/// <summary>
		/// The display name is "Bands" and the description is empty.
		/// </summary>
		public override string LongName
		{
			get { return "Bands"; }
		}
		public override string Description
		{
			get { return ""; }
		}


	}
}
