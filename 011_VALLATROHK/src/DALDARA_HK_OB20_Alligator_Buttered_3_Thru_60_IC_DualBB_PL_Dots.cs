/*
 * Builds a chart overlay from the bar data passed to Run. It draws two volatility bands around
 * lagged typical-price averages, Tenkan, Kijun, Chikou and Senkou lines with shaded regions, and
 * short pivot averages. It also builds eighteen conditional candle series that recolour bars. Run
 * must assign DataProvider before anything else, because every series after it reads H, L, C, OPEN
 * and CLOSE. The public fields supply periods, band widths, the Butterworth displacement and the
 * DALDARA colour mode. Each candle series holds the bar's STOCK value only where its condition
 * holds and NaN elsewhere, so in a given mode at most one of them is non-NaN on a bar.
 */
using System.Linq;
using System.Drawing;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using System.Runtime.CompilerServices;
namespace VALLATRO.HK
{
	/// <summary>
	/// Holds one field per registered parameter. Run reads only these fields and DataProvider, so
	/// repeated calls with the same data and settings build the same series.
	/// </summary>
	[UserCategory("HK")]
	public class DALDARA_HK_OB20_Alligator_Buttered_3_Thru_60_IC_DualBB_PL_Dots: FormulaBase
	{
		// paste from FormulaBase.AddParam();
		public  double BBN2 ;
		/// <summary>
		/// Deviation multiplier for the inner slow band HL2/LL2 only (default 1).
		/// </summary>
		public  double PZ1 ;
		/// <summary>
		/// Deviation multiplier shared by the fast band HL1/LL1 and the outer slow band HL22/LL22.
		/// Because of this, the two are directly comparable in the XX17 and XX19 fills.
		/// </summary>
		public  double PZ2 ;
		/// <summary>
		/// Bar offset given to REF for every Butterworth line. 0 leaves them unshifted, and the
		/// default 3 moves each value three bars.
		/// </summary>
		public  double DISPLACE ;
		/// <summary>
		/// Window for the Tenkan high-low midpoint (default 9).
		/// </summary>
		public  double TENKANPERIOD ;
		/// <summary>
		/// Window for Kijun, the shift of both Senkou lines and the Chikou offset. SenkouB also
		/// uses twice this value, 52 bars by default.
		/// </summary>
		public  double KIJUNPERIOD ;
		/// <summary>
		/// Only compared with 0: 0 turns Chikou into NaN on every bar, and any other value shows
		/// it.
		/// </summary>
		public  double CHIKOU_PLT ;
		/// <summary>
		/// Colour mode tested by exact equality. A value such as 2.5 matches no branch, so every AA
		/// series is NaN and no bar is recoloured.
		/// </summary>
		public  double DALDARA ;
		public  double BBN1 ;

		/// <summary>
		/// Registers the nine parameters, each with its name, default, minimum and maximum given as
		/// strings and typed as DOUBLE.
		/// </summary>
		public DALDARA_HK_OB20_Alligator_Buttered_3_Thru_60_IC_DualBB_PL_Dots()
		{
			// Parameter order here must match the public fields, since the fields are filled by
			// name from these entries. The min and max bound the user input. DALDARA modes 1..20 pick
			// a Butterworth pair, 21 uses the pivots and 22 uses Tenkan/Kijun. Mode 0 leaves every
			// bar uncoloured.
			AddParam( "BBN2", "60", "10", "100", "", FormulaParamType.DOUBLE );
			AddParam( "Pz1", "1", ".8", "3", "", FormulaParamType.DOUBLE );
			AddParam( "Pz2", "2", "1.8", "4", "", FormulaParamType.DOUBLE );
			AddParam( "Displace", "3", "0", "100", "", FormulaParamType.DOUBLE );
			AddParam( "TenkanPeriod", "9", "0", "100", "", FormulaParamType.DOUBLE );
			AddParam( "KijunPeriod", "26", "0", "100", "", FormulaParamType.DOUBLE );
			AddParam( "Chikou_Plt", "0", "0", "1", "", FormulaParamType.DOUBLE );
			AddParam( "DALDARA", "1", "0", "22", "", FormulaParamType.DOUBLE );
			AddParam( "BBN1", "20", "10", "100", "", FormulaParamType.DOUBLE );
		}


