/*
 * Builds a chart indicator that measures how many of ten weighted moving averages of the close are
 * trending up, using periods 3 to 30 in steps of 3. For each period, a bar counts as long when the
 * average's most recent rise is more recent than its most recent fall. Run sets the data provider
 * first and then derives every series from it. It sums the ten long flags into Total and smooths
 * that into TotalA. It also draws one horizontal strip per period on a fixed 0 to 100 grid, filled
 * with one brush while that period is long and another while it is not.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
	/// <summary>
	/// Places the formula under the user category "HK".
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_PS_Weighted_MA_3_Thru_30 : FormulaBase
	{
		public HK_Oracle_Bands_PS_Weighted_MA_3_Thru_30():base()
		{}
		/// <summary>
		/// Builds all series in one pass and returns them in a single package; nothing is kept
		/// between calls except the DataProvider assignment.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Stored before any series is built, so every calculation below runs on the provider
			// passed to this call.
			DataProvider= DP;
			// A5 is true on bars where the 3-period weighted average is above its value one bar
			// earlier, and B5 where it is below. A bar with an unchanged average sets neither.
			FormulaData A5=(WEIGHTEDMA(C,3)>REF(WEIGHTEDMA(C,3),1));
			A5.Name="A5";
			FormulaData B5=(WEIGHTEDMA(C,3)<REF(WEIGHTEDMA(C,3),1));
			B5.Name="B5";
			// Long5 is 1 when the last rise is nearer than the last fall. For example, a rise 2
			// bars ago and a fall 5 bars ago gives 2 < 5, so 1. Flat bars reset neither count, so
			// the state carries through flat stretches.
			FormulaData Long5=(BARSSINCE(A5)<BARSSINCE(B5));
			Long5.Name="Long5";
			Long5.SetAttrs("ColorGreen");
			// Strictly greater, so Short5 and Long5 are never both 1 on the same bar.
			FormulaData Short5=(BARSSINCE(A5)>BARSSINCE(B5));
			Short5.Name="Short5";
			Short5.SetAttrs("ColorRed");
			// The same rise, fall, long and short pattern repeats for periods 6, 9, 12, 15, 18,
			// 21, 24, 27 and 30. Only the Long flags feed Total and the strip fills.
			FormulaData A10=(WEIGHTEDMA(C,6)>REF(WEIGHTEDMA(C,6),1));
			A10.Name="A10";
			FormulaData B10=(WEIGHTEDMA(C,6)<REF(WEIGHTEDMA(C,6),1));
			B10.Name="B10";
			FormulaData Long10=(BARSSINCE(A10)<BARSSINCE(B10));
			Long10.Name="Long10";
			Long10.SetAttrs("ColorGreen");
			FormulaData Short10=(BARSSINCE(A10)>BARSSINCE(B10));
			Short10.Name="Short10";
			Short10.SetAttrs("ColorRed");
			FormulaData A15=(WEIGHTEDMA(C,9)>REF(WEIGHTEDMA(C,9),1));
			A15.Name="A15";
			FormulaData B15=(WEIGHTEDMA(C,9)<REF(WEIGHTEDMA(C,9),1));
			B15.Name="B15";
			FormulaData Long15=(BARSSINCE(A15)<BARSSINCE(B15));
			Long15.Name="Long15";
			Long15.SetAttrs("ColorGreen");
			FormulaData Short15=(BARSSINCE(A15)>BARSSINCE(B15));
			Short15.Name="Short15";
			Short15.SetAttrs("ColorRed");
			FormulaData A20=(WEIGHTEDMA(C,12)>REF(WEIGHTEDMA(C,12),1));
			A20.Name="A20";
			FormulaData B20=(WEIGHTEDMA(C,12)<REF(WEIGHTEDMA(C,12),1));
			B20.Name="B20";
			FormulaData Long20=(BARSSINCE(A20)<BARSSINCE(B20));
			Long20.Name="Long20";
			Long20.SetAttrs("ColorGreen");
			FormulaData Short20=(BARSSINCE(A20)>BARSSINCE(B20));
			Short20.Name="Short20";
			Short20.SetAttrs("ColorRed");
			FormulaData A25=(WEIGHTEDMA(C,15)>REF(WEIGHTEDMA(C,15),1));
			A25.Name="A25";
			FormulaData B25=(WEIGHTEDMA(C,15)<REF(WEIGHTEDMA(C,15),1));
			B25.Name="B25";
			FormulaData Long25=(BARSSINCE(A25)<BARSSINCE(B25));
			Long25.Name="Long25";
			Long25.SetAttrs("ColorGreen");
			FormulaData Short25=(BARSSINCE(A25)>BARSSINCE(B25));
			Short25.Name="Short25";
			Short25.SetAttrs("ColorRed");
			FormulaData A30=(WEIGHTEDMA(C,18)>REF(WEIGHTEDMA(C,18),1));
			A30.Name="A30";
			FormulaData B30=(WEIGHTEDMA(C,18)<REF(WEIGHTEDMA(C,18),1));
			B30.Name="B30";
			FormulaData Long30=(BARSSINCE(A30)<BARSSINCE(B30));
			Long30.Name="Long30";
			Long30.SetAttrs("ColorGreen");
			FormulaData Short30=(BARSSINCE(A30)>BARSSINCE(B30));
			Short30.Name="Short30";
			Short30.SetAttrs("ColorRed");
			FormulaData A35=(WEIGHTEDMA(C,21)>REF(WEIGHTEDMA(C,21),1));
			A35.Name="A35";
			FormulaData B35=(WEIGHTEDMA(C,21)<REF(WEIGHTEDMA(C,21),1));
			B35.Name="B35";
			FormulaData Long35=(BARSSINCE(A35)<BARSSINCE(B35));
			Long35.Name="Long35";
			Long35.SetAttrs("ColorGreen");
			FormulaData Short35=(BARSSINCE(A35)>BARSSINCE(B35));
			Short35.Name="Short35";
			Short35.SetAttrs("ColorRed");
			FormulaData A40=(WEIGHTEDMA(C,24)>REF(WEIGHTEDMA(C,24),1));
			A40.Name="A40";
			FormulaData B40=(WEIGHTEDMA(C,24)<REF(WEIGHTEDMA(C,24),1));
			B40.Name="B40";
			FormulaData Long40=(BARSSINCE(A40)<BARSSINCE(B40));
			Long40.Name="Long40";
			Long40.SetAttrs("ColorGreen");
			FormulaData Short40=(BARSSINCE(A40)>BARSSINCE(B40));
			Short40.Name="Short40";
			Short40.SetAttrs("ColorRed");
			FormulaData A45=(WEIGHTEDMA(C,27)>REF(WEIGHTEDMA(C,27),1));
			A45.Name="A45";
			FormulaData B45=(WEIGHTEDMA(C,27)<REF(WEIGHTEDMA(C,27),1));
			B45.Name="B45";
			FormulaData Long45=(BARSSINCE(A45)<BARSSINCE(B45));
			Long45.Name="Long45";
			Long45.SetAttrs("ColorGreen");
			FormulaData Short45=(BARSSINCE(A45)>BARSSINCE(B45));
			Short45.Name="Short45";
			Short45.SetAttrs("ColorRed");
			FormulaData A50=(WEIGHTEDMA(C,30)>REF(WEIGHTEDMA(C,30),1));
			A50.Name="A50";
			FormulaData B50=(WEIGHTEDMA(C,30)<REF(WEIGHTEDMA(C,30),1));
			B50.Name="B50";
			FormulaData Long50=(BARSSINCE(A50)<BARSSINCE(B50));
			Long50.Name="Long50";
			Long50.SetAttrs("ColorGreen");
			FormulaData Short50=(BARSSINCE(A50)>BARSSINCE(B50));
			Short50.Name="Short50";
			Short50.SetAttrs("ColorRed");
			// Each Long flag is 0 or 1, as the ==1 and ==0 tests below rely on. Total therefore
			// runs from 0 to 100 in steps of 10; for example, 7 long periods give 70.
			FormulaData Total=((Long5+Long10+Long15+Long20+Long25+Long30+Long35+Long40+Long45+Long50)*10);
			Total.Name="Total";
			Total.SetAttrs("Width2,ColorBlack");
			// A 3-bar average of Total; for example, 60, 70 and 80 give 70.
			FormulaData TotalA=(MA(Total,3));
			TotalA.Name="TotalA";
			TotalA.SetAttrs("Width2,ColorRed");
			// Fixed scale constants. BandWidth works out to (110 - 0) / 11 = 10.
			FormulaData width=11;
			width.Name="width";
			FormulaData lowest=0;
			lowest.Name="lowest";
			FormulaData highest=110;
			highest.Name="highest";
			FormulaData BandWidth=((highest-lowest)/width);
			BandWidth.Name="BandWidth";
			// band1 is 110 - 10 = 100. Each following line subtracts another 10, ending at band11
			// = 0, so eleven lines bound ten strips, each 10 high.
			FormulaData band1=(highest-BandWidth);
			band1.Name="band1";
			band1.SetAttrs("Width2,ColorBlack");
			// The variable e12b carries the displayed name "band2" (value 90). The tracks below
			// use it wherever the second line is needed.
			FormulaData e12b=(band1-BandWidth);
			e12b.Name="band2";
			e12b.SetAttrs("Width2,ColorBlack");
			FormulaData band3=(e12b-BandWidth);
			band3.Name="band3";
			band3.SetAttrs("Width2,ColorBlack");
			FormulaData band4=(band3-BandWidth);
			band4.Name="band4";
			band4.SetAttrs("Width2,ColorBlack");
			FormulaData band5=(band4-BandWidth);
			band5.Name="band5";
			band5.SetAttrs("Width2,ColorBlack");
			FormulaData band6=(band5-BandWidth);
			band6.Name="band6";
			band6.SetAttrs("Width2,ColorBlack");
			FormulaData band7=(band6-BandWidth);
			band7.Name="band7";
			band7.SetAttrs("Width2,ColorBlack");
			FormulaData band8=(band7-BandWidth);
			band8.Name="band8";
			band8.SetAttrs("Width2,ColorBlack");
			FormulaData band9=(band8-BandWidth);
			band9.Name="band9";
			band9.SetAttrs("Width2,ColorBlack");
			FormulaData band10=(band9-BandWidth);
			band10.Name="band10";
			band10.SetAttrs("Width2,ColorBlack");
			FormulaData band11=(band10-BandWidth);
			band11.Name="band11";
			band11.SetAttrs("Width2,ColorBlack");
			// The period-3 strip lies between band1 (100) and band2 (90). When Long5 is 1, track1
			// is the top edge and track2 the bottom; otherwise they trade places. Both tracks
			// always span the same strip, and only their order changes with the state.
			FormulaData track1_Long5=(IF(Long5==1,band1,e12b));
			track1_Long5.Name="track1_Long5";
			track1_Long5.SetAttrs(" width2,ColorBlack");
			FormulaData track2_Long5=(IF(Long5==1,e12b,band1));
			track2_Long5.Name="track2_Long5";
			track2_Long5.SetAttrs(" width2,ColorBlack");
			// Fills the strip with the first brush on bars where Long5 is 1. The next fill uses
			// the second brush wherever Long5 is 0, which covers every bar that is not long, not
			// only bars where Short5 is 1.
			FormulaData qq3=(FILLRGN(Long5==1,track1_Long5,track2_Long5));
			qq3.SetAttrs("Brush#70008000");
			FormulaData qq4=(FILLRGN(Long5==0,track1_Long5,track2_Long5));
			qq4.SetAttrs("Brush#70800000");
			// The remaining nine periods repeat the same pattern, each one strip lower. Period 6
			// sits between band2 and band3 (90 to 80), and so on down to period 30 between band10
			// and band11 (10 to 0). The shortest period is therefore at the top and the longest at
			// the bottom.
			FormulaData track1_Long10=(IF(Long10==1,e12b,band3));
			track1_Long10.Name="track1_Long10";
			track1_Long10.SetAttrs(" width2,ColorBlack");
			FormulaData track2_Long10=(IF(Long10==1,band3,e12b));
			track2_Long10.Name="track2_Long10";
			track2_Long10.SetAttrs(" width2,ColorBlack");
			FormulaData t12=(FILLRGN(Long10==1,track1_Long10,track2_Long10));
			t12.SetAttrs("Brush#70008000");
			FormulaData u12=(FILLRGN(Long10==0,track1_Long10,track2_Long10));
			u12.SetAttrs("Brush#70800000");
			FormulaData track1_Long15=(IF(Long15==1,band3,band4));
			track1_Long15.Name="track1_Long15";
			track1_Long15.SetAttrs(" width2,ColorBlack");
			FormulaData track2_Long15=(IF(Long15==1,band4,band3));
			track2_Long15.Name="track2_Long15";
			track2_Long15.SetAttrs(" width2,ColorBlack");
			FormulaData x12=(FILLRGN(Long15==1,track1_Long15,track2_Long15));
			x12.SetAttrs("Brush#70008000");
			FormulaData y12=(FILLRGN(Long15==0,track1_Long15,track2_Long15));
			y12.SetAttrs("Brush#70800000");
			FormulaData track1_Long20=(IF(Long20==1,band4,band5));
			track1_Long20.Name="track1_Long20";
			track1_Long20.SetAttrs(" width2,ColorBlack");
			FormulaData track2_Long20=(IF(Long20==1,band5,band4));
			track2_Long20.Name="track2_Long20";
			track2_Long20.SetAttrs(" width2,ColorBlack");
			FormulaData b13=(FILLRGN(Long20==1,track1_Long20,track2_Long20));
			b13.SetAttrs("Brush#70008000");
			FormulaData c13=(FILLRGN(Long20==0,track1_Long20,track2_Long20));
			c13.SetAttrs("Brush#70800000");
			FormulaData track1_Long25=(IF(Long25==1,band5,band6));
			track1_Long25.Name="track1_Long25";
			track1_Long25.SetAttrs(" width2,ColorBlack");
			FormulaData track2_Long25=(IF(Long25==1,band6,band5));
			track2_Long25.Name="track2_Long25";
			track2_Long25.SetAttrs(" width2,ColorBlack");
			FormulaData f13=(FILLRGN(Long25==1,track1_Long25,track2_Long25));
			f13.SetAttrs("Brush#70008000");
			FormulaData g13=(FILLRGN(Long25==0,track1_Long25,track2_Long25));
			g13.SetAttrs("Brush#70800000");
			FormulaData track1_Long30=(IF(Long30==1,band6,band7));
			track1_Long30.Name="track1_Long30";
			track1_Long30.SetAttrs(" width2,ColorBlack");
			FormulaData track2_Long30=(IF(Long30==1,band7,band6));
			track2_Long30.Name="track2_Long30";
			track2_Long30.SetAttrs(" width2,ColorBlack");
			FormulaData j13=(FILLRGN(Long30==1,track1_Long30,track2_Long30));
			j13.SetAttrs("Brush#70008000");
			FormulaData k13=(FILLRGN(Long30==0,track1_Long30,track2_Long30));
			k13.SetAttrs("Brush#70800000");
			FormulaData track1_Long35=(IF(Long35==1,band7,band8));
			track1_Long35.Name="track1_Long35";
			track1_Long35.SetAttrs(" width2,ColorBlack");
			FormulaData track2_Long35=(IF(Long35==1,band8,band7));
			track2_Long35.Name="track2_Long35";
			track2_Long35.SetAttrs(" width2,ColorBlack");
			FormulaData n13=(FILLRGN(Long35==1,track1_Long35,track2_Long35));
			n13.SetAttrs("Brush#70008000");
			FormulaData o13=(FILLRGN(Long35==0,track1_Long35,track2_Long35));
			o13.SetAttrs("Brush#70800000");
			FormulaData track1_Long40=(IF(Long40==1,band8,band9));
			track1_Long40.Name="track1_Long40";
			track1_Long40.SetAttrs(" width2,ColorBlack");
			FormulaData track2_Long40=(IF(Long40==1,band9,band8));
			track2_Long40.Name="track2_Long40";
			track2_Long40.SetAttrs(" width2,ColorBlack");
			FormulaData r13=(FILLRGN(Long40==1,track1_Long40,track2_Long40));
			r13.SetAttrs("Brush#70008000");
			FormulaData s13=(FILLRGN(Long40==0,track1_Long40,track2_Long40));
			s13.SetAttrs("Brush#70800000");
			FormulaData track1_Long45=(IF(Long45==1,band9,band10));
			track1_Long45.Name="track1_Long45";
			track1_Long45.SetAttrs(" width2,ColorBlack");
			FormulaData track2_Long45=(IF(Long45==1,band10,band9));
			track2_Long45.Name="track2_Long45";
			track2_Long45.SetAttrs(" width2,ColorBlack");
			FormulaData v13=(FILLRGN(Long45==1,track1_Long45,track2_Long45));
			v13.SetAttrs("Brush#70008000");
			FormulaData w13=(FILLRGN(Long45==0,track1_Long45,track2_Long45));
			w13.SetAttrs("Brush#70800000");
			FormulaData track1_Long50=(IF(Long50==1,band10,band11));
			track1_Long50.Name="track1_Long50";
			track1_Long50.SetAttrs(" width2,ColorBlack");
			FormulaData track2_Long50=(IF(Long50==1,band11,band10));
			track2_Long50.Name="track2_Long50";
			track2_Long50.SetAttrs(" width2,ColorBlack");
			FormulaData z13=(FILLRGN(Long50==1,track1_Long50,track2_Long50));
			z13.SetAttrs("Brush#70008000");
			FormulaData a14=(FILLRGN(Long50==0,track1_Long50,track2_Long50));
			a14.SetAttrs("Brush#70800000");
			// Turns text visibility off for all twenty track series. Total, TotalA and the fills
			// are not passed here.
			SETTEXTVISIBLE(track1_Long5,false);
			SETTEXTVISIBLE(track2_Long5,false);
			SETTEXTVISIBLE(track1_Long10,false);
			SETTEXTVISIBLE(track2_Long10,false);
			SETTEXTVISIBLE(track1_Long15,false);
			SETTEXTVISIBLE(track2_Long15,false);
			SETTEXTVISIBLE(track1_Long20,false);
			SETTEXTVISIBLE(track2_Long20,false);
			SETTEXTVISIBLE(track1_Long25,false);
			SETTEXTVISIBLE(track2_Long25,false);
			SETTEXTVISIBLE(track1_Long30,false);
			SETTEXTVISIBLE(track2_Long30,false);
			SETTEXTVISIBLE(track1_Long35,false);
			SETTEXTVISIBLE(track2_Long35,false);
			SETTEXTVISIBLE(track1_Long40,false);
			SETTEXTVISIBLE(track2_Long40,false);
			SETTEXTVISIBLE(track1_Long45,false);
			SETTEXTVISIBLE(track2_Long45,false);
			SETTEXTVISIBLE(track1_Long50,false);
			SETTEXTVISIBLE(track2_Long50,false);
			// The package holds Total and TotalA, then for each period in order its two tracks,
			// its long fill and its not-long fill, 42 series in all. The band lines are not
			// returned themselves and appear only as the values the tracks take.
			return new FormulaPackage(new FormulaData[]{Total,TotalA,track1_Long5,track2_Long5,qq3,qq4,track1_Long10,track2_Long10,t12,u12,track1_Long15,track2_Long15,x12,y12,track1_Long20,track2_Long20,b13,c13,track1_Long25,track2_Long25,f13,g13,track1_Long30,track2_Long30,j13,k13,track1_Long35,track2_Long35,n13,o13,track1_Long40,track2_Long40,r13,s13,track1_Long45,track2_Long45,v13,w13,track1_Long50,track2_Long50,z13,a14},"");}
		/// <summary>
		/// Display name "Bands"; the description is an empty string.
		/// </summary>
		public override string LongName { get{ return "Bands";}}
		public override string Description { get{ return "";}}
	}
}
