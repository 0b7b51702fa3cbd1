/*
 * Flags the first BearFall bar only when the bar before was in a bull state. It therefore catches
 * the spread dropping from zero or above to below zero. The other series match the plain BearFall
 * event version and are not output.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_HA_AG_5_17_5_Osc_BearFall_XB0 : FormulaBase
	{
        public HK_HA_AG_5_17_5_Osc_BearFall_XB0() {}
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
			FormulaData Con1=data1>=0;
			Con1.Name="Con1";
			FormulaData Con2=data1<0;
			Con2.Name="Con2";
			FormulaData Con3=data1>REF(data1,1);
			Con3.Name="Con3";
			FormulaData Con4=data1<REF(data1,1);
			Con4.Name="Con4";
			FormulaData KQ4=IF(Con1&Con3,1,0);
			KQ4.Name="BullRise";
			KQ4.SetAttrs("ColorLime");
			FormulaData KQ5=IF(Con1&Con4,1,0);
			KQ5.Name="BullFall";
			KQ5.SetAttrs("ColorGreen");
			FormulaData KQ6=IF(Con2&Con4,1,0);
			KQ6.Name="BearFall";
			KQ6.SetAttrs("ColorRed");
			FormulaData KQ7=IF(Con2&Con3,1,0);
			KQ7.Name="BearRise";
			KQ7.SetAttrs("ColorDarkRed");
			FormulaData Upper=MA(MA(Price,Length1)-MA(Price,length2),34)+1.3185*STD(MA(Price,Length1)-MA(Price,length2),34);
			Upper.Name="UZ";
			Upper.SetAttrs("Width2,colorViolet");
			FormulaData Lower=MA(MA(Price,Length1)-MA(Price,length2),34)-1.3185*STD(MA(Price,Length1)-MA(Price,length2),34);
			Lower.Name="LZ";
			Lower.SetAttrs("Width2,ColorViolet");
			// The parentheses matter because C# & binds tighter than |. A bull bar that was flat
			// against its own predecessor sets neither KQ4 nor KQ5. So a drop to -0.2 from a flat
			// 0.1 does not fire, while 0.3, 0.1, -0.2 does. A switch from BearRise to BearFall
			// also does not fire here.
			FormulaData Event=CROSS(KQ6,0.5)&(REF(KQ5,1)>0|REF(KQ4,1)>0);
			Event.Name="Event";

			return new FormulaPackage(output:new FormulaData[]{
				Event}, "");
		}

		public override string LongName { get { return "Event"; } }
		public override string Description { get { return ""; } }
	}
}
