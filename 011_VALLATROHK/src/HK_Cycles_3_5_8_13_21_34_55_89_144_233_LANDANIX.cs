/*
 * Builds an oscillator, OST, from ten lookback windows from 3 to 233 over C, L and H, then derives
 * level and slope flags, a Signal line, a band and the Event series from OST. Each window n gives
 * a P series, from C against LLV(L,n) and HHV(H,n), and then an A series that rescales P against
 * its own LLV and HHV over the same n. Run returns a package holding only Event.
 */
using JalveVel.Edge;


using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
[UserCategory("HK")]
public  class HK_Cycles_3_5_8_13_21_34_55_89_144_233_LANDANIX : FormulaBase
{
    public HK_Cycles_3_5_8_13_21_34_55_89_144_233_LANDANIX() { } //Constructor

    public override FormulaPackage Run(IDataProvider DP)	
    {
        DataProvider =DP;

        
		// The divisor falls back to 1 when HHV(H,3) is not above LLV(L,3), so a flat window yields
		// C minus LLV(L,3) rather than a division by zero. P1 to P9 repeat this with only the
		// window changed.
		FormulaData P0 = EMA((C-LLV(L,3))/IF(HHV(H,3)>LLV(L,3),HHV(H,3)-LLV(L,3),(FormulaData)1),3);
		P0.Name="P0";
		
		FormulaData P1 = EMA((C-LLV(L,5))/IF(HHV(H,5)>LLV(L,5),HHV(H,5)-LLV(L,5),(FormulaData)1),3);
		P1.Name="P1";
		
		FormulaData P2 = EMA((C-LLV(L,8))/IF(HHV(H,8)>LLV(L,8),HHV(H,8)-LLV(L,8),(FormulaData)1),3);
		P2.Name="P2";
		
		FormulaData P3 = EMA((C-LLV(L,13))/IF(HHV(H,13)>LLV(L,13),HHV(H,13)-LLV(L,13),(FormulaData)1),3);
		P3.Name="P3";
		
		FormulaData P4 = EMA((C-LLV(L,21))/IF(HHV(H,21)>LLV(L,21),HHV(H,21)-LLV(L,21),(FormulaData)1),3);
		P4.Name="P4";
		
		FormulaData P5 = EMA((C-LLV(L,34))/IF(HHV(H,34)>LLV(L,34),HHV(H,34)-LLV(L,34),(FormulaData)1),3);
		P5.Name="P5";
		
		FormulaData P6 = EMA((C-LLV(L,55))/IF(HHV(H,55)>LLV(L,55),HHV(H,55)-LLV(L,55),(FormulaData)1),3);
		P6.Name="P6";
		
		FormulaData P7 = EMA((C-LLV(L,89))/IF(HHV(H,89)>LLV(L,89),HHV(H,89)-LLV(L,89),(FormulaData)1),3);
		P7.Name="P7";
		
		FormulaData P8 = EMA((C-LLV(L,144))/IF(HHV(H,144)>LLV(L,144),HHV(H,144)-LLV(L,144),(FormulaData)1),3);
		P8.Name="P8";
		
		FormulaData P9 = EMA((C-LLV(L,233))/IF(HHV(H,233)>LLV(L,233),HHV(H,233)-LLV(L,233),(FormulaData)1),3);
		P9.Name="P9";
		
		// Each A series reuses the window of its P series, so A0 pairs with 3 and A9 with 233.
		FormulaData A0 =EMA((P0-LLV(P0,3))/(HHV(P0,3)-LLV(P0,3)),3);
		A0.Name="A0";
		
		FormulaData A1 =EMA((P1-LLV(P1,5))/(HHV(P1,5)-LLV(P1,5)),3);
		A1.Name="A1";
		
		FormulaData A2 =EMA((P2-LLV(P2,8))/(HHV(P2,8)-LLV(P2,8)),3);
		A2.Name="A2";
		
		FormulaData A3 =EMA((P3-LLV(P3,13))/(HHV(P3,13)-LLV(P3,13)),3);
		A3.Name="A3";
		
		FormulaData A4 =EMA((P4-LLV(P4,21))/(HHV(P4,21)-LLV(P4,21)),3);
		A4.Name="A4";
		
		FormulaData A5 =EMA((P5-LLV(P5,34))/(HHV(P5,34)-LLV(P5,34)),3);
		A5.Name="A5";
		
		FormulaData A6 =EMA((P6-LLV(P6,55))/(HHV(P6,55)-LLV(P6,55)),3);
		A6.Name="A6";
		
		FormulaData A7 =EMA((P7-LLV(P7,89))/(HHV(P7,89)-LLV(P7,89)),3);
		A7.Name="A7";
		
		FormulaData A8 =EMA((P8-LLV(P8,144))/(HHV(P8,144)-LLV(P8,144)),3);
		A8.Name="A8";
		
		FormulaData A9 =EMA((P9-LLV(P9,233))/(HHV(P9,233)-LLV(P9,233)),3);
		A9.Name="A9";
		
		// The weights 1 to 10 add up to 55, so dividing by 55 gives a weighted mean in which A9
		// counts ten times as much as A0. For example, all A at 0.5 gives 27.5/55 = 0.5 before the
		// two MA passes and the scaling by 100.
		FormulaData OST = MA(MA((A0+A1*2+A2*3+A3*4+A4*5+A5*6+A6*7+A7*8+A8*9+A9*10)/55,2),2)*100;
		OST.Name="OST";
		
	


		


		// Because the split uses >= and <, an OST of exactly 50 falls under Con1. Con3 and Con4
		// are both false when OST equals its previous value, which leaves all four flags below at
		// 0.
		FormulaData Con1 = OST >= 50; //true false
		Con1.Name="Con1";
		
		FormulaData Con2 = OST < 50; //true false
		Con2.Name="Con2";
		
		FormulaData Con3 = OST>REF(OST,1); //true false
		Con3.Name="Con3";
		
		FormulaData Con4 = OST<REF(OST,1); //true false
		Con4.Name="Con4";

		FormulaData BullRise=IF(Con1&Con3,1,0);
		BullRise.Name="BullRise";
		BullRise.SetAttrs("ColorLime");
		
		FormulaData BullFall=IF(Con1&Con4,1,0);
		BullFall.Name="BullFall";
		BullFall.SetAttrs("ColorGreen");
		
		FormulaData BearFall=IF(Con2&Con4,1,0);
		BearFall.Name="BearFall";
		BearFall.SetAttrs("ColorRed");
		
		FormulaData BearRise=IF(Con2&Con3,1,0);
		BearRise.Name="BearRise";
		BearRise.SetAttrs("ColorDarkRed");
		
		FormulaData Signal=MA(OST,2);
		Signal.Name="Signal";
		Signal.SetAttrs("width2,ColorBlue");

		// UZ and LZ sit the same distance above and below MA(OST,34), with that distance scaled by
		// STD(OST,34).
		FormulaData UZ=MA(OST,34)+1.3185*STD(OST,34);
		UZ.Name="UZ";
		UZ.SetAttrs("width2,ColorViolet");
		
		FormulaData LZ=MA(OST,34)-1.3185*STD(OST,34);
		LZ.Name="LZ";
		LZ.SetAttrs("width2,ColorViolet");

		
		FormulaData Event=CROSSABOVE(OST,Signal);
		Event.Name="Event";
		
		return new FormulaPackage(new FormulaData[]{Event},"");
	}	
 
  

    public override string LongName
    {
        get { return "Event"; }
    }

    public override string Description
    {
        get { return ""; }
    }

}
}
