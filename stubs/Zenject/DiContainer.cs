// Small working replacement of Zenject (no registry serves it): a container that binds types, single
// instances and factories, builds objects through their constructors and fills their [Inject] fields.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Zenject {

	/// <summary>
	/// Only fields may carry [Inject] here; Zenject also allows it on properties, methods and
	/// constructors.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	public class InjectAttribute : Attribute {}

	public interface IInitializable { void Initialize(); }
	public interface ITickable { void Tick(); }
	public interface IInstaller { void InstallBindings(); }

	public class DiContainer {
		private readonly List<(Type contract, Func<object> provide)> bindings = new List<(Type, Func<object>)>();
		private readonly Dictionary<Type, object> singles = new Dictionary<Type, object>();

		public DiContainer() { BindInstance(this); }

		public Binder Bind<T>() { return new Binder(this, typeof(T)); }
		public Binder BindAllInterfaces<T>() { return new Binder(this, typeof(T).GetInterfaces()); }
		public void BindInstance<T>(T instance) { Add(typeof(T), () => instance); }
		public void BindFactory<T, TFactory>() where TFactory : Factory<T> { Bind<TFactory>().AsSingle(); }

		internal void Add(Type contract, Func<object> provide) { bindings.Add((contract, provide)); }

		// one instance per concrete type, kept before its [Inject] fields are filled so that two may inject each other
		internal object Single(Type concrete) {
			if(!singles.TryGetValue(concrete, out object instance)) {
				instance = singles[concrete] = Construct(concrete);
				Inject(instance);
			}
			return instance;
		}

		public T Resolve<T>() { return (T)Resolve(typeof(T)); }

		public object Resolve(Type contract) {
			// When one contract has several bindings, the last one wins here, whereas Zenject
			// throws.
			var binding = bindings.FindLast(b => b.contract == contract);
			if(binding.provide == null) { throw new InvalidOperationException("Unable to resolve " + contract); }
			return binding.provide();
		}

		public List<T> ResolveAll<T>() {
			return bindings.Where(b => b.contract == typeof(T)).Select(b => (T)b.provide()).Distinct().ToList();
		}

		public object Instantiate(Type type) {
			var instance = Construct(type);
			Inject(instance);
			return instance;
		}

		private object Construct(Type type) {
			var ctor = type.GetConstructors().OrderByDescending(c => c.GetParameters().Length).First();
			return ctor.Invoke(ctor.GetParameters().Select(p => Resolve(p.ParameterType)).ToArray());
		}

		public void Inject(object instance) {
			for(var type = instance.GetType(); type != null; type = type.BaseType) {
				foreach(var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if(field.IsDefined(typeof(InjectAttribute))) { field.SetValue(instance, Resolve(field.FieldType)); }
				}
			}
		}
	}

	public class Binder {
		private readonly DiContainer container;
		private readonly Type[] contracts;
		private Type concrete;

		internal Binder(DiContainer container, params Type[] contracts) {
			this.container = container;
			this.contracts = contracts;
		}

		public Binder To<T>() {
			concrete = typeof(T);
			return this;
		}

		public void AsSingle() {
			var type = concrete ?? contracts[0];
			foreach(var contract in contracts) { container.Add(contract, () => container.Single(type)); }
		}
	}

	public class Factory<T> {
		[Inject] private DiContainer container = null;

		public T Create() { return (T)container.Instantiate(typeof(T)); }
	}
}
