/*
 * Scan formulas that classify each bar by how its H and L compare with the prior bar's REF(...,1)
 * values, and by how C compares with the prior C. Each also requires TRPCT(N) to be at least R.
 * Every class builds three true/false series (range, close and RANGEOK), ANDs them, and returns
 * only that combined series in a FormulaPackage. The four range tests never overlap, because each
 * pairs "H above the prior H or not" with "L below the prior L or not". The three close tests (<,
 * >, ==) never overlap either, so at most one class fires per bar. Classes differ only in those
 * two tests and in their labels.
 */
using System;
using System.Xml.Serialization;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;

namespace VALLATRO.Scan
{
	[UserCategory("Larry Williams")]
	public class LW_DNRANGE_DNCLOSE : FormulaBase
	{
		
		/// <summary>
		/// ATR length registered as parameter "N" (default 14, bounds 0 to 10000). In Run it
		/// reaches the formula only by name inside the FML string.
		/// </summary>
		public double N;
		/// <summary>
		/// Minimum TRPCT value, registered as "R" with default -1, which is also its lower bound,
		/// and upper bound 10. Run compares it directly as a double.
		/// </summary>
		public double R;
		
		public LW_DNRANGE_DNCLOSE()
		{
			// The strings give name, default, lower bound, upper bound and label, in that order;
			// values are passed as text.
			AddParam("N","14","0","10000","ATR N",FormulaParamType.Number);
			AddParam("R","-1","-1","10","Range Threshold",FormulaParamType.Number);
		}
		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			// Set before any series is built, so the expressions below work on DP's data.
			DataProvider = DP;
			// Down range: H no higher than the prior H while L breaks below the prior L. Example:
			// prior H=10, L=5; current H=10, L=4 passes, but H=10.5 with L=4 is an outside range
			// instead.
			FormulaData Range = H<=REF(H,1) & L<REF(L,1);
			Range.Name="DNRANGE";
			// Strictly lower; an unchanged close belongs to the EQCLOSE classes, so the three
			// close tests stay disjoint.
			FormulaData Close = C<REF(C,1);
			Close.Name="DNCLOSE";
			// N appears only inside this formula text, not as a value, so the string and the name
			// registered in the constructor must stay in step.
			FormulaData TR = FML("TRPCT(N)");
			TR.Name="TRPCT";
			// With R at its default of -1, this passes whenever TRPCT is at least -1. Example:
			// with R set to 0.5, a TRPCT of 0.8 passes and 0.3 fails.
			FormulaData TRThreshold = TR>=R;
			TRThreshold.Name="RANGEOK";
			// & combines bar by bar, so an event needs range, close and RANGEOK all true on the
			// same bar.
			FormulaData evt = Range & Close & TRThreshold;
			evt.Name="Event";
			// Only the combined series goes into the package; the named intermediate series are
			// not returned.
			return new FormulaPackage(new FormulaData[] {evt},"");
		}
        public override string LongName
        {
            get
            {
                return "Down Range Down Close";
		}
        }
		public override string Description
		{
			get
			{
				return "";
			}
		}
	}

	/// <summary>
	/// Same down-range and RANGEOK tests as LW_DNRANGE_DNCLOSE, paired with a C strictly above the
	/// prior C.
	/// </summary>
	[UserCategory("Larry Williams")]
	public class LW_DNRANGE_UPCLOSE : FormulaBase
	{
		public double N;
		public double R;
		
		public LW_DNRANGE_UPCLOSE()
		{
			// Same defaults and bounds as the first class; only the labels are empty.
			AddParam("N","14","0","10000","",FormulaParamType.Number);
			AddParam("R","-1","-1","10","",FormulaParamType.Number);
		}
		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			DataProvider = DP;
			FormulaData Range = H<=REF(H,1) & L<REF(L,1);
			Range.Name="DNRANGE";
			// Strictly higher; an unchanged C fails here and is caught by LW_DNRANGE_EQCLOSE
			// instead.
			FormulaData Close = C>REF(C,1);
			Close.Name="UPCLOSE";
			FormulaData TR = FML("TRPCT(N)");
			TR.Name="TRPCT";
			FormulaData TRThreshold = TR>=R;
			TRThreshold.Name="RANGEOK";
			FormulaData evt = Range & Close & TRThreshold;
			evt.Name="Event";
			return new FormulaPackage(new FormulaData[] {evt},"");
		}
        public override string LongName
        {
            get
            {
                return "Down Range Up Close";
		}
        }
		public override string Description
		{
			get
			{
				return "";
			}
		}
	}

	/// <summary>
	/// Down range paired with a C exactly equal to the prior C.
	/// </summary>
	[UserCategory("Larry Williams")]
	public class LW_DNRANGE_EQCLOSE : FormulaBase
	{
		public double N;
		public double R;
		
		public LW_DNRANGE_EQCLOSE()
		{
			AddParam("N","14","0","10000","",FormulaParamType.Number);
			AddParam("R","-1","-1","10","",FormulaParamType.Number);
		}
		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			DataProvider = DP;
			FormulaData Range = H<=REF(H,1) & L<REF(L,1);
			Range.Name="DNRANGE";
			// Exact double equality: a C of 10.00 against a prior 10.001 is not equal, so this
			// fires only when both closes match to the last bit.
			FormulaData Close = C==REF(C,1);
			Close.Name="EQCLOSE";
			FormulaData TR = FML("TRPCT(N)");
			TR.Name="TRPCT";
			FormulaData TRThreshold = TR>=R;
			TRThreshold.Name="RANGEOK";
			FormulaData evt = Range & Close & TRThreshold;
			evt.Name="Event";
			return new FormulaPackage(new FormulaData[] {evt},"");
		}
        public override string LongName
        {
            get
            {
                return "Down Range Equal Close";
		}
        }
		public override string Description
		{
			get
			{
				return "";
			}
		}
	}

	/// <summary>
	/// Up range paired with a C below the prior C, plus the TRPCT(N)&gt;=R filter.
	/// </summary>
	[UserCategory("Larry Williams")]
	public class LW_UPRANGE_DNCLOSE : FormulaBase
	{
		public double N;
		public double R;
		
		public LW_UPRANGE_DNCLOSE()
		{
			AddParam("N","14","0","10000","",FormulaParamType.Number);
			AddParam("R","-1","-1","10","",FormulaParamType.Number);
		}
		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			DataProvider = DP;
			// Up range: H above the prior H and L not below the prior L. Example: prior H=10, L=5;
			// H=11 with L=5 passes, while H=11 with L=4.9 is an outside range.
			FormulaData Range = H>REF(H,1) & L>=REF(L,1);
			Range.Name="UPRANGE";
			// Strictly lower C; equality is left to the EQCLOSE variant.
			FormulaData Close = C<REF(C,1);
			Close.Name="DNCLOSE";
			FormulaData TR = FML("TRPCT(N)");
			TR.Name="TRPCT";
			FormulaData TRThreshold = TR>=R;
			TRThreshold.Name="RANGEOK";
			FormulaData evt = Range & Close & TRThreshold;
			evt.Name="Event";
			return new FormulaPackage(new FormulaData[] {evt},"");
		}
        public override string LongName
        {
            get
            {
                return "Up Range Down Close";
		}
        }
		public override string Description
		{
			get
			{
				return "";
			}
		}
	}

	/// <summary>
	/// Up range paired with a C strictly above the prior C.
	/// </summary>
	[UserCategory("Larry Williams")]
	public class LW_UPRANGE_UPCLOSE : FormulaBase
	{
		public double N;
		public double R;
		
		public LW_UPRANGE_UPCLOSE()
		{
			AddParam("N","14","0","10000","",FormulaParamType.Number);
			AddParam("R","-1","-1","10","",FormulaParamType.Number);
		}
		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			DataProvider = DP;
			// Same up-range test as LW_UPRANGE_DNCLOSE: H must rise strictly, while L may repeat
			// the prior L.
			FormulaData Range = H>REF(H,1) & L>=REF(L,1);
			Range.Name="UPRANGE";
			FormulaData Close = C>REF(C,1);
			Close.Name="UPCLOSE";
			FormulaData TR = FML("TRPCT(N)");
			TR.Name="TRPCT";
			FormulaData TRThreshold = TR>=R;
			TRThreshold.Name="RANGEOK";
			FormulaData evt = Range & Close & TRThreshold;
			evt.Name="Event";
			return new FormulaPackage(new FormulaData[] {evt},"");
		}
        public override string LongName
        {
            get
            {
                return "Up Range Up Close";
		}
        }
		public override string Description
		{
			get
			{
				return "";
			}
		}
	}

	/// <summary>
	/// Up range paired with a C exactly equal to the prior C.
	/// </summary>
	[UserCategory("Larry Williams")]
	public class LW_UPRANGE_EQCLOSE : FormulaBase
	{
		public double N;
		public double R;
		
		public LW_UPRANGE_EQCLOSE()
		{
			AddParam("N","14","0","10000","",FormulaParamType.Number);
			AddParam("R","-1","-1","10","",FormulaParamType.Number);
		}
		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			DataProvider = DP;
			FormulaData Range = H>REF(H,1) & L>=REF(L,1);
			Range.Name="UPRANGE";
			// Exact equality on doubles; any difference, however small, fails.
			FormulaData Close = C==REF(C,1);
			Close.Name="EQCLOSE";
			FormulaData TR = FML("TRPCT(N)");
			TR.Name="TRPCT";
			FormulaData TRThreshold = TR>=R;
			TRThreshold.Name="RANGEOK";
			FormulaData evt = Range & Close & TRThreshold;
			evt.Name="Event";
			return new FormulaPackage(new FormulaData[] {evt},"");
		}
        public override string LongName
        {
            get
            {
                return "Up Range Equal Close";
		}
        }
		public override string Description
		{
			get
			{
				return "";
			}
		}
	}

	/// <summary>
	/// Outside range paired with a C strictly above the prior C.
	/// </summary>
	[UserCategory("Larry Williams")]
	public class LW_OUTRANGE_UPCLOSE : FormulaBase
	{
		public double N;
		public double R;
		
		public LW_OUTRANGE_UPCLOSE()
		{
			AddParam("N","14","0","10000","",FormulaParamType.Number);
			AddParam("R","-1","-1","10","",FormulaParamType.Number);
		}
		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			DataProvider = DP;
			// Outside range: H above the prior H and L below the prior L, both strictly. A bar
			// that only matches the prior H or L on one side is an up or down range instead.
			FormulaData Range = H>REF(H,1) & L<REF(L,1);
			Range.Name="OUTRANGE";
			FormulaData Close = C>REF(C,1);
			Close.Name="UPCLOSE";
			FormulaData TR = FML("TRPCT(N)");
			TR.Name="TRPCT";
			FormulaData TRThreshold = TR>=R;
			TRThreshold.Name="RANGEOK";
			FormulaData evt = Range & Close & TRThreshold;
			evt.Name="event";
			return new FormulaPackage(new FormulaData[] {evt},"");
		}
        public override string LongName
        {
            get
            {
                return "Outside Range Up Close";
		}
        }
		public override string Description
		{
			get
			{
				return "";
			}
		}
	}

	/// <summary>
	/// Outside range paired with a C strictly below the prior C.
	/// </summary>
	[UserCategory("Larry Williams")]
	public class LW_OUTRANGE_DNCLOSE : FormulaBase
	{
		public double N;
		public double R;
		
		public LW_OUTRANGE_DNCLOSE()
		{
			AddParam("N","14","0","10000","",FormulaParamType.Number);
			AddParam("R","-1","-1","10","",FormulaParamType.Number);
		}
		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			DataProvider = DP;
			// Same outside test as LW_OUTRANGE_UPCLOSE; only the close direction differs.
			FormulaData Range = H>REF(H,1) & L<REF(L,1);
			Range.Name="OUTRANGE";
			FormulaData Close = C<REF(C,1);
			Close.Name="DNCLOSE";
			FormulaData TR = FML("TRPCT(N)");
			TR.Name="TRPCT";
			FormulaData TRThreshold = TR>=R;
			TRThreshold.Name="RANGEOK";
			FormulaData evt = Range & Close & TRThreshold;
			evt.Name="event";
			return new FormulaPackage(new FormulaData[] {evt},"");
		}
        public override string LongName
        {
            get
            {
                return "Outside Range Down Close";
		}
        }
		public override string Description
		{
			get
			{
				return "";
			}
		}
	}

	/// <summary>
	/// Outside range paired with a C exactly equal to the prior C.
	/// </summary>
	[UserCategory("Larry Williams")]
	public class LW_OUTRANGE_EQCLOSE : FormulaBase
	{
		public double N;
		public double R;
		
		public LW_OUTRANGE_EQCLOSE()
		{
			AddParam("N","14","0","10000","",FormulaParamType.Number);
			AddParam("R","-1","-1","10","",FormulaParamType.Number);
		}
		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			DataProvider = DP;
			FormulaData Range = H>REF(H,1) & L<REF(L,1);
			Range.Name="OUTRANGE";
			// Exact double equality; a change of any size fails this test.
			FormulaData Close = C==REF(C,1);
			Close.Name="EQCLOSE";
			FormulaData TR = FML("TRPCT(N)");
			TR.Name="TRPCT";
			FormulaData TRThreshold = TR>=R;
			TRThreshold.Name="RANGEOK";
			FormulaData evt = Range & Close & TRThreshold;
			evt.Name="event";
			return new FormulaPackage(new FormulaData[] {evt},"");
		}
        public override string LongName
        {
            get
            {
                return "Outside Range Equal Close";
		}
        }
		public override string Description
		{
			get
			{
				return "";
			}
		}
	}
	
	/// <summary>
	/// Inside range paired with a C strictly above the prior C.
	/// </summary>
	[UserCategory("Larry Williams")]
	public class LW_INRANGE_UPCLOSE : FormulaBase
	{
		public double N;
		public double R;
		
		public LW_INRANGE_UPCLOSE()
		{
			AddParam("N","14","0","10000","",FormulaParamType.Number);
			AddParam("R","-1","-1","10","",FormulaParamType.Number);
		}
		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			DataProvider = DP;
			// Inside range: H no higher and L no lower than the prior bar's, equality allowed. A
			// bar repeating the prior H and L exactly counts as inside.
			FormulaData Range = H<=REF(H,1) & L>=REF(L,1);
			Range.Name="INRANGE";
			FormulaData Close = C>REF(C,1);
			Close.Name="UPCLOSE";
			FormulaData TR = FML("TRPCT(N)");
			TR.Name="TRPCT";
			FormulaData TRThreshold = TR>=R;
			TRThreshold.Name="RANGEOK";
			FormulaData evt = Range & Close & TRThreshold;
			evt.Name="event";
			return new FormulaPackage(new FormulaData[] {evt},"");
		}
        public override string LongName
        {
            get
            {
                return "Inside Range Up Close";
		}
        }
		public override string Description
		{
			get
			{
				return "";
			}
		}
	}

	/// <summary>
	/// Inside range paired with a C strictly below the prior C.
	/// </summary>
	[UserCategory("Larry Williams")]
	public class LW_INRANGE_DNCLOSE : FormulaBase
	{
		public double N;
		public double R;
		
		public LW_INRANGE_DNCLOSE()
		{
			AddParam("N","14","0","10000","",FormulaParamType.Number);
			AddParam("R","-1","-1","10","",FormulaParamType.Number);
		}
		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			DataProvider = DP;
			// Same inside test as LW_INRANGE_UPCLOSE, including the case where H and L exactly
			// repeat the prior bar.
			FormulaData Range = H<=REF(H,1) & L>=REF(L,1);
			Range.Name="INRANGE";
			FormulaData Close = C<REF(C,1);
			Close.Name="DNCLOSE";
			FormulaData TR = FML("TRPCT(N)");
			TR.Name="TRPCT";
			FormulaData TRThreshold = TR>=R;
			TRThreshold.Name="RANGEOK";
			FormulaData evt = Range & Close & TRThreshold;
			evt.Name="event";
			return new FormulaPackage(new FormulaData[] {evt},"");
		}
        public override string LongName
        {
            get
            {
                return "Inside Range Down Close";
		}
        }
		public override string Description
		{
			get
			{
				return "";
			}
		}
	}
}
