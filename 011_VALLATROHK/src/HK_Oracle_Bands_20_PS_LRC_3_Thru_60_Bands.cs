/*
 * Run turns twenty lookback lengths, 3 to 60 bars in steps of 3, into twenty 0/1 state series.
 * Each state says whether LRC(C,n) was last strictly above or strictly below MA(C,n). Each state
 * is drawn as a horizontal strip of a fixed-height stacked chart: the 60-bar state at the top, the
 * 3-bar state at the bottom, and a twenty-first strip beneath them that shows whether the sum of
 * all twenty states held or rose versus fell. Every strip is two flat track lines plus two
 * conditional fills, one per state. All series are rebuilt from the supplied provider on each
 * call, and the returned package holds the tracks and fills ordered from the top strip down.
 */
using JalveVel.Edge.Scripting.DataProvider;

using JalveVel.Edge.Scripting;


namespace VALLATRO.HK
{
	/// <summary>
	/// cs - Script
	/// Indicator Description
	/// </summary>
	[JalveVel.Edge.UserCategory("HK")]
	public class HK_Oracle_Bands_20_PS_LRC_3_Thru_60_Bands : FormulaBase
	{
		/// <summary>
		/// cs - Constructor
		/// </summary>
		public HK_Oracle_Bands_20_PS_LRC_3_Thru_60_Bands()
        {
		}



