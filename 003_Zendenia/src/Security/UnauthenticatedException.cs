/*
 * An exception for unauthenticated access that carries an optional Title beside its message. The
 * two resolving methods return the set text, or fall back to the current ResourceKeyManager
 * strings when it is blank.
 */
using System;
using Zendenia.Resources;

namespace Zendenia.Security
{
  public class UnauthenticatedException : Exception
  {
    #region Public Methods

    public string GetMessageResolved()
    {
      // Whitespace-only text counts as unset, so a message of spaces still yields the resource
      // default.
      if (!string.IsNullOrWhiteSpace(this.Message)) return this.Message;
      return ResourceKeyManager.Current.UnauthenticatedExceptionMessage;
    }

    public string GetTitleResolved()
    {
      // Title stays null unless set directly or through the context constructor.
      if (!string.IsNullOrWhiteSpace(this.Title)) return this.Title;
      return ResourceKeyManager.Current.UnauthenticatedExceptionTitle;
    }

    #endregion

    #region Public Properties

    public string Title { get; set; }

    #endregion

    #region Constructors

    public UnauthenticatedException()
    {
    }

    /// <summary>
    /// A null context passes a null message to the base and leaves Title null.
    /// </summary>
    public UnauthenticatedException(UnauthenticatedExceptionContext context)
      : base(context?.Message)
    {
      this.Title = context?.Title;
    }
    
    public UnauthenticatedException(string message)
      : base(message)
    {
    }

    public UnauthenticatedException(string message, Exception innerException)
      : base(message, innerException)
    {
    }

    #endregion

  } // UnauthenticatedException
} // Zendenia.Security
