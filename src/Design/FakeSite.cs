/*
 * Supplies a minimal ISite that always reports design mode and provides no services. It takes its
 * name from the component's full type name and ignores any name assigned to it. Reading the name
 * throws if the component is null.
 */
namespace DevExpress.XtraCharts.Design {
	using System;
	using System.ComponentModel;
	
	public class FakeSite : ISite {
		IComponent component;
		IContainer container;
		
		IComponent ISite.Component {
			get { return component; }
		}
		
		IContainer ISite.Container {
			get { return container; }
		}
		
		bool ISite.DesignMode { get { return true; } }
		string ISite.Name { 
			get {
				return this.component.GetType().FullName;
			} 
			set {}
		}
		
		public FakeSite(IComponent component, IContainer container) 	{
			this.component = component;
			this.container = container;
		}

		object IServiceProvider.GetService(Type type) {
			return null;
		}
	}
}
