using Zendenia.Data;
using System;
using System.Collections.Generic;

namespace Zendenia.Business
{
	/// <summary>
	/// Represents the validation context class.
	/// </summary>
	public sealed class ValidationContext
	{
		private TaskContext _TaskContext;
		private ValidationSettings _Settings;
		/// <summary>
		/// Created on first use; the constructor uses it right away, so it always exists after
		/// construction.
		/// </summary>
		private Lazy<BusinessRuleCollection> _AllBusinessRules = new Lazy<BusinessRuleCollection>();

		/// <summary>
		/// Gets the task context instance of the validation context.
		/// </summary>
		public TaskContext TaskContext { get { return _TaskContext; } }
		/// <summary>
		/// Gets the settings instance of the validation context.
		/// </summary>
		public ValidationSettings Settings { get { return _Settings; } }
		/// <summary>
		/// Gets the collection of all business rules.
		/// </summary>
		public BusinessRuleCollection AllBusinessRules { get { return _AllBusinessRules.Value; } }

		/// <summary>
		/// Creates a new <see cref="ValidationContext"/> instance. 
		/// </summary>
		public ValidationContext() : this(null, null)
		{
		}

		/// <summary>
		/// Creates a new <see cref="ValidationContext"/> instance using the specified <see cref="ValidationSettings"/>.
		/// </summary>
		public ValidationContext(ValidationSettings settings) : this(settings, null)
		{
		}

		/// <summary>
		/// Creates a new <see cref="ValidationContext"/> instance using the specified <see cref="ValidationSettings"/>.
		/// </summary>
		public ValidationContext(ValidationSettings settings, IEnumerable<BusinessRule> allBusinessRules)
		{
			// A null settings argument is replaced with default ValidationSettings, so Settings is
			// never null.
			if (settings != null)
				_Settings = settings;
			else
				_Settings = new ValidationSettings();
			_TaskContext = new TaskContext();
			// The rules are passed on with a true flag; what a null sequence does is decided by
			// AddRange.
			this.AllBusinessRules.AddRange(true, allBusinessRules);
		}
	}
}
