/*
 * Supplies constructor arguments to a Unity resolve by position. Values are queued in the given
 * order, and each resolver request takes the next one, so the Nth request gets the Nth value.
 */
using System.Collections.Generic;
using System.Reflection;
using Unity.Resolution;

namespace Zendenia.Services
{
	public class OrderedParametersOverride : ResolverOverride, System.IEquatable<ParameterInfo>
	{
		private readonly Queue<object> _ParameterValues;

		/// <summary>
		/// The parameter asked about is ignored: any parameter matches while values remain, and
		/// none match once the queue is empty.
		/// </summary>
		public bool Equals(ParameterInfo other)
		{
			return _ParameterValues.Count > 0;
		}

		public override ResolveDelegate<TContext> GetResolver<TContext>(System.Type dependencyType)
		{
			if (_ParameterValues.Count < 1)
				return null;

			var item = _ParameterValues.Dequeue();
			return (ref TContext context) => item;
		}

		public OrderedParametersOverride(IEnumerable<object> parameterValues)
			: base((string)null)
		{
			_ParameterValues = new Queue<object>();
			if (parameterValues != null)
			{
				foreach (var parameterValue in parameterValues)
				{
					_ParameterValues.Enqueue(parameterValue);
				}
			}
		}
	}
}
