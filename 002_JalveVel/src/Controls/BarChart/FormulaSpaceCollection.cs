using System.Collections.ObjectModel;

namespace JalveVel.Controls.BarChart
{
    /// <summary>
    /// The namespaces and groups inside a namespace or group of a script library. Once the list is
    /// given to a FormulaSpace, the spaces added to it have that space as their parent.
    /// </summary>
    public class FormulaSpaceCollection : Collection<FormulaSpace>
    {
        internal FormulaSpace Owner { get; set; }

        /// <summary>The space of the name (ignoring case), or null.</summary>
        public FormulaSpace this[string name] =>
            this.FirstOrDefault(s => string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase));

        protected override void InsertItem(int index, FormulaSpace item)
        {
            base.InsertItem(index, item);
            if (Owner != null)
                item.Parent = Owner;
        }

        protected override void SetItem(int index, FormulaSpace item)
        {
            base.SetItem(index, item);
            if (Owner != null)
                item.Parent = Owner;
        }
    }
}
