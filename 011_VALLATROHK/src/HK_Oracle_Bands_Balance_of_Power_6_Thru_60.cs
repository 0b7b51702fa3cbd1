using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
   [UserCategory("HK")]

   public class HK_Oracle_Bands_Balance_of_Power_6_Thru_60 : FormulaBase
    {
        public HK_Oracle_Bands_Balance_of_Power_6_Thru_60()
        {
        }

        /// <summary>
        /// Run builds every output from the bar's open, high, low and close. It turns each bar into
        /// a balance score, tests ten averages of that score for sign, and draws the results as a
        /// 0–100 count line plus ten stacked colored strips.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
			
			// The range is replaced by 0.00001 when high equals low, so the six divisions below
			// never divide by zero. On such a bar their numerators are typically zero as well, so
			// each ratio is 0.
			var THL=IF((H-L)==0,0.00001,H-L);
			THL.Name="THL";
			// Worked bar: O=10, H=14, L=8, C=13 gives THL=6, BuRBoO=4/6, BeRBoO=2/6, BuRBoC=5/6,
			// BeRBoC=1/6.
			var BuRBoO=(H-O)/THL;
			BuRBoO.Name="BuRBoO";
			var BeRBoO=(O-L)/THL;
			BeRBoO.Name="BeRBoO";
			var BuRBoC=(C-L)/THL;
			BuRBoC.Name="BuRBoC";
			var BeRBoC=(H-C)/THL;
			BeRBoC.Name="BeRBoC";
			// Only one of BuRBoOC and BeRBoOC can be nonzero on a bar; a close equal to the open
			// makes both 0. In the worked bar, C>O gives BuRBoOC=3/6 and BeRBoOC=0.
			var BuRBoOC=IF(C>O,(C-O)/THL,0);
			BuRBoOC.Name="BuRBoOC";
			var BeRBoOC=IF(C>O,0,(O-C)/THL);
			BeRBoOC.Name="BeRBoOC";
			// The mean of the three bullish ratios minus the mean of the three bearish ones. For
			// the worked bar that is (12/6)/3 - (3/6)/3 = 2/3 - 1/6 = 0.5.
			var BOP=(BuRBoO+BuRBoC+BuRBoOC)/3-(BeRBoO+BeRBoC+BeRBoOC)/3;
			BOP.Name="BOP";
			// Each A flag is 1 when the EMA of BOP over its period is zero or above, else 0, so an
			// exactly zero average counts as 1. The ten periods run 6, 12, … 60.
			var A5=IF(EMA(BOP,6)>=0,1,0);
			A5.Name="A5";
			var A10=IF(EMA(BOP,12)>=0,1,0);
			A10.Name="A10";
			var A15=IF(EMA(BOP,18)>=0,1,0);
			A15.Name="A15";
			var A20=IF(EMA(BOP,24)>=0,1,0);
			A20.Name="A20";
			var A25=IF(EMA(BOP,30)>=0,1,0);
			A25.Name="A25";
			var A30=IF(EMA(BOP,36)>=0,1,0);
			A30.Name="A30";
			var A35=IF(EMA(BOP,42)>=0,1,0);
			A35.Name="A35";
			var A40=IF(EMA(BOP,48)>=0,1,0);
			A40.Name="A40";
			var A45=IF(EMA(BOP,54)>=0,1,0);
			A45.Name="A45";
			var A50=IF(EMA(BOP,60)>=0,1,0);
			A50.Name="A50";
			// Multiplying by 10 puts the count of flags at 1 on a 0–100 scale in steps of 10. With
			// seven flags at 1, Total is 70.
			var Total=(A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10;
			Total.Name="Total";
			Total.SetAttrs("Width3,ColorBlack");
			// A 3-bar simple average of Total, which softens the 10-point jumps.
			var TotalA=MA(Total,3);
			TotalA.Name="TotalA";
			TotalA.SetAttrs("Width3,ColorRed");
			// A constant series at 50 drawn across the panel.
			FormulaData HalfLine=50;
			HalfLine.SetAttrs(" Color#FF000000,Width2,Label50");
			FormulaData width=11;
			width.Name="width";
			FormulaData lowest=0;
			lowest.Name="lowest";
			FormulaData highest=110;
			highest.Name="highest";
			// (110 - 0) / 11 = 10, so band1 through band11 below land at 100, 90, … 0. Each
			// adjacent pair bounds one 10-unit strip.
			var BandWidth=(highest-lowest)/width;
			BandWidth.Name="BandWidth";
			var band1=highest-BandWidth;
			band1.Name="band1";
			band1.SetAttrs("Width2,ColorBlack");
			var band2=band1-BandWidth;
			band2.Name="band2";
			band2.SetAttrs("Width2,ColorBlack");
			var band3=band2-BandWidth;
			band3.Name="band3";
			band3.SetAttrs("Width2,ColorBlack");
			var band4=band3-BandWidth;
			band4.Name="band4";
			band4.SetAttrs("Width2,ColorBlack");
			var band5=band4-BandWidth;
			band5.Name="band5";
			band5.SetAttrs("Width2,ColorBlack");
			var band6=band5-BandWidth;
			band6.Name="band6";
			band6.SetAttrs("Width2,ColorBlack");
			var band7=band6-BandWidth;
			band7.Name="band7";
			band7.SetAttrs("Width2,ColorBlack");
			var band8=band7-BandWidth;
			band8.Name="band8";
			band8.SetAttrs("Width2,ColorBlack");
			var band9=band8-BandWidth;
			band9.Name="band9";
			band9.SetAttrs("Width2,ColorBlack");
			var band10=band9-BandWidth;
			band10.Name="band10";
			band10.SetAttrs("Width2,ColorBlack");
			var band11=band10-BandWidth;
			band11.Name="band11";
			band11.SetAttrs("Width2,ColorBlack");
			// The A50 strip sits between band1 (100) and band2 (90). When A50 is 1, track1 is the
			// upper edge and track2 the lower; otherwise they swap. The pair therefore always
			// bounds the same strip, only in reversed order.
			var track1_AR50=IF(A50==1,band1,band2);
			track1_AR50.Name="track1_AR50";
			track1_AR50.SetAttrs("width2,ColorBlack");
			var track2_AR50=IF(A50==1,band2,band1);
			track2_AR50.Name="track2_AR50";
			track2_AR50.SetAttrs("width2,ColorBlack");
			// A50 is only ever 0 or 1, so exactly one of these two fills paints the strip on each
			// bar. The two fills use opposite conditions and different brushes.
			var AR50P=FILLRGN(A50==1,track1_AR50,track2_AR50);
			AR50P.SetAttrs("Brush#70008000");
			var AR50N=FILLRGN(A50==0,track1_AR50,track2_AR50);
			AR50N.SetAttrs("Brush#70800000");
			// The same pattern repeats for each shorter period, one strip lower: A45 uses 90–80,
			// down to A5, which uses 10–0. The longest EMA is drawn on top and the shortest at the
			// bottom.
			var track1_AR45=IF(A45==1,band2,band3);
			track1_AR45.Name="track1_AR45";
			track1_AR45.SetAttrs("width2,ColorBlack");
			var track2_AR45=IF(A45==1,band3,band2);
			track2_AR45.Name="track2_AR45";
			track2_AR45.SetAttrs("width2,ColorBlack");
			var AR45P=FILLRGN(A45==1,track1_AR45,track2_AR45);
			AR45P.SetAttrs("Brush#70008000");
			var AR45N=FILLRGN(A45==0,track1_AR45,track2_AR45);
			AR45N.SetAttrs("Brush#70800000");
			var track1_AR40=IF(A40==1,band3,band4);
			track1_AR40.Name="track1_AR40";
			track1_AR40.SetAttrs("width2,ColorBlack");
			var track2_AR40=IF(A40==1,band4,band3);
			track2_AR40.Name="track2_AR40";
			track2_AR40.SetAttrs("width2,ColorBlack");
			var AR40P=FILLRGN(A40==1,track1_AR40,track2_AR40);
			AR40P.SetAttrs("Brush#70008000");
			var AR40N=FILLRGN(A40==0,track1_AR40,track2_AR40);
			AR40N.SetAttrs("Brush#70800000");
			var track1_AR35=IF(A35==1,band4,band5);
			track1_AR35.Name="track1_AR35";
			track1_AR35.SetAttrs("width2,ColorBlack");
			var track2_AR35=IF(A35==1,band5,band4);
			track2_AR35.Name="track2_AR35";
			track2_AR35.SetAttrs("width2,ColorBlack");
			var AR35P=FILLRGN(A35==1,track1_AR35,track2_AR35);
			AR35P.SetAttrs("Brush#70008000");
			var AR35N=FILLRGN(A35==0,track1_AR35,track2_AR35);
			AR35N.SetAttrs("Brush#70800000");
			var track1_AR30=IF(A30==1,band5,band6);
			track1_AR30.Name="track1_AR30";
			track1_AR30.SetAttrs("width2,ColorBlack");
			var track2_AR30=IF(A30==1,band6,band5);
			track2_AR30.Name="track2_AR30";
			track2_AR30.SetAttrs("width2,ColorBlack");
			var AR30P=FILLRGN(A30==1,track1_AR30,track2_AR30);
			AR30P.SetAttrs("Brush#70008000");
			var AR30N=FILLRGN(A30==0,track1_AR30,track2_AR30);
			AR30N.SetAttrs("Brush#70800000");
			var track1_AR25=IF(A25==1,band6,band7);
			track1_AR25.Name="track1_AR25";
			track1_AR25.SetAttrs("width2,ColorBlack");
			var track2_AR25=IF(A25==1,band7,band6);
			track2_AR25.Name="track2_AR25";
			track2_AR25.SetAttrs("width2,ColorBlack");
			var AR25P=FILLRGN(A25==1,track1_AR25,track2_AR25);
			AR25P.SetAttrs("Brush#70008000");
			var AR25N=FILLRGN(A25==0,track1_AR25,track2_AR25);
			AR25N.SetAttrs("Brush#70800000");
			var track1_AR20=IF(A20==1,band7,band8);
			track1_AR20.Name="track1_AR20";
			track1_AR20.SetAttrs("width2,ColorBlack");
			var track2_AR20=IF(A20==1,band8,band7);
			track2_AR20.Name="track2_AR20";
			track2_AR20.SetAttrs("width2,ColorBlack");
			var AR20P=FILLRGN(A20==1,track1_AR20,track2_AR20);
			AR20P.SetAttrs("Brush#70008000");
			var AR20N=FILLRGN(A20==0,track1_AR20,track2_AR20);
			AR20N.SetAttrs("Brush#70800000");
			var track1_AR15=IF(A15==1,band8,band9);
			track1_AR15.Name="track1_AR15";
			track1_AR15.SetAttrs("width2,ColorBlack");
			var track2_AR15=IF(A15==1,band9,band8);
			track2_AR15.Name="track2_AR15";
			track2_AR15.SetAttrs("width2,ColorBlack");
			var AR15P=FILLRGN(A15==1,track1_AR15,track2_AR15);
			AR15P.SetAttrs("Brush#70008000");
			var AR15N=FILLRGN(A15==0,track1_AR15,track2_AR15);
			AR15N.SetAttrs("Brush#70800000");
			var track1_AR10=IF(A10==1,band9,band10);
			track1_AR10.Name="track1_AR10";
			track1_AR10.SetAttrs("width2,ColorBlack");
			var track2_AR10=IF(A10==1,band10,band9);
			track2_AR10.Name="track2_AR10";
			track2_AR10.SetAttrs("width2,ColorBlack");
			var AR10P=FILLRGN(A10==1,track1_AR10,track2_AR10);
			AR10P.SetAttrs("Brush#70008000");
			var AR10N=FILLRGN(A10==0,track1_AR10,track2_AR10);
			AR10N.SetAttrs("Brush#70800000");
			var track1_AR5=IF(A5==1,band10,band11);
			track1_AR5.Name="track1_AR5";
			track1_AR5.SetAttrs("width2,ColorBlack");
			var track2_AR5=IF(A5==1,band11,band10);
			track2_AR5.Name="track2_AR5";
			track2_AR5.SetAttrs("width2,ColorBlack");
			var AR5P=FILLRGN(A5==1,track1_AR5,track2_AR5);
			AR5P.SetAttrs("Brush#70008000");
			var AR5N=FILLRGN(A5==0,track1_AR5,track2_AR5);
			AR5N.SetAttrs("Brush#70800000");
			// SETTEXTVISIBLE(false) is applied to all twenty track series. Total, TotalA, HalfLine
			// and the fills are not passed to it.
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
			// The outputs are Total, TotalA and HalfLine, then for each flag from A50 down to A5
			// its two tracks and its positive and negative fills. The band series and BOP are not
			// returned; they only feed the values that are.
			return new FormulaPackage(new FormulaData[] {Total,TotalA,HalfLine,track1_AR50,track2_AR50,AR50P, AR50N,track1_AR45,track2_AR45,AR45P, AR45N,track1_AR40,track2_AR40,AR40P, AR40N,track1_AR35,track2_AR35,AR35P, AR35N,track1_AR30,track2_AR30,AR30P, AR30N,track1_AR25,track2_AR25,AR25P, AR25N,track1_AR20,track2_AR20,AR20P, AR20N,track1_AR15,track2_AR15,AR15P, AR15N,track1_AR10,track2_AR10,AR10P, AR10N,track1_AR5,track2_AR5,AR5P, AR5N	 }, "");
			
			}

        /// <summary>
        /// The name reported for this formula is "Bands".
        /// </summary>
        public override string LongName
        {
            get
            {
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
