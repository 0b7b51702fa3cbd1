// Stand-in for DevExpress (DevExpress.XtraVerticalGrid.Data): plain Windows Forms in place of the vendor library.

using System.ComponentModel;

namespace DevExpress.XtraVerticalGrid.Data
{
    /// <summary>Type descriptor context of one property of an object shown in a property grid.</summary>
    public class DescriptorContext : ITypeDescriptorContext
    {
        public DescriptorContext() { }
        public DescriptorContext(object instance, PropertyDescriptor propertyDescriptor, object owner)
        {
            Instance = instance;
            PropertyDescriptor = propertyDescriptor;
            Owner = owner;
        }

        public object Owner { get; }
        public object Instance { get; }
        public PropertyDescriptor PropertyDescriptor { get; }
        public IContainer Container => (Owner as IComponent)?.Site?.Container;
        public object GetService(Type serviceType) => (Owner as IServiceProvider)?.GetService(serviceType);
        public bool OnComponentChanging() => true;
        public void OnComponentChanged() { }
    }
}
