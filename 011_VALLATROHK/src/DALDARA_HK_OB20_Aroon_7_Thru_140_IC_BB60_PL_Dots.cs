using System;
#if SERVERSCALING
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
#endif
using JalveVel.Edge.Scripting;
#pragma warning disable 1591
namespace VALLATRO.HK
{
	[JalveVel.Edge.UserCategory("HK")]
	public class DALDARA_HK_OB20_Aroon_7_Thru_140_IC_BB60_PL_Dots : FormulaBase
	{
	    public Double BBN;
	    public Double P1;
	    public Double P2;
	    public Double TENKANPERIOD;
	    public Double KIJUNPERIOD;
	    public Double CHIKOU_PLT;
	    public Double DALDARA;
		public DALDARA_HK_OB20_Aroon_7_Thru_140_IC_BB60_PL_Dots()
		{
			AddParam("BBN", "60", "10", "100", "", FormulaParamType.typenumber);
			AddParam("P1", "1", ".8", "3", "", FormulaParamType.typenumber);
			AddParam("P2", "2", "1.8", "4", "", FormulaParamType.typenumber);
			AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.typenumber);
			AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.typenumber);
			AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.typenumber);
			AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.typenumber);
		}
		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			this.DataProvider = DP;
			FormulaData MID;
			MID = REF(MA(((H+L+C)/ 3), BBN), 1);
			MID.Name = "MID"; MID.SetAttrs("Width3,ColorBlue");
			FormulaData HL;
			HL = MID + P1 * STDP(CLOSE, BBN);
			HL.Name = "HL"; HL.SetAttrs("Width2,ColorBlack");
			FormulaData LL;
			LL = MID - P1 * STDP(CLOSE, BBN);
			LL.Name = "LL"; LL.SetAttrs("Width2,ColorBlack");
			FormulaData HL2;
			HL2 = MID + P2 * STDP(CLOSE, BBN);
			HL2.Name = "HL2"; HL2.SetAttrs("Width2,ColorBlack");
			FormulaData LL2;
			LL2 = MID - P2 * STDP(CLOSE, BBN);
			LL2.Name = "LL2"; LL2.SetAttrs("Width2,ColorBlack");
			SETTEXTVISIBLE(MID, false);
			SETTEXTVISIBLE(HL, false);
			SETTEXTVISIBLE(LL, false);
			SETTEXTVISIBLE(HL2, false);
			SETTEXTVISIBLE(LL2, false);
			FormulaData Tenkan;
			Tenkan = (HHV(H,TENKANPERIOD)+LLV(L,TENKANPERIOD))/2;
			Tenkan.Name = "Tenkan"; Tenkan.SetAttrs("ColorCyan");
			FormulaData Kijun;
			Kijun = (HHV(H,KIJUNPERIOD)+LLV(L,KIJUNPERIOD))/2;
			Kijun.Name = "Kijun"; Kijun.SetAttrs("ColorMagenta");
			FormulaData Chikou;
			Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
			Chikou.Name = "Chikou"; Chikou.SetAttrs("ColorBlack");
			FormulaData MnTK;
			MnTK = MIN(Tenkan, Kijun);
			MnTK.Name = "MnTK";
			FormulaData MxTK;
			MxTK = MAX(Tenkan, Kijun);
			MxTK.Name = "MxTK";
			FormulaData BLTK;
			BLTK = Tenkan >= Kijun;
			BLTK.Name = "BLTK";
			FormulaData BRTK;
			BRTK = Tenkan < Kijun;
			BRTK.Name = "BRTK";
			FormulaData SenkouA;
			SenkouA = REF((Tenkan+Kijun)/2, KIJUNPERIOD);
			SenkouA.Name = "SenkouA"; SenkouA.SetAttrs("colorBlue");
			FormulaData SenkouB;
			SenkouB = REF((HHV(H,2*KIJUNPERIOD)+LLV(L,2*KIJUNPERIOD))/2,KIJUNPERIOD);
			SenkouB.Name = "SenkouB"; SenkouB.SetAttrs("Colorred");
			FormulaData MnSAB;
			MnSAB = MIN(SenkouA, SenkouB);
			MnSAB.Name = "MnSAB";
			FormulaData MxSAB;
			MxSAB = MAX(SenkouA, SenkouB);
			MxSAB.Name = "MxSAB";
			FormulaData BLSAB;
			BLSAB = SenkouA >= SenkouB;
			BLSAB.Name = "BLSAB";
			FormulaData BRSAB;
			BRSAB = SenkouA < SenkouB;
			BRSAB.Name = "BRSAB";
			FormulaData FRB;
			FRB = FILLRGN(MnTK > MxSAB, MnTK, MxSAB);
			FRB.SetAttrs("Brush#307FFF00"); 
			FormulaData FRRed;
			FRRed = FILLRGN(MxTK < MnSAB, MxTK, MnSAB);
			FRRed.SetAttrs("Brush#30F4A460"); 
			FormulaData FRBlue;
			FRBlue = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);
			FRBlue.SetAttrs("Brush#300000FF"); 
			FormulaData FRPink;
			FRPink = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);
			FRPink.SetAttrs("Brush#30FF0000"); 
			FormulaData FRGold;
			FRGold = FILLRGN(Tenkan > Kijun, Tenkan, Kijun);
			FRGold.SetAttrs("Brush#3500FFFF"); 
			FormulaData FRLBlue;
			FRLBlue = FILLRGN(Kijun > Tenkan, Tenkan, Kijun);
			FRLBlue.SetAttrs("Brush#30FF00FF"); 
			SETTEXTVISIBLE(Tenkan, false);
			SETTEXTVISIBLE(Kijun, false);
			SETTEXTVISIBLE(Chikou, false);
			SETTEXTVISIBLE(SenkouA, false);
			SETTEXTVISIBLE(SenkouB, false);
			FormulaData DD;
			DD = REF(MA((H+L+C)/3.0, 3), 1);
			DD.Name = "DD"; DD.SetAttrs("Width2,ColorDarkGreen");
			FormulaData DD1;
			DD1 = REF(DD, 1);
			DD1.Name = "DD1"; DD1.SetAttrs("Width2,ColorDarkGreen");
			FormulaData WD;
			WD = REF(MA((H+L+C)/3.0, 15), 1);
			WD.Name = "WD"; WD.SetAttrs("Width3,ColorRed");
			FormulaData PLmx;
			PLmx = MAX(DD, DD1);
			PLmx.Name = "PLmx";
			FormulaData PLmn;
			PLmn = MIN(DD, DD1);
			PLmn.Name = "PLmn";
			SETTEXTVISIBLE(DD, false);
			SETTEXTVISIBLE(DD1, false);
			SETTEXTVISIBLE(WD, false);
			FormulaData FLBLUE;
			FLBLUE = FILLRGN(DD > DD1, DD, DD1);
			FLBLUE.SetAttrs("Brush#5000FF00"); 
			FormulaData FLRED;
			FLRED = FILLRGN(DD < DD1, DD, DD1);
			FLRED.SetAttrs("Brush#80008000"); 

			FormulaData a1;
			a1 = IF(FML("Aroon(7)[UP]") - FML("Aroon(7)[DOWN]") >=0, 1, 0);
			a1.Name = "A1";
			FormulaData a2;
			a2 = IF(FML("Aroon(14)[UP]") - FML("Aroon(14)[DOWN]") >=0, 1, 0);
			a2.Name = "A2";
			FormulaData a3;
			a3 = IF(FML("Aroon(21)[UP]") - FML("Aroon(21)[DOWN]") >=0, 1, 0);
			a3.Name = "A3";
			FormulaData a4;
			a4 = IF(FML("Aroon(28)[UP]") - FML("Aroon(28)[DOWN]") >=0, 1, 0);
			a4.Name = "A4";
			FormulaData a5;
			a5 = IF(FML("Aroon(35)[UP]") - FML("Aroon(35)[DOWN]") >=0, 1, 0);
			a5.Name = "A5";
			FormulaData a6;
			a6 = IF(FML("Aroon(42)[UP]") - FML("Aroon(42)[DOWN]") >=0, 1, 0);
			a6.Name = "A6";
			FormulaData a7;
			a7 = IF(FML("Aroon(49)[UP]") - FML("Aroon(49)[DOWN]") >=0, 1, 0);
			a7.Name = "A7";
			FormulaData a8;
			a8 = IF(FML("Aroon(56)[UP]") - FML("Aroon(56)[DOWN]") >=0, 1, 0);
			a8.Name = "A8";
			FormulaData a9;
			a9 = IF(FML("Aroon(63)[UP]") - FML("Aroon(63)[DOWN]") >=0, 1, 0);
			a9.Name = "A9";
			FormulaData a10;
			a10 = IF(FML("Aroon(70)[UP]") - FML("Aroon(70)[DOWN]") >=0, 1, 0);
			a10.Name = "A10";
			FormulaData a11;
			a11 = IF(FML("Aroon(77)[UP]") - FML("Aroon(77)[DOWN]") >=0, 1, 0);
			a11.Name = "A11";
			FormulaData a12;
			a12 = IF(FML("Aroon(84)[UP]") - FML("Aroon(84)[DOWN]") >=0, 1, 0);
			a12.Name = "A12";
			FormulaData a13;
			a13 = IF(FML("Aroon(91)[UP]") - FML("Aroon(91)[DOWN]") >=0, 1, 0);
			a13.Name = "A13";
			FormulaData a14;
			a14 = IF(FML("Aroon(98)[UP]") - FML("Aroon(98)[DOWN]") >=0, 1, 0);
			a14.Name = "A14";
			FormulaData a15;
			a15 = IF(FML("Aroon(105)[UP]") - FML("Aroon(105)[DOWN]") >=0, 1, 0);
			a15.Name = "A15";
			FormulaData a16;
			a16 = IF(FML("Aroon(112)[UP]") - FML("Aroon(112)[DOWN]") >=0, 1, 0);
			a16.Name = "A16";
			FormulaData a17;
			a17 = IF(FML("Aroon(119)[UP]") - FML("Aroon(119)[DOWN]") >=0, 1, 0);
			a17.Name = "A17";
			FormulaData a18;
			a18 = IF(FML("Aroon(126)[UP]") - FML("Aroon(126)[DOWN]") >=0, 1, 0);
			a18.Name = "A18";
			FormulaData a19;
			a19 = IF(FML("Aroon(133)[UP]") - FML("Aroon(133)[DOWN]") >=0, 1, 0);
			a19.Name = "A19";
			FormulaData a20;
			a20 = IF(FML("Aroon(140)[UP]") - FML("Aroon(140)[DOWN]") >=0, 1, 0);
			a20.Name = "A20";
			FormulaData Total;
			Total = (a1+a2+a3+a4+a5+a6+a7+a8+a9+a10+a11+a12+a13+a14+a15+a16+a17+a18+a19+a20)*5;
			Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
			FormulaData TotalA;
			TotalA = MA(Total, 5);
			TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
			FormulaData BSL;
			BSL = IF(Total>REF(Total,1),1,IF(Total<REF(Total,1),-1,0));
			BSL.Name = "BSL";
			FormulaData Closeup;
			Closeup = CLOSE >= REF(CLOSE, 1);
			Closeup.Name = "Closeup";
			FormulaData CloseDn;
			CloseDn = CLOSE < REF(CLOSE, 1);
			CloseDn.Name = "CloseDn";
			FormulaData AA1;
			AA1 = IF(DALDARA == 1 & Total < REF(Total,1) & Closeup, STOCK, IF(DALDARA == 2 & a1 == 0 & Closeup, STOCK, IF(DALDARA == 3 & a2 == 0 & Closeup, STOCK, IF(DALDARA == 4 & a3 == 0 & Closeup, STOCK, IF(DALDARA == 5 & a4 == 0 & Closeup, STOCK, IF(DALDARA == 6 & a5 == 0 & Closeup, STOCK, IF(DALDARA == 7 & a6 == 0 & Closeup, STOCK, IF(DALDARA == 8 & a7 == 0 & Closeup, STOCK, IF(DALDARA == 9 & a8 == 0 & Closeup, STOCK, IF(DALDARA == 10 & a9 == 0 & Closeup, STOCK, IF(DALDARA == 11 & a10 == 0 & Closeup, STOCK, IF(DALDARA == 12 & a11 == 0 & Closeup, STOCK, IF(DALDARA == 13 & a12 == 0 & Closeup, STOCK, IF(DALDARA == 14 & a13 == 0 & Closeup, STOCK, IF(DALDARA == 15 & a14 == 0 & Closeup, STOCK, IF(DALDARA == 16 & a15 == 0 & Closeup, STOCK, IF(DALDARA == 17 & a16 == 0 & Closeup, STOCK, IF(DALDARA == 18 & a17 == 0 & Closeup, STOCK, IF(DALDARA == 19 & a18 == 0 & Closeup, STOCK, IF(DALDARA == 20 & a19 == 0 & Closeup, STOCK, IF(DALDARA == 21 & a20 == 0 & Closeup, STOCK, double.NaN)))))))))))))))))))));
			AA1.Name = "AA1";
			AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			FormulaData AA2;
			AA2 = IF(DALDARA == 1 & Total < REF(Total,1) & CloseDn, STOCK, IF(DALDARA == 2 & a1 == 0 & CloseDn, STOCK, IF(DALDARA == 3 & a2 == 0 & CloseDn, STOCK, IF(DALDARA == 4 & a3 == 0 & CloseDn, STOCK, IF(DALDARA == 5 & a4 == 0 & CloseDn, STOCK, IF(DALDARA == 6 & a5 == 0 & CloseDn, STOCK, IF(DALDARA == 7 & a6 == 0 & CloseDn, STOCK, IF(DALDARA == 8 & a7 == 0 & CloseDn, STOCK, IF(DALDARA == 9 & a8 == 0 & CloseDn, STOCK, IF(DALDARA == 10 & a9 == 0 & CloseDn, STOCK, IF(DALDARA == 11 & a10 == 0 & CloseDn, STOCK, IF(DALDARA == 12 & a11 == 0 & CloseDn, STOCK, IF(DALDARA == 13 & a12 == 0 & CloseDn, STOCK, IF(DALDARA == 14 & a13 == 0 & CloseDn, STOCK, IF(DALDARA == 15 & a14 == 0 & CloseDn, STOCK, IF(DALDARA == 16 & a15 == 0 & CloseDn, STOCK, IF(DALDARA == 17 & a16 == 0 & CloseDn, STOCK, IF(DALDARA == 18 & a17 == 0 & CloseDn, STOCK, IF(DALDARA == 19 & a18 == 0 & CloseDn, STOCK, IF(DALDARA == 20 & a19 == 0 & CloseDn, STOCK, IF(DALDARA == 21 & a20 == 0 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
			AA2.Name = "AA2";
			AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			FormulaData AA3;
			AA3 = IF(DALDARA == 1 & Total >= REF(Total,1) & Closeup, STOCK, IF(DALDARA == 2 & a1 == 1 & Closeup, STOCK, IF(DALDARA == 3 & a2 == 1 & Closeup, STOCK, IF(DALDARA == 4 & a3 == 1 & Closeup, STOCK, IF(DALDARA == 5 & a4 == 1 & Closeup, STOCK, IF(DALDARA == 6 & a5 == 1 & Closeup, STOCK, IF(DALDARA == 7 & a6 == 1 & Closeup, STOCK, IF(DALDARA == 8 & a7 == 1 & Closeup, STOCK, IF(DALDARA == 9 & a8 == 1 & Closeup, STOCK, IF(DALDARA == 10 & a9 == 1 & Closeup, STOCK, IF(DALDARA == 11 & a10 == 1 & Closeup, STOCK, IF(DALDARA == 12 & a11 == 1 & Closeup, STOCK, IF(DALDARA == 13 & a12 == 1 & Closeup, STOCK, IF(DALDARA == 14 & a13 == 1 & Closeup, STOCK, IF(DALDARA == 15 & a14 == 1 & Closeup, STOCK, IF(DALDARA == 16 & a15 == 1 & Closeup, STOCK, IF(DALDARA == 17 & a16 == 1 & Closeup, STOCK, IF(DALDARA == 18 & a17 == 1 & Closeup, STOCK, IF(DALDARA == 19 & a18 == 1 & Closeup, STOCK, IF(DALDARA == 20 & a19 == 1 & Closeup, STOCK, IF(DALDARA == 21 & a20 == 1 & Closeup, STOCK, double.NaN)))))))))))))))))))));
			AA3.Name = "AA3";
			AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA4;
			AA4 = IF(DALDARA == 1 & Total >= REF(Total,1) & CloseDn, STOCK, IF(DALDARA == 2 & a1 == 1 & CloseDn, STOCK, IF(DALDARA == 3 & a2 == 1 & CloseDn, STOCK, IF(DALDARA == 4 & a3 == 1 & CloseDn, STOCK, IF(DALDARA == 5 & a4 == 1 & CloseDn, STOCK, IF(DALDARA == 6 & a5 == 1 & CloseDn, STOCK, IF(DALDARA == 7 & a6 == 1 & CloseDn, STOCK, IF(DALDARA == 8 & a7 == 1 & CloseDn, STOCK, IF(DALDARA == 9 & a8 == 1 & CloseDn, STOCK, IF(DALDARA == 10 & a9 == 1 & CloseDn, STOCK, IF(DALDARA == 11 & a10 == 1 & CloseDn, STOCK, IF(DALDARA == 12 & a11 == 1 & CloseDn, STOCK, IF(DALDARA == 13 & a12 == 1 & CloseDn, STOCK, IF(DALDARA == 14 & a13 == 1 & CloseDn, STOCK, IF(DALDARA == 15 & a14 == 1 & CloseDn, STOCK, IF(DALDARA == 16 & a15 == 1 & CloseDn, STOCK, IF(DALDARA == 17 & a16 == 1 & CloseDn, STOCK, IF(DALDARA == 18 & a17 == 1 & CloseDn, STOCK, IF(DALDARA == 19 & a18 == 1 & CloseDn, STOCK, IF(DALDARA == 20 & a19 == 1 & CloseDn, STOCK, IF(DALDARA == 21 & a20 == 1 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
			AA4.Name = "AA4";
			AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			FormulaData AA5;
			AA5 = IF(DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, double.NaN);
			AA5.Name = "AA5";
			AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA6;
			AA6 = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
			AA6.Name = "AA6";
			AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData AA7;
			AA7 = IF(DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
			AA7.Name = "AA7";
			AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA8;
			AA8 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
			AA8.Name = "AA8";
			AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			FormulaData AA9;
			AA9 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);
			AA9.Name = "AA9";
			AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA10;
			AA10 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
			AA10.Name = "AA10";
			AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			FormulaData AA11;
			AA11 = IF(DALDARA == 23 & CLOSE < MnTK & Closeup, STOCK, double.NaN);
			AA11.Name = "AA11";
			AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA12;
			AA12 = IF(DALDARA == 23 & CLOSE < MnTK & CloseDn, STOCK, double.NaN);
			AA12.Name = "AA12";
			AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData AA13;
			AA13 = IF(DALDARA == 23 & CLOSE >= MxTK & Closeup, STOCK, double.NaN);
			AA13.Name = "AA13";
			AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA14;
			AA14 = IF(DALDARA == 23 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN);
			AA14.Name = "AA14";
			AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			FormulaData AA15;
			AA15 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN);
			AA15.Name = "AA15";
			AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA16;
			AA16 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN);
			AA16.Name = "AA16";
			AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

			SETTEXTVISIBLE(AA1, false);
			SETTEXTVISIBLE(AA2, false);
			SETTEXTVISIBLE(AA3, false);
			SETTEXTVISIBLE(AA4, false);
			SETTEXTVISIBLE(AA5, false);
			SETTEXTVISIBLE(AA6, false);
			SETTEXTVISIBLE(AA7, false);
			SETTEXTVISIBLE(AA8, false);
			SETTEXTVISIBLE(AA9, false);
			SETTEXTVISIBLE(AA10, false);
			SETTEXTVISIBLE(AA11, false);
			SETTEXTVISIBLE(AA12, false);
			SETTEXTVISIBLE(AA13, false);
			SETTEXTVISIBLE(AA14, false);
			SETTEXTVISIBLE(AA15, false);
			SETTEXTVISIBLE(AA16, false);
			return new FormulaPackage(new FormulaData[]{
					   MID, HL, LL, HL2, LL2, Tenkan, Kijun,
					   Chikou, SenkouA, SenkouB, FRB, FRRed, FRBlue, FRPink,
					   FRGold, FRLBlue, DD, DD1, WD, FLBLUE, FLRED,
					   
						AA1, AA2,AA3, AA4, AA5, AA6,  AA7, AA8,  AA9, AA10,  AA11, AA12,  AA13,AA14, AA15, AA16 },   ""						
				      );
		}
		public override string LongName {
			get {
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
#pragma warning restore 1591
