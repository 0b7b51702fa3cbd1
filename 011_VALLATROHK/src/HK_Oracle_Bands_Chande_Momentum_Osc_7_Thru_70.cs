/*
 * Builds a chart panel of ten momentum readings taken from closing prices, one per window from 7
 * to 70 bars in steps of 7. For each window the close's up-moves and down-moves are summed, turned
 * into a reading between -100 and 100, and reduced to a 0/1 flag that is 1 when the reading is
 * zero or above. The flags drive ten horizontal strips, one per window, stacked on a fixed 0–100
 * scale. The count of set flags, times ten, gives a score line and its three-bar average on that
 * same scale. All of it is built in the single Run call and returned in one FormulaPackage.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace  VALLATRO.HK
{
#region Namespaces

#endregion
[JalveVel.Edge.UserCategoryAttribute("HK")]
public class HK_Oracle_Bands_Chande_Momentum_Osc_7_Thru_70 : FormulaBase
{
	public HK_Oracle_Bands_Chande_Momentum_Osc_7_Thru_70()
	{
	}
	/// <summary>
	/// Builds every series as a whole-history expression in one straight pass. Each line reads only
	/// names declared above it, so any reordering must keep each series defined before it is used.
	/// </summary>
	public override FormulaPackage Run(IDataProvider DP)
	{
		// The provider is stored before any series below is built from C, REF or SUM.
		DataProvider = DP;

		#region Variable Declarations


		#endregion
		
		#region Code

		// inc holds the close's rise from the previous bar and dec its fall, each 0 otherwise. So
		// on any bar at most one of them is non-zero, and neither is ever negative.
		FormulaData inc=IF(C>REF(C,1),C-REF(C,1),0);inc.Name="inc";
		FormulaData dec=IF(REF(C,1)>C,REF(C,1)-C,0);dec.Name="dec";
		// The windows grow by 7 bars per step, from 7 to 70, while the name suffixes run 5 to 50.
		// The suffix only marks the step, and the same suffix ties each window to its flag, tracks
		// and strip.
		FormulaData sumInc5=SUM(inc,7);sumInc5.Name="sumInc5";
		FormulaData sumDec5=SUM(dec,7);sumDec5.Name="sumDec5";
		// The ratio always lies between -100 and 100. Example over 7 bars: sumInc 6 and sumDec 2
		// give (6-2)/(6+2)*100 = 50. When the close did not move across the window both sums are
		// 0, and the guard returns 0 instead of dividing by zero.
		FormulaData B5=IF(sumInc5+sumDec5==0,0,(sumInc5-sumDec5)/(sumInc5+sumDec5)*100);B5.Name="B5";
		FormulaData sumInc10=SUM(inc,14);sumInc10.Name="sumInc10";
		FormulaData sumDec10=SUM(dec,14);sumDec10.Name="sumDec10";
		FormulaData B10=IF(sumInc10+sumDec10==0,0,(sumInc10-sumDec10)/(sumInc10+sumDec10)*100);B10.Name="B10";
		FormulaData sumInc15=SUM(inc,21);sumInc15.Name="sumInc15";
		FormulaData sumDec15=SUM(dec,21);sumDec15.Name="sumDec15";
		FormulaData B15=IF(sumInc15+sumDec15==0,0,(sumInc15-sumDec15)/(sumInc15+sumDec15)*100);B15.Name="B15";
		FormulaData sumInc20=SUM(inc,28);sumInc20.Name="sumInc20";
		FormulaData sumDec20=SUM(dec,28);sumDec20.Name="sumDec20";
		FormulaData B20=IF(sumInc20+sumDec20==0,0,(sumInc20-sumDec20)/(sumInc20+sumDec20)*100);B20.Name="B20";
		FormulaData sumInc25=SUM(inc,35);sumInc25.Name="sumInc25";
		FormulaData sumDec25=SUM(dec,35);sumDec25.Name="sumDec25";
		FormulaData B25=IF(sumInc25+sumDec25==0,0,(sumInc25-sumDec25)/(sumInc25+sumDec25)*100);B25.Name="B25";
		FormulaData sumInc30=SUM(inc,42);sumInc30.Name="sumInc30";
		FormulaData sumDec30=SUM(dec,42);sumDec30.Name="sumDec30";
		FormulaData B30=IF(sumInc30+sumDec30==0,0,(sumInc30-sumDec30)/(sumInc30+sumDec30)*100);B30.Name="B30";
		FormulaData sumInc35=SUM(inc,49);sumInc35.Name="sumInc35";
		FormulaData sumDec35=SUM(dec,49);sumDec35.Name="sumDec35";
		FormulaData B35=IF(sumInc35+sumDec35==0,0,(sumInc35-sumDec35)/(sumInc35+sumDec35)*100);B35.Name="B35";
		FormulaData sumInc40=SUM(inc,56);sumInc40.Name="sumInc40";
		FormulaData sumDec40=SUM(dec,56);sumDec40.Name="sumDec40";
		FormulaData B40=IF(sumInc40+sumDec40==0,0,(sumInc40-sumDec40)/(sumInc40+sumDec40)*100);B40.Name="B40";
		FormulaData sumInc45=SUM(inc,63);sumInc45.Name="sumInc45";
		FormulaData sumDec45=SUM(dec,63);sumDec45.Name="sumDec45";
		FormulaData B45=IF(sumInc45+sumDec45==0,0,(sumInc45-sumDec45)/(sumInc45+sumDec45)*100);B45.Name="B45";
		FormulaData sumInc50=SUM(inc,70);sumInc50.Name="sumInc50";
		FormulaData sumDec50=SUM(dec,70);sumDec50.Name="sumDec50";
		FormulaData B50=IF(sumInc50+sumDec50==0,0,(sumInc50-sumDec50)/(sumInc50+sumDec50)*100);B50.Name="B50";
		// Each flag is 1 when its reading is zero or above, so a window with no movement counts as
		// 1. The flag is 0 only for a negative reading.
		FormulaData A5=IF((B5>=0),1,0);A5.Name="A5";
		FormulaData A10=IF((B10>=0),1,0);A10.Name="A10";
		FormulaData A15=IF((B15>=0),1,0);A15.Name="A15";
		FormulaData A20=IF((B20>=0),1,0);A20.Name="A20";
		FormulaData A25=IF((B25>=0),1,0);A25.Name="A25";
		FormulaData A30=IF((B30>=0),1,0);A30.Name="A30";
		FormulaData A35=IF((B35>=0),1,0);A35.Name="A35";
		FormulaData A40=IF((B40>=0),1,0);A40.Name="A40";
		FormulaData A45=IF((B45>=0),1,0);A45.Name="A45";
		FormulaData A50=IF((B50>=0),1,0);A50.Name="A50";
		// The band grid is fixed and does not follow price, because Highest, Lowest and Width are
		// constants.
		FormulaData Highest=110;Highest.Name="Highest";
		FormulaData Lowest=0;Lowest.Name="Lowest";
		FormulaData Width=11;Width.Name="Width";
		// BandWidth = (110 - 0) / 11 = 10, so band1 through band11 step down 100, 90, ..., 10, 0.
		// These eleven lines bound ten strips, each 10 high, one per window.
		FormulaData BandWidth=(Highest-Lowest)/Width;BandWidth.Name="BandWidth";
		FormulaData band1=Highest-BandWidth;band1.Name="band1";band1.SetAttrs("Width2,ColorBlack");
		FormulaData band2=band1-BandWidth;band2.Name="band2";band2.SetAttrs("Width2,ColorBlack");
		FormulaData band3=band2-BandWidth;band3.Name="band3";band3.SetAttrs("Width2,ColorBlack");
		FormulaData band4=band3-BandWidth;band4.Name="band4";band4.SetAttrs("Width2,ColorBlack");
		FormulaData band5=band4-BandWidth;band5.Name="band5";band5.SetAttrs("Width2,ColorBlack");
		FormulaData band6=band5-BandWidth;band6.Name="band6";band6.SetAttrs("Width2,ColorBlack");
		FormulaData band7=band6-BandWidth;band7.Name="band7";band7.SetAttrs("Width2,ColorBlack");
		FormulaData band8=band7-BandWidth;band8.Name="band8";band8.SetAttrs("Width2,ColorBlack");
		FormulaData band9=band8-BandWidth;band9.Name="band9";band9.SetAttrs("Width2,ColorBlack");
		FormulaData band10=band9-BandWidth;band10.Name="band10";band10.SetAttrs("Width2,ColorBlack");
		FormulaData band11=band10-BandWidth;band11.Name="band11";band11.SetAttrs("Width2,ColorBlack");
		// Total counts the set flags and scales the count to 0..100 in steps of 10. For example,
		// seven windows flagged 1 give 70, which falls on the same grid as the strips.
		FormulaData Total=(A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10;Total.Name="Total";Total.SetAttrs("width3,ColorBlack");
		// TotalA averages the last three Total values, so 70, 80 and 90 give 80.
		FormulaData TotalA=MA(Total,3);TotalA.Name="TotalA";TotalA.SetAttrs("Width3,ColorRed");
		// Each window owns one strip. The 70-bar flag uses band1..band2 (100 to 90), and each
		// shorter window sits one row lower, down to the 7-bar flag on band10..band11 (10 to 0).
		// The two tracks swap edges with the flag: track1 is the top edge when the flag is 1 and
		// the bottom edge when it is 0.
		FormulaData track1_AR50=IF(A50==1,band1,band2);track1_AR50.Name="track1_AR50";track1_AR50.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR50=IF(A50==1,band2,band1);track2_AR50.Name="track2_AR50";track2_AR50.SetAttrs("width2,ColorBlack");
		// The two fills take complementary conditions on the same pair of tracks. So on every bar
		// exactly one of the two brushes applies to the strip, chosen by the flag.
		FormulaData nameless1=FILLRGN(A50==1,track1_AR50,track2_AR50);nameless1.SetAttrs("extendLR,Brush#70008000");
		FormulaData nameless2=FILLRGN(A50==0,track1_AR50,track2_AR50);nameless2.SetAttrs("extendLR,Brush#70800000");
		FormulaData track1_AR45=IF(A45==1,band2,band3);track1_AR45.Name="track1_AR45";track1_AR45.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR45=IF(A45==1,band3,band2);track2_AR45.Name="track2_AR45";track2_AR45.SetAttrs("width2,ColorBlack");
		FormulaData nameless3=FILLRGN(A45==1,track1_AR45,track2_AR45);nameless3.SetAttrs("extendLR,Brush#70008000");
		FormulaData nameless4=FILLRGN(A45==0,track1_AR45,track2_AR45);nameless4.SetAttrs("extendLR,Brush#70800000");
		FormulaData track1_AR40=IF(A40==1,band3,band4);track1_AR40.Name="track1_AR40";track1_AR40.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR40=IF(A40==1,band4,band3);track2_AR40.Name="track2_AR40";track2_AR40.SetAttrs("width2,ColorBlack");
		FormulaData nameless5=FILLRGN(A40==1,track1_AR40,track2_AR40);nameless5.SetAttrs("extendLR,Brush#70008000");
		FormulaData nameless6=FILLRGN(A40==0,track1_AR40,track2_AR40);nameless6.SetAttrs("extendLR,Brush#70800000");
		FormulaData track1_AR35=IF(A35==1,band4,band5);track1_AR35.Name="track1_AR35";track1_AR35.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR35=IF(A35==1,band5,band4);track2_AR35.Name="track2_AR35";track2_AR35.SetAttrs("width2,ColorBlack");
		FormulaData nameless7=FILLRGN(A35==1,track1_AR35,track2_AR35);nameless7.SetAttrs("extendLR,Brush#70008000");
		FormulaData nameless8=FILLRGN(A35==0,track1_AR35,track2_AR35);nameless8.SetAttrs("extendLR,Brush#70800000");
		FormulaData track1_AR30=IF(A30==1,band5,band6);track1_AR30.Name="track1_AR30";track1_AR30.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR30=IF(A30==1,band6,band5);track2_AR30.Name="track2_AR30";track2_AR30.SetAttrs("width2,ColorBlack");
		FormulaData nameless9=FILLRGN(A30==1,track1_AR30,track2_AR30);nameless9.SetAttrs("extendLR,Brush#70008000");
		FormulaData nameless10=FILLRGN(A30==0,track1_AR30,track2_AR30);nameless10.SetAttrs("extendLR,Brush#70800000");
		FormulaData track1_AR25=IF(A25==1,band6,band7);track1_AR25.Name="track1_AR25";track1_AR25.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR25=IF(A25==1,band7,band6);track2_AR25.Name="track2_AR25";track2_AR25.SetAttrs("width2,ColorBlack");
		FormulaData nameless11=FILLRGN(A25==1,track1_AR25,track2_AR25);nameless11.SetAttrs("extendLR,Brush#70008000");
		FormulaData nameless12=FILLRGN(A25==0,track1_AR25,track2_AR25);nameless12.SetAttrs("extendLR,Brush#70800000");
		FormulaData track1_AR20=IF(A20==1,band7,band8);track1_AR20.Name="track1_AR20";track1_AR20.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR20=IF(A20==1,band8,band7);track2_AR20.Name="track2_AR20";track2_AR20.SetAttrs("width2,ColorBlack");
		FormulaData nameless13=FILLRGN(A20==1,track1_AR20,track2_AR20);nameless13.SetAttrs("extendLR,Brush#70008000");
		FormulaData nameless14=FILLRGN(A20==0,track1_AR20,track2_AR20);nameless14.SetAttrs("extendLR,Brush#70800000");
		FormulaData track1_AR15=IF(A15==1,band8,band9);track1_AR15.Name="track1_AR15";track1_AR15.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR15=IF(A15==1,band9,band8);track2_AR15.Name="track2_AR15";track2_AR15.SetAttrs("width2,ColorBlack");
		FormulaData nameless15=FILLRGN(A15==1,track1_AR15,track2_AR15);nameless15.SetAttrs("extendLR,Brush#70008000");
		FormulaData nameless16=FILLRGN(A15==0,track1_AR15,track2_AR15);nameless16.SetAttrs("extendLR,Brush#70800000");
		FormulaData track1_AR10=IF(A10==1,band9,band10);track1_AR10.Name="track1_AR10";track1_AR10.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR10=IF(A10==1,band10,band9);track2_AR10.Name="track2_AR10";track2_AR10.SetAttrs("width2,ColorBlack");
		FormulaData nameless17=FILLRGN(A10==1,track1_AR10,track2_AR10);nameless17.SetAttrs("extendLR,Brush#70008000");
		FormulaData nameless18=FILLRGN(A10==0,track1_AR10,track2_AR10);nameless18.SetAttrs("extendLR,Brush#70800000");
		FormulaData track1_AR5=IF(A5==1,band10,band11);track1_AR5.Name="track1_AR5";track1_AR5.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR5=IF(A5==1,band11,band10);track2_AR5.Name="track2_AR5";track2_AR5.SetAttrs("width2,ColorBlack");
		FormulaData nameless19=FILLRGN(A5==1,track1_AR5,track2_AR5);nameless19.SetAttrs("extendLR,Brush#70008000");
		FormulaData nameless20=FILLRGN(A5==0,track1_AR5,track2_AR5);nameless20.SetAttrs("extendLR,Brush#70800000");
		// SETTEXTVISIBLE is called with false for each of the twenty track series. Total, TotalA
		// and the fills are not passed to it.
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

		#endregion



		// The output lists the score and its average first, then each window's two tracks and two
		// fills, from the 70-bar strip down to the 7-bar strip. The band lines, sums, readings and
		// flags are used only to build these and are not returned themselves.
		return new FormulaPackage(
			new FormulaData[]{
			Total,
			TotalA,
			track1_AR50,
			track2_AR50,
			nameless1,
			nameless2,
			track1_AR45,
			track2_AR45,
			nameless3,
			nameless4,
			track1_AR40,
			track2_AR40,
			nameless5,
			nameless6,
			track1_AR35,
			track2_AR35,
			nameless7,
			nameless8,
			track1_AR30,
			track2_AR30,
			nameless9,
			nameless10,
			track1_AR25,
			track2_AR25,
			nameless11,
			nameless12,
			track1_AR20,
			track2_AR20,
			nameless13,
			nameless14,
			track1_AR15,
			track2_AR15,
			nameless15,
			nameless16,
			track1_AR10,
			track2_AR10,
			nameless17,
			nameless18,
			track1_AR5,
			track2_AR5,
			nameless19,
			nameless20,
			},"");
	}

	/// <summary>
	/// The display name is fixed here, and the Description below is left empty.
	/// </summary>
	public override string LongName => "Bands";

	public override string Description => "";
}
}
