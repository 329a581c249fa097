using System.Collections.Generic;
using Microsoft.Practices.ObjectBuilder2;
using Microsoft.Practices.Unity;

namespace Zendenia.Services
{
	public class OrderedParametersOverride : ResolverOverride
	{
		private readonly Queue<InjectionParameterValue> _ParameterValues;

		public override IDependencyResolverPolicy GetResolver(IBuilderContext context, System.Type dependencyType)
		{
			if (_ParameterValues.Count < 1)
				return null;

			var item = _ParameterValues.Dequeue();
			return item.GetResolverPolicy(dependencyType);
		}

		public OrderedParametersOverride(IEnumerable<object> parameterValues)
		{
			_ParameterValues = new Queue<InjectionParameterValue>();
			if (parameterValues != null)
			{
				foreach (var parameterValue in parameterValues)
				{
					_ParameterValues.Enqueue(InjectionParameterValue.ToParameter(parameterValue));
				}
			}
		}
	}
}
