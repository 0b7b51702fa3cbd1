/*
 * Runs the same pipeline as the long variant, but Event marks the bar where the short state
 * begins, so the package flags entries into short.
 */
using System.Drawing;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_Pattern_Trading_System_4_w_105CC_Short: FormulaBase
    {
		
    
		public HK_PS_Pattern_Trading_System_4_w_105CC_Short () //構造函數
        {
        }
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;
			FormulaData TD=IF(SUM(C<MA(C,105),5)>4,-1,IF(SUM(C>MA(C,105),5)>4,1,0));
			TD.Name="TD";
			TD.SetAttrs("colorstick");
			FormulaData a=C>REF(H,2) & V>1.75*MA(V,20);
			a.Name="a";
			FormulaData b=C<REF(L,2) & V>1.75*MA(V,20);
			b.Name="b";
			FormulaData ba=BARSSINCE(a)<BARSSINCE(b) & TD>0;
			ba.Name="Long";
			ba.SetAttrs("ColorGreen");
			// Short needs the downside breakout b to be newer than a. With b 2 bars ago and a 6
			// bars ago, BARSSINCE(a)=6>2, so Short holds while TD is -1.
			FormulaData Short=BARSSINCE(a)>BARSSINCE(b) & TD<0;
			Short.Name="Short";
			Short.SetAttrs("ColorRed");
			FormulaData ba3=FILLRGN(ba>0,0,ba);
			ba3.SetAttrs("Brush#50008000");
			FormulaData ba4=FILLRGN(Short>0,0,Short);
			ba4.SetAttrs("Brush#50800000");
			// Short is 0 or 1, so crossing 0.5 catches only its rise from 0 to 1.
			FormulaData Event=CROSS(Short,0.5);
			Event.Name="Event";
			return new FormulaPackage(new FormulaData[]{ba3,ba4,Event},"");
		}
		public override string LongName{
			get{
				return "Event";
			}
		}
		public override string Description{
			get{
				return "";
			}
		}
    }
}
