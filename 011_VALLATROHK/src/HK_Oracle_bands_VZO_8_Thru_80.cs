/*
 * Computes ten volume-zone readings over a price series and draws them as ten stacked horizontal
 * strips, plus a count line. Signed volume R is averaged with EMA over periods 8 to 80 in steps of
 * 8. Each average is divided by the averaged volume to give a percentage reading, and each reading
 * becomes a 0/1 flag by its sign. The flags are summed into Total, scaled to 0–100, and smoothed
 * into TotalA. Each flag also sets which of two adjacent band levels is the first track and which
 * fill shows on its strip. Run reads bar data through the DataProvider it sets first and returns
 * all plotted series in one package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System;

namespace VALLATRO.HK
{
	/// <summary>
	/// Chart formula listed under the "HK" category; all its work happens in Run, and the empty
	/// constructor holds no state.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_bands_VZO_8_Thru_80:FormulaBase
	{
		public HK_Oracle_bands_VZO_8_Thru_80()
		{		
		}

		/// <summary>
		/// Builds each series as a whole-array FormulaData expression, so every assignment covers
		/// all bars at once with no explicit loop. Only Total, TotalA and the track lines and fill
		/// regions are returned; the readings, flags and band levels are intermediates.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Must come before any use of C, V, HIGH, LOW or CLOSE, since those series are read
			// through the provider.
			DataProvider=DP;

			// Signed volume: a bar whose close is above the previous close contributes +V, and an
			// equal or lower close contributes -V.
			FormulaData R=IF(C>REF(C,1),V,-V);
			R.Name="R";

			// Averaged signed volume over averaged volume, times 100. Because each R is +V or -V,
			// the value stays between -100 and 100 when volume is nonnegative. For example,
			// EMA(R,8)=30 and EMA(V,8)=120 give 25.
			FormulaData VZO5=100*(EMA(R,8)/EMA(V,8));
			VZO5.Name="VZO5";

			// The remaining readings repeat the same formula with periods 16, 24 and so on up to
			// 80, each 8 longer. The numeric suffix in each name is not the period.
			FormulaData VZO10=100*(EMA(R,16)/EMA(V,16));
			VZO10.Name="VZO10";

			FormulaData VZO15=100*(EMA(R,24)/EMA(V,24));
			VZO15.Name="VZO15";

			FormulaData VZO20=100*(EMA(R,32)/EMA(V,32));
			VZO20.Name="VZO20";

			FormulaData VZO25=100*(EMA(R,40)/EMA(V,40));
			VZO25.Name="VZO25";

			FormulaData VZO30=100*(EMA(R,48)/EMA(V,48));
			VZO30.Name="VZO30";

			FormulaData VZO35=100*(EMA(R,56)/EMA(V,56));
			VZO35.Name="VZO35";

			FormulaData VZO40=100*(EMA(R,64)/EMA(V,64));
			VZO40.Name="VZO40";

			FormulaData VZO45=100*(EMA(R,72)/EMA(V,72));
			VZO45.Name="VZO45";

			FormulaData VZO50=100*(EMA(R,80)/EMA(V,80));
			VZO50.Name="VZO50";

			// These three constants fix the strip layout: BandWidth = (110 - 0) / 11 = 10.
			FormulaData width=new FormulaData(11);
			width.Name="width";

			FormulaData lowest=new FormulaData(0);
			lowest.Name="lowest";

			FormulaData highest=new FormulaData(110);
			highest.Name="highest";

			FormulaData BandWidth=(highest-lowest)/width;
			BandWidth.Name="BandWidth";

			// Levels step down from highest by BandWidth: band1 = 100, band2 = 90, and so on to
			// band11 = 0. This gives ten 10-unit strips between adjacent bands.
			FormulaData band1=highest-BandWidth;
			band1.Name="band1";
			band1.SetAttrs("Width2,ColorBlack");

			FormulaData band2=band1-BandWidth;
			band2.Name="band2";
			band2.SetAttrs("Width2,ColorBlack");

			FormulaData band3=band2-BandWidth;
			band3.Name="band3";
			band3.SetAttrs("Width2,ColorBlack");

			FormulaData band4=band3-BandWidth;
			band4.Name="band4";
			band4.SetAttrs("Width2,ColorBlack");

			FormulaData band5=band4-BandWidth;
			band5.Name="band5";
			band5.SetAttrs("Width2,ColorBlack");

			FormulaData band6=band5-BandWidth;
			band6.Name="band6";
			band6.SetAttrs("Width2,ColorBlack");

			FormulaData band7=band6-BandWidth;
			band7.Name="band7";
			band7.SetAttrs("Width2,ColorBlack");

			FormulaData band8=band7-BandWidth;
			band8.Name="band8";
			band8.SetAttrs("Width2,ColorBlack");

			FormulaData band9=band8-BandWidth;
			band9.Name="band9";
			band9.SetAttrs("Width2,ColorBlack");

			FormulaData band10=band9-BandWidth;
			band10.Name="band10";
			band10.SetAttrs("Width2,ColorBlack");

			FormulaData band11=band10-BandWidth;
			band11.Name="band11";
			band11.SetAttrs("Width2,ColorBlack");

			FormulaData TYP=(HIGH+LOW+CLOSE)/(new FormulaData(3));
			TYP.Name="TYP";
			// The flag is 1 when the reading is zero or positive and 0 when it is negative.
			FormulaData AR5=IF(VZO5>=0,1,0);
			AR5.Name="A5";

			FormulaData AR10=IF(VZO10>=0,1,0);
			AR10.Name="A10";

			FormulaData AR15=IF(VZO15>=0,1,0);
			AR15.Name="A15";

			FormulaData AR20=IF(VZO20>=0,1,0);
			AR20.Name="A20";
			FormulaData AR25=IF(VZO25>=0,1,0);
			AR25.Name="A25";

			FormulaData AR30=IF(VZO30>=0,1,0);
			AR30.Name="A30";

			FormulaData AR35=IF(VZO35>=0,1,0);
			AR35.Name="A35";

			FormulaData AR40=IF(VZO40>=0,1,0);
			AR40.Name="A40";

			FormulaData AR45=IF(VZO45>=0,1,0);
			AR45.Name="A45";
			FormulaData AR50=IF(VZO50>=0,1,0);
			AR50.Name="A50";

			// Counts the nonnegative readings and scales by 10, so Total runs from 0 to 100 on the
			// same scale as the bands. For example, seven nonnegative readings out of ten give 70.
			FormulaData Total=(AR5+AR10+AR15+AR20+AR25+AR30+AR35+AR40+AR45+AR50)*(new FormulaData(10));
			Total.Name="Total";
			Total.SetAttrs("Width2,ColorBlack");
			// Three-bar moving average of Total, drawn alongside it.
			FormulaData TotalA= MA(Total,3);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");

			// The longest period (80) gets the top strip between band1 (100) and band2 (90), and
			// each shorter period sits one strip lower. When the flag is 1, track1 holds the upper
			// level and track2 the lower; when it is 0 they swap. Either way the pair spans the
			// same strip.
			FormulaData track1_AR50=IF((AR50)==1,band1,band2);
			track1_AR50.Name="track1_AR50";
			track1_AR50.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR50=IF((AR50)==1,band2,band1);
			track2_AR50.Name="track2_AR50";
			track2_AR50.SetAttrs("width2,ColorBlack");

			// Two fills cover the same strip with opposite conditions and different brushes, so on
			// each bar exactly one applies and the strip's colour follows the flag.
			FormulaData track1_AR50Region=FILLRGN((AR50)==1,track1_AR50,track2_AR50);
			track1_AR50Region.SetAttrs("Brush#70008000");

			FormulaData track2_AR50Region=FILLRGN((AR50)==0,track1_AR50,track2_AR50);
			track2_AR50Region.SetAttrs("Brush#70800000");
			// Same pattern for period 72, between band2 (90) and band3 (80).
			FormulaData track1_AR45=IF((AR45)==1,band2,band3);
			track1_AR45.Name="track1_AR45";
			track1_AR45.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR45=IF((AR45)==1,band3,band2);
			track2_AR45.Name="track2_AR45";
			track2_AR45.SetAttrs("width2,ColorBlack");

			FormulaData track1_AR45Region=FILLRGN((AR45)==1,track1_AR45,track2_AR45);
			track1_AR45Region.SetAttrs("Brush#70008000");

			FormulaData track2_AR45Region=FILLRGN((AR45)==0,track1_AR45,track2_AR45);
			track2_AR45Region.SetAttrs("Brush#70800000");
			FormulaData track1_AR40=IF((AR40)==1,band3,band4);
			track1_AR40.Name="track1_AR40";
			track1_AR40.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR40=IF((AR40)==1,band4,band3);
			track2_AR40.Name="track2_AR40";
			track2_AR40.SetAttrs("width2,ColorBlack");

			FormulaData track1_AR40Region=FILLRGN((AR40)==1,track1_AR40,track2_AR40);
			track1_AR40Region.SetAttrs("Brush#70008000");

			FormulaData track2_AR40Region=FILLRGN((AR40)==0,track1_AR40,track2_AR40);
			track2_AR40Region.SetAttrs("Brush#70800000");
			FormulaData track1_AR35=IF((AR35)==1,band4,band5);
			track1_AR35.Name="track1_AR35";
			track1_AR35.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR35=IF((AR35)==1,band5,band4);
			track2_AR35.Name="track2_AR35";
			track2_AR35.SetAttrs("width2,ColorBlack");

			FormulaData track1_AR35Region=FILLRGN((AR35)==1,track1_AR35,track2_AR35);
			track1_AR35Region.SetAttrs("Brush#70008000");

			FormulaData track2_AR35Region=FILLRGN((AR35)==0,track1_AR35,track2_AR35);
			track2_AR35Region.SetAttrs("Brush#70800000");
			FormulaData track1_AR30=IF((AR30)==1,band5,band6);
			track1_AR30.Name="track1_AR30";
			track1_AR30.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR30=IF((AR30)==1,band6,band5);
			track2_AR30.Name="track2_AR30";
			track2_AR30.SetAttrs("width2,ColorBlack");

			FormulaData track1_AR30Region=FILLRGN((AR30)==1,track1_AR30,track2_AR30);
			track1_AR30Region.SetAttrs("Brush#70008000");

			FormulaData track2_AR30Region=FILLRGN((AR30)==0,track1_AR30,track2_AR30);
			track2_AR30Region.SetAttrs("Brush#70800000");
			FormulaData track1_AR25=IF((AR25)==1,band6,band7);
			track1_AR25.Name="track1_AR25";
			track1_AR25.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR25=IF((AR25)==1,band7,band6);
			track2_AR25.Name="track2_AR25";
			track2_AR25.SetAttrs("width2,ColorBlack");

			FormulaData track1_AR25Region=FILLRGN((AR25)==1,track1_AR25,track2_AR25);
			track1_AR25Region.SetAttrs("Brush#70008000");

			FormulaData track2_AR25Region=FILLRGN((AR25)==0,track1_AR25,track2_AR25);
			track2_AR25Region.SetAttrs("Brush#70800000");
			FormulaData track1_AR20=IF((AR20)==1,band7,band8);
			track1_AR20.Name="track1_AR20";
			track1_AR20.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR20=IF((AR20)==1,band8,band7);
			track2_AR20.Name="track2_AR20";
			track2_AR20.SetAttrs("width2,ColorBlack");

			FormulaData track1_AR20Region=FILLRGN((AR20)==1,track1_AR20,track2_AR20);
			track1_AR20Region.SetAttrs("Brush#70008000");

			FormulaData track2_AR20Region=FILLRGN((AR20)==0,track1_AR20,track2_AR20);
			track2_AR20Region.SetAttrs("Brush#70800000");
			FormulaData track1_AR15=IF((AR15)==1,band8,band9);
			track1_AR15.Name="track1_AR15";
			track1_AR15.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR15=IF((AR15)==1,band9,band8);
			track2_AR15.Name="track2_AR15";
			track2_AR15.SetAttrs("width2,ColorBlack");

			FormulaData track1_AR15Region=FILLRGN((AR15)==1,track1_AR15,track2_AR15);
			track1_AR15Region.SetAttrs("Brush#70008000");

			FormulaData track2_AR15Region=FILLRGN((AR15)==0,track1_AR15,track2_AR15);
			track2_AR15Region.SetAttrs("Brush#70800000");
			FormulaData track1_AR10=IF((AR10)==1,band9,band10);
			track1_AR10.Name="track1_AR10";
			track1_AR10.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR10=IF((AR10)==1,band10,band9);
			track2_AR10.Name="track2_AR10";
			track2_AR10.SetAttrs("width2,ColorBlack");

			FormulaData track1_AR10Region=FILLRGN((AR10)==1,track1_AR10,track2_AR10);
			track1_AR10Region.SetAttrs("Brush#70008000");

			FormulaData track2_AR10Region=FILLRGN((AR10)==0,track1_AR10,track2_AR10);
			track2_AR10Region.SetAttrs("Brush#70800000");
			// Period 8 takes the bottom strip, between band10 (10) and band11 (0).
			FormulaData track1_AR5=IF((AR5)==1,band10,band11);
			track1_AR5.Name="track1_AR5";
			track1_AR5.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR5=IF((AR5)==1,band11,band10);
			track2_AR5.Name="track2_AR5";
			track2_AR5.SetAttrs("width2,ColorBlack");

			FormulaData track1_AR5Region=FILLRGN((AR5)==1,track1_AR5,track2_AR5);
			track1_AR5Region.SetAttrs("Brush#70008000");

			FormulaData track2_AR5Region=FILLRGN((AR5)==0,track1_AR5,track2_AR5);
			track2_AR5Region.SetAttrs("Brush#70800000");
			// Turns off text display for every track line, covering all twenty of them.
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

			// The array order is the order of the output series. Total and TotalA come first, then
			// each strip's two tracks and two fills from the top strip (period 80) down to the
			// bottom (period 8).
			FormulaData []t={Total,TotalA,track1_AR50,track2_AR50,track1_AR50Region,
				track2_AR50Region,track1_AR45,track2_AR45,track1_AR45Region,
				track2_AR45Region,track1_AR40,track2_AR40,track1_AR40Region,
				track2_AR40Region,track1_AR35,track2_AR35,track1_AR35Region,
				track2_AR35Region,track1_AR30,track2_AR30,track1_AR30Region,
				track2_AR30Region,track1_AR25,track2_AR25,track1_AR25Region,
				track2_AR25Region,track1_AR20,track2_AR20,track1_AR20Region,
				track2_AR20Region,track1_AR15,track2_AR15,track1_AR15Region,
				track2_AR15Region,track1_AR10,track2_AR10,track1_AR10Region,
				track2_AR10Region,track1_AR5,track2_AR5,track1_AR5Region,
				track2_AR5Region};
			return new FormulaPackage(t,"");

		}

		/// <summary>
		/// Display name of the formula; the description below is empty.
		/// </summary>
		public override String LongName 
		{get { return "Bands";}}
		public override String Description 
		{get { return "";}}
	}
}
