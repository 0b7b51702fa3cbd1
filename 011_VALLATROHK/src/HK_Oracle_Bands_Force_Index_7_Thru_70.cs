/*
 * Builds a chart indicator from V times the bar-to-bar change in C, smoothed by EMAs of ten
 * periods from 7 to 70 in steps of 7. The sign of each EMA becomes a flag. The flags feed two
 * outputs: a score that adds them up and multiplies by ten, and ten horizontal strips of height 10
 * stacked from 0 to 100, one strip per flag with the longest period on top. Each strip has two
 * tracks and two fills with complementary conditions, so the flag decides which brush colours the
 * strip. Everything is computed in one Run call and returned as one package.
 */
namespace VALLATRO.HK{
	using global::JalveVel.Edge.Scripting;
	using global::JalveVel.Edge.Scripting.DataProvider;
 
[JalveVel.Edge.UserCategory("HK")]public class HK_Oracle_Bands_Force_Index_7_Thru_70 :  FormulaBase{public override string LongName { get { return "Bands";} }
public override string Description { get { return "";} }
public override FormulaPackage Run(IDataProvider DP) {
	 DataProvider=DP;
	// V is scaled by the change in C against REF(C,1), its value one bar back, so RAW's sign
	// follows the direction of C.
	FormulaData RAW=V*(C-REF(C,1)) ;RAW.Name="RAW";
	// Each flag is 1 when its EMA is zero or positive and 0 when it is negative. The number in a
	// flag's name times 7/5 gives its EMA period: A25 uses 35 and A50 uses 70. Later code pairs
	// strips with flags by these names, so a rename must be carried through every strip.
	FormulaData A5=IF(EMA(RAW,7)>=0,1,0) ;A5.Name="A5";
	FormulaData A10=IF(EMA(RAW,14)>=0,1,0) ;A10.Name="A10";
	FormulaData A15=IF(EMA(RAW,21)>=0,1,0) ;A15.Name="A15";
	FormulaData A20=IF(EMA(RAW,28)>=0,1,0) ;A20.Name="A20";
	FormulaData A25=IF(EMA(RAW,35)>=0,1,0) ;A25.Name="A25";
	FormulaData A30=IF(EMA(RAW,42)>=0,1,0) ;A30.Name="A30";
	FormulaData A35=IF(EMA(RAW,49)>=0,1,0) ;A35.Name="A35";
	FormulaData A40=IF(EMA(RAW,56)>=0,1,0) ;A40.Name="A40";
	FormulaData A45=IF(EMA(RAW,63)>=0,1,0) ;A45.Name="A45";
	FormulaData A50=IF(EMA(RAW,70)>=0,1,0) ;A50.Name="A50";
	// Ten 0/1 flags summed and multiplied by ten keep Total between 0 and 100 in steps of 10. For
	// example, seven non-negative EMAs give 70.
	FormulaData Total=(A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10 ;Total.Name="Total";Total.SetAttrs("Width2,ColorBlack");
	// MA of the score over 3, styled separately from Total so the two can be told apart.
	FormulaData TotalA=MA(Total,3) ;TotalA.Name="TotalA";TotalA.SetAttrs("Width2,ColorRed");
	// Eleven divisions give eleven band lines, which bound ten strips, one per flag.
	FormulaData width=11 ;width.Name="width";
	FormulaData lowest=0 ;lowest.Name="lowest";
	FormulaData highest=110 ;highest.Name="highest";
	// With lowest 0 and highest 110, BandWidth is (110-0)/11 = 10.
	FormulaData BandWidth=(highest-lowest)/width ;BandWidth.Name="BandWidth";
	// Each band sits one BandWidth below the one before it: band1 is 100, band2 is 90, and band11
	// is 0. This matches the range of Total.
	FormulaData band1=highest-BandWidth ;band1.Name="band1";band1.SetAttrs("Width2,ColorBlack");
	FormulaData band2=band1-BandWidth ;band2.Name="band2";band2.SetAttrs("Width2,ColorBlack");
	FormulaData band3=band2-BandWidth ;band3.Name="band3";band3.SetAttrs("Width2,ColorBlack");
	FormulaData band4=band3-BandWidth ;band4.Name="band4";band4.SetAttrs("Width2,ColorBlack");
	FormulaData band5=band4-BandWidth ;band5.Name="band5";band5.SetAttrs("Width2,ColorBlack");
	FormulaData band6=band5-BandWidth ;band6.Name="band6";band6.SetAttrs("Width2,ColorBlack");
	FormulaData band7=band6-BandWidth ;band7.Name="band7";band7.SetAttrs("Width2,ColorBlack");
	FormulaData band8=band7-BandWidth ;band8.Name="band8";band8.SetAttrs("Width2,ColorBlack");
	FormulaData band9=band8-BandWidth ;band9.Name="band9";band9.SetAttrs("Width2,ColorBlack");
	FormulaData band10=band9-BandWidth ;band10.Name="band10";band10.SetAttrs("Width2,ColorBlack");
	FormulaData band11=band10-BandWidth ;band11.Name="band11";band11.SetAttrs("Width2,ColorBlack");
	// The strip for A50 (EMA 70) spans band1 to band2, that is 100 to 90. Both tracks use the same
	// two bands, with their order swapped by the flag, so the range covered stays the same for
	// either flag value.
	FormulaData track1_AR50=IF(A50==1,band1,band2) ;track1_AR50.Name="track1_AR50";track1_AR50.SetAttrs("width2,ColorBlack");
	FormulaData track2_AR50=IF(A50==1,band2,band1) ;track2_AR50.Name="track2_AR50";track2_AR50.SetAttrs("width2,ColorBlack");
	// The two fills share the same tracks and have complementary conditions for a 0/1 flag. On
	// each bar, only one of the two brushes applies to the strip.
	FormulaData BULLISH_FILL_50=FILLRGN(A50==1,track1_AR50,track2_AR50) ;BULLISH_FILL_50.SetAttrs("Brush#70008000");
	FormulaData BEARISH_FILL_50=FILLRGN(A50==0,track1_AR50,track2_AR50) ;BEARISH_FILL_50.SetAttrs("Brush#70800000");
	// Each following strip moves down one band. A45 (EMA 63) spans 90 to 80, and the pattern
	// continues to A5.
	FormulaData track1_AR45=IF(A45==1,band2,band3) ;track1_AR45.Name="track1_AR45";track1_AR45.SetAttrs("width2,ColorBlack");
	FormulaData track2_AR45=IF(A45==1,band3,band2) ;track2_AR45.Name="track2_AR45";track2_AR45.SetAttrs("width2,ColorBlack");
	FormulaData BULLISH_FILL_45=FILLRGN(A45==1,track1_AR45,track2_AR45) ;BULLISH_FILL_45.SetAttrs("Brush#70008000");
	FormulaData BEARISH_FILL_45=FILLRGN(A45==0,track1_AR45,track2_AR45) ;BEARISH_FILL_45.SetAttrs("Brush#70800000");
	FormulaData track1_AR40=IF(A40==1,band3,band4) ;track1_AR40.Name="track1_AR40";track1_AR40.SetAttrs("width2,ColorBlack");
	FormulaData track2_AR40=IF(A40==1,band4,band3) ;track2_AR40.Name="track2_AR40";track2_AR40.SetAttrs("width2,ColorBlack");
	FormulaData BULLISH_FILL_40=FILLRGN(A40==1,track1_AR40,track2_AR40) ;BULLISH_FILL_40.SetAttrs("Brush#70008000");
	FormulaData BEARISH_FILL_40=FILLRGN(A40==0,track1_AR40,track2_AR40) ;BEARISH_FILL_40.SetAttrs("Brush#70800000");
	FormulaData track1_AR35=IF(A35==1,band4,band5) ;track1_AR35.Name="track1_AR35";track1_AR35.SetAttrs("width2,ColorBlack");
	FormulaData track2_AR35=IF(A35==1,band5,band4) ;track2_AR35.Name="track2_AR35";track2_AR35.SetAttrs("width2,ColorBlack");
	FormulaData BULLISH_FILL_35=FILLRGN(A35==1,track1_AR35,track2_AR35) ;BULLISH_FILL_35.SetAttrs("Brush#70008000");
	FormulaData BEARISH_FILL_35=FILLRGN(A35==0,track1_AR35,track2_AR35) ;BEARISH_FILL_35.SetAttrs("Brush#70800000");
	FormulaData track1_AR30=IF(A30==1,band5,band6) ;track1_AR30.Name="track1_AR30";track1_AR30.SetAttrs("width2,ColorBlack");
	FormulaData track2_AR30=IF(A30==1,band6,band5) ;track2_AR30.Name="track2_AR30";track2_AR30.SetAttrs("width2,ColorBlack");
	FormulaData BULLISH_FILL_30=FILLRGN(A30==1,track1_AR30,track2_AR30) ;BULLISH_FILL_30.SetAttrs("Brush#70008000");
	FormulaData BEARISH_FILL_30=FILLRGN(A30==0,track1_AR30,track2_AR30) ;BEARISH_FILL_30.SetAttrs("Brush#70800000");
	FormulaData track1_AR25=IF(A25==1,band6,band7) ;track1_AR25.Name="track1_AR25";track1_AR25.SetAttrs("width2,ColorBlack");
	FormulaData track2_AR25=IF(A25==1,band7,band6) ;track2_AR25.Name="track2_AR25";track2_AR25.SetAttrs("width2,ColorBlack");
	FormulaData BULLISH_FILL_25=FILLRGN(A25==1,track1_AR25,track2_AR25) ;BULLISH_FILL_25.SetAttrs("Brush#70008000");
	FormulaData BEARISH_FILL_25=FILLRGN(A25==0,track1_AR25,track2_AR25) ;BEARISH_FILL_25.SetAttrs("Brush#70800000");
	FormulaData track1_AR20=IF(A20==1,band7,band8) ;track1_AR20.Name="track1_AR20";track1_AR20.SetAttrs("width2,ColorBlack");
	FormulaData track2_AR20=IF(A20==1,band8,band7) ;track2_AR20.Name="track2_AR20";track2_AR20.SetAttrs("width2,ColorBlack");
	FormulaData BULLISH_FILL_20=FILLRGN(A20==1,track1_AR20,track2_AR20) ;BULLISH_FILL_20.SetAttrs("Brush#70008000");
	FormulaData BEARISH_FILL_20=FILLRGN(A20==0,track1_AR20,track2_AR20) ;BEARISH_FILL_20.SetAttrs("Brush#70800000");
	FormulaData track1_AR15=IF(A15==1,band8,band9) ;track1_AR15.Name="track1_AR15";track1_AR15.SetAttrs("width2,ColorBlack");
	FormulaData track2_AR15=IF(A15==1,band9,band8) ;track2_AR15.Name="track2_AR15";track2_AR15.SetAttrs("width2,ColorBlack");
	FormulaData BULLISH_FILL_15=FILLRGN(A15==1,track1_AR15,track2_AR15) ;BULLISH_FILL_15.SetAttrs("Brush#70008000");
	FormulaData BEARISH_FILL_15=FILLRGN(A15==0,track1_AR15,track2_AR15) ;BEARISH_FILL_15.SetAttrs("Brush#70800000");
	FormulaData track1_AR10=IF(A10==1,band9,band10) ;track1_AR10.Name="track1_AR10";track1_AR10.SetAttrs("width2,ColorBlack");
	FormulaData track2_AR10=IF(A10==1,band10,band9) ;track2_AR10.Name="track2_AR10";track2_AR10.SetAttrs("width2,ColorBlack");
	FormulaData BULLISH_FILL_10=FILLRGN(A10==1,track1_AR10,track2_AR10) ;BULLISH_FILL_10.SetAttrs("Brush#70008000");
	FormulaData BEARISH_FILL_10=FILLRGN(A10==0,track1_AR10,track2_AR10) ;BEARISH_FILL_10.SetAttrs("Brush#70800000");
	// The bottom strip, band10 to band11 (10 to 0), belongs to A5, which has the shortest EMA, 7.
	FormulaData track1_AR5=IF(A5==1,band10,band11) ;track1_AR5.Name="track1_AR5";track1_AR5.SetAttrs("width2,ColorBlack");
	FormulaData track2_AR5=IF(A5==1,band11,band10) ;track2_AR5.Name="track2_AR5";track2_AR5.SetAttrs("width2,ColorBlack");
	FormulaData BULLISH_FILL_5=FILLRGN(A5==1,track1_AR5,track2_AR5) ;BULLISH_FILL_5.SetAttrs("Brush#70008000");
	FormulaData BEARISH_FILL_5=FILLRGN(A5==0,track1_AR5,track2_AR5) ;BEARISH_FILL_5.SetAttrs("Brush#70800000");
	// Only the twenty track series are passed here. Total, TotalA and the fills are left as they
	// are.
	SETTEXTVISIBLE(track1_AR5,false) ;
	SETTEXTVISIBLE(track2_AR5,false) ;
	SETTEXTVISIBLE(track1_AR10,false) ;
	SETTEXTVISIBLE(track2_AR10,false) ;
	SETTEXTVISIBLE(track1_AR15,false) ;
	SETTEXTVISIBLE(track2_AR15,false) ;
	SETTEXTVISIBLE(track1_AR20,false) ;
	SETTEXTVISIBLE(track2_AR20,false) ;
	SETTEXTVISIBLE(track1_AR25,false) ;
	SETTEXTVISIBLE(track2_AR25,false) ;
	SETTEXTVISIBLE(track1_AR30,false) ;
	SETTEXTVISIBLE(track2_AR30,false) ;
	SETTEXTVISIBLE(track1_AR35,false) ;
	SETTEXTVISIBLE(track2_AR35,false) ;
	SETTEXTVISIBLE(track1_AR40,false) ;
	SETTEXTVISIBLE(track2_AR40,false) ;
	SETTEXTVISIBLE(track1_AR45,false) ;
	SETTEXTVISIBLE(track2_AR45,false) ;
	SETTEXTVISIBLE(track1_AR50,false) ;
	SETTEXTVISIBLE(track2_AR50,false) ;
 // Returns 42 series: Total, TotalA, then four per strip from A50 down to A5 (two tracks, the fill
 // for a flag of 1, then the fill for a flag of 0). RAW, the flags and the bands are computed but
 // not returned.
 return new FormulaPackage(new FormulaData[] {Total,TotalA,track1_AR50,track2_AR50,BULLISH_FILL_50,BEARISH_FILL_50,track1_AR45,track2_AR45,BULLISH_FILL_45,BEARISH_FILL_45,track1_AR40,track2_AR40,BULLISH_FILL_40,BEARISH_FILL_40,track1_AR35,track2_AR35,BULLISH_FILL_35,BEARISH_FILL_35,track1_AR30,track2_AR30,BULLISH_FILL_30,BEARISH_FILL_30,track1_AR25,track2_AR25,BULLISH_FILL_25,BEARISH_FILL_25,track1_AR20,track2_AR20,BULLISH_FILL_20,BEARISH_FILL_20,track1_AR15,track2_AR15,BULLISH_FILL_15,BEARISH_FILL_15,track1_AR10,track2_AR10,BULLISH_FILL_10,BEARISH_FILL_10,track1_AR5,track2_AR5,BULLISH_FILL_5,BEARISH_FILL_5},"");
} }
}
