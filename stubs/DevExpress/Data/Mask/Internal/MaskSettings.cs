// Stand-in for DevExpress (DevExpress.Data.Mask.Internal): plain Windows Forms in place of the vendor library.

namespace DevExpress.Data.Mask.Internal
{
    /// <summary>Named mask settings of an editor (the mask itself under "mask"), kept as set.</summary>
    public class MaskSettings
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        public void Set(string name, string value) => _values[name] = value;
        public void Set(string name, object value) => _values[name] = value;
        public object Get(string name) => _values.TryGetValue(name, out object value) ? value : null;
    }

    /// <summary>Mask settings of an editor whose mask kind is <typeparamref name="TMaskType"/>.</summary>
    public class MaskSettings<TMaskType> : MaskSettings
    {
    }
}
