using System;

namespace Zendenia.Business
{
  /// <summary>
  /// Event arguments parameter type.
  /// </summary>
  public class CollectionChangedEventArgs : EventArgs
  {
    /// <summary>
    /// Action, Item and the indexes can be set only through the constructors; handlers can change
    /// only Cancel.
    /// </summary>
    public CollectionChangedAction Action { get; private set; } 

    public object Item { get; private set; } 

    public int OldIndex { get; private set; } 

    public int NewIndex { get; private set; } 

    /// <summary>
    /// Gets or sets the Cancel property.
    /// </summary>
    public bool Cancel { get; set; }

    /// <summary>
    /// Creates an instance of the type.
    /// </summary>
    public CollectionChangedEventArgs(CollectionChangedAction action)
    {
      this.Cancel = false;
      this.Action = action;
    }

    /// <summary>
    /// OldIndex stays at 0 here; only the four-argument overload sets it.
    /// </summary>
    public CollectionChangedEventArgs(CollectionChangedAction action, object item, int index) : this(action)
    {
      this.Item = item;
      this.NewIndex = index;
    }

    /// <summary>
    /// Chains through the item overload for NewIndex, then sets OldIndex.
    /// </summary>
    public CollectionChangedEventArgs(CollectionChangedAction action, object item, int oldIndex, int newIndex) : this(action, item, newIndex)
    {
      this.OldIndex = oldIndex;
    }
  }
}