		/// <summary>
		/// Builds every series in one pass over the provider. Later series reference earlier ones,
		/// so a series must be declared before anything that uses it.
		/// </summary>
		public override FormulaPackage Run( JalveVel.Edge.Scripting.DataProvider.IDataProvider DP )
		{
			// Must run first: the price series and the MA, STDP, HHV and LLV calls below all work
			// on the data behind DataProvider.
			DataProvider = DP;
			// Typical price (H+L+C)/3 averaged over BBN1 bars, then shifted one bar by REF. With
			// BBN1 20, bar 100 shows the average of bars 80..99, so the current bar never feeds
			// its own centre line.
			var MID1=REF( MA( (H+L+C)/3, BBN1 ), 1 );
			MID1.Name = "MID1";
			MID1.SetAttrs( "Width3,ColorBrown" );
			// The spread uses STDP of the close over BBN1 without the one-bar shift that MID1 has.
			// With MID1 100, PZ2 2 and STDP 1.5, HL1 is 103 and LL1 is 97.
			var HL1=MID1 +PZ2* STDP( CLOSE, BBN1 );
			HL1.Name = "HL1";
			HL1.SetAttrs( "Width2,ColorDarkOrange" );
			var LL1=MID1 -PZ2* STDP( CLOSE, BBN1 );
			LL1.Name = "LL1";
			LL1.SetAttrs( "Width2,ColorDarkOrange" );
			// Slow centre line built the same way over BBN2 bars. It carries two band pairs,
			// HL2/LL2 at PZ1 deviations and HL22/LL22 at PZ2 deviations.
			var MID2=REF( MA( (H+L+C)/3, BBN2 ), 1 );
			MID2.Name = "MID2";
			MID2.SetAttrs( "Width3,ColorBlue" );
			var HL2=MID2 +PZ1* STDP( CLOSE, BBN2 );
			HL2.Name = "HL2";
			HL2.SetAttrs( "Width2,ColorBlack" );
			var LL2=MID2 -PZ1* STDP( CLOSE, BBN2 );
			LL2.Name = "LL2";
			LL2.SetAttrs( "Width2,ColorBlack" );
			var HL22=MID2 +PZ2* STDP( CLOSE, BBN2 );
			HL22.Name = "HL22";
			HL22.SetAttrs( "Width2,ColorBlack" );
			var LL22=MID2 -PZ2* STDP( CLOSE, BBN2 );
			LL22.Name = "LL22";
			LL22.SetAttrs( "Width2,ColorBlack" );

			// Turns off the value text for the band lines; the lines themselves are still returned
			// and drawn.
			SETTEXTVISIBLE( MID1, false );
			SETTEXTVISIBLE( HL1, false );
			SETTEXTVISIBLE( LL1, false );
			
			SETTEXTVISIBLE( MID2, false );
			SETTEXTVISIBLE( HL2, false );
			SETTEXTVISIBLE( LL2, false );
			SETTEXTVISIBLE( HL22, false );
			SETTEXTVISIBLE( LL22, false );
			// Shades between the fast upper band and the outer slow upper band only on bars where
			// HL1 is above HL22. That marks where short-term volatility pushes past the slow
			// envelope.
			var XX17=FILLRGN( ( HL1>HL22 ), HL1, HL22 ); //PANEL
			XX17.SetAttrs( "Brush#45A9A9A9" ); //PANEL

			// Mirror of XX17 on the lower side: shades only where LL1 drops below LL22.
			var XX19=FILLRGN( ( LL1<LL22 ), LL1, LL22 );//PANEL
			XX19.SetAttrs( "Brush#45A9A9A9" );//PANEL

			// Midpoint of the highest high and lowest low over TENKANPERIOD bars. A window high of
			// 110 and low of 100 gives 105.
			var Tenkan=(HHV(H,TENKANPERIOD)+LLV(L,TENKANPERIOD))/2; //PANEL
			Tenkan.Name = "Tenkan";
			Tenkan.SetAttrs( "ColorCyan" );

			var Kijun=(HHV(H,KIJUNPERIOD)+LLV(L,KIJUNPERIOD))/2; //PANEL
			Kijun.Name = "Kijun";
			Kijun.SetAttrs( "ColorMagenta" );

			// Casting the bool to FormulaData gives IF the same condition on every bar, so Chikou
			// is either all NaN or the whole shifted close. Its negative offset shifts the close
			// the opposite way from the positive KIJUNPERIOD shift used for the Senkou lines.
			var Chikou=IF((FormulaData)(CHIKOU_PLT==0), double.NaN, REF(C,-KIJUNPERIOD) ); //PANEL
			Chikou.Name = "Chikou";
			Chikou.SetAttrs( "ColorBlack" );

			// Lower and upper of Tenkan and Kijun per bar. They form the channel that mode 22 and
			// the KXX28/KXX29 fills test against.
			var MnTK=MIN( Tenkan, Kijun ); //PANEL
			MnTK.Name = "MnTK";
			var MxTK=MAX( Tenkan, Kijun ); //PANEL
			MxTK.Name = "MxTK";
			(Tenkan>=Kijun).Name = "BLTK"; //PANEL1
			(Tenkan<Kijun).Name = "BRTK"; // PANEl1

			// Averages Tenkan and Kijun, then shows on each bar the value computed KIJUNPERIOD
			// bars earlier. With the default 26, bar 126 shows the average from bar 100.
			var SenkouA=REF( (Tenkan+Kijun)/2, KIJUNPERIOD ); //PANEL0
			SenkouA.Name = "SenkouA";
			SenkouA.SetAttrs( "colorBlue" );

			// High-low midpoint over twice KIJUNPERIOD, with the same KIJUNPERIOD shift as
			// SenkouA, so the two Senkou lines stay aligned bar for bar.
			var SenkouB=REF( (HHV(H, 2*KIJUNPERIOD)+LLV(L, 2*KIJUNPERIOD))/2, KIJUNPERIOD ); //PANEL0
			SenkouB.Name = "SenkouB";
			SenkouB.SetAttrs( "Colorred" );
			// Lower and upper edges of the cloud formed by the two Senkou lines, used only by the
			// fills below.
			var MnSAB=MIN( SenkouA, SenkouB ); //PANEL
			MnSAB.Name = "MnSAB";
			var MxSAB=MAX( SenkouA, SenkouB ); //PANEL
			MxSAB.Name = "MxSAB";
			(SenkouA>=SenkouB).Name = "BLSAB";//PANEl1
			(SenkouA<SenkouB).Name = "BRSAB";//PANEl1

			// Shades only where even the lower of Tenkan/Kijun is above the upper cloud edge,
			// meaning both lines clear the whole cloud. KXX29 is the mirror case, where both lines
			// sit below the cloud.
			var KXX28=FILLRGN( ( MnTK>MxSAB ), MnTK, MxSAB );//PANEL
			KXX28.SetAttrs( "Brush#307FFF00" );
			var KXX29=FILLRGN( ( MxTK<MnSAB ), MxTK, MnSAB );//PANEL
			KXX29.SetAttrs( "Brush#30F4A460" );

			// Two fills split the cloud by which Senkou line is on top, each with its own brush,
			// so the shading changes at every crossing. On bars where the lines are equal, neither
			// condition holds and nothing is shaded.
			var KXX30=FILLRGN(  ( SenkouA>SenkouB ), SenkouA, SenkouB );//PANEL
			KXX30.SetAttrs( "Brush#300000FF" );
			var KXX31=FILLRGN(  ( SenkouB>SenkouA ), SenkouA, SenkouB );//PANEL
			KXX31.SetAttrs( "Brush#30FF0000" );

			// Same split applied to Tenkan and Kijun; equal values leave the bar unshaded.
			var KXX32=FILLRGN(  ( Tenkan>Kijun ), Tenkan, Kijun );//PANEL
			KXX32.SetAttrs( "Brush#3500FFFF" );
			var KXX33=FILLRGN(  ( Kijun>Tenkan ), Tenkan, Kijun );//PANEL
			KXX33.SetAttrs( "Brush#30FF00FF" );

			SETTEXTVISIBLE( Tenkan, false);
			SETTEXTVISIBLE( Kijun, false); // ONLY COLORS PANEL!
			SETTEXTVISIBLE( Chikou, false); // DO NOT DISPLAY X SCALE!
			SETTEXTVISIBLE( SenkouA, false );
			SETTEXTVISIBLE( SenkouB, false );

			// Three-bar typical-price average shifted one bar. Its series name is DD, so anything
			// that looks series up by name must use DD, not PLT.
			var PLT=REF( MA( (H+L+C)/3, 3 ), 1 );
			PLT.Name = "DD";
			PLT.SetAttrs( "Width2,ColorDarkGreen" );

			// PLT one more bar back. Together PLT and PLT1 hold the last two values of the short
			// average, and their order shows whether it rose or fell.
			var PLT1=REF( PLT, 1);
			PLT1.Name = "DD1";
			PLT1.SetAttrs( "Width2,ColorDarkGreen" );

			// Fifteen-bar typical-price average, one bar back, named WD. It is only drawn; no
			// condition reads it.
			var PLWK=REF( MA( (H+L+C)/3, 15 ), 1 );
			PLWK.Name = "WD";
			PLWK.SetAttrs( "Width3,ColorRed" );

			// Upper and lower of the two pivot values. With PLT 101 and PLT1 99, PLmx is 101 and
			// PLmn is 99, so in mode 21 a close of 100 lands in the middle case (AA11/AA12).
			var PLmx=MAX( PLT, PLT1 );
			PLmx.Name = "PLmx";
			var PLmn=MIN( PLT, PLT1 );
			PLmn.Name = "PLmn";

			SETTEXTVISIBLE( PLT, false);
			SETTEXTVISIBLE( PLT1, false);
			SETTEXTVISIBLE( PLWK, false);

			// Shades between the two pivot lines with one brush while the short average rises (PLT
			// above PLT1) and another while it falls. Equal values leave the bar unshaded.
			var KXX90=FILLRGN(  ( PLT>PLT1 ), PLT, PLT1 ); //PANEL
			KXX90.SetAttrs( "Brush#5000FF00" );
			var KXX91=FILLRGN(  ( PLT<PLT1 ), PLT, PLT1 ); //PANEL
			KXX91.SetAttrs( "Brush#80008000" );

			// Twenty-two two-pole Butterworth filters of the open-close midpoint, with arguments
			// 3, 6, ..., 66 in steps of 3, each shifted by DISPLACE. Each CP2 code compares
			// neighbours in this list, so inserting or reordering a line shifts which periods
			// every DALDARA mode compares.
			var Butt1=REF(BUTTERWORTHFILTER_2POLE( ( OPEN+CLOSE )/2,(3)),DISPLACE);
			Butt1.Name = "Butt1";
			var Butt2=REF(BUTTERWORTHFILTER_2POLE( ( OPEN+CLOSE )/2,(6)),DISPLACE);
			Butt2.Name = "Butt2";
			var Butt3=REF(BUTTERWORTHFILTER_2POLE( ( OPEN+CLOSE )/2,(9)),DISPLACE);
			Butt3.Name = "Butt3";
			var Butt4=REF(BUTTERWORTHFILTER_2POLE( ( OPEN+CLOSE )/2,(12)),DISPLACE);
			Butt4.Name = "Butt4";
			var Butt5=REF(BUTTERWORTHFILTER_2POLE( ( OPEN+CLOSE )/2,(15)),DISPLACE);
			Butt5.Name = "Butt5";
			var Butt6=REF(BUTTERWORTHFILTER_2POLE( ( OPEN+CLOSE )/2,(18)),DISPLACE);
			Butt6.Name = "Butt6";
			var Butt7=REF(BUTTERWORTHFILTER_2POLE( ( OPEN+CLOSE )/2,(21)),DISPLACE);
			Butt7.Name = "Butt7";
			var Butt8=REF(BUTTERWORTHFILTER_2POLE( ( OPEN+CLOSE )/2,(24)),DISPLACE);
			Butt8.Name = "Butt8";
			var Butt9=REF(BUTTERWORTHFILTER_2POLE( ( OPEN+CLOSE )/2,(27)),DISPLACE);
			Butt9.Name = "Butt9";
			var Butt10=REF(BUTTERWORTHFILTER_2POLE( ( OPEN+CLOSE )/2,(30)),DISPLACE);
			Butt10.Name = "Butt10";
			var Butt11=REF(BUTTERWORTHFILTER_2POLE( ( OPEN+CLOSE )/2,(33)),DISPLACE);
			Butt11.Name = "Butt11";
			var Butt12=REF(BUTTERWORTHFILTER_2POLE( ( OPEN+CLOSE )/2,(36)),DISPLACE);
			Butt12.Name = "Butt12";
			var Butt13=REF(BUTTERWORTHFILTER_2POLE( ( OPEN+CLOSE )/2,(39)),DISPLACE);
			Butt13.Name = "Butt13";
			var Butt14=REF(BUTTERWORTHFILTER_2POLE( ( OPEN+CLOSE )/2,(42)),DISPLACE);
			Butt14.Name = "Butt14";
			var Butt15=REF(BUTTERWORTHFILTER_2POLE( ( OPEN+CLOSE )/2,(45)),DISPLACE);
			Butt15.Name = "Butt15";
			var Butt16=REF(BUTTERWORTHFILTER_2POLE( ( OPEN+CLOSE )/2,(48)),DISPLACE);
			Butt16.Name = "Butt16";
			var Butt17=REF(BUTTERWORTHFILTER_2POLE( ( OPEN+CLOSE )/2,(51)),DISPLACE);
			Butt17.Name = "Butt17";
			var Butt18=REF(BUTTERWORTHFILTER_2POLE( ( OPEN+CLOSE )/2,(54)),DISPLACE);
			Butt18.Name = "Butt18";
			var Butt19=REF(BUTTERWORTHFILTER_2POLE( ( OPEN+CLOSE )/2,(57)),DISPLACE);
			Butt19.Name = "Butt19";
			var Butt20=REF(BUTTERWORTHFILTER_2POLE( ( OPEN+CLOSE )/2,(60)),DISPLACE);
			Butt20.Name = "Butt20";
			var Butt21=REF(BUTTERWORTHFILTER_2POLE( ( OPEN+CLOSE )/2,(63)),DISPLACE);
			Butt21.Name = "Butt21";
			var Butt22=REF(BUTTERWORTHFILTER_2POLE( ( OPEN+CLOSE )/2,(66)),DISPLACE);
			Butt22.Name = "Butt22";

			// Each CP2 code ranks the close against two adjacent Butterworth lines. The code is 1
			// when the close is at or above the higher line, 3 when it is at or below the lower
			// line, and 2 when it is strictly between them. A close equal to both lines counts as
			// 1, because the first test wins. Butt22 (period 66) is computed but no CP2 code uses
			// it, so DALDARA tops out at 20 pairs.
			var CP2a=IF( CLOSE >= MAX(Butt1, Butt2), 1, IF(CLOSE <= MIN(Butt1, Butt2), 3, 2));
			CP2a.Name = "CP2a";
			var CP2b=IF( CLOSE >= MAX(Butt2, Butt3), 1, IF(CLOSE <= MIN(Butt2, Butt3), 3, 2));
			CP2b.Name = "CP2b";
			var CP2c=IF( CLOSE >= MAX(Butt3, Butt4), 1, IF(CLOSE <= MIN(Butt3, Butt4), 3, 2));
			CP2c.Name = "CP2c";
			var CP2d=IF( CLOSE >= MAX(Butt4, Butt5), 1, IF(CLOSE <= MIN(Butt4, Butt5), 3, 2));
			CP2d.Name = "CP2d";
			var CP2e=IF( CLOSE >= MAX(Butt5, Butt6), 1, IF(CLOSE <= MIN(Butt5, Butt6), 3, 2));
			CP2e.Name = "CP2e";
			var CP2f=IF( CLOSE >= MAX(Butt6, Butt7), 1, IF(CLOSE <= MIN(Butt6, Butt7), 3, 2));
			CP2f.Name = "CP2f";
			var CP2g=IF( CLOSE >= MAX(Butt7, Butt8), 1, IF(CLOSE <= MIN(Butt7, Butt8), 3, 2));
			CP2g.Name = "CP2g";
			var CP2h=IF( CLOSE >= MAX(Butt8, Butt9), 1, IF(CLOSE <= MIN(Butt8, Butt9), 3, 2));
			CP2h.Name = "CP2h";
			var CP2i=IF( CLOSE >= MAX(Butt9, Butt10), 1, IF(CLOSE <= MIN(Butt9, Butt10), 3, 2));
			CP2i.Name = "CP2i";
			var CP2j=IF( CLOSE >= MAX(Butt10, Butt11), 1, IF(CLOSE <= MIN(Butt10, Butt11), 3, 2));
			CP2j.Name = "CP2j";
			var CP2k=IF( CLOSE >= MAX(Butt11, Butt12), 1, IF(CLOSE <= MIN(Butt11, Butt12), 3, 2));
			CP2k.Name = "CP2k";
			var CP2l=IF( CLOSE >= MAX(Butt12, Butt13), 1, IF(CLOSE <= MIN(Butt12, Butt13), 3, 2));
			CP2l.Name = "CP2l";
			var CP2m=IF( CLOSE >= MAX(Butt13, Butt14), 1, IF(CLOSE <= MIN(Butt13, Butt14), 3, 2));
			CP2m.Name = "CP2m";
			var CP2n=IF( CLOSE >= MAX(Butt14, Butt15), 1, IF(CLOSE <= MIN(Butt14, Butt15), 3, 2));
			CP2n.Name = "CP2n";
			var CP2o=IF( CLOSE >= MAX(Butt15, Butt16), 1, IF(CLOSE <= MIN(Butt15, Butt16), 3, 2));
			CP2o.Name = "CP2o";
			var CP2p=IF( CLOSE >= MAX(Butt16, Butt17), 1, IF(CLOSE <= MIN(Butt16, Butt17), 3, 2));
			CP2p.Name = "CP2p";
			var CP2q=IF( CLOSE >= MAX(Butt17, Butt18), 1, IF(CLOSE <= MIN(Butt17, Butt18), 3, 2));
			CP2q.Name = "CP2q";
			var CP2r=IF( CLOSE >= MAX(Butt18, Butt19), 1, IF(CLOSE <= MIN(Butt18, Butt19), 3, 2));
			CP2r.Name = "CP2r";
			var CP2s=IF( CLOSE >= MAX(Butt19, Butt20), 1, IF(CLOSE <= MIN(Butt19, Butt20), 3, 2));
			CP2s.Name = "CP2s";
			// The last code pairs Butt20 and Butt21, so mode 20 compares the lines built with 60
			// and 63.
			var CP2t=IF( CLOSE >= MAX(Butt20, Butt21), 1, IF(CLOSE <= MIN(Butt20, Butt21), 3, 2));
			CP2t.Name = "CP2t";
			// An unchanged close counts as up. On every bar where both closes are numbers, exactly
			// one of Closeup and CloseDn holds; a NaN in either close makes both false.
			var Closeup=CLOSE>=REF(CLOSE,1);
			Closeup.Name = "Closeup";
			var CloseDn=CLOSE<REF(CLOSE,1);
			CloseDn.Name = "CloseDn";

			// Colour mode 1..20 picks one adjacent pair of Butterworth lines. For example DALDARA 3
			// uses CP2c, the pair with periods 9 and 12. Only one branch can be true on a bar. A
			// bar gets this series' STOCK value when its close is at or below both lines of the
			// pair (code 3) and it did not close lower than the bar before. Any other DALDARA value
			// gives NaN here, so the bar is drawn by no series from this group.
			var AA1=IF((FormulaData)(DALDARA==1) & CP2a==3 & Closeup, STOCK, IF((FormulaData)(DALDARA==2) & CP2b==3 & Closeup, STOCK, IF((FormulaData)(DALDARA==3) & CP2c==3 & Closeup, STOCK, IF((FormulaData)(DALDARA==4) & CP2d==3 & Closeup, STOCK, IF((FormulaData)(DALDARA==5) & CP2e==3 & Closeup, STOCK, IF((FormulaData)(DALDARA==6) & CP2f==3 & Closeup, STOCK, IF((FormulaData)(DALDARA==7) & CP2g==3 & Closeup, STOCK, IF((FormulaData)(DALDARA==8) & CP2h==3 & Closeup, STOCK, IF((FormulaData)(DALDARA==9) & CP2i==3 & Closeup, STOCK, IF((FormulaData)(DALDARA==10) & CP2j==3 & Closeup, STOCK, IF((FormulaData)(DALDARA==11) & CP2k==3 & Closeup, STOCK, IF((FormulaData)(DALDARA==12) & CP2l==3 & Closeup, STOCK, IF((FormulaData)(DALDARA==13) & CP2m==3 & Closeup, STOCK, IF((FormulaData)(DALDARA==14) & CP2n==3 & Closeup, STOCK, IF((FormulaData)(DALDARA==15) & CP2o==3 & Closeup, STOCK, IF((FormulaData)(DALDARA==16) & CP2p==3 & Closeup, STOCK, IF((FormulaData)(DALDARA==17) & CP2q==3 & Closeup, STOCK, IF((FormulaData)(DALDARA==18) & CP2r==3 & Closeup, STOCK, IF((FormulaData)(DALDARA==19) & CP2s==3 & Closeup, STOCK, IF((FormulaData)(DALDARA==20) & CP2t==3 & Closeup, STOCK, double.NaN))))))))))))))))))));
			AA1.Name = "AA1";
			// AA1 and AA2 share the DarkRed pen and differ only in brush, White versus DarkRed.
			// Bars whose close is at or below both lines of the pair are therefore told apart by
			// fill for up and down closes.
			AA1.SetAttrs( "width2,MONOSTOCK,BRUSHWhite,COLORDarkRed" );
			
			// Same chain as AA1 with CloseDn. Every CP2 code is 1, 2 or 3, so as long as AA1..AA6
			// test the same CP2 series for each mode, exactly one of the six holds STOCK in modes
			// 1..20 on a bar with two numeric closes.
			var AA2=IF((FormulaData)(DALDARA==1) & CP2a==3 & CloseDn, STOCK, IF((FormulaData)(DALDARA==2) & CP2b==3 & CloseDn, STOCK, IF((FormulaData)(DALDARA==3) & CP2c==3 & CloseDn, STOCK, IF((FormulaData)(DALDARA==4) & CP2d==3 & CloseDn, STOCK, IF((FormulaData)(DALDARA==5) & CP2e==3 & CloseDn, STOCK, IF((FormulaData)(DALDARA==6) & CP2f==3 & CloseDn, STOCK, IF((FormulaData)(DALDARA==7) & CP2g==3 & CloseDn, STOCK, IF((FormulaData)(DALDARA==8) & CP2h==3 & CloseDn, STOCK, IF((FormulaData)(DALDARA==9) & CP2i==3 & CloseDn, STOCK, IF((FormulaData)(DALDARA==10) & CP2j==3 & CloseDn, STOCK, IF((FormulaData)(DALDARA==11) & CP2k==3 & CloseDn, STOCK, IF((FormulaData)(DALDARA==12) & CP2l==3 & CloseDn, STOCK, IF((FormulaData)(DALDARA==13) & CP2m==3 & CloseDn, STOCK, IF((FormulaData)(DALDARA==14) & CP2n==3 & CloseDn, STOCK, IF((FormulaData)(DALDARA==15) & CP2o==3 & CloseDn, STOCK, IF((FormulaData)(DALDARA==16) & CP2p==3 & CloseDn, STOCK, IF((FormulaData)(DALDARA==17) & CP2q==3 & CloseDn, STOCK, IF((FormulaData)(DALDARA==18) & CP2r==3 & CloseDn, STOCK, IF((FormulaData)(DALDARA==19) & CP2s==3 & CloseDn, STOCK, IF((FormulaData)(DALDARA==20) & CP2t==3 & CloseDn, STOCK, double.NaN))))))))))))))))))));
			AA2.Name = "AA2";
			AA2.SetAttrs( "width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed" );
			
			// Code 2 means the close is strictly between the pair. These bars get the Gold pen,
			// with a white brush for up closes here and a gold brush for down closes in AA4.
			var AA3=IF((FormulaData)(DALDARA==1) & CP2a==2 & Closeup, STOCK, IF((FormulaData)(DALDARA==2) & CP2b==2 & Closeup, STOCK, IF((FormulaData)(DALDARA==3) & CP2c==2 & Closeup, STOCK, IF((FormulaData)(DALDARA==4) & CP2d==2 & Closeup, STOCK, IF((FormulaData)(DALDARA==5) & CP2e==2 & Closeup, STOCK, IF((FormulaData)(DALDARA==6) & CP2f==2 & Closeup, STOCK, IF((FormulaData)(DALDARA==7) & CP2g==2 & Closeup, STOCK, IF((FormulaData)(DALDARA==8) & CP2h==2 & Closeup, STOCK, IF((FormulaData)(DALDARA==9) & CP2i==2 & Closeup, STOCK, IF((FormulaData)(DALDARA==10) & CP2j==2 & Closeup, STOCK, IF((FormulaData)(DALDARA==11) & CP2k==2 & Closeup, STOCK, IF((FormulaData)(DALDARA==12) & CP2l==2 & Closeup, STOCK, IF((FormulaData)(DALDARA==13) & CP2m==2 & Closeup, STOCK, IF((FormulaData)(DALDARA==14) & CP2n==2 & Closeup, STOCK, IF((FormulaData)(DALDARA==15) & CP2o==2 & Closeup, STOCK, IF((FormulaData)(DALDARA==16) & CP2p==2 & Closeup, STOCK, IF((FormulaData)(DALDARA==17) & CP2q==2 & Closeup, STOCK, IF((FormulaData)(DALDARA==18) & CP2r==2 & Closeup, STOCK, IF((FormulaData)(DALDARA==19) & CP2s==2 & Closeup, STOCK, IF((FormulaData)(DALDARA==20) & CP2t==2 & Closeup, STOCK, double.NaN))))))))))))))))))));
			AA3.Name = "AA3";
			AA3.SetAttrs( "width2,MONOSTOCK,BRUSHWhite,COLORGold" );
			
			var AA4=IF((FormulaData)(DALDARA==1) & CP2a==2 & CloseDn, STOCK, IF((FormulaData)(DALDARA==2) & CP2b==2 & CloseDn, STOCK, IF((FormulaData)(DALDARA==3) & CP2c==2 & CloseDn, STOCK, IF((FormulaData)(DALDARA==4) & CP2d==2 & CloseDn, STOCK, IF((FormulaData)(DALDARA==5) & CP2e==2 & CloseDn, STOCK, IF((FormulaData)(DALDARA==6) & CP2f==2 & CloseDn, STOCK, IF((FormulaData)(DALDARA==7) & CP2g==2 & CloseDn, STOCK, IF((FormulaData)(DALDARA==8) & CP2h==2 & CloseDn, STOCK, IF((FormulaData)(DALDARA==9) & CP2i==2 & CloseDn, STOCK, IF((FormulaData)(DALDARA==10) & CP2j==2 & CloseDn, STOCK, IF((FormulaData)(DALDARA==11) & CP2k==2 & CloseDn, STOCK, IF((FormulaData)(DALDARA==12) & CP2l==2 & CloseDn, STOCK, IF((FormulaData)(DALDARA==13) & CP2m==2 & CloseDn, STOCK, IF((FormulaData)(DALDARA==14) & CP2n==2 & CloseDn, STOCK, IF((FormulaData)(DALDARA==15) & CP2o==2 & CloseDn, STOCK, IF((FormulaData)(DALDARA==16) & CP2p==2 & CloseDn, STOCK, IF((FormulaData)(DALDARA==17) & CP2q==2 & CloseDn, STOCK, IF((FormulaData)(DALDARA==18) & CP2r==2 & CloseDn, STOCK, IF((FormulaData)(DALDARA==19) & CP2s==2 & CloseDn, STOCK, IF((FormulaData)(DALDARA==20) & CP2t==2 & CloseDn, STOCK, double.NaN))))))))))))))))))));
			AA4.Name = "AA4";
			AA4.SetAttrs( "width2,MONOSTOCK,BRUSHGold,COLORGold" );
			
			// Code 1 means the close is at or above both lines, drawn with the Blue pen. For
			// example, in mode 1 with Butt1 101, Butt2 99 and a close of 102 after 100, CP2a is 1
			// and Closeup holds, so only AA5 carries STOCK.
			var AA5=IF((FormulaData)(DALDARA==1) & CP2a==1 & Closeup, STOCK, IF((FormulaData)(DALDARA==2) & CP2b==1 & Closeup, STOCK, IF((FormulaData)(DALDARA==3) & CP2c==1 & Closeup, STOCK, IF((FormulaData)(DALDARA==4) & CP2d==1 & Closeup, STOCK, IF((FormulaData)(DALDARA==5) & CP2e==1 & Closeup, STOCK, IF((FormulaData)(DALDARA==6) & CP2f==1 & Closeup, STOCK, IF((FormulaData)(DALDARA==7) & CP2g==1 & Closeup, STOCK, IF((FormulaData)(DALDARA==8) & CP2h==1 & Closeup, STOCK, IF((FormulaData)(DALDARA==9) & CP2i==1 & Closeup, STOCK, IF((FormulaData)(DALDARA==10) & CP2j==1 & Closeup, STOCK, IF((FormulaData)(DALDARA==11) & CP2k==1 & Closeup, STOCK, IF((FormulaData)(DALDARA==12) & CP2l==1 & Closeup, STOCK, IF((FormulaData)(DALDARA==13) & CP2m==1 & Closeup, STOCK, IF((FormulaData)(DALDARA==14) & CP2n==1 & Closeup, STOCK, IF((FormulaData)(DALDARA==15) & CP2o==1 & Closeup, STOCK, IF((FormulaData)(DALDARA==16) & CP2p==1 & Closeup, STOCK, IF((FormulaData)(DALDARA==17) & CP2q==1 & Closeup, STOCK, IF((FormulaData)(DALDARA==18) & CP2r==1 & Closeup, STOCK, IF((FormulaData)(DALDARA==19) & CP2s==1 & Closeup, STOCK, IF((FormulaData)(DALDARA==20) & CP2t==1 & Closeup, STOCK, double.NaN))))))))))))))))))));
			AA5.Name = "AA5";
			AA5.SetAttrs( "width2,MONOSTOCK,BRUSHWhite,COLORBlue" );
			
			var AA6=IF((FormulaData)(DALDARA==1) & CP2a==1 & CloseDn, STOCK, IF((FormulaData)(DALDARA==2) & CP2b==1 & CloseDn, STOCK, IF((FormulaData)(DALDARA==3) & CP2c==1 & CloseDn, STOCK, IF((FormulaData)(DALDARA==4) & CP2d==1 & CloseDn, STOCK, IF((FormulaData)(DALDARA==5) & CP2e==1 & CloseDn, STOCK, IF((FormulaData)(DALDARA==6) & CP2f==1 & CloseDn, STOCK, IF((FormulaData)(DALDARA==7) & CP2g==1 & CloseDn, STOCK, IF((FormulaData)(DALDARA==8) & CP2h==1 & CloseDn, STOCK, IF((FormulaData)(DALDARA==9) & CP2i==1 & CloseDn, STOCK, IF((FormulaData)(DALDARA==10) & CP2j==1 & CloseDn, STOCK, IF((FormulaData)(DALDARA==11) & CP2k==1 & CloseDn, STOCK, IF((FormulaData)(DALDARA==12) & CP2l==1 & CloseDn, STOCK, IF((FormulaData)(DALDARA==13) & CP2m==1 & CloseDn, STOCK, IF((FormulaData)(DALDARA==14) & CP2n==1 & CloseDn, STOCK, IF((FormulaData)(DALDARA==15) & CP2o==1 & CloseDn, STOCK, IF((FormulaData)(DALDARA==16) & CP2p==1 & CloseDn, STOCK, IF((FormulaData)(DALDARA==17) & CP2q==1 & CloseDn, STOCK, IF((FormulaData)(DALDARA==18) & CP2r==1 & CloseDn, STOCK, IF((FormulaData)(DALDARA==19) & CP2s==1 & CloseDn, STOCK, IF((FormulaData)(DALDARA==20) & CP2t==1 & CloseDn, STOCK, double.NaN))))))))))))))))))));
			AA6.Name = "AA6";
			AA6.SetAttrs( "width2,MONOSTOCK,BRUSHBlue,COLORBlue" );

			// Mode 21 colours against the pivot pair: red below PLmn, blue at or above PLmx, gold
			// strictly between. Each case uses a white brush on up closes and a solid brush on
			// down closes. Since PLmn never exceeds PLmx, the three price tests never overlap.
			var AA7=IF((FormulaData)(DALDARA==21) & CLOSE<PLmn & Closeup, STOCK, double.NaN);
			AA7.Name = "AA7";
			AA7.SetAttrs( "width2,MONOSTOCK,BRUSHWhite,COLORRed" );
			var AA8=IF((FormulaData)(DALDARA==21) & CLOSE<PLmn & CloseDn, STOCK, double.NaN);
			AA8.Name = "AA8";
			AA8.SetAttrs( "width2,MONOSTOCK,BRUSHRed,COLORRed" );

			var AA9=IF((FormulaData)(DALDARA==21) & CLOSE>=PLmx & Closeup, STOCK, double.NaN);
			AA9.Name = "AA9";
			AA9.SetAttrs( "width2,MONOSTOCK,BRUSHWhite,COLORBlue" );
			var AA10=IF((FormulaData)(DALDARA==21) & CLOSE>=PLmx & CloseDn, STOCK, double.NaN);
			AA10.Name = "AA10";
			AA10.SetAttrs( "width2,MONOSTOCK,BRUSHBlue,COLORBlue" );

			var AA11=IF((FormulaData)(DALDARA==21) & CLOSE>PLmn & CLOSE<PLmx & Closeup, STOCK, double.NaN);
			AA11.Name = "AA11";
			AA11.SetAttrs( "width2,MONOSTOCK,BRUSHWhite,COLORGold" );
			var AA12=IF((FormulaData)(DALDARA==21) & CLOSE>PLmn & CLOSE<PLmx & CloseDn, STOCK, double.NaN);
			AA12.Name = "AA12";
			AA12.SetAttrs( "width2,MONOSTOCK,BRUSHGold,COLORGold" );


			// Mode 22 repeats the mode 21 scheme with MnTK and MxTK in place of the pivot pair.
			// With Tenkan 105 and Kijun 100, a close of 103 is between them and lands in AA17 or
			// AA18 depending on the previous close.
			var AA13=IF((FormulaData)(DALDARA==22) & CLOSE<MnTK & Closeup, STOCK, double.NaN);
			AA13.Name = "AA13";
			AA13.SetAttrs( "width2,MONOSTOCK,BRUSHWhite,COLORRed" );
			var AA14=IF((FormulaData)(DALDARA==22) & CLOSE<MnTK & CloseDn, STOCK, double.NaN);
			AA14.Name = "AA14";
			AA14.SetAttrs( "width2,MONOSTOCK,BRUSHRed,COLORRed" );

			var AA15=IF((FormulaData)(DALDARA==22) & CLOSE>=MxTK & Closeup, STOCK, double.NaN);
			AA15.Name = "AA15";
			AA15.SetAttrs( "width2,MONOSTOCK,BRUSHWhite,COLORBlue" );
			var AA16=IF((FormulaData)(DALDARA==22) & CLOSE>=MxTK & CloseDn, STOCK, double.NaN);
			AA16.Name = "AA16";
			AA16.SetAttrs( "width2,MONOSTOCK,BRUSHBlue,COLORBlue" );

			var AA17=IF((FormulaData)(DALDARA==22) & CLOSE>MnTK & CLOSE<MxTK & Closeup, STOCK, double.NaN);
			AA17.Name = "AA17";
			AA17.SetAttrs( "width2,MONOSTOCK,BRUSHWhite,COLORGold" );
			var AA18=IF((FormulaData)(DALDARA==22) & CLOSE>MnTK & CLOSE<MxTK & CloseDn, STOCK, double.NaN);
			AA18.Name = "AA18";
			AA18.SetAttrs( "width2,MONOSTOCK,BRUSHGold,COLORGold" );

			// Hides value text for every candle series, so recolouring adds no labels.
			SETTEXTVISIBLE( AA1, false );
			SETTEXTVISIBLE( AA2, false );
			SETTEXTVISIBLE( AA3, false );
			SETTEXTVISIBLE( AA4, false );
			SETTEXTVISIBLE( AA5, false );
			SETTEXTVISIBLE( AA6, false );

			SETTEXTVISIBLE( AA7, false );
			SETTEXTVISIBLE( AA8, false );
			SETTEXTVISIBLE( AA9, false );
			SETTEXTVISIBLE( AA10, false );
			SETTEXTVISIBLE( AA11, false );
			SETTEXTVISIBLE( AA12, false );

			SETTEXTVISIBLE( AA13, false );
			SETTEXTVISIBLE( AA14, false );
			SETTEXTVISIBLE( AA15, false );
			SETTEXTVISIBLE( AA16, false );
			SETTEXTVISIBLE( AA17, false );
			SETTEXTVISIBLE( AA18, false );


			// Returns 44 series: the band lines, fills, Ichimoku lines, pivot lines and AA1..AA18.
			// MnTK, MxTK, MnSAB, MxSAB, PLmx, PLmn, Closeup, CloseDn, the Butterworth lines and
			// the CP2 codes only feed other series and are not returned.
			return new FormulaPackage( new FormulaData[]{MID1,HL1,LL1 ,MID2,HL2,LL2,HL22,LL22,
						XX17,XX19, Tenkan,Kijun,Chikou,SenkouA,SenkouB, KXX28,KXX29, KXX30,KXX31, KXX32,KXX33, PLT, PLT1, PLWK, KXX90,KXX91,		
						AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16,AA17,AA18}, "");
		}

		/// <summary>
		/// Returns a fixed display name that does not depend on the parameters.
		/// </summary>
		public override string LongName
		{
			get
			{
				return "Clouds";
			}
		}

		/// <summary>
		/// Returns an empty description string.
		/// </summary>
		public override string Description
		{
			get
			{
				return "";
			}
		}
	} // end class
} //end of namespace
