/*
 * Builds a chart indicator from one symbol's close series by comparing the close with ten moving
 * averages, periods 5 to 50 in steps of 5. Run turns those comparisons into a 0–100 score, a 3-bar
 * average of that score, and ten stacked horizontal lanes, one per average. Each lane is filled
 * with one of two brushes, depending on whether the close is at or above its average on that bar.
 * The constructor registers the SYM parameter, and Run reads SYM to choose which symbol's close
 * series to load.
 */
using JalveVel.Edge;
using  JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// Summary description for Oracle.
	/// </summary>
	[ UserCategory("HK")]
	public class HK_Oracle_Bands_SPX_Close:FormulaBase
	{
		/// <summary>
		/// Symbol whose close series Run loads with FML.
		/// </summary>
		public string SYM="";
		
		/// <summary>
		/// Registers a single parameter, SYM, typed as a symbol, with "$SPX" as its default and
		/// with blank min, max and description.
		/// </summary>
		public HK_Oracle_Bands_SPX_Close()
		{
			base.AddParam("SYM",  "$SPX" /* Default value */, 
				"" /* Min value */, 
				""/*MaxValue*/, 
				"" /* description*/, 
				FormulaParamType.Symbol);
		}


        /// <summary>
        /// Each output is derived step by step from the close series: averages, then flags, then
        /// the score, then fixed band levels, and finally the lane series that the flags select.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is stored before FML is called, so it is in place before any series is
            // fetched or derived.
            base.DataProvider = DP;

            FormulaData SCl= FML(SYM,"C"); //close price
			SCl.Name="SCl";
			
			// Ten averages of the same close series, each with its own period; each one feeds
			// exactly one flag below.
			FormulaData X5=MA(SCl, 5); X5.Name="X5";
			FormulaData X10=MA(SCl, 10); X10.Name="X10";
			FormulaData X15=MA(SCl, 15); X15.Name="X15";
			FormulaData X20=MA(SCl, 20); X20.Name="X20";
			FormulaData X25=MA(SCl, 25); X25.Name="X25";
			FormulaData X30=MA(SCl, 30); X30.Name="X30";
			FormulaData X35=MA(SCl, 35); X35.Name="X35";
			FormulaData X40=MA(SCl, 40); X40.Name="X40";
			FormulaData X45=MA(SCl, 45); X45.Name="X45";
			FormulaData X50=MA(SCl, 50); X50.Name="X50";

			// Each flag is 1 when the close is at or above its average, so a close equal to the
			// average counts as above, and 0 otherwise.
			FormulaData A5=IF(SCl>=X5,1,0); A5.Name="A5";
			FormulaData A10=IF(SCl>=X10,1,0); A10.Name="A10";
			FormulaData A15=IF(SCl>=X15,1,0); A15.Name="A15";
			FormulaData A20=IF(SCl>=X20,1,0); A20.Name="A20";
			FormulaData A25=IF(SCl>=X25,1,0); A25.Name="A25";
			FormulaData A30=IF(SCl>=X30,1,0); A30.Name="A30";
			FormulaData A35=IF(SCl>=X35,1,0); A35.Name="A35";
			FormulaData A40=IF(SCl>=X40,1,0); A40.Name="A40";
			FormulaData A45=IF(SCl>=X45,1,0); A45.Name="A45";
			FormulaData A50=IF(SCl>=X50,1,0); A50.Name="A50";

			// Constant series that set the scale: lowest 0 and highest 110 are split into 11 equal
			// steps.
			FormulaData width=11; width.Name="width";
			FormulaData lowest=0; lowest.Name="lowest";

			FormulaData highest=110; highest.Name="highest";

			// Adds the ten 0/1 flags and scales by 10, so the score runs from 0 to 100; a close at
			// or above 7 of the 10 averages gives 70, matching the 10-point band spacing.
			FormulaData total=(A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10;
			total.Name="Total"; total.SetAttrs("Width2,ColorBlack");

			// Averages the score over 3 bars; scores of 60, 70 and 80 give 70.
			FormulaData totalA=MA(total,3); totalA.Name="TotalA"; totalA.SetAttrs("Width2,ColorRed");
			
			// (110 - 0) / 11 = 10, the height of each lane.
			FormulaData bandWidth=(highest-lowest)/width; bandWidth.Name="BandWidth";

			// Each level sits one step below the previous one: band1 = 100, band2 = 90, and so on
			// down to band11 = 0. These eleven levels bound ten lanes.
			FormulaData band1=highest-bandWidth; band1.Name="band1"; band1.SetAttrs("Width2,ColorBlack");
			FormulaData band2=band1-bandWidth; band2.Name="band2"; band2.SetAttrs("Width2,ColorBlack");
			FormulaData band3=band2-bandWidth; band3.Name="band3"; band3.SetAttrs("Width2,ColorBlack");
			FormulaData band4=band3-bandWidth; band4.Name="band4"; band4.SetAttrs("Width2,ColorBlack");
			FormulaData band5=band4-bandWidth; band5.Name="band5"; band5.SetAttrs("Width2,ColorBlack");
		    FormulaData band6=band5-bandWidth; band6.Name="band6"; band6.SetAttrs("Width2,ColorBlack");
		    FormulaData band7=band6-bandWidth; band7.Name="band7"; band7.SetAttrs("Width2,ColorBlack");
		    FormulaData band8=band7-bandWidth; band8.Name="band8"; band8.SetAttrs("Width2,ColorBlack");
			FormulaData band9=band8-bandWidth; band9.Name="band9"; band9.SetAttrs("Width2,ColorBlack");
			FormulaData band10=band9-bandWidth; band10.Name="band10"; band10.SetAttrs("Width2,ColorBlack");
			FormulaData band11=band10-bandWidth; band11.Name="band11"; band11.SetAttrs("Width2,ColorBlack");

			// The top lane, from 100 to 90, belongs to the 50-bar flag, and each lane below
			// belongs to the next shorter period. Both track series always take the same two
			// levels; the flag only decides which series holds the upper one. A50 is only ever 0
			// or 1, so the two FILLRGN conditions never hold together: each bar of the lane is
			// filled either by the first brush (flag 1) or by the second (flag 0).
			FormulaData track1_AR50=IF(A50==1,band1,band2); track1_AR50.Name="track1_AR50"; track1_AR50.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR50=IF(A50==1,band2,band1); track2_AR50.Name="track2_AR50"; track2_AR50.SetAttrs("width2,ColorBlack");
			FormulaData track1_AR50A=FILLRGN(A50==1,track1_AR50,track2_AR50); track1_AR50A.SetAttrs("Brush#70008000");
			FormulaData track2_AR50A=FILLRGN(A50==0,track1_AR50,track2_AR50); track2_AR50A.SetAttrs("Brush#70800000");

			// Same pattern one lane lower, from 90 to 80, driven by the 45-bar flag.
			FormulaData track1_AR45=IF(A45==1,band2,band3); track1_AR45.Name="track1_AR45"; track1_AR45.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR45=IF(A45==1,band3,band2); track2_AR45.Name="track2_AR45"; track2_AR45.SetAttrs("width2,ColorBlack");
			FormulaData track1_AR45A=FILLRGN(A45==1,track1_AR45,track2_AR45); track1_AR45A.SetAttrs("Brush#70008000");
			FormulaData track2_AR45A=FILLRGN(A45==0,track1_AR45,track2_AR45); track2_AR45A.SetAttrs("Brush#70800000");


			FormulaData track1_AR40=IF(A40==1,band3,band4); track1_AR40.Name="track1_AR40"; track1_AR40.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR40=IF(A40==1,band4,band3); track2_AR40.Name="track2_AR40"; track2_AR40.SetAttrs("width2,ColorBlack");
			FormulaData track1_AR40A=FILLRGN(A40==1,track1_AR40,track2_AR40); track1_AR40A.SetAttrs("Brush#70008000");
			FormulaData track2_AR40A=FILLRGN(A40==0,track1_AR40,track2_AR40); track2_AR40A.SetAttrs("Brush#70800000");


			FormulaData track1_AR35=IF(A35==1,band4,band5); track1_AR35.Name="track1_AR35"; track1_AR35.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR35=IF(A35==1,band5,band4); track2_AR35.Name="track2_AR35"; track2_AR35.SetAttrs("width2,ColorBlack");
			FormulaData track1_AR35A=FILLRGN(A35==1,track1_AR35,track2_AR35); track1_AR35A.SetAttrs("Brush#70008000");
			FormulaData track2_AR35A=FILLRGN(A35==0,track1_AR35,track2_AR35); track2_AR35A.SetAttrs("Brush#70800000");

			// The lane from 50 to 40 is driven by the 30-bar flag; the five lanes above it cover
			// the longer periods.
			FormulaData track1_AR30=IF(A30==1,band5,band6); track1_AR30.Name="track1_AR30"; track1_AR30.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR30=IF(A30==1,band6,band5); track2_AR30.Name="track2_AR30"; track2_AR30.SetAttrs("width2,ColorBlack");
			FormulaData track1_AR30A=FILLRGN(A30==1,track1_AR30,track2_AR30); track1_AR30A.SetAttrs("Brush#70008000");
			FormulaData track2_AR30A=FILLRGN(A30==0,track1_AR30,track2_AR30); track2_AR30A.SetAttrs("Brush#70800000");

			FormulaData track1_AR25=IF(A25==1,band6,band7); track1_AR25.Name="track1_AR25"; track1_AR25.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR25=IF(A25==1,band7,band6); track2_AR25.Name="track2_AR25"; track2_AR25.SetAttrs("width2,ColorBlack");
			FormulaData track1_AR25A=FILLRGN(A25==1,track1_AR25,track2_AR25); track1_AR25A.SetAttrs("Brush#70008000");
			FormulaData track2_AR25A=FILLRGN(A25==0,track1_AR25,track2_AR25); track2_AR25A.SetAttrs("Brush#70800000");

			FormulaData track1_AR20=IF(A20==1,band7,band8); track1_AR20.Name="track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR20=IF(A20==1,band8,band7); track2_AR20.Name="track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
			FormulaData track1_AR20A=FILLRGN(A20==1,track1_AR20,track2_AR20); track1_AR20A.SetAttrs("Brush#70008000");
			FormulaData track2_AR20A=FILLRGN(A20==0,track1_AR20,track2_AR20); track2_AR20A.SetAttrs("Brush#70800000");

			FormulaData track1_AR15=IF(A15==1,band8,band9); track1_AR15.Name="track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR15=IF(A15==1,band9,band8); track2_AR15.Name="track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
			FormulaData track1_AR15A=FILLRGN(A15==1,track1_AR15,track2_AR15); track1_AR15A.SetAttrs("Brush#70008000");
			FormulaData track2_AR15A=FILLRGN(A15==0,track1_AR15,track2_AR15); track2_AR15A.SetAttrs("Brush#70800000");

			FormulaData track1_AR10=IF(A10==1,band9,band10); track1_AR10.Name="track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR10=IF(A10==1,band10,band9); track2_AR10.Name="track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
			FormulaData track1_AR10A=FILLRGN(A10==1,track1_AR10,track2_AR10); track1_AR10A.SetAttrs("Brush#70008000");
			FormulaData track2_AR10A=FILLRGN(A10==0,track1_AR10,track2_AR10); track2_AR10A.SetAttrs("Brush#70800000");

			// The bottom lane, from 10 to 0, is driven by the 5-bar flag; band11 reaches 0, which
			// equals lowest.
			FormulaData track1_AR5=IF(A5==1,band10,band11); track1_AR5.Name="track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR5=IF(A5==1,band11,band10); track2_AR5.Name="track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
			FormulaData track1_AR5A=FILLRGN(A5==1,track1_AR5,track2_AR5); track1_AR5A.SetAttrs("Brush#70008000");
			FormulaData track2_AR5A=FILLRGN(A5==0,track1_AR5,track2_AR5); track2_AR5A.SetAttrs("Brush#70800000");


			// Hides the text of all twenty lane boundary lines, ten pairs. The fill series and the
			// two score lines are not passed here.
			SETTEXTVISIBLE(track1_AR5, false);
			SETTEXTVISIBLE(track2_AR5, false);
			SETTEXTVISIBLE(track1_AR10, false);
			SETTEXTVISIBLE(track2_AR10, false);
			SETTEXTVISIBLE(track1_AR15, false);
			SETTEXTVISIBLE(track2_AR15, false);
			SETTEXTVISIBLE(track1_AR20, false);
			SETTEXTVISIBLE(track2_AR20, false);
			SETTEXTVISIBLE(track1_AR25, false);
			SETTEXTVISIBLE(track2_AR25, false);
			SETTEXTVISIBLE(track1_AR30, false);
			SETTEXTVISIBLE(track2_AR30, false);
			SETTEXTVISIBLE(track1_AR35, false);
			SETTEXTVISIBLE(track2_AR35, false);
			SETTEXTVISIBLE(track1_AR40, false);
			SETTEXTVISIBLE(track2_AR40, false);
			SETTEXTVISIBLE(track1_AR45, false);
			SETTEXTVISIBLE(track2_AR45, false);
			SETTEXTVISIBLE(track1_AR50, false);
			SETTEXTVISIBLE(track2_AR50, false);
			
			// Returns 42 series: the score and its average, then four series per lane, from the
			// 50-bar lane down to the 5-bar lane. The averages, flags and band levels are built
			// only as intermediates and are not part of the package.
			return new FormulaPackage(new FormulaData[]
				{
					total,totalA,
					track1_AR50,track2_AR50,track1_AR50A,track2_AR50A, 
					track1_AR45,track2_AR45,track1_AR45A, track2_AR45A, 
					track1_AR40,track2_AR40,track1_AR40A,track2_AR40A, 
					track1_AR35,track2_AR35,track1_AR35A,track2_AR35A, 
					track1_AR30,track2_AR30,track1_AR30A,track2_AR30A, 
					track1_AR25,track2_AR25,track1_AR25A,track2_AR25A, 
					track1_AR20,track2_AR20,track1_AR20A,track2_AR20A, 
					track1_AR15,track2_AR15,track1_AR15A,track2_AR15A, 
					track1_AR10,track2_AR10,track1_AR10A,track2_AR10A, 
					track1_AR5,track2_AR5,track1_AR5A,track2_AR5A																																									
				}, ""
				);
		}


        /// <summary>
        /// Display name reported for the indicator.
        /// </summary>
        public override string LongName { get { return "Bands"; } }

        public override string Description { get { return ""; } }
    }
}
