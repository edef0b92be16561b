// Stand-in for Entitas' matchers (AllOf/AnyOf/NoneOf over component indices; Entitas is not served by a registry here).
using System.Linq;

namespace Entitas {
	public interface IMatcher<TEntity> where TEntity : class, IEntity {
		int[] indices { get; }
		bool Matches(TEntity entity);
	}

	public interface INoneOfMatcher<TEntity> : IMatcher<TEntity> where TEntity : class, IEntity { }

	public interface IAnyOfMatcher<TEntity> : INoneOfMatcher<TEntity> where TEntity : class, IEntity {
		INoneOfMatcher<TEntity> NoneOf(params int[] indices);
		INoneOfMatcher<TEntity> NoneOf(params IMatcher<TEntity>[] matchers);
	}

	public interface IAllOfMatcher<TEntity> : IAnyOfMatcher<TEntity> where TEntity : class, IEntity {
		IAnyOfMatcher<TEntity> AnyOf(params int[] indices);
		IAnyOfMatcher<TEntity> AnyOf(params IMatcher<TEntity>[] matchers);
	}

	// Two matchers with the same index sets are equal, so a context keeps one group per condition.
	public class Matcher<TEntity> : IAllOfMatcher<TEntity> where TEntity : class, IEntity {
		int[] _allOfIndices;
		int[] _anyOfIndices;
		int[] _noneOfIndices;
		int[] _indices;

		public string[] componentNames { get; set; }

		public int[] indices {
			get { return _indices ?? (_indices = Normalise(Parts().SelectMany(part => part ?? new int[0]).ToArray())); }
		}

		public static IAllOfMatcher<TEntity> AllOf(params int[] indices) {
			return new Matcher<TEntity> { _allOfIndices = Normalise(indices) };
		}

		public static IAllOfMatcher<TEntity> AllOf(params IMatcher<TEntity>[] matchers) {
			var matcher = (Matcher<TEntity>)AllOf(Merge(matchers));
			matcher.TakeNames(matchers);
			return matcher;
		}

		public static IAnyOfMatcher<TEntity> AnyOf(params int[] indices) {
			return new Matcher<TEntity> { _anyOfIndices = Normalise(indices) };
		}

		public static IAnyOfMatcher<TEntity> AnyOf(params IMatcher<TEntity>[] matchers) {
			var matcher = (Matcher<TEntity>)AnyOf(Merge(matchers));
			matcher.TakeNames(matchers);
			return matcher;
		}

		IAnyOfMatcher<TEntity> IAllOfMatcher<TEntity>.AnyOf(params int[] indices) {
			_anyOfIndices = Normalise(indices);
			_indices = null;
			return this;
		}

		IAnyOfMatcher<TEntity> IAllOfMatcher<TEntity>.AnyOf(params IMatcher<TEntity>[] matchers) {
			TakeNames(matchers);
			return ((IAllOfMatcher<TEntity>)this).AnyOf(Merge(matchers));
		}

		public INoneOfMatcher<TEntity> NoneOf(params int[] indices) {
			_noneOfIndices = Normalise(indices);
			_indices = null;
			return this;
		}

		public INoneOfMatcher<TEntity> NoneOf(params IMatcher<TEntity>[] matchers) {
			TakeNames(matchers);
			return NoneOf(Merge(matchers));
		}

		public bool Matches(TEntity entity) {
			return (_allOfIndices == null || entity.HasComponents(_allOfIndices))
				&& (_anyOfIndices == null || entity.HasAnyComponent(_anyOfIndices))
				&& (_noneOfIndices == null || !entity.HasAnyComponent(_noneOfIndices));
		}

		public override bool Equals(object obj) {
			var other = obj as Matcher<TEntity>;
			return other != null && Parts().Zip(other.Parts(), Same).All(same => same);
		}

		public override int GetHashCode() {
			return Parts().Aggregate(17, (hash, part) => hash * 31 + (part == null ? -1 : part.Aggregate(part.Length, (h, i) => h * 31 + i)));
		}

		public override string ToString() {
			var kinds = new[] { "AllOf", "AnyOf", "NoneOf" };
			var names = componentNames;
			return string.Join(".", Parts().Select((part, k) => part == null ? null
				: kinds[k] + "(" + string.Join(", ", part.Select(i => names != null && i < names.Length ? names[i] : i.ToString())) + ")")
				.Where(text => text != null));
		}

		int[][] Parts() {
			return new[] { _allOfIndices, _anyOfIndices, _noneOfIndices };
		}

		void TakeNames(IMatcher<TEntity>[] matchers) {
			if (componentNames != null) return;
			var named = matchers.OfType<Matcher<TEntity>>().FirstOrDefault(m => m.componentNames != null);
			if (named != null) componentNames = named.componentNames;
		}

		/// <summary>
		/// Every index of every matcher is copied. Entitas instead throws a MatcherException when a
		/// matcher passed to AllOf, AnyOf or NoneOf has other than one index, so compound matchers
		/// that fail there are accepted here.
		/// </summary>
		static int[] Merge(IMatcher<TEntity>[] matchers) {
			return matchers.SelectMany(m => m.indices).ToArray();
		}

		static int[] Normalise(int[] indices) {
			return indices.Distinct().OrderBy(i => i).ToArray();
		}

		static bool Same(int[] a, int[] b) {
			return a == null ? b == null : b != null && a.SequenceEqual(b);
		}
	}
}
