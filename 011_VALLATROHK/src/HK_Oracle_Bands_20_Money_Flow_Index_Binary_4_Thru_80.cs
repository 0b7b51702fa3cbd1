/*
 * Builds a chart study from twenty money-flow readings over windows of 4 to 80 bars, turns each
 * into a 0/1 flag, and draws the flags as a stack of filled two-unit strips with a score line on
 * top. Run derives typical price and money flow and splits the flow by whether price rose or not.
 * It averages each side over every window and flags a reading at 50 or above. The flags are summed
 * into Total, which is scaled onto the same 0-to-44 grid as 22 fixed band levels so that the score
 * line falls on strip edges. The returned package holds only Total, its 3-bar average and the
 * track and fill series, in a fixed top-to-bottom order.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    /// <summary>
    /// The class keeps no fields of its own, so every series is rebuilt from the provider on each
    /// call to Run and nothing carries over between calls.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_20_Money_Flow_Index_Binary_4_Thru_80 : FormulaBase
    {
        public HK_Oracle_Bands_20_Money_Flow_Index_Binary_4_Thru_80() : base()
        {
        }

        /// <summary>
        /// Works on whole series rather than looping over bars: each operator and IF/REF/MA call
        /// below combines FormulaData values bar by bar, so each line defines one new series from
        /// the ones above it.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The price and volume series used below are read only after this assignment.
            DataProvider = DP;

			// Typical price is the plain average of high, low and close, for example high 12, low
			// 8, close 10 gives 10.
			FormulaData  TP=(HIGH+LOW+CLOSE)/3;TP.Name="TP";
			// TP shifted back one bar, so each bar's typical price is compared against the bar
			// before it.
			FormulaData  LTP=REF(TP,1);LTP.Name="LTP";

			// Money flow weights typical price by volume, for example TP 10 with volume 500 gives
			// 5000.
			FormulaData  MF=TP*V;MF.Name="MF";
			// Keeps the bar's flow only where typical price rose; on every other bar this series
			// is 0.
			FormulaData  PMF=IF(TP>LTP,MF,0);PMF.Name="PMF";
			// Takes the remaining bars, including those where TP is unchanged, so each bar's flow
			// lands in exactly one of PMF and NMF and the other is 0. Flat bars therefore count on
			// the negative side; switching to a strict < would drop them from both sides.
			FormulaData  NMF=IF(TP<=LTP,MF,0);NMF.Name="NMF";

		
			// Each ratio divides the positive-flow average by the negative-flow average, and the
			// two use the same window length. For readings 1 to 10 the window is 4n, giving 4, 8
			// and so on up to 40.
			FormulaData  MR1=MA(PMF,4)/MA(NMF,4);MR1.Name="MR1";
			// Equivalent to 100*MR/(1+MR): MR 3 gives 75, MR 1 gives exactly 50, MR 0 gives 0, and
			// for any finite non-negative MR the result stays below 100. The reading is at least
			// 50 exactly when MR is at least 1.
			FormulaData MFI1=100-100/(1+MR1);MFI1.Name="MFI1";
			FormulaData  MR2=MA(PMF,8)/MA(NMF,8);MR2.Name="MR2";
			// The same transform is applied to every ratio, so all twenty readings share one scale
			// and one threshold.
			FormulaData MFI2=100-100/(1+MR2);MFI2.Name="MFI2";

			FormulaData  MR3=MA(PMF,12)/MA(NMF,12);MR3.Name="MR3";
			FormulaData MFI3=100-100/(1+MR3);MFI3.Name="MFI3";
			FormulaData  MR4=MA(PMF,16)/MA(NMF,16);MR4.Name="MR4";
			FormulaData MFI4=100-100/(1+MR4);MFI4.Name="MFI4";

			FormulaData  MR5=MA(PMF,20)/MA(NMF,20);MR5.Name="MR5";
			FormulaData MFI5=100-100/(1+MR5);MFI5.Name="MFI5";
			FormulaData  MR6=MA(PMF,24)/MA(NMF,24);MR6.Name="MR6";
			FormulaData MFI6=100-100/(1+MR6);MFI6.Name="MFI6";

			FormulaData  MR7=MA(PMF,28)/MA(NMF,28);MR7.Name="MR7";
			FormulaData MFI7=100-100/(1+MR7);MFI7.Name="MFI7";
			FormulaData  MR8=MA(PMF,32)/MA(NMF,32);MR8.Name="MR8";
			FormulaData MFI8=100-100/(1+MR8);MFI8.Name="MFI8";

			FormulaData  MR9=MA(PMF,36)/MA(NMF,36);MR9.Name="MR9";
			FormulaData MFI9=100-100/(1+MR9);MFI9.Name="MFI9";
			// The 40-bar reading is the last of the first group; its flag A10 is the top strip
			// drawn with the lower brush pair.
			FormulaData  MR10=MA(PMF,40)/MA(NMF,40);MR10.Name="MR10";
			FormulaData MFI10=100-100/(1+MR10);MFI10.Name="MFI10";

			// From reading 11 on, the windows keep growing by 4, reaching 44 to 80. Any change to
			// one window length changes only that reading.
			FormulaData  MR11=MA(PMF,44)/MA(NMF,44);MR11.Name="MR11";
			FormulaData MFI11=100-100/(1+MR11);MFI11.Name="MFI11";
			FormulaData  MR12=MA(PMF,48)/MA(NMF,48);MR12.Name="MR12";
			FormulaData MFI12=100-100/(1+MR12);MFI12.Name="MFI12";

			FormulaData  MR13=MA(PMF,52)/MA(NMF,52);MR13.Name="MR13";
			FormulaData MFI13=100-100/(1+MR13);MFI13.Name="MFI13";
			FormulaData  MR14=MA(PMF,56)/MA(NMF,56);MR14.Name="MR14";
			FormulaData MFI14=100-100/(1+MR14);MFI14.Name="MFI14";

			FormulaData  MR15=MA(PMF,60)/MA(NMF,60);MR15.Name="MR15";
			FormulaData MFI15=100-100/(1+MR15);MFI15.Name="MFI15";
			FormulaData  MR16=MA(PMF,64)/MA(NMF,64);MR16.Name="MR16";
			FormulaData MFI16=100-100/(1+MR16);MFI16.Name="MFI16";

			FormulaData  MR17=MA(PMF,68)/MA(NMF,68);MR17.Name="MR17";
			FormulaData MFI17=100-100/(1+MR17);MFI17.Name="MFI17";
			FormulaData  MR18=MA(PMF,72)/MA(NMF,72);MR18.Name="MR18";
			FormulaData MFI18=100-100/(1+MR18);MFI18.Name="MFI18";

			FormulaData  MR19=MA(PMF,76)/MA(NMF,76);MR19.Name="MR19";
			FormulaData MFI19=100-100/(1+MR19);MFI19.Name="MFI19";
			FormulaData  MR20=MA(PMF,80)/MA(NMF,80);MR20.Name="MR20";
			// The 80-bar reading is the slowest of the twenty, and its flag drives the top strip
			// of the chart.
			FormulaData MFI20=100-100/(1+MR20);MFI20.Name="MFI20";



			// A flag is 1 when its reading is at least 50, meaning the window's positive-flow
			// average is at least its negative-flow average; a reading of exactly 50 counts as 1.
			// A1 uses the 4-bar window.
			FormulaData A1=IF(MFI1>=50,1,0);A1.Name="A1";
			FormulaData A2=IF(MFI2>=50,1,0);A2.Name="A2";

			FormulaData A3=IF(MFI3>=50,1,0);A3.Name="A3";
			FormulaData A4=IF(MFI4>=50,1,0);A4.Name="A4";

			FormulaData A5=IF(MFI5>=50,1,0);A5.Name="A5";
			FormulaData A6=IF(MFI6>=50,1,0);A6.Name="A6";

			FormulaData A7=IF(MFI7>=50,1,0);A7.Name="A7";
			FormulaData A8=IF(MFI8>=50,1,0);A8.Name="A8";
			
			FormulaData A9=IF(MFI9>=50,1,0);A9.Name="A9";
			FormulaData A10=IF(MFI10>=50,1,0);A10.Name="A10";

			FormulaData A11=IF(MFI11>=50,1,0);A11.Name="A11";
			FormulaData A12=IF(MFI12>=50,1,0);A12.Name="A12";

			FormulaData A13=IF(MFI13>=50,1,0);A13.Name="A13";
			FormulaData A14=IF(MFI14>=50,1,0);A14.Name="A14";

			FormulaData A15=IF(MFI15>=50,1,0);A15.Name="A15";
			FormulaData A16=IF(MFI16>=50,1,0);A16.Name="A16";

			FormulaData A17=IF(MFI17>=50,1,0);A17.Name="A17";
			FormulaData A18=IF(MFI18>=50,1,0);A18.Name="A18";

			FormulaData A19=IF(MFI19>=50,1,0);A19.Name="A19";
			// A20 uses the 80-bar window, so the flags run from fastest at A1 to slowest at A20.
			FormulaData A20=IF(MFI20>=50,1,0);A20.Name="A20";
			

		
		// The flag count runs 0 to 20, so Total runs 2 to 42 in steps of 2. With k flags set,
		// Total is 2k+2, which equals the upper edge of the strip drawn for A_k. For example, 5
		// set flags give 12, the level of band16 above A5's strip between 12 and 10. The factor 2
		// matches BandWidth and the +2 keeps the line clear of the bottom strip.
		FormulaData Total=(A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20)*2+2;
		Total.Name="Total";Total.SetAttrs("Width2,ColorBlack");
		// Three-bar simple average of the score, for example Totals of 10, 12 and 14 give 12.
		FormulaData TotalA=MA(Total,3);TotalA.Name="TotalA";TotalA.SetAttrs("Width2,ColorRed");

			// width, lowest and highest are constant series that fix the band grid: 22 strips
			// between 0 and 44.
			FormulaData width=22;width.Name="width";
			FormulaData lowest=0;lowest.Name="lowest";
			FormulaData  highest=44;highest.Name="highest";

			// (44 - 0) / 22 gives a band spacing of 2. Changing any of these three moves every
			// band level, but Total's scaling is fixed at *2+2, so the score line would no longer
			// meet the strip edges.
			FormulaData BandWidth=(highest-lowest)/width;BandWidth.Name="BandWidth";


			// Each band is derived from the one above, so they must be built in this order: band1
			// is 42, and each later band is 2 lower.
			FormulaData band1=highest-BandWidth;band1.Name="band1";band1.SetAttrs("Width2,ColorBlack");
			FormulaData band2=band1-BandWidth;band2.Name="band2";band2.SetAttrs("Width2,ColorBlack");
			FormulaData band3=band2-BandWidth;band3.Name="band3";band3.SetAttrs("Width2,ColorBlack");
			FormulaData band4=band3-BandWidth;band4.Name="band4";band4.SetAttrs("Width2,ColorBlack");
			FormulaData band5=band4-BandWidth;band5.Name="band5";band5.SetAttrs("Width2,ColorBlack");
			FormulaData band6=band5-BandWidth;band6.Name="band6";band6.SetAttrs("Width2,ColorBlack");
			FormulaData band7=band6-BandWidth;band7.Name="band7";band7.SetAttrs("Width2,ColorBlack");
			FormulaData band8=band7-BandWidth;band8.Name="band8";band8.SetAttrs("Width2,ColorBlack");
			FormulaData band9=band8-BandWidth;band9.Name="band9";band9.SetAttrs("Width2,ColorBlack");
			FormulaData band10=band9-BandWidth;band10.Name="band10";band10.SetAttrs("Width2,ColorBlack");
			FormulaData  band11=band10-BandWidth;band11.Name="band11";band11.SetAttrs("Width2,ColorBlack");
			FormulaData  band12=band11-BandWidth;band12.Name="band12";band12.SetAttrs("Width2,ColorBlack");
			FormulaData  band13=band12-BandWidth;band13.Name="band13";band13.SetAttrs("Width2,ColorBlack");
			FormulaData  band14=band13-BandWidth;band14.Name="band14";band14.SetAttrs("Width2,ColorBlack");
			FormulaData  band15=band14-BandWidth;band15.Name="band15";band15.SetAttrs("Width2,ColorBlack");
			FormulaData band16=band15-BandWidth;band16.Name="band16";band16.SetAttrs("Width2,ColorBlack");
			FormulaData band17=band16-BandWidth;band17.Name="band17";band17.SetAttrs("Width2,ColorBlack");
			FormulaData band18=band17-BandWidth;band18.Name="band18";band18.SetAttrs("Width2,ColorBlack");
			FormulaData band19=band18-BandWidth;band19.Name="band19";band19.SetAttrs("Width2,ColorBlack");
			FormulaData band20=band19-BandWidth;band20.Name="band20";band20.SetAttrs("Width2,ColorBlack");
			FormulaData band21=band20-BandWidth;band21.Name="band21";band21.SetAttrs("Width2,ColorBlack");
			// band22 is 42 - 21*2 = 0, which matches lowest, so the 22 levels split 0 to 44 into
			// strips with one 2-unit gap at the top, between 42 and 44.
			FormulaData band22=band21-BandWidth;band22.Name="band22";band22.SetAttrs("Width2,ColorBlack");

			// Both tracks always hold the same two levels, here band1 and band2 (42 and 40); the
			// flag only swaps which one comes first. The fill between them therefore always covers
			// the same strip, and the flag only picks which region series paints it.
			FormulaData track1_AR21=IF(A20==1,band1,band2);track1_AR21.Name="track1_AR21";track1_AR21.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR21=IF(A20==1,band2,band1);track2_AR21.Name="track2_AR21";track2_AR21.SetAttrs("width2,ColorBlack");
			// The two conditions are complementary because A20 is only 0 or 1, so on each bar
			// exactly one of the two brushes fills the strip.
			FormulaData region21_1=FILLRGN(A20==1,track1_AR21,track2_AR21);region21_1.SetAttrs("Brush#700000FF");
			FormulaData region21_2=FILLRGN(A20==0,track1_AR21,track2_AR21);region21_2.SetAttrs("Brush#70FF0000");
			
			
			// Each lower group moves down one strip and one flag: the strip for A19 lies between
			// band2 and band3 (40 and 38). In general the strip for A_k lies between levels 2k+2
			// and 2k.
			FormulaData track1_AR20=IF(A19==1,band2,band3);track1_AR20.Name="track1_AR20";track1_AR20.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR20=IF(A19==1,band3,band2);track2_AR20.Name="track2_AR20";track2_AR20.SetAttrs("width2,ColorBlack");
			FormulaData region20_1=FILLRGN(A19==1,track1_AR20,track2_AR20);region20_1.SetAttrs("Brush#700000FF");
			FormulaData region20_2=FILLRGN(A19==0,track1_AR20,track2_AR20);region20_2.SetAttrs("Brush#70FF0000");

		FormulaData track1_AR19=IF(A18==1,band3,band4);track1_AR19.Name="track1_AR19";track1_AR19.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR19=IF(A18==1,band4,band3);track2_AR19.Name="track2_AR19";track2_AR19.SetAttrs("width2,ColorBlack");
		FormulaData region19_1=FILLRGN(A18==1,track1_AR19,track2_AR19);region19_1.SetAttrs("Brush#700000FF");
		FormulaData region19_2=FILLRGN(A18==0,track1_AR19,track2_AR19);region19_2.SetAttrs("Brush#70FF0000");

		FormulaData track1_AR18=IF(A17==1,band4,band5);track1_AR18.Name="track1_AR18";track1_AR18.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR18=IF(A17==1,band5,band4);track2_AR18.Name="track2_AR18";track2_AR18.SetAttrs("width2,ColorBlack");
		FormulaData region18_1=FILLRGN(A17==1,track1_AR18,track2_AR18);region18_1.SetAttrs("Brush#700000FF");
		FormulaData region18_2=FILLRGN(A17==0,track1_AR18,track2_AR18);region18_2.SetAttrs("Brush#70FF0000");
		
		FormulaData track1_AR17=IF(A16==1,band5,band6);track1_AR17.Name="track1_AR17";track1_AR17.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR17=IF(A16==1,band6,band5);track2_AR17.Name="track2_AR17";track2_AR17.SetAttrs("width2,ColorBlack");
		FormulaData region17_1=FILLRGN(A16==1,track1_AR17,track2_AR17);region17_1.SetAttrs("Brush#700000FF");
		FormulaData region17_2=FILLRGN(A16==0,track1_AR17,track2_AR17);region17_2.SetAttrs("Brush#70FF0000");
		
		FormulaData track1_AR16=IF(A15==1,band6,band7);track1_AR16.Name="track1_AR16";track1_AR16.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR16=IF(A15==1,band7,band6);track2_AR16.Name="track2_AR16";track2_AR16.SetAttrs("width2,ColorBlack");
		FormulaData region16_1=FILLRGN(A15==1,track1_AR16,track2_AR16);region16_1.SetAttrs("Brush#700000FF");
		FormulaData region16_2=FILLRGN(A15==0,track1_AR16,track2_AR16);region16_2.SetAttrs("Brush#70FF0000");

		FormulaData track1_AR15=IF(A14==1,band7,band8);track1_AR15.Name="track1_AR15";track1_AR15.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR15=IF(A14==1,band8,band7);track2_AR15.Name="track2_AR15";track2_AR15.SetAttrs("width2,ColorBlack");
		FormulaData region15_1=FILLRGN(A14==1,track1_AR15,track2_AR15);region15_1.SetAttrs("Brush#700000FF");
		FormulaData region15_2=FILLRGN(A14==0,track1_AR15,track2_AR15);region15_2.SetAttrs("Brush#70FF0000");

		FormulaData track1_AR14=IF(A13==1,band8,band9);track1_AR14.Name="track1_AR14";track1_AR14.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR14=IF(A13==1,band9,band8);track2_AR14.Name="track2_AR14";track2_AR14.SetAttrs("width2,ColorBlack");
		FormulaData region14_1=FILLRGN(A13==1,track1_AR14,track2_AR14);region14_1.SetAttrs("Brush#700000FF");
		FormulaData region14_2=FILLRGN(A13==0,track1_AR14,track2_AR14);region14_2.SetAttrs("Brush#70FF0000");
		
		FormulaData track1_AR13=IF(A12==1,band9,band10);track1_AR13.Name="track1_AR13";track1_AR13.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR13=IF(A12==1,band10,band9);track2_AR13.Name="track2_AR13";track2_AR13.SetAttrs("width2,ColorBlack");
		FormulaData region13_1=FILLRGN(A12==1,track1_AR13,track2_AR13);region13_1.SetAttrs("Brush#700000FF");
		FormulaData region13_2=FILLRGN(A12==0,track1_AR13,track2_AR13);region13_2.SetAttrs("Brush#70FF0000");
		
		
		FormulaData track1_AR12=IF(A11==1,band10,band11);track1_AR12.Name="track1_AR12";track1_AR12.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR12=IF(A11==1,band11,band10);track2_AR12.Name="track2_AR12";track2_AR12.SetAttrs("width2,ColorBlack");
		FormulaData region12_1=FILLRGN(A11==1,track1_AR12,track2_AR12);region12_1.SetAttrs("Brush#700000FF");
		FormulaData region12_2=FILLRGN(A11==0,track1_AR12,track2_AR12);region12_2.SetAttrs("Brush#70FF0000");


		FormulaData track1_AR11=IF(A10==1,band11,band12);track1_AR11.Name="track1_AR11";track1_AR11.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR11=IF(A10==1,band12,band11);track2_AR11.Name="track2_AR11";track2_AR11.SetAttrs("width2,ColorBlack");
		// From A10 down, the fills use a second brush pair, so the ten flags on windows of 4 to 40
		// bars are drawn differently from the ten on windows of 44 to 80.
		FormulaData region11_1=FILLRGN(A10==1,track1_AR11,track2_AR11);region11_1.SetAttrs("Brush#7000FFFF");
		FormulaData region11_2=FILLRGN(A10==0,track1_AR11,track2_AR11);region11_2.SetAttrs("Brush#70FF00FF");

		
		FormulaData track1_AR10=IF(A9==1,band12,band13);track1_AR10.Name="track1_AR10";track1_AR10.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR10=IF(A9==1,band13,band12);track2_AR10.Name="track2_AR10";track2_AR10.SetAttrs("width2,ColorBlack");
		FormulaData region10_1=FILLRGN(A9==1,track1_AR10,track2_AR10);region10_1.SetAttrs("Brush#7000FFFF");
		FormulaData region10_2=FILLRGN(A9==0,track1_AR10,track2_AR10);region10_2.SetAttrs("Brush#70FF00FF");


		FormulaData track1_AR9=IF(A8==1,band13,band14);track1_AR9.Name="track1_AR9";track1_AR9.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR9=IF(A8==1,band14,band13);track2_AR9.Name="track2_AR9";track2_AR9.SetAttrs("width2,ColorBlack");
		FormulaData region9_1=FILLRGN(A8==1,track1_AR9,track2_AR9);region9_1.SetAttrs("Brush#7000FFFF");
		FormulaData region9_2=FILLRGN(A8==0,track1_AR9,track2_AR9);region9_2.SetAttrs("Brush#70FF00FF");



		FormulaData track1_AR8=IF(A7==1,band14,band15);track1_AR8.Name="track1_AR8";track1_AR8.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR8=IF(A7==1,band15,band14);track2_AR8.Name="track2_AR8";track2_AR8.SetAttrs("width2,ColorBlack");
		FormulaData region8_1=FILLRGN(A7==1,track1_AR8,track2_AR8);region8_1.SetAttrs("Brush#7000FFFF");
		FormulaData region8_2=FILLRGN(A7==0,track1_AR8,track2_AR8);region8_2.SetAttrs("Brush#70FF00FF");
		
		FormulaData track1_AR7=IF(A6==1,band15,band16);track1_AR7.Name="track1_AR7";track1_AR7.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR7=IF(A6==1,band16,band15);track2_AR7.Name="track2_AR7";track2_AR7.SetAttrs("width2,ColorBlack");
		FormulaData region7_1=FILLRGN(A6==1,track1_AR7,track2_AR7);region7_1.SetAttrs("Brush#7000FFFF");
		FormulaData region7_2=FILLRGN(A6==0,track1_AR7,track2_AR7);region7_2.SetAttrs("Brush#70FF00FF");
		

		
		FormulaData track1_AR6=IF(A5==1,band16,band17);track1_AR6.Name="track1_AR6";track1_AR6.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR6=IF(A5==1,band17,band16);track2_AR6.Name="track2_AR6";track2_AR6.SetAttrs("width2,ColorBlack");
		FormulaData region6_1=FILLRGN(A5==1,track1_AR6,track2_AR6);region6_1.SetAttrs("Brush#7000FFFF");
		FormulaData region6_2=FILLRGN(A5==0,track1_AR6,track2_AR6);region6_2.SetAttrs("Brush#70FF00FF");
		
		FormulaData track1_AR5=IF(A4==1,band17,band18);track1_AR5.Name="track1_AR5";track1_AR5.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR5=IF(A4==1,band18,band17);track2_AR5.Name="track2_AR5";track2_AR5.SetAttrs("width2,ColorBlack");
		FormulaData region5_1=FILLRGN(A4==1,track1_AR5,track2_AR5);region5_1.SetAttrs("Brush#7000FFFF");
		FormulaData region5_2=FILLRGN(A4==0,track1_AR5,track2_AR5);region5_2.SetAttrs("Brush#70FF00FF");
			
		
		FormulaData track1_AR4=IF(A3==1,band18,band19);track1_AR4.Name="track1_AR4";track1_AR4.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR4=IF(A3==1,band19,band18);track2_AR4.Name="track2_AR4";track2_AR4.SetAttrs("width2,ColorBlack");
		FormulaData region4_1=FILLRGN(A3==1,track1_AR4,track2_AR4);region4_1.SetAttrs("Brush#7000FFFF");
		FormulaData region4_2=FILLRGN(A3==0,track1_AR4,track2_AR4);region4_2.SetAttrs("Brush#70FF00FF");


		FormulaData track1_AR3=IF(A2==1,band19,band20);track1_AR3.Name="track1_AR3";track1_AR3.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR3=IF(A2==1,band20,band19);track2_AR3.Name="track2_AR3";track2_AR3.SetAttrs("width2,ColorBlack");
		FormulaData region3_1=FILLRGN(A2==1,track1_AR3,track2_AR3);region3_1.SetAttrs("Brush#7000FFFF");
		FormulaData region3_2=FILLRGN(A2==0,track1_AR3,track2_AR3);region3_2.SetAttrs("Brush#70FF00FF");



		// A1, the 4-bar flag, gets the lowest flag strip, between band20 and band21 (4 and 2).
		FormulaData track1_AR2=IF(A1==1,band20,band21);track1_AR2.Name="track1_AR2";track1_AR2.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR2=IF(A1==1,band21,band20);track2_AR2.Name="track2_AR2";track2_AR2.SetAttrs("width2,ColorBlack");
		FormulaData region2_1=FILLRGN(A1==1,track1_AR2,track2_AR2);region2_1.SetAttrs("Brush#7000FFFF");
		FormulaData region2_2=FILLRGN(A1==0,track1_AR2,track2_AR2);region2_2.SetAttrs("Brush#70FF00FF");

		
		// The bottom strip, between 2 and 0, shows no flag; it compares Total with its value one
		// bar earlier, and a tie counts as rising. For example, a Total of 14 after 12 takes the
		// first branch, and 12 after 14 takes the second.
		FormulaData track1_AR1=IF(Total >= REF(Total,1),band21,band22);track1_AR1.Name="track1_AR1";track1_AR1.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR1=IF(Total >= REF(Total,1),band22,band21);track2_AR1.Name="track2_AR1";track2_AR1.SetAttrs("width2,ColorBlack");
		// The conditions >= and < on the same pair never overlap, so each bar gets one of the two
		// brushes in the bottom strip.
		FormulaData region_1_1=FILLRGN(Total >= REF(Total,1),track1_AR1,track2_AR1);region_1_1.SetAttrs("Brush#7000FF00");
		FormulaData region_1_2=FILLRGN(Total < REF(Total,1),track1_AR1,track2_AR1);region_1_2.SetAttrs("Brush#708B0000");




			// Turns off text display for every track series; the tracks only carry fixed band
			// levels that bound the fills. Each pair is switched off separately, so a new strip
			// needs its own pair of calls here.
			SETTEXTVISIBLE(track1_AR1,false);
			SETTEXTVISIBLE(track2_AR1,false);
			
			SETTEXTVISIBLE(track1_AR2,false);
			SETTEXTVISIBLE(track2_AR2,false);
			
			SETTEXTVISIBLE(track1_AR3,false);
			SETTEXTVISIBLE(track2_AR3,false);
			
			SETTEXTVISIBLE(track1_AR4,false);
			SETTEXTVISIBLE(track2_AR4,false);
			
			SETTEXTVISIBLE(track1_AR5,false);
			SETTEXTVISIBLE(track2_AR5,false);
			
			SETTEXTVISIBLE(track1_AR6,false);
			SETTEXTVISIBLE(track2_AR6,false);
			
			SETTEXTVISIBLE(track1_AR7,false);
			SETTEXTVISIBLE(track2_AR7,false);
			
			SETTEXTVISIBLE(track1_AR8,false);
			SETTEXTVISIBLE(track2_AR8,false);
			
			SETTEXTVISIBLE(track1_AR9,false);
			SETTEXTVISIBLE(track2_AR9,false);
			
			SETTEXTVISIBLE(track1_AR10,false);
			SETTEXTVISIBLE(track2_AR10,false);
			
			SETTEXTVISIBLE(track1_AR11,false);
			SETTEXTVISIBLE(track2_AR11,false);
			
			SETTEXTVISIBLE(track1_AR12,false);
			SETTEXTVISIBLE(track2_AR12,false);
			
			SETTEXTVISIBLE(track1_AR13,false);
			SETTEXTVISIBLE(track2_AR13,false);
			
			SETTEXTVISIBLE(track1_AR14,false);
			SETTEXTVISIBLE(track2_AR14,false);
			
			SETTEXTVISIBLE(track1_AR15,false);
			SETTEXTVISIBLE(track2_AR15,false);
			
			SETTEXTVISIBLE(track1_AR16,false);
			SETTEXTVISIBLE(track2_AR16,false);
			
			SETTEXTVISIBLE(track1_AR17,false);
			SETTEXTVISIBLE(track2_AR17,false);
			
			SETTEXTVISIBLE(track1_AR18,false);
			SETTEXTVISIBLE(track2_AR18,false);
			
			SETTEXTVISIBLE(track1_AR19,false);
			SETTEXTVISIBLE(track2_AR19,false);
			
			SETTEXTVISIBLE(track1_AR20,false);
			SETTEXTVISIBLE(track2_AR20,false);
			
			SETTEXTVISIBLE(track1_AR21,false);
			// The last pair belongs to the top strip, the one driven by A20.
			SETTEXTVISIBLE(track2_AR21,false);

	            // The package holds Total and TotalA first, then the strips from the top (AR21)
	            // down to the bottom (AR1), each as track1, track2, the fill for the set or rising
	            // case, and the fill for the clear or falling case. The MFI, flag and band series
	            // do not appear in the package themselves; they reach the chart only through the
	            // tracks and regions built from them.
	            return new FormulaPackage(new FormulaData[]
	            {
					
		           Total,
		           TotalA,
		           
		           track1_AR21,
		           track2_AR21,
		           region21_1,
		           region21_2,
		           
		           track1_AR20,
		           track2_AR20,
		           region20_1,
		           region20_2,
		           
		           track1_AR19,
		           track2_AR19,
		           region19_1,
		           region19_2,
		           
		           track1_AR18,
		           track2_AR18,
		           region18_1,
		           region18_2,
		           
		           track1_AR17,
		           track2_AR17,
		           region17_1,
		           region17_2,
		           
		           track1_AR16,
		           track2_AR16,
		           region16_1,
		           region16_2,
		           
		           track1_AR15,
		           track2_AR15,
		           region15_1,
		           region15_2,
		           
		           track1_AR14,
		           track2_AR14,
		           region14_1,
		           region14_2,
		           
		           track1_AR13,
		           track2_AR13,
		           region13_1,
		           region13_2,
		           
		           track1_AR12,
		           track2_AR12,
		           region12_1,
		           region12_2,
		           
		           track1_AR11,
		           track2_AR11,
		            region11_1,
		           region11_2,
		           
		           track1_AR10,
		           track2_AR10,
		             region10_1,
		           region10_2,
		           
		           track1_AR9,
		           track2_AR9,
		            region9_1,
		           region9_2,
		           
		           track1_AR8,
		           track2_AR8,
		            region8_1,
		           region8_2,
		           
		           track1_AR7,
		           track2_AR7,
		            region7_1,
		           region7_2,
		           
		           
		           track1_AR6,
		           track2_AR6,
		            region6_1,
		           region6_2,
		           

		           track1_AR5,
		           track2_AR5,
		            region5_1,
		           region5_2,
		           
		           track1_AR4,
		           track2_AR4,
		            region4_1,
		           region4_2,
		           
		           track1_AR3,
		           track2_AR3,
		            region3_1,
		           region3_2,
		           
		           track1_AR2,
		           track2_AR2,
		            region2_1,
		           region2_2,
		           
		           track1_AR1,
		           track2_AR1,
		             region_1_1,
		           region_1_2,



            }, "");

        }
        /// <summary>
        /// The display name returned here is "Binary", which is shorter than the class name.
        /// </summary>
        public override string LongName { get { return "Binary"; } }
        public override string Description { get { return ""; } }

    }
}
