/*
 * Builds a chart indicator from ten directional oscillators, each PDI minus MDI over the high, low
 * and close series, with periods 13 to 130 in steps of 13. Each oscillator's sign becomes a 0 or 1
 * flag per bar. The flags are summed into a 0 to 100 score, smoothed over three bars, and each
 * flag also colours one horizontal strip of a stacked band display. Run assigns the data provider
 * first and then derives every series in one pass. It returns the score lines followed by four
 * strip series per period, longest period first.
 */
#region Using Directives


using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
#endregion

namespace VALLATRO.HK
{
    /// <summary>
    /// Places the indicator under the "HK" category through the scripting framework's attribute.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_DI_Osc_13_Thru_130 : JalveVel.Edge.Scripting.FormulaBase
    {
        public HK_Oracle_Bands_DI_Osc_13_Thru_130()
        {
        }

        /// <summary>
        /// Builds the whole indicator in order: oscillators, flags, score, band levels and then
        /// strips. Each step reads only series built before it.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series below is built, so every later function call runs against
            // the supplied provider.
            this.DataProvider = DP;
            // The name suffixes 5 to 50 step with the periods but do not equal them: DIOsc5 uses
            // 13 and DIOsc50 uses 130. A positive value means PDI is above MDI over that period.
            FormulaData DIOsc5 = ((PDI(HIGH,LOW,CLOSE,13)-MDI(HIGH,LOW,CLOSE,13)));DIOsc5.Name = "DIOsc5";
            FormulaData DIOsc10 = ((PDI(HIGH,LOW,CLOSE,26)-MDI(HIGH,LOW,CLOSE,26)));DIOsc10.Name = "DIOsc10";
            FormulaData DIOsc15 = ((PDI(HIGH,LOW,CLOSE,39)-MDI(HIGH,LOW,CLOSE,39)));DIOsc15.Name = "DIOsc15";
            FormulaData DIOsc20 = ((PDI(HIGH,LOW,CLOSE,52)-MDI(HIGH,LOW,CLOSE,52)));DIOsc20.Name = "DIOsc20";
            FormulaData DIOsc25 = ((PDI(HIGH,LOW,CLOSE,65)-MDI(HIGH,LOW,CLOSE,65)));DIOsc25.Name = "DIOsc25";
            FormulaData DIOsc30 = ((PDI(HIGH,LOW,CLOSE,78)-MDI(HIGH,LOW,CLOSE,78)));DIOsc30.Name = "DIOsc30";
            FormulaData DIOsc35 = ((PDI(HIGH,LOW,CLOSE,91)-MDI(HIGH,LOW,CLOSE,91)));DIOsc35.Name = "DIOsc35";
            FormulaData DIOsc40 = ((PDI(HIGH,LOW,CLOSE,104)-MDI(HIGH,LOW,CLOSE,104)));DIOsc40.Name = "DIOsc40";
            FormulaData DIOsc45 = ((PDI(HIGH,LOW,CLOSE,117)-MDI(HIGH,LOW,CLOSE,117)));DIOsc45.Name = "DIOsc45";
            FormulaData DIOsc50 = ((PDI(HIGH,LOW,CLOSE,130)-MDI(HIGH,LOW,CLOSE,130)));DIOsc50.Name = "DIOsc50";
            
            // Uses >= 0, so a bar where PDI equals MDI counts as 1. Every A flag is 0 or 1 on each
            // bar, which the == 1 and == 0 tests on the strips rely on.
            FormulaData A5 = IF((DIOsc5>=0),1,0);A5.Name = "A5";

            FormulaData A10 = IF((DIOsc10>=0),1,0);A10.Name = "A10";

            FormulaData A15 = IF((DIOsc15>=0),1,0);A15.Name = "A15";

            FormulaData A20 = IF((DIOsc20>=0),1,0);A20.Name = "A20";

            FormulaData A25 = IF((DIOsc25>=0),1,0);A25.Name = "A25";

            FormulaData A30 = IF((DIOsc30>=0),1,0);A30.Name = "A30";

            FormulaData A35 = IF((DIOsc35>=0),1,0);A35.Name = "A35";

            FormulaData A40 = IF((DIOsc40>=0),1,0);A40.Name = "A40";

            FormulaData A45 = IF((DIOsc45>=0),1,0);A45.Name = "A45";

            FormulaData A50 = IF((DIOsc50>=0),1,0);A50.Name = "A50";

            // Ten flags sum to 0 through 10, and the factor 10 maps that to 0 through 100 in steps
            // of 10. For example, seven non-negative oscillators give 70.
            FormulaData Total = ((A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10);Total.Name = "Total";Total.SetAttrs("Width2,ColorBlack");
            
            // Three-bar moving average of the score. For example, totals of 60, 70 and 80 give 70,
            // so the average can fall between the steps of 10.
            FormulaData TotalA = MA(Total,3);TotalA.Name = "TotalA";TotalA.SetAttrs("Width2,ColorRed");
            
            // Constant series that set the band grid. BandWidth = (110 - 0) / 11 = 10.
            FormulaData width = (11); width.Name = "width";
            FormulaData lowest = (0);lowest.Name = "lowest";
            FormulaData highest =(110);highest.Name = "highest";
            FormulaData BandWidth = ((highest-lowest)/width);BandWidth.Name = "BandWidth";
            // band1 is 100, and each following band is 10 lower, down to band11 at 0. That gives
            // ten strips of height 10 spanning the same 0 to 100 range as Total, so the score
            // plots across the strips.
            FormulaData band1 = ((highest)-BandWidth);band1.Name = "band1";band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2 = ((band1)-BandWidth);band2.Name = "band2";band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3 = ((band2)-BandWidth);band3.Name = "band3";band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4 = ((band3)-BandWidth);band4.Name = "band4";band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5 = ((band4)-BandWidth);band5.Name = "band5";band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6 = ((band5)-BandWidth);band6.Name = "band6";band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7 = ((band6)-BandWidth);band7.Name = "band7";band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8 = ((band7)-BandWidth);band8.Name = "band8";band8.SetAttrs("Width2,ColorBlack");
            FormulaData band9 = ((band8)-BandWidth);band9.Name = "band9";band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10 = ((band9)-BandWidth);band10.Name = "band10";band10.SetAttrs("Width2,ColorBlack");
            FormulaData band11 = ((band10)-BandWidth);band11.Name = "band11";band11.SetAttrs("Width2,ColorBlack");
            
            // The top strip, from 100 down to 90, belongs to the 130-period flag. Whatever the
            // flag, the two tracks are band1 and band2; the flag only swaps which series holds
            // which level.
            FormulaData track1_AR50 = IF((A50==1),band1,band2); track1_AR50.Name = "track1_AR50"; track1_AR50.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR50 = IF((A50==1),band2,band1); track2_AR50.Name = "track2_AR50"; track2_AR50.SetAttrs("width2,ColorBlack");
            // Fills between the two tracks on bars where the flag is 1, using the first brush.
            FormulaData track3_AR50 = FILLRGN((A50==1),track1_AR50,track2_AR50);track3_AR50.SetAttrs("Brush#70008000");
            // Fills on bars where the flag is 0, using the second brush. Since the flag is only
            // ever 0 or 1, each bar's strip is filled by exactly one of the two.
            FormulaData track4_AR50 = FILLRGN((A50==0),track1_AR50,track2_AR50);track4_AR50.SetAttrs("Brush#70800000");

            // Next strip down, 90 to 80, driven by the 117-period flag. The same four-series
            // pattern repeats, each period one strip lower.
            FormulaData track1_AR45 = IF((A45==1),band2,band3); track1_AR45.Name = "track1_AR45"; track1_AR45.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR45 = IF((A45==1),band3,band2); track2_AR45.Name = "track2_AR45"; track2_AR45.SetAttrs("width2,ColorBlack");
            FormulaData track3_AR45 = FILLRGN((A45==1),track1_AR45,track2_AR45);track3_AR45.SetAttrs("Brush#70008000");
            FormulaData track4_AR45 = FILLRGN((A45==0),track1_AR45,track2_AR45);track4_AR45.SetAttrs("Brush#70800000");

            // Strip 80 to 70, for the 104-period flag.
            FormulaData track1_AR40 = IF((A40==1),band3,band4); track1_AR40.Name = "track1_AR40"; track1_AR40.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR40 = IF((A40==1),band4,band3); track2_AR40.Name = "track2_AR40"; track2_AR40.SetAttrs("width2,ColorBlack");
            FormulaData track3_AR40 = FILLRGN((A40==1),track1_AR40,track2_AR40);track3_AR40.SetAttrs("Brush#70008000");
            FormulaData track4_AR40 = FILLRGN((A40==0),track1_AR40,track2_AR40);track4_AR40.SetAttrs("Brush#70800000");

            // Strip 70 to 60, for the 91-period flag.
            FormulaData track1_AR35 = IF((A35==1),band4,band5); track1_AR35.Name = "track1_AR35"; track1_AR35.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR35 = IF((A35==1),band5,band4); track2_AR35.Name = "track2_AR35"; track2_AR35.SetAttrs("width2,ColorBlack");
            FormulaData track3_AR35 = FILLRGN((A35==1),track1_AR35,track2_AR35);track3_AR35.SetAttrs("Brush#70008000");
            FormulaData track4_AR35 = FILLRGN((A35==0),track1_AR35,track2_AR35);track4_AR35.SetAttrs("Brush#70800000");
            
            // Strip 60 to 50, for the 78-period flag.
            FormulaData track1_AR30 = IF((A30==1),band5,band6); track1_AR30.Name = "track1_AR30"; track1_AR30.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR30 = IF((A30==1),band6,band5); track2_AR30.Name = "track2_AR30"; track2_AR30.SetAttrs("width2,ColorBlack");
            FormulaData track3_AR30 = FILLRGN((A30==1),track1_AR30,track2_AR30);track3_AR30.SetAttrs("Brush#70008000");
            FormulaData track4_AR30 = FILLRGN((A30==0),track1_AR30,track2_AR30);track4_AR30.SetAttrs("Brush#70800000");
            
            // Strip 50 to 40, for the 65-period flag.
            FormulaData track1_AR25 = IF((A25==1),band6,band7); track1_AR25.Name = "track1_AR25"; track1_AR25.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR25 = IF((A25==1),band7,band6); track2_AR25.Name = "track2_AR25"; track2_AR25.SetAttrs("width2,ColorBlack");
            FormulaData track3_AR25 = FILLRGN((A25==1),track1_AR25,track2_AR25);track3_AR25.SetAttrs("Brush#70008000");
            FormulaData track4_AR25 = FILLRGN((A25==0),track1_AR25,track2_AR25);track4_AR25.SetAttrs("Brush#70800000");

            // Strip 40 to 30, for the 52-period flag.
            FormulaData track1_AR20 = IF((A20==1),band7,band8); track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = IF((A20==1),band8,band7); track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track3_AR20 = FILLRGN((A20==1),track1_AR20,track2_AR20);track3_AR20.SetAttrs("Brush#70008000");
            FormulaData track4_AR20 = FILLRGN((A20==0),track1_AR20,track2_AR20);track4_AR20.SetAttrs("Brush#70800000");
            
            // Strip 30 to 20, for the 39-period flag.
            FormulaData track1_AR15 = IF((A15==1),band8,band9); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF((A15==1),band9,band8); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track3_AR15 = FILLRGN((A15==1),track1_AR15,track2_AR15);track3_AR15.SetAttrs("Brush#70008000");
            FormulaData track4_AR15 = FILLRGN((A15==0),track1_AR15,track2_AR15);track4_AR15.SetAttrs("Brush#70800000");
            
            // Strip 20 to 10, for the 26-period flag.
            FormulaData track1_AR10 = IF((A10==1),band9,band10); track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF((A10==1),band10,band9); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track3_AR10 = FILLRGN((A10==1),track1_AR10,track2_AR10);track3_AR10.SetAttrs("Brush#70008000");
            FormulaData track4_AR10 = FILLRGN((A10==0),track1_AR10,track2_AR10);track4_AR10.SetAttrs("Brush#70800000");

            // Bottom strip, 10 to 0, driven by the 13-period flag, so shorter periods sit lower on
            // the chart.
            FormulaData track1_AR5 = IF((A5==1),band10,band11); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF((A5==1),band11,band10); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track3_AR5 = FILLRGN((A5==1),track1_AR5,track2_AR5);track3_AR5.SetAttrs("Brush#70008000");
            FormulaData track4_AR5 = FILLRGN((A5==0),track1_AR5,track2_AR5);track4_AR5.SetAttrs("Brush#70800000");
            
            // Turns off the text display for all twenty strip edge lines. The fill series and the
            // two score lines keep their default setting.
            SETTEXTVISIBLE(track1_AR5, false);
            SETTEXTVISIBLE(track2_AR5, false);
            SETTEXTVISIBLE( track1_AR10, false);
            SETTEXTVISIBLE( track2_AR10 ,false);
            SETTEXTVISIBLE(track1_AR15 , false);
            SETTEXTVISIBLE(track2_AR15 , false);
            SETTEXTVISIBLE(track1_AR20 , false);
            SETTEXTVISIBLE(track2_AR20 , false);
            SETTEXTVISIBLE(track1_AR25 , false);
            SETTEXTVISIBLE(track2_AR25 , false);
            SETTEXTVISIBLE(track1_AR30 , false);
            SETTEXTVISIBLE(track2_AR30 , false);
            SETTEXTVISIBLE(track1_AR35 , false);
            SETTEXTVISIBLE(track2_AR35 , false);
            SETTEXTVISIBLE(track1_AR40 , false);
            SETTEXTVISIBLE(track2_AR40 , false);
            SETTEXTVISIBLE(track1_AR45 , false);
            SETTEXTVISIBLE(track2_AR45,false);
            SETTEXTVISIBLE(track1_AR50 , false);
            SETTEXTVISIBLE( track2_AR50,false);


            // Only the score, its average and the forty strip series are packaged, in
            // top-to-bottom strip order. The oscillator, flag, band and constant series are
            // intermediates and are left out.
            return new FormulaPackage(new FormulaData[] { Total, TotalA, track1_AR50, track2_AR50, track3_AR50, track4_AR50, track1_AR45, track2_AR45, track3_AR45, track4_AR45, track1_AR40, track2_AR40, track3_AR40, track4_AR40, track1_AR35, track2_AR35, track3_AR35, track4_AR35, track1_AR30, track2_AR30, track3_AR30, track4_AR30, track1_AR25, track2_AR25,
                                        track3_AR25, track4_AR25, track1_AR20, track2_AR20, track3_AR20, track4_AR20, track1_AR15, track2_AR15, track3_AR15, track4_AR15, track1_AR10, track2_AR10, track3_AR10, track4_AR10, track1_AR5, track2_AR5, track3_AR5, track4_AR5 }, "");
        }

        /// <summary>
        /// Name shown for the indicator.
        /// </summary>
        public override string LongName
        {
            get { return "Bands"; }
        }

        public override string Description
        {
            // No description text is supplied.
            get { return ""; }
        }
    }
}
