/*
 * Builds a chart study from seven pairs of RWI_H and RWI_L series, with period pairs running 2/3,
 * 3/5, 5/8 and so on up to 34/55. For each pair, a 0/1 flag records whether RWI_H is at least
 * RWI_L. The flags are summed into a scaled Total with a 3-bar moving average. Each flag also
 * colours one fixed horizontal strip between two of eight evenly spaced band levels. Everything is
 * computed in one pass inside Run, and only the totals, track lines and fills are returned for
 * drawing.
 */
using System;
using System.Collections.Generic;

using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

using static JalveVel.Edge.Scripting.FormulaBase;

using DataArray=System.Collections.Generic.List<double>;
using _D = System.Double;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_RWI : FormulaBase
	{
		public HK_Oracle_Bands_RWI() : base()
		{
		}
		
		public override FormulaPackage Run(IDataProvider DP)
		{
            // Stores DP on the base class before any of the series below are built.
            DataProvider = DP;
            // Each period pair is two neighbouring numbers of the 2, 3, 5, 8, 13, 21, 34, 55
            // sequence, passed to both RWI_H and RWI_L. High series are tagged blue and low series
            // red. These fourteen series only feed the flags and are not returned.
            var RWIH3 =RWI_H(2,3);RWIH3.Name = "RWIH3";RWIH3.SetAttrs("colorblue");
            var RWIL3 =RWI_L(2,3);RWIL3.Name = "RWIL3";RWIL3.SetAttrs("colorred");
            var RWIH5 =RWI_H(3,5);RWIH5.Name = "RWIH5";RWIH5.SetAttrs("colorblue");
            var RWIL5 =RWI_L(3,5);RWIL5.Name = "RWIL5";RWIL5.SetAttrs("colorred");
            var RWIH8 =RWI_H(5,8);RWIH8.Name = "RWIH8";RWIH8.SetAttrs("colorblue");
            var RWIL8 =RWI_L(5,8);RWIL8.Name = "RWIL8";RWIL8.SetAttrs("colorred");
            var RWIH13=RWI_H(8,13);RWIH13.Name= "RWIH13";RWIH13.SetAttrs("colorblue");
            var RWIL13=RWI_L(8,13);RWIL13.Name= "RWIL13";RWIL13.SetAttrs("colorred");
            var RWIH21=RWI_H(13,21);RWIH21.Name= "RWIH21";RWIH21.SetAttrs("colorblue");
            var RWIL21=RWI_L(13,21);RWIL21.Name= "RWIL21";RWIL21.SetAttrs("colorred");
            var RWIH34=RWI_H(21,34);RWIH34.Name= "RWIH34";RWIH34.SetAttrs("colorblue");
            var RWIL34=RWI_L(21,34);RWIL34.Name= "RWIL34";RWIL34.SetAttrs("colorred");
            var RWIH55=RWI_H(34, 55);RWIH55.Name= "RWIH55";RWIH55.SetAttrs("colorblue");
            var RWIL55=RWI_L(34,55);RWIL55.Name= "RWIL55";RWIL55.SetAttrs("colorred");
            
            // The range from lowest to highest is cut into width equal slices; with 0 and 114.24
            // over 8 slices, BandWidth is 14.28.
            var width = (FormulaData)8;                                                                width.Name = "width";
            var lowest = (FormulaData)0;                                                               lowest.Name = "lowest";
            var highest = (FormulaData)114.24;                                                         highest.Name = "highest";
            var BandWidth = ( highest-lowest)  /width;                                                 BandWidth.Name = "BandWidth";
            // Each band steps down one slice from the one before: band1 = 99.96, band2 = 85.68,
            // and so on to band7 = 14.28 and band8 = 0, which equals lowest. The seven strips used
            // below run from band1–band2 down to band7–band8, one per flag, so the top slice
            // between highest and band1 stays empty.
            var band1 = highest - BandWidth;                                                           band1.Name = "band1";                band1.SetAttrs("Width2,ColorBlack");
            var  band2= band1 - BandWidth;                                                            band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
            var  band3 = band2- BandWidth;                                                            band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
            var  band4 = band3- BandWidth;                                                            band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
            var  band5 = band4- BandWidth;                                                            band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
            var  band6 = band5- BandWidth;                                                            band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
            var  band7 = band6- BandWidth;                                                            band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
            var  band8 = band7- BandWidth;                                                            band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");

            // Each A flag is 1 on bars where the high series is greater than or equal to the low
            // one, so a tie counts as 1; otherwise it is 0.
            var A3 = IF(RWIH3 >= RWIL3, 1, 0);                                                         A3.Name = "A3";
            var A5 = IF(RWIH5 >= RWIL5, 1, 0);                                                         A5.Name = "A5";
            var A8 = IF(RWIH8 >= RWIL8, 1, 0);                                                         A8.Name = "A8";
            var A13 = IF(RWIH13 >= RWIL13, 1, 0);                                                      A13.Name = "A13";
            var A21 = IF(RWIH21 >= RWIL21, 1, 0);                                                      A21.Name = "A21";
            var A34 = IF(RWIH34 >= RWIL34, 1, 0);                                                      A34.Name = "A34";
            var A55 = IF(RWIH55 >= RWIL55, 1, 0);                                                      A55.Name = "A55";
            // Seven flags times 12.5 put Total in steps of 12.5 from 0 to 87.5; for example, four
            // flags at 1 give 50.
            var Total = (A3 + A5 + A8 + A13 + A21 + A34 + A55) * 12.5;                                 Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            // Smooths Total over 3 periods; Totals of 25, 50 and 75 on three bars give 50.
            var TotalA = MA(Total, 3);                                                                 TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
            // The two A3 tracks always span band1 and band2. The flag only swaps which series
            // holds the upper edge, so the strip never moves and only its fill changes.
            var track1_AR3 = IF(A3 == 1, band1, band2);                                             track1_AR3.Name = "track1_AR3"; track1_AR3.SetAttrs("width2,ColorBlack");
            var track2_AR3 = IF(A3 == 1, band2, band1);                                             track2_AR3.Name = "track2_AR3"; track2_AR3.SetAttrs("Width2,ColorBlack");
            // The two fills cover the same strip under mutually exclusive conditions, A3 == 1 and
            // A3 == 0. On each bar exactly one of the two brushes paints it: the first when the
            // high RWI is at least the low one, the second otherwise.
            var  FILL1  = FILLRGN(A3 == 1, track1_AR3, track2_AR3);                                        FILL1.SetAttrs("ExpandLR,Brush#70008000");
            var  FILL2  = FILLRGN(A3 == 0, track1_AR3, track2_AR3);                                        FILL2.SetAttrs("ExpandLR,Brush#70800000");
            // Same pattern for A5, one strip lower between band2 and band3. Each longer period
            // pair moves down one more band.
            var track1_AR5 = IF(A5 == 1, band2, band3);                                           track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("Width2,ColorBlack");
            var track2_AR5 = IF(A5 == 1, band3, band2);                                           track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("Width2,ColorBlack");
            var FILL3 = FILLRGN(A5 == 1, track1_AR5, track2_AR5);                                        FILL3.SetAttrs("ExpandLR,Brush#70008000");
            var FILL4 = FILLRGN(A5 == 0, track1_AR5, track2_AR5);                                        FILL4.SetAttrs("ExpandLR,Brush#70800000");
            var track1_AR8 = IF(A8 == 1, band3, band4);                                           track1_AR8.Name = "track1_AR8"; track1_AR8.SetAttrs("width2,ColorBlack");
            var track2_AR8 = IF(A8 == 1, band4, band3);                                           track2_AR8.Name = "track2_AR8"; track2_AR8.SetAttrs("Width2,ColorBlack");
            var FILL5 = FILLRGN(A8 == 1, track1_AR8, track2_AR8);                                        FILL5.SetAttrs("ExpandLR,Brush#70008000");
            var FILL6 = FILLRGN(A8 == 0, track1_AR8, track2_AR8);                                        FILL6.SetAttrs("ExpandLR,Brush#70800000");
            var track1_AR13 = IF(A13 == 1, band4, band5);                                        track1_AR13.Name = "track1_AR13"; track1_AR13.SetAttrs("Width2,ColorBlack");
            var track2_AR13 = IF(A13 == 1, band5, band4);                                        track2_AR13.Name = "track2_AR13"; track2_AR13.SetAttrs("Width2,ColorBlack");
            var FILL7 = FILLRGN(A13 == 1, track1_AR13, track2_AR13);                                     FILL7.SetAttrs("ExpandLR,Brush#70008000");
            var FILL8 = FILLRGN(A13 == 0, track1_AR13, track2_AR13);                                     FILL8.SetAttrs("ExpandLR,Brush#70800000");
            var track1_AR21 = IF(A21 == 1, band5, band6);                                        track1_AR21.Name = "track1_AR21"; track1_AR21.SetAttrs("Width2,ColorBlack");
            var track2_AR21 = IF(A21 == 1, band6, band5);                                        track2_AR21.Name = "track2_AR21"; track2_AR21.SetAttrs("Width2,ColorBlack");
            var FILL9 = FILLRGN(A21 == 1, track1_AR21, track2_AR21);                                     FILL9.SetAttrs("ExpandLR,Brush#70008000");
            var FILL10 = FILLRGN(A21 == 0, track1_AR21, track2_AR21);                                    FILL10.SetAttrs("ExpandLR,Brush#70800000");
            var track1_AR34 = IF(A34 == 1, band6, band7);                                        track1_AR34.Name = "track1_AR34"; track1_AR34.SetAttrs("width2,ColorBlack");
            var track2_AR34 = IF(A34 == 1, band7, band6);                                        track2_AR34.Name = "track2_AR34"; track2_AR34.SetAttrs("width2,ColorBlack");
            var FILL11 = FILLRGN(A34 == 1, track1_AR34, track2_AR34);                                    FILL11.SetAttrs("ExpandLR,Brush#70008000");
            var FILL12 = FILLRGN(A34 == 0, track1_AR34, track2_AR34);                                    FILL12.SetAttrs("ExpandLR,Brush#70800000");
            // The longest pair takes the bottom strip, whose lower edge band8 sits at lowest, 0.
            var track1_AR55 = IF(A55 == 1, band7, band8);                                        track1_AR55.Name = "track1_AR55"; track1_AR55.SetAttrs("Width2,ColorBlack");
            var track2_AR55 = IF(A55 == 1, band8, band7);                                        track2_AR55.Name = "track2_AR55"; track2_AR55.SetAttrs("width2,ColorBlack");
            var FILL13 = FILLRGN(A55 == 1, track1_AR55, track2_AR55);                                    FILL13.SetAttrs("ExpandLR,Brush#70008000");
            var FILL14 = FILLRGN(A55 == 0, track1_AR55, track2_AR55);                                    FILL14.SetAttrs("ExpandLR,Brush#70800000");

            // SETTEXTVISIBLE is called with false for all fourteen track lines; Total, TotalA and
            // the fills are not passed to it.
            SETTEXTVISIBLE(track1_AR3, false);
            SETTEXTVISIBLE(track2_AR3, false);
            SETTEXTVISIBLE(track1_AR5, false);
            SETTEXTVISIBLE(track2_AR5, false);
            SETTEXTVISIBLE(track1_AR8, false);
            SETTEXTVISIBLE(track2_AR8, false);
            SETTEXTVISIBLE(track1_AR13, false);
            SETTEXTVISIBLE(track2_AR13, false);
            SETTEXTVISIBLE(track1_AR21, false);
            SETTEXTVISIBLE(track2_AR21, false);
            SETTEXTVISIBLE(track1_AR34, false);
            SETTEXTVISIBLE(track2_AR34, false);
            SETTEXTVISIBLE(track1_AR55, false);
            SETTEXTVISIBLE(track2_AR55, false);
            // The package lists Total and TotalA first, then for each period pair, shortest first,
            // its two tracks followed by its two fills.
            return new FormulaPackage(new[] {Total, TotalA, track1_AR3, track2_AR3, FILL1, FILL2,
                track1_AR5, track2_AR5, FILL3, FILL4,
                track1_AR8, track2_AR8, FILL5, FILL6,
                track1_AR13, track2_AR13, FILL7, FILL8,
                track1_AR21, track2_AR21, FILL9, FILL10,
                track1_AR34, track2_AR34, FILL11, FILL12,
                track1_AR55, track2_AR55, FILL13, FILL14 },"");
        }

		/// <summary>
		/// Title shown for the study; Description below is left empty.
		/// </summary>
		public override string LongName => "Bands";
		public override string Description => "";
	}
}
