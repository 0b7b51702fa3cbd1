/*
 * Compares LRC(C,n) with MA(C,n) for twenty lookbacks, n = 4, 8, …, 80, and draws one horizontal
 * strip per lookback. A flag Ak records whether LRC was above or below MA at the most recent bar
 * where they differed. Each flag sets the order of two fixed levels, and two FILLRGN regions cover
 * that strip, one for each flag state. A twenty-first strip at the bottom follows Total, the count
 * of set flags, and shows whether that count held or rose against the previous bar. All series are
 * built in Run from the provider passed in, and the package returns only the strip tracks and
 * fills.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// Appears in the platform's formula list under the LANDERA category.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_20_PS_LRC_4_Thru_80_Bands : FormulaBase
	{

		/// <summary>
		/// Sets up nothing of its own, so all state comes from the provider that Run receives.
		/// </summary>
		public HK_Oracle_Bands_20_PS_LRC_4_Thru_80_Bands() : base()
		{

		}


		/// <summary>
		/// Declares the series in dependency order: flag pairs, then flags, then Total, then
		/// levels, then tracks and fills for each strip, then text hiding. Each block reads only
		/// series built above it. Adding a lookback means a new D/E/A triple, a new strip, and new
		/// highest or width values so that the levels still make room for every strip.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Stores the provider for this run before any series below is built.
			DataProvider = DP;
			// Lookback pair k uses n = 4k. Dk holds on bars where LRC(C,n) is above MA(C,n), and
			// Ek on bars where it is below. A bar where the two are equal satisfies neither, so it
			// changes neither side of the later BARSSINCE comparison.
			var D1 = LRC(C,4) > MA(C,4);
			D1.Name = "D1";

			var E1 = LRC(C,4) < MA(C,4);
			E1.Name = "E1";

			var D2 = LRC(C,8) > MA(C,8);
			D2.Name = "D2";

			var E2 = LRC(C,8) < MA(C,8);
			E2.Name = "E2";

			var D3 = LRC(C,12) > MA(C,12);
			D3.Name = "D3";

			var E3 = LRC(C,12) < MA(C,12);
			E3.Name = "E3";

			var D4 = LRC(C,16) > MA(C,16);
			D4.Name = "D4";

			var E4 = LRC(C,16) < MA(C,16);
			E4.Name = "E4";

			var D5 = LRC(C,20) > MA(C,20);
			D5.Name = "D5";

			var E5 = LRC(C,20) < MA(C,20);
			E5.Name = "E5";

			var D6 = LRC(C,24) > MA(C,24);
			D6.Name = "D6";

			var E6 = LRC(C,24) < MA(C,24);
			E6.Name = "E6";

			var D7 = LRC(C,28) > MA(C,28);
			D7.Name = "D7";

			var E7 = LRC(C,28) < MA(C,28);
			E7.Name = "E7";

			var D8 = LRC(C,32) > MA(C,32);
			D8.Name = "D8";

			var E8 = LRC(C,32) < MA(C,32);
			E8.Name = "E8";

			var D9 = LRC(C,36) > MA(C,36);
			D9.Name = "D9";

			var E9 = LRC(C,36) < MA(C,36);
			E9.Name = "E9";

			var D10 = LRC(C,40) > MA(C,40);
			D10.Name = "D10";

			var E10 = LRC(C,40) < MA(C,40);
			E10.Name = "E10";

			var D11 = LRC(C,44) > MA(C,44);
			D11.Name = "D11";

			var E11 = LRC(C,44) < MA(C,44);
			E11.Name = "E11";

			var D12 = LRC(C,48) > MA(C,48);
			D12.Name = "D12";

			var E12 = LRC(C,48) < MA(C,48);
			E12.Name = "E12";

			var D13 = LRC(C,52) > MA(C,52);
			D13.Name = "D13";

			var E13 = LRC(C,52) < MA(C,52);
			E13.Name = "E13";

			var D14 = LRC(C,56) > MA(C,56);
			D14.Name = "D14";

			var E14 = LRC(C,56) < MA(C,56);
			E14.Name = "E14";

			var D15 = LRC(C,60) > MA(C,60);
			D15.Name = "D15";

			var E15 = LRC(C,60) < MA(C,60);
			E15.Name = "E15";

			var D16 = LRC(C,64) > MA(C,64);
			D16.Name = "D16";

			var E16 = LRC(C,64) < MA(C,64);
			E16.Name = "E16";

			var D17 = LRC(C,68) > MA(C,68);
			D17.Name = "D17";

			var E17 = LRC(C,68) < MA(C,68);
			E17.Name = "E17";

			var D18 = LRC(C,72) > MA(C,72);
			D18.Name = "D18";

			var E18 = LRC(C,72) < MA(C,72);
			E18.Name = "E18";

			var D19 = LRC(C,76) > MA(C,76);
			D19.Name = "D19";

			var E19 = LRC(C,76) < MA(C,76);
			E19.Name = "E19";

			// The longest lookback, 80, drives the topmost strip.
			var D20 = LRC(C,80) > MA(C,80);
			D20.Name = "D20";

			var E20 = LRC(C,80) < MA(C,80);
			E20.Name = "E20";

			// Ak is 1 when BARSSINCE(Dk) is smaller than BARSSINCE(Ek), meaning the above-state
			// occurred more recently than the below-state. For example, 3 against 7 gives 1, and 7
			// against 3 gives 0. Equal values also give 0, so a tie falls into the 0 state of the
			// strip.
			var A1 = IF(BARSSINCE(D1) < BARSSINCE(E1),1,0);
			A1.Name = "A1";

			var A2 = IF(BARSSINCE(D2) < BARSSINCE(E2),1,0);
			A2.Name = "A2";

			var A3 = IF(BARSSINCE(D3) < BARSSINCE(E3),1,0);
			A3.Name = "A3";

			var A4 = IF(BARSSINCE(D4) < BARSSINCE(E4),1,0);
			A4.Name = "A4";

			var A5 = IF(BARSSINCE(D5) < BARSSINCE(E5),1,0);
			A5.Name = "A5";

			var A6 = IF(BARSSINCE(D6) < BARSSINCE(E6),1,0);
			A6.Name = "A6";

			var A7 = IF(BARSSINCE(D7) < BARSSINCE(E7),1,0);
			A7.Name = "A7";

			var A8 = IF(BARSSINCE(D8) < BARSSINCE(E8),1,0);
			A8.Name = "A8";

			var A9 = IF(BARSSINCE(D9) < BARSSINCE(E9),1,0);
			A9.Name = "A9";

			var A10 = IF(BARSSINCE(D10) < BARSSINCE(E10),1,0);
			A10.Name = "A10";

			var A11 = IF(BARSSINCE(D11) < BARSSINCE(E11),1,0);
			A11.Name = "A11";

			var A12 = IF(BARSSINCE(D12) < BARSSINCE(E12),1,0);
			A12.Name = "A12";

			var A13 = IF(BARSSINCE(D13) < BARSSINCE(E13),1,0);
			A13.Name = "A13";

			var A14 = IF(BARSSINCE(D14) < BARSSINCE(E14),1,0);
			A14.Name = "A14";

			var A15 = IF(BARSSINCE(D15) < BARSSINCE(E15),1,0);
			A15.Name = "A15";

			var A16 = IF(BARSSINCE(D16) < BARSSINCE(E16),1,0);
			A16.Name = "A16";

			var A17 = IF(BARSSINCE(D17) < BARSSINCE(E17),1,0);
			A17.Name = "A17";

			var A18 = IF(BARSSINCE(D18) < BARSSINCE(E18),1,0);
			A18.Name = "A18";

			var A19 = IF(BARSSINCE(D19) < BARSSINCE(E19),1,0);
			A19.Name = "A19";

			var A20 = IF(BARSSINCE(D20) < BARSSINCE(E20),1,0);
			A20.Name = "A20";

			// Adds the twenty 0/1 flags, so Total ranges from 0 to 20. Here the returned drawing
			// uses it only in the bottom strip's comparison with its previous bar.
			var Total = A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20;
			Total.Name = "Total";
			Total.SetAttrs("Width3,ColorBlack");

			var TotalA = MA(Total,5);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width3,ColorRed");

			// These three constants fix the vertical layout: BandWidth = (42 − 0) / 21 = 2, so
			// every strip is 2 units tall.
			FormulaData width = 21;
			width.Name = "width";

			FormulaData lowest = 0;
			lowest.Name = "lowest";

			FormulaData highest = 42;
			highest.Name = "highest";

			var BandWidth = (highest-lowest)/width;
			BandWidth.Name = "BandWidth";

			// Each level is the one above minus BandWidth, so bandk = 42 − 2k. That runs from
			// band1 = 40 down to band21 = 0, and band22 = −2 sits below lowest. Changing highest,
			// lowest or width shifts all levels together.
			var band1 = highest-BandWidth;
			band1.Name = "band1";

			var band2 = band1-BandWidth;
			band2.Name = "band2";

			var band3 = band2-BandWidth;
			band3.Name = "band3";

			var band4 = band3-BandWidth;
			band4.Name = "band4";

			var band5 = band4-BandWidth;
			band5.Name = "band5";

			var band6 = band5-BandWidth;
			band6.Name = "band6";

			var band7 = band6-BandWidth;
			band7.Name = "band7";

			var band8 = band7-BandWidth;
			band8.Name = "band8";

			var band9 = band8-BandWidth;
			band9.Name = "band9";

			var band10 = band9-BandWidth;
			band10.Name = "band10";

			var band11 = band10-BandWidth;
			band11.Name = "band11";

			var band12 = band11-BandWidth;
			band12.Name = "band12";

			var band13 = band12-BandWidth;
			band13.Name = "band13";

			var band14 = band13-BandWidth;
			band14.Name = "band14";

			var band15 = band14-BandWidth;
			band15.Name = "band15";

			var band16 = band15-BandWidth;
			band16.Name = "band16";

			var band17 = band16-BandWidth;
			band17.Name = "band17";

			var band18 = band17-BandWidth;
			band18.Name = "band18";

			var band19 = band18-BandWidth;
			band19.Name = "band19";

			var band20 = band19-BandWidth;
			band20.Name = "band20";

			var band21 = band20-BandWidth;
			band21.Name = "band21";

			var band22 = band21-BandWidth;
			band22.Name = "band22";

			// The top strip lies between band1 (40) and band2 (38) and shows A20. When A20 is 1,
			// track1 is the upper level and track2 the lower; when A20 is 0, they swap. The two
			// tracks therefore always bound the same strip, and only their order changes.
			var track1_AR20 = IF(A20==1,band1,band2);
			track1_AR20.Name = "track1_AR20";
			track1_AR20.SetAttrs("width2,ColorBlack");

			var track2_AR20 = IF(A20==1,band2,band1);
			track2_AR20.Name = "track2_AR20";
			track2_AR20.SetAttrs("width2,ColorBlack");

			// A20 is only ever 0 or 1, so exactly one of Udp1 and Ddn1 has a true condition on
			// each bar. Every bar of the strip therefore gets exactly one of the two brushes.
			var Udp1 = FILLRGN(A20==1,track1_AR20,track2_AR20);
			Udp1.SetAttrs("ExtendLR,Brush#FF0000FF");

			var Ddn1 = FILLRGN(A20==0,track1_AR20,track2_AR20);
			Ddn1.SetAttrs("ExtendLR,Brush#FFFF0000");

			// Each later block moves one level down and pairs flag Ak with band(21−k) and
			// band(22−k). For example, A19 (lookback 76) uses band2 (38) and band3 (36).
			var track1_AR19 = IF(A19==1,band2,band3);
			track1_AR19.Name = "track1_AR19";
			track1_AR19.SetAttrs("width2,ColorBlack");

			var track2_AR19 = IF(A19==1,band3,band2);
			track2_AR19.Name = "track2_AR19";
			track2_AR19.SetAttrs("width2,ColorBlack");

			var Udp2 = FILLRGN(A19==1,track1_AR19,track2_AR19);
			Udp2.SetAttrs("ExtendLR,Brush#FF0000FF");

			var Ddn2 = FILLRGN(A19==0,track1_AR19,track2_AR19);
			Ddn2.SetAttrs("ExtendLR,Brush#FFFF0000");

			var track1_AR18 = IF(A18==1,band3,band4);
			track1_AR18.Name = "track1_AR18";
			track1_AR18.SetAttrs("width2,ColorBlack");

			var track2_AR18 = IF(A18==1,band4,band3);
			track2_AR18.Name = "track2_AR18";
			track2_AR18.SetAttrs("width2,ColorBlack");

			var Udp3 = FILLRGN(A18==1,track1_AR18,track2_AR18);
			Udp3.SetAttrs("ExtendLR,Brush#FF0000FF");

			var Ddn3 = FILLRGN(A18==0,track1_AR18,track2_AR18);
			Ddn3.SetAttrs("ExtendLR,Brush#FFFF0000");

			var track1_AR17 = IF(A17==1,band4,band5);
			track1_AR17.Name = "track1_AR17";
			track1_AR17.SetAttrs("width2,ColorBlack");

			var track2_AR17 = IF(A17==1,band5,band4);
			track2_AR17.Name = "track2_AR17";
			track2_AR17.SetAttrs("width2,ColorBlack");

			var Udp4 = FILLRGN(A17==1,track1_AR17,track2_AR17);
			Udp4.SetAttrs("ExtendLR,Brush#FF0000FF");

			var Ddn4 = FILLRGN(A17==0,track1_AR17,track2_AR17);
			Ddn4.SetAttrs("ExtendLR,Brush#FFFF0000");

			var track1_AR16 = IF(A16==1,band5,band6);
			track1_AR16.Name = "track1_AR16";
			track1_AR16.SetAttrs("width2,ColorBlack");

			var track2_AR16 = IF(A16==1,band6,band5);
			track2_AR16.Name = "track2_AR16";
			track2_AR16.SetAttrs("width2,ColorBlack");

			var Udp5 = FILLRGN(A16==1,track1_AR16,track2_AR16);
			Udp5.SetAttrs("ExtendLR,Brush#FF0000FF");

			var Ddn5 = FILLRGN(A16==0,track1_AR16,track2_AR16);
			Ddn5.SetAttrs("ExtendLR,Brush#FFFF0000");

			var track1_AR15 = IF(A15==1,band6,band7);
			track1_AR15.Name = "track1_AR15";
			track1_AR15.SetAttrs("width2,ColorBlack");

			var track2_AR15 = IF(A15==1,band7,band6);
			track2_AR15.Name = "track2_AR15";
			track2_AR15.SetAttrs("width2,ColorBlack");

			var Udp6 = FILLRGN(A15==1,track1_AR15,track2_AR15);
			Udp6.SetAttrs("ExtendLR,Brush#FF0000FF");

			var Ddn6 = FILLRGN(A15==0,track1_AR15,track2_AR15);
			Ddn6.SetAttrs("ExtendLR,Brush#FFFF0000");

			var track1_AR14 = IF(A14==1,band7,band8);
			track1_AR14.Name = "track1_AR14";
			track1_AR14.SetAttrs("width2,ColorBlack");

			var track2_AR14 = IF(A14==1,band8,band7);
			track2_AR14.Name = "track2_AR14";
			track2_AR14.SetAttrs("width2,ColorBlack");

			var Udp7 = FILLRGN(A14==1,track1_AR14,track2_AR14);
			Udp7.SetAttrs("ExtendLR,Brush#FF0000FF");

			var Ddn7 = FILLRGN(A14==0,track1_AR14,track2_AR14);
			Ddn7.SetAttrs("ExtendLR,Brush#FFFF0000");

			var track1_AR13 = IF(A13==1,band8,band9);
			track1_AR13.Name = "track1_AR13";
			track1_AR13.SetAttrs("width2,ColorBlack");

			var track2_AR13 = IF(A13==1,band9,band8);
			track2_AR13.Name = "track2_AR13";
			track2_AR13.SetAttrs("width2,ColorBlack");

			var Udp8 = FILLRGN(A13==1,track1_AR13,track2_AR13);
			Udp8.SetAttrs("ExtendLR,Brush#FF0000FF");

			var Ddn8 = FILLRGN(A13==0,track1_AR13,track2_AR13);
			Ddn8.SetAttrs("ExtendLR,Brush#FFFF0000");

			var track1_AR12 = IF(A12==1,band9,band10);
			track1_AR12.Name = "track1_AR12";
			track1_AR12.SetAttrs("width2,ColorBlack");

			var track2_AR12 = IF(A12==1,band10,band9);
			track2_AR12.Name = "track2_AR12";
			track2_AR12.SetAttrs("width2,ColorBlack");

			var Udp9 = FILLRGN(A12==1,track1_AR12,track2_AR12);
			Udp9.SetAttrs("ExtendLR,Brush#FF0000FF");

			var Ddn9 = FILLRGN(A12==0,track1_AR12,track2_AR12);
			Ddn9.SetAttrs("ExtendLR,Brush#FFFF0000");

			var track1_AR11 = IF(A11==1,band10,band11);
			track1_AR11.Name = "track1_AR11";
			track1_AR11.SetAttrs("width2,ColorBlack");

			var track2_AR11 = IF(A11==1,band11,band10);
			track2_AR11.Name = "track2_AR11";
			track2_AR11.SetAttrs("width2,ColorBlack");

			var Udp10 = FILLRGN(A11==1,track1_AR11,track2_AR11);
			Udp10.SetAttrs("ExtendLR,Brush#FF0000FF");

			var Ddn10 = FILLRGN(A11==0,track1_AR11,track2_AR11);
			Ddn10.SetAttrs("ExtendLR,Brush#FFFF0000");

			var track1_AR10 = IF(A10==1,band11,band12);
			track1_AR10.Name = "track1_AR10";
			track1_AR10.SetAttrs("width2,ColorBlack");

			var track2_AR10 = IF(A10==1,band12,band11);
			track2_AR10.Name = "track2_AR10";
			track2_AR10.SetAttrs("width2,ColorBlack");

			// From A10 (lookback 40) down to A1, the up and down fills switch to a second pair of
			// brush values. This sets the ten shorter lookbacks apart from the ten longer ones
			// above.
			var Udp11 = FILLRGN(A10==1,track1_AR10,track2_AR10);
			Udp11.SetAttrs("ExtendLR,Brush#FF00FFFF");

			var Ddn11 = FILLRGN(A10==0,track1_AR10,track2_AR10);
			Ddn11.SetAttrs("ExtendLR,Brush#FFFF00FF");

			var track1_AR9 = IF(A9==1,band12,band13);
			track1_AR9.Name = "track1_AR9";
			track1_AR9.SetAttrs("width2,ColorBlack");

			var track2_AR9 = IF(A9==1,band13,band12);
			track2_AR9.Name = "track2_AR9";
			track2_AR9.SetAttrs("width2,ColorBlack");

			var Udp12 = FILLRGN(A9==1,track1_AR9,track2_AR9);
			Udp12.SetAttrs("ExtendLR,Brush#FF00FFFF");

			var Ddn12 = FILLRGN(A9==0,track1_AR9,track2_AR9);
			Ddn12.SetAttrs("ExtendLR,Brush#FFFF00FF");

			var track1_AR8 = IF(A8==1,band13,band14);
			track1_AR8.Name = "track1_AR8";
			track1_AR8.SetAttrs("width2,ColorBlack");

			var track2_AR8 = IF(A8==1,band14,band13);
			track2_AR8.Name = "track2_AR8";
			track2_AR8.SetAttrs("width2,ColorBlack");

			var Udp13 = FILLRGN(A8==1,track1_AR8,track2_AR8);
			Udp13.SetAttrs("ExtendLR,Brush#FF00FFFF");

			var Ddn13 = FILLRGN(A8==0,track1_AR8,track2_AR8);
			Ddn13.SetAttrs("ExtendLR,Brush#FFFF00FF");

			var track1_AR7 = IF(A7==1,band14,band15);
			track1_AR7.Name = "track1_AR7";
			track1_AR7.SetAttrs("width2,ColorBlack");

			var track2_AR7 = IF(A7==1,band15,band14);
			track2_AR7.Name = "track2_AR7";
			track2_AR7.SetAttrs("width2,ColorBlack");

			var Udp14 = FILLRGN(A7==1,track1_AR7,track2_AR7);
			Udp14.SetAttrs("ExtendLR,Brush#FF00FFFF");

			var Ddn14 = FILLRGN(A7==0,track1_AR7,track2_AR7);
			Ddn14.SetAttrs("ExtendLR,Brush#FFFF00FF");

			var track1_AR6 = IF(A6==1,band15,band16);
			track1_AR6.Name = "track1_AR6";
			track1_AR6.SetAttrs("width2,ColorBlack");

			var track2_AR6 = IF(A6==1,band16,band15);
			track2_AR6.Name = "track2_AR6";
			track2_AR6.SetAttrs("width2,ColorBlack");

			var Udp15 = FILLRGN(A6==1,track1_AR6,track2_AR6);
			Udp15.SetAttrs("ExtendLR,Brush#FF00FFFF");

			var Ddn15 = FILLRGN(A6==0,track1_AR6,track2_AR6);
			Ddn15.SetAttrs("ExtendLR,Brush#FFFF00FF");

			var track1_AR5 = IF(A5==1,band16,band17);
			track1_AR5.Name = "track1_AR5";
			track1_AR5.SetAttrs("width2,ColorBlack");

			var track2_AR5 = IF(A5==1,band17,band16);
			track2_AR5.Name = "track2_AR5";
			track2_AR5.SetAttrs("width2,ColorBlack");

			var Udp16 = FILLRGN(A5==1,track1_AR5,track2_AR5);
			Udp16.SetAttrs("ExtendLR,Brush#FF00FFFF");

			var Ddn16 = FILLRGN(A5==0,track1_AR5,track2_AR5);
			Ddn16.SetAttrs("ExtendLR,Brush#FFFF00FF");

			var track1_AR4 = IF(A4==1,band17,band18);
			track1_AR4.Name = "track1_AR4";
			track1_AR4.SetAttrs("width2,ColorBlack");

			var track2_AR4 = IF(A4==1,band18,band17);
			track2_AR4.Name = "track2_AR4";
			track2_AR4.SetAttrs("width2,ColorBlack");

			var Udp17 = FILLRGN(A4==1,track1_AR4,track2_AR4);
			Udp17.SetAttrs("ExtendLR,Brush#FF00FFFF");

			var Ddn17 = FILLRGN(A4==0,track1_AR4,track2_AR4);
			Ddn17.SetAttrs("ExtendLR,Brush#FFFF00FF");

			var track1_AR3 = IF(A3==1,band18,band19);
			track1_AR3.Name = "track1_AR3";
			track1_AR3.SetAttrs("width2,ColorBlack");

			var track2_AR3 = IF(A3==1,band19,band18);
			track2_AR3.Name = "track2_AR3";
			track2_AR3.SetAttrs("width2,ColorBlack");

			var Udp18 = FILLRGN(A3==1,track1_AR3,track2_AR3);
			Udp18.SetAttrs("ExtendLR,Brush#FF00FFFF");

			var Ddn18 = FILLRGN(A3==0,track1_AR3,track2_AR3);
			Ddn18.SetAttrs("ExtendLR,Brush#FFFF00FF");

			var track1_AR2 = IF(A2==1,band19,band20);
			track1_AR2.Name = "track1_AR2";
			track1_AR2.SetAttrs("width2,ColorBlack");

			var track2_AR2 = IF(A2==1,band20,band19);
			track2_AR2.Name = "track2_AR2";
			track2_AR2.SetAttrs("width2,ColorBlack");

			var Udp19 = FILLRGN(A2==1,track1_AR2,track2_AR2);
			Udp19.SetAttrs("ExtendLR,Brush#FF00FFFF");

			var Ddn19 = FILLRGN(A2==0,track1_AR2,track2_AR2);
			Ddn19.SetAttrs("ExtendLR,Brush#FFFF00FF");

			// A1, the shortest lookback of 4, fills the lowest flag strip, between band20 (2) and
			// band21 (0).
			var track1_AR1 = IF(A1==1,band20,band21);
			track1_AR1.Name = "track1_AR1";
			track1_AR1.SetAttrs("width2,ColorBlack");

			var track2_AR1 = IF(A1==1,band21,band20);
			track2_AR1.Name = "track2_AR1";
			track2_AR1.SetAttrs("width2,ColorBlack");

			var Udp20 = FILLRGN(A1==1,track1_AR1,track2_AR1);
			Udp20.SetAttrs("ExtendLR,Brush#FF00FFFF");

			var Ddn20 = FILLRGN(A1==0,track1_AR1,track2_AR1);
			Ddn20.SetAttrs("ExtendLR,Brush#FFFF00FF");

			// The bottom strip, between band21 (0) and band22 (−2), follows Total instead of a
			// flag. It takes the first track order when Total is at least its value one bar back.
			// For example, 12 after 12 counts the same as 13 after 12, so only a drop flips the
			// order.
			var track1_AR0 = IF(Total>=REF(Total,1),band21,band22);
			track1_AR0.Name = "track1_AR0";
			track1_AR0.SetAttrs("width2,ColorBlack");

			var track2_AR0 = IF(Total>=REF(Total,1),band22,band21);
			track2_AR0.Name = "track2_AR0";
			track2_AR0.SetAttrs("width2,ColorBlack");

			// The two conditions, Total >= previous and Total < previous, are complements. As in
			// the flag strips, one fill covers each bar, and this strip uses its own third pair of
			// brush values.
			var Udp21 = FILLRGN(Total>=REF(Total,1),track1_AR0,track2_AR0);
			Udp21.SetAttrs("ExtendLR,Brush#FF00FF00");

			var Ddn21 = FILLRGN(Total<REF(Total,1),track1_AR0,track2_AR0);
			Ddn21.SetAttrs("ExtendLR,Brush#FF800000");

			// Hides the value text for all 42 track series, two for each of the 21 strips. The
			// tracks are still returned, so they stay in the package alongside their fills.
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
			SETTEXTVISIBLE(track1_AR0,false);
			SETTEXTVISIBLE(track2_AR0,false);

			// Lists each strip as its two tracks followed by its up fill and down fill, from the
			// A20 strip at the top to the Total strip at the bottom. The D/E pairs, the flags,
			// Total, the levels and BandWidth are inputs only and are not in the package.
			return new FormulaPackage(new FormulaData[]{track1_AR20,track2_AR20, Udp1,Ddn1,
			track1_AR19,track2_AR19, Udp2,Ddn2,
			track1_AR18,track2_AR18, Udp3,Ddn3,
			track1_AR17,track2_AR17, Udp4,Ddn4,
			track1_AR16,track2_AR16, Udp5,Ddn5,
			track1_AR15,track2_AR15, Udp6,Ddn6,
			track1_AR14,track2_AR14, Udp7,Ddn7,
			track1_AR13,track2_AR13, Udp8,Ddn8,
			track1_AR12,track2_AR12, Udp9,Ddn9,
			track1_AR11,track2_AR11, Udp10,Ddn10,
			track1_AR10,track2_AR10, Udp11,Ddn11,
			track1_AR9,track2_AR9, Udp12,Ddn12,
			track1_AR8,track2_AR8, Udp13,Ddn13,
			track1_AR7,track2_AR7, Udp14,Ddn14,
			track1_AR6,track2_AR6, Udp15,Ddn15,
			track1_AR5,track2_AR5, Udp16,Ddn16,
			track1_AR4,track2_AR4, Udp17,Ddn17,
			track1_AR3,track2_AR3, Udp18,Ddn18,
			track1_AR2,track2_AR2, Udp19,Ddn19,
			track1_AR1,track2_AR1, Udp20,Ddn20,
			track1_AR0,track2_AR0, Udp21,Ddn21
			}, "");

		}


		/// <summary>
		/// Returns the fixed display name of the formula.
		/// </summary>
		public override string LongName
		{
			get { return "Bands";}
		}
		public override string Description
		{
			get { return "";}
		}

	}

}
