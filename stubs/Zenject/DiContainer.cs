// Stand-in for Zenject's DiContainer and its binding chain (Zenject is not served by a registry here).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

namespace Zenject
{
	internal class Binding
	{
		public Type Contract;
		public object Id;
		public Type Concrete;
		public bool HasInstance;
		public object Instance;
		public bool FromHierarchy;
		public bool IncludeInactive;
		public bool Single;
		public bool NonLazy;
	}

	public class ConcreteIdBinderGeneric<TContract>
	{
		private readonly Binding _binding;

		internal ConcreteIdBinderGeneric(Binding binding)
		{
			_binding = binding;
		}

		public ConcreteIdBinderGeneric<TContract> WithId(object id)
		{
			_binding.Id = id;
			return this;
		}

		public ConcreteIdBinderGeneric<TContract> To<TConcrete>() where TConcrete : TContract
		{
			_binding.Concrete = typeof(TConcrete);
			return this;
		}

		public ConcreteIdBinderGeneric<TContract> FromInstance(TContract instance)
		{
			_binding.HasInstance = true;
			_binding.Instance = instance;
			return this;
		}

		public ConcreteIdBinderGeneric<TContract> FromComponentInHierarchy(bool includeInactive = true)
		{
			_binding.FromHierarchy = true;
			_binding.IncludeInactive = includeInactive;
			return this;
		}

		public ConcreteIdBinderGeneric<TContract> AsSingle()
		{
			_binding.Single = true;
			return this;
		}

		public ConcreteIdBinderGeneric<TContract> AsTransient()
		{
			_binding.Single = false;
			return this;
		}

		public ConcreteIdBinderGeneric<TContract> NonLazy()
		{
			_binding.NonLazy = true;
			return this;
		}
	}

	public class DiContainer
	{
		private const BindingFlags Members =
			BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		private readonly List<Binding> _bindings = new List<Binding>();
		// AsSingle bindings share one instance per concrete type, whichever contract asks for it.
		private readonly Dictionary<Type, object> _singles = new Dictionary<Type, object>();
		// Objects waiting for injection; one asked for through a binding is injected before it is handed out.
		private readonly List<object> _queue = new List<object>();
		private readonly HashSet<object> _pending = new HashSet<object>(ReferenceEqualityComparer.Instance);

		public DiContainer()
		{
			BindInstance(this);
		}

		public ConcreteIdBinderGeneric<TContract> Bind<TContract>()
		{
			var binding = new Binding { Contract = typeof(TContract) };
			_bindings.Add(binding);
			return new ConcreteIdBinderGeneric<TContract>(binding);
		}

		public ConcreteIdBinderGeneric<TContract> BindInstance<TContract>(TContract instance)
		{
			return Bind<TContract>().FromInstance(instance);
		}

		public void QueueForInject(object instance)
		{
			if (instance != null && _pending.Add(instance)) {
				_queue.Add(instance);
			}
		}

		// Injects the queued objects in the order they came, then builds every NonLazy binding.
		public void ResolveRoots()
		{
			while (_queue.Count > 0) {
				var instance = _queue[0];
				_queue.RemoveAt(0);
				if (_pending.Contains(instance)) {
					Inject(instance);
				}
			}
			foreach (var binding in _bindings.Where(b => b.NonLazy).ToList()) {
				GetInstance(binding);
			}
		}

		public T Resolve<T>()
		{
			object value;
			if (!TryResolve(typeof(T), null, out value)) {
				throw Unresolved(typeof(T), null, null);
			}
			return (T) value;
		}

		// Clones the prefab inactive, injects every MonoBehaviour in the clone, then activates it (so
		// injection comes before Awake, as in Zenject).
		public GameObject InstantiatePrefab(GameObject prefab, Transform parent = null)
		{
			var wasActive = prefab.activeSelf;
			prefab.SetActive(false);
			var clone = parent == null ? Object.Instantiate(prefab) : Object.Instantiate(prefab, parent);
			prefab.SetActive(wasActive);
			foreach (var behaviour in clone.GetComponentsInChildren<MonoBehaviour>(true)) {
				Inject(behaviour);
			}
			clone.SetActive(wasActive);
			return clone;
		}

		public void Inject(object injectable)
		{
			Inject(injectable, Enumerable.Empty<object>());
		}

		// Fills [Inject] fields and properties, then calls [Inject] methods, base classes first. An extra
		// argument is used, once, for the first member without an Id whose type it fits.
		public void Inject(object injectable, IEnumerable<object> extraArgs)
		{
			_pending.Remove(injectable);
			var extras = extraArgs.ToList();
			var types = new List<Type>();
			for (var type = injectable.GetType(); type != null; type = type.BaseType) {
				types.Insert(0, type);
			}

			foreach (var type in types) {
				foreach (var field in type.GetFields(Members)) {
					var attribute = field.GetCustomAttribute<InjectAttribute>();
					object value;
					if (attribute != null && ResolveMember(field.FieldType, attribute, false, extras, field, out value)) {
						field.SetValue(injectable, value);
					}
				}
				foreach (var property in type.GetProperties(Members)) {
					var attribute = property.GetCustomAttribute<InjectAttribute>();
					object value;
					if (attribute != null && ResolveMember(property.PropertyType, attribute, false, extras, property, out value)) {
						property.SetValue(injectable, value);
					}
				}
			}

			var called = new HashSet<MethodInfo>();
			foreach (var type in types) {
				foreach (var method in type.GetMethods(Members)) {
					if (method.IsDefined(typeof(InjectAttribute), true) && called.Add(method.GetBaseDefinition())) {
						method.Invoke(injectable, BindingFlags.DoNotWrapExceptions, null, ResolveParameters(method, extras), null);
					}
				}
			}
		}

