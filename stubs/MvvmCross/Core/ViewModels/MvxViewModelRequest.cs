// Stand-in for MvvmCross, written from its callers in this repository: navigation request, bundles and presentation hints.
using System;
using System.Collections.Generic;

namespace MvvmCross.Core.ViewModels
{
	/// <summary>
	/// Asks for a view model: its type, its parameters and the presentation values (such as the region).
	/// </summary>
	public class MvxViewModelRequest
	{
		public Type ViewModelType { get; set; }
		public IDictionary<string, string> ParameterValues { get; set; }
		public IDictionary<string, string> PresentationValues { get; set; }
	}

	public interface IMvxBundle
	{
		IDictionary<string, string> Data { get; }
	}

	public class MvxBundle : IMvxBundle
	{
		private readonly Dictionary<string, string> _Data = new Dictionary<string, string>();

		public MvxBundle()
		{
		}

		public MvxBundle(IDictionary<string, string> data)
		{
			if (data != null)
				this._Data = new Dictionary<string, string>(data);
		}

		public IDictionary<string, string> Data
		{
			get { return this._Data; }
		}
	}

	/// <summary>
	/// Tells the presenter how to change what it shows.
	/// </summary>
	public abstract class MvxPresentationHint
	{
	}

	/// <summary>
	/// Asks the presenter to close a view model.
	/// </summary>
	public class MvxClosePresentationHint : MvxPresentationHint
	{
	}
}
