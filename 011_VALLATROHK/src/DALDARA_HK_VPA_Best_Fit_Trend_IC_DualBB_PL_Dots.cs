/*
 * Builds a price-chart indicator that overlays two standard-deviation bands around moving averages
 * of the typical price, an Ichimoku set with shaded cloud regions, a short pair of lagged
 * averages, and a trend score, then colours each price bar by one of several modes. The
 * constructor registers eight tunable parameters, and Run reads prices from the data provider and
 * builds every series in one pass, each from series built before it. Run returns the plotted
 * lines, fills and bar-colouring series together as one FormulaPackage, and LongName supplies the
 * display name.
 */
using JalveVel.Edge.Scripting;
using System.Runtime.CompilerServices;
namespace VALLATRO.HK
{
	[JalveVel.Edge.UserCategory("HK")]
	public class DALDARA_HK_VPA_Best_Fit_Trend_IC_DualBB_PL_Dots : FormulaBase
	{
		/// <summary>
		/// Lookback in bars for the second band set (MID2, HL2/LL2, HL22/LL22).
		/// </summary>
		public double BBN2;

		/// <summary>
		/// Deviation multiplier for the inner band pair HL2/LL2 around MID2.
		/// </summary>
		public double PZ1;

		/// <summary>
		/// Deviation multiplier shared by HL1/LL1 and by the outer second pair HL22/LL22, so both
		/// outer edges are the same number of deviations wide.
		/// </summary>
		public double PZ2;

		/// <summary>
		/// Lookback for the Tenkan midpoint.
		/// </summary>
		public double TENKANPERIOD;

		/// <summary>
		/// Lookback for Kijun, and also the bar shift for SenkouA, SenkouB and Chikou; SenkouB's
		/// own lookback is twice this value.
		/// </summary>
		public double KIJUNPERIOD;

		/// <summary>
		/// Zero hides Chikou by making it NaN on every bar, and any other value plots it.
		/// </summary>
		public double CHIKOU_PLT;

		/// <summary>
		/// Bar-colouring mode: 1 to 4 use the trend score BFT with rising thresholds, 5 uses the
		/// DD/DD1 range and 6 uses the Tenkan/Kijun range.
		/// </summary>
		public double DALDARA;

		/// <summary>
		/// Lookback for the first band set (MID1, HL1, LL1).
		/// </summary>
		public double BBN1;

