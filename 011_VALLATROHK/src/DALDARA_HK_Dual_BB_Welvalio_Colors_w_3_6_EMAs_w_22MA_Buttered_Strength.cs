/*
 * Draws two sets of standard-deviation bands around simple moving averages of the close, a filled
 * 3/6 EMA ribbon, and price bars recoloured by one of four regimes chosen with DALDARA. Run does
 * all the work in one pass, building each series from the price data or from series built above
 * it, and returns a package of 44 series. The N1 set uses both multipliers P and P2, while the N2
 * set uses only P2. Each P2 band is split at 30, 50 and 70 percent of its width into three filled
 * zones. Bar colours come from one of three sources: a count of how 22 Butterworth-filtered
 * open/close midpoints are stacked, where the close sits against the EMA pair, or where it sits
 * against the inner zones of either band set.
 */
using JalveVel;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK {
/// <summary>
/// Every operator and helper in Run combines whole FormulaData series, so the class has no explicit
/// per-bar loop; each new series is derived from ones built above it.
/// </summary>
[JalveVel.Edge.UserCategory("HK")]
   public class DALDARA_HK_Dual_BB_Welvalio_Colors_w_3_6_EMAs_w_22MA_Buttered_Strength : FormulaBase { 

       /// <summary>
       /// Each AddParam call passes a name, a default, a minimum and a maximum, all as strings; the
       /// names match the public fields declared below, which Run reads.
       /// </summary>
       public DALDARA_HK_Dual_BB_Welvalio_Colors_w_3_6_EMAs_w_22MA_Buttered_Strength()
        {
           AddParam("N1","60","0","100");
           AddParam("N2","20","0","100");
           // The ranges of P and P2 overlap between 1.8 and 3, so P can be set above P2; the N1
           // pair HH/LL then lies outside HH2/LL2 instead of inside it.
           AddParam("P","1",".8","3");
           AddParam("P2","2","1.8","4");
           // DALDARA picks the bar colouring mode: 1 uses filter strength, 2 the 3/6 EMA pair, 3 the
           // N2 bands and 4 the N1 bands. It is only ever tested with ==, so 0 or any non-whole
           // value leaves every AA series NaN and no bars are coloured.
           AddParam("DALDARA","1","0","4");
       }

       /// <summary>
       /// Nothing in this class assigns these fields, so their values come from outside the class
       /// before Run is called; left at 0, DALDARA matches no mode and no bar is coloured.
       /// </summary>
       public double N1;
       public double N2;
       public double P;
       public double P2;
       public double DALDARA;
       public override FormulaPackage Run(IDataProvider DP)
       {
           // Stored first, before any price series such as CLOSE or OPEN is read below.
           DataProvider = DP;

           // MID is the simple average of the close over N1 bars and STDP the standard deviation
           // of the close over the same window; every band of the N1 set sits symmetrically around
           // MID.
           FormulaData MID = MA(CLOSE,N1);
           MID.Name = "MID";
           // With MID 100, STDP 2 and P 1, HH is 102 and LL below is 98.
           FormulaData HH = MID + P*STDP(CLOSE,N1);
           HH.Name = "HH";
           HH.SetAttrs("width3,colorBlack");
           FormulaData LL = MID - P*STDP(CLOSE,N1);
           LL.Name = "LL";
           LL.SetAttrs("width3,colorBlack");
           // The outer pair uses P2; with the same MID 100, STDP 2 and P2 2, HH2 is 104 and LL2 is
           // 96. The zone levels and fills below are built on this pair, not on HH/LL.
           FormulaData HH2 = MID + P2*STDP(CLOSE,N1);
           HH2.Name = "HH2";
           HH2.SetAttrs("width3,colorBlack");
           FormulaData LL2 = MID - P2*STDP(CLOSE,N1);
           LL2.Name = "LL2";
           LL2.SetAttrs("width3,colorBlack");

           // The second set repeats only the outer pair, over the shorter N2 window with the same
           // P2; there is no P band for N2.
           FormulaData MIDb = MA(CLOSE,N2);
           MIDb.Name = "MIDb";
           FormulaData HH2b = MIDb + P2*STDP(CLOSE,N2);
           HH2b.Name = "HH2b";
           HH2b.SetAttrs("width3,colorBlue");
           FormulaData LL2b = MIDb - P2*STDP(CLOSE,N2);
           LL2b.Name = "LL2b";
           LL2b.SetAttrs("width3,colorBlue");

           // Height is 2 times P2 times STDP, so the levels reduce to A3 = MID − 0.4·P2·STDP, A5 =
           // MID and A7 = MID + 0.4·P2·STDP. From LL2 96 and Height 8, A3 is 98.4, A5 is 100 and
           // A7 is 101.6.
           FormulaData Height = HH2 - LL2;
           Height.Name = "Height";
           FormulaData A3 = LL2 + Height * .3;
           A3.Name = "A3";
           A3.SetAttrs("Width2,ColorRed");
           FormulaData A5 = LL2 + Height * .5;
           A5.Name = "A5";
           A5.SetAttrs("Width3,ColorBlack");
           FormulaData A7 = LL2 + Height * .7;
           A7.Name = "A7";
           A7.SetAttrs("Width2,ColorGreen");

           // The same 30/50/70 percent split is applied to the N2 pair, so A5b always equals MIDb
           // just as A5 equals MID.
           FormulaData Heightb = HH2b - LL2b;
           Heightb.Name = "Heightb";
           FormulaData A3b = LL2b + Heightb * .3;
           A3b.Name = "A3b";
           A3b.SetAttrs("Width2,ColorRed");
           FormulaData A5b = LL2b + Heightb * .5;
           A5b.Name = "A5b";
           A5b.SetAttrs("Width3,ColorBlue");
           FormulaData A7b = LL2b + Heightb * .7;
           A7b.Name = "A7b";
           A7b.SetAttrs("Width2,ColorGreen");

           // The first argument 1 makes each fill apply on every bar. Fill1 covers the top 30
           // percent of the N1 outer band, Fill2 the middle 40 percent and Fill3 the bottom 30
           // percent; Fill4 to Fill6 do the same for the N2 band.
           FormulaData Fill1 = FILLRGN(1,HH2,A7);
           Fill1.SetAttrs("ExtendLR,Brush#157FFF00");
           FormulaData Fill2 = FILLRGN(1,A3,A7);
           Fill2.SetAttrs("ExtendLR,Brush#15FFFF00");
           FormulaData Fill3 = FILLRGN(1,A3,LL2);
           Fill3.SetAttrs("ExtendLR,Brush#15FF0000");
           FormulaData Fill4 = FILLRGN(1,HH2b,A7b);
           Fill4.SetAttrs("ExtendLR,Brush#357FFF00");
           FormulaData Fill5 = FILLRGN(1,A3b,A7b);
           Fill5.SetAttrs("ExtendLR,Brush#35FFFF00");
           FormulaData Fill6 = FILLRGN(1,A3b,LL2b);
           Fill6.SetAttrs("ExtendLR,Brush#35FF0000");

           // Each band and zone line in the returned package gets SETTEXTVISIBLE false; the fills
           // and the unreturned MID and MIDb get no call.
           SETTEXTVISIBLE(HH,false);
           SETTEXTVISIBLE(LL,false);
           SETTEXTVISIBLE(HH2,false);
           SETTEXTVISIBLE(LL2,false);

           SETTEXTVISIBLE(A3,false);
           SETTEXTVISIBLE(A5,false);
           SETTEXTVISIBLE(A7,false);
           SETTEXTVISIBLE(HH2b,false);
           SETTEXTVISIBLE(LL2b,false);
           SETTEXTVISIBLE(A3b,false);
           SETTEXTVISIBLE(A5b,false);
           SETTEXTVISIBLE(A7b,false);

           // A fast 3-bar and a slower 6-bar exponential average of the close; they feed both the
           // ribbon fills and Sys1.
           FormulaData MA1 = EMA(CLOSE,3);
           MA1.Name = "MA1";
           MA1.SetAttrs("Width2,ColorBlue");
           FormulaData MA2 = EMA(CLOSE,6);
           MA2.Name = "MA2";
           MA2.SetAttrs("Width2,ColorRed");
           // MAmx and MAmn are the upper and lower of the two averages on each bar and are used
           // only by Sys1; neither is returned.
           FormulaData MAmx = MAX(MA1,MA2);
           MAmx.Name = "MAmx";
           FormulaData MAmn = MIN(MA1,MA2);
           MAmn.Name = "MAmn";
           // MA3 fills between the averages on bars where MA1 is above MA2, and MA4 on bars where
           // MA2 is above; where they are exactly equal neither condition holds and nothing is
           // filled.
           FormulaData MA3 = FILLRGN(MA1 > MA2,MA1,MA2);
           MA3.SetAttrs("Brush#500000FF");
           FormulaData MA4 = FILLRGN(MA2 > MA1,MA2,MA1);
           MA4.SetAttrs("Brush#50FF0000");

           SETTEXTVISIBLE(MA1,false);
           SETTEXTVISIBLE(MA2,false);

           // Sys1 is 1 when the close is at or above both averages, -1 when it is below both and 0
           // when it is between them. With MA1 101 and MA2 99, a close of 101 gives 1, 98.5 gives
           // -1 and 100 gives 0; when the averages are equal, a close on them counts as 1.
           FormulaData Sys1 = IF(CLOSE >= MAmx,1, IF( CLOSE < MAmn,-1,0));
           Sys1.Name = "Sys1";
           // Sys2 tests against the N2 band levels and Sys3 against the N1 band levels. DALDARA 3
           // selects Sys2 and DALDARA 4 selects Sys3.
           FormulaData Sys2 = IF(CLOSE >= A7b,1, IF(CLOSE < A3b,-1,0));
           Sys2.Name = "Sys2";
           // With A7 at 101.6 and A3 at 98.4 from the example above, a close of 102 gives 1, 98
           // gives -1 and 100 gives 0; a close exactly on A7 counts as 1, but one exactly on A3
           // counts as 0.
           FormulaData Sys3 = IF(CLOSE >= A7,1, IF( CLOSE < A3,-1,0));
           Sys3.Name = "Sys3";

           // Twenty-two two-pole Butterworth filters of the open/close midpoint, with lengths
           // running from 3 to 250; their ascending order is what the Cu and Cd chains below rely
           // on.
           FormulaData X3 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,3);
           X3.Name = "X3";
           FormulaData X5 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,5);
           X5.Name = "X5";
           FormulaData X8 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 8);
           X8.Name = "X8";
           FormulaData X10 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,10);
           X10.Name = "X10";
           FormulaData X12 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 12);
           X12.Name = "X12";
           FormulaData X15 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,15);
           X15.Name = "X15";
           FormulaData X20 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,20);
           X20.Name = "X20";
           FormulaData X25 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,25);
           X25.Name = "X25";
           FormulaData X30 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 30);
           X30.Name = "X30";
           FormulaData X35 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,35);
           X35.Name = "X35";
           FormulaData X40 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,40);
           X40.Name = "X40";
           FormulaData X45 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,45);
           X45.Name = "X45";
           FormulaData X50 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 50);
           X50.Name = "X50";
           FormulaData X60 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 60);
           X60.Name = "X60";
           FormulaData X75 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,75);
           X75.Name = "X75";
           FormulaData X100 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,100);
           X100.Name = "X100";
           FormulaData X125 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 125);
           X125.Name = "X125";
           FormulaData X150 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,150);
           X150.Name = "X150";
           FormulaData X175 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,175);
           X175.Name = "X175";
           FormulaData X200 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,200);
           X200.Name = "X200";
           FormulaData X225 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,225);
           X225.Name = "X225";
           FormulaData X250 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 250);
           X250.Name = "X250";
           
           // Cu1 to Cu21 walk the filters from shortest to next-to-longest, and each is true when
           // that filter is at or above every longer filter. The nested MAX calls give the highest
           // of the longer ones, so Cu1 needs X3 on top of all 21 others, while Cu21 only compares
           // X225 with X250.
           FormulaData Cu1 = X3 >= MAX(X5,MAX(X8,MAX(X10,MAX(X12,MAX(X15,MAX(X20,MAX(X25,MAX(X30,MAX(X35,MAX(X40,MAX(X45,MAX(X50,MAX(X60,MAX(X75,MAX(X100,MAX(X125,MAX(X150,MAX(X175,MAX(X200,MAX(X225,X250))))))))))))))))))));
           Cu1.Name = "Cu1";
           FormulaData Cu2 = X5 >= MAX(X8,MAX(X10,MAX(X12,MAX(X15,MAX(X20,MAX(X25,MAX(X30,MAX(X35,MAX(X40,MAX(X45,MAX(X50,MAX(X60,MAX(X75,MAX(X100,MAX(X125,MAX(X150,MAX(X175,MAX(X200,MAX(X225,X250)))))))))))))))))));
           Cu2.Name = "Cu2";
           FormulaData Cu3 = X8 >= MAX(X10,MAX(X12,MAX(X15,MAX(X20,MAX(X25,MAX(X30,MAX(X35,MAX(X40,MAX(X45,MAX(X50,MAX(X60,MAX(X75,MAX(X100,MAX(X125,MAX(X150,MAX(X175,MAX(X200,MAX(X225,X250))))))))))))))))));
           Cu3.Name = "Cu3";
           FormulaData Cu4 = X10 >= MAX(X12,MAX(X15,MAX(X20,MAX(X25,MAX(X30,MAX(X35,MAX(X40,MAX(X45,MAX(X50,MAX(X60,MAX(X75,MAX(X100,MAX(X125,MAX(X150,MAX(X175,MAX(X200,MAX(X225,X250)))))))))))))))));
           Cu4.Name = "Cu4";
           FormulaData Cu5 = X12 >= MAX(X15,MAX(X20,MAX(X25,MAX(X30,MAX(X35,MAX(X40,MAX(X45,MAX(X50,MAX(X60,MAX(X75,MAX(X100,MAX(X125,MAX(X150,MAX(X175,MAX(X200,MAX(X225,X250))))))))))))))));
           Cu5.Name = "Cu5";
           FormulaData Cu6 = X15 >= MAX(X20,MAX(X25,MAX(X30,MAX(X35,MAX(X40,MAX(X45,MAX(X50,MAX(X60,MAX(X75,MAX(X100,MAX(X125,MAX(X150,MAX(X175,MAX(X200,MAX(X225,X250)))))))))))))));
           Cu6.Name = "Cu6";
           FormulaData Cu7 = X20 >= MAX(X25,MAX(X30,MAX(X35,MAX(X40,MAX(X45,MAX(X50,MAX(X60,MAX(X75,MAX(X100,MAX(X125,MAX(X150,MAX(X175,MAX(X200,MAX(X225,X250))))))))))))));
           Cu7.Name = "Cu7";
           FormulaData Cu8 = X25 >= MAX(X30,MAX(X35,MAX(X40,MAX(X45,MAX(X50,MAX(X60,MAX(X75,MAX(X100,MAX(X125,MAX(X150,MAX(X175,MAX(X200,MAX(X225,X250)))))))))))));
           Cu8.Name = "Cu8";
           FormulaData Cu9 = X30 >= MAX(X35,MAX(X40,MAX(X45,MAX(X50,MAX(X60,MAX(X75,MAX(X100,MAX(X125,MAX(X150,MAX(X175,MAX(X200,MAX(X225,X250))))))))))));
           Cu9.Name = "Cu9";
           FormulaData Cu10 = X35 >= MAX(X40,MAX(X45,MAX(X50,MAX(X60,MAX(X75,MAX(X100,MAX(X125,MAX(X150,MAX(X175,MAX(X200,MAX(X225,X250)))))))))));
           Cu10.Name = "Cu10";
           FormulaData Cu11 = X40 >= MAX(X45,MAX(X50,MAX(X60,MAX(X75,MAX(X100,MAX(X125,MAX(X150,MAX(X175,MAX(X200,MAX(X225,X250))))))))));
           Cu11.Name = "Cu11";
           FormulaData Cu12 = X45 >= MAX(X50,MAX(X60,MAX(X75,MAX(X100,MAX(X125,MAX(X150,MAX(X175,MAX(X200,MAX(X225,X250)))))))));
           Cu12.Name = "Cu12";
           FormulaData Cu13 = X50 >= MAX(X60,MAX(X75,MAX(X100,MAX(X125,MAX(X150,MAX(X175,MAX(X200,MAX(X225,X250))))))));
           Cu13.Name = "Cu13";
           FormulaData Cu14 = X60 >= MAX(X75,MAX(X100,MAX(X125,MAX(X150,MAX(X175,MAX(X200,MAX(X225,X250)))))));
           Cu14.Name = "Cu14";
           FormulaData Cu15 = X75 >= MAX(X100,MAX(X125,MAX(X150,MAX(X175,MAX(X200,MAX(X225,X250))))));
           Cu15.Name = "Cu15";
           FormulaData Cu16 = X100 >= MAX(X125,MAX(X150,MAX(X175,MAX(X200,MAX(X225,X250)))));
           Cu16.Name = "Cu16";
           FormulaData Cu17 = X125 >= MAX(X150,MAX(X175,MAX(X200,MAX(X225,X250))));
           Cu17.Name = "Cu17";
           FormulaData Cu18 = X150 >= MAX(X175,MAX(X200,MAX(X225,X250)));
           Cu18.Name = "Cu18";
           FormulaData Cu19 = X175 >= MAX(X200,MAX(X225,X250));
           Cu19.Name = "Cu19";
           FormulaData Cu20 = X200 >= MAX(X225,X250);
           Cu20.Name = "Cu20";
           FormulaData Cu21 = X225 >= X250;
           Cu21.Name = "Cu21";
           // Cd1 to Cd21 mirror the Cu chain from the long end: each is true when that filter is
           // at or above every shorter filter, from X250 against all 21 shorter ones down to X5
           // against X3.
           FormulaData Cd1 = X250 >= MAX(X225,MAX(X200,MAX(X175,MAX(X150,MAX(X125,MAX(X100,MAX(X75,MAX(X60,MAX(X50,MAX(X45,MAX(X40,MAX(X35,MAX(X30,MAX(X25,MAX(X20,MAX(X15,MAX(X12,MAX(X10,MAX(X8,MAX(X5,X3))))))))))))))))))));
           Cd1.Name = "Cd1";
           FormulaData Cd2 = X225 >= MAX(X200,MAX(X175,MAX(X150,MAX(X125,MAX(X100,MAX(X75,MAX(X60,MAX(X50,MAX(X45,MAX(X40,MAX(X35,MAX(X30,MAX(X25,MAX(X20,MAX(X15,MAX(X12,MAX(X10,MAX(X8,MAX(X5,X3)))))))))))))))))));
           Cd2.Name = "Cd2";
           FormulaData Cd3 = X200 >= MAX(X175,MAX(X150,MAX(X125,MAX(X100,MAX(X75,MAX(X60,MAX(X50,MAX(X45,MAX(X40,MAX(X35,MAX(X30,MAX(X25,MAX(X20,MAX(X15,MAX(X12,MAX(X10,MAX(X8,MAX(X5,X3))))))))))))))))));
           Cd3.Name = "Cd3";
           FormulaData Cd4 = X175 >= MAX(X150,MAX(X125,MAX(X100,MAX(X75,MAX(X60,MAX(X50,MAX(X45,MAX(X40,MAX(X35,MAX(X30,MAX(X25,MAX(X20,MAX(X15,MAX(X12,MAX(X10,MAX(X8,MAX(X5,X3)))))))))))))))));
           Cd4.Name = "Cd4";
           FormulaData Cd5 = X150 >= MAX(X125,MAX(X100,MAX(X75,MAX(X60,MAX(X50,MAX(X45,MAX(X40,MAX(X35,MAX(X30,MAX(X25,MAX(X20,MAX(X15,MAX(X12,MAX(X10,MAX(X8,MAX(X5,X3))))))))))))))));
           Cd5.Name = "Cd5";
           FormulaData Cd6 = X125 >= MAX(X100,MAX(X75,MAX(X60,MAX(X50,MAX(X45,MAX(X40,MAX(X35,MAX(X30,MAX(X25,MAX(X20,MAX(X15,MAX(X12,MAX(X10,MAX(X8,MAX(X5,X3)))))))))))))));
           Cd6.Name = "Cd6";
           FormulaData Cd7 = X100 >= MAX(X75,MAX(X60,MAX(X50,MAX(X45,MAX(X40,MAX(X35,MAX(X30,MAX(X25,MAX(X20,MAX(X15,MAX(X12,MAX(X10,MAX(X8,MAX(X5,X3))))))))))))));
           Cd7.Name = "Cd7";
           FormulaData Cd8 = X75 >= MAX(X60,MAX(X50,MAX(X45,MAX(X40,MAX(X35,MAX(X30,MAX(X25,MAX(X20,MAX(X15,MAX(X12,MAX(X10,MAX(X8,MAX(X5,X3)))))))))))));
           Cd8.Name = "Cd8";
           FormulaData Cd9 = X60 >= MAX(X50,MAX(X45,MAX(X40,MAX(X35,MAX(X30,MAX(X25,MAX(X20,MAX(X15,MAX(X12,MAX(X10,MAX(X8,MAX(X5,X3))))))))))));
           Cd9.Name = "Cd9";
           FormulaData Cd10 = X50 >= MAX(X45,MAX(X40,MAX(X35,MAX(X30,MAX(X25,MAX(X20,MAX(X15,MAX(X12,MAX(X10,MAX(X8,MAX(X5,X3)))))))))));
           Cd10.Name = "Cd10";
           FormulaData Cd11 = X45 >= MAX(X40,MAX(X35,MAX(X30,MAX(X25,MAX(X20,MAX(X15,MAX(X12,MAX(X10,MAX(X8,MAX(X5,X3))))))))));
           Cd11.Name = "Cd11";
           FormulaData Cd12 = X40 >= MAX(X35,MAX(X30,MAX(X25,MAX(X20,MAX(X15,MAX(X12,MAX(X10,MAX(X8,MAX(X5,X3)))))))));
           Cd12.Name = "Cd12";
           FormulaData Cd13 = X35 >= MAX(X30,MAX(X25,MAX(X20,MAX(X15,MAX(X12,MAX(X10,MAX(X8,MAX(X5,X3))))))));
           Cd13.Name = "Cd13";
           FormulaData Cd14 = X30 >= MAX(X25,MAX(X20,MAX(X15,MAX(X12,MAX(X10,MAX(X8,MAX(X5,X3)))))));
           Cd14.Name = "Cd14";
           FormulaData Cd15 = X25 >= MAX(X20,MAX(X15,MAX(X12,MAX(X10,MAX(X8,MAX(X5,X3))))));
           Cd15.Name = "Cd15";
           FormulaData Cd16 = X20 >= MAX(X15,MAX(X12,MAX(X10,MAX(X8,MAX(X5,X3)))));
           Cd16.Name = "Cd16";
           FormulaData Cd17 = X15 >= MAX(X12,MAX(X10,MAX(X8,MAX(X5,X3))));
           Cd17.Name = "Cd17";
           FormulaData Cd18 = X12 >= MAX(X10,MAX(X8,MAX(X5,X3)));
           Cd18.Name = "Cd18";
           FormulaData Cd19 = X10 >= MAX(X8,MAX(X5,X3));
           Cd19.Name = "Cd19";
           FormulaData Cd20 = X8 >= MAX(X5,X3);
           Cd20.Name = "Cd20";
           FormulaData Cd21 = X5 >= X3;
           Cd21.Name = "Cd21";

           // The comparisons are summed as numbers, so Tup counts the true Cu terms and Tdn the
           // true Cd terms, each from 0 to 21. Ties between filters can make a Cu term and a Cd
           // term true together.
           FormulaData Tup = Cu1+Cu2+Cu3+Cu4+Cu5+Cu6+Cu7+Cu8+Cu9+Cu10+Cu11+Cu12+Cu13+Cu14+Cu15+Cu16+Cu17+Cu18+Cu19+Cu20+Cu21;
           Tup.Name = "Tup";
           FormulaData Tdn = Cd1+Cd2+Cd3+Cd4+Cd5+Cd6+Cd7+Cd8+Cd9+Cd10+Cd11+Cd12+Cd13+Cd14+Cd15+Cd16+Cd17+Cd18+Cd19+Cd20+Cd21;
           Tdn.Name = "Tdn";
           // Data1 runs from -10.5 to 10.5. If the filters are stacked strictly with shorter ones
           // higher, every Cu holds and no Cd does, giving 0.5 times (21 − 0) = 10.5. The reverse
           // stacking gives -10.5, and a mixed stack such as Tup 12 and Tdn 5 gives 3.5.
           FormulaData Data1 = .5*(Tup-Tdn);
           Data1.Name="Data1";
           // Data2 is Data1 shifted back one bar, so mode 1 compares each bar's strength with the
           // bar before it.
           FormulaData Data2 = REF(Data1,1);
           Data2.Name= "Data2";
           // A close equal to the previous close counts as Closeup, so Closeup and CloseDn never
           // both hold.
           FormulaData Closeup = CLOSE >= REF(CLOSE,1);
           Closeup.Name = "Closeup";
           FormulaData CloseDn = CLOSE < REF(CLOSE,1);
           CloseDn.Name = "CloseDn";

           // Within one DALDARA mode the conditions are mutually exclusive and together cover every
           // case, so each bar is drawn by exactly one AA series and the others stay NaN. A white
           // brush marks an up close and a solid brush marks a down close, in the colour of the
           // regime.
           FormulaData AA1 = IF(DALDARA == 1 & Data1 < Data2 & Closeup,STOCK,NaN);
           // In mode 1, a Data1 lower than on the previous bar draws red and anything else draws
           // blue, so an unchanged Data1 counts as blue.
           AA1.Name = "AA1";
           AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
           FormulaData AA2 = IF(DALDARA == 1 & Data1 < Data2 & CloseDn,STOCK,NaN);
           AA2.Name = "AA2";
           AA2.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
           FormulaData AA3 = IF(DALDARA == 1 & Data1 >= Data2 & Closeup,STOCK,NaN);
           AA3.Name = "AA3";
           AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
           FormulaData AA4 = IF(DALDARA == 1 & Data1 >= Data2 & CloseDn,STOCK,NaN);
           AA4.Name = "AA4";
           AA4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
           // Modes 2 to 4 share one colour scheme: -1 draws dark red, 1 draws blue and 0 draws
           // gold, with the same white brush for an up close.
           FormulaData AA5 = IF(DALDARA == 2 & Sys1 == -1 & Closeup,STOCK,NaN);
           AA5.Name = "AA5";
           AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
           FormulaData AA6 = IF(DALDARA == 2 & Sys1 == -1 & CloseDn,STOCK,NaN);
           AA6.Name = "AA6";
           AA6.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
           FormulaData AA7 = IF(DALDARA == 2 & Sys1 == 1 & Closeup,STOCK,NaN);
           AA7.Name = "AA7";
           AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
           FormulaData AA8 = IF(DALDARA == 2 & Sys1 == 1 & CloseDn,STOCK,NaN);
           AA8.Name = "AA8";
           AA8.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
           FormulaData AA9 = IF(DALDARA == 2 & Sys1 == 0 & Closeup,STOCK,NaN);
           AA9.Name = "AA9";
           AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
           FormulaData AA10 = IF(DALDARA == 2 & Sys1 == 0 & CloseDn,STOCK,NaN);
           AA10.Name = "AA10";
           AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
           FormulaData AA11 = IF(DALDARA == 3 & Sys2 == -1 & Closeup,STOCK,NaN);
           AA11.Name = "AA11";
           AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
           FormulaData AA12 = IF(DALDARA == 3 & Sys2 == -1 & CloseDn,STOCK,NaN);
           AA12.Name = "AA12";
           AA12.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
           FormulaData AA13 = IF(DALDARA == 3 & Sys2 == 1 & Closeup,STOCK,NaN);
           AA13.Name = "AA13";
           AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
           FormulaData AA14 = IF(DALDARA == 3 & Sys2 == 1 & CloseDn,STOCK,NaN);
           AA14.Name = "AA14";
           AA14.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
           FormulaData AA15 = IF(DALDARA == 3 & Sys2 == 0 & Closeup,STOCK,NaN);
           AA15.Name = "AA15";
           AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
           FormulaData AA16 = IF(DALDARA == 3 & Sys2 == 0 & CloseDn,STOCK,NaN);
           AA16.Name = "AA16";
           AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
           FormulaData AA17 = IF(DALDARA == 4 & Sys3 == -1 & Closeup,STOCK,NaN);
           AA17.Name = "AA17";
           AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
           FormulaData AA18 = IF(DALDARA == 4 & Sys3 == -1 & CloseDn,STOCK,NaN);
           AA18.Name = "AA18";
           AA18.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
           FormulaData AA19 = IF(DALDARA == 4 & Sys3 == 1 & Closeup,STOCK,NaN);
           AA19.Name = "AA19";
           AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
           FormulaData AA20 = IF(DALDARA == 4 & Sys3 == 1 & CloseDn,STOCK,NaN);
           AA20.Name = "AA20";
           AA20.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
           FormulaData AA21 = IF(DALDARA == 4 & Sys3 == 0 & Closeup,STOCK,NaN);
           AA21.Name = "AA21";
           AA21.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
           FormulaData AA22 = IF(DALDARA == 4 & Sys3 == 0 & CloseDn,STOCK,NaN);
           AA22.Name = "AA22";
           AA22.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

           // Text is also turned off for all 22 coloured bar series.
           SETTEXTVISIBLE(AA1,false);
           SETTEXTVISIBLE(AA2,false);
           SETTEXTVISIBLE(AA3,false);
           SETTEXTVISIBLE(AA4,false);
           SETTEXTVISIBLE(AA5,false);
           SETTEXTVISIBLE(AA6,false);
           SETTEXTVISIBLE(AA7,false);
           SETTEXTVISIBLE(AA8,false);
           SETTEXTVISIBLE(AA9,false);
           SETTEXTVISIBLE(AA10,false);
           SETTEXTVISIBLE(AA11,false);
           SETTEXTVISIBLE(AA12,false);
           SETTEXTVISIBLE(AA13,false);
           SETTEXTVISIBLE(AA14,false);
           SETTEXTVISIBLE(AA15,false);
           SETTEXTVISIBLE(AA16,false);
           SETTEXTVISIBLE(AA17,false);
           SETTEXTVISIBLE(AA18,false);
           SETTEXTVISIBLE(AA19,false);
           SETTEXTVISIBLE(AA20,false);
           SETTEXTVISIBLE(AA21,false);
           SETTEXTVISIBLE(AA22,false);

           // The package holds the bands, zone levels, fills, the two averages with their fills
           // and the 22 AA series, 44 in all. MID, MIDb, the filters, their counts, the Sys
           // regimes and the other intermediates are computed but not returned.
           return new FormulaPackage(new FormulaData[]{HH,LL,HH2,LL2,HH2b,LL2b,A3,A5,A7,A3b,A5b,A7b,Fill1,Fill2,Fill3,Fill4,Fill5,Fill6,MA1,MA2,MA3,MA4,
                                     AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16,AA17,AA18,AA19,AA20,AA21,AA22},"");

       }

       /// <summary>
       /// Both names are fixed strings and do not change with the parameter values.
       /// </summary>
       public override string LongName { get { return "Bands"; } }
       public override string Description { get { return ""; } }

   }
}
