/*
 * Builds a chart overlay from the bar data: ATR-scaled bands around a twice-smoothed typical-price
 * average, Ichimoku-style Tenkan, Kijun, Chikou and Senkou lines with shaded regions, short
 * typical-price averages, and bar-painting series. Run sets the data provider first, then derives
 * every series from it in a single pass and returns them together in one FormulaPackage. The
 * DALDARA setting chooses which painting rule is active: 1 follows changes in a count over twenty
 * periods, 2 to 21 use one of those periods, 22 compares the close with the DD pair, and 23
 * compares it with Tenkan and Kijun.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
#region File metadata

    //<CustomFormulaFile>
    //    <General>
    //        <Type>Scanner</Type>
    //    </General>
    //    <Owner>1</Owner>
    //    <Category>1</Category>
    //    <FormulaParameterListType xmlns:q1="http://www.w3.org/2001/XMLSchema-instance" q1:type="ArrayOfCustomFormulaParams" />
    //</CustomFormulaFile>

#endregion

	[UserCategory("HK")]
    public class DALDARA_HK_OB20_BRALEMEX_RSI_4_Thru_80_IC_ATR_Bands_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Run reads BBN, TENKANPERIOD, KIJUNPERIOD, CHIKOU_PLT and DALDARA as its settings.
        /// </summary>
        public Double BBN, P1, P2, TENKANPERIOD, KIJUNPERIOD, CHIKOU_PLT, DALDARA;

        public DALDARA_HK_OB20_BRALEMEX_RSI_4_Thru_80_IC_ATR_Bands_PL_Dots()
        {
            AddParam("BBN", "60",  "10", "100");
			AddParam("P1", "1", ".8","3");
			AddParam("P2", "2", "1.8","4");
            AddParam("TenkanPeriod", "9", "0", "100" );
            AddParam("KijunPeriod", "26", "0", "100" );
            AddParam("Chikou_Plt", "0", "0", "1" );
			// The values 0 and 23 given for DALDARA cover the modes Run tests. A value of 0
			// matches none of them, so no bars are painted.
			AddParam("DALDARA", "2", "0", "23" );

		}

        public override FormulaPackage Run(IDataProvider DP)
        {
            // This is assigned first so that the H, L, C and CLOSE series used below come from DP.
            DataProvider = DP;

			// MID is the BBN-bar average of (H+L+C)/3, taken from the previous bar so the current
			// bar does not feed its own value.
			var MID= REF(MA((H+L+C)/3,BBN),1);
			MID.Name = "MID"; 
			MID.SetAttrs("Width3,ColorBlue");
			// Base smooths MID over a further 60 bars and is the centre of all eight bands.
			var Base=MA(MID, 60);
			Base.Name="Base";
			var A=(1*ATR(10));
			A.Name="A";
			// TR is the 60-bar mean of ATR(10) and is the unit for band width. For example, with
			// Base 100 and TR 2, UB1 is 103.236, LB1 is 96.764 and UB4 is 113.7.
			var TR=MA(A,60);
			TR.Name="TR";
			var UB4=Base+(6.85*TR);
			UB4.Name="UB4";
			UB4.SetAttrs("width2,colorGray");
			SETTEXTVISIBLE(UB4,false);
			var UB3=Base+(4.25*TR);
			UB3.Name="UB3";
			UB3.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(UB3,false);
			var UB2=Base+(2.618*TR);
			UB2.Name="UB2";
			UB2.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(UB2,false);
			var UB1=Base+(1.618*TR);
			UB1.Name="UB1";
			UB1.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(UB1,false);
			var Cen=Base.Clone();
			Cen.Name="Cen";
			Cen.SetAttrs("Width3,ColorBlue");
			SETTEXTVISIBLE(Cen,false);
			var LB1=Base-(1.618*TR);
			LB1.Name="LB1";
			LB1.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(LB1,false);
			var LB2=Base-(2.618*TR);
			LB2.Name="LB2";
			LB2.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(LB2,false);
			var LB3=Base-(4.25*TR);
			LB3.Name="LB3";
			LB3.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(LB3,false);
			var LB4=Base-(6.85*TR);
			LB4.Name="LB4";
			LB4.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(LB4,false);

            /////////////////////////////////////////////////////////////////
			var Tenkan=(HHV(H,TENKANPERIOD)+LLV(L,TENKANPERIOD))/2;
			Tenkan.Name="Tenkan";
			Tenkan.SetAttrs("ColorCyan");
			// Tenkan and Kijun are each the midpoint of the highest high and lowest low over their
			// period. For example, a 9-bar high of 110 and low of 100 gives a Tenkan of 105.
			var Kijun=(HHV(H,KIJUNPERIOD)+LLV(L,KIJUNPERIOD))/2;
			Kijun.Name="Kijun";
			Kijun.SetAttrs("ColorMagenta");
			// Chikou is NaN when CHIKOU_PLT is 0. Otherwise it is the close referenced with the
			// negated Kijun period, the opposite direction from every other REF call here.
			var Chikou=IF((FormulaData)(CHIKOU_PLT==0),(FormulaData)double.NaN,REF(C,-KIJUNPERIOD));
			Chikou.Name="Chikou";
			Chikou.SetAttrs("ColorBlack");
			// MnTK and MxTK bound the Tenkan/Kijun pair. FR1, FR2 and DALDARA 23 use them.
			var MnTK=MIN(new FormulaData[]{Tenkan,Kijun});
			MnTK.Name="MnTK";
			var MxTK=MAX(new FormulaData[]{Tenkan,Kijun});
			MxTK.Name="MxTK";
			var BLTK=Tenkan>=Kijun;
			BLTK.Name="BLTK";
			var BRTK=Tenkan<Kijun;
			BRTK.Name="BRTK";
			// Both Senkou lines are referenced KIJUNPERIOD bars back. SenkouB takes its range over
			// twice that period, which is 52 bars with a KIJUNPERIOD of 26.
			var SenkouA=REF((Tenkan+Kijun)/2,KIJUNPERIOD);
			SenkouA.Name="SenkouA";
			SenkouA.SetAttrs("colorBlue");
			var SenkouB=REF((HHV(H,2*KIJUNPERIOD)+LLV(L,2*KIJUNPERIOD))/2,KIJUNPERIOD);
			SenkouB.Name="SenkouB";
			SenkouB.SetAttrs("Colorred");
			var MnSAB=MIN(new FormulaData[]{SenkouA,SenkouB});
			MnSAB.Name="MnSAB";
			var MxSAB=MAX(new FormulaData[]{SenkouA,SenkouB});
			MxSAB.Name="MxSAB";
			var BLSAB=SenkouA>=SenkouB;
			BLSAB.Name="BLSAB";
			var BRSAB=SenkouA<SenkouB;
			BRSAB.Name="BRSAB";
			// FR1 shades where both Tenkan and Kijun lie above the whole cloud, and FR2 where both
			// lie below it. Where the lines overlap the cloud, neither fill applies.
			var FR1=FILLRGN(MnTK>MxSAB,MnTK,MxSAB);
			FR1.SetAttrs("Brush#307FFF00");
			var FR2=FILLRGN(MxTK<MnSAB,MxTK,MnSAB);
			FR2.SetAttrs("Brush#30F4A460");
			var FR3=FILLRGN(SenkouA>SenkouB,SenkouA,SenkouB);
			FR3.SetAttrs("Brush#300000FF");
			// FR3 and FR4 use opposite strict tests, as do FR5 and FR6, so equal lines get no
			// fill.
			var FR4=FILLRGN(SenkouB>SenkouA,SenkouA,SenkouB);
			FR4.SetAttrs("Brush#30FF0000");
			var FR5=FILLRGN(Tenkan>Kijun,Tenkan,Kijun);
			FR5.SetAttrs("Brush#3500FFFF");
			var FR6=FILLRGN(Kijun>Tenkan,Tenkan,Kijun);
			FR6.SetAttrs("Brush#30FF00FF");
			SETTEXTVISIBLE(Tenkan,false);
			SETTEXTVISIBLE(Kijun,false);
			SETTEXTVISIBLE(Chikou,false);
			SETTEXTVISIBLE(SenkouA,false);
			SETTEXTVISIBLE(SenkouB,false);

			// DD uses the previous bar's 3-bar typical-price average, and DD1 is DD one bar
			// further back. FR7 fills between them when DD is rising and FR8 when it is falling.
			var DD=REF(MA((H+L+C)/3,3),1);
			DD.Name="DD";
			DD.SetAttrs("Width2,ColorDarkGreen");
			var DD1=REF(DD,1);
			DD1.Name="DD1";
			DD1.SetAttrs("Width2,ColorDarkGreen");
			var WD=REF(MA((H+L+C)/3,15),1);
			WD.Name="WD";
			WD.SetAttrs("Width3,ColorRed");
			// PLmx and PLmn bound the DD/DD1 pair, which DALDARA 22 compares the close against.
			var PLmx=MAX(new FormulaData[]{DD,DD1});
			PLmx.Name="PLmx";
			var PLmn=MIN(new FormulaData[]{DD,DD1});
			PLmn.Name="PLmn";
			SETTEXTVISIBLE(DD,false);
			SETTEXTVISIBLE(DD1,false);
			SETTEXTVISIBLE(WD,false);
			var FR7=FILLRGN(DD>DD1,DD,DD1);
			FR7.SetAttrs("Brush#5000FF00");
			var FR8=FILLRGN(DD<DD1,DD,DD1);
			FR8.SetAttrs("Brush#80008000");

			var Bx=new FormulaData[20];
			for (int i=1; i<=20; i++)
			{
				// Dn is the net change in close over 4*i bars, so the periods run from 4 to 80.
				var Dn=C-REF(C,4*i);
				Dn.Name="D"+i;
				// The mean absolute one-bar change times the bar count gives the total path length
				// over those 4*i bars.
				var En=MA(ABS(C-REF(C,1))*(4*i),4*i);
				En.Name="E"+i;
				// Because |Dn| cannot exceed En, Dn/En lies between -1 and 1, so Bn lies between 0
				// and 100. For example, a net rise of 2 over a path of 4 gives (0.5+1)*50 = 75.
				var Bn=(Dn/En+1)*50;
				Bn.Name="B"+i;
				Bx[i-1]=Bn;
			}
			var Ax=new FormulaData[20];
			for (int i=1; i<=20; i++)
			{
				// With En positive, Bn>=50 exactly when Dn>=0, so each flag marks a close at or
				// above the close 4*i bars back.
				var An=IF(Bx[i-1]>=50,1,0);
				An.Name="A"+i;
				Ax[i-1]=An;
			}
			// Total starts from Ax[0] and adds the other nineteen flags, so it counts from 0 to
			// 20.
			var Total=Ax[0];
			for (int i=1; i<20; i++)
				Total=Total+Ax[i];
			Total.Name="Total";
			Total.SetAttrs("Width3,ColorBlack");
			var TotalA=MA(Total,5);
			TotalA.Name="TotalA";
			TotalA.SetAttrs("Width3,ColorRed");
			// An unchanged close counts as up, so a bar cannot satisfy both Closeup and CloseDn.
			var Closeup=CLOSE>=REF(CLOSE,1);
			Closeup.Name="Closeup";
			var CloseDn=CLOSE<REF(CLOSE,1);
			CloseDn.Name="CloseDn";

			// These start as NaN so that bars matched by no rule stay unpainted.
			var AA1=(FormulaData)double.NaN;
			var AA2=(FormulaData)double.NaN;
			var AA3=(FormulaData)double.NaN;
			var AA4=(FormulaData)double.NaN;
			// Only the pass where DALDARA equals i+1 can change a series, so DALDARA 2 to 21 picks
			// Ax[DALDARA-2], the 4*(DALDARA-1) bar count. For example, DALDARA 2 uses the 4-bar count and DALDARA
			// 21 the 80-bar count. Bars that fail stay as they were.
			for (int i=20; i>=1; i--)
			{
				var IsDaldara=(FormulaData)(DALDARA==i+1);
				// AA1 and AA2 take bars whose selected flag is 0, meaning the close is below the
				// close 4*(DALDARA-1) bars back. AA3 and AA4 take bars where that flag is 1.
				AA1=IF(IsDaldara & Ax[i-1]==0 & Closeup,STOCK,AA1);
				AA2=IF(IsDaldara & Ax[i-1]==0 & CloseDn,STOCK,AA2);
				AA3=IF(IsDaldara & Ax[i-1]==1 & Closeup,STOCK,AA3);
				AA4=IF(IsDaldara & Ax[i-1]==1 & CloseDn,STOCK,AA4);
			}
			// DALDARA 1 colours bars by whether Total fell against the previous bar, not by a single
			// period. It overwrites only the bars that match, which the loop left NaN for this
			// DALDARA.
			var Daldara1=(FormulaData)(DALDARA==1);
			AA1=IF(Daldara1 & Total<REF(Total,1) & Closeup,STOCK,AA1);
			AA1.Name="AA1";
			// Up-close series use a white brush and down-close series use the line colour, so
			// within each rule the two series differ only in fill.
			AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			AA2=IF(Daldara1 & Total<REF(Total,1) & CloseDn,STOCK,AA2);
			AA2.Name="AA2";
			AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			AA3=IF(Daldara1 & Total>=REF(Total,1) & Closeup,STOCK,AA3);
			AA3.Name="AA3";
			AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			AA4=IF(Daldara1 & Total>=REF(Total,1) & CloseDn,STOCK,AA4);
			AA4.Name="AA4";
			AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

			var Daldara22=(FormulaData)(DALDARA==22);
			// DALDARA 22 paints red below PLmn, blue at or above PLmx, and gold strictly between
			// them. For example, with DD 10 and DD1 12, a close of 11 is gold, while a close of
			// exactly 10 matches no series.
			var AA5=IF(Daldara22 & CLOSE<PLmn & Closeup,STOCK,(FormulaData)double.NaN);
			AA5.Name="AA5";
			AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			var AA6=IF(Daldara22 & CLOSE<PLmn & CloseDn,STOCK,(FormulaData)double.NaN);
			AA6.Name="AA6";
			AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			var AA7=IF(Daldara22 & CLOSE>=PLmx & Closeup,STOCK,(FormulaData)double.NaN);
			AA7.Name="AA7";
			AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			var AA8=IF(Daldara22 & CLOSE>=PLmx & CloseDn,STOCK,(FormulaData)double.NaN);
			AA8.Name="AA8";
			AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			var AA9=IF(Daldara22 & CLOSE>PLmn & CLOSE<PLmx & Closeup,STOCK,(FormulaData)double.NaN);
			AA9.Name="AA9";
			AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			var AA10=IF(Daldara22 & CLOSE>PLmn & CLOSE<PLmx & CloseDn,STOCK,(FormulaData)double.NaN);
			AA10.Name="AA10";
			AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

			var Daldara23=(FormulaData)(DALDARA==23);
			// Here the same three-way split is made against MnTK and MxTK. A close equal to MnTK
			// while MnTK is below MxTK is left unpainted.
			var AA11=IF(Daldara23 & CLOSE<MnTK & Closeup,STOCK,(FormulaData)double.NaN);
			AA11.Name="AA11";
			AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			var AA12=IF(Daldara23 & CLOSE<MnTK & CloseDn,STOCK,(FormulaData)double.NaN);
			AA12.Name="AA12";
			AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			var AA13=IF(Daldara23 & CLOSE>=MxTK & Closeup,STOCK,(FormulaData)double.NaN);
			AA13.Name="AA13";
			AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			var AA14=IF(Daldara23 & CLOSE>=MxTK & CloseDn,STOCK,(FormulaData)double.NaN);
			AA14.Name="AA14";
			AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			var AA15=IF(Daldara23 & CLOSE>MnTK & CLOSE<MxTK & Closeup,STOCK,(FormulaData)double.NaN);
			AA15.Name="AA15";
			AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			var AA16=IF(Daldara23 & CLOSE>MnTK & CLOSE<MxTK & CloseDn,STOCK,(FormulaData)double.NaN);
			AA16.Name="AA16";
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

			// The array order sets the output order. MID, Base and Total feed other series but are
			// not returned themselves.
			return new FormulaPackage(new FormulaData[]{UB4,UB3,UB2,UB1,Cen,LB1,LB2,LB3,LB4,
				Tenkan,Kijun,Chikou,SenkouA,SenkouB,FR1,FR2,FR3,FR4,FR5,FR6,
				DD,DD1,WD,FR7,FR8,
				AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16},"");
        }

        public override string LongName
        {
            get { return "Clouds"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