		private object Construct(Type type)
		{
			if (typeof(ScriptableObject).IsAssignableFrom(type)) {
				return ScriptableObject.CreateInstance(type);
			}
			if (type.IsAbstract || type.IsInterface || typeof(Component).IsAssignableFrom(type)) {
				throw new ZenjectException("Cannot create an instance of '" + type.FullName +
					"': it is abstract, an interface or a component; bind it To<> a concrete class or FromInstance");
			}
			var constructors = type.GetConstructors(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			var constructor = constructors.FirstOrDefault(c => c.IsDefined(typeof(InjectAttribute)))
				?? constructors.Where(c => c.IsPublic).OrderBy(c => c.GetParameters().Length).FirstOrDefault()
				?? constructors.OrderBy(c => c.GetParameters().Length).First();
			return constructor.Invoke(BindingFlags.DoNotWrapExceptions, null, ResolveParameters(constructor, new List<object>()), null);
		}

		private object[] ResolveParameters(MethodBase method, List<object> extras)
		{
			return method.GetParameters().Select(parameter => {
				object value;
				var attribute = parameter.GetCustomAttribute<InjectAttribute>() ?? new InjectAttribute();
				if (ResolveMember(parameter.ParameterType, attribute, parameter.IsOptional, extras, method, out value)) {
					return value;
				}
				return parameter.IsOptional ? parameter.DefaultValue : null;
			}).ToArray();
		}

		private bool ResolveMember(Type type, InjectAttribute attribute, bool optional, List<object> extras,
			MemberInfo member, out object value)
		{
			if (attribute.Id == null) {
				var index = extras.FindIndex(type.IsInstanceOfType);
				if (index >= 0) {
					value = extras[index];
					extras.RemoveAt(index);
					return true;
				}
			}
			if (TryResolve(type, attribute.Id, out value)) {
				return true;
			}
			if (attribute.Optional || optional) {
				return false;
			}
			throw Unresolved(type, attribute.Id, member);
		}

		private bool TryResolve(Type type, object id, out object value)
		{
			// The contract must match exactly, so a List<T> member finds only a binding made for
			// List<T> itself, whereas Zenject fills it with every binding of T.
			var matches = _bindings.Where(b => b.Contract == type && Equals(b.Id, id)).ToList();
			if (matches.Count > 1) {
				throw new ZenjectException("Found " + matches.Count + " bindings for '" + type.FullName + "'" +
					(id == null ? "" : " with Id '" + id + "'") + " where one was expected");
			}
			value = matches.Count == 1 ? GetInstance(matches[0]) : null;
			return matches.Count == 1;
		}

		private object GetInstance(Binding binding)
		{
			if (binding.HasInstance) {
				if (binding.Instance != null && _pending.Contains(binding.Instance)) {
					Inject(binding.Instance);
				}
				return binding.Instance;
			}

			var concrete = binding.Concrete ?? binding.Contract;
			object instance;
			if (binding.Single && _singles.TryGetValue(concrete, out instance)) {
				return instance;
			}
			if (binding.FromHierarchy) {
				instance = FindInScene(concrete, binding.IncludeInactive);
				if (binding.Single) {
					_singles[concrete] = instance;
				}
				if (_pending.Contains(instance)) {
					Inject(instance);
				}
				return instance;
			}

			instance = Construct(concrete);
			// Cached before its members are filled, so two singles may inject each other.
			if (binding.Single) {
				_singles[concrete] = instance;
			}
			Inject(instance);
			return instance;
		}

		private static Component FindInScene(Type type, bool includeInactive)
		{
			foreach (var root in SceneManager.GetActiveScene().GetRootGameObjects()) {
				foreach (var component in root.GetComponentsInChildren<Component>(true)) {
					if (type.IsInstanceOfType(component) && (includeInactive || component.gameObject.activeInHierarchy)) {
						return component;
					}
				}
			}
			throw new ZenjectException("FromComponentInHierarchy found no '" + type.FullName + "' in the scene");
		}

		private static ZenjectException Unresolved(Type type, object id, MemberInfo member)
		{
			return new ZenjectException("Unable to resolve '" + type.FullName + "'" +
				(id == null ? "" : " with Id '" + id + "'") +
				(member == null ? "" : " while injecting into '" + member.DeclaringType.FullName + "." + member.Name + "'") +
				": nothing is bound to it");
		}
	}
}
