/*
 * Combines the Long and Short conditions into one state series: 1 for long, -1 for short and 0
 * otherwise. It shades a band from 0 to 1 while the state is long and from -1 to 0 while it is
 * short.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
  [UserCategory("HK")]
	public class HK_TASC_Sys_Dev_w_AI_V2:FormulaBase
	{
		public HK_TASC_Sys_Dev_w_AI_V2():base()
		{
		}
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;

			var avgp = (O+H+L+C)/4;
			avgp.Name = "avgp";
			var medp = (H+L)/2;
			medp.Name = "medp";
			var medbp = (O+C)/2;
			medbp.Name = "medbp";

			var Long = (REF((avgp<medp),1)&REF(medp,2)<=REF(avgp,1)&REF(medbp,2)<=REF(avgp,3)|REF(avgp,1)<REF(medp,3)&REF(medbp,1)<REF(medp,2)&REF(medbp,1)<REF(medbp,2));

			Long.Name = "Long";
			Long.SetAttrs("Width2,ColorGreen");

			var Short = (REF((avgp<medbp),1) & REF(medp,2) == REF(medbp,3) & REF(medbp,1) <= REF(medbp,4) |
				REF(avgp,2) < medbp & REF(medp,4) <= REF(avgp,3) & REF((medbp <= avgp),1) |
				REF(avgp,2) < medbp & REF(medp,4) <= REF(avgp,3) & REF((medbp <= avgp),1));

			Short.Name = "Short";
			Short.SetAttrs("Width2,ColorRed");

			// Long is tested first, so a bar where both conditions hold scores 1. For example,
			// Long true and Short true gives 1, Long false and Short true gives -1, and both false
			// gives 0.
			var SysV2 = (IF(Long, 1, IF(Short, -1, 0)));

			SysV2.Name = "SysV2";
			SysV2.SetAttrs("Width2,ColorBlack");

			var pos = FILLRGN((SysV2 > 0), 0, 1);
			pos.SetAttrs("ExtendLR,Brush#5000FFFF");
			var neg = FILLRGN((SysV2 < 0), -1, 0);
			neg.SetAttrs("ExtendLR,Brush#504169E1");

			// The output holds the state line and the two bands; Long and Short are not returned
			// on their own.
			return new FormulaPackage(new[] { SysV2, pos, neg});
		}

		public override string LongName
		{
			get { return "Binary System"; }
		}

		public override string Description
		{
			get { return ""; }
		}

	}
}
