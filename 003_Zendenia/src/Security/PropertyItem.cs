/*
 * Pairs a property name with separate read and write access levels and shows them as text; a level
 * of zero or more counts as granted and a negative one as denied, so read 0 and write -1 print as
 * "Name (Read-only access)".
 */
using System;
using System.Linq;
using System.Text;

namespace Zendenia.Security
{
	public class PropertyItem
	{
		#region System.Object

		public override string ToString()
		{
			var builder = new StringBuilder();

			builder.Append(this.PropertyName);
			if (this.ReadAccessLevel >= 0)
			{
				if (this.WriteAccessLevel >= 0)
					builder.Append(" (Read-write access)");
				else
					builder.Append(" (Read-only access)");
			}
			else if (this.WriteAccessLevel >= 0)
				builder.Append(" (Write-only access)");
			else
				builder.Append(" (No access)");

			return builder.ToString();
		}

		#endregion

		#region PropertyName

		public string PropertyName
		{
			get;
			set;
		}

		#endregion

		#region ReadAccessLevel

		public int ReadAccessLevel
		{
			get;
			set;
		}

		#endregion

		#region WriteAccessLevel

		public int WriteAccessLevel
		{
			get;
			set;
		}

		#endregion

	}
}
