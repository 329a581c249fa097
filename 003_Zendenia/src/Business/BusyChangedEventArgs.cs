using System;

namespace Zendenia.Business
{
  /// <summary>
  /// Event arguments parameter type.
  /// </summary>
  public class BusyChangedEventArgs : EventArgs
  {
	/// <summary>
    /// Gets the value of the Busy property.
    /// </summary>
    public bool Busy { get; protected set; } 

	/// <summary>
    /// Creates an instance of the type.
    /// </summary>
    /// <param name="busy" type="bool">
    ///   True if object is busy, otherwise false.
    /// </param>
    public BusyChangedEventArgs(bool busy)
    {
      // The setter is protected, so only derived types can change Busy after construction.
      this.Busy = busy;
    }
  }
}
