/*
 * Builds a chart study from the bar series. Per bar, it places the close within a range spanning
 * the current high, the current low and the close eight bars back, giving a score from -1 to 1.
 * Ten weighted averages of that score, over windows of 5 to 50 bars, each cast a 0 or 1 vote; the
 * votes sum to Total (0 to 100), and TotalA smooths it. A ladder of eleven fixed levels from 100
 * down to 0 is drawn, and each 10-point strip between neighbouring levels is filled with one of
 * two brushes according to a single vote. DP is stored before any price series is touched.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Coffee_8 : FormulaBase
	{
		public HK_Oracle_Bands_Coffee_8() : base() { }
		/// <summary>
		/// Returns 22 series: Total, TotalA, then twenty fills, two per strip, ordered from the top
		/// strip down.
		/// </summary>
		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			 this.DataProvider=DP; FormulaData MaxHigh;FormulaData MinLow;FormulaData Range;
FormulaData Divisor;FormulaData Coffee;FormulaData A5;FormulaData A10;
FormulaData A15;FormulaData A20;FormulaData A25;FormulaData A30;FormulaData A35;
FormulaData A40;FormulaData A45;FormulaData A50;FormulaData Total;FormulaData TotalA;
FormulaData width;FormulaData lowest;FormulaData highest;FormulaData BandWidth;
FormulaData band1;FormulaData band2;FormulaData band3;FormulaData band4;
FormulaData band5;FormulaData band6;FormulaData band7;FormulaData band8;
FormulaData band9;FormulaData band10;FormulaData band11;FormulaData track1_AR50;
FormulaData track2_AR50;FormulaData track1_AR45;FormulaData track2_AR45;FormulaData track1_AR40;
FormulaData track2_AR40;FormulaData track1_AR35;FormulaData track2_AR35;FormulaData track1_AR30;
FormulaData track2_AR30;FormulaData track1_AR25;FormulaData track2_AR25;FormulaData track1_AR20;
FormulaData track2_AR20;FormulaData track1_AR15;FormulaData track2_AR15;FormulaData track1_AR10;
FormulaData track2_AR10;FormulaData track1_AR5;FormulaData track2_AR5;FormulaData r50;FormulaData r45;
FormulaData r40;FormulaData r35;FormulaData r30;FormulaData r25;FormulaData r20;FormulaData r15;
FormulaData r10;FormulaData r5;FormulaData r0;FormulaData rm5;FormulaData rm10;FormulaData rm15;
FormulaData rm20;FormulaData rm25;FormulaData rm30;FormulaData rm35;FormulaData rm40;FormulaData rm45;
// MaxHigh and MinLow compare the close from eight bars earlier with this bar's high or low, so the
// range always includes the current bar.
MaxHigh=MAX(REF(this.CLOSE,8),this.HIGH);
MaxHigh.Name = "MaxHigh";MinLow=MIN(REF(this.CLOSE,8),this.LOW);MinLow.Name ="MinLow";
// Divisor swaps a zero range for 0.0001 so the division below never divides by zero. A zero range
// means high, low and the old close are all equal. The close then equals both bounds, so the
// numerator is 0 and Coffee comes out 0.
Range=(MaxHigh-MinLow);Range.Name = "Range"; Divisor=IF(Range==0d,0.0001,Range);
// This equals (2*CLOSE - MinLow - MaxHigh) / Range, and stays within -1..1 because the close lies
// between this bar's low and high. Example: MinLow 10, MaxHigh 20, close 18 gives (8 - 2) / 10 =
// 0.6.
Divisor.Name = "Divisor";Coffee=((CLOSE-MinLow)-(MaxHigh-CLOSE))/Divisor;Coffee.Name ="Coffee";
// Each vote is 1 only when its weighted average is strictly above zero; an average of exactly 0 or
// below votes 0.
A5=IF(WMA(Coffee,5)>0d,1,0);A5.Name = "A5"; A10=IF(WMA(Coffee,10)>0d,1,0);A10.Name = "A10";
A15=IF(WMA(Coffee,15)>0d,1,0);A15.Name = "A15"; A20=IF(WMA(Coffee,20)>0d,1,0);A20.Name = "A20";
A25=IF(WMA(Coffee,25)>0d,1,0);A25.Name = "A25"; A30=IF(WMA(Coffee,30)>0d,1,0);A30.Name = "A30";
A35=IF(WMA(Coffee,35)>0d,1,0);A35.Name = "A35"; A40=IF(WMA(Coffee,40)>0d,1,0);A40.Name = "A40";
A45=IF(WMA(Coffee,45)>0d,1,0);A45.Name = "A45";A50=IF(WMA(Coffee,50)>0d,1,0);A50.Name = "A50";
// The count of positive windows times ten, so Total moves in steps of 10 from 0 to 100. Seven
// positive windows give 70.
Total=(A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10;
Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
// A 3-bar simple average of Total, so it can fall between the 10-point steps.
TotalA=MA(Total,3);
TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
width=11d; width.Name ="width";
lowest=0d; lowest.Name = "lowest";
highest=110d; highest.Name = "highest";
// 110 / 11 gives a width of 10, so band1 to band11 sit at 100, 90, … down to 0.
BandWidth=(highest-lowest)/width; BandWidth.Name ="BandWidth";
band1=(highest-BandWidth); band1.Name ="band1";band1.SetAttrs("Width2,ColorBlack");
band2=(band1-BandWidth); band2.Name ="band2";band2.SetAttrs("Width2,ColorBlack");
band3=(band2-BandWidth); band3.Name ="band3";band3.SetAttrs("Width2,ColorBlack");
band4=(band3-BandWidth); band4.Name ="band4";band4.SetAttrs("Width2,ColorBlack");
band5=(band4-BandWidth); band5.Name ="band5";band5.SetAttrs("Width2,ColorBlack");
band6=(band5-BandWidth); band6.Name ="band6";band6.SetAttrs("Width2,ColorBlack");
band7=(band6-BandWidth); band7.Name ="band7";band7.SetAttrs("Width2,ColorBlack");
band8=(band7-BandWidth); band8.Name ="band8";band8.SetAttrs("Width2,ColorBlack");
band9=(band8-BandWidth); band9.Name ="band9";band9.SetAttrs("Width2,ColorBlack");
band10=(band9-BandWidth); band10.Name ="band10";band10.SetAttrs("Width2,ColorBlack");
band11=(band10-BandWidth); band11.Name ="band11";band11.SetAttrs("Width2,ColorBlack");
// The two tracks always hold band1 and band2 (100 and 90); only their order depends on the A50
// vote. Exactly one of the next two fills has a true condition on any bar, so the strip between
// 100 and 90 takes the first brush when the 50-bar vote is 1 and the second when it is 0.
track1_AR50=IF(A50==1,band1,band2); track1_AR50.Name ="track1_AR50";
track2_AR50=IF(A50==1,band2,band1); track2_AR50.Name ="track2_AR50";
r50=FILLRGN(A50==1, track1_AR50,track2_AR50); r50.SetAttrs("Brush#70008000");
r45=FILLRGN(A50==0, track1_AR50,track2_AR50); r45.SetAttrs("Brush#70800000");
// The same pattern repeats one strip lower for each shorter window: A45 covers 90 to 80, A40
// covers 80 to 70, and so on.
track1_AR45=IF(A45==1,band2,band3); track1_AR45.Name ="track1_AR45";
track2_AR45=IF(A45==1,band3,band2); track2_AR45.Name ="track2_AR45";
r40=FILLRGN(A45==1, track1_AR45,track2_AR45); r40.SetAttrs("Brush#70008000");
r35=FILLRGN(A45==0, track1_AR45,track2_AR45); r35.SetAttrs("Brush#70800000");
track1_AR40=IF(A40==1,band3,band4); track1_AR40.Name ="track1_AR40";
track2_AR40=IF(A40==1,band4,band3); track2_AR40.Name ="track2_AR40";
r30=FILLRGN(A40==1, track1_AR40,track2_AR40); r30.SetAttrs("Brush#70008000");
r25=FILLRGN(A40==0, track1_AR40,track2_AR40); r25.SetAttrs("Brush#70800000");
track1_AR35=IF(A35==1,band4,band5); track1_AR35.Name ="track1_AR35";
track2_AR35=IF(A35==1,band5,band4); track2_AR35.Name ="track2_AR35";
r20=FILLRGN(A35==1, track1_AR35,track2_AR35); r20.SetAttrs("Brush#70008000");
r15=FILLRGN(A35==0, track1_AR35,track2_AR35); r15.SetAttrs("Brush#70800000");
track1_AR30=IF(A30==1,band5,band6); track1_AR30.Name ="track1_AR30";
track2_AR30=IF(A30==1,band6,band5); track2_AR30.Name ="track2_AR30";
r10=FILLRGN(A30==1, track1_AR30,track2_AR30); r10.SetAttrs("Brush#70008000");
r5=FILLRGN(A30==0, track1_AR30,track2_AR30); r5.SetAttrs("Brush#70800000");
track1_AR25=IF(A25==1,band6,band7); track1_AR25.Name ="track1_AR25";
track2_AR25=IF(A25==1,band7,band6); track2_AR25.Name ="track2_AR25";
r0=FILLRGN(A25==1, track1_AR25,track2_AR25);r0.SetAttrs("Brush#70008000");
rm5=FILLRGN(A25==0, track1_AR25,track2_AR25);rm5.SetAttrs("Brush#70800000");
track1_AR20=IF(A20==1,band7,band8); track1_AR20.Name ="track1_AR20";
track2_AR20=IF(A20==1,band8,band7); track2_AR20.Name ="track2_AR20";
rm10=FILLRGN(A20==1, track1_AR20,track2_AR20);rm10.SetAttrs("Brush#70008000");
rm15=FILLRGN(A20==0, track1_AR20,track2_AR20);rm15.SetAttrs("Brush#70800000");
track1_AR15=IF(A15==1,band8,band9); track1_AR15.Name ="track1_AR15";
track2_AR15=IF(A15==1,band9,band8); track2_AR15.Name ="track2_AR15";
rm20=FILLRGN(A15==1, track1_AR15,track2_AR15);rm20.SetAttrs("Brush#70008000");
rm25=FILLRGN(A15==0, track1_AR15,track2_AR15);rm25.SetAttrs("Brush#70800000");
track1_AR10=IF(A10==1,band9,band10); track1_AR10.Name ="track1_AR10";
track2_AR10=IF(A10==1,band10,band9); track2_AR10.Name ="track2_AR10";
rm30=FILLRGN(A10==1, track1_AR10,track2_AR10);rm30.SetAttrs("Brush#70008000");
rm35=FILLRGN(A10==0, track1_AR10,track2_AR10);rm35.SetAttrs("Brush#70800000");
// The shortest window, A5, drives the bottom strip between 10 and 0.
track1_AR5=IF(A5==1,band10,band11); track1_AR5.Name ="track1_AR5";
track2_AR5=IF(A5==1,band11,band10); track2_AR5.Name ="track2_AR5";
rm40=FILLRGN(A5==1, track1_AR5,track2_AR5);rm40.SetAttrs("Brush#70008000");
rm45=FILLRGN(A5==0, track1_AR5,track2_AR5);rm45.SetAttrs("Brush#70800000");
// Labels are switched off for every track series; the tracks themselves are not in the returned
// package.
SETTEXTVISIBLE(track1_AR5,false); SETTEXTVISIBLE(track2_AR5,false); SETTEXTVISIBLE(track1_AR10,false); SETTEXTVISIBLE(track2_AR10,false);
SETTEXTVISIBLE(track1_AR15,false); SETTEXTVISIBLE(track2_AR15,false); SETTEXTVISIBLE(track1_AR20,false); SETTEXTVISIBLE(track2_AR20,false);
SETTEXTVISIBLE(track1_AR25,false); SETTEXTVISIBLE(track2_AR25,false); SETTEXTVISIBLE(track1_AR30,false); SETTEXTVISIBLE(track2_AR30,false);
SETTEXTVISIBLE(track1_AR35,false); SETTEXTVISIBLE(track2_AR35,false); SETTEXTVISIBLE(track1_AR40,false); SETTEXTVISIBLE(track2_AR40,false);
SETTEXTVISIBLE(track1_AR45,false); SETTEXTVISIBLE(track2_AR45,false);SETTEXTVISIBLE(track1_AR50,false);SETTEXTVISIBLE(track2_AR50,false);

			// The order of this array sets the order of the returned series. The second argument
			// is an empty string.
			return new JalveVel.Edge.Scripting.FormulaPackage(
			new FormulaData[]{Total,TotalA,r50,r45,r40,r35,r30,r25,r20,r15,r10,r5,r0,rm5,rm10,rm15,rm20,rm25,rm30,rm35,rm40,rm45},
			string.Empty	);
		}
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
