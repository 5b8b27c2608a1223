using System;
using System.Collections.Generic;
using System.Linq;
using System.Security;

namespace OceanView
{
public class ApplicationContext : IApplicationContext, IServiceProvider
{
		private IDictionary<Type, Object> _services;
		/// <summary>
		/// Registry of services
		/// </summary>
		protected IDictionary<Type, Object> Services { get { return _services ?? (_services = new Dictionary<Type, Object>()); } }
	    /// <summary>
		/// Adds a service to the application context
		/// </summary>
		public void AddService<T>(T service)
		{
			// A service registered for the same type is replaced, so there is at most one entry
			// per type.
			if(Services.Keys.Contains(typeof(T)))
			{
				Services.Remove(typeof(T));
			}
			Services.Add(typeof(T), service);
		}
		/// <summary>
		/// Removes a service from the context
		/// </summary>
		public void RemoveService(Type t)
		{
			// Lookup matches any key assignable to t, so an interface or base type removes the
			// first compatible registration.
			if (GetService(t) is var tService && tService != null) { 
				
				_services.Remove(Services.Where(s => t.IsAssignableFrom(s.Key)).Select(s => s.Key).First());
			}
		}
		/// <summary>
		/// Gets a service from the application context
		/// </summary>
		public T GetService<T>()
		{
			// Returns the default value when nothing matches. The cast throws if the match is not
			// a T.
			return (T) (GetService(typeof(T)) ?? default(T));
		}
		
		/// <summary>
		///  Gets a service from the application context
		/// </summary>
		public Object GetService(Type serviceType)
		{
			// Returns the first entry whose key is assignable to the requested type. With several
			// matches, which one comes first depends on the dictionary's ordering.
			return Services.Where(s => serviceType.IsAssignableFrom(s.Key)).Select(s => s.Value).FirstOrDefault();
		}
}
}
