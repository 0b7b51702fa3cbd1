using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
    /// <summary>
    /// This is one overlay that returns bands, cloud, dots and bar-colour series together. The DALDARA
    /// parameter selects which bar-colour rule is active.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class DALDARA_HK_OB20_Selmetro_Reaction_Index_3_Thru_60_IC_ATR_Bands_PL_Dots:FormulaBase
    {


		public double BBN;
		public double P1;
		public double P2;
		public double TENKANPERIOD;
        public double KIJUNPERIOD;
		public double CHIKOU_PLT;
		public double DALDARA;


        public DALDARA_HK_OB20_Selmetro_Reaction_Index_3_Thru_60_IC_ATR_Bands_PL_Dots()
        {

			// The arguments are the name, default, minimum and maximum. The platform assigns each
			// value to the public field of the same name before Run.
			AddParam("BBN", "60", "10", "100", "", FormulaParamType.Double);
			AddParam("P1", "1", ".8", "3", "", FormulaParamType.Double);
			AddParam("P2", "2", "1.8", "4", "", FormulaParamType.Double);
			AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Double);
			AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Double);
			AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Double);
			// 1 selects TOTAL, 2 to 21 select A1 to A20, 22 selects the pivot range, and 23
			// selects the Tenkan/Kijun range. Any other value leaves all bar colours empty.
			AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Double);
            
        }


        public override FormulaPackage Run(IDataProvider DP)
        {
            // This must be assigned before any series such as H, L, C or V, or any function, is
            // used below.
            DataProvider = DP;


			/////LAYERS

			/////MID
            FormulaData MID = REF(MA(((H+L+C)/3), BBN), 1);
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");
            // Base is a 60-bar average of an already BBN-averaged, shifted price. The bands
            // therefore lag roughly BBN plus 60 bars, and they stay undefined until that much
            // history exists.
            FormulaData Base1 = MA(MID, 60);
            Base1.Name = "Base";
			FormulaData TR = 1*ATR(10);
			TR.Name = "A";
			FormulaData TR1 = MA(TR, 60);
			TR1.Name = "TR";

			/////BB1
			/////BB1 = Base + 6.85 * TR;
            FormulaData UB4 = Base1+6.85*TR1;
            UB4.Name = "UB4";
			UB4.SetAttrs("width2,colorGray");
			SETTEXTVISIBLE(UB4,false);

			/////BB2
			/////BB2 = Base + 4.25 * TR;
            FormulaData UB3 = Base1+4.25*TR1;
            UB3.Name = "UB3";
            UB3.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(UB3,false);

			/////BB3
			/////BB3 = Base + 2.618 * TR;
            FormulaData UB2 = Base1+2.618*TR1;
            UB2.Name = "UB2";
            UB2.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(UB2,false);

			/////BB4
			/////BB4 = Base + 1.618 * TR;
            FormulaData UB1 = Base1+1.618*TR1;
            UB1.Name = "UB1";
            UB1.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(UB1,false);

			/////BB5
			/////BB5 = Base;
            FormulaData Cen = Base1.Clone();
            Cen.Name = "Cen";
            Cen.SetAttrs("Width3,ColorBlue");
			SETTEXTVISIBLE(Cen,false);

			/////BB6
			/////BB6 = Base - 1.618 * TR;
            FormulaData LB1 = Base1-1.618*TR1;
            LB1.Name = "LB1";
            LB1.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(LB1,false);

			/////BB7
			/////BB7 = Base - 2.618 * TR;
            FormulaData LB2 = Base1-2.618*TR1;
            LB2.Name = "LB2";
            LB2.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(LB2,false);

			/////BB8
			/////BB8 = Base - 4.25 * TR;
            FormulaData LB3 = Base1-4.25*TR1;
            LB3.Name = "LB3";
            LB3.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(LB3,false);

			/////BB9
			/////BB9 = Base - 6.85 * TR;
            FormulaData LB4 = Base1-6.85*TR1;
            LB4.Name = "LB4";
            LB4.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(LB4,false);


			/////ICLOUD
			/////ICLOUD
			/////ICLOUD

			/////tenkaN = HHv[value=High,period=TenkaNPeriod] + LLv[value=Low,period=TenkaNPeriod] / 2;
            FormulaData Tenkan = ((HHV(H,TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2);
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");

			/////kijuN = HHv[value=High,period=kijunPeriod] + LLv[value=Low,period=kijunPeriod] / 2;
            FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");

			/////CHIKOU = IF[CHIKOU_plt = 0,nan,REF[Close,-kijunPeriod]];
			FormulaData Chikou = IF(CHIKOU_PLT==0,Double.NaN,REF(C,-KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");

			/////min between tenkan and kijun
			FormulaData MnTK = MIN(Tenkan, Kijun);
            MnTK.Name = "MnTK";

			/////max between tenkan and kijun
			FormulaData MxTK = MAX(Tenkan, Kijun);
            MxTK.Name = "MxTK";

			/////BLTK
			FormulaData BLTK = Tenkan >= Kijun;
			BLTK.Name = "BLTK";

			/////BRTK
			FormulaData BRTK = Tenkan < Kijun;
			BRTK.Name = "BRTK";

			/////Senkou Span A , Leading Span A
			FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");

			/////Span B
			FormulaData SenkouB = REF((HHV(H, 2*KIJUNPERIOD) + LLV(L, 2*KIJUNPERIOD)) / 2, KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");

			/////min between SenkouA and SenkouB
			FormulaData MnSAB = MIN(SenkouA, SenkouB);
            MnSAB.Name = "MnSAB";

			/////max between SenkouA and SenkouB
			FormulaData MxSAB = MAX(SenkouA, SenkouB);
            MxSAB.Name = "MxSAB";

			/////BLSAB
			FormulaData BLSAB = SenkouA >= SenkouB;
			BLSAB.Name = "BLSAB";

			/////BRSAB
			FormulaData BRSAB = SenkouA < SenkouB;
			BRSAB.Name = "BRSAB";

			/////FILLEriDmN = FillRgN[MnTK>MxSAB,MnTK,MxSAB];
			FormulaData FILLEriDmN = FILLRGN(MnTK>MxSAB,MnTK,MxSAB);
            FILLEriDmN.SetAttrs("Brush#307FFF00");

			/////FILLEriUP = FillRgN[MxTK<MnSAB,MxTK,MnSAB];
			FormulaData FILLEriUP = FILLRGN(MxTK<MnSAB,MxTK,MnSAB);
            FILLEriUP.SetAttrs("Brush#30F4A460");

			/////FILLSAUP = FillRgN[SenkouA>SenkouB,SenkouA,SenkouB];
			FormulaData FILLSAUP = FILLRGN(SenkouA>SenkouB,SenkouA,SenkouB);
            FILLSAUP.SetAttrs("Brush#300000FF");

			/////FILLSADn = FillRgN[SenkouB>SenkouA,SenkouA,SenkouB];
			FormulaData FILLSADn = FILLRGN(SenkouB>SenkouA,SenkouA,SenkouB);
            FILLSADn.SetAttrs("Brush#30FF0000");

			/////FILLTKUP = FillRgN[u>v,u,v]; //Filling Kijun UPWard in Dark Cyan
			FormulaData FILLTKUP = FILLRGN(Tenkan>Kijun,Tenkan,Kijun);
            FILLTKUP.SetAttrs("Brush#3500FFFF");

			/////FILLTKDn = FillRgN[v>u,u,v]; //Filling Kijun DnWard in Dark magenta
			FormulaData FILLTKDn = FILLRGN(Kijun>Tenkan,Tenkan,Kijun);
            FILLTKDn.SetAttrs("Brush#30FF00FF");

			// This hides the value labels so the chart shows only the drawn lines and fills.
			SETTEXTVISIBLE(Tenkan,false);

			SETTEXTVISIBLE(Kijun,false);

			SETTEXTVISIBLE(Chikou,false);

			SETTEXTVISIBLE(SenkouA,false);

			SETTEXTVISIBLE(SenkouB,false);


			//////Standard Dots

			/////P5
            FormulaData DD = REF(MA(((H+L+C)/3), 3), 1);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            FormulaData DD1 = REF(DD, 1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");
            FormulaData WD = REF(MA(((H+L+C)/3), 15), 1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");

			/////PLmx = Max[DD, DD[1];
			FormulaData PLmx = MAX(DD,DD1);
            PLmx.Name = "PLmx";

			/////PLMn = Min[DD, DD[1;
			FormulaData PLmn = MIN(DD,DD1);
            PLmn.Name = "PLmn";


			/////setTextVisible[DD, FALsE];
			SETTEXTVISIBLE(DD,false);

			/////setTextVisible[DD1, FALsE];
			SETTEXTVISIBLE(DD1,false);

			/////setTextVisible[WD, FALsE];
			SETTEXTVISIBLE(WD,false);


			// This is green while the short pivot rises and dark green while it falls. When DD
			// equals DD1, neither fill draws.
			FormulaData FILLGrUP = FILLRGN(DD>DD1,DD,DD1);
            FILLGrUP.SetAttrs("Brush#5000FF00");

			FormulaData FILLGrDn = FILLRGN(DD<DD1,DD,DD1);
            FILLGrDn.SetAttrs("Brush#80008000");


			/////AA1
            FormulaData A1 = IF((((H-L)/EMA(H-L, 3)/(V/EMA(V, 3)))*(C-REF(C, 3)))>=0, 1, 0);
            A1.Name = "A1";

			/////AA2
            FormulaData A2 = IF((((H-L)/EMA(H-L, 6)/(V/EMA(V, 6)))*(C-REF(C, 6)))>=0, 1, 0);
            A2.Name = "A2";

			/////AA3
            FormulaData A3 = IF((((H-L)/EMA(H-L, 9)/(V/EMA(V, 9)))*(C-REF(C, 9)))>=0, 1, 0);
            A3.Name = "A3";

			/////AA4
            FormulaData A4 = IF((((H-L)/EMA(H-L, 12)/(V/EMA(V, 12)))*(C-REF(C, 12)))>=0, 1, 0);
            A4.Name = "A4";

			/////AA5
            FormulaData A5 = IF((((H-L)/EMA(H-L, 15)/(V/EMA(V, 15)))*(C-REF(C, 15)))>=0, 1, 0);
            A5.Name = "A5";

			/////AA6
            FormulaData A6 = IF((((H-L)/EMA(H-L, 18)/(V/EMA(V, 18)))*(C-REF(C, 18)))>=0, 1, 0);
            A6.Name = "A6";

			/////AA7
            FormulaData A7 = IF((((H-L)/EMA(H-L, 21)/(V/EMA(V, 21)))*(C-REF(C, 21)))>=0, 1, 0);
            A7.Name = "A7";

			/////AA8
            FormulaData A8 = IF((((H-L)/EMA(H-L, 24)/(V/EMA(V, 24)))*(C-REF(C, 24)))>=0, 1, 0);
            A8.Name = "A8";

			/////AA9
            FormulaData A9 = IF((((H-L)/EMA(H-L, 27)/(V/EMA(V, 27)))*(C-REF(C, 27)))>=0, 1, 0);
            A9.Name = "A9";

			/////AA10
            FormulaData A10 = IF((((H-L)/EMA(H-L, 30)/(V/EMA(V, 30)))*(C-REF(C, 30)))>=0, 1, 0);
            A10.Name = "A10";

			/////AA11
            FormulaData A11 = IF((((H-L)/EMA(H-L, 33)/(V/EMA(V, 33)))*(C-REF(C, 33)))>=0, 1, 0);
            A11.Name = "A11";

			/////AA12
            FormulaData A12 = IF((((H-L)/EMA(H-L, 36)/(V/EMA(V, 36)))*(C-REF(C, 36)))>=0, 1, 0);
            A12.Name = "A12";

			/////AA13
            FormulaData A13 = IF((((H-L)/EMA(H-L, 39)/(V/EMA(V, 39)))*(C-REF(C, 39)))>=0, 1, 0);
            A13.Name = "A13";

			/////AA14
            FormulaData A14 = IF((((H-L)/EMA(H-L, 42)/(V/EMA(V, 42)))*(C-REF(C, 42)))>=0, 1, 0);
            A14.Name = "A14";

			/////AA15
            FormulaData A15 = IF((((H-L)/EMA(H-L, 45)/(V/EMA(V, 45)))*(C-REF(C, 45)))>=0, 1, 0);
            A15.Name = "A15";

			/////AA16
            FormulaData A16 = IF((((H-L)/EMA(H-L, 48)/(V/EMA(V, 48)))*(C-REF(C, 48)))>=0, 1, 0);
            A16.Name = "A16";

			/////AA17
            FormulaData A17 = IF((((H-L)/EMA(H-L, 51)/(V/EMA(V, 51)))*(C-REF(C, 51)))>=0, 1, 0);
            A17.Name = "A17";

			/////AA18
            FormulaData A18 = IF((((H-L)/EMA(H-L, 54)/(V/EMA(V, 54)))*(C-REF(C, 54)))>=0, 1, 0);
            A18.Name = "A18";

			/////AA19
            FormulaData A19 = IF((((H-L)/EMA(H-L, 57)/(V/EMA(V, 57)))*(C-REF(C, 57)))>=0, 1, 0);
            A19.Name = "A19";

			/////AA20
            FormulaData A20 = IF((((H-L)/EMA(H-L, 60)/(V/EMA(V, 60)))*(C-REF(C, 60)))>=0, 1, 0);
            A20.Name = "A20";

			/////TOTAL
            FormulaData TOTAL = A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20;
            TOTAL.Name = "Total";
			TOTAL.SetAttrs("Width3,ColorBlack");

			/////TOTALA
            FormulaData TotalA = MA(TOTAL, 5);
            TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width3,ColorRed");

            // An unchanged close counts as up, so every bar after the first lands in exactly one
            // of Closeup or CloseDn.
            FormulaData Closeup = CLOSE >= REF(CLOSE, 1);
            Closeup.Name = "Closeup";

            FormulaData CloseDn = CLOSE < REF(CLOSE, 1);
            CloseDn.Name = "CloseDn";

            // DALDARA 1 colours by whether TOTAL fell from the prior bar, and DALDARA 2 to 21 test A1 to
            // A20 (DALDARA minus one). DALDARA 0, 22 and 23 fall through every branch to NaN, so this
            // series stays empty. This is the "reaction against" half, drawn as a white body with
            // a dark red outline on up closes.
            FormulaData AA1 = IF(DALDARA==1 & TOTAL<REF(TOTAL, 1) & Closeup, STOCK, IF(DALDARA==2 & A1==0 & Closeup, STOCK, IF(DALDARA==3 & A2==0 & Closeup, STOCK, IF(DALDARA==4 & A3==0 & Closeup, STOCK, IF(DALDARA==5 & A4==0 & Closeup, STOCK, IF(DALDARA==6 & A5==0 & Closeup, STOCK, IF(DALDARA==7 & A6==0 & Closeup, STOCK, IF(DALDARA==8 & A7==0 & Closeup, STOCK, IF(DALDARA==9 & A8==0 & Closeup, STOCK, IF(DALDARA==10 & A9==0 & Closeup, STOCK, IF(DALDARA==11 & A10==0 & Closeup, STOCK, IF(DALDARA==12 & A11==0 & Closeup, STOCK, IF(DALDARA==13 & A12==0 & Closeup, STOCK, IF(DALDARA==14 & A13==0 & Closeup, STOCK, IF(DALDARA==15 & A14==0 & Closeup, STOCK, IF(DALDARA==16 & A15==0 & Closeup, STOCK, IF(DALDARA==17 & A16==0 & Closeup, STOCK, IF(DALDARA==18 & A17==0 & Closeup, STOCK, IF(DALDARA==19 & A18==0 & Closeup, STOCK, IF(DALDARA==20 & A19==0 & Closeup, STOCK, IF(DALDARA==21 & A20==0 & Closeup, STOCK, Double.NaN)))))))))))))))))))));
            AA1.Name = "AA1";
			AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            // This matches AA1's selection chain, but for down closes, so the body is filled dark
            // red. For any bar, at most one of AA1 to AA4 is set.
            FormulaData AA2 = IF(DALDARA==1 & TOTAL<REF(TOTAL, 1) & CloseDn, STOCK, IF(DALDARA==2 & A1==0 & CloseDn, STOCK, IF(DALDARA==3 & A2==0 & CloseDn, STOCK, IF(DALDARA==4 & A3==0 & CloseDn, STOCK, IF(DALDARA==5 & A4==0 & CloseDn, STOCK, IF(DALDARA==6 & A5==0 & CloseDn, STOCK, IF(DALDARA==7 & A6==0 & CloseDn, STOCK, IF(DALDARA==8 & A7==0 & CloseDn, STOCK, IF(DALDARA==9 & A8==0 & CloseDn, STOCK, IF(DALDARA==10 & A9==0 & CloseDn, STOCK, IF(DALDARA==11 & A10==0 & CloseDn, STOCK, IF(DALDARA==12 & A11==0 & CloseDn, STOCK, IF(DALDARA==13 & A12==0 & CloseDn, STOCK, IF(DALDARA==14 & A13==0 & CloseDn, STOCK, IF(DALDARA==15 & A14==0 & CloseDn, STOCK, IF(DALDARA==16 & A15==0 & CloseDn, STOCK, IF(DALDARA==17 & A16==0 & CloseDn, STOCK, IF(DALDARA==18 & A17==0 & CloseDn, STOCK, IF(DALDARA==19 & A18==0 & CloseDn, STOCK, IF(DALDARA==20 & A19==0 & CloseDn, STOCK, IF(DALDARA==21 & A20==0 & CloseDn, STOCK, Double.NaN)))))))))))))))))))));
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            // This is the complement of AA1. TOTAL not falling, or the chosen A series equal to 1,
            // on up closes. The TOTAL >= test keeps a flat TOTAL in this group and out of AA1.
            FormulaData AA3 = IF(DALDARA==1 & TOTAL>=REF(TOTAL, 1) & Closeup, STOCK, IF(DALDARA==2 & A1==1 & Closeup, STOCK, IF(DALDARA==3 & A2==1 & Closeup, STOCK, IF(DALDARA==4 & A3==1 & Closeup, STOCK, IF(DALDARA==5 & A4==1 & Closeup, STOCK, IF(DALDARA==6 & A5==1 & Closeup, STOCK, IF(DALDARA==7 & A6==1 & Closeup, STOCK, IF(DALDARA==8 & A7==1 & Closeup, STOCK, IF(DALDARA==9 & A8==1 & Closeup, STOCK, IF(DALDARA==10 & A9==1 & Closeup, STOCK, IF(DALDARA==11 & A10==1 & Closeup, STOCK, IF(DALDARA==12 & A11==1 & Closeup, STOCK, IF(DALDARA==13 & A12==1 & Closeup, STOCK, IF(DALDARA==14 & A13==1 & Closeup, STOCK, IF(DALDARA==15 & A14==1 & Closeup, STOCK, IF(DALDARA==16 & A15==1 & Closeup, STOCK, IF(DALDARA==17 & A16==1 & Closeup, STOCK, IF(DALDARA==18 & A17==1 & Closeup, STOCK, IF(DALDARA==19 & A18==1 & Closeup, STOCK, IF(DALDARA==20 & A19==1 & Closeup, STOCK, IF(DALDARA==21 & A20==1 & Closeup, STOCK, Double.NaN)))))))))))))))))))));
            AA3.Name = "AA3";
			AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            // This is the complement of AA2, on down closes. Together, AA1 to AA4 cover every bar
            // with a defined value when DALDARA is between 1 and 21.
            FormulaData AA4 = IF(DALDARA==1 & TOTAL>=REF(TOTAL, 1) & CloseDn, STOCK, IF(DALDARA==2 & A1==1 & CloseDn, STOCK, IF(DALDARA==3 & A2==1 & CloseDn, STOCK, IF(DALDARA==4 & A3==1 & CloseDn, STOCK, IF(DALDARA==5 & A4==1 & CloseDn, STOCK, IF(DALDARA==6 & A5==1 & CloseDn, STOCK, IF(DALDARA==7 & A6==1 & CloseDn, STOCK, IF(DALDARA==8 & A7==1 & CloseDn, STOCK, IF(DALDARA==9 & A8==1 & CloseDn, STOCK, IF(DALDARA==10 & A9==1 & CloseDn, STOCK, IF(DALDARA==11 & A10==1 & CloseDn, STOCK, IF(DALDARA==12 & A11==1 & CloseDn, STOCK, IF(DALDARA==13 & A12==1 & CloseDn, STOCK, IF(DALDARA==14 & A13==1 & CloseDn, STOCK, IF(DALDARA==15 & A14==1 & CloseDn, STOCK, IF(DALDARA==16 & A15==1 & CloseDn, STOCK, IF(DALDARA==17 & A16==1 & CloseDn, STOCK, IF(DALDARA==18 & A17==1 & CloseDn, STOCK, IF(DALDARA==19 & A18==1 & CloseDn, STOCK, IF(DALDARA==20 & A19==1 & CloseDn, STOCK, IF(DALDARA==21 & A20==1 & CloseDn, STOCK, Double.NaN)))))))))))))))))))));
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // DALDARA 22 colours against the DD/DD1 pivot range. Below PLmn is red, at or above PLmx
            // is blue, and inside (or on PLmn) is gold. A close exactly on PLmn, below PLmx, is
            // gold. So is every close when DD equals DD1, if it is not at or above that value.
            FormulaData AA5 = IF(DALDARA==22 & CLOSE<PLmn & Closeup, STOCK, Double.NaN);
            AA5.Name = "AA5";
			AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            FormulaData AA6 = IF(DALDARA==22 & CLOSE<PLmn & CloseDn, STOCK, Double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            FormulaData AA7 = IF(DALDARA==22 & CLOSE>=PLmx & Closeup, STOCK, Double.NaN);
            AA7.Name = "AA7";
			AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA8 = IF(DALDARA==22 & CLOSE>=PLmx & CloseDn, STOCK, Double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            FormulaData AA9 = IF(DALDARA==22 & CLOSE>=PLmn & CLOSE<PLmx & Closeup, STOCK, Double.NaN);
            AA9.Name = "AA9";
			AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            FormulaData AA10 = IF(DALDARA==22 & CLOSE>=PLmn & CLOSE<PLmx & CloseDn, STOCK, Double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // DALDARA 23 applies the same three-way split to the Tenkan/Kijun range, MnTK to MxTK,
            // with the same boundary rules as the DALDARA 22 set.
            FormulaData AA11 = IF(DALDARA==23 & CLOSE<MnTK & Closeup, STOCK, Double.NaN);
            AA11.Name = "AA11";
			AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            FormulaData AA12 = IF(DALDARA==23 & CLOSE<MnTK & CloseDn, STOCK, Double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            FormulaData AA13 = IF(DALDARA==23 & CLOSE>=MxTK & Closeup, STOCK, Double.NaN);
            AA13.Name = "AA13";
			AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA14 = IF(DALDARA==23 & CLOSE>=MxTK & CloseDn, STOCK, Double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            FormulaData AA15 = IF(DALDARA==23 & CLOSE>=MnTK & CLOSE<MxTK & Closeup, STOCK, Double.NaN);
            AA15.Name = "AA15";
			AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            FormulaData AA16 = IF(DALDARA==23 & CLOSE>=MnTK & CLOSE<MxTK & CloseDn, STOCK, Double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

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


            return new FormulaPackage(new FormulaData[] {
        UB4,		///////Layers going Up
        UB3,		///////Layers going Up
        UB2,		///////Layers going Up
        UB1,		///////Layers going Up
        Cen,		///////Layers going Up
        LB1,		///////Layers going Up
        LB2,		///////Layers going Up
        LB3,		///////Layers going Up
        LB4,		///////Layers going Up
        Tenkan,		///////Layers going Up
        Kijun,		///////Layers going Up
        Chikou,		///////Layers going Up
        SenkouA,		///////Layers going Up
        SenkouB,		///////Layers going Up
        FILLEriDmN,		///////Layers going Up
        FILLEriUP,		///////Layers going Up
        FILLSAUP,		///////Layers going Up
        FILLSADn,		///////Layers going Up
        FILLTKUP,		///////Layers going Up
        FILLTKDn,		///////Layers going Up
        DD,		///////Layers going Up
        DD1,		///////Layers going Up
        WD,		///////Layers going Up
        FILLGrUP,		///////Layers going Up
        FILLGrDn,		///////Layers going Up
        AA1,		///////Layers going Up 
        AA2,		///////Layers going Up
        AA3,		///////Layers going Up
        AA4,		///////Layers going Up
        AA5,		///////Layers going Up
        AA6,		///////Layers going Up
        AA7,		///////Layers going Up
        AA8,		///////Layers going Up
        AA9,		///////Layers going Up
        AA10,		///////Layers going Up
        AA11,		///////Layers going Up
        AA12,		///////Layers going Up
        AA13,		///////Layers going Up
        AA14,		///////Layers going Up
        AA15,		///////Layers going Up
        AA16       ///////Layers going Up
            }, "");

		}

        public override string LongName
        {
            get
            {
                return ("Clouds");
            }
        }


        public override string Description
        {
            get
            {
                return ("");
            }
        }

    }

}