		 /// <summary>
		/// cs - Run
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// The provider is stored in the base's DataProvider before any series is built,
			// because C, LRC, MA and the other formula calls below are inherited members that take
			// no provider argument.
			DataProvider = DP;
			//Indicator Body
            //////////////////////////////////////////////////////////////////////////
			FormulaData D1 = LRC(C,3.0d) > MA(C,3.0d);          D1.Name = "D1";
			// D and E are strict opposites of the same comparison. On a bar where LRC equals MA
			// both are false, so neither is refreshed, and the matching A series keeps the state
			// of the last strict crossing.
			FormulaData E1 = LRC(C,3.0d) < MA(C,3.0d);          E1.Name = "E1";
			// The lookback grows by 3 with each pair index, so pair k uses 3*k bars: k=6 uses 18
			// and k=20 uses 60. Changing one length means editing both calls on both lines of that
			// pair.
			FormulaData D2 = LRC(C,6.0d) > MA(C,6.0d);          D2.Name = "D2";
			FormulaData E2 = LRC(C,6.0d) < MA(C,6.0d);          E2.Name = "E2";
			FormulaData D3 = LRC(C,9.0d) > MA(C,9.0d);          D3.Name = "D3";
			FormulaData E3 = LRC(C,9.0d) < MA(C,9.0d);          E3.Name = "E3";
			FormulaData D4 = LRC(C,12.0d) > MA(C,12.0d);          D4.Name = "D4";
			FormulaData E4 = LRC(C,12.0d) < MA(C,12.0d);          E4.Name = "E4";
			FormulaData D5 = LRC(C,15.0d) > MA(C,15.0d);          D5.Name = "D5";
			FormulaData E5 = LRC(C,15.0d) < MA(C,15.0d);          E5.Name = "E5";
			FormulaData D6 = LRC(C,18.0d) > MA(C,18.0d);          D6.Name = "D6";
			FormulaData E6 = LRC(C,18.0d) < MA(C,18.0d);          E6.Name = "E6";
			FormulaData D7 = LRC(C,21.0d) > MA(C,21.0d);          D7.Name = "D7";
			FormulaData E7 = LRC(C,21.0d) < MA(C,21.0d);          E7.Name = "E7";
			FormulaData D8 = LRC(C,24.0d) > MA(C,24.0d);          D8.Name = "D8";
			FormulaData E8 = LRC(C,24.0d) < MA(C,24.0d);          E8.Name = "E8";
			FormulaData D9 = LRC(C,27.0d) > MA(C,27.0d);          D9.Name = "D9";
			FormulaData E9 = LRC(C,27.0d) < MA(C,27.0d);          E9.Name = "E9";
			FormulaData D10 = LRC(C,30.0d) > MA(C,30.0d);          D10.Name = "D10";
			FormulaData E10 = LRC(C,30.0d) < MA(C,30.0d);          E10.Name = "E10";
			FormulaData D11 = LRC(C,33.0d) > MA(C,33.0d);          D11.Name = "D11";
			FormulaData E11 = LRC(C,33.0d) < MA(C,33.0d);          E11.Name = "E11";
			FormulaData D12 = LRC(C,36.0d) > MA(C,36.0d);          D12.Name = "D12";
			FormulaData E12 = LRC(C,36.0d) < MA(C,36.0d);          E12.Name = "E12";
			FormulaData D13 = LRC(C,39.0d) > MA(C,39.0d);          D13.Name = "D13";
			FormulaData E13 = LRC(C,39.0d) < MA(C,39.0d);          E13.Name = "E13";
			FormulaData D14 = LRC(C,42.0d) > MA(C,42.0d);          D14.Name = "D14";
			FormulaData E14 = LRC(C,42.0d) < MA(C,42.0d);          E14.Name = "E14";
			FormulaData D15 = LRC(C,45.0d) > MA(C,45.0d);          D15.Name = "D15";
			FormulaData E15 = LRC(C,45.0d) < MA(C,45.0d);          E15.Name = "E15";
			FormulaData D16 = LRC(C,48.0d) > MA(C,48.0d);          D16.Name = "D16";
			FormulaData E16 = LRC(C,48.0d) < MA(C,48.0d);          E16.Name = "E16";
			FormulaData D17 = LRC(C,51.0d) > MA(C,51.0d);          D17.Name = "D17";
			FormulaData E17 = LRC(C,51.0d) < MA(C,51.0d);          E17.Name = "E17";
			FormulaData D18 = LRC(C,54.0d) > MA(C,54.0d);          D18.Name = "D18";
			FormulaData E18 = LRC(C,54.0d) < MA(C,54.0d);          E18.Name = "E18";
			FormulaData D19 = LRC(C,57.0d) > MA(C,57.0d);          D19.Name = "D19";
			FormulaData E19 = LRC(C,57.0d) < MA(C,57.0d);          E19.Name = "E19";
			FormulaData D20 = LRC(C,60.0d) > MA(C,60.0d);          D20.Name = "D20";
			FormulaData E20 = LRC(C,60.0d) < MA(C,60.0d);          E20.Name = "E20";
			// A is 1 when D was true more recently than E, because BARSSINCE counts bars back to
			// the latest true value. Example: with LRC below MA on the current bar and last above
			// it 4 bars ago, BARSSINCE(D1)=4 and BARSSINCE(E1)=0; 4 < 0 fails, so A1 is 0. Equal
			// counts also give 0.
			FormulaData A1 = IF(BARSSINCE(D1) < BARSSINCE(E1),1.0d,0.0d);          A1.Name = "A1";
			FormulaData A2 = IF(BARSSINCE(D2) < BARSSINCE(E2),1.0d,0.0d);          A2.Name = "A2";
			FormulaData A3 = IF(BARSSINCE(D3) < BARSSINCE(E3),1.0d,0.0d);          A3.Name = "A3";
			FormulaData A4 = IF(BARSSINCE(D4) < BARSSINCE(E4),1.0d,0.0d);          A4.Name = "A4";
			FormulaData A5 = IF(BARSSINCE(D5) < BARSSINCE(E5),1.0d,0.0d);          A5.Name = "A5";
			FormulaData A6 = IF(BARSSINCE(D6) < BARSSINCE(E6),1.0d,0.0d);          A6.Name = "A6";
			FormulaData A7 = IF(BARSSINCE(D7) < BARSSINCE(E7),1.0d,0.0d);          A7.Name = "A7";
			FormulaData A8 = IF(BARSSINCE(D8) < BARSSINCE(E8),1.0d,0.0d);          A8.Name = "A8";
			FormulaData A9 = IF(BARSSINCE(D9) < BARSSINCE(E9),1.0d,0.0d);          A9.Name = "A9";
			FormulaData A10 = IF(BARSSINCE(D10) < BARSSINCE(E10),1.0d,0.0d);          A10.Name = "A10";
			FormulaData A11 = IF(BARSSINCE(D11) < BARSSINCE(E11),1.0d,0.0d);          A11.Name = "A11";
			FormulaData A12 = IF(BARSSINCE(D12) < BARSSINCE(E12),1.0d,0.0d);          A12.Name = "A12";
			FormulaData A13 = IF(BARSSINCE(D13) < BARSSINCE(E13),1.0d,0.0d);          A13.Name = "A13";
			FormulaData A14 = IF(BARSSINCE(D14) < BARSSINCE(E14),1.0d,0.0d);          A14.Name = "A14";
			FormulaData A15 = IF(BARSSINCE(D15) < BARSSINCE(E15),1.0d,0.0d);          A15.Name = "A15";
			FormulaData A16 = IF(BARSSINCE(D16) < BARSSINCE(E16),1.0d,0.0d);          A16.Name = "A16";
			FormulaData A17 = IF(BARSSINCE(D17) < BARSSINCE(E17),1.0d,0.0d);          A17.Name = "A17";
			FormulaData A18 = IF(BARSSINCE(D18) < BARSSINCE(E18),1.0d,0.0d);          A18.Name = "A18";
			FormulaData A19 = IF(BARSSINCE(D19) < BARSSINCE(E19),1.0d,0.0d);          A19.Name = "A19";
			// A20 comes from the 60-bar pair, the slowest of the twenty states, and its strip is
			// drawn at the top of the chart.
			FormulaData A20 = IF(BARSSINCE(D20) < BARSSINCE(E20),1.0d,0.0d);          A20.Name = "A20";
			// Total counts how many of the twenty lookbacks currently have D more recent than E,
			// so it ranges from 0 to 20 inclusive. The bottom strip compares it with its own value
			// one bar earlier.
			FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;          Total.Name = "Total";
			Total.SetAttrs("Width3,ColorBlack");
			FormulaData TotalA = MA(Total,5.0d);          TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width3,ColorRed");
			// The strip layout uses fixed numbers rather than data: width is the number of strips
			// (twenty A strips plus the Total strip), and highest minus lowest is the vertical
			// span they share.
			FormulaData width = 21.0d;          width.Name = "width";
			// lowest is 0, which band21 reaches exactly after twenty-one steps of BandWidth.
			FormulaData lowest = 0.0d;          lowest.Name = "lowest";
			FormulaData highest = 42.0d;          highest.Name = "highest";
			// BandWidth is (42 - 0) / 21 = 2, the height of one strip. Changing width, lowest or
			// highest rescales every band below.
			FormulaData BandWidth = (highest - lowest) / width;          BandWidth.Name = "BandWidth";
			// Each band steps down one BandWidth from the one above, so bandk = 42 - 2k: band1 =
			// 40, band10 = 22, band21 = 0. The value highest itself is never used as a track
			// level.
			FormulaData band1 = highest - BandWidth;          band1.Name = "band1";
			FormulaData band2 = band1 - BandWidth;          band2.Name = "band2";
			FormulaData band3 = band2 - BandWidth;          band3.Name = "band3";
			FormulaData band4 = band3 - BandWidth;          band4.Name = "band4";
			FormulaData band5 = band4 - BandWidth;          band5.Name = "band5";
			FormulaData band6 = band5 - BandWidth;          band6.Name = "band6";
			FormulaData band7 = band6 - BandWidth;          band7.Name = "band7";
			FormulaData band8 = band7 - BandWidth;          band8.Name = "band8";
			FormulaData band9 = band8 - BandWidth;          band9.Name = "band9";
			FormulaData band10 = band9 - BandWidth;          band10.Name = "band10";
			FormulaData band11 = band10 - BandWidth;          band11.Name = "band11";
			FormulaData band12 = band11 - BandWidth;          band12.Name = "band12";
			FormulaData band13 = band12 - BandWidth;          band13.Name = "band13";
			FormulaData band14 = band13 - BandWidth;          band14.Name = "band14";
			FormulaData band15 = band14 - BandWidth;          band15.Name = "band15";
			FormulaData band16 = band15 - BandWidth;          band16.Name = "band16";
			FormulaData band17 = band16 - BandWidth;          band17.Name = "band17";
			FormulaData band18 = band17 - BandWidth;          band18.Name = "band18";
			FormulaData band19 = band18 - BandWidth;          band19.Name = "band19";
			FormulaData band20 = band19 - BandWidth;          band20.Name = "band20";
			FormulaData band21 = band20 - BandWidth;          band21.Name = "band21";
			// band22 = -2 lies one step below lowest and is the floor of the bottom strip, so the
			// drawn levels run from 40 down to -2.
			FormulaData band22 = band21 - BandWidth;          band22.Name = "band22";
			// Strip k from the top lies between bandk and bandk+1; for A20 that is 40 and 38.
			// track1 takes the upper edge when A20 is 1 and the lower edge when it is 0, and
			// track2 takes the other, so the pair always covers the same strip and only their
			// roles swap.
			FormulaData track1_AR20 = IF(A20 == 1.0d,band1,band2);          track1_AR20.Name = "track1_AR20";
			track1_AR20.SetAttrs("width2,ColorBlack");
			// track2_AR20 mirrors track1_AR20 with the same test and the same line style, so the
			// lines alone do not show the state; only the fill does.
			FormulaData track2_AR20 = IF(A20 == 1.0d,band2,band1);          track2_AR20.Name = "track2_AR20";
			track2_AR20.SetAttrs("width2,ColorBlack");
			// FILLRGN paints between the two tracks only on bars where its first argument holds.
			// Because IF makes A20 exactly 1.0 or 0.0, this fill and the next one divide every bar
			// of the strip between two brushes.
			FormulaData AR20Fill1 = FILLRGN(A20 == 1.0d,track1_AR20,track2_AR20);
			// Rows A20 down to A11 (lookbacks 60 down to 33) share this brush pair. Rows A10 down
			// to A1 (30 down to 3) use a different pair, which visually separates the two halves.
			AR20Fill1.SetAttrs("ExtendLR,Brush#FF0000FF");
			// Fill2 uses the same two tracks with the opposite test A20 == 0, so a state change at
			// a bar changes only the brush, not the area filled.
			FormulaData AR20Fill2 = FILLRGN(A20 == 0.0d,track1_AR20,track2_AR20);
			AR20Fill2.SetAttrs("ExtendLR,Brush#FFFF0000");
			// A19 (57 bars) sits one strip lower, between band2 = 38 and band3 = 36. Each later
			// block repeats this pattern, with the A index and both band indexes shifted by one.
			FormulaData track1_AR19 = IF(A19 == 1.0d,band2,band3);          track1_AR19.Name = "track1_AR19";
			track1_AR19.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR19 = IF(A19 == 1.0d,band3,band2);          track2_AR19.Name = "track2_AR19";
			track2_AR19.SetAttrs("width2,ColorBlack");
			FormulaData AR19Fill1 = FILLRGN(A19 == 1.0d,track1_AR19,track2_AR19);
			AR19Fill1.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData AR19Fill2 = FILLRGN(A19 == 0.0d,track1_AR19,track2_AR19);
			AR19Fill2.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR18 = IF(A18 == 1.0d,band3,band4);          track1_AR18.Name = "track1_AR18";
			track1_AR18.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR18 = IF(A18 == 1.0d,band4,band3);          track2_AR18.Name = "track2_AR18";
			track2_AR18.SetAttrs("width2,ColorBlack");
			FormulaData AR18Fill1 = FILLRGN(A18 == 1.0d,track1_AR18,track2_AR18);
			AR18Fill1.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData AR18Fill2 = FILLRGN(A18 == 0.0d,track1_AR18,track2_AR18);
			AR18Fill2.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR17 = IF(A17 == 1.0d,band4,band5);          track1_AR17.Name = "track1_AR17";
			track1_AR17.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR17 = IF(A17 == 1.0d,band5,band4);          track2_AR17.Name = "track2_AR17";
			track2_AR17.SetAttrs("width2,ColorBlack");
			FormulaData AR17Fill1 = FILLRGN(A17 == 1.0d,track1_AR17,track2_AR17);
			AR17Fill1.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData AR17Fill2 = FILLRGN(A17 == 0.0d,track1_AR17,track2_AR17);
			AR17Fill2.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR16 = IF(A16 == 1.0d,band5,band6);          track1_AR16.Name = "track1_AR16";
			track1_AR16.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR16 = IF(A16 == 1.0d,band6,band5);          track2_AR16.Name = "track2_AR16";
			track2_AR16.SetAttrs("width2,ColorBlack");
			FormulaData AR16Fill1 = FILLRGN(A16 == 1.0d,track1_AR16,track2_AR16);
			AR16Fill1.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData AR16Fill2 = FILLRGN(A16 == 0.0d,track1_AR16,track2_AR16);
			AR16Fill2.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR15 = IF(A15 == 1.0d,band6,band7);          track1_AR15.Name = "track1_AR15";
			track1_AR15.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR15 = IF(A15 == 1.0d,band7,band6);          track2_AR15.Name = "track2_AR15";
			track2_AR15.SetAttrs("width2,ColorBlack");
			FormulaData AR15Fill1 = FILLRGN(A15 == 1.0d,track1_AR15,track2_AR15);
			AR15Fill1.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData AR15Fill2 = FILLRGN(A15 == 0.0d,track1_AR15,track2_AR15);
			AR15Fill2.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR14 = IF(A14 == 1.0d,band7,band8);          track1_AR14.Name = "track1_AR14";
			track1_AR14.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR14 = IF(A14 == 1.0d,band8,band7);          track2_AR14.Name = "track2_AR14";
			track2_AR14.SetAttrs("width2,ColorBlack");
			FormulaData AR14Fill1 = FILLRGN(A14 == 1.0d,track1_AR14,track2_AR14);
			AR14Fill1.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData AR14Fill2 = FILLRGN(A14 == 0.0d,track1_AR14,track2_AR14);
			AR14Fill2.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR13 = IF(A13 == 1.0d,band8,band9);          track1_AR13.Name = "track1_AR13";
			track1_AR13.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR13 = IF(A13 == 1.0d,band9,band8);          track2_AR13.Name = "track2_AR13";
			track2_AR13.SetAttrs("width2,ColorBlack");
			FormulaData AR13Fill1 = FILLRGN(A13 == 1.0d,track1_AR13,track2_AR13);
			AR13Fill1.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData AR13Fill2 = FILLRGN(A13 == 0.0d,track1_AR13,track2_AR13);
			AR13Fill2.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR12 = IF(A12 == 1.0d,band9,band10);          track1_AR12.Name = "track1_AR12";
			track1_AR12.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR12 = IF(A12 == 1.0d,band10,band9);          track2_AR12.Name = "track2_AR12";
			track2_AR12.SetAttrs("width2,ColorBlack");
			FormulaData AR12Fill1 = FILLRGN(A12 == 1.0d,track1_AR12,track2_AR12);
			AR12Fill1.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData AR12Fill2 = FILLRGN(A12 == 0.0d,track1_AR12,track2_AR12);
			AR12Fill2.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR11 = IF(A11 == 1.0d,band10,band11);          track1_AR11.Name = "track1_AR11";
			track1_AR11.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR11 = IF(A11 == 1.0d,band11,band10);          track2_AR11.Name = "track2_AR11";
			track2_AR11.SetAttrs("width2,ColorBlack");
			FormulaData AR11Fill1 = FILLRGN(A11 == 1.0d,track1_AR11,track2_AR11);
			AR11Fill1.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData AR11Fill2 = FILLRGN(A11 == 0.0d,track1_AR11,track2_AR11);
			AR11Fill2.SetAttrs("ExtendLR,Brush#FFFF0000");
			// A10 (30 bars) lies between band11 = 20 and band12 = 18, the first strip of the lower
			// half.
			FormulaData track1_AR10 = IF(A10 == 1.0d,band11,band12);          track1_AR10.Name = "track1_AR10";
			track1_AR10.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR10 = IF(A10 == 1.0d,band12,band11);          track2_AR10.Name = "track2_AR10";
			track2_AR10.SetAttrs("width2,ColorBlack");
			FormulaData AR10Fill1 = FILLRGN(A10 == 1.0d,track1_AR10,track2_AR10);
			// Fill1 still marks state 1 and Fill2 state 0 from here down; only the brush values
			// differ from the upper ten strips.
			AR10Fill1.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData AR10Fill2 = FILLRGN(A10 == 0.0d,track1_AR10,track2_AR10);
			AR10Fill2.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR9 = IF(A9 == 1.0d,band12,band13);          track1_AR9.Name = "track1_AR9";
			track1_AR9.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR9 = IF(A9 == 1.0d,band13,band12);          track2_AR9.Name = "track2_AR9";
			track2_AR9.SetAttrs("width2,ColorBlack");
			FormulaData AR9Fill1 = FILLRGN(A9 == 1.0d,track1_AR9,track2_AR9);
			AR9Fill1.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData AR9Fill2 = FILLRGN(A9 == 0.0d,track1_AR9,track2_AR9);
			AR9Fill2.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR8 = IF(A8 == 1.0d,band13,band14);          track1_AR8.Name = "track1_AR8";
			track1_AR8.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR8 = IF(A8 == 1.0d,band14,band13);          track2_AR8.Name = "track2_AR8";
			track2_AR8.SetAttrs("width2,ColorBlack");
			FormulaData AR8Fill1 = FILLRGN(A8 == 1.0d,track1_AR8,track2_AR8);
			AR8Fill1.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData AR8Fill2 = FILLRGN(A8 == 0.0d,track1_AR8,track2_AR8);
			AR8Fill2.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR7 = IF(A7 == 1.0d,band14,band15);          track1_AR7.Name = "track1_AR7";
			track1_AR7.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR7 = IF(A7 == 1.0d,band15,band14);          track2_AR7.Name = "track2_AR7";
			track2_AR7.SetAttrs("width2,ColorBlack");
			FormulaData AR7Fill1 = FILLRGN(A7 == 1.0d,track1_AR7,track2_AR7);
			AR7Fill1.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData AR7Fill2 = FILLRGN(A7 == 0.0d,track1_AR7,track2_AR7);
			AR7Fill2.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR6 = IF(A6 == 1.0d,band15,band16);          track1_AR6.Name = "track1_AR6";
			track1_AR6.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR6 = IF(A6 == 1.0d,band16,band15);          track2_AR6.Name = "track2_AR6";
			track2_AR6.SetAttrs("width2,ColorBlack");
			FormulaData AR6Fill1 = FILLRGN(A6 == 1.0d,track1_AR6,track2_AR6);
			AR6Fill1.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData AR6Fill2 = FILLRGN(A6 == 0.0d,track1_AR6,track2_AR6);
			AR6Fill2.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR5 = IF(A5 == 1.0d,band16,band17);          track1_AR5.Name = "track1_AR5";
			track1_AR5.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR5 = IF(A5 == 1.0d,band17,band16);          track2_AR5.Name = "track2_AR5";
			track2_AR5.SetAttrs("width2,ColorBlack");
			FormulaData AR5Fill1 = FILLRGN(A5 == 1.0d,track1_AR5,track2_AR5);
			AR5Fill1.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData AR5Fill2 = FILLRGN(A5 == 0.0d,track1_AR5,track2_AR5);
			AR5Fill2.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR4 = IF(A4 == 1.0d,band17,band18);          track1_AR4.Name = "track1_AR4";
			track1_AR4.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR4 = IF(A4 == 1.0d,band18,band17);          track2_AR4.Name = "track2_AR4";
			track2_AR4.SetAttrs("width2,ColorBlack");
			FormulaData AR4Fill1 = FILLRGN(A4 == 1.0d,track1_AR4,track2_AR4);
			AR4Fill1.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData AR4Fill2 = FILLRGN(A4 == 0.0d,track1_AR4,track2_AR4);
			AR4Fill2.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR3 = IF(A3 == 1.0d,band18,band19);          track1_AR3.Name = "track1_AR3";
			track1_AR3.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR3 = IF(A3 == 1.0d,band19,band18);          track2_AR3.Name = "track2_AR3";
			track2_AR3.SetAttrs("width2,ColorBlack");
			FormulaData AR3Fill1 = FILLRGN(A3 == 1.0d,track1_AR3,track2_AR3);
			AR3Fill1.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData AR3Fill2 = FILLRGN(A3 == 0.0d,track1_AR3,track2_AR3);
			AR3Fill2.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR2 = IF(A2 == 1.0d,band19,band20);          track1_AR2.Name = "track1_AR2";
			track1_AR2.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR2 = IF(A2 == 1.0d,band20,band19);          track2_AR2.Name = "track2_AR2";
			track2_AR2.SetAttrs("width2,ColorBlack");
			FormulaData AR2Fill1 = FILLRGN(A2 == 1.0d,track1_AR2,track2_AR2);
			AR2Fill1.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData AR2Fill2 = FILLRGN(A2 == 0.0d,track1_AR2,track2_AR2);
			AR2Fill2.SetAttrs("ExtendLR,Brush#FFFF00FF");
			// A1, from the 3-bar pair and the fastest state, occupies the last A strip, between
			// band20 = 2 and band21 = 0, ending exactly on lowest.
			FormulaData track1_AR1 = IF(A1 == 1.0d,band20,band21);          track1_AR1.Name = "track1_AR1";
			track1_AR1.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR1 = IF(A1 == 1.0d,band21,band20);          track2_AR1.Name = "track2_AR1";
			track2_AR1.SetAttrs("width2,ColorBlack");
			FormulaData AR1Fill1 = FILLRGN(A1 == 1.0d,track1_AR1,track2_AR1);
			AR1Fill1.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData AR1Fill2 = FILLRGN(A1 == 0.0d,track1_AR1,track2_AR1);
			AR1Fill2.SetAttrs("ExtendLR,Brush#FFFF00FF");
			// The bottom strip, between band21 = 0 and band22 = -2, uses REF to compare Total with
			// its value one bar back instead of reading an A series. Example: Total 13 after 12
			// gives 13 >= 12, so track1 is 0 and the first fill applies; 11 after 12 picks the
			// second fill. An unchanged Total counts with the rising case.
			FormulaData track1_AR0 = IF(Total >= REF(Total,1.0d),band21,band22);          track1_AR0.Name = "track1_AR0";
			track1_AR0.SetAttrs("width2,ColorBlack");
			// track2_AR0 mirrors track1_AR0 under the same test, so the two lines always sit at 0
			// and -2 in one order or the other.
			FormulaData track2_AR0 = IF(Total >= REF(Total,1.0d),band22,band21);          track2_AR0.Name = "track2_AR0";
			track2_AR0.SetAttrs("width2,ColorBlack");
			// The conditions >= and < are complements, matching the 1/0 split that the A strips
			// above use for their two fills.
			FormulaData AR0Fill1_0 = FILLRGN(Total >= REF(Total,1.0d),track1_AR0,track2_AR0);
			AR0Fill1_0.SetAttrs("ExtendLR,Brush#FF00FF00");
			FormulaData AR0Fill2_0 = FILLRGN(Total < REF(Total,1.0d),track1_AR0,track2_AR0);
			AR0Fill2_0.SetAttrs("ExtendLR,Brush#FF800000");
			// Text display is switched off on all 42 track series, two per strip across 21 strips,
			// so the flat band levels carry no text on the chart.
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
			// The Total strip's two tracks are included here too, so every track in the package is
			// covered.
			SETTEXTVISIBLE(track1_AR0,false);
			SETTEXTVISIBLE(track2_AR0,false);
			//////////////////////////////////////////////////////////////////////////

