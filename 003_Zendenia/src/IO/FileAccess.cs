/*
 * Access flags; ReadWrite is 3, Read and Write combined.
 */
using System;

namespace Zendenia.IO
{
	[Flags]
	public enum FileAccess
	{
		Read = 1,
		Write = 2,
		ReadWrite = Read | Write
	}
}
