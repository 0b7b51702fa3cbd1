/*
 * Emits the bars where SpecK stays at or above zero but starts to fall, using the same twelve-term
 * composite and four state flags as the other event classes. Run is self-contained: it stores the
 * provider, recomputes all series from C on each call, and returns a package holding just Event.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
    namespace VALLATRO.HK
    {
        [UserCategory("HK")]
        public class HK_Pring_SpecK_ROR_BullFall : FormulaBase
        {
            public double N1;public double N2;public double N3;
            public HK_Pring_SpecK_ROR_BullFall() 
            {
			AddParam("N1","3","3","100","指标平滑1", FormulaParamType.Int);AddParam("N2","3","3","100","指标平滑2", FormulaParamType.Int);AddParam("N3","3","3","100","指标平滑3", FormulaParamType.Int);
	        }

            public override FormulaPackage Run(IDataProvider DP  )
            { 
                DataProvider = DP;
				var SpecK=(MA(ROR(C,10),10)+MA(ROR(C,15),10)*2+MA(ROR(C,20),10)*3+MA(ROR(C,30),15)*4+MA(ROR(C,50),50)+MA(ROR(C,65),65)*2+MA(ROR(C,75),75)*3+MA(ROR(C,100),100)*4+MA(ROR(C,195),130)+MA(ROR(C,265),130)*2+MA(ROR(C,390),130)*3+MA(ROR(C,530),195)*4)  * 100 /2485;SpecK.Name="SpecK";SpecK.SetAttrs("ColorGreen");
				var Con1=SpecK>=0;Con1.Name="Con1";
				var Con2=SpecK<0;Con2.Name="Con2";
				var Con3=SpecK>REF(SpecK,1);Con3.Name="Con3";
				var Con4=SpecK<REF(SpecK,1);Con4.Name="Con4";
				var BullRise=IF(Con1 & Con3,1,0);BullRise.Name="BullRise";BullRise.SetAttrs("Width2,ColorLime");
				// Example: SpecK going from 4 to 3 gives Con1 and Con4, so BullFall is 1. Going
				// from 0.5 to 0 still counts, because Con1 includes zero.
				var BullFall=IF(Con1 & Con4,1,0);BullFall.Name="BullFall";BullFall.SetAttrs("Width2,ColorGreen");
				var BearFall=IF(Con2 & Con4,1,0);BearFall.Name="BearFall";BearFall.SetAttrs("Width2,ColorRed");
				var BearRise=IF(Con2 & Con3,1,0);BearRise.Name="BearRise";BearRise.SetAttrs("Width2,ColorDarkRed");
				var SpecKMA2=MA(MA(SpecK,N2),N3);SpecKMA2.Name="SpecKMA2";SpecKMA2.SetAttrs("ColorBlue");
				var SpecKMA1=MA(SpecK,N1);SpecKMA1.Name="SpecKMA1";SpecKMA1.SetAttrs("ColorRed");
				// UZ and LZ sit 1.3185 STD(SpecK,34) above and below MA(SpecK,34), so they are
				// symmetric about it.
				var UZ=MA(SpecK,34)+1.3185*STD(SpecK,34);UZ.Name="UZ";UZ.SetAttrs("width2,ColorViolet");
				var LZ=MA(SpecK,34)-1.3185*STD(SpecK,34);LZ.Name="LZ";LZ.SetAttrs("width2,ColorViolet");
				

		   var Event=CROSS(BullFall,0.5);Event.Name="Event";return new FormulaPackage(new FormulaData[]{Event},"");}
           /// <summary>
           /// LongName returns the same text as the Event series name.
           /// </summary>
           public override string LongName { get { return "Event"; } }
           public override string Description { get { return ""; } }
        }
    }
