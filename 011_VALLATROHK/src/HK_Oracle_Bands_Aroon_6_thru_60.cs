/*
 * Draws a stacked Aroon trend panel on a 0 to 110 scale. Run turns ten Aroon periods, 6 through 60
 * in steps of 6, into 0/1 flags. It sums the flags into a 0 to 100 score, with a 3-bar average and
 * a fixed 50 line. Each flag also gets its own 10-unit strip, filled with one of two brushes by
 * the flag's state. The band levels and flags are inputs only; the package holds just the score
 * series, the tracks and the fills.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// Formula listed under the HK category; only Run carries logic, and the two properties return
	/// fixed text.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Aroon_6_thru_60 : FormulaBase
	{
		public HK_Oracle_Bands_Aroon_6_thru_60(){}
		
		public override string LongName
		{
			get { return "Bands";}
		}
		public override string Description
		{
			get { return "";}
		}

		/// <summary>
		/// Builds every series in one pass per call; the class has no fields of its own, so the
		/// provider assignment is the only state kept.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Stored on the base class before any series below is built.
			this.DataProvider=DP;

			// width is the number of strips: (110 - 0) / 11 gives a BandWidth of 10, so band1 is
			// 100 and each next band is 10 lower, down to band11 at 0.
			FormulaData width=11;width.Name="width";
			FormulaData lowest=0;lowest.Name="lowest";
			FormulaData highest=110;highest.Name="highest";
			FormulaData bandWidth=((highest-lowest)/width);bandWidth.Name="BandWidth";
			// Each band is derived from the one before it, so changing highest, lowest or width
			// shifts the whole ladder. The bands are styled but not returned; they only feed the
			// tracks.
			FormulaData band1=(highest-bandWidth);band1.Name="band1";band1.SetAttrs("Width2,ColorBlack");
			FormulaData band2=(band1-bandWidth);band2.Name="band2";band2.SetAttrs("Width2,ColorBlack");
			FormulaData band3=(band2-bandWidth);band3.Name="band3";band3.SetAttrs("Width2,ColorBlack");
			FormulaData band4=(band3-bandWidth);band4.Name="band4";band4.SetAttrs("Width2,ColorBlack");
			FormulaData band5=(band4-bandWidth);band5.Name="band5";band5.SetAttrs("Width2,ColorBlack");
			FormulaData band6=(band5-bandWidth);band6.Name="band6";band6.SetAttrs("Width2,ColorBlack");
			FormulaData band7=(band6-bandWidth);band7.Name="band7";band7.SetAttrs("Width2,ColorBlack");
			FormulaData band8=(band7-bandWidth);band8.Name="band8";band8.SetAttrs("Width2,ColorBlack");
			FormulaData band9=(band8-bandWidth);band9.Name="band9";band9.SetAttrs("Width2,ColorBlack");
			FormulaData band10=(band9-bandWidth);band10.Name="band10";band10.SetAttrs("Width2,ColorBlack");
			FormulaData band11=(band10-bandWidth);band11.Name="band11";band11.SetAttrs("Width2,ColorBlack");
			// Each flag is 1 when Aroon up is at or above Aroon down for that period and 0
			// otherwise, so a tie counts as up. The numbers in the flag names differ from the
			// periods: for example, A5 reads Aroon(6) and A50 reads Aroon(60).
			FormulaData a5=IF(((FML("Aroon(6)[UP]")-FML("Aroon(6)[DOWN]"))>=0),1,0);a5.Name="A5";
			FormulaData a10=IF(((FML("Aroon(12)[UP]")-FML("Aroon(12)[DOWN]"))>=0),1,0);a10.Name="A10";
			FormulaData a15=IF(((FML("Aroon(18)[UP]")-FML("Aroon(18)[DOWN]"))>=0),1,0);a15.Name="A15";
			FormulaData a20=IF(((FML("Aroon(24)[UP]")-FML("Aroon(24)[DOWN]"))>=0),1,0);a20.Name="A20";
			FormulaData a25=IF(((FML("Aroon(30)[UP]")-FML("Aroon(30)[DOWN]"))>=0),1,0);a25.Name="A25";
			FormulaData a30=IF(((FML("Aroon(36)[UP]")-FML("Aroon(36)[DOWN]"))>=0),1,0);a30.Name="A30";
			FormulaData a35=IF(((FML("Aroon(42)[UP]")-FML("Aroon(42)[DOWN]"))>=0),1,0);a35.Name="A35";
			FormulaData a40=IF(((FML("Aroon(48)[UP]")-FML("Aroon(48)[DOWN]"))>=0),1,0);a40.Name="A40";
			FormulaData a45=IF(((FML("Aroon(54)[UP]")-FML("Aroon(54)[DOWN]"))>=0),1,0);a45.Name="A45";
			FormulaData a50=IF(((FML("Aroon(60)[UP]")-FML("Aroon(60)[DOWN]"))>=0),1,0);a50.Name="A50";
			// Summing the ten flags and multiplying by 10 puts the score on the same 0 to 100
			// range as the bands. For example, seven flags at 1 give 70, which is above line50.
			FormulaData total=((((((((((a5+a10)+a15)+a20)+a25)+a30)+a35)+a40)+a45)+a50)*10);
			total.Name="Total";total.SetAttrs("Width3,ColorBlack");
			// A 3-bar MA smooths the score; it is drawn thicker and in a different colour from
			// Total.
			FormulaData totalA=MA(total,3);totalA.Name="TotalA";totalA.SetAttrs("Width3,ColorRed");
			// Constant reference at the midpoint of the score range; it has no Name, only
			// attributes.
			FormulaData line50=50;line50.SetAttrs(" Color#FF000000,Width2,Label50");
			// The Aroon(60) flag owns the top strip, between band1 (100) and band2 (90). When the
			// flag is 1, track1 sits on band1 and track2 on band2; when it is 0 they swap, so the
			// pair always spans the same 10 units.
			FormulaData track1AR50=IF((a50==1),band1,band2);track1AR50.Name="track1_AR50";
			track1AR50.SetAttrs("width2,ColorBlack");
			FormulaData track2AR50=IF((a50==1),band2,band1);track2AR50.Name="track2_AR50";
			track2AR50.SetAttrs("width2,ColorBlack");
			// The two fills test opposite conditions on the same tracks, so on each bar exactly
			// one of them covers the strip, and its brush shows the flag's state.
			FormulaData fillUpAR50=FILLRGN((a50==1),track1AR50,track2AR50);fillUpAR50.SetAttrs("Brush#70008000");
			FormulaData fillDownAR50=FILLRGN((a50==0),track1AR50,track2AR50);fillDownAR50.SetAttrs("Brush#70800000");
			// Each shorter period repeats the same pattern one strip lower: Aroon(54) uses band2
			// to band3, and so on down.
			FormulaData track1AR45=IF((a45==1),band2,band3);track1AR45.Name="track1_AR45";
			track1AR45.SetAttrs("width2,ColorBlack");
			FormulaData track2AR45=IF((a45==1),band3,band2);track2AR45.Name="track2_AR45";
			track2AR45.SetAttrs("width2,ColorBlack");
			FormulaData fillUpAR45=FILLRGN((a45==1),track1AR45,track2AR45);fillUpAR45.SetAttrs("Brush#70008000");
			FormulaData fillDownAR45=FILLRGN((a45==0),track1AR45,track2AR45);fillDownAR45.SetAttrs("Brush#70800000");
			FormulaData track1AR40=IF((a40==1),band3,band4);track1AR40.Name="track1_AR40";
			track1AR40.SetAttrs("width2,ColorBlack");
			FormulaData track2AR40=IF((a40==1),band4,band3);track2AR40.Name="track2_AR40";
			track2AR40.SetAttrs("width2,ColorBlack");
			FormulaData fillUpAR40=FILLRGN((a40==1),track1AR40,track2AR40);fillUpAR40.SetAttrs("Brush#70008000");
			FormulaData fillDownAR40=FILLRGN((a40==0),track1AR40,track2AR40);fillDownAR40.SetAttrs("Brush#70800000");
			FormulaData track1AR35=IF((a35==1),band4,band5);track1AR35.Name="track1_AR35";
			track1AR35.SetAttrs("width2,ColorBlack");
			FormulaData track2AR35=IF((a35==1),band5,band4);track2AR35.Name="track2_AR35";
			track2AR35.SetAttrs("width2,ColorBlack");
			FormulaData fillUpAR35=FILLRGN((a35==1),track1AR35,track2AR35);fillUpAR35.SetAttrs("Brush#70008000");
			FormulaData fillDownAR35=FILLRGN((a35==0),track1AR35,track2AR35);fillDownAR35.SetAttrs("Brush#70800000");
			FormulaData track1AR30=IF((a30==1),band5,band6);track1AR30.Name="track1_AR30";
			track1AR30.SetAttrs("width2,ColorBlack");
			FormulaData track2AR30=IF((a30==1),band6,band5);track2AR30.Name="track2_AR30";
			track2AR30.SetAttrs("width2,ColorBlack");
			FormulaData fillUpAR30=FILLRGN((a30==1),track1AR30,track2AR30);fillUpAR30.SetAttrs("Brush#70008000");
			FormulaData fillDownAR30=FILLRGN((a30==0),track1AR30,track2AR30);fillDownAR30.SetAttrs("Brush#70800000");
			FormulaData track1AR25=IF((a25==1),band6,band7);track1AR25.Name="track1_AR25";
			track1AR25.SetAttrs("width2,ColorBlack");
			FormulaData track2AR25=IF((a25==1),band7,band6);track2AR25.Name="track2_AR25";
			track2AR25.SetAttrs("width2,ColorBlack");
			FormulaData fillUpAR25=FILLRGN((a25==1),track1AR25,track2AR25);fillUpAR25.SetAttrs("Brush#70008000");
			FormulaData fillDownAR25=FILLRGN((a25==0),track1AR25,track2AR25);fillDownAR25.SetAttrs("Brush#70800000");
			FormulaData track1AR20=IF((a20==1),band7,band8);track1AR20.Name="track1_AR20";
			track1AR20.SetAttrs("width2,ColorBlack");
			FormulaData track2AR20=IF((a20==1),band8,band7);track2AR20.Name="track2_AR20";
			track2AR20.SetAttrs("width2,ColorBlack");
			FormulaData fillUpAR20=FILLRGN((a20==1),track1AR20,track2AR20);fillUpAR20.SetAttrs("Brush#70008000");
			FormulaData fillDownAR20=FILLRGN((a20==0),track1AR20,track2AR20);fillDownAR20.SetAttrs("Brush#70800000");
			FormulaData track1AR15=IF((a15==1),band8,band9);track1AR15.Name="track1_AR15";
			track1AR15.SetAttrs("width2,ColorBlack");
			FormulaData track2AR15=IF((a15==1),band9,band8);track2AR15.Name="track2_AR15";
			track2AR15.SetAttrs("width2,ColorBlack");
			FormulaData fillUpAR15=FILLRGN((a15==1),track1AR15,track2AR15);fillUpAR15.SetAttrs("Brush#70008000");
			FormulaData fillDownAR15=FILLRGN((a15==0),track1AR15,track2AR15);fillDownAR15.SetAttrs("Brush#70800000");
			FormulaData track1AR10=IF((a10==1),band9,band10);track1AR10.Name="track1_AR10";
			track1AR10.SetAttrs("width2,ColorBlack");
			FormulaData track2AR10=IF((a10==1),band10,band9);track2AR10.Name="track2_AR10";
			track2AR10.SetAttrs("width2,ColorBlack");
			FormulaData fillUpAR10=FILLRGN((a10==1),track1AR10,track2AR10);fillUpAR10.SetAttrs("Brush#70008000");
			FormulaData fillDownAR10=FILLRGN((a10==0),track1AR10,track2AR10);fillDownAR10.SetAttrs("Brush#70800000");
			// The shortest period, Aroon(6), gets the bottom strip, from band10 (10) to band11
			// (0).
			FormulaData track1AR5=IF((a5==1),band10,band11);track1AR5.Name="track1_AR5";
			track1AR5.SetAttrs("width2,ColorBlack");
			FormulaData track2AR5=IF((a5==1),band11,band10);track2AR5.Name="track2_AR5";
			track2AR5.SetAttrs("width2,ColorBlack");
			FormulaData fillUpAR5=FILLRGN((a5==1),track1AR5,track2AR5);fillUpAR5.SetAttrs("Brush#70008000");
			FormulaData fillDownAR5=FILLRGN((a5==0),track1AR5,track2AR5);fillDownAR5.SetAttrs("Brush#70800000");
			// Text display is turned off for all 20 track series; the fills, score, average and 50
			// line keep their defaults.
			SETTEXTVISIBLE(track1AR5,false);SETTEXTVISIBLE(track2AR5,false);SETTEXTVISIBLE(track1AR10,false);SETTEXTVISIBLE(track2AR10,false);SETTEXTVISIBLE(track1AR15,false);SETTEXTVISIBLE(track2AR15,false);SETTEXTVISIBLE(track1AR20,false);SETTEXTVISIBLE(track2AR20,false);SETTEXTVISIBLE(track1AR25,false);SETTEXTVISIBLE(track2AR25,false);SETTEXTVISIBLE(track1AR30,false);SETTEXTVISIBLE(track2AR30,false);SETTEXTVISIBLE(track1AR35,false);SETTEXTVISIBLE(track2AR35,false);SETTEXTVISIBLE(track1AR40,false);SETTEXTVISIBLE(track2AR40,false);SETTEXTVISIBLE(track1AR45,false);SETTEXTVISIBLE(track2AR45,false);SETTEXTVISIBLE(track1AR50,false);SETTEXTVISIBLE(track2AR50,false);
			// Output order is the score, its average and the 50 line, then four series per strip
			// (two tracks, then the up and down fills) from the top strip down, 43 series in all,
			// with an empty string as the last argument.
			return new FormulaPackage(new FormulaData[]{total,totalA,line50,track1AR50,track2AR50,fillUpAR50,fillDownAR50,track1AR45,track2AR45,fillUpAR45,fillDownAR45,track1AR40,track2AR40,fillUpAR40,fillDownAR40,track1AR35,track2AR35,fillUpAR35,fillDownAR35,track1AR30,track2AR30,fillUpAR30,fillDownAR30,track1AR25,track2AR25,fillUpAR25,fillDownAR25,track1AR20,track2AR20,fillUpAR20,fillDownAR20,track1AR15,track2AR15,fillUpAR15,fillDownAR15,track1AR10,track2AR10,fillUpAR10,fillDownAR10,track1AR5,track2AR5,fillUpAR5,fillDownAR5},"");
		}
	}
}
