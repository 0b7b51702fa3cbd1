/*
 * Builds a chart indicator from the bar series H, L, C and V. For ten lookbacks of 11 to 110 bars
 * it sets a 0/1 flag that is 1 when a range-over-volume ratio times the close change across that
 * lookback is zero or above. The flags are summed into a 0–100 score with a 3-bar average. Each
 * flag also sets the order of a pair of lines inside its own fixed 10-unit row on a 0–110 scale,
 * and one fill is drawn for each flag state. Run stores the data provider first and returns all 42
 * output series in one package.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    /// <summary>
    /// Listed under the HK category; Run, LongName and Description override FormulaBase members.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Prirenor_Reaction_Index_11_Thru_110 : FormulaBase
    {
        public HK_Oracle_Bands_Prirenor_Reaction_Index_11_Thru_110()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stored on the base class before any series below is built.
            this.DataProvider = DP;
            #region code

	// Scale parameters: eleven equal rows spanning 0 to 110.
	FormulaData width        = 11;FormulaData lowest       = 0;FormulaData highest      = 110;    
	width.Name = "width";	lowest.Name = "lowest";	highest.Name = "highest";
	// BandWidth is (110 - 0) / 11 = 10, the height of each row.
	FormulaData BandWidth    = (highest - lowest) / width;
	BandWidth.Name = "BandWidth";
	
	// Band levels step down by BandWidth from the top: band1 = 100, band2 = 90, and so on to
	// band11 = 0. That gives ten rows between consecutive bands, and the strip from 100 to 110
	// holds no row.
	FormulaData band1  = highest - BandWidth ;
	band1.Name  = "band1";	band1.SetAttrs("Width2,ColorBlack");
	FormulaData band2 = band1-BandWidth;
	band2.Name = "band2";	band2.SetAttrs("Width2,ColorBlack");	
	FormulaData band3 = band2-BandWidth;
	band3.Name = "band3";	band3.SetAttrs("Width2,ColorBlack");	
	FormulaData band4 = band3-BandWidth;
	band4.Name = "band4";	band4.SetAttrs("Width2,ColorBlack");	
	FormulaData band5 = band4-BandWidth;
	band5.Name = "band5";	band5.SetAttrs("Width2,ColorBlack");	
	FormulaData band6 = band5-BandWidth;
	band6.Name = "band6";	band6.SetAttrs("Width2,ColorBlack");	
	FormulaData band7 = band6-BandWidth;
	band7.Name = "band7";	band7.SetAttrs("Width2,ColorBlack");	
	FormulaData band8 = band7-BandWidth;
	band8.Name = "band8";	band8.SetAttrs("Width2,ColorBlack");	
	FormulaData band9 = band8-BandWidth;
	band9.Name = "band9";	band9.SetAttrs("Width2,ColorBlack");	
	FormulaData band10 = band9-BandWidth;
	band10.Name = "band10";	band10.SetAttrs("Width2,ColorBlack");	
	FormulaData band11 = band10-BandWidth;
	band11.Name = "band11";	band11.SetAttrs("Width2,ColorBlack");	
	
	// Each flag divides the bar range by its n-bar EMA, divides that by volume over its n-bar EMA,
	// and multiplies by the close change over n bars. When the range and volume ratios are
	// positive, the sign follows the close change alone, so the flag is 1 when C is at or above
	// REF(C,n) and 0 below. Example: n = 11, with a close of 105 now and 100 eleven bars ago,
	// gives a positive product and A5 = 1. Lookbacks are multiples of 11, from 11 for A5 to 110
	// for A50.
	FormulaData A5   = IF(((H - L) / EMA((H - L),11) / (V / EMA(V,11)) * (C - REF(C,11))) >= 0,1,0);A5.Name = "A5";		
	FormulaData A10  = IF(((H - L) / EMA((H - L),22) / (V / EMA(V,22)) * (C - REF(C,22))) >= 0,1,0);A10.Name = "A10";	
	FormulaData A15  = IF(((H - L) / EMA((H - L),33) / (V / EMA(V,33)) * (C - REF(C,33))) >= 0,1,0);A15.Name = "A15";	
	FormulaData A20  = IF(((H - L) / EMA((H - L),44) / (V / EMA(V,44)) * (C - REF(C,44))) >= 0,1,0);A20.Name = "A20";	
	FormulaData A25  = IF(((H - L) / EMA((H - L),55) / (V / EMA(V,55)) * (C - REF(C,55))) >= 0,1,0);A25.Name = "A25";	
	FormulaData A30  = IF(((H - L) / EMA((H - L),66) / (V / EMA(V,66)) * (C - REF(C,66))) >= 0,1,0);A30.Name = "A30";	
	FormulaData A35  = IF(((H - L) / EMA((H - L),77) / (V / EMA(V,77)) * (C - REF(C,77))) >= 0,1,0);A35.Name = "A35";	
	FormulaData A40  = IF(((H - L) / EMA((H - L),88) / (V / EMA(V,88)) * (C - REF(C,88))) >= 0,1,0);A40.Name = "A40";	
	FormulaData A45  = IF(((H - L) / EMA((H - L),99) / (V / EMA(V,99)) * (C - REF(C,99))) >= 0,1,0);A45.Name = "A45";	
	FormulaData A50  = IF(((H - L) / EMA((H - L),110) / (V / EMA(V,110)) * (C - REF(C,110))) >= 0,1,0);A50.Name = "A50";	
	
	// Each set flag adds 10, so Total runs from 0 with no flag set to 100 with all ten set; seven
	// flags set gives 70.
	FormulaData Total  =(A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 +A45 + A50)*10;
	Total.Name="Total";		Total.SetAttrs("Width2,ColorBlack");
	// Moving average of Total over 3 bars, drawn in red against the black Total line.
	FormulaData TotalA  =MA(Total,3);
	TotalA.Name="TotalA";   TotalA.SetAttrs("Width2,ColorRed");
	
	// The longest lookback, A50, owns the top row between band1 (100) and band2 (90). When A50 is
	// 1, track1 sits at 100 and track2 at 90; when it is 0 they swap. The two lines never leave
	// the row, and only their order reflects the flag.
	FormulaData track1_AR50  =IF(A50==1,band1,band2);
	track1_AR50.Name ="track1_AR50";        track1_AR50.SetAttrs("width2,ColorBlack");
	FormulaData track2_AR50  =IF(A50==1,band2,band1);
    track2_AR50.Name ="track2_AR50";     track2_AR50.SetAttrs("width2,ColorBlack");
	
	// A50 is always 0 or 1, so on each bar exactly one of these two conditions holds. The long
	// brush covers the row when the flag is set, and the short brush covers it when the flag is
	// clear.
	FormulaData block_long_AR_50 =FILLRGN(A50==1,track1_AR50,track2_AR50);block_long_AR_50.SetAttrs("Brush#70008000");
	FormulaData block_short_AR_50=FILLRGN(A50==0,track1_AR50,track2_AR50);block_short_AR_50.SetAttrs("Brush#70800000");	

	// Each shorter lookback drops one row: A45 uses band2 to band3 (90 to 80), A40 uses 80 to 70,
	// and so on downward.
	FormulaData track1_AR45  =IF(A45==1,band2,band3);
	track1_AR45.Name ="track1_AR45";        track1_AR45.SetAttrs("width2,ColorBlack");
	FormulaData track2_AR45  =IF(A45==1,band3,band2);
    track2_AR45.Name ="track2_AR45";     track2_AR45.SetAttrs("width2,ColorBlack");
	
	FormulaData block_long_AR_45 =FILLRGN(A45==1,track1_AR45,track2_AR45);block_long_AR_45.SetAttrs("Brush#70008000");
	FormulaData block_short_AR_45=FILLRGN(A45==0,track1_AR45,track2_AR45);block_short_AR_45.SetAttrs("Brush#70800000");	

	FormulaData track1_AR40  =IF(A40==1,band3,band4);
	track1_AR40.Name ="track1_AR40";        track1_AR40.SetAttrs("width2,ColorBlack");
	FormulaData track2_AR40  =IF(A40==1,band4,band3);
    track2_AR40.Name ="track2_AR40";     track2_AR40.SetAttrs("width2,ColorBlack");
	
	FormulaData block_long_AR_40 =FILLRGN(A40==1,track1_AR40,track2_AR40);block_long_AR_40.SetAttrs("Brush#70008000");
	FormulaData block_short_AR_40=FILLRGN(A40==0,track1_AR40,track2_AR40);block_short_AR_40.SetAttrs("Brush#70800000");	

	FormulaData track1_AR35  =IF(A35==1,band4,band5);
	track1_AR35.Name ="track1_AR35";        track1_AR35.SetAttrs("width2,ColorBlack");
	FormulaData track2_AR35  =IF(A35==1,band5,band4);
    track2_AR35.Name ="track2_AR35";     track2_AR35.SetAttrs("width2,ColorBlack");
	
	FormulaData block_long_AR_35 =FILLRGN(A35==1,track1_AR35,track2_AR35);block_long_AR_35.SetAttrs("Brush#70008000");
	FormulaData block_short_AR_35=FILLRGN(A35==0,track1_AR35,track2_AR35);block_short_AR_35.SetAttrs("Brush#70800000");	

	FormulaData track1_AR30  =IF(A30==1,band5,band6);
	track1_AR30.Name ="track1_AR30";        track1_AR30.SetAttrs("width2,ColorBlack");
	FormulaData track2_AR30  =IF(A30==1,band6,band5);
    track2_AR30.Name ="track2_AR30";     track2_AR30.SetAttrs("width2,ColorBlack");
	
	FormulaData block_long_AR_30 =FILLRGN(A30==1,track1_AR30,track2_AR30);block_long_AR_30.SetAttrs("Brush#70008000");
	FormulaData block_short_AR_30=FILLRGN(A30==0,track1_AR30,track2_AR30);block_short_AR_30.SetAttrs("Brush#70800000");	

	FormulaData track1_AR25  =IF(A25==1,band6,band7);
	track1_AR25.Name ="track1_AR25";        track1_AR25.SetAttrs("width2,ColorBlack");
	FormulaData track2_AR25  =IF(A25==1,band7,band6);
    track2_AR25.Name ="track2_AR25";     track2_AR25.SetAttrs("width2,ColorBlack");
	
	FormulaData block_long_AR_25 =FILLRGN(A25==1,track1_AR25,track2_AR25);block_long_AR_25.SetAttrs("Brush#70008000");
	FormulaData block_short_AR_25=FILLRGN(A25==0,track1_AR25,track2_AR25);block_short_AR_25.SetAttrs("Brush#70800000");	

	FormulaData track1_AR20  =IF(A20==1,band7,band8);
	track1_AR20.Name ="track1_AR20";        track1_AR20.SetAttrs("width2,ColorBlack");
	FormulaData track2_AR20  =IF(A20==1,band8,band7);
    track2_AR20.Name ="track2_AR20";     track2_AR20.SetAttrs("width2,ColorBlack");
	
	FormulaData block_long_AR_20 =FILLRGN(A20==1,track1_AR20,track2_AR20);block_long_AR_20.SetAttrs("Brush#70008000");
	FormulaData block_short_AR_20=FILLRGN(A20==0,track1_AR20,track2_AR20);block_short_AR_20.SetAttrs("Brush#70800000");	

	FormulaData track1_AR15  =IF(A15==1,band8,band9);
	track1_AR15.Name ="track1_AR15";        track1_AR15.SetAttrs("width2,ColorBlack");
	FormulaData track2_AR15  =IF(A15==1,band9,band8);
    track2_AR15.Name ="track2_AR15";     track2_AR15.SetAttrs("width2,ColorBlack");
	
	FormulaData block_long_AR_15 =FILLRGN(A15==1,track1_AR15,track2_AR15);block_long_AR_15.SetAttrs("Brush#70008000");
	FormulaData block_short_AR_15=FILLRGN(A15==0,track1_AR15,track2_AR15);block_short_AR_15.SetAttrs("Brush#70800000");	

	FormulaData track1_AR10  =IF(A10==1,band9,band10);
	track1_AR10.Name ="track1_AR10";        track1_AR10.SetAttrs("width2,ColorBlack");
	FormulaData track2_AR10  =IF(A10==1,band10,band9);
    track2_AR10.Name ="track2_AR10";     track2_AR10.SetAttrs("width2,ColorBlack");
	
	FormulaData block_long_AR_10 =FILLRGN(A10==1,track1_AR10,track2_AR10);block_long_AR_10.SetAttrs("Brush#70008000");
	FormulaData block_short_AR_10=FILLRGN(A10==0,track1_AR10,track2_AR10);block_short_AR_10.SetAttrs("Brush#70800000");	

	// A5, the 11-bar flag, takes the bottom row from band10 (10) to band11 (0), so the rows run
	// from the shortest lookback at the bottom to the longest at the top.
	FormulaData track1_AR5  =IF(A5==1,band10,band11);
	track1_AR5.Name ="track1_AR5";        track1_AR5.SetAttrs("width2,ColorBlack");
	FormulaData track2_AR5  =IF(A5==1,band11,band10);
    track2_AR5.Name ="track2_AR5";     track2_AR5.SetAttrs("width2,ColorBlack");
	
	FormulaData block_long_AR_5=FILLRGN(A5==1,track1_AR5,track2_AR5);block_long_AR_5.SetAttrs("Brush#70008000");	
	FormulaData block_short_AR_5=FILLRGN(A5==0,track1_AR5,track2_AR5);block_short_AR_5.SetAttrs("Brush#70800000");	

	
	
	// All twenty track series are passed to SETTEXTVISIBLE with false; Total, TotalA and the fills
	// are not.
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
            // The package holds Total and TotalA, then, for each lookback from 110 down to 11, the
            // two tracks followed by the long and short fill: 42 series in all. The bands, flags
            // and BandWidth are not returned.
            return
                new FormulaPackage(new FormulaData[]{Total,TotalA,track1_AR50,track2_AR50, 
								   block_long_AR_50,block_short_AR_50,track1_AR45,track2_AR45, 
								   block_long_AR_45,block_short_AR_45,track1_AR40,track2_AR40, 
								   block_long_AR_40,block_short_AR_40,track1_AR35,track2_AR35, 
								   block_long_AR_35,block_short_AR_35,track1_AR30,track2_AR30, 
								   block_long_AR_30,block_short_AR_30,track1_AR25,track2_AR25, 
								   block_long_AR_25,block_short_AR_25,track1_AR20,track2_AR20, 
								   block_long_AR_20,block_short_AR_20,track1_AR15,track2_AR15, 
								   block_long_AR_15,block_short_AR_15,track1_AR10,track2_AR10, 
								   block_long_AR_10,block_short_AR_10,track1_AR5,track2_AR5, 
								   block_long_AR_5,block_short_AR_5}, "");
        }

        public override string LongName
        {
            // Returns a short name that differs from the class name.
            get { return "Bands"; }
        }

        public override string Description
        {
            // Returns an empty description.
            get { return ""; }
        }
    }
}
