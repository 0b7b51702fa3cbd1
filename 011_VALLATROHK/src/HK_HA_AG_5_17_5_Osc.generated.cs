/*
 * Plots a two-average oscillator over Heikin-Ashi bars. The spread data1 is the 5-bar average of a
 * midpoint price minus its 17-bar average. data2 is a 5-bar EMA of that spread and serves as a
 * signal line, and violet bands come from 34-bar statistics of the spread. The spread is drawn as
 * four histogram series, one for each sign and direction, with shading between spread and signal
 * line.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_HA_AG_5_17_5_Osc : FormulaBase
	{
        public HK_HA_AG_5_17_5_Osc() {}
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider=DP;

			FormulaData Length1=5;
			Length1.Name="Length1";
			FormulaData length2=17;
			length2.Name="length2";
			FormulaData length3=5;
			length3.Name="length3";
			FormulaData HC=STOCKHEIKINASHI;//基准红绿柱
			HC.Name="HC";
			FormulaData HO=HC["O"];
			HO.Name="HO";
			FormulaData HH=HC["H"];
			HH.Name="HH";
			FormulaData HL=HC["L"];
			HL.Name="HL";
			FormulaData Price=(HO+HC)/2;
			Price.Name="Price";
			FormulaData data1=MA(Price,Length1)-MA(Price,length2);
			data1.Name="data1";
			FormulaData data2=EMA(MA(Price,Length1)-MA(Price,length2),length3);
			data2.Name="data2";
			data2.SetAttrs("colorBlue");
			// Zero counts as bull. A bar equal to its predecessor sets neither Con3 nor Con4, so
			// all four histograms read 0 there.
			FormulaData Con1=data1>=0;
			Con1.Name="Con1";
			FormulaData Con2=data1<0;
			Con2.Name="Con2";
			FormulaData Con3=data1>REF(data1,1);
			Con3.Name="Con3";
			FormulaData Con4=data1<REF(data1,1);
			Con4.Name="Con4";
			// At most one state holds per bar: data1 0.4 after 0.3 gives BullRise 0.4 and the
			// other three 0.
			FormulaData KQ4=IF(Con1&Con3,data1,0);
			KQ4.Name="BullRise";
			KQ4.SetAttrs("Width2,ColorLime");
			FormulaData KQ5=IF(Con1&Con4,data1,0);
			KQ5.Name="BullFall";
			KQ5.SetAttrs("Width2,ColorGreen");
			FormulaData KQ6=IF(Con2&Con4,data1,0);
			KQ6.Name="BearFall";
			KQ6.SetAttrs("Width2,ColorRed");
			FormulaData KQ7=IF(Con2&Con3,data1,0);
			KQ7.Name="BearRise";
			KQ7.SetAttrs("Width2,ColorDarkRed");
			// With a 34-bar mean of 0.2 and deviation 1.0, Upper is 1.5185 and Lower -1.1185.
			FormulaData Upper=MA(MA(Price,Length1)-MA(Price,length2),34)+1.3185*STD(MA(Price,Length1)-MA(Price,length2),34);
			Upper.Name="Upper";
			Upper.SetAttrs("Width2,colorViolet");
			FormulaData Lower=MA(MA(Price,Length1)-MA(Price,length2),34)-1.3185*STD(MA(Price,Length1)-MA(Price,length2),34);
			Lower.Name="Lower";
			Lower.SetAttrs("Width2,ColorViolet");
			// A histogram series is 0 outside its state, so its fill to zero shows only on that
			// state's bars.
			FormulaData KQ9=FILLRGN(1,KQ4,0);
			KQ9.SetAttrs("ExtendLR,Brush#5000FF00");
			FormulaData KQ10=FILLRGN(1,KQ5,0);
			KQ10.SetAttrs("ExtendLR,Brush#50006400");
			FormulaData KQ11=FILLRGN(1,KQ7,0);
			KQ11.SetAttrs("ExtendLR,Brush#508B0000");
			FormulaData KQ12=FILLRGN(1,KQ6,0);
			KQ12.SetAttrs("ExtendLR,Brush#50FF0000");
			FormulaData KQ13=FILLRGN(data1>data2,data1,data2);
			KQ13.SetAttrs("Brush#550000FF");
			FormulaData KQ14=FILLRGN(data1<data2,data1,data2);
			KQ14.SetAttrs("Brush#55FF0000");

			return new FormulaPackage(output:new FormulaData[]{
				data2, KQ4, KQ5, KQ6, KQ7, Upper, Lower, KQ9, KQ10, KQ11, KQ12, KQ13, KQ14}, "");
		}

		public override string LongName { get { return "OSC"; } }
		public override string Description { get { return ""; } }
	}
}
