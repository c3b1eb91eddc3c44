/*
 * Resolves services from a local dictionary keyed by Type first, and falls back to a wrapped
 * IServiceProvider for anything not registered there. Clone copies the entries into a new locator
 * over the same base provider, so later additions to either locator stay separate, though the
 * registered instances themselves are shared.
 */
using System;
using System.Collections.Generic;

namespace Talrenia.Common.DependencyInjection{
	public class ChainedServiceLocator : IServiceProvider, ICloneable
	{
		private readonly IServiceProvider baseServiceProvider;

		public Dictionary<Type, object> Services {
			get {
				return this._services;
			}
		}

		private Dictionary<Type, object> _services = new Dictionary<Type, object>();

		public ChainedServiceLocator(IServiceProvider baseServiceProvider)
		{
			this.baseServiceProvider = baseServiceProvider;
		}

		/// <summary>
		/// This overload keys by the runtime type, so the value is not found when it is requested
		/// by an interface or base type. In every overload, a duplicate key makes Dictionary.Add
		/// throw ArgumentException.
		/// </summary>
		public void Add(object value)
		{
			Services.Add(value.GetType(), value);
		}

		public void Add(Type type, object value)
		{
			Services.Add(type, value);
		}

		public void Add<T>(object value)
		{
			Services.Add(typeof(T), value);
		}

		public object? GetService(Type serviceType)
		{
			if (_services.ContainsKey(serviceType))
			{
				return _services[serviceType];
			}
			else
				return baseServiceProvider.GetService(serviceType);
		}

		public object Clone()
		{
			var ret = new ChainedServiceLocator(baseServiceProvider);

			foreach (var item in this._services)
			{
				ret.Services.Add(item.Key, item.Value);
			}

			return ret;
		}
	}
}
