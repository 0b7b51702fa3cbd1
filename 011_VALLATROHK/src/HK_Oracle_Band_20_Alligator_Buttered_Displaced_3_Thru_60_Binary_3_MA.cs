/*
 * Draws twenty stacked horizontal strips, each coloured by where the close sits against a group of
 * three displaced, smoothed price lines. Run smooths the midpoint of open and close with 22
 * two-pole Butterworth filters, shifts each by DISPLACE bars, and reduces each run of three
 * neighbouring filters to a state: 1 when the close is at or above all three, 3 when at or below
 * all three, 2 in between. Twenty-one constant levels split a fixed 0 to 42 scale into equal
 * strips. Each strip is filled with one brush on state 1 and another on state 3, and left empty on
 * state 2. The slowest filter group drives the top strip and the fastest the bottom, and only the
 * strip edges and fills are returned for plotting.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[JalveVel.Edge.UserCategoryAttribute("HK")]
	public class HK_Oracle_Band_20_Alligator_Buttered_Displaced_3_Thru_60_Binary_3_MA: FormulaBase
	{
		/// <summary>
		/// Registers 23 inputs, each given as a name followed by what read as default, lower limit
		/// and upper limit, all as strings. They are listed in text order, so N10 to N19 come
		/// before N2. Run reads the fields named after them, not their position in this list.
		/// </summary>
		public HK_Oracle_Band_20_Alligator_Buttered_Displaced_3_Thru_60_Binary_3_MA()
		{
			// One shift value serves all 22 filter lines, so every three-line group compares lines
			// displaced by the same number of bars. The default is 3, within 0 to 100.
			AddParam("Displace", "3", "0", "100", "");
			// The defaults for N1 to N22 form a ladder where N_k defaults to 3k (3, 6, 9 up to
			// 66). With defaults, each filter period is three bars longer than the one before it.
			AddParam("N1", "3", "0", "200", "");
			AddParam("N10", "30", "0", "200", "");
			AddParam("N11", "33", "0", "200", "");
			AddParam("N12", "36", "0", "200", "");
			AddParam("N13", "39", "0", "200", "");
			AddParam("N14", "42", "0", "200", "");
			AddParam("N15", "45", "0", "200", "");
			AddParam("N16", "48", "0", "200", "");
			AddParam("N17", "51", "0", "200", "");
			AddParam("N18", "54", "0", "200", "");
			AddParam("N19", "57", "0", "200", "");
			AddParam("N2", "6", "0", "200", "");
			AddParam("N20", "60", "0", "200", "");
			AddParam("N21", "63", "0", "200", "");
			AddParam("N22", "66", "0", "200", "");
			AddParam("N3", "9", "0", "200", "");
			AddParam("N4", "12", "0", "200", "");
			AddParam("N5", "15", "0", "200", "");
			AddParam("N6", "18", "0", "200", "");
			AddParam("N7", "21", "0", "200", "");
			AddParam("N8", "24", "0", "200", "");
			AddParam("N9", "27", "0", "200", "");
		}
		
		/// <summary>
		/// These fields mirror the registered input names in upper case, and Run reads DISPLACE and
		/// N1 to N22 from them. A 0 period or shift, which the registered limits allow, reaches the
		/// filter and REF calls unchanged, because nothing in this class clamps these values.
		/// </summary>
		public double DISPLACE;
		public double N1;
		public double N2;
		public double N3;
		public double N4;
		public double N5;
		public double N6;
		public double N7;
		public double N8;
		public double N9;
		public double N10;
		public double N11;
		public double N12;
		public double N13;
		public double N14;
		public double N15;
		public double N16;
		public double N17;
		public double N18;
		public double N19;
		public double N20;
		public double N21;
		public double N22;
		
		/// <summary>
		/// Builds all series in one pass: filters first, then the per-group states, then the fixed
		/// levels, and last the strip edges and fills. The filters, states and levels reach the
		/// output only through the edges and fills built from them.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Assigned before anything else, so the base holds the supplied provider before the
			// inherited OPEN and CLOSE series are first used below.
			DataProvider = DP;
			// The filter input is each bar's open-close midpoint; open 10 and close 12 give 11.
			// REF then shifts the smoothed line by DISPLACE bars, so with the default 3 a bar's
			// close is compared with the filter value from three bars earlier. The 22 lines differ
			// only in which period field they use.
			var Butt1 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2f, N1), DISPLACE); Butt1.Name = "Butt1";
			var Butt2 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2f, N2), DISPLACE); Butt2.Name = "Butt2";
			var Butt3 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2f, N3), DISPLACE); Butt3.Name = "Butt3";
			var Butt4 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2f, N4), DISPLACE); Butt4.Name = "Butt4";
			var Butt5 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2f, N5), DISPLACE); Butt5.Name = "Butt5";
			var Butt6 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2f, N6), DISPLACE); Butt6.Name = "Butt6";
			var Butt7 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2f, N7), DISPLACE); Butt7.Name = "Butt7";
			var Butt8 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2f, N8), DISPLACE); Butt8.Name = "Butt8";
			var Butt9 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2f, N9), DISPLACE); Butt9.Name = "Butt9";
			var Butt10 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2f, N10), DISPLACE); Butt10.Name = "Butt10";
			var Butt11 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2f, N11), DISPLACE); Butt11.Name = "Butt11";
			var Butt12 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2f, N12), DISPLACE); Butt12.Name = "Butt12";
			var Butt13 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2f, N13), DISPLACE); Butt13.Name = "Butt13";
			var Butt14 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2f, N14), DISPLACE); Butt14.Name = "Butt14";
			var Butt15 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2f, N15), DISPLACE); Butt15.Name = "Butt15";
			var Butt16 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2f, N16), DISPLACE); Butt16.Name = "Butt16";
			var Butt17 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2f, N17), DISPLACE); Butt17.Name = "Butt17";
			var Butt18 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2f, N18), DISPLACE); Butt18.Name = "Butt18";
			var Butt19 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2f, N19), DISPLACE); Butt19.Name = "Butt19";
			var Butt20 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2f, N20), DISPLACE); Butt20.Name = "Butt20";
			var Butt21 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2f, N21), DISPLACE); Butt21.Name = "Butt21";
			var Butt22 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2f, N22), DISPLACE); Butt22.Name = "Butt22";
			
			// Classifies the close against filters 1 to 3. Take Butt1 = 10, Butt2 = 11 and Butt3 =
			// 12: a close of 12.5 gives 1, 9 gives 3 and 11 gives 2. If the three lines and the
			// close are all equal, the first test wins and the state is 1.
			var CPa = IF(CLOSE >= MAX(Butt1, MAX( Butt2, Butt3)), 1f, IF(CLOSE <= MIN(Butt1, MIN( Butt2, Butt3)), 3f, 2f)); CPa.Name = "CPa";
			var CPb = IF(CLOSE >= MAX(Butt2, MAX( Butt3, Butt4)), 1f, IF(CLOSE <= MIN(Butt2, MIN( Butt3, Butt4)), 3f, 2f)); CPb.Name = "CPb";
			var CPc = IF(CLOSE >= MAX(Butt3, MAX( Butt4, Butt5)), 1f, IF(CLOSE <= MIN(Butt3, MIN( Butt4, Butt5)), 3f, 2f)); CPc.Name = "CPc";
			var CPd = IF(CLOSE >= MAX(Butt4, MAX( Butt5, Butt6)), 1f, IF(CLOSE <= MIN(Butt4, MIN( Butt5, Butt6)), 3f, 2f)); CPd.Name = "CPd";
			var CPe = IF(CLOSE >= MAX(Butt5, MAX( Butt6, Butt7)), 1f, IF(CLOSE <= MIN(Butt5, MIN( Butt6, Butt7)), 3f, 2f)); CPe.Name = "CPe";
			var CPf = IF(CLOSE >= MAX(Butt6, MAX( Butt7, Butt8)), 1f, IF(CLOSE <= MIN(Butt6, MIN( Butt7, Butt8)), 3f, 2f)); CPf.Name = "CPf";
			var CPg = IF(CLOSE >= MAX(Butt7, MAX( Butt8, Butt9)), 1f, IF(CLOSE <= MIN(Butt7, MIN( Butt8, Butt9)), 3f, 2f)); CPg.Name = "CPg";
			var CPh = IF(CLOSE >= MAX(Butt8, MAX( Butt9, Butt10)), 1f, IF(CLOSE <= MIN(Butt8, MIN( Butt9, Butt10)), 3f, 2f)); CPh.Name = "CPh";
			var CPi = IF(CLOSE >= MAX(Butt9, MAX( Butt10, Butt11)), 1f, IF(CLOSE <= MIN(Butt9, MIN( Butt10, Butt11)), 3f, 2f)); CPi.Name = "CPi";
			var CPj = IF(CLOSE >= MAX(Butt10, MAX( Butt11, Butt12)), 1f, IF(CLOSE <= MIN(Butt10, MIN( Butt11, Butt12)), 3f, 2f)); CPj.Name = "CPj";
			var CPk = IF(CLOSE >= MAX(Butt11, MAX( Butt12, Butt13)), 1f, IF(CLOSE <= MIN(Butt11, MIN( Butt12, Butt13)), 3f, 2f)); CPk.Name = "CPk";
			var CPl = IF(CLOSE >= MAX(Butt12, MAX( Butt13, Butt14)), 1f, IF(CLOSE <= MIN(Butt12, MIN( Butt13, Butt14)), 3f, 2f)); CPl.Name = "CPl";
			var CPm = IF(CLOSE >= MAX(Butt13, MAX( Butt14, Butt15)), 1f, IF(CLOSE <= MIN(Butt13, MIN( Butt14, Butt15)), 3f, 2f)); CPm.Name = "CPm";
			var CPn = IF(CLOSE >= MAX(Butt14, MAX( Butt15, Butt16)), 1f, IF(CLOSE <= MIN(Butt14, MIN( Butt15, Butt16)), 3f, 2f)); CPn.Name = "CPn";
			var CPo = IF(CLOSE >= MAX(Butt15, MAX( Butt16, Butt17)), 1f, IF(CLOSE <= MIN(Butt15, MIN( Butt16, Butt17)), 3f, 2f)); CPo.Name = "CPo";
			var CPp = IF(CLOSE >= MAX(Butt16, MAX( Butt17, Butt18)), 1f, IF(CLOSE <= MIN(Butt16, MIN( Butt17, Butt18)), 3f, 2f)); CPp.Name = "CPp";
			var CPq = IF(CLOSE >= MAX(Butt17, MAX( Butt18, Butt19)), 1f, IF(CLOSE <= MIN(Butt17, MIN( Butt18, Butt19)), 3f, 2f)); CPq.Name = "CPq";
			var CPr = IF(CLOSE >= MAX(Butt18, MAX( Butt19, Butt20)), 1f, IF(CLOSE <= MIN(Butt18, MIN( Butt19, Butt20)), 3f, 2f)); CPr.Name = "CPr";
			var CPs = IF(CLOSE >= MAX(Butt19, MAX( Butt20, Butt21)), 1f, IF(CLOSE <= MIN(Butt19, MIN( Butt20, Butt21)), 3f, 2f)); CPs.Name = "CPs";
			var CPt = IF(CLOSE >= MAX(Butt20, MAX( Butt21, Butt22)), 1f, IF(CLOSE <= MIN(Butt20, MIN( Butt21, Butt22)), 3f, 2f)); CPt.Name = "CPt";
			
			// The level scale is fixed rather than taken from price: 21 steps between lowest 0 and
			// highest 42.
			var width = (FormulaData)21; width.Name = "width";
			var lowest = (FormulaData)0f; lowest.Name = "lowest";
			var highest = (FormulaData)42; highest.Name = "highest";
			// (42 - 0) / 21 gives a BandWidth of 2. The band lines below are written out for
			// exactly 21 steps, so band21 lands on lowest only while width stays 21.
			var BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";

			// Levels step down from the top by BandWidth: band1 = 42 - 2 = 40, band2 = 38, and so
			// on. highest itself is never used as an edge, so the top strip starts one step below
			// it.
			var band1 = highest - BandWidth; band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
			var band2 = band1 - BandWidth; band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
			var band3 = band2 - BandWidth; band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
			var band4 = band3 - BandWidth; band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
			var band5 = band4 - BandWidth; band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
			var band6 = band5 - BandWidth; band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
			var band7 = band6 - BandWidth; band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
			var band8 = band7 - BandWidth; band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
			var band9 = band8 - BandWidth; band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
			var band10 = band9 - BandWidth; band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
			var band11 = band10 - BandWidth; band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");
			var band12 = band11 - BandWidth; band12.Name = "band12"; band12.SetAttrs("Width2,ColorBlack");
			var band13 = band12 - BandWidth; band13.Name = "band13"; band13.SetAttrs("Width2,ColorBlack");
			var band14 = band13 - BandWidth; band14.Name = "band14"; band14.SetAttrs("Width2,ColorBlack");
			var band15 = band14 - BandWidth; band15.Name = "band15"; band15.SetAttrs("Width2,ColorBlack");
			var band16 = band15 - BandWidth; band16.Name = "band16"; band16.SetAttrs("Width2,ColorBlack");
			var band17 = band16 - BandWidth; band17.Name = "band17"; band17.SetAttrs("Width2,ColorBlack");
			var band18 = band17 - BandWidth; band18.Name = "band18"; band18.SetAttrs("Width2,ColorBlack");
			var band19 = band18 - BandWidth; band19.Name = "band19"; band19.SetAttrs("Width2,ColorBlack");
			var band20 = band19 - BandWidth; band20.Name = "band20"; band20.SetAttrs("Width2,ColorBlack");
			// With the default numbers, band21 = 42 - 21 × 2 = 0, which closes the bottom strip
			// exactly on lowest.
			var band21 = band20 - BandWidth; band21.Name = "band21"; band21.SetAttrs("Width2,ColorBlack");
			
			// Each strip k is bounded by two series built from bandk and bandk+1, with CLOSE as
			// the IF condition. The second series takes the opposite branches of the same test, so
			// whichever branch applies, the pair spans the same strip and its position never
			// depends on price. Strip 1 lies between 40 and 38.
			var track1_BR1 = IF(CLOSE, band1, band2); track1_BR1.Name = "track1_BR1"; track1_BR1.SetAttrs("width2,ColorBlack");
			var track2_BR1 = IF(CLOSE, band2, band1); track2_BR1.Name = "track2_BR1"; track2_BR1.SetAttrs("width2,ColorBlack");
			SETTEXTVISIBLE(track1_BR1, false);
			SETTEXTVISIBLE(track2_BR1, false);
			var track1_P1 = (FILLRGN(CPt == 1f, track1_BR1, track2_BR1)); track1_P1.SetAttrs("ExtendLR,Brush#FF0000FF");
			// The state-3 fill spans the same two edges. A state holds one value per bar, so a
			// strip's two fills never apply on the same bar. State 2 matches neither test and
			// leaves the strip blank on that bar.
			var track2_P1 = (FILLRGN(CPt == 3f, track1_BR1, track2_BR1)); track2_P1.SetAttrs("ExtendLR,Brush#FFFF0000");
			var track1_BR2 = IF(CLOSE, band2, band3); track1_BR2.Name = "track1_BR2"; track1_BR2.SetAttrs("width2,ColorBlack");
			var track2_BR2 = IF(CLOSE, band3, band2); track2_BR2.Name = "track2_BR2"; track2_BR2.SetAttrs("width2,ColorBlack");
			SETTEXTVISIBLE(track1_BR2, false);
			SETTEXTVISIBLE(track2_BR2, false);
			var track1_P2 = (FILLRGN(CPs == 1f, track1_BR2, track2_BR2)); track1_P2.SetAttrs("ExtendLR,Brush#FF0000FF");
			var track2_P2 = (FILLRGN(CPs == 3f, track1_BR2, track2_BR2)); track2_P2.SetAttrs("ExtendLR,Brush#FFFF0000");
			var track1_BR3 = IF(CLOSE, band3, band4); track1_BR3.Name = "track1_BR3"; track1_BR3.SetAttrs("width2,ColorBlack");
			var track2_BR3 = IF(CLOSE, band4, band3); track2_BR3.Name = "track2_BR3"; track2_BR3.SetAttrs("width2,ColorBlack");
			SETTEXTVISIBLE(track1_BR3, false);
			SETTEXTVISIBLE(track2_BR3, false);
			var track1_P3 = (FILLRGN(CPr == 1f, track1_BR3, track2_BR3)); track1_P3.SetAttrs("ExtendLR,Brush#FF0000FF");
			var track2_P3 = (FILLRGN(CPr == 3f, track1_BR3, track2_BR3)); track2_P3.SetAttrs("ExtendLR,Brush#FFFF0000");
			var track1_BR4 = IF(CLOSE, band4, band5); track1_BR4.Name = "track1_BR4"; track1_BR4.SetAttrs("width2,ColorBlack");
			var track2_BR4 = IF(CLOSE, band5, band4); track2_BR4.Name = "track2_BR4"; track2_BR4.SetAttrs("width2,ColorBlack");
			SETTEXTVISIBLE(track1_BR4, false);
			SETTEXTVISIBLE(track2_BR4, false);
			var track1_P4 = (FILLRGN(CPq == 1f, track1_BR4, track2_BR4)); track1_P4.SetAttrs("ExtendLR,Brush#FF0000FF");
			var track2_P4 = (FILLRGN(CPq == 3f, track1_BR4, track2_BR4)); track2_P4.SetAttrs("ExtendLR,Brush#FFFF0000");
			var track1_BR5 = IF(CLOSE, band5, band6); track1_BR5.Name = "track1_BR5"; track1_BR5.SetAttrs("width2,ColorBlack");
			var track2_BR5 = IF(CLOSE, band6, band5); track2_BR5.Name = "track2_BR5"; track2_BR5.SetAttrs("width2,ColorBlack");
			SETTEXTVISIBLE(track1_BR5, false);
			SETTEXTVISIBLE(track2_BR5, false);
			var track1_P5 = (FILLRGN(CPp == 1f, track1_BR5, track2_BR5)); track1_P5.SetAttrs("ExtendLR,Brush#FF0000FF");
			var track2_P5 = (FILLRGN(CPp == 3f, track1_BR5, track2_BR5)); track2_P5.SetAttrs("ExtendLR,Brush#FFFF0000");
			var track1_BR6 = IF(CLOSE, band6, band7); track1_BR6.Name = "track1_BR6"; track1_BR6.SetAttrs("width2,ColorBlack");
			var track2_BR6 = IF(CLOSE, band7, band6); track2_BR6.Name = "track2_BR6"; track2_BR6.SetAttrs("width2,ColorBlack");
			SETTEXTVISIBLE(track1_BR6, false);
			SETTEXTVISIBLE(track2_BR6, false);
			var track1_P6 = (FILLRGN(CPo == 1f, track1_BR6, track2_BR6)); track1_P6.SetAttrs("ExtendLR,Brush#FF0000FF");
			var track2_P6 = (FILLRGN(CPo == 3f, track1_BR6, track2_BR6)); track2_P6.SetAttrs("ExtendLR,Brush#FFFF0000");
			var track1_BR7 = IF(CLOSE, band7, band8); track1_BR7.Name = "track1_BR7"; track1_BR7.SetAttrs("width2,ColorBlack");
			var track2_BR7 = IF(CLOSE, band8, band7); track2_BR7.Name = "track2_BR7"; track2_BR7.SetAttrs("width2,ColorBlack");
			SETTEXTVISIBLE(track1_BR7, false);
			SETTEXTVISIBLE(track2_BR7, false);
			var track1_P7 = (FILLRGN(CPn == 1f, track1_BR7, track2_BR7)); track1_P7.SetAttrs("ExtendLR,Brush#FF0000FF");
			var track2_P7 = (FILLRGN(CPn == 3f, track1_BR7, track2_BR7)); track2_P7.SetAttrs("ExtendLR,Brush#FFFF0000");
			var track1_BR8 = IF(CLOSE, band8, band9); track1_BR8.Name = "track1_BR8"; track1_BR8.SetAttrs("width2,ColorBlack");
			var track2_BR8 = IF(CLOSE, band9, band8); track2_BR8.Name = "track2_BR8"; track2_BR8.SetAttrs("width2,ColorBlack");
			SETTEXTVISIBLE(track1_BR8, false);
			SETTEXTVISIBLE(track2_BR8, false);
			var track1_P8 = (FILLRGN(CPm == 1f, track1_BR8, track2_BR8)); track1_P8.SetAttrs("ExtendLR,Brush#FF0000FF");
			var track2_P8 = (FILLRGN(CPm == 3f, track1_BR8, track2_BR8)); track2_P8.SetAttrs("ExtendLR,Brush#FFFF0000");
			var track1_BR9 = IF(CLOSE, band9, band10); track1_BR9.Name = "track1_BR9"; track1_BR9.SetAttrs("width2,ColorBlack");
			var track2_BR9 = IF(CLOSE, band10, band9); track2_BR9.Name = "track2_BR9"; track2_BR9.SetAttrs("width2,ColorBlack");
			SETTEXTVISIBLE(track1_BR9, false);
			SETTEXTVISIBLE(track2_BR9, false);
			var track1_P9 = (FILLRGN(CPl == 1f, track1_BR9, track2_BR9)); track1_P9.SetAttrs("ExtendLR,Brush#FF0000FF");
			var track2_P9 = (FILLRGN(CPl == 3f, track1_BR9, track2_BR9)); track2_P9.SetAttrs("ExtendLR,Brush#FFFF0000");
			var track1_BR10 = IF(CLOSE, band10, band11); track1_BR10.Name = "track1_BR10"; track1_BR10.SetAttrs("width2,ColorBlack");
			var track2_BR10 = IF(CLOSE, band11, band10); track2_BR10.Name = "track2_BR10"; track2_BR10.SetAttrs("width2,ColorBlack");
			SETTEXTVISIBLE(track1_BR10, false);
			SETTEXTVISIBLE(track2_BR10, false);
			var track1_P10 = (FILLRGN(CPk == 1f, track1_BR10, track2_BR10)); track1_P10.SetAttrs("ExtendLR,Brush#FF0000FF");
			var track2_P10 = (FILLRGN(CPk == 3f, track1_BR10, track2_BR10)); track2_P10.SetAttrs("ExtendLR,Brush#FFFF0000");
			var track1_BR11 = IF(CLOSE, band11, band12); track1_BR11.Name = "track1_BR11"; track1_BR11.SetAttrs("width2,ColorBlack");
			var track2_BR11 = IF(CLOSE, band12, band11); track2_BR11.Name = "track2_BR11"; track2_BR11.SetAttrs("width2,ColorBlack");
			SETTEXTVISIBLE(track1_BR11, false);
			SETTEXTVISIBLE(track2_BR11, false);
			var track1_P11 = (FILLRGN(CPj == 1f, track1_BR11, track2_BR11)); track1_P11.SetAttrs("ExtendLR,Brush#FF00FFFF");
			var track2_P11 = (FILLRGN(CPj == 3f, track1_BR11, track2_BR11)); track2_P11.SetAttrs("ExtendLR,Brush#FFFF00FF");
			var track1_BR12 = IF(CLOSE, band12, band13); track1_BR12.Name = "track1_BR12"; track1_BR12.SetAttrs("width2,ColorBlack");
			var track2_BR12 = IF(CLOSE, band13, band12); track2_BR12.Name = "track2_BR12"; track2_BR12.SetAttrs("width2,ColorBlack");
			SETTEXTVISIBLE(track1_BR12, false);
			SETTEXTVISIBLE(track2_BR12, false);
			var track1_P12 = (FILLRGN(CPi == 1f, track1_BR12, track2_BR12)); track1_P12.SetAttrs("ExtendLR,Brush#FF00FFFF");
			var track2_P12 = (FILLRGN(CPi == 3f, track1_BR12, track2_BR12)); track2_P12.SetAttrs("ExtendLR,Brush#FFFF00FF");
			var track1_BR13 = IF(CLOSE, band13, band14); track1_BR13.Name = "track1_BR13"; track1_BR13.SetAttrs("width2,ColorBlack");
			var track2_BR13 = IF(CLOSE, band14, band13); track2_BR13.Name = "track2_BR13"; track2_BR13.SetAttrs("width2,ColorBlack");
			SETTEXTVISIBLE(track1_BR13, false);
			SETTEXTVISIBLE(track2_BR13, false);
			var track1_P13 = (FILLRGN(CPh == 1f, track1_BR13, track2_BR13)); track1_P13.SetAttrs("ExtendLR,Brush#FF00FFFF");
			var track2_P13 = (FILLRGN(CPh == 3f, track1_BR13, track2_BR13)); track2_P13.SetAttrs("ExtendLR,Brush#FFFF00FF");
			var track1_BR14 = IF(CLOSE, band14, band15); track1_BR14.Name = "track1_BR14"; track1_BR14.SetAttrs("width2,ColorBlack");
			var track2_BR14 = IF(CLOSE, band15, band14); track2_BR14.Name = "track2_BR14"; track2_BR14.SetAttrs("width2,ColorBlack");
			SETTEXTVISIBLE(track1_BR14, false);
			SETTEXTVISIBLE(track2_BR14, false);
			var track1_P14 = (FILLRGN(CPg == 1f, track1_BR14, track2_BR14)); track1_P14.SetAttrs("ExtendLR,Brush#FF00FFFF");
			var track2_P14 = (FILLRGN(CPg == 3f, track1_BR14, track2_BR14)); track2_P14.SetAttrs("ExtendLR,Brush#FFFF00FF");
			var track1_BR15 = IF(CLOSE, band15, band16); track1_BR15.Name = "track1_BR15"; track1_BR15.SetAttrs("width2,ColorBlack");
			var track2_BR15 = IF(CLOSE, band16, band15); track2_BR15.Name = "track2_BR15"; track2_BR15.SetAttrs("width2,ColorBlack");
			SETTEXTVISIBLE(track1_BR15, false);
			SETTEXTVISIBLE(track2_BR15, false);
			var track1_P15 = (FILLRGN(CPf == 1f, track1_BR15, track2_BR15)); track1_P15.SetAttrs("ExtendLR,Brush#FF00FFFF");
			var track2_P15 = (FILLRGN(CPf == 3f, track1_BR15, track2_BR15)); track2_P15.SetAttrs("ExtendLR,Brush#FFFF00FF");
			var track1_BR16 = IF(CLOSE, band16, band17); track1_BR16.Name = "track1_BR16"; track1_BR16.SetAttrs("width2,ColorBlack");
			var track2_BR16 = IF(CLOSE, band17, band16); track2_BR16.Name = "track2_BR16"; track2_BR16.SetAttrs("width2,ColorBlack");
			SETTEXTVISIBLE(track1_BR16, false);
			SETTEXTVISIBLE(track2_BR16, false);
			var track1_P16 = (FILLRGN(CPe == 1f, track1_BR16, track2_BR16)); track1_P16.SetAttrs("ExtendLR,Brush#FF00FFFF");
			var track2_P16 = (FILLRGN(CPe == 3f, track1_BR16, track2_BR16)); track2_P16.SetAttrs("ExtendLR,Brush#FFFF00FF");
			var track1_BR17 = IF(CLOSE, band17, band18); track1_BR17.Name = "track1_BR17"; track1_BR17.SetAttrs("width2,ColorBlack");
			var track2_BR17 = IF(CLOSE, band18, band17); track2_BR17.Name = "track2_BR17"; track2_BR17.SetAttrs("width2,ColorBlack");
			SETTEXTVISIBLE(track1_BR17, false);
			SETTEXTVISIBLE(track2_BR17, false);
			var track1_P17 = (FILLRGN(CPd == 1f, track1_BR17, track2_BR17)); track1_P17.SetAttrs("ExtendLR,Brush#FF00FFFF");
			var track2_P17 = (FILLRGN(CPd == 3f, track1_BR17, track2_BR17)); track2_P17.SetAttrs("ExtendLR,Brush#FFFF00FF");
			var track1_BR18 = IF(CLOSE, band18, band19); track1_BR18.Name = "track1_BR18"; track1_BR18.SetAttrs("width2,ColorBlack");
			var track2_BR18 = IF(CLOSE, band19, band18); track2_BR18.Name = "track2_BR18"; track2_BR18.SetAttrs("width2,ColorBlack");
			SETTEXTVISIBLE(track1_BR18, false);
			SETTEXTVISIBLE(track2_BR18, false);
			var track1_P18 = (FILLRGN(CPc == 1f, track1_BR18, track2_BR18)); track1_P18.SetAttrs("ExtendLR,Brush#FF00FFFF");
			var track2_P18 = (FILLRGN(CPc == 3f, track1_BR18, track2_BR18)); track2_P18.SetAttrs("ExtendLR,Brush#FFFF00FF");
			var track1_BR19 = IF(CLOSE, band19, band20); track1_BR19.Name = "track1_BR19"; track1_BR19.SetAttrs("width2,ColorBlack");
			var track2_BR19 = IF(CLOSE, band20, band19); track2_BR19.Name = "track2_BR19"; track2_BR19.SetAttrs("width2,ColorBlack");
			SETTEXTVISIBLE(track1_BR19, false);
			SETTEXTVISIBLE(track2_BR19, false);
			var track1_P19 = (FILLRGN(CPb == 1f, track1_BR19, track2_BR19)); track1_P19.SetAttrs("ExtendLR,Brush#FF00FFFF");
			var track2_P19 = (FILLRGN(CPb == 3f, track1_BR19, track2_BR19)); track2_P19.SetAttrs("ExtendLR,Brush#FFFF00FF");
			var track1_BR20 = IF(CLOSE, band20, band21); track1_BR20.Name = "track1_BR20"; track1_BR20.SetAttrs("width2,ColorBlack");
			var track2_BR20 = IF(CLOSE, band21, band20); track2_BR20.Name = "track2_BR20"; track2_BR20.SetAttrs("width2,ColorBlack");
			SETTEXTVISIBLE(track1_BR20, false);
			SETTEXTVISIBLE(track2_BR20, false);
			// The bottom strip lies between band20 = 2 and band21 = 0 and follows CPa. With
			// default periods 3, 6 and 9, CPa is the window of the shortest filters.
			var track1_P20 = (FILLRGN(CPa == 1f, track1_BR20, track2_BR20)); track1_P20.SetAttrs("ExtendLR,Brush#FF00FFFF");
			var track2_P20 = (FILLRGN(CPa == 3f, track1_BR20, track2_BR20)); track2_P20.SetAttrs("ExtendLR,Brush#FFFF00FF");
			
			// Returns 80 series, four per strip from top to bottom: the two edges, then the
			// state-1 fill, then the state-3 fill. Filters, states and levels are not in this
			// list, so they are not output on their own. A new strip appears only if its four
			// entries are added here.
			return new FormulaPackage(new FormulaData[] {track1_BR1, track2_BR1, track1_P1 , track2_P1 , track1_BR2, track2_BR2, track1_P2 , track2_P2 , track1_BR3, track2_BR3, track1_P3 , track2_P3 , track1_BR4, track2_BR4, track1_P4 , track2_P4 , track1_BR5, track2_BR5, track1_P5 , track2_P5 , track1_BR6, track2_BR6, track1_P6 , track2_P6 , track1_BR7, track2_BR7, track1_P7 , track2_P7 , track1_BR8, track2_BR8, track1_P8 , track2_P8 , track1_BR9, track2_BR9, track1_P9 , track2_P9 , track1_BR10, track2_BR10, track1_P10 , track2_P10 , track1_BR11, track2_BR11, track1_P11 , track2_P11 , track1_BR12, track2_BR12, track1_P12 , track2_P12 , track1_BR13, track2_BR13, track1_P13 , track2_P13 , track1_BR14, track2_BR14, track1_P14 , track2_P14 , track1_BR15, track2_BR15, track1_P15 , track2_P15 , track1_BR16, track2_BR16, track1_P16 , track2_P16 , track1_BR17, track2_BR17, track1_P17 , track2_P17 , track1_BR18, track2_BR18, track1_P18 , track2_P18 , track1_BR19, track2_BR19, track1_P19 , track2_P19 , track1_BR20, track2_BR20, track1_P20 , track2_P20}, "");
		}
		
		public override string LongName => "Bands";
		public override string Description => "";
	}
}
