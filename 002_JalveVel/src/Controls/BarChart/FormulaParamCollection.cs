using System.Collections.ObjectModel;
using JalveVel.Edge.Scripting;

namespace JalveVel.Controls.BarChart
{
    /// <summary>
    /// The parameters of a script in a script library, in the order the script registers them.
    /// A parameter added here belongs to this list, so FormulaParam.Remove takes it out.
    /// </summary>
    public class FormulaParamCollection : Collection<FormulaParam>
    {
        /// <summary>The parameter of the name (ignoring case), or null.</summary>
        public FormulaParam this[string name] =>
            this.FirstOrDefault(p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase));

        protected override void InsertItem(int index, FormulaParam item)
        {
            base.InsertItem(index, item);
            item.Owner = this;
        }

        protected override void SetItem(int index, FormulaParam item)
        {
            base.SetItem(index, item);
            item.Owner = this;
        }
    }
}
