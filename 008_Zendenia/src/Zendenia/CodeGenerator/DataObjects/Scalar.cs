/*
 * Describes one scalar column or property: its name, key flag, data type, default, size and
 * numeric facets, computed and identity flags, and concurrency mode.
 */
namespace Zendenia.CodeGenerator.DataObjects
{
	using System.Collections.Generic;
		
	public class Scalar
	{
		private string _Name;
		private bool _IsKey;
		private DataType _ScalarType;
		private object _DefaultValue;
		private System.Collections.Generic.Dictionary<string, object> _Facets;
		/// <summary>
		/// MaxLength, Precision, Scale, IsComputed and IsIdentity are nullable, so an unset value
		/// stays distinct from 0 or false.
		/// </summary>
		private System.Nullable<int> _MaxLength;
		private System.Nullable<byte> _Precision;
		private System.Nullable<byte> _Scale;
		private System.Nullable<bool> _IsComputed;
		private System.Nullable<bool> _IsIdentity;
		private ConcurrencyMode _ConcurrencyMode;
		public Scalar()
		{
			// Facets is created here and has a private setter, so callers always add to this same
			// dictionary rather than replace it.
			Facets = new Dictionary<string, object>();
		}
			
		public string Name
		{
			get => _Name;
			set => _Name = value;
		}
			
		public bool IsKey
		{
			get => _IsKey;
			set => _IsKey = value;
		}
			
		public DataType ScalarType
		{
			get => _ScalarType;
			set => _ScalarType = value;
		}
			
		public object DefaultValue
		{
			get => _DefaultValue;
			set => _DefaultValue = value;
		}
			
		public Dictionary<string, object> Facets
		{
			get => _Facets;
			private set => _Facets = value;
		}
			
		public int? MaxLength
		{
			get => _MaxLength;
			set => _MaxLength = value;
		}
			
		public byte? Precision
		{
			get => _Precision;
			set => _Precision = value;
		}
			
		public byte? Scale
		{
			get => _Scale;
			set => _Scale = value;
		}
			
		public bool? IsComputed
		{
			get => _IsComputed;
			set => _IsComputed = value;
		}
			
		public bool? IsIdentity
		{
			get => _IsIdentity;
			set => _IsIdentity = value;
		}
			
		public ConcurrencyMode ConcurrencyMode
		{
			get => _ConcurrencyMode;
			set => _ConcurrencyMode = value;
		}
	}
}
