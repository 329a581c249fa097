/*
 * Wraps an ILog so callers can write exceptions and messages without checking for a missing logger
 * or handling write failures themselves. Every WriteAsync overload funnels into the five-argument
 * title/message form, the only place the ILog is called. Exception overloads use the exception's
 * Message as the title and the exception manager's text as the body. A single category string
 * becomes a one-item list or null, and the exception manager falls back to the system-wide one
 * when none is set.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zendenia.Logging
{
    public class LogManager
    {
        /// <summary>
        /// Null means the getter falls back to SystemContext.Current.SystemExceptionManager, which
        /// is looked up again on every read rather than cached.
        /// </summary>
        private ExceptionHandling.ExceptionManager _ExceptionManager;

        #region Public Properties

        /// <summary>
        /// When true, any exception thrown by ILog.WriteAsync is swallowed; the constructor sets it
        /// to true.
        /// </summary>
        public bool IgnoreLogErrors { get; set; }
        public ILog Log { get; set; }
        public ExceptionHandling.ExceptionManager ExceptionManager
        {
            get
            {
                if (this._ExceptionManager != null)
                    return this._ExceptionManager;
                else
                    return SystemContext.Current.SystemExceptionManager;
            }
            set
            {
                this._ExceptionManager = value;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Returns false when no log is set, so callers can skip building costly messages.
        /// </summary>
        public bool ShouldLog(IEnumerable<string> categories, EventType severity)
        {
            if (this.Log == null)
                return false;
            return this.Log.ShouldLog(categories, severity);
        }
        public async Task WriteAsync(Exception ex)
        {
            await this.WriteAsync(ex, (string)null).ConfigureAwait(false);
        }
        public async Task WriteAsync(Exception ex, string category)
        {
            await this.WriteAsync(ex, GetCategories(category)).ConfigureAwait(false);
        }
        /// <summary>
        /// A null exception writes nothing; exception entries are always logged with Error
        /// severity.
        /// </summary>
        public async Task WriteAsync(Exception ex, IEnumerable<string> categories)
        {
            if (ex == null)
                return;
            await this.WriteAsync(ex.Message, this.ExceptionManager.GetMessage(ex), categories, EventType.Error).ConfigureAwait(false);
        }
        public async Task WriteAsync(Exception ex, IEnumerable<string> categories, IDictionary<string, string> properties)
        {
            if (ex == null)
                return;
            await this.WriteAsync(ex.Message, this.ExceptionManager.GetMessage(ex), categories, EventType.Error, properties).ConfigureAwait(false);
        }
        public async Task WriteAsync(IEnumerable<Exception> exceptions)
        {
            await this.WriteAsync(exceptions, null).ConfigureAwait(false);
        }
        /// <summary>
        /// Exceptions are written one at a time, in order. A null element is skipped by the
        /// single-exception overload, and when IgnoreLogErrors is false the first failing write
        /// stops the rest.
        /// </summary>
        public async Task WriteAsync(IEnumerable<Exception> exceptions, string category)
        {
            if (exceptions == null)
                return;
            foreach (Exception item in exceptions)
            {
                await this.WriteAsync(item, category).ConfigureAwait(false);
            }
        }
        public async Task WriteAsync(string title, string message)
        {
            await this.WriteAsync(title, message, (string)null).ConfigureAwait(false);
        }
        public async Task WriteAsync(string title, string message, string category)
        {
            // Plain messages without a severity default to Information.
            await this.WriteAsync(title, message, category, EventType.Information).ConfigureAwait(false);
        }
        public async Task WriteAsync(string title, string message, string category, EventType severity)
        {
            await this.WriteAsync(title, message, GetCategories(category), severity).ConfigureAwait(false);
        }
        public async Task WriteAsync(string title, string message, IEnumerable<string> categories, EventType severity)
        {
            await this.WriteAsync(title, message, categories, severity, null).ConfigureAwait(false);
        }
        /// <summary>
        /// With no Log set, every overload ends here as a no-op. The empty catch swallows every
        /// exception from the log, including cancellation.
        /// </summary>
        public async Task WriteAsync(string title, string message, IEnumerable<string> categories, EventType severity, IDictionary<string, string> properties)
        {
            if (this.Log == null)
                return;
            if (this.IgnoreLogErrors)
            {
                try
                {
                    await this.Log.WriteAsync(title, message, categories, severity, properties).ConfigureAwait(false);
                }
                catch
                {
                }
            }
            else
            {
                await this.Log.WriteAsync(title, message, categories, severity, properties).ConfigureAwait(false);
            }
        }
        public override string ToString()
        {
            return "LogManager - Zendenia.Logging.ILog";
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Null, empty or whitespace input such as " " yields null rather than an empty list, so
        /// the ILog receives null categories.
        /// </summary>
        private static List<string> GetCategories(string category)
        {
            if (!string.IsNullOrWhiteSpace(category))
                return new List<string> { category };
            else
                return null;
        }

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// The log may be null; writes then do nothing until Log is assigned.
        /// </summary>
        public LogManager(ILog log)
        {
            this.IgnoreLogErrors = true;
            this.Log = log;
        }

        #endregion
    }
}
