/*
 * Builds a chart study from ten percentage price oscillators on the close, each comparing a pair
 * of EMAs eight bars apart, from 8/16 up to 80/88. Each oscillator is tested against its own EMA
 * signal line, giving a 0 or 1 flag per bar. The flags are summed into a 0–100 Total, with a 3-bar
 * moving average beside it. The same flags color ten stacked 10-unit strips between the fixed
 * levels 100 and 0, one strip per oscillator, slowest at the top. DataProvider is set at the start
 * of Run, before any series is built.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// Formula listed under the HK category; the constructor keeps no state, so all results come
	/// from Run.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_PPO_v3_8_Thru_80 : FormulaBase
	{
		public HK_Oracle_Bands_PPO_v3_8_Thru_80()
		{
		}

		/// <summary>
		/// Builds every output in one pass of series arithmetic: oscillators, signal lines, flags,
		/// the score, then the strip edges and fills, and returns them in a single package.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Must come before the first CLOSE or EMA reference, because the price series and the
			// indicator calls below work against this provider.
			this.DataProvider=DP;

			// Percentage gap between the fast and slow EMA, e.g. EMA8 = 102 and EMA16 = 100 gives
			// (102 − 100) / 100 × 100 = 2.
			FormulaData PPO5=(EMA(CLOSE,8)-EMA(CLOSE,16))/EMA(CLOSE,16)*100;
			PPO5.Name="PPO5";

			// Signal line for PPO5; from PPO10 onward the signal period equals the oscillator's
			// fast EMA period minus 8, e.g. 16 − 8 = 8 here below and 80 − 8 = 72 for PPO50.
			FormulaData M5=(EMA(PPO5,4));
			M5.Name="M5";

			FormulaData PPO10=(EMA(CLOSE,16)-EMA(CLOSE,24))/EMA(CLOSE,24)*100;
			PPO10.Name="PPO10";

			FormulaData M10=(EMA(PPO10,8));
			M10.Name="M10";

			FormulaData PPO15=(EMA(CLOSE,24)-EMA(CLOSE,32))/EMA(CLOSE,32)*100;
			PPO15.Name="PPO15";

			FormulaData M15=(EMA(PPO15,16));
			M15.Name="M15";

			FormulaData PPO20=(EMA(CLOSE,32)-EMA(CLOSE,40))/EMA(CLOSE,40)*100;
			PPO20.Name="PPO20";

			FormulaData M20=(EMA(PPO20,24));
			M20.Name="M20";

			FormulaData PPO25=(EMA(CLOSE,40)-EMA(CLOSE,48))/EMA(CLOSE,48)*100;
			PPO25.Name="PPO25";

			FormulaData M25=(EMA(PPO25,32));
			M25.Name="M25";

			FormulaData PPO30=(EMA(CLOSE,48)-EMA(CLOSE,56))/EMA(CLOSE,56)*100;
			PPO30.Name="PPO30";

			FormulaData M30=(EMA(PPO30,40));
			M30.Name="M30";

			FormulaData PPO35=(EMA(CLOSE,56)-EMA(CLOSE,64))/EMA(CLOSE,64)*100;
			PPO35.Name="PPO35";

			FormulaData M35=(EMA(PPO35,48));
			M35.Name="M35";

			FormulaData PPO40=(EMA(CLOSE,64)-EMA(CLOSE,72))/EMA(CLOSE,72)*100;
			PPO40.Name="PPO40";

			FormulaData M40=(EMA(PPO40,56));
			M40.Name="M40";

			FormulaData PPO45=(EMA(CLOSE,72)-EMA(CLOSE,80))/EMA(CLOSE,80)*100;
			PPO45.Name="PPO45";

			FormulaData M45=(EMA(PPO45,64));
			M45.Name="M45";

			// Slowest pair, 80 over 88, smoothed by a 72-bar signal, so it has the longest
			// averaging chain of the ten.
			FormulaData PPO50=(EMA(CLOSE,80)-EMA(CLOSE,88))/EMA(CLOSE,88)*100;
			PPO50.Name="PPO50";

			FormulaData M50=(EMA(PPO50,72));
			M50.Name="M50";

			// Fixed layout constants held as series so they can be mixed with the other series:
			// eleven divisions spread over the range 0 to 110.
			FormulaData width=11;
			width.Name="width";
			FormulaData lowest=0;
			lowest.Name="lowest";
			FormulaData highest=110;
			highest.Name="highest";
			// Works out to (110 − 0) / 11 = 10, the height of every strip.
			FormulaData BandWidth=(highest-lowest)/width;
			BandWidth.Name="BandWidth";
			// Edges step down by 10 from here: band1 = 100, band2 = 90, and so on to band11 = 0,
			// giving ten strips between consecutive edges.
			FormulaData band1=highest-BandWidth;
			band1.Name="band1";
			band1.SetAttrs("Width2,ColorBlack");
			FormulaData band2=(band1-BandWidth);
			band2.Name="band2";
			band2.SetAttrs("Width2,ColorBlack");
			FormulaData band3=(band2-BandWidth);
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
			// Last edge, 110 − 11 × 10 = 0, which lands on lowest.
			FormulaData band11=(band10-BandWidth);
			band11.Name="band11";
			band11.SetAttrs("Width2,ColorBlack");

			// 1 when the oscillator is at or above its signal line; a tie counts as 1.
			FormulaData A5=IF(PPO5>=M5,1,0);
			A5.Name="A5";
			FormulaData A10=IF(PPO10>=M10,1,0);
			A10.Name="A10";
			FormulaData A15=IF(PPO15>=M15,1,0);
			A15.Name="A15";
			FormulaData A20=IF(PPO20>=M20,1,0);
			A20.Name="A20";
			FormulaData A25=IF(PPO25>=M25,1,0);
			A25.Name="A25";
			FormulaData A30=IF(PPO30>=M30,1,0);
			A30.Name="A30";
			FormulaData A35=IF(PPO35>=M35,1,0);
			A35.Name="A35";
			FormulaData A40=IF(PPO40>=M40,1,0);
			A40.Name="A40";
			FormulaData A45=IF(PPO45>=M45,1,0);
			A45.Name="A45";
			FormulaData A50=IF(PPO50>=M50,1,0);
			A50.Name="A50";

			// Each of the ten flags adds 10, so Total runs from 0 to 100, e.g. six flags set gives
			// 60.
			FormulaData Total=(A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10;
			Total.Name="Total";
			Total.SetAttrs("Width2,ColorBlack");
			// Simple 3-bar average of Total, e.g. totals 60, 70, 80 give 70.
			FormulaData TotalA=MA(Total,3);
			TotalA.Name="TotalA";
			TotalA.SetAttrs("Width2,ColorRed");

			// Strip for A50 spans band1 to band2 (100 to 90); when A50 is 1 this track is the
			// upper edge, otherwise the lower one.
			FormulaData track1_AR50=IF(A50==1,band1,band2);track1_AR50.Name="track1_AR50";track1_AR50.SetAttrs("width2,ColorBlack");
			// Mirror of the line above, so the pair always covers the same 10-unit strip whichever
			// flag value holds.
			FormulaData track2_AR50=IF(A50==1,band2,band1);track2_AR50.Name="track2_AR50";track2_AR50.SetAttrs("width2,ColorBlack");
			// Filled with the first brush only on bars where A50 is 1.
			FormulaData FILL_AR50=this.FILLRGN(A50==1,track1_AR50,track2_AR50);FILL_AR50.SetAttrs("Brush#70008000");
			// Filled with the second brush on bars where A50 is 0; since A50 is always 0 or 1,
			// exactly one of the two fills draws on each bar.
			FormulaData FILL_AR50a=this.FILLRGN(A50==0,track1_AR50,track2_AR50);FILL_AR50a.SetAttrs("Brush#70800000");

			FormulaData track1_AR45=IF(A45==1,band2,band3);track1_AR45.Name="track1_AR45";track1_AR45.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR45=IF(A45==1,band3,band2);track2_AR45.Name="track2_AR45";track2_AR45.SetAttrs("width2,ColorBlack");
			FormulaData FILL_AR45=this.FILLRGN(A45==1,track1_AR45,track2_AR45);FILL_AR45.SetAttrs("Brush#70008000");
			FormulaData FILL_AR45a=this.FILLRGN(A45==0,track1_AR45,track2_AR45);FILL_AR45a.SetAttrs("Brush#70800000");

			FormulaData track1_AR40=IF(A40==1,band3,band4);track1_AR40.Name="track1_AR40";track1_AR40.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR40=IF(A40==1,band4,band3);track2_AR40.Name="track2_AR40";track2_AR40.SetAttrs("width2,ColorBlack");
			FormulaData FILL_AR40=this.FILLRGN(A40==1,track1_AR40,track2_AR40);FILL_AR40.SetAttrs("Brush#70008000");
			FormulaData FILL_AR40a=this.FILLRGN(A40==0,track1_AR40,track2_AR40);FILL_AR40a.SetAttrs("Brush#70800000");

			FormulaData track1_AR35=IF(A35==1,band4,band5);track1_AR35.Name="track1_AR35";track1_AR35.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR35=IF(A35==1,band5,band4);track2_AR35.Name="track2_AR35";track2_AR35.SetAttrs("width2,ColorBlack");
			FormulaData FILL_AR35=this.FILLRGN(A35==1,track1_AR35,track2_AR35);FILL_AR35.SetAttrs("Brush#70008000");
			FormulaData FILL_AR35a=this.FILLRGN(A35==0,track1_AR35,track2_AR35);FILL_AR35a.SetAttrs("Brush#70800000");

			FormulaData track1_AR30=IF(A30==1,band5,band6);track1_AR30.Name="track1_AR30";track1_AR30.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR30=IF(A30==1,band6,band5);track2_AR30.Name="track2_AR30";track2_AR30.SetAttrs("width2,ColorBlack");
			FormulaData FILL_AR30=this.FILLRGN(A30==1,track1_AR30,track2_AR30);FILL_AR30.SetAttrs("Brush#70008000");
			FormulaData FILL_AR30a=this.FILLRGN(A30==0,track1_AR30,track2_AR30);FILL_AR30a.SetAttrs("Brush#70800000");

			FormulaData track1_AR25=IF(A25==1,band6,band7);track1_AR25.Name="track1_AR25";track1_AR25.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR25=IF(A25==1,band7,band6);track2_AR25.Name="track2_AR25";track2_AR25.SetAttrs("width2,ColorBlack");
			FormulaData FILL_AR25=this.FILLRGN(A25==1,track1_AR25,track2_AR25);FILL_AR25.SetAttrs("Brush#70008000");
			FormulaData FILL_AR25a=this.FILLRGN(A25==0,track1_AR25,track2_AR25);FILL_AR25a.SetAttrs("Brush#70800000");

			FormulaData track1_AR20=IF(A20==1,band7,band8);track1_AR20.Name="track1_AR20";track1_AR20.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR20=IF(A20==1,band8,band7);track2_AR20.Name="track2_AR20";track2_AR20.SetAttrs("width2,ColorBlack");
			FormulaData FILL_AR20=this.FILLRGN(A20==1,track1_AR20,track2_AR20);FILL_AR20.SetAttrs("Brush#70008000");
			FormulaData FILL_AR20a=this.FILLRGN(A20==0,track1_AR20,track2_AR20);FILL_AR20a.SetAttrs("Brush#70800000");

			FormulaData track1_AR15=IF(A15==1,band8,band9);track1_AR15.Name="track1_AR15";track1_AR15.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR15=IF(A15==1,band9,band8);track2_AR15.Name="track2_AR15";track2_AR15.SetAttrs("width2,ColorBlack");
			FormulaData FILL_AR15=this.FILLRGN(A15==1,track1_AR15,track2_AR15);FILL_AR15.SetAttrs("Brush#70008000");
			FormulaData FILL_AR15a=this.FILLRGN(A15==0,track1_AR15,track2_AR15);FILL_AR15a.SetAttrs("Brush#70800000");

			FormulaData track1_AR10=IF(A10==1,band9,band10);track1_AR10.Name="track1_AR10";track1_AR10.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR10=IF(A10==1,band10,band9);track2_AR10.Name="track2_AR10";track2_AR10.SetAttrs("width2,ColorBlack");
			FormulaData FILL_AR10=this.FILLRGN(A10==1,track1_AR10,track2_AR10);FILL_AR10.SetAttrs("Brush#70008000");
			FormulaData FILL_AR10a=this.FILLRGN(A10==0,track1_AR10,track2_AR10);FILL_AR10a.SetAttrs("Brush#70800000");

			// Bottom strip, band10 to band11 (10 to 0), belongs to the fastest oscillator; each
			// strip above follows the same pattern one band higher.
			FormulaData track1_AR5=IF(A5==1,band10,band11);track1_AR5.Name="track1_AR5";track1_AR5.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR5=IF(A5==1,band11,band10);track2_AR5.Name="track2_AR5";track2_AR5.SetAttrs("width2,ColorBlack");
			FormulaData FILL_AR5=this.FILLRGN(A5==1,track1_AR5,track2_AR5);FILL_AR5.SetAttrs("Brush#70008000");
			FormulaData FILL_AR5a=this.FILLRGN(A5==0,track1_AR5,track2_AR5);FILL_AR5a.SetAttrs("Brush#70800000");

			// Called with false for both tracks of every strip, from A5 up to A50.
			this.SETTEXTVISIBLE(track1_AR5,false);this.SETTEXTVISIBLE(track2_AR5,false);
			this.SETTEXTVISIBLE(track1_AR10,false);this.SETTEXTVISIBLE(track2_AR10,false);
			this.SETTEXTVISIBLE(track1_AR15,false);this.SETTEXTVISIBLE(track2_AR15,false);
			this.SETTEXTVISIBLE(track1_AR20,false);this.SETTEXTVISIBLE(track2_AR20,false);
			this.SETTEXTVISIBLE(track1_AR25,false);this.SETTEXTVISIBLE(track2_AR25,false);
			this.SETTEXTVISIBLE(track1_AR30,false);this.SETTEXTVISIBLE(track2_AR30,false);
			this.SETTEXTVISIBLE(track1_AR35,false);this.SETTEXTVISIBLE(track2_AR35,false);
			this.SETTEXTVISIBLE(track1_AR40,false);this.SETTEXTVISIBLE(track2_AR40,false);
			this.SETTEXTVISIBLE(track1_AR45,false);this.SETTEXTVISIBLE(track2_AR45,false);
			this.SETTEXTVISIBLE(track1_AR50,false);this.SETTEXTVISIBLE(track2_AR50,false);
			
			// Total and TotalA come first, then the strips from top (A50) to bottom (A5), each as
			// its two tracks followed by its two fills; the flags, oscillators and band edges are
			// not part of the package.
			return new FormulaPackage(new FormulaData[]{Total,TotalA,track1_AR50,track2_AR50,FILL_AR50,FILL_AR50a,track1_AR45,track2_AR45,FILL_AR45,FILL_AR45a,track1_AR40,track2_AR40,FILL_AR40,FILL_AR40a,track1_AR35,track2_AR35,FILL_AR35,FILL_AR35a,track1_AR30,track2_AR30,FILL_AR30,FILL_AR30a,track1_AR25,track2_AR25,FILL_AR25,FILL_AR25a,track1_AR20,track2_AR20,FILL_AR20,FILL_AR20a,track1_AR15,track2_AR15,FILL_AR15,FILL_AR15a,track1_AR10,track2_AR10,FILL_AR10,FILL_AR10a,track1_AR5,track2_AR5,FILL_AR5,FILL_AR5a},"");
		}

		/// <summary>
		/// Display name returned by the formula.
		/// </summary>
		public override string LongName
		{
			get
			{
				return "Bands";
			}
		}

		/// <summary>
		/// Returns an empty description.
		/// </summary>
		public override string Description
		{
			get
			{
				return "";
			}
		}
	}
}
