// Stand-in for MvvmCross, written from its callers in this repository: hands a request's parameters to the view model.
using System;
using System.Globalization;
using System.Linq;

namespace MvvmCross.Core.ViewModels
{
	public static class MvxViewModelExtensions
	{
		/// <summary>
		/// Calls each public method of the name that takes one parameter object, with an object whose
		/// writable properties are read from the bundle's values of the same name.
		/// </summary>
		public static void CallBundleMethods(this IMvxViewModel viewModel, string methodName, IMvxBundle bundle)
		{
			foreach (var method in viewModel.GetType().GetMethods().Where(o => o.Name == methodName && o.GetParameters().Length == 1))
			{
				var parameterType = method.GetParameters()[0].ParameterType;
				if (!parameterType.IsClass || parameterType == typeof(string) || parameterType.GetConstructor(Type.EmptyTypes) == null)
					continue;
				var parameter = Activator.CreateInstance(parameterType);
				foreach (var property in parameterType.GetProperties().Where(o => o.CanWrite && bundle != null && bundle.Data.ContainsKey(o.Name)))
					property.SetValue(parameter, Convert.ChangeType(bundle.Data[property.Name], property.PropertyType, CultureInfo.InvariantCulture));
				method.Invoke(viewModel, new[] { parameter });
			}
		}
	}
}
