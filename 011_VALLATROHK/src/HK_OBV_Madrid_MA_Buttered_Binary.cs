/*
 * Builds a stacked ribbon chart from an on-balance volume line. Twenty two-pole Butterworth
 * smoothings of that line use lengths that grow by a fixed step, and each is turned into a
 * rising-or-falling flag and a four-state code. Each smoothing gets its own strip two units tall
 * on a fixed 0 to 42 scale, bounded by a pair of track lines, and its code picks which of four
 * fills covers the strip on each bar. A bottom strip from -2 to 0 is driven instead by how many of
 * the twenty smoothings are rising, with fills keyed to that count turning up or turning down. Run
 * builds every series in one pass of whole-series expressions, so each line depends only on series
 * defined above it.
 */
using System;
using JalveVel;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK

{
/// <summary>
/// Ribbon indicator formula whose whole output comes from Run; the three public fields feed the
/// filter lengths and shift, and LongName supplies the display name.
/// </summary>
[UserCategory("HK")]
public class HK_OBV_Madrid_MA_Buttered_Binary : FormulaBase
{
	/// <summary>
	/// Length of the fastest filter, B1; every other filter length is this plus a multiple of INC,
	/// so with BL 3 the fastest filter uses length 3.
	/// </summary>
	public double BL;
	/// <summary>
	/// Step between consecutive filter lengths: filter k uses BL + (k-1)*INC, so with BL 3 and INC
	/// 3 the lengths run 3, 6, 9 and so on up to 60 for B20. With a step of 0, all twenty filters
	/// would share one length and every strip would carry the same signal.
	/// </summary>
	public double INC;
	/// <summary>
	/// Number of bars every filtered series is shifted back through REF. With 0 the filters are
	/// used as computed; with 2, each bar sees the filter values from two bars earlier.
	/// </summary>
	public double LB;
	
	/// <summary>
	/// Registers BL, Inc and LB as Double parameters with string settings; Run reads their values
	/// through the fields above.
	/// </summary>
	public HK_OBV_Madrid_MA_Buttered_Binary()
	{
		AddParam("BL", "3", "2", "100", "", FormulaParamType.Double);
		AddParam("Inc", "3", "2", "100", "", FormulaParamType.Double);
		AddParam("LB", "0", "0", "100", "", FormulaParamType.Double);
	}

	/// <summary>
	/// Turns price and volume into the package of track lines and fill regions. The steps follow a
	/// fixed dependency order: OBV, then the twenty shifted filters, then their slope flags and
	/// codes, then the up-count TOTAL, then the fixed band levels, and finally one track pair and
	/// fill set per strip.
	/// </summary>
	public override FormulaPackage Run(IDataProvider DP)
	{
		// Stored before any series is built, so the CLOSE and VOL series used below belong to the
		// provider passed to this run.
		DataProvider = DP;

		// Signed volume per bar is +VOL when the close is above the previous close, -VOL when it
		// is below, and 0 when unchanged; SUM with a period of 0 totals it. Example: closes 10,
		// 11, 11, 9 with volumes 100, 200, 300, 400 give signed values of +200, 0 and -400 on the
		// last three bars.
		FormulaData OBV = SUM(IF(CLOSE > REF(CLOSE,1), VOL,IF(CLOSE < REF(CLOSE,1), -VOL,0)),0 );
		OBV.Name = "OBV";
		OBV.SetAttrs("Width2,ColorBlue");
		// Filter k is the Butterworth smoothing of OBV at length BL + (k-1)*INC, shifted back LB
		// bars. B1 is the fastest filter and the reference that every C code compares against B20.
		FormulaData B1 = REF  ( BUTTERWORTHFILTER_2POLE(OBV,BL), LB ); B1.Name="B1";
		FormulaData B2 = REF  ( BUTTERWORTHFILTER_2POLE(OBV,  BL + 1*INC), LB );  B2.Name="B2";
		FormulaData B3 = REF  ( BUTTERWORTHFILTER_2POLE(OBV,  BL + 2*INC), LB );  B3.Name="B3";
		FormulaData B4 = REF  ( BUTTERWORTHFILTER_2POLE(OBV,  BL + 3*INC), LB );  B4.Name="B4";
		FormulaData B5 = REF  ( BUTTERWORTHFILTER_2POLE(OBV,  BL + 4*INC), LB );  B5.Name="B5";
		FormulaData B6 = REF  ( BUTTERWORTHFILTER_2POLE(OBV,  BL + 5*INC), LB );  B6.Name="B6";
		FormulaData B7 = REF  ( BUTTERWORTHFILTER_2POLE(OBV,  BL + 6*INC), LB );  B7.Name="B7";
		FormulaData B8 = REF  ( BUTTERWORTHFILTER_2POLE(OBV,  BL + 7*INC), LB );  B8.Name="B8";
		FormulaData B9 = REF  ( BUTTERWORTHFILTER_2POLE(OBV,  BL + 8*INC), LB );  B9.Name="B9";
		// With the defaults, B10 uses length 30, and the lengths keep rising by INC to 60 at B20.
		// B20 is the slowest filter and the second half of the B1-versus-B20 test in every code.
		FormulaData B10 =REF  ( BUTTERWORTHFILTER_2POLE(OBV, BL + 9*INC), LB);   B10.Name="B10";
		FormulaData B11 =REF  ( BUTTERWORTHFILTER_2POLE(OBV, BL + 10*INC), LB);  B11.Name="B11";
		FormulaData B12 =REF  ( BUTTERWORTHFILTER_2POLE(OBV, BL + 11*INC), LB);  B12.Name="B12";
		FormulaData B13 =REF  ( BUTTERWORTHFILTER_2POLE(OBV, BL + 12*INC), LB );  B13.Name="B13";
		FormulaData B14 =REF  ( BUTTERWORTHFILTER_2POLE(OBV, BL + 13*INC), LB );  B14.Name="B14";
		FormulaData B15 =REF  ( BUTTERWORTHFILTER_2POLE(OBV, BL + 14*INC), LB );  B15.Name="B15";
		FormulaData B16 =REF  ( BUTTERWORTHFILTER_2POLE(OBV, BL + 15*INC), LB );  B16.Name="B16";
		FormulaData B17 =REF  ( BUTTERWORTHFILTER_2POLE(OBV, BL + 16*INC), LB );  B17.Name="B17";
		FormulaData B18 =REF  ( BUTTERWORTHFILTER_2POLE(OBV, BL + 17*INC), LB );  B18.Name="B18";
		FormulaData B19 =REF  ( BUTTERWORTHFILTER_2POLE(OBV, BL + 18*INC), LB );  B19.Name="B19";
		FormulaData B20 =REF  ( BUTTERWORTHFILTER_2POLE(OBV, BL + 19*INC), LB );  B20.Name="B20";
		
		// A1 is 1 when B1 is at or above its previous bar, including a flat bar, and 0 when it
		// fell. Each A flag picks which track of its strip is upper, and the twenty flags sum into
		// TOTAL.
		FormulaData A1= IF(B1>=REF(B1,1),1,0);A1.Name="A1";
		// Four-state code: +2 when the filter rose or held and B1 is at or above B20, +1 when it
		// rose or held and B1 is below B20, -1 when it fell and B1 is at or above B20, and -2 when
		// it fell and B1 is below B20. It is 0 only when none of the four tests holds. Example: B1
		// going from 5 to 6 while B20 is 7 gives +1.
		FormulaData C1= IF(B1>=REF(B1,1) & B1>=B20,+2,IF(B1>=REF(B1,1) & B1<B20,+1,IF(B1<REF(B1,1) & B1>=B20,-1,IF(B1<REF(B1,1) & B1<B20,-2,0))));C1.Name="C1";
		FormulaData A2= IF(B2>=REF(B2,1),1,0);A2.Name="A2";
		// Same scheme as C1, but the slope is taken from B2 while the fast-versus-slow relation is
		// still B1 against B20; every C code from here to C20 shares that relation.
		FormulaData C2= IF(B2>=REF(B2,1) & B1>=B20,+2,IF(B2>=REF(B2,1) & B1<B20,+1,IF(B2<REF(B2,1) & B1>=B20,-1,IF(B2<REF(B2,1) & B1<B20,-2,0))));C2.Name="C2";
		FormulaData A3= IF(B3>=REF(B3,1),1,0);A3.Name="A3";
		FormulaData C3= IF(B3>=REF(B3,1) & B1>=B20,+2,IF(B3>=REF(B3,1) & B1<B20,+1,IF(B3<REF(B3,1) & B1>=B20,-1,IF(B3<REF(B3,1) & B1<B20,-2,0))));C3.Name="C3";
		FormulaData A4= IF(B4>=REF(B4,1),1,0);A4.Name="A4";
		FormulaData C4= IF(B4>=REF(B4,1) & B1>=B20,+2,IF(B4>=REF(B4,1) & B1<B20,+1,IF(B4<REF(B4,1) & B1>=B20,-1,IF(B4<REF(B4,1) & B1<B20,-2,0))));C4.Name="C4";
		FormulaData A5= IF(B5>=REF(B5,1),1,0);A5.Name="A5";
		FormulaData C5= IF(B5>=REF(B5,1) & B1>=B20,+2,IF(B5>=REF(B5,1) & B1<B20,+1,IF(B5<REF(B5,1) & B1>=B20,-1,IF(B5<REF(B5,1) & B1<B20,-2,0))));C5.Name="C5";
		FormulaData A6= IF(B6>=REF(B6,1),1,0);A6.Name="A6";
		FormulaData C6= IF(B6>=REF(B6,1) & B1>=B20,+2,IF(B6>=REF(B6,1) & B1<B20,+1,IF(B6<REF(B6,1) & B1>=B20,-1,IF(B6<REF(B6,1) & B1<B20,-2,0))));C6.Name="C6";
		FormulaData A7= IF(B7>=REF(B7,1),1,0);A7.Name="A7";
		FormulaData C7= IF(B7>=REF(B7,1) & B1>=B20,+2,IF(B7>=REF(B7,1) & B1<B20,+1,IF(B7<REF(B7,1) & B1>=B20,-1,IF(B7<REF(B7,1) & B1<B20,-2,0))));C7.Name="C7";
		FormulaData A8= IF(B8>=REF(B8,1),1,0);A8.Name="A8";
		FormulaData C8= IF(B8>=REF(B8,1) & B1>=B20,+2,IF(B8>=REF(B8,1) & B1<B20,+1,IF(B8<REF(B8,1) & B1>=B20,-1,IF(B8<REF(B8,1) & B1<B20,-2,0))));C8.Name="C8";
		FormulaData A9= IF(B9>=REF(B9,1),1,0);A9.Name="A9";
		FormulaData C9= IF(B9>=REF(B9,1) & B1>=B20,+2,IF(B9>=REF(B9,1) & B1<B20,+1,IF(B9<REF(B9,1) & B1>=B20,-1,IF(B9<REF(B9,1) & B1<B20,-2,0))));C9.Name="C9";
		FormulaData A10= IF(B10>=REF(B10,1),1,0);A10.Name="A10";
		FormulaData C10= IF(B10>=REF(B10,1) & B1>=B20,+2,IF(B10>=REF(B10,1) & B1<B20,+1,IF(B10<REF(B10,1) & B1>=B20,-1,IF(B10<REF(B10,1) & B1<B20,-2,0))));C10.Name="C10";
		FormulaData A11= IF(B11>=REF(B11,1),1,0);A11.Name="A11";
		FormulaData C11= IF(B11>=REF(B11,1) & B1>=B20,+2,IF(B11>=REF(B11,1) & B1<B20,+1,IF(B11<REF(B11,1) & B1>=B20,-1,IF(B11<REF(B11,1) & B1<B20,-2,0))));C11.Name="C11";
		FormulaData A12= IF(B12>=REF(B12,1),1,0);A12.Name="A12";
		FormulaData C12= IF(B12>=REF(B12,1) & B1>=B20,+2,IF(B12>=REF(B12,1) & B1<B20,+1,IF(B12<REF(B12,1) & B1>=B20,-1,IF(B12<REF(B12,1) & B1<B20,-2,0))));C12.Name="C12";
		FormulaData A13= IF(B13>=REF(B13,1),1,0);A13.Name="A13";
		FormulaData C13= IF(B13>=REF(B13,1) & B1>=B20,+2,IF(B13>=REF(B13,1) & B1<B20,+1,IF(B13<REF(B13,1) & B1>=B20,-1,IF(B13<REF(B13,1) & B1<B20,-2,0))));C13.Name="C13";
		FormulaData A14= IF(B14>=REF(B14,1),1,0);A14.Name="A14";
		FormulaData C14= IF(B14>=REF(B14,1) & B1>=B20,+2,IF(B14>=REF(B14,1) & B1<B20,+1,IF(B14<REF(B14,1) & B1>=B20,-1,IF(B14<REF(B14,1) & B1<B20,-2,0))));C14.Name="C14";
		FormulaData A15= IF(B15>=REF(B15,1),1,0);A15.Name="A15";
		FormulaData C15= IF(B15>=REF(B15,1) & B1>=B20,+2,IF(B15>=REF(B15,1) & B1<B20,+1,IF(B15<REF(B15,1) & B1>=B20,-1,IF(B15<REF(B15,1) & B1<B20,-2,0))));C15.Name="C15";
		FormulaData A16= IF(B16>=REF(B16,1),1,0);A16.Name="A16";
		FormulaData C16= IF(B16>=REF(B16,1) & B1>=B20,+2,IF(B16>=REF(B16,1) & B1<B20,+1,IF(B16<REF(B16,1) & B1>=B20,-1,IF(B16<REF(B16,1) & B1<B20,-2,0))));C16.Name="C16";
		FormulaData A17= IF(B17>=REF(B17,1),1,0);A17.Name="A17";
		FormulaData C17= IF(B17>=REF(B17,1) & B1>=B20,+2,IF(B17>=REF(B17,1) & B1<B20,+1,IF(B17<REF(B17,1) & B1>=B20,-1,IF(B17<REF(B17,1) & B1<B20,-2,0))));C17.Name="C17";
		FormulaData A18= IF(B18>=REF(B18,1),1,0);A18.Name="A18";
		FormulaData C18= IF(B18>=REF(B18,1) & B1>=B20,+2,IF(B18>=REF(B18,1) & B1<B20,+1,IF(B18<REF(B18,1) & B1>=B20,-1,IF(B18<REF(B18,1) & B1<B20,-2,0))));C18.Name="C18";
		FormulaData A19= IF(B19>=REF(B19,1),1,0);A19.Name="A19";
		FormulaData C19= IF(B19>=REF(B19,1) & B1>=B20,+2,IF(B19>=REF(B19,1) & B1<B20,+1,IF(B19<REF(B19,1) & B1>=B20,-1,IF(B19<REF(B19,1) & B1<B20,-2,0))));C19.Name="C19";
		FormulaData A20= IF(B20>=REF(B20,1),1,0);A20.Name="A20";
		// For C20, the slope comes from the slowest filter itself, so its code joins B20's own
		// direction with the same B1-versus-B20 relation the other rows use.
		FormulaData C20= IF(B20>=REF(B20,1) & B1>=B20,+2,IF(B20>=REF(B20,1) & B1<B20,+1,IF(B20<REF(B20,1) & B1>=B20,-1,IF(B20<REF(B20,1) & B1<B20,-2,0))));C20.Name="C20";
		
		// Count of filters rising or flat on this bar, from 0 when all twenty fell up to 20 when
		// none did. Example: if only B1 to B5 fell, TOTAL is 15. It drives the bottom strip and
		// BSL.
		FormulaData TOTAL = (A1)+(A2)+(A3)+(A4)+(A5)+(A6)+(A7)+(A8)+(A9)+(A10)+(A11)+(A12)+(A13)+(A14)+(A15)+(A16)+(A17)+(A18)+(A19)+(A20);
		TOTAL.Name="Total";
		TOTAL.SetAttrs("Width3,ColorBlack");
		FormulaData TOTAL5= MA(TOTAL,5);TOTAL5.Name="TotalA";
		TOTAL5.SetAttrs("Width3,ColorRed");
		// Fixed vertical layout: the scale runs from lowest 0 to highest 42 in width 21 steps.
		// BandWidth is therefore (42 - 0) / 21 = 2, and each strip is two units tall.
		FormulaData width=21; width.Name="width";
		FormulaData lowest=0; lowest.Name="lowest";
		FormulaData highest=42; highest.Name="highest";
		FormulaData BandWidth=(highest-lowest)/width; BandWidth.Name="BandWidth";
		// Each band sits BandWidth below the one before, so band k equals 42 - 2k: band1 is 40,
		// band2 is 38, and band10 is 22.
		FormulaData band1=highest-BandWidth; band1.Name="band1";
		FormulaData band2=band1-BandWidth; band2.Name="band2";
		FormulaData band3=band2-BandWidth; band3.Name="band3";
		FormulaData band4=band3-BandWidth; band4.Name="band4";
		FormulaData band5=band4-BandWidth; band5.Name="band5";
		FormulaData band6=band5-BandWidth; band6.Name="band6";
		FormulaData band7=band6-BandWidth; band7.Name="band7";
		FormulaData band8=band7-BandWidth; band8.Name="band8";
		FormulaData band9=band8-BandWidth; band9.Name="band9";
		FormulaData band10=band9-BandWidth; band10.Name="band10";
		FormulaData band11=band10-BandWidth; band11.Name="band11";
		FormulaData band12=band11-BandWidth; band12.Name="band12";
		FormulaData band13=band12-BandWidth; band13.Name="band13";
		FormulaData band14=band13-BandWidth; band14.Name="band14";
		FormulaData band15=band14-BandWidth; band15.Name="band15";
		FormulaData band16=band15-BandWidth; band16.Name="band16";
		FormulaData band17=band16-BandWidth; band17.Name="band17";
		FormulaData band18=band17-BandWidth; band18.Name="band18";
		FormulaData band19=band18-BandWidth; band19.Name="band19";
		FormulaData band20=band19-BandWidth; band20.Name="band20";
		// band21 lands on 0, the lowest value, and band22 on -2, one step below the scale. That
		// extra band gives the TOTAL strip its own row under the twenty filter strips.
		FormulaData band21=band20-BandWidth; band21.Name="band21";
		FormulaData band22=band21-BandWidth; band22.Name="band22";
		
		// Strip for B20, the slowest filter, spanning band1 and band2 (40 and 38) at the top. When
		// A20 is 1, track1 holds the upper band; otherwise the two tracks swap. Either way the
		// pair covers the same two levels.
		FormulaData track1_AR20= IF(A20==1,band1, band2); track1_AR20.Name="track1_AR20";track1_AR20.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR20= IF(A20==1,band2, band1);track2_AR20.Name="track2_AR20";track2_AR20.SetAttrs("width2,ColorBlack");
		// Four fills share this strip's two tracks, one per C20 value +2, -1, +1 or -2. C20 holds
		// a single value per bar, so at most one of them is active, and none is when C20 is 0.
		FormulaData FILL_AR20_2= FILLRGN( C20==+2, track1_AR20, track2_AR20 );FILL_AR20_2.SetAttrs("ExtendLR,Brush#757FFF00");  //green
		FormulaData FILL_AR20_1=FILLRGN( C20==-1, track1_AR20, track2_AR20 );FILL_AR20_1.SetAttrs("ExtendLR,Brush#FFFF0000");  //red
		FormulaData FILL_AR20=FILLRGN( C20==+1, track1_AR20, track2_AR20 );FILL_AR20.SetAttrs("ExtendLR,Brush#FF008000");   //strong green
		FormulaData FILL_AR20_L=FILLRGN( C20==-2, track1_AR20, track2_AR20 );FILL_AR20_L.SetAttrs("ExtendLR,Brush#50FF0000");  //light red
		
		// Strip for B19 between band2 and band3, that is 38 and 36. Filter row k always uses
		// band(21-k) and band(22-k), so its strip spans 2k-2 to 2k.
		FormulaData track1_AR19= IF(A19==1,band2, band3);track1_AR19.Name="track1_AR19";track1_AR19.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR19= IF(A19==1,band3, band2);track2_AR19.Name="track2_AR19";track2_AR19.SetAttrs("width2,ColorBlack");
		FormulaData FILL_AR19_2= FILLRGN( C19==+2, track1_AR19, track2_AR19 );FILL_AR19_2.SetAttrs("ExtendLR,Brush#757FFF00");  //green
		FormulaData FILL_AR19_1=FILLRGN( C19==-1, track1_AR19, track2_AR19 );FILL_AR19_1.SetAttrs("ExtendLR,Brush#FFFF0000");  //red
		FormulaData FILL_AR19=FILLRGN( C19==+1, track1_AR19, track2_AR19 );FILL_AR19.SetAttrs("ExtendLR,Brush#FF008000");   //strong green
		FormulaData FILL_AR19_L=FILLRGN( C19==-2, track1_AR19, track2_AR19 );FILL_AR19_L.SetAttrs("ExtendLR,Brush#50FF0000");  //light red
				
		// Strip for B18 between 36 and 34; the upper track again follows the A18 slope flag.
		FormulaData track1_AR18= IF(A18==1,band3, band4);track1_AR18.Name="track1_AR18";track1_AR18.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR18= IF(A18==1,band4, band3);track2_AR18.Name="track2_AR18";track2_AR18.SetAttrs("width2,ColorBlack");
		FormulaData FILL_AR18_2= FILLRGN( C18==+2, track1_AR18, track2_AR18 );FILL_AR18_2.SetAttrs("ExtendLR,Brush#757FFF00");  //green
		FormulaData FILL_AR18_1=FILLRGN( C18==-1, track1_AR18, track2_AR18 );FILL_AR18_1.SetAttrs("ExtendLR,Brush#FFFF0000");  //red
		FormulaData FILL_AR18=FILLRGN( C18==+1, track1_AR18, track2_AR18 );FILL_AR18.SetAttrs("ExtendLR,Brush#FF008000");   //strong green
		FormulaData FILL_AR18_L=FILLRGN( C18==-2, track1_AR18, track2_AR18 );FILL_AR18_L.SetAttrs("ExtendLR,Brush#50FF0000");  //light red
		
		// Strip for B17 between 34 and 32, with the default filter length 51.
		FormulaData track1_AR17= IF(A17==1,band4, band5);track1_AR17.Name="track1_AR17";track1_AR17.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR17= IF(A17==1,band5, band4);track2_AR17.Name="track2_AR17";track2_AR17.SetAttrs("width2,ColorBlack");
		FormulaData FILL_AR17_2= FILLRGN( C17==+2, track1_AR17, track2_AR17 );FILL_AR17_2.SetAttrs("ExtendLR,Brush#757FFF00");  //green
		FormulaData FILL_AR17_1=FILLRGN( C17==-1, track1_AR17, track2_AR17 );FILL_AR17_1.SetAttrs("ExtendLR,Brush#FFFF0000");  //red
		FormulaData FILL_AR17=FILLRGN( C17==+1, track1_AR17, track2_AR17 );FILL_AR17.SetAttrs("ExtendLR,Brush#FF008000");   //strong green
		FormulaData FILL_AR17_L=FILLRGN( C17==-2, track1_AR17, track2_AR17 );FILL_AR17_L.SetAttrs("ExtendLR,Brush#50FF0000");  //light red
		
		// Strip for B16 between 32 and 30; the four fills below key on C16.
		FormulaData track1_AR16= IF(A16==1,band5, band6);track1_AR16.Name="track1_AR16";track1_AR16.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR16= IF(A16==1,band6, band5);track2_AR16.Name="track2_AR16";track2_AR16.SetAttrs("width2,ColorBlack");
		FormulaData FILL_AR16_2= FILLRGN( C16==+2, track1_AR16, track2_AR16 );FILL_AR16_2.SetAttrs("ExtendLR,Brush#757FFF00");  //green
		FormulaData FILL_AR16_1=FILLRGN( C16==-1, track1_AR16, track2_AR16 );FILL_AR16_1.SetAttrs("ExtendLR,Brush#FFFF0000");  //red
		FormulaData FILL_AR16=FILLRGN( C16==+1, track1_AR16, track2_AR16 );FILL_AR16.SetAttrs("ExtendLR,Brush#FF008000");   //strong green
		FormulaData FILL_AR16_L=FILLRGN( C16==-2, track1_AR16, track2_AR16 );FILL_AR16_L.SetAttrs("ExtendLR,Brush#50FF0000");  //light red
		
		// Strip for B15 between 30 and 28.
		FormulaData track1_AR15= IF(A15==1,band6, band7);track1_AR15.Name="track1_AR15";track1_AR15.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR15= IF(A15==1,band7, band6);track2_AR15.Name="track2_AR15";track2_AR15.SetAttrs("width2,ColorBlack");
		FormulaData FILL_AR15_2= FILLRGN( C15==+2, track1_AR15, track2_AR15 );FILL_AR15_2.SetAttrs("ExtendLR,Brush#757FFF00");  //green
		FormulaData FILL_AR15_1=FILLRGN( C15==-1, track1_AR15, track2_AR15 );FILL_AR15_1.SetAttrs("ExtendLR,Brush#FFFF0000");  //red
		FormulaData FILL_AR15=FILLRGN( C15==+1, track1_AR15, track2_AR15 );FILL_AR15.SetAttrs("ExtendLR,Brush#FF008000");   //strong green
		FormulaData FILL_AR15_L=FILLRGN( C15==-2, track1_AR15, track2_AR15 );FILL_AR15_L.SetAttrs("ExtendLR,Brush#50FF0000");  //light red
		
		// Strip for B14 between 28 and 26.
		FormulaData track1_AR14= IF(A14==1,band7, band8);track1_AR14.Name="track1_AR14";track1_AR14.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR14= IF(A14==1,band8, band7);track2_AR14.Name="track2_AR14";track2_AR14.SetAttrs("width2,ColorBlack");
		FormulaData FILL_AR14_2= FILLRGN( C14==+2, track1_AR14, track2_AR14 );FILL_AR14_2.SetAttrs("ExtendLR,Brush#757FFF00");  //green
		FormulaData FILL_AR14_1=FILLRGN( C14==-1, track1_AR14, track2_AR14 );FILL_AR14_1.SetAttrs("ExtendLR,Brush#FFFF0000");  //red
		FormulaData FILL_AR14=FILLRGN( C14==+1, track1_AR14, track2_AR14 );FILL_AR14.SetAttrs("ExtendLR,Brush#FF008000");   //strong green
		FormulaData FILL_AR14_L=FILLRGN( C14==-2, track1_AR14, track2_AR14 );FILL_AR14_L.SetAttrs("ExtendLR,Brush#50FF0000");  //light red
		
		// Strip for B13 between 26 and 24.
		FormulaData track1_AR13= IF(A13==1,band8, band9);track1_AR13.Name="track1_AR13";track1_AR13.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR13= IF(A13==1,band9, band8);track2_AR13.Name="track2_AR13";track2_AR13.SetAttrs("width2,ColorBlack");
		FormulaData FILL_AR13_2= FILLRGN( C13==+2, track1_AR13, track2_AR13 );FILL_AR13_2.SetAttrs("ExtendLR,Brush#757FFF00");  //green
		FormulaData FILL_AR13_1=FILLRGN( C13==-1, track1_AR13, track2_AR13 );FILL_AR13_1.SetAttrs("ExtendLR,Brush#FFFF0000");  //red
		FormulaData FILL_AR13=FILLRGN( C13==+1, track1_AR13, track2_AR13 );FILL_AR13.SetAttrs("ExtendLR,Brush#FF008000");   //strong green
		FormulaData FILL_AR13_L=FILLRGN( C13==-2, track1_AR13, track2_AR13 );FILL_AR13_L.SetAttrs("ExtendLR,Brush#50FF0000");  //light red
		
		// Strip for B12 between 24 and 22, the row just above the middle of the 0 to 42 scale.
		FormulaData track1_AR12= IF(A12==1,band9, band10);track1_AR12.Name="track1_AR12";track1_AR12.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR12= IF(A12==1,band10, band9);track2_AR12.Name="track2_AR12";track2_AR12.SetAttrs("width2,ColorBlack");
		FormulaData FILL_AR12_2= FILLRGN( C12==+2, track1_AR12, track2_AR12 );FILL_AR12_2.SetAttrs("ExtendLR,Brush#757FFF00");  //green
		FormulaData FILL_AR12_1=FILLRGN( C12==-1, track1_AR12, track2_AR12 );FILL_AR12_1.SetAttrs("ExtendLR,Brush#FFFF0000");  //red
		FormulaData FILL_AR12=FILLRGN( C12==+1, track1_AR12, track2_AR12 );FILL_AR12.SetAttrs("ExtendLR,Brush#FF008000");   //strong green
		FormulaData FILL_AR12_L=FILLRGN( C12==-2, track1_AR12, track2_AR12 );FILL_AR12_L.SetAttrs("ExtendLR,Brush#50FF0000");  //light red
		
		// Strip for B11 between 22 and 20.
		FormulaData track1_AR11= IF(A11==1,band10, band11);track1_AR11.Name="track1_AR11";track1_AR11.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR11= IF(A11==1,band11, band10);track2_AR11.Name="track2_AR11";track2_AR11.SetAttrs("width2,ColorBlack");
		FormulaData FILL_AR11_2= FILLRGN( C11==+2, track1_AR11, track2_AR11 );FILL_AR11_2.SetAttrs("ExtendLR,Brush#757FFF00");  //green
		FormulaData FILL_AR11_1=FILLRGN( C11==-1, track1_AR11, track2_AR11 );FILL_AR11_1.SetAttrs("ExtendLR,Brush#FFFF0000");  //red
		FormulaData FILL_AR11=FILLRGN( C11==+1, track1_AR11, track2_AR11 );FILL_AR11.SetAttrs("ExtendLR,Brush#FF008000");   //strong green
		FormulaData FILL_AR11_L=FILLRGN( C11==-2, track1_AR11, track2_AR11 );FILL_AR11_L.SetAttrs("ExtendLR,Brush#50FF0000");  //light red
		
		// Strip for B10 between 20 and 18, with the default filter length 30.
		FormulaData track1_AR10= IF(A10==1,band11, band12);track1_AR10.Name="track1_AR10";track1_AR10.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR10= IF(A10==1,band12, band11);track2_AR10.Name="track2_AR10";track2_AR10.SetAttrs("width2,ColorBlack");
		FormulaData FILL_AR10_2= FILLRGN( C10==+2, track1_AR10, track2_AR10 );FILL_AR10_2.SetAttrs("ExtendLR,Brush#757FFF00");  //green
		FormulaData FILL_AR10_1=FILLRGN( C10==-1, track1_AR10, track2_AR10 );FILL_AR10_1.SetAttrs("ExtendLR,Brush#FFFF0000");  //red
		FormulaData FILL_AR10=FILLRGN( C10==+1, track1_AR10, track2_AR10 );FILL_AR10.SetAttrs("ExtendLR,Brush#FF008000");   //strong green
		FormulaData FILL_AR10_L=FILLRGN( C10==-2, track1_AR10, track2_AR10 );FILL_AR10_L.SetAttrs("ExtendLR,Brush#50FF0000");  //light red
		
		// Strip for B9 between 18 and 16.
		FormulaData track1_AR9= IF(A9==1,band12, band13);track1_AR9.Name="track1_AR9";track1_AR9.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR9= IF(A9==1,band13, band12);track2_AR9.Name="track2_AR9";track2_AR9.SetAttrs("width2,ColorBlack");
		FormulaData FILL_AR9_2= FILLRGN( C9==+2, track1_AR9, track2_AR9 );FILL_AR9_2.SetAttrs("ExtendLR,Brush#757FFF00");  //green
		FormulaData FILL_AR9_1=FILLRGN( C9==-1, track1_AR9, track2_AR9 );FILL_AR9_1.SetAttrs("ExtendLR,Brush#FFFF0000");  //red
		FormulaData FILL_AR9=FILLRGN( C9==+1, track1_AR9, track2_AR9 );FILL_AR9.SetAttrs("ExtendLR,Brush#FF008000");   //strong green
		FormulaData FILL_AR9_L=FILLRGN( C9==-2, track1_AR9, track2_AR9 );FILL_AR9_L.SetAttrs("ExtendLR,Brush#50FF0000");  //light red
		
		// Strip for B8 between 16 and 14.
		FormulaData track1_AR8= IF(A8==1,band13, band14);track1_AR8.Name="track1_AR8";track1_AR8.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR8= IF(A8==1,band14, band13);track2_AR8.Name="track2_AR8";track2_AR8.SetAttrs("width2,ColorBlack");
		FormulaData FILL_AR8_2= FILLRGN( C8==+2, track1_AR8, track2_AR8 );FILL_AR8_2.SetAttrs("ExtendLR,Brush#757FFF00");  //green
		FormulaData FILL_AR8_1=FILLRGN( C8==-1, track1_AR8, track2_AR8 );FILL_AR8_1.SetAttrs("ExtendLR,Brush#FFFF0000");  //red
		FormulaData FILL_AR8=FILLRGN( C8==+1, track1_AR8, track2_AR8 );FILL_AR8.SetAttrs("ExtendLR,Brush#FF008000");   //strong green
		FormulaData FILL_AR8_L=FILLRGN( C8==-2, track1_AR8, track2_AR8 );FILL_AR8_L.SetAttrs("ExtendLR,Brush#50FF0000");  //light red
		
		// Strip for B7 between 14 and 12.
		FormulaData track1_AR7= IF(A7==1,band14, band15);track1_AR7.Name="track1_AR7";track1_AR7.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR7= IF(A7==1,band15, band14);track2_AR7.Name="track2_AR7";track2_AR7.SetAttrs("width2,ColorBlack");
		FormulaData FILL_AR7_2= FILLRGN( C7==+2, track1_AR7, track2_AR7 );FILL_AR7_2.SetAttrs("ExtendLR,Brush#757FFF00");  //green
		FormulaData FILL_AR7_1=FILLRGN( C7==-1, track1_AR7, track2_AR7 );FILL_AR7_1.SetAttrs("ExtendLR,Brush#FFFF0000");  //red
		FormulaData FILL_AR7=FILLRGN( C7==+1, track1_AR7, track2_AR7 );FILL_AR7.SetAttrs("ExtendLR,Brush#FF008000");   //strong green
		FormulaData FILL_AR7_L=FILLRGN( C7==-2, track1_AR7, track2_AR7 );FILL_AR7_L.SetAttrs("ExtendLR,Brush#50FF0000");  //light red
		
		// Strip for B6 between 12 and 10.
		FormulaData track1_AR6= IF(A6==1,band15, band16);track1_AR6.Name="track1_AR6";track1_AR6.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR6= IF(A6==1,band16, band15);track2_AR6.Name="track2_AR6";track2_AR6.SetAttrs("width2,ColorBlack");
		FormulaData FILL_AR6_2= FILLRGN( C6==+2, track1_AR6, track2_AR6 );FILL_AR6_2.SetAttrs("ExtendLR,Brush#757FFF00");  //green
		FormulaData FILL_AR6_1=FILLRGN( C6==-1, track1_AR6, track2_AR6 );FILL_AR6_1.SetAttrs("ExtendLR,Brush#FFFF0000");  //red
		FormulaData FILL_AR6=FILLRGN( C6==+1, track1_AR6, track2_AR6 );FILL_AR6.SetAttrs("ExtendLR,Brush#FF008000");   //strong green
		FormulaData FILL_AR6_L=FILLRGN( C6==-2, track1_AR6, track2_AR6 );FILL_AR6_L.SetAttrs("ExtendLR,Brush#50FF0000");  //light red
		
		// Strip for B5 between 10 and 8.
		FormulaData track1_AR5= IF(A5==1,band16, band17);track1_AR5.Name="track1_AR5";track1_AR5.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR5= IF(A5==1,band17, band16);track2_AR5.Name="track2_AR5";track2_AR5.SetAttrs("width2,ColorBlack");
		FormulaData FILL_AR5_2= FILLRGN( C5==+2, track1_AR5, track2_AR5 );FILL_AR5_2.SetAttrs("ExtendLR,Brush#757FFF00");  //green
		FormulaData FILL_AR5_1=FILLRGN( C5==-1, track1_AR5, track2_AR5 );FILL_AR5_1.SetAttrs("ExtendLR,Brush#FFFF0000");  //red
		FormulaData FILL_AR5=FILLRGN( C5==+1, track1_AR5, track2_AR5 );FILL_AR5.SetAttrs("ExtendLR,Brush#FF008000");   //strong green
		FormulaData FILL_AR5_L=FILLRGN( C5==-2, track1_AR5, track2_AR5 );FILL_AR5_L.SetAttrs("ExtendLR,Brush#50FF0000");  //light red
		
		// Strip for B4 between 8 and 6.
		FormulaData track1_AR4= IF(A4==1,band17, band18);track1_AR4.Name="track1_AR4";track1_AR4.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR4= IF(A4==1,band18, band17);track2_AR4.Name="track2_AR4";track2_AR4.SetAttrs("width2,ColorBlack");
		FormulaData FILL_AR4_2= FILLRGN( C4==+2, track1_AR4, track2_AR4 );FILL_AR4_2.SetAttrs("ExtendLR,Brush#757FFF00");  //green
		FormulaData FILL_AR4_1=FILLRGN( C4==-1, track1_AR4, track2_AR4 );FILL_AR4_1.SetAttrs("ExtendLR,Brush#FFFF0000");  //red
		FormulaData FILL_AR4=FILLRGN( C4==+1, track1_AR4, track2_AR4 );FILL_AR4.SetAttrs("ExtendLR,Brush#FF008000");   //strong green
		FormulaData FILL_AR4_L=FILLRGN( C4==-2, track1_AR4, track2_AR4 );FILL_AR4_L.SetAttrs("ExtendLR,Brush#50FF0000");  //light red
		
		// Strip for B3 between 6 and 4.
		FormulaData track1_AR3= IF(A3==1,band18, band19);track1_AR3.Name="track1_AR3";track1_AR3.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR3= IF(A3==1,band19, band18);track2_AR3.Name="track2_AR3";track2_AR3.SetAttrs("width2,ColorBlack");
		FormulaData FILL_AR3_2= FILLRGN( C3==+2, track1_AR3, track2_AR3 );FILL_AR3_2.SetAttrs("ExtendLR,Brush#757FFF00");  //green
		FormulaData FILL_AR3_1=FILLRGN( C3==-1, track1_AR3, track2_AR3 );FILL_AR3_1.SetAttrs("ExtendLR,Brush#FFFF0000");  //red
		FormulaData FILL_AR3=FILLRGN( C3==+1, track1_AR3, track2_AR3 );FILL_AR3.SetAttrs("ExtendLR,Brush#FF008000");   //strong green
		FormulaData FILL_AR3_L=FILLRGN( C3==-2, track1_AR3, track2_AR3 );FILL_AR3_L.SetAttrs("ExtendLR,Brush#50FF0000");  //light red
		
		// Strip for B2 between 4 and 2.
		FormulaData track1_AR2= IF(A2==1,band19, band20);track1_AR2.Name="track1_AR2";track1_AR2.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR2= IF(A2==1,band20, band19);track2_AR2.Name="track2_AR2";track2_AR2.SetAttrs("width2,ColorBlack");
		FormulaData FILL_AR2_2= FILLRGN( C2==+2, track1_AR2, track2_AR2 );FILL_AR2_2.SetAttrs("ExtendLR,Brush#757FFF00");  //green
		FormulaData FILL_AR2_1=FILLRGN( C2==-1, track1_AR2, track2_AR2 );FILL_AR2_1.SetAttrs("ExtendLR,Brush#FFFF0000");  //red
		FormulaData FILL_AR2=FILLRGN( C2==+1, track1_AR2, track2_AR2 );FILL_AR2.SetAttrs("ExtendLR,Brush#FF008000");   //strong green
		FormulaData FILL_AR2_L=FILLRGN( C2==-2, track1_AR2, track2_AR2 );FILL_AR2_L.SetAttrs("ExtendLR,Brush#50FF0000");  //light red
		
		// Strip for B1, the fastest filter, between band20 and band21, that is 2 and 0, at the
		// bottom of the filter rows.
		FormulaData track1_AR1= IF(A1==1,band20, band21);track1_AR1.Name="track1_AR1";track1_AR1.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR1= IF(A1==1,band21, band20);track2_AR1.Name="track2_AR1";track2_AR1.SetAttrs("width2,ColorBlack");
		FormulaData FILL_AR1_2= FILLRGN( C1==+2, track1_AR1, track2_AR1 );FILL_AR1_2.SetAttrs("ExtendLR,Brush#757FFF00");  //green
		FormulaData FILL_AR1_1=FILLRGN( C1==-1, track1_AR1, track2_AR1 );FILL_AR1_1.SetAttrs("ExtendLR,Brush#FFFF0000");  //red
		FormulaData FILL_AR1=FILLRGN( C1==+1, track1_AR1, track2_AR1 );FILL_AR1.SetAttrs("ExtendLR,Brush#FF008000");   //strong green
		FormulaData FILL_AR1_L=FILLRGN( C1==-2, track1_AR1, track2_AR1 );FILL_AR1_L.SetAttrs("ExtendLR,Brush#50FF0000");  //light red
		
		// Bottom strip between band21 and band22 (0 and -2). It is driven by TOTAL rather than a
		// single filter: track1 is upper when the up-count rose or held against the previous bar.
		FormulaData track1_AR0= IF(TOTAL>=REF(TOTAL,1),band21, band22);track1_AR0.Name="track1_AR0";track1_AR0.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR0= IF(TOTAL>=REF(TOTAL,1),band22, band21);track2_AR0.Name="track2_AR0";track2_AR0.SetAttrs("width2,ColorBlack");		
		
		// Direction of the up-count: +1 when TOTAL rose, -1 when it fell, and 0 when unchanged.
		// Example: TOTAL 10, 12, 12, 11 gives +1, 0 and -1 on the last three bars.
		FormulaData BSL= IF(TOTAL>REF(TOTAL,1),1,IF(TOTAL<REF(TOTAL,1),-1,0));BSL.Name="BSL";
		// The first condition marks a bar where BSL becomes +1 after not being +1, and the second
		// marks a bar where it becomes -1. In the example above, bar two meets the first condition
		// and bar four the second. The result bounds a fill on the bottom strip.
		FormulaData FillBLdot =FILLRGN( BARSSINCEWITHRESET(BSL==1 & REF(BSL,1)!=1, BSL==-1 & REF(BSL,1)!=-1), track1_AR0, track2_AR0); FillBLdot.SetAttrs("ExtendLR,Brush#FF00FF00");
		// Mirror of the fill above with the two conditions swapped, so a switch of TOTAL to
		// falling is the first argument and a switch to rising is the second.
		FormulaData FillSLdot =FILLRGN( BARSSINCEWITHRESET(BSL==-1 & REF(BSL,1)!=-1, BSL==1 & REF(BSL,1)!=1), track1_AR0, track2_AR0); FillSLdot.SetAttrs("ExtendLR,Brush#FF800000");

		
		
		// Hides the text of all 42 track series, two for each of the twenty filter strips and two
		// for the TOTAL strip; the fills are left as they are.
		SETTEXTVISIBLE(track1_AR1, false);
		SETTEXTVISIBLE(track2_AR1, false);
		SETTEXTVISIBLE(track1_AR2, false);
		SETTEXTVISIBLE(track2_AR2, false);
		SETTEXTVISIBLE(track1_AR3, false);
		SETTEXTVISIBLE(track2_AR3, false);
		SETTEXTVISIBLE(track1_AR4, false);
		SETTEXTVISIBLE(track2_AR4, false);
		SETTEXTVISIBLE(track1_AR5, false);
		SETTEXTVISIBLE(track2_AR5, false);
		SETTEXTVISIBLE(track1_AR6, false);
		SETTEXTVISIBLE(track2_AR6, false);
		SETTEXTVISIBLE(track1_AR7, false);
		SETTEXTVISIBLE(track2_AR7, false);
		SETTEXTVISIBLE(track1_AR8, false);
		SETTEXTVISIBLE(track2_AR8, false);
		SETTEXTVISIBLE(track1_AR9, false);
		SETTEXTVISIBLE(track2_AR9, false);
		SETTEXTVISIBLE(track1_AR10, false);
		SETTEXTVISIBLE(track2_AR10, false);
		SETTEXTVISIBLE(track1_AR11, false);
		SETTEXTVISIBLE(track2_AR11, false);
		SETTEXTVISIBLE(track1_AR12, false);
		SETTEXTVISIBLE(track2_AR12, false);
		SETTEXTVISIBLE(track1_AR13, false);
		SETTEXTVISIBLE(track2_AR13, false);
		SETTEXTVISIBLE(track1_AR14, false);
		SETTEXTVISIBLE(track2_AR14, false);
		SETTEXTVISIBLE(track1_AR15, false);
		SETTEXTVISIBLE(track2_AR15, false);
		SETTEXTVISIBLE(track1_AR16, false);
		SETTEXTVISIBLE(track2_AR16, false);
		SETTEXTVISIBLE(track1_AR17, false);
		SETTEXTVISIBLE(track2_AR17, false);
		SETTEXTVISIBLE(track1_AR18, false);
		SETTEXTVISIBLE(track2_AR18, false);
		SETTEXTVISIBLE(track1_AR19, false);
		SETTEXTVISIBLE(track2_AR19, false);
		SETTEXTVISIBLE(track1_AR20, false);
		SETTEXTVISIBLE(track2_AR20, false);
		SETTEXTVISIBLE(track1_AR0, false);
		SETTEXTVISIBLE(track2_AR0, false);

		// Returns each strip's two tracks and four fills from the B20 strip at the top down to B1.
		// The TOTAL strip follows with its tracks and two fills, for 124 series in all. OBV, the
		// filters, the A and C series, TOTAL and the band levels serve only as inputs and are not
		// returned.
		return new FormulaPackage(new FormulaData[]{track1_AR20, track2_AR20, FILL_AR20_2, FILL_AR20_1, FILL_AR20, FILL_AR20_L,
			          track1_AR19, track2_AR19, FILL_AR19_2, FILL_AR19_1, FILL_AR19, FILL_AR19_L,
			          track1_AR18, track2_AR18, FILL_AR18_2, FILL_AR18_1, FILL_AR18, FILL_AR18_L,
			          track1_AR17, track2_AR17, FILL_AR17_2, FILL_AR17_1, FILL_AR17, FILL_AR17_L,
			          track1_AR16, track2_AR16, FILL_AR16_2, FILL_AR16_1, FILL_AR16, FILL_AR16_L,
			          track1_AR15, track2_AR15, FILL_AR15_2, FILL_AR15_1, FILL_AR15, FILL_AR15_L,
			          track1_AR14, track2_AR14, FILL_AR14_2, FILL_AR14_1, FILL_AR14, FILL_AR14_L,
			          track1_AR13, track2_AR13, FILL_AR13_2, FILL_AR13_1, FILL_AR13, FILL_AR13_L,
			          track1_AR12, track2_AR12, FILL_AR12_2, FILL_AR12_1, FILL_AR12, FILL_AR12_L,
			          track1_AR11, track2_AR11, FILL_AR11_2, FILL_AR11_1, FILL_AR11, FILL_AR11_L,
			          track1_AR10, track2_AR10, FILL_AR10_2, FILL_AR10_1, FILL_AR10, FILL_AR10_L,
			          track1_AR9, track2_AR9, FILL_AR9_2, FILL_AR9_1, FILL_AR9, FILL_AR9_L,
			          track1_AR8, track2_AR8, FILL_AR8_2, FILL_AR8_1, FILL_AR8, FILL_AR8_L,
			          track1_AR7, track2_AR7, FILL_AR7_2, FILL_AR7_1, FILL_AR7, FILL_AR7_L,
			          track1_AR6, track2_AR6, FILL_AR6_2, FILL_AR6_1, FILL_AR6, FILL_AR6_L,
			          track1_AR5, track2_AR5, FILL_AR5_2, FILL_AR5_1, FILL_AR5, FILL_AR5_L,
			          track1_AR4, track2_AR4, FILL_AR4_2, FILL_AR4_1, FILL_AR4, FILL_AR4_L,
			          track1_AR3, track2_AR3, FILL_AR3_2, FILL_AR3_1, FILL_AR3, FILL_AR3_L,
			          track1_AR2, track2_AR2, FILL_AR2_2, FILL_AR2_1, FILL_AR2, FILL_AR2_L,
			          track1_AR1, track2_AR1, FILL_AR1_2, FILL_AR1_1, FILL_AR1, FILL_AR1_L,
			          track1_AR0, track2_AR0, FillBLdot, FillSLdot}, "");
	}

	/// <summary>
	/// Short display name of the formula.
	/// </summary>
	public override string LongName { get { return "Binary";} }
	/// <summary>
	/// Returns an empty description.
	/// </summary>
	public override string Description { get { return ""; } }
}
}