		/// <summary>
		/// Registers the eight inputs; the third and fourth arguments bound what can be entered.
		/// </summary>
		public DALDARA_HK_VPA_Best_Fit_Trend_IC_DualBB_PL_Dots()
		{
			// The arguments are name, default, minimum, maximum. For example, BBN2 defaults to 60
			// within 10..100, and DALDARA selects bar colouring modes 0..6.
			this.AddParam("BBN2", "60", "10", "100", "", FormulaParamType.REAL);
			this.AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.REAL);
			this.AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.REAL);
			this.AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.REAL);
			this.AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.REAL);
			this.AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.REAL);
			this.AddParam("DALDARA", "1", "0", "6", "", FormulaParamType.REAL);
			this.AddParam("BBN1", "20", "10", "100", "", FormulaParamType.REAL);
		}

		/// <summary>
		/// Runs the specified DP.
		/// </summary>
		/// <param name="DP">The DataProvider.</param>
		/// <returns>FormulaPackage.</returns>
		///
		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			// Stored before any price series such as H, L, C or CLOSE is read below.
			this.DataProvider = DP;
      
			// Average of the typical price (H+L+C)/3 over BBN1 bars, shifted back one bar so each
			// bar's midline comes from the previous bar.
			var MID1 = REF(MA((this.H + this.L + this.C) / 3.0,BBN1),1.0);
			MID1.Name = "MID1";
			MID1.SetAttrs("Width3,ColorBrown");
			// The deviation term is the population standard deviation of the close on the current
			// bar, while the midline is one bar old. Example: MID1 100, STDP 2.5, PZ2 2 gives HL1
			// 105 and LL1 95.
			var HL1 = (MID1 + this.PZ2 * STDP(this.CLOSE, BBN1));
			HL1.Name = "HL1";
			HL1.SetAttrs("Width2,ColorDarkOrange");
			var LL1 = (MID1 - this.PZ2 * STDP(this.CLOSE, BBN1));
			LL1.Name = "LL1";
			LL1.SetAttrs("Width2,ColorDarkOrange");
			// Same construction as MID1, but over BBN2 bars, default 60.
			var MID2 = REF(MA((this.H + this.L + this.C) / 3.0,BBN2),1.0);
			MID2.Name = "MID2";
			MID2.SetAttrs("Width3,ColorBlue");
			// Inner pair of the second set uses PZ1 (default 1) deviations, and the pair at
			// HL22/LL22 uses PZ2 (default 2).
			var HL2 = (MID2 + this.PZ1 * STDP(this.CLOSE, BBN2));
			HL2.Name = "HL2";
			HL2.SetAttrs("Width2,ColorBlack");
			var LL2 = (MID2 - this.PZ1 * STDP(this.CLOSE, BBN2));
			LL2.Name = "LL2";
			LL2.SetAttrs("Width2,ColorBlack");
			// Example: MID2 100, STDP 3, PZ1 1, PZ2 2 gives inner edges 103/97 and outer edges
			// 106/94.
			var HL22 = (MID2 + this.PZ2 * STDP(this.CLOSE, BBN2));
			HL22.Name = "HL22";
			HL22.SetAttrs("Width2,ColorBlack");
			var LL22 = (MID2 - this.PZ2 * STDP(this.CLOSE, BBN2));
			LL22.Name = "LL22";
			LL22.SetAttrs("Width2,ColorBlack");
			this.SETTEXTVISIBLE(MID1, false);
			this.SETTEXTVISIBLE(HL1, false);
			this.SETTEXTVISIBLE(LL1, false);
			this.SETTEXTVISIBLE(MID2, false);
			this.SETTEXTVISIBLE(HL2, false);
			this.SETTEXTVISIBLE(LL2, false);
			this.SETTEXTVISIBLE(HL22, false);
			this.SETTEXTVISIBLE(LL22, false);
			// Shades only the bars where the short band's upper edge pokes above the long band's
			// outer upper edge, filling between the two lines.
			var H1Uc = this.FILLRGN(HL1 > HL22 , HL1 , HL22);
			H1Uc.SetAttrs("Brush#45A9A9A9");
			// Mirror of the fill above: shades where LL1 falls below LL22.
			var H1Lc = this.FILLRGN(LL1 < LL22 , LL1 , LL22);
			H1Lc.SetAttrs("Brush#45A9A9A9");
			
			//ICHIMOKU
			//Max(9-Höchstes H),+Niedrigste L)
			var Tenkan = (HHV(this.H,TENKANPERIOD)+LLV(this.L,TENKANPERIOD))/2.0;
			// Tenkan is the midpoint of the highest high and lowest low over TENKANPERIOD bars;
			// for example, a high of 110 and a low of 90 give 100.
			Tenkan.Name = "Tenkan";
			Tenkan.SetAttrs("ColorCyan");
			
			//Max(max(26-H)+min(26-L))/2)
			var Kijun = (HHV(this.H,KIJUNPERIOD)+LLV(this.L,KIJUNPERIOD))/2.0;
			Kijun.Name = "Kijun";
			Kijun.SetAttrs("ColorMagenta");
			
			// A negative REF offset reads the close KIJUNPERIOD bars later, so Chikou plots each
			// close that many bars back on the chart.
			var Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(this.C,-(KIJUNPERIOD)));
			Chikou.Name = "Chikou";
			Chikou.SetAttrs("ColorBlack");
			// MnTK and MxTK bound the Tenkan/Kijun pair on each bar; the cloud fills and mode 6
			// compare against them.
			var MnTK =   MIN(Tenkan, Kijun);
			MnTK.Name = "MnTK";
			var MxTK = MAX(Tenkan, Kijun);
			MxTK.Name = "MxTK";
			var BLTK = (Tenkan >= Kijun);
			BLTK.Name = "BLTK";
			var BRTK = (Tenkan  < Kijun);
			BRTK.Name = "BRTK";

			//SenkouA
			var SenkouA = REF((Tenkan + Kijun) / 2.0, KIJUNPERIOD);
			// The positive offset makes the cloud on a bar use the Tenkan/Kijun average from
			// KIJUNPERIOD bars earlier, 26 by default.
			SenkouA.Name = "SenkouA";
			SenkouA.SetAttrs("colorBlue");

			// Midpoint of the high/low range over 2*KIJUNPERIOD bars (52 by default), shifted by
			// KIJUNPERIOD like SenkouA.
			var SenkouB = REF((HHV(this.H, 2.0 * KIJUNPERIOD) + LLV(this.L, 2.0 * KIJUNPERIOD)) / 2.0, KIJUNPERIOD);
			SenkouB.Name = "SenkouB";
			SenkouB.SetAttrs("Colorred");

			// MnSAB and MxSAB are the lower and upper cloud edges, whichever Senkou line is on
			// top.
			var MnSAB = MIN(SenkouA, SenkouB);
			MnSAB.Name = "MnSAB";
			var MxSAB = MAX(SenkouA, SenkouB);
			MxSAB.Name = "MxSAB";

			var BLSAB = (SenkouA >= SenkouB);
			BLSAB.Name = "BLSAB";
			var BRSAB =  SenkouA  < SenkouB;
			BRSAB.Name = "BRSAB";

			// Shades where the whole Tenkan/Kijun pair sits above the cloud, because even the
			// lower of the two is above the cloud's upper edge.
			var MxTKSAB1C = this.FILLRGN((MnTK > MxSAB), MnTK , MxSAB);
			MxTKSAB1C.SetAttrs("Brush#307FFF00");
			// Shades where the whole Tenkan/Kijun pair is below the cloud's lower edge.
			var MxTKSAB2C = this.FILLRGN((MxTK < MnSAB), MxTK , MnSAB);
			MxTKSAB2C.SetAttrs("Brush#30F4A460");
			// SABA and SABD colour the cloud by which Senkou line is on top, and TKB/TKC do the
			// same for the Tenkan/Kijun gap.
			var SABA = this.FILLRGN(SenkouA > SenkouB , SenkouA , SenkouB);
			SABA.SetAttrs("Brush#300000FF");
			var SABD = this.FILLRGN(SenkouB > SenkouA , SenkouA , SenkouB);
			SABD.SetAttrs("Brush#30FF0000");
			var TKB = this.FILLRGN(Tenkan > Kijun , Tenkan , Kijun);
			TKB.SetAttrs("Brush#3500FFFF");
			var TKC = this.FILLRGN(Kijun > Tenkan , Tenkan , Kijun);
			TKC.SetAttrs("Brush#30FF00FF");
			this.SETTEXTVISIBLE(Tenkan, false);
			this.SETTEXTVISIBLE(Kijun, false);
			this.SETTEXTVISIBLE(Chikou, false);
			this.SETTEXTVISIBLE(SenkouA, false);
			this.SETTEXTVISIBLE(SenkouB, false);
			// Three-bar average of the typical price, lagged one bar, and DD1 lags it one more, so
			// the two lines cross when this short average turns.
			var DD = REF(MA((this.H + this.L + this.C) / 3.0,3.0),1.0);
			DD.Name = "DD";
			DD.SetAttrs("Width2,ColorDarkGreen");
			var DD1 = REF(DD,1.0);
			DD1.Name = "DD1";
			DD1.SetAttrs("Width2,ColorDarkGreen");
			// Fifteen-bar lagged average of the typical price, plotted as a line only and not used
			// in any condition.
			var WD = REF(MA((this.H + this.L + this.C) / 3.0,15.0),1.0);
			WD.Name = "WD";
			WD.SetAttrs("Width3,ColorRed");
			// PLmx and PLmn bound the DD/DD1 pair and serve as the thresholds for colouring mode
			// 5.
			var PLmx = MAX(DD, DD1);
			PLmx.Name = "PLmx";
			var PLmn = MIN(DD, DD1);
			PLmn.Name = "PLmn";
			this.SETTEXTVISIBLE(DD, false);
			this.SETTEXTVISIBLE(DD1, false);
			this.SETTEXTVISIBLE(WD, false);
			// Green shading while DD is rising (DD above DD1), and a darker fill while it is
			// falling.
			var PL3C = this.FILLRGN(DD > DD1 , DD , DD1);
			PL3C.SetAttrs("Brush#5000FF00");
			var PL3D = this.FILLRGN(DD < DD1 , DD , DD1);
			PL3D.SetAttrs("Brush#80008000");

			// Three closing-price averages, short, medium and long, each of which is compared with
			// its own five-bar average below.
			var MAa = SMA(this.CLOSE,3.0);
			MAa.Name = "MAa";
			var MAb = SMA(this.CLOSE,10.0);
			MAb.Name = "MAb";
			var MAc = SMA(this.CLOSE,40.0);
			MAc.Name = "MAc";
			
			var SMDS = SMA(MAa, 5.0);
			SMDS.Name = "SMDS";
			var SMDM = SMA(MAb, 5.0);
			SMDM.Name = "SMDM";
			var SMDL = SMA(MAc, 5.0);
			SMDL.Name = "SMDL";
			// A ratio above 1 means the average is above its own smoothed value. For example, MAa
			// 102 over SMDS 100 is 1.02, so Con1 becomes 1.
			var BFTS = MAa / SMDS;
			BFTS.Name = "BFTS";
			var BFTM = MAb / SMDM;
			BFTM.Name = "BFTM";
			var BFTL = MAc / SMDL;
			BFTL.Name = "BFTL";
			// Each Con is exactly 0 or 1, so the three together form one of eight patterns.
			var Con1 = IF(BFTS > 1.0, 1.0, 0.0);
			Con1.Name = "Con1";
			var Con2 = IF(BFTM > 1.0, 1.0, 0.0);
			Con2.Name = "Con2";
			var Con3 = IF(BFTL > 1.0, 1.0, 0.0);
			Con3.Name = "Con3";
			// Each of the eight Con patterns makes exactly one of P4..M1 nonzero, so their sum BFT
			// is one of -4, -3, -2, -1, 1, 2, 3, 4 and never 0.
			var P4 = IF((Con1 == 1.0) & (Con2 == 1.0) & (Con3 == 1.0),4.0,0.0);
			P4.Name = "P4";
			var M4 = IF((Con1 == 0.0) & (Con2 == 0.0) & (Con3 == 0.0),-4.0,0.0);
			M4.Name = "M4";
			var P3 = IF((Con1 == 0.0) & (Con2 == 1.0) & (Con3 == 1.0),3.0, 0.0);
			P3.Name = "P3";
			var M3 = IF((Con1 == 1.0) & (Con2 == 0.0) & (Con3 == 0.0),-3.0,0.0);
			M3.Name = "M3";
			var P2 = IF((Con1 == 1.0) & (Con2 == 0.0) & (Con3 == 1.0),2.0,0.0);
			P2.Name = "P2";
			var M2 = IF((Con1 == 0.0) & (Con2 == 1.0) & (Con3 == 0.0),-2.0,0.0);
			M2.Name = "M2";
			var P1 = IF((Con1 == 1.0) & (Con2 == 1.0) & (Con3 == 0.0),1.0,0.0);
			P1.Name = "P1";
			var M1 = IF((Con1 == 0.0) & (Con2 == 0.0) & (Con3 == 1.0),-1.0,0.0);
			M1.Name = "M1";
			// Example: Con1 0, Con2 1, Con3 1 matches only P3, so BFT is 3.
			var BFT = ((((((((P4 + P3) + P2) + P1) + M4) + M3) + M2) + M1));
			BFT.Name = "BFT";
			BFT.SetAttrs("width2,ColorBlack");
			// Equal closes count as up, and CloseDn is the exact complement, so each bar falls
			// into just one of the two. Up bars use a white brush (hollow) and down bars a solid
			// brush in the mode colour.
			var Closeup = this.CLOSE >= REF(this.CLOSE, 1.0);
			Closeup.Name = "Closeup";
			var CloseDn = this.CLOSE < REF(this.CLOSE, 1.0);
			CloseDn.Name = "CloseDn";
			// Each AA series draws the bar only when DALDARA equals its mode and its condition holds,
			// and it is NaN everywhere else. DALDARA 0 therefore colours no bars. For modes 1 to 4,
			// blue is BFT above DALDARA-1 and red is BFT below -(DALDARA-1).
			var AA1 = IF((DALDARA == 1.0) & (BFT > 0.0) & (Closeup),this.STOCK,double.NaN);
			// BFT is never 0, so in mode 1 every bar is either blue or red and mode 1 has no gold
			// case.
			AA1.Name = "AA1";
			AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			var AA2 = IF((DALDARA == 1.0) & (BFT > 0.0) & CloseDn, this.STOCK, double.NaN);
			AA2.Name = "AA2";
			AA2.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			var AA3 = IF((DALDARA == 1.0) & (BFT < 0.0) & (Closeup),this.STOCK,double.NaN);
			AA3.Name = "AA3";
			AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			var AA4 = IF((DALDARA == 1.0) & (BFT < 0.0) & CloseDn, this.STOCK, double.NaN);
			AA4.Name = "AA4";
			AA4.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			var AA5 = IF((DALDARA == 2.0) & (BFT > 1.0) & (Closeup),this.STOCK,double.NaN);
			AA5.Name = "AA5";
			AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			var AA6 = IF((DALDARA == 2.0) & (BFT > 1.0) & CloseDn, this.STOCK, double.NaN);
			AA6.Name = "AA6";
			AA6.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			var AA7 = IF((DALDARA == 2.0) & (BFT < -1.0) & (Closeup),this.STOCK,double.NaN);
			AA7.Name = "AA7";
			AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			var AA8 = IF((DALDARA == 2.0) & (BFT < -1.0) & CloseDn, this.STOCK, double.NaN);
			AA8.Name = "AA8";
			AA8.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			// Gold covers BFT from -1 to 1, which given the possible values means BFT is exactly 1
			// or -1.
			var AA9 = IF((DALDARA == 2.0) & NOT((BFT > 1.0) | (BFT < -1.0)) & (Closeup),this.STOCK,double.NaN);
			AA9.Name = "AA9";
			AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			var AA10 = IF((DALDARA == 2.0) & NOT((BFT > 1.0) | (BFT < -1.0)) & CloseDn, this.STOCK, double.NaN);
			AA10.Name = "AA10";
			AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			var AA11 = IF((DALDARA == 3.0) & (BFT > 2.0) & (Closeup),this.STOCK,double.NaN);
			AA11.Name = "AA11";
			AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			var AA12 = IF((DALDARA == 3.0) & (BFT > 2.0) & CloseDn, this.STOCK, double.NaN);
			AA12.Name = "AA12";
			AA12.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			var AA13 = IF((DALDARA == 3.0) & (BFT < -2.0) & (Closeup),this.STOCK,double.NaN);
			AA13.Name = "AA13";
			AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			var AA14 = IF((DALDARA == 3.0) & (BFT < -2.0) & CloseDn, this.STOCK, double.NaN);
			AA14.Name = "AA14";
			AA14.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			// In mode 3, gold covers BFT of -2, -1, 1 and 2, and blue or red needs a score of 3 or
			// more in size.
			var AA15 = IF((DALDARA == 3.0) & NOT((BFT > 2.0) | (BFT < -2.0)) & (Closeup),this.STOCK,double.NaN);
			AA15.Name = "AA15";
			AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			var AA16 = IF((DALDARA == 3.0) & NOT((BFT > 2.0) | (BFT < -2.0)) & CloseDn, this.STOCK, double.NaN);
			AA16.Name = "AA16";
			AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			var AA17 = IF((DALDARA == 4.0) & (BFT > 3.0) & (Closeup),this.STOCK,double.NaN);
			AA17.Name = "AA17";
			AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			var AA18 = IF((DALDARA == 4.0) & (BFT > 3.0) & CloseDn, this.STOCK, double.NaN);
			AA18.Name = "AA18";
			AA18.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			var AA19 = IF((DALDARA == 4.0) & (BFT < -3.0) & (Closeup),this.STOCK,double.NaN);
			AA19.Name = "AA19";
			AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			var AA20 = IF((DALDARA == 4.0) & (BFT < -3.0) & CloseDn, this.STOCK, double.NaN);
			AA20.Name = "AA20";
			AA20.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			// In mode 4, only BFT of 4 or -4 is blue or red, and all other scores are gold.
			var AA21 = IF((DALDARA == 4.0) & NOT((BFT > 3.0) | (BFT < -3.0)) & (Closeup),this.STOCK,double.NaN);
			AA21.Name = "AA21";
			AA21.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			var AA22 = IF((DALDARA == 4.0) & NOT((BFT > 3.0) | (BFT < -3.0)) & CloseDn, this.STOCK, double.NaN);
			AA22.Name = "AA22";
			AA22.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			// Mode 5 colours by where the close sits against the DD/DD1 range: below PLmn is red,
			// at or above PLmx is blue, and between them (or on PLmn) is gold.
			var AA23 = IF((DALDARA == 5.0) & (this.CLOSE < PLmn) & (Closeup),this.STOCK,double.NaN);
			AA23.Name = "AA23";
			AA23.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			var AA24 = IF((DALDARA == 5.0) & (this.CLOSE < PLmn) & CloseDn, this.STOCK, double.NaN);
			AA24.Name = "AA24";
			AA24.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			var AA25 = IF((DALDARA == 5.0) & (this.CLOSE >= PLmx) & (Closeup),this.STOCK,double.NaN);
			AA25.Name = "AA25";
			AA25.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			var AA26 = IF((DALDARA == 5.0) & (this.CLOSE >= PLmx) & CloseDn, this.STOCK, double.NaN);
			AA26.Name = "AA26";
			AA26.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			var AA27 = IF((DALDARA == 5.0) & (this.CLOSE >= PLmn) & (this.CLOSE < PLmx) & (Closeup),this.STOCK,double.NaN);
			AA27.Name = "AA27";
			AA27.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			var AA28 = IF((DALDARA == 5.0) & (this.CLOSE >= PLmn) & (this.CLOSE < PLmx) & CloseDn, this.STOCK, double.NaN);
			AA28.Name = "AA28";
			AA28.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			// Mode 6 follows the mode 5 pattern but uses the Tenkan/Kijun bounds. For example,
			// with Tenkan 101 and Kijun 99, a close of 100 is gold, 98 is red and 101 is blue.
			var AA29 = IF((DALDARA == 6.0) & (this.CLOSE < MnTK) & (Closeup),this.STOCK,double.NaN);
			AA29.Name = "AA29";
			AA29.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			var AA30 = IF((DALDARA == 6.0) & (this.CLOSE < MnTK) & CloseDn, this.STOCK, double.NaN);
			AA30.Name = "AA30";
			AA30.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			var AA31 = IF((DALDARA == 6.0) & (this.CLOSE >= MxTK) & (Closeup),this.STOCK,double.NaN);
			AA31.Name = "AA31";
			AA31.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			var AA32 = IF((DALDARA == 6.0) & (this.CLOSE >= MxTK) & CloseDn, this.STOCK, double.NaN);
			AA32.Name = "AA32";
			AA32.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			var AA33 = IF((DALDARA == 6.0) & (this.CLOSE >= MnTK) & (this.CLOSE < MxTK) & (Closeup),this.STOCK,double.NaN);
			AA33.Name = "AA33";
			AA33.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			var AA34 = IF((DALDARA == 6.0) & (this.CLOSE >= MnTK) & (this.CLOSE < MxTK) & CloseDn, this.STOCK, double.NaN);
			AA34.Name = "AA34";
			AA34.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			
			// Calls SETTEXTVISIBLE with false on each bar-colouring series, as on the lines and
			// bands above.
			this.SETTEXTVISIBLE(AA1, false);
			this.SETTEXTVISIBLE(AA2, false);
			this.SETTEXTVISIBLE(AA3, false);
			this.SETTEXTVISIBLE(AA4, false);
			this.SETTEXTVISIBLE(AA5, false);
			this.SETTEXTVISIBLE(AA6, false);
			this.SETTEXTVISIBLE(AA7, false);
			this.SETTEXTVISIBLE(AA8, false);
			this.SETTEXTVISIBLE(AA9, false);
			this.SETTEXTVISIBLE(AA10, false);
			this.SETTEXTVISIBLE(AA11, false);
			this.SETTEXTVISIBLE(AA12, false);
			this.SETTEXTVISIBLE(AA13, false);
			this.SETTEXTVISIBLE(AA14, false);
			this.SETTEXTVISIBLE(AA15, false);
			this.SETTEXTVISIBLE(AA16, false);
			this.SETTEXTVISIBLE(AA17, false);
			this.SETTEXTVISIBLE(AA18, false);
			this.SETTEXTVISIBLE(AA19, false);
			this.SETTEXTVISIBLE(AA20, false);
			this.SETTEXTVISIBLE(AA21, false);
			this.SETTEXTVISIBLE(AA22, false);
			this.SETTEXTVISIBLE(AA23, false);
			this.SETTEXTVISIBLE(AA24, false);
			this.SETTEXTVISIBLE(AA25, false);
			this.SETTEXTVISIBLE(AA26, false);
			this.SETTEXTVISIBLE(AA27, false);
			this.SETTEXTVISIBLE(AA28, false);
			this.SETTEXTVISIBLE(AA29, false);
			this.SETTEXTVISIBLE(AA30, false);
			this.SETTEXTVISIBLE(AA31, false);
			this.SETTEXTVISIBLE(AA32, false);
			this.SETTEXTVISIBLE(AA33, false);
			this.SETTEXTVISIBLE(AA34, false);
			this.SETTEXTVISIBLE(AA22, false);
			
			// Only the series listed here are output; helpers such as MnTK, PLmn, the MA ratios
			// and the Con/P/M terms feed them but are not returned themselves.
			return new FormulaPackage(new FormulaData[] { MID1, HL1, LL1, MID2, HL2, LL2, HL22, LL22, H1Uc, H1Lc, Tenkan, Kijun
				, Chikou, SenkouA, SenkouB, MxTKSAB1C, MxTKSAB2C, SABA, SABD, TKB, TKC, DD, DD1, WD, PL3C, PL3D, BFT
				, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16
				, AA17, AA18, AA19, AA20, AA21, AA22, AA23, AA24, AA25, AA26, AA27, AA28, AA29, AA30, AA31, AA32, AA33, AA34}, "");
		}

		/// <summary>
		/// Name shown for the indicator on the platform.
		/// </summary>
		public override string LongName
		{
			get
			{
				return "Clouds";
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
