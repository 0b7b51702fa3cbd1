using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

//您的脚本以FML.HK为命名空间，将出现在JalveVel的脚本编辑器内。
namespace VALLATRO.HK
{

    //如果在你的脚本类中设定此Attribute，你的脚本将被分类到指定的分类内。
    [UserCategory("HK")]
    public class HK_Cycles_21_34_55_89_144_XBLZ : FormulaBase
    {
        //Multi Cycle model
        //Initialization process
        public HK_Cycles_21_34_55_89_144_XBLZ()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // DP将作为数据供应来源
            this.DataProvider = DP;

            //此指标的计算
            FormulaData P0 = FormulaBase.EMA((C - LLV(L, 21)) / IF(HHV(H, 21) > LLV(L, 21), HHV(H, 21) - LLV(L, 21), (FormulaData)1), 3);
            P0.Name = "P0";
            FormulaData P1 = FormulaBase.EMA((C - LLV(L, 34)) / IF(HHV(H, 34) > LLV(L, 34), HHV(H, 34) - LLV(L, 34), (FormulaData)1), 3);
            P1.Name = "P1";
            FormulaData P2 = FormulaBase.EMA((C - LLV(L, 55)) / IF(HHV(H, 55) > LLV(L, 55), HHV(H, 55) - LLV(L, 55), (FormulaData)1), 3);
            P2.Name = "P2";
            FormulaData P3 = FormulaBase.EMA((C - LLV(L, 89)) / IF(HHV(H, 89) > LLV(L, 89), HHV(H, 89) - LLV(L, 89), (FormulaData)1), 3);
            P3.Name = "P3";
            FormulaData P4 = FormulaBase.EMA((C - LLV(L, 144)) / IF(HHV(H, 144) > LLV(L, 144), HHV(H, 144) - LLV(L, 144), (FormulaData)1), 3);
            P4.Name = "P4";
            FormulaData A0 = FormulaBase.EMA((P0 - LLV(P0, 21)) / (HHV(P0, 21) - LLV(P0, 21)), 3);
            A0.Name = "A0";
            FormulaData A1 = FormulaBase.EMA((P1 - LLV(P1, 34)) / (HHV(P1, 34) - LLV(P1, 34)), 3);
            A1.Name = "A1";
            FormulaData A2 = FormulaBase.EMA((P2 - LLV(P2, 55)) / (HHV(P2, 55) - LLV(P2, 55)), 3);
            A2.Name = "A2";
            FormulaData A3 = FormulaBase.EMA((P3 - LLV(P3, 89)) / (HHV(P3, 89) - LLV(P3, 89)), 3);
            A3.Name = "A3";
            FormulaData A4 = FormulaBase.EMA((P4 - LLV(P4, 144)) / (HHV(P4, 144) - LLV(P4, 144)), 3);
            A4.Name = "A4";
            FormulaData OST = FormulaBase.MA(FormulaBase.MA((A0 + A1 * 2 + A2 * 3 + A3 * 4 + A4 * 5) / 15, 2), 2) * 100;
            OST.Name = "OST";
            FormulaData Con1 = OST >= 50;
            Con1.Name = "Con1";
            FormulaData Con2 = OST < 50;
            Con2.Name = "Con2";
            FormulaData Con3 = OST > FormulaBase.REF(OST, 1);
            Con3.Name = "Con3";
            FormulaData Con4 = OST < FormulaBase.REF(OST, 1);
            Con4.Name = "Con4";
            //基数能量柱
            FormulaData BullRise  = FormulaBase.IF(Con1 & Con3, OST, 50);
            BullRise.Name = "BullRise";
           #if (!Client)
            BullRise.SetAttrs("ColorLime");
           #endif

            //基数能量柱
            FormulaData BullFall = FormulaBase.IF(Con1 & Con4, OST, 50);
            BullFall.Name = "BullFall";
           #if (!Client)
            BullFall.SetAttrs("ColorGreen");
           #endif

            //反弹能量柱
            FormulaData BearFall = FormulaBase.IF(Con2 & Con4, OST, 50);
            BearFall.Name = "BearFall";
           #if (!Client)
            BearFall.SetAttrs("ColorRed");
           #endif

            //反弹能量柱
            FormulaData BearRise = FormulaBase.IF(Con2 & Con3, OST, 50);
            BearRise.Name = "BearRise";
           #if (!Client)
            BearRise.SetAttrs("ColorDarkRed");
           #endif

            //慢波能量柱
            FormulaData Signal = FormulaBase.MA(OST, 2);
            Signal.Name = "Signal";
           #if (!Client)
            Signal.SetAttrs("width2,ColorBlue");
           #endif

            //上区域线
            FormulaData UZ = FormulaBase.MA(OST, 34) + 1.3185 * FormulaBase.STD(OST, 34);
            UZ.Name = "UZ";
           #if (!Client)
            //调整区域线样式
            UZ.SetAttrs("width2,ColorViolet");
           #endif

            //下区域线
            FormulaData LZ = FormulaBase.MA(OST, 34) - 1.3185 * FormulaBase.STD(OST, 34);
            LZ.Name = "LZ";
           #if (!Client)
            //调整区域线样式
            LZ.SetAttrs("width2,ColorViolet");
           #endif

            FormulaData Event = FormulaBase.CROSS(LZ, OST);
            Event.Name = "Event";


            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        //您的脚本的长名称。
        //此名称可在脚本被嵌入在算式或者脚本中时被引用。
        public override string LongName
        {
            get { return "Event"; }
        }

        //脚本的简短描述，可留空
        public override string Description
        {
            get { return ""; }
        }
    }
}