            FormulaPackage pkg = new FormulaPackage(new FormulaData[]{track1_AR20,track2_AR20,AR20Fill1,AR20Fill2,track1_AR19,track2_AR19,AR19Fill1,AR19Fill2,track1_AR18,track2_AR18,AR18Fill1,AR18Fill2,track1_AR17,track2_AR17,AR17Fill1,AR17Fill2,track1_AR16,track2_AR16,AR16Fill1,AR16Fill2,track1_AR15,track2_AR15,AR15Fill1,AR15Fill2,track1_AR14,track2_AR14,AR14Fill1,AR14Fill2,track1_AR13,track2_AR13,AR13Fill1,AR13Fill2,track1_AR12,track2_AR12,AR12Fill1,AR12Fill2,track1_AR11,track2_AR11,AR11Fill1,AR11Fill2,track1_AR10,track2_AR10,AR10Fill1,AR10Fill2,track1_AR9,track2_AR9,AR9Fill1,AR9Fill2,track1_AR8,track2_AR8,AR8Fill1,AR8Fill2,track1_AR7,track2_AR7,AR7Fill1,AR7Fill2,track1_AR6,track2_AR6,AR6Fill1,AR6Fill2,track1_AR5,track2_AR5,AR5Fill1,AR5Fill2,track1_AR4,track2_AR4,AR4Fill1,AR4Fill2,track1_AR3,track2_AR3,AR3Fill1,AR3Fill2,track1_AR2,track2_AR2,AR2Fill1,AR2Fill2,track1_AR1,track2_AR1,AR1Fill1,AR1Fill2,track1_AR0,track2_AR0,AR0Fill1_0,AR0Fill2_0}, "");
			// The package lists 84 series, four per strip in the order track1, track2, Fill1,
			// Fill2, from the A20 strip down to the Total strip. The D, E, A and band series reach
			// the chart only through these.
			return pkg;
		}

		/// <summary>
        /// cs - LongName
        /// </summary>
		public override string LongName
		{
			// LongName returns the fixed title "Bands", independent of any data or state.
			get { return "Bands"; }
		}

        /// <summary>
        /// cs - Description
        /// </summary>
        public override string Description
        {
            // Description returns an empty string, so this indicator supplies no descriptive text.
            get { return ""; }
        }
	}
}
