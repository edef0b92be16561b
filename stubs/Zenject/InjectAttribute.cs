// Stand-in for Zenject's [Inject] attribute and ZenjectException (Zenject is not served by a registry here).
using System;

namespace Zenject
{
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Method
		| AttributeTargets.Constructor | AttributeTargets.Parameter)]
	public class InjectAttribute : Attribute
	{
		public object Id { get; set; }
		public bool Optional { get; set; }
	}

	public class ZenjectException : Exception
	{
		public ZenjectException(string message) : base(message) { }
		public ZenjectException(string message, Exception inner) : base(message, inner) { }
	}
}
