/*
 * Builds a chart study from closing prices across ten look-back windows of 6, 12, 18 and so on up
 * to 60 bars. For each window it asks whether up-closes last outnumbered down-closes more recently
 * than the reverse, giving a 0/1 Long series. Total adds the ten Long series and scales by ten to
 * a 0 to 100 score, and TotalA smooths that score over three bars. The same Long series also drive
 * ten stacked strips, each ten units tall, between 100 and 0, with the shortest window at the top.
 * Each strip is filled with one brush while its Long is 1 and another while it is 0, and Run does
 * all of this in one pass.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK{
[UserCategory("HK")]
public class HK_Oracle_Bands_PS_Cycle_Progression_6_Thru_60 : FormulaBase
	{
	public HK_Oracle_Bands_PS_Cycle_Progression_6_Thru_60() 
		{
		}

	/// <summary>
	/// Returns 42 series: Total and TotalA first, then four per window (two tracks and two fills)
	/// in window order from 6 to 60 bars. The Short and band series are built but are not in the
	/// returned package.
	/// </summary>
	public override FormulaPackage Run(IDataProvider DP)
		{
		// Stored before any series expression below is evaluated, so every formula in this method
		// is built against the provider passed in.
		DataProvider = DP;
		var
		B5=SUM(IF((C>REF(C,1)),1,0),6)<SUM(IF((C<REF(C,1)),1,0),6);
		B5.Name="B5";
		var
		A5=SUM(IF((C>REF(C,1)),1,0),6)>SUM(IF((C<REF(C,1)),1,0),6);
		A5.Name="A5";
		var
		Long5=BARSSINCE(A5)<BARSSINCE(B5);
		Long5.Name="Long5";
		Long5.SetAttrs("ColorGreen");
		var
		Short5=BARSSINCE(A5)>BARSSINCE(B5);
		Short5.Name="Short5";
		Short5.SetAttrs("ColorRed");
		var
		B10=SUM(IF((C>REF(C,1)),1,0),12)<SUM(IF((C<REF(C,1)),1,0),12);
		B10.Name="B10";
		var
		A10=SUM(IF((C>REF(C,1)),1,0),12)>SUM(IF((C<REF(C,1)),1,0),12);
		A10.Name="A10";
		var
		Long10=BARSSINCE(A10)<BARSSINCE(B10);
		Long10.Name="Long10";
		Long10.SetAttrs("ColorGreen");
		var
		Short10=BARSSINCE(A10)>BARSSINCE(B10);
		Short10.Name="Short10";
		Short10.SetAttrs("ColorRed");
		var
		B15=SUM(IF((C>REF(C,1)),1,0),18)<SUM(IF((C<REF(C,1)),1,0),18);
		B15.Name="B15";
		var
		A15=SUM(IF((C>REF(C,1)),1,0),18)>SUM(IF((C<REF(C,1)),1,0),18);
		A15.Name="A15";
		var
		Long15=BARSSINCE(A15)<BARSSINCE(B15);
		Long15.Name="Long15";
		Long15.SetAttrs("ColorGreen");
		var
		Short15=BARSSINCE(A15)>BARSSINCE(B15);
		Short15.Name="Short15";
		Short15.SetAttrs("ColorRed");
		var
		B20=SUM(IF((C>REF(C,1)),1,0),24)<SUM(IF((C<REF(C,1)),1,0),24);
		B20.Name="B20";
		var
		A20=SUM(IF((C>REF(C,1)),1,0),24)>SUM(IF((C<REF(C,1)),1,0),24);
		A20.Name="A20";
		var
		Long20=BARSSINCE(A20)<BARSSINCE(B20);
		Long20.Name="Long20";
		Long20.SetAttrs("ColorGreen");
		var
		Short20=BARSSINCE(A20)>BARSSINCE(B20);
		Short20.Name="Short20";
		Short20.SetAttrs("ColorRed");
		var
		B25=SUM(IF((C>REF(C,1)),1,0),30)<SUM(IF((C<REF(C,1)),1,0),30);
		B25.Name="B25";
		var
		A25=SUM(IF((C>REF(C,1)),1,0),30)>SUM(IF((C<REF(C,1)),1,0),30);
		A25.Name="A25";
		var
		Long25=BARSSINCE(A25)<BARSSINCE(B25);
		Long25.Name="Long25";
		Long25.SetAttrs("ColorGreen");
		var
		Short25=BARSSINCE(A25)>BARSSINCE(B25);
		Short25.Name="Short25";
		Short25.SetAttrs("ColorRed");
		var
		B30=SUM(IF((C>REF(C,1)),1,0),36)<SUM(IF((C<REF(C,1)),1,0),36);
		B30.Name="B30";
		var
		A30=SUM(IF((C>REF(C,1)),1,0),36)>SUM(IF((C<REF(C,1)),1,0),36);
		A30.Name="A30";
		var
		Long30=BARSSINCE(A30)<BARSSINCE(B30);
		Long30.Name="Long30";
		Long30.SetAttrs("ColorGreen");
		var
		Short30=BARSSINCE(A30)>BARSSINCE(B30);
		Short30.Name="Short30";
		Short30.SetAttrs("ColorRed");
		var
		B35=SUM(IF((C>REF(C,1)),1,0),42)<SUM(IF((C<REF(C,1)),1,0),42);
		B35.Name="B35";
		var
		A35=SUM(IF((C>REF(C,1)),1,0),42)>SUM(IF((C<REF(C,1)),1,0),42);
		A35.Name="A35";
		var
		Long35=BARSSINCE(A35)<BARSSINCE(B35);
		Long35.Name="Long35";
		Long35.SetAttrs("ColorGreen");
		var
		Short35=BARSSINCE(A35)>BARSSINCE(B35);
		Short35.Name="Short35";
		Short35.SetAttrs("ColorRed");
		var
		B40=SUM(IF((C>REF(C,1)),1,0),48)<SUM(IF((C<REF(C,1)),1,0),48);
		B40.Name="B40";
		var
		A40=SUM(IF((C>REF(C,1)),1,0),48)>SUM(IF((C<REF(C,1)),1,0),48);
		A40.Name="A40";
		var
		Long40=BARSSINCE(A40)<BARSSINCE(B40);
		Long40.Name="Long40";
		Long40.SetAttrs("ColorGreen");
		var
		Short40=BARSSINCE(A40)>BARSSINCE(B40);
		Short40.Name="Short40";
		Short40.SetAttrs("ColorRed");
		var
		B45=SUM(IF((C>REF(C,1)),1,0),54)<SUM(IF((C<REF(C,1)),1,0),54);
		B45.Name="B45";
		var
		A45=SUM(IF((C>REF(C,1)),1,0),54)>SUM(IF((C<REF(C,1)),1,0),54);
		A45.Name="A45";
		var
		Long45=BARSSINCE(A45)<BARSSINCE(B45);
		Long45.Name="Long45";
		Long45.SetAttrs("ColorGreen");
		var
		Short45=BARSSINCE(A45)>BARSSINCE(B45);
		Short45.Name="Short45";
		Short45.SetAttrs("ColorRed");
		var
		B50=SUM(IF((C>REF(C,1)),1,0),60)<SUM(IF((C<REF(C,1)),1,0),60);
		B50.Name="B50";
		var
		A50=SUM(IF((C>REF(C,1)),1,0),60)>SUM(IF((C<REF(C,1)),1,0),60);
		A50.Name="A50";
		var
		Long50=BARSSINCE(A50)<BARSSINCE(B50);
		Long50.Name="Long50";
		Long50.SetAttrs("ColorGreen");
		var
		Short50=BARSSINCE(A50)>BARSSINCE(B50);
		Short50.Name="Short50";
		Short50.SetAttrs("ColorRed");
		var
		Total=(Long5+Long10+Long15+Long20+Long25+Long30+Long35+Long40+Long45+Long50)*10;
		Total.Name="Total";
		Total.SetAttrs("Width2,ColorBlack");
		var
		TotalA=MA(Total,3);
		TotalA.Name="TotalA";
		TotalA.SetAttrs("Width2,ColorRed");
		FormulaData
		width=11;
		width.Name="width";
		FormulaData
		lowest=0;
		lowest.Name="lowest";
		FormulaData
		highest=110;
		highest.Name="highest";
		var
		BandWidth=(highest-lowest)/width;
		BandWidth.Name="BandWidth";
		var
		band1=highest-BandWidth;
		band1.Name="band1";
		band1.SetAttrs("Width2,ColorBlack");
		var
		band2=band1-BandWidth;
		band2.Name="band2";
		band2.SetAttrs("Width2,ColorBlack");
		var
		band3=band2-BandWidth;
		band3.Name="band3";
		band3.SetAttrs("Width2,ColorBlack");
		var
		band4=band3-BandWidth;
		band4.Name="band4";
		band4.SetAttrs("Width2,ColorBlack");
		var
		band5=band4-BandWidth;
		band5.Name="band5";
		band5.SetAttrs("Width2,ColorBlack");
		var
		band6=band5-BandWidth;
		band6.Name="band6";
		band6.SetAttrs("Width2,ColorBlack");
		var
		band7=band6-BandWidth;
		band7.Name="band7";
		band7.SetAttrs("Width2,ColorBlack");
		var
		band8=band7-BandWidth;
		band8.Name="band8";
		band8.SetAttrs("Width2,ColorBlack");
		var
		band9=band8-BandWidth;
		band9.Name="band9";
		band9.SetAttrs("Width2,ColorBlack");
		var
		band10=band9-BandWidth;
		band10.Name="band10";
		band10.SetAttrs("Width2,ColorBlack");
		var
		band11=band10-BandWidth;
		band11.Name="band11";
		band11.SetAttrs("Width2,ColorBlack");
		var
		track1_Long5=IF(Long5==1,band1,band2);
		track1_Long5.Name="track1_Long5";
		track1_Long5.SetAttrs(" width2,ColorBlack");
		var
		track2_Long5=IF(Long5==1,band2,band1);
		track2_Long5.Name="track2_Long5";
		track2_Long5.SetAttrs(" width2,ColorBlack");
		var
		LONG5G=FILLRGN(Long5==1,track1_Long5,track2_Long5);
		LONG5G.SetAttrs("Brush#70008000");
		var
		LONG5R=FILLRGN(Long5==0,track1_Long5,track2_Long5);
		LONG5R.SetAttrs("Brush#70800000");
		var
		track1_Long10=IF(Long10==1,band2,band3);
		track1_Long10.Name="track1_Long10";
		track1_Long10.SetAttrs(" width2,ColorBlack");
		var
		track2_Long10=IF(Long10==1,band3,band2);
		track2_Long10.Name="track2_Long10";
		track2_Long10.SetAttrs(" width2,ColorBlack");
		var
		LONG10G=FILLRGN(Long10==1,track1_Long10,track2_Long10);
		LONG10G.SetAttrs("Brush#70008000");
		var
		LONG10R=FILLRGN(Long10==0,track1_Long10,track2_Long10);
		LONG10R.SetAttrs("Brush#70800000");
		var
		track1_Long15=IF(Long15==1,band3,band4);
		track1_Long15.Name="track1_Long15";
		track1_Long15.SetAttrs(" width2,ColorBlack");
		var
		track2_Long15=IF(Long15==1,band4,band3);
		track2_Long15.Name="track2_Long15";
		track2_Long15.SetAttrs(" width2,ColorBlack");
		var
		LONG15G=FILLRGN(Long15==1,track1_Long15,track2_Long15);
		LONG15G.SetAttrs("Brush#70008000");
		var
		LONG15R=FILLRGN(Long15==0,track1_Long15,track2_Long15);
		LONG15R.SetAttrs("Brush#70800000");
		var
		track1_Long20=IF(Long20==1,band4,band5);
		track1_Long20.Name="track1_Long20";
		track1_Long20.SetAttrs(" width2,ColorBlack");
		var
		track2_Long20=IF(Long20==1,band5,band4);
		track2_Long20.Name="track2_Long20";
		track2_Long20.SetAttrs(" width2,ColorBlack");
		var
		LONG20G=FILLRGN(Long20==1,track1_Long20,track2_Long20);
		LONG20G.SetAttrs("Brush#70008000");
		var
		LONG20R=FILLRGN(Long20==0,track1_Long20,track2_Long20);
		LONG20R.SetAttrs("Brush#70800000");
		var
		track1_Long25=IF(Long25==1,band5,band6);
		track1_Long25.Name="track1_Long25";
		track1_Long25.SetAttrs(" width2,ColorBlack");
		var
		track2_Long25=IF(Long25==1,band6,band5);
		track2_Long25.Name="track2_Long25";
		track2_Long25.SetAttrs(" width2,ColorBlack");
		var
		LONG25G=FILLRGN(Long25==1,track1_Long25,track2_Long25);
		LONG25G.SetAttrs("Brush#70008000");
		var
		LONG25R=FILLRGN(Long25==0,track1_Long25,track2_Long25);
		LONG25R.SetAttrs("Brush#70800000");
		var
		track1_Long30=IF(Long30==1,band6,band7);
		track1_Long30.Name="track1_Long30";
		track1_Long30.SetAttrs(" width2,ColorBlack");
		var
		track2_Long30=IF(Long30==1,band7,band6);
		track2_Long30.Name="track2_Long30";
		track2_Long30.SetAttrs(" width2,ColorBlack");
		var
		LONG30G=FILLRGN(Long30==1,track1_Long30,track2_Long30);
		LONG30G.SetAttrs("Brush#70008000");
		var
		LONG30R=FILLRGN(Long30==0,track1_Long30,track2_Long30);
		LONG30R.SetAttrs("Brush#70800000");
		var
		track1_Long35=IF(Long35==1,band7,band8);
		track1_Long35.Name="track1_Long35";
		track1_Long35.SetAttrs(" width2,ColorBlack");
		var
		track2_Long35=IF(Long35==1,band8,band7);
		track2_Long35.Name="track2_Long35";
		track2_Long35.SetAttrs(" width2,ColorBlack");
		var
		LONG35G=FILLRGN(Long35==1,track1_Long35,track2_Long35);
		LONG35G.SetAttrs("Brush#70008000");
		var
		LONG35R=FILLRGN(Long35==0,track1_Long35,track2_Long35);
		LONG35R.SetAttrs("Brush#70800000");
		var
		track1_Long40=IF(Long40==1,band8,band9);
		track1_Long40.Name="track1_Long40";
		track1_Long40.SetAttrs(" width2,ColorBlack");
		var
		track2_Long40=IF(Long40==1,band9,band8);
		track2_Long40.Name="track2_Long40";
		track2_Long40.SetAttrs(" width2,ColorBlack");
		var
		LONG40G=FILLRGN(Long40==1,track1_Long40,track2_Long40);
		LONG40G.SetAttrs("Brush#70008000");
		var
		LONG40R=FILLRGN(Long40==0,track1_Long40,track2_Long40);
		LONG40R.SetAttrs("Brush#70800000");
		var
		track1_Long45=IF(Long45==1,band9,band10);
		track1_Long45.Name="track1_Long45";
		track1_Long45.SetAttrs(" width2,ColorBlack");
		var
		track2_Long45=IF(Long45==1,band10,band9);
		track2_Long45.Name="track2_Long45";
		track2_Long45.SetAttrs(" width2,ColorBlack");
		var
		LONG45G=FILLRGN(Long45==1,track1_Long45,track2_Long45);
		LONG45G.SetAttrs("Brush#70008000");
		var
		LONG45R=FILLRGN(Long45==0,track1_Long45,track2_Long45);
		LONG45R.SetAttrs("Brush#70800000");
		var
		track1_Long50=IF(Long50==1,band10,band11);
		track1_Long50.Name="track1_Long50";
		track1_Long50.SetAttrs(" width2,ColorBlack");
		var
		track2_Long50=IF(Long50==1,band11,band10);
		track2_Long50.Name="track2_Long50";
		track2_Long50.SetAttrs(" width2,ColorBlack");
		var
		LONG50G=FILLRGN(Long50==1,track1_Long50,track2_Long50);
		LONG50G.SetAttrs("Brush#70008000");
		var
		LONG50R=FILLRGN(Long50==0,track1_Long50,track2_Long50);
		LONG50R.SetAttrs("Brush#70800000");
		// Only the twenty track series get this call. Total, TotalA and the fills keep their
		// default.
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
		// The order of this array is the order the series are handed back in the package. The
		// second argument passed is an empty string.
		return new FormulaPackage(new FormulaData[]{
		Total,
		TotalA,
		track1_Long5,
		track2_Long5,
		LONG5G,
		LONG5R,
		track1_Long10,
		track2_Long10,
		LONG10G,
		LONG10R,
		track1_Long15,
		track2_Long15,
		LONG15G,
		LONG15R,
		track1_Long20,
		track2_Long20,
		LONG20G,
		LONG20R,
		track1_Long25,
		track2_Long25,
		LONG25G,
		LONG25R,
		track1_Long30,
		track2_Long30,
		LONG30G,
		LONG30R,
		track1_Long35,
		track2_Long35,
		LONG35G,
		LONG35R,
		track1_Long40,
		track2_Long40,
		LONG40G,
		LONG40R,
		track1_Long45,
		track2_Long45,
		LONG45G,
		LONG45R,
		track1_Long50,
		track2_Long50,
		LONG50G,
		LONG50R
			},"");
		}

	public override string LongName
		{
		get
			{
			// Display name of the study.
			return "Bands";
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
