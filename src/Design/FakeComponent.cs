using System;
using System.ComponentModel;

namespace DevExpress.XtraCharts.Design {
	/// <summary>
	/// Shows a chart element, which is no component, in the property grid: it describes itself
	/// with the element's properties and events, and hands the element to them as their owner.
	/// </summary>
	public class FakeComponent : Component, ICustomTypeDescriptor {
		readonly object obj;

		public FakeComponent(object obj) {
			this.obj = obj;
			Site = new FakeSite(this, null);
		}
		internal object Object { get { return obj; } }

		AttributeCollection ICustomTypeDescriptor.GetAttributes() { return TypeDescriptor.GetAttributes(obj); }
		string ICustomTypeDescriptor.GetClassName() { return TypeDescriptor.GetClassName(obj); }
		string ICustomTypeDescriptor.GetComponentName() { return TypeDescriptor.GetComponentName(obj); }
		TypeConverter ICustomTypeDescriptor.GetConverter() { return TypeDescriptor.GetConverter(obj); }
		EventDescriptor ICustomTypeDescriptor.GetDefaultEvent() { return TypeDescriptor.GetDefaultEvent(obj); }
		PropertyDescriptor ICustomTypeDescriptor.GetDefaultProperty() { return TypeDescriptor.GetDefaultProperty(obj); }
		object ICustomTypeDescriptor.GetEditor(Type editorBaseType) { return TypeDescriptor.GetEditor(obj, editorBaseType); }
		EventDescriptorCollection ICustomTypeDescriptor.GetEvents() { return TypeDescriptor.GetEvents(obj); }
		EventDescriptorCollection ICustomTypeDescriptor.GetEvents(Attribute[] attributes) { return TypeDescriptor.GetEvents(obj, attributes); }
		PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties() { return TypeDescriptor.GetProperties(obj); }
		PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties(Attribute[] attributes) { return TypeDescriptor.GetProperties(obj, attributes); }
		object ICustomTypeDescriptor.GetPropertyOwner(PropertyDescriptor pd) { return obj; }
	}
}
