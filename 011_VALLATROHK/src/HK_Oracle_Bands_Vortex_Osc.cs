/*
 * Computes a vortex-style oscillator for seven lookbacks (3, 5, 8, 13, 21, 34, 55) and turns each
 * one into a 1/0 vote on its sign. The votes are drawn as seven stacked horizontal strips, each
 * filled with one of two brushes, plus a score line and its 3-bar average. Run is the only working
 * member: it stores the provider, builds every series in dependency order, and returns a package
 * of the score lines and the strip series. The oscillator and band series are only intermediate
 * inputs.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using DataProvider = JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
/// <summary>
/// Listed under the "HK" user category; the parameterless constructor does nothing, so all the work
/// happens in Run.
/// </summary>
[UserCategory("HK")]
    public class HK_Oracle_Bands_Vortex_Osc: FormulaBase 
    {
        public HK_Oracle_Bands_Vortex_Osc ()
        {
        }
      public override FormulaPackage Run (DataProvider.IDataProvider DP)
        {
        // The provider is stored before any price series (ATR, HIGH, LOW, REF) is built below.
        DataProvider = DP;
       // The denominator for window 3 is ATR(1) summed over 3 bars; the IF on the next lines
       // yields 0 on bars where this sum is 0, instead of dividing by it.
       FormulaData trSum3 = SUM(ATR(1),3);
trSum3.Name="trSum3";
// Upward movement is |HIGH - previous LOW| summed over the window and divided by the summed range;
// for example, sums of 6 over 4 give VtxP3 = 1.5.
FormulaData VtxP3 = IF(trSum3==0,0,SUM(ABS(HIGH-REF(LOW,1)),3)/trSum3);
VtxP3.Name="VtxP3";
VtxP3.SetAttrs("ColorGreen");
FormulaData VtxM3 = IF(trSum3==0,0,SUM(ABS(LOW-REF(HIGH,1)),3)/trSum3);
VtxM3.Name="VtxM3";
VtxM3.SetAttrs("ColorRed");
// OST3 is positive when upward movement outweighs downward movement (|LOW - previous HIGH|) over
// the same 3 bars.
FormulaData OST3 = VtxP3-VtxM3;
OST3.Name="OST3";
OST3.SetAttrs("Colorstick");
// The same four-step pattern repeats for windows 5, 8, 13, 21, 34 and 55; only the window length
// changes.
FormulaData trSum5 = SUM(ATR(1),5);
trSum5.Name="trSum5";
FormulaData VtxP5 = IF(trSum5==0,0,SUM(ABS(HIGH-REF(LOW,1)),5)/trSum5);
VtxP5.Name="VtxP5";
VtxP5.SetAttrs("ColorGreen");
FormulaData VtxM5 = IF(trSum5==0,0,SUM(ABS(LOW-REF(HIGH,1)),5)/trSum5);
VtxM5.Name="VtxM5";
VtxM5.SetAttrs("ColorRed");
FormulaData OST5 = VtxP5-VtxM5;
OST5.Name="OST5";
OST5.SetAttrs("Colorstick");
FormulaData trSum8 = SUM(ATR(1),8);
trSum8.Name="trSum8";
FormulaData VtxP8 = IF(trSum8==0,0,SUM(ABS(HIGH-REF(LOW,1)),8)/trSum8);
VtxP8.Name="VtxP8";
VtxP8.SetAttrs("ColorGreen");
FormulaData VtxM8 = IF(trSum8==0,0,SUM(ABS(LOW-REF(HIGH,1)),8)/trSum8);
VtxM8.Name="VtxM8";
VtxM8.SetAttrs("ColorRed");
FormulaData OST8 = VtxP8-VtxM8;
OST8.Name="OST8";
OST8.SetAttrs("Colorstick");
FormulaData trSum13 = SUM(ATR(1),13);
trSum13.Name="trSum13";
FormulaData VtxP13 = IF(trSum13==0,0,SUM(ABS(HIGH-REF(LOW,1)),13)/trSum13);
VtxP13.Name="VtxP13";
VtxP13.SetAttrs("ColorGreen");
FormulaData VtxM13 = IF(trSum13==0,0,SUM(ABS(LOW-REF(HIGH,1)),13)/trSum13);
VtxM13.Name="VtxM13";
VtxM13.SetAttrs("ColorRed");
FormulaData OST13 = VtxP13-VtxM13;
OST13.Name="OST13";
OST13.SetAttrs("Colorstick");
FormulaData trSum21 = SUM(ATR(1),21);
trSum21.Name="trSum21";
FormulaData VtxP21 = IF(trSum21==0,0,SUM(ABS(HIGH-REF(LOW,1)),21)/trSum21);
VtxP21.Name="VtxP21";
VtxP21.SetAttrs("ColorGreen");
FormulaData VtxM21 = IF(trSum21==0,0,SUM(ABS(LOW-REF(HIGH,1)),21)/trSum21);
VtxM21.Name="VtxM21";
VtxM21.SetAttrs("ColorRed");
FormulaData OST21 = VtxP21-VtxM21;
OST21.Name="OST21";
OST21.SetAttrs("Colorstick");
FormulaData trSum34 = SUM(ATR(1),34);
trSum34.Name="trSum34";
FormulaData VtxP34 = IF(trSum34==0,0,SUM(ABS(HIGH-REF(LOW,1)),34)/trSum34);
VtxP34.Name="VtxP34";
VtxP34.SetAttrs("ColorGreen");
FormulaData VtxM34 = IF(trSum34==0,0,SUM(ABS(LOW-REF(HIGH,1)),34)/trSum34);
VtxM34.Name="VtxM34";
VtxM34.SetAttrs("ColorRed");
FormulaData OST34 = VtxP34-VtxM34;
OST34.Name="OST34";
OST34.SetAttrs("Colorstick");
FormulaData trSum55 = SUM(ATR(1),55);
trSum55.Name="trSum55";
FormulaData VtxP55 = IF(trSum55==0,0,SUM(ABS(HIGH-REF(LOW,1)),55)/trSum55);
VtxP55.Name="VtxP55";
VtxP55.SetAttrs("ColorGreen");
FormulaData VtxM55 = IF(trSum55==0,0,SUM(ABS(LOW-REF(HIGH,1)),55)/trSum55);
VtxM55.Name="VtxM55";
VtxM55.SetAttrs("ColorRed");
FormulaData OST55 = VtxP55-VtxM55;
OST55.Name="OST55";
OST55.SetAttrs("Colorstick");
// The band grid is fixed: (114.24 - 0) / 8 gives BandWidth 14.28. So band1..band8 fall at about
// 99.96, 85.68, 71.40, 57.12, 42.84, 28.56, 14.28 and 0, leaving seven strips between neighbouring
// bands.
FormulaData width = 8;
width.Name="width";
FormulaData lowest = 0;
lowest.Name="lowest";
FormulaData highest = 114.24;
highest.Name="highest";
FormulaData BandWidth = (highest-lowest)/width;
BandWidth.Name="BandWidth";
FormulaData band1 = highest-BandWidth;
band1.Name="band1";
band1.SetAttrs("Width2,ColorBlack");
FormulaData band2 = band1-BandWidth;
band2.Name="band2";
band2.SetAttrs("Width2,ColorBlack");
FormulaData band3 = band2-BandWidth;
band3.Name="band3";
band3.SetAttrs("Width2,ColorBlack");
FormulaData band4 = band3-BandWidth;
band4.Name="band4";
band4.SetAttrs("Width2,ColorBlack");
FormulaData band5 = band4-BandWidth;
band5.Name="band5";
band5.SetAttrs("Width2,ColorBlack");
FormulaData band6 = band5-BandWidth;
band6.Name="band6";
band6.SetAttrs("Width2,ColorBlack");
FormulaData band7 = band6-BandWidth;
band7.Name="band7";
band7.SetAttrs("Width2,ColorBlack");
FormulaData band8 = band7-BandWidth;
band8.Name="band8";
band8.SetAttrs("Width2,ColorBlack");
// Each vote is 1 when its OST is 0 or above. A zero-range window makes both vortex values 0, so
// OST is 0 and the vote counts as 1.
FormulaData A3 = IF((OST3>=0),1,0);
A3.Name="A3";
FormulaData A5 = IF((OST5>=0),1,0);
A5.Name="A5";
FormulaData A8 = IF((OST8>=0),1,0);
A8.Name="A8";
FormulaData A13 = IF((OST13>=0),1,0);
A13.Name="A13";
FormulaData A21 = IF((OST21>=0),1,0);
A21.Name="A21";
FormulaData A34 = IF((OST34>=0),1,0);
A34.Name="A34";
FormulaData A55 = IF((OST55>=0),1,0);
A55.Name="A55";
// Seven votes times 12.5 gives a range of 0 to 87.5; for example, 4 positive votes give 50.
FormulaData Total = (A3+A5+A8+A13+A21+A34+A55)* 12.5;
Total.Name="Total";
Total.SetAttrs("Width2,ColorBlack");
// TotalA is a 3-bar moving average of Total, plotted in red beside the black Total line.
FormulaData TotalA = MA(Total,3);
TotalA.Name="TotalA";
TotalA.SetAttrs("Width2,ColorRed");
// Window 3 owns the strip between band1 and band2. The two track lines swap ends when A3 changes,
// but together they always span the same strip.
FormulaData track1_AR3 = IF(A3==1,band1,band2);
track1_AR3.Name="track1_AR3";
track1_AR3.SetAttrs("width2,ColorBlack");
FormulaData track2_AR3 = IF(A3==1,band2,band1);
track2_AR3.Name="track2_AR3";
track2_AR3.SetAttrs("Width2,ColorBlack");
// The two fills use complementary conditions (A3==1 and A3==0), so on each bar exactly one brush
// colours the strip; ExpandLR is set on both.
FormulaData track1_BR3 = FILLRGN(A3==1,track1_AR3,track2_AR3);
track1_BR3.SetAttrs("ExpandLR,Brush#70008000");
FormulaData track2_BR3 = FILLRGN(A3==0,track1_AR3,track2_AR3);
track2_BR3.SetAttrs("ExpandLR,Brush#70800000");
// Each longer window moves one strip down: 5 sits between band2 and band3, and 55 ends up between
// band7 and band8.
FormulaData track1_AR5 = IF(A5==1,band2,band3);
track1_AR5.Name="track1_AR5";
track1_AR5.SetAttrs("Width2,ColorBlack");
FormulaData track2_AR5 = IF(A5==1,band3,band2);
track2_AR5.Name="track2_AR5";
track2_AR5.SetAttrs("Width2,ColorBlack");
FormulaData track1_BR5 = FILLRGN(A5==1,track1_AR5,track2_AR5);
track1_BR5.SetAttrs("ExpandLR,Brush#70008000");
FormulaData track2_BR5 = FILLRGN(A5==0,track1_AR5,track2_AR5);
track2_BR5.SetAttrs("ExpandLR,Brush#70800000");
FormulaData track1_AR8 = IF(A8==1,band3,band4);
track1_AR8.Name="track1_AR8";
track1_AR8.SetAttrs("width2,ColorBlack");
FormulaData track2_AR8 = IF(A8==1,band4,band3);
track2_AR8.Name="track2_AR8";
track2_AR8.SetAttrs("Width2,ColorBlack");
FormulaData track1_BR8 = FILLRGN(A8==1,track1_AR8,track2_AR8);
track1_BR8.SetAttrs("ExpandLR,Brush#70008000");
FormulaData track2_BR8 = FILLRGN(A8==0,track1_AR8,track2_AR8);
track2_BR8.SetAttrs("ExpandLR,Brush#70800000");
FormulaData track1_AR13 = IF(A13==1,band4,band5);
track1_AR13.Name="track1_AR13";
track1_AR13.SetAttrs("Width2,ColorBlack");
FormulaData track2_AR13 = IF(A13==1,band5,band4);
track2_AR13.Name="track2_AR13";
track2_AR13.SetAttrs("Width2,ColorBlack");
FormulaData track1_BR13 = FILLRGN(A13==1,track1_AR13,track2_AR13);
track1_BR13.SetAttrs("ExpandLR,Brush#70008000");
FormulaData track2_BR13 = FILLRGN(A13==0,track1_AR13,track2_AR13);
track2_BR13.SetAttrs("ExpandLR,Brush#70800000");
FormulaData track1_AR21 = IF(A21==1,band5,band6);
track1_AR21.Name="track1_AR21";
track1_AR21.SetAttrs("Width2,ColorBlack");
FormulaData track2_AR21 = IF(A21==1,band6,band5);
track2_AR21.Name="track2_AR21";
track2_AR21.SetAttrs("Width2,ColorBlack");
FormulaData track1_BR21 = FILLRGN(A21==1,track1_AR21,track2_AR21);
track1_BR21.SetAttrs("ExpandLR,Brush#70008000");
FormulaData track2_BR21 = FILLRGN(A21==0,track1_AR21,track2_AR21);
track2_BR21.SetAttrs("ExpandLR,Brush#70800000");
FormulaData track1_AR34 = IF(A34==1,band6,band7);
track1_AR34.Name="track1_AR34";
track1_AR34.SetAttrs("width2,ColorBlack");
FormulaData track2_AR34 = IF(A34==1,band7,band6);
track2_AR34.Name="track2_AR34";
track2_AR34.SetAttrs("width2,ColorBlack");
FormulaData track1_BR34 = FILLRGN(A34==1,track1_AR34,track2_AR34);
track1_BR34.SetAttrs("ExpandLR,Brush#70008000");
FormulaData track2_BR34 = FILLRGN(A34==0,track1_AR34,track2_AR34);
track2_BR34.SetAttrs("ExpandLR,Brush#70800000");
FormulaData track1_AR55 = IF(A55==1,band7,band8);
track1_AR55.Name="track1_AR55";
track1_AR55.SetAttrs("Width2,ColorBlack");
FormulaData track2_AR55 = IF(A55==1,band8,band7);
track2_AR55.Name="track2_AR55";
track2_AR55.SetAttrs("width2,ColorBlack");
FormulaData track1_BR55 = FILLRGN(A55==1,track1_AR55,track2_AR55);
track1_BR55.SetAttrs("ExpandLR,Brush#70008000");
FormulaData track2_BR55 = FILLRGN(A55==0,track1_AR55,track2_AR55);
track2_BR55.SetAttrs("ExpandLR,Brush#70800000");
// Text is switched off for all fourteen track lines. The fill series and Total/TotalA are not
// passed here.
SETTEXTVISIBLE(track1_AR3,false);
SETTEXTVISIBLE(track2_AR3,false);
SETTEXTVISIBLE(track1_AR5,false);
SETTEXTVISIBLE(track2_AR5,false);
SETTEXTVISIBLE(track1_AR8,false);
SETTEXTVISIBLE(track2_AR8,false);
SETTEXTVISIBLE(track1_AR13,false);
SETTEXTVISIBLE(track2_AR13,false);
SETTEXTVISIBLE(track1_AR21,false);
SETTEXTVISIBLE(track2_AR21,false);
SETTEXTVISIBLE(track1_AR34,false);
SETTEXTVISIBLE(track2_AR34,false);
SETTEXTVISIBLE(track1_AR55,false);
SETTEXTVISIBLE(track2_AR55,false);
        // The package holds Total, TotalA, then four series per window in ascending window order
        // (two track lines and two fills), 30 in all. The vortex, OST, A and band series are not
        // included.
        return new 
      FormulaPackage (new FormulaData[] { Total,TotalA,track1_AR3,track2_AR3,track1_BR3,track2_BR3,track1_AR5,track2_AR5,track1_BR5,track2_BR5,track1_AR8,track2_AR8,track1_BR8,track2_BR8,track1_AR13,track2_AR13,track1_BR13,track2_BR13,track1_AR21,track2_AR21,track1_BR21,track2_BR21,track1_AR34,track2_AR34,track1_BR34,track2_BR34,track1_AR55,track2_AR55,track1_BR55,track2_BR55 }, "");
      }

        /// <summary>
        /// The display name is "Bands", and the description is empty.
        /// </summary>
        public override string LongName { get { return "Bands"; } }
        public override string Description { get { return @""; } }
    }
}
