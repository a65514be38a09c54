/*
 * Implements IDesignerHost over two standard containers. Components made through CreateComponent
 * are built by reflection and kept in a Container, and services are stored in and looked up from a
 * ServiceContainer. Transactions, designers and the root component are not supported, so those
 * members return null or false, and Activate does nothing.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace Torrerix.IntraWeb.Studio.HTMLEditorMozilla
{
	/// <summary>
	/// The designer host the toolbox items are created with: it only holds the services the form
	/// adds (the data provider and the form), there is no design surface.
	/// </summary>
	public class DesignerHost : System.ComponentModel.Design.IDesignerHost
	{
		readonly ServiceContainer _services = new ServiceContainer();
		readonly Container _container = new Container();

		public event EventHandler Activated;
		public event EventHandler Deactivated;
		public event EventHandler LoadComplete;
		public event DesignerTransactionCloseEventHandler TransactionClosed;
		public event DesignerTransactionCloseEventHandler TransactionClosing;
		public event EventHandler TransactionOpened;
		public event EventHandler TransactionOpening;

		public IContainer Container { get { return _container; } }
		public bool InTransaction { get { return false; } }
		public bool Loading { get { return false; } }
		public IComponent RootComponent { get { return null; } }
		public string RootComponentClassName { get { return null; } }
		public string TransactionDescription { get { return null; } }

		public void Activate() { }
		/// <summary>
		/// Passes a null name, so the component is added unnamed.
		/// </summary>
		public IComponent CreateComponent(Type componentClass) { return CreateComponent(componentClass, null); }
		public IComponent CreateComponent(Type componentClass, string name)
		{
			// Needs a public parameterless constructor, and the cast fails for a type that is not
			// an IComponent. A name already used in the container makes Add throw, which leaves
			// the new instance outside the container.
			IComponent c = (IComponent)Activator.CreateInstance(componentClass);
			_container.Add(c, name);
			return c;
		}
		public DesignerTransaction CreateTransaction() { return null; }
		public DesignerTransaction CreateTransaction(string description) { return null; }
		public void DestroyComponent(IComponent component) { _container.Remove(component); }
		public IDesigner GetDesigner(IComponent component) { return null; }
		/// <summary>
		/// Without an assembly-qualified name, Type.GetType finds only types of the calling
		/// assembly and mscorlib, and it returns null when nothing matches.
		/// </summary>
		public Type GetType(string typeName) { return Type.GetType(typeName); }

		/// <summary>
		/// The service container was made without a parent, so promote has nowhere to pass a
		/// service and the service stays in this container.
		/// </summary>
		public void AddService(Type serviceType, object serviceInstance) { _services.AddService(serviceType, serviceInstance); }
		public void AddService(Type serviceType, object serviceInstance, bool promote) { _services.AddService(serviceType, serviceInstance, promote); }
		public void AddService(Type serviceType, ServiceCreatorCallback callback) { _services.AddService(serviceType, callback); }
		public void AddService(Type serviceType, ServiceCreatorCallback callback, bool promote) { _services.AddService(serviceType, callback, promote); }
		public void RemoveService(Type serviceType) { _services.RemoveService(serviceType); }
		public void RemoveService(Type serviceType, bool promote) { _services.RemoveService(serviceType, promote); }
		/// <summary>
		/// Returns null for a service type that was never added, apart from the container's own
		/// interfaces.
		/// </summary>
		public object GetService(Type serviceType) { return _services.GetService(serviceType); }
	}
}
