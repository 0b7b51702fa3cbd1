/*
 * Draws a price-chart overlay in a single Run pass. It builds bands around a lagged average of
 * typical price, spaced by a smoothed ATR. It adds Ichimoku-style Tenkan, Kijun, Chikou and two
 * Senkou lines with shaded fills, plus short lagged averages with their own fills. Finally it
 * redraws bars in colours picked by the DALDARA parameter. Run stores the data provider first,
 * then builds each series from H, L, C and the parameter fields, so a series uses only series
 * defined above it. Helper series such as MID, TR, OST and the min/max lines feed others but are
 * not returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK {
	[UserCategoryAttribute("HK")]
	public class DALDARA_HK_ACC_Red_IC_ATR_Bands_PL_Dots:FormulaBase {
		//add params
		public double BBN;
		public double PZ1;
		public double PZ2;
		public double TENKANPERIOD;
		public double KIJUNPERIOD;
		/// <summary>
		/// Used in Run only as a switch: 0 blanks the Chikou line, and any other value draws it.
		/// </summary>
		public double CHIKOU_PLT;
		public double DALDARA;
		public DALDARA_HK_ACC_Red_IC_ATR_Bands_PL_Dots()
			: base() {
			// Each call passes three numeric strings after the name; in every call here the first
			// lies between the other two, such as 60 within 10 to 100.
			this.AddParam("BBN", "60","10","100");
			this.AddParam("Pz1", "1",".8","3");
			this.AddParam("Pz2", "2","1.8","4");
			this.AddParam("TenkanPeriod", "9", "0","100");
			this.AddParam("KijunPeriod", "26", "0","100");
			this.AddParam("Chikou_Plt", "0", "0","1");
			this.AddParam("DALDARA", "1", "0","3");
		}

		public override FormulaPackage Run(IDataProvider DP) {
			this.DataProvider = DP;
			// The one-bar shift means the band centre on a bar is built from earlier bars only, so
			// the current bar's prices never move its own bands.
			FormulaData MID = REF(MA((H + L + C)/3,BBN),1);
			MID.Name = "MID";
			MID.SetAttrs("Width3,ColorBlue");
			FormulaData Base = MID.Clone();
			Base.Name = "Base";
			FormulaData A = 1 * ATR(30);
			A.Name = "A";
			// Band width is the 30-bar ATR averaged again over 60 bars, so the bands widen and
			// narrow slowly.
			FormulaData TR = MA(A,60);
			TR.Name = "TR";
			// Every band is Base plus or minus a fixed multiple of TR; with Base 100 and TR 2, UB1
			// is 103.236 and LB4 is 86.3.
			FormulaData UB4 = Base + 6.85 * TR;
			UB4.Name = "UB4";
			UB4.SetAttrs("width2,colorGray");
			SETTEXTVISIBLE(UB4,false);
			FormulaData UB3 = Base + 4.25 * TR;
			UB3.Name = "UB3";
			UB3.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(UB3,false);
			FormulaData UB2 = Base + 2.618 * TR;
			UB2.Name = "UB2";
			UB2.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(UB2,false);
			FormulaData UB1 = Base + 1.618 * TR;
			UB1.Name = "UB1";
			UB1.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(UB1,false);
			FormulaData Cen = Base.Clone();
			Cen.Name = "Cen";
			Cen.SetAttrs("Width3,ColorBlue");
			SETTEXTVISIBLE(Cen,false);
			FormulaData LB1 = Base - 1.618 * TR;
			LB1.Name = "LB1";
			LB1.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(LB1,false);
			FormulaData LB2 = Base - 2.618 * TR;
			LB2.Name = "LB2";
			LB2.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(LB2,false);
			FormulaData LB3 = Base - 4.25 * TR;
			LB3.Name = "LB3";
			LB3.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(LB3,false);
			FormulaData LB4 = Base - 6.85 * TR;
			LB4.Name = "LB4";
			LB4.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(LB4,false);
			// The midpoint of the highest high and lowest low in the window; a 9-bar high of 110
			// and low of 100 gives 105.
			FormulaData Tenkan = (HHV(H,TENKANPERIOD)+LLV(L,TENKANPERIOD))/2;
			Tenkan.Name = "Tenkan";
			Tenkan.SetAttrs("ColorCyan");
			FormulaData Kijun = (HHV(H,KIJUNPERIOD) + LLV(L,KIJUNPERIOD))/2;
			Kijun.Name = "Kijun";
			Kijun.SetAttrs("ColorMagenta");
			// A negative REF offset reads later bars, so each bar shows the close from KIJUNPERIOD
			// bars ahead.
			FormulaData Chikou = IF(CHIKOU_PLT == 0,double.NaN,REF(C,-KIJUNPERIOD));
			Chikou.Name = "Chikou";
			Chikou.SetAttrs("ColorBlack");
			FormulaData MnTK = MIN(Tenkan,Kijun);
			MnTK.Name = "MnTK";
			FormulaData MxTK = MAX(Tenkan,Kijun);
			MxTK.Name = "MxTK";
			FormulaData BLTK = Tenkan >= Kijun;
			BLTK.Name = "BLTK";
			FormulaData BRTK = Tenkan < Kijun;
			BRTK.Name = "BRTK";
			// A positive offset takes the value from KIJUNPERIOD bars earlier; at the defaults
			// each bar shows the Tenkan and Kijun average from 26 bars before.
			FormulaData SenkouA = REF((Tenkan + Kijun)/2,KIJUNPERIOD);
			SenkouA.Name = "SenkouA";
			SenkouA.SetAttrs("colorBlue");
			// The window is twice the Kijun period, 52 bars at the defaults, with the same shift
			// as SenkouA.
			FormulaData SenkouB = REF((HHV(H,2 * KIJUNPERIOD) + LLV(L,2 * KIJUNPERIOD))/2,KIJUNPERIOD);
			SenkouB.Name = "SenkouB";
			SenkouB.SetAttrs("Colorred");
			FormulaData MnSAB = MIN(SenkouA,SenkouB);
			MnSAB.Name = "MnSAB";
			FormulaData MxSAB = MAX(SenkouA,SenkouB);
			MxSAB.Name = "MxSAB";
			FormulaData BLSAB = SenkouA >= SenkouB;
			BLSAB.Name = "BLSAB";
			FormulaData BRSAB = SenkouA < SenkouB;
			BRSAB.Name = "BRSAB";
			// Shades between the lower of Tenkan and Kijun and the cloud top only where both lines
			// sit above the cloud; Chago2 is the mirror case with both below the cloud.
			FormulaData Chago1 = FILLRGN(MnTK > MxSAB,MnTK,MxSAB);
			Chago1.SetAttrs("Brush#307FFF00");
			FormulaData Chago2 = FILLRGN(MxTK < MnSAB,MxTK,MnSAB);
			Chago2.SetAttrs("Brush#30F4A460");
			// The cloud takes one shade or the other depending on which Senkou line is higher;
			// where they are equal, neither fill applies.
			FormulaData Chago3 = FILLRGN(SenkouA > SenkouB,SenkouA,SenkouB);
			Chago3.SetAttrs("Brush#300000FF");
			FormulaData Chago4 = FILLRGN(SenkouB > SenkouA,SenkouA,SenkouB);
			Chago4.SetAttrs("Brush#30FF0000");
			// Tenkan and Kijun get the same treatment, with equal values left unshaded.
			FormulaData Chago5 = FILLRGN(Tenkan > Kijun,Tenkan,Kijun);
			Chago5.SetAttrs("Brush#3500FFFF");
			FormulaData Chago6 = FILLRGN(Kijun > Tenkan,Tenkan,Kijun);
			Chago6.SetAttrs("Brush#30FF00FF");
			SETTEXTVISIBLE(Tenkan,false);
			SETTEXTVISIBLE(Kijun,false);
			SETTEXTVISIBLE(Chikou,false);
			SETTEXTVISIBLE(SenkouA,false);
			SETTEXTVISIBLE(SenkouB,false);

			// A 3-bar typical-price average lagged one bar; DD1 is one more bar back, so comparing
			// DD with DD1 gives the line's direction.
			FormulaData DD = REF(MA((H + L + C)/3,3),1);
			DD.Name = "DD";
			DD.SetAttrs("Width2,ColorDarkGreen");
			FormulaData DD1 = REF(DD,1);
			DD1.Name = "DD1";
			DD1.SetAttrs("Width2,ColorDarkGreen");

			// WD is only drawn; no condition below reads it.
			FormulaData WD = REF(MA((H + L + C)/3,15),1);
			WD.Name = "WD";
			WD.SetAttrs("Width3,ColorRed");
			// PLmx and PLmn bracket the two DD lines and set the price zones used by mode 2.
			FormulaData PLmx = MAX(DD,DD1);
			PLmx.Name = "PLmx";
			FormulaData PLmn = MIN(DD,DD1);
			PLmn.Name = "PLmn";
			SETTEXTVISIBLE(DD,false);
			SETTEXTVISIBLE(DD1,false);
			SETTEXTVISIBLE(WD,false);
			FormulaData Gag2 = FILLRGN(DD > DD1,DD,DD1);
			Gag2.SetAttrs("Brush#5000FF00");
			FormulaData Gag3 = FILLRGN(DD < DD1,DD,DD1);
			Gag3.SetAttrs("Brush#80008000");
	
			// The gap between the 5- and 34-bar averages of median price, minus that gap's own
			// 5-bar average.
			FormulaData OST = MA((H + L)/2,5) - MA((H + L)/2,34) - MA(MA((H + L)/2,5) - MA((H + L)/2,34),5);
			OST.Name = "OST";
			// An OST of exactly 0 counts as bullish, since Con1 uses >=.
			FormulaData Con1 = OST >= 0;
			Con1.Name = "Con1";
			FormulaData Con2 = OST<0;
			Con2.Name = "Con2";
			// When OST equals its previous value, neither Con3 nor Con4 holds, so no mode 1 state
			// applies and the bar keeps its normal colour.
			FormulaData Con3 = OST > REF(OST,1);
			Con3.Name = "Con3";
			FormulaData Con4 = OST < REF(OST,1);
			Con4.Name = "Con4";
			// These four series hold only 1 or NaN, so the BullRise == 1 style tests below are
			// false wherever the state is absent.
			FormulaData BullRise = IF(Con1 & Con3,1,double.NaN);
			BullRise.Name = "BullRise";
			BullRise.SetAttrs("partline,Width2,ColorLime");
			FormulaData BullFall = IF(Con1 & Con4,1,double.NaN);
			BullFall.Name = "BullFall";
			BullFall.SetAttrs("partline,Width2,ColorGreen");
			FormulaData BearFall = IF(Con2 & Con4,1,double.NaN);
			BearFall.Name = "BearFall";
			BearFall.SetAttrs("partline,Width2,ColorDarkRed");
			FormulaData BearRise = IF(Con2 & Con3,1,double.NaN);
			BearRise.Name = "BearRise";
			BearRise.SetAttrs("partline,Width2,ColorRed");
			// An unchanged close counts as up. In the colouring series below, up closes get a
			// white brush and down closes a solid one in the outline colour.
			FormulaData Closeup = CLOSE>=REF(CLOSE,1);
			Closeup.Name = "Closeup";
			FormulaData CloseDn = CLOSE<REF(CLOSE,1);
			CloseDn.Name = "CloseDn";
			// DALDARA picks the colouring mode: 1 for momentum, 2 for the DD lines, 3 for Tenkan and
			// Kijun. With DALDARA 0, or any non-integer value, no bar is recoloured.
			FormulaData AA1 = IF(DALDARA == 1 & BullFall == 1 & Closeup,STOCK,double.NaN);
			AA1.Name = "AA1";
			AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkGreen");
			FormulaData AA2 = IF(DALDARA == 1 & BullFall == 1 & CloseDn,STOCK,double.NaN);
			AA2.Name = "AA2";
			AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkGreen,COLORDarkGreen");
			FormulaData AA3 = IF(DALDARA == 1 & BullRise == 1 & Closeup,STOCK,double.NaN);
			AA3.Name = "AA3";
			AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORLime");
			FormulaData AA4 = IF(DALDARA == 1 & BullRise == 1 & CloseDn,STOCK,double.NaN);
			AA4.Name = "AA4";
			AA4.SetAttrs("width2,MONOSTOCK,BRUSHLime,COLORLime");
			FormulaData AA5 = IF(DALDARA == 1 & BearFall == 1 & Closeup,STOCK,double.NaN);
			AA5.Name = "AA5";
			AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			FormulaData AA6 = IF(DALDARA == 1 & BearFall == 1 & CloseDn,STOCK,double.NaN);
			AA6.Name = "AA6";
			AA6.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			FormulaData AA7 = IF(DALDARA == 1 & BearRise == 1 & Closeup,STOCK,double.NaN);
			AA7.Name = "AA7";
			AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA8 = IF(DALDARA == 1 & BearRise == 1 & CloseDn,STOCK,double.NaN);
			AA8.Name = "AA8";
			AA8.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			// Mode 2 splits close into below PLmn, at or above PLmx, and between the two (or on
			// PLmn).
			FormulaData AA9 = IF(DALDARA == 2 & CLOSE < PLmn & Closeup,STOCK,double.NaN);
			AA9.Name = "AA9";
			AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA10 = IF(DALDARA == 2 & CLOSE < PLmn & CloseDn,STOCK,double.NaN);
			AA10.Name = "AA10";
			AA10.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData AA11 = IF(DALDARA == 2 & CLOSE >= PLmx & Closeup,STOCK,double.NaN);
			AA11.Name = "AA11";
			AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA12 = IF(DALDARA == 2 & CLOSE >= PLmx & CloseDn,STOCK,double.NaN);
			AA12.Name = "AA12";
			AA12.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// A close exactly on PLmn, below PLmx, is gold. When PLmn equals PLmx, such a close
			// falls into AA11 or AA12.
			FormulaData AA13 = IF(DALDARA == 2 & CLOSE >= PLmn & CLOSE < PLmx & Closeup,STOCK,double.NaN);
			AA13.Name = "AA13";
			AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA14 = IF(DALDARA == 2 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn,STOCK,double.NaN);
			AA14.Name = "AA14";
			AA14.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			// Mode 3 repeats the mode 2 pattern but measures close against the lower and upper of
			// Tenkan and Kijun.
			FormulaData AA15 = IF(DALDARA == 3 & CLOSE < MnTK & Closeup,STOCK,double.NaN);
			AA15.Name = "AA15";
			AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA16 = IF(DALDARA == 3 & CLOSE < MnTK & CloseDn,STOCK,double.NaN);
			AA16.Name = "AA16";
			AA16.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData AA17 = IF(DALDARA == 3 & CLOSE >= MxTK & Closeup,STOCK,double.NaN);
			AA17.Name = "AA17";
			AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA18 = IF(DALDARA == 3 & CLOSE >= MxTK & CloseDn,STOCK,double.NaN);
			AA18.Name = "AA18";
			AA18.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// The same boundary rule as mode 2 applies here. A close exactly on MnTK, below
			// MxTK, is gold.
			FormulaData AA19 = IF(DALDARA == 3 & CLOSE >= MnTK & CLOSE < MxTK & Closeup,STOCK,double.NaN);
			AA19.Name = "AA19";
			AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA20 = IF(DALDARA == 3 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn,STOCK,double.NaN);
			AA20.Name = "AA20";
			AA20.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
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

			// Only these series are returned, in this order; MID, Base, A, TR, OST and the other
			// helpers stay internal.
			return new FormulaPackage(UB4,UB3,UB2,UB1,Cen,LB1,LB2,LB3,LB4,Tenkan,Kijun,Chikou,SenkouA,SenkouB,Chago1,Chago2,Chago3,Chago4,Chago5,Chago6,DD,DD1,WD,Gag2,Gag3,AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16,AA17,AA18,AA19,AA20);
		}


		public override string LongName {
			get {
				// The display name returned here is fixed and does not depend on any parameter.
				return "Clouds";
			}
		}
		public override string Description {
			get {
				return "";
			}
		}
	}
}
