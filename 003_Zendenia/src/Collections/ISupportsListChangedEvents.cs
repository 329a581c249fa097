/*
 * Declares one read-write flag that an implementer uses to decide whether to raise list-changed
 * events.
 */
namespace Zendenia.Collections
{
	public interface ISupportsListChangedEvents
	{
		bool RaiseListChangedEvents { get; set; }
	}
}
