/*
 * Builds a chart indicator that computes a vortex-style spread for ten look-back windows from 10
 * to 100 bars and marks whether each spread is non-negative. Run does everything in one pass. For
 * each window, the sum of ATR(1) scales two directional movement sums, and their difference
 * becomes a 0/1 flag. The flags are totalled into a 0–100 score with a 3-bar average, and they are
 * also drawn as ten stacked colored strips on fixed levels from 100 down to 0. Each FormulaData
 * expression works on a whole series, and later lines refer to series defined earlier.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
    /// <summary>
    /// Script
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Vortex_Osc_10_Thru_100:FormulaBase
    {
        public HK_Oracle_Bands_Vortex_Osc_10_Thru_100(){
        }
        /// <summary>
        /// Returns the score, its moving average and, for each window from 100 bars down to 10, two
        /// track lines and two fill regions; the other series built here stay local.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP){
            this.DataProvider=DP;
             // Each name's suffix is half its window: trSum5 sums ATR(1) over 10 bars, and trSum50
             // sums it over 100. This sum is the shared denominator for both directional sums of
             // the same window.
             FormulaData trSum5=(SUM(ATR(1.0),(10.0)));trSum5.Name="trSum5";
 // Upward movement is each bar's high minus the previous bar's low, taken as an absolute value and
 // summed over the same 10 bars, then divided by trSum5. When trSum5 is 0 the IF yields 0 instead
 // of dividing, so both ratios and OST5 become 0.
 FormulaData VtxP5=(IF(trSum5==0.0,0.0,SUM(ABS(HIGH-REF(LOW,1.0)),(10.0))/(trSum5)));VtxP5.Name="VtxP5";
 VtxP5.SetAttrs("ColorGreen");
 // Mirror of VtxP5, using the current low against the previous high.
 FormulaData VtxM5=(IF(trSum5==0.0,0.0,SUM(ABS(LOW-REF(HIGH,1.0)),(10.0))/(trSum5)));VtxM5.Name="VtxM5";
 VtxM5.SetAttrs("ColorRed");
 // Positive when upward movement outweighs downward movement over the window. The same block
 // repeats below for longer windows, changing only the SUM length.
 FormulaData OST5=(VtxP5-VtxM5);OST5.Name="OST5";
 OST5.SetAttrs("Colorstick");
 // 20-bar window; each later block adds 10 bars, ending at 100 with trSum50.
 FormulaData trSum10=(SUM(ATR(1.0),(20.0)));trSum10.Name="trSum10";
 FormulaData VtxP10=(IF(trSum10==0.0,0.0,SUM(ABS(HIGH-REF(LOW,1.0)),(20.0))/(trSum10)));VtxP10.Name="VtxP10";
 VtxP10.SetAttrs("ColorGreen");
 FormulaData VtxM10=(IF(trSum10==0.0,0.0,SUM(ABS(LOW-REF(HIGH,1.0)),(20.0))/(trSum10)));VtxM10.Name="VtxM10";
 VtxM10.SetAttrs("ColorRed");
 FormulaData OST10=(VtxP10-VtxM10);OST10.Name="OST10";
 OST10.SetAttrs("Colorstick");
 FormulaData trSum15=(SUM(ATR(1.0),(30.0)));trSum15.Name="trSum15";
 FormulaData VtxP15=(IF(trSum15==0.0,0.0,SUM(ABS(HIGH-REF(LOW,1.0)),(30.0))/(trSum15)));VtxP15.Name="VtxP15";
 VtxP15.SetAttrs("ColorGreen");
 FormulaData VtxM15=(IF(trSum15==0.0,0.0,SUM(ABS(LOW-REF(HIGH,1.0)),(30.0))/(trSum15)));VtxM15.Name="VtxM15";
 VtxM15.SetAttrs("ColorRed");
 FormulaData OST15=(VtxP15-VtxM15);OST15.Name="OST15";
 OST15.SetAttrs("Colorstick");
 FormulaData trSum20=(SUM(ATR(1.0),(40.0)));trSum20.Name="trSum20";
 FormulaData VtxP20=(IF(trSum20==0.0,0.0,SUM(ABS(HIGH-REF(LOW,1.0)),(40.0))/(trSum20)));VtxP20.Name="VtxP20";
 VtxP20.SetAttrs("ColorGreen");
 FormulaData VtxM20=(IF(trSum20==0.0,0.0,SUM(ABS(LOW-REF(HIGH,1.0)),(40.0))/(trSum20)));VtxM20.Name="VtxM20";
 VtxM20.SetAttrs("ColorRed");
 FormulaData OST20=(VtxP20-VtxM20);OST20.Name="OST20";
 OST20.SetAttrs("Colorstick");
 FormulaData trSum25=(SUM(ATR(1.0),(50.0)));trSum25.Name="trSum25";
 FormulaData VtxP25=(IF(trSum25==0.0,0.0,SUM(ABS(HIGH-REF(LOW,1.0)),(50.0))/(trSum25)));VtxP25.Name="VtxP25";
 VtxP25.SetAttrs("ColorGreen");
 FormulaData VtxM25=(IF(trSum25==0.0,0.0,SUM(ABS(LOW-REF(HIGH,1.0)),(50.0))/(trSum25)));VtxM25.Name="VtxM25";
 VtxM25.SetAttrs("ColorRed");
 FormulaData OST25=(VtxP25-VtxM25);OST25.Name="OST25";
 OST25.SetAttrs("Colorstick");
 FormulaData trSum30=(SUM(ATR(1.0),(60.0)));trSum30.Name="trSum30";
 FormulaData VtxP30=(IF(trSum30==0.0,0.0,SUM(ABS(HIGH-REF(LOW,1.0)),(60.0))/(trSum30)));VtxP30.Name="VtxP30";
 VtxP30.SetAttrs("ColorGreen");
 FormulaData VtxM30=(IF(trSum30==0.0,0.0,SUM(ABS(LOW-REF(HIGH,1.0)),(60.0))/(trSum30)));VtxM30.Name="VtxM30";
 VtxM30.SetAttrs("ColorRed");
 FormulaData OST30=(VtxP30-VtxM30);OST30.Name="OST30";
 OST30.SetAttrs("Colorstick");
 FormulaData trSum35=(SUM(ATR(1.0),(70.0)));trSum35.Name="trSum35";
 FormulaData VtxP35=(IF(trSum35==0.0,0.0,SUM(ABS(HIGH-REF(LOW,1.0)),(70.0))/(trSum35)));VtxP35.Name="VtxP35";
 VtxP35.SetAttrs("ColorGreen");
 FormulaData VtxM35=(IF(trSum35==0.0,0.0,SUM(ABS(LOW-REF(HIGH,1.0)),(70.0))/(trSum35)));VtxM35.Name="VtxM35";
 VtxM35.SetAttrs("ColorRed");
 FormulaData OST35=(VtxP35-VtxM35);OST35.Name="OST35";
 OST35.SetAttrs("Colorstick");
 FormulaData trSum40=(SUM(ATR(1.0),(80.0)));trSum40.Name="trSum40";
 FormulaData VtxP40=(IF(trSum40==0.0,0.0,SUM(ABS(HIGH-REF(LOW,1.0)),(80.0))/(trSum40)));VtxP40.Name="VtxP40";
 VtxP40.SetAttrs("ColorGreen");
 FormulaData VtxM40=(IF(trSum40==0.0,0.0,SUM(ABS(LOW-REF(HIGH,1.0)),(80.0))/(trSum40)));VtxM40.Name="VtxM40";
 VtxM40.SetAttrs("ColorRed");
 FormulaData OST40=(VtxP40-VtxM40);OST40.Name="OST40";
 OST40.SetAttrs("Colorstick");
 FormulaData trSum45=(SUM(ATR(1.0),(90.0)));trSum45.Name="trSum45";
 FormulaData VtxP45=(IF(trSum45==0.0,0.0,SUM(ABS(HIGH-REF(LOW,1.0)),(90.0))/(trSum45)));VtxP45.Name="VtxP45";
 VtxP45.SetAttrs("ColorGreen");
 FormulaData VtxM45=(IF(trSum45==0.0,0.0,SUM(ABS(LOW-REF(HIGH,1.0)),(90.0))/(trSum45)));VtxM45.Name="VtxM45";
 VtxM45.SetAttrs("ColorRed");
 FormulaData OST45=(VtxP45-VtxM45);OST45.Name="OST45";
 OST45.SetAttrs("Colorstick");
 FormulaData trSum50=(SUM(ATR(1.0),(100.0)));trSum50.Name="trSum50";
 FormulaData VtxP50=(IF(trSum50==0.0,0.0,SUM(ABS(HIGH-REF(LOW,1.0)),(100.0))/(trSum50)));VtxP50.Name="VtxP50";
 VtxP50.SetAttrs("ColorGreen");
 FormulaData VtxM50=(IF(trSum50==0.0,0.0,SUM(ABS(LOW-REF(HIGH,1.0)),(100.0))/(trSum50)));VtxM50.Name="VtxM50";
 VtxM50.SetAttrs("ColorRed");
 FormulaData OST50=(VtxP50-VtxM50);OST50.Name="OST50";
 OST50.SetAttrs("Colorstick");
 // width, lowest and highest are constant series. BandWidth = (110 - 0) / 11 = 10, so band1
 // through band11 step down in tens: band1 = 100, band2 = 90, band11 = 0.
 FormulaData width=((11.0));width.Name="width";
 FormulaData lowest=((0.0));lowest.Name="lowest";
 FormulaData highest=((110.0));highest.Name="highest";
 FormulaData BandWidth=(((highest-lowest)/width));BandWidth.Name="BandWidth";
 // Each band is derived from the one before, so changing highest, lowest or width shifts all
 // eleven levels together; ten strips need exactly eleven edges.
 FormulaData band1=(highest-BandWidth);band1.Name="band1";
 band1.SetAttrs("Width2,ColorBlack");
 FormulaData band2=(band1-BandWidth);band2.Name="band2";
 band2.SetAttrs("Width2,ColorBlack");
 FormulaData band3=(band2-BandWidth);band3.Name="band3";
 band3.SetAttrs("Width2,ColorBlack");
 FormulaData band4=(band3-BandWidth);band4.Name="band4";
 band4.SetAttrs("Width2,ColorBlack");
 FormulaData band5=(band4-BandWidth);band5.Name="band5";
 band5.SetAttrs("Width2,ColorBlack");
 FormulaData band6=(band5-BandWidth);band6.Name="band6";
 band6.SetAttrs("Width2,ColorBlack");
 FormulaData band7=(band6-BandWidth);band7.Name="band7";
 band7.SetAttrs("Width2,ColorBlack");
 FormulaData band8=(band7-BandWidth);band8.Name="band8";
 band8.SetAttrs("Width2,ColorBlack");
 FormulaData band9=(band8-BandWidth);band9.Name="band9";
 band9.SetAttrs("Width2,ColorBlack");
 FormulaData band10=(band9-BandWidth);band10.Name="band10";
 band10.SetAttrs("Width2,ColorBlack");
 FormulaData band11=(band10-BandWidth);band11.Name="band11";
 band11.SetAttrs("Width2,ColorBlack");
 FormulaData TYP=((((HIGH+LOW)+CLOSE)/(3.0)));TYP.Name="TYP";
 // The flag is 1 when the spread is zero or positive and 0 otherwise, so a window whose trSum is 0
 // counts as 1.
 FormulaData A5=(IF((OST5>=0.0),1.0,0.0));A5.Name="A5";
 FormulaData A10=(IF((OST10>=0.0),1.0,0.0));A10.Name="A10";
 FormulaData A15=(IF((OST15>=0.0),1.0,0.0));A15.Name="A15";
 FormulaData A20=(IF((OST20>=0.0),1.0,0.0));A20.Name="A20";
 FormulaData A25=(IF((OST25>=0.0),1.0,0.0));A25.Name="A25";
 FormulaData A30=(IF((OST30>=0.0),1.0,0.0));A30.Name="A30";
 FormulaData A35=(IF((OST35>=0.0),1.0,0.0));A35.Name="A35";
 FormulaData A40=(IF((OST40>=0.0),1.0,0.0));A40.Name="A40";
 FormulaData A45=(IF((OST45>=0.0),1.0,0.0));A45.Name="A45";
 FormulaData A50=(IF((OST50>=0.0),1.0,0.0));A50.Name="A50";
 // Sum of the ten flags times 10, giving 0 to 100 in steps of 10. For example, seven non-negative
 // windows give 70, which equals band4, so the score shares the scale of the strip edges.
 FormulaData Total=(((((((((((A5+A10)+A15)+A20)+A25)+A30)+A35)+A40)+A45)+A50)*(10.0)));Total.Name="Total";
 Total.SetAttrs("Width2,ColorBlack");
 // 3-bar moving average that smooths the steps of the score; for example, 60, 70 and 80 average to
 // 70.
 FormulaData TotalA=(MA(Total,(3.0)));TotalA.Name="TotalA";
 TotalA.SetAttrs("Width2,ColorRed");
 // The 100-bar window owns the top strip, between band1 (100) and band2 (90). When A50 is 1,
 // track1 is the upper edge and track2 the lower; when A50 is 0 they swap, so both tracks always
 // sit on the same two levels.
 FormulaData track1_AR50=(IF(A50==1.0,band1,band2));track1_AR50.Name="track1_AR50";
 track1_AR50.SetAttrs("width2,ColorBlack");
 FormulaData track2_AR50=(IF(A50==1.0,band2,band1));track2_AR50.Name="track2_AR50";
 track2_AR50.SetAttrs("width2,ColorBlack");
 // Two fills between the tracks: region1 uses the first brush on bars where A50 is 1, and region2
 // uses the second brush where A50 is 0. The conditions are complementary because A50 is only ever
 // 0 or 1.
 FormulaData region1_AR50=(FILLRGN(A50==1.0,track1_AR50,track2_AR50));region1_AR50.SetAttrs("Brush#70008000");
 FormulaData region2_AR50=(FILLRGN(A50==0.0,track1_AR50,track2_AR50));region2_AR50.SetAttrs("Brush#70800000");
 // Each shorter window moves one strip down: the 90-bar window uses band2 and band3, and so on.
 // When editing a block, keep its band pair, its flag and both FILLRGN conditions consistent with
 // one another.
 FormulaData track1_AR45=(IF(A45==1.0,band2,band3));track1_AR45.Name="track1_AR45";
 track1_AR45.SetAttrs("width2,ColorBlack");
 FormulaData track2_AR45=(IF(A45==1.0,band3,band2));track2_AR45.Name="track2_AR45";
 track2_AR45.SetAttrs("width2,ColorBlack");
 FormulaData region1_AR45=(FILLRGN(A45==1.0,track1_AR45,track2_AR45));region1_AR45.SetAttrs("Brush#70008000");
 FormulaData region2_AR45=(FILLRGN(A45==0.0,track1_AR45,track2_AR45));region2_AR45.SetAttrs("Brush#70800000");
 FormulaData track1_AR40=(IF(A40==1.0,band3,band4));track1_AR40.Name="track1_AR40";
 track1_AR40.SetAttrs("width2,ColorBlack");
 FormulaData track2_AR40=(IF(A40==1.0,band4,band3));track2_AR40.Name="track2_AR40";
 track2_AR40.SetAttrs("width2,ColorBlack");
 FormulaData region1_AR40=(FILLRGN(A40==1.0,track1_AR40,track2_AR40));region1_AR40.SetAttrs("Brush#70008000");
 FormulaData region2_AR40=(FILLRGN(A40==0.0,track1_AR40,track2_AR40));region2_AR40.SetAttrs("Brush#70800000");
 FormulaData track1_AR35=(IF(A35==1.0,band4,band5));track1_AR35.Name="track1_AR35";
 track1_AR35.SetAttrs("width2,ColorBlack");
 FormulaData track2_AR35=(IF(A35==1.0,band5,band4));track2_AR35.Name="track2_AR35";
 track2_AR35.SetAttrs("width2,ColorBlack");
 FormulaData region1_AR35=(FILLRGN(A35==1.0,track1_AR35,track2_AR35));region1_AR35.SetAttrs("Brush#70008000");
 FormulaData region2_AR35=(FILLRGN(A35==0.0,track1_AR35,track2_AR35));region2_AR35.SetAttrs("Brush#70800000");
 FormulaData track1_AR30=(IF(A30==1.0,band5,band6));track1_AR30.Name="track1_AR30";
 track1_AR30.SetAttrs("width2,ColorBlack");
 FormulaData track2_AR30=(IF(A30==1.0,band6,band5));track2_AR30.Name="track2_AR30";
 track2_AR30.SetAttrs("width2,ColorBlack");
 FormulaData region1_AR30=(FILLRGN(A30==1.0,track1_AR30,track2_AR30));region1_AR30.SetAttrs("Brush#70008000");
 FormulaData region2_AR30=(FILLRGN(A30==0.0,track1_AR30,track2_AR30));region2_AR30.SetAttrs("Brush#70800000");
 FormulaData track1_AR25=(IF(A25==1.0,band6,band7));track1_AR25.Name="track1_AR25";
 track1_AR25.SetAttrs("width2,ColorBlack");
 FormulaData track2_AR25=(IF(A25==1.0,band7,band6));track2_AR25.Name="track2_AR25";
 track2_AR25.SetAttrs("width2,ColorBlack");
 FormulaData region1_AR25=(FILLRGN(A25==1.0,track1_AR25,track2_AR25));region1_AR25.SetAttrs("Brush#70008000");
 FormulaData region2_AR25=(FILLRGN(A25==0.0,track1_AR25,track2_AR25));region2_AR25.SetAttrs("Brush#70800000");
 FormulaData track1_AR20=(IF(A20==1.0,band7,band8));track1_AR20.Name="track1_AR20";
 track1_AR20.SetAttrs("width2,ColorBlack");
 FormulaData track2_AR20=(IF(A20==1.0,band8,band7));track2_AR20.Name="track2_AR20";
 track2_AR20.SetAttrs("width2,ColorBlack");
 FormulaData region1_AR20=(FILLRGN(A20==1.0,track1_AR20,track2_AR20));region1_AR20.SetAttrs("Brush#70008000");
 FormulaData region2_AR20=(FILLRGN(A20==0.0,track1_AR20,track2_AR20));region2_AR20.SetAttrs("Brush#70800000");
 FormulaData track1_AR15=(IF(A15==1.0,band8,band9));track1_AR15.Name="track1_AR15";
 track1_AR15.SetAttrs("width2,ColorBlack");
 FormulaData track2_AR15=(IF(A15==1.0,band9,band8));track2_AR15.Name="track2_AR15";
 track2_AR15.SetAttrs("width2,ColorBlack");
 FormulaData region1_AR15=(FILLRGN(A15==1.0,track1_AR15,track2_AR15));region1_AR15.SetAttrs("Brush#70008000");
 FormulaData region2_AR15=(FILLRGN(A15==0.0,track1_AR15,track2_AR15));region2_AR15.SetAttrs("Brush#70800000");
 FormulaData track1_AR10=(IF(A10==1.0,band9,band10));track1_AR10.Name="track1_AR10";
 track1_AR10.SetAttrs("width2,ColorBlack");
 FormulaData track2_AR10=(IF(A10==1.0,band10,band9));track2_AR10.Name="track2_AR10";
 track2_AR10.SetAttrs("width2,ColorBlack");
 FormulaData region1_AR10=(FILLRGN(A10==1.0,track1_AR10,track2_AR10));region1_AR10.SetAttrs("Brush#70008000");
 FormulaData region2_AR10=(FILLRGN(A10==0.0,track1_AR10,track2_AR10));region2_AR10.SetAttrs("Brush#70800000");
 // Bottom strip for the 10-bar window, between band10 (10) and band11 (0).
 FormulaData track1_AR5=(IF(A5==1.0,band10,band11));track1_AR5.Name="track1_AR5";
 track1_AR5.SetAttrs("width2,ColorBlack");
 FormulaData track2_AR5=(IF(A5==1.0,band11,band10));track2_AR5.Name="track2_AR5";
 track2_AR5.SetAttrs("width2,ColorBlack");
 FormulaData region1_AR5=(FILLRGN(A5==1.0,track1_AR5,track2_AR5));region1_AR5.SetAttrs("Brush#70008000");
 FormulaData region2_AR5=(FILLRGN(A5==0.0,track1_AR5,track2_AR5));region2_AR5.SetAttrs("Brush#70800000");
// Text display is turned off for all twenty track series; the regions and the two score lines are
// not touched here.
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
// The array starts with the score and its average, then lists track1, track2, region1 and region2
// for each window, from the 100-bar window down to the 10-bar window. The second argument is an
// empty string.
return new FormulaPackage(new FormulaData[]{Total,TotalA,track1_AR50,track2_AR50,region1_AR50,region2_AR50,track1_AR45,track2_AR45,region1_AR45,region2_AR45,track1_AR40,track2_AR40,region1_AR40,region2_AR40,track1_AR35,track2_AR35,region1_AR35,region2_AR35,track1_AR30,track2_AR30,region1_AR30,region2_AR30,track1_AR25,track2_AR25,region1_AR25,region2_AR25,track1_AR20,track2_AR20,region1_AR20,region2_AR20,track1_AR15,track2_AR15,region1_AR15,region2_AR15,track1_AR10,track2_AR10,region1_AR10,region2_AR10,track1_AR5,track2_AR5,region1_AR5,region2_AR5},"");
}
        /// <summary>
        /// Long display name for this indicator; Description below returns an empty string.
        /// </summary>
        public override string LongName { get { return "Bands"; } }
        public override string Description { get { return ""; } }
    }
}
